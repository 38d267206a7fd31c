/*
 * Counts the displayed score up to the latest target, one step per delay. OnScoreChanged picks the
 * step delay and the step size so that the remaining count takes about 0.25 s at most. Update
 * applies the steps across frames and commits the text.
 */
using UnityEngine;

[RequireComponent (typeof (tk2dTextMesh))]
public class Score : MonoBehaviour {
	
	private const float DEFAULT_UNITY_DELAY = 0.2f;
	private const float MINIMUM_UNITY_DELAY = 0.05f;
	private const float MAXIMUM_COMPLETE_DELAY = 0.25f;
	
	private float mCurrentUnityDelay;
	private float mElapsed;
	
	private int mCurrentValue;
	private int mTargetValue;
	private int mUnity;
	
	private Vector3 mDefaultScale;
	
	private tk2dTextMesh mText;
	
	private NewCodeAnimationManager.NewTk2dTextScaleAnimation mAnim;
	
	void Start () {
		mText = GetComponent<tk2dTextMesh>();
		mAnim = new NewCodeAnimationManager.NewTk2dTextScaleAnimation(
			new float[]{0,MINIMUM_UNITY_DELAY,0.1f}, 
			new System.ValueType[]{Vector3.one, Vector3.one * 1.5f, Vector3.one}, 
			Vector3.one
		);
		mDefaultScale = mText.scale;
	}
	
	public void OnScoreChanged(object sender, ScoreManager.ScoreChangedEventArgs e){
		mTargetValue = e.CurrentScore;
		mUnity = 1;
		mCurrentUnityDelay = DEFAULT_UNITY_DELAY;
		
		//Accelerate the animation when needed
		while ((mTargetValue - mCurrentValue) * mCurrentUnityDelay / mUnity > MAXIMUM_COMPLETE_DELAY 
				&& Util.Compare(mCurrentUnityDelay, MINIMUM_UNITY_DELAY, 0.001f) == 1){
			mCurrentUnityDelay -= 0.01f;
		}
		
		//If even by the MINIMUM_UNITY_DELAY it's taking a while, change the unity that the score goes up by
		while ((mTargetValue - mCurrentValue) * mCurrentUnityDelay / mUnity > MAXIMUM_COMPLETE_DELAY){
			mUnity++;
		}
		
		mElapsed = 0;
		mWaitingAnim = true;
	}
	
	private bool mWaitingAnim = false;
	
	void Update(){
		if (mCurrentValue != mTargetValue){
			mElapsed += Time.deltaTime;
			if (mElapsed >= mCurrentUnityDelay){
				// Subtracting keeps the leftover time for the next step, but at most one step is
				// applied per frame.
				mElapsed -= mCurrentUnityDelay;
				// Min keeps the last step from overshooting the target.
				mCurrentValue = Mathf.Min(mCurrentValue + mUnity, mTargetValue);
				mText.text = mCurrentValue.ToString();
				mText.Commit();
			}
		} else if (mWaitingAnim){
			mWaitingAnim = false;
		}
	}
}
