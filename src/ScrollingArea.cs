using UnityEngine;

/// <summary>
/// A scrolled list of a layer: the object holding the items (its children). Its collider is the
/// area that shows them, and takes the touches that land on the list between the items' own
/// touchables. Move slides the items up or down; Store03 brings its first new purchase into view
/// with it, and a finger dragged on the list drags them (Drag).
/// </summary>
public class ScrollingArea : MonoBehaviour
{
	/// <summary>
	/// In world units; positive moves the items up.
	/// </summary>
	public void Move(float deltaY)
	{
		foreach (Transform item in transform)
		{
			item.position += new Vector3(0f, deltaY, 0f);
		}
	}

	/// <summary>
	/// A finger on the list moved between these two screen points: the items follow it up or down,
	/// no further than the first item's top at the area's top and the last item's bottom at the
	/// area's bottom.
	/// </summary>
	public void Drag(Vector3 from, Vector3 to)
	{
		Camera camera = LayerManager.Instance.LayerCamera;
		float deltaY = camera.ScreenToWorldPoint(to).y - camera.ScreenToWorldPoint(from).y;

		float top = Mathf.NegativeInfinity;
		float bottom = Mathf.Infinity;
		foreach (Transform item in transform)
		{
			float halfHeight = MeshUtility.GetSize(item.gameObject).y / 2.0F;
			top = Mathf.Max(top, item.position.y + halfHeight);
			bottom = Mathf.Min(bottom, item.position.y - halfHeight);
		}

		// A list already past a limit is not pulled back, only kept from going further.
		Bounds area = GetComponent<Collider>().bounds;
		Move(Mathf.Clamp(deltaY, Mathf.Min(0f, area.max.y - top), Mathf.Max(0f, area.min.y - bottom)));
	}
}
