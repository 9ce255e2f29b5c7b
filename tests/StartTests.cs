/*
 * Checks where a new player with empty prefs lands after StartGame: the garage scene with its
 * robot, the splash hidden and the camera zooming.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void NewPlayerStartsInTheGarageWithTheRobotAndTheCameraZoom()
	{
		StartGame();

		Assert.Equal("grade1_garage", Application.loadedLevelName);
		Assert.Same(Find<GarageScreen>("GarageScreen"), Menu.CurrentScreen);
		Assert.NotNull(Find("GarageScreen/robot/coyote_se"));
		Assert.False(Find("Menu/MenuController/game_splash").activeSelf);
		Assert.Equal(-0.5f, Find<UltimateOrbitCamera>("GarageCamera").zoomVelocity);
	}
}
