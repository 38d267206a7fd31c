/*
 * Drives one particle effect on a GameObject. Each frame it takes new particles from its emitter,
 * sizes them from the animator, moves and ages them, and returns expired ones through their finish
 * event. Start clones the emitter and animator assets so that each instance keeps its own state.
 * At most mMaxParticles particles are animated and rotated per frame, taken in turn from
 * mUpdateOrder. The object deactivates itself once no particles remain and emission is off, or
 * when the enabling trick is not in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class TkParticleSystem : MonoBehaviour {
    private const int DEFAULT_MAX_PARTICLES = 2;
    public AbstractEmitter Emitter;
    public AbstractAnimator Animator;
    public GameObject ParticlePrefab;
    public bool UseEnablingTrick;
    public bool DestroyParticlesOnDeactivation;
    private bool mEmit;
    private bool mInPool;
    [SerializeField]
    private int mMaxParticles = 2;
    private List<Particle> particlesList = new List<Particle>();
    private List<Particle> mUpdateOrder = new List<Particle>();
    public static readonly Vector3 RotationVector = new Vector3(0f, 0f, 1f);
    private void Start() {
        // Cloning the emitter keeps its elapsed time and spawn step separate for each system that
        // uses the same asset.
        this.Emitter = (UnityEngine.Object.Instantiate(this.Emitter) as AbstractEmitter);
        this.Emitter.ParticlePrefab = this.ParticlePrefab;
        this.Emitter.ParentSystem = this;
        this.Emitter.StartSpawnStepRecalculation();
        this.Animator = (UnityEngine.Object.Instantiate(this.Animator) as AbstractAnimator);
        // Registers 10 particles for this prefab on every Start. This also lets the emitter's Pop
        // find the prefab key.
        ParticlePool.Instance.RegisterParticle(this.ParticlePrefab, 10);
    }
    private void OnDisable() {
        if (this.UseEnablingTrick) {
            // With the enabling trick, a disable that happens while emitting only stops emission.
            // A disable that happens while idle marks the system so that the next enable starts
            // emission.
            if (!this.mEmit) {
                this.mInPool = true;
            } else {
                this.mEmit = false;
            }
        }
        if (this.DestroyParticlesOnDeactivation) {
            for (int i = 0; i < this.particlesList.Count; i++) {
                Particle particle = this.particlesList[i];
                particle.CallActionFinished();
                this.particlesList.Remove(particle);
                this.mUpdateOrder.Remove(particle);
                // Items are removed while iterating forward, so i is stepped back to revisit the
                // index that the next item shifted into.
                i--;
            }
        }
    }
    private void OnEnable() {
        if (this.UseEnablingTrick && this.mInPool && !this.mEmit) {
            this.mEmit = true;
            this.mInPool = false;
        }
    }
    private void Update() {
        if (this.mEmit || !this.UseEnablingTrick) {
            foreach (Particle current in this.Emitter.Emit(Time.deltaTime)) {
                current.InitialSize = this.Animator.InitialSize + UnityEngine.Random.Range(-this.Animator.RandomInitialSize, this.Animator.RandomInitialSize);
                current.FinalSize = this.Animator.FinalSize + UnityEngine.Random.Range(-this.Animator.RandomFinalSize, this.Animator.RandomFinalSize);
                this.particlesList.Add(current);
                // New particles go to the front of mUpdateOrder so they are among the first
                // mMaxParticles animated this frame.
                this.mUpdateOrder.Insert(0, current);
            }
        }
        this.Animator.UpdateAnimation(IEnumerableExtensions.Take<Particle>(this.mUpdateOrder, Mathf.Min(this.mMaxParticles, this.mUpdateOrder.Count)));
        // Walks the processed slots backward and moves each one to the end, so the next frame
        // takes the following particles. For example, with order A B C D and a limit of 2, B and
        // then A are moved, giving C D B A.
        for (int i = Mathf.Min(this.mMaxParticles, this.mUpdateOrder.Count) - 1; i >= 0; i--) {
            Particle particle = this.mUpdateOrder[i];
            // Rotation uses the time since this particle last got its turn, which makes up for the
            // frames it was skipped.
            particle.Visual.transform.Rotate(TkParticleSystem.RotationVector * (particle.AngularVelocity * (Time.time - particle.LastUpdated)), Space.Self);
            // The visual is turned to face the main camera, keeping its current up vector.
            particle.Visual.transform.LookAt(Camera.main.transform, particle.Visual.transform.up);
            particle.LastUpdated = Time.time;
            this.mUpdateOrder.RemoveAt(i);
            this.mUpdateOrder.Add(particle);
        }
        for (int j = 0; j < this.particlesList.Count; j++) {
            Particle particle2 = this.particlesList[j];
            particle2.Visual.transform.Translate(particle2.Velocity * Time.deltaTime, Space.World);
            particle2.ElapsedTime += Time.deltaTime;
            // An expired particle goes back to the pool through its event and leaves both lists. j
            // is then stepped back for the shifted item.
            if (particle2.ElapsedTime >= particle2.Lifetime) {
                particle2.CallActionFinished();
                this.particlesList.Remove(particle2);
                this.mUpdateOrder.Remove(particle2);
                j--;
            }
        }
        if ((!this.mEmit && this.particlesList.Count == 0) || (!this.UseEnablingTrick && this.particlesList.Count == 0)) {
            base.gameObject.active = false;
        }
    }
}
