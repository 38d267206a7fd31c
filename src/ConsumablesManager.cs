/*
 * Runs the player's equipped consumable bombs: it builds one Consumable per equipped type, tracks
 * a cooldown timer for each, and launches pooled bomb objects. Consume starts the cooldown,
 * records usage counters, pops a bomb from the matching pool and hands it a callback. When the
 * bomb detonates, that callback applies the consumable's effect and raises SpecialWeaponDetonated.
 * Update is fed elapsed time each frame; unless Paused, it counts the timers down, raises a timer
 * event each tick, and raises a value-change event when a timer runs out. OnGameReset detaches the
 * EventsCentral handler that the constructor attached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ConsumablesManager {
    /// <summary>
    /// One instance per equipped type, keyed by that type; every value is built through a
    /// constructor taking a BattlefieldOverseer.
    /// </summary>
    private Dictionary<Type, Consumable> mConsumablesList = new Dictionary<Type, Consumable>();
    private GameObject mBombFromPosition, mBombToPosition, mBombExplosionPosition;
    /// <summary>
    /// Full cooldown length per type; only MagneticBomb and NuclearBomb get entries, so any other
    /// equipped type has no length to start a cooldown with.
    /// </summary>
    private Dictionary<Type, float> mCooldownsList = new Dictionary<Type, float>();
    /// <summary>
    /// Holds remaining cooldown seconds per equipped type rather than a flag; a value above the
    /// 0.001 tolerance means the type is cooling down, and zero means it is ready.
    /// </summary>
    private Dictionary<Type, float> _isOnCooldown = new Dictionary<Type, float>();
    private GameObject mSceneLight;

    public ConsumablesManager(ConsumablesConfigs consumablesConfigs, BattlefieldOverseer bfOverseer, GameObject bombFromPos,
                              GameObject bombToPos, GameObject bombExplosionPos, GameObject sceneLight,
                              List<Type> currentlyEquippedConsumables) {
        // Each equipped type must expose a public constructor taking exactly one
        // BattlefieldOverseer, or GetConstructor yields null and the Invoke throws; a type listed
        // twice simply overwrites its earlier instance.
        currentlyEquippedConsumables.ForEach(consumable => mConsumablesList[consumable] = (Consumable)consumable.GetConstructor(new[] { typeof(BattlefieldOverseer) }).Invoke(new object[]{bfOverseer}));

        mCooldownsList[typeof(MagneticBomb)] = consumablesConfigs.MagneticBombCooldown;
        mCooldownsList[typeof(NuclearBomb)] = consumablesConfigs.NuclearBombCooldown;

        // Seeds every equipped type at zero so all start ready; these keys are the only ones
        // Update iterates.
        InitializeCooldownsList(currentlyEquippedConsumables);

        mBombFromPosition = bombFromPos;
        mBombToPosition = bombToPos;
        mBombExplosionPosition = bombExplosionPos;
        mSceneLight = sceneLight;
        Paused = false;
        // Must be paired with OnGameReset, otherwise EventsCentral keeps receiving detonations
        // from managers of earlier games.
        SpecialWeaponDetonated += EventsCentral.HandleSpecialWeaponDetonated;
    }

    public event EventHandler<ConsumableCooldownValueChangeEventArgs> ConsumableCooldownValueChange;
    public event EventHandler<ConsumableCooldownTimerChangeEventArgs> ConsumableCooldownTimerChange;
    public event EventHandler<SpecialWeaponConsumedEventArgs> SpecialWeaponConsumed;
    public event EventHandler<SpecialWeaponDetonatedEventArgs> SpecialWeaponDetonated;

    public bool Paused { get; set; }

    private bool GetCooldown(Type consumableType) {
        // Compares with tolerance, so for example 0.0005 seconds left already counts as ready.
        return Util.Compare(_isOnCooldown[consumableType], 0f, 0.001f) > 0;
    }

    private void SetCooldown(Type consumableType, bool value) {
        // True restarts the timer at the full length from mCooldownsList, and false zeroes it;
        // either way listeners hear the new state.
        _isOnCooldown[consumableType] = value ? mCooldownsList[consumableType] : 0;
        ConsumableCooldownValueChange(this, new ConsumableCooldownValueChangeEventArgs(value, consumableType));
    }

    private float GetRemainingTime(Type consumableType) {
        return _isOnCooldown[consumableType];
    }

    private void SetRemainingTime(Type consumableType, float value) {
        _isOnCooldown[consumableType] = value;
    }

    private void DecRemainingTime(Type consumableType, float value) {
        _isOnCooldown[consumableType] -= value;
    }

    // Called from the constructor
    private void InitializeCooldownsList(List<Type> consumableTypes) {
        consumableTypes.ForEach(type => _isOnCooldown[type] = 0f);
    }

    private Dictionary<Type, float> GetCooldownList() {
        return _isOnCooldown;
    }

    /// <summary>
    /// Yields equipped types lazily, in the dictionary's own order.
    /// </summary>
    public IEnumerable<Type> GetConsumablesList() {
        foreach (var type in mConsumablesList.Keys) {
            yield return type;
        }
    }

    public void OnGameReset() {
        SpecialWeaponDetonated -= EventsCentral.HandleSpecialWeaponDetonated;
    }

    /// <summary>
    /// The cooldown starts at the button press, before the bomb lands; the effect itself is
    /// deferred to the detonation callback below.
    /// </summary>
    public void Consume(Type consumableType) {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ConsumableButtonPress.ToString(), loop: false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);
        SetCooldown(consumableType, true);
        SetRemainingTime(consumableType, mCooldownsList[consumableType]);

        Enums.eSoundEffects bombSoundEffect = Enums.eSoundEffects.NuclearBomb;
        GameObject bomb;
        if (consumableType.Equals(typeof(NuclearBomb))) {
            bomb = NuclearBombPool.Instance.Pop();

            MissionManager.Instance.HandleMessage(Enums.eMissionMessages.UsedANuclearBomb, 1);
            AchievementManager.Instance.OnMessageGenerated("ACH_MSG_USE_CONSUMABLE", 1);
            FlurryMultiplatformWrapper.LogEvent("UsedNuclearBomb", isTimed: false);
            PersistenceManager.Instance.IncInt("LifetimeUsedNuclearBombs", 1);

            bombSoundEffect = Enums.eSoundEffects.NuclearBomb;
        } else if (consumableType.Equals(typeof(MagneticBomb))) {
            bomb = MagneticBombPool.Instance.Pop();

            MissionManager.Instance.HandleMessage(Enums.eMissionMessages.UsedAMagneticBomb, 1);
            AchievementManager.Instance.OnMessageGenerated("ACH_MSG_USE_CONSUMABLE", 1);
            FlurryMultiplatformWrapper.LogEvent("UsedMagneticBomb", isTimed: false);
            PersistenceManager.Instance.IncInt("LifetimeUsedMagBombs", 1);

            bombSoundEffect = Enums.eSoundEffects.MagneticBomb;
        } else {
            bomb = null;
            bombSoundEffect = Enums.eSoundEffects.NuclearBomb;
        }

        // The stored quantity key is built from the type's full name, so it changes if the class
        // is moved to another namespace.
        PersistenceManager.Instance.DecInt("ConsumableQtt_" + consumableType.ToString(), 1);
        var behavior = bomb.GetComponent<BombBehavior>();
        // BombBehavior decides when to invoke the callback; enemies are only hit then, and the hit
        // list it returns travels in the detonated event together with the target position.
        behavior.Activate(mBombFromPosition, mBombToPosition, mBombExplosionPosition,
                          () => {
                              var hitEnemies = mConsumablesList[consumableType].Consume();
                              SoundEffectsPlayer.Instance.Play(bombSoundEffect.ToString(), loop: false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);
                              // Checked for subscribers because OnGameReset may have removed the
                              // only handler.
                              if (SpecialWeaponDetonated != null) {
                                  SpecialWeaponDetonated(this, new SpecialWeaponDetonatedEventArgs(consumableType, hitEnemies, mBombToPosition));
                              }
                          }, mSceneLight);
    }

    public void Update(float ellapsedDelta) {
        if (Paused) {
            return;
        }

        // Count and key set stay fixed during the loop, because only values are rewritten inside
        // it.
        for (int i = 0; i < GetCooldownList().Count; i++) {
            var cooldown = GetCooldownList().ElementAt(i);

            if (GetCooldown(cooldown.Key)) {
                // For example, with 30 seconds left and a delta of 0.016, 29.984 remains; once a
                // tick drops it to or below about 0.001, the check below zeroes the timer and
                // announces readiness.
                DecRemainingTime(cooldown.Key, ellapsedDelta);

                // The args object comes from a reusable pool and is disposed when the block ends,
                // so handlers should copy its values during the call.
                using (var eventArgsContainer = GenericReusablePool<ConsumableCooldownTimerChangeEventArgs>.Instance.Acquire()) {
                    ((ConsumableCooldownTimerChangeEventArgs)eventArgsContainer).Init(GetRemainingTime(cooldown.Key), mCooldownsList[cooldown.Key], cooldown.Key);
                    ConsumableCooldownTimerChange(this, (ConsumableCooldownTimerChangeEventArgs)eventArgsContainer);
                }

                if (!GetCooldown(cooldown.Key)) {
                    SetCooldown(cooldown.Key, false);
                }
            }
        }
    }

    /// <summary>
    /// Button handler: the bomb is launched first, and only then is the consumption announced.
    /// </summary>
    public void OnSpecialWeaponBtnPressed(object sender, SpecialWeaponBtn.SpecialWeaponBtnPressedEventArgs e) {
        Consume(e.ConsumableType);
        SpecialWeaponConsumed(this, new SpecialWeaponConsumedEventArgs(e.ConsumableType));
    }

    /// <summary>
    /// Sent whenever a type enters or leaves cooldown.
    /// </summary>
    public class ConsumableCooldownValueChangeEventArgs : EventArgs {
        public bool IsOnCooldown;
        public Type ConsumableType;

        public ConsumableCooldownValueChangeEventArgs(bool isOnCooldown, Type consumableType) {
            IsOnCooldown = isOnCooldown;
            ConsumableType = consumableType;
        }
    }

    /// <summary>
    /// Has a parameterless constructor plus Init so that pooled instances can be refilled on every
    /// tick.
    /// </summary>
    public class ConsumableCooldownTimerChangeEventArgs : EventArgs {
        public float RemainingTime, MaximumTime;
        public Type ConsumableType;

        public ConsumableCooldownTimerChangeEventArgs() {}

        public void Init(float remainingTime, float maxTime, Type consumableType) {
            RemainingTime = remainingTime;
            ConsumableType = consumableType;
            MaximumTime = maxTime;
        }
    }

    /// <summary>
    /// Carries only the type of weapon whose button was used.
    /// </summary>
    public class SpecialWeaponConsumedEventArgs : EventArgs {
        public Type weaponType;

        public SpecialWeaponConsumedEventArgs(Type wpnType) {
            weaponType = wpnType;
        }
    }

    /// <summary>
    /// Read-only after construction; HitEnemies is whatever the Consumable's Consume returned.
    /// </summary>
    public class SpecialWeaponDetonatedEventArgs : EventArgs {
        public SpecialWeaponDetonatedEventArgs(Type wpnType, List<Spawnable> hitEnemies, GameObject detonationLocation) {
            WeaponType = wpnType;
            HitEnemies = hitEnemies;
            DetonationLocation = detonationLocation;
        }

        public Type WeaponType { get; private set; }
        public List<Spawnable> HitEnemies { get; private set; }
        public GameObject DetonationLocation { get; private set; }
    }
}
