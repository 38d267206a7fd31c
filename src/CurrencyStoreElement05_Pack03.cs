using UnityEngine;

/// <summary>
/// The third paid currency pack: it is bought under its own purchase id and grants a fixed 2000
/// diamonds and 100000 coins.
/// </summary>
public class CurrencyStoreElement05_Pack03 : AbstractCurrencyStoreElement, ICurrencyStoreElementComposer_CurrencyPack, ICurrencyStoreElementComposer_Paid
{
        public string GetPurchaseId ()
        {
                return "br.com.teltemex.tank.coinpackage03";
        }
        public int GetDiamondValue ()
        {
                return 2000;
        }
        public int GetCoinValue ()
        {
                return 100000;
        }
}
