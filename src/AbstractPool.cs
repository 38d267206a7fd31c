/*
 * Keeps one single-type pool per spawnable type, all built over one shared factory that each
 * subclass creates. Callers pop instances by type, collect every pooled element, and tick every
 * pool through CustomUpdate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class AbstractPool {

    private Dictionary<Type, AbstractSinglePool> mPools = new Dictionary<Type, AbstractSinglePool>();

    protected SpawnableFactory mSpawnableFactory;

    protected abstract void InitializePool();
    protected abstract void InitializeFactory( BattlefieldOverseer bfOverseer );

	/// <summary>
	/// The factory must exist first, because InsertToPool passes mSpawnableFactory to each pool's
	/// constructor; in the reverse order every pool would receive null.
	/// </summary>
	public AbstractPool(BattlefieldOverseer bfOverseer) {
        InitializeFactory(bfOverseer);
		InitializePool();
    }

    protected void InsertToPool<V,P>() where P : AbstractSinglePool where V : Spawnable {
        // P needs a public constructor taking a SpawnableFactory, or GetConstructor returns null
        // and Invoke throws. Inserting the same V twice replaces the earlier pool.
        mPools[typeof(V)] = (AbstractSinglePool)typeof(P).GetConstructor(new Type[] { typeof(SpawnableFactory) }).Invoke(new object[] { mSpawnableFactory });
    }

    /// <summary>
    /// Throws KeyNotFoundException for a type that was never inserted.
    /// </summary>
    public Spawnable Pop(Type type){
        return mPools[type].PopSpawnable();
	}

    public List<Spawnable> GetAllPooledSpawnables() {
        List<Spawnable> pooledSpawnables = new List<Spawnable>();

        mPools.ForEach(pool => { pooledSpawnables.AddRange(pool.Value.GetAllPooledElements(true, true)); });

		return pooledSpawnables;
	}

	public void CustomUpdate(float deltaTime) {
		mPools.ForEach(pool => { pool.Value.CustomUpdate(deltaTime); });
	}
}
