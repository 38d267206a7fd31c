/*
 * Tests of the main menu, settings, credits, pop-ups and music. Each boots the game with scripted
 * commands ("wait", "tap", "back") and then checks saved values, open layers and shown texts,
 * sometimes calling game singletons directly between commands. The Portuguese test runs the host
 * assembly in a separate process under a Portuguese locale with its own prefs file, feeding it
 * commands on standard input and searching its printed output.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : EngineFixture
{
	[Fact]
	public void BootGoesThroughPreLoadingIntoTheGameSceneAndOpensTheMenu()
	{
		Play("wait 4");

		Assert.NotNull(GameObject.Find("_GameLoop").GetComponent<GameLoop>());
		Assert.Null(GameObject.Find("Camera"));
		Assert.True(LayerOpen<MainMenu>());
	}

	[Fact]
	public void SettingsMusicButtonTurnsTheMusicOffAndSavesIt()
	{
		Play("wait 4", "tap SettingsButton", "wait 1", "tap 01MusicBtn");

		Assert.Equal(0, PersistenceManager.Instance.GetInt("MusicEnabled"));
		Assert.False(MusicPlayer.Instance.Enabled);
		Assert.Equal(Strings.OFF, GameObject.Find("01MusicBtn").GetComponentInChildren<tk2dTextMesh>().text);
	}

	[Fact]
	public void MusicTurnedOffDuringTheBossFadeLeavesTheNextBossSongAtItsVolume()
	{
		Play("wait 4");
		// The boss song's volume before any fade is the baseline that the second fade must return
		// to.
		float volume = MusicPlayer.Instance.Boss.volume;

		// A boss comes, and while its song fades in the player turns the music off and on in the pause.
		MusicPlayer.Instance.FadeOutFadeIn(MusicPlayer.Songs.Boss);
		Host.Run("wait 1.5");
		MusicPlayer.Instance.StopSound();
		MusicPlayer.Instance.PlayMusic(MusicPlayer.Songs.Gameplay);
		// The next boss.
		MusicPlayer.Instance.FadeOutFadeIn(MusicPlayer.Songs.Boss);
		// The assertion expects the second fade to have ended within these three seconds.
		Host.Run("wait 3");

		Assert.Equal(volume, MusicPlayer.Instance.Boss.volume);
	}

	[Fact]
	public void OnAPortugueseDeviceTheSettingsShowPortugueseTexts()
	{
		// A unique temp file gives the child process its own save, so no other run shares it and
		// it can be deleted afterwards.
		string save = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		// The child runs this same test assembly through dotnet, with both standard streams
		// redirected so commands go in and printed state comes out.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Host).Assembly.Location + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		// Both locale variables are set so that whichever one is read reports Brazilian
		// Portuguese.
		start.Environment["LANG"] = start.Environment["LC_ALL"] = "pt_BR.UTF-8";
		start.Environment["PLAYERPREFS_PATH"] = save;
		string output;
		using (Process host = Process.Start(start))
		{
			// Commands go one per line; closing the input afterwards ends the stream, and "show"
			// is expected to print each text with its object path.
			host.StandardInput.Write("wait 4\ntap SettingsButton\nwait 1\nshow\nquit\n");
			host.StandardInput.Close();
			// Standard output is read to the end before WaitForExit, so a full output buffer
			// cannot block the child while the test waits for it.
			output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
		}
		File.Delete(save);

		Assert.Contains("HUDCamera/Settings/01MusicBtn/Text: Ativado", output);
	}

	[Fact]
	public void CreditsOpenFromTheSettingsAndBackReturnsToThem()
	{
		Play("wait 4", "tap SettingsButton", "wait 1", "tap BtnCredits", "wait 1");
		Assert.True(LayerOpen<Credits>());

		Play("back", "wait 1");
		Assert.False(LayerOpen<Credits>());
		Assert.True(LayerOpen<SettingsRoot>());
	}

	[Theory]
	[InlineData("BtnAch")]
	[InlineData("BtnRanking")]
	public void GameCenterButtonSignedOutSaysTheLoginFailed(string button)
	{
		Play("wait 4", "tap SettingsButton", "wait 1", "tap " + button, "wait 1");

		Assert.Equal(Strings.PopUpTexts.GAMECENTER_LOGIN_FAILED_TEXT, Text("PopUp/Text"));
	}

	[Fact]
	public void EscapeOnTheMenuAsksToQuitAndNoKeepsTheGame()
	{
		Play("wait 4", "back", "wait 1");
		Assert.True(LayerOpen<PopUp>());

		Host.Run("tap NoButton");
		Host.Run("wait 1");
		Assert.False(LayerOpen<PopUp>());
		Assert.False(PlayerLoop.QuitRequested);
		Assert.True(LayerOpen<MainMenu>());
	}

	[Theory]
	[InlineData("ButtonYes", "IsShowReviewDeactivated", 1)]
	[InlineData("ButtonAskMeLater", "IsPopUpShowReviewActivated", 0)]
	[InlineData("ButtonDontAskAgain", "IsShowReviewDeactivated", 1)]
	public void ReviewPopUpSavesEachAnswer(string button, string key, int saved)
	{
		Play("wait 4");
		int answered = 0;
		// All three answer actions bump the same counter, so a count of exactly one shows that a
		// tap ran one action and only once.
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.ReviewPopUp, true, null, false).GetComponent<ReviewPopUp>()
			.SetOptionsActions(() => answered++, () => answered++, () => answered++);
		// The one-second wait lets the pop-up show before its button is tapped.
		Host.Run("wait 1");

		Host.Run("tap " + button);

		Assert.Equal(1, answered);
		// Each data row pairs a button with the key it writes: "ask me later" writes 0 to the
		// activation key, and the other two write 1 to the deactivation key.
		Assert.Equal(saved, PersistenceManager.Instance.GetInt(key));
		Assert.False(LayerOpen<ReviewPopUp>());
	}

	[Fact]
	public void GoToWarStartsTheMatchOnTheHud()
	{
		Play("wait 4", "tap GoToWarButton", "wait 2");

		Assert.True(LayerOpen<HUD>());
		// Tapping GoToWar once is already enough to count a match as played.
		Assert.Equal(1, PersistenceManager.Instance.GetInt("MatchesPlayedTotal"));
	}
}
