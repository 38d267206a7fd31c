/*
 * Shakes the object it is on by building a 0.25 second position animation that passes through four
 * random offsets and returns to the start, played by NewCodeAnimationManager. Intensity selects
 * the magnitude range for each offset component.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraCodeAnimation : MonoBehaviour
{
	public enum eIntensity
	{
		Low,
		Medium,
		High
	}
	
	/// <summary>
	/// Magnitude range per axis as (min, max); the sign is chosen separately.
	/// </summary>
	private readonly Dictionary<eIntensity, Vector2> TREMBLE_ANIMATION_RANGES = new Dictionary<eIntensity, Vector2>()
		{
			{ eIntensity.Low, new Vector2(0.05f, 0.1f) },
			{ eIntensity.Medium, new Vector2(0.2f, 0.4f) },
			{ eIntensity.High, new Vector2(0.4f, 0.7f) },
		};
	
	private readonly float[] mKeyAnimationTimes = new float[] {0f, 0.05f, 0.1f, 0.15f, 0.2f , 0.25f};
	
	private Vector3[] mAnimVectors;
	
	private void Awake()
	{
		// One offset per inner keyframe: the six key times minus the first and last, which both
		// use the starting position. Awake must run before a tremble is played.
		mAnimVectors = new Vector3[mKeyAnimationTimes.Length - 2];
	}
	
	private void RandomizeAnimVectors(eIntensity intensity)
	{
		for (int i = 0; i < mAnimVectors.Length; i++)
		{
			// With Medium, the magnitude falls between 0.2 and 0.4 and is negated when the second
			// Random.Range is negative.
			mAnimVectors[i].x = Random.Range(TREMBLE_ANIMATION_RANGES[intensity].x, TREMBLE_ANIMATION_RANGES[intensity].y) * Mathf.Sign(Random.Range(-1f, 1f));
			mAnimVectors[i].y = Random.Range(TREMBLE_ANIMATION_RANGES[intensity].x, TREMBLE_ANIMATION_RANGES[intensity].y) * Mathf.Sign(Random.Range(-1f, 1f));
			mAnimVectors[i].z = Random.Range(TREMBLE_ANIMATION_RANGES[intensity].x, TREMBLE_ANIMATION_RANGES[intensity].y) * Mathf.Sign(Random.Range(-1f, 1f));
		}
	}
	
	public void PlayRandomTrembleAnimation(eIntensity intensity)
	{
		RandomizeAnimVectors(intensity);
		
		NewCodeAnimationManager.NewGameobjectPositionAnimation animation = new NewCodeAnimationManager.NewGameobjectPositionAnimation(mKeyAnimationTimes,
																new System.ValueType[] {transform.position,
																						transform.position + mAnimVectors[0],
																						transform.position + mAnimVectors[1],
																						transform.position + mAnimVectors[2],
																						transform.position + mAnimVectors[3],
																						transform.position},
																						transform.position);

		NewCodeAnimationManager.Instance.ActivateAnimation(animation, new object[] {this.gameObject}, false, false);
	}
}
