/*
 * Tracks the player's life and shield: it applies damage when enemies or projectiles reach the
 * battlefield end or allies are destroyed, and Update regenerates both after a delay. The
 * constructor subscribes to the overseer's and the projectile pool's events, and OnGameReset
 * removes those handlers. After construction, every change goes through the CurrentLife and
 * CurrentShield setters. These clamp values, restart both regeneration countdowns and the survival
 * timer on any drop, and raise GameOver when life reaches zero. InflictDamage and Update then
 * report each change through the life and shield events, mostly with pooled argument objects.
 */
using UnityEngine;
using System;

public sealed class LifeManager
{
    /// <summary>
    /// Survival time is reported once per whole multiple of this interval, in the units of the
    /// deltaTime passed to Update.
    /// </summary>
    private const float INVICTUS_UPDATE_INTERVAL = 1f;

    #region Events
    public event EventHandler<LifeDamageEventArgs> LifeDropped;
    public event EventHandler<ShieldDamageEventArgs> ShieldDropped;
    public event EventHandler<LifeRestorationEventArgs> LifeRestored;
    public event EventHandler<ShieldRestorationEventArgs> ShieldRestored;
    public event EventHandler<GameOverEventArgs> GameOver;
    #endregion

    #region Classes
    public class LifeDamageEventArgs : EventArgs
    {
        public LifeDamageEventArgs()
        {}
        public Enums.LifeAndShieldDamageSource DamageSource { get; private set; }
        public float CurrentLife { get; private set; }
        public bool LowLife { get; private set; }

        /// <summary>
        /// Init sets every property, so one instance can be refilled for each event.
        /// </summary>
        public void Init(Enums.LifeAndShieldDamageSource reason, float currentLife, bool lowLife)
        {
            DamageSource = reason;
            CurrentLife = currentLife;
            LowLife = lowLife;
        }
    }
    public class ShieldDamageEventArgs : EventArgs
    {
        public ShieldDamageEventArgs()
        {}
        public Enums.LifeAndShieldDamageSource DamageSource { get; private set; }
        public float PreviousShield { get; private set; }
        public float CurrentShield { get; private set; }
        public float MaxShield { get; private set; }

        public void Init(Enums.LifeAndShieldDamageSource reason, float previousShield, float currentShield, float maxShield)
        {
            DamageSource = reason;
            PreviousShield = previousShield;
            CurrentShield = currentShield;
            MaxShield = maxShield;
        }
    }
    public class LifeRestorationEventArgs : EventArgs
    {
        public LifeRestorationEventArgs()
        {}
        /// <summary>
        /// DamageSource here holds a restoration source, not a damage source.
        /// </summary>
        public Enums.LifeAndRestorationSource DamageSource { get; private set; }
        public float CurrentLife { get; private set; }
        public bool LowLife { get; private set; }

        public void Init(Enums.LifeAndRestorationSource reason, float currentLife, bool lowLife)
        {
            DamageSource = reason;
            CurrentLife = currentLife;
            LowLife = lowLife;
        }
    }
    public class ShieldRestorationEventArgs : EventArgs
    {
        public ShieldRestorationEventArgs()
        {}
        public Enums.LifeAndRestorationSource DamageSource { get; private set; }
        public float PreviousShield { get; private set; }
        public float CurrentShield { get; private set; }
        public float MaxShield { get; private set; }

        public void Init(Enums.LifeAndRestorationSource reason, float previousShield, float currentShield, float maxShield)
        {
            DamageSource = reason;
            PreviousShield = previousShield;
            CurrentShield = currentShield;
            MaxShield = maxShield;
        }
    }
    public class GameOverEventArgs : EventArgs
    {
        public GameOverEventArgs()
        {}
    }
    #endregion

    #region Attributes
    private LifeManagerConfigs mConfigs;
    private BattlefieldOverseer mOverseer;

