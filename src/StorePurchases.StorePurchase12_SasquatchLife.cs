public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 12: more hit points.
	/// </summary>
	public class StorePurchase12_SasquatchLife : AbstractUpgradePurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.LIFE_SASQUATCH_TITLE; } }

		public override string Description { get { return Strings.PurchasesTexts.LIFE_SASQUATCH_DESC; } }

		protected override string[] GetLevelKeys()
		{
			// This is the only level key. RequiredFeature is not overridden and stays null, so the
			// row can be bought from the start whenever the coins cover the price.
			return new string[] { PassiveSkillKey(Enums.PassiveSkills.LifeMultiplier) };
		}
	}
}
