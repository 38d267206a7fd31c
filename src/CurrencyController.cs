public static class CurrencyController
{
	public static int ModificateValue(int value)
	{
		// When doubling is on, any amount is doubled, e.g. 40 becomes 80.
		if (PersistenceManager.Instance.GetInt("DoubleCurrency") == (int)ePowerUpOptions.On)
		{
			return value * 2;
		}
		return value;
	}
}
