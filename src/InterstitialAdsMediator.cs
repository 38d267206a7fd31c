using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Mediates interstitial ads
/// </summary>
public class InterstitialAdsMediator : MonoBehaviour
{
	#region Const
	const float SHOW_INTERVAL 		= 90f;
	const float CACHE_INTERVAL 		= 27f;
	const float JUST_INTERACTED_TIMEOUT = 2f;
	const float CHARTBOOST_TIMEOUT 	= 3f;
	#endregion

	public static InterstitialAdsMediator Instance { get; private set; }

	public bool IsShowingInterstitial { get; private set; }

	#region Private Vars
	/// <summary>
	/// List of interstitial ads provider
	/// </summary>
	List<IInterstitialAdsProvider> mAdsProviderArray;
	/// <summary>
	/// Elapsed time in secs
	/// </summary>
	float mShowElapsed 				= 0f;
	/// <summary>
	/// Elapsed time for Caching
	/// </summary>
	float mCacheElapsed 			= CACHE_INTERVAL + 1;
	/// <summary>
	/// Whether it is initialized
	/// </summary>
	bool mInitialized 				= false;
	/// <summary>
	/// Whether it is allowed to cache
	/// </summary>
	bool mCaching 					= true;
	Coroutine mInterstitialTimeOutRoutine;
	bool mWaitingChartboostReturn;
	/// <summary>
	/// Identifies the current provider attempt so late returns from earlier attempts are ignored
	/// </summary>
	int mAttemptId;
	#endregion

	static InterstitialAdsMediator()
	{
		// Created on first access of the type, so Instance is never null.
		Instance = new GameObject("InterstitialAdsMediator").AddComponent<InterstitialAdsMediator>();
	}

	#region EventHandler stuff
	public class InterstitialInteractedEventArgs : EventArgs
	{
		public InterstitialInteractedEventArgs(string reason)
		{
			this.Reason = reason;
		}
		
		public string Reason { get; private set; }
	}
	
	public event EventHandler<InterstitialInteractedEventArgs> InterstitialInteracted;
	#endregion

	public bool ReadyToShow
	{
		get { return mShowElapsed >= SHOW_INTERVAL; }
	}

	/// <summary>
	/// True within a short time after the last successful show
	/// </summary>
	public bool JustInteractedWithInterstitial
	{
		get { return mShowElapsed <= JUST_INTERACTED_TIMEOUT; }
	}

	#region MonoBehaviour Messages
	void Awake()
	{
		DontDestroyOnLoad(this);
		IsShowingInterstitial = false;
	}
	#endregion

	/// <summary>
	/// Init the list with initialized IInterstitialAdsProvider
	/// </summary>
	public void Init(List<IInterstitialAdsProvider> initializedAdsProviderArray)
	{
		mAdsProviderArray = initializedAdsProviderArray;
		// Shuffle
		mAdsProviderArray.Shuffle();
		mAdsProviderArray.ForEach(delegate(IInterstitialAdsProvider provider) {
			provider.InterstitialInteracted += HandleInterstitialInteracted;
		});
		mInitialized = true;
	}

	void HandleInterstitialInteracted (object sender, EventArgs e)
	{
		if (InterstitialInteracted != null)
			InterstitialInteracted(this, e as InterstitialInteractedEventArgs);
	}

	/// <summary>
	/// Show this interstitial ads
	/// Pass results to callback
	/// Success -> callback(true, Type)
	/// Fail -> callback(false, null)
	/// </summary>
	public void Show(Action<bool, Type> callback, CBLocation location)
	{
		// When not ready or not initialized, the callback is never invoked.
		if (ReadyToShow && mInitialized) {
			// Preloading is paused while an ad is being shown and resumes when the chain ends in
			// success or exhaustion.
			mCaching = false;
			IsShowingInterstitial = true;
			InternalShow(0, callback, location);
		}
	}

	/// <summary>
	/// Recursively show interstitial from mAdsProvider until one of them success
	/// </summary>
	void InternalShow(int index, Action<bool, Type> callback, CBLocation location)
	{
		if (index < mAdsProviderArray.Count) {
			// Set before starting the timer and Show so a provider that calls back synchronously
			// is still accepted.
			mWaitingChartboostReturn = true;
			int attempt = ++mAttemptId;
			// If the provider hasn't answered within 3 seconds, treat it as a failure and try the
			// next one.
			mInterstitialTimeOutRoutine = AsyncManager.ExecuteAction(null, CHARTBOOST_TIMEOUT, delegate {
				if (attempt == mAttemptId)
					ChartboostReturn(index, callback, location, false);
			});
			mAdsProviderArray[index].Show(delegate(bool result) {
				if (attempt == mAttemptId)
					ChartboostReturn(index, callback, location, result);
			}, location);
		} else {
			// Every provider failed or timed out; reopen caching and report failure.
			mCaching = true;
			IsShowingInterstitial = false;
			callback(false, null);
		}
	}

	void ChartboostReturn(int index, Action<bool, Type> callback, CBLocation location, bool result)
	{
		// Guards against a double return: whichever of the timeout or the provider callback
		// arrives first wins, the later one is ignored.
		if (mWaitingChartboostReturn) {
			mWaitingChartboostReturn = false;
			if (mInterstitialTimeOutRoutine != null) {
				AsyncManager.Stop(mInterstitialTimeOutRoutine);
				mInterstitialTimeOutRoutine = null;
			}
			if (result) {
				// Moves the successful provider to the end, so e.g. [A,B,C] with B succeeding
				// becomes [A,C,B] and others get tried first next time.
				var provider = mAdsProviderArray[index];
				mAdsProviderArray.RemoveAt(index);
				mAdsProviderArray.Add(provider);
				mShowElapsed = 0f;
				// Resetting the cache timer delays the next preload a full 27 seconds after a
				// show.
				mCacheElapsed = 0f;
				mCaching = true;
				IsShowingInterstitial = false;
				callback(result, provider.GetType());
			} else {
				InternalShow(index + 1, callback, location);
			}
		}

	}

	/// <summary>
	/// Cache invoked by itself
	/// </summary>
	void Cache()
	{
		if (mInitialized) {
			for (int i = 0; i < mAdsProviderArray.Count; i++) {
				mAdsProviderArray[i].Cache();
			}
		}
	}

	#region MonoBehaviour Messages
	void Update()
	{
		// Clamped to 91 seconds so the float never grows without bound; ReadyToShow only needs it
		// to reach 90.
		mShowElapsed = Mathf.Min(mShowElapsed + Time.deltaTime, Mathf.Max(SHOW_INTERVAL, JUST_INTERACTED_TIMEOUT) + 1);
		mCacheElapsed += Time.deltaTime;
		if (mCacheElapsed >= CACHE_INTERVAL 
		    && mCaching) {
			Cache();
			mCacheElapsed = 0f;
		}
	}
	#endregion
}
public class PlayhavenProvider
{
}
public class RevmobProvider
{
}
public interface IInterstitialAdsProvider
{
	event EventHandler<EventArgs> InterstitialInteracted;
	void Cache();
	void Show(Action<bool> callback, CBLocation location);
}
