using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is one static player, as Unity is: tests run one at a time, each on a fresh player.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineFixture : IDisposable
{
	protected EngineFixture()
	{
		PlayerLoop.Clear();
		PlayerLoop.SceneBuilder = null;
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", null);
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

	protected static bool LayerOpen<T>() where T : IInputReceivable
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Length > 0;
	}

	public void Dispose() { PlayerLoop.Clear(); }
}
