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

	/// <summary>The settings the game makes, and the screen size that the host sets.</summary>
	public sealed class Screen
	{
		private static int sWidth = 640;
		private static int sHeight = 960;

		public static int width { get { return sWidth; } }

		public static int height { get { return sHeight; } }

		/// <summary>Called by the host; the stand-in device starts at 640x960, portrait.</summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			sWidth = width;
			sHeight = height;
		}

		public static int sleepTimeout { get; set; }

		public static bool autorotateToLandscapeLeft { get; set; }

		public static bool autorotateToLandscapeRight { get; set; }

		public static bool autorotateToPortrait { get; set; }

		public static bool autorotateToPortraitUpsideDown { get; set; }
	}
}
