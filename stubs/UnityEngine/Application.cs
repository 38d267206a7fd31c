// Stand-ins for UnityEngine.Application, Screen, SleepTimeout, SystemLanguage and NetworkReachability.
using System;
using System.Globalization;

namespace UnityEngine
{
	public enum SystemLanguage { English = 10, Portuguese = 28, Spanish = 34 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public sealed class Application
	{
		/// <summary>Follows the process's culture: Portuguese, Spanish, else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
				{
					case "pt": return SystemLanguage.Portuguese;
					case "es": return SystemLanguage.Spanish;
					default: return SystemLanguage.English;
				}
			}
		}

		/// <summary>The stand-in device is on a local network.</summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		/// <summary>At the end of the frame, destroys every root object not kept by DontDestroyOnLoad and builds the scene.</summary>
		public static void LoadLevel(string name) { PlayerLoop.LoadLevel(name); }

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			PlayerLoop.QuitRequested = true;
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Only the settings the game makes; the screen size comes with the camera.</summary>
	public sealed class Screen
	{
		public static int sleepTimeout { get; set; }

		public static bool autorotateToLandscapeLeft { get; set; }

		public static bool autorotateToLandscapeRight { get; set; }

		public static bool autorotateToPortrait { get; set; }

		public static bool autorotateToPortraitUpsideDown { get; set; }
	}
}
