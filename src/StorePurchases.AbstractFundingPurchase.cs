using System;

public partial class StorePurchases
{
	/// <summary>
	/// A "more funding" row of the store: one of the in-app store's elements (a coin pack paid
	/// with real money, or a video to watch), bought the way InAppStore_PurchaseObject buys it.
	/// Billing and the ad networks give the coins and show their own pop-ups; success is called
	/// once the pack is paid or the video fully watched. Price is 0: the price is the billing's
	/// text (see StorePurchaseBehaviour).
	/// </summary>
	public abstract class AbstractFundingPurchase : IStorePurchasable
	{
		private Action mPendingSuccess;

		public AbstractFundingPurchase()
		{
			Element = CreateElement();
		}

		public AbstractCurrencyStoreElement Element { get; private set; }

		protected abstract AbstractCurrencyStoreElement CreateElement();

		public abstract string Name { get; }

		public abstract string Description { get; }

		public int Price { get { return 0; } }

		/// <summary>
		/// A paid pack while billing is ready, a video while one is available.
		/// </summary>
		public bool CanBuy()
		{
			if (Element.mIsPaid)
			{
				string price;
				return PurchaseManager.Instance.TryGetProductPrice(Element.GetProductId(), out price);
			}
			return AdsMediator.Instance.IsVideoAvailable();
		}

		/// <summary>
		/// failure is not called: the store's failure answer is the "not enough coins" pop-up, while
		/// billing and this class show their own.
		/// </summary>
		public void Buy(Action success, Action failure)
		{
			if (Element.mIsPaid)
			{
				mPendingSuccess = success;
				PurchaseManager.Instance.PurchaseSucessful -= HandlePurchaseSucessful;
				PurchaseManager.Instance.PurchaseSucessful += HandlePurchaseSucessful;
				PurchaseManager.Instance.PurchaseProduct(Element.GetProductId());
			}
			else if (Element.mIsVideo)
			{
				if (AdsMediator.Instance.IsVideoAvailable())
				{
					mPendingSuccess = success;
					AdsMediator.Instance.VideoResult -= HandleVideoResult;
					AdsMediator.Instance.VideoResult += HandleVideoResult;
					AdsMediator.Instance.ShowVideo();
				}
				else
				{
					PopUpOkDatapack packet = new PopUpOkDatapack(Strings.PopUpTexts.NO_VIDEOS_AVAILABLE_TITLE,
					                                             Strings.PopUpTexts.NO_VIDEOS_AVAILABLE_DESC,
					                                             () => {});
					LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, packet, false, true);
				}
			}
		}

		private void HandlePurchaseSucessful(object sender, PurchaseManager.PurchaseSuccessfulEventArgs e)
		{
			if (e.Item.Id == Element.GetProductId())
			{
				PurchaseManager.Instance.PurchaseSucessful -= HandlePurchaseSucessful;
				CallPendingSuccess();
			}
		}

		/// <summary>
		/// The reward itself is given by the video result action set at start-up (PreLoadingRoot).
		/// </summary>
		private void HandleVideoResult(object sender, AdsMediator.VideoResultEventArgs e)
		{
			AdsMediator.Instance.VideoResult -= HandleVideoResult;
			if (e.Success)
			{
				CallPendingSuccess();
			}
			else
			{
				mPendingSuccess = null;
			}
		}

		private void CallPendingSuccess()
		{
			Action success = mPendingSuccess;
			mPendingSuccess = null;
			if (success != null)
			{
				success();
			}
		}
	}
}
