/*
 * Magnetic bomb variant of the bomb fall, taking its explosion from MagneticBombExplosionPool.
 */
using UnityEngine;

public class MagneticBombBehavior : BombBehavior
{
	protected override string GetLightAnimName ()
	{
		return "SceneLight-MagneticBomb";
	}

	protected override GameObject InstantiateExplosion()
	{
		return MagneticBombExplosionPool.Instance.Pop();
	}
}
