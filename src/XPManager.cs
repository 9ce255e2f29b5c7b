using UnityEngine;

/// <summary>
/// The player's experience level, as the experience system leaves it when a level is gained: the
/// new level, the gems of the levels gained not yet credited, and what the level unlocks.
/// </summary>
public class XPManager
{
	public static XPManager Instance { get; } = new XPManager();

	/// <summary>"" or "robots".</summary>
	public string UnlockContent = string.Empty;

	public int CurrentLevel
	{
		get { return PlayerPrefs.GetInt("XPLevel", 1); }
		set { PlayerPrefs.SetInt("XPLevel", value); }
	}

	public int CombineReward
	{
		get { return PlayerPrefs.GetInt("XPCombineReward", 0); }
		set { PlayerPrefs.SetInt("XPCombineReward", value); }
	}
}
