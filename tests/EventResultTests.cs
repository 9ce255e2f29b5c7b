/*
 * Drives the event-fight result screen after a win or a loss, reached by loading LoadGame with the
 * fight's category and result already set. The win and loss rewards are credited only after timed
 * waits, which a touch skips. The tests follow the win and lose streaks, the stored event level, a
 * block reward saved on the fifth fight, rewarded videos that need the network and a free video
 * left, the interstitial and video order, and the cheat snapshot file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventResultTests : Play
{
	/// <summary>
	/// Path prefix shared by the result screen's children.
	/// </summary>
	private const string Result = "EventFightResultScreen/fightresult/";

	/// <summary>
	/// Sets the category and result before loading LoadGame, so the menu opens on the result
	/// screen; the 0.1 s run lets it start.
	/// </summary>
	private static void FinishFight(eFightResult result)
	{
		Globals.FightCategory = eFightCategory.EVENT_FIGHT;
		Globals.FightResult = result;
		Squads("coyote_se", "cleaver_se");
		Load("LoadGame");
		Run(0.1f);
	}

	[Fact]
	public void AWinRevealsTheRobotsThenCreditsTheFightsGoldAndAdvancesTheEvent()
	{
		// The win streak goes from 1 to 2, and the lose streak is reset.
		PlayerPrefs.SetInt("winstreak", 1);
		FinishFight(eFightResult.WIN);

		Assert.Same(Find<EventFightResultScreen>("EventFightResultScreen"), Menu.CurrentScreen);
		Assert.True(Find<Animation>(Result + "panel_1/victory_image").isPlaying);
		Assert.False(Find(Result + "panel_1/defeat_image").activeSelf);
		Assert.Equal("coyote_se", Find<Renderer>(Result + "panel_1/player_card/robot_image").material.mainTexture.name);
		Assert.Equal("cleaver_se", Find<Renderer>(Result + "panel_1/opponent_card/robot_image").material.mainTexture.name);
		Transform robot = Find("3DRobotInfo/robot/coyote_se").transform;
		Assert.Equal(LayerMask.NameToLayer("MyRobotInfo"), robot.Find("camera_node").gameObject.layer);
		Assert.Equal(LayerMask.NameToLayer("OpponentInfo"), Find("3DRobotInfo/opponent_robot/cleaver_se").layer);
		Assert.True(robot.GetComponent<Animation>().IsPlaying("stylepose"));
		// The camera sits at a fixed offset from the robot's camera node; comparing ToString
		// output rounds both sides to two decimals, which hides float error.
		Assert.Equal((robot.Find("camera_node").position + new Vector3(0.1f, 0f, -2.5f)).ToString(), Find("3DRobotCam/MyRobotCamera").transform.position.ToString());
		// With no stored level the event starts at 1, and a win moves it to 2.
		Assert.Equal(2, EventManager.Instance.CurrentEventFightLevel);
		Assert.Equal("2", Text("MapScreen/event_fight"));
		Assert.Equal(1, AchievementManager.Instance.WinFightCount);
		Assert.Equal(2, PlayerPrefs.GetInt("winstreak", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("losestreak", 0));
		Assert.Equal("2", OneSignal.Tags["WinStreak"]);
		Assert.False(Find(Result + "panel_1/opponent_card/cross").activeSelf);
		// The gold is not credited at once, only after the screen's waits.
		Assert.Equal(0, PlayerCurrency.Instance.Gold);

		// At 1.5 s the opponent's card is crossed; by 4.5 s the gold is credited and the continue
		// button is shown.
		Run(1.5f);
		Assert.True(Find(Result + "panel_1/opponent_card/cross").activeSelf);
		Run(3f);
		Assert.Equal("∞ 100", Text(Result + "panel_2/fight_reward/reward_gold"));
		Assert.Equal(100, PlayerCurrency.Instance.Gold);
		Assert.Equal("100", Text("UserDataBar/gold_text"));
		Assert.True(Find<ParticleSystem>(Result + "panel_2/fight_reward/reward_gold/CoinSplashVFX").isPlaying);
		Assert.True(Find(Result + "continue_button").activeSelf);
		Assert.False(Find(Result + "lose/retry_button").activeSelf);
	}

	[Fact]
	public void ALossCreditsTheLoseRewardKeepsTheLevelAndOffersARetry()
	{
		// The level is stored per event under "EventFightLevel_event_1"; a loss leaves it at 3 and
		// turns a win streak of 4 into a lose streak of 1.
		PlayerPrefs.SetInt("EventFightLevel_event_1", 3);
		PlayerPrefs.SetInt("winstreak", 4);
		FinishFight(eFightResult.LOSE);

		Assert.True(Find(Result + "panel_1/defeat_image").activeSelf);
		Assert.False(Find(Result + "panel_1/victory_image").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("losestreak", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("winstreak", 0));
		Run(5f);
		Assert.True(Find(Result + "panel_1/player_card/cross").activeSelf);
		Assert.False(Find(Result + "panel_1/opponent_card/cross").activeSelf);
		// The loss reward is 40 gold, against 100 for a win.
		Assert.Equal(40, PlayerCurrency.Instance.Gold);
		Assert.True(Find(Result + "lose/continue_button").activeSelf);
		Assert.True(Find(Result + "lose/retry_button").activeSelf);
		Assert.Equal(3, EventManager.Instance.CurrentEventFightLevel);

		// Retry returns to the map with the fight's info popup open and no banner.
		Tap(Result + "lose/retry_button");
		Assert.Same(Find<MapScreen>("MapScreen"), Menu.CurrentScreen);
		Assert.Same(Find<EventFightInfoPopupScreen>("EventFightInfoPopupScreen"), Menu.CurrentPopUpScreen);
		Assert.False(AdNetwork.BannerVisible);
	}

	[Fact]
	public void ATouchSkipsTheRemainingWaits()
	{
		FinishFight(eFightResult.WIN);
		// After a touch, 1.6 s is enough where an untouched screen needs 4.5 s.
		Host.Touch();
		Run(1.6f);
		Assert.True(Find(Result + "continue_button").activeSelf);
		Assert.Equal(100, PlayerCurrency.Instance.Gold);
	}

	[Fact]
	public void WinningTheFifthFightStoresItsBlocksRewardWhichContinueCreditsOnce()
	{
		// Winning at level 5 stores the block reward as two strings, type and value, before
		// anything is credited.
		PlayerPrefs.SetInt("EventFightLevel_event_1", 5);
		FinishFight(eFightResult.WIN);
		Assert.Equal("gems", PlayerPrefs.GetString("EventRewardType"));
		Assert.Equal("10", PlayerPrefs.GetString("EventRewardValue"));

		Run(4.5f);
		// Continue credits the 10 gems and clears the stored type.
		Tap(Result + "continue_button");
		Assert.Same(Find<MapScreen>("MapScreen"), Menu.CurrentScreen);
		Assert.Same(Find<EventRewardScreen>("EventRewardScreen"), Menu.CurrentPopUpScreen);
		Assert.Equal(10, PlayerCurrency.Instance.Gems);
		Assert.Equal("10 gems", Text("EventRewardScreen/reward"));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("EventRewardType"));
		Assert.False(AdNetwork.BannerVisible);

		// Showing the reward screen again from the result screen finds no stored reward, so the
		// gems stay at 10.
		EventRewardScreen.isComingFromResultScreen = true;
		Menu.ShowPopupScreen("EventRewardScreen");
		Assert.Equal(10, PlayerCurrency.Instance.Gems);
	}

	[Fact]
	public void WatchingAVideoNeedsTheNetworkAndAFreeVideoLeftThenGrantsItsGems()
	{
		FinishFight(eFightResult.LOSE);
		// With no network, tapping only opens a popup, which must be closed before the next tap.
		Host.InternetReachability = NetworkReachability.NotReachable;
		Tap(Result + "panel_3/earn_gem/watch_video_btn");
		Assert.Equal("No internet", Text("GenericPopup/popup/title"));
		Tap("GenericPopup/popup/ok_button");

		Host.InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		int gems = PlayerCurrency.Instance.Gems;
		Tap(Result + "panel_3/earn_gem/watch_video_btn");
		// A watched video grants WatchVideoGemReward gems and hides its button.
		Assert.Equal(gems + Globals.WatchVideoGemReward, PlayerCurrency.Instance.Gems);
		Assert.False(Find(Result + "panel_3/earn_gem/watch_video_btn").activeSelf);
		Assert.Equal(Globals.WatchVideoGemReward + " ‰ ", Text(Result + "panel_3/earn_gem/reward"));

		// Uses up every free video, then turns the hidden button back on so it can be tapped
		// again.
		while (CustomHeyzap.CanWatchFreeVideoAd())
			CustomHeyzap.ShowRewardedAd(eAdRewardType.Gems);
		Find(Result + "panel_3/earn_gem/watch_video_btn").SetActive(true);
		Tap(Result + "panel_3/earn_gem/watch_video_btn");
		Assert.Equal("No more videos", Text("GenericPopup/popup/title"));
	}

	[Fact]
	public void TwoStaticInterstitialsAreFollowedByAVideoAndNoneShowWhenNonIncentiveAdsAreOff()
	{
		// The stored count starts at 1; the next result shows an interstitial and counts 2.
		AdNetwork.Shown.Clear();
		PlayerPrefs.SetInt("DisplayedStaticInterstitialAds", 1);
		FinishFight(eFightResult.WIN);
		Run(4.5f);
		Assert.Equal(new[] { AdNetwork.AdFormat.Interstitial }, AdNetwork.Shown);
		Assert.Equal(2, PlayerPrefs.GetInt("DisplayedStaticInterstitialAds", 0));

		// With the count at 2 a video is shown instead and the count goes back to 0.
		FinishFight(eFightResult.WIN);
		Run(4.5f);
		Assert.Equal(AdNetwork.AdFormat.Video, AdNetwork.Shown.Last());
		Assert.Equal(0, PlayerPrefs.GetInt("DisplayedStaticInterstitialAds", 0));

		Globals.IsNonIncentiveAdsDisabled = true;
		FinishFight(eFightResult.WIN);
		Run(4.5f);
		// Turned back off before the asserts, so the flag is reset even if one of them fails.
		Globals.IsNonIncentiveAdsDisabled = false;
		// Still two ads: nothing more was shown while non-incentive ads were off.
		Assert.Equal(2, AdNetwork.Shown.Count);
		Assert.False(AdNetwork.BannerVisible);
	}

	[Fact]
	public void WithCheatsOnASnapshotIsSavedBeforeTheReward()
	{
		Globals.CheatEnabled = true;
		PlayerPrefs.SetInt("Gold", 7);
		FinishFight(eFightResult.WIN);
		Run(4.5f);

		// The snapshot is appended to gameplay_data.txt under persistentDataPath and holds gold 7
		// from before the reward; 107 is that gold plus the 100 won.
		string[] lines = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "gameplay_data.txt"));
		Assert.Equal("1,7,0,0,coyote_se,7000,470,890,0 / 0 / 0,Event Fight event_1,1,WIN,0,None.", lines.Last());
		Assert.Equal(107, PlayerCurrency.Instance.Gold);
	}
}
