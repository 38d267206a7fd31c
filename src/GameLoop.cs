using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match's loop, on the scene object "_GameLoop": opens the main menu when the Game scene
/// starts, builds and wires every manager of a match when the player touches to play, runs them
/// each frame, handles game over and continues, and tears the match down again.
/// </summary>
public class GameLoop : MonoBehaviour
{
	public class MatchStartedEventArgs : EventArgs
	{
	}

	public class MatchEndedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A boss spawn places one boss: the match keeps one boss fight at a time.
	/// </summary>
	private class OneBossRandomizer : Randomizer
	{
		public override int GetRandomAmmount(Dictionary<int, int> chances)
		{
			return 1;
		}
	}

	#region Serialized references
	public BomberConfigs BomberConfigs;
	public LifeManagerConfigs LifeManagerConfigs;
	public ScoreManagerConfigs ScoreManagerConfigs;
	public OnFireConfigs OnFireConfigs;
	public ConsumablesConfigs ConsumablesConfigs;
	public PlayerLevelConfigs PlayerLevelConfigs;
	public ColumnOccupationConfigs ColumnOccupationConfigs;

	/// <summary>
	/// Holds the consumable bombs' start, target and explosion points; it is moved under the main
	/// camera so the points follow the scrolling battlefield.
	/// </summary>
	public GameObject ConsumablePositionsRoot;
	public GameObject BombFromPosition;
	public GameObject BombToPosition;
	public GameObject BombExplosionPosition;
	public GameObject SceneLight;
	#endregion

	/// <summary>
	/// The consumables the HUD shows, in the order of SpecialWeaponsRoot's children.
	/// </summary>
	private readonly List<Type> mEquippedConsumables = new List<Type> { typeof(NuclearBomb), typeof(MagneticBomb) };

	#region Kept from the first match on
	private OnFireManager mOnFireManager;
	private BattlefieldOverseer mOverseer;
	private VehiclePool mVehiclePool;
	private BossPool mBossPool;
	private GoldBoxPool mGoldBoxPool;
	private BombPool mBombPool;
	private LinearMotion mCameraMotion;
	#endregion

	#region Built for each match
	private BomberConfigs mBomberConfigs;
	private OnFireConfigs mOnFireConfigs;
	private LifeManagerConfigs mLifeManagerConfigs;
	private ScoreManagerConfigs mScoreManagerConfigs;
	private ConsumablesConfigs mConsumablesConfigs;

	private PowerUpManager mPowerUpManager;
	private PowerUpMeterManager mPowerUpMeterManager;
	private Bomber mBomber;
	private LifeManager mLifeManager;
	private ScoreManager mScoreManager;
	private ConsumablesManager mConsumablesManager;
	private VehicleSpawner mVehicleSpawner;
	private BossSpawner mBossSpawner;
	private GoldBoxSpawner mGoldBoxSpawner;
	private SpinnableMissionTracker mSpinnableMissionTracker;

	/// <summary>
	/// The spawners that run on their timers this match, with the seconds counted so far.
	/// </summary>
	private Dictionary<AbstractSpawner, float> mSpawnTimers = new Dictionary<AbstractSpawner, float>();

	private HUD mHUD;
	private MissileBar mMissileBar;
	private ComboKillCountBar mComboKillCountBar;
	private PowerUpBar mPowerUpBar;
	private PowerUpIcon mPowerUpIcon;
	private PowerUpAnimation mPowerUpAnimation;
	private PowerUpMeterBar mPowerUpMeterBar;
	private OnFireBar mOnFireBar;
	private LifeBar mLifeBar;
	private ShieldBar mShieldBar;
	private LifeAndShieldIcon[] mLifeAndShieldIcons;
	private MalhaDano mMalhaDano;
	private SpecialWeaponsRoot mSpecialWeaponsRoot;
	private BossAvatarRootBehaviour mBossAvatarRoot;
	private Score mScore;
	private Currency mCurrency;
	#endregion

	private bool mMatchRunning;
	private bool mGameOverHappening;
	private bool mSpawnsPaused;
	private bool mEndMatchPending;
	private bool mTouchSubscribed;
	private bool mPendingInfiniteOnFire;
	private int mContinuedCount;

	void Awake()
	{
		mCameraMotion = Camera.main.GetComponent<LinearMotion>();

		// The points are authored in the camera's local space.
		Vector3 localPosition = ConsumablePositionsRoot.transform.localPosition;
		ConsumablePositionsRoot.transform.parent = Camera.main.transform;
		ConsumablePositionsRoot.transform.localPosition = localPosition;
		ConsumablePositionsRoot.transform.localRotation = Quaternion.identity;

		// Missions can complete only during a match; the handler checks for one.
		MissionManager.Instance.MissionComplete += HandleMissionComplete;
	}

