/*
 * Base behaviour for battlefield units that an external caller moves through CustomUpdate, at a
 * forward speed taken from level design and the main camera's LinearMotion. Awake caches
 * renderers, builds per-scenario materials and particle roots, and listens for the slow consumable
 * effect. Activate restores life and places the unit at the average of its column positions; Reset
 * stops pending hit work and clears the columns. Hit flashes a hit material, lowers life, tints by
 * lost life after a short delay and, on death, fires the destroy events after a second delay.
 * Named trigger colliders update the tracked location or raise BattlefieldEndReached.
 */
#region

using System;
using System.Collections.Generic;
using TalroDor.Extensions;
using UnityEngine;

#endregion

public abstract class Spawnable : MonoBehaviour
{
    #region Constants
    
    /// <summary>
    /// Each particle setting is linear in the forward speed mVelocidade.z, value = BASE + z *
    /// MULTIPLIER, applied in AdequateParticles.
    /// </summary>
    private const float SHURIKEN_LIFETIME_BASE = 1.5f;
    private const float SHURIKEN_LIFETIME_SPEED_MULTIPLIER = -1f / 13f;
    private const float SHURIKEN_SPEED_BASE = 1.2f;
    private const float SHURIKEN_SPEED_SPEED_MULTIPLIER = 18f / 130f;
    private const float SHURIKEN_SIZE_BASE = 4f;
    private const float SHURIKEN_SIZE_SPEED_MULTIPLIER = 2f / 13f;
    private const float SHURIKEN_EMISSION_BASE = 3f;
    private const float SHURIKEN_EMISSION_SPEED_MULTIPLIER = 7f / 13f;
    /// <summary>
    /// Used by GetFantaAnimatorEmission as 2 + 1 * z, capped at 8.
    /// </summary>
    private const int BASE_EMISSION = 2;
    private const int EMISSION_PER_VELOCITY = 1;
    private const int MAX_EMISSION = 8;

    /// <summary>
    /// Delay in seconds before the flash material is replaced, and again before the destroy events
    /// fire.
    /// </summary>
    private const float HIT_FLASH_DURATION = 0.025f;

    #endregion

    #region Fields

    /// <summary>
    /// Shown while the slow consumable effect is active and hidden when it ends.
    /// </summary>
    public GameObject[] MagneticObjs;
    public GameObject WheelAnimObj;

    /// <summary>
    /// Renderer sources; the first one's material becomes the default material, so the array must
    /// hold at least one entry with a Renderer.
    /// </summary>
    public GameObject[] RendererObjs;
    public Material HitMaterial;

    /// <summary>
    /// Snow and lava have their own particle roots; every other scenario uses the default root.
    /// </summary>
    public GameObject DefaultParticlesRoot;
    public GameObject SnowParticlesRoot;
    public GameObject LavaParticlesRoot;

    #endregion

    #region Fields

    private Vector3 mInitialPosition;
    /// <summary>
    /// This same list instance is returned by GetCurrentColumnIndexes and stored in event args, so
    /// a later Clear or AddRange changes what receivers hold.
    /// </summary>
    private readonly List<int> mCurrentColumnIndexes = new List<int>();
    #endregion

    #region Cached Objects

    protected Renderer[] mRendererList;
    private Material mDefaultMaterial;
    private Material mCurrentMaterial;
    /// <summary>
    /// Handle of the most recent delayed action started by Hit, kept so Reset can stop it.
    /// </summary>
    private Coroutine mRunningCoroutine;
    private readonly Dictionary<Enums.eScenarioTypes, GameObject> mParticleSystemsRoots =
        new Dictionary<Enums.eScenarioTypes, GameObject>();
    private GameObject mCurrentParticlesRoot;
    /// <summary>
    /// Copies of the default material with scenario textures, built in ConfigTexturesAndMaterials.
    /// </summary>
    private readonly Dictionary<Enums.eScenarioTypes, Material> mScenarioMaterials =
            new Dictionary<Enums.eScenarioTypes, Material>();
    /// <summary>
    /// Set by Destroy so pending delayed actions and the end trigger do not act on a unit that is
    /// already destroyed; cleared again by Activate.
    /// </summary>
    private bool mDestroyed;

    #endregion

    #region Cached Values

    /// <summary>
    /// Tint reached at full damage: each channel is 70/255, about 0.27.
    /// </summary>
    private readonly Color DAMAGED_COLOR = new Color(70f / 255f, 70f / 255f, 70f / 255f, 1);
    private readonly Color HEALTHY_COLOR = new Color(1, 1, 1, 1);

