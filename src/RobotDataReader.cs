using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The robots of the data file data/robots: name, tier, animation set, scale, then the base value
/// of each upgradable stat in eUpgradeType order.
/// </summary>
public class RobotDataReader
{
	public static RobotDataReader Instance { get; } = new RobotDataReader();

	RobotDataReader()
	{
		foreach (string[] row in DataFile.Rows("data/robots"))
		{
			m_robots[row[0]] = row;
			AllRobotsNames.Add(row[0]);
			eTierType tier = (eTierType)System.Enum.Parse(typeof(eTierType), row[1]);
			if (!RobotListByTier.ContainsKey(tier))
				RobotListByTier[tier] = new List<string>();
			RobotListByTier[tier].Add(row[0]);
		}
	}

	private readonly Dictionary<string, string[]> m_robots = new Dictionary<string, string[]>();

	public readonly List<string> AllRobotsNames = new List<string>();
	public readonly Dictionary<eTierType, List<string>> RobotListByTier = new Dictionary<eTierType, List<string>>();

	public string StateManagerDataName(string robotName)
	{
		return m_robots[robotName][2];
	}

	public float ScaleMultipler(string robotName)
	{
		return float.Parse(m_robots[robotName][3], CultureInfo.InvariantCulture);
	}

	public float BaseValue(string robotName, eUpgradeType stat)
	{
		return float.Parse(m_robots[robotName][3 + (int)stat], CultureInfo.InvariantCulture);
	}
}
