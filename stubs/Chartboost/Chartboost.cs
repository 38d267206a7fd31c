// Stand-in for the Chartboost SDK's static Chartboost class. It never has an ad to show: every request to load
// or show an interstitial or a rewarded video fails at once with NO_AD_FOUND.
using System;

public enum CBImpressionError { NO_AD_FOUND }

public static class Chartboost
{
	public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
	public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
#pragma warning disable CS0067 // never raised: no ad is ever shown
	public static event Action<CBLocation> didDismissInterstitial;
	public static event Action<CBLocation> didDismissRewardedVideo;
	public static event Action<CBLocation, int> didCompleteRewardedVideo;
#pragma warning restore CS0067

	public static void cacheInterstitial(CBLocation location) { FailInterstitial(location); }

	public static bool hasInterstitial(CBLocation location) { return false; }

	public static void showInterstitial(CBLocation location) { FailInterstitial(location); }

	public static void cacheRewardedVideo(CBLocation location) { FailRewardedVideo(location); }

	public static bool hasRewardedVideo(CBLocation location) { return false; }

	public static void showRewardedVideo(CBLocation location) { FailRewardedVideo(location); }

	private static void FailInterstitial(CBLocation location)
	{
		if (didFailToLoadInterstitial != null)
			didFailToLoadInterstitial(location, CBImpressionError.NO_AD_FOUND);
	}

	private static void FailRewardedVideo(CBLocation location)
	{
		if (didFailToLoadRewardedVideo != null)
			didFailToLoadRewardedVideo(location, CBImpressionError.NO_AD_FOUND);
	}
}