    /// <summary>
    /// Shared converter that Awake uses to turn RendererObjs into their Renderer components.
    /// </summary>
    private static readonly Converter<GameObject, Renderer> ObjToRenderer = (obj) => obj.GetComponent<Renderer>();

    #endregion
    #region Eventos

    public event EventHandler<BattlefieldRoleFinishedEventArgs> BattlefieldEndReached;
    public event EventHandler<BattlefieldRoleFinishedEventArgs> SpawnableDestroyed_Before;
    public event EventHandler<BattlefieldRoleFinishedEventArgs> SpawnableDestroyed_After;
    public event EventHandler<BattlefieldRoleFinishedEventArgs> SpawnableReleased;
    public event EventHandler<BattlefieldRoleFinishedEventArgs> BattlefieldCleared_After;
    public event EventHandler<BattlefieldRoleFinishedEventArgs> BattlefieldCleared_Before;

    #endregion

    protected Enums.BattlefieldPointsOfInterest mCurrentBattefieldLocation;

    /// <summary>
    /// Velocity applied by CustomUpdate; in this class only its z component is written, by
    /// RecalculateSpeed and StopSpawnable.
    /// </summary>
    protected Vector3 mVelocidade = Vector3.zero;
    protected GameObject mHUDCamera;
    protected LinearMotion mLinearMotion;
    /// <summary>
    /// The setter calls OnImmortalSet so subclasses can react; while true, DecLife leaves Life
    /// unchanged.
    /// </summary>
    public bool Immortal { get { return _immortal; } set { _immortal = value; OnImmortalSet(_immortal); } }
    private bool _immortal = false;

    public float Life { get { return _life; } protected set { _life = value; } }
    private float _life = 0;

    #region Unity

    protected virtual void Awake()
    {
        // Requires a main camera that carries LinearMotion; its speed feeds RecalculateSpeed and
        // StopSpawnable.
        mLinearMotion = Camera.main.GetComponent<LinearMotion>();
        mRendererList = RendererObjs.Select(ObjToRenderer).ToArray();
        // Default and current start as the same material instance, so tinting the current material
        // also tints the default until a scenario material is swapped in.
        mCurrentMaterial = mDefaultMaterial = mRendererList[0].material;

        // Only the y of this start position is reused later, so Activate keeps the unit's original
        // height.
        mInitialPosition = transform.position;

        gameObject.layer = Constantes.SPAWNABLE_LAYER_NUMBER;

        ConsumableEffectsManager.Instance.ConsumableEffectActivated += HandleConsumableEffectActivated;
        ConsumableEffectsManager.Instance.ConsumableEffectEnded += HandleConsumableEffectEnded;

        mDestroyed = false;

        // Order matters: ConfigParticles sets the default root before OnScenarioSet switches it
        // off, and the scenario materials must exist before OnScenarioSet looks them up.
        ConfigParticles();
        ConfigTexturesAndMaterials();
        OnScenarioSet(LevelDesign.Instance.CurrentScenario);
    }

    #region Scenario Related

    private void ConfigParticles()
    {
        mCurrentParticlesRoot = DefaultParticlesRoot;

        mParticleSystemsRoots[Enums.eScenarioTypes.Scenario5_Snow] = SnowParticlesRoot;
        mParticleSystemsRoots[Enums.eScenarioTypes.Scenario7_Lava] = LavaParticlesRoot;

        // The default root is not in this dictionary; the SetCurrentParticlesActivation(false)
        // call in OnScenarioSet switches it off.
        mParticleSystemsRoots.Values.ForEach(rootObj => rootObj.SetActive(false));

        mParticleSystemsRoots.Values.ForEach(rootObj =>
            rootObj.GetComponentsInChildren<ParticleSystem>(true)
                   .ForEach(particleSystem => particleSystem.enableEmission = false));

    }

