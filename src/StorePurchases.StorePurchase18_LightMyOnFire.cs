/*
 * Sells levels of the OnFireReducedNecessaryKills passive skill for coins, once OnFire mode is
 * unlocked. Each level's price comes from DEFAULT_UPGRADABLE_PURCHASE_PRICES.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 18: fewer hits needed to start OnFire.
	/// </summary>
	public class StorePurchase18_LightMyOnFire : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.ONFIRE_LIGHTMY_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.ONFIRE_LIGHTMY_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_OnFireMode); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// This is the single key raised on purchase; CanBuy refuses it once it reaches the
			// price table's length.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.OnFireReducedNecessaryKills) };
		}
	}
}
