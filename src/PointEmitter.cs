/*
 * Emits particles from the parent system's position, yielding each one lazily after popping it
 * from the pool and activating it. In one-shot mode it emits a random count once and then disables
 * itself. Otherwise, the count is how many spawn steps fit in the accumulated time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class PointEmitter : AbstractEmitter {
    public override IEnumerable<Particle> Emit(float deltaTime) {
        if (Enabled) {
            int i;
            if (OneShot) {
                // The cast truncates the random value. A range of 25 to 25 gives 25, and a draw of
                // 2.7 gives 2.
                i = (int)UnityEngine.Random.Range(MinEmission, MaxEmission);
                Enabled = false;
            } else {
                mElapsedStepTime += deltaTime;
                i = 0;
                // For example, with a step of 0.04 s and 0.1 s accumulated, this loop yields 2
                // particles and carries 0.02 s over to the next frame.
                while (mElapsedStepTime > mSpawnStep) {
                    i++;
                    mElapsedStepTime -= mSpawnStep;
                }
            }
            // Because Emit is an iterator, none of this runs until the caller enumerates the
            // result.
            Vector3 center = ParentSystem.transform.position;
            Quaternion rotation = ParentSystem.transform.rotation;
            while (i > 0) {
                Particle p = ParticlePool.Instance.Pop(ParticlePrefab);
                if (EmitInLocalSpace) {
                    // In local space, particles become children of the system's transform and so
                    // follow its movement.
                    p.Visual.transform.parent = ParentSystem.transform;
                }
                // Each velocity axis gets its own symmetric random offset around the base value,
                // and the angular velocity gets one as well.
                p.Activate(Lifetime, Velocity + new Vector3(UnityEngine.Random.Range(-RandomVelocity.x, RandomVelocity.x), UnityEngine.Random.Range(-RandomVelocity.y, RandomVelocity.y), UnityEngine.Random.Range(-RandomVelocity.z, RandomVelocity.z)), AngularVelocity + UnityEngine.Random.Range(-RandomAngularVelocity, RandomAngularVelocity), RandomRotation, center, rotation);
                yield return p;
                i--;
            }
        }
    }
}