    private void ConfigTexturesAndMaterials()
    {
        var snowMat = new Material(mDefaultMaterial);
        // The texture path is the default texture's name plus a scenario suffix, so a texture
        // named tank loads SpawnablesTextures/tank_snow.
        var snowTex = Resources.Load<Texture>("SpawnablesTextures/" + mDefaultMaterial.mainTexture.name + "_snow");
        snowMat.mainTexture = snowTex;
        mScenarioMaterials[Enums.eScenarioTypes.Scenario5_Snow] = snowMat;

        var desertMat = new Material(mDefaultMaterial);
        var desertTex = Resources.Load<Texture>("SpawnablesTextures/" + mDefaultMaterial.mainTexture.name + "_desert");
        desertMat.mainTexture = desertTex;
        mScenarioMaterials[Enums.eScenarioTypes.Scenario6_Desert] = desertMat;

        var lavaMat = new Material(mDefaultMaterial);
        var lavaTex = Resources.Load<Texture>("SpawnablesTextures/" + mDefaultMaterial.mainTexture.name + "_lava");
        lavaMat.mainTexture = lavaTex;
        mScenarioMaterials[Enums.eScenarioTypes.Scenario7_Lava] = lavaMat;
    }

    public void OnScenarioSet(Enums.eScenarioTypes scenario)
    {
        Material targetMat;
        // Scenarios other than snow, desert and lava fall back to the default material.
        if (mScenarioMaterials.ContainsKey(scenario))
        {
            targetMat = mScenarioMaterials[scenario];
        } else {
            targetMat = mDefaultMaterial;
        }
        ChangeMaterial(targetMat);

        // The old root is switched off before the current root changes; the new root is only
        // switched on later by Activate.
        SetCurrentParticlesActivation(false);
        SetCurrentParticles(scenario);
    }

    private void SetCurrentParticles(Enums.eScenarioTypes scenario)
    {
        if (mParticleSystemsRoots.ContainsKey(scenario))
        {
            mCurrentParticlesRoot = mParticleSystemsRoots[scenario];
        } else {
            mCurrentParticlesRoot = DefaultParticlesRoot;
        }

        OnCurrentParticlesSet(mCurrentParticlesRoot);
    }

    protected virtual void OnCurrentParticlesSet(GameObject particlesRoot)
    {
    }

    private void SetCurrentParticlesActivation(bool value)
    {
        mCurrentParticlesRoot.SetActive(value);
        // Passing true includes inactive children, so every particle system under the root gets
        // its emission flag changed.
        mCurrentParticlesRoot.GetComponentsInChildren<ParticleSystem>(true)
            .ForEach(particle => particle.enableEmission = value);
        OnCurrentParticlesActivationSet(value);
    }

    protected virtual void OnCurrentParticlesActivationSet(bool value)
    {
    }

    protected void ChangeMaterial(Material newMaterial)
    {
        mCurrentMaterial = newMaterial;
        // Every renderer gets the same material instance, so later color changes on
        // mCurrentMaterial tint them all.
        mRendererList.ForEach(renderer => renderer.material = newMaterial);
    }

    #endregion

    protected virtual void OnImmortalSet(bool value) {}

    protected virtual float GetRastroParticleSizeMultiplier()
    {
        return 1f;
    }

    /// <summary>
    /// Returns the live internal list, not a copy.
    /// </summary>
    public List<int> GetCurrentColumnIndexes()
    {
        return mCurrentColumnIndexes;
    }

    public Enums.BattlefieldPointsOfInterest GetCurrentBattlefieldLocation()
    {
        return mCurrentBattefieldLocation;
    }

    protected virtual void RestoreDefaultLife()
    {
        // GoldBox overrides this to use its currency drop count instead.
        Life = GetMaxLife();
    }

    protected float GetMaxLife()
    {
        return LevelDesign.Instance.GetSpawnableLife(GetType());
    }

    protected float GetCurrentLifePercentage()
    {
        // Life divided by the level-design maximum for this runtime type; 3 of 10 life gives 0.3.
        return Life / LevelDesign.Instance.GetSpawnableLife(GetType());
    }

    #endregion

    public void SetHUDCamera(GameObject hudCamera)
    {
        mHUDCamera = hudCamera;
    }

    #region MagneticObj Related

    private void SetMagneticObjActivation(bool value)
    {
        MagneticObjs.ForEach(obj => obj.SetActive(value));
    }

    private void HandleConsumableEffectActivated(object sender, ConsumableEffectsManager.ConsumableEffectEventArgs e)
    {
        // Only the slow effect matters here: the speed is recomputed and the magnetic objects are
        // shown; other effect types are ignored.
        if (e.EffectType.Equals(typeof (ConsumableEffectsManager.SlowEffect)))
        {
            RecalculateSpeed();
            SetMagneticObjActivation(true);
        }
    }

