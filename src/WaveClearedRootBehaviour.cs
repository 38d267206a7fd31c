/*
 * Plays the wave-cleared banner. OnWaveCleared shows the object, writes the wave number and the
 * cleared text, and starts two keyframed slide animations, while Update times two further sound
 * cues against them. With a reward, the reward value and image fade in and out after the second
 * cue, and the banner hides when that image fade ends. Without one, it hides when the first slide
 * ends. Start caches components, sets the reward alpha to zero and hides the object until the
 * first call.
 */
using UnityEngine;

public class WaveClearedRootBehaviour : MonoBehaviour 
{
	/// <summary>
	/// This equals the first key time of both slides, so this cue sounds as they begin to move.
	/// </summary>
	private const float CLEARED_ANIM_AT = 0.3f;
	/// <summary>
	/// Slides in from the left, pauses near the centre until 1.8 s, then leaves to the right by
	/// 2.05 s.
	/// </summary>
	private NewCodeAnimationManager.NewGameobjectLocalPositionAnimation mSlashAnimObj1 = new NewCodeAnimationManager.NewGameobjectLocalPositionAnimation(new float[]{0.3f, 1.8f, 2.05f}, new System.ValueType[]{new Vector3(-0.30f, 0.09274292f, 0), new Vector3(-0.05f, 0.09274292f, 0), new Vector3(1.75f, 0.09274292f, 0)}, new Vector3(-1.75f, 0.09274292f, 0));
	/// <summary>
	/// Mirrors the first slide: it enters from the right, pauses until 1.8 s, then leaves to the
	/// left.
	/// </summary>
	private NewCodeAnimationManager.NewGameobjectLocalPositionAnimation mSlashAnimObj2 = new NewCodeAnimationManager.NewGameobjectLocalPositionAnimation(new float[]{0.3f, 0.6f, 1.8f, 2.05f}, new System.ValueType[]{new Vector3(1.75f, -0.1147079f, 0), new Vector3(0.3f, -0.1147079f, 0), new Vector3(0.05f, -0.1147079f, 0), new Vector3(-1.75f, -0.1147079f, 0)}, new Vector3(1.75f, -0.1147079f, 0));
	
