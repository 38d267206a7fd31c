/*
 * Plays a full-screen damage overlay in reaction to shield and life events, picking a curve clip
 * from the current state. When a clip finishes, the overlay either replays a broken-shield clip or
 * hides itself. It also plays sounds and random voice lines, loops a low-life warning while life
 * is low with the shield broken, and raises ReachedCriticalLife. Values are compared to zero with
 * a 0.001 tolerance.
 */
using System;
using UnityEngine;

public class MalhaDano : MonoBehaviour
{
	#region Event Types

	#endregion

	#region Event Members

	public event EventHandler<EventArgs> ReachedCriticalLife;

	#endregion

	private CurveAnimator mCurveAnimator;

	/// <summary>
	/// Cached from the latest events, starting at 100 until the first one arrives.
	/// </summary>
	private float mCurrentShield = 100;
	private float mCurrentLife = 100;

	private bool mLowLife = false;
	private bool mShieldBroken = false;
	/// <summary>
	/// Read once in Start from a persisted flag, where 1 means unlocked. While it is locked, low
	/// life alone is enough to raise ReachedCriticalLife.
	/// </summary>
	private bool mShieldUnlocked = false;
	
	private readonly string[] mRandomBrokenShieldVoiceOvers = { Enums.eVoiceOvers.LM_BrokenShield.ToString() ,
							Enums.eVoiceOvers.LM_BrokenShield2.ToString()};
	
	private readonly string[] mRandomCriticalLifeVoiceOvers = { Enums.eVoiceOvers.LM_CriticalLife.ToString() ,
							Enums.eVoiceOvers.LM_CriticalLife2.ToString(), Enums.eVoiceOvers.LM_CriticalLife3.ToString()};
	
	private readonly string[] mRandomShieldUpVoiceOvers = { Enums.eVoiceOvers.LM_ShieldUp.ToString() ,
							Enums.eVoiceOvers.LM_ShieldUp2.ToString()
							};

	private void Start()
	{
		mCurveAnimator = GetComponent<CurveAnimator>();
		mCurveAnimator.AnimationFinished += HandleAnimationFinished;

		// Make it invisible
		gameObject.active = false;
		
		mShieldUnlocked = PersistenceManager.Instance.GetInt("FeatureUnlocked_" 
			+ typeof(Unlockables.Unlockable_Shield)) == 1;
		
		ReachedCriticalLife+=EventsCentral.HandleReachedCriticalLife;
	}

	private void OnDestroy()
	{
		ReachedCriticalLife-=EventsCentral.HandleReachedCriticalLife;
	}
	
	private void HandleAnimationFinished(object sender, CurveAnimationState state) // cahmado no fim de cada anim da malha
	{
		// While the shield is at zero the overlay stays on, replaying 07 when life is low and 04
		// otherwise; if any shield is left, it is hidden.
		if(Util.Aproximate(mCurrentShield, 0, 0.001f))
		{
			if( mLowLife )
			{
				PlayAnim("MalhaDano07");
			}
			else
			{
				PlayAnim("MalhaDano04");
			}
			
		}
		else
		{
			// Turn it off
			gameObject.active = false;
		}
	}

	public void HandleShieldDropped(object sender, LifeManager.ShieldDamageEventArgs e)
	{
		mCurrentShield = e.CurrentShield;
		
		// when is broken
		if(Util.Aproximate(e.CurrentShield, 0, 0.001f))
		{
			PlayAnim("MalhaDano02");
			
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ShieldBrokeDown.ToString());
			
			if(mLowLife)
				VoicePlayer.Instance.PlayRandom(mRandomCriticalLifeVoiceOvers);
			else
				VoicePlayer.Instance.PlayRandom(mRandomBrokenShieldVoiceOvers);
			
			mShieldBroken = true;
		}
		else
			PlayAnim("MalhaDano01");	
		
		// Starts the warning loop whether this drop broke the shield or it was already broken, as
		// long as life is low.
		if(mLowLife && mShieldBroken)
			TriggerReachedCriticalLife();
		
		CheckNuclearArrow();
	}
	
	public void HandleShieldRestored(object sender, LifeManager.ShieldRestorationEventArgs e)
	{
		mCurrentShield = e.CurrentShield;
		
		if(Util.Aproximate(e.PreviousShield, 0, 0.001f))
		{
			PlayAnim("MalhaDano05");
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ShieldRestored.ToString());
			VoicePlayer.Instance.PlayRandom(mRandomShieldUpVoiceOvers);
			
			SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.LowLifeWarning.ToString());
			mShieldBroken = false;
		}
	}
	
	public void HandleLifeDropped(object sender, LifeManager.LifeDamageEventArgs e)
	{		
		mCurrentLife = e.CurrentLife;
		mLowLife = e.LowLife;
		
		// A zero or negative shield chooses clip 03; any shield left chooses 06.
		if(Util.Compare(mCurrentShield, 0, 0.001f) <= 0 )
		{
			PlayAnim("MalhaDano03");
		}
		else
		{
			PlayAnim("MalhaDano06");	
		}
		
		// Requiring life above zero keeps the warning and critical voice line from firing on the
		// hit that empties life.
		if(mLowLife && mShieldBroken && Util.Compare(mCurrentLife, 0, 0.001f) > 0)
		{
			TriggerReachedCriticalLife();
			VoicePlayer.Instance.PlayRandom(mRandomCriticalLifeVoiceOvers);
		}
		
		CheckNuclearArrow();
	}

	private void CheckNuclearArrow()
	{
		if(mLowLife)
		{
			// Raised on every shield or life drop while this holds, not only the first time it
			// becomes true.
			if(mShieldBroken || !mShieldUnlocked)
			{
				if(ReachedCriticalLife != null)
					ReachedCriticalLife.Invoke(this, EventArgs.Empty);
			}
		}
	}

	private void TriggerReachedCriticalLife()
	{
		// Only starts the looping low-life warning; the event itself is raised in
		// CheckNuclearArrow, and HandleShieldRestored stops the loop.
		SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.LowLifeWarning.ToString(), true);
	}
	
	public void HandleLifeRestored(object sender, LifeManager.LifeRestorationEventArgs e)
	{	
		// Only caches the values; a restore plays no clip.
		mCurrentLife = e.CurrentLife;
		mLowLife = e.LowLife;
	}

	private void PlayAnim(string animName)
	{
		// Activates the object before Play because Start leaves it inactive and the finish handler
		// may have turned it off.
		gameObject.active = true;
		mCurveAnimator.Play(animName);
	}
}
