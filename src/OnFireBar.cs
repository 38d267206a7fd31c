/*
 * Drives a chained on-fire animation across the bar and its three supports, where each step is
 * started by the end or start of the previous clip. Activation runs bar Activate01, then
 * SupportsUpDown Activate01, then both side supports Activate01, then both supports and the bar
 * Activate02, all forward. Deactivation plays clips at speed -1 from their end, and the callbacks
 * at each clip's start, reached last when running backwards, walk the chain in reverse down to bar
 * Activate01. Each handler compares the clip's current speed with 1 or -1, so only playback in the
 * matching direction moves the chain on.
 */
using UnityEngine;
using System;

public class OnFireBar : MonoBehaviour {

	private const float TOTAL_ANIM_LENGTH = 1.3f;
	
	public GameObject SupportsUpDown;
	public GameObject SupportLeft;
	public GameObject SupportRight;
	
	private Animation mSupportsUpDownAnimation;
	private Animation mSupportLeftAnimation;
	private Animation mSupportRightAnimation;
	private Animation mBarAnimation;
	
	private OnFireBar_SupportLeft mSupportLeftScript;
	private OnFireBar_SupportRight mSupportRightScript;
	private OnFireBar_SupportsUpDown mSupportsUpDownScript;
	
	// Use this for initialization
	void Start () {
		mSupportLeftAnimation = SupportLeft.GetComponent<Animation>();
		mSupportRightAnimation = SupportRight.GetComponent<Animation>();
		mSupportsUpDownAnimation = SupportsUpDown.GetComponent<Animation>();
		mBarAnimation = GetComponent<Animation>();
		
		mSupportLeftScript = SupportLeft.GetComponent<OnFireBar_SupportLeft>();
		mSupportRightScript = SupportRight.GetComponent<OnFireBar_SupportRight>();
		mSupportsUpDownScript = SupportsUpDown.GetComponent<OnFireBar_SupportsUpDown>();
		
		// Only the left support and SupportsUpDown events are hooked up. The two side supports are
		// always started together here, so the left one's events drive both.
		mSupportsUpDownScript.SupportsUpDownActivate01Finished += HandleSupportsUpDownActivate01Finished;
		mSupportLeftScript.SupportLeftActivate01Finished += HandleSupportLeftActivate01Finished;
		
		mSupportsUpDownScript.SupportsUpDownActivate01Started += HandleSupportsUpDownActivate01Started;
		mSupportLeftScript.SupportLeftActivate01Started += HandleSupportLeftActivate01Started;
	}
	
	/// <summary>
	/// Activating starts the forward chain at its first clip. Deactivating enters at the last stage
	/// by reversing the bar and both support Activate02 clips together.
	/// </summary>
	public void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e){
		if (e.Active) {
			PlayAnimation(mBarAnimation, "OFBar-Activate01");
		} else {
			PlayAnimation(mBarAnimation, "OFBar-Activate02", false);
			
			PlayAnimation(mSupportLeftAnimation, "OFSupportLeft-Activate02", false);
			PlayAnimation(mSupportRightAnimation, "OFSupportRight-Activate02", false);
		}
	}
	
	public void OnOFBarActivate01Finished() {
		// Moves on only when the clip was played forward (speed 1 within 0.001), so reverse
		// playback of the same clip does not restart the activation chain.
		if (Util.Compare(mBarAnimation["OFBar-Activate01"].speed, 1f, 0.001f) == 0) {
			PlayAnimation(mSupportsUpDownAnimation, "OFSupportsUpDown-Activate01");
		}
	}
	
	public void HandleSupportsUpDownActivate01Finished(object sender, EventArgs e) {
		if (Util.Compare(mSupportsUpDownAnimation["OFSupportsUpDown-Activate01"].speed, 1f, 0.001f) == 0) {
			PlayAnimation(mSupportLeftAnimation, "OFSupportLeft-Activate01");
			PlayAnimation(mSupportRightAnimation, "OFSupportRight-Activate01");
		}	
	}
	
	public void HandleSupportLeftActivate01Finished(object sender, EventArgs e) {
		if (Util.Compare(mSupportLeftAnimation["OFSupportLeft-Activate01"].speed, 1f, 0.001f) == 0) {
			PlayAnimation(mSupportLeftAnimation, "OFSupportLeft-Activate02");
			PlayAnimation(mSupportRightAnimation, "OFSupportRight-Activate02");
			PlayAnimation(mBarAnimation, "OFBar-Activate02");			
		}	
	}
	
	public void OnOFBarActivate02Started() {
		// This is the entry to the reverse chain. With Activate02 at speed -1, the clip's start is
		// reached last, so the supports' Activate01 clips are reversed only after the bar has
		// rewound.
		if (Util.Compare(mBarAnimation["OFBar-Activate02"].speed, -1f, 0.001f) == 0) {
			PlayAnimation(mSupportLeftAnimation, "OFSupportLeft-Activate01", false);
			PlayAnimation(mSupportRightAnimation, "OFSupportRight-Activate01", false);
		}
	}
	
	public void HandleSupportLeftActivate01Started(object sender, EventArgs e) {
		if (Util.Compare(mSupportLeftAnimation["OFSupportLeft-Activate01"].speed, -1f, 0.001f) == 0) {
			PlayAnimation(mSupportsUpDownAnimation, "OFSupportsUpDown-Activate01", false);
		}
	}
	
	public void HandleSupportsUpDownActivate01Started(object sender, EventArgs e) {
		// This is the last reverse step: the bar's first clip is rewound once SupportsUpDown has
		// played back to its start.
		if (Util.Compare(mSupportsUpDownAnimation["OFSupportsUpDown-Activate01"].speed, -1f, 0.001f) == 0) {
			PlayAnimation(mBarAnimation, "OFBar-Activate01", false);
		}
	}
	
	/// <summary>
	/// Forward playback sets speed 1 from time 0. Backward playback sets speed -1 from the clip's
	/// length, so the clip runs from its end to its start. Time is reset on every call, so playing
	/// a clip while it is mid-run restarts it from that end.
	/// </summary>
	private void PlayAnimation(Animation anim, string name, bool forward = true) {
		if (forward) {
			anim[name].speed = 1;
			anim[name].time = 0;
		} else {
			anim[name].speed = -1;
			anim[name].time = anim[name].length;
		}
		anim.Play(name);
	}
}
