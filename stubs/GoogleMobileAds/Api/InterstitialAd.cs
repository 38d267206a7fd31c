// Stand-in for the Google Mobile Ads (AdMob) SDK's InterstitialAd. It never has an ad to show: each load fails
// at once through OnAdFailedToLoad, so IsLoaded stays false.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		private readonly string mAdUnitId;

		public InterstitialAd(string adUnitId)
		{
			mAdUnitId = adUnitId;
		}

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning disable CS0067 // never raised: no ad is ever shown
		public event EventHandler<EventArgs> OnAdClosed;
#pragma warning restore CS0067

		public void LoadAd(AdRequest request)
		{
			if (OnAdFailedToLoad != null)
				OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public bool IsLoaded() { return false; }

		/// <summary>Does nothing without a loaded ad, as in the SDK.</summary>
		public void Show()
		{
			Debug.Log("AdMob: " + mAdUnitId + " has no interstitial loaded to show");
		}

		/// <summary>Frees the SDK's native ad; the stand-in holds none.</summary>
		public void Destroy() { }
	}
}
