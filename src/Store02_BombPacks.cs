/*
 * Hosts the bomb-pack store layer. Awake collects the child SetValueBehaviours, refreshes them,
 * and subscribes to purchase and rewarded-video events; OnDestroy unsubscribes. When the data pack
 * arrives, it keeps the close callback and sets the title. It then stacks the masked-purchases
 * layer, listening for its purchases, and the bottom-buttons layer above itself. Each successful
 * purchase or video refreshes the shown values, and the close callback fires once when the removal
 * effect ends.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Store02_BombPacks : IInputReceivable
{
	public GameObject ScreenTitleObj;
	
	private tk2dTextMesh mScreenTitleText;
	
	private System.Action mCloseCallback;
	private List<SetValueBehaviour> mDetectedSetValueBehaviours;
	
	void Awake()
	{
		mScreenTitleText = ScreenTitleObj.GetComponent<tk2dTextMesh>();
		mDetectedSetValueBehaviours = new List<SetValueBehaviour>(GetComponentsInChildren<SetValueBehaviour>());
		UpdateValues();
		
		// These handlers attach to singletons, so OnDestroy must detach them; otherwise the
		// destroyed layer would still be called.
		PurchaseManager.Instance.PurchaseSucessful += HandleInAppPurchaseSucessful;
		AdsMediator.Instance.VideoResult += HandleVideoResult;
	}

	protected override void OnDidStart()
	{
		RegisterButtonAction("MoreCurrencyButton",
		                     () =>
		                     {


		                     },
		                     () =>
		                     {
			LayerOpener.OpenInAppStore("Upgrades_SpecialMoreCurrencyBtn");
		                     });
		
		
		
		RegisterButtonAction("MoreCoinsBtn",
		                     () =>
		                     {
		
		
		                     },
		                     () =>
		                     {
			LayerOpener.OpenInAppStore("Upgrades_MoreCurrencyBtn");
		                     });
	}
	
	void OnDestroy()
	{
		PurchaseManager.Instance.PurchaseSucessful -= HandleInAppPurchaseSucessful;
		AdsMediator.Instance.VideoResult -= HandleVideoResult;
	}
	
	
	private void HandleInAppPurchaseSucessful(object sender, PurchaseManager.PurchaseSuccessfulEventArgs e)
	{
		UpdateValues();
	}
	
	private void HandleVideoResult(object sender, AdsMediator.VideoResultEventArgs e)
	{
		// Only a successful video changes the shown values; a failed one leaves them as they are.
		if (e.Success)
		{
			UpdateValues();
		}
	}
	
	void UpdateValues()
	{
		mDetectedSetValueBehaviours.ForEach(
			delegate(SetValueBehaviour setValueBehav)
		    {
				setValueBehav.UpdateValue();
			});
	}

	public override void OnDataPackReceived(object dataPack)
	{
		// The pack must be a StoreDataPack, because each as-cast here is used directly.
		mCloseCallback = (dataPack as StoreDataPack).CloseCallback;
		
		mScreenTitleText.text = (dataPack as StoreDataPack).ScreenName;
		mScreenTitleText.gameObject.GetComponent<TextMaximumWidthPreserver>().ApplyPreservation();
		mScreenTitleText.Commit();
		
		// The same pack is forwarded so the masked-purchases layer builds its list from it. This
		// screen's handler is attached to that layer's PurchaseSuccessful, so purchases made there
		// refresh the totals here.
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Store03_MaskedPurchases, false, dataPack).GetComponent<Store03_MaskedPurchases>().PurchaseSuccessful += HandlePurchaseSuccessful;
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Store04_BottomButtons);
	}
	
	private void HandlePurchaseSuccessful(object sender, EventArgs e)
	{
		UpdateValues();
	}
	
	

	public override void OnLayerEffectFinished(bool removing)
	{
		// The callback is cleared after it runs, so it fires at most once, and only on the removal
		// effect, not when the layer appears.
		if (removing && mCloseCallback != null)
		{
			mCloseCallback();
			mCloseCallback = null;
		}
	}
	
	//================================================
	// MAPPED INPUT
	//================================================

	public override bool OnEscapeKeyDown ()
	{
		// It's not possible to go back from the bombs Store, neither swipe
		return false;
	}
	
	protected override bool GetHasLayerAbove()
	{
		return true;
	}

	public override bool TryGetInputPriority(out int inputPriority)
	{
		// Reports input priority 1, against 0 for the masked-purchases layer stacked above it.
		inputPriority = 1;
		return true;
	}
}
