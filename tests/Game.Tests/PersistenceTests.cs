/*
 * A fresh save must hold a PassiveBomberModifications key for every PassiveSkills value, and each
 * of them must be zero.
 */
using System;
using UnityEngine;
using Xunit;

public class PersistenceTests : EngineFixture
{
	[Fact]
	public void FirstRunWritesAnUnmodifiedValueForEveryPassiveSkill()
	{
		UseFreshSave();

		foreach (Enums.PassiveSkills skill in Enum.GetValues(typeof(Enums.PassiveSkills)))
		{
			Assert.True(PlayerPrefs.HasKey("PassiveBomberModifications_" + skill));
			Assert.Equal(0, PlayerPrefs.GetInt("PassiveBomberModifications_" + skill));
		}
	}
}