	/// <summary>
	/// The alpha goes 0 to 1 over 0.25 s, holds until 1 s, and is back to 0 at 1.25 s.
	/// </summary>
	private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mRewardImgFadeAnim = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[]{0, 0.25f, 1, 1.25f}, new System.ValueType[]{0f, 1f, 1f, 0f}, 0f);
	private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mRewardTextFadeAnim = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[]{0, 0.25f, 1, 1.25f}, new System.ValueType[]{0f, 1f, 1f, 0f}, 0f);
	
	public GameObject Obj1;
	public GameObject Obj2;
	public GameObject RewardValueObj;
	public GameObject RewardImgObj;
	public GameObject RewardBGObj;
	public GameObject RewardLabelObj;
	
	private tk2dTextMesh mTextObj1;
	private tk2dTextMesh mTextObj2;
	private tk2dTextMesh mTextRewardValue;
	private tk2dTextMesh mTextLabel;
	
	private tk2dSpriteAnimator mRewardImgAnimator;
	private tk2dBaseSprite mRewardImgBaseSprite;
	private tk2dBaseSprite mRewardBGBaseSprite;
	
	/// <summary>
	/// It starts at 1 and is post-incremented, so the first banner reads wave 1, the next wave 2,
	/// and so on.
	/// </summary>
	private int mCurrentIndex = 1;
	private float mElapsed01, mElapsed02;
	
	private bool mUpdating01, mUpdating02, mRewarding;
	
	private void Start()
	{
		mTextObj1 = Obj1.GetComponent<tk2dTextMesh>();
		mTextObj2 = Obj2.GetComponent<tk2dTextMesh>();
		mTextRewardValue = RewardValueObj.GetComponent<tk2dTextMesh>();
		mTextLabel = RewardLabelObj.GetComponent<tk2dTextMesh>();
		mRewardImgAnimator = RewardImgObj.GetComponent<tk2dSpriteAnimator>();
		mRewardImgBaseSprite = RewardImgObj.GetComponent<tk2dBaseSprite>();
		mRewardBGBaseSprite = RewardBGObj.GetComponent<tk2dBaseSprite>();
		
		mTextRewardValue.color = new Color(mTextRewardValue.color.r, mTextRewardValue.color.g, mTextRewardValue.color.b, 0f);
		mTextLabel.color = new Color(mTextLabel.color.r, mTextLabel.color.g, mTextLabel.color.b, 0f);
		mRewardImgBaseSprite.color = new Color(mRewardImgBaseSprite.color.r, mRewardImgBaseSprite.color.g, mRewardImgBaseSprite.color.b, 0f);
		mRewardBGBaseSprite.color = new Color(mRewardBGBaseSprite.color.r, mRewardBGBaseSprite.color.g, mRewardBGBaseSprite.color.b, 0f);
		
		gameObject.SetActive(false);
		
		// Only these two animations end the banner; which one counts depends on mRewarding.
		mSlashAnimObj1.AnimationEnded += HandleSlashAnimObj1Ended;
		mRewardImgFadeAnim.AnimationEnded += HandleRewardImgFadeAnimationEnded;
	}
	
	private void HandleRewardImgFadeAnimationEnded(object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
	{
		// The check ensures only one of the two end handlers hides the banner for each call.
		if (mRewarding)
		{
			OnAnimationHasFinished();
		}
	}
	
	private void HandleSlashAnimObj1Ended(object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
	{
		if (!mRewarding)
		{
			OnAnimationHasFinished();
		}
	}
	
	private void OnAnimationHasFinished()
	{
		gameObject.SetActive(false);
		
		mUpdating01 = mUpdating02 = false;
	}
	
	public void OnWaveCleared(IInterwaveRewardable rewardable, int rewardValue)
	{
		SoundEffectsPlayer.Instance.PlaySpecificPitch(Enums.eSoundEffects.WaveClearedEnter.ToString(), 1.3f, false);
		
		gameObject.SetActive(true);
		
		// The post-increment writes the current index, then advances it for the next wave.
		mTextObj1.text = Strings.WAVE + " " + mCurrentIndex++;
		mTextObj1.Commit();
		mTextObj2.text = Strings.CLEARED;
		mTextObj2.Commit();
		
		NewCodeAnimationManager.Instance.ActivateAnimation(mSlashAnimObj1, new object[]{Obj1}, false, false);
		NewCodeAnimationManager.Instance.ActivateAnimation(mSlashAnimObj2, new object[]{Obj2}, false, false);
		
		// Both cue timers are reset, so a new call restarts the cues from zero.
		mUpdating01 = mUpdating02 = true;
		mElapsed01 = mElapsed02 = 0;
		
		if (rewardable != null)
		{
			mRewarding = true;

			mTextRewardValue.text = rewardValue.ToString();
			// The reward stays invisible until Update starts the fades at 1.8 s.
			mRewardImgAnimator.Play(rewardable.InterwaveAnimName);
		}
		else
		{
			mRewarding = false;
		}
	}
	
	private void Update()
	{
		if (mUpdating01)
		{
			mElapsed01 += Time.deltaTime;
			
			if (mElapsed01 >= CLEARED_ANIM_AT)
			{
				SoundEffectsPlayer.Instance.PlaySpecificPitch(Enums.eSoundEffects.WaveClearedEnter.ToString(), 1.5f, false);
				mUpdating01 = false;
			}
		}
		if (mUpdating02)
		{
			mElapsed02 += Time.deltaTime;
			
			// 1.8 s matches the key time at which both slides start leaving.
			if (mElapsed02 >= 1.8f)
			{
				SoundEffectsPlayer.Instance.PlaySpecificPitch(Enums.eSoundEffects.WaveClearedEnter.ToString(), 2.0f, false);
				mUpdating02 = false;
				
				// The reward fades start here, so a rewarded banner hides at about 1.8 + 1.25 =
				// 3.05 s, after the slides end at 2.05 s.
				if (mRewarding)
				{
					NewCodeAnimationManager.Instance.ActivateAnimation(mRewardTextFadeAnim, new object[]{mTextRewardValue, mTextLabel}, false, false);
					NewCodeAnimationManager.Instance.ActivateAnimation(mRewardImgFadeAnim, new object[]{mRewardImgBaseSprite, mRewardBGBaseSprite}, false, false);
				}
			}
		}
	}
}
