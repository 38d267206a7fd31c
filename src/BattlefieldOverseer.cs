/*
 * Keeps track of which spawnables hold which battlefield columns in the aerial and ground layers,
 * picks the spawnable types and columns that are free for the next spawn, and republishes
 * spawnable, boss and gold box events to its own listeners. The factory's creation event has to be
 * routed to SpawnableFactory_OnSpawnableCreated so that each new spawnable's end-reached and
 * destroyed events reach this class, which then frees that spawnable's columns. OccupyColumn and
 * FreeColumn keep the per-type count in mVehiclesAmmount in step with the occupation. Kills are
 * tallied per type during a match and added to persistent counters on OnGameReset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattlefieldOverseer
{
	private BattlefieldOccupation mBattlefieldOccupation;
	/// <summary>
	/// Number of spawnables of each type that currently hold columns. The key is created on the
	/// first OccupyColumn for a type, so FreeColumn must only run for a type that was occupied
	/// before.
	/// </summary>
	private Dictionary<Type, int> mVehiclesAmmount;
	private ColumnOccupationConfigs mColumnOccupationConfigs;
	private OnFireManager mOnFireManager;
	
	public event EventHandler<Spawnable.BattlefieldRoleFinishedEventArgs> SpawnableReachedEnd;
	public event EventHandler<Spawnable.BattlefieldRoleFinishedEventArgs> SpawnableDestroyed_After;
	public event EventHandler<Spawnable.BattlefieldRoleFinishedEventArgs> SpawnableDestroyed_Before;
	public event EventHandler<AbstractBoss.BossHitEventArgs> BossHit;
	public event EventHandler<GoldBox.GoldBoxHitEventArgs> OverseerGoldBoxHit;
	public event EventHandler<AbstractBoss.BossEnteredBattlefieldEventArgs> BossEnteredBattlefield;
	
	/// <summary>
	/// Seeded with zero for every type returned by Util.GetSubclasses, so the increment on
	/// destruction always finds its key.
	/// </summary>
	public Dictionary<Type, int> MatchKilledSpawnables { get; private set; }
	public bool Paused { get; set; }
	
	/// <summary>
	/// Sets each listed type back to zero instead of removing the keys.
	/// </summary>
	private void ResetMatchKillCount()
	{
		Util.GetSubclasses<Spawnable>(true).ForEach(
			(spawnable) => { MatchKilledSpawnables[spawnable] = 0; });
	}
	
	
	/// <summary>
	/// Subscribes only while the tutorial is active. Each call adds another handler, so every call
	/// should be paired with DeactivateTutorialEvents.
	/// </summary>
	public void ActivateTutorialEvents()
	{
		if (TutorialManager.Instance.Active)
		{
			SpawnableReachedEnd += TutorialManager.Instance.HandleEvent;
			SpawnableDestroyed_After += TutorialManager.Instance.HandleEvent;
		}
	}
	
	public void DeactivateTutorialEvents()
	{
		if (TutorialManager.Instance.Active)
		{
			SpawnableReachedEnd -= TutorialManager.Instance.HandleEvent;
			SpawnableDestroyed_After -= TutorialManager.Instance.HandleEvent;
		}
	}
	
	public int GetSpawnableRequiredColumnQuantity(Type spawnableType)
	{
		int columnQuantity;
		mColumnOccupationConfigs.TryGetValue(spawnableType.ToString(), out columnQuantity);
		
		return columnQuantity;
	}
	
	public ICollection<Type> GetPossibleSpawns(IEnumerable<Structs.ColumnCombination> columnCombinations, IEnumerable<Type> completePossiblesList)
	{
		// Keeps only the types that are below their per-level battlefield cap. A type never placed
		// counts as zero; with a cap of 2 and two already on the field, the type is dropped.
		var possibles = completePossiblesList.Where(
			(Type type) =>
			{
				int battlefieldTypeMaxAmmount;
				
				if (!mVehiclesAmmount.TryGetValue(type, out battlefieldTypeMaxAmmount))
				{
					battlefieldTypeMaxAmmount = 0;
				}
			
				return battlefieldTypeMaxAmmount < LevelDesign.Instance.GetSpawnablesBattlefieldMaxAmmount(type);
			}
			).Where(
			(Type type) =>
			{
				// checks if there is a columnCombination with the required count for the spawnable
				// if not, it returns false so this type is removed from the list of possibles
				var columnCombinationsWithCount = columnCombinations.Where(
					(Structs.ColumnCombination columnCombination) =>
					{
						int requiredColumnQuantity;
						mColumnOccupationConfigs.TryGetValue(type.ToString(), out requiredColumnQuantity);
						return columnCombination.Count == requiredColumnQuantity;
					}
				);
				
				// if there is, it checks if this combination is violated by some vehicle
				// if some of them is violated, it returns false so the spawnable is removed
				return columnCombinationsWithCount.Any(
					(Structs.ColumnCombination columnCombination) => columnCombination.GetColumnsList().TrueForAll(
						(int columnIndex) => mBattlefieldOccupation.GetColumnOccupation(columnIndex, BattlefieldOccupation.GetTraficType(type)).TrueForAll(
							(Spawnable spawnable) => (spawnable.GetCurrentBattlefieldLocation() >= Enums.BattlefieldPointsOfInterest.End)
								|| (Util.Compare(LevelDesign.Instance.GetSpawnableSpeed(type, false), LevelDesign.Instance.GetSpawnableSpeed(
																spawnable.GetType(), false), 0.001f) <= 0)
							)
						)
					);
			}
			);
		
		// Types on the level's blocked list are removed last, and the lazy filters only run when
		// this list is built.
		return new List<Type>(possibles.Except(LevelDesign.Instance.GetBlockedSpawnsList()));
	}
	
	public List<int> GetPossibleColumnIndexes(BattlefieldOccupation.eTraficType traficType)
	{
		// A column with no occupants in the given layer always passes.
		var possibles = IEnumerableExtensions
							.Range(0, 6)
							.Where((int column) => mBattlefieldOccupation.GetColumnOccupation(column, traficType).TrueForAll(
								(Spawnable spawnable) => (spawnable.GetCurrentBattlefieldLocation() >= Enums.BattlefieldPointsOfInterest.Position25)
									&& !spawnable.GetType().IsSubclassOf(typeof(AbstractBoss)))
			); //cannot put another vehicle while a boss, or a vehicle with battlefieldLocation lower than Position25, is on these columns
		
		return new List<int>(possibles);
	}
	
	/// <summary>
	/// The first vehicle of a type adds the key with 0, which the increment then raises to 1.
	/// </summary>
	public void OccupyColumn(IEnumerable<int> columnIndexes, Spawnable vehicle)
	{
		mBattlefieldOccupation.OccupyColumn(columnIndexes, vehicle);
		
		if (!mVehiclesAmmount.ContainsKey(vehicle.GetType()))
		{
			mVehiclesAmmount.Add(vehicle.GetType(), 0);
		}
		
		mVehiclesAmmount[vehicle.GetType()]++;
	}
	
	private void FreeColumn(List<int> columnIndexes, Spawnable vehicle)
	{
		mBattlefieldOccupation.FreeColumn(columnIndexes, vehicle);
		
		mVehiclesAmmount[vehicle.GetType()]--;
	}
	
	/// <summary>
	/// Every created spawnable gets the end-reached handler and both destroyed handlers. Gold boxes
	/// and bosses also get their own handlers, and a boss keeps the generic ones as well.
	/// </summary>
	public void SpawnableFactory_OnSpawnableCreated(object sender, SpawnableFactory.OnSpawnableCreatedEventArgs e)
	{
		e.createdSpawnable.BattlefieldEndReached += HandleSpawnableOnBattlefieldEndReached;
		e.createdSpawnable.SpawnableDestroyed_After += HandleSpawnableDestroyed_After;
		e.createdSpawnable.SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
		
		if (e.createdSpawnable is GoldBox)
		{
			(e.createdSpawnable as GoldBox).GoldBoxHit += HandleGoldBoxHit;
		}
		
		if (e.createdSpawnable is AbstractBoss)
		{
			(e.createdSpawnable as AbstractBoss).BossEnteredBattlefield += HandleBossEnteredBattlefield;
			(e.createdSpawnable as AbstractBoss).BossHit += HandleBossHit;
		}
	}
	
	/// <summary>
	/// Forwards the event with the boss as sender, while the gold box relay sends this overseer
	/// instead.
	/// </summary>
	private void HandleBossEnteredBattlefield(object sender, AbstractBoss.BossEnteredBattlefieldEventArgs e)
	{
		if (BossEnteredBattlefield != null)
		{BossEnteredBattlefield(sender, e);}
	}
	
	private void HandleBossHit(object sender, AbstractBoss.BossHitEventArgs e)
	{
		if (BossHit != null)
		{BossHit(sender, e);}
	}
	
	private void HandleGoldBoxHit(object sender, GoldBox.GoldBoxHitEventArgs e)
	{
		if (OverseerGoldBoxHit != null)
		{
			OverseerGoldBoxHit(this, e);
		}
	}

	/// <summary>
	/// Counts the kill and frees the columns before notifying, so listeners already see the updated
	/// occupation and counts. The args are rewrapped with this overseer as sender.
	/// </summary>
	private void HandleSpawnableDestroyed_After(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
	{
		MatchKilledSpawnables[e.Spawnable.GetType()]++;
		
		FreeColumn(e.ColumnIndexes, e.Spawnable);
		if (SpawnableDestroyed_After != null)
		{
			SpawnableDestroyed_After(this, new SpawnableDestroyedAfterEventArgs(e.Spawnable, e.ColumnIndexes, e.SpawnablePosition));
		}
	}
	
	/// <summary>
	/// Passes the original args through while the spawnable still holds its columns.
	/// </summary>
	private void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
	{
		if (SpawnableDestroyed_Before != null)
		{SpawnableDestroyed_Before(this, e);}
	}
	
	/// <summary>
	/// Frees the columns without counting a kill.
	/// </summary>
	private void HandleSpawnableOnBattlefieldEndReached(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
	{
		FreeColumn(e.ColumnIndexes, e.Spawnable);
		SpawnableReachedEnd(this, new SpawnableReachedEndEventArgs(e.Spawnable, e.ColumnIndexes, e.SpawnablePosition));
	}
	
	public List<List<Spawnable>> GetBattlefieldOccupation(BattlefieldOccupation.eTraficType traficType)
	{
		return mBattlefieldOccupation.GetBattlefieldOccupation(traficType);
	}
	
	/// <summary>
	/// A spawnable that spans several columns appears in several occupation lists, so Contains
	/// keeps a single copy, and dead spawnables are left out. The result is a new list, which lets
	/// callers free columns while they iterate over it.
	/// </summary>
	public IEnumerable<Spawnable> GetAllBattlefieldSpawnables()
	{
		List<Spawnable> spawnables = new List<Spawnable>();
		
		Util.Merge(mBattlefieldOccupation.GetBattlefieldOccupation(BattlefieldOccupation.eTraficType.Aerial).ToArray(),
												mBattlefieldOccupation.GetBattlefieldOccupation(BattlefieldOccupation.eTraficType.Ground).ToArray())
					.ForEach((List<Spawnable> spawnableList) =>
								spawnableList.ForEach((Spawnable spawnable) => 
								{
									if (!spawnables.Contains(spawnable) && !spawnable.IsDead())
									{
										spawnables.Add(spawnable);
									}
								}));
		
		return spawnables;
	}
	
	public void CustomUpdate(float deltaTime)
	{
		if (!Paused)
		{
			GetAllBattlefieldSpawnables().ForEach((Spawnable spawnable) => spawnable.CustomUpdate(deltaTime));
		}
	}
	
	public void StopSpawnables()
	{
		GetAllBattlefieldSpawnables().ForEach((Spawnable spawnable) => spawnable.StopSpawnable());
	}
	
	public void RefreshSpawnablesSpeeds()
	{
		GetAllBattlefieldSpawnables().ForEach((Spawnable spawnable) => spawnable.RecalculateSpeed());
	}
	
	/// <summary>
	/// Frees the columns of each live spawnable by its current indexes, then tells it the
	/// battlefield was cleared. This adds no kills.
	/// </summary>
	private void ClearBattlefield()
	{
		GetAllBattlefieldSpawnables().ForEach(
			(Spawnable spawnable) =>
			{
				FreeColumn(spawnable.GetCurrentColumnIndexes(), spawnable);
				spawnable.OnBattlefieldCleared();
			}
		);
	}
	
	public void ClearBattlefield(List<Spawnable> spawnableList)
	{
		spawnableList.ForEach(
			(Spawnable spawnable) =>
			{
				FreeColumn(spawnable.GetCurrentColumnIndexes(), spawnable);
				spawnable.OnBattlefieldCleared();
			}
		);
	}
	
	public void ClearBattlefieldExcept(List<Spawnable> spawnablesExceptionList)
	{
		GetAllBattlefieldSpawnables().Except(spawnablesExceptionList).ForEach(
			(Spawnable spawnable) =>
			{
				FreeColumn(spawnable.GetCurrentColumnIndexes(), spawnable);
				spawnable.OnBattlefieldCleared();
			}
		);
	}
	
	/// <summary>
	/// Any change in the fire state recomputes the speed of every live spawnable.
	/// </summary>
	private void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e)
	{
		GetAllBattlefieldSpawnables().ForEach((Spawnable spawnable) => spawnable.RecalculateSpeed());
	}
	
	public void OnGameReset()
	{
		ClearBattlefield();
		CommitCurrentMatchKillCount();
	}
	
	/// <summary>
	/// Adds each positive count to the persistent integer named "KillCount_" plus the type name.
	/// Zero counts are skipped, and afterwards all counts go back to zero.
	/// </summary>
	private void CommitCurrentMatchKillCount()
	{
		MatchKilledSpawnables.ForEach(
			(kvp) =>
			{
				if (kvp.Value > 0)
				{
					PersistenceManager.Instance.IncInt("KillCount_" + kvp.Key.ToString(), kvp.Value);
				}
			}
		);
		
		ResetMatchKillCount();
	}
	
	/// <summary>
	/// Subscribes to fire-state changes so spawnable speeds follow them. The occupation and type
	/// counts start empty.
	/// </summary>
	public BattlefieldOverseer(ColumnOccupationConfigs columnOccupationConfigs, OnFireManager onFireManager)
	{
		mBattlefieldOccupation = new BattlefieldOccupation();
		mVehiclesAmmount = new Dictionary<Type, int>();
		mColumnOccupationConfigs = columnOccupationConfigs;
		
		mOnFireManager = onFireManager;
		mOnFireManager.OnFireStateChanged += new EventHandler<OnFireManager.OnFireStateChangedEventArgs>(HandleOnFireStateChanged);
		
		Paused = false;
		MatchKilledSpawnables = new Dictionary<Type, int>();
		ResetMatchKillCount();
	}
	
	
	/// <summary>
	/// Carries the same data as its base; listeners of SpawnableReachedEnd receive this type.
	/// </summary>
	public class SpawnableReachedEndEventArgs : Spawnable.BattlefieldRoleFinishedEventArgs
	{
		public SpawnableReachedEndEventArgs(Spawnable s, List<int> colIndex, Vector3 spawnablePos)
			: base(s, colIndex, spawnablePos)
		{
			
		}
	}
	
	/// <summary>
	/// Carries the same data as its base; listeners of SpawnableDestroyed_After receive this type.
	/// </summary>
	public class SpawnableDestroyedAfterEventArgs : Spawnable.BattlefieldRoleFinishedEventArgs
	{
		public SpawnableDestroyedAfterEventArgs(Spawnable s, List<int> colIndex, Vector3 spawnablePos)
			: base(s, colIndex, spawnablePos)
		{
			
		}
	}
}
