using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 0: 10 nuclear bombs for the stock, once the nuclear bomb is unlocked.
	/// The purchase index is the place in StorePurchasesManager's list, which is declaration
	/// order: these files' name order, kept by the two digits in the class names. StoreOpener,
	/// the Notification_ keys and Constantes.GAME_START_ACTIVE_NOTIFICATION_INDEXES use these
	/// indices.
	/// </summary>
	public class StorePurchase00_NuclearPack10 : AbstractConsumablePackPurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.NUCLEAR_10_PACK_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.NUCLEAR_10_PACK_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Consumable_Nuclear); } }

		public string LevelUpName { get { return Name; } }

		protected override Type Consumable { get { return typeof(NuclearBomb); } }

		protected override int Quantity { get { return 10; } }
	}
}