    /// <summary>
    /// Time left before shield regeneration resumes; any life or shield drop sets it to
    /// ShieldRegenDelay, and Update counts it down.
    /// </summary>
    private float mShieldCountdown = 0f;
    private float mLifeCountdown = 0f;

    private bool mIsGameOver = false;

    /// <summary>
    /// Count of whole intervals last reported in the survival-time message; it is compared on each
    /// set of mInvictusElapsedTime.
    /// </summary>
    private int _previousUpdateDivision;
    private float _invictusElapsedTime;
    #endregion

    #region Properties
    /// <summary>
    /// Set before the damage is applied in HandleDamagerReachedEnd, so GameOver handlers raised by
    /// that damage can already read the escaping damager.
    /// </summary>
    public IDamager LastDamager { get; private set; }

    /// <summary>
    /// Sends UpdatedSurvivalTime only when the truncated interval count changes. With an interval
    /// of 1, going from 0.9 to 1.05 sends 1, and resetting from 5.3 to 0 sends 0; a reset while
    /// still under one interval sends nothing.
    /// </summary>
    private float mInvictusElapsedTime {
        get {
            return _invictusElapsedTime;
        }
        set {
            _invictusElapsedTime = value;

            if (_previousUpdateDivision != (int)(_invictusElapsedTime / INVICTUS_UPDATE_INTERVAL))
            {
                _previousUpdateDivision = (int)(_invictusElapsedTime / INVICTUS_UPDATE_INTERVAL);
                MissionManager.Instance.HandleMessage(Enums.eMissionMessages.UpdatedSurvivalTime, (int)_invictusElapsedTime);
            }
        }
    }
    public bool Paused { get; set; }

