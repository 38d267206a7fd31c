using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns touches into bombs on the battlefield, keeps each bomb under the finger that dropped it,
/// and pushes every detonated bomb back into the pool.
/// </summary>
public class Bomber
{
	public class BombDroppedEventArgs : System.EventArgs
	{
	}

	public class MultiBombingHappenedEventArgs : System.EventArgs
	{
	}

	public event System.EventHandler<Bomb.OnBombActionFinishedEventArgs> BombDetonated;
	public event System.EventHandler<BombDroppedEventArgs> BombDropped;
	public event System.EventHandler<MultiBombingHappenedEventArgs> MultiBombingHappened;
	private const float RAYCAST_DISTANCE = 100f;

	private OnFireManager mOnFireManager;

	private BomberConfigs mConfigs;
	private PowerUpManager mPowerUp;
	private PowerUpMeterManager mMeterManager;
	private BombPool mBombPool;

	private readonly string[] mRandomPowerUpVoiceOvers = {
		Enums.eVoiceOvers.GR_EnhancedMissiles.ToString(),
		Enums.eVoiceOvers.GR_ImprovedMissiles.ToString()
	};

	//Stores the bombs that are currently on the Battlefield
	private Dictionary<Bomb, Coroutine> mCurrentlyFallingBombs = new Dictionary<Bomb, Coroutine>();
	/// <summary>
	/// Both maps are keyed by finger id. A null value means that finger holds no bomb, and entries
	/// are never removed, only set to null.
	/// </summary>
	private Dictionary<int, Bomb> mCurrentlyGrabbedBombs = new Dictionary<int, Bomb>();
	/// <summary>
	/// While on-fire is active, each finger keeps one bomb that is re-armed on detonation instead
	/// of being returned to the pool.
	/// </summary>
	private Dictionary<int, Bomb> mOnFireBombs = new Dictionary<int, Bomb>();

	//Ignores the Decal and Bomber RaycastIgnored layers, it only outputs the ground layer, which is Battlefield
	private int mLayerMask = 1 << Constantes.GROUND_LAYER_NUMBER;

	private InputManager.TouchPhases mCurrentTouchPhase = InputManager.TouchPhases.Ended;

	public int CurrentlyFallingBombs
	{
		get
		{
			return mCurrentlyFallingBombs.Count;
		}
	}

	public int BombQuantity
	{
		get
		{
			return (int)mPowerUp.Calculate(mConfigs.BombQuantity, Enums.Attribute.BombQuantity);
		}
	}

	public float Damage
	{
		get
		{
			return mPowerUp.Calculate(mConfigs.Damage, Enums.Attribute.Damage);
		}
	}

	public float FallTime
	{
		get
		{
			// The power-up result is scaled by the on-fire multiplier, so this value changes when
			// on-fire toggles and ReconfigBombs must run again.
			return mOnFireManager.ApplyFallTimeModifier(mPowerUp.Calculate(mConfigs.FallTime, Enums.Attribute.FallTime));
		}
	}

	public float Radius
	{
		get
		{
			return mPowerUp.Calculate(mConfigs.Radius, Enums.Attribute.Radius);
		}
	}

	public Bomber(BomberConfigs configs, PowerUpManager powerUp, BombPool bombPool, PowerUpMeterManager meterManager, OnFireManager onFireManager)
	{
		mConfigs = configs;

		mOnFireManager = onFireManager;
		mOnFireManager.OnFireStateChanged += HandleOnFireStateChanged;

		mPowerUp = powerUp;
		mPowerUp.PowerUpFinished += HandlePowerUpFinished;
		mPowerUp.PowerUpRestored += HandlePowerUpRestored;

		mMeterManager = meterManager;
		mMeterManager.PowerUpRaffled += Meter_OnPowerUpRaffled;

		mBombPool = bombPool;
		mBombPool.BombActionFinished += BombPool_OnBombActionFinished;

		// Pooled bombs start with the current stats before any power-up or on-fire event arrives.
		ReconfigBombs();

		// Tutorial handlers are attached only if the tutorial is active when the bomber is built.
		// OnGameReset checks the same flag when it detaches them.
		if (TutorialManager.Instance.Active)
		{
			BombDetonated += TutorialManager.Instance.HandleEvent;
			BombDropped += TutorialManager.Instance.HandleEvent;
			MultiBombingHappened += TutorialManager.Instance.HandleEvent;
		}
	}

