/*
 * Checks store singletons: the Christmas pack state derived from owned robots, the installer check
 * and how often the store initializes.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : Play
{
	[Fact]
	public void TheChristmasPackIsOutOfItsWindowAndBoughtOnlyWithBothRobots()
	{
		Assert.False(ChristmasPackManager.Instance.IsChristmasPackAvailable);

		// Ownership is read from OwnedRobots on each access, so the pack counts as bought only
		// once stag joins christmasrobot.
		PlayerPrefs.SetString("OwnedRobots", "coyote_se,christmasrobot");
		Assert.False(ChristmasPackManager.Instance.IsChristmasPackBought);
		PlayerPrefs.SetString("OwnedRobots", "coyote_se,christmasrobot,stag");
		Assert.True(ChristmasPackManager.Instance.IsChristmasPackBought);
	}

	[Fact]
	public void ThePlayerIsRefusedWithNoStoreInstaller()
	{
		Load("LoadGame");
		Assert.Same(Find<CustomInstallerIdentifier>("InstallerIdentifier"), CustomInstallerIdentifier.Instance);
		Assert.False(CustomInstallerIdentifier.Instance.CheckIfValidUser());
	}

	[Fact]
	public void TheStoreStartsOnceAndOwnsNothing()
	{
		StartGame();
		StartGame();
		Assert.Equal(1, Store.InitializeCount);
		Assert.Empty(Store.OwnedProducts);
	}
}
