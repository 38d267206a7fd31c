using UnityEngine;

/// <summary>
/// The smallest paid currency pack: it is bought under its own purchase id and grants a fixed 300
/// diamonds and 12000 coins.
/// </summary>
public class CurrencyStoreElement03_Pack01 : AbstractCurrencyStoreElement, ICurrencyStoreElementComposer_CurrencyPack, ICurrencyStoreElementComposer_Paid
{
        public string GetPurchaseId ()
        {
                return "br.com.teltemex.tank.coinpackage01";
        }

        public int GetDiamondValue ()
        {
                return 300;
        }
        public int GetCoinValue ()
        {
                return 12000;
        }
}
