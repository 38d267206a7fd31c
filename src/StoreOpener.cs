/*
 * Opens one of three shop screens. None of the methods shares state with another, so they can be
 * called in any order. Each method plays the button-press sound, builds an ordered list of
 * string-and-number pairs, and wraps that list with a heading string in a StoreDataPack. It then
 * asks the LayerManager singleton to add the Store layer on top. The sound plays before the layer
 * is added, so it is heard even if adding the layer throws.
 */
using System.Collections.Generic;


public static class StoreOpener
{
    public static void OpenConsumablesStore()
    {
        // The call and its arguments are the same in all three methods, so every shop button
        // sounds alike.
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);

        LayerManager layerManager = LayerManager.Instance;
        LayerManager.Layers layerId = LayerManager.Layers.Store;
        // This variable only labels the false passed to AddLayerOnTop; all three methods pass
        // false.
        bool setAsCurrent = false;

        // Only the first pair of each group has a heading string as its key, and the pairs after
        // it use string.Empty. The list keeps the order written, so the numbers handed on here run
        // 0, 1, 2, 3, 5, 4, 7, 6 rather than sorted.
        List<KeyValuePair<string, int>> itemListAndTitleId = new List<KeyValuePair<string, int>>();
        itemListAndTitleId.Add(new KeyValuePair<string, int>(Strings.STORE_CONSUMABLE_PACKS, 0));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 1));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 2));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 3));

        // The second group's numbers go 5, 4, 7, 6 in that order, so moving these lines changes
        // the order StoreDataPack receives.
        itemListAndTitleId.Add(new KeyValuePair<string, int>(Strings.STORE_CONSUMABLE_UPGRADES, 5));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 4));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 7));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 6));

        layerManager.AddLayerOnTop(layerId, setAsCurrent, new StoreDataPack(itemListAndTitleId, Strings.STORE_CONSUMABLES), true);

        return;
    }


    public static void OpenUpgradesStore()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);

        LayerManager layerManager = LayerManager.Instance;       
        LayerManager.Layers layerId = LayerManager.Layers.Store;
        bool setAsCurrent = false;
        
        // Three groups of four pairs cover the numbers 8 to 19, and in the first group 10 is
        // placed before 9.
        List<KeyValuePair<string, int>> itemListAndTitleId = new List<KeyValuePair<string, int>>();
        itemListAndTitleId.Add(new KeyValuePair<string, int>(Strings.STORE_WEAPONS, 8));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 10));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 9));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 11));
        
        itemListAndTitleId.Add(new KeyValuePair<string, int>(Strings.STORE_LIFEANDSHIELD, 12));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 13));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 14));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 15));

        itemListAndTitleId.Add(new KeyValuePair<string, int>(Strings.STORE_ONFIRE, 16));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 17));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 18));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 19));

        // The heading passed with the pack is a separate string from the three group headings
        // inside the list.
        layerManager.AddLayerOnTop(layerId, setAsCurrent, new StoreDataPack(itemListAndTitleId, Strings.STORE_WEAPON_UPGRADES), true);
        
        return;
    }

    
    public static void OpenInAppStore()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);

        LayerManager layerManager = LayerManager.Instance;
        LayerManager.Layers layerId = LayerManager.Layers.Store;
        bool setAsCurrent = false;

        List<KeyValuePair<string, int>> itemListAndTitleId = new List<KeyValuePair<string, int>>();
        // One group of five pairs: its heading pair carries 24 and comes before 20 to 23.
        itemListAndTitleId.Add(new KeyValuePair<string, int>(Strings.STORE_COIN_PACKS, 24));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 20));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 21));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 22));
        itemListAndTitleId.Add(new KeyValuePair<string, int>(string.Empty, 23));

        // All three shops open the same Store layer and differ only in the data pack passed here.
        layerManager.AddLayerOnTop(layerId, setAsCurrent, new StoreDataPack(itemListAndTitleId, Strings.STORE_MORE_FUNDING), true);

        return;
    }
}
