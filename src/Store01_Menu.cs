/*
 * Store menu layer that wires named buttons to the three stores, a tracked coins button, a play
 * button and back navigation. Start registers each button with an empty first callback and the
 * real action as the second. While the layer is appearing rather than being removed, it refreshes
 * the currency text and every notification object. Pressing Escape runs the same back action as
 * the Back button.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store01_Menu : IInputReceivable
{
    [SerializeField]
    private GameObject CurrencyObj;
    public GameObject[] NotificationObjs;


    private void Start()
    {
        RegisterButtonAction("Button01-Consumables", ()=>{}, () =>
        {
            StoreOpener.OpenConsumablesStore();
        });

        RegisterButtonAction("Button02-Upgrades", ()=>{}, () =>
        {
            StoreOpener.OpenUpgradesStore();
        });

        RegisterButtonAction("Button03-WarFunding", ()=>{}, () =>
        {
            StoreOpener.OpenInAppStore();
        });
		
	    // Opens the same store as Button03-WarFunding but logs an EnteredArmory analytics event
	    // first.
	    RegisterButtonAction("MoreCoinsBtn", ()=>{}, () =>
		{
			FlurryMultiplatformWrapper.LogEventWithParameters("EnteredArmory", new Dictionary<string, string>
			{
				{ "Button",  "StoreMenuMoreCoins"}
			}, false);
			
			StoreOpener.OpenInAppStore();
		});

        RegisterButtonAction("Play", ()=>{}, () =>
        {
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
            // Hidden layers are destroyed and the loading screen is requested before memory is
            // cleared. The callback then removes this layer, starts play on the _GameLoop object
            // and takes the loading screen down.
            LayerManager.Instance.DestroyHiddenStackedLayers();
            LayerManager.Instance.RequestLoadingScreen();
            Util.ClearMemory(() =>
                             {
                                 LayerManager.Instance.RemoveTopLayer(false, true, false);
                                 GameObject.Find("_GameLoop").GetComponent<GameLoop>().TouchedToPlay(false);
                                 LayerManager.Instance.RemoveLoadingScreen();
                             });
        });

        RegisterButtonAction("Back", ()=>{}, () =>
        {
            this.BackAction();
        });
    }


    private void BackAction()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString(), false, false, 0.9f, 1.1f);
        LayerManager.Instance.RemoveTopLayer(true, true, false);
    }


    public override void OnLayerEffectStarted(bool removing)
    {
        // Skipped while the layer is being removed, so the refresh runs only as it appears.
        if(!removing)
        {
            this.CurrencyObj.GetComponent<SetCurrentCurrencyText>().Refresh();

            this.NotificationObjs.Select((obj) =>
            {
                return obj.GetComponent<NotificationBehaviour>();
            }).ForEach((notification) =>
            {
                notification.CheckNotifications();
            });
        }
    }


    public override bool OnEscapeKeyDown()
    {
        this.BackAction();
        return true;
    }
}
