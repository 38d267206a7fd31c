/// <summary>
/// Multiplies currency amounts by Constantes.DOUBLE_CURRENCY_MULTIPLIER while the stored
/// "DoubleCurrency" option is on, and otherwise returns them unchanged.
/// </summary>
public static class CurrencyController
{
	public static int ModificateValue(int value)
	{
		if (PersistenceManager.Instance.GetInt("DoubleCurrency") == (int)ePowerUpOptions.On)
		{
			return value * Constantes.DOUBLE_CURRENCY_MULTIPLIER;
		}
		return value;
	}
}
