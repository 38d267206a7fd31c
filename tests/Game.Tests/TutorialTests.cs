/*
 * Tests tutorial lessons. A veteran replays a lesson once its TutorialPhaseComplete key is reset
 * to 0. Random spawns are stopped and cars or tanks are forced onto the field, so each lesson
 * meets a known vehicle. A lesson counts as done when Completed finds its key at 1.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : EngineFixture
{
	[Fact]
	public void TheNuclearBombLessonCompletesWhenItsCarsFallToTheBomb()
	{
		PlayVeteran();
		// Resetting the key to 0 makes the veteran meet the nuclear bomb lesson again.
		PersistenceManager.Instance.SetInt("TutorialPhaseComplete_" + typeof(TutorialPhases.TutorialPhase06a_LearningAboutNuclearBomb), 0);
		foreach (string command in new[] { "wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 1" })
			Host.Run(command);
		ReadDialog();

		Host.Run("tap ConsumableNuclear");
		Host.Run("wait 4");

		Assert.True(Completed<TutorialPhases.TutorialPhase06a_LearningAboutNuclearBomb>());
	}

	[Fact]
	public void TheTanksLessonComingWhileTheCarsLastDialogIsUpStillResumesTheField()
	{
		Play("wait 4");
		NoSpawnDraws();
		Host.Run("tap GoToWarButton");
		Host.Run("wait 0.1");
		GameLoop loop = Object.FindObjectsOfType<GameLoop>()[0];
		loop.ForceSpawn(typeof(Car), 1);
		Host.Run("wait 1");
		ReadDialog();
		// The lesson keeps its own car on the field.
		WaitUntil(() => OnScreen<Car>() != null, 5);
		// The car is bombed up to three times, stopping as soon as the lesson is recorded as
		// complete.
		for (int i = 0; i < 3 && !Completed<TutorialPhases.TutorialPhase03a_DestroyingNormalCar>(); i++)
		{
			Bomb(OnScreen<Car>());
			Host.Run("wait 1.6");
		}
		Assert.True(Completed<TutorialPhases.TutorialPhase03a_DestroyingNormalCar>());

		// The car's timed dialog is up when the tank comes.
		Spawnable tank = System.Linq.Enumerable.First(loop.ForceSpawn(typeof(Tank), 1));
		// The test waits up to ten seconds, one at a time, for the car's timed dialog to open.
		for (int i = 0; i < 10 && !LayerOpen<DialogScreen>(); i++)
			Host.Run("wait 1");
		ReadDialog();
		// A tank that moves in the second after the dialog is read shows that the field has
		// resumed.
		Vector3 before = tank.transform.position;
		Host.Run("wait 1");

		Assert.NotEqual(before, tank.transform.position);
	}

	[Fact]
	public void AStreakLostInAMatchTheOnFireLessonDidNotStartBringsNoLessonError()
	{
		PlayVeteran();
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_OnFireMode), 1);
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Shield), 1);
		// Both the shield and on-fire lessons are reset, so each could be offered in this match.
		PersistenceManager.Instance.SetInt("TutorialPhaseComplete_" + typeof(TutorialPhases.TutorialPhase02b_Shield), 0);
		PersistenceManager.Instance.SetInt("TutorialPhaseComplete_" + typeof(TutorialPhases.TutorialPhase04a_LearningAboutOnFire), 0);
		Host.Run("wait 4");
		NoSpawnDraws();
		// The shield lesson answers the match start, so the on-fire lesson is not offered it.
		foreach (string command in new[] { "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 1" })
			Host.Run(command);
		ReadDialog();
		GameLoop loop = Object.FindObjectsOfType<GameLoop>()[0];
		Spawnable car = System.Linq.Enumerable.First(loop.ForceSpawn(typeof(Car), 1));
		WaitUntil(() => OnScreen<Car>() != null, 10);
		// The car is bombed up to three times until it leaves the field; the kill starts the
		// streak.
		for (int i = 0; i < 3 && car.gameObject.activeInHierarchy; i++)
		{
			Bomb(car);
			Host.Run("wait 1.6");
		}
		Assert.False(car.gameObject.activeInHierarchy);

		// A missile on the empty field loses the streak.
		Host.Run("touch 320 300");
		Host.Run("wait 2");

		// No dialog after the streak is lost means the on-fire lesson, which never started, raises
		// nothing.
		Assert.False(LayerOpen<DialogScreen>());
	}

	/// <summary>
	/// Only a stored 1 counts as done; 0, a missing key or any other value reads as not completed.
	/// </summary>
	private static bool Completed<T>() where T : TutorialPhases.TutorialPhase
	{
		return PersistenceManager.Instance.GetInt("TutorialPhaseComplete_" + typeof(T)) == 1;
	}
}
