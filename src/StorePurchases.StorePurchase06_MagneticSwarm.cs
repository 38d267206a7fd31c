/*
 * Sells levels of the ExtraMatchMagneticBombs passive skill. Like the other upgrade rows, it
 * cannot be bought until the magnetic bomb's unlock flag is saved as 1.
 */
using System;

public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 6: more magnetic bombs allowed per match.
	/// </summary>
	public class StorePurchase06_MagneticSwarm : AbstractUpgradePurchase, IUnlockablePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.MAG_SWARM_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.MAG_SWARM_DESC; } }

		public override Type RequiredFeature { get { return typeof(Unlockables.Unlockable_Consumable_Magnetic); } }

		public string LevelUpName { get { return Name; } }

		protected override string[] GetLevelKeys()
		{
			// CurrentLevel reads this single key; at level 0 the row charges the first entry of
			// DEFAULT_UPGRADABLE_PURCHASE_PRICES.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.ExtraMatchMagneticBombs) };
		}
	}
}
