/*
 * Drives the menu's screen stack: which screen a fight leaves open, the splash, menu screens that
 * replace each other, popups, drawers and mini popups, and the back key. Back closes one layer at
 * a time, from the support character down to the drawer, and then asks whether to exit. The tests
 * read Menu's current screen, popup, mini popup and drawer, plus active flags on scene objects,
 * lights and cameras. They also cover the tutorial's limits on Back and the immediate show that
 * ends a fade-out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Looks a screen up by its object name as the IMenuScreen that Menu reports, so Assert.Same
	/// can compare them.
	/// </summary>
	private static IMenuScreen Screen(string name)
	{
		return Find<IMenuScreen>(name);
	}

	[Theory]
	[InlineData(eFightCategory.NONE, eFightResult.NONE, 0, "GarageScreen")]
	[InlineData(eFightCategory.NONE, eFightResult.NONE, (int)eFTUE_STAGE.INTRO_HIT_LIST, "MapScreen")]
	[InlineData(eFightCategory.TUTORIAL_FIGHT, eFightResult.WIN, 0, "MapScreen")]
	[InlineData(eFightCategory.LEAGUE_FIGHT, eFightResult.WIN, 0, "LeagueFightResultScreen")]
	[InlineData(eFightCategory.EXHIBITION_FIGHT, eFightResult.LOSE, 0, "ExhibitionFightResultScreen")]
	[InlineData(eFightCategory.SPECIAL_EVENT_FIGHT, eFightResult.WIN, 0, "SpecialEventFightResultScreen")]
	[InlineData(eFightCategory.RESTRICTION_FIGHT, eFightResult.LOSE, 0, "RestrictedFightResultScreen")]
	[InlineData(eFightCategory.EVENT_FIGHT, eFightResult.NONE, 0, "MapScreen")]
	[InlineData(eFightCategory.QUICK_FIGHT, eFightResult.WIN, 0, "MapScreen")]
	[InlineData(eFightCategory.PvP_FIGHT, eFightResult.LOSE, 0, "MapScreen")]
	public void AFightLeavesTheMenuOnItsScreen(eFightCategory category, eFightResult result, int stage, string screen)
	{
		// Stage 0 leaves the tutorial preference unset.
		if (stage != 0)
			PlayerPrefs.SetInt("FTUEStage", stage);
		Globals.FightCategory = category;
		Globals.FightResult = result;
		StartGame();

		Assert.Same(Screen(screen), Menu.CurrentScreen);
		Assert.True(Find(screen).activeSelf);
		// The garage must be hidden unless it is the screen expected.
		Assert.False(Find("GarageScreen").activeSelf && screen != "GarageScreen");
	}

	[Fact]
	public void TheSplashBlocksTheCameraThenItsZoomStartsAfterIt()
	{
		Load("LoadGame");
		Run(0.2f);
		Assert.True(Find("Menu/MenuController/game_splash").activeSelf);
		Assert.False(Menu.IsCameraInteractionPossible);

		// Steps one frame at a time so the check falls on the first frame without the splash.
		while (Find("Menu/MenuController/game_splash").activeSelf)
			Run(Host.FrameTime);
		Assert.True(Menu.IsCameraInteractionPossible);
		// The zoom has not started yet; 0.25 s later it is at -0.5.
		Assert.Equal(0f, Find<UltimateOrbitCamera>("GarageCamera").zoomVelocity);
		Run(0.25f);
		Assert.Equal(-0.5f, Find<UltimateOrbitCamera>("GarageCamera").zoomVelocity);
	}

	[Fact]
	public void AMenuScreenReplacesTheOldOneAndClosesEveryPopup()
	{
		StartGame();
		Menu.ShowDrawerScreen("IntermediatePopUp");
		Menu.ShowPopupScreen("SettingsPopupScreen");
		Menu.ShowMiniPopupScreen("BuffPopUpScreen");

		// A new menu screen closes the drawer, the popup and the mini popup together.
		Menu.ShowMenuScreen("MapScreen");
		Run(0.5f);
		Assert.False(Find("GarageScreen").activeSelf);
		Assert.True(Find("MapScreen").activeSelf);
		Assert.All(new[] { "IntermediatePopUp", "SettingsPopupScreen", "BuffPopUpScreen" }, popup => Assert.False(Find(popup).activeSelf));
		Assert.Null(Menu.CurrentPopUpScreen);
		Assert.True(Find<Light>("map_Directional light").enabled);
		Assert.False(Find("GarageCamera").activeSelf);

		// BackScreenName is the screen that was open before; each screen turns on its own light
		// and one of three cameras.
		Menu.ShowMenuScreen("UpgradeScreen");
		Assert.Equal("MapScreen", Screen("UpgradeScreen").BackScreenName());
		Assert.False(Find<Light>("map_Directional light").enabled);
		Assert.Equal(new[] { false, false, true }, new[] { "GarageCamera", "RobotShopCamera", "ShopCamera" }.Select(c => Find(c).activeSelf));

		Menu.ShowMenuScreen("GarageScreen");
		Menu.ShowMenuScreen("RobotCardsScreen");
		Assert.Equal("GarageScreen", Screen("RobotCardsScreen").BackScreenName());
		Assert.True(Find("UserDataBar").activeSelf);
		Assert.Equal(new[] { false, true, false }, new[] { "GarageCamera", "RobotShopCamera", "ShopCamera" }.Select(c => Find(c).activeSelf));

		// The league result screen hides the user bar.
		Menu.ShowMenuScreen("LeagueFightResultScreen");
		Assert.False(Find("UserDataBar").activeSelf);
	}

	[Fact]
	public void TheBackKeyClosesOneLayerAtATimeInItsOrder()
	{
		StartGame();
		string answer = null;
		bool npcClosed = false;
		Menu.ShowDrawerScreen("IntermediatePopUp");
		Menu.ShowPopupScreen("SettingsPopupScreen");
		Menu.ShowMiniPopupScreen("BuffPopUpScreen");
		// A confirm popup with an empty first button label, whose callback records the answer.
		GenericPopup.ShowPopup("title", "message", string.Empty, "OK", GenericPopup.PopupType.Confirm, status => answer = status, false);
		PlayerPrefs.SetString("PlayerDisplayName", "Ann");
		EditTagLinePopup.IsPopupVisible = true;
		NPCManager.ShowPlayerSupportCharacter("name", "text", InfoBubble.eCallOfAction.None, () => npcClosed = true);

		// The support character closes first even though it was opened last, then the tag-line
		// popup, then the generic popup, which Back answers with "ok".
		Back();
		Assert.True(npcClosed);
		Assert.True(EditTagLinePopup.IsPopupVisible);
		Back();
		Assert.False(EditTagLinePopup.IsPopupVisible);
		Assert.True(GenericPopup.IsAnyPopupVisible);
		Back();
		Assert.Equal("ok", answer);
		Assert.NotNull(Menu.CurrentMiniPopUp);
		Back();
		Assert.Null(Menu.CurrentMiniPopUp);
		Assert.NotNull(Menu.CurrentPopUpScreen);
		Back();
		Assert.Null(Menu.CurrentPopUpScreen);
		Assert.NotNull(Menu.CurrentDrawer);
		Back();
		Assert.Null(Menu.CurrentDrawer);
		Assert.False(GenericPopup.IsAnyPopupVisible);
		// With nothing left open, Back brings up the exit prompt.
		Back();
		Assert.Equal("Exit", Text("GenericPopup/popup/title"));
		Assert.True(Find("GenericPopup/popup/yes_button").activeSelf);
	}

	[Fact]
	public void TheExitPromptQuitsOnYesOnly()
	{
		StartGame();
		Back();
		Tap("GenericPopup/popup/no_button");
		Assert.False(Host.HasQuit);
		Assert.False(GenericPopup.IsAnyPopupVisible);

		// The first Back opens the prompt again and the second closes it, so nothing quits.
		Back();
		Back();
		Assert.False(Host.HasQuit);
		Back();
		Tap("GenericPopup/popup/yes_button");
		Assert.True(Host.HasQuit);
	}

	[Fact]
	public void BackFromAScreenGoesToItsBackScreenAndAResultScreenSkipsItsWaitFirst()
	{
		StartGame();
		Menu.ShowMenuScreen("MapScreen");
		Menu.ShowMenuScreen("UpgradeScreen");
		Back();
		Assert.Same(Screen("MapScreen"), Menu.CurrentScreen);

		Menu.ShowMenuScreen("LeagueFightResultScreen");
		// The first Back only zeroes the result screen's wait and stays on it; the second goes to
		// its back screen.
		Back();
		Assert.Equal(0f, Find<LeagueFightResultScreen>("LeagueFightResultScreen").WaitTime);
		Assert.Same(Screen("LeagueFightResultScreen"), Menu.CurrentScreen);
		Back();
		Assert.Same(Screen("MapScreen"), Menu.CurrentScreen);
	}

	[Theory]
	[InlineData(eFTUE_STAGE.START, false)]
	[InlineData(eFTUE_STAGE.BUY_ROBOT_STAGE, true)]
	public void DuringTheTutorialBackOnlyPromptsToExit(eFTUE_STAGE stage, bool prompts)
	{
		PlayerPrefs.SetInt("FTUEStage", (int)stage);
		StartGame();
		Menu.ShowPopupScreen("SettingsPopupScreen");

		// In both stages Back leaves the popup open; only BUY_ROBOT_STAGE brings up the exit
		// prompt.
		Back();
		Assert.NotNull(Menu.CurrentPopUpScreen);
		Assert.Equal(prompts, GenericPopup.IsAnyPopupVisible);
	}

	[Fact]
	public void APopupReplacesTheOpenOneAndTheShopAndProfileReturnToIt()
	{
		StartGame();
		Menu.ShowPopupScreen("SettingsPopupScreen");
		Run(0.5f);
		// The shop hides the settings popup and keeps it as the place to return to.
		Menu.ShowPopupScreen("ShopPopupScreen");
		Assert.False(Find("SettingsPopupScreen").activeSelf);
		Assert.Same(Screen("ShopPopupScreen"), Menu.CurrentPopUpScreen);

		Tap("ShopPopupScreen/close_button");
		Assert.Same(Screen("SettingsPopupScreen"), Menu.CurrentPopUpScreen);
		Assert.True(Find("SettingsPopupScreen").activeSelf);
		Assert.False(Find("ShopPopupScreen").activeSelf);

		Menu.ShowPopupScreen("PlayerProfilePopupScreen");
		Assert.Equal("SettingsPopupScreen", Find<PlayerProfilePopupScreen>("PlayerProfilePopupScreen").pBackScreenName);

		// Once no popup is open, closing the shop leaves no popup and clears the any-popup flag.
		Menu.HidePopupScreen();
		Menu.ShowPopupScreen("ShopPopupScreen");
		Tap("ShopPopupScreen/close_button");
		Assert.Null(Menu.CurrentPopUpScreen);
		Assert.False(Menu.IsAnyPopUpVisible);
	}

	[Fact]
	public void TheAnyPopupFlagStaysWhileAPopupOrDrawerIsLeftUnderneath()
	{
		StartGame();
		Menu.ShowPopupScreen("SettingsPopupScreen");
		Menu.ShowMiniPopupScreen("LevelUpPopup");
		// Hiding the mini popup leaves the flag on while the settings popup is still open.
		Menu.HideMiniPopupScreen();
		Assert.True(Menu.IsAnyPopUpVisible);

		Menu.ShowDrawerScreen("IntermediatePopUp");
		Menu.HidePopupScreen();
		Assert.True(Menu.IsAnyPopUpVisible);

		Menu.ShowPopupScreen("SettingsPopupScreen");
		// Hiding the drawer clears the flag even though the settings popup was shown again after
		// it.
		Menu.HideDrawerScreen();
		Assert.False(Menu.IsAnyPopUpVisible);
	}

	[Fact]
	public void AnImmediateShowEndsAPendingFadeOutAndNeedsNoStart()
	{
		StartGame();
		SettingsPopupScreen settings = Find<SettingsPopupScreen>("SettingsPopupScreen");
		settings.ShowScreen();
		Run(0.5f);
		settings.HideScreen();
		// An immediate show right after a hide ends the pending fade-out, so the popup stays
		// active.
		settings.ShowScreen(true);
		Run(0.5f);
		Assert.True(settings.gameObject.activeSelf);

		Load("grade1_garage");
		// In a freshly loaded scene an immediate show activates the popup at once, with no frame
		// run first.
		Find<SettingsPopupScreen>("SettingsPopupScreen").ShowScreen(true);
		Assert.True(Find("SettingsPopupScreen").activeSelf);
	}
}
