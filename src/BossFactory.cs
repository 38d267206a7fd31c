/*
 * Bosses are spawned through the shared base factory and grouped under one scene object named
 * Bosses.
 */
using System;
using UnityEngine;

public class BossFactory : SpawnableFactory {

	public override void InitializeSpawnablesFather () {
		spawnablesFather = new GameObject ("Bosses");
	}

	public override Spawnable Create (Type tipoSpawnable) {
		return base.Create (tipoSpawnable);
	}
}
