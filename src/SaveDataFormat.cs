/// <summary>
/// A snapshot of the player's state around a fight, written as one comma-separated line.
/// </summary>
public class SaveDataFormat
{
	private readonly object[] m_values;

	public SaveDataFormat(int level, int gold, int gems, int progressionLevel, string robotName, float health, float lightDamage,
		float heavyDamage, string buffs, string progression, int battleNumber, string fightResult, int rating, string opponentRobot)
	{
		m_values = new object[] { level, gold, gems, progressionLevel, robotName, health, lightDamage, heavyDamage, buffs, progression,
			battleNumber, fightResult, rating, opponentRobot };
	}

	public override string ToString()
	{
		return string.Join(",", m_values);
	}
}
