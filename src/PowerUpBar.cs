/*
 * Shows the remaining power-up time as a row of child blocks, each set to the Full, OnFire or
 * Empty tk2d clip. ResetTimer lights every child and works out how many blocks one second is
 * worth. Each remaining-time update then lights the first ceil(remaining × ratio) children and
 * empties the rest.
 */
using UnityEngine;
using Extensions;

public class PowerUpBar : MonoBehaviour {

	private float mPowerUpDuration;
	private float mRemainingTime;
	private float mRatioMultiplier;
	
	/// <summary>
	/// When set, lit blocks use the "OnFire" clip instead of "Full".
	/// </summary>
	private bool mUsingOnFireBlock = false;
	
	public void HandlePowerUpCollected(object sender, PowerUpManager.PowerUpCollectedEventArgs e){
		ResetTimer(e.Effectable.Duration);
		mUsingOnFireBlock = false;
	}
	
	public void HandleOnFireActivated(object sender, OnFireManager.OnFireActivatedEventArgs e){
		ResetTimer(e.OnFireDuration);
		mUsingOnFireBlock = true;
		
		var args = new PowerUpManager.PowerUpRemainingTimeUpdatedEventArgs();
		args.Init(e.OnFireDuration);
		// ResetTimer lit the blocks before the flag became true, so this repaint at full time
		// redraws them with the OnFire clip.
		HandlePowerUpRemainingTimeUpdated(this, args);
	}
	
	private void ResetTimer(float newDuration){
		mPowerUpDuration = newDuration;
		mRemainingTime = newDuration;
		// This is blocks per second: for example, 10 children over a 5 s duration gives 2.
		mRatioMultiplier = transform.childCount/ mPowerUpDuration;
		
		transform.GetChildren().ForEach(bloco => ActivateBlock(bloco.gameObject));
	}
	
	public void HandlePowerUpRestored(object sender, PowerUpManager.PowerUpCollectedEventArgs e){
		HandlePowerUpCollected(sender, e);
	}
	
	public void HandlePowerUpRemainingTimeUpdated(object sender, PowerUpManager.PowerUpRemainingTimeUpdatedEventArgs e){
		mRemainingTime = e.RemainingTime;
		// The lit count is rounded up, so a block stays lit while any of its time remains. For
		// example, with a ratio of 2 and 2.3 s left, ceil(4.6) = 5 blocks are lit and children 5
		// to 9 are emptied.
		for (int i = 0; i < Mathf.CeilToInt(mRemainingTime * mRatioMultiplier); i++)
		{
			ActivateBlock(this.transform.GetChild(i).gameObject);
		}
		for (int i = Mathf.CeilToInt(mRemainingTime * mRatioMultiplier); i < transform.childCount; i++)
		{
			DeactivateBlock(this.transform.GetChild(i).gameObject);
		}
	}
	
	private void ActivateBlock(GameObject gameObj){
		if (mUsingOnFireBlock){
			gameObj.GetComponent<tk2dAnimatedSprite>().Play("OnFire");
		} else {
			gameObj.GetComponent<tk2dAnimatedSprite>().Play("Full");
		}
	}
	private void DeactivateBlock(GameObject gameObj){
		gameObj.GetComponent<tk2dAnimatedSprite>().Play("Empty");
	}
}
