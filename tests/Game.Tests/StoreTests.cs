/*
 * Tests the armory upgrades, coin packs and video offers by tapping through the store screens and
 * then checking the saved currencies and upgrade levels. Each upgrade's level is read from its
 * PassiveBomberModifications key, held in a constant. Coins are set after boot wherever a purchase
 * should succeed.
 */
using UnityEngine;
using Xunit;

public class StoreTests : EngineFixture
{
	/// <summary>
	/// BuyButton8 on the upgrades tab raises this level, as the tests pair them.
	/// </summary>
	private const string BASE_WEAPON_LEVEL = "PassiveBomberModifications_ExtraBombs";
	/// <summary>
	/// BuyButton12 raises this level; its row starts off screen.
	/// </summary>
	private const string SASQUATCH_LIFE_LEVEL = "PassiveBomberModifications_LifeMultiplier";

	[Fact]
	public void BuyingAnUpgradeWithCoinsRaisesItsLevelAndSpendsTheCoins()
	{
		Play("wait 4");
		// With 1000 coins and 800 left after one level, the first level of this upgrade costs 200.
		PersistenceManager.Instance.SetInt("Currency", 1000);

		foreach (string command in new[] { "tap ArmoryButton", "wait 1", "tap Button02-Upgrades", "wait 1", "tap BuyButton8", "wait 1" })
			Host.Run(command);

		Assert.Equal(800, PersistenceManager.Instance.GetInt("Currency"));
		Assert.Equal(1, PersistenceManager.Instance.GetInt(BASE_WEAPON_LEVEL));
	}

	[Fact]
	public void BuyingWithoutEnoughCoinsOffersMoreAndBuysNothing()
	{
		// These are the buy test's taps without the 1000 coins, so the purchase cannot be paid.
		Play("wait 4", "tap ArmoryButton", "wait 1", "tap Button02-Upgrades", "wait 1", "tap BuyButton8", "wait 1");

		Assert.True(LayerOpen<PopUp>());
		Assert.Equal(0, PersistenceManager.Instance.GetInt(BASE_WEAPON_LEVEL));
	}

	[Fact]
	public void DraggingTheUpgradesListBringsALowerRowIntoViewToBuy()
	{
		Play("wait 4");
		PersistenceManager.Instance.SetInt("Currency", 1000);

		// Sasquatch Life's buy button lies below the screen until the list is dragged up.
		foreach (string command in new[] { "tap ArmoryButton", "wait 1", "tap Button02-Upgrades", "wait 1", "drag 320 300 320 700", "tap BuyButton12", "wait 1" })
			Host.Run(command);

		// The lower row's first level also costs 200: 1000 becomes 800.
		Assert.Equal(800, PersistenceManager.Instance.GetInt("Currency"));
		Assert.Equal(1, PersistenceManager.Instance.GetInt(SASQUATCH_LIFE_LEVEL));
	}

	[Fact]
	public void ADragThatBeginsOnABuyButtonBuysNothing()
	{
		Play("wait 4");
		PersistenceManager.Instance.SetInt("Currency", 1000);

		// The finger goes down on Base Weapon's buy button and carries it up with the list.
		foreach (string command in new[] { "tap ArmoryButton", "wait 1", "tap Button02-Upgrades", "wait 1", "drag 522 688 522 850", "wait 1" })
			Host.Run(command);

		// Unchanged coins and level 0 show that a press which turns into a drag scrolls the list
		// instead of buying.
		Assert.Equal(1000, PersistenceManager.Instance.GetInt("Currency"));
		Assert.Equal(0, PersistenceManager.Instance.GetInt(BASE_WEAPON_LEVEL));
	}

	[Fact]
	public void CoinPackIsRefusedByTheUnpaidBillingAndSaysSo()
	{
		Play("wait 4", "tap MoreCoinsBtn", "wait 1", "tap BuyButton03", "wait 1");

		Assert.Equal(Strings.PopUpTexts.PURCHASES_PURCHASE_FINISHED_DESC_FAIL, Text("PopUp/Text"));
		Assert.Equal(0, PersistenceManager.Instance.GetInt("Currency"));
	}

	[Fact]
	public void PaidCoinPackAddsItsCoinsAndDiamonds()
	{
		Play("wait 4", "tap MoreCoinsBtn", "wait 1");
		// The next purchase is set to succeed after the coins screen opens and before its buy
		// button is tapped.
		Unibiller.SetNextPurchaseAnswer(true);

		Host.Run("tap BuyButton03");

		// The test checks only that both currencies rose above zero, not the pack's amounts.
		Assert.True(PersistenceManager.Instance.GetInt("Currency") > 0);
		Assert.True(PersistenceManager.Instance.GetInt("HardCurrency") > 0);
	}

	[Theory]
	[InlineData("MoreCoinsBtn", "BuyButton01")]
	[InlineData("ArmoryButton", "Button03-WarFunding", "BuyButton24")]
	public void VideoOfferWithNoVideoSaysSoAndGrantsNothing(params string[] taps)
	{
		// Each tap is followed by a one-second wait; the two rows reach a video offer either from
		// the coins screen or from the armory's war funding tab.
		Play("wait 4");
		foreach (string button in taps)
		{
			Host.Run("tap " + button);
			Host.Run("wait 1");
		}

		Assert.Equal(Strings.PopUpTexts.NO_VIDEOS_AVAILABLE_TITLE, Text("PopUp/Title"));
		Assert.Equal(0, PersistenceManager.Instance.GetInt("Currency"));
		Assert.Equal(0, PersistenceManager.Instance.GetInt("HardCurrency"));
	}
}