    private float mCurrentLife;
    public float CurrentLife {
        get { return mCurrentLife; }
        private set {
            // Once life is at zero (within 0.001), only increases pass this guard, so more damage
            // after death changes nothing and fires no second GameOver.
            if (Util.Compare(mCurrentLife, 0, 0.001f) > 0 || Util.Compare(mCurrentLife, value, 0.001f) < 0) {
                float previousLife = mCurrentLife;
                // Clamped at zero, but the checks below use the raw value, so a drop to -5 still
                // counts as a drop and as death.
                mCurrentLife = Mathf.Max(0f, value);
                if (value < previousLife) {
                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PlayerHit.ToString(), false, false, 0.9f, 1.1f);

                    // Any drop, of life or shield, restarts both regeneration delays.
                    mLifeCountdown = mConfigs.LifeRegenDelay;
                    mShieldCountdown = mConfigs.ShieldRegenDelay;

                    if (Util.Compare(value, 0, 0.001f) <= 0) {
                        mIsGameOver = true;
                        GameOver.Invoke(this, new GameOverEventArgs());
                    }

                    // Resetting the survival timer may send a survival-time message of 0.
                    mInvictusElapsedTime = 0f;
                } else {
                    if (value > previousLife) {
                        // Increases are capped at TotalLife; with TotalLife 100, life 95 plus 10
                        // gives 100.
                        mCurrentLife = Mathf.Min(value, mConfigs.TotalLife);
                    }
                }
            }
        }
    }

    private float mCurrentShield;
    public float CurrentShield {
        get { return mCurrentShield; }
        private set {
            // Unlike CurrentLife, there is no zero guard or game-over check, so the shield can
            // empty and refill freely.
            float previousShield = mCurrentShield;
            mCurrentShield = Mathf.Max(0f, value);
            if (value < previousShield) {
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PlayerHit.ToString(), false, false, 0.9f, 1.1f);

                mLifeCountdown = mConfigs.LifeRegenDelay;
                mShieldCountdown = mConfigs.ShieldRegenDelay;

                mInvictusElapsedTime = 0f;
            } else {
                if (value > previousShield)
                {
                    mCurrentShield = Mathf.Min(value, mConfigs.TotalShield);
                }
            }
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Life and shield start full through direct field writes, so no sound, event or countdown is
    /// triggered.
    /// </summary>
    public LifeManager(LifeManagerConfigs configs, BattlefieldOverseer overseer)
    {
        Paused = false;
        mIsGameOver = false;
        mConfigs = configs;
        mOverseer = overseer;
        mCurrentLife = mConfigs.TotalLife;
        mCurrentShield = mConfigs.TotalShield;

        mOverseer.SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
        mOverseer.SpawnableReachedEnd += HandleSpawnableReachedEnd;

        ProjectilePool.Instance.ProjectileReachedEnd += HandleProjectileReachedEnd;
    }

    /// <summary>
    /// Detaches the constructor's handlers; until then the overseer and the pool singleton hold
    /// this instance and keep routing damage to it.
    /// </summary>
    public void OnGameReset()
    {
        mOverseer.SpawnableDestroyed_Before -= HandleSpawnableDestroyed_Before;
        mOverseer.SpawnableReachedEnd -= HandleSpawnableReachedEnd;

        ProjectilePool.Instance.ProjectileReachedEnd -= HandleProjectileReachedEnd;

        mInvictusElapsedTime = 0f;
    }
    /// <summary>
    /// mIsGameOver must be cleared first, because RestoreLife does nothing during game over; the
    /// setter then accepts the rise from zero and caps it at TotalLife. Zeroing the shield
    /// countdown lets the shield refill from the next Update, while the life countdown keeps its
    /// value.
    /// </summary>
    public void OnGameContinue() {
        mIsGameOver = false;
        RestoreLife(mConfigs.TotalLife);
        mShieldCountdown = 0f;
    }

    private void RestoreLife(float lifeRestored) {
        if (!mIsGameOver) {
            CurrentLife += lifeRestored;

            // This path allocates new arguments instead of taking them from the pool.
            LifeRestorationEventArgs eventArgs = new LifeRestorationEventArgs();
            eventArgs.Init(Enums.LifeAndRestorationSource.NaturalRestoration, CurrentLife, IsLifeLow());
            LifeRestored.Invoke(this, eventArgs);
        }
    }
    private void InflictDamage(float damage, Enums.LifeAndShieldDamageSource damageSource)
    {
        if (!Paused && !mIsGameOver)
        {
            // Escaped enemies skip the shield; other sources reach life only once the shield is
            // empty.
            if (Util.Aproximate(CurrentShield, 0f, 0.001f) || damageSource == Enums.LifeAndShieldDamageSource.EnemyEscaped)
            {
                CurrentLife -= damage;

                // The pooled arguments are disposed at the end of the using block, so handlers
                // should copy values rather than keep the object.
                using (GenericReusable<LifeDamageEventArgs> eventArgs = GenericReusablePool<LifeDamageEventArgs>.Instance.Acquire()) {
                    ((LifeDamageEventArgs)eventArgs).Init(damageSource, CurrentLife, IsLifeLow());
                    LifeDropped.Invoke(this, (LifeDamageEventArgs)eventArgs);
                }
            }
            else
            {
                // Overflow example: shield 3 and damage 5 give exceedingDamage 2. The shield is
                // clamped to 0, and the recursive call finds it empty and takes 2 from life, so
                // LifeDropped fires before ShieldDropped.
                float previousShield = CurrentShield;
                float exceedingDamage = damage - CurrentShield;
                CurrentShield -= damage;

                // Only positive overflow is passed on to life.
                if (Util.Compare(exceedingDamage, 0, 0.001f) == 1)
                {
                    InflictDamage(exceedingDamage, damageSource);
                }

                using (GenericReusable<ShieldDamageEventArgs> eventArgs = GenericReusablePool<ShieldDamageEventArgs>.Instance.Acquire()) {
                    ((ShieldDamageEventArgs)eventArgs).Init(damageSource, previousShield, CurrentShield, mConfigs.TotalShield);
                    ShieldDropped.Invoke(this, (ShieldDamageEventArgs)eventArgs);
                }
            }
        }
    }

    private void HandleProjectileReachedEnd(object sender, Projectile.BattlefieldEndReachedEventArgs e) {
        HandleDamagerReachedEnd(e.Projectile);
    }
    private void HandleSpawnableReachedEnd(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        // Only enemy vehicles and bosses that implement IDamager cost life; other spawnables
        // reaching the end are ignored.
        if (e.Spawnable is IDamager)
        {
            if (e.Spawnable is EnemyVehicle || e.Spawnable is AbstractBoss)
            {
                HandleDamagerReachedEnd((IDamager)e.Spawnable);
            }
        }
    }
    private void HandleDamagerReachedEnd(IDamager damager)
    {
        LastDamager = damager;
        // Every escape, projectiles included, uses EnemyEscaped and so bypasses the shield.
        InflictDamage(damager.Damage, Enums.LifeAndShieldDamageSource.EnemyEscaped);
    }
    private void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        if (e.Spawnable is AlliedVehicle)
        {
            // The damage is negated, so a positive Damage value makes InflictDamage add to the
            // shield, or to life when the shield is empty, within the setters' caps. The change is
            // still reported through ShieldDropped or LifeDropped.
            InflictDamage(-((AlliedVehicle)e.Spawnable).Damage, Enums.LifeAndShieldDamageSource.AllyDestroyed);
        }
    }

    /// <summary>
    /// Regeneration starts only once a countdown is already zero at the start of a frame. With a
    /// delay of 2 and deltaTime 0.5, four frames count it down and the fifth adds regen. Shield and
    /// life run independently, and each fires its restored event only while below its maximum.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (!Paused && !mIsGameOver)
        {
            // Grows every unpaused frame; any drop resets it through the setters.
            mInvictusElapsedTime += deltaTime;

            if (Util.Aproximate(mShieldCountdown, 0f, 0.001f))
            {
                if (Util.Compare(CurrentShield, mConfigs.TotalShield, 0.001f) < 0)
                {
                    float previousShield = CurrentShield;
                    CurrentShield += mConfigs.ShieldRegen * deltaTime;

                    using (GenericReusable<ShieldRestorationEventArgs> eventArgs = GenericReusablePool<ShieldRestorationEventArgs>.Instance.Acquire()) {
                        ((ShieldRestorationEventArgs)eventArgs).Init(Enums.LifeAndRestorationSource.NaturalRestoration, previousShield, CurrentShield, mConfigs.TotalShield);
                        ShieldRestored.Invoke(this, (ShieldRestorationEventArgs)eventArgs);
                    }
                }
            }
            else
            {
                // Clamped so the countdown lands on zero instead of going negative.
                mShieldCountdown = Mathf.Max(0, mShieldCountdown - deltaTime);
            }

            if (Util.Aproximate(mLifeCountdown, 0f, 0.001f))
            {
                if (Util.Compare(CurrentLife, mConfigs.TotalLife, 0.001f) < 0)
                {
                    // Regen is rate times deltaTime, capped at TotalLife by the setter; for
                    // example, LifeRegen 4 and deltaTime 0.5 add 2.
                    CurrentLife += mConfigs.LifeRegen * deltaTime;

                    using (GenericReusable<LifeRestorationEventArgs> eventArgs = GenericReusablePool<LifeRestorationEventArgs>.Instance.Acquire()) {
                        ((LifeRestorationEventArgs)eventArgs).Init(Enums.LifeAndRestorationSource.NaturalRestoration, CurrentLife, IsLifeLow());
                        LifeRestored.Invoke(this, (LifeRestorationEventArgs)eventArgs);
                    }
                }
            }
            else
            {
                mLifeCountdown = Mathf.Max(0, mLifeCountdown - deltaTime);
            }
        }
    }

    /// <summary>
    /// True at or below half of TotalLife: with TotalLife 100, a life of 50 is low and 50.5 is not.
    /// </summary>
    private bool IsLifeLow() {
        if (Util.Compare(CurrentLife, mConfigs.TotalLife / 2f, 0.001f) <= 0) {
            return true;
        } else {
            return false;
        }
    }
    #endregion
}
