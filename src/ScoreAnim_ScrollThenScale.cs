/*
 * Counts a tk2d text from one integer to another, one step every 0.05 seconds, with a step size
 * that keeps the count to about 0.8 seconds or less. It then either ends or first plays a scale
 * pulse. It has no Update of its own, so the owner must call CustomUpdate every frame after
 * Activate. AnimationEnded fires when counting ends without a pulse, when the pulse ends, or when
 * Activate replaces a running count.
 */
using UnityEngine;
using System;

public class ScoreAnim_ScrollThenScale
{
	private const float MAX_TOTAL_TIME = 0.8f;
	private const float UNITY_TIME = 0.05f;		
	
	private tk2dTextMesh mText = null;
	
	private bool mActivated = false;
	private int mInitialValue = 0;
	private int mFinalValue = 0;
	private int mCurrentValue = 0;
	private int mUnity = 0;
	
	
	private float mElapsed = 0.0f;

	private bool mScaleUp = false;
	
	NewCodeAnimationManager.NewTk2dTextScaleAnimation scaleAnim = null;
	
	private int mSign = 0;
	public event EventHandler<EventArgs> AnimationEnded;
	public event EventHandler<EventArgs> AnimationScaleUpStarted;
	
	public ScoreAnim_ScrollThenScale(float permanenceTime, bool scaleUp, float scaleMultiplier = 2)
	{
        // The scale rises from 1 to scaleMultiplier over 0.1, holds for permanenceTime, then
        // returns to 1 over another 0.1.
        scaleAnim = new NewCodeAnimationManager.NewTk2dTextScaleAnimation(new float[]{0.0f, 0.1f, 0.1f+permanenceTime, 0.2f+permanenceTime}, new ValueType[]{(Vector3)Vector3.one, (Vector3)Vector3.one * scaleMultiplier, (Vector3)Vector3.one * scaleMultiplier,(Vector3)Vector3.one}, (Vector3)Vector3.one);
        scaleAnim.AnimationEnded += HandleScaleAnimationEnded;
        
        mScaleUp = scaleUp;
	}
	
	public void Stop()
	{
		mActivated = false;
	}
	
	public void Activate(tk2dTextMesh text, int initialValue, int finalValue)
	{		
		// A count still running is reported as ended before it is replaced.
		if(mActivated && AnimationEnded != null)
		{
			AnimationEnded(this, EventArgs.Empty);
		}
		
		mText = text;
		mCurrentValue = mInitialValue = initialValue;
		mFinalValue = finalValue;
		mText.text = mCurrentValue.ToString();
		mText.Commit();
		mActivated = true;
		mElapsed = 0.0f;
		
		// Equal values give a sign of 1. The first step is then clamped back to the same value and
		// ends the count at once.
		mSign = Mathf.RoundToInt(Mathf.Sign(finalValue - initialValue));
		int diff = Mathf.Abs(finalValue - initialValue);
		mUnity = 1;
		
		// Grows the step until the count fits. For example, 0 to 100 needs 100 × 0.05 / step ≤
		// 0.8, so the step reaches 7 and takes 15 ticks (about 0.75 s), with the last tick clamped
		// to 100.
		while(diff * UNITY_TIME / mUnity > MAX_TOTAL_TIME)
		{
			mUnity ++;
		}
	}
	
	public void CustomUpdate(float deltaTime)
	{
		if(mActivated)
		{
			mElapsed += deltaTime;			
			// At most one step is taken per call however large deltaTime is, and the leftover time
			// carries into the next call.
			if(mElapsed > UNITY_TIME)
			{
				mElapsed -= UNITY_TIME;
				// The value is clamped to between the two endpoints, so the last step
				// cannot overshoot the final value in either direction. This relies on the final
				// value being reachable within the clamp.
				mCurrentValue = Mathf.Clamp(mCurrentValue + mSign*mUnity, Mathf.Min(mFinalValue, mInitialValue), Mathf.Max(mFinalValue, mInitialValue));
				mText.text = mCurrentValue.ToString(); 
				mText.Commit();
				if(mCurrentValue == mFinalValue)
				{
					mActivated = false;
					if(mScaleUp)
					{
						if(AnimationScaleUpStarted != null)
						{
							AnimationScaleUpStarted(this, EventArgs.Empty);
						}
						// With the pulse, AnimationEnded is raised later from
						// HandleScaleAnimationEnded.
						NewCodeAnimationManager.Instance.ActivateAnimation(scaleAnim, new object[]{mText});
					}
					else
					{
						if(AnimationEnded != null)
						{
							AnimationEnded(this, EventArgs.Empty);
						}
					}					
				}
			}
		}
	}
	
	private void HandleScaleAnimationEnded (object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
	{
		if(AnimationEnded != null)
		{
			AnimationEnded(this, EventArgs.Empty);
		}
	}
}
