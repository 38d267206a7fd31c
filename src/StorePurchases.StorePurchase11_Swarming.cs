/*
 * Sells levels of the MultipleBombs power-up upgrade, gated by the Unlockable_PowerUp_Multiple
 * flag. The price follows the saved level through the shared upgrade price table.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 11: the multiple bombs (Swarming) power-up's level.
	/// </summary>
	public class StorePurchase11_Swarming : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.MULTIPLE_UPG_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.MULTIPLE_UPG_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_PowerUp_Multiple); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// When this key reaches DEFAULT_UPGRADABLE_PURCHASE_PRICES.Length, Price becomes 0 and
			// CanBuy refuses further levels.
			return new string[] { PowerUpUpgradeKey(Enums.PowerUpUpgrades.MultipleBombs) };
		}
	}
}
