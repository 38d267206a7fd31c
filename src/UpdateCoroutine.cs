using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A timer run through AsyncManager: calls its callback after the interval, and again after each
/// further interval when it repeats. UpdateCoroutineManager plays and stops it.
/// </summary>
public class UpdateCoroutine
{
	private readonly Action mCallback;
	private readonly float mIntervalSeconds;
	private readonly bool mRepeat;

	private Coroutine mRoutine;

	public UpdateCoroutine(Action callback, float intervalSeconds, bool repeat)
	{
		mCallback = callback;
		mIntervalSeconds = intervalSeconds;
		mRepeat = repeat;
	}

	public void Play()
	{
		mRoutine = AsyncManager.Execute(null, Run);
	}

	/// <summary>
	/// Safe to call from inside the callback and after the timer has ended.
	/// </summary>
	public void Stop()
	{
		if (mRoutine != null)
		{
			AsyncManager.Stop(mRoutine);
			mRoutine = null;
		}
	}

	private IEnumerator Run()
	{
		do
		{
			yield return new WaitForSeconds(mIntervalSeconds);
			mCallback();
		}
		while (mRepeat && mRoutine != null);
	}
}
