// The stand-in engine's frame loop, playing the part of the Unity player: it keeps the scene's objects,
// sends the lifecycle messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), runs coroutines,
// destroys at the end of the frame and loads scenes through the builder that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		private static readonly List<GameObject> sObjects = new List<GameObject>();
		private static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		private static readonly List<Object> sDestroyQueue = new List<Object>();
		private static string sLevelToLoad;

		/// <summary>Simulated seconds of one frame, before Time.timeScale.</summary>
		public static float FrameLength = 1f / 30f;

		/// <summary>Builds the named scene's root objects; set by the host.</summary>
		public static Action<string> SceneBuilder;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		internal static IEnumerable<GameObject> Objects { get { return sObjects.Where(go => !go.mDestroyed); } }

		internal static int FrameCount { get; private set; }

		/// <summary>Runs one frame: Start and Update, coroutines, end of frame, destruction, scene load.</summary>
		public static void Step()
		{
			FrameCount++;
			Time.Advance(FrameLength);
			Input.BeginFrame();
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours)
				if (!b.mStarted && b.isActiveAndEnabled)
				{
					b.mStarted = true;
					Messages.Send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.mStarted && b.isActiveAndEnabled)
					Messages.Send(b, "Update");
			Physics.CheckTriggers();
			ResumeCoroutines(false);
			Animation.AdvanceAll(Time.deltaTime);
			AudioSource.AdvanceAll(FrameLength);
			ResumeCoroutines(true);
			FlushDestroyQueue();
			if (sLevelToLoad != null)
			{
				string level = sLevelToLoad;
				sLevelToLoad = null;
				foreach (GameObject root in sObjects.Where(go => go.transform.parent == null && !go.mKeepOnLoad).ToList())
					Object.Destroy(root);
				FlushDestroyQueue();
				if (SceneBuilder != null)
					SceneBuilder(level);
			}
			Input.EndFrame();
		}

		/// <summary>Runs frames for that many simulated seconds.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds && !QuitRequested; t += FrameLength)
				Step();
		}

		/// <summary>Destroys at once every object not kept by DontDestroyOnLoad, as loading an empty scene does,
		/// and drops pending input, scene loads and pauses. The kept objects stay, like the game's static
		/// singletons that point at them, since both live as long as the process.</summary>
		public static void Clear()
		{
			foreach (GameObject root in sObjects.Where(go => go.transform.parent == null && !go.mKeepOnLoad).ToList())
				Object.Destroy(root);
			FlushDestroyQueue();
			Physics.ClearTriggers();
			Input.Reset();
			sLevelToLoad = null;
			QuitRequested = false;
			Time.timeScale = 1f;
		}

		/// <summary>Puts a scene's root object into the scene from its prefab, as the player does when it loads a scene.</summary>
		public static GameObject LoadSceneObject(GameObject prefab)
		{
			return (GameObject)Object.Instantiate(prefab, prefab.name);
		}

		internal static void LoadLevel(string name) { sLevelToLoad = name; }

		internal static void Register(GameObject go)
		{
			if (!sObjects.Contains(go))
				sObjects.Add(go);
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return sObjects.Where(go => !go.mDestroyed).SelectMany(go => go.mComponents.OfType<MonoBehaviour>()).ToList();
		}

		private static IEnumerable<MonoBehaviour> Subtree(Transform t)
		{
			return t.gameObject.GetComponentsInChildren<MonoBehaviour>(true);
		}

		/// <summary>Applies a change of activation, enabling or parenting, then sends Awake, OnEnable and OnDisable as it requires.</summary>
		internal static void ChangeActivation(GameObject go, Action change)
		{
			Dictionary<MonoBehaviour, bool> before = Subtree(go.transform).ToDictionary(b => b, b => b.isActiveAndEnabled);
			Dictionary<MonoBehaviour, bool> activeBefore = before.Keys.ToDictionary(b => b, b => b.gameObject.activeInHierarchy);
			change();
			foreach (MonoBehaviour b in Subtree(go.transform).ToList())
			{
				bool was;
				before.TryGetValue(b, out was);
				bool goWasActive;
				activeBefore.TryGetValue(b, out goWasActive);
				if (goWasActive && !b.gameObject.activeInHierarchy)
					StopCoroutines(b);
				Awaken(b);
				if (!was && b.isActiveAndEnabled)
					Messages.Send(b, "OnEnable");
				else if (was && !b.isActiveAndEnabled)
					Messages.Send(b, "OnDisable");
			}
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			Awaken(b);
			if (b.isActiveAndEnabled)
				Messages.Send(b, "OnEnable");
		}

		private static void Awaken(MonoBehaviour b)
		{
			if (b.mAwoken || b.mDestroyed || !b.gameObject.mInScene || !b.gameObject.activeInHierarchy)
				return;
			b.mAwoken = true;
			Messages.Send(b, "Awake");
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!sDestroyQueue.Contains(obj))
				sDestroyQueue.Add(obj);
		}

		private static void FlushDestroyQueue()
		{
			while (sDestroyQueue.Count > 0)
			{
				Object obj = sDestroyQueue[0];
				sDestroyQueue.RemoveAt(0);
				if (obj.mDestroyed)
					continue;
				GameObject go = obj as GameObject;
				if (go != null)
					DestroyHierarchy(go);
				else if (obj is Component)
					DestroyComponent((Component)obj);
				else
					obj.mDestroyed = true;
			}
		}

		private static void DestroyHierarchy(GameObject go)
		{
			foreach (Component c in go.GetComponentsInChildren<Component>(true))
				if (!(c is Transform))
					DestroyComponent(c);
			// Out of its parent's children while it is not yet destroyed: a destroyed object equals nothing, not even itself.
			go.transform.SetParentRaw(null);
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				t.mDestroyed = true;
				t.gameObject.mDestroyed = true;
				sObjects.Remove(t.gameObject);
			}
		}

		private static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.isActiveAndEnabled)
					Messages.Send(b, "OnDisable");
				if (b.mAwoken)
					Messages.Send(b, "OnDestroy");
				StopCoroutines(b);
			}
			c.mDestroyed = true;
			c.gameObject.mComponents.Remove(c);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			co.Advance();
			if (!co.mDone)
				sCoroutines.Add(co);
			return co;
		}

		private static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in sCoroutines.Where(co => co.mOwner == owner).ToList())
			{
				co.mDone = true;
				sCoroutines.Remove(co);
			}
		}

		private static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in sCoroutines.ToList())
			{
				if (co.mDone || !co.IsDue(endOfFrame))
					continue;
				co.Advance();
				if (co.mDone)
					sCoroutines.Remove(co);
			}
		}
	}

	/// <summary>Finds and calls message methods by name, private and inherited ones included.</summary>
	internal static class Messages
	{
		private static readonly Dictionary<string, MethodInfo> sCache = new Dictionary<string, MethodInfo>();

		/// <summary>The most derived method of that name taking no argument, or one argument that fits the value.</summary>
		internal static MethodInfo Find(Type type, string name, object argument = null)
		{
			string key = type.FullName + ":" + name + ":" + (argument == null ? "" : argument.GetType().FullName);
			MethodInfo found;
			if (sCache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && (argument == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(argument))))
					{
						found = m;
						if (ps.Length == 1 || argument == null)
							break;
					}
				}
			sCache[key] = found;
			return found;
		}

		internal static void Send(Object target, string name)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m != null && m.GetParameters().Length == 0)
				Call(target, m, null);
		}

		/// <summary>An exception thrown by a callback is logged and the frame goes on, as in Unity.</summary>
		internal static void Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				object result = method.Invoke(target, args);
				if (result is IEnumerator && target is MonoBehaviour)
					((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
			}
		}
	}
}
