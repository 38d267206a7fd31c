// Stand-ins for UnityEngine.Component, Behaviour and MonoBehaviour: what is attached to a GameObject.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }

		public Transform transform { get { return mGameObject.transform; } }

		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }

		public Component GetComponent(System.Type type) { return mGameObject.GetComponent(type); }

		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }

		public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			mGameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
					return;
				PlayerLoop.ChangeActivation(gameObject, () => mEnabled = value);
			}
		}

		/// <summary>Enabled and on an active object in the scene: the state in which it gets its messages.</summary>
		public bool isActiveAndEnabled { get { return mEnabled && !mDestroyed && gameObject.mInScene && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;

		/// <summary>Runs the routine at once up to its first yield, then once a frame as Unity does.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine);
		}

	}
}
