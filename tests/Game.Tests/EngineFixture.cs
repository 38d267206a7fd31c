using System;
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
		// A new run of the program: the layers the last one had open go with their manager.
		foreach (LayerManager layers in UnityEngine.Object.FindObjectsOfType<LayerManager>())
			UnityEngine.Object.Destroy(layers.gameObject);
		PlayerLoop.Clear();
		PlayerLoop.FrameLength = 1f / 30f;
		PlayerLoop.SceneBuilder = null;
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", null);
	}

	/// <summary>A saved game of its own, with the defaults PersistenceManager writes on a first run.</summary>
	protected static void UseFreshSave()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"));
		new PersistenceManager();
		// A new run of the program: its plain singletons start again, on this save.
		foreach (Type singleton in new[] { typeof(TutorialManager), typeof(DialogCaller), typeof(MissionManager) })
			singleton.GetProperty("Instance").SetValue(null, Activator.CreateInstance(singleton, true));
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

	/// <summary>Runs the program a second at a time until the condition holds, for at most that long.</summary>
	protected static void WaitUntil(Func<bool> condition, int seconds)
	{
		for (int i = 0; i < seconds && !condition(); i++)
			Host.Run("wait 1");
	}

	/// <summary>The text of the active text mesh of that name, or of that name under a parent ("PopUp/Text").</summary>
	protected static string Text(string path)
	{
		string[] names = path.Split('/');
		return UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>()
			.First(t => t.name == names[names.Length - 1] && (names.Length == 1 || t.transform.parent.name == names[0])).text;
	}

	/// <summary>Reads the dialog on screen to its end, as a player taps through its pages.</summary>
	protected static void ReadDialog()
	{
		for (int i = 0; i < 30 && LayerOpen<DialogScreen>(); i++)
			Host.Run(GameObject.Find("OkButton") != null ? "tap OkButton" : GameObject.Find("NextButton") != null ? "tap NextButton" : "wait 0.5");
	}

	protected static bool LayerOpen<T>() where T : IInputReceivable
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Length > 0;
	}

	public void Dispose() { PlayerLoop.Clear(); }
}
