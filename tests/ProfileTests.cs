/*
 * Seeds PlayerPrefs before StartGame, opens the profile popup through MenuController and reads
 * what it fills in by scene path. Each test then checks texts, textures, material values, layers
 * and the ad banner against the stored prefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProfileTests : Play
{
	private const string Profile = "PlayerProfilePopupScreen/profile/";
	private const string Photo = Profile + "playerprofile/player/player_image";
	private const string Rows = Profile + "robotcollection/robots_collection_scrollList";

	private static void OpenProfile()
	{
		Menu.ShowPopupScreen("PlayerProfilePopupScreen");
		Run(0.5f);
	}

	/// <summary>
	/// Rows are children of the scroll list and slots are named from robot1, so the zero-based slot
	/// is shifted: Slot(1, 2) finds robot3 of the second row.
	/// </summary>
	private static GameObject Slot(int row, int slot)
	{
		return Find(Rows).transform.GetChild(row).Find("robot" + (slot + 1)).gameObject;
	}

	[Fact]
	public void TheProfileShowsTheNameStarsAndPlaceholderPhotoAndClosesWithTheBanner()
	{
		PlayerPrefs.SetString("PlayerDisplayName", "Ann");
		PlayerPrefs.SetInt("TotalStars", 12);
		StartGame();
		OpenProfile();

		Assert.Equal("Ann", Text(Profile + "playerprofile/player/player_name"));
		// The star count from TotalStars follows a leading mark, so 12 stars read as the mark and
		// then 12.
		Assert.Equal("‡12", Text(Profile + "playerprofile/player/trophies"));
		Assert.Equal(Color.white, Find<SpriteText>(Profile + "playerprofile/player/trophies").Color);
		Assert.Equal("player_thumb", Find<Renderer>(Photo).material.mainTexture.name);
		Assert.False(Find(Profile + "bg/back_button").activeSelf);
		Assert.False(Find(Profile + "arrow").activeSelf);
		Assert.True(AdNetwork.BannerVisible);

		// Tapping the transparent background closes the popup, clears the menu's current popup and
		// hides the banner again.
		Tap(Profile + "bg/trans");
		Assert.False(Find("PlayerProfilePopupScreen").activeSelf);
		Assert.Null(Menu.CurrentPopUpScreen);
		Assert.False(AdNetwork.BannerVisible);
	}

	[Fact]
	public void TheCollectionHasARowPerSevenRobotsWithLockedRobotsGreyedAndSpareSlotsHidden()
	{
		PlayerPrefs.SetString("OwnedRobots", "coyote_se,stag");
		StartGame();
		OpenProfile();
		// A second opening must not add rows, since the count still has to be two.
		OpenProfile();

		Assert.Equal(2, Find(Rows).transform.childCount);
		Assert.Equal("stag", Slot(0, 4).GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("anvil", Slot(1, 2).GetComponent<Renderer>().material.mainTexture.name);
		Material owned = Slot(0, 4).GetComponent<Renderer>().material;
		Assert.Equal(0f, owned.GetFloat("_GrayScale"));
		Assert.True(Slot(0, 4).GetComponent<UIButton>().controlIsEnabled);
		Material locked = Slot(0, 1).GetComponent<Renderer>().material;
		Assert.Equal(1f, locked.GetFloat("_GrayScale"));
		Assert.Equal(0.5f, locked.GetFloat("_Opacity"));
		Assert.False(Slot(0, 1).GetComponent<UIButton>().controlIsEnabled);
		// Spare slots in the last row stay in the hierarchy but move to the HideGUI layer, while
		// shown slots keep layer 0.
		Assert.Equal(0, Slot(1, 2).layer);
		Assert.Equal(LayerMask.NameToLayer("HideGUI"), Slot(1, 3).layer);
		Assert.Equal(LayerMask.NameToLayer("HideGUI"), Slot(1, 6).layer);
	}

	[Fact]
	public void TheStoredPhotoIsDownloadedAndAFailedDownloadKeepsThePlaceholder()
	{
		string picture = Path.Combine(Path.GetTempPath(), "profile_picture.png");
		// The test checks only the texture name taken from the file, not its pixels.
		File.WriteAllBytes(picture, new byte[] { 137, 80, 78, 71 });
		PlayerPrefs.SetString("PlayerProfilePicURL", new System.Uri(picture).AbsoluteUri);
		StartGame();
		OpenProfile();
		Assert.Equal("profile_picture", Find<Renderer>(Photo).material.mainTexture.name);

		Menu.HidePopupScreen();
		// With a missing file the download fails, the placeholder stays and a log line starts with
		// LoadPlayerProfilePic.
		PlayerPrefs.SetString("PlayerProfilePicURL", "file:///no/such/picture.png");
		OpenProfile();
		Assert.Equal("player_thumb", Find<Renderer>(Photo).material.mainTexture.name);
		Assert.Contains(Host.Logs, line => line.StartsWith("LoadPlayerProfilePic "));
	}

	[Fact]
	public void ThePvPIntroductionPointsAtTheProfile()
	{
		PlayerPrefs.SetInt("FTUEStage", (int)eFTUE_STAGE.INTRODUCE_PVP);
		StartGame();
		OpenProfile();
		Assert.True(Find(Profile + "arrow").activeSelf);
	}
}
