using UnityEngine;
using Xunit;

public class BootTests : EngineFixture
{
	[Fact]
	public void LogoSpinnerTurnsThirtyDegreesEachTenthOfASecond()
	{
		PlayerLoop.FrameLength = 0.05f;
		GameObject logo = new GameObject("Logo");
		logo.AddComponent<LogoLoading>();

		PlayerLoop.Run(0.5f);

		// Ten frames of 0.05 s: the step falls on every second frame.
		Assert.Equal(360f - 5 * 30f, logo.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void CoroutineHostSurvivesTheLoadOfTheGameScene()
	{
		GameObject host = new GameObject("AsyncSurrogate");
		host.AddComponent<AsyncSurrogate>();
		GameObject logo = new GameObject("Logo");
		string built = null;
		PlayerLoop.SceneBuilder = name => built = name;

		// The builder records the name of the scene that is built, and Step runs the frame that
		// does the load, so built reads "Game" after it.
		Application.LoadLevel("Game");
		PlayerLoop.Step();

		Assert.Equal("Game", built);
		Assert.True(logo == null);
		Assert.True(host != null);
	}
}
