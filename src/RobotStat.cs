using UnityEngine;

/// <summary>
/// One upgradable stat of a robot the player has: its kept upgrade stage and the value it gives.
/// </summary>
public class RobotStat
{
	private readonly string m_robotName;
	private readonly eUpgradeType m_stat;

	public RobotStat(string robotName, eUpgradeType stat)
	{
		m_robotName = robotName;
		m_stat = stat;
	}

	public int UpgradeStage
	{
		get { return PlayerPrefs.GetInt("Upgrade_" + m_robotName + "_" + m_stat, 0); }
	}

	public int MAX_UPGRADE
	{
		get { return UpgradeDataReader.Instance.Stages(m_stat).Count; }
	}

	/// <summary>The base value plus what each upgrade stage done adds.</summary>
	public float CurrentValue
	{
		get
		{
			float value = RobotDataReader.Instance.BaseValue(m_robotName, m_stat);
			for (int i = 0; i < UpgradeStage; i++)
				value += UpgradeDataReader.Instance.Stages(m_stat)[i].Value;
			return value;
		}
	}

	/// <summary>The next stage; null once the stat is fully upgraded.</summary>
	public UpgradeData UpgradeStaticData
	{
		get { return UpgradeStage < MAX_UPGRADE ? UpgradeDataReader.Instance.Stages(m_stat)[UpgradeStage] : null; }
	}
}
