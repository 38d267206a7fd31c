using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 1: 25 nuclear bombs for the stock, once the nuclear bomb is unlocked.
	/// </summary>
	public class StorePurchase01_NuclearPack25 : AbstractConsumablePackPurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.NUCLEAR_25_PACK_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.NUCLEAR_25_PACK_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Consumable_Nuclear); } }

		public string LevelUpName { get { return Name; } }

		protected override Type Consumable { get { return typeof(NuclearBomb); } }

		protected override int Quantity { get { return 25; } }
	}
}
