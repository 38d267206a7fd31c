using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Interstitials from one AdMob ad unit; AdMob serves no videos here. An interstitial object is
/// used once, so a new one is requested after each is closed.
/// </summary>
public class AdMobProvider : IAdProvider
{
	private readonly string mAdUnitId;
	private InterstitialAd mInterstitial;
	private Action<bool> mInterstitialCallback;

	public AdMobProvider(string adUnitId)
	{
		mAdUnitId = adUnitId;
		RequestInterstitial();
	}

	private void RequestInterstitial()
	{
		mInterstitial = new InterstitialAd(mAdUnitId);
		mInterstitial.OnAdClosed += HandleAdClosed;
		mInterstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
		mInterstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public bool IsInterstitialAvailable()
	{
		return mInterstitial.IsLoaded();
	}

	public void ShowInterstitial(Action<bool> callback)
	{
		mInterstitialCallback = callback;
		mInterstitial.Show();
	}

	private void HandleAdClosed(object sender, EventArgs e)
	{
		mInterstitial.Destroy();

		Action<bool> callback = mInterstitialCallback;
		mInterstitialCallback = null;
		callback(true);

		RequestInterstitial();
	}

	private void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		Debug.Log("AdMob: no interstitial loaded: " + e.Message);
	}

	public bool IsVideoAvailable()
	{
		return false;
	}

	public void ShowVideo(Action<bool> callback)
	{
		callback(false);
	}
}
