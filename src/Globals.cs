using System.Collections.Generic;

/// <summary>
/// Game-wide values that outlive a scene: what the next fight is, what the last one left, the
/// session's counters, the settings and the features switched on from online.
/// </summary>
public static class Globals
{
	public static bool IsLDDevice = false;

	#region Fight
	public static eFightType FightType;
	public static eFightCategory FightCategory = eFightCategory.NONE;
	public static eFightResult FightResult = eFightResult.NONE;
	public static AIParameters AIParameters = new AIParameters();
	public static List<RobotInfo> PlayerSquad = new List<RobotInfo>();
	public static List<RobotInfo> OpponentSquad = new List<RobotInfo>();
	public static int FightCountInSession;
	public static int CurrentFightCount;
	#endregion

	#region Settings
	public static bool CheatEnabled = false;
	public static float SFXVol = 1f;
	public static float MusicVol = 1f;
	public static float Global_MusicVolume = 1f;
	public static float MapScreen_MusicVolume = 0.6f;
	public static float MusicFadeInDuration_GarageScene = 2f;
	public static eSettingType MusicSetting = eSettingType.ON;
	#endregion

	#region Ads
	public static bool IsNonIncentiveAdsDisabled = false;
	public static int WatchVideoGemReward = 5;
	public static OnlineFeatures OnlineFeatures = new OnlineFeatures();
	#endregion
}
