/*
 * Runs the boot scene. It starts platform services, forces singletons and object pools into
 * existence and applies saved audio settings, then loads the game scene once five wait flags are
 * clear. Each flag is a property whose setter calls CheckGameStart, so whichever flag clears last
 * triggers the load one second later. Start clears the asset and mWaitingFBInit flags at its end.
 * The login callback clears the login flag, the achievement sync it starts clears that wait, and
 * the purchase ready event clears the purchase wait. Update gives the purchase and login waits 1.5
 * seconds each before forcing them clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreLoadingRoot: IInputReceivable {
	private const string GAME_SCENE_NAME = "Game";

	private bool mAlreadyInitialized;
	private bool mGameStartScheduled;
	private bool _waitingAssetsLoading = true;
	private bool mWaitingAssetsLoading{
		get{ 
			return _waitingAssetsLoading; 
		}
		set{
			_waitingAssetsLoading = value;
			CheckGameStart();
		}
	}
	private bool _waitingGamecenterLogin = true;
	private bool mWaitingGamecenterLogin{
		get{ 
			return _waitingGamecenterLogin; 
		}
		set{
			_waitingGamecenterLogin = value;
			CheckGameStart();
		}
	}
	
	private bool _waitingAchievementsSync = true;
	private bool mWaitingAchievementsSync{
		get{ 
			return _waitingAchievementsSync; 
		}
		set{
			_waitingAchievementsSync = value;
			CheckGameStart();
		}
	}
	
	private bool _waitingUnibillerLoading = true;
	private bool mWaitingUnibillerLoading{
		get{ 
			return _waitingUnibillerLoading; 
		}
		set{
			_waitingUnibillerLoading = value;
			CheckGameStart();
		}
	}
	private bool _waitingFBInit = true;
	private bool mWaitingFBInit{
		get{ 
			return _waitingFBInit; 
		}
		set{
			_waitingFBInit = value;
			CheckGameStart();
		}
	}
	#region SafetyTimeout
	private const float UNIBILLER_TIMEOUT = 1.5f;
	private float mUnibillerTimeoutTimer;
	private const float PLAY_SERVICES_TIMEOUT = 1.5f;
	private float mPlayServicesTimeoutTimer;
	#endregion
	// Use this for initialization
	private void Start ()
	{
		// Matches the camera's orthographic size to the size LayerManager requires.
		GetComponent<Camera>().orthographicSize = LayerManager.RequiredOrtographicSize;
		GamecenterSafeBlockingCalls.Login(true, true, true, (bool result) => 
		                                                  {
			// Guards against the login callback running more than once, so achievement sync is
			// started only once.
			if(!mAlreadyInitialized)
			{
				mAlreadyInitialized = true;
				this.mWaitingGamecenterLogin = false;
				AchievementManager.Instance.TryInitAndSync( (bool resultado) => 
				{
					this.mWaitingAchievementsSync = false;
				});
			}
		});
		FlurryMultiplatformWrapper.StartSession("FLURRY_API_KEY_1", "FLURRY_API_KEY_2", "FLURRY_API_KEY_3");
		// Subscribes before Initialize so a ready event raised during initialization is not
		// missed; OnDestroy unsubscribes.
		PurchaseManager.Instance.UnibillerReady += HandleUnibillerReady;
		PurchaseManager.Instance.Initialize();

		// Keeps the screen from dimming while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		//Init all the singletons so they "awake"
		VoicePlayer.Instance.ToString();
		SoundEffectsPlayer.Instance.ToString();
		PersistenceManager.Instance.ToString();
		// Unlocks the rewards again for every level from 1 up to the saved PlayerLevel; a level of
		// 0 unlocks none.
		for(int i = 1; i <= PersistenceManager.Instance.GetInt("PlayerLevel"); i++)
		{
			LevelRewardManager.Instance.UnlockReward(i, true);
		}
		
		NewCodeAnimationManager.Instance.ToString();
		
		//Load saved musicEnabled and soundEffectsEnabled preferences
		MusicPlayer.Instance.Enabled = PersistenceManager.Instance.GetInt("MusicEnabled") == 1;
		VoicePlayer.Instance.Enabled = PersistenceManager.Instance.GetInt("VoiceEnabled") == 1;
		SoundEffectsPlayer.Instance.Enabled = PersistenceManager.Instance.GetInt("EffectsEnabled") == 1;
		
		//Init level rewards
		//Require PersistenceManager.Instance to be initialized first
		new LevelRewardManager();
		
		//Force object instantiation
		CrateraDecalPool.Instance.ToString();
		BombExplosionPool.Instance.ToString();
		ProjectilePool.Instance.ToString();
		PowerUpEnergyPool.Instance.ToString();
		StreakDisplayPool.Instance.ToString();
		NuclearBombExplosionPool.Instance.ToString();
		NuclearBombPool.Instance.ToString();
		
		Color ambientColor = Constantes.DEFAULT_AMBIENT_LIGHT;
		ambientColor.ToString();
		
		MissionManager.Instance.ToString();
		
		
		System.DateTime currentDate = System.DateTime.Now;
		// Seeds Unity's random generator from the clock; the cast keeps only the low 32 bits of
		// the tick count.
		Random.seed = (int)currentDate.Ticks;
		
		LayerManager.Instance.AddSpriteCollectionMultiLayerGUID("f91c798130d3eb94ea3e8966b3eb1b11");
		
		#region Ads initialization
		AdsMediator.Instance.Init(new List<IAdProvider>()
		                          {
			new ChartboostProvider(),
			new AdColonyProvider("1.0", "ADCOLONY_APP_ID", new string[]{"ADCOLONY_ZONE_ID"}),
			new AdMobProvider("ADMOB_AD_UNIT_ID") 
		}, 60);
		
		// Music pauses when a video starts and resumes when it ends; a successful result adds 500
		// Currency and 50 HardCurrency and counts one more watched video.
		AdsMediator.Instance.SetVideoActions(() => {MusicPlayer.Instance.Pause();}, () => {MusicPlayer.Instance.Resume();}, 
		                                      (result) => 
		                                      {
			if(result)
			{
				// Give 500 street cred
				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseSuccessful.ToString(), false, false, 0.9f, 1.1f);
				PersistenceManager.Instance.IncInt("Currency", 500);
				PersistenceManager.Instance.IncInt("HardCurrency", 50);
				PersistenceManager.Instance.IncInt("TotalVideosEverWatched", 1);
			}
		});
		#endregion
		
		// Set near the end of Start, so all the setup above has run before this flag can help
		// trigger the scene load.
		mWaitingFBInit = false;
		
		Screen.autorotateToLandscapeLeft = false;
		Screen.autorotateToLandscapeRight = false;
		Screen.autorotateToPortrait = true;
		Screen.autorotateToPortraitUpsideDown = true;

		// Cleared last, after the screen rotation settings are applied.
		mWaitingAssetsLoading = false;
	}

	private void OnDestroy()
	{
		PurchaseManager.Instance.UnibillerReady -= HandleUnibillerReady;
	}
	private void HandleUnibillerReady(object sender, System.EventArgs e)
	{
		mWaitingUnibillerLoading = false;
	}
	/// <summary>
	/// Each flag that changes after the others are clear calls this again; the level load is
	/// scheduled only once.
	/// </summary>
	private void CheckGameStart()
	{
		if(!mGameStartScheduled && !mWaitingAssetsLoading && !mWaitingGamecenterLogin && !mWaitingAchievementsSync && !mWaitingUnibillerLoading && !mWaitingFBInit)
		{
			mGameStartScheduled = true;
			// The scene loads one second after the final flag clears.
			AsyncManager.ExecuteAction(null, 1f, () => {
				Application.LoadLevel(GAME_SCENE_NAME);            
			});
		}
		
	}

	private void Update()
	{
		#region SafetyTimeout
		if(mWaitingUnibillerLoading)
		{
			mUnibillerTimeoutTimer += Time.deltaTime;
			// If the ready event hasn't arrived after 1.5 seconds of frames (about 90 frames at 60
			// fps), the purchase wait is dropped.
			if(mUnibillerTimeoutTimer >= UNIBILLER_TIMEOUT)
			{
				this.mWaitingUnibillerLoading = false;
			}
		}
		if(mWaitingGamecenterLogin)
		{
			mPlayServicesTimeoutTimer += Time.deltaTime;
			// A slow login clears both the login and the achievement waits, because sync is
			// started only from the login callback.
			if(mPlayServicesTimeoutTimer >= PLAY_SERVICES_TIMEOUT)
			{
				this.mWaitingGamecenterLogin = false;
				this.mWaitingAchievementsSync = false;
			}
		}
		#endregion
	}
}
