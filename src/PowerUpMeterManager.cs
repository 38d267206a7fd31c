using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chooses the power-up that the next gold box carries, fills the power-up meter as that box is
/// hit, and hands the power-up out when the box is destroyed. PowerUpManager then applies it.
/// Call OnGameReset before discarding an instance so its handlers are unhooked.
/// </summary>
public class PowerUpMeterManager
{
	public event EventHandler<EventArgs> PowerUpRaffling;
	public event EventHandler<PowerUpRaffledEventArgs> PowerUpRaffled;
	public event EventHandler<PowerUpMeterChangedEventArgs> PowerUpMeterChanged;

	/// <summary>
	/// The feature that must be unlocked before each power-up can be raffled.
	/// </summary>
	private readonly Dictionary<Type, Type> mPowerUpUnlockables = new Dictionary<Type, Type>
	{
		{typeof(ColossusAimBox), 		typeof(Unlockables.Unlockable_PowerUp_Colossus)},
		{typeof(QuicksilverBombsBox), 	typeof(Unlockables.Unlockable_PowerUp_Quicksilver)},
		{typeof(MultipleBombsBox), 		typeof(Unlockables.Unlockable_PowerUp_Multiple)}
	};

	private BattlefieldOverseer mOverseer;

	private IEffectable mForcedPowerUp;
	private IEffectable mNextPowerUp;

	public PowerUpMeterManager(BattlefieldOverseer overseer)
	{
		mOverseer = overseer;
		mOverseer.OverseerGoldBoxHit += HandleOverseerGoldBoxHit;
		mOverseer.SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
		mOverseer.SpawnableReachedEnd += HandleSpawnableReachedEnd;
	}

	/// <summary>
	/// Called when a gold box spawns: draws the power-up it carries, or takes the forced one. The
	/// result is kept until that box is destroyed.
	/// </summary>
	public IEffectable GetNextPowerUp()
	{
		mNextPowerUp = mForcedPowerUp ?? RafflePowerUp();
		mForcedPowerUp = null;

		return mNextPowerUp;
	}

	/// <summary>
	/// The next gold box carries this power-up instead of a raffled one.
	/// </summary>
	public void ForceNextPowerUp(IEffectable powerUp)
	{
		mForcedPowerUp = powerUp;
	}

	/// <summary>
	/// Draws evenly among the unlocked power-ups; with none unlocked, among all of them.
	/// </summary>
	private IEffectable RafflePowerUp()
	{
		List<Type> possibles = new List<Type>();
		mPowerUpUnlockables.ForEach(kvp =>
		{
			if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + kvp.Value) == 1)
			{
				possibles.Add(kvp.Key);
			}
		});

		if (possibles.Count == 0)
		{
			possibles.AddRange(mPowerUpUnlockables.Keys);
		}

		Type chosen = possibles[UnityEngine.Random.Range(0, possibles.Count)];
		return chosen.GetConstructor(Type.EmptyTypes).Invoke(new object[0]) as IEffectable;
	}

	/// <summary>
	/// Each hit on the box fills the meter by one of its drops; the last drop fills it.
	/// </summary>
	private void HandleOverseerGoldBoxHit(object sender, GoldBox.GoldBoxHitEventArgs e)
	{
		int dropQuantity = e.GoldBoxConfigs.CurrencyDrop.Length;
		ChangeMeter(e.HitNumber >= dropQuantity, (float)e.HitNumber / dropQuantity);
	}

	/// <summary>
	/// A destroyed gold box gives its power-up: the icon starts raffling, then the power-up is
	/// announced, which the Bomber applies.
	/// </summary>
	private void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
	{
		if (e.Spawnable is GoldBox && mNextPowerUp != null)
		{
			IEffectable powerUp = mNextPowerUp;
			mNextPowerUp = null;

			if (PowerUpRaffling != null)
			{
				PowerUpRaffling(this, EventArgs.Empty);
			}
			if (PowerUpRaffled != null)
			{
				PowerUpRaffled(this, new PowerUpRaffledEventArgs(powerUp));
			}
		}
	}

	/// <summary>
	/// A gold box that escapes empties the meter.
	/// </summary>
	private void HandleSpawnableReachedEnd(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
	{
		if (e.Spawnable is GoldBox)
		{
			ChangeMeter(false, 0);
		}
	}

	/// <summary>
	/// For PowerUpMeterBar.MaxMeterReached: once the full meter has been shown, it empties for the
	/// next box.
	/// </summary>
	public void HandleMaxMeterReached(object sender, EventArgs e)
	{
		ChangeMeter(false, 0);
	}

	private void ChangeMeter(bool maxed, float meterPercentage)
	{
		if (PowerUpMeterChanged != null)
		{
			PowerUpMeterChanged(this, new PowerUpMeterChangedEventArgs(maxed, meterPercentage));
		}
	}

	public void OnGameReset()
	{
		mOverseer.OverseerGoldBoxHit -= HandleOverseerGoldBoxHit;
		mOverseer.SpawnableDestroyed_Before -= HandleSpawnableDestroyed_Before;
		mOverseer.SpawnableReachedEnd -= HandleSpawnableReachedEnd;

		mForcedPowerUp = null;
		mNextPowerUp = null;
		ChangeMeter(false, 0);
	}

	public class PowerUpRaffledEventArgs : EventArgs
	{
		public PowerUpRaffledEventArgs(IEffectable effectable)
		{
			Effectable = effectable;
		}

		public IEffectable Effectable { get; private set; }
	}

	public class PowerUpMeterChangedEventArgs : EventArgs
	{
		public PowerUpMeterChangedEventArgs(bool maxed, float meterPercentage)
		{
			Maxed = maxed;
			MeterPercentage = meterPercentage;
		}

		public bool Maxed { get; private set; }

		/// <summary>
		/// From 0 (empty) to 1 (full).
		/// </summary>
		public float MeterPercentage { get; private set; }
	}
}
