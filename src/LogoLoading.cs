/*
 * Spins this object about its z axis in steps: once at least 0.1 seconds of frame time have built
 * up, it turns -30 degrees.
 */
using UnityEngine;

public class LogoLoading : MonoBehaviour
{
	private readonly Vector3 SPEED = new Vector3 (0f,0f,-30f);
	private const float TIME_STEP = 0.1f;
		
	private Transform mMyTransform;
	private float mElapsedTime;
	void Start ()
	{
		mMyTransform = transform;
	}
	
	void Update ()
	{
		mElapsedTime += Time.deltaTime;
		if(mElapsedTime >= TIME_STEP)
		{
			mElapsedTime = 0;
			mMyTransform.Rotate(SPEED);
		}
	}
}
