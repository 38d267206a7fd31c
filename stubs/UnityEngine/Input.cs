// Stand-ins for Unity's Input, Touch, TouchPhase and KeyCode: the touches, mouse and keys that the host feeds,
// seen by the game during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode { None = 0, Escape = 27, Mouse0 = 323 }

	public struct Touch
	{
		private int mFingerId;
		private Vector2 mPosition;
		private Vector2 mDeltaPosition;
		private TouchPhase mPhase;

		internal Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			mFingerId = fingerId;
			mPosition = position;
			mDeltaPosition = deltaPosition;
			mPhase = phase;
		}

		public int fingerId { get { return mFingerId; } }

		/// <summary>In pixels from the bottom left of the screen.</summary>
		public Vector2 position { get { return mPosition; } }

		/// <summary>Since the finger's last touch.</summary>
		public Vector2 deltaPosition { get { return mDeltaPosition; } }

		public TouchPhase phase { get { return mPhase; } }
	}

	public sealed class Input
	{
		private static readonly List<Touch> sFedTouches = new List<Touch>();
		private static readonly List<KeyCode> sFedKeys = new List<KeyCode>();
		private static readonly List<Touch> sTouches = new List<Touch>();
		private static readonly List<KeyCode> sKeysDown = new List<KeyCode>();
		private static readonly Dictionary<int, Vector2> sLastPositions = new Dictionary<int, Vector2>();
		private static Vector3 sMousePosition;
		private static bool sMouseHeld;
		private static bool sMouseDown;
		private static bool sMouseUp;

		public static int touchCount { get { return sTouches.Count; } }

		public static Touch[] touches { get { return sTouches.ToArray(); } }

		public static Vector3 mousePosition { get { return sMousePosition; } }

		/// <summary>Only button 0 exists: the touches drive it.</summary>
		public static bool GetMouseButton(int button) { return button == 0 && (sMouseHeld || sMouseDown); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && sMouseDown; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && sMouseUp; }

		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 ? sMouseDown : sKeysDown.Contains(key); }

		/// <summary>For the host: a touch seen during the next frame. It also moves and presses or releases mouse
		/// button 0, as Unity's touch-to-mouse emulation does.</summary>
		public static void FeedTouch(Vector2 position, TouchPhase phase, int fingerId = 0)
		{
			sFedTouches.Add(new Touch(fingerId, position, Vector2.zero, phase));
		}

		/// <summary>For the host: a key pressed during the next frame.</summary>
		public static void FeedKeyDown(KeyCode key)
		{
			sFedKeys.Add(key);
		}

		/// <summary>Called by PlayerLoop.Step at the start of a frame: what was fed becomes current.</summary>
		internal static void BeginFrame()
		{
			foreach (Touch fed in sFedTouches)
			{
				Vector2 last;
				Vector2 delta = fed.phase != TouchPhase.Began && sLastPositions.TryGetValue(fed.fingerId, out last) ? fed.position - last : Vector2.zero;
				sTouches.Add(new Touch(fed.fingerId, fed.position, delta, fed.phase));
				if (fed.phase == TouchPhase.Ended || fed.phase == TouchPhase.Canceled)
					sLastPositions.Remove(fed.fingerId);
				else
					sLastPositions[fed.fingerId] = fed.position;
				sMousePosition = fed.position;
				if (fed.phase == TouchPhase.Began)
				{
					sMouseDown = true;
					sMouseHeld = true;
				}
				else if (fed.phase == TouchPhase.Ended || fed.phase == TouchPhase.Canceled)
				{
					sMouseUp = true;
					sMouseHeld = false;
				}
			}
			sKeysDown.AddRange(sFedKeys);
			sFedTouches.Clear();
			sFedKeys.Clear();
		}

		/// <summary>Called by PlayerLoop.Step at the end of a frame: the frame's touches and presses are over.</summary>
		internal static void EndFrame()
		{
			sTouches.Clear();
			sKeysDown.Clear();
			sMouseDown = false;
			sMouseUp = false;
		}

		internal static void Reset()
		{
			EndFrame();
			sFedTouches.Clear();
			sFedKeys.Clear();
			sLastPositions.Clear();
			sMousePosition = Vector3.zero;
			sMouseHeld = false;
		}
	}
}
