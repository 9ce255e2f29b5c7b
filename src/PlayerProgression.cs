using UnityEngine;

/// <summary>
/// How far the player has come, as the fights leave it in PlayerPrefs.
/// </summary>
public class PlayerProgression
{
	public static PlayerProgression Instance { get; } = new PlayerProgression();

	public int CurrentProgressionLevel
	{
		get { return PlayerPrefs.GetInt("ProgressionLevel", 0); }
	}

	public int PlayerTotalStarCount()
	{
		return PlayerPrefs.GetInt("TotalStars", 0);
	}
}
