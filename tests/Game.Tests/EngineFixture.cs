using System;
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

	public void Dispose() { PlayerLoop.Clear(); }
}
