public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 23: the fourth coin pack, paid with real money.
	/// </summary>
	public class StorePurchase23_CoinPack04 : AbstractFundingPurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.COINPACK04_NAME; } }

		public override string Description { get { return Strings.PurchasesTexts.COINPACK04_DESC01 + " " + Strings.PurchasesTexts.COINPACK04_DESC02; } }

		protected override AbstractCurrencyStoreElement CreateElement()
		{
			return new CurrencyStoreElement06_Pack04();
		}
	}
}
