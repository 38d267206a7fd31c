/*
 * Drives the settings screen. Start caches the animators and labels of the music, effects and
 * voice toggles, then registers a handler for each button by name. Each toggle flips its player's
 * Enabled flag, saves it as 1 or 0 under its own key, and calls CheckOnOffs so the sprite and
 * label show the new state. Other buttons open the store, achievements, leaderboards, the credits
 * layer or the pre-match screen. The Back button and the Escape key share one path that plays the
 * back sound and removes the top layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class SettingsRoot : IInputReceivable
{
	public GameObject MusicBtnSpriteObj;
	public GameObject FXBtnSpriteObj;
	public GameObject VoiceBtnSpriteObj;

	public GameObject MusicBtnTextObj;
	public GameObject FXBtnTextObj;
	public GameObject VoiceBtnTextObj;

	public GameObject AchievementsBtnRootObj;
	public GameObject RankingBtnRootObj;
	public GameObject CreditsBtnRootObj;
	public GameObject FosterCreditsBtnObj;

	public GameObject SlicedBGObj;

	private tk2dSpriteAnimator mMusicBtnAnim;
	private tk2dSpriteAnimator mFXBtnAnim;
	private tk2dSpriteAnimator mVoiceBtnAnim;

	private tk2dTextMesh mMusicBtnText;
	private tk2dTextMesh mFXBtnText;
	private tk2dTextMesh mVoiceBtnText;

	private tk2dSlicedSprite mSlicedBG;

	/// <summary>
	/// Every SetValueBehaviour found under this object at Start; UpdateValues asks each one to
	/// refresh.
	/// </summary>
	private List<SetValueBehaviour> mDetectedSetValueBehaviours;

	void Start()
	{
		mMusicBtnAnim = MusicBtnSpriteObj.GetComponent<tk2dSpriteAnimator>();
		mFXBtnAnim = FXBtnSpriteObj.GetComponent<tk2dSpriteAnimator>();
		mVoiceBtnAnim = VoiceBtnSpriteObj.GetComponent<tk2dSpriteAnimator>();

		mMusicBtnText = MusicBtnTextObj.GetComponent<tk2dTextMesh>();
		mFXBtnText = FXBtnTextObj.GetComponent<tk2dTextMesh>();
		mVoiceBtnText = VoiceBtnTextObj.GetComponent<tk2dTextMesh>();

		mSlicedBG = SlicedBGObj.GetComponent<tk2dSlicedSprite>();

		// Children are collected once, so SetValueBehaviours added after Start are never refreshed
		// by UpdateValues.
		mDetectedSetValueBehaviours = new List<SetValueBehaviour>(GetComponentsInChildren<SetValueBehaviour>());
		
		// This must run after the caching above, because it plays on the animators and writes to
		// the text meshes.
		CheckOnOffs();

		// Each registration passes a button name, an empty first callback and a second callback
		// that holds the button's behaviour.
		RegisterButtonAction("MoreCoinsBtn",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			LayerOpener.OpenInAppStore("Settings_MoreCurrencyBtn");
		                     });

		RegisterButtonAction("01MusicBtn",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString());
			
			bool prevVal = MusicPlayer.Instance.Enabled;
			MusicPlayer.Instance.Enabled = !prevVal;
			// Saved as an int: 1 means enabled, 0 disabled.
			PersistenceManager.Instance.SetInt("MusicEnabled", MusicPlayer.Instance.Enabled ? 1 :0);
			
			CheckOnOffs();

			// The menu song is started, looping, only when music was just turned on; turning it
			// off starts nothing here.
			if (MusicPlayer.Instance.Enabled)
			{
				MusicPlayer.Instance.PlayMusic(MusicPlayer.Songs.Menu, true);
			}
		                     });
		
		RegisterButtonAction("02FXBtn",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			
			// Unlike the other toggles, the click sound plays after the flip, so it plays with the
			// new effects state already in force.
			bool prevVal = SoundEffectsPlayer.Instance.Enabled;
			SoundEffectsPlayer.Instance.Enabled = !prevVal;
			PersistenceManager.Instance.SetInt("EffectsEnabled", SoundEffectsPlayer.Instance.Enabled ? 1 :0);
			
			CheckOnOffs();
			
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString());
		                     });
		
		RegisterButtonAction("03VoiceBtn",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString());
			
			bool prevVal = VoicePlayer.Instance.Enabled;
			VoicePlayer.Instance.Enabled = !prevVal;
			PersistenceManager.Instance.SetInt("VoiceEnabled", VoicePlayer.Instance.Enabled ? 1 :0);
			
			CheckOnOffs();
		                     });


		RegisterButtonAction("BtnAch",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString());
			
			GamecenterSafeBlockingCalls.ShowAchievements();
		                     });

		RegisterButtonAction("BtnRanking",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString());
			
			GamecenterSafeBlockingCalls.ShowLeaderboards();
		                     });

		RegisterButtonAction("BtnCredits",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString());
			
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Credits,
			                                    true, null, true, true);
		                     });

		// Registered by the object's own name rather than a literal, and opens the same Credits
		// layer as BtnCredits.
		RegisterButtonAction(FosterCreditsBtnObj.name,
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString());
			
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Credits,
			                                    true, null, true, true);
		                     });

		RegisterButtonAction("BackBtn",
                             () =>
                             {
			
			
		                     },
		                     () =>
		                     {
			// Shared with OnEscapeKeyDown so the on-screen Back button and the Escape key behave
			// the same.
			BackAction();
		                     });
	

		RegisterButtonAction("GoToWarButton",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			LayerOpener.OpenPreMatch();
		                     });
	}

	void UpdateValues()
	{
		mDetectedSetValueBehaviours.ForEach(
			delegate(SetValueBehaviour setValueBehav)
			{
				setValueBehav.UpdateValue();
			});
	}
	
	
	/// <summary>
	/// For each toggle, reads the player's current Enabled flag and shows it two ways: the animator
	/// plays the clip "On" or "Off", and the label shows Strings.ON or Strings.OFF.
	/// </summary>
	private void CheckOnOffs()
	{
		mMusicBtnAnim.Play(MusicPlayer.Instance.Enabled ? "On" : "Off");
		mFXBtnAnim.Play(SoundEffectsPlayer.Instance.Enabled ? "On" : "Off");
		mVoiceBtnAnim.Play(VoicePlayer.Instance.Enabled ? "On" : "Off");
		
		mMusicBtnText.text = MusicPlayer.Instance.Enabled ? Strings.ON : Strings.OFF;
		mFXBtnText.text = SoundEffectsPlayer.Instance.Enabled ? Strings.ON : Strings.OFF;
		mVoiceBtnText.text = VoicePlayer.Instance.Enabled ? Strings.ON : Strings.OFF;
	}

	private void BackAction()
	{
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString());
		// Removes whichever layer is on top of the LayerManager stack.
		LayerManager.Instance.RemoveTopLayer(true, true);
	}
	
	//================================================
	// MAPPED INPUT
	//================================================
	
	public override bool OnEscapeKeyDown()
	{
		BackAction();
		// Returns true, unlike the two store layers, which return false so Escape does nothing
		// there.
		return true;
	}
}
