/*
 * Base for consumables: it stores the battlefield overseer for subclasses and forwards the
 * interface Consume to the subclass override.
 */
using System.Collections.Generic;

public abstract class Consumable : IConsumable
{
	protected BattlefieldOverseer mBattlefieldOverseer;

	public abstract List<Spawnable> Consume();

	public Consumable(BattlefieldOverseer bfOverseer)
	{
		mBattlefieldOverseer = bfOverseer;
	}

	List<Spawnable> IConsumable.Consume()
	{
		return Consume();
	}
}
