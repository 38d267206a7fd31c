/*
 * Shrinks the sprite by the smaller over the larger of the default and current height/width
 * ratios. For example, 0.5625 and 0.75 give 0.75, so the sprite never grows.
 */
using UnityEngine;

public class MalhaDanoScalingInverted : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		tk2dSprite background = GetComponent<tk2dSprite>();
		
		float defaultScrRatio = (float)LayerManager.DEFAULT_HEIGHT / (float)LayerManager.DEFAULT_WIDTH;
		
		float curScrRatio = (float)LayerManager.ScreenHeight / (float)LayerManager.ScreenWidth;
		
		float factor = (Mathf.Min(defaultScrRatio, curScrRatio) / Mathf.Max( defaultScrRatio, curScrRatio ));
		
		background.scale = new Vector3(background.scale.x * factor, background.scale.y * factor, background.scale.z);
	}
}
