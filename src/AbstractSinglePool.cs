/*
 * Keeps a reusable supply of spawnables of one type, chosen by the subclass in SetSpawnableType,
 * which the constructor calls before filling the pool. Each spawnable sits in one of three lists:
 * mPool_In (ready to hand out), mPool_Out (handed out by PopSpawnable) or a limbo list of returned
 * spawnables with a timer. When a spawnable reaches the battlefield end, is destroyed or is
 * cleared, it moves from Out to limbo and stays active. CustomUpdate must be called each frame to
 * advance those timers and return spawnables to mPool_In once LIMBO_TIME seconds have built up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class AbstractSinglePool
{
    #region Attributes
    /// <summary>
    /// Seconds a returned spawnable waits in limbo, measured by summing the deltaTime values passed
    /// to CustomUpdate.
    /// </summary>
    private const float LIMBO_TIME = 2.0f;

    /// <summary>
    /// Off-screen spot where every reset spawnable is parked.
    /// </summary>
    Vector3 poolPosition = new Vector3(-100.0f, 0.0f, 0.0f);

    protected SpawnableFactory spawnableFactory;

    protected List<Spawnable> mPool_In;
    protected List<Spawnable> mPool_Out;

    /// <summary>
    /// Entries here have left mPool_Out but are not yet available to PopSpawnable.
    /// </summary>
    private List<PoolLimboElement> mPool_Limbo = new List<PoolLimboElement>();

    protected Type spawnableType;
    #endregion

    #region Constructors
    public AbstractSinglePool(SpawnableFactory factory)
    {
        spawnableFactory = factory;
        // SetSpawnableType must run first because InitializePool reads spawnableType. Being a
        // virtual call from the base constructor, the override runs before the subclass
        // constructor body.
        SetSpawnableType();
        InitializePool();
    }
    #endregion

    #region Methods
    public abstract void SetSpawnableType();

    private void InitializePool()
    {
        // Subclasses of EnemyVehicle or AlliedVehicle get three times the level's limit. For
        // example, a limit of 4 creates 12 objects up front. IsSubclassOf is false for those two
        // base types themselves, so they get a factor of 1.
        int fatorMultiplicadorPorType = spawnableType.IsSubclassOf(typeof(EnemyVehicle)) || spawnableType.IsSubclassOf(typeof(AlliedVehicle)) ? 3 : 1;

        mPool_In = new List<Spawnable>();
        mPool_Out = new List<Spawnable>();

        for (int i = 0; i < LevelDesign.Instance.GetSpawnablesBattlefieldMaxAmmount(spawnableType) * fatorMultiplicadorPorType; i++)
        {
            // Each new spawnable goes straight into mPool_In, deactivated.
            CreateSpawnableAndIncPool();
        }
    }

    private void CreateSpawnableAndIncPool()
    {
        Spawnable spawnable = spawnableFactory.Create(spawnableType);
        // Three end-of-role events share one handler that sends the spawnable to limbo.
        spawnable.BattlefieldEndReached += Spawnable_OnSpawnableBattlefieldRoleFinished;
        spawnable.SpawnableDestroyed_After += Spawnable_OnSpawnableBattlefieldRoleFinished;
        spawnable.SpawnableReleased += Spawnable_OnSpawnableReleased;
        spawnable.BattlefieldCleared_After += Spawnable_OnSpawnableBattlefieldRoleFinished;

        PushSpawnable(spawnable, true);
    }

    /// <summary>
    /// Takes and returns one spawnable from the pool. 
    /// If the pool is empty, the pool instantiates another spawnable and pushes it into the pool before returning it.
    /// </summary>
    public Spawnable PopSpawnable()
    {
        // The pool grows by one on demand, so popping never fails for lack of objects.
        if (mPool_In.Count == 0)
        {
            CreateSpawnableAndIncPool();
        }

        // Takes from the front, so the oldest available spawnable is reused first.
        Spawnable spawnable = mPool_In[0];
        mPool_In.RemoveAt(0);
        mPool_Out.Add(spawnable);
        return spawnable;
    }

    public void PushSpawnable(Spawnable s, bool directlyIntoPool)
    {
        if (directlyIntoPool)
        {
            s.gameObject.SetActive(false);
            PushSpawnableToPool(s);
        }
        else
        {
            // Limbo entries start at zero elapsed time and are not deactivated here. CustomUpdate
            // deactivates them later.
            mPool_Out.Remove(s);
            mPool_Limbo.Add(new PoolLimboElement(s, 0));
        }
        
        // Both branches reset the spawnable and move it to poolPosition.
        ResetSpawnable(s);
    }

    private void ResetSpawnable(Spawnable s)
    {
        s.transform.position = poolPosition; 
        s.Reset();
    }

    /// <summary>
    /// Returns a new list in the order In, then Out, then limbo, so the caller may change it
    /// without touching the pool's lists.
    /// </summary>
    public List<Spawnable> GetAllPooledElements(bool includeOutOfPool, bool includeLimbo)
    {
        List<Spawnable> result = new List<Spawnable>();

        result.AddRange(this.mPool_In);

        if (includeOutOfPool) result.AddRange(this.mPool_Out);
        if (includeLimbo) result.AddRange(this.mPool_Limbo.Select(delegate(PoolLimboElement limpoElement) 
        {
            return limpoElement.Spawnable;
        }));

        return result;
    }

    /// <summary>
    /// Pushes a spawnable into the pool
    /// </summary>
    private void PushSpawnableToPool(Spawnable s)
    {
        mPool_In.Add(s);
    }

    #region Event Handling
    public void Spawnable_OnSpawnableBattlefieldRoleFinished(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        // The spawnable is taken from the event arguments, not from sender.
        PushSpawnable(e.Spawnable, false);
    }

    public void Spawnable_OnSpawnableReleased(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        
    }

    #endregion

    #region CustomUpdate
    public void CustomUpdate(float deltaTime)
    {
        for (int idx = 0; idx < mPool_Limbo.Count; idx++)
        {
            mPool_Limbo.ElementAt(idx).ElapsedTime += deltaTime;
            // Once the summed time reaches LIMBO_TIME, the spawnable is deactivated and becomes
            // available to PopSpawnable again.
            if (mPool_Limbo.ElementAt(idx).ElapsedTime >= LIMBO_TIME)
            {
                mPool_Limbo.ElementAt(idx).Spawnable.gameObject.SetActive(false);
                PushSpawnableToPool(mPool_Limbo.ElementAt(idx).Spawnable);

                this.mPool_Limbo.RemoveAt(idx);
            }
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Pairs a returned spawnable with the seconds it has spent in limbo.
    /// </summary>
    private class PoolLimboElement
    {
        public Spawnable Spawnable;
        public float ElapsedTime;

        public PoolLimboElement(Spawnable spawnable, float elapsed)
        {
            this.Spawnable = spawnable;
            ElapsedTime = elapsed;
        }
    }
}
