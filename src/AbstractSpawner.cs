/*
 * Places enemies on a column-based battlefield. Spawn draws a random count and runs one attempt
 * per unit. Each attempt finds free ground and aerial columns, lists the contiguous runs of them,
 * asks the BattlefieldOverseer which candidate types fit, and picks one by weighted chance. The
 * chosen instance comes from the pool, occupies its columns, is activated and given the HUD
 * camera, and then the Spawned hook lets subclasses react. Spawn_Force skips selection and lays
 * out a given type side by side. Both raise SpawnedEvent once per call with all spawnables placed
 * in that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

public abstract class AbstractSpawner
{
    protected AbstractPool mPool;
    protected BattlefieldOverseer mBattlefieldOverseer;
    protected AbstractRandomizer mRandomizer;
    protected ColumnOccupationConfigs mColumnOccupationConfigs;
    /// <summary>
    /// Handed to every placed spawnable; stays null until SetHUDCamera is called.
    /// </summary>
    private GameObject mHUDCamera;

    private bool _isUpdateBlocked;
    /// <summary>
    /// Only subclasses can change this; BossSpawner raises it while a boss is on the field.
    /// </summary>
    public bool IsUpdateBlocked
    {
        get
        {
            return _isUpdateBlocked;
        }
        protected set
        {
            _isUpdateBlocked = value;
        }
    }

    private bool _forgiveFailedSpawns;
    public bool ForgiveFailedSpawns
    {
        get
        {
            return _forgiveFailedSpawns;
        }
        private set
        {
            _forgiveFailedSpawns = value;
        }
    }

    public event EventHandler<SpawnedEventArgs> SpawnedEvent;

    public AbstractSpawner(BattlefieldOverseer bfOverseer, ColumnOccupationConfigs columnOccupationConfigs, AbstractPool pool, AbstractRandomizer randomizer, bool forgiveFailedSpawns)
    {
        mBattlefieldOverseer = bfOverseer;
        mColumnOccupationConfigs = columnOccupationConfigs;
        mPool = pool;
        mRandomizer = randomizer;
        ForgiveFailedSpawns = forgiveFailedSpawns;
        // The tutorial handler is subscribed only if the tutorial is active when the spawner is
        // built; OnGameReset removes it under the same condition.
        if(TutorialManager.Instance.Active)
        {
            SpawnedEvent += TutorialManager.Instance.HandleEvent;
        }
    }
    #region Public Methods
    public abstract Type[] GetCompletePossiblesList();
    public abstract Dictionary<Type, float> GetSpawnChances();
    public abstract float GetSpawnTimer();
    public abstract bool CanSpawn(Type tipoSpawnable);
    /// <summary>
    /// Hook run after each placed spawnable is activated, from both SpawnSpawnable and Spawn_Force;
    /// the base does nothing.
    /// </summary>
    protected virtual void Spawned(Spawnable spawnable)
    {

    }

    public virtual bool GetAccelerateFirstSpawn()
    {
        return false;
    }

    public bool IsSpawnableAbleToWork()
    {
        // True when at least one type's chance is not within 0.001 of zero; an empty chances table
        // gives false.
        return GetSpawnChances().Any(kvp => !kvp.Value.Aproximate(0, 0.001f));
    }
    #endregion

    #region Private Methods
    public void SetHUDCamera(GameObject hudCamera)
    {
        mHUDCamera = hudCamera;
    }

    public bool Spawn()
    {
        int spawnAmmount = mRandomizer.GetRandomAmmount(LevelDesign.Instance.GetSpawnAmmountChances());
        List<Spawnable> spawnedSpawnables = new List<Spawnable>();
        // An attempt returns null when no columns or types fit, and those attempts are dropped, so
        // fewer than spawnAmmount may be placed.
        Util.Repeat(spawnAmmount, () =>
            {
                Spawnable spawned = SpawnSpawnable(null);
                if(spawned != null)
                {
                    spawnedSpawnables.Add(spawned);
                }
            });
        // Fires even when nothing was placed, with an empty array.
        if (SpawnedEvent != null)
        {
            // The args come from a shared pool and are disposed as soon as the handlers return, so
            // handlers should copy Spawnables rather than keep the args.
            using (GenericReusable<SpawnedEventArgs> args = GenericReusablePool<SpawnedEventArgs>.Instance.Acquire())
            {
                args.Value.Init(spawnedSpawnables.ToArray());
                SpawnedEvent(this, args);
            }
        }
        return spawnedSpawnables.Count > 0;
    }

    public IEnumerable<Spawnable> Spawn_Force(Type spawnableType, int quantity, int firstColumn = -1)
    {
        List<Spawnable> resultList = new List<Spawnable>();
        int requiredColumns = mBattlefieldOverseer.GetSpawnableRequiredColumnQuantity(spawnableType);
        // A negative firstColumn centres the group: with a hypothetical 6 columns, 2 required per
        // instance and quantity 2, (6 - 4) / 2 = 1; integer division puts an odd leftover column
        // on the right.
        int howManyColumnsItTakes = firstColumn < 0 ? (Constantes.BATTLEFIELD_COLLUMN_AMMOUNT - (requiredColumns * quantity)) / 2 : firstColumn;
        
        // Each instance gets requiredColumns consecutive columns, continuing where the previous
        // one ended; start 1 with 2 columns and quantity 2 gives [1,2] and [3,4].
        List<List<int>> columnCombination = new List<List<int>>();
        for (int j = 0; j < quantity; j++)
        {
            columnCombination.Add(new List<int>());
            for (int z = 0; z < requiredColumns; z++)
            {
                columnCombination[j].Add(howManyColumnsItTakes++);
            }
        }

        for (int j = 0; j < quantity; j++)
        {
            // Unlike SpawnSpawnable, no free-column check or chance filter runs here; the computed
            // columns are occupied as they are.
            Spawnable mSpawnedSpawnable = mPool.Pop(spawnableType);
            mBattlefieldOverseer.OccupyColumn(columnCombination[j], mSpawnedSpawnable);
            mSpawnedSpawnable.Activate(columnCombination[j]);
            mSpawnedSpawnable.SetHUDCamera(mHUDCamera);
            Spawned(mSpawnedSpawnable);
            resultList.Add(mSpawnedSpawnable);
        }
        if (SpawnedEvent != null)
        {
            using (var args = GenericReusablePool<SpawnedEventArgs>.Instance.Acquire())
            {
                args.Value.Init(resultList.ToArray());
                SpawnedEvent(this, args);
            }
        }
        return resultList;
    }

    private Spawnable SpawnSpawnable(Type[] selectedPossibleTypes)
    {
        List<int> possibleColumnIndexes = mBattlefieldOverseer.GetPossibleColumnIndexes(BattlefieldOccupation.eTraficType.Ground);
        List<int> possibleAerialColumnIndexes = mBattlefieldOverseer.GetPossibleColumnIndexes(BattlefieldOccupation.eTraficType.Aerial);
        // Proceeds if either lane has a free column; otherwise returns null.
        if (possibleColumnIndexes.Count > 0 || possibleAerialColumnIndexes.Count > 0)
        {
            //Get columns combinations for vehicles
            List<Structs.ColumnCombination> possibleColumnCombinations = GetPossibleColumnCombinations(possibleColumnIndexes);

            //Get columns combinations for planes
            List<Structs.ColumnCombination> possibleAerialColumnCombinations = GetPossibleColumnCombinations(possibleAerialColumnIndexes);
            
            // Null means the subclass's full list. Each type is matched only against the
            // combinations of its own traffic type. It must have a key in GetSpawnChances because
            // the indexer is used, and types with zero chance are dropped.
            Type[] typeSource = selectedPossibleTypes == null ? GetCompletePossiblesList() : selectedPossibleTypes;
            //Merge all type possibilities: ground and aerial ones
            ICollection<Type> possibleTypes = Util.Merge(
                mBattlefieldOverseer.GetPossibleSpawns(possibleColumnCombinations, typeSource.Where(type => BattlefieldOccupation.GetTraficType(type) == BattlefieldOccupation.eTraficType.Ground)).Where(type => GetSpawnChances()[type] > 0).ToArray(),
                mBattlefieldOverseer.GetPossibleSpawns(possibleAerialColumnCombinations, typeSource.Where(type => BattlefieldOccupation.GetTraficType(type) == BattlefieldOccupation.eTraficType.Aerial)).Where(type => GetSpawnChances()[type] > 0).ToArray()
            );
            if (!possibleTypes.IsEmpty())
            {
                // Weighted pick among the types that fit, using the same chances table.
                Type selectedSpawnableType = mRandomizer.GetRandomType(possibleTypes, GetSpawnChances());
                Spawnable spawnedSpawnable = mPool.Pop(selectedSpawnableType);

                IEnumerable<int> selectedColumnCombination;
                // The lane is decided by whether the pooled instance implements FlyingEnemy, not
                // by GetTraficType.
                if (spawnedSpawnable is FlyingEnemy)
                {
                    selectedColumnCombination = ChooseColumnCombination(possibleAerialColumnCombinations, selectedSpawnableType);
                }
                else
                {
                    selectedColumnCombination = ChooseColumnCombination(possibleColumnCombinations, selectedSpawnableType);
                }

                mBattlefieldOverseer.OccupyColumn(
                    selectedColumnCombination,
                    spawnedSpawnable);


                spawnedSpawnable.Activate(selectedColumnCombination);
                spawnedSpawnable.SetHUDCamera(mHUDCamera);
                Spawned(spawnedSpawnable);
                return spawnedSpawnable;
            }
        }
        return null;
    }

    /// <summary>
    /// Lists every run of consecutive indexes by start and length: [0,1,2,4] gives
    /// (0,1),(0,2),(0,3),(1,1),(1,2),(2,1),(4,1); empty input gives an empty list.
    /// </summary>
    private List<Structs.ColumnCombination> GetPossibleColumnCombinations(List<int> possibleIndexes)
    {
        List<Structs.ColumnCombination> resultList = new List<Structs.ColumnCombination>();
        IEnumerableExtensions.Range(0, possibleIndexes.Count).ForEach(i =>
            {
                var j = i - 1;
                // The inner loop leaves Count = j - i + 1; the run grows while the next index is
                // exactly one higher, which relies on ascending input.
                do
                {
                    j++;
                    Structs.ColumnCombination columnCombination = new Structs.ColumnCombination();
                    columnCombination.StartIndex = possibleIndexes[i];
                    for (int k = i; k <= j; k++)
                    {
                        columnCombination.Count++;
                    }
                    resultList.Add(columnCombination);
                } while (j + 1 < possibleIndexes.Count && possibleIndexes[i] + (j - i) + 1 == possibleIndexes[j + 1]);
            });
        return resultList;
    }

    private IEnumerable<int> ChooseColumnCombination(List<Structs.ColumnCombination> possibleColumnCombinations, Type tipoVeiculo)
    {
        // Keeps combinations where the overseer says this single type fits; the query is lazy, so
        // it is evaluated again for Count and ElementAt.
        var combinationsWherePossbleToSpawnVehicle = possibleColumnCombinations.Where(possibleColumnCombination => !mBattlefieldOverseer.GetPossibleSpawns(new List<Structs.ColumnCombination> { possibleColumnCombination }, new List<Type> { tipoVeiculo }).IsEmpty());
        // The integer Range excludes its upper bound, giving a uniform pick among the fitting
        // combinations.
        var selectedIndex = UnityEngine.Random.Range(0, combinationsWherePossbleToSpawnVehicle.Count());
        return combinationsWherePossbleToSpawnVehicle.ElementAt(selectedIndex).GetColumnsList();
    }

    private bool IsListaOrdenadaCrescentemente(List<int> possibleIndexes)
    {
        // True when each element is strictly smaller than the next.
        return IEnumerableExtensions.Range(0, possibleIndexes.Count - 1).TrueForAll(i => possibleIndexes[i] < possibleIndexes[i + 1]);
    }

    public void OnGameReset()
    {
        if (TutorialManager.Instance.Active)
        {
            SpawnedEvent -= TutorialManager.Instance.HandleEvent;
        }
    }
    #endregion

    /// <summary>
    /// Pooled event payload; Init replaces the array on each reuse.
    /// </summary>
    public class SpawnedEventArgs : EventArgs
    {
        public Spawnable[] Spawnables;

        public SpawnedEventArgs()
        {
            
        }

        public void Init(Spawnable[] spawnables)
        {
            Spawnables = spawnables;
        }
    }
}
