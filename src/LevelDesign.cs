/*
 * Holds a match's difficulty curve and answers spawn-tuning queries from other systems. Awake
 * copies the wave template, reads per-type tables out of inspector config assets by type name, and
 * builds blocked-spawn lists per difficulty, scenario, boss slot and on-fire stage. UpdateManager,
 * given elapsed time by its caller, raises difficulty and wave on a timer and grows an enrage
 * multiplier during boss fights, while CurrentBossFight and CurrentPhase step the phase and pull
 * difficulty back. Getters such as GetSpawnableSpeed combine difficulty, phase, enrage, player
 * level and the match modes set by SetMatchSpinnableEffects. OnGameStart must run before
 * GetBlockedSpawnsList, and SetPlayerLevelConfigs before the speed and life getters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using StaticConstants;
using Extensions;

public class LevelDesign : MonoBehaviour
{
	/// <summary>
	/// Top of the camera speed ramp inside one phase: wave 1 adds 0 and the last wave adds this
	/// full value, before the difficulty and phase scaling applied in mCurrentWave.
	/// </summary>
	private const float MAX_CAMERA_SPEED_MULTIPLIER = 2.1f;

	/// <summary>
	/// Seconds of boss fight per enrage step; each step adds ENRAGE_MULTIPLIER_INC, so after 90 s
	/// the multiplier is 1 + 2 × 0.65 = 2.3.
	/// </summary>
	private const float ENRAGE_TIMER = 45;
	private const float ENRAGE_MULTIPLIER_INC = 0.65f;
	
	/// <summary>
	/// Set in Awake; if several instances wake, Instance returns the last one.
	/// </summary>
	private static LevelDesign _instance;

	public static LevelDesign Instance
	{
		get { return _instance; }
		private set { _instance = value; }
	}

	public bool Paused { get; set; }

	private System.Type _currentBossFight;
	public System.Type CurrentBossFight
	{
		get { return _currentBossFight; }
		set
		{
			if (value == null)
			{
				mEnrageEllapsed = 0;
				mEnrageMultiplier = 1.0f;
			}
			Type lastBossFight = _currentBossFight;
			_currentBossFight = value;
			mEllapsed = 0.0f;

			// Only a boss ending advances the phase; starting a boss, or setting null when no boss
			// was active, leaves the phase alone.
			if (lastBossFight != null && _currentBossFight == null)
			{
				++CurrentPhase;
			}
			// Stops at the first match or at BOSSES.Length; null or an unlisted type yields
			// BOSSES.Length, the extra "no boss" slot that bossBlockedSpawns is sized for.
			int i = -1;
			while (++i < Constantes.CompleteLists.BOSSES.Length && Constantes.CompleteLists.BOSSES[i] != _currentBossFight) ;
			mCurrentBossIndex = i;
		}
	}

	private int _baseDifficulty = 0;
	/// <summary>
	/// Lowest difficulty of the current phase, capped so a full phase of waves still fits: with
	/// DifficultyQuantity 10 and WaveQuantityPerPhase 4 it stops at 6, and waves then climb to 6 +
	/// 4 - 1 = 9, the top difficulty.
	/// </summary>
	private int mBaseDifficulty
	{
		get { return _baseDifficulty; }
		set { _baseDifficulty = Mathf.Min(value, mWaveQttLen.DifficultyQuantity - mWaveQttLen.WaveQuantityPerPhase); }
	}

	private int _currentPhase = 1;
	public int CurrentPhase
	{
		get { return _currentPhase; }
		// For phases after the first, difficulty drops by DifficultyDecrementOnPhaseChange and
		// becomes the new base; reassigning from the capped base keeps both equal (difficulty 7,
		// decrement 2, limits 10/4 gives 5 for both). Phase 1 skips the decrement and
		// ChangedPhase. Resetting the wave to 1 also zeroes the camera SpeedIncrement.
		private set
		{
			_currentPhase = value;

			if (_currentPhase != 1)
			{
				mCurrentDifficulty -= mWaveQttLen.DifficultyDecrementOnPhaseChange;
				mBaseDifficulty = mCurrentDifficulty;
				mCurrentDifficulty = mBaseDifficulty;

				if (ChangedPhase != null)
				{
					ChangedPhase(this, EventArgs.Empty);
				}
			}
			mCurrentWave = 1;

			LogPhaseStatus();
		}
	}

	public WaveQttLenScrObj WAVE_QTT_LEN_TEMPLATE;
	/// <summary>
	/// Runtime copy of WAVE_QTT_LEN_TEMPLATE; RecalculateWaveLength rewrites it per match mode
	/// while the template keeps the base values it restores from.
	/// </summary>
	private WaveQttLenScrObj mWaveQttLen;

	private float mEnrageEllapsed;
	private float mEnrageMultiplier = 1;

	private int mCurrentBossIndex = -1;

	private int _currentDifficulty = 0;
	/// <summary>
	/// Index into the per-difficulty tables, clamped to 0..DifficultyQuantity-1; the Lerp factors
	/// divide it by DifficultyQuantity-1, so the top difficulty gives factor 1.
	/// </summary>
	private int mCurrentDifficulty
	{
		get { return _currentDifficulty; }
		set { _currentDifficulty = Mathf.Clamp(value, 0, mWaveQttLen.DifficultyQuantity - 1); }
	}

	private int _currentWave = 1;
	/// <summary>
	/// Setting the wave also sets the camera SpeedIncrement. Example: WaveQuantityPerPhase 4 and
	/// wave 3 give 2/3 × 2.1 = 1.4; at difficulty 9 of 10 in phase 3 (multiplier 1.0) the increment
	/// is 1.0 × 1.4 × 9/9 = 1.4.
	/// </summary>
	private int mCurrentWave
	{
		get { return _currentWave; }
		set
		{
			_currentWave = Mathf.Min(value, mWaveQttLen.WaveQuantityPerPhase);
			float totalMultiplier = (((float)_currentWave - 1) / ((float)mWaveQttLen.WaveQuantityPerPhase - 1) * MAX_CAMERA_SPEED_MULTIPLIER);

			mLinearMotion.SpeedIncrement = GetCurrentPhaseSpeedMultiplier() * totalMultiplier * _currentDifficulty / (mWaveQttLen.DifficultyQuantity - 1);
		}
	}

	/// <summary>
	/// Seconds per wave step, set by RecalculateWaveLength and consumed by UpdateManager.
	/// </summary>
	private float mWaveLength;
	private LinearMotion mLinearMotion;
	public BlockedSpawnsScrObj[] BlockedSpawns;
	public BlockedSpawnsScrObj[] ScenarioBlockedSpawns;
	public BlockedSpawnsScrObj[] BossBlockedSpawns;
	public BlockedSpawnsScrObj[] OnFireBlockedSpawns;
	private Enums.eScenarioTypes _currentScenario = Enums.eScenarioTypes.Scenario1_Default;
	public Enums.eScenarioTypes CurrentScenario { get { return _currentScenario; } set { _currentScenario = value; } }

	private OnFireManager mOnFireManager;
	private float mEllapsed;
	
	private PlayerLevelConfigs mPlayerLevelConfigs;
	private int mCurrentPlayerLevel;
	
	/// <summary>
	/// Per-type tables filled once in Awake; keys are the types passed to GetFields, so looking up
	/// any other type throws KeyNotFoundException.
	/// </summary>
	private Dictionary<Type, float> variableSpawnablesSpeeds_Initial;
	private Dictionary<Type, float> variableSpawnablesSpeeds_Final;
	private Dictionary<Type, float> fixedSpawnablesSpeeds;
	private Dictionary<Type, float> spawnablesLives;
	private Dictionary<Type, float> vehiclesDamage;
	private Dictionary<Type, float> vehiclesSpawnChances;
	private Dictionary<Type, float> goldBoxSpawnChances;
	private Dictionary<Type, float> bossesSpawnChances;
	private Dictionary<Type, float> variableSpawnTimers_Initial;
	private Dictionary<Type, float> variableSpawnTimers_Final;
	private Dictionary<Type, float> fixedSpawnTimers;
	private Dictionary<Type, int> vehiclesScore;
	private Dictionary<Type, int> vehiclesXP;
	private Dictionary<Type, int> spawnablesCurrency;
	private Dictionary<Type, int> maxSpawnableAmmount;
	private Dictionary<int, int> spawnAmmountChances;
	/// <summary>
	/// Blocked types per difficulty, scenario, boss slot and on-fire stage; each entry lists the
	/// types whose flag is true in the matching config asset.
	/// </summary>
	private List<Type>[] waveBlockedSpawns;
	private List<Type>[] scenarioBlockedSpawns;
	private List<Type>[] bossBlockedSpawns;
	private List<Type>[] onFireBlockedSpawns;
	/// <summary>
	/// Created by OnGameStart and cleared by OnGameEnd; holds vehicles and bosses whose stored
	/// unlock flag is 0.
	/// </summary>
	private List<Type> mLockedSpawns;

	/// <summary>
	/// Returned by GetOnFireBlockedSpawnsList when on-fire spawning is off; it is public and
	/// mutable, so anything added to it shows up for every caller.
	/// </summary>
	public readonly List<Type> EMPTY_LIST = new List<Type>();

	public FixedConfigs Fixed = new FixedConfigs();

	[Serializable]
	public class FixedConfigs
	{
		public VehiclesDamageConfigs vehiclesDamageConfigs;
		public VehiclesScoreConfigs vehiclesScoreConfigs;
		public VehiclesXPConfigs vehiclesXPConfigs;
		public SpawnableLifeConfigs spawnableLifeConfigs;
		public FixedSpawnTimersConfigs fixedSpawnTimersConfigs;
		public FixedSpawnableSpeedConfigs fixedSpawnableSpeedConfigs;
		public FixedSpawnableSpawnChancesConfigs fixedSpawnableSpawnChancesConfigs;
		public SpawnablesCurrencyConfigs spawnablesCurrencyConfigs;
	}

	public VariableConfigs Variable = new VariableConfigs();

	[Serializable]
	public class VariableConfigs
	{
		public BattlefieldMaxSpawnableAmmountConfigs maxSpawnableAmmountConfigs;
		public VariableSpawnableSpawnChancesConfigs variableSpawnableSpawnChancesConfigs;
		public VariableSpawnableSpeedConfigs variableSpawnableSpeedConfigs_Initial;
		public VariableSpawnableSpeedConfigs variableSpawnableSpeedConfigs_Final;
		public SpawnAmmountChancesConfigs spawnAmountChancesConfigs;
		public VariableSpawnTimersConfigs variableSpawnTimersConfigs_Initial;
		public VariableSpawnTimersConfigs variableSpawnTimersConfigs_Final;
	}

	/// <summary>
	/// Indexed by CurrentPhase - 1 and held at the last entry from phase 6 on, so speeds grow and
	/// spawn intervals shrink as phases advance.
	/// </summary>
	private static readonly float[] PhaseSpeedMultipliers = new float[] { 0.8f, 0.9f, 1.0f, 1.1f, 1.2f, 1.25f };
    private static readonly float[] PhaseSpawnTimeMultipliers = new float[] { 1.5f, 1.25f, 1.0f, 0.9f, 0.8f, 0.75f };
	
	public event EventHandler<EventArgs> ChangedPhase;

	/// <summary>
	/// Immortal Destroyer mode adds the first array to the wave blocks, then removes the second
	/// from that result.
	/// </summary>
	private System.Type[] mImmortalDestroyerBlockedSpawns = new System.Type[] { typeof(MissileLauncher) };
	private System.Type[] mImmortalDestroyerFreeSpawns = new System.Type[] { typeof(Tank), typeof(AlliedTruck), typeof(SmallPlane) };

	private bool mBossRushMode = false;
	private bool mNoBossMode = false;
	private bool mLightVehiclesMode = false;
	private bool mHeavyVehiclesMode = false;
	private bool mInfiniteOnFireMode = false;
	private bool mImmortalDestroyer = false;
	private bool mImmortalThunderhawk = false;

	/// <summary>
	/// mWaveQttLen is filled before anything is sized by DifficultyQuantity, and
	/// RecalculateWaveLength runs last because it reads fixedSpawnTimers. PersistenceManager and
	/// Camera.main with a LinearMotion must already exist here.
	/// </summary>
	void Awake()
	{
		Instance = this;
		mEllapsed = 0;
		this.Paused = false;
		mCurrentPlayerLevel = PersistenceManager.Instance.GetInt("PlayerLevel");
		mLinearMotion = Camera.main.GetComponent<LinearMotion>();
		mWaveQttLen = ScriptableObject.CreateInstance<WaveQttLenScrObj>();
		mWaveQttLen.DifficultyDecrementOnPhaseChange = WAVE_QTT_LEN_TEMPLATE.DifficultyDecrementOnPhaseChange;
		mWaveQttLen.DifficultyQuantity = WAVE_QTT_LEN_TEMPLATE.DifficultyQuantity;
		mWaveQttLen.WaveQuantityPerPhase = WAVE_QTT_LEN_TEMPLATE.WaveQuantityPerPhase;

		variableSpawnablesSpeeds_Initial = GetFields<float>(Constantes.CompleteLists.VEHICLE, Variable.variableSpawnableSpeedConfigs_Initial);
		variableSpawnablesSpeeds_Final = GetFields<float>(Constantes.CompleteLists.VEHICLE, Variable.variableSpawnableSpeedConfigs_Final);

		fixedSpawnablesSpeeds = GetFields<float>(Constantes.CompleteLists.BOSSES.Merge(Constantes.CompleteLists.GOLD_BOX), Fixed.fixedSpawnableSpeedConfigs);
		spawnablesLives = GetFields<float>(Constantes.CompleteLists.VEHICLE.Merge(Constantes.CompleteLists.GOLD_BOX, Constantes.CompleteLists.BOSSES), Fixed.spawnableLifeConfigs);

		variableSpawnTimers_Initial = GetFields<float>(Constantes.CompleteLists.VARIABLE_SPAWN_TIMERS, Variable.variableSpawnTimersConfigs_Initial);
		variableSpawnTimers_Final = GetFields<float>(Constantes.CompleteLists.VARIABLE_SPAWN_TIMERS, Variable.variableSpawnTimersConfigs_Final);
		fixedSpawnTimers = GetFields<float>(Constantes.CompleteLists.FIXED_SPAWN_TIMERS, Fixed.fixedSpawnTimersConfigs);

		vehiclesSpawnChances = GetFields<float>(Constantes.CompleteLists.VEHICLE, Variable.variableSpawnableSpawnChancesConfigs);
		goldBoxSpawnChances = GetFields<float>(Constantes.CompleteLists.GOLD_BOX, Fixed.fixedSpawnableSpawnChancesConfigs);
		bossesSpawnChances = GetFields<float>(Constantes.CompleteLists.BOSSES, Fixed.fixedSpawnableSpawnChancesConfigs);

		vehiclesDamage = GetFields<float>(Util.GetImplementing<IDamager>(true), Fixed.vehiclesDamageConfigs);
		maxSpawnableAmmount = GetFields<int>(Constantes.CompleteLists.SPAWNABLES, Variable.maxSpawnableAmmountConfigs);
		vehiclesScore = GetFields<int>(Util.GetImplementing<IScorer>(true), Fixed.vehiclesScoreConfigs);
		vehiclesXP = GetFields<int>(Util.GetImplementing<IXPGiver>(true), Fixed.vehiclesXPConfigs);
		spawnablesCurrency = GetFields<int>(Util.GetImplementing<ICurrencyGiver>(true), Fixed.spawnablesCurrencyConfigs);
		// Weights for spawning 1, 2 or 3 at once, read from the asset fields UM, DOIS and TRES.
		spawnAmmountChances = new Dictionary<int, int>()
		{
			{1, Variable.spawnAmountChancesConfigs.UM},
			{2, Variable.spawnAmountChancesConfigs.DOIS},
			{3, Variable.spawnAmountChancesConfigs.TRES},
		};

		// Entry j is built from BlockedSpawns[j], so that array needs an asset for every
		// difficulty index; only flags set to true become list entries.
		waveBlockedSpawns = new List<Type>[mWaveQttLen.DifficultyQuantity];
		for (int i = 0; i < BlockedSpawns.Length; ++i)
		{
			Dictionary<Type, bool>[] aux = new Dictionary<Type, bool>[mWaveQttLen.DifficultyQuantity];

			for (int j = 0; j < aux.Length; ++j)
			{
				aux[j] = GetFields<bool>(Constantes.CompleteLists.SPAWNABLES, BlockedSpawns[j]);
			}

			for (int j = 0; j < waveBlockedSpawns.Length; ++j)
			{
				waveBlockedSpawns[j] = new List<Type>();
				aux[j].ForEach(kvp =>
				{
					if (kvp.Value)
					{
						waveBlockedSpawns[j].Add(kvp.Key);
					}
				});
			}
		}

		// Indexed by the scenario enum's integer value, one list per enum member read from
		// ScenarioBlockedSpawns[j].
		scenarioBlockedSpawns = new List<Type>[Enum.GetValues(typeof(Enums.eScenarioTypes)).Length];
		for (int i = 0; i < ScenarioBlockedSpawns.Length; ++i)
		{
			Dictionary<Type, bool>[] aux = new Dictionary<Type, bool>[Enum.GetValues(typeof(Enums.eScenarioTypes)).Length];
			for (int j = 0; j < aux.Length; ++j)
			{
				aux[j] = GetFields<bool>(Constantes.CompleteLists.SPAWNABLES, ScenarioBlockedSpawns[j]);
			}

			for (int j = 0; j < scenarioBlockedSpawns.Length; ++j)
			{
				scenarioBlockedSpawns[j] = new List<Type>();
				aux[j].ForEach(kvp =>
				{
					if (kvp.Value)
					{
						scenarioBlockedSpawns[j].Add(kvp.Key);
					}
				});
			}
		}

		// One slot per boss plus a final slot for when no listed boss is fighting, matching the
		// index the CurrentBossFight setter produces.
		bossBlockedSpawns = new List<Type>[Constantes.CompleteLists.BOSSES.Length + 1];
		for (int i = 0; i < BossBlockedSpawns.Length; ++i)
		{
			Dictionary<Type, bool>[] aux = new Dictionary<Type, bool>[Constantes.CompleteLists.BOSSES.Length + 1];
			for (int j = 0; j < aux.Length; ++j)
			{
				aux[j] = GetFields<bool>(Constantes.CompleteLists.SPAWNABLES, BossBlockedSpawns[j]);
			}

			for (int j = 0; j < bossBlockedSpawns.Length; ++j)
			{
				bossBlockedSpawns[j] = new List<Type>();
				aux[j].ForEach(kvp =>
				{
					if (kvp.Value)
					{
						bossBlockedSpawns[j].Add(kvp.Key);
					}
				});
			}
		}

		// One list per on-fire stage; GetOnFireBlockedSpawnsList picks the stage by phase or by
		// difficulty.
		onFireBlockedSpawns = new List<Type>[OnFireBlockedSpawns.Length];
		for (int i = 0; i < OnFireBlockedSpawns.Length; ++i)
		{
			Dictionary<Type, bool>[] aux = new Dictionary<Type, bool>[OnFireBlockedSpawns.Length];
			for (int j = 0; j < aux.Length; ++j)
			{
				aux[j] = GetFields<bool>(Constantes.CompleteLists.SPAWNABLES, OnFireBlockedSpawns[j]);
			}

			for (int j = 0; j < onFireBlockedSpawns.Length; ++j)
			{
				onFireBlockedSpawns[j] = new List<Type>();
				aux[j].ForEach(kvp =>
				{
					if (kvp.Value)
					{
						onFireBlockedSpawns[j].Add(kvp.Key);
					}
				});
			}
		}

		RecalculateWaveLength();
	}

	/// <summary>
	/// Each recognised effect type turns on its mode flag and recomputes wave length; the lambda
	/// returns false for any other type. Modes stay on until OnGameReset clears them.
	/// </summary>
	public void SetMatchSpinnableEffects(List<ISpinnable> spinabbleEffects)
	{
		spinabbleEffects.RepeatUntil(
			spinnable => {},
			spinnable =>
			{
				if (spinnable.GetType() == typeof(BossRush))
				{
					mBossRushMode = true;
					RecalculateWaveLength();
					return true;
				}
				else if (spinnable.GetType() == typeof(NoBoss))
				{
					mNoBossMode = true;
					RecalculateWaveLength();
					return true;
				}
				else if (spinnable.GetType() == typeof(LightningAssault))
				{
					mLightVehiclesMode = true;
					RecalculateWaveLength();
					return true;
				}
				else if (spinnable.GetType() == typeof(HeavyArtillery))
				{
					mHeavyVehiclesMode = true;
					RecalculateWaveLength();
					return true;
				}
				else if (spinnable.GetType() == typeof(InfiniteOnFire))
				{
					mInfiniteOnFireMode = true;
					RecalculateWaveLength();
					return true;
				}
				else if (spinnable.GetType() == typeof(ImmortalDestroyer))
				{
					mImmortalDestroyer = true;
					RecalculateWaveLength();
					return true;
				}
				else if (spinnable.GetType() == typeof(ImmortalThunderhawk))
				{
					mImmortalThunderhawk = true;
					RecalculateWaveLength();
					return true;
				}

				return false;
			});
	}

	/// <summary>
	/// The first matching branch wins: Boss Rush, then the no-boss family, then default. Both timed
	/// branches read the AbstractBoss entry, so FIXED_SPAWN_TIMERS must include it.
	/// </summary>
	private void RecalculateWaveLength()
	{
		// Boss Rush: one wave fewer per phase, and 5 s split by the template wave count, so with 4
		// waves each lasts 1.25 s.
		if (mBossRushMode)
		{
			mWaveQttLen.WaveQuantityPerPhase = WAVE_QTT_LEN_TEMPLATE.WaveQuantityPerPhase - 1;
			mWaveQttLen.DifficultyDecrementOnPhaseChange = WAVE_QTT_LEN_TEMPLATE.DifficultyDecrementOnPhaseChange;
			mWaveQttLen.DifficultyQuantity = WAVE_QTT_LEN_TEMPLATE.DifficultyQuantity;
			mWaveLength = 5.0f / WAVE_QTT_LEN_TEMPLATE.WaveQuantityPerPhase;
		}
		else if (mNoBossMode || mImmortalDestroyer || mImmortalThunderhawk)
		{
			// No-boss modes run one long phase across every difficulty: an integer phase count
			// times the boss timer, scaled by 0.75 and spread over DifficultyQuantity - 1 steps.
			// Example: 10 difficulties, 4 waves, decrement 2, timer 60 gives 1 + 6/2 = 4 phases,
			// 240 × 0.75 = 180, and 180 / 9 = 20 s per wave.
			int phases = 1 + (WAVE_QTT_LEN_TEMPLATE.DifficultyQuantity - WAVE_QTT_LEN_TEMPLATE.WaveQuantityPerPhase) / WAVE_QTT_LEN_TEMPLATE.DifficultyDecrementOnPhaseChange;
			float waveLength = (phases * fixedSpawnTimers[typeof(AbstractBoss)]);
			waveLength *= 0.75f;
			mWaveQttLen.WaveQuantityPerPhase = WAVE_QTT_LEN_TEMPLATE.DifficultyQuantity;
			mWaveQttLen.DifficultyDecrementOnPhaseChange = WAVE_QTT_LEN_TEMPLATE.DifficultyDecrementOnPhaseChange;
			mWaveQttLen.DifficultyQuantity = WAVE_QTT_LEN_TEMPLATE.DifficultyQuantity;
			mWaveLength = waveLength / (WAVE_QTT_LEN_TEMPLATE.DifficultyQuantity - 1);
		}
		else
		{
			mWaveQttLen.WaveQuantityPerPhase = WAVE_QTT_LEN_TEMPLATE.WaveQuantityPerPhase;
			mWaveQttLen.DifficultyDecrementOnPhaseChange = WAVE_QTT_LEN_TEMPLATE.DifficultyDecrementOnPhaseChange;
			mWaveQttLen.DifficultyQuantity = WAVE_QTT_LEN_TEMPLATE.DifficultyQuantity;
			// Default pacing fits one phase of waves into the boss timer: 60 s over 4 waves gives
			// 15 s each.
			mWaveLength = fixedSpawnTimers[typeof(AbstractBoss)] / mWaveQttLen.WaveQuantityPerPhase;
		}
	}

	/// <summary>
	/// Reads each type's value from the asset by the type's short Name; Dictionary.Add throws if
	/// the sequence repeats a type. The capacity hint is used only when the sequence is a
	/// collection.
	/// </summary>
	private static Dictionary<Type, TField> GetFields<TField>(IEnumerable<Type> types, DynamicScriptableObject<TField> dyn)
	{
		Dictionary<Type, TField> result;

		if (types is ICollection<Type>)
		{
			result = new Dictionary<Type, TField>((types as ICollection<Type>).Count);
		}
		else
		{
			result = new Dictionary<Type, TField>();
		}

		types.ForEach(item => result.Add(item, dyn[item.Name]));
		return result;
	}

	public bool IsPlayerLevelConfigsSet()
	{
		return mPlayerLevelConfigs != null;
	}

	/// <summary>
	/// Vehicles lerp between initial and final speed by difficulty (2 to 4 at difficulty 3 of 10
	/// gives 2 + 2 × 3/9 ≈ 2.67), then take the player-level and on-fire adjustments; other types
	/// use their fixed speed. Consumable, enrage and phase multipliers then apply to every type.
	/// </summary>
	public float GetSpawnableSpeed(Type spawnableType, bool applyConsumableModifier)
	{
		float result;
		float playerLevelMultiplier = mPlayerLevelConfigs.PlayerLevels[mCurrentPlayerLevel].DifficultyMultiplier;

		if (Constantes.CompleteLists.VEHICLE.Contains(spawnableType))
		{
			result = Mathf.Lerp(variableSpawnablesSpeeds_Initial[spawnableType], variableSpawnablesSpeeds_Final[spawnableType], ((float)mCurrentDifficulty / ((float)mWaveQttLen.DifficultyQuantity - 1)));
			// Scales by the player-level multiplier. With the Sign factor a multiplier above 1 raises a
			// positive speed and moves a negative one toward zero.
			result += result * (playerLevelMultiplier - 1) * Mathf.Sign(result);

			if (OnFireSpawningWorking())
			{
                result = mOnFireManager.ApplySpeedMultiplier(result, mCurrentDifficulty, mWaveQttLen.DifficultyQuantity - 1);
            }
		}
		else
		{
			result = fixedSpawnablesSpeeds[spawnableType];
		}

		if (applyConsumableModifier)
		{
			result = ConsumableEffectsManager.Instance.ModificateSpeed(result);
		}

		// Same sign-aware scaling as the player level: at enrage 1.65, speed 3 becomes 4.95 and
		// speed -3 becomes -1.05.
		result += result * (mEnrageMultiplier - 1) * Mathf.Sign(result);

		// In phase 1 the multiplier 0.8 turns 3 into 3 + 3 × (-0.2) × 1 = 2.4.
		result += result * (GetCurrentPhaseSpeedMultiplier() - 1) * Mathf.Sign(result);

		return result;
	}

	/// <summary>
	/// Only bosses get the player level's BossLifeMultiplier; every other type returns its table
	/// value.
	/// </summary>
	public float GetSpawnableLife(Type spawnableType)
	{
		float result = spawnablesLives[spawnableType];

		if (Constantes.CompleteLists.BOSSES.Contains(spawnableType))
		{
			result *= mPlayerLevelConfigs.PlayerLevels[mCurrentPlayerLevel].BossLifeMultiplier;
		}

		return result;
	}

	/// <summary>
	/// Lerps between initial and final timers by difficulty, applies the on-fire adjustment, then
	/// the phase factor: phase 1 stretches intervals by 1.5, phase 6 onward cuts them to 0.75.
	/// </summary>
	public float GetVariableSpawnTimers<T>()
		where T : Spawnable
	{
		float result = Mathf.Lerp(variableSpawnTimers_Initial[typeof(T)], variableSpawnTimers_Final[typeof(T)], (float)mCurrentDifficulty / ((float)mWaveQttLen.DifficultyQuantity - 1));

		if (OnFireSpawningWorking())
		{
            result = mOnFireManager.ApplySpawnTimerMultiplier(result, mCurrentDifficulty, mWaveQttLen.DifficultyQuantity - 1);
        }

		result *= GetCurrentPhaseSpawnTimeMultiplier();
		
		return result;
	}

	/// <summary>
	/// These getters hand out the dictionaries built in Awake, so a caller that edits one changes
	/// the values every other caller sees.
	/// </summary>
	public Dictionary<Type, float> GetFixedSpawnTimers()
	{
		return fixedSpawnTimers;
	}

	public Dictionary<Type, float> GetVehiclesDamage()
	{
		return vehiclesDamage;
	}

	public Dictionary<Type, int> GetVehiclesScore()
	{
		return vehiclesScore;
	}

	public Dictionary<Type, int> GetVehiclesXP()
	{
		return vehiclesXP;
	}

	public Dictionary<Type, int> GetSpawnablesCurrency()
	{
		return spawnablesCurrency;
	}

	public Dictionary<Type, float> GetVehiclesSpawnChances()
	{
		return vehiclesSpawnChances;
	}

	public Dictionary<Type, float> GetGoldBoxSpawnChances()
	{
		return goldBoxSpawnChances;
	}

	public Dictionary<Type, float> GetBossesSpawnChances()
	{
		return bossesSpawnChances;
	}

	public Dictionary<int, int> GetSpawnAmmountChances()
	{
		return spawnAmmountChances;
	}

	/// <summary>
	/// At most one modifier applies: on-fire first, else light ×2, heavy ×3, or Immortal Destroyer
	/// doubling FlyingEnemy types only.
	/// </summary>
	public int GetSpawnablesBattlefieldMaxAmmount(Type spawnableType)
	{
		int result = maxSpawnableAmmount[spawnableType];

		if (OnFireSpawningWorking())
		{
            result = mOnFireManager.ApplyMaxAmountMultiplier(result);
        }
		else if (mLightVehiclesMode)
		{
			result *= 2;
		}
		else if (mHeavyVehiclesMode)
		{
			result *= 3;
		}
		else if (mImmortalDestroyer)
		{
			if (typeof(FlyingEnemy).IsAssignableFrom(spawnableType))
			{
				result *= 2;
			}
		}

		return result;
	}	

	/// <summary>
	/// Needs mLockedSpawns from OnGameStart. Light and Heavy modes block every vehicle outside
	/// their set plus locked types, ignoring wave, scenario, boss and on-fire lists. Immortal
	/// Destroyer skips scenario and boss lists, and its free types are removed before the on-fire
	/// and locked lists merge, so those can still block them.
	/// </summary>
	public Type[] GetBlockedSpawnsList()
	{
		if (mLightVehiclesMode)
		{
			Type[] vehicles = Constantes.CompleteLists.VEHICLE;
			List<Type> lightVehicles = new List<Type>();
			lightVehicles.Add(typeof(Car));
			lightVehicles.Add(typeof(AlliedTruck));
			lightVehicles.Add(typeof(SmallPlane));
			lightVehicles.Add(typeof(FastCar));
			return vehicles.Except(lightVehicles.ToArray()).ToArray().Merge(mLockedSpawns.ToArray());
		}
		else if (mHeavyVehiclesMode)
		{
			Type[] vehicles = Constantes.CompleteLists.VEHICLE;
			List<Type> heavyVehicles = new List<Type>();
			heavyVehicles.Add(typeof(BigPlane));
			heavyVehicles.Add(typeof(ArmoredTank));
			heavyVehicles.Add(typeof(Tank));
			return vehicles.Except(heavyVehicles.ToArray()).ToArray().Merge(mLockedSpawns.ToArray());
		}
		else if (mImmortalDestroyer)
		{
			return GetWaveBlockedSpawnsList().ToArray().Merge(mImmortalDestroyerBlockedSpawns).Except(mImmortalDestroyerFreeSpawns.ToArray()).ToArray().Merge(GetOnFireBlockedSpawnsList().ToArray(), mLockedSpawns.ToArray());
		}

		return GetWaveBlockedSpawnsList().ToArray().Merge(GetScenarioBlocksSpawnsList().ToArray(), GetBossesBlockedSpawnsList().ToArray(), GetOnFireBlockedSpawnsList().ToArray(), mLockedSpawns.ToArray());
	}

	private List<Type> GetWaveBlockedSpawnsList()
	{
		return waveBlockedSpawns[mCurrentDifficulty];
	}

	private List<Type> GetScenarioBlocksSpawnsList()
	{
		return scenarioBlockedSpawns[(int)CurrentScenario];
	}

	private List<Type> GetBossesBlockedSpawnsList()
	{
		// The index comes from the CurrentBossFight setter.
		return bossBlockedSpawns[mCurrentBossIndex];
	}

	/// <summary>
	/// With on-fire active, no-boss modes map difficulty onto the stages (3 stages at difficulty 5
	/// of 10 gives round(2 × 5/9) = 1); otherwise Infinite On Fire returns a new list blocking only
	/// MissileLauncher, and any other match uses CurrentPhase - 1, held at the last stage.
	/// </summary>
	private List<Type> GetOnFireBlockedSpawnsList()
	{
		if (OnFireSpawningWorking())
		{
			int index;

			if (mNoBossMode || mImmortalDestroyer || mImmortalThunderhawk)
			{
				index = Mathf.RoundToInt(Mathf.Lerp(0, onFireBlockedSpawns.Length - 1, (float)mCurrentDifficulty / ((float)mWaveQttLen.DifficultyQuantity - 1)));
			}
			else if (mInfiniteOnFireMode)
			{
				return new List<Type>() { typeof(MissileLauncher) };
			}
			else
			{
				index = Mathf.Min(CurrentPhase - 1, onFireBlockedSpawns.Length - 1);
			}

			return onFireBlockedSpawns[index];
		}

		return EMPTY_LIST;
	}

	/// <summary>
	/// No-boss modes use a flat 1; otherwise the table entry for the current phase.
	/// </summary>
	private float GetCurrentPhaseSpeedMultiplier()
	{
		if (mNoBossMode || mImmortalDestroyer || mImmortalThunderhawk)
		{
			return 1.0f;
		}

		return PhaseSpeedMultipliers[Mathf.Min(CurrentPhase - 1, PhaseSpeedMultipliers.Length - 1)];
	}

	private float GetCurrentPhaseSpawnTimeMultiplier()
	{
		if (mNoBossMode || mImmortalDestroyer || mImmortalThunderhawk)
		{
			return 1.0f;
		}

		return PhaseSpawnTimeMultipliers[Mathf.Min(CurrentPhase - 1, PhaseSpawnTimeMultipliers.Length - 1)];
	}

	private bool OnFireSpawningWorking()
	{
		// Active but AlmostFinished counts as off, so the final stretch of on-fire falls back to
		// normal tuning.
		return mOnFireManager == null ? false : mOnFireManager.Active && !mOnFireManager.AlmostFinished;
	}

	/// <summary>
	/// Must run before GetSpawnableSpeed or GetSpawnableLife, which index PlayerLevels by the
	/// stored player level.
	/// </summary>
	public void SetPlayerLevelConfigs(PlayerLevelConfigs configs)
	{
		mPlayerLevelConfigs = configs;
	}

	public void SetOnFireManager(OnFireManager onFireManager)
	{
		mOnFireManager = onFireManager;
	}

	/// <summary>
	/// Steps difficulty and wave by at most one per call once mEllapsed passes mWaveLength, keeping
	/// the remainder; it stops at base + WaveQuantityPerPhase - 1, the phase's last wave (6 + 4 - 1
	/// = 9 in the example above). Nothing advances while Paused.
	/// </summary>
	public void UpdateManager(float deltaTime)
	{
		if (!this.Paused)
		{
			if (mCurrentDifficulty < mBaseDifficulty + mWaveQttLen.WaveQuantityPerPhase - 1)
			{
				mEllapsed += deltaTime;
				if (mEllapsed > mWaveLength)
				{
					mEllapsed -= mWaveLength;
					++mCurrentDifficulty;
					++mCurrentWave;
					LogPhaseStatus();
				}
			}

			// Enrage grows only during boss fights outside the Immortal modes, and resets when the
			// boss is cleared.
			if (CurrentBossFight != null && !mImmortalDestroyer && !mImmortalThunderhawk)
			{
				mEnrageEllapsed += deltaTime;
				if (mEnrageEllapsed > ENRAGE_TIMER)
				{
					mEnrageEllapsed -= ENRAGE_TIMER;
					mEnrageMultiplier += ENRAGE_MULTIPLIER_INC;
					LogPhaseStatus();
				}
			}
		}
	}

	private void LogPhaseStatus()
	{

	}

	public void OnGameReset()
	{
		// Clearing the boss advances the phase, so it comes before the phase is set. It also resets
		// elapsed time and sets mCurrentBossIndex to the "no boss" slot.
		CurrentBossFight = null;
		mEnrageMultiplier = 1f;
		mEnrageEllapsed = 0f;
		// Phase 1 skips the difficulty decrement and ChangedPhase, so these zeros hold after
		// CurrentPhase is set.
		mBaseDifficulty = 0;
		mCurrentDifficulty = 0;
		mCurrentWave = 1;
		CurrentPhase = 1;
		mEllapsed = 0;
		mCurrentPlayerLevel = PersistenceManager.Instance.GetInt("PlayerLevel");

		// Flags are cleared before RecalculateWaveLength so it restores the template's default
		// pacing.
		mBossRushMode = false;
		mNoBossMode = false;
		mLightVehiclesMode = false;
		mHeavyVehiclesMode = false;
		mInfiniteOnFireMode = false;
		mImmortalDestroyer = false;
		mImmortalThunderhawk = false;

		RecalculateWaveLength();
	}

	/// <summary>
	/// Clears the list OnGameStart made; until the next start GetBlockedSpawnsList adds no locked
	/// types.
	/// </summary>
	public void OnGameEnd()
	{
		mLockedSpawns.Clear();
	}

	/// <summary>
	/// Builds a fresh locked list from persisted flags: a stored 0 under "FeatureUnlocked_" plus
	/// the unlockable type's full name locks the matching spawnable. Some unlockables map to
	/// differently named spawnables, such as the helicopter unlock to SmallPlane.
	/// </summary>
	public void OnGameStart()
	{
		mLockedSpawns = new List<Type>();
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Vehicle_ArmoredPlane)) == 0)
		{
			mLockedSpawns.Add(typeof(BigPlane));
		}
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Vehicle_ArmoredTank)) == 0)
		{
			mLockedSpawns.Add(typeof(ArmoredTank));
		}
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Vehicle_FastCar)) == 0)
		{
			mLockedSpawns.Add(typeof(FastCar));
		}
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Vehicle_Helicopter)) == 0)
		{
			mLockedSpawns.Add(typeof(SmallPlane));
		}
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Vehicle_MissileLauncher)) == 0)
		{
			mLockedSpawns.Add(typeof(MissileLauncher));
		}
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Boss_Thunderhawk)) == 0)
		{
			mLockedSpawns.Add(typeof(Thunderhawk));
		}
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Boss_Warhead)) == 0)
		{
			mLockedSpawns.Add(typeof(Warhead));
		}
	}
}
