/*
 * Sells levels of the NuclearCooldownMultiplier passive skill for coins. AbstractCoinPurchase.Buy
 * takes the price indexed by the current level, then the upgrade base adds one to the saved level.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 5: shorter nuclear bomb recharge.
	/// </summary>
	public class StorePurchase05_NuclearRain : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.NUCLEAR_RAIN_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.NUCLEAR_RAIN_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Consumable_Nuclear); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// Once the saved level equals the price table's length, Price reads 0 and CanBuy
			// returns false.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.NuclearCooldownMultiplier) };
		}
	}
}
