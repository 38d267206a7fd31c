// Stand-in for UnityEngine.Object: the base of everything the engine owns. A destroyed object
// compares equal to null; Destroy takes effect at the end of the frame; Instantiate clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		private string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null)
				return false;
			return this == o;
		}

		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				PlayerLoop.QueueDestroy(obj);
		}

		/// <summary>Every active component of that type in the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Only components are gathered here, so a T of GameObject gives an empty array. Unity
			// returns every active GameObject for that type.
			return PlayerLoop.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<T>()).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.mKeepOnLoad = true;
		}

		/// <summary>Clones a GameObject hierarchy (or the one a component sits on) or a ScriptableObject.</summary>
		public static Object Instantiate(Object original)
		{
			return Instantiate(original, null);
		}

		/// <summary>A scene's root object is named as its prefab; a clone made at run time gets "(Clone)".</summary>
		internal static Object Instantiate(Object original, string name)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is ScriptableObject)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopySerialized(original, copy, new Dictionary<object, object>());
				copy.name = original.name + "(Clone)";
				((ScriptableObject)copy).RaiseOnEnable();
				return copy;
			}
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = CloneHierarchy(source, null, map);
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component && !(pair.Key is Transform))
					CopySerialized((Object)pair.Key, (Object)pair.Value, map);
			clone.name = name ?? source.name + "(Clone)";
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			clone.Activate();
			return component != null ? (Object)map[component] : clone;
		}

		private static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.mActiveSelf = source.mActiveSelf;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
				copy.transform.SetParentRaw(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.mComponents)
				if (!(c is Transform) && !c.mDestroyed)
					map[c] = copy.AddComponentRaw(c.GetType());
			foreach (Transform child in source.transform.mChildren)
				CloneHierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		private static readonly Dictionary<Type, List<FieldInfo>> sSerializedFields = new Dictionary<Type, List<FieldInfo>>();

		/// <summary>The fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized];
		/// on the engine's own types, also their private state of plain values and references to objects.</summary>
		internal static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> fields;
			if (sSerializedFields.TryGetValue(type, out fields))
				return fields;
			fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject))
					continue;
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false) || (engine && IsPlainState(f.FieldType))) && !f.IsInitOnly && !f.IsNotSerialized)
						fields.Add(f);
			}
			sSerializedFields[type] = fields;
			return fields;
		}

		private static bool IsPlainState(Type type)
		{
			return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type.IsArray;
		}

		internal static void CopySerialized(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		private static object CopyValue(object value, Dictionary<object, object> map)
		{
			// A null stays null in the clone. Unity never leaves a field of a [Serializable] class
			// null after copying: it fills it with a new instance.
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
				return value;
			object mapped;
			if (value is Object)
				return map.TryGetValue(value, out mapped) ? mapped : value;
			Type type = value.GetType();
			if (type.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
					copy.SetValue(CopyValue(source.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && type.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsValueType)
			{
				object copy = Activator.CreateInstance(type, true);
				CopySerialized(value, copy, map);
				return copy;
			}
			// Any other reference, such as a Dictionary or an instance of a class without
			// [Serializable], ends up shared by the original and the clone here. Unity does not
			// serialize such fields, so in Unity the clone keeps the value from its own field
			// initializer.
			return value;
		}
	}

	/// <summary>Stand-in for UnityEngine.ScriptableObject: a data asset; OnEnable runs when it is created.</summary>
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			so.RaiseOnEnable();
			return so;
		}

		internal void RaiseOnEnable()
		{
			Messages.Send(this, "Awake");
			Messages.Send(this, "OnEnable");
		}
	}
}
