/*
 * Unity asset holding an array of player levels, each with XP to the next level and difficulty,
 * score and boss-life multipliers.
 */
using UnityEngine;
using System;

public class PlayerLevelConfigs : ScriptableObject {
	void OnEnable()
	{
		for (int i = 0; i < PlayerLevels.Length; ++i)
		{
		}
	}

	[Serializable]
	public class PlayerLevel
	{
		public int XPToNextLevel;

		public float DifficultyMultiplier;
		public float ScoreMultiplier;
		public float BossLifeMultiplier;
	}

	public PlayerLevel[] PlayerLevels;
}