	private void HandlePowerUpRestored(object sender, PowerUpManager.PowerUpCollectedEventArgs e)
	{
		ReconfigBombs();
	}

	private void ReconfigBombs()
	{
		mBombPool.ReconfigBombs(Damage, FallTime, Radius, mPowerUp.GetSpecial());
	}

	/// <summary>
	/// Takes in a touch (Even if it is a Mouse, just so you know) and decides what to do with it
	/// based on if it started, moved or end.
	/// </summary>
	/// <param name='position'>
	/// Position.
	/// </param>
	/// <param name='touchPhase'>
	/// Touch phase.
	/// </param>
	public void HandleTouch(Vector3 position, InputManager.TouchPhases touchPhase, int fingerId)
	{
		// The latest phase from any finger is kept. BombPool_OnBombActionFinished reads it when
		// deciding whether an on-fire bomb keeps looping.
		mCurrentTouchPhase = touchPhase;

		if (touchPhase == InputManager.TouchPhases.Began)
		{
			HandleTouchDown(position, fingerId);
		}
		else if (touchPhase == InputManager.TouchPhases.Moved)
		{
			HandleTouchMove(position, fingerId);
		}
		else if (touchPhase == InputManager.TouchPhases.Ended)
		{
			HandleTouchUp(position, fingerId);
		}
	}

	/// <summary>
	/// The dictionary indexers below throw for unknown keys, so every touch handler creates both
	/// entries for its finger first.
	/// </summary>
	private void CheckBombArraysPopulation(int key)
	{
		if (!mCurrentlyGrabbedBombs.ContainsKey(key))
		{
			mCurrentlyGrabbedBombs.Add(key, null);
		}

		if (!mOnFireBombs.ContainsKey(key))
		{
			mOnFireBombs.Add(key, null);
		}
	}

