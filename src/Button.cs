/*
 * Turns state changes from the base button into press and release hooks, raising ButtonTapped
 * after each change to the Normal state.
 */
using UnityEngine;

using System;

public class Button : AbstractButton
{
	public Button()
	{
		StateChanged +=HandleStateChanged;
	}
	
	public event EventHandler<EventArgs> ButtonTapped;
	
	private void HandleStateChanged (object sender, EventArgs e) {
		switch (State) {
			case ButtonState.Pressed:
				OnPressed();
				break;
			case ButtonState.Normal:
				OnReleased();
				if (ButtonTapped != null)
					ButtonTapped(this, EventArgs.Empty);
				break;
		}
	}
	
	protected virtual void OnPressed () {
		
	}
	
	protected virtual void OnReleased () {
		
	}
}
