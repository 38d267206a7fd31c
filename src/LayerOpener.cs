/*
 * Static entry points that open screens through LayerManager, each playing the button-press sound.
 * The upgrades store gets a fixed list of subcategories, and the in-app store logs its origin and
 * carries an optional close callback. The pre-match screen is shown only once the nuclear
 * consumable is unlocked; otherwise a match starts directly. StartMatch clears hidden layers and
 * shows a loading screen. After Util.ClearMemory completes, it removes the menu, starts the
 * GameLoop and removes the loading screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class LayerOpener
{
	//*****************Common*********************
	
	public static void OpenUpgradesStore()
	{
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
				
		// Order here is the order handed to StoreDataPack; only four of the sixteen entries carry
		// a label, the rest use string.Empty.
		List<KeyValuePair<string, int>> options = new List<KeyValuePair<string, int>>() {
			new KeyValuePair<string, int>(Strings.STORE_WEAPONS, (int)StoreDataPack.eSubCategories.Weapons),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.StartingWeapons),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.WeaponPowerups),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.WeaponPowerupDuration),
			new KeyValuePair<string, int>(Strings.STORE_LIFEANDSHIELD, (int)StoreDataPack.eSubCategories.LifeAndShield),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.MaxLife),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.StartingLife),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.StartingShield),
			new KeyValuePair<string, int>(Strings.STORE_ONFIRE, (int)StoreDataPack.eSubCategories.Combo),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.ComboTimeout),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.ComboHit),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.ComboDuration),
			new KeyValuePair<string, int>(Strings.STORE_CONSUMABLE_UPGRADES, (int)StoreDataPack.eSubCategories.ConsumablePowerups),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.StartingCoin),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.StartingDiamond),
			new KeyValuePair<string, int>(string.Empty, (int)StoreDataPack.eSubCategories.StartingNuclear)
		};
		
		
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Store,
			                                   false,
			                                   new StoreDataPack(options, Strings.STORE_WEAPON_UPGRADES),
			                                   true,
			                                   true);
	}
	
	public static void OpenInAppStore(string origin, Action closeCallback = null)
	{
		// Logged before the sound and layer, so every opening is counted with the caller's origin.
		string eventName = "OpenedInAppStore";
		Dictionary<string, string> eventParams = new Dictionary<string, string>();
		eventParams.Add("Origin", origin);
		FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
		
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
		
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.InAppStore, true, new InAppStoreDatapack(closeCallback), false, true);
	}
	
	public static void OpenPreMatch()
	{
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
		
		// The key is "FeatureUnlocked_" plus the type's name; any stored value other than 1 skips
		// the pre-match screen.
		if(PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Nuclear)) == 1)
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PreMatch, true, null, true, true);
		else
			StartMatch();
	}
	
	/// <summary>
	/// Arguments are forwarded unchanged to GameLoop.TouchedToPlay; the menu removal, match start
	/// and loading-screen removal wait inside the Util.ClearMemory callback.
	/// </summary>
	public static void StartMatch(bool removePrevious = false, List<ISpinnable> chosenSpinnables = null, bool avoidMatchStartedEvent = false)
	{				
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
		
		//Destroy unused screens, avoiding unused 3D objects
		LayerManager.Instance.DestroyHiddenStackedLayers();
		
		//Add loading screen
		LayerManager.Instance.RequestLoadingScreen();
		
		//Wait for garbage collector and metrics to update
		Util.ClearMemory(()
			=>
			{									
				//Remove menu
				LayerManager.Instance.RemoveTopLayer(useAnimation: false);
				
				//Start
				GameObject.Find("_GameLoop").GetComponent<GameLoop>().TouchedToPlay(removePrevious, chosenSpinnables, avoidMatchStartedEvent);
	
				//Remove loading screen
				LayerManager.Instance.RemoveLoadingScreen();
			});
	}
}
