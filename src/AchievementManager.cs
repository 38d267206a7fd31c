using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Turns the game's ACH_MSG_* messages into achievement progress and reports it through Unity's
/// Social API. Progress is kept in memory for the session; TryInitAndSync starts it from what the
/// platform already holds, so completed achievements are not reported again.
/// </summary>
public class AchievementManager
{
	public const int DEFAULT_MESSAGE_VALUE = 1;

	public static AchievementManager Instance { get; private set; }

	static AchievementManager()
	{
		Instance = new AchievementManager();
	}

	/// <summary>
	/// One achievement per message. The target is what the message name says (level 20) or a
	/// single occurrence; the score one asks for the top target of the score mission.
	/// </summary>
	private readonly Dictionary<string, Achievement> mAchievements = new Dictionary<string, Achievement>
	{
		{ "ACH_MSG_USE_CONSUMABLE",        new Achievement("YOUR_USE_CONSUMABLE_ACHIEVEMENT_ID",        1,      false) },
		{ "ACH_MSG_REACH_LEVEL_20",        new Achievement("YOUR_REACH_LEVEL_20_ACHIEVEMENT_ID",        Constantes.MAX_LEVEL, true) },
		{ "ACH_MSG_SCORE",                 new Achievement("YOUR_SCORE_ACHIEVEMENT_ID",                 200000, true) },
		{ "ACH_MSG_DESTROY_THUNDERHAWK",   new Achievement("YOUR_DESTROY_THUNDERHAWK_ACHIEVEMENT_ID",   1,      false) },
		{ "ACH_MSG_DESTROY_USING_ONFIRE",  new Achievement("YOUR_DESTROY_USING_ONFIRE_ACHIEVEMENT_ID",  1,      false) },
		{ "ACH_MSG_COMPLETE_ALL_MISSIONS", new Achievement("YOUR_COMPLETE_ALL_MISSIONS_ACHIEVEMENT_ID", 1,      false) },
	};

	/// <summary>
	/// Answers false at once when the player is not signed in; otherwise after the platform's
	/// achievements are loaded.
	/// </summary>
	public void TryInitAndSync(Action<bool> done)
	{
		if (!Social.localUser.authenticated)
		{
			done(false);
			return;
		}

		Social.LoadAchievements(loaded =>
		{
			foreach (IAchievement reported in loaded)
			{
				foreach (Achievement achievement in mAchievements.Values)
				{
					if (achievement.Id == reported.id)
					{
						achievement.Progress = Mathf.Max(achievement.Progress, Mathf.RoundToInt((float)(reported.percentCompleted / 100.0 * achievement.Target)));
					}
				}
			}
			done(true);
		});
	}

	/// <summary>
	/// Counting messages add their value; value messages (level, score) carry the whole amount. A
	/// message that brings no new progress reports nothing.
	/// </summary>
	public void OnMessageGenerated(string achievementMessage, int value = DEFAULT_MESSAGE_VALUE)
	{
		Achievement achievement = mAchievements[achievementMessage];
		if (achievement.Progress >= achievement.Target)
		{
			return;
		}

		int progress = achievement.RefreshValue ? value : achievement.Progress + value;
		if (progress <= achievement.Progress)
		{
			return;
		}

		achievement.Progress = Mathf.Min(progress, achievement.Target);
		Social.ReportProgress(achievement.Id, achievement.Progress * 100.0 / achievement.Target, success => { });
	}

	private class Achievement
	{
		public string Id;
		public int Target;
		public bool RefreshValue;
		public int Progress;

		public Achievement(string id, int target, bool refreshValue)
		{
			Id = id;
			Target = target;
			RefreshValue = refreshValue;
		}
	}
}
