public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 21: the second coin pack, paid with real money.
	/// </summary>
	public class StorePurchase21_CoinPack02 : AbstractFundingPurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.COINPACK02_NAME; } }

		public override string Description { get { return Strings.PurchasesTexts.COINPACK02_DESC01 + " " + Strings.PurchasesTexts.COINPACK02_DESC02; } }

		protected override AbstractCurrencyStoreElement CreateElement()
		{
			return new CurrencyStoreElement04_Pack02();
		}
	}
}
