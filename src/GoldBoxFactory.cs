/*
 * Gold boxes are spawned through the shared base factory and grouped under one scene object named
 * GoldBoxes.
 */
using System;
using UnityEngine;

public class GoldBoxFactory : SpawnableFactory {

	public override void InitializeSpawnablesFather () {
		spawnablesFather = new GameObject ("GoldBoxes");
	}

	public override Spawnable Create (Type tipoSpawnable) {



		return base.Create(tipoSpawnable);
	}
}
