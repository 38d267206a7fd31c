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

	[Fact]
	public void DestroyingAnAllyCostsShield()
	{
		PlayVeteran("wait 4");
		// Allies drawn far more often than the rest, so that one comes in the match's first seconds.
		LevelDesign.Instance.GetVehiclesSpawnChances()[typeof(AlliedTruck)] = 1000;
		StartMatch();
		WaitUntil(() => OnScreen<AlliedVehicle>() != null, 60);
		AlliedVehicle ally = OnScreen<AlliedVehicle>();
		tk2dSlicedSprite shield = Object.FindObjectsOfType<ShieldBar>()[0].GetComponent<tk2dSlicedSprite>();
		float full = shield.dimensions.x;

		for (int i = 0; i < 3 && ally.gameObject.activeInHierarchy; i++)
		{
			Bomb(ally);
			Host.Run("wait 1.6");
		}

		Assert.False(ally.gameObject.activeInHierarchy);
		Assert.True(shield.dimensions.x < full);
	}

	[Fact]
	public void ABrokenGoldBoxGivesItsPowerUpUntilTheNextOneOrItsEnd()
	{
		PlayVeteran("wait 4");
		NoSpawnDraws();
		foreach (string command in new[] { "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 1" })
			Host.Run(command);
		GameLoop loop = Object.FindObjectsOfType<GameLoop>()[0];
		tk2dSlicedSprite meter = Object.FindObjectsOfType<PowerUpMeterBar>()[0].GetComponent<tk2dSlicedSprite>();

		loop.ForceNextPowerUp(new QuicksilverBombsBox());
		BreakGoldBox(loop);
		Assert.InRange(meter.dimensions.y, 0f, 244.4f);
		Assert.True(DroppedBomb().CurrentFallTime < 1.5f);

		// A box broken while the power-up lasts replaces it with its own.
		loop.ForceNextPowerUp(new ColossusAimBox());
		BreakGoldBox(loop);
		Bomb bomb = DroppedBomb();
		Assert.Equal(1.5f, bomb.CurrentFallTime);
		Assert.True(bomb.CurrentRadius > 1.5f);

		Host.Run("wait " + new ColossusAimBox().Duration);
		Assert.Equal(1.5f, DroppedBomb().CurrentRadius);
	}

	[Fact]
	public void ADestroyedBossIsCountedAndItsWaveRewardPaid()
	{
		PlayVeteran("wait 4");
		NoSpawnDraws();
		GameLoop loop = StartMatch();
		AbstractBoss boss = (AbstractBoss)System.Linq.Enumerable.First(loop.ForceSpawn(typeof(Thunderhawk), 1));
		WaitUntil(() => OnScreen<Thunderhawk>() != null, 10);
		for (int i = 0; i < 40 && boss.Life > 0; i++)
		{
			Bomb(boss);
			Host.Run("wait 0.6");
		}
		// The reward is drawn at random, coins or diamonds; the banner shows how many once the boss has gone down.
		WaitUntil(() => GameObject.Find("RewardValue") != null, 5);
		int reward = int.Parse(Text("WaveClearedRoot/RewardValue"));

		// Vehicles getting through end the match, which saves what it earned.
		for (int i = 0; i < 20 && !LayerOpen<GameOver>(); i++)
		{
			loop.ForceSpawn(typeof(Tank), 6);
			Host.Run("wait 2");
		}
		Host.Run("wait 1");

		Assert.Equal(1, PersistenceManager.Instance.GetInt("KillCount_" + typeof(Thunderhawk)));
		Assert.True(reward > 0);
		Assert.Equal(boss.Currency + reward, PersistenceManager.Instance.GetInt("Currency") + PersistenceManager.Instance.GetInt("HardCurrency"));
	}

	[Fact]
	public void ACompletedMissionPaysItsRewardIntoTheMatchCoins()
	{
		PlayVeteran();
		// Missions are drawn at random: a run holding the combo mission, whose streak of 25 one kill completes here.
		DrawMissionsUntil<Missions.Mission06_ReachedXCombo>();
		Host.Run("wait 4");
		NoSpawnDraws();
		GameLoop loop = StartMatch();

		EnemyVehicle car = KillOneShortOfOnFire(loop);

		Missions.Mission combo = System.Linq.Enumerable.First(MissionManager.Instance.GetCurrentMissions(), mission => mission is Missions.Mission06_ReachedXCombo);
		Assert.True(combo.Complete);
		Assert.Equal(car.Currency + combo.GoldReward, int.Parse(Text("Currency")));
	}

	[Fact]
	public void AStreakThatFillsTheComboBarSetsOnFireUntilItsDurationEnds()
	{
		GameLoop loop = StartMatchAndSetOnFire();
		tk2dSlicedSprite bar = Object.FindObjectsOfType<ComboKillCountBar>()[0].GetComponent<tk2dSlicedSprite>();
		// The kill's energy reaches the bar; on-fire halves the bombs' fall.
		Host.Run("wait 1");
		Assert.Equal(0.75f, DroppedBomb().CurrentFallTime);
		// The bar blinks all through on-fire, past its clip's first pass of 0.6 seconds.
		float lowest = 1f;
		for (int i = 0; i < 10; i++)
		{
			Host.Run("wait 0.1");
			lowest = Mathf.Min(lowest, bar.color.a);
		}
		Assert.True(lowest < 0.9f, lowest.ToString());

		Host.Run("wait " + loop.OnFireConfigs.Duration);
		Assert.Equal(1.5f, DroppedBomb().CurrentFallTime);
		Assert.Equal(1, PersistenceManager.Instance.GetInt("LifetimeTriggeredOnFires"));
	}

	private static GameLoop StartMatch()
	{
		foreach (string command in new[] { "tap GoToWarButton", "wait 1", "tap GoToWarButton", "wait 1" })
			Host.Run(command);
		return Object.FindObjectsOfType<GameLoop>()[0];
	}

	/// <summary>A veteran's match with on-fire unlocked and no random spawns, and the kill that sets it on.</summary>
	private static GameLoop StartMatchAndSetOnFire()
	{
		PlayVeteran();
		PersistenceManager.Instance.SetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_OnFireMode), 1);
		Host.Run("wait 4");
		NoSpawnDraws();
		GameLoop loop = StartMatch();
		KillOneShortOfOnFire(loop);
		return loop;
	}

	/// <summary>Leaves the streak one kill short of on-fire, as the tutorial does, and bombs a car.</summary>
	private static EnemyVehicle KillOneShortOfOnFire(GameLoop loop)
	{
		EnemyVehicle car = (EnemyVehicle)System.Linq.Enumerable.First(loop.ForceSpawn(typeof(Car), 1));
		WaitUntil(() => OnScreen<Car>() != null, 10);
		loop.AlmostFillOnFireBar(1);
		Bomb(car);
		Host.Run("wait 1.6");
		return car;
	}

	private static void BreakGoldBox(GameLoop loop)
	{
		Spawnable box = System.Linq.Enumerable.First(loop.ForceSpawn(typeof(GoldBox), 1));
		for (int i = 0; i < 10 && box.gameObject.activeInHierarchy; i++)
		{
			Bomb(box);
			Host.Run("wait 1.6");
		}
		Assert.False(box.gameObject.activeInHierarchy);
	}

	private static Bomb DroppedBomb()
	{
		Host.Run("wait 1.6");
		Host.Run("touch 320 300");
		return Object.FindObjectsOfType<Bomb>()[0];
	}

	[Fact]
	public void ATouchAheadOfACarDestroysItForScoreAndCoins()
	{
		PlayVeteran("wait 4", "tap GoToWarButton", "wait 1", "tap GoToWarButton");
		// Vehicles come at random; a car takes one missile.
		WaitUntil(() => OnScreen<Car>() != null, 60);

		Bomb(OnScreen<Car>());
		Host.Run("wait 2");

		Assert.True(int.Parse(Text("Score")) > 0);
		Assert.True(int.Parse(Text("Currency")) > 0);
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

	[Fact]
	public void AHitOnAGoldBoxRaisesThePowerUpMeterToItsShareOfTheFullHeight()
	{
		PlayVeteran("wait 4");
		NoSpawnDraws();
		GameLoop loop = StartMatch();
		tk2dSlicedSprite meter = Object.FindObjectsOfType<PowerUpMeterBar>()[0].GetComponent<tk2dSlicedSprite>();
		Spawnable box = System.Linq.Enumerable.First(loop.ForceSpawn(typeof(GoldBox), 1));

		Bomb(box);
		Host.Run("wait 2");

		// The box holds four drops: one hit fills a quarter of the meter's 244.4.
		Assert.True(box.gameObject.activeInHierarchy);
		Assert.InRange(meter.dimensions.y, 61.09f, 61.11f);
	}

	[Fact]
	public void AnOnFireBombStopsLoopingWhenItsFingerLiftsWhileAnotherFingerMoves()
	{
		StartMatchAndSetOnFire();
		Host.Run("wait 1");

		// On-fire drops one bomb at a time: only the first finger's falls, and it lifts while the other moves on.
		Input.FeedTouch(new Vector2(200, 300), TouchPhase.Began, 0);
		Input.FeedTouch(new Vector2(440, 300), TouchPhase.Began, 1);
		PlayerLoop.Step();
		Assert.Single(Object.FindObjectsOfType<Bomb>());
		Input.FeedTouch(new Vector2(200, 300), TouchPhase.Ended, 0);
		PlayerLoop.Step();
		for (int i = 0; i < 60; i++)
		{
			Input.FeedTouch(new Vector2(440, 300 + i % 2), TouchPhase.Moved, 1);
			PlayerLoop.Step();
		}

		Assert.Empty(Object.FindObjectsOfType<Bomb>());
	}
}
