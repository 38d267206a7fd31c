/// <summary>
/// Two level rewards, 11 and 15, each return a new empty Type array from both overrides, so neither
/// names any feature or purchase.
/// </summary>
public class LevelReward11 : LevelReward
{
	protected override System.Type[] GetUnlockableFeatures()
	{
		return new System.Type[0];
	}
	
	protected override System.Type[] GetUnlockablePurchases()
	{
		return new System.Type[0];
	}
}

public class LevelReward15 : LevelReward
{
	protected override System.Type[] GetUnlockableFeatures()
	{
		return new System.Type[0];
	}
	
	protected override System.Type[] GetUnlockablePurchases()
	{
		return new System.Type[0];
	}
}
