// Stand-in for Unity's Social API (Social, ILocalUser, IUserProfile, IAchievement, Texture2D for the user's
// picture, GameCenterPlatform's banner switch), over a sign-in service where the player stays signed out:
// Authenticate answers false, reports answer false, and the achievement and leaderboard screens are only logged.
using System;

namespace UnityEngine
{
	public static class Social
	{
		private static readonly SocialPlatforms.LocalUser sLocalUser = new SocialPlatforms.LocalUser();

		public static SocialPlatforms.ILocalUser localUser { get { return sLocalUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: ReportScore " + score + " to " + board + " failed, not signed in");
			if (callback != null)
				callback(false);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social: ReportProgress " + progress + " of " + achievementID + " failed, not signed in");
			if (callback != null)
				callback(false);
		}

		/// <summary>Answers no achievements, as for a player who is not signed in.</summary>
		public static void LoadAchievements(Action<SocialPlatforms.IAchievement[]> callback)
		{
			if (callback != null)
				callback(new SocialPlatforms.IAchievement[0]);
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Social: ShowAchievementsUI");
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social: ShowLeaderboardUI");
		}
	}

	/// <summary>A user's picture. The stand-in never has one.</summary>
	public sealed class Texture2D : Texture
	{
		private Texture2D() { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }

		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; }

		double percentCompleted { get; }
	}

	/// <summary>The player on this device: signed out, and every sign-in fails.</summary>
	internal sealed class LocalUser : ILocalUser
	{
		public bool authenticated { get { return false; } }

		public string userName { get { return ""; } }

		public Texture2D image { get { return null; } }

		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("Social: sign-in failed");
			if (callback != null)
				callback(false);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		/// <summary>Whether the platform shows its own banner when an achievement is completed.</summary>
		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
			Debug.Log("Social: achievement completion banner " + (value ? "on" : "off"));
		}
	}
}
