public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 8: extra, bigger and faster missiles: the three base weapon skills rise together.
	/// </summary>
	public class StorePurchase08_BaseWeapon : AbstractUpgradePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.BASE_WEAPON_UPG_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.BASE_WEAPON_UPG_DESC; } }

		protected override string[] GetLevelKeys()
		{
			return new string[] {
				PassiveSkillKey(Enums.PassiveSkills.ExtraBombs),
				PassiveSkillKey(Enums.PassiveSkills.SizeMultiplier),
				PassiveSkillKey(Enums.PassiveSkills.FallTimeMultiplier)
			};
		}
	}
}
