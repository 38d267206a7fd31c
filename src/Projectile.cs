/*
 * MonoBehaviour that moves a projectile along its local forward axis every frame at a serialized
 * speed and exposes its serialized damage through IDamager. It raises BattlefieldEndReached when
 * it enters a trigger whose GameObject is named BattlefieldEnd, and ProjectileDestroyed when Unity
 * destroys it.
 */
using System;
using TalroDor.Components;
using TalroDor.Extensions;
using TalroDor.Utils;
using UnityEngine;

public class Projectile : MonoBehaviour, IDamager {

    #region Miembros
    private string _name = string.Empty;
    #endregion

    #region Eventos

    public event EventHandler<BattlefieldEndReachedEventArgs> BattlefieldEndReached;

    public event EventHandler<EventArgs> ProjectileDestroyed;

    #endregion

    #region Properties

    public string PrefabName
    {
        get { return _name; }
        set { _name = value; }
    }

    /// <summary>
    /// Read-only from outside; both values come from the hidden serialized fields mDamage and
    /// mSpeed.
    /// </summary>
    [ShowInInspector]
    public float Damage
    {
        get { return mDamage; }
        private set { mDamage = value; }
    }

    [ShowInInspector]
    public float Speed
    {
        get { return mSpeed; }
        private set { mSpeed = value; }
    }

    #endregion

    #region Unity

    private void Update()
    {
        // Scaling by Time.deltaTime makes Speed a per-second rate: with the default 30, a 0.02 s
        // frame moves the projectile 0.6 units.
        transform.Translate(Vector3.forward * (Speed * Time.deltaTime));
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only a collider whose GameObject is named BattlefieldEnd counts; every other trigger is
        // ignored.
        if (other.name == "BattlefieldEnd")
        {
            // The handler is invoked without a null check, so a subscriber must be attached before
            // the projectile can reach the end trigger.
            BattlefieldEndReached(this, new BattlefieldEndReachedEventArgs(this));
        }
    }

    private void OnDestroy()
    {
        // Also invoked without a null check, so ProjectileDestroyed needs a subscriber before the
        // object is destroyed.
        ProjectileDestroyed(this, EventArgs.Empty);
    }

    #endregion


    #region Event Arguments

    /// <summary>
    /// Carries the projectile that reached the battlefield end.
    /// </summary>
    public class BattlefieldEndReachedEventArgs : EventArgs
    {
        public BattlefieldEndReachedEventArgs(Projectile projectile)
        {
            Projectile = projectile;
        }

        public Projectile Projectile { get; private set; }
    }

    #endregion

    #region Cached Values

    /// <summary>
    /// Hidden serialized backing fields, defaulting to damage 1 and speed 30.
    /// </summary>
    [HideInInspector, SerializeField]
    private float mDamage = 1f;

    [HideInInspector, SerializeField]
    private float mSpeed = 30f;

    #endregion
}
