/*
 * Shakes the camera and switches on the slow effect through the effects manager. It then asks
 * every spawnable on the aerial and ground battlefield to recalculate its speed once, and it
 * reports no hits.
 */
using System;
using System.Collections.Generic;

public class MagneticBomb : Consumable
{
	public MagneticBomb(BattlefieldOverseer bfOverseer) : base(bfOverseer) {}

	public override List<Spawnable> Consume()
	{
		UnityEngine.Camera.main.gameObject.GetComponent<CameraCodeAnimation>().PlayRandomTrembleAnimation(CameraCodeAnimation.eIntensity.High);

		// Because this call comes before the loops, the slow effect is already active when any
		// RecalculateSpeed runs.
		ConsumableEffectsManager.Instance.OnConsumableUsed(this, this.GetType());

		List<Spawnable> hitSpawnables = new List<Spawnable>();
		
		List<List<Spawnable>> aerialBattlefield;
		// Both the outer list and each column are copied, so the loops walk a snapshot even if the
		// battlefield changes meanwhile.
		aerialBattlefield = new List<List<Spawnable>>(mBattlefieldOverseer.GetBattlefieldOccupation(BattlefieldOccupation.eTraficType.Aerial));

		aerialBattlefield.ForEach(column =>
		{
			List<Spawnable> style = new List<Spawnable>(column);
            // hitSpawnables skips a spawnable already seen in another column or in the other
            // traffic type.
            style.ForEach(spawnable => {if (!hitSpawnables.Contains(spawnable)) {spawnable.RecalculateSpeed (); hitSpawnables.Add(spawnable);}});
		});

		List<List<Spawnable>> groundBattlefield;
		groundBattlefield = new List<List<Spawnable>>(mBattlefieldOverseer.GetBattlefieldOccupation(BattlefieldOccupation.eTraficType.Ground));
		
		groundBattlefield.ForEach(column =>
		{
			List<Spawnable> style = new List<Spawnable>(column);
			style.ForEach(spawnable => {if (!hitSpawnables.Contains(spawnable)) {spawnable.RecalculateSpeed (); hitSpawnables.Add(spawnable);}});
		});
		return new List<Spawnable>();
	}
}
