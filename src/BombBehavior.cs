/*
 * Moves a bomb in a straight line from a start position to a target over FALL_TIME seconds once
 * Activate is called. It then runs the impact callback, places the subclass's explosion at a
 * separate point, starts all of its animations and raises FinishedAction. Subclasses only choose
 * the explosion object and the light animation name.
 */
using System;
using UnityEngine;

public abstract class BombBehavior : MonoBehaviour
{
	private const float FALL_TIME = 0.5f;
	
	private bool mIsActive;
	private Vector3 mFromPos;
	private Vector3 mToPos;
	private Vector3 mExplosionPos;
	private float mElapsed;
	
	public event EventHandler<EventArgs> FinishedAction;
	
	private Action mImpactAction;
	private GameObject mSceneLight;
	
	protected abstract GameObject InstantiateExplosion();
	protected abstract string GetLightAnimName();
	
	/// <summary>
	/// Positions are copied at call time, so later movement of the passed objects has no effect;
	/// calling it again restarts the fall.
	/// </summary>
	public void Activate(GameObject from, GameObject to, GameObject explosionPos, Action impactAction, GameObject sceneLight)
	{
		mFromPos = from.transform.position;
		mToPos = to.transform.position;
		mExplosionPos = explosionPos.transform.position;
		
		mIsActive = true;
		mElapsed = 0f;
		
		mImpactAction = impactAction;
		mSceneLight = sceneLight;
	}
	
	void Update ()
	{
		if (mIsActive)
		{
			mElapsed += Time.deltaTime;
			
			// Progress is clamped at 1: after 0.25 s the bomb is halfway, and after 0.6 s it sits
			// exactly on the target.
			transform.position = Vector3.Lerp(mFromPos,
											  mToPos,
											  Mathf.Min(mElapsed / FALL_TIME, 1f));
			
			if (mElapsed >= BombBehavior.FALL_TIME)
			{
				// Cleared before the callbacks so the impact happens only once per Activate.
				mIsActive = false;
				
				mImpactAction();
				
				GameObject explosion = InstantiateExplosion();
				explosion.transform.position = mExplosionPos;
				
				explosion.GetComponentsInChildren<Animation>().ForEach((Animation anim) => anim.Play());
				explosion.GetComponentsInChildren<CurveAnimator>().ForEach((CurveAnimator anim) => anim.Play());
				explosion.GetComponentsInChildren<tk2dAnimatedSprite>().ForEach((tk2dAnimatedSprite anim) => anim.Play());
				
				FinishedAction(this, EventArgs.Empty);
			}
		}
	}
}
