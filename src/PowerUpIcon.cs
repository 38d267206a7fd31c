/*
 * Shows the power-up icon's state through tk2d clips and tracks which clip is playing. A raffle
 * result or an on-fire activation is only buffered at first. HandleIconReached plays the buffered
 * clip once IconReached is raised, then clears the buffer and plays a sound. Restoring a power-up
 * plays its clip at once, and a natural finish or the end of on-fire falls back to SelectEmpty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PowerUpIcon : MonoBehaviour {
	
	private const string ANIMNAME_RAFFLE = "Raffle";
	private const string ANIMNAME_SELECT_EMPTY = "SelectEmpty";
	private const string ANIMNAME_SELECT_ONFIRE = "SelectOnFire";
	
	private string mCurrentlyPlayingAnim = string.Empty;
	private string mBufferedAnim = string.Empty;
	
	/// <summary>
	/// There is no OnFireManager entry here, because on-fire uses ANIMNAME_SELECT_ONFIRE through
	/// HandleOnFireStateChanged. Any raffled type that is not mapped throws KeyNotFoundException.
	/// </summary>
	private readonly Dictionary<Type, string> PowerupAnimnamePairs = new Dictionary<Type, string>{
		{typeof(ColossusAimBox), 		"SelectG"}, 
		{typeof(QuicksilverBombsBox), 	"SelectS"},
		{typeof(MultipleBombsBox), 		"SelectM"}
	};
	
	private tk2dAnimatedSprite mAnimatedSprite;

	void Start () {
		mAnimatedSprite = GetComponent<tk2dAnimatedSprite>();
	}
	
	public void HandlePowerUpRaffling(object sender, EventArgs e){
		PlayAnimation(ANIMNAME_RAFFLE);
	}
	
	public void HandlePowerUpRaffled(object sender, PowerUpMeterManager.PowerUpRaffledEventArgs e){
		mBufferedAnim = PowerupAnimnamePairs[e.Effectable.GetType()];
	}
	
	public void HandlePowerUpFinished(object sender, PowerUpManager.PowerUpFinishedEventArgs e){
		if (e.NaturallyFinished){
			PlayAnimation(ANIMNAME_SELECT_EMPTY);
		}
	}
	
	public void HandlePowerUpRestored(object sender, PowerUpManager.PowerUpCollectedEventArgs e){
		PlayAnimation(PowerupAnimnamePairs[e.Effectable.GetType()]);
	}
	
	public void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e){
		if (e.Active){
			mBufferedAnim = ANIMNAME_SELECT_ONFIRE;
		} else if (mCurrentlyPlayingAnim.Equals(ANIMNAME_SELECT_ONFIRE)){
			PlayAnimation(ANIMNAME_SELECT_EMPTY);
		}
	}
	
	public void HandleIconReached(object sender, EventArgs e){
		PlayAnimation(mBufferedAnim);
		mBufferedAnim = string.Empty;

        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.IconReachesBar.ToString(), false, false, .9f, 1.1f);
	}
	
	private void PlayAnimation(string anim){
		mAnimatedSprite.Play(anim);
		// Records the clip name so HandleOnFireStateChanged can tell whether the on-fire clip is
		// still showing.
		mCurrentlyPlayingAnim = anim;
	}
}
