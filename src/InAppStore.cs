/*
 * Runs a store layer. It pairs each purchase-object child with one new instance of every
 * AbstractCurrencyStoreElement subclass, and wires each pair's button along with the close and
 * restore buttons. It refreshes all SetValueBehaviour children once at start, and again whenever a
 * purchase succeeds or an ad video reports a result. A close callback arrives through
 * InAppStoreDatapack and runs once, after the layer's removal effect finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppStore : IInputReceivable
{
	private System.Action mCloseCallback;
	private List<SetValueBehaviour> mDetectedSetValueBehaviours;
	
	protected override void OnDidStart()
	{
		List<InAppStore_PurchaseObject> list = new List<InAppStore_PurchaseObject>(GetComponentsInChildren<InAppStore_PurchaseObject>());
		
		List<AbstractCurrencyStoreElement> storeElements = new List<AbstractCurrencyStoreElement>();
		Util.GetSubclasses<AbstractCurrencyStoreElement>(true).ForEach(storeElementType => 
		{
			// Each subclass needs a public parameterless constructor; the empty type array selects
			// that one.
			storeElements.Add(storeElementType.GetConstructor(new System.Type[]{}).Invoke(new object[]{}) as AbstractCurrencyStoreElement);
		});
		
		// Pairing is by index, so there must be at least as many purchase objects as subclasses.
		for (int i = 0; i < storeElements.Count; i++)
		{
			list[i].SetPurchase(storeElements[i]);
			
			RegisterButtonAction(list[i].GetButtonName(), ()=>{}, list[i].Buy);
		}
		
		// With exactly one spare purchase object, say 4 children for 3 elements, the last filled
		// one (index 2) is centred and stretched, and the unused one (index 3) is destroyed.
		if (list.Count == storeElements.Count + 1)
		{
			list[list.Count-2].CenterAndStretch();
			
			Destroy(list[list.Count-1].gameObject);
		}
		
		RegisterButtonAction("CloseButton", ()=>{}, () => CloseLayer());
		RegisterButtonAction("RestoreButton", ()=>{}, () => PurchaseManager.Instance.RestorePurchases());
		
		mDetectedSetValueBehaviours = new List<SetValueBehaviour>(GetComponentsInChildren<SetValueBehaviour>());
		
		UpdateValues();
		
		PurchaseManager.Instance.PurchaseSucessful += HandlePurchaseSucessful;
		AdsMediator.Instance.VideoResult += HandleVideoResult;
	}
	
	private void CloseLayer()
	{
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString(), false, false, 0.9f, 1.1f);
		LayerManager.Instance.RemoveTopLayer(false, true);
	}
	
	private void OnDestroy()
	{
		PurchaseManager.Instance.PurchaseSucessful -= HandlePurchaseSucessful;
		AdsMediator.Instance.VideoResult -= HandleVideoResult;
	}
	
	private void HandlePurchaseSucessful(object sender, PurchaseManager.PurchaseSuccessfulEventArgs e)
	{
		UpdateValues();
	}
	
	private void HandleVideoResult(object sender, AdsMediator.VideoResultEventArgs e)
	{
		UpdateValues();
	}
	
	private void UpdateValues()
	{
		mDetectedSetValueBehaviours.ForEach(setValueBehav => setValueBehav.UpdateValue());
	}
	
	public override void OnDataPackReceived(object dataPack)
	{
		// The pack must be an InAppStoreDatapack for the callback to be read.
		InAppStoreDatapack inAppStoreDataPack = dataPack as InAppStoreDatapack;
		
		mCloseCallback = inAppStoreDataPack.CloseCallback;
	}
	
	public override void OnLayerEffectFinished(bool removing)
	{
		if (removing && mCloseCallback != null)
		{
			mCloseCallback();
			// Clearing it keeps the callback from running again on a later removal effect.
			mCloseCallback = null;
		}
	}
	
	public override bool OnEscapeKeyDown()
	{
		CloseLayer();
		return true;
	}
}

public class InAppStoreDatapack
{
	public InAppStoreDatapack(System.Action closeCallback)
	{
		CloseCallback = closeCallback;
	}
	
	public System.Action CloseCallback {get; private set;}
}
