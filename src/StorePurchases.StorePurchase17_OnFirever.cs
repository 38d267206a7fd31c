/*
 * Sells levels of the OnFireDurationMultiplier passive skill for coins. It is gated by
 * Unlockable_OnFireMode like the other OnFire rows.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 17: longer OnFire mode.
	/// </summary>
	public class StorePurchase17_OnFirever : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.ONFIRE_FIREVER_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.ONFIRE_FIREVER_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_OnFireMode); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// CurrentLevel reads this key, so its saved value picks both the next price and
			// whether any level is left.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.OnFireDurationMultiplier) };
		}
	}
}
