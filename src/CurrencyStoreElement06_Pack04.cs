using UnityEngine;

/// <summary>
/// The largest paid currency pack: it is bought under its own purchase id and grants a fixed 5000
/// diamonds and 250000 coins.
/// </summary>
public class CurrencyStoreElement06_Pack04 : AbstractCurrencyStoreElement, ICurrencyStoreElementComposer_CurrencyPack, ICurrencyStoreElementComposer_Paid
{
        public string GetPurchaseId ()
        {
                return "br.com.teltemex.tank.coinpackage04";
        }
        public int GetDiamondValue ()
        {
                return 5000;
        }
        public int GetCoinValue ()
        {
                return 250000;
        }
}
