// Stand-in for UnityEngine.Resources: loads the game's assets from Resources/**/*.json beside the program,
// one file per asset named by its path. A prefab ("components", "children") becomes a GameObject hierarchy
// outside the scene; an asset ("type") becomes that ScriptableObject, Material, clip... A path with no file gives null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Resources, this class has no LoadAsync, no Load that takes a Type, no generic
	/// LoadAll and no UnloadAsset.
	/// </summary>
	public sealed class Resources
	{
		private static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();
		private static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();

		internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			Object loaded;
			if (sLoaded.TryGetValue(path, out loaded))
				return loaded;
			string file = Path.Combine(Root, path + ".json");
			if (!File.Exists(file))
				return null;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
				return new Reader(path, file).Read(doc.RootElement);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		/// <summary>Every asset in that folder and the folders below it.</summary>
		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir))
				return new Object[0];
			return Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Load(Path.GetRelativePath(Root, f).Replace('\\', '/')[..^".json".Length]))
				.Where(o => o != null).ToArray();
		}

		/// <summary>
		/// Unloads nothing and keeps every cached asset, while Unity's UnloadUnusedAssets frees
		/// assets that nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		/// <summary>A type by its name, or by its full name for a nested one ("Outer+Inner").</summary>
		internal static Type FindType(string name)
		{
			Type type;
			if (!sTypes.TryGetValue(name, out type))
			{
				Assembly entry = Assembly.GetEntryAssembly();
				if (entry != null)
					foreach (AssemblyName reference in entry.GetReferencedAssemblies())
						Assembly.Load(reference);
				type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes())
					.FirstOrDefault(t => t.FullName == name || (t.Name == name && !t.IsNested && t.Namespace == null))
					?? typeof(Object).Assembly.GetType("UnityEngine." + name);
				sTypes[name] = type;
			}
			return type;
		}

		private class Reader
		{
			private readonly string mPath;
			private readonly string mFile;
			private GameObject mRoot;
			private readonly List<Action> mFill = new List<Action>();

			public Reader(string path, string file)
			{
				mPath = path;
				mFile = file;
			}

			private Exception Fail(string message) { return new InvalidDataException(mFile + ": " + message); }

			public Object Read(JsonElement json)
			{
				JsonElement typeName;
				if (json.TryGetProperty("type", out typeName))
				{
					Object asset = (Object)Activator.CreateInstance(Type(typeName.GetString()), true);
					asset.name = Path.GetFileName(mPath);
					sLoaded[mPath] = asset;
					Fill(asset, json, "type");
					if (asset is ScriptableObject)
						((ScriptableObject)asset).RaiseOnEnable();
					return asset;
				}
				mRoot = Build(json, null);
				mRoot.name = Path.GetFileName(mPath);
				sLoaded[mPath] = mRoot;
				foreach (Action fill in mFill)
					fill();
				return mRoot;
			}

			private Type Type(string name)
			{
				Type type = FindType(name);
				if (type == null)
					throw Fail("no type " + name);
				return type;
			}

			private GameObject Build(JsonElement json, Transform parent)
			{
				JsonElement value;
				GameObject go = new GameObject(json.TryGetProperty("name", out value) ? value.GetString() : "GameObject", false);
				if (parent != null)
					go.transform.SetParentRaw(parent);
				if (json.TryGetProperty("active", out value))
					go.mActiveSelf = value.GetBoolean();
				if (json.TryGetProperty("layer", out value))
					go.layer = value.ValueKind == JsonValueKind.Number ? value.GetInt32() : LayerMask.NameToLayer(value.GetString());
				if (json.TryGetProperty("position", out value))
					go.transform.localPosition = (Vector3)Convert(value, typeof(Vector3));
				if (json.TryGetProperty("rotation", out value))
					go.transform.localRotation = Quaternion.Euler((Vector3)Convert(value, typeof(Vector3)));
				if (json.TryGetProperty("scale", out value))
					go.transform.localScale = (Vector3)Convert(value, typeof(Vector3));
				foreach (JsonProperty p in json.EnumerateObject())
					if (Array.IndexOf(new[] { "name", "active", "layer", "position", "rotation", "scale", "components", "children" }, p.Name) < 0)
						throw Fail("unknown prefab key " + p.Name);
				if (json.TryGetProperty("components", out value))
					foreach (JsonElement c in value.EnumerateArray())
					{
						Type type = Type(c.GetProperty("type").GetString());
						Component component = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponentRaw(type);
						JsonElement fields = c;
						mFill.Add(() => Fill(component, fields, "type"));
					}
				if (json.TryGetProperty("children", out value))
					foreach (JsonElement child in value.EnumerateArray())
						Build(child, go.transform);
				return go;
			}

			/// <summary>Sets each named serialized field (or, on an engine type, a settable property).</summary>
			private void Fill(object target, JsonElement json, string skip)
			{
				Type type = target.GetType();
				foreach (JsonProperty p in json.EnumerateObject())
				{
					if (p.Name == skip)
						continue;
					FieldInfo field = Object.SerializedFields(type).FirstOrDefault(f => f.Name == p.Name);
					if (field != null)
					{
						field.SetValue(target, Convert(p.Value, field.FieldType));
						continue;
					}
					PropertyInfo property = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public);
					if (property == null || !property.CanWrite || property.DeclaringType.Assembly != typeof(Object).Assembly)
						throw Fail(type.Name + " has no field " + p.Name);
					property.SetValue(target, Convert(p.Value, property.PropertyType));
				}
			}

			private object Convert(JsonElement json, Type type)
			{
				if (json.ValueKind == JsonValueKind.Null)
					return null;
				if (type == typeof(string))
					return json.GetString();
				if (type == typeof(bool))
					return json.GetBoolean();
				if (type.IsEnum)
					return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt32());
				if (type.IsPrimitive)
					return System.Convert.ChangeType(json.GetDouble(), type);
				if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
				{
					float[] v = json.EnumerateArray().Select(e => (float)e.GetDouble()).ToArray();
					if (type == typeof(Color))
						return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f);
					Vector3 vector = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
					return type == typeof(Vector2) ? (object)(Vector2)vector : vector;
				}
				if (typeof(Object).IsAssignableFrom(type))
					return Reference(json, type);
				if (type.IsArray)
				{
					JsonElement[] items = json.EnumerateArray().ToArray();
					Array array = Array.CreateInstance(type.GetElementType(), items.Length);
					for (int i = 0; i < items.Length; i++)
						array.SetValue(Convert(items[i], type.GetElementType()), i);
					return array;
				}
				if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				{
					IList list = (IList)Activator.CreateInstance(type);
					foreach (JsonElement item in json.EnumerateArray())
						list.Add(Convert(item, type.GetGenericArguments()[0]));
					return list;
				}
				if (json.ValueKind == JsonValueKind.Object)
				{
					object value = Activator.CreateInstance(type, true);
					Fill(value, json, null);
					return value;
				}
				throw Fail("cannot read " + json + " as " + type.Name);
			}

			/// <summary>{"ref": "Child/Grandchild", "component": "Type"} inside the prefab, or {"asset": "Path"}.</summary>
			private object Reference(JsonElement json, Type type)
			{
				JsonElement value;
				if (json.TryGetProperty("asset", out value))
				{
					Object asset = Load(value.GetString());
					if (asset == null)
						throw Fail("no asset " + value.GetString());
					return asset;
				}
				if (mRoot == null || !json.TryGetProperty("ref", out value))
					throw Fail("cannot read " + json + " as " + type.Name);
				GameObject go = mRoot;
				foreach (string name in value.GetString().Split('/', StringSplitOptions.RemoveEmptyEntries))
				{
					Transform child = go.transform.mChildren.FirstOrDefault(t => t.name == name);
					if (child == null)
						throw Fail("no object " + value.GetString());
					go = child.gameObject;
				}
				if (type == typeof(GameObject))
					return go;
				JsonElement componentName;
				Component component = json.TryGetProperty("component", out componentName)
					? go.GetComponent(componentName.GetString()) : go.GetComponent(type);
				if (component == null)
					throw Fail("no " + (componentName.ValueKind == JsonValueKind.String ? componentName.GetString() : type.Name) + " on " + value.GetString());
				return component;
			}
		}
	}
}
