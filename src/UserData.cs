using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's robots, kept in PlayerPrefs and read from there each time.
/// </summary>
public class UserData
{
	public static UserData Instance { get; } = new UserData();

	/// <summary>The robot a deal or a card was opened for.</summary>
	public string ClickedRobotName;

	/// <summary>A new player owns the first robot of the data.</summary>
	public List<string> OwnedRobots
	{
		get { return new List<string>(PlayerPrefs.GetString("OwnedRobots", RobotDataReader.Instance.AllRobotsNames[0]).Split(',')); }
	}

	public string SelectedRobotName
	{
		get { return PlayerPrefs.GetString("SelectedRobotName", OwnedRobots[0]); }
		set { PlayerPrefs.SetString("SelectedRobotName", value); }
	}

	public PlayerRobot SelectedRobot
	{
		get { return new PlayerRobot(SelectedRobotName); }
	}

	public PlayerCurrency BalanceCurrency
	{
		get { return PlayerCurrency.Instance; }
	}

	/// <summary>Whether the robot was bought, as a deal or in the store.</summary>
	public bool IsRobotInBoughtList(string robotName)
	{
		return System.Array.IndexOf(PlayerPrefs.GetString("BoughtRobots", string.Empty).Split(','), robotName) >= 0;
	}

	/// <summary>The owned robots by name.</summary>
	public void OwnedRobotWithSorting(out List<RobotRatingStruct> robots)
	{
		List<string> owned = OwnedRobots;
		owned.Sort(System.StringComparer.Ordinal);
		robots = owned.ConvertAll(name => new RobotRatingStruct { RobotName = name });
	}
}
