using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;


/// <summary>
/// Provide bunch of utility methods for the project.
/// </summary>
public static class Util {

	// Just the helper variables of the methods below.
	private const float					EPSILON = 0.001f;
	private const string				LOWER_CASE_NORMAL_CHARACTERS			= "abcdefghijklmnopqrstuvwxyz";
	private const string				UPPER_CASE_NORMAL_CHARACTERS			= "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	private const string				LOWER_CASE_ACCENTUADED_CHARACTERS		= "àáâãçéêíóôõúñ";
	private const string				UPPER_CASE_ACCENTUADED_CHARACTERS		= "ÀÁÂÃÇÉÊÍÓÔÕÚ";
	private const string				SPACE_ACCENTS_SYMBOLS_AND_MARKS			= " !'(),-.:;?¿¡";
	private const string				NUMBERS									= "0123456789";
	/// <summary>
	/// Only these characters get a measured width. Any other character adds nothing to a line's
	/// width and logs a warning when formatting.
	/// </summary>
	private const string				CHARACTERS_STRING						= LOWER_CASE_NORMAL_CHARACTERS + UPPER_CASE_NORMAL_CHARACTERS + LOWER_CASE_ACCENTUADED_CHARACTERS + UPPER_CASE_ACCENTUADED_CHARACTERS + SPACE_ACCENTS_SYMBOLS_AND_MARKS + NUMBERS;
	private static readonly char		BLANK									= WP8Extensions.Parse(" ");
	private static readonly char		NEWLINE									= WP8Extensions.Parse("\n");

	/// <summary>
	/// Create a dictionary with the widths of all characters.
	/// </summary>
	/// <returns>The characters length dictionary.</returns>
	/// <param name="textMesh">The textMesh to check the size os the characters.</param>
	public static Dictionary<char, float> CreateCharactersLengthDictionary(tk2dTextMesh textMesh) {
		Dictionary<char, float> charactersLength = new Dictionary<char, float>();

		// Each character is measured alone at the mesh's current scale, so the widths go stale
		// whenever the scale changes.
		CHARACTERS_STRING.ForEach(c => { charactersLength[c] = textMesh.GetEstimatedMeshBoundsForString(c.ToString()).size.x; });

		return charactersLength;
	}

	/// <summary>
	/// Format a string of tk2dText, using tk2dText estimated size.
	/// </summary>
	/// <returns>The all new line returns formatted.</returns>
	/// <param name="textMesh">TextMesh to assume sizes.</param>
	/// <param name="maxLineLength">Max length of each line.</param>
	/// <param name="text">Text to be manipulated and formatted.</param>
	/// <param name="charactersLength">Characters length dictionary.</param>
	public static string FormatTk2dText(tk2dTextMesh textMesh, float maxLineLength, string text, Dictionary<char, float> charactersLength) {
		float lineLength = 0;

		for (int i = 0, c = 1, blank = -1; i < text.Length; i++) {
			// blank tracks the last space seen, which is where the line is broken on overflow.
			if (text[i] == BLANK) { blank = i; }
			if (text[i] == NEWLINE) {
				lineLength = 0;
				c++;
			}
			else if (charactersLength.ContainsKey(text[i])) {
				lineLength += charactersLength[text[i]];
			}
			else {
				UnityEngine.Debug.LogWarning("Length not found for the character: " + text[i]);
			}

			if (lineLength > maxLineLength) {
				if (blank != -1) {
					// The last space becomes a newline and i rewinds onto it, so the loop's i++
					// re-measures the moved word on the new line. With width 1 per character and
					// max 4, "aa bb" overflows at the second b and becomes "aa\nbb".
					i = blank;
					text = text.Substring(0, i) + NEWLINE + text.Substring(i + 1, text.Length - i - 1);
					lineLength = 0;
					c++;
					blank = -1;
				}
				else {
					// With no space to break at, the line is left overlong and scanning continues.
					UnityEngine.Debug.LogWarning("Some word is bigger than the max line length.");
				}
			}
		}

		return text;
	}

