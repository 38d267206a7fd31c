/*
 * Holds what a store screen is opened with: label and index pairs, a screen name and an optional
 * close callback. The nested enum gives purchase-list indices for each subcategory.
 */
using System.Collections.Generic;

public class StoreDataPack
{
    // ------------------------------
    /// <summary>
    /// Purchase-list indices (StoreOpener's raw item ids), in LayerOpener's display order.
    /// </summary>
    public enum eSubCategories
    {
        /// <summary>
        /// Values are explicit and out of declaration order, for example Weapons is 8 while
        /// ConsumablePowerups is 5, so cast to int rather than relying on position.
        /// </summary>
        Weapons = 8,
        StartingWeapons = 10,
        WeaponPowerups = 9,
        WeaponPowerupDuration = 11,
        LifeAndShield = 12,
        MaxLife = 13,
        StartingLife = 14,
        StartingShield = 15,
        Combo = 16,
        ComboTimeout = 17,
        ComboHit = 18,
        ComboDuration = 19,
        ConsumablePowerups = 5,
        StartingCoin = 4,
        StartingDiamond = 7,
        StartingNuclear = 6
    }

    // ------------------------------
    public List<KeyValuePair<string, int>> LabelIndexList;
    public string ScreenName;

    // ------------------------------
    public System.Action CloseCallback { get; private set; }

    // ------------------------------
    public StoreDataPack(List<KeyValuePair<string, int>> labelIndexList, string screenName, System.Action closeCallback = null)
    {
        // The list is stored by reference, so later changes made by the caller show up here.
        LabelIndexList = labelIndexList;
        ScreenName = screenName;
        CloseCallback = closeCallback;
    }
}
