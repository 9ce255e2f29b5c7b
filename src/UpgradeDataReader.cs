using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The upgrade stages of each stat from the data file data/upgrades, in their order: the stat, the
/// stage's gold price and the value it adds.
/// </summary>
public class UpgradeDataReader
{
	public static UpgradeDataReader Instance { get; } = new UpgradeDataReader();

	UpgradeDataReader()
	{
		foreach (string[] row in DataFile.Rows("data/upgrades"))
		{
			eUpgradeType stat = (eUpgradeType)System.Enum.Parse(typeof(eUpgradeType), row[0]);
			if (!m_stages.ContainsKey(stat))
				m_stages[stat] = new List<UpgradeData>();
			m_stages[stat].Add(new UpgradeData(int.Parse(row[1]), float.Parse(row[2], CultureInfo.InvariantCulture)));
		}
	}

	private readonly Dictionary<eUpgradeType, List<UpgradeData>> m_stages = new Dictionary<eUpgradeType, List<UpgradeData>>();

	public List<UpgradeData> Stages(eUpgradeType stat)
	{
		return m_stages[stat];
	}
}
