/*
 * Tracks a match's score, kill streak, XP and soft and hard currency. It is driven by events from
 * the bomber, overseer, life manager and on-fire manager that the constructor subscribes to. Every
 * bomb or nuke result goes through OnVehiclesHit, which raises streak and score. The
 * CurrentStreakKills setter caps the streak at the current target, spawns energy blocks that fly
 * to the HUD meter, and raises StreakChanged and StreakReset. A full meter starts on-fire mode,
 * and its end moves the target up one bar. OnGameReset drops subscriptions, and CustomUpdate must
 * tick for the post-boss miss tolerance to expire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Missions;
using UnityEngine;

public class ScoreManager
{
    private ScoreManagerConfigs mScoreConfigs;
    private BattlefieldOverseer mOverseer;
    /// <summary>
    /// Streak value at which the meter is full. It starts at OnFireNeededKills and grows by that
    /// amount each time on-fire ends, so with 10 needed kills it goes 10, 20, 30.
    /// </summary>
    private int mCurrentTargetStreak;
    /// <summary>
    /// Number of on-fire rounds finished in the current streak, used to subtract the bars already
    /// spent from the streak.
    /// </summary>
    private int mCurrentStreakIndex;
    private LifeManager mLifeManager;
    /// <summary>
    /// Origin for energy blocks spawned by the streak setter; set by every vehicle hit and by
    /// CenterLastHitPosition.
    /// </summary>
    private Vector3 mLastHitPosition;
    private OnFireManager mOnFireManager;
    /// <summary>
    /// Set by SetHUDCamera and read only by SpawnEnergyBlock; floating text uses the separate
    /// HUDCamera property, so both must be set.
    /// </summary>
    private Camera mHUDCamera;
    private tk2dSlicedSprite mMeterFill;
    /// <summary>
    /// Read once at construction. When false, the streak is never capped, no energy blocks spawn
    /// and the streak color stays white.
    /// </summary>
    private bool mOnFireUnlocked;
    private const float ENERGY_SPAWN_INTERVAL = 0.1f;
    /// <summary>
    /// Energies still in flight; ClearFlyingEnergies destroys them when the streak drops to 0 or
    /// the game resets.
    /// </summary>
    private List<PowerUpEnergyBehavior> mFlyingEnergiesList = new List<PowerUpEnergyBehavior>();
    /// <summary>
    /// While the tolerance is active, a bomb that hits nothing keeps the streak; a boss defeat
    /// starts it and CustomUpdate ends it once accumulated deltaTime exceeds
    /// MISS_TOLERANCE_AFTER_BOSS_KILL.
    /// </summary>
    private float mMissToleranceElapsed;
    private bool mMissToleranceActive;

    public event EventHandler<ScoreChangedEventArgs> ScoreChanged;
    public event EventHandler<StreakChangedEventArgs> StreakChanged;
    public event EventHandler<CurrencyChangedEventArgs> CurrencyChanged;
    public event EventHandler<CurrencyChangedEventArgs> HardCurrencyChanged;
    public event EventHandler<StreakResetEventArgs> StreakReset;

    /// <summary>
    /// Totals already handed out by the GetAndDiscard methods, so each call returns only what was
    /// earned since.
    /// </summary>
    private int mAlreadyCommitedCurrency;
    private int mAlreadyCommitedHardCurrency;

    private InterwaveRewardChooser mInterwaveRewardChooser;

    public ScoreManager(PlayerLevelConfigs playerLevelConfigs, ScoreManagerConfigs scoreConfigs, BattlefieldOverseer overseer, LifeManager lifeManager, Bomber bomber, OnFireManager onFireManager)
    {
        mScoreConfigs = scoreConfigs;
        mOverseer = overseer;
        mLifeManager = lifeManager;
        mOnFireManager = onFireManager;

        mCurrentTargetStreak = mScoreConfigs.OnFireNeededKills;

        // The feature counts as unlocked only when the persisted flag reads exactly 1.
        mOnFireUnlocked = PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_OnFireMode)) == 1;

        bomber.BombDetonated += HandleBomberBombDetonated;
        mOverseer.SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
        mOverseer.OverseerGoldBoxHit += HandleOverseerGoldBoxHit;
        mLifeManager.LifeDropped += HandleLifeDropped;
        mLifeManager.ShieldDropped += HandleShieldDropped;
        mOnFireManager.OnFireStateChanged += HandleOnFireStateChanged;

        // The tutorial hears streak resets only if it is active when this manager is built.
        if (TutorialManager.Instance.Active)
        {
            StreakReset += TutorialManager.Instance.HandleEvent;
        }

        StreakReset += EventsCentral.HandleStreakReset;

        mInterwaveRewardChooser = new InterwaveRewardChooser();
    }

    /// <summary>
    /// Runs when on-fire ends. The streak is kept, not reset, and the target moves up one bar: with
    /// 10 needed kills and a streak of 10, the next target is 20 and the normalized streak is back
    /// to 0.
    /// </summary>
    private void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e)
    {
        if (!e.Active)
        {
            mCurrentTargetStreak += mScoreConfigs.OnFireNeededKills;
            mCurrentStreakIndex++;
        }
    }

    /// <summary>
    /// Starts on-fire only when the streak equals the current target exactly; a repeated signal
    /// while already on fire does nothing.
    /// </summary>
    public void HandleEnergyFilledBar(object sender, EventArgs e)
    {
        if (CurrentStreakKills == mCurrentTargetStreak && !mOnFireManager.Active)
        {
            mOnFireManager.Active = true;
        }
    }

    /// <summary>
    /// Each energy is unsubscribed before it is destroyed, so it no longer reports back through
    /// HandleEnergyCompletelyAbsorbed.
    /// </summary>
    private void ClearFlyingEnergies()
    {
        mFlyingEnergiesList.ForEach(energy =>
                                        {
                                            energy.CompletelyAbsorbed -= HandleEnergyCompletelyAbsorbed;
                                            energy.DestroyOnFlight();
                                        });
        mFlyingEnergiesList.Clear();
    }

    /// <summary>
    /// Detaches from the overseer, life manager and on-fire manager, destroys flying energies and
    /// ends any miss tolerance; score, XP and currency totals are left as they are.
    /// </summary>
    public void OnGameReset()
    {
        mOverseer.SpawnableDestroyed_Before -= HandleSpawnableDestroyed_Before;
        mOverseer.OverseerGoldBoxHit -= HandleOverseerGoldBoxHit;
        mLifeManager.LifeDropped -= HandleLifeDropped;
        mLifeManager.ShieldDropped -= HandleShieldDropped;
        mOnFireManager.OnFireStateChanged -= HandleOnFireStateChanged;

        ClearFlyingEnergies();

        mMissToleranceElapsed = 0;
        mMissToleranceActive = false;

        if (TutorialManager.Instance.Active)
        {
            StreakReset -= TutorialManager.Instance.HandleEvent;
        }

        StreakReset -= EventsCentral.HandleStreakReset;
    }

    private void HandleOverseerGoldBoxHit(object sender, GoldBox.GoldBoxHitEventArgs e)
    {
        // HitNumber is one-based: the first hit on a box reads CurrencyDrop[0].
        int gold = e.GoldBoxConfigs.CurrencyDrop[e.HitNumber - 1];

        // The shown amount is the adjusted one, so the floating text matches what is added.
        gold = CurrencyController.ModificateValue(gold);


        MatchCurrency += gold;

        DisplayGold(e.BoxPosition, gold);
    }

    public void OnMissionComplete(Mission mission)
    {
        MatchCurrency += CurrencyController.ModificateValue(mission.GoldReward);
    }

    /// <summary>
    /// Gold and diamond rewards pass through ModificateValue into the match totals; bomb rewards
    /// raise persisted consumable counts directly with the raw value.
    /// </summary>
    public void OnSpinnableMissionRewardAwarded(ISpinnableReward reward)
    {
        if (reward is GoldRush)
        {
            MatchCurrency += CurrencyController.ModificateValue(reward.GetCurrentRewardValue());
        }
        else if (reward is DiamondsAreForever)
        {
            MatchHardCurrency += CurrencyController.ModificateValue(reward.GetCurrentRewardValue());
        }
        else if (reward is ExplosiveGifts)
        {
            PersistenceManager.Instance.IncInt("ConsumableQtt_" + typeof(NuclearBomb), reward.GetCurrentRewardValue());
        }
        else if (reward is MagneticGifts)
        {
            PersistenceManager.Instance.IncInt("ConsumableQtt_" + typeof(MagneticBomb), reward.GetCurrentRewardValue());
        }
        else
        {
            //Bonus does not need to be handled here
        }
    }

    /// <summary>
    /// Restarts the window from zero, so a second boss defeat during an active window extends it.
    /// </summary>
    private void ActivateMissTolerance()
    {
        mMissToleranceElapsed = 0;
        mMissToleranceActive = true;
    }

    public void OnBossDefeated(int clearedWave)
    {
        ActivateMissTolerance();
    }

    /// <summary>
    /// Returns the chosen reward and its value through the ref parameters. The value list is
    /// indexed by the one-based cleared wave, capped at its last entry: with three values, wave 1
    /// reads index 0 and wave 5 reads index 2.
    /// </summary>
    public void OnBossDefeated(int clearedWave, ref IInterwaveRewardable rewardable, ref int rewardValue)
    {
        ActivateMissTolerance();

        rewardable = mInterwaveRewardChooser.ChooseRewardable();
        rewardValue = rewardable.InterwaveRewardValues[Mathf.Min(rewardable.InterwaveRewardValues.Count - 1, clearedWave - 1)];

        // Coin and diamond values are returned already adjusted by ModificateValue; nuke and
        // magnet values are returned raw.
        if (rewardable is Coin)
        {
            rewardValue = CurrencyController.ModificateValue(rewardValue);
            MatchCurrency += rewardValue;
        }
        else if (rewardable is Diamond)
        {
            rewardValue = CurrencyController.ModificateValue(rewardValue);
            MatchHardCurrency += rewardValue;
        }
        else if (rewardable is Nuke)
        {
            PersistenceManager.Instance.IncInt("ConsumableQtt_" + typeof(NuclearBomb), rewardValue);
        }
        else if (rewardable is Mag)
        {
            PersistenceManager.Instance.IncInt("ConsumableQtt_" + typeof(MagneticBomb), rewardValue);
        }
        else
        {
            //Bonus does not need to be handled here
        }
    }

    #region Score Logic

    /// <summary>
    /// Each interface is checked on its own, so one spawnable can give XP and currency at once.
    /// </summary>
    private void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        if (e.Spawnable is IXPGiver)
        {
            MatchXP += ((IXPGiver) e.Spawnable).XP;
        }

        if (e.Spawnable is ICurrencyGiver)
        {
            MatchCurrency += CurrencyController.ModificateValue(((ICurrencyGiver) e.Spawnable).Currency);
        }

        if (e.Spawnable is EnemyVehicle && mOnFireManager.Active)
        {
            MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAVehicleUsingOnFire, 1);
            AchievementManager.Instance.OnMessageGenerated("ACH_MSG_DESTROY_USING_ONFIRE", 1);
        }
    }

    /// <summary>
    /// Goes through the setter, so it has no effect while on fire and raises StreakReset only if
    /// the streak was nonzero.
    /// </summary>
    public void ResetStreakKills()
    {
        CurrentStreakKills = 0;
    }

    /// <summary>
    /// Losing a life or a shield breaks the streak.
    /// </summary>
    private void HandleLifeDropped(object sender, LifeManager.LifeDamageEventArgs e)
    {
        ResetStreakKills();
    }

    private void HandleShieldDropped(object sender, LifeManager.ShieldDamageEventArgs e)
    {
        ResetStreakKills();
    }

    /// <summary>
    /// A nuke is treated as a hit with no allies, so a nuke that hits nothing takes the miss branch
    /// of OnVehiclesHit.
    /// </summary>
    public void OnNuclearBombDetonated(List<Spawnable> hitEnemies, GameObject detonationLocation)
    {
        OnVehiclesHit(hitEnemies, new List<Spawnable>(), detonationLocation.transform.position);
    }

    private void HandleBomberBombDetonated(object sender, Bomb.OnBombActionFinishedEventArgs e)
    {
        OnVehiclesHit(e.EnemyHitQuantity, e.AlliedHitQuantity, e.HitPosition);
    }

    /// <summary>
    /// Central scoring step for every bomb or nuke. One hit event adds one to CurrentMatchKills
    /// however many enemies it hits, while the streak grows by the enemy count.
    /// </summary>
    private void OnVehiclesHit(List<Spawnable> enemiesHit, List<Spawnable> alliesHit, Vector3 hitPosition)
    {
        mLastHitPosition = hitPosition;
        if (enemiesHit.Count > 0)
        {
            CurrentMatchKills++;
            CurrentStreakKills += enemiesHit.Count;

            // A single kill scores the streak once; a multi-hit scores it count + 1 times, so two
            // enemies give x3 and three give x4.
            float timesMultiplier = enemiesHit.Count == 1 ? 1 : enemiesHit.Count + 1;

            // Reads the streak after the setter ran, capped at the target or unchanged while on
            // fire. Example off fire with target 10: streak 3, two enemies hit, streak becomes 5,
            // multiplier 3, score +15.
            CurrentScore += (int) (CurrentStreakKills * timesMultiplier * (mOnFireManager.Active ? mScoreConfigs.OnFireScoreMultiplier : 1));

            if (mOnFireManager.Active)
            {
                DisplayText(hitPosition, CurrentStreakKills + " x" + mScoreConfigs.OnFireScoreMultiplier, CalculateCurrentStreakColor(), StreakDisplayBehaviour.eDisplayMode.OnFire);
            }
            else
            {
                StringBuilder text = new StringBuilder();
                text.Append(CurrentStreakKills);
                // Any hit of two or more enemies replaces the plain number with a double or multi
                // label plus streak and multiplier, and reports a double hit to missions even for
                // three or more enemies.
                if (enemiesHit.Count > 1)
                {
                    text.Clear();
                    text.Append(enemiesHit.Count == 2 ? Strings.DOUBLE_HIT + "\n" : Strings.MULTI_HIT + "\n");
                    text.Append(CurrentStreakKills + " x" + timesMultiplier);

                    MissionManager.Instance.HandleMessage(Enums.eMissionMessages.ExecutedADoubleHit, 1);

                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.DoubleHit.ToString(), false, false, 0.9f, 1.1f);
                }
                DisplayText(hitPosition, text.ToString(), CalculateCurrentStreakColor(), StreakDisplayBehaviour.eDisplayMode.IncreasedStreak);
            }
        }
        else if (alliesHit.Count == 0 && !mOnFireManager.Active && !mOnFireManager.JustFinished && !mMissToleranceActive && !mOnFireManager.GetInfiniteMode())
        {
            // A miss: reached only when nothing at all was hit, outside on-fire, its just-finished
            // state, infinite mode and the post-boss tolerance. Hitting only allies leaves the
            // streak alone. The streak drops to 0, so the text shown reads 0.
            ResetStreakKills();
            if (!mOnFireManager.Active)
            DisplayText(hitPosition, CurrentStreakKills.ToString(), CalculateCurrentStreakColor(), StreakDisplayBehaviour.eDisplayMode.DecreasedStreak);
        }
    }

    private void DisplayGold(Vector3 hitPos, int goldNumber)
    {
        DisplayText(hitPos, "+" + goldNumber, Color.yellow, StreakDisplayBehaviour.eDisplayMode.Gold);
    }

    private void DisplayText(Vector3 hitPos, string text, Color color, StreakDisplayBehaviour.eDisplayMode displayMode)
    {
        // Moves the pooled display from the hit's main-camera position to the matching HUD-camera
        // position; the progression drives the size of increased-streak text.
        GameObject obj = StreakDisplayPool.Instance.Pop();
        StreakDisplayBehaviour display = obj.GetComponent<StreakDisplayBehaviour>();
        Util.TransportObject(obj, hitPos, Camera.main, HUDCamera, 15);
        display.Activate(text, displayMode, color, GetStreakProgression());
    }

    private int GetNormalizedStreakKills()
    {
        // Subtracts the bars spent on finished on-fire rounds: with 10 needed kills, index 1 and
        // streak 14, the result is 4.
        int normalization = mCurrentStreakIndex * mScoreConfigs.OnFireNeededKills;

        return CurrentStreakKills - normalization;

    }

    public float GetStreakProgression()
    {
        // Fraction of the current bar that is filled, 0.4 in that example; both operands are cast
        // to avoid integer division.
        return (float) GetNormalizedStreakKills() / (float) mScoreConfigs.OnFireNeededKills;
    }

    #endregion

    #region Streak Logic

    public int MatchXP
    {
        get { return _matchXP; }
        private set { _matchXP = value; }
    }

    private int _matchXP;
    private int _currentScore;
    private int _currentMatchKills;
    private int _currentStreakKills;
    private int _matchHardCurrency;
    private int _matchCurrency;
    /// <summary>
    /// Color stops from an empty to a full bar, blended by CalculateCurrentStreakColor.
    /// </summary>
    private readonly Color[] Colors = { Color.white, Color.yellow, new Color(1, (float)(144.0 / 255.0), 0, 1), Color.red };

    public int CurrentScore
    {
        get { return _currentScore; }
        // Every change reports the new score to missions and raises ScoreChanged.
        private set
        {
            _currentScore = value;
            MissionManager.Instance.HandleMessage(Enums.eMissionMessages.UpdatedScore, _currentScore);
            if (ScoreChanged != null) ScoreChanged(this, new ScoreChangedEventArgs(_currentScore));
        }
    }

    /// <summary>
    /// Counts hit events that struck at least one enemy, not enemies.
    /// </summary>
    public int CurrentMatchKills
    {
        get { return _currentMatchKills; }
        private set
        {
            _currentMatchKills = value;
        }
    }

    public int CurrentStreakKills
    {
        get
        {
            return _currentStreakKills;
        }
        // While on fire, every write is ignored and no event fires. When unlocked, the value is
        // capped at the target; a result of 0 restores the first target, zeroes the round index,
        // destroys flying energies and raises StreakReset if the streak was nonzero. Any other
        // change spawns energy blocks from the last hit position, counted from the requested value
        // before capping.
        set
        {
            if (mOnFireManager.Active)
            {
                return;
            }

            if (mOnFireUnlocked)
            {
                var diff = value - _currentStreakKills;
                var oldStreak = _currentStreakKills;
                _currentStreakKills = Mathf.Min(value, mCurrentTargetStreak);
                if (_currentStreakKills == 0)
                {
                    mCurrentTargetStreak = mScoreConfigs.OnFireNeededKills;
                    mCurrentStreakIndex = 0;
                    ClearFlyingEnergies();
                    if (oldStreak != 0 && StreakReset != null)
                    {
                        StreakReset(this, new StreakResetEventArgs());
                    }
                }
                else if (_currentStreakKills != oldStreak)
                {
                    SpawnEnergyBlock(mLastHitPosition, diff);
                }
            }
            else
            {
                _currentStreakKills = value;
            }
            // StreakChanged carries the streak within the current bar, while missions receive the
            // raw streak.
            if (StreakChanged != null) StreakChanged(this, new StreakChangedEventArgs(GetNormalizedStreakKills(), mScoreConfigs.OnFireNeededKills, CalculateCurrentStreakColor()));

            MissionManager.Instance.HandleMessage(Enums.eMissionMessages.UpdatedCombo, _currentStreakKills);
        }
    }

    public int MatchHardCurrency
    {
        get { return _matchHardCurrency; }
        private set
        {
            _matchHardCurrency = value;
            if (HardCurrencyChanged != null) HardCurrencyChanged(this, new CurrencyChangedEventArgs(_matchHardCurrency));
        }
    }

    public int MatchCurrency
    {
        get { return _matchCurrency; }
        private set
        {
            _matchCurrency = value;
            if (CurrencyChanged != null) CurrencyChanged(this, new CurrencyChangedEventArgs(_matchCurrency));
        }
    }

    public Camera HUDCamera { get; set; }

    /// <summary>
    /// Returns only currency earned since the previous call and marks it committed: with 50 earned
    /// and 20 committed it returns 30, and the next call returns 0 unless more is earned.
    /// </summary>
    public int GetAndDiscardUncommitedCurrency()
    {
        int result = MatchCurrency - mAlreadyCommitedCurrency;
        mAlreadyCommitedCurrency = MatchCurrency;
        return result;
    }

    public int GetAndDiscardUncommitedHardCurrency()
    {
        int result = MatchHardCurrency - mAlreadyCommitedHardCurrency;
        mAlreadyCommitedHardCurrency = MatchHardCurrency;
        return result;
    }

    #region Streak HUD

    /// <summary>
    /// Blends between the two color stops around the bar fraction, using the last stop while on
    /// fire and white while locked. For fraction 0.5: floor 1, ceil 2, shares 1/3 and 2/3, t 0.5,
    /// halfway between yellow and orange. At 1.0 floor and ceil are both 3, and t is fixed at 1 to
    /// avoid dividing by zero.
    /// </summary>
    private Color CalculateCurrentStreakColor()
    {
        if (mOnFireUnlocked)
        {
            var normalizedStreak = mOnFireManager.Active ? 1 : GetStreakProgression();
            int floor = Mathf.FloorToInt(normalizedStreak * (Colors.Length - 1));
            int ceil = Mathf.Min(floor + 1, Colors.Length - 1);
            Color c = Colors[floor];
            Color cPrime = Colors[ceil];

            float floorShare = (float) floor / (Colors.Length - 1);
            float ceilShare = (float) ceil / (Colors.Length - 1);

            float t = Util.Aproximate(floorShare, ceilShare, 0.001f) ? 1 : (normalizedStreak - floorShare) / (ceilShare - floorShare);
            return Color.Lerp(c, cPrime, t);
        }
        return Color.white;
    }

    /// <summary>
    /// Spawns count blocks that fly from the hit, mapped into HUD space, to a point offset by half
    /// the fill's width and its full height. Each launch waits one more ENERGY_SPAWN_INTERVAL, so
    /// three blocks start at 0, 0.1 and 0.2; the loop stops early if on-fire begins or a HUD
    /// reference is lost.
    /// </summary>
    private void SpawnEnergyBlock(Vector3 hitPos, int count)
    {
        if (mOnFireUnlocked && !mOnFireManager.Active)
        {
            if (mHUDCamera != null && mMeterFill != null)
            {
                Vector3 fromPos = Util.TransportPosition(hitPos, Camera.main, mHUDCamera, 5);
                Vector3 toPos = new Vector3(mMeterFill.transform.position.x + MeshUtility.GetSize(mMeterFill.gameObject, false, false).x / 2, mMeterFill.transform.position.y + MeshUtility.GetSize(mMeterFill.gameObject, false, false).y, fromPos.z);
                int i = 0;
                float spawnDelay = 0;
                while (i++ < count && mHUDCamera != null && mMeterFill != null && !mOnFireManager.Active)
                {
                    PowerUpEnergyBehavior energyBehavior = PowerUpEnergyPool.Instance.Pop().GetComponent<PowerUpEnergyBehavior>();
                    energyBehavior.CompletelyAbsorbed += HandleEnergyCompletelyAbsorbed;
                    mFlyingEnergiesList.Add(energyBehavior);
                    // The bar fraction is read when the delayed action runs, not when the block is
                    // queued.
                    AsyncManager.ExecuteAction(null, spawnDelay, () => energyBehavior.Activate(fromPos, toPos, GetStreakProgression()));
                    spawnDelay += ENERGY_SPAWN_INTERVAL;
                }
            }
            else
            {
                Debug.LogWarning("The HUDCamera and MeterFill properties should be already set by now");
            }
        }
    }

    /// <summary>
    /// Absorbed energies leave the list, so ClearFlyingEnergies only touches blocks still in
    /// flight.
    /// </summary>
    private void HandleEnergyCompletelyAbsorbed(object sender, EventArgs e)
    {
        PowerUpEnergyBehavior energy = sender as PowerUpEnergyBehavior;
        energy.CompletelyAbsorbed -= HandleEnergyCompletelyAbsorbed;
        mFlyingEnergiesList.Remove(energy);
    }
    #endregion

    public void CenterLastHitPosition()
    {
        // Puts the energy origin 20 units below the main camera until the next hit sets it again.
        mLastHitPosition = Camera.main.transform.position + new Vector3(0, -20);
    }

    public void SetHUDCamera(Camera camera)
    {
        mHUDCamera = camera;
    }

    #endregion

    public void SetMeterFill(tk2dSlicedSprite meterFill)
    {
        mMeterFill = meterFill;
    }

    /// <summary>
    /// Must be called every frame for the miss tolerance to run out; only this and OnGameReset end
    /// it.
    /// </summary>
    public void CustomUpdate(float deltaTime)
    {
        if (mMissToleranceActive)
        {
            mMissToleranceElapsed += deltaTime;
            if (mMissToleranceElapsed > Constantes.MISS_TOLERANCE_AFTER_BOSS_KILL)
            {
                mMissToleranceActive = false;
            }
        }
    }

    #region Nested type: CurrencyChangedEventArgs

    public class CurrencyChangedEventArgs : EventArgs
    {
        public CurrencyChangedEventArgs(int currency)
        {
            Currency = currency;
        }

        public int Currency { get; private set; }
    }

    #endregion

    #region Nested type: ScoreChangedEventArgs

    public class ScoreChangedEventArgs : EventArgs
    {
        public ScoreChangedEventArgs(int currentScore)
        {
            CurrentScore = currentScore;
        }

        public int CurrentScore { get; private set; }
    }

    #endregion

    #region Nested type: StreakChangedEventArgs

    public class StreakChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The normalized streak counts kills within the current bar, and the maximum is the kills
        /// per bar.
        /// </summary>
        public StreakChangedEventArgs(int currentNormalizedStreak, int maximumStreak, Color color)
        {
            CurrentNormalizedStreak = currentNormalizedStreak;
            MaximumStreak = maximumStreak;
            CurrentStreakColor = color;
        }

        public int CurrentNormalizedStreak { get; private set; }
        public int MaximumStreak { get; private set; }
        public Color CurrentStreakColor { get; private set; }
    }

    #endregion

    /// <summary>
    /// Carries no data; the event itself signals that a nonzero streak fell to 0.
    /// </summary>
    public class StreakResetEventArgs : EventArgs
    {
        public StreakResetEventArgs()
        {

        }
    }
}
