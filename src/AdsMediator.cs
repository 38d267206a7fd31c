using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows interstitials and rewarded videos from the first ad network, in the order given to Init,
/// that has one loaded. Interstitials are kept at least the Init interval apart. A video always
/// ends with the result action, VideoResult and VideoFinished, also when none could be shown.
/// </summary>
public class AdsMediator
{
	public static AdsMediator Instance { get; private set; }

	static AdsMediator()
	{
		Instance = new AdsMediator();
	}

	#region EventHandler stuff
	public class VideoResultEventArgs : EventArgs
	{
		public VideoResultEventArgs(bool success)
		{
			Success = success;
		}

		/// <summary>
		/// True when the video was watched to the end, which earns the reward.
		/// </summary>
		public bool Success { get; private set; }
	}

	public event EventHandler<VideoResultEventArgs> VideoResult;

	/// <summary>
	/// Raised after VideoResult, once the video is closed.
	/// </summary>
	public event EventHandler VideoFinished;
	#endregion

	private List<IAdProvider> mProviders = new List<IAdProvider>();
	private float mIntervalSeconds;
	private float mLastInterstitialTime;

	private Action mOnVideoStart = delegate { };
	private Action mOnVideoEnd = delegate { };
	private Action<bool> mOnVideoResult = delegate { };

	/// <summary>
	/// The first interstitial may come intervalSeconds after this call.
	/// </summary>
	public void Init(List<IAdProvider> providers, int intervalSeconds)
	{
		mProviders = providers;
		mIntervalSeconds = intervalSeconds;
		mLastInterstitialTime = Time.time;
	}

	/// <summary>
	/// onStart and onEnd run around a video that is shown; onResult gets every video's result.
	/// </summary>
	public void SetVideoActions(Action onStart, Action onEnd, Action<bool> onResult)
	{
		mOnVideoStart = onStart;
		mOnVideoEnd = onEnd;
		mOnVideoResult = onResult;
	}

	#region Interstitials
	public bool ReadyToShow
	{
		get
		{
			return Time.time - mLastInterstitialTime >= mIntervalSeconds && mProviders.Exists(provider => provider.IsInterstitialAvailable());
		}
	}

	/// <summary>
	/// Calls back with whether an interstitial was shown and the provider type that tried, or
	/// (false, null) when no network has one.
	/// </summary>
	public void ShowInterstitial(Action<bool, Type> callback)
	{
		IAdProvider provider = mProviders.Find(candidate => candidate.IsInterstitialAvailable());
		if (provider == null)
		{
			callback(false, null);
			return;
		}

		provider.ShowInterstitial(shown =>
		{
			if (shown)
			{
				mLastInterstitialTime = Time.time;
			}
			callback(shown, provider.GetType());
		});
	}
	#endregion

	#region Videos
	public bool IsVideoAvailable()
	{
		return mProviders.Exists(provider => provider.IsVideoAvailable());
	}

	public void ShowVideo()
	{
		IAdProvider provider = mProviders.Find(candidate => candidate.IsVideoAvailable());
		if (provider == null)
		{
			OnVideoClosed(false);
			return;
		}

		mOnVideoStart();
		provider.ShowVideo(watched =>
		{
			mOnVideoEnd();
			OnVideoClosed(watched);
		});
	}

	private void OnVideoClosed(bool watched)
	{
		mOnVideoResult(watched);

		if (VideoResult != null)
		{
			VideoResult(this, new VideoResultEventArgs(watched));
		}
		if (VideoFinished != null)
		{
			VideoFinished(this, EventArgs.Empty);
		}
	}
	#endregion
}
