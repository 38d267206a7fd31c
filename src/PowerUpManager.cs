/*
 * Holds the current power-up and changes attribute values by running them through its modifier
 * functions. ApplyEffect replaces any existing effect, records which power-up it is and raises
 * PowerUpCollected. Update counts the remaining time down, reports it each frame and removes
 * effects whose time has run out. OnFireManager state changes pause and resume the effects. While
 * on fire, Calculate skips modifiers, GetActivePowerUp reports None and timers stop. The Paused
 * property separately stops Update altogether.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PowerUpManager
{
    #region Constructors
    public PowerUpManager(OnFireManager onFireManager)
    {
        mOnFireManager = onFireManager;
        onFireManager.OnFireStateChanged += HandleOnFireStateChanged;
        Paused = false;
    }
    #endregion

    public bool Paused { get; set; }

    private void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e)
    {
        // On fire pauses the effects and off fire resumes them. The effects themselves are never
        // removed here.
        if (e.Active) StoreEffects();
        else RestoreStoredEffects();
    }

    #region Methods

    #region Calculations
    /// <summary>
    /// Feeds the value through each modifier in order, each output becoming the next input, so
    /// modifiers must return floats. For BombQuantity, a result such as 2.5 is rounded up to 3,
    /// while a result within 0.001 of 3 is returned unrounded.
    /// </summary>
    public float Calculate(float value, Enums.Attribute attribute)
    {
        if (!mIsEffectPaused)
        {
            foreach (Func<System.ValueType, System.ValueType> func in mActiveModifiers[attribute])
            {
                value = (float)func(value);
            }
            if (attribute == Enums.Attribute.BombQuantity && Util.Compare(value, 3, 0.001f) != 0)
            {
                return Mathf.CeilToInt(value);
            }
        }
        // Reached when effects are paused, which the on-fire state causes, so on fire always gives
        // exactly one bomb.
        if (attribute == Enums.Attribute.BombQuantity && mOnFireManager.Active)
        {
            return 1;
        }
        return value;
    }

    public IEnumerable<Func<System.ValueType, System.ValueType>> GetSpecial()
    {
        // Only the first SpecialAction modifier is ever returned.
        return mActiveModifiers[Enums.Attribute.SpecialAction].Take(1);
    }
    #endregion

    #region Getters
    /// <summary>
    /// Returns the active PowerUp.
    /// If the effects are paused, returns PowerUp.None.
    /// </summary>
    public Enums.PowerUp GetActivePowerUp()
    {
        if (!mIsEffectPaused) 
            return mActivePowerUp;
        return Enums.PowerUp.None;
    }

    #endregion

    #region Application
    public void ApplyEffect(IEffectable effectable)
    {
        // Replaced effects count as naturally finished, so PowerUpFinished fires and the finish
        // sound plays before the new power-up is announced.
        RemoveAllEffects(true);

        var modifiers = new DictionaryList<Enums.Attribute, Func<System.ValueType, System.ValueType>>();

        foreach (var modifier in effectable.Effect)
        {
            modifiers.Add(modifier.Key, new OverloadedList<Func<System.ValueType, System.ValueType>>(modifier.Value));
            // The last recognised key in the effect decides the power-up kind. Other keys, such as
            // SpecialAction, leave mActivePowerUp unchanged.
            switch (modifier.Key)
            {
                case Enums.Attribute.BombQuantity:
                    mActivePowerUp = Enums.PowerUp.MultipleBombs;
                    break;
                case Enums.Attribute.FallTime:
                    mActivePowerUp = Enums.PowerUp.QuicksilverBomb;
                    break;
                case Enums.Attribute.Radius:
                    mActivePowerUp = Enums.PowerUp.ColossusAim;
                    break;
                default:
                    break;
            }

        }

        Effect effect = new Effect { Modifiers = modifiers, Remaining = effectable.Duration };
        mActiveEffects.Add(effect);
        mActiveModifiers.Add(modifiers);
        mActiveEffectable = effectable;

        // Raised after the new state is stored, so handlers see the new power-up as active.
        PowerUpCollected(this, new PowerUpCollectedEventArgs(effectable));
    }
    #endregion

    #region Removing effects
    /// <summary>
    /// Pairs one set of modifiers with its remaining seconds, which Update counts down.
    /// </summary>
    public class Effect
    {
        public DictionaryList<Enums.Attribute, Func<System.ValueType, System.ValueType>> Modifiers;
        public float Remaining;
    }

    private void RemoveEffect(Effect effect, bool naturallyFinished)
    {
        // Clears the active kind and effectable whichever effect is removed.
        mActiveModifiers.Remove(effect.Modifiers);
        mActiveEffects.Remove(effect);
        mActivePowerUp = Enums.PowerUp.None;
        mActiveEffectable = null;

        if (this.PowerUpFinished != null)
        {
            this.PowerUpFinished(this, new PowerUpFinishedEventArgs(naturallyFinished));
        }

        if (naturallyFinished)
        {
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PowerUpFinished.ToString(), false, false, 0.9f, 1.1f);
        }
    }

    /// <summary>
    /// I freeze all the effects and dont let any effect expire the time.
    /// Only shows the effect in course.
    /// </summary>
    private void StoreEffects()
    {
        // Effects and their timers are kept. PowerUpFinished with false only tells listeners to
        // stop showing the power-up.
        mIsEffectPaused = true;
        if (this.PowerUpFinished != null)
        {
            this.PowerUpFinished(this, new PowerUpFinishedEventArgs(false));
        }
    }

    /// <summary>
    /// I restore all the effects.
    /// I let allow any effect expire the time.
    /// </summary>
    private void RestoreStoredEffects()
    {
        mIsEffectPaused = false;
        // PowerUpRestored is raised only if an effect survived the pause.
        if (this.PowerUpRestored != null && mActiveEffectable != null)
        {
            this.PowerUpRestored(this, new PowerUpCollectedEventArgs(mActiveEffectable));
        }
    }

    private void RemoveAllEffects(bool naturallyFinished)
    {
        // Iterates over a copy because RemoveEffect removes items from mActiveEffects.
        new List<Effect>(mActiveEffects).ForEach(delegate(Effect effect)
        {
            RemoveEffect(effect, naturallyFinished);
        });
    }
    #endregion

    #region Updating
    public void Update(float deltaTime)
    {
        if (!Paused)
        {

            using (var rl = GenericReusablePool<List<Effect>>.Instance.Acquire())
            {
                List<Effect> expired = rl.Value;
                // The list comes from a reusable pool, so old contents are cleared first.
                expired.Clear();

                foreach (Effect effect in mActiveEffects)
                {
                    if (!mIsEffectPaused)
                    {
                        // Decrements, then tests. With 0.01 left and deltaTime 0.02, the effect
                        // expires, and -0.01 is still reported below.
                        if ((effect.Remaining -= deltaTime) < 0)
                        {
                            expired.Add(effect);
                        }

                        using (var pum = GenericReusablePool<PowerUpRemainingTimeUpdatedEventArgs>.Instance.Acquire())
                        {
                            ((PowerUpRemainingTimeUpdatedEventArgs)pum).Init(effect.Remaining);
                            this.PowerUpRemainingTimeUpdated(this, (PowerUpRemainingTimeUpdatedEventArgs)pum);
                        }
                    }
                }

                // Removal is deferred until after the loop so mActiveEffects is not changed during
                // the foreach.
                expired.ForEach(delegate(Effect effect)
                {
                    RemoveEffect(effect, true);
                });
            }
        }
    }
    #endregion
    #endregion

    #region Attributes
    private Enums.PowerUp mActivePowerUp;
    private IEffectable mActiveEffectable;

    /// <summary>
    /// The modifier sets that Calculate and GetSpecial read, looked up by attribute.
    /// </summary>
    private DictionaryList<Enums.Attribute, Func<System.ValueType, System.ValueType>> mActiveModifiers = new DictionaryList<Enums.Attribute, Func<System.ValueType, System.ValueType>>();
    private OverloadedList<Effect> mActiveEffects = new OverloadedList<Effect>();

    private Enums.PowerUp mStoredPowerUp;
    private IEffectable mStoredEffectable;

    private DictionaryList<Enums.Attribute, Func<System.ValueType, System.ValueType>> mStoredModifiers = new DictionaryList<Enums.Attribute, Func<System.ValueType, System.ValueType>>();
    private OverloadedList<Effect> mStoredEffects = new OverloadedList<Effect>();

    private OnFireManager mOnFireManager;
    #endregion

    #region Events
    public event EventHandler<PowerUpCollectedEventArgs> PowerUpCollected;
    public event EventHandler<PowerUpCollectedEventArgs> PowerUpRestored;
    public event EventHandler<PowerUpRemainingTimeUpdatedEventArgs> PowerUpRemainingTimeUpdated;
    public event EventHandler<PowerUpFinishedEventArgs> PowerUpFinished;

    public class PowerUpCollectedEventArgs : EventArgs
    {
        public PowerUpCollectedEventArgs(IEffectable eff)
        {
            this.Effectable = eff;
        }

        public IEffectable Effectable { get; private set; }
    }

    public class PowerUpRemainingTimeUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Seconds left on the effect, which can be slightly negative on the frame it expires.
        /// </summary>
        public float RemainingTime;

        public PowerUpRemainingTimeUpdatedEventArgs()
        {

        }

        public void Init(float rTime)
        {
            this.RemainingTime = rTime;
        }
    }

    public class PowerUpFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// True for timer expiry or replacement by ApplyEffect, and false when the on-fire state
        /// pauses the effect.
        /// </summary>
        public bool NaturallyFinished;
        public PowerUpFinishedEventArgs(bool naturallyFinished)
        {
            this.NaturallyFinished = naturallyFinished;
        }
    }
    #endregion
    #region Variables
    /// <summary>
    /// Set while the on-fire state is active. It stops modifiers, timers and the reported power-up.
    /// </summary>
    private bool mIsEffectPaused;
    #endregion
}
