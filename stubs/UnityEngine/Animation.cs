// Stand-ins for Unity's legacy animation: AnimationEvent, AnimationClip, TrackedReference, AnimationState and Animation.
// Only the clip times are kept (they advance with Time.deltaTime); nothing is sampled onto the objects, but the
// clips' events are sent to the objects as their times pass.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A call of a function on the animated object when its clip's time passes this time.</summary>
	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public sealed class AnimationClip : Object
	{
		private float mLength;
		private WrapMode mWrapMode;
		private AnimationEvent[] mEvents = new AnimationEvent[0];

		/// <summary>Read-only in Unity; the private setter is for the data loader.</summary>
		public float length { get { return mLength; } private set { mLength = value; } }

		public WrapMode wrapMode { get { return mWrapMode; } set { mWrapMode = value; } }

		public AnimationEvent[] events { get { return mEvents; } set { mEvents = value; } }
	}

	public class TrackedReference
	{
	}

	public sealed class AnimationState : TrackedReference
	{
		private readonly Animation mAnimation;
		private readonly AnimationClip mClip;
		private string mName;
		private float mTime;
		private float mSpeed = 1f;
		private float mWeight;
		private bool mEnabled;
		private WrapMode mWrapMode;

		internal AnimationState(Animation animation, AnimationClip clip)
		{
			mAnimation = animation;
			mClip = clip;
			mName = clip.name;
			mWrapMode = clip.wrapMode;
		}

		public string name { get { return mName; } set { mName = value; } }

		public AnimationClip clip { get { return mClip; } }

		public float length { get { return mClip.length; } }

		public float speed { get { return mSpeed; } set { mSpeed = value; } }

		public float time { get { return mTime; } set { mTime = value; } }

		public float normalizedTime
		{
			get { return length == 0 ? 0 : mTime / length; }
			set { mTime = value * length; }
		}

		public WrapMode wrapMode { get { return mWrapMode; } set { mWrapMode = value; } }

		/// <summary>True while it plays.</summary>
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }

		public float weight { get { return mWeight; } set { mWeight = value; } }

		internal void Stop()
		{
			mEnabled = false;
			mWeight = 0;
			mTime = 0;
		}

		/// <summary>A clip played once stops and rewinds when its time passes either end, as in Unity; the other
		/// modes keep playing, and like Unity's their time runs on past the length. Then the events passed are sent.</summary>
		internal void Advance(float deltaTime)
		{
			if (!mEnabled)
				return;
			float before = mTime;
			mTime += deltaTime * mSpeed;
			WrapMode mode = mWrapMode == WrapMode.Default ? mAnimation.wrapMode : mWrapMode;
			if (mode == WrapMode.ClampForever)
				mTime = Mathf.Clamp(mTime, 0, length);
			float after = mTime;
			bool repeats = mode == WrapMode.Loop || mode == WrapMode.PingPong;
			if (!repeats && mode != WrapMode.ClampForever && ((mSpeed > 0 && mTime >= length) || (mSpeed < 0 && mTime <= 0)))
				Stop();
			SendEvents(before, after, mode == WrapMode.Loop, !repeats);
		}

		/// <summary>Sends each of the clip's events that the time passed, going from 'before' to 'after' (backwards when
		/// 'after' is less), to the object like SendMessage, with the event as argument. An event at 'before' goes now
		/// and one at 'after' on the next frame, unless the clip stops or stays at 'after', so an end's events go once.
		/// A looping clip's events come round every loop; a ping-pong clip's go on its first pass only.</summary>
		private void SendEvents(float before, float after, bool loop, bool stopsAtEnds)
		{
			if (before == after || length <= 0)
				return;
			bool forward = after > before;
			bool atEnd = stopsAtEnds && (forward ? after >= length : after <= 0);
			int first = loop ? Mathf.FloorToInt(Math.Min(before, after) / length) : 0;
			int last = loop ? Mathf.FloorToInt(Math.Max(before, after) / length) : 0;
			List<AnimationEvent> passed = (from k in Enumerable.Range(first, last - first + 1)
				from e in mClip.events ?? new AnimationEvent[0]
				let t = e.time + k * length
				where forward ? t >= before && (t < after || (atEnd && t <= after)) : t <= before && (t > after || (atEnd && t >= after))
				orderby forward ? t : -t
				select e).ToList();
			foreach (AnimationEvent e in passed)
				mAnimation.gameObject.SendMessage(e.functionName, e, SendMessageOptions.RequireReceiver);
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		[SerializeField] private AnimationClip[] animations = new AnimationClip[0];
		private AnimationClip mClip;
		private bool mPlayAutomatically = true;
		private WrapMode mWrapMode;
		private readonly List<AnimationState> mStates = new List<AnimationState>();
		[NonSerialized] private bool mWasActive;

		/// <summary>The default clip.</summary>
		public AnimationClip clip { get { return mClip; } set { mClip = value; } }

		/// <summary>Plays the default clip when the object becomes active.</summary>
		public bool playAutomatically { get { return mPlayAutomatically; } set { mPlayAutomatically = value; } }

		/// <summary>Setting it sets every state's, as in Unity.</summary>
		public WrapMode wrapMode
		{
			get { return mWrapMode; }
			set
			{
				mWrapMode = value;
				foreach (AnimationState state in States())
					state.wrapMode = value;
			}
		}

		public bool isPlaying { get { return States().Any(s => s.enabled); } }

		/// <summary>Null for a name it has no clip of.</summary>
		public AnimationState this[string name] { get { return States().FirstOrDefault(s => s.name == name); } }

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		/// <summary>Plays the default clip.</summary>
		public bool Play()
		{
			return mClip != null && Play(mClip.name);
		}

		/// <summary>Stops the others (rewinding them) and plays this one from its current time, as Unity's
		/// PlayMode.StopSameLayer does.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in mStates)
				if (other != state)
					other.Stop();
			state.enabled = true;
			state.weight = 1f;
			return true;
		}

		/// <summary>Stops every state and rewinds it.</summary>
		public void Stop()
		{
			foreach (AnimationState state in States())
				state.Stop();
		}

		public IEnumerator GetEnumerator() { return States().ToList().GetEnumerator(); }

		/// <summary>The states of the clips, made as clips appear. The first time the component is found active it
		/// plays the default clip if playAutomatically is set, so the game sees it playing from Awake on.</summary>
		private List<AnimationState> States()
		{
			foreach (AnimationClip c in (animations ?? new AnimationClip[0]).Concat(new[] { mClip }))
				if (c != null && !mStates.Any(s => s.clip == c))
					mStates.Add(new AnimationState(this, c));
			bool active = isActiveAndEnabled;
			if (active && !mWasActive)
			{
				mWasActive = true;
				if (mPlayAutomatically && mClip != null)
				{
					foreach (AnimationState state in mStates)
						state.Stop();
					Play();
				}
			}
			else if (!active)
				mWasActive = false;
			return mStates;
		}

		/// <summary>Called once a frame by PlayerLoop.Step: advances the states of the scene's active animations.</summary>
		internal static void AdvanceAll(float deltaTime)
		{
			foreach (Animation a in PlayerLoop.Objects.SelectMany(go => go.GetComponents<Animation>()).ToList())
			{
				List<AnimationState> states = a.States();
				if (a.isActiveAndEnabled)
					foreach (AnimationState state in states)
						state.Advance(deltaTime);
			}
		}

		/// <summary>GameObject.SampleAnimation: state only, sets the time of that clip's state.</summary>
		internal static void Sample(GameObject go, AnimationClip clip, float time)
		{
			Animation a = go.GetComponent<Animation>();
			AnimationState state = a == null ? null : a.States().FirstOrDefault(s => s.clip == clip);
			if (state != null)
				state.time = time;
		}
	}
}
