/// <summary>
/// A robot as the player has it: its stats with their upgrades.
/// </summary>
public class PlayerRobot
{
	public readonly string Name;
	public readonly RobotStats Stats;

	public PlayerRobot(string name)
	{
		Name = name;
		Stats = new RobotStats(name);
	}

	public bool IsFullyUpgraded
	{
		get { return System.Array.TrueForAll(Stats.All, stat => stat.UpgradeStage >= stat.MAX_UPGRADE); }
	}

	public float ScaleMultipler
	{
		get { return RobotDataReader.Instance.ScaleMultipler(Name); }
	}
}
