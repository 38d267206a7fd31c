using System;
using System.Collections.Generic;

/// <summary>
/// Spawns the enemy and allied vehicles on a timer that LevelDesign shortens as difficulty climbs,
/// picking each type by LevelDesign's vehicle spawn chances.
/// </summary>
public class VehicleSpawner : AbstractSpawner
{
	public VehicleSpawner(BattlefieldOverseer bfOverseer, ColumnOccupationConfigs columnOccupationConfigs, AbstractPool pool, AbstractRandomizer randomizer, bool forgiveFailedSpawns)
		: base(bfOverseer, columnOccupationConfigs, pool, randomizer, forgiveFailedSpawns)
	{
	}

	public override float GetSpawnTimer()
	{
		// One variable timer serves every vehicle type; it is kept under typeof(Vehicle).
		return LevelDesign.Instance.GetVariableSpawnTimers<Vehicle>();
	}

	public override Type[] GetCompletePossiblesList()
	{
		return Constantes.CompleteLists.VEHICLE;
	}

	public override Dictionary<Type, float> GetSpawnChances()
	{
		return LevelDesign.Instance.GetVehiclesSpawnChances();
	}

	public override bool CanSpawn(Type tipoSpawnable)
	{
		return Constantes.CompleteLists.VEHICLE.Contains(tipoSpawnable);
	}

	/// <summary>
	/// The first vehicles arrive as soon as the match starts instead of after a whole timer.
	/// </summary>
	public override bool GetAccelerateFirstSpawn()
	{
		return true;
	}
}
