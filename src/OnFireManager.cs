/*
 * Runs a timed on-fire state. Setting Active to true starts a countdown from the configured
 * duration and announces it through events, sounds and a mission message. Update counts the timer
 * down each frame, sets AlmostFinished near the end and turns the state off at zero, which opens a
 * short JustFinished window that Update also counts down. ApplyFallTimeModifier scales fall times
 * only while active, while the other Apply methods scale whatever values callers pass in. Infinite
 * mode and Paused freeze every countdown, and OnGameReset clears all timers and flags.
 */
using System;
using UnityEngine;

public class OnFireManager
{
	public event System.EventHandler<OnFireStateChangedEventArgs> OnFireStateChanged;
	public event System.EventHandler<PowerUpManager.PowerUpRemainingTimeUpdatedEventArgs> OnFireRemainingTimeUpdated;
	public event System.EventHandler<OnFireActivatedEventArgs> OnFireActivated;

	public class OnFireStateChangedEventArgs : System.EventArgs
	{
		public bool Active;

		public OnFireStateChangedEventArgs(bool active)
		{
			Active = active;
		}
	}

	public class OnFireActivatedEventArgs : System.EventArgs
	{
		public float OnFireDuration;

		public OnFireActivatedEventArgs(float duration)
		{
			OnFireDuration = duration;
		}
	}

	private OnFireConfigs mOnFireConfigs;

	private float mRemainingTime;
	private float mJustFinishedRemainingTime;
	private bool mInfiniteMode;

	public bool AlmostFinished
	{
		get
		{
			return _almostFinished;
		}
		private set
		{
			_almostFinished = value;
		}
	}

	public bool JustFinished
	{
		get
		{
			return _justFinished;
		}
		private set
		{
			_justFinished = value;
		}
	}