    private void HandleConsumableEffectEnded(object sender, ConsumableEffectsManager.ConsumableEffectEventArgs e)
    {
        if (e.EffectType.Equals(typeof (ConsumableEffectsManager.SlowEffect)))
        {
            RecalculateSpeed();
            SetMagneticObjActivation(false);
        }
    }

    #endregion

    #region Life Related

    private void DecLife(float damage)
    {
        if (!Immortal)
        {
            // Clamped at zero, so damage larger than the remaining life never leaves it negative.
            Life = Mathf.Clamp(Life - damage, 0, float.PositiveInfinity);
        }
    }

    public bool IsDead()
    {
        // Life is compared with zero using a 0.001 tolerance rather than exact equality.
        return Util.Compare(Life, 0, 0.001f) <= 0;
    }

    /// <summary>
    /// Hits the spawnable.
    /// </summary>
    /// <returns>True if the spawnable can be hit; false if it is already dead.</returns>
    /// <param name="damage">Damage.</param>
    public virtual bool Hit(float damage)
    {
        // A dead unit returns false and changes nothing; an immortal unit still flashes and tints
        // but keeps its life.
        if (!IsDead())
        {
            // Every renderer shows HitMaterial until the delayed action puts mCurrentMaterial
            // back.
            mRendererList.ForEach(rend => rend.material = HitMaterial);
            DecLife(damage);
            // The returned coroutine is kept so Reset can stop it; each hit starts its own delayed
            // action.
            mRunningCoroutine = this.ExecuteAction(HIT_FLASH_DURATION, () =>
            {
                // The tint uses lost life divided by 0.9: at 55% life, (1 - 0.55) / 0.9 = 0.5,
                // halfway to the damaged grey; Color.Lerp clamps, so at 10% life or less the tint
                // is full grey.
                mCurrentMaterial.color = Color.Lerp(HEALTHY_COLOR, DAMAGED_COLOR, (1 - GetCurrentLifePercentage())/ 0.9f);
                mRendererList.ForEach(rend => rend.material = mCurrentMaterial);
                // The death check happens after the flash, and a second equal delay passes before
                // destruction.
                if (IsDead())
                {
                    mRunningCoroutine = this.ExecuteAction(HIT_FLASH_DURATION, () =>
                    {
                        // Several hits can queue delayed actions before the first finishes; this
                        // flag lets only one of them destroy the unit.
                        if(!mDestroyed)
                        {
                            mRunningCoroutine = null;
                            //Firing Event Before
                            if (SpawnableDestroyed_Before != null)
                            {
                                SpawnableDestroyed_Before(this, new BattlefieldRoleFinishedEventArgs(this,
                                                                                                     mCurrentColumnIndexes,
                                                                                                     transform.position));
            
                            }
                            // Destroy runs after the before-event, so listeners of
                            // SpawnableDestroyed_Before still see the unit before it is marked
                            // destroyed.
                            Destroy();
                        }
                    });
                }
            });
            return true;
        }
        return false;
    }

