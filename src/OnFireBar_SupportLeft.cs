/*
 * Relays two callbacks as SupportLeftActivate01Finished and SupportLeftActivate01Started events.
 * OnFireBar subscribes to these to chain the next animation stage.
 */
using UnityEngine;
using System;

public class OnFireBar_SupportLeft : MonoBehaviour {
	
	public event EventHandler<EventArgs> SupportLeftActivate01Finished;
	public event EventHandler<EventArgs> SupportLeftActivate01Started;
	
	public void OnSupportLeftActivate01Finished() {
		if (SupportLeftActivate01Finished != null) {
			SupportLeftActivate01Finished(this, EventArgs.Empty);
		}
	}
	
	public void OnSupportLeftActivate01Started() {
		if (SupportLeftActivate01Started != null) {
			SupportLeftActivate01Started(this, EventArgs.Empty);
		}	
	}
}
