/*
 * Runs in-app billing through Unibiller as a single shared instance, driving initialisation,
 * purchase restoration and purchases through one state value and showing progress and result
 * popups via LayerManager. The constructor subscribes to the billing callbacks. Public calls only
 * start work when the state is Idle and billing is initialised; otherwise they show an error popup
 * and retry Initialize. Each callback returns the state to Idle and swaps the waiting popup for a
 * result popup, and successful purchases credit stored currency through PersistenceManager before
 * raising PurchaseSucessful.
 */
using System;
using UnityEngine;

public class PurchaseManager {
    public class PurchaseSuccessfulEventArgs : EventArgs {
        public PurchaseSuccessfulEventArgs(PurchasableItem item) {
            Item = item;
        }

        public PurchasableItem Item { get; private set; }
    }

    public enum ePurchaseStates {
        Idle,
        Initializing,
        Restoring,
        Purchasing
    }

    /// <summary>
    /// Set only by the ready callback, and true only when it reported SUCCESS; a failed start
    /// leaves it false with the state back at Idle, so Initialize can be tried again.
    /// </summary>
    private bool mInitialized = false;
    public event EventHandler<EventArgs> UnibillerReady;
    public event EventHandler<PurchaseSuccessfulEventArgs> PurchaseSucessful;

    private ePurchaseStates _currentState = ePurchaseStates.Idle;

    public ePurchaseStates CurrentState { 
        get { 
            return _currentState; 
        }

        private set {
            _currentState = value;
        }
    }

    public static PurchaseManager Instance { get; private set; }

    /// <summary>
    /// Runs once before the class is first used, so Instance exists and its handlers are subscribed
    /// before any caller touches it.
    /// </summary>
    static PurchaseManager () {
        Instance = new PurchaseManager();
    }

    /// <summary>
    /// Every instance created subscribes its own handlers, so each callback reaches each instance.
    /// </summary>
    public PurchaseManager () {
        Unibiller.onBillerReady += HandleUnibillerReady;
        Unibiller.onPurchaseComplete += HandlePurchaseSuccessful;
        Unibiller.onPurchaseFailed += HandlePurchaseFailed;
        Unibiller.onPurchaseCancelled += HandlePurchaseCancelled;
        Unibiller.onTransactionsRestored += HandleTransactionsRestored;
    }


    public void Initialize() {
        // While Initializing, Restoring or Purchasing, or once initialised, this does nothing.
        if (CurrentState == ePurchaseStates.Idle && !mInitialized) {
            CurrentState = ePurchaseStates.Initializing;
            Unibiller.Initialise();
        }
    }


    private void HandleUnibillerReady(UnibillState state) {
        mInitialized = (state == UnibillState.SUCCESS);

        if (UnibillerReady != null) {
            // Listeners run before the state returns to Idle, so they still read Initializing.
            UnibillerReady(this, EventArgs.Empty); 
        }

        CurrentState = ePurchaseStates.Idle;
    }


    public void RestorePurchases() {
		Debug.Log("Called - Restore Purchases");

		// There are three outcomes. With no network it shows a message only. If billing is busy or
		// uninitialised it shows an error and calls Initialize, which does nothing unless the
		// state is Idle. Otherwise it enters Restoring.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (CurrentState == ePurchaseStates.Idle && mInitialized) {
				CurrentState = ePurchaseStates.Restoring;

				PopUpCancelDatapack popUpData = new PopUpCancelDatapack(Strings.PopUpTexts.PURCHASES_RESTORING_TITLE,
				                                                        Strings.PopUpTexts.PURCHASES_RESTORING_DESC, () => {}, 10f);
				// This waiting popup stays until HandleTransactionsRestored removes the top layer.
				LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);

