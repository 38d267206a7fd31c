using UnityEngine;

/// <summary>
/// A video store entry that is also a currency pack and grants a fixed 50 diamonds and 500 coins.
/// </summary>
public class CurrencyStoreElement01_WatchVideo : AbstractCurrencyStoreElement, ICurrencyStoreElementComposer_CurrencyPack, ICurrencyStoreElementComposer_Video
{
        public int GetDiamondValue ()
        {
                return 50;
        }

        public int GetCoinValue ()
        {
                return 500;
        }
}
