/*
 * Only notifies the effects manager, which starts no effect for this type, and reports no hits.
 */
using System.Collections.Generic;

public class MoraleBomb : Consumable
{
	public MoraleBomb(BattlefieldOverseer bfOverseer) : base(bfOverseer) {}

	public override List<Spawnable> Consume()
	{	
		ConsumableEffectsManager.Instance.OnConsumableUsed(this, this.GetType());
		return new List<Spawnable>();
	}
}
