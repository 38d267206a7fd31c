// Stand-in for the Unibill in-app purchase plugin, which answers unpaid: the inventory's products exist with their prices, and a purchase fails unless a test has set the next answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public enum PurchaseType { Consumable, NonConsumable, Subscription }

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public static class Unibiller
{
	private static readonly Dictionary<string, PurchasableItem> sItems = new Dictionary<string, PurchasableItem>();
	private static bool? sNextAnswer;

	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseFailed;
#pragma warning disable CS0067 // never raised: nobody cancels a purchase here
	public static event Action<PurchasableItem> onPurchaseCancelled;
#pragma warning restore CS0067
	public static event Action<bool> onTransactionsRestored;

	/// <summary>Reads the inventory, Resources/UnibillInventory.json beside the program, and raises onBillerReady.</summary>
	public static void Initialise()
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "UnibillInventory.json");
		sItems.Clear();
		if (!File.Exists(path))
		{
			Debug.LogError("Unibill: no inventory at " + path);
			onBillerReady?.Invoke(UnibillState.CRITICAL_ERROR);
			return;
		}
		using (JsonDocument inventory = JsonDocument.Parse(File.ReadAllText(path)))
			foreach (JsonElement e in inventory.RootElement.GetProperty("purchasableItems").EnumerateArray())
			{
				PurchasableItem item = new PurchasableItem(e.GetProperty("id").GetString(),
					Enum.Parse<PurchaseType>(e.GetProperty("purchaseType").GetString()), e.GetProperty("title").GetString(),
					e.GetProperty("description").GetString(), e.GetProperty("price").GetString());
				sItems[item.Id] = item;
			}
		onBillerReady?.Invoke(UnibillState.SUCCESS);
	}

	/// <summary>Null for an id that the inventory does not list.</summary>
	public static PurchasableItem GetPurchasableItemById(string unibillPurchasableId)
	{
		PurchasableItem item;
		sItems.TryGetValue(unibillPurchasableId ?? "", out item);
		return item;
	}

	/// <summary>Fails, unless SetNextPurchaseAnswer(true) was called before: then it completes.</summary>
	public static void initiatePurchase(string purchasableId, string developerPayload = "")
	{
		PurchasableItem item = GetPurchasableItemById(purchasableId);
		bool paid = sNextAnswer == true;
		sNextAnswer = null;
		if (item == null)
			Debug.LogWarning("Unibill: unknown product " + purchasableId);
		if (paid && item != null)
			onPurchaseComplete?.Invoke(item);
		else
			onPurchaseFailed?.Invoke(item);
	}

	/// <summary>Nothing was ever bought, so nothing is restored.</summary>
	public static void restoreTransactions()
	{
		onTransactionsRestored?.Invoke(true);
	}

	/// <summary>For tests only: the answer to the next initiatePurchase; the answer is used once.</summary>
	public static void SetNextPurchaseAnswer(bool paid)
	{
		sNextAnswer = paid;
	}
}
