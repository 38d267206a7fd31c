using System;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Game Center calls through Unity's Social API. A sign-in that is not silent blocks the screen
/// with a pop-up until the platform answers, then tells the result. Records that could not be sent
/// keep their "Synced" flag at 0 and are sent again after the next sign-in.
/// </summary>
public static class GamecenterSafeBlockingCalls
{
	#region Login
	/// <summary>
	/// Signs in and always answers through onResult, also when the sign-in fails.
	/// </summary>
	/// <param name="silent">No pop-ups: used at start-up, where no layer is open.</param>
	/// <param name="reportUnsyncedRecords">Sends the record and wave record still marked unsynced.</param>
	/// <param name="showAchievementBanner">Lets the platform show its banner when an achievement completes.</param>
	public static void Login(bool silent, bool reportUnsyncedRecords, bool showAchievementBanner, Action<bool> onResult)
	{
		if (Social.localUser.authenticated)
		{
			onResult(true);
			return;
		}

		if (silent)
		{
			Social.localUser.Authenticate(success => OnLoginAnswered(success, reportUnsyncedRecords, showAchievementBanner, onResult));
			return;
		}

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true,
			                                    new PopUpOkDatapack(Strings.PopUpTexts.GAMECENTER_NO_CONNECTION_TITLE,
			                                                        Strings.PopUpTexts.GAMECENTER_NO_CONNECTION_TEXT, () => {}),
			                                    false, true);
			onResult(false);
			return;
		}

		GameObject blockingPopUp = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true,
		                                                               new PopUpNoButtonDatapack(Strings.PopUpTexts.GAMECENTER_LOGIN_TITLE,
		                                                                                         Strings.PopUpTexts.GAMECENTER_LOGGING_IN_TEXT),
		                                                               false, true);
		Social.localUser.Authenticate(success =>
		{
			LayerManager.Instance.RemoveLayer(blockingPopUp);
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true,
			                                    new PopUpOkDatapack(Strings.PopUpTexts.GAMECENTER_LOGIN_TITLE,
			                                                        success ? Strings.PopUpTexts.GAMECENTER_LOGIN_SUCCESS_TEXT : Strings.PopUpTexts.GAMECENTER_LOGIN_FAILED_TEXT,
			                                                        () => {}),
			                                    false, true);
			OnLoginAnswered(success, reportUnsyncedRecords, showAchievementBanner, onResult);
		});
	}

	private static void OnLoginAnswered(bool success, bool reportUnsyncedRecords, bool showAchievementBanner, Action<bool> onResult)
	{
		if (success)
		{
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(showAchievementBanner);
			if (reportUnsyncedRecords)
			{
				if (PersistenceManager.Instance.GetInt("HighScoreSynced") == 0)
				{
					ReportScore(PersistenceManager.Instance.GetInt("Record"));
				}
				if (PersistenceManager.Instance.GetInt("HighWaveSynced") == 0)
				{
					ReportWave(PersistenceManager.Instance.GetInt("WaveRecord"));
				}
			}
		}
		onResult(success);
	}
	#endregion

	#region Leaderboards
	/// <summary>
	/// Sends a match score. When it is the record and the platform takes it, the record counts as
	/// synced; while signed out nothing is sent.
	/// </summary>
	public static void ReportScore(int score)
	{
		ReportToLeaderboard(score, Constantes.SCORE_LEADERBOARD_ID, "Record", "HighScoreSynced");
	}

	/// <summary>
	/// Sends the wave a match reached, as ReportScore does for the score.
	/// </summary>
	public static void ReportWave(int wave)
	{
		ReportToLeaderboard(wave, Constantes.WAVE_LEADERBOARD_ID, "WaveRecord", "HighWaveSynced");
	}

	private static void ReportToLeaderboard(int value, string leaderboardId, string recordKey, string syncedKey)
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}

		Social.ReportScore(value, leaderboardId, success =>
		{
			if (success && value >= PersistenceManager.Instance.GetInt(recordKey))
			{
				PersistenceManager.Instance.SetInt(syncedKey, 1);
			}
		});
	}

	public static void ShowLeaderboards()
	{
		Login(false, true, true, success =>
		{
			if (success)
			{
				Social.ShowLeaderboardUI();
			}
		});
	}
	#endregion

	#region Achievements
	public static void ShowAchievements()
	{
		Login(false, true, true, success =>
		{
			if (success)
			{
				Social.ShowAchievementsUI();
			}
		});
	}
	#endregion

	#region User
	/// <summary>
	/// Empty while signed out.
	/// </summary>
	public static string GetUserName()
	{
		return Social.localUser.authenticated ? Social.localUser.userName : string.Empty;
	}

	/// <summary>
	/// Null while signed out or before the platform has loaded the picture.
	/// </summary>
	public static Texture2D GetUserPicture()
	{
		return Social.localUser.authenticated ? Social.localUser.image : null;
	}
	#endregion
}
