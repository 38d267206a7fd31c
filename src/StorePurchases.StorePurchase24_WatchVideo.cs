public partial class StorePurchases
{
	/// <summary>
	/// Purchase index 24: coins for watching a video; it heads the funding list.
	/// </summary>
	public class StorePurchase24_WatchVideo : AbstractFundingPurchase
	{
		public override string Name { get { return Strings.PurchasesTexts.COINPACKVIDEO_NAME; } }

		public override string Description { get { return Strings.PurchasesTexts.COINPACKVIDEO_DESC01 + " " + Strings.PurchasesTexts.COINPACKVIDEO_DESC02; } }

		protected override AbstractCurrencyStoreElement CreateElement()
		{
			return new CurrencyStoreElement01_WatchVideo();
		}
	}
}
