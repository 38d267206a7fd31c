// Stand-in for the Unibill in-app purchase plugin's PurchasableItem, in a stand-in that answers unpaid: a product of the inventory that ships with the game.
public class PurchasableItem
{
	internal PurchasableItem(string id, PurchaseType purchaseType, string title, string description, string price)
	{
		Id = id;
		PurchaseType = purchaseType;
		localizedTitle = title;
		localizedDescription = description;
		localizedPriceString = price;
	}

	public string Id { get; private set; }

	public PurchaseType PurchaseType { get; private set; }

	public string localizedTitle { get; private set; }

	public string localizedDescription { get; private set; }

	public string localizedPriceString { get; private set; }
}
