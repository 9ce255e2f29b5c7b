/*
 * Drives the menu's support-character advice through a started game and checks what the player
 * sees and what is stored. A robot deal is offered after three fights, is random at roughly four
 * in five tries, and leaves out robots the player already has or was given. Upgrade advice needs
 * enough gold and then waits half an hour, with the time kept as ticks in a string preference. The
 * file also covers the enough-coins check, the rate-us switch and how granted gold and gems reach
 * the currency, the user bar and both analytics recorders.
 */
using System;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class AdviceTests : Play
{
	/// <summary>
	/// Writes every one of the six stats at its last stage, using the stage count from
	/// UpgradeDataReader under the key "Upgrade_&lt;robot&gt;_&lt;stat&gt;"; the one test that uses
	/// it calls it before StartGame.
	/// </summary>
	private static void FullyUpgrade(string robot)
	{
		foreach (eUpgradeType stat in new[] { eUpgradeType.Health, eUpgradeType.LightDamage, eUpgradeType.HeavyDamage, eUpgradeType.RevengeDamage, eUpgradeType.CriticalHit, eUpgradeType.Speed })
			PlayerPrefs.SetInt("Upgrade_" + robot + "_" + stat, UpgradeDataReader.Instance.Stages(stat).Count);
	}

	[Fact]
	public void AfterThreeFightsTheSupportCharacterOffersARobotOfThePlayersTierAndOpensItsDeal()
	{
		// Generation and owned robots go in before StartGame, while the fight count is set
		// afterwards, once the game is running.
		PlayerPrefs.SetInt("PlayerGeneration", (int)eGenerationType.G_II);
		PlayerPrefs.SetString("OwnedRobots", "coyote_se,stag");
		StartGame();
		Globals.FightCountInSession = 3;

		Menu.ShowRateUpgradeResearchBuySuggestion();
		Assert.True(NPCManager.IsNPCVisible);
		// Showing the deal resets the session's fight count, so the next advice check does not
		// offer a deal at once.
		Assert.Equal(0, Globals.FightCountInSession);
		string offer = Text("NPC/npc/message");
		// Array.Find returns null unless the bubble's text is the deal line for exactly one of the
		// two candidate robots, and the next line fails on that null.
		string robot = Array.Find(new[] { "piston", "ratchet" }, r => offer == "A one-time deal on " + Menu.GetTextById("robot_name_" + r) + ", just for you!");
		Assert.NotNull(robot);

		// Closing the bubble does more than hide it: it opens the deal screen and records the
		// offered robot as the one clicked.
		Tap("NPC/npc/close_button");
		Assert.Same(Find<OneTimeDealScreen>("OneTimeDealScreen"), Menu.CurrentScreen);
		Assert.Equal(robot, UserData.Instance.ClickedRobotName);
		Assert.Equal(Menu.GetTextById("robot_name_" + robot), Text("OneTimeDealScreen/robot_name"));
	}

	[Fact]
	public void ADealIsOfferedInAboutEightyPercentOfTries()
	{
		StartGame();
		int offers = 0;
		// A thousand tries with a window of 750 to 850 leaves room for random spread around 800
		// offers.
		for (int i = 0; i < 1000; i++)
			if (Menu.CheckRobotDeal() != string.Empty)
				offers++;
		Assert.InRange(offers, 750, 850);
	}

	[Fact]
	public void OwnedGiveawayAndBoughtRobotsAreNeverOffered()
	{
		PlayerPrefs.SetString("OwnedRobots", "coyote_se,cleaver_se");
		PlayerPrefs.SetString("GiveAwayRobotName", "bolt");
		PlayerPrefs.SetString("BoughtRobots", "hammer");
		StartGame();

		// Twenty tries that are all empty show that owned, given-away and bought robots are each
		// left out of the offers.
		for (int i = 0; i < 20; i++)
			Assert.Equal(string.Empty, Menu.CheckRobotDeal());
	}

	[Fact]
	public void UpgradeAdviceNeedsTheGoldForTheCheapestOfThreeStatsAndWaitsHalfAnHour()
	{
		// 249 gold is one short: advice stays hidden and no timestamp is written, so the
		// preference still reads its "0" default.
		PlayerPrefs.SetInt("Gold", 249);
		StartGame();

		Menu.ShowRateUpgradeResearchBuySuggestion();
		Assert.False(NPCManager.IsNPCVisible);
		Assert.Equal("0", PlayerPrefs.GetString("UpgradeOrResearchBuySuggestion", "0"));

		MenuController.GrantGold(1);
		Menu.ShowRateUpgradeResearchBuySuggestion();
		Assert.True(NPCManager.IsNPCVisible);
		Assert.Contains(Text("NPC/npc/message"), new[] { Menu.GetTextById("npc_upgrade_advice1"), Menu.GetTextById("npc_upgrade_advice2") });
		// The show time is stored as DateTime.Now.Ticks in a string; it must fall within one
		// minute before now.
		long shownAt = long.Parse(PlayerPrefs.GetString("UpgradeOrResearchBuySuggestion", "0"));
		Assert.InRange(DateTime.Now.Ticks - shownAt, 0, TimeSpan.TicksPerMinute);

		Tap("NPC/npc/close_button");
		// Right after closing, less than half an hour has passed, so nothing is shown.
		Menu.ShowRateUpgradeResearchBuySuggestion();
		Assert.False(NPCManager.IsNPCVisible);

		// Moving the stored time back 31 minutes passes the half-hour wait without a real delay.
		PlayerPrefs.SetString("UpgradeOrResearchBuySuggestion", DateTime.Now.AddMinutes(-31).Ticks.ToString());
		Menu.ShowRateUpgradeResearchBuySuggestion();
		Assert.True(NPCManager.IsNPCVisible);
	}

	[Fact]
	public void AFullyUpgradedRobotGetsNoAdvice()
	{
		// Even 100000 gold buys nothing once every stat is at its last stage, so there is no
		// advice and the coin check is false.
		PlayerPrefs.SetInt("Gold", 100000);
		FullyUpgrade("coyote_se");
		StartGame();

		Menu.ShowRateUpgradeResearchBuySuggestion();
		Assert.False(NPCManager.IsNPCVisible);
		Assert.False(Menu.HaveEnoughCoinsToUpgradeSelecetdRobot());
	}

	[Fact]
	public void EnoughCoinsMeansTheCheapestOfAllSixStatsOutsideTheTutorial()
	{
		// Here the threshold is 100 gold, below the 250 of the advice test: 99 fails and 100
		// passes.
		PlayerPrefs.SetInt("Gold", 99);
		StartGame();
		Assert.False(Menu.HaveEnoughCoinsToUpgradeSelecetdRobot());

		MenuController.GrantGold(1);
		Assert.True(Menu.HaveEnoughCoinsToUpgradeSelecetdRobot());

		// CheckVersionFTUE re-reads the stage, so the coin check is false during the tutorial even
		// with 100 gold.
		PlayerPrefs.SetInt("FTUEStage", (int)eFTUE_STAGE.BUY_ROBOT_STAGE);
		FTUE.Instance.CheckVersionFTUE();
		Assert.False(Menu.HaveEnoughCoinsToUpgradeSelecetdRobot());
	}

	[Fact]
	public void RateUsOpensUnlessSwitchedOffOnline()
	{
		StartGame();
		// The online switch alone decides it: while it is on, no popup opens at all.
		Globals.OnlineFeatures.IsRateUsDisableAndroid = true;
		Menu.ShowRateUs();
		Assert.Null(Menu.CurrentPopUpScreen);

		Globals.OnlineFeatures.IsRateUsDisableAndroid = false;
		Menu.ShowRateUs();
		Assert.Same(Find<RateUsPopUp>("RateUsPopup"), Menu.CurrentPopUpScreen);
	}

	[Fact]
	public void GrantedGoldAndGemsAreKeptShownAndGemsReported()
	{
		StartGame();
		// GrantGold and GrantGems update the stored currency and the user bar text, and gems also
		// produce an event string in each analytics recorder.
		MenuController.GrantGold(120);
		MenuController.GrantGems(7);

		Assert.Equal(120, PlayerCurrency.Instance.Gold);
		Assert.Equal("120", Text("UserDataBar/gold_text"));
		Assert.Equal("7", Text("UserDataBar/gems_text"));
		Assert.Contains("gem_earned_v2 ST1=gems ST2=watch_video V=7", Analytics.Events);
		Assert.Contains("GAResourceFlowTypeSource:GEMS:7:GEMS:Watch Video", GameAnalytics.Events);
	}
}
