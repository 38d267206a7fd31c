/*
 * Enlarges the sprite by the larger over the smaller of the default and current height/width
 * ratios. For example, 0.75 and 0.5625 give a factor of about 1.33.
 */
using UnityEngine;

public class MalhaDanoScaling : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		tk2dSprite background = GetComponent<tk2dSprite>();
		
		float defaultScrRatio = (float)LayerManager.DEFAULT_HEIGHT / (float)LayerManager.DEFAULT_WIDTH;
		
		float curScrRatio = (float)LayerManager.ScreenHeight / (float)LayerManager.ScreenWidth;
		
		float factor = (Mathf.Max(defaultScrRatio, curScrRatio) / Mathf.Min( defaultScrRatio, curScrRatio ));
		
		background.scale = new Vector3(background.scale.x * factor, background.scale.y * factor, background.scale.z);
	}
}
