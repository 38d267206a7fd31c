using System;

public partial class StorePurchases
{
	/// <summary>
	/// A coin purchase adding a pack of one consumable to its stock (ConsumableQtt_X). The pack
	/// costs the single price of Constantes.Prices.Consumables times its quantity.
	/// </summary>
	public abstract class AbstractConsumablePackPurchase : AbstractCoinPurchase
	{
		protected abstract Type Consumable { get; }

		protected abstract int Quantity { get; }

		public override int Price { get { return Constantes.Prices.Consumables.Single[Consumable] * Quantity; } }

		protected override void ApplyEffect()
		{
			PersistenceManager.Instance.IncInt(Constantes.StorageKeys.CONSUMABLE_QTT_PREFIX + Consumable, Quantity);
		}
	}
}
