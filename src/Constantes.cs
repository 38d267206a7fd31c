/*
 * Gathers the game's fixed values in one static holder: tuning numbers, resource paths, storage
 * key strings, prices, colors and type registries. Several tables are built by reflection on first
 * use. The outer static constructor maps each type that Util.GetSubclasses returns for Spawnable
 * to a resource path. PowerUpConfigs loads one config object per PowerUpBox subclass, and
 * CompleteLists collects arrays of subclasses. Each nested static class initializes on its own
 * first access, so POWER_UP_COLORS, though declared on the outer class, stays null until
 * CompleteLists is touched.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

public static class Constantes
{
	 /// <summary>
	 /// Runs after all of this class's field initializers, so the layer numbers and ambient light
	 /// below are already read when these dictionaries are filled.
	 /// </summary>
	 static Constantes() {
		RESOURCES_PATHS = new Dictionary<System.Type, string>();
		Util.GetSubclasses<Spawnable>(true).ForEach(type =>
		{
			// The path is "Spawnable/" + the result of BaseType() + "/" + type.ToString().
			// ToString() gives the namespace-qualified name, so a type moved into a namespace
			// changes its path.
			RESOURCES_PATHS[type] = "Spawnable/" + type.BaseType().ToString() + "/" + type.ToString();
		});

		// Only these three boss types get an entry; any other type is absent from this table.
		BOSSES_ANIMATION_NAMES = new Dictionary<System.Type, string>();
		BOSSES_ANIMATION_NAMES[typeof(Thunderhawk)] = "Terror" ;
		BOSSES_ANIMATION_NAMES[typeof(MiniBoss)] = "Fanatic" ;
		BOSSES_ANIMATION_NAMES[typeof(Warhead)] = "Machinist" ;
	}

	/// <summary>
	/// MAX_LEVEL is a const, so it can be used here even though it is declared further down. Each
	/// of these level lists ascends and ends at level 20.
	/// </summary>
	public static int[] REVIEW_NOTIFICATION_LEVELS = { 3, 6, 10, 17, MAX_LEVEL};
	public static int[] REVIEW_POPUP_LEVELS = { 4, 8, 13, MAX_LEVEL };
	public static int[] VIDEO_POPUP_LEVELS = { 3, 6, 9, 11, 14, 17, MAX_LEVEL };
	/// <summary>
	/// The explicit size 7 must match the number of initializers or the code will not compile, so
	/// adding an index means changing the size too.
	/// </summary>
	public static int[] GAME_START_ACTIVE_NOTIFICATION_INDEXES = new int[7] {8,12,20,21,22,23,24}; 

    public const string SCORE_LEADERBOARD_ID = "YOUR_SCORE_LEADERBOARD_ID";
    public const string WAVE_LEADERBOARD_ID = "YOUR_WAVE_LEADERBOARD_ID";
    public const int MIN_XP_FORCE_LEVEL_UP_TO_LEVEL_02 = 20;
    private const string SPAWNABLES_LAYER_NAME = "Spawnable";
    private const string GROUND_LAYER_NAME = "Ground";
	public const int BATTLEFIELD_COLLUMN_AMMOUNT = 6;
    public const int MAX_LEVEL = 20;
    public const float MISS_TOLERANCE_AFTER_BOSS_KILL = 1.5f;
    public const int CONSUMABLES_MATCH_MAX_QTT = 10;
    public const int MINIMUM_ONFIRES_TRIGGERED_TO_AVOID_TUTORIAL = 3;
    public const int MINIMUM_NUKES_USED_TO_AVOID_TUTORIAL = 5;
    public const float MINIMUM_PERCENT_TO_ACTIVATE_LEVEL_PURCHASE = 0.5f;
    public const int REFUSE_VIDEO_DISABLE_COUNT = 2;
    public const string POWER_UPS_CONFIGS_ROOT = "GameConfigs/PowerUpConfigurations/";
    public const string DIALOGS_ROOT = "Dialog/Dialogs/";
    public const float BOSS_RUSH_TIMER = 5f;
    /// <summary>
    /// A .NET tick is 100 ns, so 10,000,000 ticks make one second; integer division of 25,000,000
    /// ticks gives 2 seconds.
    /// </summary>
    public const long TICKS_TO_SECONDS_DIVISOR = 10000000L;
    public const int MISSION_TIMER = 900;
    public const int DOUBLE_CURRENCY_MULTIPLIER = 2;
	public const int MINIMUM_LEVEL_TO_SHOW_CONTINUE = 3;
	

    public static class CoinPackValues
    {
        public const int Video = 500;
        public const int Pack01 = 12 * 1000;
        public const int Pack02 = 30 * 1000;
        public const int Pack03 = 100 * 1000;
        public const int Pack04 = 250 * 1000;
        /// <summary>
        /// Each pack amount is divided by 1000 and formatted with three decimals, then split at the
        /// point. Pack01 gives 12000 / 1000f = 12 → "12.000" → "12" and "000", and Video gives 0.5
        /// → "0.500" → "0" and "500". The invariant culture guarantees '.' as the separator.
        /// Without it, a comma-decimal culture would leave one part and index 1 would throw during
        /// type initialization.
        /// </summary>
        public static readonly string Pack01_FirstPart = (Pack01 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[0];
        public static readonly string Pack01_SecondPart = (Pack01 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[1];
        public static readonly string Pack02_FirstPart = (Pack02 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[0];
        public static readonly string Pack02_SecondPart = (Pack02 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[1];
        public static readonly string Pack03_FirstPart = (Pack03 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[0];
        public static readonly string Pack03_SecondPart = (Pack03 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[1];
        public static readonly string Pack04_FirstPart = (Pack04 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[0];
        public static readonly string Pack04_SecondPart = (Pack04 / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[1];
        public static readonly string Video_FirstPart = (Video / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[0];
        public static readonly string Video_SecondPart = (Video / 1000f).ToString("F3", CultureInfo.InvariantCulture.NumberFormat).Split('.')[1];
    }

    /// <summary>
    /// The green channel is 140/255 ≈ 0.549 and the blue is 4/255, giving a bright green; the
    /// colour below is pure red.
    /// </summary>
    public static readonly Color COR_LIFE_VERDE = new Color(140 / 255f, 1, 4 / 255f);
    public static readonly Color COR_LIFE_VERMELHO = new Color(255 / 255f, 0, 0);

    /// <summary>
    /// Unity's LayerMask.NameToLayer returns -1 when no layer has the given name, so a renamed
    /// layer silently yields -1 here.
    /// </summary>
    public static readonly int SPAWNABLE_LAYER_NUMBER = GetLayerNumber(SPAWNABLES_LAYER_NAME);
    public static readonly int GROUND_LAYER_NUMBER = GetLayerNumber(GROUND_LAYER_NAME);
    /// <summary>
    /// Captures the ambient light once, when this class is first initialized; later changes to
    /// RenderSettings do not update this value.
    /// </summary>
    public static readonly Color DEFAULT_AMBIENT_LIGHT = RenderSettings.ambientLight;

    private static int GetLayerNumber(string layerName)
    {
        return LayerMask.NameToLayer(layerName);
    }

    /// <summary>
    /// Five ascending prices; the array is public and mutable, so any writer changes it for every
    /// reader.
    /// </summary>
    public static int[] DEFAULT_UPGRADABLE_PURCHASE_PRICES = {200,500,2000,5000,9000};

    public static class Prices
    {
        public static class HardCurrency
        {
            public static int PRICE_PER_1_PERCENT_XP = 5;
            public static int SECOND_CHANCE = 50;
            public static int THIRD_CHANCE = 100;
            public static int EARLY_SPIN = 100;
            public static int RESPIN = 10;
        }

        public static class Consumables
        {
            /// <summary>
            /// Filled by the static constructor below with two entries, both priced 25; any other
            /// consumable type has no key here.
            /// </summary>
            public static readonly Dictionary<System.Type, int> Single;

            static Consumables()
            {
                Single = new Dictionary<System.Type, int>();
                Single[typeof(MagneticBomb)] = 25;
                Single[typeof(NuclearBomb)] = 25;
            }
        }
    }

	public static class UtilityChars
    {
		public static readonly char SKIP_MISSION_PRICE_BEACON = '+';
		/// <summary>
		/// Wraps the beacon character in an array, the form that String.Split(char[]) takes, so
		/// callers need not allocate one each time.
		/// </summary>
		public static readonly char[] SKIP_MISSION_PRICE_BEACON_ARRAY = {SKIP_MISSION_PRICE_BEACON};
	}

    public static class PowerUpConfigs
    {
        /// <summary>
        /// Both dictionaries are keyed by power-up type and hold the same instantiated object, cast
        /// two ways.
        /// </summary>
        private static Dictionary<System.Type, BasicEffectConfig> mBaseEffectConfigs;
        private static Dictionary<System.Type, IEffectable> mEffectables;

        static PowerUpConfigs()
        {
            mBaseEffectConfigs = new Dictionary<System.Type, BasicEffectConfig>();
            mEffectables = new Dictionary<System.Type, IEffectable>();
            // For each PowerUpBox subclass, loads
            // "GameConfigs/PowerUpConfigurations/<Name>Configs" and instantiates a copy. The short
            // Type.Name is used here, unlike the namespace-qualified ToString() used for
            // RESOURCES_PATHS. A duplicate type would make Dictionary.Add throw.
            Util.GetSubclasses<PowerUpBox>(true).ForEach(powerUp =>
            {
                var go = Object.Instantiate(Resources.Load(POWER_UPS_CONFIGS_ROOT + powerUp.Name + "Configs"));
                // The `as` casts store null when the loaded object is not of that type, rather
                // than failing here.
                mBaseEffectConfigs.Add(powerUp, go as BasicEffectConfig);
                mEffectables.Add(powerUp, go as IEffectable);
            });
        }

        public static BasicEffectConfig GetBasicEffectConfig(System.Type powerUpType)
        {
            // The indexer throws KeyNotFoundException for a type that was not registered at
            // initialization; GetEffectable below behaves the same.
            return mBaseEffectConfigs[powerUpType];
        }

        public static IEffectable GetEffectable(System.Type powerUpType)
        {
            return mEffectables[powerUpType];
        }
    }

    public static class CompleteLists
    {
        public static readonly System.Type[] VEHICLE = Util.GetSubclasses<Vehicle>(true).ToArray();
        public static readonly System.Type[] POWER_UPS = Util.GetSubclasses<PowerUpBox>(true).ToArray();
        public static readonly System.Type[] GOLD_BOX = Util.GetSubclasses<AbstractGoldBox>(true).ToArray();
        public static readonly System.Type[] BOSSES = Util.GetSubclasses<AbstractBoss>(true).ToArray();
        /// <summary>
        /// Relies on textual initializer order: VEHICLE, GOLD_BOX and BOSSES are declared above and
        /// are already set. Moving this line above them would merge null arrays.
        /// </summary>
        public static readonly System.Type[] SPAWNABLES = Util.Merge(VEHICLE, GOLD_BOX, BOSSES);
        /// <summary>
        /// These two lists hold base types rather than concrete subclasses, so they group
        /// spawnables by family.
        /// </summary>
        public static readonly System.Type[] VARIABLE_SPAWN_TIMERS =
        {
            typeof(Vehicle)
        };
        public static readonly System.Type[] FIXED_SPAWN_TIMERS =
        {
            typeof(AbstractGoldBox),
            typeof(AbstractBoss)
        };
        public static readonly System.Type[] CONSUMABLES = Util.GetImplementing<IConsumable>(true).ToArray();

        /// <summary>
        /// Assigns the outer class's POWER_UP_COLORS, so that table exists only after some member
        /// of CompleteLists has been accessed. It holds three power-up types.
        /// </summary>
        static CompleteLists()
        {
            POWER_UP_COLORS = new Dictionary<System.Type, Color>();
            POWER_UP_COLORS[typeof(ColossusAimBox)] = new Color(160 / 255f, 80 / 255f, 1f, 1f);
            POWER_UP_COLORS[typeof(MultipleBombsBox)] = new Color(0, 255 / 255f, 245 / 255f, 1f);
            POWER_UP_COLORS[typeof(QuicksilverBombsBox)] = new Color(0, 190 / 255f, 1f, 1f);
        }
    }

    public static class GameobjectNames
    {
        public static class BattlefieldPOIs
        {
           public const string BOSS_ENTRANCE = "BattlefieldBossEntrance"; 
           public const string THUNDERKAWK_STOP = "ThunderhawkStop"; 
           public const string MINI_BOSS_STOP = "MiniBossStop"; 
           public const string WARHEAD_STOP = "WarheadStop";
		   public const string BF_START = "BattlefieldStart";
		   public const string BF_25 = "Battlefield25";
		   public const string BF_50 = "Battlefield50";
		   public const string BF_75 = "Battlefield75";
		   public const string BF_END = "BattlefieldEnd";
        } 

        public const string MISSILE_LAUNCHER_LIFT = "MissileLauncherLift";
        public const string GAMELOOP = "_GameLoop";

    }

    public static class ProjectileNames
    {
        public const string MISSILE_LAUNCHER_PROJECTILE = "MissileLauncherProjectile";
        public const string BOSS_PROJECTILE = "BossProjectile";
    }

    public static class StorageKeys
    {
        public static class Audio
        {
            public const string EFFECTS_ENABLED = "EffectsEnabled";
            public const string MUSIC_ENABLED = "MusicEnabled";
            public const string VOICE_ENABLED = "VoiceEnabled";
        }

        /// <summary>
        /// Keys ending in an underscore are incomplete on their own; the rest are used as whole
        /// keys.
        /// </summary>
        public const string MATCHES_PLAYED_TOTAL = "MatchesPlayedTotal";
        public const string MATCHES_PLAYED_LAST_LEVEL = "MatchesPlayedLastLevel";
        public const string FIRST_TIME = "FirstTime";
        public const string PLAYER_LEVEL = "PlayerLevel";
        public const string PLAYER_XP = "PlayerXP";
        public const string UNCOMMITED_PLAYER_XP = "UncommitedPlayerXP";
        public const string CURRENCY = "Currency";
        public const string HARD_CURRENCY = "HardCurrency";
        public const string RECORD = "Record";
        public const string WAVE_RECORD = "WaveRecord";
        public const string PASSIVE_SKILLS_LEVELS_PREFIX = "PassiveBomberModifications_";
        public const string POWER_UP_UPGRADE_PREFIX = "PowerUpUpgrade_";
        public const string CONSUMABLE_QTT_PREFIX = "ConsumableQtt_";
        public const string TUTORIAL_PHASE_COMPLETE_PREFIX = "TutorialPhaseComplete_";
        public const string FEATURE_UNLOCKED_PREFIX = "FeatureUnlocked_";
        public const string NOTIFICATION_PREFIX = "Notification_";
        public const string MISSION_EVER_COMPLETED_PREFIX = "MissionEverCompleted_";
        public const string HIGH_SCORE_SYNCED = "HighScoreSynced";
        public const string HIGH_WAVE_SYNCED = "HighWaveSynced";
        public const string KILL_COUNT_PREFIX = "KillCount_";
        public const string LIFETIME_TRIGGERED_ONFIRES = "LifetimeTriggeredOnFires";
        public const string LIFETIME_USED_NUCLEAR_BOMBS = "LifetimeUsedNuclearBombs";
        public const string LIFETIME_USED_MAG_BOMBS = "LifetimeUsedMagBombs";
        public const string IS_NOTIFICATION_SHOW_REVIEW_ACTIVATED = "ShowReviewNotif";
        public const string IS_ALL_SHOW_REVIEW_DEACTIVATED_FOREVER = "IsShowReviewDeactivated";
        public const string IS_POPUP_SHOW_REVIEW_ACTIVATED = "IsPopUpShowReviewActivated";
        public const string TOTAL_GOLD_EVER_ACQUIRED = "TotalGoldEverAcquired";
        public const string TOTAL_DIAMONDS_EVER_ACQUIRED = "TotalDiamondsEverAcquired";
        public const string ADVERTISING_ACTIVE = "AdvertisingActive";
        public const string VIDEO_POPUP_ENABLED = "VideoPopupEnabled";
        public const string VIDEO_POPUP_DISABLED_FOREVER = "VideoPopupDisabledForever";
        public const string CONSECUTIVELY_REFUSED_VIDEO_COUNT = "RefusedVideoCount";
        public const string TIMESTAMP_IN_SECONDS_WHEN_MISSION_TIMER_STARTED = "TimestampInSecondsWhenMissionTimerStarted";
        public const string DOUBLE_CURRENCY = "DoubleCurrency";
        public const string EVER_SEEN_SPINNING_WHEEL = "EverSeenSpinningWheel";
        public const string TOTAL_VIDEOS_EVER_WATCHED = "TotalVideosEverWatched";
    }

    public static class AnimationNames
    {
        /// <summary>
        /// The constant names differ from their values, which are the numbered strings
        /// "MalhaDano01" to "MalhaDano07".
        /// </summary>
        public const string MalhaDano_DanoShield = "MalhaDano01";
        public const string MalhaDano_QuebrouShield = "MalhaDano02";
        public const string MalhaDano_DanoLife = "MalhaDano03";
        public const string MalhaDano_BrokenShieldLoop = "MalhaDano04";
        public const string MalhaDano_RestaurouShield = "MalhaDano05";
        public const string MalhaDano_DanoDiretoLife = "MalhaDano06";
        public const string MalhaDano_LowLifeWarning = "MalhaDano07";
    }



    public static class APIKeys
    {
        public const string FLURRY_IOS = "YOUR_FLURRY_IOS_API_KEY";
        public const string FLURRY_ANDROID = "YOUR_FLURRY_ANDROID_API_KEY";
        public const string FLURRY_WP8 = "YOUR_FLURRY_WP8_API_KEY"; 
        public const string ADCOLONY_APP_ID_IOS = "YOUR_ADCOLONY_APP_ID_IOS";
        public const string ADCOLONY_APP_ID_ANDROID = "YOUR_ADCOLONY_APP_ID_ANDROID";
        public const string ADCOLONY_VIDEO_ZONE_ID_IOS = "YOUR_ADCOLONY_VIDEO_ZONE_ID_IOS";
        public const string ADCOLONY_VIDEO_ZONE_ID_ANDROID = "YOUR_ADCOLONY_VIDEO_ZONE_ID_ANDROID";
    }

    public static class DiamondPackValue
    {
        /// <summary>
        /// Unlike CoinPackValues, these amounts have no pre-split display strings.
        /// </summary>
        public const int Video = 50;
        public const int Pack01 = 300;
        public const int Pack02 = 750;
        public const int Pack03 = 2000;
        public const int Pack04 = 5000;
    }


    /// <summary>
    /// Declared as mutable public fields and filled by static constructors: POWER_UP_COLORS by
    /// CompleteLists, the other two by this class's constructor.
    /// </summary>
    public static Dictionary<System.Type, Color> POWER_UP_COLORS;
    public static Dictionary<System.Type, string> RESOURCES_PATHS;
    public static Dictionary<System.Type, string> BOSSES_ANIMATION_NAMES;
}
