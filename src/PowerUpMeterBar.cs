using UnityEngine;
using System;

/// <summary>
/// Grows the power-up meter height toward the reported percentage over DURATION seconds.
/// </summary>
public class PowerUpMeterBar : AbstractSlicedBar {

	private const float MAX_BAR_HEIGHT = 244.4f;
	private const float DURATION = 0.35f;
	
	public event EventHandler<EventArgs> MaxMeterReached;
	
	/// <summary>
	/// Starts above DURATION so Update stays idle until the first change.
	/// </summary>
	private float elapsed = 1.35f;
	private float fromValue;
	private float toValue;
	
	private CurveAnimator mCurveAnimator;

	private bool mMaxed;

	protected override void Init ()
	{
		this.SetValues(3f,7f,16f,38f, MAX_BAR_HEIGHT, 45f, false);
		
		mCurveAnimator = GetComponent<CurveAnimator>();
	}
	
	public void HandlePowerUpMeterChanged(object sender, PowerUpMeterManager.PowerUpMeterChangedEventArgs e){

		if(e.Maxed){
			mCurveAnimator.Play("BarraPowerUp-Loop");
		} else {
			mCurveAnimator.Play("BarraPowerUp");	
		}
		
		fromValue = mSprite.dimensions.y;
		// Percentages above 1 are capped at full height.
		toValue = Mathf.Min(MAX_BAR_HEIGHT, MAX_BAR_HEIGHT*e.MeterPercentage);
		elapsed = 0f;
		
		mMaxed = e.Maxed;
	}
	
	private void Update(){
		if (Util.Compare(elapsed, DURATION, 0.001f) <= 0)
		{
			float val = Mathf.Lerp(fromValue, toValue, elapsed / DURATION);
			ChangeMeter(val / MAX_BAR_HEIGHT);
			
			// Tolerance of 2 units lets the event fire just before the exact top.
			if (Util.Compare(val, MAX_BAR_HEIGHT, 2f) >= 0 && mMaxed){
                MaxMeterReached(this, EventArgs.Empty);
				mMaxed = false;
				// Pushes elapsed past DURATION, ending the tween and blocking a second event.
				elapsed += 1.35f; //make sure we wont call it twice
			}
			
			elapsed += Time.deltaTime;
			if (Util.Compare(elapsed, DURATION, 0.001f) > 0){
				ChangeMeter(toValue / MAX_BAR_HEIGHT);
			}
			if (Util.Compare(elapsed, DURATION, 0.001f) > 0 && mMaxed){ 
				//Also test above the [DURATION] barrier, since it can go untested in one frame if the machine is super fast. ;)
				MaxMeterReached(this, EventArgs.Empty);
				mMaxed = false;
				elapsed += 1.35f; //make sure we wont call it twice
			}
		}

	}
	
	

}
