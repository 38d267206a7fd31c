/*
 * Moves this object so it sits against edges of a camera's view, each ScreenAnchor pinning one
 * edge at a chosen gap. ApplyAnchors reads the camera position, the viewport's half extents and
 * the object's size once, then applies the anchors in array order. Each anchor sets only one axis
 * and keeps the other two from the current position, so a Left and a Top anchor together place the
 * object in a corner.
 */
using UnityEngine;

public class Anchor : MonoBehaviour
{
    [System.Serializable]
    public class ScreenAnchor
    {
        public eAnchorTypes AnchorType;
        public float Distance = 0f;
    }

    [System.Serializable]
    public class ObjectAnchor
    {
        public GameObject Object;
        public eAnchorTypes AnchorType;
        public float Distance = 0f;
    }

    public enum eAnchorTypes
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public ScreenAnchor[] ScreenAnchors = new ScreenAnchor[] { };

    public void ApplyAnchors(Camera parentCamera)
    {
        Vector3 cameraPosition = parentCamera.transform.position;
        // Half extents scale the LayerManager screen size by the viewport's width or height
        // fraction, so a camera with rect.width 0.5 covers half that width.
        float cameraHalfWidth = LayerManager.NormalizedScreenWidth * parentCamera.rect.width / 2f;
        float cameraHalfHeight = LayerManager.NormalizedScreenHeight * parentCamera.rect.height / 2f;
        float objWidth = gameObject.GetSize(true).x;
        float objHeight = gameObject.GetSize(true).y;

        ScreenAnchors.ForEach(screenAnchor =>
        {
            switch (screenAnchor.AnchorType)
            {
                case eAnchorTypes.Left:                    
                    // The object's position is treated as its centre: with camera x 0, half width
                    // 5, object width 2 and Distance 0.5, x becomes 0 - 5 + 1 + 0.5 = -3.5.
                    gameObject.transform.position = new Vector3(cameraPosition.x - cameraHalfWidth + objWidth / 2f + screenAnchor.Distance,
                        transform.position.y, transform.position.z);
                    break;
                case eAnchorTypes.Right:
                    gameObject.transform.position = new Vector3(cameraPosition.x + cameraHalfWidth - objWidth / 2f - screenAnchor.Distance,
                        transform.position.y, transform.position.z);
                    break;
                case eAnchorTypes.Top:
                    gameObject.transform.position = new Vector3(transform.position.x,
                        cameraPosition.y + cameraHalfHeight - objHeight / 2f - screenAnchor.Distance, transform.position.z);
                    break;
                case eAnchorTypes.Bottom:
                    gameObject.transform.position = new Vector3(transform.position.x,
                        cameraPosition.y - cameraHalfHeight + objHeight / 2f + screenAnchor.Distance, transform.position.z);
                    break;
            }
        });
    }
}
