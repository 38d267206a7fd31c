/*
 * Shakes the camera and deals 5 damage once to each non-allied spawnable on the ground and aerial
 * battlefield, then returns the ones it hit. The static method lets code that has no NuclearBomb
 * instance trigger the same blast.
 */
using System;
using System.Collections.Generic;

public class NuclearBomb : Consumable
{
	private const float DAMAGE = 5f;

	public NuclearBomb(BattlefieldOverseer bfOverseer) : base(bfOverseer) {}

	public static List<Spawnable> GenerateNuclearExplosion(BattlefieldOverseer bfOverseer)
	{
		UnityEngine.Camera.main.gameObject.GetComponent<CameraCodeAnimation>().PlayRandomTrembleAnimation(CameraCodeAnimation.eIntensity.High);

		List<Spawnable> hitSpawnables = new List<Spawnable>();
		
		List<List<Spawnable>> groundBattlefield;
		groundBattlefield = new List<List<Spawnable>>(bfOverseer.GetBattlefieldOccupation(BattlefieldOccupation.eTraficType.Ground));
		
		groundBattlefield.ForEach(column =>
	  	{
			List<Spawnable> style = new List<Spawnable>(column);
            // AlliedVehicle instances are skipped. Because the hit list is shared, a spawnable
            // found in several columns, or in both traffic types, takes damage only once.
            style.ForEach(spawnable => {if (!hitSpawnables.Contains(spawnable) && !(spawnable is AlliedVehicle)) {spawnable.Hit(DAMAGE); hitSpawnables.Add(spawnable);}});
		});
		
		List<List<Spawnable>> aerialBattlefield;
		aerialBattlefield = new List<List<Spawnable>>(bfOverseer.GetBattlefieldOccupation(BattlefieldOccupation.eTraficType.Aerial));
		
		aerialBattlefield.ForEach(column =>
		{
			List<Spawnable> style = new List<Spawnable>(column);
			style.ForEach(spawnable => {if (!hitSpawnables.Contains(spawnable) && !(spawnable is AlliedVehicle)) {spawnable.Hit(DAMAGE); hitSpawnables.Add(spawnable);}});
		});
		return hitSpawnables;
	}

	public override List<Spawnable> Consume()
	{
		// The effects manager starts no effect for this type; the blast itself comes from the
		// static method.
		ConsumableEffectsManager.Instance.OnConsumableUsed(this, this.GetType());
		return GenerateNuclearExplosion(mBattlefieldOverseer);
	}
}
