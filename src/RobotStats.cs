/// <summary>
/// The six upgradable stats of a robot the player has.
/// </summary>
public class RobotStats
{
	public readonly RobotStat Health;
	public readonly RobotStat LightDamage;
	public readonly RobotStat HeavyDamage;
	public readonly RobotStat RevengeDamage;
	public readonly RobotStat CriticalHit;
	public readonly RobotStat Speed;

	/// <summary>
	/// Each stat reads its stage from PlayerPrefs when asked, so these objects hold nothing beyond
	/// the robot name and stat.
	/// </summary>
	public RobotStats(string robotName)
	{
		Health = new RobotStat(robotName, eUpgradeType.Health);
		LightDamage = new RobotStat(robotName, eUpgradeType.LightDamage);
		HeavyDamage = new RobotStat(robotName, eUpgradeType.HeavyDamage);
		RevengeDamage = new RobotStat(robotName, eUpgradeType.RevengeDamage);
		CriticalHit = new RobotStat(robotName, eUpgradeType.CriticalHit);
		Speed = new RobotStat(robotName, eUpgradeType.Speed);
	}

	public RobotStat[] All
	{
		// A new array on each call, so changing it leaves the fields alone; IsFullyUpgraded tests
		// all six entries.
		get { return new[] { Health, LightDamage, HeavyDamage, RevengeDamage, CriticalHit, Speed }; }
	}
}
