using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : EngineFixture
{
	[Fact]
	public void PreMatchWheelPicksASpinnableOfEachKindAndTheMatchTracksItsMission()
	{
		PlayVeteran("wait 4", "tap GoToWarButton", "wait 1", "tap SpinButton", "wait 3");
		Assert.True(LayerOpen<PreMatch>());
		Assert.DoesNotContain(Object.FindObjectsOfType<tk2dTextMesh>(), t => t.name == "ChosenSpinnable" && t.text == "???");

		Host.Run("tap GoToWarButton");
		Host.Run("wait 2");

		Assert.True(LayerOpen<HUD>());
		// The mission is drawn at random: its progress reads current/target.
		Assert.Matches(@"^\d+/[1-9]\d*$", Text("MissionProgressNumbers"));
	}

	[Fact]
	public void NuclearBombDestroysTheVehiclesOnTheField()
	{
		PlayVeteran("wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton");
		// Enemies and allies come at random.
		WaitUntil(() => Object.FindObjectsOfType<EnemyVehicle>().Length > 0, 30);

		Host.Run("tap ConsumableNuclear");
		Host.Run("wait 4");

		Assert.Equal(4, PersistenceManager.Instance.GetInt("ConsumableQtt_" + typeof(NuclearBomb)));
		Assert.True(int.Parse(Text("Score")) > 0);
	}

	[Fact]
	public void KillsSendTheirEnergyToTheComboBar()
	{
		PlayVeteran();
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_OnFireMode), 1);
		foreach (string command in new[] { "wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton" })
			Host.Run(command);
		WaitUntil(() => Object.FindObjectsOfType<EnemyVehicle>().Length > 0, 30);
		int reached = 0;
		PowerUpEnergyPool.Instance.EnergyReachedBar += (sender, e) => reached++;

		Host.Run("tap ConsumableNuclear");
		Host.Run("wait 4");

		Assert.True(reached > 0);
	}

	[Fact]
	public void VehiclesGettingThroughEndTheMatchOnTheStatistics()
	{
		PlayVeteran("wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 150");

		Assert.True(LayerOpen<GameOverStats1>());
		Assert.False(LayerOpen<HUD>());
		Assert.Equal(1, PersistenceManager.Instance.GetInt("MatchesPlayedTotal"));
	}

	[Fact]
	public void PauseLeadsBackToTheMenuAfterConfirming()
	{
		PlayVeteran("wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 2", "tap PauseButton", "wait 1");
		Assert.True(LayerOpen<PauseRoot>());
		Assert.Equal(0f, Time.timeScale);

		foreach (string command in new[] { "tap 1_Menu", "wait 1", "tap YesButton", "wait 1" })
			Host.Run(command);

		Assert.True(LayerOpen<MainMenu>());
		Assert.False(LayerOpen<HUD>());
	}

	[Fact]
	public void TouchAheadOfACarDestroysItForScoreAndCoins()
	{
		PlayVeteran("wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton");
		// Vehicles come at random; a car takes one missile.
		WaitUntil(() => Object.FindObjectsOfType<Car>().Length > 0, 60);

		TouchAhead(Object.FindObjectsOfType<Car>()[0]);
		Host.Run("wait 2");

		Assert.True(int.Parse(Text("Score")) > 0);
		Assert.True(int.Parse(Text("Currency")) > 0);
	}

	[Fact]
	public void TutorialFirstPhaseDoneAsItsDialogAsksIsSaved()
	{
		Play("wait 4");
		// The game seeds its draws from the clock; this draw sends a car first, so the tutorial opens on destroying it.
		Random.seed = 3;
		foreach (string command in new[] { "tap GoToWarButton", "wait 2", "tap FastForwardBtn", "tap OkButton" })
			Host.Run(command);

		TouchAhead(Object.FindObjectsOfType<Car>()[0]);
		Host.Run("wait 2");

		Assert.Equal(1, PersistenceManager.Instance.GetInt("TutorialPhaseComplete_" + typeof(TutorialPhases.TutorialPhase03a_DestroyingNormalCar)));
	}

	[Fact]
	public void MagneticBombSlowsTheVehiclesForItsDuration()
	{
		PlayVeteran();
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Magnetic), 1);
		foreach (string command in new[] { "wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton" })
			Host.Run(command);
		WaitUntil(() => Object.FindObjectsOfType<EnemyVehicle>().Length > 0, 30);
		Transform vehicle = Object.FindObjectsOfType<EnemyVehicle>()[0].transform;
		// How far down the screen the vehicle comes in half a second.
		System.Func<float> descent = () =>
		{
			float y = Camera.main.WorldToScreenPoint(vehicle.position).y;
			Host.Run("wait 0.5");
			return y - Camera.main.WorldToScreenPoint(vehicle.position).y;
		};

		float before = descent();
		// The bomb lands half a second on, and its blast shakes the camera for a quarter more.
		Host.Run("tap ConsumableMagnetic");
		Host.Run("wait 1");
		float during = descent();
		Host.Run("wait 9");
		float after = descent();

		Assert.Equal(4, PersistenceManager.Instance.GetInt("ConsumableQtt_" + typeof(MagneticBomb)));
		Assert.True(during < 0.8f * before && during < 0.8f * after, before + " " + during + " " + after);
	}

	[Fact]
	public void StatisticsLevelUpRaisesTheLevelAndSavesTheLeftoverXP()
	{
		PlayVeteran();
		PersistenceManager.Instance.SetInt("PlayerXP", 39);
		foreach (string command in new[] { "wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton" })
			Host.Run(command);
		WaitUntil(() => Object.FindObjectsOfType<EnemyVehicle>().Length > 0, 30);
		// 39 XP is one short of the first level's 40; the nuke's kills give the match some.
		Host.Run("tap ConsumableNuclear");
		WaitUntil(() => LayerOpen<GameOver>(), 200);
		int matchXP = PersistenceManager.Instance.GetInt("UncommitedPlayerXP");

		WaitUntil(() => GameObject.Find("LevelUpTouchArea") != null, 10);
		// The level-up view takes a touch once it has shown the new level, some two seconds on.
		Host.Run("wait 3");
		Host.Run("tap LevelUpTouchArea");
		Host.Run("wait 3");

		Assert.Equal(1, PersistenceManager.Instance.GetInt("PlayerLevel"));
		Assert.Equal(39 + matchXP - 40, PersistenceManager.Instance.GetInt("PlayerXP"));
	}

	[Fact]
	public void ContinueSpendsDiamondsAndTheMatchGoesOnWithLifeRestored()
	{
		PlayVeteranToGameOver(100);

		Host.Run("tap BtnContinue");
		Assert.All(Object.FindObjectsOfType<LifeBar>()[0].transform.Cast<Transform>(), block => Assert.True(block.gameObject.activeSelf));
		float fieldAt = Camera.main.transform.position.z;
		Host.Run("wait 3");

		Assert.Equal(100 - Constantes.Prices.HardCurrency.SECOND_CHANCE, PersistenceManager.Instance.GetInt("HardCurrency"));
		Assert.False(LayerOpen<GameOver>());
		Assert.True(LayerOpen<HUD>());
		// The battlefield scrolls on.
		Assert.True(Camera.main.transform.position.z < fieldAt);
	}

	[Fact]
	public void ContinueWithTooFewDiamondsSaysSo()
	{
		PlayVeteranToGameOver(Constantes.Prices.HardCurrency.SECOND_CHANCE - 1);

		Host.Run("tap BtnContinue");
		Host.Run("wait 1");

		Assert.Equal(Strings.PopUpTexts.INSUF_DIAMONDS_TITLE, Text("PopUp/Title"));
		Assert.Equal(Constantes.Prices.HardCurrency.SECOND_CHANCE - 1, PersistenceManager.Instance.GetInt("HardCurrency"));
	}
}
