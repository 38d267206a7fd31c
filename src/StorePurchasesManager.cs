/*
 * Holds one instance of every IStorePurchasable implementation that Util.GetImplementing returns,
 * created once when the static Instance is built. Callers reach a purchase by its list index or by
 * its concrete type. The index accessors do no bounds check, so ValidateIndex is the guard. Buy
 * logs Flurry events and then hands off to the purchase's own Buy.
 */
using static StorePurchases;
using System;
using System.Collections.Generic;
using UnityEngine;

public class StorePurchasesManager
{
    List<IStorePurchasable> mPurchaseList = new List<IStorePurchasable>();

    public StorePurchasesManager()
    {
        // Each type is created through its parameterless constructor. A type without one gives a
        // null ConstructorInfo, so the Invoke call throws.
        Util.GetImplementing<IStorePurchasable>().ForEach(
            purchase =>
            {
                mPurchaseList.Add(
                purchase.GetConstructor(new Type[] { }).Invoke(new object[] { }) as IStorePurchasable
                );
            }
        );
    }

    static StorePurchasesManager() { Instance = new StorePurchasesManager(); }
    public static StorePurchasesManager Instance
    { get; private set; }

    public int GetPurchaseIndex(Type purchaseType)
    {
        // Only an exact runtime type matches, not a base type or interface. An unknown type gives
        // -1.
        for (int i = 0; i < mPurchaseList.Count; ++i)
        {
            if (mPurchaseList[i].GetType().Equals(purchaseType))
            {
                return i;
            }
        }
        return -1;
    }

    public IStorePurchasable GetPurchase(int index)
    {
        return mPurchaseList[index];
    }

    public string GetPurchaseLevelUpName(Type purchaseType)
    {
        // Only valid for purchases that implement IUnlockablePurchase; otherwise the cast gives
        // null.
        return (GetPurchase(purchaseType) as IUnlockablePurchase).LevelUpName;
    }


    public IStorePurchasable GetPurchase(Type purchaseType)
    {
        // A -1 index goes straight to the list indexer, which throws for unknown types.
        return GetPurchase(GetPurchaseIndex(purchaseType));
    }

    public Type GetPurchaseType(int index)
    {
        return mPurchaseList[index].GetType();
    }

    public bool ValidateIndex(int index)
    {
        return index >= 0 && index < mPurchaseList.Count;
    }

    public string GetPurchaseName(int index)
    {
        return mPurchaseList[index].Name;
    }

    public string GetPurchaseDescription(int index)
    {
        return mPurchaseList[index].Description;
    }

    public int GetPurchasePrice(int index)
    {
        return mPurchaseList[index].Price;
    }

    public void Buy(int index, Action successAction, Action failureAction)
    {

        if (mPurchaseList[index].CanBuy())
        {
            //Analytics
            string purchaseName = mPurchaseList[index].GetType().ToString().Replace("StorePurchases+StorePurchase", string.Empty);

            // The type name has its prefix removed, so StorePurchases+StorePurchaseFoo is logged
            // as Foo.
            string purchaseLevel;
            if (mPurchaseList[index] is IUpgradableStorePurchase)
            {
                // Logs the level being bought: if CurrentLevel is 2, "3" is logged.
                purchaseLevel = (((mPurchaseList[index] as IUpgradableStorePurchase).CurrentLevel + 1).ToString());
                FlurryMultiplatformWrapper.LogEventWithParameters("PurchasedUpgradable_" + purchaseName, 
                    new Dictionary<string, string> { { "PurchasedLevel", purchaseLevel } },
                    false);
            }
            FlurryMultiplatformWrapper.LogEventWithParameters("Purchased",
                new Dictionary<string, string> { { "Purchase", purchaseName } },
                false);
        }

        // Runs even when CanBuy is false, so the purchase itself picks which callback to invoke.
        mPurchaseList[index].Buy(successAction, failureAction);

    }

    public int GetPurchaseCurrentLevel(int index)
    {
        // Call IsUpgradable first, since the cast gives null for other purchases.
        return (mPurchaseList[index] as IUpgradableStorePurchase).CurrentLevel;
    }

    public int GetPurchaseMaxLevel(int index)
    {
        return (mPurchaseList[index] as IUpgradableStorePurchase).MaxLevel;
    }

    public bool IsUpgradable(int index)
    {
        return mPurchaseList[index] is IUpgradableStorePurchase;
    }
}
