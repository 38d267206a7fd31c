using System;

/// <summary>
/// One ad network behind AdsMediator. Each Show answers its callback once: for an interstitial,
/// whether it was shown; for a video, whether it was watched to the end. A network that has no
/// ad of a kind says so through the matching Is...Available.
/// </summary>
public interface IAdProvider
{
	bool IsInterstitialAvailable();

	void ShowInterstitial(Action<bool> callback);

	bool IsVideoAvailable();

	void ShowVideo(Action<bool> callback);
}
