/*
 * Destructible gold box whose life equals the number of currency drops configured for it. Each
 * whole point of damage that lands raises the hit counter and fires GoldBoxHit with the config,
 * the hit number and the box position, so listeners can pay out one drop per hit. Awake maps each
 * power-up box type to its icon, and SetPowerUpType shows the icon matching an effect's runtime
 * type while looping the power-up animation. Each activation hides the life indicator and restarts
 * the hit count.
 */
using System;
using System.Collections.Generic;
using TalroDor.Components;
using TalroDor.Extensions;
using UnityEngine;

public class GoldBox : AbstractGoldBox
{
  
    #region Events

    public event EventHandler<GoldBoxHitEventArgs> GoldBoxHit;

    #endregion

    #region Fields

    public GoldBoxConfigs GoldBoxConfigs;

    public GameObject LifeIndicatorRoot;
    public GameObject ColossusIcon;
    public GameObject MultipleIcon;
    public GameObject QuicksilverIcon;

    public GameObject PowerUpAnimObj;

    #endregion

    #region Cached Objects

    private int mHitCount;

    /// <summary>
    /// Keyed by power-up box class; SetPowerUpType compares these keys with the effect's runtime
    /// type.
    /// </summary>
    private readonly Dictionary<Type, GameObject> mIconsDic = new Dictionary<Type, GameObject>();

    private Animation mPowerUpIconAnim;

    #endregion

    #region Spawnable

    protected override void Awake()
    {
        base.Awake();
        mIconsDic[typeof(ColossusAimBox)] = ColossusIcon;
        mIconsDic[typeof(QuicksilverBombsBox)] = QuicksilverIcon;
        mIconsDic[typeof(MultipleBombsBox)] = MultipleIcon;

        mPowerUpIconAnim = PowerUpAnimObj.GetComponent<Animation>();
        // Loop mode is set once here so every later Play in SetPowerUpType keeps cycling.
        mPowerUpIconAnim.wrapMode = WrapMode.Loop;
    }

    protected override void OnSpawnableDestroyed_After()
    {
    }

    protected override void RestoreDefaultLife()
    {
        // Example: a config with five currency drops gives the box five life, so five hits of
        // damage 1 destroy it.
        Life = GoldBoxConfigs.CurrencyDrop.Length;
    }

    public override bool Hit(float damage)
    {
        // The base returns false for a box that is already dead, so no events fire then.
        bool hit = base.Hit(damage);
        if(hit) {
            // Damage is rounded to whole hits; a box with 5 drops and a hit count of 4 hit for
            // damage 3 raises only one more event, because the loop stops at the drop count.
            int damageInt = Mathf.RoundToInt(damage);
            while (damageInt-- > 0 && mHitCount < GoldBoxConfigs.CurrencyDrop.Length)
            {
                mHitCount++;
                if (GoldBoxHit != null)
                {
                    // The hit number runs from 1 for the first drop up to the drop count.
                    GoldBoxHit(this, new GoldBoxHitEventArgs(GoldBoxConfigs, mHitCount, transform.position));
                }
            }
        }

        return hit;
    }

    public override void OnActivate()
    {
        // Restarting at zero lets a reactivated box pay out its full drop count again.
        LifeIndicatorRoot.SetActiveRecursively(false);
        mHitCount = 0;
    }

    public override void CustomUpdate(float deltaTime)
    {
        base.CustomUpdate(deltaTime);
    }

    #endregion

    public void SetPowerUpType(IEffectable eff)
    {
        // Every mapped icon is switched, so exactly one shows when the effect's type is a key and
        // none shows otherwise.
        mIconsDic.ForEach(kvp =>
        {
            if(kvp.Key.Equals(eff.GetType()))
            {
                kvp.Value.active = true;
            } else
            {
                kvp.Value.active = false;
            }
        });

        mPowerUpIconAnim.Play();
    }

    #region Event Arguments

    /// <summary>
    /// Payload of GoldBoxHit: the box's config, the running hit number and the box position when
    /// the hit landed.
    /// </summary>
    public class GoldBoxHitEventArgs : EventArgs
    {
        public GoldBoxConfigs GoldBoxConfigs;

        public int HitNumber;

        public Vector3 BoxPosition;

        public GoldBoxHitEventArgs(GoldBoxConfigs goldBoxConfigs, int hitNumber, Vector3 boxPosition)
        {
            this.GoldBoxConfigs = goldBoxConfigs;
            this.HitNumber = hitNumber;
            this.BoxPosition = boxPosition;
        }
    }

    #endregion
}
