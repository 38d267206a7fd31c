/*
 * Sells levels of the OnFireFallTimeMultiplier passive skill, which can be bought only after the
 * OnFire mode unlock flag is 1. The price follows the saved level.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 16: faster OnFire missiles.
	/// </summary>
	public class StorePurchase16_RainOfOnFire : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.ONFIRE_RAIN_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.ONFIRE_RAIN_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_OnFireMode); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// One key, raised by one per purchase; at the maximum level, Price is 0.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.OnFireFallTimeMultiplier) };
		}
	}
}
