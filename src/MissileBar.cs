/*
 * Shows one child icon per bomb the bomber can hold, hiding every icon and showing the on-fire
 * text while on-fire mode is active. Each handler recomputes everything from the bomber:
 * HandleActivation shows icons up to BombQuantity, and HandleAvailability marks icons as available
 * or unavailable by how many bombs are falling. SetBomber has to run before any handler, since
 * both read mBomber.
 */
using System;
using UnityEngine;

using ClassExtensions;
using System.Linq;

public class MissileBar : MonoBehaviour
{
	public GameObject OnFireTextObj;

	private Bomber           mBomber;
	private GameObject  [] mMissiles;
	private tk2dAnimatedSprite [] mMissileSprites;
	
	private const string ANIM_AVAILABLE 	= "Available";
	private const string ANIM_UNAVAILABLE 	= "Unavailable";
	
	private bool mCurrentOnFireState;

	// Use this for initialization
	void Awake ()
	{
		OnFireTextObj.active = mCurrentOnFireState;
		
		// Children are collected once in transform order, so icon i matches bomb slot i.
		mMissiles = IEnumerableExtensions.ToArray(IEnumerableExtensions.Select<Transform, GameObject>(
							Util.GetChildren(transform), transf => transf.gameObject));
		mMissileSprites = IEnumerableExtensions.ToArray(IEnumerableExtensions.Select<GameObject, tk2dAnimatedSprite>(
							mMissiles, gameObj => gameObj.GetComponent<tk2dAnimatedSprite>()));
		

	}
	
	public void SetBomber( Bomber bomber )
	{
		mBomber = bomber;
			
		HandleActivation();
		HandleAvailability();
	}

	public void HandlePowerUpCollected(object sender, PowerUpManager.PowerUpCollectedEventArgs e)
	{
		HandleActivation();
		HandleAvailability();
	}
	
	public void HandlePowerUpRestored(object sender, PowerUpManager.PowerUpCollectedEventArgs e)
	{
		HandlePowerUpCollected(sender, e);
	}
	
	public void HandlePowerUpFinished(object sender, EventArgs e)
	{
		HandleActivation();
		HandleAvailability();
	}

	public void HandleBombDropped(object sender, EventArgs e)
	{
		HandleAvailability();
	}
	
	public void HandleBombDetonated(object sender, Bomb.OnBombActionFinishedEventArgs e)
	{
		HandleAvailability();
	}
	
	private void HandleActivation()
	{
		for( int i = 0; i < mMissiles.Length; ++i )
		{
			// An icon is shown only if its slot is below BombQuantity and on-fire mode is off.
			if( i < mBomber.BombQuantity && ! mCurrentOnFireState )
			{
				mMissiles[i].active = true;
			}
			else
			{
				mMissiles[i].active = false;
			}
		}
	}
	
	private void HandleAvailability()
	{
		for( int i = 0; i < mBomber.BombQuantity; ++i )
		{
			// For example, with 3 bombs and 1 falling, icons 0 and 1 play Available and icon 2
			// plays Unavailable.
			if( i < mBomber.BombQuantity - mBomber.CurrentlyFallingBombs )
			{
				mMissileSprites[i].Play( ANIM_AVAILABLE );
			}
			else
			{
				mMissileSprites[i].Play( ANIM_UNAVAILABLE );
			}
		}
	}
	
	public void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e)
	{
		// The on-fire state is stored before HandleActivation reads it.
		OnFireTextObj.active = mCurrentOnFireState = e.Active;
		HandleActivation();
		HandleAvailability();
	}
}
