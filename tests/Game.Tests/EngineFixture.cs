using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is one static player, as Unity is: tests run one at a time, each on a cleared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineFixture : IDisposable
{
	protected EngineFixture()
	{
		// As in a new process, no layers or coroutines of the last test's program are left (both are made again on
		// first use), and the tutorial's singletons hold no phases of its matches.
		foreach (string kept in new[] { "LayerManager", "AsyncSurrogate" })
			UnityEngine.Object.Destroy(GameObject.Find(kept));
		PlayerLoop.Clear();
		PlayerLoop.FrameLength = 1f / 30f;
		PlayerLoop.SceneBuilder = null;
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", null);
		typeof(TutorialManager).GetProperty("Instance").SetValue(null, new TutorialManager());
		typeof(DialogCaller).GetProperty("Instance").SetValue(null, new DialogCaller());
	}

	/// <summary>A saved game of its own, with the defaults PersistenceManager writes on a first run.</summary>
	protected static void UseFreshSave()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"));
		new PersistenceManager();
	}

	/// <summary>Starts the program on a fresh save and runs the host's commands.</summary>
	protected static void Play(params string[] commands)
	{
		UseFreshSave();
		Host.Start();
		foreach (string command in commands)
			Host.Run(command);
	}

	/// <summary>A save past the first match's tutorial, with the pre-match's features unlocked.</summary>
	protected static void PlayVeteran(params string[] commands)
	{
		Play();
		foreach (Type phase in Util.GetSubclasses<TutorialPhases.TutorialPhase>())
			PersistenceManager.Instance.SetInt("TutorialPhaseComplete_" + phase, 1);
		PersistenceManager.Instance.SetInt("EverSeenSpinningWheel", 1);
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Nuclear), 1);
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_SpecialMission), 1);
		foreach (string command in commands)
			Host.Run(command);
	}

	/// <summary>A level-3 player, who is offered a continue, with these diamonds, at the game over of a match left to the vehicles.</summary>
	protected static void PlayVeteranToGameOver(int diamonds)
	{
		PlayVeteran();
		PersistenceManager.Instance.SetInt("PlayerLevel", 2);
		PersistenceManager.Instance.SetInt("HardCurrency", diamonds);
		foreach (string command in new[] { "wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton" })
			Host.Run(command);
		WaitUntil(() => LayerOpen<GameOver>(), 200);
	}

	/// <summary>Runs the program a second at a time until the condition holds, for at most that long.</summary>
	protected static void WaitUntil(Func<bool> condition, int seconds)
	{
		for (int i = 0; i < seconds && !condition(); i++)
			Host.Run("wait 1");
	}

	/// <summary>A touch where the vehicle will be when the missile lands, 1.5 s on, as a player leads a target:
	/// the camera flies on, so a missile's aim keeps its place on the screen while the vehicle comes down it.</summary>
	protected static void TouchAhead(Component vehicle)
	{
		Vector3 from = Camera.main.WorldToScreenPoint(vehicle.transform.position);
		Host.Run("wait 0.5");
		Vector3 to = Camera.main.WorldToScreenPoint(vehicle.transform.position);
		Vector3 aim = to + (to - from) * 3;
		Host.Run(string.Format(CultureInfo.InvariantCulture, "touch {0} {1}", aim.x, aim.y));
	}

	/// <summary>The text of the active text mesh of that name, or of that name under a parent ("PopUp/Text").</summary>
	protected static string Text(string path)
	{
		string[] names = path.Split('/');
		return UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>()
			.First(t => t.name == names[names.Length - 1] && (names.Length == 1 || t.transform.parent.name == names[0])).text;
	}

	protected static bool LayerOpen<T>() where T : IInputReceivable
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Length > 0;
	}

	public void Dispose() { PlayerLoop.Clear(); }
}
