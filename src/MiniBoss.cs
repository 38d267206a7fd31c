/*
 * Drives a boss enemy that drives in, stops at a "MiniBossStop" landmark and then loops a timed
 * cannon cycle. The cycle runs idle, opening, preparing to shoot, then either shoot and close or
 * close straight away. Each phase is a coroutine started through AsyncManager that schedules the
 * next one, and its handle is kept in currentlyActiveCoroutine. Light rises run alongside in
 * currentlyActiveAuxiliarCoroutine. Hits land only in the vulnerable window. Enough damage while
 * the shot is being prepared cancels that shot. A destroy, end-of-battlefield or cleared event
 * stops both coroutines and resets all cycle state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MiniBoss : AbstractBoss
{
    private const float MEDIUM_LIGHT_PERCENT = 0.7f;

    private const string ANIM_OPEN = "Open";
    private const string ANIM_SHOOT = "Shoot";
    private const string ANIM_RODAS = "Default Take";
    private const string ANIM_LIGHT_LOOP = "Loop";
    private const string ANIM_LIGHT_RISE = "Rise";

    /// <summary>
    /// One entry is picked at random by VoicePlayer on spawn (PlayRandomSpawnVoice), and the defeat
    /// list below is used in OnSpawnableDestroyed_After.
    /// </summary>
    private readonly string[] mRandomEnterMinibossVoiceOvers = new string[] 
    {
        Enums.eVoiceOvers.GR_TroubleAhead.ToString(),
        Enums.eVoiceOvers.GR_TroubleAhead2.ToString(),
        Enums.eVoiceOvers.LM_WatchOut.ToString(),
        Enums.eVoiceOvers.LM_WatchOut2.ToString()
    };
    private readonly string[] mRandomDefeatMinibossVoiceOvers = new string[] 
    {
        Enums.eVoiceOvers.LM_GoodJob.ToString(), 
        Enums.eVoiceOvers.LM_GoodJob2.ToString(),
        Enums.eVoiceOvers.LM_GoodJob3.ToString(),
        Enums.eVoiceOvers.GR_NotBad.ToString(),
        Enums.eVoiceOvers.GR_NotBad2.ToString()
    };

    public GameObject AnimationObjTopo;
    public GameObject AnimationObjRodas;
    public GameObject BigLight;
    public GameObject MediumLight;
    public GameObject SmallLights;
    public GameObject ShotPosition;

    public GameObject IndicadorTime;
    public GameObject IndicadorTime_Icon;
    public GameObject IndicadorTime_Bar;
    public GameObject IndicatorTime_Position;

    public GameObject Shield;

    /// <summary>
    /// Tints for the time bar and icon, switched by the IsVulnerable setter: the first while hits
    /// land, the grey one while they are ignored.
    /// </summary>
    readonly Color INDICATOR_TIME_VULNERABLE_COLOR = new Color(1, 0.8039216f, 0, 1);
    readonly Color INDICATOR_TIME_INVULNERABLE_COLOR = new Color(0.6862745f, 0.6862745f, 0.6862745f, 1);

    private List<ParticleSystem> mBackWheelParticles = new List<ParticleSystem>();
    private List<ParticleSystem> mFrontWheelParticles = new List<ParticleSystem>();

    /// <summary>
    /// Handle of the running phase coroutine; each phase overwrites it when it starts the next, so
    /// stopping it halts the whole cycle.
    /// </summary>
    private Coroutine currentlyActiveCoroutine;
    /// <summary>
    /// Handle of the light sequence started during preparation (ActivateMediumLight, then
    /// ActivateSmallLights); it is stopped on its own when a shot is cancelled.
    /// </summary>
    private Coroutine currentlyActiveAuxiliarCoroutine;

    /// <summary>
    /// Damage taken during the current preparation; compared with ShootingStopDamage by
    /// IsCannonActive and reset to 0 after each shoot-or-close choice.
    /// </summary>
    private float accumulatedShootingStopDmg;

    //Animation speeds
    float animOpeningSpeed, animClosingSpeed, animShootingSpeed;

    tk2dBaseSprite mIndicadorTimeBar_Sprite;
    tk2dBaseSprite mIndicadorTimeIcon_Sprite;

    /// <summary>
    /// Seconds since preparation began; CustomUpdate uses it to fill the time bar while
    /// mIsRunningShootTimer is true.
    /// </summary>
    private float mElapsed = 0;
    private bool mIsRunningShootTimer = false;
    /// <summary>
    /// Set when the boss leaves the stop trigger, so RecalculateSpeed falls back to the base speed
    /// until the stop landmark is reached again.
    /// </summary>
    private bool mRecoveringFromShake = false;
    
    #region Editor avaiable variables

    /// <summary>
    /// The delays below are in seconds and are waited on with WaitForSeconds by the phase
    /// coroutines; DelayOpening and DelayShoot also set animation speeds in Awake.
    /// </summary>
    [SerializeField, HideInInspector]
    private float mDelayIdle;
    [ShowInInspector]
    public float DelayIdle
    {
        get { return mDelayIdle; }
        private set { mDelayIdle = value; }
    }

    [HideInInspector, SerializeField]
    private float mDelayPreparingToShoot;
    [ShowInInspector]
    public float DelayPreparingToShoot
    {
        get { return mDelayPreparingToShoot; }
        private set { mDelayPreparingToShoot = value; }
    }

    [SerializeField, HideInInspector]
    private float mDelayShoot;
    [ShowInInspector]
    public float DelayShoot
    {
        get { return mDelayShoot; }
        private set { mDelayShoot = value; }
    }

    [SerializeField, HideInInspector]
    private float mDelayOpening;
    [ShowInInspector]
    public float DelayOpening
    {
        get { return mDelayOpening; }
        private set { mDelayOpening = value; }
    }

    [SerializeField, HideInInspector]
    private float mDelayClosing;
    [ShowInInspector]
    public float DelayClosing
    {
        get { return mDelayClosing; }
        private set { mDelayClosing = value; }
    }

    /// <summary>
    /// Damage threshold that cancels a shot. With 100, hits of 60 then 50 reach 110 and cancel it;
    /// with 0, IsCannonActive is false from the start, so the boss never shoots.
    /// </summary>
    [HideInInspector, SerializeField]
    private float mShootingStopDamage;
    [ShowInInspector]
    public float ShootingStopDamage
    {
        get { return mShootingStopDamage; }
        private set { mShootingStopDamage = value; }
    }

    #endregion

    /// <summary>
    /// Becomes true on the first stop landmark and stays true until a reset, so the phase cycle
    /// starts only once per activation.
    /// </summary>
    private bool mIsStopped;
    public bool IsStopped
    {
        get { return mIsStopped; }
        private set { mIsStopped = value; }
    }

    private bool mIsVulnerable = false;
    public bool IsVulnerable
    {
        get { return mIsVulnerable; }
        // Each assignment also recolours the indicator and shows the Shield exactly when the boss
        // is not vulnerable.
        private set
        {
            mIsVulnerable = value;
            if (mIsVulnerable)
            {
                mIndicadorTimeBar_Sprite.color = INDICATOR_TIME_VULNERABLE_COLOR;
                mIndicadorTimeIcon_Sprite.color = INDICATOR_TIME_VULNERABLE_COLOR;

                Shield.active = false;
            }
            else
            {
                mIndicadorTimeBar_Sprite.color = INDICATOR_TIME_INVULNERABLE_COLOR;
                mIndicadorTimeIcon_Sprite.color = INDICATOR_TIME_INVULNERABLE_COLOR;

                Shield.active = true;
            }
        }
    }

    /********************************************************************************************************************************/
    #region Events

    public event EventHandler<EventArgs> MiniBossOpened;
    public event EventHandler<EventArgs> MiniBossClosed;


    /********************************************************************************************************************************/
    #endregion
    
    protected override float GetFantaAnimatorEmission()
    {
        return 3.0f;
    }

    protected override string GetWheelAnimName()
    {
        return ANIM_RODAS;
    }

    protected override float GetWheelAnimSpeed()
    {
        return -0.75f;
    }
    
    protected override void Awake()
    {
        base.Awake();

        mIndicadorTimeBar_Sprite = IndicadorTime_Bar.GetComponent<tk2dBaseSprite>();
        mIndicadorTimeIcon_Sprite = IndicadorTime_Icon.GetComponent<tk2dBaseSprite>();

        DeactivateLights();

        // Scales the Open clip so it finishes in DelayOpening seconds. For example, a 2 s clip at
        // speed 1 with DelayOpening 0.5 gets speed 2 / (1 × 0.5) = 4. The Shoot clip is scaled the
        // same way against DelayShoot.
        animOpeningSpeed = AnimationObjTopo.animation[ANIM_OPEN].length /
                                    (AnimationObjTopo.animation[ANIM_OPEN].speed * DelayOpening);

        // Closing plays the same Open clip backwards at equal magnitude, so the reverse also lasts
        // DelayOpening; DelayClosing only sets how long the closing phase waits.
        animClosingSpeed = animOpeningSpeed * -1.0f;

        animShootingSpeed = AnimationObjTopo.animation[ANIM_SHOOT].length /
                                    (AnimationObjTopo.animation[ANIM_SHOOT].speed * DelayShoot);

        AnimationObjTopo.animation[ANIM_OPEN].speed = animOpeningSpeed;
        AnimationObjTopo.animation[ANIM_SHOOT].speed = animShootingSpeed;

        // All three end-of-role events share one reset handler, so the cycle is torn down however
        // the boss leaves the battlefield.
        SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
        BattlefieldEndReached += HandleSpawnableDestroyed_Before;
        BattlefieldCleared_Before += HandleSpawnableDestroyed_Before;

        MiniBossOpened += EventsCentral.HandleMiniBossOpened;
        MiniBossClosed += EventsCentral.HandleMiniBossClosed;
    }

    /// <summary>
    /// Detaches the two EventsCentral handlers that Awake attached.
    /// </summary>
    void OnDestroy()
    {
        MiniBossOpened -= EventsCentral.HandleMiniBossOpened;
        MiniBossClosed -= EventsCentral.HandleMiniBossClosed;
    }

    /// <summary>
    /// Runs after destruction: explosion, a random defeat line, then one count each to the mission
    /// and achievement managers.
    /// </summary>
    protected override void OnSpawnableDestroyed_After()
    {
        Explode();

        VoicePlayer.Instance.PlayRandom(mRandomDefeatMinibossVoiceOvers, false, false);

        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedADestroyer, 1);
        AchievementManager.Instance.OnMessageGenerated("ACH_MSG_DESTROY_THUNDERHAWK", 1);
    }

    private void DeactivateLights()
    {
        BigLight.SetActiveRecursively(false);
        MediumLight.SetActiveRecursively(false);

        // Each direct child of SmallLights is one light; all of them are switched off together
        // here.
        Util.GetChildren(SmallLights.transform).ForEach(child =>
        {
            child.gameObject.SetActiveRecursively(false);
        });
    }

    private void PlayLoopAnimation(GameObject obj)
    {
        obj.animation.Play(ANIM_LIGHT_LOOP);
    }
    
    /// <summary>
    /// Clears timer, damage, lights and flags, then stops both coroutines and nulls their handles,
    /// so a later cycle starts from a clean state.
    /// </summary>
    void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        mElapsed = 0.0f;
        mIsRunningShootTimer = false;
        DeactivateLights();

        accumulatedShootingStopDmg = 0;

        IsVulnerable = false;
        IsStopped = false;

        if (currentlyActiveCoroutine != null)
        {
            AsyncManager.Stop(currentlyActiveCoroutine);
            currentlyActiveCoroutine = null;
        }
        if (currentlyActiveAuxiliarCoroutine != null)
        {
            AsyncManager.Stop(currentlyActiveAuxiliarCoroutine);
            currentlyActiveAuxiliarCoroutine = null;
        }
    }

    protected override void AdequateParticles()
    {
        //Not to do anything. We don't want emission probabilities to be recalculated here!
    }

    public override void RecalculateSpeed()
    {
        // While stopped and not recovering, the base calculation is replaced by the negated
        // TotalSpeed of mLinearMotion on z.
        if (IsStopped && !mRecoveringFromShake)
        {
            mVelocidade.z = -mLinearMotion.TotalSpeed;
        }
        else
        {
            base.RecalculateSpeed();
        }
    }

    protected override void OnCurrentParticlesSet(GameObject particlesRoot)
    {
        // Turns off and drops the previous set before splitting the new root's systems: the ones
        // without a MiniBossBackwheelParticle marker go to the front list, and the ones with it go
        // to the back list.
        mFrontWheelParticles.ForEach(particle => particle.enableEmission = false);
        mFrontWheelParticles.Clear();
        mFrontWheelParticles.AddRange(
            particlesRoot.GetComponentsInChildren<ParticleSystem>(true).Where(
                particle => particle.GetComponent<MiniBossBackwheelParticle>() == null));

        mBackWheelParticles.ForEach(particle => particle.enableEmission = false);
        mBackWheelParticles.Clear();
        mBackWheelParticles.AddRange(
            particlesRoot.GetComponentsInChildren<ParticleSystem>(true).Where(
                particle => particle.GetComponent<MiniBossBackwheelParticle>() != null));
    }

    protected override void OnCurrentParticlesActivationSet(bool value)
    {
        // Back-wheel systems emit only while moving and front-wheel systems only while stopped;
        // the same value turns both sets off.
        mBackWheelParticles.ForEach(particle => particle.enableEmission = 
            value && !IsStopped);
        mFrontWheelParticles.ForEach(particle => particle.enableEmission = 
            value && IsStopped);
    }

	protected override void OnLandmarkReached(string name)
	{
        if (name == "MiniBossStop")
        {
            // The first time the landmark is hit, the time indicator is moved into place, the idle
            // phase starts and motion switches to the stopped mode.
            if (!IsStopped)
            {
                // Places IndicadorTime at IndicatorTime_Position through Util.TransportObject,
                // using the main camera and the HUD camera.
                Util.TransportObject(IndicadorTime, IndicatorTime_Position.transform.position,
                                            Camera.main, mHUDCamera.camera, 15);

                currentlyActiveCoroutine = AsyncManager.Execute(this, EnterIdlePhase);
                IsStopped = true;
                RecalculateSpeed();

                //While running the enemy's velocity was negative. But its animation was reversly played. 
                //That causes something really stupid when you put the game to stop. We need to pause and play 
                //the animation to ensure their alignment.
                WheelAnimObj.GetComponent<Animation>()[GetWheelAnimName()].speed = 0.75f;
                WheelAnimObj.GetComponent<Animation>().Play(GetWheelAnimName());

                // Called again now that IsStopped is true, so the emission switches from back to
                // front wheels.
                OnCurrentParticlesActivationSet(true);
            }
            else if (mRecoveringFromShake)
            {
                mRecoveringFromShake = false;
                RecalculateSpeed();
            }
        }
        else
        {
            base.OnLandmarkReached(name);
        }
	}

    /// <summary>
    /// Leaving the stop trigger (for example when pushed back) switches to base motion until
    /// OnLandmarkReached sees the landmark again.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.name == "MiniBossStop")
        {
            mRecoveringFromShake = true;
            RecalculateSpeed();
        }
    }

    /// <summary>
    /// Start and end of each cycle: lights off and hits ignored for DelayIdle seconds, then the
    /// opening phase starts.
    /// </summary>
    IEnumerator EnterIdlePhase()
    {
        DeactivateLights();

        IsVulnerable = false;

		yield return new WaitForSeconds(DelayIdle);
		currentlyActiveCoroutine = AsyncManager.Execute(this, EnterOpeningPhase);
	}
    
    IEnumerator EnterOpeningPhase()
    {
        SetTimeIndicatorActivation(true);

        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.DestroyerOpen.ToString(), false, false, 0.9f, 1.1f);

        IsVulnerable = false;
        // The speed is set again because EnterClosingPhase left it negative; without this the clip
        // would play backwards.
        AnimationObjTopo.animation[ANIM_OPEN].speed = animOpeningSpeed;
        AnimationObjTopo.animation.Play(ANIM_OPEN);
        
        yield return new WaitForSeconds(DelayOpening);

        currentlyActiveCoroutine = AsyncManager.Execute(this, EnterPreparingToShootPhase);
    }

    IEnumerator EnterPreparingToShootPhase()
    {
        // Starts the time bar; CustomUpdate grows it from 0 until the shot or a cancel stops the
        // timer.
        mIsRunningShootTimer = true;
        mElapsed = 0.0f;

        BigLight.SetActiveRecursively(true);
        BigLight.animation.Play(ANIM_LIGHT_RISE);
        // The Rise clip plays once, and after its length the light switches to the Loop clip.
        AsyncManager.ExecuteAction(this, BigLight.animation[ANIM_LIGHT_RISE].length, () =>
        {
            PlayLoopAnimation(BigLight);
        });

        // Only from here, until closing, do hits reach base.Hit.
        IsVulnerable = true;

        if (MiniBossOpened != null)
        {
            MiniBossOpened(this, EventArgs.Empty);
        }

        // Runs in parallel with the wait below, so the lights rise during preparation and Hit can
        // stop them alone.
        currentlyActiveAuxiliarCoroutine = AsyncManager.Execute(this, ActivateMediumLight);

        //Emerging cannon lights.
        yield return new WaitForSeconds(DelayPreparingToShoot);

        // The choice is made when the wait ends. If Hit pushed the damage past the threshold
        // during preparation, the boss closes without shooting.
        if (IsCannonActive())
        {
            currentlyActiveCoroutine = AsyncManager.Execute(this, EnterShootPhase);
        }
        else
        {
            currentlyActiveCoroutine = AsyncManager.Execute(this, EnterClosingPhase);
        }

        // The counter is cleared after the choice, so damage taken during the shoot phase counts
        // toward the next preparation only if it arrives while the timer runs.
        accumulatedShootingStopDmg = 0;
    }

    private IEnumerator ActivateMediumLight()
    {
        // Each wait is 0.35 × DelayPreparingToShoot. With a 2 s preparation, the medium light
        // rises at 0.7 s and the small lights start at 1.4 s.
        yield return new WaitForSeconds(DelayPreparingToShoot * MEDIUM_LIGHT_PERCENT * 0.5f);

        MediumLight.SetActiveRecursively(true);
        MediumLight.animation.Play(ANIM_LIGHT_RISE);
        AsyncManager.ExecuteAction(this, MediumLight.animation[ANIM_LIGHT_RISE].length, () =>
        {
            PlayLoopAnimation(MediumLight);
        });

        yield return new WaitForSeconds(DelayPreparingToShoot * MEDIUM_LIGHT_PERCENT * 0.5f);

        currentlyActiveAuxiliarCoroutine = AsyncManager.Execute(this, ActivateSmallLights);
    }

    private IEnumerator ActivateSmallLights()
    {
        for (int i = 0; i < SmallLights.transform.childCount; i++)
        {
            GameObject smallLight = SmallLights.transform.GetChild(i).gameObject;
            smallLight.SetActiveRecursively(true);
            smallLight.animation.Play(ANIM_LIGHT_RISE);
            // smallLight is declared inside the loop, so each delayed action switches its own
            // light to Loop.
            AsyncManager.ExecuteAction(this, smallLight.animation[ANIM_LIGHT_RISE].length, () =>
            {
                PlayLoopAnimation(smallLight);
            });

            // The 0.3 share of the preparation is split evenly across the children. With 2 s and 3
            // lights each step is 0.2 s, so the sequence ends at 0.35 + 0.35 + 0.3 = 1.0 of the
            // preparation. With no children the loop never runs.
            yield return new WaitForSeconds(DelayPreparingToShoot * 0.3f * (1.0f / SmallLights.transform.childCount));
        }
    }

    IEnumerator EnterShootPhase()
    {
        mIsRunningShootTimer = false;
        mElapsed = 0.0f;
        // The bar is emptied at once, since the timer that filled it has stopped.
        mIndicadorTimeBar_Sprite.scale = new Vector3(0.0f, 1.0f, 1.0f);

        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.DestroyerShot.ToString(), false, false, 0.9f, 1.1f);

        DeactivateLights();

        // Takes a "BossProjectile" from the pool and places it at ShotPosition; its motion is left
        // to the projectile.
        Projectile p = ProjectilePool.Instance.Acquire("BossProjectile");
        p.transform.position = ShotPosition.transform.position;

        AnimationObjTopo.animation.Play(ANIM_SHOOT);

        yield return new WaitForSeconds(DelayShoot);

        currentlyActiveCoroutine = AsyncManager.Execute(this, EnterClosingPhase);
    }

    IEnumerator EnterClosingPhase()
    {
        SetTimeIndicatorActivation(false);
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.DestroyerClose.ToString(), false, false, 0.9f, 1.1f);

        DeactivateLights();
        
        IsVulnerable = false;

        if (MiniBossClosed != null)
        {
            MiniBossClosed(this, EventArgs.Empty);
        }

        // Starting at the clip's end time with negative speed plays the opening backwards, which
        // closes the boss.
        AnimationObjTopo.animation[ANIM_OPEN].speed = animClosingSpeed;
        AnimationObjTopo.animation[ANIM_OPEN].time = AnimationObjTopo.animation[ANIM_OPEN].length;
        AnimationObjTopo.animation.Play(ANIM_OPEN);

        yield return new WaitForSeconds(DelayClosing);

        // Loops back to idle; only the reset handler ends the cycle.
        currentlyActiveCoroutine = AsyncManager.Execute(this, EnterIdlePhase);        
    }

    /********************************************************************************************************************************/
    #region GeneralPurposeMethods.

    public bool IsCannonActive()
    {
        // Returns false once the accumulated damage is equal to or above the threshold, including
        // when both are 0.
        if (accumulatedShootingStopDmg >= ShootingStopDamage)
            return false;

        return true;
    }

    public override bool Hit(float damage)
    {
        // Base damage is applied only while vulnerable; the return value of base.Hit is passed
        // through unchanged.
        if (IsVulnerable)
        {
            bool hitResult = base.Hit(damage);

            // Damage counts toward cancelling only while the shot is being prepared and the cannon
            // is still active; otherwise, more hits do normal damage but add nothing.
            if (mIsRunningShootTimer && IsCannonActive())
            {
                accumulatedShootingStopDmg += damage;

                // This block runs on the hit that crosses the threshold. It plays the cancel
                // sound, clears the lights and bar, hides the indicator and stops the light
                // sequence. The main coroutine keeps waiting and then picks the closing phase.
                if (!IsCannonActive())
                {
                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.DestroyerShotCancel.ToString(), false, false, 0.9f, 1.1f);
                    DeactivateLights();
                    mIsRunningShootTimer = false;
                    mElapsed = 0.0f;
                    mIndicadorTimeBar_Sprite.scale = new Vector3(0.0f, 1.0f, 1.0f);
                    SetTimeIndicatorActivation(false);

                    //If we need to stop before shooting phase, we just cancel the corutine for shooting.
                    if (currentlyActiveAuxiliarCoroutine != null)
                    {
                        AsyncManager.Stop(currentlyActiveAuxiliarCoroutine);
                        currentlyActiveAuxiliarCoroutine = null;
                    }
                }
            }

            return hitResult;
        }
        else //while invulnerable, hits are ignored.
            return false;
    }

    /// <summary>
    /// Reset run at activation: lights and indicator off, bar timer cleared and motion back to
    /// normal, so the next stop landmark starts a new cycle.
    /// </summary>
    public override void OnActivate()
    {
        DeactivateLights();
        SetTimeIndicatorActivation(false);

        mElapsed = 0.0f;
        IsStopped = false;
        mRecoveringFromShake = false;
    }

    public override void CustomUpdate(float deltaTime)
    {
        base.CustomUpdate(deltaTime);
        if (mIsRunningShootTimer)
        {
            mElapsed += deltaTime;
            // Fills the bar linearly, so it reaches 1 after DelayPreparingToShoot seconds. For
            // example, 1 s into a 2 s preparation gives a scale of 0.5.
            mIndicadorTimeBar_Sprite.scale = new Vector3(mElapsed / DelayPreparingToShoot, 1.0f, 1.0f);
        }
    }

    /********************************************************************************************************************************/
    #region Visual Indications.
    
    private void SetTimeIndicatorActivation(bool active)
    {
        // The state is captured before the change, so child animations restart only on an
        // inactive-to-active switch and not on repeated activations.
        bool lastState = IndicadorTime.active;

        IndicadorTime.SetActiveRecursively(active);

        if (active && !lastState)
        {
            IndicadorTime.GetComponentsInChildren<Animation>().ForEach(anim => anim.Play());
            IndicadorTime.GetComponentsInChildren<CurveAnimator>().ForEach(anim => anim.Play());
        }
    }

    /********************************************************************************************************************************/
    #endregion

    /********************************************************************************************************************************/
    #region Sound

    public override void PlayRandomSpawnVoice()
    {
        // Picks one of the entry lines at random.
        VoicePlayer.Instance.PlayRandom(mRandomEnterMinibossVoiceOvers, false, false);
    }

    #endregion
    /********************************************************************************************************************************/

    /********************************************************************************************************************************/
    #endregion
}

/********************************************************************************************************************************/
#region AuxiliarClasses.

//Just a visual aid.
public class MiniBossBackwheelParticle : MonoBehaviour
{


}
/********************************************************************************************************************************/
#endregion
