/// <summary>
/// The milestone reward of a block of five event fights: "gold" or "gems", and how many.
/// </summary>
public class EventRewardBlock
{
	public readonly string s_rewardType;
	public readonly string s_rewardValue;

	public EventRewardBlock(string rewardType, string rewardValue)
	{
		s_rewardType = rewardType;
		s_rewardValue = rewardValue;
	}
}
