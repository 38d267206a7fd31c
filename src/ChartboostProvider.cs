/*
 * The constructor hooks the SDK's dismiss, completion and load-failure events and caches one ad of
 * each kind, and each dismissal caches the next one. A show stores its callback, and the matching
 * event answers it through AnswerInterstitial or AnswerVideo, which clear the stored callback
 * before calling it, so a later event finds none and does nothing. A video's answer is whether the
 * completion event came before its dismissal.
 */
using System;

/// <summary>
/// Interstitials and rewarded videos from Chartboost, at its default location. The SDK reports
/// every load failure through the same events, so a failure only answers when a show is waiting.
/// </summary>
public class ChartboostProvider : IAdProvider
{
	private Action<bool> mInterstitialCallback;
	private Action<bool> mVideoCallback;
	private bool mVideoCompleted;

	public ChartboostProvider()
	{
		Chartboost.didDismissInterstitial += HandleDidDismissInterstitial;
		Chartboost.didFailToLoadInterstitial += HandleDidFailToLoadInterstitial;
		Chartboost.didCompleteRewardedVideo += HandleDidCompleteRewardedVideo;
		Chartboost.didDismissRewardedVideo += HandleDidDismissRewardedVideo;
		Chartboost.didFailToLoadRewardedVideo += HandleDidFailToLoadRewardedVideo;

		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}

	#region Interstitials
	public bool IsInterstitialAvailable()
	{
		return Chartboost.hasInterstitial(CBLocation.Default);
	}

	public void ShowInterstitial(Action<bool> callback)
	{
		mInterstitialCallback = callback;
		Chartboost.showInterstitial(CBLocation.Default);
	}

	private void HandleDidDismissInterstitial(CBLocation location)
	{
		AnswerInterstitial(true);
		Chartboost.cacheInterstitial(location);
	}

	private void HandleDidFailToLoadInterstitial(CBLocation location, CBImpressionError error)
	{
		AnswerInterstitial(false);
	}

	private void AnswerInterstitial(bool shown)
	{
		if (mInterstitialCallback != null)
		{
			Action<bool> callback = mInterstitialCallback;
			// Cleared before the call, so a callback that starts another show keeps the new
			// callback it stores.
			mInterstitialCallback = null;
			callback(shown);
		}
	}
	#endregion

	#region Videos
	public bool IsVideoAvailable()
	{
		return Chartboost.hasRewardedVideo(CBLocation.Default);
	}

	public void ShowVideo(Action<bool> callback)
	{
		mVideoCallback = callback;
		// Reset for each show, so a completion from an earlier video cannot reward this one.
		mVideoCompleted = false;
		Chartboost.showRewardedVideo(CBLocation.Default);
	}

	private void HandleDidCompleteRewardedVideo(CBLocation location, int reward)
	{
		mVideoCompleted = true;
	}

	private void HandleDidDismissRewardedVideo(CBLocation location)
	{
		// A dismissal with no completion event answers false, so no reward.
		AnswerVideo(mVideoCompleted);
		Chartboost.cacheRewardedVideo(location);
	}

	private void HandleDidFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		AnswerVideo(false);
	}

	private void AnswerVideo(bool watched)
	{
		if (mVideoCallback != null)
		{
			Action<bool> callback = mVideoCallback;
			mVideoCallback = null;
			callback(watched);
		}
	}
	#endregion
}
