using UnityEngine;

/// <summary>
/// The second paid currency pack: it is bought under its own purchase id and grants a fixed 750
/// diamonds and 30000 coins.
/// </summary>
public class CurrencyStoreElement04_Pack02 : AbstractCurrencyStoreElement, ICurrencyStoreElementComposer_CurrencyPack, ICurrencyStoreElementComposer_Paid
{
        public string GetPurchaseId ()
        {
                return "br.com.teltemex.tank.coinpackage02";
        }
        public int GetDiamondValue ()
        {
                return 750;
        }
        public int GetCoinValue ()
        {
                return 30000;
        }
}
