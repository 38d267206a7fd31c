using System;
using UnityEngine;

/// <summary>
/// Vehicles created here are parented under one "Vehicles" root object.
/// </summary>
public class VehicleFactory : SpawnableFactory {

	public override void InitializeSpawnablesFather () {
		spawnablesFather = new GameObject ("Vehicles");
	}

	public override Spawnable Create (Type tipoSpawnable) {
		return base.Create (tipoSpawnable);
	}
}
