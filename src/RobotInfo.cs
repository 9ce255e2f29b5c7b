/// <summary>
/// A robot in a fight's squad, with the values it fights with.
/// </summary>
public class RobotInfo
{
	public readonly string Name;
	public readonly int Health;
	public readonly int LightDamage;
	public readonly int HeavyDamage;
	public readonly int CriticalHit;
	public readonly int Speed;

	public RobotInfo(string name, int health, int lightDamage, int heavyDamage, int criticalHit, int speed)
	{
		Name = name;
		Health = health;
		LightDamage = lightDamage;
		HeavyDamage = heavyDamage;
		CriticalHit = criticalHit;
		Speed = speed;
	}

	/// <summary>The robot's animation set in the robots data.</summary>
	public string StateManagerDataName
	{
		get { return RobotDataReader.Instance.StateManagerDataName(Name); }
	}

	public float ScaleMultipler
	{
		get { return RobotDataReader.Instance.ScaleMultipler(Name); }
	}
}
