/*
 * Holds the shared spawn settings for a particle emitter as a Unity asset, and clamps the emission
 * rates and lifetime to non-negative values when they are set. Subclasses implement Emit to
 * produce one frame's particles, using mSpawnStep and mElapsedStepTime from here.
 * StartSpawnStepRecalculation must be called before the emitter is used. It starts a coroutine
 * that picks a new spawn step from a random rate every second and then schedules itself again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public abstract class AbstractEmitter : ScriptableObject {
    public GameObject ParticlePrefab {
        get {
            return mParticlePrefab;
        }
        set {
            mParticlePrefab = value;
        }
    }
    [ShowInInspectorAttribute]
    public bool Enabled {
        get {
            return mEnabled;
        }
        set {
            mEnabled = value;
        }
    }
    [ShowInInspectorAttribute]
    public float MinEmission {
        get {
            return mMinEmission;
        }
        // Only negative values are clamped here. Nothing keeps MinEmission at or below
        // MaxEmission.
        set {
            mMinEmission = Mathf.Max(0f, value);
        }
    }
    [ShowInInspectorAttribute]
    public float MaxEmission {
        get {
            return mMaxEmission;
        }
        set {
            mMaxEmission = Mathf.Max(0f, value);
        }
    }
    [ShowInInspectorAttribute]
    public float Lifetime {
        get {
            return mLifetime;
        }
        set {
            // A lifetime of 0 means a particle expires on its first update, because
            // TkParticleSystem checks ElapsedTime >= Lifetime.
            mLifetime = Mathf.Max(0f, value);
        }
    }
    [ShowInInspectorAttribute]
    public Vector3 Velocity {
        get {
            return this._velocity;
        }
        set {
            this._velocity = value;
        }
    }
    [ShowInInspectorAttribute]
    public Vector3 RandomVelocity {
        get {
            return mRandomVelocity;
        }
        set {
            mRandomVelocity = value;
        }
    }
    [ShowInInspectorAttribute]
    public float AngularVelocity {
        get {
            return mAngulaVelocity;
        }
        set {
            mAngulaVelocity = value;
        }
    }
    [ShowInInspectorAttribute]
    public float RandomAngularVelocity {
        get {
            return mRandomAngularVelocity;
        }
        set {
            mRandomAngularVelocity = value;
        }
    }
    [ShowInInspectorAttribute]
    public bool RandomRotation {
        get {
            return mRandomRotation;
        }
        set {
            mRandomRotation = value;
        }
    }
    [ShowInInspectorAttribute]
    public bool OneShot {
        get {
            return mOneShot;
        }
        set {
            mOneShot = value;
        }
    }
    [ShowInInspectorAttribute]
    public bool EmitInLocalSpace {
        get {
            return mEmitInLocalSpace;
        }
        set {
            mEmitInLocalSpace = value;
        }
    }
    public TkParticleSystem ParentSystem {
        get {
            return mParentSystem;
        }
        set {
            mParentSystem = value;
        }
    }
    /// <summary>
    /// Implementations return the particles spawned for the given frame time. The parent system
    /// enumerates the result once per Update.
    /// </summary>
    public abstract IEnumerable<Particle> Emit(float deltaTime);
    /// <summary>
    /// The returned coroutine is stored in StepRecalculationCoroutine so that derived classes can
    /// reach it.
    /// </summary>
    public void StartSpawnStepRecalculation() {
        StepRecalculationCoroutine = AsyncManager.Execute((MonoBehaviour)null, new Func<IEnumerator>(this.RecalculateSpawnStep));
    }
    private IEnumerator RecalculateSpawnStep() {
        // The spawn step is measured in seconds per particle. With the default rate of 25 per
        // second, the step is 1/25 = 0.04 s. If both bounds are 0, the float division gives
        // infinity, and the point emitter's accumulation loop then emits nothing.
        mSpawnStep = 1f / UnityEngine.Random.Range(MinEmission, MaxEmission);
        yield return new WaitForSeconds(1f);
        // Rather than looping, the coroutine reschedules itself through AsyncManager after one
        // second. Each round replaces the stored coroutine handle.
        StepRecalculationCoroutine = AsyncManager.Execute((MonoBehaviour)null, new Func<IEnumerator>(this.RecalculateSpawnStep));
    }
    private const float SPAWN_STEP_RECALCULATION_TIME = 1f;
    /// <summary>
    /// This is the time accumulated toward the next spawn. Subclasses carry it across frames and
    /// subtract one step per particle.
    /// </summary>
    protected float mElapsedStepTime;
    protected Coroutine StepRecalculationCoroutine;
    private GameObject mParticlePrefab;
    [HideInInspector]
    [SerializeField]
    private Vector3 mRandomVelocity;
    [SerializeField]
    [HideInInspector]
    private float mAngulaVelocity;
    [SerializeField]
    [HideInInspector]
    private float mRandomAngularVelocity;
    [SerializeField]
    [HideInInspector]
    private bool mRandomRotation;
    [SerializeField]
    [HideInInspector]
    private bool mOneShot;
    [SerializeField]
    [HideInInspector]
    private bool mEmitInLocalSpace;
    private TkParticleSystem mParentSystem;
    /// <summary>
    /// This step is used until the first recalculation runs, and it gives one particle per second.
    /// </summary>
    protected float mSpawnStep = 1f;
    [SerializeField]
    [HideInInspector]
    private bool mEnabled = true;
    [SerializeField]
    [HideInInspector]
    private float mMinEmission = 25f;
    [SerializeField]
    [HideInInspector]
    private float mMaxEmission = 25f;
    [SerializeField]
    [HideInInspector]
    private float mLifetime = 2f;
    [HideInInspector]
    [SerializeField]
    private Vector3 _velocity = new Vector3(0f, 0f, 0f);
}
