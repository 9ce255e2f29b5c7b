using UnityEngine;

/// <summary>
/// The robot currently given away for free, kept in PlayerPrefs; empty when there is none.
/// </summary>
public class FreeRobotGiveAway
{
	public static FreeRobotGiveAway Instance { get; } = new FreeRobotGiveAway();

	public string GiveAwayRobotName
	{
		get { return PlayerPrefs.GetString("GiveAwayRobotName", string.Empty); }
	}
}
