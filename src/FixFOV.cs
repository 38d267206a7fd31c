/*
 * Sets the camera's field of view from the screen's height-to-width ratio: 1.625 gives factor 0.5
 * and 75 degrees, while ratios outside 1.5 to 1.75 clamp to 70 or 80.
 */
using UnityEngine;

public class FixFOV : MonoBehaviour {
    const float MIN_RATIO = 1.5f; // 3:2
    const float MAX_RATIO = 1.75f; // 7:4
    const float MIN_FOV = 70;
    const float MAX_FOV = 80;
	
	Camera mCamera;
    
	void Start ()
	{
		mCamera = GetComponent<Camera>();
		var ratio = (float) LayerManager.ScreenHeight / LayerManager.ScreenWidth;
        var factor = (Mathf.Clamp(ratio, MIN_RATIO, MAX_RATIO) - MIN_RATIO) * 1f / (MAX_RATIO - MIN_RATIO);
        mCamera.fieldOfView = Mathf.Lerp(MIN_FOV, MAX_FOV, factor);
	}
}
