/*
 * Sells levels of the QuicksilverBombs power-up upgrade. The level is saved under the power-up
 * upgrade prefix, and the row is gated by the Quicksilver unlock flag.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 10: the Quicksilver power-up's level.
	/// </summary>
	public class StorePurchase10_Quicksilver : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.QUICK_UPG_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.QUICK_UPG_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_PowerUp_Quicksilver); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// This one key gives CurrentLevel and is raised by one on each successful Buy, up to
			// the price table's length.
			return new string[] { PowerUpUpgradeKey(Enums.PowerUpUpgrades.QuicksilverBombs) };
		}
	}
}
