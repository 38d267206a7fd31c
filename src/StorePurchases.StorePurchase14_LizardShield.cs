/*
 * Sells levels of the ShieldRegenMultiplier passive skill. Like the other shield rows, it is gated
 * by Unlockable_Shield and stops at the price table's length.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 14: faster shield regeneration.
	/// </summary>
	public class StorePurchase14_LizardShield : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.SHIELD_LIZARD_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.SHIELD_LIZAR_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Shield); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// The saved level read here picks the next price; at level 1 the price is
			// DEFAULT_UPGRADABLE_PURCHASE_PRICES[1].
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.ShieldRegenMultiplier) };
		}
	}
}
