public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 20: the first coin pack, paid with real money.
	/// </summary>
	public class StorePurchase20_CoinPack01 : AbstractFundingPurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.COINPACK01_NAME; } }

		public override string Description { get { return Strings.PurchasesTexts.COINPACK01_DESC01 + " " + Strings.PurchasesTexts.COINPACK01_DESC02; } }

		protected override AbstractCurrencyStoreElement CreateElement()
		{
			return new CurrencyStoreElement03_Pack01();
		}
	}
}
