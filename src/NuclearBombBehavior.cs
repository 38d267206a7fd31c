/*
 * Nuclear bomb variant of the bomb fall, taking its explosion from NuclearBombExplosionPool.
 */
using UnityEngine;

public class NuclearBombBehavior : BombBehavior
{
	protected override string GetLightAnimName ()
	{
		return "SceneLight-NuclearBomb";
	}

	protected override GameObject InstantiateExplosion()
	{
		return NuclearBombExplosionPool.Instance.Pop();
	}
}
