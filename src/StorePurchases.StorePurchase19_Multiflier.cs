/*
 * Sells levels of the ExtraScoreMultiplierCap passive skill, gated by the OnFire mode unlock.
 * Coins are deducted before the level is raised by one.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 19: a higher OnFire score multiplier.
	/// </summary>
	public class StorePurchase19_Multiflier : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.ONFIRE_MULTFLIER_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.ONFIRE_MULTIFLIER_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_OnFireMode); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// With one key, the level shown as CurrentLevel is this skill's saved level, starting
			// wherever the saved value stands.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.ExtraScoreMultiplierCap) };
		}
	}
}
