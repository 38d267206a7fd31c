public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 22: the third coin pack, paid with real money.
	/// </summary>
	public class StorePurchase22_CoinPack03 : AbstractFundingPurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.COINPACK03_NAME; } }

		public override string Description { get { return Strings.PurchasesTexts.COINPACK03_DESC01 + " " + Strings.PurchasesTexts.COINPACK03_DESC02; } }

		protected override AbstractCurrencyStoreElement CreateElement()
		{
			return new CurrencyStoreElement05_Pack03();
		}
	}
}
