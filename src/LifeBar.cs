/*
 * Shows life as child block sprites handled by AbstractBar: a lost block plays its curve animation
 * and is hidden when the animation ends, and a regained block shows again at full scale. All
 * blocks turn red while the shield is at zero and green when it is restored from zero.
 */
using UnityEngine;

using ClassExtensions;
public class LifeBar : AbstractBar
{			
	public override void AfterSetValues()
	{
		foreach(Transform child in transform)
		{
			child.GetComponent<tk2dSprite>().color = Constantes.COR_LIFE_VERDE;
			child.GetComponent<CurveAnimator>().AnimationFinished += HandleAnimationFinished;
		}
	}

	private void HandleAnimationFinished(object sender, CurveAnimationState state) // called on Animation end
	{
		((sender as CurveAnimator).gameObject).active = false;
	}	
	
	public void OnLifeDropped(object sender, LifeManager.LifeDamageEventArgs e)
	{
		HandleValueChanged(e.CurrentLife, BlocksRoundingMode.Ceil);
	}

	public void OnLifeRestored(object sender, LifeManager.LifeRestorationEventArgs e)
	{	
		HandleValueChanged(e.CurrentLife, BlocksRoundingMode.Ceil);
	}
	
	protected override void DeactivateBlock( GameObject gameObj )
	{
		// Starts the exit animation only for a visible block that is not already playing, so
		// repeated drops don't restart it; HandleAnimationFinished hides the block afterwards.
		if( ! gameObj.GetComponent<CurveAnimator>().Playing && gameObj.active )
		{
			gameObj.GetComponent<CurveAnimator>().Play();
		}
	}
	
	protected override void ActivateBlock( GameObject gameObj )
	{
		gameObj.active 							= true;
		// Stopping the animator and resetting the scale undoes an exit animation that was only
		// partly played.
		gameObj.GetComponent<CurveAnimator>().Stop();
		gameObj.GetComponent<tk2dSprite>().scale = Vector3.one;
	}
	
	public void HandleShieldDropped(object sender, LifeManager.ShieldDamageEventArgs e)
	{				
		// when is broken
		if(Util.Aproximate(e.CurrentShield, 0, 0.001f))
		{
			foreach(Transform blockTransf in transform)
				blockTransf.GetComponent<tk2dSprite>().color = Constantes.COR_LIFE_VERMELHO;
		}
	}
	
	public void HandleShieldRestored(object sender, LifeManager.ShieldRestorationEventArgs e)
	{		
		if(Util.Aproximate(e.PreviousShield, 0, 0.001f))
		{
			foreach(Transform blockTransf in transform)
				blockTransf.GetComponent<tk2dSprite>().color = Constantes.COR_LIFE_VERDE;
		}
	}
}
