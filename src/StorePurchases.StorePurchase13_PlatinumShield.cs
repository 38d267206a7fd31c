/*
 * Sells levels of the ShieldMultiplier passive skill for coins, once the shield unlock flag is 1.
 * Each level's price is read from the shared upgrade price table.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 13: more shield points.
	/// </summary>
	public class StorePurchase13_PlatinumShield : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.SHIELD_PLATINUM_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.SHIELD_PLATINUM_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Shield); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// One key, so each successful purchase raises the shield level by exactly one.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.ShieldMultiplier) };
		}
	}
}