	public bool Active
	{
		get
		{
			return _isActive;
		}
		set
		{
			bool _lastActive = _isActive;
			_isActive = value;
			// Only a false-to-true transition restarts the timer and fires events; assigning true
			// again while active leaves the running countdown untouched.
			if (_isActive && !_lastActive)
			{
				// Activation cancels any JustFinished window left over from the previous run.
				JustFinished = false;
				mRemainingTime = mOnFireConfigs.Duration;
				OnFireActivated(this, new OnFireActivatedEventArgs(mOnFireConfigs.Duration));
				VoicePlayer.Instance.PlayRandom(mRandomOnFireVoiceOvers);
				MissionManager.Instance.HandleMessage(Enums.eMissionMessages.TriggeredOnFire, 1);
				FlurryMultiplatformWrapper.LogEvent("TriggeredOnFire");

				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireTriggered.ToString());

				// Raised after _isActive has changed, so handlers that read ApplyFallTimeModifier
				// already get the new multiplier.
				OnFireStateChanged(this, new OnFireStateChangedEventArgs(_isActive));
			}
			else if (!_isActive && _lastActive)
			{
				// Turning off starts the JustFinished countdown and clears AlmostFinished, so the
				// next activation can flag it again.
				JustFinished = true;
				mJustFinishedRemainingTime = mOnFireConfigs.JustFinishedDuration;
				AlmostFinished = false;

				SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireFinished.ToString());

				OnFireStateChanged(this, new OnFireStateChangedEventArgs(_isActive));

				// Counts each active-to-inactive transition, including one caused by OnGameReset
				// while active.
				PersistenceManager.Instance.IncInt("LifetimeTriggeredOnFires", 1);
			}
		}
	}

	public bool Paused
	{
		get;
		set;
	}

	readonly String[] mRandomOnFireVoiceOvers = {
		Enums.eVoiceOvers.GR_OnFire.ToString(),
		Enums.eVoiceOvers.GR_OnFire2.ToString()
	};

	public OnFireManager(OnFireConfigs onFireConfigs)
	{
		mOnFireConfigs = onFireConfigs;
		Paused = false;

		OnFireStateChanged += EventsCentral.HandleOnFireStateChanged;
	}

	public void SetInfiniteMode()
	{
		mInfiniteMode = true;
	}

	public bool GetInfiniteMode()
	{
		return mInfiniteMode;
	}

	private bool _almostFinished;
	private bool _justFinished;
	private bool _isActive;

	/// <summary>
	/// Applies the fall time modifier.
	/// </summary>
	/// <returns>The fall time modifier.</returns>
	/// <param name="value">Value.</param>
	public float ApplyFallTimeModifier(float value)
	{
		// For example, with a FallTimeMultiplier of 0.5, a 2-second fall becomes 1 second while
		// active; when inactive the value is returned unchanged.
		if (Active)
		{
			return value * mOnFireConfigs.FallTimeMultiplier;
		}
		else
		{
			return value;
		}
	}

	/// <summary>
	/// Applies the spawn timer multiplier.
	/// I lerped the value in here because I wanted to try how it felt in the editor
	/// </summary>
	/// <returns>The spawn timer multiplier.</returns>
	/// <param name="value">Value.</param>
	/// <param name="currentDifficulty">Current difficulty.</param>
	/// <param name="maxDifficulty">Max difficulty.</param>
	public float ApplySpawnTimerMultiplier(float value, int currentDifficulty, int maxDifficulty)
	{
		// Mathf.Lerp clamps the difficulty ratio to 0..1; with Initial 1, Final 2 and difficulty 5
		// of 10, the modifier is 1.5.
		float modifier = Mathf.Lerp(mOnFireConfigs.InitialSpawnTimerMultiplier, mOnFireConfigs.FinalSpawnTimerMultiplier, (float)currentDifficulty / maxDifficulty);
		// For a positive value this equals value * modifier; for a negative value the sign term
		// reverses the adjustment, so -4 with modifier 1.5 gives -4 + 2 = -2.
		return value + (value * (modifier - 1) * Mathf.Sign(value));
	}

	/// <summary>
	/// Applies the speed multiplier.
	/// I lerped the value in here because I wanted to try how it felt in the editor
	/// </summary>
	/// <returns>The speed multiplier.</returns>
	/// <param name="value">Value.</param>
	/// <param name="currentDifficulty">Current difficulty.</param>
	/// <param name="maxDifficulty">Max difficulty.</param>
	public float ApplySpeedMultiplier(float value, int currentDifficulty, int maxDifficulty)
	{
		float modifier = Mathf.Lerp(mOnFireConfigs.InitialSpeedMultiplier, mOnFireConfigs.FinalSpeedMultiplier, (float)currentDifficulty / maxDifficulty);
		// Uses the same formula as ApplySpawnTimerMultiplier, with the speed multipliers.
		return value + (value * (modifier - 1) * Mathf.Sign(value));
	}

	public int ApplyMaxAmountMultiplier(int value)
	{
		// Mathf.RoundToInt rounds halves to even, so 3 with a multiplier of 1.5 gives 4.5 and then
		// 4.
		return Mathf.RoundToInt(value * mOnFireConfigs.SpawnMaxAmountMultiplier);
	}

	/// <summary>
	/// Update the specified deltaTime.
	/// </summary>
	/// <param name="deltaTime">Delta time.</param>
	public void Update(float deltaTime)
	{
	    // Infinite mode or Paused skips every countdown, so Active and JustFinished stay as they
	    // are until a reset.
	    if (!mInfiniteMode)
	    {
	        if (!Paused)
	        {
	            if (Active)
	            {
	                mRemainingTime -= deltaTime;

	                // The pooled args are returned when the using block ends, so handlers get a
	                // reused instance.
	                using (var evt = GenericReusablePool<PowerUpManager.PowerUpRemainingTimeUpdatedEventArgs>.Instance.Acquire())
	                {
	                    evt.Value.Init(mRemainingTime);
	                    OnFireRemainingTimeUpdated(this, evt);
	                }

	                // Set at most once per activation; only deactivation clears it.
	                if (!AlmostFinished && mRemainingTime <= mOnFireConfigs.AlmostFinishedDuration)
	                {
	                    AlmostFinished = true;
	                }

	                // Reaching zero goes through the Active setter, which fires the deactivation
	                // events and starts JustFinished. For example, 0.01 minus a delta of 0.02
	                // gives -0.01, which ends the state.
	                if (mRemainingTime <= 0)
	                {
	                    Active = false;
	                }
	            }
	            else if (JustFinished)
	            {
	                // This countdown runs only while inactive, after a deactivation.
	                mJustFinishedRemainingTime -= deltaTime;

	                if (mJustFinishedRemainingTime <= 0)
	                {
	                    JustFinished = false;
	                }
	            }
	        }
	    }
	}

	/// <summary>
	/// A new Duration applies from the next activation, while the multipliers apply on their next
	/// call.
	/// </summary>
	public void UpdateOnFireConfigs(OnFireConfigs configs)
	{
		mOnFireConfigs = configs;
	}

	public void OnGameStarted()
	{
		if (TutorialManager.Instance.Active)
		{
			// Must be paired with the unsubscribe in OnGameReset; both check the tutorial's Active
			// flag.
			OnFireActivated += TutorialManager.Instance.HandleEvent;
		}
	}

	public void OnGameReset()
	{
		if (TutorialManager.Instance.Active)
		{
			OnFireActivated -= TutorialManager.Instance.HandleEvent;
		}

		mRemainingTime = 0;
		mJustFinishedRemainingTime = 0;
		// Active is cleared before the flags because its setter sets JustFinished to true when
		// turning off; the line that clears JustFinished undoes that.
		Active = false;
		AlmostFinished = false;
		JustFinished = false;
		mInfiniteMode = false;
	}
}
