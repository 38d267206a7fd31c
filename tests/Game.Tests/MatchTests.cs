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

		// While paused the bomber takes no touch.
		Host.Run("touch 320 500");
		Assert.Empty(Object.FindObjectsOfType<Bomb>());

		foreach (string command in new[] { "tap 1_Menu", "wait 1", "tap YesButton", "wait 1" })
			Host.Run(command);

		Assert.True(LayerOpen<MainMenu>());
		Assert.False(LayerOpen<HUD>());
	}

	[Fact]
	public void ABossSpawnPlacesOneBossAndTheNextMatchStartsAfresh()
	{
		PlayVeteran("wait 4");
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Boss_Thunderhawk), 1);
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Boss_Warhead), 1);
		// Every spawn draws three, and the first boss comes after five seconds.
		LevelDesign.Instance.GetSpawnAmmountChances()[1] = 0;
		LevelDesign.Instance.GetSpawnAmmountChances()[2] = 0;
		LevelDesign.Instance.GetSpawnAmmountChances()[3] = 1;
		LevelDesign.Instance.GetFixedSpawnTimers()[typeof(AbstractBoss)] = 5;
		Host.Run("tap GoToWarButton");
		Host.Run("wait 1");
		Host.Run("tap GoToWarButton");
		WaitUntil(() => Object.FindObjectsOfType<AbstractBoss>().Length > 0, 20);
		Host.Run("wait 1");
		Assert.Single(Object.FindObjectsOfType<AbstractBoss>());
		foreach (System.Enum message in System.Enum.GetValues(typeof(Enums.eMissionMessages)))
			MissionManager.Instance.HandleMessage((Enums.eMissionMessages)message, 1);
		Assert.Contains(MissionManager.Instance.GetCurrentMissions(), mission => mission.GetCurrentValue() > 0);

		foreach (string command in new[] { "tap PauseButton", "wait 1", "tap 1_Menu", "wait 1", "tap YesButton", "wait 1", "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 1" })
			Host.Run(command);

		Assert.True(LayerOpen<HUD>());
		Assert.Equal(1, LevelDesign.Instance.CurrentPhase);
		Assert.All(MissionManager.Instance.GetCurrentMissions(), mission => Assert.Equal(0, mission.GetCurrentValue()));
	}
}
