/*
 * Drives the level-up mini popup. GainLevel sets the new level, the gem reward and the unlock text
 * on XPManager and then shows the popup, which credits the gems at once and zeroes the stored
 * reward. Its six lines then appear over about 1.7 s, and LinesShown reads their active flags in a
 * fixed order. The tests also check that close buttons stay locked during part of the tutorial,
 * that a second showing grants nothing, and that hiding mid-reveal stops the reveal.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class LevelUpTests : Play
{
	private const string Popup = "LevelUpPopUp/level_up/";
	/// <summary>
	/// Children of the popup in reveal order; LinesShown returns their flags in this order.
	/// </summary>
	private static readonly string[] Lines = { "level_up_1_text", "level_up_2_text", "level_up_tag", "level_up_reward_text", "level_up_reward", "unlock_content" };

	/// <summary>
	/// The three fields must be set before the popup is shown, since showing it reads them.
	/// </summary>
	private static void GainLevel(int level, int gems, string unlock)
	{
		XPManager.Instance.CurrentLevel = level;
		XPManager.Instance.CombineReward = gems;
		XPManager.Instance.UnlockContent = unlock;
		Menu.ShowMiniPopupScreen("LevelUpPopup");
	}

	private static bool[] LinesShown()
	{
		return Lines.Select(line => Find(Popup + line).activeSelf).ToArray();
	}

	[Fact]
	public void TheNewLevelCreditsItsGemsAtOnceThenRevealsItsLinesInOrder()
	{
		StartGame();
		GainLevel(5, 25, "robots");

		Assert.Equal("5", Text(Popup + "level_up_tag/level_numbers/level_number"));
		Assert.Equal("‰25", Text(Popup + "level_up_reward"));
		// The reward is zeroed as it is credited, which is why a second showing credits nothing.
		Assert.Equal(0, XPManager.Instance.CombineReward);
		Assert.Equal(25, PlayerCurrency.Instance.Gems);
		Assert.Equal("25", Text("UserDataBar/gems_text"));
		Assert.Contains("gem_earned_v2 ST1=gems ST2=level_up V=25", Analytics.Events);
		Assert.Equal("New robots unlocked!", Text(Popup + "unlock_content"));
		Assert.True(Find("GarageScreen/new_content").activeSelf);
		// All six lines start hidden, the first appears by 0.4 s and all six by 1.7 s.
		Assert.Equal(new bool[6], LinesShown());

		Run(0.4f);
		Assert.Equal(new[] { true, false, false, false, false, false }, LinesShown());
		Run(1.3f);
		Assert.Equal(new[] { true, true, true, true, true, true }, LinesShown());
		Assert.True(Find<ParticleSystem>(Popup + "level_up_reward/GemCollectionVFX").isPlaying);
		Assert.Equal(Vector3.one.ToString(), Find("LevelUpPopUp").transform.localScale.ToString());
		Assert.Equal(1f, Find<SpriteText>(Popup + "level_up_reward").Color.a);

		Tap(Popup + "bg/close_button");
		Assert.False(Find("LevelUpPopUp").activeSelf);
		Assert.Null(Menu.CurrentMiniPopUp);
	}

	[Theory]
	[InlineData(eFTUE_STAGE.BUY_ROBOT_STAGE, true)]
	[InlineData(eFTUE_STAGE.INTRODUCE_PVP, false)]
	public void DuringTheTutorialCloseOpensOnlyAfterTheReveal(eFTUE_STAGE stage, bool locked)
	{
		// At BUY_ROBOT_STAGE both close controls are locked at first; after the reveal the arrow
		// appears and only the close button opens, while the backdrop stays locked.
		PlayerPrefs.SetInt("FTUEStage", (int)stage);
		StartGame();
		GainLevel(2, 5, string.Empty);
		Assert.Equal(!locked, Find<UIButton>(Popup + "bg/close_button").controlIsEnabled);
		Assert.Equal(!locked, Find<UIButton>(Popup + "bg/trans").controlIsEnabled);

		Run(1.7f);
		Assert.True(Find(Popup + "arrow").activeSelf);
		Assert.True(Find<UIButton>(Popup + "bg/close_button").controlIsEnabled);
		Assert.Equal(!locked, Find<UIButton>(Popup + "bg/trans").controlIsEnabled);
	}

	[Fact]
	public void ASecondShowingCreditsNothingMore()
	{
		StartGame();
		GainLevel(3, 10, "robots");
		Run(2f);
		Tap(Popup + "bg/close_button");

		// The second showing reads the zeroed reward, so the text shows 0 and the gems stay at 10.
		Menu.ShowMiniPopupScreen("LevelUpPopup");
		Assert.Equal("‰0", Text(Popup + "level_up_reward"));
		Assert.Equal(10, PlayerCurrency.Instance.Gems);
	}

	[Fact]
	public void HidingMidRevealStopsItAndKeepsTheGems()
	{
		StartGame();
		GainLevel(4, 15, string.Empty);
		// An empty unlock string leaves the unlock line's text empty.
		Assert.Equal(string.Empty, Text(Popup + "unlock_content"));
		Run(0.4f);

		// Tapping the backdrop after the first line hides the popup; two more seconds reveal no
		// further line and start no effect, and the gems already credited remain.
		Tap(Popup + "bg/trans");
		Run(2f);
		Assert.False(Find("LevelUpPopUp").activeSelf);
		Assert.Equal(new[] { true, false, false, false, false, false }, LinesShown());
		Assert.False(Find<ParticleSystem>(Popup + "level_up_reward/GemCollectionVFX").isPlaying);
		Assert.Equal(15, PlayerCurrency.Instance.Gems);
	}
}
