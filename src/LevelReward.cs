using System;

/// <summary>
/// What reaching one player level unlocks: features (Unlockables types) and store purchases
/// (StorePurchases types). Each level with a reward has a subclass named LevelRewardNN, NN being
/// the level as the player sees it (the first level is 1); LevelRewardManager finds them by name.
/// </summary>
public abstract class LevelReward
{
	/// <summary>
	/// The overrides run here, before any subclass constructor body, as in the other reflected
	/// families (missions, notification messages).
	/// </summary>
	public LevelReward()
	{
		UnlockableFeatures = GetUnlockableFeatures();
		UnlockablePurchases = GetUnlockablePurchases();
	}

	public Type[] UnlockableFeatures { get; private set; }

	public Type[] UnlockablePurchases { get; private set; }

	protected abstract Type[] GetUnlockableFeatures();

	protected abstract Type[] GetUnlockablePurchases();
}
