using UnityEngine;
using System;

/// <summary>
/// One row of the store's purchase list (Store03_MaskedPurchases copies it per item): shows its
/// purchase's name, description, price and level, its "new" badge and, for a purchase still
/// locked, the level that unlocks it; its buy button buys through StorePurchasesManager. The
/// coin-store twin of InAppStore_PurchaseObject.
/// </summary>
public class StorePurchaseBehaviour : MonoBehaviour
{
	[SerializeField] private GameObject NameTextObj;
	[SerializeField] private GameObject DescriptionTextObj;
	[SerializeField] private GameObject PriceTextObj;
	[SerializeField] private GameObject LevelTextObj;
	[SerializeField] private GameObject LockedObj;
	[SerializeField] private GameObject LockedTextObj;
	/// <summary>
	/// Carries a NotificationBehaviour set to Single.
	/// </summary>
	[SerializeField] private GameObject NotificationObj;

	/// <summary>
	/// Hidden while the purchase is locked or at its maximum level.
	/// </summary>
	public GameObject BuyButtonObj;

	private int mPurchaseIndex;

	/// <summary>
	/// Whether the "new" badge was shown for this row; it stays shown until the list is closed.
	/// </summary>
	public bool GetNewNotificationVisible()
	{
		return NotificationObj.activeSelf;
	}

	/// <summary>
	/// Binds the row to a purchase-list index, showing the badge once and clearing its flag.
	/// </summary>
	public void SetPurchaseIndex(int index)
	{
		mPurchaseIndex = index;
		// Store03 binds each copy's buy button by name, so every copy's name must differ.
		BuyButtonObj.name += index;

		NotificationObj.GetComponent<NotificationBehaviour>().SingleNotificateAndClear(index);

		UpdatePrice(true);
	}

	public void OnBuyClicked(Action onSuccess, Action onFailure)
	{
		StorePurchasesManager.Instance.Buy(mPurchaseIndex, onSuccess, onFailure);
	}

	/// <summary>
	/// Redraws what buying can change: price, level, locked mark and buy button. With setTexts the
	/// name and description are written too (when the row is bound).
	/// </summary>
	public void UpdatePrice(bool setTexts)
	{
		StorePurchases.IStorePurchasable purchase = StorePurchasesManager.Instance.GetPurchase(mPurchaseIndex);

		if (setTexts)
		{
			SetText(NameTextObj, purchase.Name);
			SetText(DescriptionTextObj, purchase.Description);
		}

		bool maxed = false;
		StorePurchases.IUpgradableStorePurchase upgradable = purchase as StorePurchases.IUpgradableStorePurchase;
		LevelTextObj.SetActive(upgradable != null);
		if (upgradable != null)
		{
			maxed = upgradable.CurrentLevel >= upgradable.MaxLevel;
			SetText(LevelTextObj, Strings.LEVEL + " " + upgradable.CurrentLevel + "/" + upgradable.MaxLevel);
		}

		StorePurchases.AbstractCoinPurchase coinPurchase = purchase as StorePurchases.AbstractCoinPurchase;
		bool locked = coinPurchase != null && !coinPurchase.Unlocked;
		LockedObj.SetActive(locked);
		if (locked)
		{
			SetText(LockedTextObj, Strings.LEVEL + " " + LevelRewardManager.Instance.GetUnlockingLevel(coinPurchase.RequiredFeature));
		}

		BuyButtonObj.SetActive(!locked && !maxed);

		StorePurchases.AbstractFundingPurchase funding = purchase as StorePurchases.AbstractFundingPurchase;
		if (funding == null)
		{
			SetText(PriceTextObj, maxed ? string.Empty : purchase.Price.ToString("N0"));
		}
		else if (funding.Element.mIsPaid)
		{
			string price;
			SetText(PriceTextObj, PurchaseManager.Instance.TryGetProductPrice(funding.Element.GetProductId(), out price) ? price : Strings.LOADING);
		}
		else
		{
			SetText(PriceTextObj, Strings.WATCH_VIDEO);
		}
	}

	/// <summary>
	/// Coming into view, a level may have been bought or the billing's prices loaded since.
	/// </summary>
	public void OnLayerEffectStarted(bool removing)
	{
		if (!removing)
		{
			UpdatePrice(false);
		}
	}

	private void SetText(GameObject textObj, string text)
	{
		tk2dTextMesh textMesh = textObj.GetComponent<tk2dTextMesh>();
		textMesh.text = text;
		textMesh.Commit();
	}
}
