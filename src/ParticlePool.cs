/*
 * Keeps one process-wide pool of reusable particles, with one list per prefab; the static
 * constructor creates it eagerly. RegisterParticle fills a prefab's list, Pop hands out the front
 * entry and grows the list when it is empty, and Push parks a particle as an inactive child of a
 * holder object. Every pooled particle is subscribed, so raising its ActionFinished returns it
 * through Push.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ParticlePool {
    private const int DEFAULT_PARTICLE_QUANTITY = 10;
    private Dictionary<GameObject, List<Particle>> mPool = new Dictionary<GameObject, List<Particle>>();
    private GameObject mPoolObject;
    private Vector3 mPoolPosition = new Vector3(50f, 0f, 0f);
    private static ParticlePool mInstance;
    private static readonly Quaternion EULER_ZERO;
    public ParticlePool() {
        // A single holder object, named after this type, parents all idle particle visuals at
        // mPoolPosition.
        this.mPoolObject = new GameObject(base.GetType().ToString());
        this.mPoolObject.transform.position = this.mPoolPosition;
    }
    static ParticlePool() {
        ParticlePool.EULER_ZERO = Quaternion.Euler(Vector3.zero);
        ParticlePool.Instance = new ParticlePool();
    }
    public static ParticlePool Instance {
        get {
            return ParticlePool.mInstance;
        }
        private set {
            ParticlePool.mInstance = value;
        }
    }
    /// <summary>
    /// Repeat calls for the same prefab add more particles each time. The list is created only on
    /// the first call.
    /// </summary>
    public void RegisterParticle(GameObject prefab, int quantity = 10) {
        if (!this.mPool.ContainsKey(prefab)) {
            this.mPool.Add(prefab, new List<Particle>());
        }
        for (int i = quantity; i > 0; i--) {
            this.CreateParticleAndIncPool(prefab);
        }
    }
    private void CreateParticleAndIncPool(GameObject prefab) {
        Particle particle = new Particle(prefab);
        particle.Visual.transform.parent = this.mPoolObject.transform;
        particle.ActionFinished += this.OnParticleActionFinished;
        this.Push(particle);
    }
    public void Push(Particle p) {
        p.Visual.transform.parent = this.mPoolObject.transform;
        p.Visual.transform.position = this.mPoolPosition;
        p.Visual.transform.rotation = ParticlePool.EULER_ZERO;
        // Idle particles are deactivated and parked at the holder. This undoes any re-parenting
        // that local-space emission applied.
        p.Visual.SetActiveRecursively(false);
        this.mPool[p.Prefab].Add(p);
    }
    public Particle Pop(GameObject prefab) {
        // The prefab must be registered first. An unknown key makes the dictionary indexer throw
        // KeyNotFoundException.
        if (this.mPool[prefab].Count == 0) {
            this.CreateParticleAndIncPool(prefab);
        }
        // Pop takes from the front of the list, which holds the earliest-pushed idle particle.
        Particle particle = this.mPool[prefab][0];
        this.mPool[prefab].RemoveAt(0);
        particle.Visual.SetActiveRecursively(true);
        return particle;
    }
    private void OnParticleActionFinished(object sender, EventArgs e) {
        this.Push(sender as Particle);
    }
}
