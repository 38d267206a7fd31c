/*
 * Builds the store's purchase list from a StoreDataPack by cloning a template purchase for each
 * entry. When the entry's key is not empty, a cloned label goes before it, and everything is
 * stacked downward from the templates' position. The templates are then destroyed. Each clone gets
 * its purchase index and a buy handler: on success it plays a sound, refreshes all prices and
 * raises PurchaseSuccessful; on failure it shows the insufficient-coins popup. One frame after
 * start, the list scrolls to the first purchase showing a new notification.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System;

public class Store03_MaskedPurchases : IInputReceivable
{
	/// <summary>
	/// World-unit gaps used while stacking: before each label, after it, before each purchase and
	/// after it.
	/// </summary>
	private const float PRE_LABEL_DISTANCE = 0.1f;
	private const float POS_LABEL_DISTANCE = 0.0f;
	private const float PRE_PURCHASE_DISTANCE = 0.02f;
	private const float POS_PURCHASE_DISTANCE = 0.0f;

	public GameObject Purchase0Obj;
	public GameObject Label0Obj;

	private List<GameObject> mPurchaseObjectsArray = new List<GameObject>();
	private List<GameObject> mLabelObjectsArray = new List<GameObject>();
	
	public event EventHandler<EventArgs> PurchaseSuccessful;

	void Awake()
	{
	}
	
	protected override void OnDidStart()
	{
		AsyncManager.Execute(this, WaitFrameThenFocusOnFirstNewPurchase);
	}
	
	IEnumerator WaitFrameThenFocusOnFirstNewPurchase()
	{
		yield return null; // Wait a frame for some slow details to be taken care of, similar to "OnDidStart"
		
		if (mPurchaseObjectsArray != null && mPurchaseObjectsArray.Count > 0)
		{
			int focusIndex;
			// Stops at the first purchase whose new notification is visible. If there is none,
			// focusIndex ends equal to Count and no scroll happens.
			for (focusIndex = 0; focusIndex != mPurchaseObjectsArray.Count; focusIndex++)
			{
				if (mPurchaseObjectsArray[focusIndex].GetComponent<StorePurchaseBehaviour>().GetNewNotificationVisible())
				{
					break;
				}
			}
			
			if (focusIndex != mPurchaseObjectsArray.Count)
			{
				ScrollingArea scrollingArea = GetComponentInChildren<ScrollingArea>();
				// Moves by the scrolling area's y minus the purchase's centre y minus half its
				// height, which is the distance down to the purchase's top edge. For example, area
				// y 0, centre -1.2 and height 0.4 give 0 + 1.2 - 0.2 = 1.0.
				scrollingArea.Move(scrollingArea.transform.position.y 
			                   - mPurchaseObjectsArray[focusIndex].transform.position.y
			                   - MeshUtility.GetSize(mPurchaseObjectsArray[focusIndex]).y/2.0F);
			}
		}
	}

	public override void OnDataPackReceived(object dataPack)
	{
		StoreDataPack storeData = dataPack as StoreDataPack;
		
		float purchaseHeight = MeshUtility.GetSize(Purchase0Obj, true, false).y;
		float labelHeight = MeshUtility.GetSize(Label0Obj, true, false).y;
		
		// Starts one PRE_LABEL_DISTANCE above the template label's top edge. Each label subtracts
		// that gap first, so a label for the first entry lands exactly on the template's position.
		float currentTopEdgeYWhileSpawning = Label0Obj.transform.position.y + (labelHeight/2.0F) + PRE_LABEL_DISTANCE;
		for(int i = 0; i < storeData.LabelIndexList.Count; i++)
		{
			// An empty key marks an entry with no heading, so only its purchase is added.
			if (!storeData.LabelIndexList.ElementAt(i).Key.Equals(string.Empty)) //Don't add a label when its the default ("")
			{
				currentTopEdgeYWhileSpawning -= PRE_LABEL_DISTANCE;
				GameObject newLabel = (GameObject)Instantiate(Label0Obj);
				newLabel.name = Label0Obj.name + i;
				newLabel.transform.parent = Label0Obj.transform.parent;
				newLabel.transform.position = new Vector3(Label0Obj.transform.position.x,
						                                  currentTopEdgeYWhileSpawning - (labelHeight/2.0F),
						                                  Label0Obj.transform.position.z);
				// Worked example with label centre 1.0, label height 0.2 and purchase height 0.3.
				// The start is 1.2, the label top is 1.1 and its centre 1.0. The label ends at
				// 0.9, the purchase top is 0.88 and its centre 0.73. The next entry starts at
				// 0.58.
				currentTopEdgeYWhileSpawning -= labelHeight;
				mLabelObjectsArray.Add(newLabel);

				newLabel.GetComponentInChildren<tk2dTextMesh>().text = storeData.LabelIndexList.ElementAt(i).Key;
				newLabel.GetComponentInChildren<tk2dTextMesh>().gameObject.GetComponent<TextMaximumWidthPreserver>().ApplyPreservation();
				currentTopEdgeYWhileSpawning -= POS_LABEL_DISTANCE;
			}
			
			currentTopEdgeYWhileSpawning -= PRE_PURCHASE_DISTANCE;
			GameObject newPurchase = (GameObject)Instantiate(Purchase0Obj);
			newPurchase.name = Purchase0Obj.name + i;
			newPurchase.transform.parent = Purchase0Obj.transform.parent;
			newPurchase.transform.position = new Vector3(Purchase0Obj.transform.position.x,
			                                             currentTopEdgeYWhileSpawning - (purchaseHeight/2.0F),
			                                             Purchase0Obj.transform.position.z);
			currentTopEdgeYWhileSpawning -= purchaseHeight;
			mPurchaseObjectsArray.Add(newPurchase);
			
			currentTopEdgeYWhileSpawning -= POS_PURCHASE_DISTANCE;
		}
		
		// The templates are destroyed only after every clone exists, since each Instantiate and
		// each position above reads them.
		Destroy(Purchase0Obj);
		Destroy(Label0Obj);

		for(int i = 0; i < mPurchaseObjectsArray.Count; i++)
		{
			// purchase is declared inside the loop, so each buy lambda captures its own clone.
			StorePurchaseBehaviour purchase = mPurchaseObjectsArray[i].GetComponent<StorePurchaseBehaviour>();
			// Exactly one purchase was created per entry, so clone i takes the Value of entry i as
			// its purchase index.
			purchase.SetPurchaseIndex(storeData.LabelIndexList.ElementAt(i).Value);
			
			RegisterButtonAction(purchase.BuyButtonObj.name,
			                     () =>
		                         {
				
				
		                         }, () =>
		                         {
				purchase.OnBuyClicked( ()=>
				                      {
			                              SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseSuccessful.ToString());
			                              // After any success, every clone's price text is
			                              // refreshed, not only the bought one.
			                              UpdatePurchasesPricesTexts();

				                          // Raised only when there are subscribers;
				                          // Store02_BombPacks subscribes to refresh its totals.
				                          if (PurchaseSuccessful != null)
				                          {
					                          PurchaseSuccessful(this, EventArgs.Empty);
				                          }
				                      },
				                      () => 
				                      {
					SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseDenied.ToString());
					DefaultPopUpsCaller.CallInsufCoins("Upgrades_InsufCoins");
				                      });
		                     });
		}



		OnLayerChanged();
	}
	
	void UpdatePurchasesPricesTexts()
	{
		mPurchaseObjectsArray.ForEach(
			delegate(GameObject purchaseObj) 
			{ 
				purchaseObj.GetComponent<StorePurchaseBehaviour>().UpdatePrice(false);
		});
	}
	
	//================================================
	// MAPPED INPUT
	//================================================

	public override bool OnEscapeKeyDown ()
	{
		// It's not possible to go back from the bombs Store, neither swipe
		return false;
	}

	/// <summary>
	/// Reports a layer below, where Store02_BombPacks sits, and, in GetHasLayerAbove, a layer
	/// above, where the bottom-buttons layer is added.
	/// </summary>
	protected override bool GetHasLayerBelow()
	{
		return true;
	}
	
	protected override bool GetHasLayerAbove()
	{
		return true;
	}
	
	public override void OnLayerEffectStarted(bool removing)
	{
		// Passes the same removing flag on to each purchase's behaviour.
		mPurchaseObjectsArray.Select(purchaseObj => purchaseObj.GetComponent<StorePurchaseBehaviour>()).ForEach(
			delegate(StorePurchaseBehaviour purchaseBehaviour)
			{
				purchaseBehaviour.OnLayerEffectStarted(removing);
			});
	}

	public override bool TryGetInputPriority(out int inputPriority)
	{
		// Priority 0, against 1 for the bomb-pack layer beneath.
		inputPriority = 0;
		return true;
	}
}
