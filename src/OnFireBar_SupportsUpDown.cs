/*
 * Relays two callbacks as SupportsUpDownActivate01Finished and SupportsUpDownActivate01Started
 * events. OnFireBar listens to these to move its chain forward or back.
 */
using UnityEngine;
using System;

public class OnFireBar_SupportsUpDown : MonoBehaviour {

	public event EventHandler<EventArgs> SupportsUpDownActivate01Finished;
	public event EventHandler<EventArgs> SupportsUpDownActivate01Started;

	
	public void OnSupportsUpDownActivate01Finished() {
		if (SupportsUpDownActivate01Finished != null) {
			SupportsUpDownActivate01Finished(this, EventArgs.Empty);
		}
	}
	
	public void OnSupportsUpDownActivate01Started() {
		if (SupportsUpDownActivate01Started != null) {
			SupportsUpDownActivate01Started(this, EventArgs.Empty);
		}	
	}
}