	void Start()
	{
		TutorialManager.Instance.SetGameLoop(this);

		MusicPlayer.Instance.PlayMusic(MusicPlayer.Songs.Menu);
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.MainMenu);
	}

	void OnDestroy()
	{
		MissionManager.Instance.MissionComplete -= HandleMissionComplete;
		// The pools and managers kept across scenes must not call into a match that is gone.
		if (mMatchRunning)
		{
			UnwireMatch();
			mLifeManager.OnGameReset();
			ProjectilePool.Instance.OnGameReset();
		}
	}

	#region Match start
	/// <summary>
	/// Starts a match. removePrevious first ends a match still running; chosenSpinnables are the
	/// pre-match wheel's picks; avoidMatchStartedEvent keeps the tutorial from hearing the start.
	/// </summary>
	public void TouchedToPlay(bool removePrevious = false, List<ISpinnable> chosenSpinnables = null, bool avoidMatchStartedEvent = false)
	{
		if (removePrevious && mMatchRunning)
		{
			EndMatch();
		}

		if (chosenSpinnables == null)
		{
			chosenSpinnables = new List<ISpinnable>();
		}

		ApplyPassiveSkills();
		MissionManager.Instance.ResetCurrentMissionsProgress();
		LevelDesign.Instance.OnGameReset();
		LevelDesign.Instance.SetPlayerLevelConfigs(PlayerLevelConfigs);
		LevelDesign.Instance.OnGameStart();
		LevelDesign.Instance.SetMatchSpinnableEffects(chosenSpinnables);

		CreateLastingObjects();
		mOnFireManager.UpdateOnFireConfigs(mOnFireConfigs);
		SetScenario(chosenSpinnables);

		AbstractRandomizer randomizer = new Randomizer();
		mPowerUpManager = new PowerUpManager(mOnFireManager);
		mPowerUpMeterManager = new PowerUpMeterManager(mOverseer);
		mBomber = new Bomber(mBomberConfigs, mPowerUpManager, mBombPool, mPowerUpMeterManager, mOnFireManager);
		mLifeManager = new LifeManager(mLifeManagerConfigs, mOverseer);
		mScoreManager = new ScoreManager(PlayerLevelConfigs, mScoreManagerConfigs, mOverseer, mLifeManager, mBomber, mOnFireManager);
		mConsumablesManager = new ConsumablesManager(mConsumablesConfigs, mOverseer, BombFromPosition, BombToPosition, BombExplosionPosition, SceneLight, mEquippedConsumables);
		mVehicleSpawner = new VehicleSpawner(mOverseer, ColumnOccupationConfigs, mVehiclePool, randomizer, false);
		mBossSpawner = new BossSpawner(mOverseer, ColumnOccupationConfigs, mBossPool, new OneBossRandomizer(), true);
		mGoldBoxSpawner = new GoldBoxSpawner(mOverseer, ColumnOccupationConfigs, mGoldBoxPool, randomizer, true, mPowerUpMeterManager);

		mSpawnTimers.Clear();
		AddTimedSpawner(mVehicleSpawner);
		AddTimedSpawner(mGoldBoxSpawner);
		if (!HasSpinnable<NoBoss>(chosenSpinnables))
		{
			AddTimedSpawner(mBossSpawner);
		}
		mBossSpawner.BossRushMode = HasSpinnable<BossRush>(chosenSpinnables);
		mBossSpawner.ImmortalDestroyerMode = HasSpinnable<ImmortalDestroyer>(chosenSpinnables);
		mBossSpawner.ImmortalThunderhawkMode = HasSpinnable<ImmortalThunderhawk>(chosenSpinnables);
		if (HasSpinnable<InfiniteOnFire>(chosenSpinnables))
		{
			mOnFireManager.SetInfiniteMode();
			// Turned on at the first frame, once the HUD widgets that listen to it have started.
			mPendingInfiniteOnFire = true;
		}

		mHUD = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.HUD).GetComponent<HUD>();
		FindHUDWidgets();
		WireMatch();
		SetUpSpinnableMission(chosenSpinnables);

		mMatchRunning = true;
		mGameOverHappening = false;
		mContinuedCount = 0;
		UnpauseAll();

		PersistenceManager.Instance.IncInt("MatchesPlayedTotal", 1);
		PersistenceManager.Instance.IncInt("MatchesPlayedLastLevel", 1);
		MusicPlayer.Instance.PlayMusic(MusicPlayer.Songs.Gameplay);

		if (!avoidMatchStartedEvent && TutorialManager.Instance.Active)
		{
			TutorialManager.Instance.HandleEvent(this, new MatchStartedEventArgs());
		}
	}

	/// <summary>
	/// The on-fire manager, the battlefield overseer and the spawnable pools live as long as the
	/// scene: the pooled spawnables keep their subscriptions to the overseer.
	/// </summary>
	private void CreateLastingObjects()
	{
		if (mOnFireManager == null)
		{
			mOnFireManager = new OnFireManager(mOnFireConfigs);
			LevelDesign.Instance.SetOnFireManager(mOnFireManager);
			mOverseer = new BattlefieldOverseer(ColumnOccupationConfigs, mOnFireManager);
			mVehiclePool = new VehiclePool(mOverseer);
			mBossPool = new BossPool(mOverseer);
			mGoldBoxPool = new GoldBoxPool(mOverseer);
			mBombPool = new BombPool();
		}
	}

	/// <summary>
	/// Copies the configs and applies the passive skills bought in the store, by their saved
	/// levels: the Extra and Reduced skills add or take whole amounts, the others multiply.
	/// </summary>
	private void ApplyPassiveSkills()
	{
		mBomberConfigs = (BomberConfigs)Instantiate(BomberConfigs);
		mLifeManagerConfigs = (LifeManagerConfigs)Instantiate(LifeManagerConfigs);
		mScoreManagerConfigs = (ScoreManagerConfigs)Instantiate(ScoreManagerConfigs);
		mConsumablesConfigs = (ConsumablesConfigs)Instantiate(ConsumablesConfigs);
		mOnFireConfigs = (OnFireConfigs)Instantiate(OnFireConfigs);

		mBomberConfigs.BombQuantity += Mathf.RoundToInt(GetPassiveSkill(Enums.PassiveSkills.ExtraBombs));
		mBomberConfigs.Radius *= GetPassiveSkill(Enums.PassiveSkills.SizeMultiplier);
		mBomberConfigs.FallTime *= GetPassiveSkill(Enums.PassiveSkills.FallTimeMultiplier);
		mLifeManagerConfigs.TotalShield *= GetPassiveSkill(Enums.PassiveSkills.ShieldMultiplier);
		mLifeManagerConfigs.TotalLife *= GetPassiveSkill(Enums.PassiveSkills.LifeMultiplier);
		mLifeManagerConfigs.ShieldRegen *= GetPassiveSkill(Enums.PassiveSkills.ShieldRegenMultiplier);
		mLifeManagerConfigs.ShieldRegenDelay *= GetPassiveSkill(Enums.PassiveSkills.ShieldRegenDelayMultiplier);
		mOnFireConfigs.Duration *= GetPassiveSkill(Enums.PassiveSkills.OnFireDurationMultiplier);
		mOnFireConfigs.FallTimeMultiplier *= GetPassiveSkill(Enums.PassiveSkills.OnFireFallTimeMultiplier);
		mScoreManagerConfigs.OnFireNeededKills -= Mathf.RoundToInt(GetPassiveSkill(Enums.PassiveSkills.OnFireReducedNecessaryKills));
		mScoreManagerConfigs.OnFireScoreMultiplier += GetPassiveSkill(Enums.PassiveSkills.ExtraScoreMultiplierCap);
		mConsumablesConfigs.MagneticBombMaxMatchQuantity += Mathf.RoundToInt(GetPassiveSkill(Enums.PassiveSkills.ExtraMatchMagneticBombs));
		mConsumablesConfigs.NuclearBombMaxMatchQuantity += Mathf.RoundToInt(GetPassiveSkill(Enums.PassiveSkills.ExtraMatchNuclearBombs));
		mConsumablesConfigs.MagneticBombCooldown *= GetPassiveSkill(Enums.PassiveSkills.MagneticCooldownMultiplier);
		mConsumablesConfigs.NuclearBombCooldown *= GetPassiveSkill(Enums.PassiveSkills.NuclearCooldownMultiplier);
	}

	private float GetPassiveSkill(Enums.PassiveSkills passiveSkill)
	{
		return PassiveSkills.Instance.GetMultiplier(passiveSkill, PersistenceManager.Instance.GetInt("PassiveBomberModifications_" + passiveSkill));
	}

	private bool HasSpinnable<T>(List<ISpinnable> chosenSpinnables) where T : ISpinnable
	{
		return chosenSpinnables.Exists(spinnable => spinnable.GetType() == typeof(T));
	}

	/// <summary>
	/// The scenario spinnable decides the scenery, the default one without it; spawnables already
	/// pooled take it at once.
	/// </summary>
	private void SetScenario(List<ISpinnable> chosenSpinnables)
	{
		ISpinnableScenario scenarioSpinnable = chosenSpinnables.Find(spinnable => spinnable is ISpinnableScenario) as ISpinnableScenario;
		Enums.eScenarioTypes scenario = scenarioSpinnable != null ? scenarioSpinnable.GetScenarioType() : Enums.eScenarioTypes.Scenario1_Default;

		LevelDesign.Instance.CurrentScenario = scenario;
		Util.Merge(mVehiclePool.GetAllPooledSpawnables().ToArray(), mBossPool.GetAllPooledSpawnables().ToArray(), mGoldBoxPool.GetAllPooledSpawnables().ToArray())
			.ForEach(spawnable => spawnable.OnScenarioSet(scenario));
	}

	/// <summary>
	/// A spun mission and reward get a tracker, which the HUD follows; without them the tracker's
	/// display is hidden.
	/// </summary>
	private void SetUpSpinnableMission(List<ISpinnable> chosenSpinnables)
	{
		HUDSpinnableMissionTracker hudTracker = mHUD.SpinnableMissionTrackerRootObj.GetComponent<HUDSpinnableMissionTracker>();
		ISpinnableMission mission = chosenSpinnables.Find(spinnable => spinnable is ISpinnableMission) as ISpinnableMission;
		ISpinnableReward reward = chosenSpinnables.Find(spinnable => spinnable is ISpinnableReward) as ISpinnableReward;

		if (mission == null || reward == null)
		{
			mSpinnableMissionTracker = null;
			hudTracker.OnNoSpinnableInThisMatch();
			return;
		}

		mSpinnableMissionTracker = new SpinnableMissionTracker(mission, reward, mScoreManager);
		mSpinnableMissionTracker.CurrentValueChanged += hudTracker.HandleMissionCurrentValueChanged;
		mSpinnableMissionTracker.TargetValueChanged += hudTracker.HandleMissionTargetValueChanged;
		mSpinnableMissionTracker.RewardValueWillChange += hudTracker.HandleRewardValueWillChange;
		hudTracker.SetInitializeValues(mission.GetProgressDescription(), mSpinnableMissionTracker.TargetValue, reward);
		mBossAvatarRoot.OnSpinningMissionIsActive();
	}

	private void AddTimedSpawner(AbstractSpawner spawner)
	{
		mSpawnTimers[spawner] = spawner.GetAccelerateFirstSpawn() ? spawner.GetSpawnTimer() : 0f;
	}
	#endregion

	#region Wiring
	private void FindHUDWidgets()
	{
		mMissileBar = mHUD.MissileBar.GetComponent<MissileBar>();
		mComboKillCountBar = mHUD.ComboKillCountBar.GetComponent<ComboKillCountBar>();
		mPowerUpBar = mHUD.PowerUpBar.GetComponent<PowerUpBar>();
		mPowerUpIcon = mHUD.PowerUpIcon.GetComponent<PowerUpIcon>();
		mPowerUpAnimation = mHUD.PowerUpAnimation.GetComponent<PowerUpAnimation>();
		mPowerUpMeterBar = mHUD.GetComponentInChildren<PowerUpMeterBar>();
		mOnFireBar = mHUD.OnFireBar.GetComponent<OnFireBar>();
		mLifeBar = mHUD.NewLifeBar.GetComponent<LifeBar>();
		mShieldBar = mHUD.NewShieldBar.GetComponent<ShieldBar>();
		mLifeAndShieldIcons = mHUD.GetComponentsInChildren<LifeAndShieldIcon>();
		mMalhaDano = mHUD.MalhaDano.GetComponent<MalhaDano>();
		mSpecialWeaponsRoot = mHUD.SpecialWeaponsRoot.GetComponent<SpecialWeaponsRoot>();
		mBossAvatarRoot = mHUD.BossAvatarRoot.GetComponent<BossAvatarRootBehaviour>();
		mScore = mHUD.Score.GetComponent<Score>();
		mCurrency = mHUD.Currency.GetComponent<Currency>();
	}

	/// <summary>
	/// Hooks the HUD widgets and the managers to each other for this match. Several publishers
	/// raise their events without a null check, so each of those gets a subscriber here.
	/// </summary>
	private void WireMatch()
	{
		Camera hudCamera = LayerManager.Instance.LayerCamera;

		// Bomber and bombs; the touches reach the bomber once the match is unpaused
		mBomber.BombDropped += mMissileBar.HandleBombDropped;
		mBomber.BombDetonated += mMissileBar.HandleBombDetonated;
		mMissileBar.SetBomber(mBomber);

		// Power-ups
		mPowerUpManager.PowerUpCollected += mMissileBar.HandlePowerUpCollected;
		mPowerUpManager.PowerUpCollected += mPowerUpBar.HandlePowerUpCollected;
		mPowerUpManager.PowerUpCollected += mGoldBoxSpawner.HandlePowerUpCollected;
		mPowerUpManager.PowerUpCollected += HandlePowerUpCollected;
		mPowerUpManager.PowerUpRestored += mMissileBar.HandlePowerUpRestored;
		mPowerUpManager.PowerUpRestored += mPowerUpBar.HandlePowerUpRestored;
		mPowerUpManager.PowerUpRestored += mPowerUpIcon.HandlePowerUpRestored;
		mPowerUpManager.PowerUpFinished += mMissileBar.HandlePowerUpFinished;
		mPowerUpManager.PowerUpFinished += mPowerUpIcon.HandlePowerUpFinished;
		mPowerUpManager.PowerUpFinished += mGoldBoxSpawner.HandlePowerUpFinished;
		mPowerUpManager.PowerUpRemainingTimeUpdated += mPowerUpBar.HandlePowerUpRemainingTimeUpdated;
		mPowerUpMeterManager.PowerUpRaffling += mPowerUpIcon.HandlePowerUpRaffling;
		mPowerUpMeterManager.PowerUpRaffled += mPowerUpIcon.HandlePowerUpRaffled;
		mPowerUpMeterManager.PowerUpRaffled += mPowerUpAnimation.HandlePowerUpRaffled;
		mPowerUpMeterManager.PowerUpMeterChanged += mPowerUpMeterBar.HandlePowerUpMeterChanged;
		mPowerUpMeterBar.MaxMeterReached += mPowerUpMeterManager.HandleMaxMeterReached;

		// On-fire
		mOnFireManager.OnFireStateChanged += mMissileBar.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged += mComboKillCountBar.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged += mPowerUpIcon.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged += mPowerUpAnimation.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged += mOnFireBar.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged += mGoldBoxSpawner.HandleOnFireStateChanged;
		mOnFireManager.OnFireActivated += mPowerUpBar.HandleOnFireActivated;
		mOnFireManager.OnFireRemainingTimeUpdated += mPowerUpBar.HandlePowerUpRemainingTimeUpdated;
		mOnFireManager.OnGameStarted();

		// Score, streak and the on-fire energy meter
		mScoreManager.ScoreChanged += mScore.OnScoreChanged;
		mScoreManager.CurrencyChanged += mCurrency.OnCurrencyChanged;
		mScoreManager.StreakChanged += mComboKillCountBar.HandleStreakChanged;
		mComboKillCountBar.EnergyFilledBar += mScoreManager.HandleEnergyFilledBar;
		PowerUpEnergyPool.Instance.EnergyReachedBar += mComboKillCountBar.HandleEnergyReachedBar;
		mScoreManager.HUDCamera = hudCamera;
		mScoreManager.SetHUDCamera(hudCamera);
		mScoreManager.SetMeterFill(mComboKillCountBar.GetComponent<tk2dSlicedSprite>());

		// Life and shield
		mLifeBar.SetValues(mLifeManagerConfigs.TotalLife, mLifeManagerConfigs.TotalLife);
		mLifeManager.LifeDropped += mLifeBar.OnLifeDropped;
		mLifeManager.LifeDropped += mMalhaDano.HandleLifeDropped;
		mLifeManager.LifeRestored += mLifeBar.OnLifeRestored;
		mLifeManager.LifeRestored += mMalhaDano.HandleLifeRestored;
		mLifeManager.ShieldDropped += mLifeBar.HandleShieldDropped;
		mLifeManager.ShieldDropped += mShieldBar.HandleShieldDropped;
		mLifeManager.ShieldDropped += mMalhaDano.HandleShieldDropped;
		mLifeManager.ShieldRestored += mLifeBar.HandleShieldRestored;
		mLifeManager.ShieldRestored += mShieldBar.HandleShieldRestored;
		mLifeManager.ShieldRestored += mMalhaDano.HandleShieldRestored;
		mLifeAndShieldIcons.ForEach(icon =>
		{
			mLifeManager.ShieldDropped += icon.HandleShieldDropped;
			mLifeManager.ShieldRestored += icon.HandleShieldRestored;
		});
		mLifeManager.GameOver += HandleGameOver;

		// Consumable bombs
		mSpecialWeaponsRoot.CreateSpecialWeaponButtons(mConsumablesConfigs, mEquippedConsumables);
		mSpecialWeaponsRoot.GetSpecialWeaponBtnScripts().ForEach(button => button.SpecialWeaponBtnPressed += mConsumablesManager.OnSpecialWeaponBtnPressed);
		mConsumablesManager.SpecialWeaponConsumed += mSpecialWeaponsRoot.OnSpecialWeaponConsumed;
		mConsumablesManager.ConsumableCooldownValueChange += mSpecialWeaponsRoot.OnConsumableCooldownValueChange;
		mConsumablesManager.ConsumableCooldownTimerChange += mSpecialWeaponsRoot.OnConsumableCooldownTimerChange;
		mConsumablesManager.SpecialWeaponDetonated += HandleSpecialWeaponDetonated;
		if (TutorialManager.Instance.Active)
		{
			mConsumablesManager.SpecialWeaponConsumed += TutorialManager.Instance.HandleEvent;
		}

		// Battlefield and bosses
		mOverseer.BossEnteredBattlefield += mBossAvatarRoot.HandleBossEnteredBattlefield;
		mOverseer.BossHit += mBossAvatarRoot.HandleBossHit;
		mOverseer.SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
		mOverseer.ActivateTutorialEvents();
		mVehicleSpawner.SetHUDCamera(hudCamera.gameObject);
		mBossSpawner.SetHUDCamera(hudCamera.gameObject);
		mGoldBoxSpawner.SetHUDCamera(hudCamera.gameObject);
	}

	/// <summary>
	/// Unhooks whatever is subscribed to a publisher that outlives the match: the on-fire manager,
	/// the overseer, the energy pool, the input, and the power-up manager, which stays hooked on
	/// the on-fire manager.
	/// </summary>
	private void UnwireMatch()
	{
		SetBomberInput(false);

		mPowerUpManager.PowerUpCollected -= mMissileBar.HandlePowerUpCollected;
		mPowerUpManager.PowerUpCollected -= mPowerUpBar.HandlePowerUpCollected;
		mPowerUpManager.PowerUpCollected -= mGoldBoxSpawner.HandlePowerUpCollected;
		mPowerUpManager.PowerUpCollected -= HandlePowerUpCollected;
		mPowerUpManager.PowerUpRestored -= mMissileBar.HandlePowerUpRestored;
		mPowerUpManager.PowerUpRestored -= mPowerUpBar.HandlePowerUpRestored;
		mPowerUpManager.PowerUpRestored -= mPowerUpIcon.HandlePowerUpRestored;
		mPowerUpManager.PowerUpFinished -= mMissileBar.HandlePowerUpFinished;
		mPowerUpManager.PowerUpFinished -= mPowerUpIcon.HandlePowerUpFinished;
		mPowerUpManager.PowerUpFinished -= mGoldBoxSpawner.HandlePowerUpFinished;
		mPowerUpManager.PowerUpRemainingTimeUpdated -= mPowerUpBar.HandlePowerUpRemainingTimeUpdated;

		mOnFireManager.OnFireStateChanged -= mMissileBar.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged -= mComboKillCountBar.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged -= mPowerUpIcon.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged -= mPowerUpAnimation.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged -= mOnFireBar.HandleOnFireStateChanged;
		mOnFireManager.OnFireStateChanged -= mGoldBoxSpawner.HandleOnFireStateChanged;
		mOnFireManager.OnFireActivated -= mPowerUpBar.HandleOnFireActivated;
		mOnFireManager.OnFireRemainingTimeUpdated -= mPowerUpBar.HandlePowerUpRemainingTimeUpdated;

		PowerUpEnergyPool.Instance.EnergyReachedBar -= mComboKillCountBar.HandleEnergyReachedBar;

		mOverseer.BossEnteredBattlefield -= mBossAvatarRoot.HandleBossEnteredBattlefield;
		mOverseer.BossHit -= mBossAvatarRoot.HandleBossHit;
		mOverseer.SpawnableDestroyed_Before -= HandleSpawnableDestroyed_Before;
		mOverseer.DeactivateTutorialEvents();
		mConsumablesManager.SpecialWeaponConsumed -= TutorialManager.Instance.HandleEvent;
	}

	/// <summary>
	/// The Bomber hears the touches that no layer took, while the match runs and its input is not
	/// paused.
	/// </summary>
	private void SetBomberInput(bool listening)
	{
		if (listening && !mTouchSubscribed)
		{
			InputManager.Instance.UnhandledTouch += mBomber.HandleTouch;
		}
		else if (!listening && mTouchSubscribed)
		{
			InputManager.Instance.UnhandledTouch -= mBomber.HandleTouch;
		}
		mTouchSubscribed = listening;
	}
	#endregion

	#region Frame loop
	void Update()
	{
		if (!mMatchRunning)
		{
			return;
		}

		if (mEndMatchPending)
		{
			EndMatch();
			return;
		}

		if (mPendingInfiniteOnFire)
		{
			mPendingInfiniteOnFire = false;
			mOnFireManager.Active = true;
		}

		float deltaTime = Time.deltaTime;

		mCameraMotion.CustomUpdate(deltaTime);
		mOverseer.CustomUpdate(deltaTime);
		mVehiclePool.CustomUpdate(deltaTime);
		mBossPool.CustomUpdate(deltaTime);
		mGoldBoxPool.CustomUpdate(deltaTime);
		mBombPool.CustomUpdate(deltaTime);

		if (!mSpawnsPaused)
		{
			new List<AbstractSpawner>(mSpawnTimers.Keys).ForEach(spawner => UpdateSpawner(spawner, deltaTime));
		}

		LevelDesign.Instance.UpdateManager(deltaTime);
		mLifeManager.Update(deltaTime);
		mOnFireManager.Update(deltaTime);
		mPowerUpManager.Update(deltaTime);
		mConsumablesManager.Update(deltaTime);
		mScoreManager.CustomUpdate(deltaTime);

		if (mSpinnableMissionTracker != null && !mLifeManager.Paused)
		{
			mSpinnableMissionTracker.Update(deltaTime);
		}
	}

	/// <summary>
	/// A spawner counts time while it is not blocked and has anything to spawn; when its timer is
	/// reached it spawns and starts again. A spawner that forgives failed spawns keeps its full
	/// timer after a failure, so it tries again on the next frame.
	/// </summary>
	private void UpdateSpawner(AbstractSpawner spawner, float deltaTime)
	{
		if (spawner.IsUpdateBlocked || !spawner.IsSpawnableAbleToWork())
		{
			return;
		}

		mSpawnTimers[spawner] += deltaTime;
		if (mSpawnTimers[spawner] >= spawner.GetSpawnTimer())
		{
			if (spawner.Spawn() || !spawner.ForgiveFailedSpawns)
			{
				mSpawnTimers[spawner] = 0f;
			}
		}
	}
	#endregion

	#region Match events
	private void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
	{
		if (e.Spawnable is AbstractBoss)
		{
			OnBossDefeated();
		}
		else if (e.Spawnable is EnemyVehicle)
		{
			switch (mPowerUpManager.GetActivePowerUp())
			{
				case Enums.PowerUp.QuicksilverBomb:
					MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAVehicleUsingQuicksilver, 1);
					break;
				case Enums.PowerUp.ColossusAim:
					MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAVehicleUsingColossus, 1);
					break;
				case Enums.PowerUp.MultipleBombs:
					MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAVehicleUsingMultiple, 1);
					break;
			}
		}
	}

	/// <summary>
	/// The wave that the boss closed is the current phase, which LevelDesign advances only after
	/// this. Boss rush brings a boss every few seconds, so its waves give no reward.
	/// </summary>
	private void OnBossDefeated()
	{
		int clearedWave = LevelDesign.Instance.CurrentPhase;
		IInterwaveRewardable rewardable = null;
		int rewardValue = 0;

		if (mBossSpawner.BossRushMode)
		{
			mScoreManager.OnBossDefeated(clearedWave);
		}
		else
		{
			mScoreManager.OnBossDefeated(clearedWave, ref rewardable, ref rewardValue);
		}
		mHUD.OnBossKilled(rewardable, rewardValue);
	}

	private void HandlePowerUpCollected(object sender, PowerUpManager.PowerUpCollectedEventArgs e)
	{
		switch (mPowerUpManager.GetActivePowerUp())
		{
			case Enums.PowerUp.QuicksilverBomb:
				MissionManager.Instance.HandleMessage(Enums.eMissionMessages.CollectedAQuicksilverBox, 1);
				break;
			case Enums.PowerUp.ColossusAim:
				MissionManager.Instance.HandleMessage(Enums.eMissionMessages.CollectedAColossusBox, 1);
				break;
			case Enums.PowerUp.MultipleBombs:
				MissionManager.Instance.HandleMessage(Enums.eMissionMessages.CollectedAMultipleBox, 1);
				break;
		}
	}

	/// <summary>
	/// A bomb still falling when the match ends detonates after the teardown; it scores nothing.
	/// </summary>
	private void HandleSpecialWeaponDetonated(object sender, ConsumablesManager.SpecialWeaponDetonatedEventArgs e)
	{
		if (mMatchRunning && e.WeaponType == typeof(NuclearBomb))
		{
			mScoreManager.OnNuclearBombDetonated(e.HitEnemies, e.DetonationLocation);
		}
	}

	private void HandleMissionComplete(object sender, MissionManager.MissionCompleteEventArgs e)
	{
		if (mMatchRunning)
		{
			mHUD.OnMissionComplete(e.Mission);
			mScoreManager.OnMissionComplete(e.Mission);
		}
	}
	#endregion

	#region Game over
	/// <summary>
	/// Freezes the match, saves what it earned so far and opens the game over layer. A continue
	/// is offered at most twice and only from level 3, as GameOver.SetValues decides.
	/// </summary>
	private void HandleGameOver(object sender, LifeManager.GameOverEventArgs e)
	{
		mGameOverHappening = true;
		ManagePauses(true, true, true, true, true, true, true, true);
		mBomber.ClearBombs();
		CommitMatchEarnings();

		GameOver gameOver = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.GameOver).GetComponent<GameOver>();
		gameOver.ContinueButtonTouched += HandleContinueButtonTouched;
		gameOver.ContinueTimeExpired += HandleContinueTimeExpired;
		gameOver.SetValues(mScoreManager.CurrentScore, mScoreManager.MatchXP, mScoreManager.MatchCurrency, mScoreManager.MatchHardCurrency,
						   LevelDesign.Instance.CurrentPhase, PlayerLevelConfigs, mContinuedCount);

		// Without a continue the match ends on the next frame, outside the damage that caused it.
		mEndMatchPending = mContinuedCount >= 2 || PersistenceManager.Instance.GetInt("PlayerLevel") + 1 < Constantes.MINIMUM_LEVEL_TO_SHOW_CONTINUE;
	}

	/// <summary>
	/// Currency is added to the wallet as it is earned, so a continued match adds only the new
	/// part; the match XP waits in UncommitedPlayerXP for the statistics screen.
	/// </summary>
	private void CommitMatchEarnings()
	{
		int currency = mScoreManager.GetAndDiscardUncommitedCurrency();
		int hardCurrency = mScoreManager.GetAndDiscardUncommitedHardCurrency();

		PersistenceManager.Instance.IncInt("Currency", currency);
		PersistenceManager.Instance.IncInt("HardCurrency", hardCurrency);
		PersistenceManager.Instance.IncInt("TotalGoldEverAcquired", currency);
		PersistenceManager.Instance.IncInt("TotalDiamondsEverAcquired", hardCurrency);
		PersistenceManager.Instance.SetInt("UncommitedPlayerXP", mScoreManager.MatchXP);
	}

	private void HandleContinueButtonTouched(object sender, EventArgs e)
	{
		mContinuedCount++;
		mGameOverHappening = false;
		mLifeManager.OnGameContinue();
		UnpauseAll();
	}

	private void HandleContinueTimeExpired(object sender, EventArgs e)
	{
		EndMatch();
	}
	#endregion

	#region Match end
	/// <summary>
	/// Leaves the running match for the menu or for a restart; the caller removes the layers.
	/// Earnings not yet saved at a game over are lost.
	/// </summary>
	public void OnBackToMenu(string reason)
	{
		if (mMatchRunning)
		{
			EndMatch();
		}

		if (reason == "ExitMainMenu")
		{
			MusicPlayer.Instance.PlayMusic(MusicPlayer.Songs.Menu);
		}
	}

	/// <summary>
	/// Tells the tutorial, then unhooks and resets every manager. The lasting objects stay, with
	/// the battlefield cleared.
	/// </summary>
	private void EndMatch()
	{
		if (TutorialManager.Instance.Active)
		{
			TutorialManager.Instance.HandleEvent(this, new MatchEndedEventArgs());
		}

		mMatchRunning = false;
		mEndMatchPending = false;
		mPendingInfiniteOnFire = false;
		UnwireMatch();

		mBomber.OnGameReset();
		mScoreManager.OnGameReset();
		mLifeManager.OnGameReset();
		mPowerUpMeterManager.OnGameReset();
		mConsumablesManager.OnGameReset();
		if (mSpinnableMissionTracker != null)
		{
			mSpinnableMissionTracker.OnGameEnd();
		}
		mVehicleSpawner.OnGameReset();
		mBossSpawner.OnGameReset();
		mGoldBoxSpawner.OnGameReset();
		mOverseer.OnGameReset();
		mOnFireManager.OnGameReset();
		mBombPool.OnGameReset();
		ProjectilePool.Instance.OnGameReset();
		ConsumableEffectsManager.Instance.OnGameReset();
		LevelDesign.Instance.OnGameEnd();

		ManagePauses(false, false, false, false, false, false, false, false);
		mSpawnTimers.Clear();
	}
	#endregion

	#region Called by the tutorial
	/// <summary>
	/// Pauses or resumes each part of the match: the battlefield (spawnables and camera), the
	/// spawners, the bomber's input, the difficulty climb, life and shield, on-fire, the power-up
	/// timer and the consumables' cooldowns.
	/// </summary>
	public void ManagePauses(bool pauseBattlefield, bool pauseSpawns, bool pauseBomber, bool pauseLevelDesign, bool pauseLife, bool pauseOnFire, bool pausePowerUps, bool pauseConsumables)
	{
		mOverseer.Paused = pauseBattlefield;
		mCameraMotion.Paused = pauseBattlefield;
		mSpawnsPaused = pauseSpawns;
		SetBomberInput(mMatchRunning && !mGameOverHappening && !pauseBomber);
		LevelDesign.Instance.Paused = pauseLevelDesign;
		mLifeManager.Paused = pauseLife;
		mOnFireManager.Paused = pauseOnFire;
		mPowerUpManager.Paused = pausePowerUps;
		mConsumablesManager.Paused = pauseConsumables;
	}

	public void UnpauseAll()
	{
		ManagePauses(false, false, false, false, false, false, false, false);
	}

	public void ClearBattlefield(List<Spawnable> spawnables)
	{
		mOverseer.ClearBattlefield(spawnables);
	}

	public void ClearBombsAndBattlefield(List<Spawnable> spawnables)
	{
		mBomber.ClearBombs();
		mOverseer.ClearBattlefield(spawnables);
	}

	public void ClearBombsAndBattlefieldExcept(List<Spawnable> keep)
	{
		mBomber.ClearBombs();
		mOverseer.ClearBattlefieldExcept(keep);
	}

	/// <summary>
	/// Spawns at once, skipping the timers and the free-column checks. Without a column the group
	/// is centred. A forced boss leaves the boss queue as it is.
	/// </summary>
	public IEnumerable<Spawnable> ForceSpawn(Type spawnableType, int amount, int column = -1)
	{
		if (mBossSpawner.CanSpawn(spawnableType))
		{
			mBossSpawner.mForcedNextSpawn = spawnableType;
			return mBossSpawner.Spawn_Force(spawnableType, amount, column);
		}
		else if (mGoldBoxSpawner.CanSpawn(spawnableType))
		{
			return mGoldBoxSpawner.Spawn_Force(spawnableType, amount, column);
		}
		return mVehicleSpawner.Spawn_Force(spawnableType, amount, column);
	}

	public IEnumerable<Spawnable> GetBattlefieldSpawnables()
	{
		return mOverseer.GetAllBattlefieldSpawnables();
	}

	/// <summary>
	/// Leaves the streak that many kills short of on-fire; the energies fly from the screen's
	/// centre.
	/// </summary>
	public void AlmostFillOnFireBar(int missingKills)
	{
		mScoreManager.CenterLastHitPosition();
		mScoreManager.CurrentStreakKills = mScoreManagerConfigs.OnFireNeededKills - missingKills;
	}

	public void ForceNextPowerUp(IEffectable powerUp)
	{
		mPowerUpMeterManager.ForceNextPowerUp(powerUp);
	}

	public void IncMaxBomb(Type consumableType)
	{
		mSpecialWeaponsRoot.IncMaxBomb(consumableType);
	}

	public void ResetStreakKill()
	{
		mScoreManager.ResetStreakKills();
	}
	#endregion
}
