/*
 * Sells levels of the ShieldRegenDelayMultiplier passive skill for coins. The three shield rows
 * each raise their own key but open with the same shield unlock.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 15: shorter wait before the shield regenerates.
	/// </summary>
	public class StorePurchase15_PlanariaShield : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.SHIELD_PLANARIA_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.SHIELD_PLANARIA_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Shield); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// This key alone gives CurrentLevel; the price is charged first, and the level is
			// incremented only afterwards.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.ShieldRegenDelayMultiplier) };
		}
	}
}
