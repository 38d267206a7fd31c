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
	/// <summary>The game's own singletons that are plain objects, pools of kept objects among them.</summary>
	private static readonly Type[] SINGLETONS = { typeof(TutorialManager), typeof(DialogCaller), typeof(MissionManager),
		typeof(CrateraDecalPool), typeof(BombExplosionPool), typeof(ProjectilePool), typeof(PowerUpEnergyPool),
		typeof(StreakDisplayPool), typeof(NuclearBombExplosionPool), typeof(NuclearBombPool), typeof(ParticlePool) };

	/// <summary>What keeps objects across scenes under a root of its own name: the pools, the layer manager and the
	/// delayed actions' host.</summary>
	private static readonly Type[] KEPT = SINGLETONS.Concat(new[] { typeof(LayerManager), typeof(AsyncSurrogate) }).ToArray();

	protected EngineFixture()
	{
		// A new run of the program: the objects its managers and pools keep across scenes go with them.
		foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && KEPT.Any(type => type.Name == t.name)))
			UnityEngine.Object.Destroy(root.gameObject);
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
		foreach (Type singleton in SINGLETONS)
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

	/// <summary>Draws the missions again, as a new run of the program does, until one of that kind is current; before
	/// the Game scene, whose loop hears the missions.</summary>
	protected static void DrawMissionsUntil<T>() where T : Missions.Mission
	{
		for (int i = 0; i < 5000 && !MissionManager.Instance.GetCurrentMissions().Any(mission => mission is T); i++)
			typeof(MissionManager).GetProperty("Instance").SetValue(null, new MissionManager());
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

	/// <summary>The text of the active text mesh of that name, or of that name under a parent ("PopUp/Text").</summary>
	protected static string Text(string path)
	{
		string[] names = path.Split('/');
		return UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>()
			.First(t => t.name == names[names.Length - 1] && (names.Length == 1 || t.transform.parent.name == names[0])).text;
	}

	/// <summary>Every spawn draws an amount of none: the field holds only what the test puts there.</summary>
	protected static void NoSpawnDraws()
	{
		foreach (int amount in new[] { 1, 2, 3 })
			LevelDesign.Instance.GetSpawnAmmountChances()[amount] = 0;
	}

	/// <summary>The first spawnable of that kind on the screen, or null.</summary>
	protected static T OnScreen<T>() where T : Spawnable
	{
		return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(s => Camera.main.WorldToScreenPoint(s.transform.position).y < Screen.height);
	}

	/// <summary>Touches where the spawnable will be when a missile touched now lands, as a player leads a
	/// moving target: its screen point through the main camera, read twice a fifth of a second apart.</summary>
	protected static void Bomb(Spawnable target)
	{
		const float FALL_TIME = 1.5f, LOOK = 0.2f;
		Vector3 before = Camera.main.WorldToScreenPoint(target.transform.position);
		Host.Run("wait " + LOOK.ToString(CultureInfo.InvariantCulture));
		Vector3 now = Camera.main.WorldToScreenPoint(target.transform.position);
		Vector3 aim = now + (now - before) * (FALL_TIME / LOOK);
		Host.Run(string.Format(CultureInfo.InvariantCulture, "touch {0:0} {1:0}", aim.x, aim.y));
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
