/// <summary>
/// The parts an in-app store element is made of: paid with real money, a currency pack, a video
/// to watch, or a purchase kept for good.
/// </summary>
public interface ICurrencyStoreElementComposer_Paid
{
	string GetPurchaseId();
}

public interface ICurrencyStoreElementComposer_CurrencyPack
{
	int GetDiamondValue();

	int GetCoinValue();
}

public interface ICurrencyStoreElementComposer_Video
{
}

public interface ICurrencyStoreElementComposer_Nonconsumable
{
	string GetPlayerPrefsKey();
}
