using System;

/// <summary>
/// Holds the store's purchases as nested types, so that their type names read
/// "StorePurchases+StorePurchaseX" as StorePurchasesManager expects.
/// </summary>
public partial class StorePurchases
{
	/// <summary>
	/// One item of the upgrades store, found by reflection and listed by StorePurchasesManager.
	/// </summary>
	public interface IStorePurchasable
	{
		string Name { get; }

		string Description { get; }

		int Price { get; }

		bool CanBuy();

		void Buy(Action success, Action failure);
	}

	/// <summary>
	/// A purchase bought again level by level, up to MaxLevel.
	/// </summary>
	public interface IUpgradableStorePurchase
	{
		int CurrentLevel { get; }

		int MaxLevel { get; }
	}

	/// <summary>
	/// A purchase that a player level unlocks; LevelUpName is shown on that level-up.
	/// </summary>
	public interface IUnlockablePurchase
	{
		string LevelUpName { get; }
	}
}
