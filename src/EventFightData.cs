/// <summary>
/// One fight of an event: the gold for winning it and for losing it.
/// </summary>
public class EventFightData
{
	public readonly int FightWinReward;
	public readonly int LoseReward;

	public EventFightData(int fightWinReward, int loseReward)
	{
		FightWinReward = fightWinReward;
		LoseReward = loseReward;
	}
}
