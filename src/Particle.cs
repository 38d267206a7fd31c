/*
 * Wraps one instantiated copy of a prefab together with its motion, size and lifetime state.
 * Activate readies it for a new run, and CallActionFinished raises ActionFinished so that its
 * owner, the pool, can reclaim it.
 */
using System;
using UnityEngine;
public class Particle {
    public event EventHandler ActionFinished;
    public Particle(GameObject prefab) {
        this.Prefab = prefab;
        // Each Particle creates its own scene object when constructed. The prefab reference is
        // kept so the pool can file the particle back under the same key.
        this.Visual = (UnityEngine.Object.Instantiate(this.Prefab) as GameObject);
        this.Tk2dSprite = this.Visual.GetComponent<tk2dSprite>();
    }
    public tk2dSprite Tk2dSprite {
        get;
        private set;
    }
    public GameObject Prefab {
        get;
        private set;
    }
    public GameObject Visual {
        get;
        private set;
    }
    public float Lifetime {
        get;
        private set;
    }
    public Vector3 Velocity {
        get;
        set;
    }
    public float AngularVelocity {
        get;
        set;
    }
    public float ElapsedTime {
        get;
        set;
    }
    public float LastUpdated {
        get;
        set;
    }
    public float InitialSize {
        get;
        set;
    }
    public float FinalSize {
        get;
        set;
    }
    public void Activate(float lifetime, Vector3 velocity, float angularVelocity, bool rotation, Vector3 center, Quaternion parentRotation) {
        this.Lifetime = lifetime;
        this.ElapsedTime = 0f;
        this.Velocity = velocity;
        this.AngularVelocity = angularVelocity;
        // The rotation is reset to the parent's rotation before the optional random spin. Because
        // of this, spins from earlier reuses do not accumulate.
        this.Visual.transform.rotation = parentRotation;
        if (rotation) {
            this.Visual.transform.Rotate(TkParticleSystem.RotationVector * UnityEngine.Random.Range(0f, 360f), Space.Self);
        }
        this.Visual.transform.position = center;
    }
    public void CallActionFinished() {
        // The event is raised without a null check, so it needs a subscriber. Particles created by
        // ParticlePool are always subscribed.
        this.ActionFinished(this, EventArgs.Empty);
    }
}
