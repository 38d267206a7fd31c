/*
 * Drives a HUD widget that shows progress toward a mission target and, when the target changes,
 * plays a staged sequence. A check mark pops in and the progress text turns green, there is a
 * pause, the reward slides in while the old text fades, there is another pause, and then the next
 * progress text slides in. Two progress text objects take turns, one showing the count while the
 * other waits at an offset. Outside trackers push values through the public Handle methods, and
 * SwitchState advances the sequence from animation-end callbacks and from timed waits in Update.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.daldetia;
using static NewCodeAnimationManager;
using NewAnimMgr = NewCodeAnimationManager;

public class HUDSpinnableMissionTracker : MonoBehaviour
{
#region 	TYPES

	/// <summary>
	/// Steps of the completion sequence, in order. Uninitialized is only the default before Awake,
	/// and after Finalizations the state stays there until the next target change. Only the Delay
	/// states are timed in Update; the others advance on animation callbacks.
	/// </summary>
	private enum eLocalStates
	{
		Uninitialized,
		WorkingNormally,
		AnimatingMissionComplete,
		DelayPostMissionComplete,
		EnteringReward,
		DelayPostReward,
		EnteringNewMissionTarget,
		Finalizations	
	}

#endregion

#region 	CONSTS & STATICS

	/// <summary>
	/// Seconds spent in each Delay state. Update counts them in mElapsed, which SwitchState resets
	/// to zero on every switch.
	/// </summary>
	private const float DELAY_POST_REWARD = 1.5f;
	private const float DELAY_POST_MISSION_COMPLETE = 1.5f;

#endregion

#region	FIELDS

	/// <summary>
	/// Holds the two progress text objects. After ChangeCurrentWorkings, index 1 is the working one
	/// and index 0 is the other, which gets faded out and later moved back to the offset slot.
	/// </summary>
	private List<GameObject> mProgressObjectsList;

	public GameObject MissionProgressTextObj;
	public GameObject MissionProgressNumbersObj;
	public GameObject MissionProgressAdittionalNumbersObj;
	public GameObject MissionCompleteAnimObj;
	public GameObject RewardRootObj;
	public GameObject RewardTextObj;
	public GameObject RewardAnimObj;
	public GameObject RewardDestinyObj;
	
	readonly Color NORMAL_TEXT_COLOR		= Color.white;
	readonly Color MISSION_COMPLETE_TEXT_COLOR= new Color(0,1,0);
	
	private GameObject mWorkingProgressObj;
	private tk2dTextMesh mWorkingProgressTextMesh;
	private tk2dSpriteAnimator mMissionCompleteAnim;
	private tk2dSprite mMissionCompleteVSprite;
	
	private int mCurrentValue;
	private int mTargetValue;
	
	private eLocalStates mCurrentState;
	private float mElapsed;
	/// <summary>
	/// Offsets from the main progress text to the spare one, and from the reward destination to the
	/// reward's start. Entrances move by the negated offset and Finalizations moves back by it.
	/// </summary>
	private Vector3 mProgressesDistance;
	private Vector3 mRewardDistance;
	
	// Animations
	private NewGameobjectPositionIncrementAnimation 	mTextEntranceAnim ;
	private NewGameobjectPositionIncrementAnimation 	mRewardEntranceAnim ;
	private NewTk2dSpriteScaleAnimation 	mMissionCheckScaleAnim;
	private NewTk2dSpriteAlphaAnimation 	mSpriteFadeOutAnim;
	private NewTk2dTextAlphaAnimation 	mTextFadeOutAnim;
	private NewTk2dTextColorAnimation 	mTextToGreenAnim;
#endregion
#region PROPERTIES
#endregion

	private void Awake()
	{
		mMissionCompleteAnim = MissionCompleteAnimObj.GetComponent<tk2dSpriteAnimator>();
		mMissionCompleteVSprite = MissionCompleteAnimObj.GetComponent<tk2dSprite>();
		
		mProgressObjectsList = new List<GameObject>()
		{
			MissionProgressNumbersObj,
			MissionProgressAdittionalNumbersObj
		};
		ChangeCurrentWorkings();

		mProgressesDistance = MissionProgressAdittionalNumbersObj.transform.position 
							- MissionProgressNumbersObj.transform.position;
		mRewardDistance = RewardRootObj.transform.position 
							- RewardDestinyObj.transform.position;
		
		Util.GetSubclasses(typeof(ISpinnableReward), true)
			.ForEach(rewardType => 
			    {	});
		
		mTextEntranceAnim = new NewGameobjectPositionIncrementAnimation(new float[]{0,0.6f}, 
				new ValueType[]{Vector3.zero, -mProgressesDistance}, Vector3.zero);
		mRewardEntranceAnim = new NewGameobjectPositionIncrementAnimation(new float[]{0,0.6f}, 
				new ValueType[]{Vector3.zero, -mRewardDistance}, Vector3.zero);
		
		mSpriteFadeOutAnim = new NewTk2dSpriteAlphaAnimation(new float[]{0,0.5f}, 
								new ValueType[]{1f, 0f}, 1f);
		mTextFadeOutAnim = new NewTk2dTextAlphaAnimation(new float[]{0,0.5f}, 
								new ValueType[]{1f, 0f}, 1f);
		// Scale goes from 0 to 1.3 and back to 1, so the check mark pops with an overshoot.
		mMissionCheckScaleAnim = new NewTk2dSpriteScaleAnimation(new float[]{0, 0.2f, 0.4f}, 
									new ValueType[]{
										Vector3.zero,
										Vector3.one*1.3f,
										Vector3.one	
									},
				Vector3.zero);
		mTextToGreenAnim = new NewTk2dTextColorAnimation(new float[]{0, 0.5f}, new ValueType[]{
								NORMAL_TEXT_COLOR, MISSION_COMPLETE_TEXT_COLOR
							}, NORMAL_TEXT_COLOR);
		
		// Ouvindo eventos de animações
		
		mTextEntranceAnim.AnimationEnded += HandleTextEntranceAnimEnded;
		// Only the two entrance animations drive state: the reward entrance leads to
		// DelayPostReward and the text entrance to Finalizations.
		mRewardEntranceAnim.AnimationEnded += HandleRewardEntranceAnimEnded;
		
		
		
		MissionCompleteAnimObj.SetActive(false);
		
		SwitchState(eLocalStates.WorkingNormally);

		// Assigned rather than added, so this is the only completion handler on the check mark
		// animator; it moves the sequence to DelayPostMissionComplete.
		mMissionCompleteAnim.AnimationCompleted = OnMissionCompleteAnimCompleted;
	}

	private void ChangeCurrentWorkings()
	{
		// Example: from [A, B], A becomes working and the list becomes [B, A]; the next call makes
		// B working and restores [A, B].
		mWorkingProgressObj = mProgressObjectsList[0];
		mWorkingProgressTextMesh = mWorkingProgressObj.GetComponent<tk2dTextMesh>();
		mProgressObjectsList.Remove(mWorkingProgressObj);
		mProgressObjectsList.Add(mWorkingProgressObj);
	}

	private void OnMissionCompleteAnimCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		SwitchState(eLocalStates.DelayPostMissionComplete);
	}
	

	public void OnNoSpinnableInThisMatch()
	{
		this.gameObject.SetActive(false);
	}
	
	public void SetInitializeValues(string missionProgressDescription, int initialTargetValue, ISpinnableReward reward)
	{
		MissionProgressTextObj.GetComponent<tk2dTextMesh>().text = missionProgressDescription;
		mTargetValue = initialTargetValue;
		// The clip is named after the reward's runtime type, so the sprite animation library needs
		// a clip with that exact name.
		RewardAnimObj.GetComponent<tk2dSpriteAnimator>().Play(reward.GetType().ToString());
		UpdateValuesText();
	}
	
	private void UpdateValuesText()
	{
		mWorkingProgressTextMesh.text = this.mCurrentValue + "/" + this.mTargetValue;
	}
	
	public void HandleMissionCurrentValueChanged(object sender, SpinnableMissionTracker.ValueChangedEventArgs e)
	{
		this.mCurrentValue = e.NewValue;
		UpdateValuesText();
	}

	public void HandleMissionTargetValueChanged(object sender, SpinnableMissionTracker.ValueChangedEventArgs e)
	{
		this.mTargetValue = e.NewValue;
		// Starts the completion sequence, and the new target appears on the other text after the
		// swap. For example, current 5 with a new target of 10 leaves 5/5 in green and writes
		// 5/10.
		SwitchState(eLocalStates.AnimatingMissionComplete);
		
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.MissionComplete.ToString());
	}
	
	public void HandleRewardValueWillChange(object sender, SpinnableMissionTracker.ValueWillChangeEventArgs e)
	{
		int value = e.Reward.GetCurrentRewardValue();
		
		// Only these two reward types pass through CurrencyController.ModificateValue before being
		// shown.
		if( e.Reward is GoldRush || e.Reward is DiamondsAreForever )
		{
			value = CurrencyController.ModificateValue(value);
		}
		
		RewardTextObj.GetComponent<tk2dTextMesh>().text = "+" + value;
	}

	private void SwitchState(eLocalStates newState)
	{
		mElapsed = 0;
		mCurrentState = newState;
		
		switch(newState)
		{
		case eLocalStates.AnimatingMissionComplete:
			MissionCompleteAnimObj.SetActive(true);
			mMissionCompleteAnim.StopAndResetFrame();
			mMissionCompleteAnim.Play();
			NewAnimMgr.Instance.ActivateAnimation(mMissionCheckScaleAnim, 
					new object[]{MissionCompleteAnimObj.GetComponent<tk2dBaseSprite>()}, false, false);
			NewAnimMgr.Instance.ActivateAnimation(mTextToGreenAnim, new object[]{mWorkingProgressTextMesh}, false, false);
			
			// Places the check mark half the completed text's estimated width past its x, plus
			// 0.04; for example, x 1.0 and width 0.6 give 1.34. It is measured before the swap so
			// it follows the old text.
			float lenghWorkingText = mWorkingProgressTextMesh.GetEstimatedMeshBoundsForString(mWorkingProgressTextMesh.text).size.x;
			float initialPosition = mWorkingProgressTextMesh.transform.position.x;
			MissionCompleteAnimObj.transform.position = new Vector3(initialPosition + lenghWorkingText/2 + 0.04f,
				MissionCompleteAnimObj.transform.position.y, MissionCompleteAnimObj.transform.position.z);
			
			// The swap comes after the check and green animations start, so those stay on the
			// completed text while the new values go to the spare.
			ChangeCurrentWorkings();
			UpdateValuesText();
	break;
		case eLocalStates.EnteringReward:
			NewAnimMgr.Instance.ActivateAnimation(mSpriteFadeOutAnim, new object[]{mMissionCompleteVSprite}, false, false);
			NewAnimMgr.Instance.ActivateAnimation(mRewardEntranceAnim, new object[]{RewardRootObj}, false, false);
			// After the swap, index 0 is the completed text, so it fades while the reward slides
			// into place.
			NewAnimMgr.Instance.ActivateAnimation(mTextFadeOutAnim, new object[]{mProgressObjectsList[0].GetComponent<tk2dTextMesh>()}, false, false);
	break;
		case eLocalStates.EnteringNewMissionTarget:
			NewAnimMgr.Instance.ActivateAnimation(mSpriteFadeOutAnim, new object[]{RewardAnimObj.GetComponent<tk2dSprite>()}, false, false);
			NewAnimMgr.Instance.ActivateAnimation(mTextFadeOutAnim, new object[]{RewardTextObj.GetComponent<tk2dTextMesh>()}, false, false);
			// Index 1 is the new working text, sliding from its offset slot into the main slot.
			NewAnimMgr.Instance.ActivateAnimation(mTextEntranceAnim, new object[]{mProgressObjectsList[1]}, false, false);
		break;
		case eLocalStates.Finalizations:
			mMissionCompleteVSprite.color = Color.white;
			MissionCompleteAnimObj.SetActive(false);
			RewardAnimObj.GetComponent<tk2dSprite>().color = Color.white;
			RewardTextObj.GetComponent<tk2dTextMesh>().color = NORMAL_TEXT_COLOR;
			// Moves the reward and the faded text back by their offsets and restores colors,
			// readying both for the next round.
			RewardRootObj.transform.position += mRewardDistance;
			mProgressObjectsList[0].transform.position += mProgressesDistance;
			mProgressObjectsList[0].GetComponent<tk2dTextMesh>().color = NORMAL_TEXT_COLOR;
		break;
		
		}		
	}

	private void HandleTextEntranceAnimEnded(object sender, NewCodeAnimation.AnimationEndedEventArgs e)
	{
		SwitchState(eLocalStates.Finalizations);
	}
	
	private void HandleRewardEntranceAnimEnded(object sender, NewCodeAnimation.AnimationEndedEventArgs e)
	{
		SwitchState(eLocalStates.DelayPostReward);
	}

	#region Unity Methods

	private void Update()
	{
		switch(mCurrentState)
		{
		case eLocalStates.DelayPostMissionComplete:
			mElapsed+=Time.deltaTime;
			if(mElapsed >= DELAY_POST_MISSION_COMPLETE)
				SwitchState(eLocalStates.EnteringReward);
		break;
		case eLocalStates.DelayPostReward:
			mElapsed+=Time.deltaTime;
			if(mElapsed >= DELAY_POST_REWARD)
				SwitchState(eLocalStates.EnteringNewMissionTarget);
		break;
		}
	}
	#endregion
}
