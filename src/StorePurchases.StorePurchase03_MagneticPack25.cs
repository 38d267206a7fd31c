using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 3: 25 magnetic bombs for the stock, once the magnetic bomb is unlocked.
	/// </summary>
	public class StorePurchase03_MagneticPack25 : AbstractConsumablePackPurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.MAG_25_PACK_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.MAG_25_PACK_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Consumable_Magnetic); } }

		public string LevelUpName { get { return Name; } }

		protected override Type Consumable { get { return typeof(MagneticBomb); } }

		protected override int Quantity { get { return 25; } }
	}
}
