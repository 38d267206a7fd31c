using UnityEngine;

/// <summary>
/// A paid, nonconsumable store entry that is not a currency pack; it supplies a store purchase id
/// and a player prefs key.
/// </summary>
public class CurrencyStoreElement02_DoubleCoins : AbstractCurrencyStoreElement, ICurrencyStoreElementComposer_Nonconsumable, ICurrencyStoreElementComposer_Paid
{
        public string GetPurchaseId ()
        {
                return "br.com.teltemex.tank.doublecoins";
        }
        public string GetPlayerPrefsKey ()
        {
                return "DoubleCurrency";
        }
}
