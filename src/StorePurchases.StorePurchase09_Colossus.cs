/*
 * Sells levels of the ColossusAim power-up upgrade rather than a passive skill, so the level is
 * saved under a POWER_UP_UPGRADE_PREFIX key.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 9: the Colossus power-up's level.
	/// </summary>
	public class StorePurchase09_Colossus : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.COLOSSUS_UPG_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.COLOSSUS_UPG_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_PowerUp_Colossus); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// Buying stays blocked until Unlockable_PowerUp_Colossus is unlocked; each purchase
			// then adds one to this key.
			return new string[] { PowerUpUpgradeKey(Enums.PowerUpUpgrades.ColossusAim) };
		}
	}
}
