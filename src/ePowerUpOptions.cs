/// <summary>
/// The value saved under "DoubleCurrency": PurchaseManager stores 1 once it is bought.
/// </summary>
public enum ePowerUpOptions
{
	Off = 0,
	On = 1
}
