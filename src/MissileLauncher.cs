/*
 * Enemy vehicle that is invulnerable until it opens at a landmark and then fires a fixed number of
 * missiles. Reaching "MissileLauncherLift" shows a HUD indicator, plays the opening animation,
 * makes it vulnerable, raises MissileLauncherOpened and starts a preparation phase. CustomUpdate
 * then waits OpenDelay seconds and fires every FireDelay seconds until FireCount shots, filling
 * the shooting bar between shots. Destruction, reaching the battlefield end or a battlefield clear
 * all reset this state.
 */
using UnityEngine;
using System;

public class MissileLauncher : EnemyVehicle
{
    #region Constants
    private const string ANIMNAME_OPEN = "Sobe";
    private const string ANIMNAME_TIRO = "Atira";
    #endregion

    #region Inspector
    public GameObject ShotPosition;
    public GameObject ShootingIndicator;
    public GameObject ShootingBar;
    public GameObject IndicatorPosition;
    #endregion

    #region Attributes
    /// <summary>
    /// Serialized but hidden; edited through the properties below, which carry ShowInInspector.
    /// </summary>
    [SerializeField][HideInInspector]
    private float mOpenDelay = 4;
    [SerializeField][HideInInspector]
    private float mFireDelay = 4;
    [SerializeField][HideInInspector]
    private int mFireCount = 2;

    private Animation mLauncherAnimation;
    private bool mIsUpdatingIndicator;
    private float mElapsed;
    private bool mIsPreparingToLaunch;
    private bool mIsLaunchingMissiles;
    private tk2dBaseSprite mShootingBarSprite;
    private int mCurrentFireCount;
    private bool mIsVulnerable;
    #endregion

    #region Events
    public event EventHandler<EventArgs> MissileLauncherOpened;
    #endregion

    #region Properties
    public bool IsVulnerable
    {
        get
        {
            return mIsVulnerable;
        }
        private set
        {
            mIsVulnerable = value;
        }
    }

    [ShowInInspectorAttribute]
    public float OpenDelay
    {
        get
        {
            return mOpenDelay;
        }
        set
        {
            mOpenDelay = value;
        }
    }

    [ShowInInspectorAttribute]
    public float FireDelay
    {
        get
        {
            return mFireDelay;
        }
        set
        {
            mFireDelay = value;
        }
    }

    [ShowInInspectorAttribute]
    public int FireCount
    {
        get
        {
            return mFireCount;
        }
        set
        {
            mFireCount = value;
        }
    }
    #endregion

    #region Generic
    protected override void Awake()
    {
        base.Awake();
        mShootingBarSprite = ShootingBar.GetComponent<tk2dBaseSprite>();
        mLauncherAnimation = GetComponentInChildren<Animation>();
        // Stretches the opening animation to OpenDelay: with speed 1, a 2-second clip and
        // OpenDelay 4, speed becomes 0.5 and the clip lasts 4 seconds.
        mLauncherAnimation[ANIMNAME_OPEN].speed = mLauncherAnimation[ANIMNAME_OPEN].length / (mLauncherAnimation[ANIMNAME_OPEN].speed * OpenDelay);
        // All three end-of-role events share one reset handler.
        SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
        BattlefieldEndReached += HandleSpawnableDestroyed_Before;
        BattlefieldCleared_Before += HandleSpawnableDestroyed_Before;
        MissileLauncherOpened += EventsCentral.HandleMissileLauncherOpened;
    }

    void Start()
    {
        // The bar starts empty, with zero x scale.
        mShootingBarSprite.scale = new Vector3(0, 1, 1);
    }

    protected override void OnLandmarkReached(string name)
    {
        if (name == "MissileLauncherLift")
        {
            SetIndicatorActivation(true);
            mIsUpdatingIndicator = true;
            mLauncherAnimation.Play(ANIMNAME_OPEN);
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.MissileLauncherOpens.ToString(), false, false, 0.9f, 1.1f);
            IsVulnerable = true;
            mIsPreparingToLaunch = true;

            if (MissileLauncherOpened != null)
            {
                MissileLauncherOpened(this, EventArgs.Empty);
            }
        }
        else
        {
            base.OnLandmarkReached(name);
        }
    }

    private void Launch()
    {
        Projectile shot = ProjectilePool.Instance.Acquire("MissileLauncherProjectile");
        shot.transform.position = ShotPosition.transform.position;
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.MissileLauncherShot.ToString(), false, false, 0.9f, 1.1f);
        mLauncherAnimation.Play(ANIMNAME_TIRO);
    }

    public override bool Hit(float damage)
    {
        // Damage is ignored, returning false, until the launcher has opened.
        if (IsVulnerable)
        {
            return base.Hit(damage);
        }
        else
        {
            return false;
        }
    }

    private void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        // Returns every phase flag, timer, counter and the bar to their starting values.
        IsVulnerable = false;
        mIsUpdatingIndicator = false;
        mIsPreparingToLaunch = false;
        mIsLaunchingMissiles = false;
        SetIndicatorActivation(false);
        mElapsed = 0;
        mShootingBarSprite.scale = new Vector3(0, 1, 1);
        mCurrentFireCount = 0;
    }

    public override void CustomUpdate(float deltaTime)
    {
        base.CustomUpdate(deltaTime);
        if (mIsUpdatingIndicator)
        {
            // Each frame the indicator follows IndicatorPosition, mapped from the main camera to
            // the HUD camera; this needs the HUD camera set on spawn.
            Util.TransportObject(ShootingIndicator, IndicatorPosition.transform.position, Camera.main, mHUDCamera.camera, 15);
        }

        if (mIsPreparingToLaunch)
        {
            mElapsed += deltaTime;
            // Overshoot past OpenDelay is discarded, so the first shot comes a full FireDelay
            // after this frame.
            if (mElapsed > OpenDelay)
            {
                mElapsed = 0;
                mIsPreparingToLaunch = false;
                mIsLaunchingMissiles = true;
            }
        }
        else if (mIsLaunchingMissiles)
        {
            mElapsed += deltaTime;

            // The remainder carries over: FireDelay 4 and elapsed 4.1 fire and leave 0.1 toward
            // the next shot.
            if (mElapsed > mFireDelay)
            {
                Launch();
                mElapsed -= mFireDelay; //So that it keeps precise
                mCurrentFireCount++;
                // After FireCount shots the phase ends; IsVulnerable stays true.
                if (mCurrentFireCount >= mFireCount)
                {
                    mIsLaunchingMissiles = false;
                    mElapsed = 0;
                }
            }
            // The bar shows progress toward the next shot, from 0 to 1, and reads 0 after the last
            // shot.
            mShootingBarSprite.scale = new Vector3(mElapsed / mFireDelay, 1, 1);
        }
    }

    public override void OnActivate()
    {
        // Hides the indicator until the launcher opens.
        SetIndicatorActivation(false);
    }

    private void SetIndicatorActivation(bool active)
    {
        // When shown, child Animation and CurveAnimator components are restarted.
        ShootingIndicator.SetActiveRecursively(active);
        if (active)
        {
            ShootingIndicator.GetComponentsInChildren<Animation>().ForEach((anim) => anim.Play());
            ShootingIndicator.GetComponentsInChildren<CurveAnimator>().ForEach((anim) => anim.Play());
        }
    }
    protected override void OnSpawnableDestroyed_After()
    {
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAMissileLauncher);
    }
    #endregion
}
