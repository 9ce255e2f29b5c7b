using UnityEngine;

/// <summary>
/// The counts the achievements are earned by, kept in PlayerPrefs.
/// </summary>
public class AchievementManager
{
	public static AchievementManager Instance { get; } = new AchievementManager();

	public int WinFightCount
	{
		get { return PlayerPrefs.GetInt("WinFightCount", 0); }
		set { PlayerPrefs.SetInt("WinFightCount", value); }
	}
}
