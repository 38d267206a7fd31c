// Stand-in for UnityEngine.GameObject: a named node of the scene that holds components and a Transform.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		/// <summary>False for prefab assets: they never run Awake, Start or Update, and Find skips them.</summary>
		internal bool mInScene;
		internal bool mKeepOnLoad;
		private Transform mTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			mTransform = (Transform)AddComponentRaw(typeof(Transform));
			if (inScene)
				Activate();
		}

		/// <summary>
		/// Any int is kept here. Unity rejects a layer outside 0 to 31 with an error.
		/// </summary>
		public int layer { get; set; }

		public Transform transform { get { return mTransform; } }

		public GameObject gameObject { get { return this; } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>State only: sets the time of that clip's state on this object's Animation.</summary>
		public void SampleAnimation(AnimationClip animation, float time) { Animation.Sample(this, animation, time); }

		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (mActiveSelf == value)
				return;
			PlayerLoop.ChangeActivation(this, () => mActiveSelf = value);
		}

		public void SetActiveRecursively(bool state)
		{
			PlayerLoop.ChangeActivation(this, () => SetActiveSelfRecursively(transform, state));
		}

		private static void SetActiveSelfRecursively(Transform t, bool state)
		{
			t.gameObject.mActiveSelf = state;
			foreach (Transform child in t.mChildren)
				SetActiveSelfRecursively(child, state);
		}

		/// <summary>Puts a hierarchy built outside the scene (a clone) into it, running Awake and OnEnable.</summary>
		internal void Activate()
		{
			PlayerLoop.ChangeActivation(this, () => MarkInScene(transform));
		}

		private static void MarkInScene(Transform t)
		{
			t.gameObject.mInScene = true;
			PlayerLoop.Register(t.gameObject);
			foreach (Transform child in t.mChildren)
				MarkInScene(child);
		}

		internal Component AddComponentRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = AddComponentRaw(type);
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in req.Types)
					if (t != null && GetComponent(t) == null && !t.IsAbstract)
						AddComponent(t);
			if (mInScene)
				PlayerLoop.ComponentAdded(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && c is T)
					return (T)(object)c;
			return default(T);
		}

		/// <summary>By the simple type name, as Unity does.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && c.GetType().Name == type)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			return mComponents.Where(c => !c.mDestroyed).OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		private static void Collect<T>(Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.mChildren)
				Collect(child, includeInactive, found);
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		/// <summary>Calls every method of that name on this object's behaviours, private ones included.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in mComponents.ToArray())
			{
				if (!(c is MonoBehaviour) || c.mDestroyed)
					continue;
				MethodInfo m = Messages.Find(c.GetType(), methodName, value);
				if (m == null)
					continue;
				received = true;
				Messages.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object of that name in the scene.</summary>
		public static GameObject Find(string name)
		{
			// The name is matched whole against each object's name, so a name containing '/' finds
			// only an object with that exact name. Unity reads '/' as a step down the hierarchy
			// path.
			return PlayerLoop.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}
}
