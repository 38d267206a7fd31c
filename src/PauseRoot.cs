/*
 * Pause screen: Start caches the toggle animators and texts, draws their on/off state, fills the
 * mission rows and registers the buttons. The three toggles flip the music, effects and voice
 * players, persist the new state and redraw. Menu and restart ask for confirmation first, while
 * resume or the escape key closes the layer and flips the pause state back. Exit and restart both
 * unpause before tearing down the match and its two top layers.
 */
using UnityEngine;

public class PauseRoot : IInputReceivable 
{
	public GameObject[] MissionObjs;
	public GameObject MusicBtnSpriteObj;
	public GameObject FXBtnSpriteObj;
	public GameObject VoiceBtnSpriteObj;
	public GameObject MusicBtnTextObj;
	public GameObject FXBtnTextObj;
	public GameObject VoiceBtnTextObj;
	
	private tk2dSpriteAnimator mMusicBtnAnim;
	private tk2dSpriteAnimator mFXBtnAnim;
	private tk2dSpriteAnimator mVoiceBtnAnim;
	private tk2dTextMesh mMusicBtnText;
	private tk2dTextMesh mFXBtnText;
	private tk2dTextMesh mVoiceBtnText;
	
	void Start()
	{
		// Components are cached before CheckOnOffs, which reads them.
		mMusicBtnAnim = MusicBtnSpriteObj.GetComponent<tk2dSpriteAnimator>();
		mFXBtnAnim = FXBtnSpriteObj.GetComponent<tk2dSpriteAnimator>();
		mVoiceBtnAnim = VoiceBtnSpriteObj.GetComponent<tk2dSpriteAnimator>();		
		mMusicBtnText = MusicBtnTextObj.GetComponent<tk2dTextMesh>();
		mFXBtnText = FXBtnTextObj.GetComponent<tk2dTextMesh>();
		mVoiceBtnText = VoiceBtnTextObj.GetComponent<tk2dTextMesh>();
		
		CheckOnOffs();
		
		UpdateMissionTextsAndImages();
		
		// Each button gets an empty first delegate and its behaviour in the second.
		RegisterButtonAction("01MusicBtn", 
			() => 
			{		
				//Nothing: Touch devices fix
			}, 	
			() => 
			{
				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString() , false, false, 0.9f, 1.1f);
				
				bool currentState = MusicPlayer.Instance.Enabled;
				MusicPlayer.Instance.Enabled = !currentState;
				
				// Persisted as 1 or 0 from the player's state after the toggle; after redrawing,
				// gameplay music is restarted only when music was turned on.
				PersistenceManager.Instance.SetInt("MusicEnabled", MusicPlayer.Instance.Enabled? 1 : 0);
				CheckOnOffs();
				
				//Update alive music			
				if(MusicPlayer.Instance.Enabled)
					MusicPlayer.Instance.PlayMusic(MusicPlayer.Songs.Gameplay, true);
			});
		RegisterButtonAction("02FXBtn", 
			() => 
			{		
				//Nothing: Touch devices fix
			},
			() => 
			{
				bool currentState = SoundEffectsPlayer.Instance.Enabled;
				SoundEffectsPlayer.Instance.Enabled = !currentState;
				
				PersistenceManager.Instance.SetInt("EffectsEnabled", SoundEffectsPlayer.Instance.Enabled? 1 : 0);
				CheckOnOffs();
				
				// Unlike the other two toggles, the press sound plays after the flip.
				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString() , false, false, 0.9f, 1.1f);
			});
		RegisterButtonAction("03VoiceBtn", 
			() => 
			{		
				//Nothing: Touch devices fix
			}, 
			() => 
			{
				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString() , false, false, 0.9f, 1.1f);
				
				bool currentState = VoicePlayer.Instance.Enabled;
				VoicePlayer.Instance.Enabled = !currentState;
				
				PersistenceManager.Instance.SetInt("VoiceEnabled", VoicePlayer.Instance.Enabled? 1 : 0);
				CheckOnOffs();
			});
		RegisterButtonAction("1_Menu", 
			() => 
			{		
				//Nothing: Touch devices fix
			},
			() => 
			{
	        
				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString() , false, false, 0.9f, 1.1f);
				// Yes runs ExitToMainMenu; no only plays the back sound.
				LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, 
													true, 
													new PopUpYesNoDatapack(	Strings.PopUpTexts.RETURN_MAIN_MENU_TITLE, 
																			Strings.PopUpTexts.RETURN_MAIN_MENU_TEXT, 
																			ExitToMainMenu,
																			()=>{SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString() , false, false, 0.9f, 1.1f);},
																			true),
													false,
													true);
			});
		RegisterButtonAction("2_Restart", 
			() => 
			{		
				//Nothing: Touch devices fix
			},
			() => 
			{			
				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString() , false, false, 0.9f, 1.1f);
				// Yes runs RestartGame; no only plays the back sound.
				LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, 
													true, 
													new PopUpYesNoDatapack(	Strings.PopUpTexts.RESTART_GAME_TITLE, 
																			Strings.PopUpTexts.RESTART_GAME_TEXT, 
																			RestartGame,
																			()=>{SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString() , false, false, 0.9f, 1.1f);},
																			true),
													false,
													true);
			});
		
		RegisterButtonAction("3_Resume", 
			() => 
			{		
				//Nothing: Touch devices fix
			},
			() => 
			{
				Resume();
			});
	}
	
	/// <summary>
	/// Shared by the resume button and the escape key; the layer is removed before the pause state
	/// is inverted.
	/// </summary>
	private void Resume()
	{
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString() , false, false, 0.9f, 1.1f);
		LayerManager.Instance.RemoveTopLayer(useAnimation: false);
		PauseManager.GetInstance().InvertCurrentPauseState();
	}
	
	private void CheckOnOffs()
	{
		// Each button's clip is "On" or "Off" and its label Strings.ON or Strings.OFF, read from
		// the players' current Enabled flags.
		mMusicBtnAnim.Play(MusicPlayer.Instance.Enabled? "On" : "Off");
		mFXBtnAnim.Play(SoundEffectsPlayer.Instance.Enabled? "On" : "Off");
		mVoiceBtnAnim.Play(VoicePlayer.Instance.Enabled? "On" : "Off");
		
		mMusicBtnText.text = MusicPlayer.Instance.Enabled? Strings.ON : Strings.OFF;
		mFXBtnText.text = SoundEffectsPlayer.Instance.Enabled? Strings.ON : Strings.OFF;
		mVoiceBtnText.text = VoicePlayer.Instance.Enabled? Strings.ON : Strings.OFF;
	}
	
	
	/// <summary>
	/// Order: unpause, sound, GameLoop back to menu, then exactly two top-layer removals before
	/// MainMenu is pushed.
	/// </summary>
	private void ExitToMainMenu()
	{
		PauseManager.GetInstance().InvertCurrentPauseState();
		
		//Play feedbackk sound
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString() , false, false, 0.9f, 1.1f);

		//Return to MainMenu
		GameObject.Find("_GameLoop").GetComponent<GameLoop>().OnBackToMenu("ExitMainMenu");
		//Destroy this
		LayerManager.Instance.RemoveTopLayer(useAnimation: false);		
		//Destroy next layer (HUD)
		LayerManager.Instance.RemoveTopLayer(useAnimation: false);
		//Open main menu
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.MainMenu, true, null, true, true);
	}
	
	private void RestartGame()
	{		
		PauseManager.GetInstance().InvertCurrentPauseState();
		
		//Play feedbackk sound
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString() , false, false, 0.9f, 1.1f);

		//Add loading screen
		LayerManager.Instance.RequestLoadingScreen();
		
		// Teardown and the new match run in an action deferred by 0.0001 after the loading screen
		// is requested; TouchedToPlay gets its defaults, and the loading screen is removed only
		// after it returns.
		AsyncManager.ExecuteAction(	this,
									0.0001f,
									() =>
										{
											//Return to MainMenu to destroy current match objects
											GameObject.Find("_GameLoop").GetComponent<GameLoop>().OnBackToMenu("RestartMatch");
										
											//Destroy this
											LayerManager.Instance.RemoveTopLayer(useAnimation: false);		
											//Destroy next layer (HUD)
											LayerManager.Instance.RemoveTopLayer(useAnimation: false);
										
			
											//Start new game
											GameObject.Find("_GameLoop").GetComponent<GameLoop>().TouchedToPlay();
											
											//Remove loading screen
											LayerManager.Instance.RemoveLoadingScreen();
										});
	}
	
	//*****************Services*********************
	
	private void UpdateMissionTextsAndImages()
	{
		// MissionObjs needs at least as many entries as current missions, each with a
		// PauseMissionBehavior; extra entries are left untouched.
		for(int i = 0; i < MissionManager.Instance.GetCurrentMissions().Length; ++i)
		{
			MissionObjs[i].GetComponent<PauseMissionBehavior>().SetMissionData(MissionManager.Instance.GetCurrentMissions()[i]);
		}
	}
	
	/// <summary>
	/// Escape behaves like the resume button.
	/// </summary>
	public override bool OnEscapeKeyDown()
	{
		Resume();
		return true;
	}
}