	/// <summary>
	/// Format the tk2dTextMesh passed as reference.
	/// </summary>
	/// <param name="textMesh">TextMesh to format.</param>
	/// <param name="maxLines">Max count of lines per textMesh.</param>
	/// <param name="maxLineLength">Max length of each line.</param>
	public static void FormatTk2dTextMesh(ref tk2dTextMesh textMesh, int maxLines, float maxLineLength) {
		string text = textMesh.text;
		// Each retry removes 5% of the original scale, not of the current one: 1.0, 0.95, 0.90 and
		// so on.
		Vector3 scale = textMesh.scale * 0.05f;
		int testings = 0;
		int i = 0;
		float lineLength = 0;
		// int.MaxValue forces a first pass, which runs at the unchanged scale.
		int lines = int.MaxValue;
		int blank = -1;
		// Explicit line breaks cannot be removed by scaling, so they set a floor for the line count.
		int explicitLines = text.Split(NEWLINE).Length;

		// Create the widths dictionary.
		Dictionary<char, float> charactersLength = CreateCharactersLengthDictionary(textMesh);

		// If we reached the count of max lines, we need to reset all manipulations and start again with new sizes
		while ((lines > Math.Max(maxLines, explicitLines)) || (lineLength > maxLineLength)) {
			// Retries start again from the mesh's unchanged text, since only the local copy was
			// wrapped.
			if (testings > 0) {
				// Restore text accroding to the original text version
				text = textMesh.text;
				// Scale down for more space
				textMesh.scale -= scale;
			}

			i = 0;
			lineLength = 0;
			lines = 1;
			blank = -1;

			charactersLength = CreateCharactersLengthDictionary(textMesh);

			// For each character we manipulate the text to fit into the desired space
			for (; i < text.Length; i++) {
				if (text[i] == BLANK) { blank = i; }
				if (text[i] == NEWLINE) {
					lineLength = 0;
					lines++;
				}
				else if (charactersLength.ContainsKey(text[i])) {
					lineLength += charactersLength[text[i]];
				}
				else {
					UnityEngine.Debug.LogWarning("Length not found for the character: " + text[i]);
				}

				// Stopping on an unbreakable word leaves lineLength above the limit, which is what
				// keeps the while loop going.
				if (lineLength > maxLineLength) {
					if (blank != -1) {
						i = blank;
						text = text.Substring(0, i) + NEWLINE + text.Substring(i + 1, text.Length - i - 1);
						lineLength = 0;
						lines++;
						blank = -1;
					}
					else {
						// We need to restart the fit process, because there's a word (or sequence without a blank character) that's bigger than the allowed space
						break;
					}
				}
			}

			// Count the tries 
			testings++;
		}

		// The text is written back only once it fits. The scale was already changed on the mesh
		// during the retries.
		textMesh.text = text;
	}

	/// <summary>
	/// Without UNITY_EDITOR every call is removed along with its argument evaluation, so conditions
	/// must not carry needed side effects.
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void AssertTrue(bool condition, string msg) {
		if (!condition) {
			UnityEngine.Debug.Break();
			throw new InvalidOperationException("Assert failed: " + msg + "\n" + new StackTrace(1));
		}
	}

	/// <summary>
	/// Set recursively the GameObject active.
	/// </summary>
	/// <param name="gameObj">GameObject to be 'recursived'.</param>
	/// <param name="value">If set to <c>true</c> value.</param>
	public static void SetarAtivacaoRecursivamente(this GameObject gameObj, bool value) {
		gameObj.SetActive(value);

		gameObj.transform.GetChildren().ForEach(children => children.gameObject.SetarAtivacaoRecursivamente(value));
	}

	/// <summary>
	/// Clears the memory. Execute this method when you wish to clear the memory.
	/// </summary>
	/// <param name="postClearAction">Post clear action.</param>
	public static void ClearMemory(Action postClearAction = null) {
		// postClearAction runs only when the coroutine finishes, after the asset unload.
		AsyncManager.Execute<Action>(null, Internal_ClearMemory, postClearAction);
	}

	/// <summary>
	/// Actual method that forces the garbage collector to clean the memory.
	/// It also unloads the unused assets.
	/// </summary>
	static IEnumerator Internal_ClearMemory(Action postClearAction = null) {
		// Collecting first frees managed objects that would keep assets referenced, so the unload
		// can release them. Finalizers are awaited so their objects go in the next collection.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();

		UnityEngine.AsyncOperation op = Resources.UnloadUnusedAssets();

		yield return op;

		// A second pass reclaims managed memory released by the unload.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();

		if (postClearAction != null) {
			postClearAction();
		}
	}

