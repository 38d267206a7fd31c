/*
 * Sells levels of the MagneticCooldownMultiplier passive skill. The coins are taken through
 * AbstractCoinPurchase.Buy, and the upgrade base raises the level by one.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 7: shorter magnetic bomb recharge.
	/// </summary>
	public class StorePurchase07_MagneticRain : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.MAG_RAIN_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.MAG_RAIN_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Consumable_Magnetic); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// RequiredFeature is the same as the magnetic swarm row's, so both rows open with the
			// same unlock.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.MagneticCooldownMultiplier) };
		}
	}
}
