using UnityEngine;
using Xunit;

public class TutorialTests : EngineFixture
{
	[Fact]
	public void TheNuclearBombLessonCompletesWhenItsCarsFallToTheBomb()
	{
		string key = "TutorialPhaseComplete_" + typeof(TutorialPhases.TutorialPhase06a_LearningAboutNuclearBomb);
		PlayVeteran();
		PersistenceManager.Instance.SetInt(key, 0);
		foreach (string command in new[] { "wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 1" })
			Host.Run(command);
		ReadDialog();

		Host.Run("tap ConsumableNuclear");
		Host.Run("wait 4");

		Assert.Equal(1, PersistenceManager.Instance.GetInt(key));
	}
}
