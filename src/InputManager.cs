using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the touches (or else the mouse) and the escape key once a frame. A touch that goes down
/// on a touchable of the layers taking the input goes to that layer, and so do that finger's later
/// phases: its moves drag the layer's scrolled list when it went down on it, and a finger that
/// dragged runs no action when it lifts. Every other touch goes out through UnhandledTouch, where
/// the match's Bomber listens. Escape goes to the layers taking the input.
/// </summary>
public class InputManager : MonoBehaviour
{
	public enum TouchPhases
	{
		Began,
		Moved,
		Ended
	}

	/// <summary>
	/// Every layer but Unity's "Ignore Raycast" (2).
	/// </summary>
	private const int TOUCHABLE_LAYERS = ~(1 << 2);

	/// <summary>
	/// The finger id given to the mouse.
	/// </summary>
	private const int MOUSE_FINGER_ID = 0;

	private static InputManager sInstance;

	/// <summary>
	/// Created on first use, on its own object kept across scene loads.
	/// </summary>
	public static InputManager Instance
	{
		get
		{
			if (sInstance == null)
			{
				GameObject host = new GameObject("InputManager");
				DontDestroyOnLoad(host);
				sInstance = host.AddComponent<InputManager>();
			}
			return sInstance;
		}
	}

	/// <summary>
	/// A touch that no layer took: its screen position, phase and finger id.
	/// </summary>
	public event Action<Vector3, TouchPhases, int> UnhandledTouch;

	/// <summary>
	/// A finger on a touchable: the layer and touchable it went down on, where it was last, and
	/// whether it has dragged a scrolled list.
	/// </summary>
	private class PressedTouchable
	{
		public IInputReceivable Layer;
		public ITouchable Touchable;
		public Vector3 Position;
		public bool Dragged;
	}

	/// <summary>
	/// What each finger went down on, until it lifts.
	/// </summary>
	private readonly Dictionary<int, PressedTouchable> mPressedTouchables = new Dictionary<int, PressedTouchable>();

	private Vector3 mLastMousePosition;

	void Update()
	{
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				// A finger that stays still has nothing new to say.
				if (touch.phase == TouchPhase.Began)
				{
					HandleTouch(touch.position, TouchPhases.Began, touch.fingerId);
				}
				else if (touch.phase == TouchPhase.Moved)
				{
					HandleTouch(touch.position, TouchPhases.Moved, touch.fingerId);
				}
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					HandleTouch(touch.position, TouchPhases.Ended, touch.fingerId);
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			HandleTouch(Input.mousePosition, TouchPhases.Began, MOUSE_FINGER_ID);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			HandleTouch(Input.mousePosition, TouchPhases.Ended, MOUSE_FINGER_ID);
		}
		else if (Input.GetMouseButton(0) && Input.mousePosition != mLastMousePosition)
		{
			HandleTouch(Input.mousePosition, TouchPhases.Moved, MOUSE_FINGER_ID);
		}
		mLastMousePosition = Input.mousePosition;

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The first layer that handles the key keeps it from the others.
			foreach (IInputReceivable layer in LayerManager.Instance.GetInputLayers())
			{
				if (layer.OnEscapeKeyDown())
				{
					break;
				}
			}
		}
	}

	private void HandleTouch(Vector3 position, TouchPhases phase, int fingerId)
	{
		// The loading screen takes every touch.
		if (LayerManager.Instance.LoadingScreenShown)
		{
			return;
		}

		if (phase == TouchPhases.Began)
		{
			IInputReceivable layer;
			ITouchable touchable;
			if (TryFindTouchable(position, out layer, out touchable))
			{
				mPressedTouchables[fingerId] = new PressedTouchable { Layer = layer, Touchable = touchable, Position = position };
				layer.HandleTouchBegan(touchable);
				return;
			}
			mPressedTouchables.Remove(fingerId);
		}
		else
		{
			PressedTouchable pressed;
			if (mPressedTouchables.TryGetValue(fingerId, out pressed))
			{
				// The layer or the touchable may have gone since the finger went down.
				bool present = pressed.Layer != null && pressed.Touchable != null;
				if (phase == TouchPhases.Moved)
				{
					if (present && pressed.Layer.HandleTouchMoved(pressed.Touchable, pressed.Position, position))
					{
						pressed.Dragged = true;
					}
					pressed.Position = position;
				}
				else if (phase == TouchPhases.Ended)
				{
					mPressedTouchables.Remove(fingerId);
					if (present)
					{
						IInputReceivable layer;
						ITouchable touchable;
						bool released = !pressed.Dragged && TryFindTouchable(position, out layer, out touchable) && touchable == pressed.Touchable;
						pressed.Layer.HandleTouchEnded(pressed.Touchable, released);
					}
				}
				return;
			}
		}

		// While the game is paused the touches that no layer took go nowhere.
		if (UnhandledTouch != null && !PauseManager.GetInstance().IsGamePaused())
		{
			UnhandledTouch(position, phase, fingerId);
		}
	}

	/// <summary>
	/// Asks the layers taking the input, highest priority first, for a touchable whose collider the
	/// ray through that screen point hits; the nearest one of the first layer that has one wins.
	/// Colliders of other layers and of the battlefield neither take the touch nor hide one.
	/// </summary>
	private bool TryFindTouchable(Vector3 position, out IInputReceivable layer, out ITouchable touchable)
	{
		layer = null;
		touchable = null;

		Camera camera = LayerManager.Instance.LayerCamera;
		if (camera == null)
		{
			return false;
		}

		// Every collider along the ray (a sphere of no radius), not only the nearest.
		Ray ray = camera.ScreenPointToRay(position);
		RaycastHit[] hits = Physics.SphereCastAll(ray.origin, 0f, ray.direction, Mathf.Infinity, TOUCHABLE_LAYERS);

		foreach (IInputReceivable candidate in LayerManager.Instance.GetInputLayers())
		{
			float nearest = Mathf.Infinity;
			foreach (RaycastHit hit in hits)
			{
				ITouchable hitTouchable = candidate.GetTouchable(hit.collider);
				if (hitTouchable != null && hit.distance < nearest)
				{
					nearest = hit.distance;
					layer = candidate;
					touchable = hitTouchable;
				}
			}

			if (touchable != null)
			{
				return true;
			}
		}
		return false;
	}
}
