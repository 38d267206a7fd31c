/*
 * At Start, sets the user picture as this object's main texture, keeping the existing texture when
 * none is returned.
 */
using UnityEngine;

public class LoadGamecenterPicture : MonoBehaviour
{
	private void Start()
	{
		var image = GamecenterSafeBlockingCalls.GetUserPicture();
		if (image != null)
		{
			gameObject.renderer.material.mainTexture = image;
		}
	}
}
