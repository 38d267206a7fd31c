/*
 * Wraps Unity's PlayerPrefs in a single shared instance and fills in default values for game state
 * the first time each key is missing. The static constructor creates the instance, and its
 * constructor runs Initialize. Initialize builds key names from reflected type lists, enum values
 * and fixed names, and writes them only through the Safely setters, so values already saved are
 * kept. Other code then reads and changes values by key through the Get, Set, Inc and Dec
 * wrappers, with PlayerPrefs as the only shared state.
 */
using System;
using UnityEngine;
using static Unlockables;
using static TutorialPhases;
using static Missions;
using static Enums;
using static StorePurchases;

public class PersistenceManager {

	public static PersistenceManager Instance { get; private set; }

	/// <summary>
	/// Runs once before the class is first used, so Instance exists and defaults are seeded before
	/// any caller reads a key.
	/// </summary>
	static PersistenceManager () {
		Instance = new PersistenceManager ();
	}

	/// <summary>
	/// Each extra instance also reruns Initialize, which is harmless because it only adds keys that
	/// are absent.
	/// </summary>
	public PersistenceManager () {
		Initialize ();
	}
	
	void Initialize () {
		// Initializes all the persistent data used by the game, including
		// - consumable quantities (5 each)
		// - unlockable states (0, blocked)
		// - tutorial flags (0, none viewed)
		// - passive skill modification values (0, unmodified)
		// - PowerUpUpgrade	states (0, not upgraded)
		// - Notification flags
		// - Stats: kill counts, lifetime bomb usage, gold and diamonds acquired, videos watched
		// - Mission ever completed flags
		// - Currency/HardCurrency
		// - Player Level / XP
		// - Matches played total / matches played on last level
		// - Best highscore / wave
		// - Effects, Music and Voice (enabled)

		// Unlockables
		foreach (var type in Util.GetSubclasses<AbstractUnlockable> (true)) {
				// The key is built from the type's string form, so renaming a class starts a new
				// key at 0 and leaves the old key in place.
				SafelySetIntKey ("FeatureUnlocked_" + type, 0);
		}
 
		// Tutorials
		Util.GetSubclasses<TutorialPhases.TutorialPhase> (true).ForEach (
			delegate(Type phase) {
				SafelySetIntKey ("TutorialPhaseComplete_" + phase.ToString (), 0);
			}
		);
		foreach (Type consumable in Constantes.CompleteLists.CONSUMABLES) {
			// On first run every consumable starts at 5.
			SafelySetIntKey ("ConsumableQtt_" + consumable, 5);
		}
		foreach (Enums.PassiveSkills skillEnum in Enum.GetValues (typeof(Enums.PassiveSkills))) {
			SafelySetIntKey ("PassiveBomberModifications_" + skillEnum, 0);
		}
		foreach (PowerUpUpgrades skillEnum in Enum.GetValues (typeof(PowerUpUpgrades))) {
			SafelySetIntKey ("PowerUpUpgrade_" + skillEnum, 0);
		}
		// Notification keys use the position of each purchasable type rather than its name: with
		// three types the keys are Notification_0 to Notification_2, and an index in the
		// start-active list gets 1.
		for (int i = 0; i < Util.GetImplementing<IStorePurchasable> (true).Count(); i++) {
			if (Constantes.GAME_START_ACTIVE_NOTIFICATION_INDEXES.Contains(i)) {
				SafelySetIntKey ("Notification_" + i, 1);
			} else {
				SafelySetIntKey ("Notification_" + i, 0);
			}
		}
		Util.GetSubclasses<Mission> (true).ForEach (
			delegate(Type mission) {
				SafelySetIntKey ("MissionEverCompleted_" + mission.ToString (), 0);
			}
		);		
		Util.GetSubclasses<Spawnable> (true).ForEach (
			delegate(Type spawnable) {
				SafelySetIntKey ("KillCount_" + spawnable.ToString (), 0);
			}
		);
		// PlayerLevel
		SafelySetIntKey ("PlayerLevel", 0);
		SafelySetIntKey ("PlayerXP", 0);
		SafelySetIntKey ("UncommitedPlayerXP", 0);
		// Best highscore ever
		SafelySetIntKey ("Record", 0);
		// Best wave ever
		SafelySetIntKey ("WaveRecord", 0);
		SafelySetIntKey ("Currency", 0);
		SafelySetIntKey ("HardCurrency", 0);
		SafelySetIntKey ("EffectsEnabled", 1);
		SafelySetIntKey ("MusicEnabled", 1);
		SafelySetIntKey ("VoiceEnabled", 1);
		SafelySetIntKey ("MatchesPlayedTotal", 0);
		SafelySetIntKey ("MatchesPlayedLastLevel", 0);
		SafelySetIntKey ("HighScoreSynced", 1);
		SafelySetIntKey ("HighWaveSynced", 1);
		SafelySetIntKey ("LifetimeTriggeredOnFires", 0);
		SafelySetIntKey ("LifetimeUsedNuclearBombs", 0);
		SafelySetIntKey ("LifetimeUsedMagBombs", 0);
		SafelySetIntKey("ShowReviewNotif", 0);
		SafelySetIntKey("IsPopUpShowReviewActivated", 0);
        SafelySetIntKey("IsShowReviewDeactivated", 0);
		SafelySetIntKey("TotalGoldEverAcquired", 0);
		SafelySetIntKey("TotalDiamondsEverAcquired", 0);
		SafelySetIntKey("AdvertisingActive", 1);
		SafelySetIntKey("VideoPopupEnabled", 0);
		SafelySetIntKey("RefusedVideoCount", 0);
		SafelySetIntKey("VideoPopupDisabledForever", 0);
		// the mission timer starts 15 minutes in the past
		SafelySetString ("TimestampInSecondsWhenMissionTimerStarted", (Util.TicksToSeconds(DateTime.Now.Ticks) - 900L).ToString());
		SafelySetIntKey ("DoubleCurrency", 0);
		SafelySetIntKey ("EverSeenSpinningWheel", 0);
		// Total videos ever watched
		SafelySetIntKey("TotalVideosEverWatched", 0);
	}

	/// <summary>
	/// Writes only when the key is absent, so saved progress is never reset to its default.
	/// </summary>
	void SafelySetIntKey (string key, int value) {
		if (!PlayerPrefs.HasKey (key)) {
				SetInt (key, value);
		}
	}

	public int GetInt (string key) {
		return PlayerPrefs.GetInt (key);
	}

	public void SetInt (string key, int value) {
		PlayerPrefs.SetInt (key, value);
	}

	/// <summary>
	/// Read-modify-write: a missing key reads as 0, so the first IncInt on it stores just the
	/// increment.
	/// </summary>
	public void IncInt (string key, int increment = 1) {
		PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key) + increment);
	}

	/// <summary>
	/// There is no lower bound: Currency 3 with decrement 5 becomes -2.
	/// </summary>
	public void DecInt (string key, int decrement = 1) {
		PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key) - decrement);
	}

	public string GetString (string key) {
		return PlayerPrefs.GetString (key);
	}

	public void SetString (string key, string value) {
		PlayerPrefs.SetString (key, value);
	}

	void SafelySetString (string key, string value) {
		if (!PlayerPrefs.HasKey (key)) {
				SetString (key, value);
		}
	}

	/// <summary>
	/// No float keys are seeded here, so a missing key reads as PlayerPrefs' default of 0.
	/// </summary>
	public float GetFloat (string key) {
		return PlayerPrefs.GetFloat (key);
	}

	public void SetFloat (string key, float value) {
		PlayerPrefs.SetFloat (key, value);
	}
}
