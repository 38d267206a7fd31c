using System;
using System.Collections.Generic;

/// <summary>
/// Finds the LevelRewardNN classes by name and applies them: a level's features are unlocked by
/// setting "FeatureUnlocked_" + type to 1, and its store purchases get a "new" badge.
/// The level arguments are saved PlayerLevel values, which start at 0: saved level L is the
/// player's level L + 1, whose reward is LevelReward(L + 1). Get1IndexedUnlockablePurchases and
/// GetUnlockingLevel use the player's level (1-indexed) instead.
/// </summary>
public class LevelRewardManager
{
	private const string REWARD_CLASS_PREFIX = "LevelReward";

	public static LevelRewardManager Instance { get; private set; }

	/// <summary>
	/// Rewards by the player's level (1-indexed). Levels without a class have no reward.
	/// </summary>
	private readonly Dictionary<int, LevelReward> mRewards = new Dictionary<int, LevelReward>();

	/// <summary>
	/// Instance exists from the first use of the class; PreLoadingRoot builds it again once
	/// PersistenceManager is up, and that one replaces it.
	/// </summary>
	static LevelRewardManager()
	{
		new LevelRewardManager();
	}

	public LevelRewardManager()
	{
		foreach (Type rewardType in Util.GetSubclasses<LevelReward>(true))
		{
			int level = int.Parse(rewardType.Name.Substring(REWARD_CLASS_PREFIX.Length));
			mRewards[level] = rewardType.GetConstructor(new Type[0]).Invoke(new object[0]) as LevelReward;
		}

		Instance = this;
	}

	public IEnumerable<Type> GetUnlockableFeatures(int level)
	{
		LevelReward reward;
		return mRewards.TryGetValue(level + 1, out reward) ? reward.UnlockableFeatures : new Type[0];
	}

	/// <summary>
	/// Takes the player's level as shown (saved level + 1).
	/// </summary>
	public IEnumerable<Type> Get1IndexedUnlockablePurchases(int level)
	{
		LevelReward reward;
		return mRewards.TryGetValue(level, out reward) ? reward.UnlockablePurchases : new Type[0];
	}

	/// <summary>
	/// Unlocks the features of the reward. On a level-up (reapplying false) the level's purchases
	/// also get their store badge; at start-up, when every level already reached is applied again,
	/// they do not.
	/// </summary>
	public void UnlockReward(int level, bool reapplying)
	{
		foreach (Type feature in GetUnlockableFeatures(level))
		{
			PersistenceManager.Instance.SetInt("FeatureUnlocked_" + feature, 1);
		}

		if (!reapplying)
		{
			foreach (Type purchase in Get1IndexedUnlockablePurchases(level + 1))
			{
				StoreNotification.Instance.Notificate(StorePurchasesManager.Instance.GetPurchaseIndex(purchase));
			}
		}
	}

	/// <summary>
	/// The player's level (1-indexed, as shown) whose reward unlocks the feature, or -1 when no
	/// reward does.
	/// </summary>
	public int GetUnlockingLevel(Type unlockable)
	{
		foreach (KeyValuePair<int, LevelReward> reward in mRewards)
		{
			if (reward.Value.UnlockableFeatures.Contains(unlockable))
			{
				return reward.Key;
			}
		}
		return -1;
	}
}