	private void HandleTouchDown(Vector2 position, int fingerId)
	{
		CheckBombArraysPopulation(fingerId);

		// Checks first if the amount of bombs doesn't exceeds the power up in order to fire them
		// Note: That a bomb only falls if it is across the Battlefield
		if (mCurrentlyFallingBombs.Count < BombQuantity)
		{
			// Gets the ray
			Ray ray = Camera.main.ScreenPointToRay(position);
			RaycastHit hit;

			// Début Of the Raycast//
			if (Physics.Raycast(ray, out hit, RAYCAST_DISTANCE, mLayerMask))
			{
				// With on-fire off, every tap drops a new bomb. With on-fire on, a finger that
				// already owns a looping bomb moves that bomb instead.
				if (!mOnFireManager.Active ||
					//If OnFire is active and there is no onFireBomb registered
					(mOnFireManager.Active && mOnFireBombs[fingerId] == null))
				{
					
					//Instantiat a bomb
					Bomb bombInstance = mBombPool.PopBomb();
					
					//Position the trew bomb above the spot you just touched across the battlefield
					bombInstance.transform.position = hit.point;
					bombInstance.FixHeight();

					//Sets the parent of the bomb which is eventually the main camera object                
					bombInstance.transform.parent = Camera.main.transform;
					
					bombInstance.Init(mPowerUp.GetActivePowerUp(), mOnFireManager, fingerId);

					//Adds the act of the falling of the bomb
					mCurrentlyFallingBombs[bombInstance] = AsyncManager.ExecuteAction(bombInstance, bombInstance.CurrentFallTime, bombInstance.Act);
					mCurrentlyGrabbedBombs[fingerId] = bombInstance;

					using (GenericReusable<BombDroppedEventArgs> evt = GenericReusablePool<BombDroppedEventArgs>.Instance.Acquire())
					{
						// BombDropped is invoked without a null check, so it throws if nothing is
						// subscribed.
						BombDropped(this, evt);
					}

					if (MultiBombingHappened != null)
					{
						// This counts fingers that are holding a bomb right now. The event fires
						// only when two or more are held at once.
						int grabbedBombCount = 0;
						mCurrentlyGrabbedBombs.ForEach(kvp =>
						{
							if (kvp.Value != null)
								grabbedBombCount++;
								
						});

						if (grabbedBombCount > 1)
						{
							using (GenericReusable<MultiBombingHappenedEventArgs> evt = GenericReusablePool<MultiBombingHappenedEventArgs>.Instance.Acquire())
							{
								MultiBombingHappened(this, evt);
							}
						}
					}

					if (mOnFireManager.Active)
					{
						// Registering the bomb here makes it loop in BombPool_OnBombActionFinished
						// for as long as the finger stays down.
						mOnFireBombs[fingerId] = bombInstance;

						SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireMissilesStart.ToString());
						SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireMissiles.ToString(), true, false, 0.9f, 1.1f);
					}
				}
				else
				{
					// The finger's existing on-fire bomb is grabbed again and teleported to the
					// new touch point. No new bomb is dropped.
					mCurrentlyGrabbedBombs[fingerId] = mOnFireBombs[fingerId];
					mCurrentlyGrabbedBombs[fingerId].transform.position = hit.point;
					mCurrentlyGrabbedBombs[fingerId].FixHeight();

					SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireMissilesStart.ToString());
					SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireMissiles.ToString(), true, false, 0.9f, 1.1f);
				}
			}
			// End Of the Raycast//
		}
	}

	private void HandleTouchUp(Vector2 position, int fingerId)
	{
		CheckBombArraysPopulation(fingerId);

		// Releasing only drops the grab. The bomb keeps falling where it is.
		mCurrentlyGrabbedBombs[fingerId] = null;
	}

	private void HandleTouchMove(Vector2 position, int fingerId)
	{
		CheckBombArraysPopulation(fingerId);

	    //If the bomb has been already grabbed on HandleTouchDown
	    if (mCurrentlyGrabbedBombs[fingerId] != null)
	    {
	        // Gets the ray
	        Ray ray = Camera.main.ScreenPointToRay(position);
	        RaycastHit hit;

	        // Début Of the Raycast//
	        if (Physics.Raycast(ray, out hit, RAYCAST_DISTANCE, mLayerMask))
	        {
	            mCurrentlyGrabbedBombs[fingerId].transform.position = hit.point;
	            mCurrentlyGrabbedBombs[fingerId].FixHeight();
	        }
	        // End Of the Raycast//
	    }
	}

	private void Meter_OnPowerUpRaffled(object sender, PowerUpMeterManager.PowerUpRaffledEventArgs e)
	{
		// The effect is applied before ReconfigBombs so the pool picks up the new stats.
		mPowerUp.ApplyEffect(e.Effectable);

		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PowerUpCollected.ToString());
		VoicePlayer.Instance.PlayRandom(mRandomPowerUpVoiceOvers);

		ReconfigBombs();
	}

	private void HandlePowerUpFinished(object sender, System.EventArgs e)
	{
		ReconfigBombs();
	}

	private void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e)
	{
		ReconfigBombs();
	}

	/// <summary>
	/// A bomb is recycled in either of two cases: it is not its finger's on-fire bomb, or on-fire
	/// is off, or the last touch phase was Ended or its finger no longer holds its on-fire bomb.
	/// Otherwise an on-fire bomb is re-armed in place while the finger is still down.
	/// </summary>
	private void BombPool_OnBombActionFinished(object sender, Bomb.OnBombActionFinishedEventArgs e)
	{
		bool fingerReleased = mCurrentTouchPhase == InputManager.TouchPhases.Ended || mCurrentlyGrabbedBombs[e.FingerId] != mOnFireBombs[e.FingerId];

		if ((mOnFireManager.Active && e.Bomb != mOnFireBombs[e.FingerId]) || (!mOnFireManager.Active || (mOnFireManager.Active && fingerReleased)))
		{
			// The grab is cleared only if this finger still holds this same bomb. It may already
			// hold a newer one.
			if (mCurrentlyGrabbedBombs[e.FingerId] == e.Bomb)
			{
				mCurrentlyGrabbedBombs[e.FingerId] = null;
			}

			mCurrentlyFallingBombs.Remove(e.Bomb);

			if (BombDetonated != null)
			{
				BombDetonated(this, e);
			}

			// The bomb goes back to the pool only after listeners have seen the event args that
			// reference it.
			mBombPool.PushBomb(e.Bomb);

			// The looping sound stops only when the loop really ends, not when a non-looping bomb
			// detonates during on-fire.
			if (!mOnFireManager.Active || (mOnFireManager.Active && fingerReleased))
			{
				if (mOnFireBombs[e.FingerId] != null)
				{
					mOnFireBombs[e.FingerId] = null;

					SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.OnFireMissiles.ToString());
					SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireMissilesEnd.ToString());
				}
			}
		}
		else if (mOnFireManager.Active && e.Bomb == mOnFireBombs[e.FingerId])
		{
			if (mCurrentTouchPhase == InputManager.TouchPhases.Began || mCurrentTouchPhase == InputManager.TouchPhases.Moved)
			{
				if (BombDetonated != null)
				{
					BombDetonated(this, e);
				}

				// Re-arming takes the current power-up and fall time, so a change made mid-loop
				// applies to the next drop.
				e.Bomb.Init(mPowerUp.GetActivePowerUp(), mOnFireManager, e.FingerId);
				mCurrentlyFallingBombs[e.Bomb] = AsyncManager.ExecuteAction(e.Bomb, e.Bomb.CurrentFallTime, e.Bomb.Act);
				mCurrentlyGrabbedBombs[e.FingerId] = e.Bomb;

				using (GenericReusable<BombDroppedEventArgs> evt = GenericReusablePool<BombDroppedEventArgs>.Instance.Acquire())
				{
					BombDropped(this, evt);
				}
			}
		}
	}

	public void ClearBombs()
	{
		// Pending fall actions are stopped before the bombs go back to the pool, so a stopped
		// action cannot act on a pooled bomb.
		mCurrentlyFallingBombs.ForEach(kvp =>
		{
			kvp.Key.OnGameReset();
			AsyncManager.Stop(kvp.Value);
			mBombPool.PushBomb(kvp.Key);
		});

		mCurrentlyFallingBombs.Clear();

		//mCurrentlyGrabbedBombs
		for (int i = 0; i < mCurrentlyGrabbedBombs.Count; i++)
		{
			int key = mCurrentlyGrabbedBombs.ElementAt(i).Key;
			mCurrentlyGrabbedBombs[key] = null;
		}

		//mOnFireBombs
		for (int i = 0; i < mOnFireBombs.Count; i++)
		{
			int key = mOnFireBombs.ElementAt(i).Key;
			mOnFireBombs[key] = null;
		}
	}

	public void OnGameReset()
	{
		mOnFireManager.OnFireStateChanged -= HandleOnFireStateChanged;
		mPowerUp.PowerUpFinished -= HandlePowerUpFinished;
		mPowerUp.PowerUpRestored -= HandlePowerUpRestored;
		mMeterManager.PowerUpRaffled -= Meter_OnPowerUpRaffled;
		mBombPool.BombActionFinished -= BombPool_OnBombActionFinished;

		if (TutorialManager.Instance.Active)
		{
			BombDetonated -= TutorialManager.Instance.HandleEvent;
			BombDropped -= TutorialManager.Instance.HandleEvent;
			MultiBombingHappened -= TutorialManager.Instance.HandleEvent;
		}

		// Handlers are detached first so that clearing the bombs cannot trigger ReconfigBombs or
		// other callbacks.
		ClearBombs();
	}
}
