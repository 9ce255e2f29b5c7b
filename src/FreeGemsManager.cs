/// <summary>
/// The gems given for sharing, from the data file data/share_rewards.
/// </summary>
public class FreeGemsManager
{
	public static FreeGemsManager Instance { get; } = new FreeGemsManager();

	public int GetRewardAmount(eShareRewardType shareType)
	{
		string[] row = DataFile.Rows("data/share_rewards").Find(r => r[0] == shareType.ToString());
		return int.Parse(row[1]);
	}
}