    private void Destroy()
    {
        // Marked before any notification, so a later end trigger or queued hit action skips this
        // unit.
        mDestroyed = true;
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAVehicle, 1);
        // The after-event below is raised without a null check, so SpawnableDestroyed_After needs
        // a subscriber before any unit can be destroyed.
        OnSpawnableDestroyed_After();
        //Firing Event After
        SpawnableDestroyed_After(this, new BattlefieldRoleFinishedEventArgs(this,
                                                                           mCurrentColumnIndexes,
                                                                           transform.position));
    }

    /// <summary>
    /// Hook for subclass effects; it runs after the DestroyedAVehicle message and before the
    /// after-event.
    /// </summary>
    protected virtual void OnSpawnableDestroyed_After() { }


    #endregion

    protected virtual void AdequateParticles()
    {
        float fantaAnimatorEmission = GetFantaAnimatorEmission();

        mCurrentParticlesRoot.GetComponentsInChildren<ParticleSystem>(true)
            .ForEach(particle =>
                     {
                         // For z = 13: lifetime 1.5 - 1 = 0.5, speed 1.2 + 1.8 = 3.0, size (4 + 2)
                         // times the size multiplier, emission rate 3 + 7 = 10.
                         particle.startLifetime = SHURIKEN_LIFETIME_BASE + mVelocidade.z * SHURIKEN_LIFETIME_SPEED_MULTIPLIER;
                         particle.startSpeed = SHURIKEN_SPEED_BASE + mVelocidade.z * SHURIKEN_SPEED_SPEED_MULTIPLIER;
                         particle.startSize = (SHURIKEN_SIZE_BASE + mVelocidade.z * SHURIKEN_SIZE_SPEED_MULTIPLIER) * GetRastroParticleSizeMultiplier();
                         particle.emissionRate = SHURIKEN_EMISSION_BASE + mVelocidade.z
                                                 * SHURIKEN_EMISSION_SPEED_MULTIPLIER;
                     });
    }

    protected virtual float GetFantaAnimatorEmission()
    {
        // For z = 3 this gives min(2 + 3, 8) = 5; for z = 10 it is capped at 8.
        return Mathf.Min(BASE_EMISSION + EMISSION_PER_VELOCITY * mVelocidade.z, MAX_EMISSION);
    }

    #region Battlefield Listeners
    public void Activate(IEnumerable<int> columnIndexes)
    {
        // Clears the destroyed flag from a previous activation so the unit can be hit and
        // destroyed again.
        mDestroyed = false;
        RestoreDefaultLife();
        mCurrentBattefieldLocation = Enums.BattlefieldPointsOfInterest.Start;
        gameObject.SetActive(true);

        // Switches on the particle root chosen by the last OnScenarioSet.
        SetCurrentParticlesActivation(true);

        // If slow is already running when the unit appears, the magnetic objects are not hidden
        // here.
        if (!ConsumableEffectsManager.Instance.IsConsumableEffectActive<ConsumableEffectsManager.SlowEffect>())
        {
            SetMagneticObjActivation(false);
        }

        // Speed is recomputed before AdequateParticles, which reads mVelocidade.z.
        RecalculateSpeed();
        AdequateParticles();

        Vector3 newPosition = Vector3.zero;
        // The position is the mean of the column positions: columns at x = -2 and x = 2 put the
        // unit at x = 0; columnIndexes must hold at least one column, since its count is the
        // divisor.
        columnIndexes.ForEach(columnIndex => { newPosition += ColumnsInfo.GetInstance().GetColumnPosition(columnIndex); });
        newPosition /= columnIndexes.Count();
        // Height comes from the Awake-time position, not from the columns.
        newPosition.y = mInitialPosition.y;

        transform.position = newPosition;

        mCurrentColumnIndexes.Clear();
        // Copied into the internal list, so the stored columns do not depend on the passed
        // sequence afterwards.
        mCurrentColumnIndexes.AddRange(columnIndexes);

        StartWheelAnimation();

        // Both materials go back to white, removing the damage tint from the last activation.
        mCurrentMaterial.color = HEALTHY_COLOR;
        mDefaultMaterial.color = HEALTHY_COLOR;
        // The subclass hook runs last, after life, position, columns and visuals are set.
        OnActivate();
    }

    public virtual void OnActivate()
    {
    }

    private void StartWheelAnimation()
    {
        if (WheelAnimObj != null)
        {
            Animation wheelAnimation = WheelAnimObj.GetComponent<Animation>();
            if (wheelAnimation != null)
            {
                string animationName = GetWheelAnimName();
                // An empty name, the base default, means no wheel animation is started.
                if (!animationName.Equals(string.Empty))
                {
                    // The clip name must exist on the wheel's Animation, because the indexer
                    // result is used directly.
                    wheelAnimation[animationName].wrapMode = WrapMode.Loop;
                    wheelAnimation[animationName].speed = GetWheelAnimSpeed();

                    wheelAnimation.Play(animationName);
                }
            }
        }
    }

    protected virtual string GetWheelAnimName()
    {
        return String.Empty;
    }

    protected virtual float GetWheelAnimSpeed()
    {
        return 1f;
    }

    public virtual void RecalculateSpeed()
    {
        if (LevelDesign.Instance.IsPlayerLevelConfigsSet())
        {
            // Takes the larger of the level-design speed and minus the camera's total speed:
            // camera 10 and design -4 give -4, design -12 gives -10. Nothing changes while player
            // level configs are not set.
            mVelocidade.z = Mathf.Max(-mLinearMotion.TotalSpeed, LevelDesign.Instance.GetSpawnableSpeed(GetType(), true));

            OnSpeedRecalculated();
        }
    }

    protected virtual void OnSpeedRecalculated() { }

    public void StopSpawnable()
    {
        if (mLinearMotion.Paused)
        {
            // Paused motion stops the unit; otherwise it moves at exactly minus the camera's total
            // speed.
            mVelocidade.z = 0;
        } else
        {
            mVelocidade.z = -mLinearMotion.TotalSpeed;
        }
    }

    public void Reset()
    {
        // Only the most recent delayed action from Hit is stopped; the material is then forced
        // back in case a flash was interrupted.
        if (mRunningCoroutine != null)
        {
            AsyncManager.Stop(mRunningCoroutine);
            mRunningCoroutine = null;
        }
        mRendererList.ForEach(rend => rend.material = mCurrentMaterial);

        mCurrentBattefieldLocation = Enums.BattlefieldPointsOfInterest.NoPosition;
        StopAndRewindAnimations();
        mCurrentColumnIndexes.Clear();

        // Set through the property so OnImmortalSet runs.
        Immortal = false;
    }

    #endregion

    #region Animation
    //Stops and resets the configured Unity Animations

    private void StopAndRewindAnimations()
    {
        // Without includeInactive, only active child Animations are found.
        Animation[] animations = GetComponentsInChildren<Animation>();
        if (animations != null)
        {
            foreach (Animation animation in animations)
            {
                animation.Stop();
                //Checa se existe alguma animation associada ao animator
                if (animation.clip != null)
                {
                    // Rewinds the default clip to time zero and samples it so the stopped pose
                    // matches the clip's start.
                    animation[animation.clip.name].time = 0;
                    animation.gameObject.SampleAnimation(animation.clip, 0);
                }
            }
        }
    }

    #endregion

    #region Collision

    private void OnTriggerEnter(Collider other)
    {
        // Landmarks are recognised by the other collider's GameObject name; any name besides the
        // two position markers goes to OnLandmarkReached.
        switch (other.name)
        {
            case "Battlefield25":
                mCurrentBattefieldLocation = Enums.BattlefieldPointsOfInterest.Position25;
                break;
            case "Battlefield75":
                mCurrentBattefieldLocation = Enums.BattlefieldPointsOfInterest.Position75;
                break;
            default:
                OnLandmarkReached(other.name);
                break;
        }
    }

    protected virtual void OnLandmarkReached(string name)
    {
        // The base only reacts to BattlefieldEnd; subclasses such as Warhead override this to use
        // other markers.
        if (name == "BattlefieldEnd")
        {
            OnFirstBattlefieldEndReached();
        }
    }

    protected void OnFirstBattlefieldEndReached()
    {
        // Dead or destroyed units are skipped, so a unit killed before the end does not also count
        // as reaching it; BattlefieldEndReached is raised without a null check, so it needs a
        // subscriber.
        if (!IsDead() && !mDestroyed)
        {
            List<int> tempColumnIndexes = GetCurrentColumnIndexes();

            BattlefieldEndReached(this, new BattlefieldRoleFinishedEventArgs(this, tempColumnIndexes, transform.position));
        }
    }

    public void OnBattlefieldCleared()
    {
        // The before-event and then the after-event fire, each only if subscribed; no state of the
        // unit changes here.
        if (BattlefieldCleared_Before != null)
        {
            BattlefieldCleared_Before(this, new BattlefieldRoleFinishedEventArgs(this, mCurrentColumnIndexes, transform.position));
        }
        if (BattlefieldCleared_After != null)
        {
            BattlefieldCleared_After(this, new BattlefieldRoleFinishedEventArgs(this, mCurrentColumnIndexes, transform.position));
        }
    }

    #endregion

    #region Custom Update

    public virtual void CustomUpdate(float deltaTime)
    {
        // Transform.Translate moves in local space by default, so velocity z moves the unit along
        // its own forward axis.
        transform.Translate(mVelocidade * deltaTime);
    }

    #endregion

    #region Event Arguments

    /// <summary>
    /// Carries the unit, its live column list and its position when the event fired.
    /// </summary>
    public class BattlefieldRoleFinishedEventArgs : EventArgs
    {
        public Spawnable Spawnable;

        public List<int> ColumnIndexes;

        public Vector3 SpawnablePosition;

        public BattlefieldRoleFinishedEventArgs(Spawnable s, List<int> colIndex, Vector3 spawnablePos)
        {
            Spawnable = s;
            ColumnIndexes = colIndex;
            SpawnablePosition = spawnablePos;
        }
    }

    #endregion
}
