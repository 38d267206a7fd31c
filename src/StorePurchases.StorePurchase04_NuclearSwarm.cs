/*
 * Sells levels of the ExtraMatchNuclearBombs passive skill for coins. Buy charges the price
 * indexed by the saved level, then raises that level by one, but only after the nuclear bomb's
 * unlock flag is 1.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 4: more nuclear bombs allowed per match.
	/// </summary>
	public class StorePurchase04_NuclearSwarm : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.NUCLEAR_SWARM_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.NUCLEAR_SWARM_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Consumable_Nuclear); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// This is the only key, so CurrentLevel and the raised level are the same value; at
			// level 2 the row costs DEFAULT_UPGRADABLE_PURCHASE_PRICES[2].
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.ExtraMatchNuclearBombs) };
		}
	}
}
