/*
 * Turns screen touches from TouchDispatcher into raycasts and sends the results with SendMessage
 * to the scene object under the finger. A touch that begins on an object marks it as both pressed
 * and hovered. Moves and stationary touches update the hovered object with entered, left and
 * stayed messages. Ending or cancelling sends final messages and clears both. Enabling subscribes
 * to the dispatcher, and disabling cancels the tracked touch before unsubscribing.
 */
using UnityEngine;

public static class RayDispatcher
{
	/// <summary>
	/// With a value of 1, only FingerId 0 passes the guards below and every other finger is
	/// ignored.
	/// </summary>
	private const int MAX_SIMULTANEOUS_TOUCHES = 1;
	
	/// <summary>
	/// Object hit when the touch began; it receives the touch's final ended or canceled message.
	/// </summary>
	private static GameObject sCurrentHit;
	/// <summary>
	/// Object currently under the finger, which can differ from sCurrentHit once the finger moves.
	/// </summary>
	private static GameObject sCurrentOver;
	
	private static bool sEnabled = false;
	public static bool Enabled {
		get{ return sEnabled; }
		set{
			// The assignment stores the new value and the branch then tests it.
			if (sEnabled = value) {
				AddHandlers();
			}
			else{
				// Sends cancel messages first, so objects tracked by an ongoing touch are told it
				// stopped.
				HandleDispatcherTouchCanceled(null, null);
				RemoveHandlers();
			}
		}
	}
	
	private static void AddHandlers ()
	{
		TouchDispatcher dispatcher = TouchDispatcher.Instance;
		dispatcher.TouchBegan += HandleDispatcherTouchBegan;
		dispatcher.TouchStationary += HandleDispatcherTouchStayedOrMoved;
		dispatcher.TouchMoved += HandleDispatcherTouchStayedOrMoved;
		dispatcher.TouchEnded += HandleDispatcherTouchEnded;
		dispatcher.TouchCanceled += HandleDispatcherTouchCanceled;
	}
	
	private static void RemoveHandlers ()
	{
		TouchDispatcher dispatcher = TouchDispatcher.Instance;
		dispatcher.TouchBegan -= HandleDispatcherTouchBegan;
		dispatcher.TouchStationary -= HandleDispatcherTouchStayedOrMoved;
		dispatcher.TouchMoved -= HandleDispatcherTouchStayedOrMoved;
		dispatcher.TouchEnded -= HandleDispatcherTouchEnded;
		dispatcher.TouchCanceled -= HandleDispatcherTouchCanceled;
	}
	
	private static void HandleDispatcherTouchCanceled (object sender, TouchEventArgs e)
	{
		// When the finger has moved off the pressed object, the hovered object gets TouchLeft and
		// the pressed one TouchCanceled; otherwise only the pressed object is canceled.
		if (sCurrentOver != sCurrentHit) {
			if (sCurrentOver != null) {
				sCurrentOver.SendMessage("TouchLeft", RayEventArgs.EMPTY, SendMessageOptions.DontRequireReceiver);
			}
			if (sCurrentHit != null ){
				sCurrentHit.SendMessage("TouchCanceled", RayEventArgs.EMPTY, SendMessageOptions.DontRequireReceiver);
			}
		} else if (sCurrentHit != null ){
			sCurrentHit.SendMessage("TouchCanceled", RayEventArgs.EMPTY, SendMessageOptions.DontRequireReceiver);
		}
		
		sCurrentOver = null;
		sCurrentHit = null;
	}

	private static void HandleDispatcherTouchEnded (object sender, TouchEventArgs e)
	{
		if (e.FingerId >= MAX_SIMULTANEOUS_TOUCHES) {
			return;
		}
		
		// Pressing on A and releasing over B sends TouchEnded to B and TouchCanceled to A.
		if (sCurrentOver != sCurrentHit) {
			if (sCurrentOver != null) {
				sCurrentOver.SendMessage("TouchEnded", RayEventArgs.EMPTY, SendMessageOptions.DontRequireReceiver);
			}
			if (sCurrentHit != null ){
				sCurrentHit.SendMessage("TouchCanceled", RayEventArgs.EMPTY, SendMessageOptions.DontRequireReceiver);
			}
		} else if (sCurrentHit != null ){
			sCurrentHit.SendMessage("TouchEnded", RayEventArgs.EMPTY, SendMessageOptions.DontRequireReceiver);
		}
		
		// Clears both so the next touch starts with no tracked objects.
		sCurrentOver = null;
		sCurrentHit = null;
	}
	
	private static void HandleDispatcherTouchStayedOrMoved (object sender, TouchEventArgs e)
	{
		if (e.FingerId >= MAX_SIMULTANEOUS_TOUCHES) {
			return;
		}
		
		RaycastHit hitInfo;
		Ray ray = Camera.main.ScreenPointToRay(e.Position);
		if (Physics.Raycast(ray, out hitInfo)) {
			using( GenericReusable<RayEventArgs> rawEventArgs = GenericReusablePool<RayEventArgs>.Instance.Acquire()){
				rawEventArgs.Value.Init(ray, hitInfo);
				GameObject newObject = hitInfo.collider.gameObject;
				
				// A different object under the finger gets TouchEntered after the old one gets
				// TouchLeft; the same object gets TouchStayed.
				if(newObject != sCurrentOver){
					if(sCurrentOver != null){
						sCurrentOver.SendMessage("TouchLeft", rawEventArgs.Value, SendMessageOptions.DontRequireReceiver);
					}
					sCurrentOver = newObject;
					sCurrentOver.SendMessage("TouchEntered", rawEventArgs.Value, SendMessageOptions.DontRequireReceiver);
				}
				else{
					sCurrentOver.SendMessage("TouchStayed", rawEventArgs.Value, SendMessageOptions.DontRequireReceiver);
				}
			}			
		} else if (sCurrentOver != null){
			using( GenericReusable<RayEventArgs> rawEventArgs = GenericReusablePool<RayEventArgs>.Instance.Acquire()){
				rawEventArgs.Value.Init(ray, hitInfo);
				sCurrentOver.SendMessage("TouchLeft", rawEventArgs.Value, SendMessageOptions.DontRequireReceiver);
			}
			sCurrentOver = null;
		}
	}
	
	private static void HandleDispatcherTouchBegan (object sender, TouchEventArgs e)
	{
		if (e.FingerId >= MAX_SIMULTANEOUS_TOUCHES) {
			return;
		}
		
		RaycastHit hitInfo;
		Ray ray = Camera.main.ScreenPointToRay(e.Position);
		// On a miss nothing is recorded, so sCurrentHit stays null while later moves can still set
		// a hovered object.
		if (Physics.Raycast(ray, out hitInfo)) {
			using( GenericReusable<RayEventArgs> rawEventArgs = GenericReusablePool<RayEventArgs>.Instance.Acquire()){
				rawEventArgs.Value.Init(ray, hitInfo);
				sCurrentOver = sCurrentHit = hitInfo.collider.gameObject;
				sCurrentHit.SendMessage("TouchBegan", rawEventArgs.Value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
