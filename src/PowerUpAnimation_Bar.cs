/*
 * Raises BarStartedScaleDown when OnStartedScaleDown is called. PowerUpAnimation responds by
 * moving and shrinking the icon.
 */
using UnityEngine;
using System;

public class PowerUpAnimation_Bar : MonoBehaviour {
	
	public event EventHandler<EventArgs> BarStartedScaleDown;
	
	public void OnStartedScaleDown(){
		if (BarStartedScaleDown != null){
			BarStartedScaleDown(this, EventArgs.Empty);
		}
	}
}
