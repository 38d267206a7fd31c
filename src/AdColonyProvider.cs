using System;

/// <summary>
/// Rewarded videos from AdColony's first zone (a V4VC zone). AdColony serves no interstitials
/// here.
/// </summary>
public class AdColonyProvider : IAdProvider
{
	private readonly string mZoneId;
	private Action<bool> mVideoCallback;

	public AdColonyProvider(string version, string appId, string[] zoneIds)
	{
		mZoneId = zoneIds[0];

		AdColony.OnV4VCResult += HandleV4VCResult;
		AdColony.OnVideoFinished += HandleVideoFinished;

		AdColony.Configure(version, appId, zoneIds);
	}

	public bool IsInterstitialAvailable()
	{
		return false;
	}

	public void ShowInterstitial(Action<bool> callback)
	{
		callback(false);
	}

	public bool IsVideoAvailable()
	{
		return AdColony.IsV4VCAvailable(mZoneId);
	}

	public void ShowVideo(Action<bool> callback)
	{
		mVideoCallback = callback;
		if (!AdColony.ShowV4VC(false, mZoneId))
		{
			AnswerVideo(false);
		}
	}

	/// <summary>
	/// The reward answer of a video that was shown.
	/// </summary>
	private void HandleV4VCResult(bool success, string name, int amount)
	{
		AnswerVideo(success);
	}

	/// <summary>
	/// A video that could not be shown gets no reward answer, so it is answered here.
	/// </summary>
	private void HandleVideoFinished(bool adWasShown)
	{
		if (!adWasShown)
		{
			AnswerVideo(false);
		}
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
}