	/// <summary>
	/// Ads are off when AdvertisingActive is 0, always shown at the last level index, and never at
	/// level 0. Otherwise they are shown only while committed plus uncommitted XP is below that
	/// level's XPToNextLevel. With 100 needed, 60 + 30 = 90 &lt; 100 shows the ad, while 60 + 40
	/// does not.
	/// </summary>
	public static bool ShouldShowInterstitial(PlayerLevelConfigs playerLevelConfigs) {
		int currPlayerLevel = PersistenceManager.Instance.GetInt("PlayerLevel");

		if (PersistenceManager.Instance.GetInt("AdvertisingActive") == 0) {
			return false;
		}

		if (currPlayerLevel == playerLevelConfigs.PlayerLevels.Length - 1) {
			return true;
		}
		else if (currPlayerLevel != 0) {
			int playerXPUncommitted = PersistenceManager.Instance.GetInt("UncommitedPlayerXP");
			int playerXP = PersistenceManager.Instance.GetInt("PlayerXP");
			// The stored level must lie within 0 to PlayerLevels.Length - 1, or this lookup
			// throws.
			int xPToPass = playerLevelConfigs.PlayerLevels[currPlayerLevel].XPToNextLevel;

			if (playerXP + playerXPUncommitted < xPToPass) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Prints a specific text on the Debug.Log.
	/// Very helpful method when debuging over the device.
	/// </summary>
	/// <param name="text">Text to be shown.</param>
	public static void Printa(string text) {
		UnityEngine.Debug.Log(text);
	}

	/// <summary>
	/// Convert ticks to seconds.
	/// </summary>
	/// <returns>The seconds value.</returns>
	public static long TicksToSeconds(this long ticks) {
		// Integer division truncates toward zero: 15,000,000 ticks give 1 second.
		return ticks / TimeSpan.TicksPerSecond;
	}

	/// <summary>
	/// Convert seconds to ticks.
	/// </summary>
	/// <returns>The ticks value.</returns>
	public static long SecondsToTicks(this long seconds) {
		// Above about 9.2e11 seconds the product overflows long.
		return seconds * TimeSpan.TicksPerSecond;
	}

	/// <summary>
	/// Check the non null fields as one single call.
	/// </summary>
	/// <param name="objects">Objects.</param>
	public static bool CheckNonNull(params object[] objects) {
		// The Equals(null) test also rejects destroyed Unity objects, whose reference is not null
		// but which compare equal to null.
		return objects.TrueForAll(obj => ((obj != null) && !obj.Equals(null)));
	}

	public static bool Aproximate(this float num1, float num2, float precision = Util.EPSILON) {
		// Strict less-than means a difference of exactly the precision is not approximate. 1.0 vs
		// 1.0005 is true, and 1.0 vs 1.002 is false.
		return (UnityEngine.Mathf.Abs(num1 - num2) < precision);
	}

	public static int Compare(this float num1, float num2, float precision = Util.EPSILON) {
		float diff = num1 - num2;
		// Returns -1, 0 or 1, with differences within the precision counting as equal.
		return (UnityEngine.Mathf.Abs(diff) < precision) ? 0 : (int)UnityEngine.Mathf.Sign(diff);
	}

	public static bool Between(this int value, int lesser, int greater) {
		// Exclusive at both ends, and the bounds may come in either order: the value is inside
		// when its distance from the midpoint is below half the span. Between(5, 1, 10) gives |10
		// - 11| = 1 < 9, true, while Between(10, 1, 10) gives 9 < 9, false.
		return (UnityEngine.Mathf.Abs((value << 1) - (greater + lesser)) < UnityEngine.Mathf.Abs(greater - lesser));
	}

	public static bool Between(this float value, float lesser, float greater) {
		return (UnityEngine.Mathf.Abs((value * 2.0f) - (greater + lesser)) < UnityEngine.Mathf.Abs(greater - lesser));
	}

	public static IEnumerable<Transform> GetChildren(this Transform parent) {
		return IEnumerableExtensions.Range(0, parent.childCount).Select(idx => parent.GetChild(idx));
	}

	public static T GetComponent<T>(this Component component, bool force) where T : Component {
		return component.GetComponent<T>();
	}

	public static T GetComponent<T>(this GameObject gameObject, bool force = false) where T : Component {
		return gameObject.GetComponent<T>();
	}

	public static T AddComponent<T>(this GameObject gameObject, params object[] parameters) where T : Component, IInitiable {
		// On an active object, Awake and OnEnable have already run inside AddComponent, so they
		// cannot use the Init parameters.
		T component = gameObject.AddComponent<T>();
		component.Init(parameters);
		return component;
	}

	/// <summary>
	/// Gets the direct subclasses of the given type.
	/// </summary>
	/// <param name="concreteOnly">Only concrete types.</param>
	public static IEnumerable<Type> GetDirectSubclasses<T>(bool concreteOnly = false) {
		return GetDirectSubclasses(typeof(T), concreteOnly);
	}

	/// <summary>
	/// Gets the direct subclasses of the given type.
	/// </summary>
	/// <param name="parent">The parent class to find subclasses.</param>
	/// <param name="concreteOnly">Only concrete types.</param>
	public static IEnumerable<Type> GetDirectSubclasses(this Type parent, bool concreteOnly) {
		return parent.GetSubclasses(concreteOnly).Where(son => (son.BaseType == parent));
	}

	/// <summary>
	/// Gets all subclasses (including second level children) of the given type.
	/// </summary>
	/// <param name="concreteOnly">Only concrete types.</param>
	public static IEnumerable<Type> GetSubclasses<T>(bool concreteOnly = true) {
		return GetSubclasses(typeof(T), concreteOnly);
	}

	/// <summary>
	/// Gets all subclasses (including second level children) of the given type.
	/// </summary>
	/// <param name="parent">The parent class to find subclasses.</param>
	/// <param name="concreteOnly">Only concrete types.</param>
	public static IEnumerable<Type> GetSubclasses(this Type parent, bool concreteOnly = true) {
		// Only parent's own assembly is searched, so subclasses declared elsewhere are not
		// returned.
		return parent.Assembly.GetTypes().Where(type => (concreteOnly ? (!type.IsAbstract && !type.IsInterface && type.IsSubclassOf(parent)) : type.IsSubclassOf(parent)));
	}

	/// <summary>
	/// Gets all types that implements the given type.
	/// </summary>
	/// <param name="concreteOnly">Only concrete types.</param>
	public static IEnumerable<Type> GetImplementing<T>(bool concreteOnly = true) {
		return GetImplementing(typeof(T), concreteOnly);
	}

	/// <summary>
	/// Gets all types that implements the given interface.
	/// </summary>
	/// <param name="parentInterface">The parent interface to find subtypes.</param>
	/// <param name="concreteOnly">Only concrete types.</param>
	public static IEnumerable<Type> GetImplementing(this Type parentInterface, bool concreteOnly) {
		// GetInterfaces includes interfaces inherited from base types, so subclasses of an
		// implementer also match. Only this assembly is searched.
		return parentInterface.Assembly.GetTypes().Where(type => (concreteOnly ? (!type.IsAbstract && !type.IsInterface && type.GetInterfaces().Contains(parentInterface)) : type.GetInterfaces().Contains(parentInterface)));
	}

	/// <summary>
	/// Merge two arrays into a new one.
	/// </summary>
	/// <returns>The merged array.</returns>
	/// <param name="first">First array to merge.</param>
	/// <param name="second">Second array to merge.</param>
	/// <typeparam name="T">The type of the arrays to merge.</typeparam>
	public static T[] Merge<T>(this T[] first, T[] second) {
		// Items keep their order, first array's then the rest, and the inputs are not changed.
		T[] merged = new T[first.Length + second.Length];
		first.CopyTo(merged, 0);
		second.CopyTo(merged, first.Length);
		return merged;
	}

	/// <summary>
	/// Merge three arrays into a new one.
	/// </summary>
	/// <returns>The merged array.</returns>
	/// <param name="first">First array to merge.</param>
	/// <param name="second">Second array to merge.</param>
	/// <param name="third">Third array to merge.</param>
	/// <typeparam name="T">The type of the arrays to merge.</typeparam>
	public static T[] Merge<T>(this T[] first, T[] second, T[] third) {
		T[] merged = new T[first.Length + second.Length + third.Length];
		first.CopyTo(merged, 0);
		second.CopyTo(merged, first.Length);
		third.CopyTo(merged, first.Length + second.Length);
		return merged;
	}

	/// <summary>
	/// Merge four arrays into a new one.
	/// </summary>
	/// <returns>The merged array.</returns>
	/// <param name="first">First array to merge.</param>
	/// <param name="second">Second array to merge.</param>
	/// <param name="third">Third array to merge.</param>
	/// <param name="fourth">Fourth array to merge.</param>
	/// <typeparam name="T">The type of the arrays to merge.</typeparam>
	public static T[] Merge<T>(this T[] first, T[] second, T[] third, T[] fourth) {
		T[] merged = new T[first.Length + second.Length + third.Length + fourth.Length];
		first.CopyTo(merged, 0);
		second.CopyTo(merged, first.Length);
		third.CopyTo(merged, first.Length + second.Length);
		fourth.CopyTo(merged, first.Length + second.Length + third.Length);
		return merged;
	}

	/// <summary>
	/// Merge five arrays into a new one.
	/// </summary>
	/// <returns>The merged array.</returns>
	/// <param name="first">First array to merge.</param>
	/// <param name="second">Second array to merge.</param>
	/// <param name="third">Third array to merge.</param>
	/// <param name="fourth">Fourth array to merge.</param>
	/// <param name="fifth">Fifth array to merge.</param>
	/// <typeparam name="T">The type of the arrays to merge.</typeparam>
	public static T[] Merge<T>(this T[] first, T[] second, T[] third, T[] fourth, T[] fifth) {
		T[] merged = new T[first.Length + second.Length + third.Length + fourth.Length + fifth.Length];
		first.CopyTo(merged, 0);
		second.CopyTo(merged, first.Length);
		third.CopyTo(merged, first.Length + second.Length);
		fourth.CopyTo(merged, first.Length + second.Length + third.Length);
		fifth.CopyTo(merged, first.Length + second.Length + third.Length + fourth.Length);
		return merged;
	}

	/// <summary>
	/// Gets the number.
	/// </summary>
	/// <returns>The number (float, int, byte or double).</returns>
	/// <param name="value">Value explicit as float, int, byte or double.</param>
	/// <typeparam name="TNumber">The converting type: int, float or double.</typeparam>
	public static TNumber Get<TNumber>(TNumber value) where TNumber : struct, IComparable, IFormattable, IConvertible, IComparable<TNumber>, IEquatable<TNumber> {
		return value;
	}

	/// <summary>
	/// Gets the enum value.
	/// Can be used just this way:
	///     ValueType value = (TEnum)Enum.Parse(typeof(TEnum), value.ToString());
	/// Or this way:
	///     ValueType value = Util.Convert{TNumber}(valueAs{TNumber}) // where TNumber is int or byte (maybe double)
	/// </summary>
	/// <returns>The enum value.</returns>
	/// <param name="value">Value of the enum type.</param>
	/// <typeparam name="TEnum">The enum type.</typeparam>
	public static TEnum Get<TEnum>(ValueType value) where TEnum : struct, IComparable, IFormattable, IConvertible {
		// Unboxing needs the boxed value to be TEnum or exactly its underlying type. A boxed int
		// works for an int-based enum, but a boxed long throws InvalidCastException.
		return (TEnum)value;
	}

	/// <summary>
	/// Is this type a numeric value?
	/// </summary>
	public static bool IsNumeric(this ValueType value) {
		return ((value is byte) || (value is int) || (value is long) || (value is sbyte) || (value is ushort) || (value is uint) || (value is ulong) || (value is decimal) || (value is double) || (value is float));
	}

	/// <summary>
	/// Is this type a float value?
	/// </summary>
	public static bool IsFloat(this ValueType value) {
		return ((value is decimal) || (value is double) || (value is float));
	}

	/// <summary>
	/// Is this type a integer value?
	/// </summary>
	public static bool IsInteger(this ValueType value) {
		return ((value is byte) || (value is int) || (value is long) || (value is sbyte) || (value is ushort) || (value is uint) || (value is ulong));
	}

	/// <summary>
	/// Repeat specific action many times.
	/// </summary>
	/// <param name="times">The count of repetitions.</param>
	/// <param name="action">The action to be repeated.</param>
	public static void Repeat(int times, Action action) {
		while (times-- > 0) {
			action();
		}
	}

	/// <summary>
	/// Retrieves the default value for a given Type
	/// </summary>
	/// <param name="type">The Type for which to get the default value.</param>
	/// <returns>The default value for <paramref name="type"/>.</returns>
	/// <remarks>
	/// If a null Type, a value type with no default constructor, or
	/// a reference type is passed, null is returned. This method is meant
	/// to be used in conjuction with reflection, where certain scenarios
	/// such as loading the value of a generated field, it is impossible or
	/// unfeasible to access the default value directly.
	/// </remarks>
	public static object GetDefault(this Type type) {
		// A null type throws instead of returning null.
		if (type == null) { throw new ArgumentNullException("type"); }
		// Value types yield their default value, boxed.
		if (type.IsValueType) { return Activator.CreateInstance(type); }
		// Fall back to a null reference. This will be also be returned
		// for reference types at runtime, as the value is compiled to use initobj
		// instead, which initializes the memory to all-zeroes
		return null;
	}

	/// <summary>
	/// Transports the given object keeping the relative position from the camera to it.
	/// </summary>
	public static void TransportObject(GameObject obj, Vector3 fromPosition, Camera fromCamera, Camera toCamera, float cameraDistance = 15f) {
		obj.transform.position = TransportPosition(fromPosition, fromCamera, toCamera, cameraDistance);
	}

	/// <summary>
	/// Transports the position from a camera to another, keeping the relative position in the viewport.
	/// </summary>
	public static Vector3 TransportPosition(Vector3 fromPosition, Camera fromCamera, Camera toCamera, float cameraDistance = 15f) {
		// A more, let's say, fair way to do it. Works when transporting between cameras parallel to each other.
		Vector3 viewportPoint = fromCamera.WorldToViewportPoint(fromPosition);
		// The viewport z from fromCamera is used in the conversion and then replaced. The result
		// sits cameraDistance world units past toCamera along world z, 15 by default.
		Vector3 convertedText = toCamera.ViewportToWorldPoint(viewportPoint);
		return new Vector3(convertedText.x, convertedText.y, toCamera.gameObject.transform.position.z + cameraDistance);
	}

	/// <summary>
	/// Waits the frame and execute the funcion (there's the unity frame as default).
	/// </summary>
	/// <param name="action">Action.</param>
	public static void WaitFrameAndExecute(Action action) {
		AsyncManager.Execute<Action>(null, InternalWaitFrame, action);
	}

	static IEnumerator InternalWaitFrame(Action action) {
		// Yielding null resumes on the next frame, so action runs one frame later.
		yield return null;

		action();
	}

	#region Study of a method

	/// <summary>
	/// Yeah yeah. Here's where I was making a resizing effect.
	/// </summary>
	/// <param name="text">Text.</param>
	public static Coroutine ResizingEffect(tk2dTextMesh text) {
		return AsyncManager.Execute<tk2dTextMesh>(null, InternalResizingEffect, text);
	}

	static IEnumerator InternalResizingEffect(tk2dTextMesh text) {
		float DURATION = 0.2f;
		float STEP = 0.01f;
		float elapsed = 0f;
		Vector3 originalScale = text.scale;
		Vector3 resizedScale = originalScale * 3f;
		float manipulatedElapsed;

		while (elapsed <= DURATION) {
			// The factor climbs to 0.5 at the midpoint and then falls back, so the peak is twice
			// the original scale, halfway to the threefold target.
			if (elapsed <= DURATION / 2) {
				manipulatedElapsed = elapsed / DURATION;
			}
			else {
				manipulatedElapsed = (DURATION - elapsed) / DURATION;
			}

			text.scale = Vector3.Lerp(originalScale, resizedScale, manipulatedElapsed);
			text.Commit();
			// Time advances by STEP per loop regardless of the real wait. Each wait lasts at least
			// a frame, so at 60 fps the roughly 21 steps take about 0.35 s.
			elapsed += STEP;

			yield return new WaitForSeconds(STEP);
		}
	}

	#endregion
}