				Unibiller.restoreTransactions();
			} else {
				PopUpOkDatapack popUpData = new PopUpOkDatapack(Strings.PopUpTexts.PURCHASES_NON_INITIALIZED_ERROR_TITLE,
				                                                Strings.PopUpTexts.PURCHASES_NON_INITIALIZED_ERROR_DESC, () => {});
				LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);

				Initialize();
			}
		} else {
			PopUpOkDatapack popUpData = new PopUpOkDatapack(Strings.PopUpTexts.PURCHASES_NO_CONNECTION_ERROR_TITLE,
			                                                Strings.PopUpTexts.PURCHASES_NO_CONNECTION_ERROR_DESC, () => {});
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);
		}
    }


    /// <summary>
    /// Runs without checking the state, resetting to Idle and removing the top layer whenever the
    /// library reports a restore.
    /// </summary>
    private void HandleTransactionsRestored (bool success) {
        Debug.Log("Callback - Transactions Restored");
		CurrentState = ePurchaseStates.Idle;

		LayerManager.Instance.RemoveTopLayer();

		PopUpOkDatapack popUpData = new PopUpOkDatapack(Strings.PopUpTexts.PURCHASES_RESTORATION_FINISHED_TITLE, 
		                                                (success ? Strings.PopUpTexts.PURCHASES_RESTORATION_FINISHED_DESC_SUCCESS : 
		                                                    Strings.PopUpTexts.PURCHASES_RESTORATION_FINISHED_DESC_FAIL), () => {});
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);
    }
	
	
	/// <summary>
	/// Follows the same three-way check as RestorePurchases; a purchase requested while Restoring,
	/// for example, shows the not-initialised error.
	/// </summary>
	public void PurchaseProduct(string productId) {
		Debug.Log("Called - Purchase Product - " + productId);


		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (CurrentState == ePurchaseStates.Idle && mInitialized) {
				CurrentState = ePurchaseStates.Purchasing;
				PopUpCancelDatapack popUpData = new PopUpCancelDatapack(Strings.PopUpTexts.PURCHASES_PURCHASING_TITLE,
				                                                        Strings.PopUpTexts.PURCHASES_PURCHASING_DESC, () => {}, 10f);
				LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);
				Debug.Log("Opened the "+Strings.PopUpTexts.PURCHASES_PURCHASING_DESC+" PopUp.");
				Unibiller.initiatePurchase(productId);
			} else {

				Debug.Log(mInitialized);
				Debug.Log(CurrentState);
				PopUpOkDatapack popUpData = new PopUpOkDatapack(Strings.PopUpTexts.PURCHASES_NON_INITIALIZED_ERROR_TITLE,
				                                                Strings.PopUpTexts.PURCHASES_NON_INITIALIZED_ERROR_DESC, () => {});
				LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);

				Initialize();
			}
		} else {
			PopUpOkDatapack popUpData = new PopUpOkDatapack(Strings.PopUpTexts.PURCHASES_NO_CONNECTION_ERROR_TITLE,
			                                                Strings.PopUpTexts.PURCHASES_NO_CONNECTION_ERROR_DESC, () => {});
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);
		}
    }


    /// <summary>
    /// Acts only while Purchasing, so fail, cancel and success callbacks outside a purchase, such
    /// as items delivered during a restore, leave the popups alone.
    /// </summary>
    void FechaModalCompra(string text) {
        Debug.Log("Called - Fecha Modal");
        if (CurrentState == ePurchaseStates.Purchasing) {
            CurrentState = ePurchaseStates.Idle;

            LayerManager.Instance.RemoveTopLayer();
            
            PopUpOkDatapack popUpData = new PopUpOkDatapack(Strings.PopUpTexts.PURCHASES_PURCHASE_FINISHED_TITLE,
                                                            text, () => {});
            LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, popUpData, false, true);
        }
    }


    void HandlePurchaseFailed (PurchasableItem item) {
        Debug.Log("Callback - Purchase Failed");
        FechaModalCompra(Strings.PopUpTexts.PURCHASES_PURCHASE_FINISHED_DESC_FAIL);
    }


    void HandlePurchaseCancelled (PurchasableItem item) {
        Debug.Log("Callback - Purchase Cancelled");
        FechaModalCompra(Strings.PopUpTexts.PURCHASES_PURCHASE_FINISHED_DESC_CANCEL);
    }


    void HandlePurchaseSuccessful (PurchasableItem item) {
        Debug.Log("Callback - Purchase Successful");
        // Rewards are granted during a purchase or for any non-consumable item. Non-consumables
        // delivered by a restore are therefore reapplied, while consumables arriving outside a
        // purchase credit nothing. Any granted item also stores AdvertisingActive as 0, even one
        // whose Id matches no case.
        if (CurrentState == ePurchaseStates.Purchasing || item.PurchaseType == PurchaseType.NonConsumable) {
            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseSuccessful.ToString(), false, false, 0.9f, 1.1f);
            PersistenceManager.Instance.SetInt("AdvertisingActive", 0);

			// Each coin package adds fixed amounts; for example, the second adds 30000 Currency
			// and 750 HardCurrency. The double-coins item sets a flag instead of adding.
			switch (item.Id) {
			case "br.com.teltemex.tank.coinpackage01":
				PersistenceManager.Instance.IncInt("Currency", 12000);
				PersistenceManager.Instance.IncInt("HardCurrency", 300);
				break;
			case "br.com.teltemex.tank.coinpackage02":
				PersistenceManager.Instance.IncInt("Currency", 30000);
				PersistenceManager.Instance.IncInt("HardCurrency", 750);
				break;
			case "br.com.teltemex.tank.coinpackage03":
				PersistenceManager.Instance.IncInt("Currency", 100000);
				PersistenceManager.Instance.IncInt("HardCurrency", 2000);
				break;
			case "br.com.teltemex.tank.coinpackage04":
				PersistenceManager.Instance.IncInt("Currency", 250000);
				PersistenceManager.Instance.IncInt("HardCurrency", 5000);
				break;
			case "br.com.teltemex.tank.doublecoins":
				PersistenceManager.Instance.SetInt("DoubleCurrency", 1);
				break;
			}
        }


        // Raised only for an active purchase, before FechaModalCompra returns the state to Idle,
        // so listeners still see Purchasing.
        if (CurrentState == ePurchaseStates.Purchasing && PurchaseSucessful != null) {
            PurchaseSucessful(this, new PurchaseSuccessfulEventArgs(item));
        }

        FechaModalCompra(Strings.PopUpTexts.PURCHASES_PURCHASE_FINISHED_DESC_SUCCESS);
    }

    public bool TryGetProductName(string productId, out string name) {
        // Before a successful initialisation each Try method returns false with an empty string;
        // afterwards it reads the localised field of the library's item for that id.
        if (mInitialized) {
            name = Unibiller.GetPurchasableItemById(productId).localizedTitle;
            return true;
        } else {
            name = string.Empty;
            return false;
        }
    }

    public bool TryGetProductDescription(string productId, out string description) {
        if (mInitialized) {
            description = Unibiller.GetPurchasableItemById(productId).localizedDescription;
            return true;
        } else {
            description = string.Empty;
            return false;
        }
    }

    public bool TryGetProductPrice(string productId, out string price) {
        if (mInitialized) {
            price = Unibiller.GetPurchasableItemById(productId).localizedPriceString;
            return true;
        } else {
            price = string.Empty;
            return false;
        }
    }
            
}
