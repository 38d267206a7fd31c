// Stand-in for UnityEngine.Debug: writes to the console.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

		/// <summary>Pauses the editor in Unity; here it is only logged.</summary>
		public static void Break() { Console.WriteLine("Debug.Break"); }
	}
}
