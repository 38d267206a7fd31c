/*
 * Drives one row of the in-app store for an AbstractCurrencyStoreElement. SetPurchase stores the
 * element, and ConfigPurchase fills the row from the marker interfaces it implements. Paid items
 * get a price, currency packs get coin and diamond amounts, video items get a watch-video label,
 * and bought non-consumables get an owned state. ConfigPurchase reruns when PurchaseManager
 * reports readiness or any successful purchase, and Buy starts a purchase or a video depending on
 * the same interfaces.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class InAppStore_PurchaseObject : MonoBehaviour
{
	[SerializeField] private GameObject FreeTextObj;
	[SerializeField] private GameObject ButtonObj;
	[SerializeField] private GameObject ButtonTextObj;
	[SerializeField] private GameObject CoinTextObj;
	[SerializeField] private GameObject DiamondTextObj;
	[SerializeField] private GameObject CurrencyRootObj;
	[SerializeField] private GameObject ActivatedObj;
	[SerializeField] private GameObject ImgObj;
	[SerializeField] private GameObject BGObj;
	
	private AbstractCurrencyStoreElement mCurrencyStoreElement = null;

	private void Awake()
	{
		// Paired with removals in OnDestroy; both events refresh the row, so a loading price is
		// replaced once prices arrive and owned items update after any purchase.
		PurchaseManager.Instance.UnibillerReady += HandleUnibillerReady;	
		PurchaseManager.Instance.PurchaseSucessful += HandlePurchaseSucessful;
	}
	
	private void OnDestroy()
	{		
		PurchaseManager.Instance.UnibillerReady -= HandleUnibillerReady;	
		PurchaseManager.Instance.PurchaseSucessful -= HandlePurchaseSucessful;
	}
	
	private void HandleUnibillerReady(object sender, System.EventArgs e)
	{
		ConfigPurchase();
	}
	
	private void HandlePurchaseSucessful(object sender, PurchaseManager.PurchaseSuccessfulEventArgs e)
	{
		ConfigPurchase();
	}

	public void CenterAndStretch()
	{
		gameObject.transform.localPosition = new Vector3(0.0f, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		// Only the background width changes; its height is kept.
		BGObj.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(577.8f, BGObj.GetComponent<tk2dSlicedSprite>().dimensions.y);
	}
	
	public void SetPurchase(AbstractCurrencyStoreElement element)
	{
		mCurrencyStoreElement = element;
		
		ConfigPurchase();
	}
	
	/// <summary>
	/// The picture's animation clip is named after the element's runtime type name.
	/// </summary>
	private void ConfigPurchase()
	{
		//Set picture
		ImgObj.GetComponent<tk2dSpriteAnimator>().Play(mCurrencyStoreElement.GetType().ToString());
		
		if(mCurrencyStoreElement is ICurrencyStoreElementComposer_Paid)
		{
			// When the price is not yet known the loading text shows until the readiness event
			// reruns this method.
			string price = string.Empty;
			//Set price
			ButtonTextObj.GetComponent<tk2dTextMesh>().text = PurchaseManager.Instance.TryGetProductPrice(mCurrencyStoreElement.GetProductId(), out price)? price : Strings.LOADING;
			//Remove Free Text
			FreeTextObj.SetActive(false);
		}
		
		//Set currency texts
		if(mCurrencyStoreElement is ICurrencyStoreElementComposer_CurrencyPack)
		{
			// N0 formats with group separators and no decimals.
			CoinTextObj.GetComponent<tk2dTextMesh>().text = mCurrencyStoreElement.GetCoinValue().ToString("N0");
			DiamondTextObj.GetComponent<tk2dTextMesh>().text = mCurrencyStoreElement.GetDiamondValue().ToString("N0"); //US 4,321
		}
		else
		{
			CurrencyRootObj.SetActive(false);
		}
		
		// Set after the price, so this label wins for an element that is both paid and video.
		if(mCurrencyStoreElement is ICurrencyStoreElementComposer_Video)
		{
			ButtonTextObj.GetComponent<tk2dTextMesh>().text = Strings.WATCH_VIDEO;
		}

		//Set disabled button if already bought
		if(mCurrencyStoreElement is ICurrencyStoreElementComposer_Nonconsumable &&
		   PersistenceManager.Instance.GetInt(((ICurrencyStoreElementComposer_Nonconsumable)mCurrencyStoreElement).GetPlayerPrefsKey()) == 1)
		{
			// An owned non-consumable is one whose stored flag equals 1; nothing in this class
			// turns the button back on.
			ActivatedObj.SetActive(true);
			ButtonObj.SetActive(false);
		}
	}
	
	public string GetButtonName()
	{
		return ButtonObj.name;
	}
	
	/// <summary>
	/// Elements that are neither paid nor video do nothing; video items play only if AdsMediator
	/// has one ready and otherwise show an informational pop-up.
	/// </summary>
	public void Buy()
	{
		if(mCurrencyStoreElement is ICurrencyStoreElementComposer_Paid)
		{
			PurchaseManager.Instance.PurchaseProduct(mCurrencyStoreElement.GetProductId());
		}
		else if(mCurrencyStoreElement is ICurrencyStoreElementComposer_Video)
		{
			//Check availability
			if(AdsMediator.Instance.IsVideoAvailable())
			{
				const string eventName = "WatchedVideo";
				Dictionary<string, string> eventParams = new Dictionary<string, string>();
				eventParams.Add("Origin", "InAppStore");
				FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
				
				AdsMediator.Instance.ShowVideo();
			}
			else
			{
				PopUpOkDatapack packet = new PopUpOkDatapack(Strings.PopUpTexts.NO_VIDEOS_AVAILABLE_TITLE,
				                                             Strings.PopUpTexts.NO_VIDEOS_AVAILABLE_DESC,
				                                             () => {
																	//Nothing special happens when picking "ok" in this popup, the UI appears again in gameplay.
																});
				//Pick overlay
				LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp,
												    true,
												    packet,
												    false,
												    true);
			}
		}
	}
}
