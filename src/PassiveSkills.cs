/*
 * Holds a scene component that loads, once in Awake, a table of multipliers for each passive skill
 * from resource config assets and shares it through a static instance. It also holds the base
 * mission class, which scales its targets and gold reward by player level, builds its display
 * text, and counts gameplay messages until every target is met. A mission's calls run in order:
 * construction reads the subclass's settings, OnElected computes targets and text, HandleMessage
 * advances progress, and OnCompleted stores the completion flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PassiveSkills : MonoBehaviour {
	#region Singleton
	private static PassiveSkills _instance;
	/// <summary>
	/// Assigned only in Awake, so it is null until this component's Awake has run.
	/// </summary>
	public static PassiveSkills Instance { get {
			return _instance;
		} private set {
			_instance = value;
		} }
	#endregion

	/// <summary>
	/// Keyed by each config asset's own PassiveSkillType; each array holds one multiplier per
	/// level, indexed from 0.
	/// </summary>
	private Dictionary<Enums.PassiveSkills, float[]> mMultipliers = new Dictionary<Enums.PassiveSkills, float[]>();

	/// <summary>
	/// Throws KeyNotFoundException for a skill with no loaded config, and IndexOutOfRangeException
	/// when level is outside 0 to GetMultiplierLength(skill) − 1.
	/// </summary>
	public float GetMultiplier(Enums.PassiveSkills passiveSkill, int level) {
		return mMultipliers[passiveSkill][level];
	}

	public int GetMultiplierLength(Enums.PassiveSkills passiveSkill) {
		return mMultipliers[passiveSkill].Length;
	}

	void Awake() {
		Instance = this;

        // Loads one asset per enum value from GameConfigs/PassiveSkillsConfigs/ followed by the
        // value's name, and clones each one with Instantiate before reading it.
        foreach( Enums.PassiveSkills currentPassiveSkill in Enum.GetValues( typeof( Enums.PassiveSkills ) ) ) {
			UnityEngine.Object asset = Resources.Load("GameConfigs/PassiveSkillsConfigs/" + currentPassiveSkill.ToString());
			// If the asset is not a PassiveSkillSingleScrObj, the as-cast yields null and the next
			// line throws; Add also throws if two assets declare the same PassiveSkillType.
			PassiveSkillSingleScrObj customAsset = Instantiate(asset) as PassiveSkillSingleScrObj;
			mMultipliers.Add(customAsset.PassiveSkillType, customAsset.Multipliers);
		}
	}
}

public partial class Missions {
    /// <summary>
    /// Subclasses supply the accepted messages and may override the first and last targets, the
    /// gold rewards, the required unlockables and the handling mode; all of these are read once, in
    /// the constructor.
    /// </summary>
    public abstract class Mission {
        #region fields
        public const float DEFAULT_FIRST_MULTIPLIER = 1f;
        public const float DEFAULT_LAST_MULTIPLIER = 1f;
        public const int DEFAULT_MESSAGE_VALUE = 1;
        public const int DEFAULT_REQUIRED_LEVEL = 1;

        /// <summary>
        /// Used for both first and last targets when a subclass does not override them, giving one
        /// counter with a target of 1 at every player level.
        /// </summary>
        public readonly int[] DEFAULT_TARGET_VALUE = new int[] { 1 };
        public readonly int DEFAULT_FIRST_GOLD_REWARD = 25;
        public readonly int DEFAULT_LAST_GOLD_REWARD = 75;
        /// <summary>
        /// Never assigned, so it keeps int's default of 0, the value that progress resets to.
        /// </summary>
        public readonly int RESET_CURRENT_VALUE;
        
        /// <summary>
        /// One counter per target slot; the message at index i of mAcceptedMessages advances slot
        /// i, so both arrays must line up.
        /// </summary>
        private int[] mCurrentValues;
        private Enums.eMissionMessages[] mAcceptedMessages;
        private int[] mFirstTargetValues;
        private int[] mLastTargetValues;
        /// <summary>
        /// Targets for the current player level, filled by OnElected; every entry is 0 until then.
        /// </summary>
        private int[] mRealTargetValues;
        private int mFirstGoldReward;
        private int mLastGoldReward;

        public Unlockables.AbstractUnlockable[] mRequiredUnlockableFeatures;
        #endregion

        #region abstract
        protected abstract Enums.eMissionMessages[] GetAcceptedMessages();
        #endregion

        #region get/set
        private static readonly char SEPARATOR_CHAR = WP8Extensions.Parse("+");
        private static readonly char[] SEPARATOR_CHAR_ARRAY = new char[] { SEPARATOR_CHAR };

        public int GoldReward { get; private set; }
        public bool Complete { get; set; }
        public string NakedDescription { private get; set; }
        public string FinalDescription { get; private set; }
        #endregion

        /// <summary>
        /// Virtual getters run during base construction, before any subclass constructor body. The
        /// current and real arrays take their length from the first-target array, so the
        /// last-target array must be at least as long and every accepted message's index must fall
        /// inside it.
        /// </summary>
        public Mission() {
            mAcceptedMessages = GetAcceptedMessages( );

            mFirstTargetValues = GetFirstTargetValues( );
            mLastTargetValues = GetLastTargetValues( );
            mRealTargetValues = new int[mFirstTargetValues.Length];

            mFirstGoldReward = GetFirstGoldReward( );
            mLastGoldReward = GetLastGoldReward( );

            mRequiredUnlockableFeatures = GetRequiredUnlockableFeatures();

            mCurrentValues = new int[mFirstTargetValues.Length];
            ResetCurrentProgress();
        }
        protected virtual int GetFirstGoldReward() {
            return DEFAULT_FIRST_GOLD_REWARD;
        }

        protected virtual int GetLastGoldReward() {
            return DEFAULT_LAST_GOLD_REWARD;
        }

        protected virtual Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
            return new Unlockables.AbstractUnlockable[0];
        }

        protected virtual Enums.eMissionMessageHandlingMode MessageHandlingMode {
            get { return Enums.eMissionMessageHandlingMode.AddValue; }
        }

        protected virtual int[] GetFirstTargetValues() {
            return DEFAULT_TARGET_VALUE;
        }

        protected virtual int[] GetLastTargetValues() {
            return DEFAULT_TARGET_VALUE;
        }

        /// <summary>
        /// Totals progress across slots, for example 1+0+1 = 2 against a GetTargetValue of 3 for
        /// three targets of 1.
        /// </summary>
        public int GetCurrentValue() {
            return mCurrentValues.Sum(value => value);
        }
        public int GetTargetValue() {
            return mRealTargetValues.Sum(value => value);
        }
        /// <summary>
        /// Maps the level to t = level/19, and Mathf.Lerp clamps t to 0..1, so level 0 gives the
        /// first values and level 19 or above the last. For Mission01 at level 10: 30 + 270×10/19 ≈
        /// 172.1, which rounds to 172, and gold is 25 + 50×10/19 ≈ 51.3, which rounds to 51.
        /// </summary>
        private void UpdateRealTargetValues() {
            int playerLevel = PersistenceManager.Instance.GetInt(Enums.ePersistentKeys.PlayerLevel.ToString());
            float playerLevelNormalized = (float)playerLevel / 19f;
            for( int i = 0; i < mFirstTargetValues.Length; i++ ) {
                mRealTargetValues[i] =  Mathf.RoundToInt(Mathf.Lerp((float)mFirstTargetValues[i], (float)mLastTargetValues[i], playerLevelNormalized));
            }
            GoldReward =  Mathf.RoundToInt(Mathf.Lerp((float)mFirstGoldReward, (float)mLastGoldReward, playerLevelNormalized));
        }

        /// <summary>
        /// Splits NakedDescription at each separator and appends target i after piece i, leaving
        /// the last piece as it is; one separator and a target of 172 give piece0 + "172" + piece1.
        /// NakedDescription must be set first and must hold no more separators than there are
        /// targets.
        /// </summary>
        private void UpdateFinalDescription() {
            String[] splittedStrings = NakedDescription.Split(SEPARATOR_CHAR_ARRAY);
            for(int i = 0; i < splittedStrings.Length - 1; i++ ) {
                splittedStrings[i] += mRealTargetValues[i];
            }
            FinalDescription = String.Concat(splittedStrings);
        }

        /// <summary>
        /// Must run before messages are handled, because it fills the real targets that
        /// HandleMessage compares against and also sets GoldReward.
        /// </summary>
        public void OnElected() {
            UpdateRealTargetValues();
            UpdateFinalDescription(); 
        }

        /// <summary>
        /// Stores 1 under the MissionEverCompleted key suffixed with the mission's runtime type
        /// name, so every instance of the same subclass shares the flag.
        /// </summary>
        public void OnCompleted() {
            PersistenceManager.Instance.SetInt(Enums.ePersistentKeys.MissionEverCompleted + "_" + this.GetType().ToString(), 1);
        }

        /// <summary>
        /// True only if the FeatureUnlocked key, suffixed with the feature's ToString, holds 1 for
        /// every required feature.
        /// </summary>
        public bool GetEligible() {
            return mRequiredUnlockableFeatures.TrueForAll(
                feature => PersistenceManager.Instance.GetInt(Enums.ePersistentKeys.FeatureUnlocked + "_" + feature.ToString()) == 1);
        }

        /// <summary>
        /// Clears the counters and Complete but leaves the targets as the last OnElected set them.
        /// </summary>
        public void ResetCurrentProgress() {
            for (int i = 0; i < mCurrentValues.Length; i++) {
                mCurrentValues[i] = RESET_CURRENT_VALUE;
            }
            Complete = false; 
        }

        private bool AcceptedMessagesContains(Enums.eMissionMessages message) {
            foreach( Enums.eMissionMessages missionMessage in mAcceptedMessages ) {
                if( missionMessage.Equals(message) ) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false without changes once the mission is complete or for a message it does not
        /// accept. AddValue adds value to the message's slot, where the default of 1 counts one
        /// event; RefreshValue overwrites the slot, suiting running values such as score. Any other
        /// mode leaves the slot unchanged. Completion needs every slot at or above its real target,
        /// so Mission22 with counters 2,0,1 against targets 1,1,1 stays incomplete. Returns true on
        /// the call that completes it.
        /// </summary>
        public bool HandleMessage(Enums.eMissionMessages message, int value = DEFAULT_MESSAGE_VALUE) {
            if (!Complete &&
                AcceptedMessagesContains(message)) {

                int messageIndex = mAcceptedMessages.IndexOf(message);
                if( MessageHandlingMode == Enums.eMissionMessageHandlingMode.AddValue ) {
                    mCurrentValues[messageIndex] += value;
                } else if( MessageHandlingMode == Enums.eMissionMessageHandlingMode.RefreshValue ) {
                    mCurrentValues[messageIndex] = value;
                }
                

				Complete = true;
                for( int i = 0; i < mCurrentValues.Length; i++ ) {
                    if( mCurrentValues[i] < mRealTargetValues[i] ) {
                        Complete = false;
                        break;
                    }
                }
				return Complete;
			}
			return false;
		}
	}
}
