/*
 * Draws the shield as a horizontal sliced sprite up to 205 wide, green by default. When the shield
 * drops to zero, the bar turns red, plays its curve animation and is shown at full width.
 * Restoring from zero turns it green again and stops the animation.
 */
using UnityEngine;

public class ShieldBar : MonoBehaviour {

	private const float SPRITE_WIDTH = 26f;
	private const float MAX_BAR_WIDTH = 205f;
	
	private tk2dSlicedSprite mSprite;
	private CurveAnimator mCurveAnimator;
	
	void Start () {
		mSprite = GetComponent<tk2dSlicedSprite>();
		mSprite.color = Constantes.COR_LIFE_VERDE;
		
		mCurveAnimator = GetComponent<CurveAnimator>();
	}
	
	public void HandleShieldDropped(object sender, LifeManager.ShieldDamageEventArgs e){
		HandleShieldChanged(e.CurrentShield / e.MaxShield);
		
		if (e.CurrentShield.Aproximate(0f, 0.001f)){
			mSprite.color = Constantes.COR_LIFE_VERMELHO;
			mCurveAnimator.Play();
			// Drawn at full width once the shield is empty, so the red bar stays visible while it
			// animates.
			ChangeBar(MAX_BAR_WIDTH);
		}
	}
	
	public void HandleShieldRestored(object sender, LifeManager.ShieldRestorationEventArgs e){
		HandleShieldChanged(e.CurrentShield / e.MaxShield);
		
		// Checks the value before restoration, so the color and animation reset only when coming
		// back from empty.
		if (e.PreviousShield.Aproximate(0f, 0.001f)){
			mSprite.color = Constantes.COR_LIFE_VERDE;
			mCurveAnimator.Stop();
		}
	}
	
	private void HandleShieldChanged(float newPercent){
		ChangeBar(MAX_BAR_WIDTH * newPercent);
	}
	
	/// <summary>
	/// Below half of the 26-unit sprite, only the left border grows: a value of 6.5 gives 0.25.
	/// Above that point, the left border is 0.5 and the right border grows: 20 gives 7/26 ≈ 0.27,
	/// capped at 0.5.
	/// </summary>
	private void ChangeBar(float newValue){
		if (Util.Compare(newValue, SPRITE_WIDTH/2, 0.001f) < 0){
			mSprite.borderLeft = newValue/SPRITE_WIDTH;
			mSprite.borderRight = 0;
		} else {
			mSprite.borderLeft = 0.5f;
			mSprite.borderRight = Mathf.Min(0.5f, (newValue - SPRITE_WIDTH/2)/SPRITE_WIDTH);
		}
		mSprite.dimensions = new Vector2(newValue, mSprite.dimensions.y);
	}
}
