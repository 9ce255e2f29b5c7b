using System.Collections.Generic;

/// <summary>
/// The gems given for sharing, from the data file data/share_rewards.
/// </summary>
public class FreeGemsManager
{
	public static FreeGemsManager Instance { get; } = new FreeGemsManager();

	private readonly Dictionary<string, int> m_rewards = new Dictionary<string, int>();

	FreeGemsManager()
	{
		foreach (string[] row in DataFile.Rows("data/share_rewards"))
			m_rewards[row[0]] = int.Parse(row[1]);
	}

	public int GetRewardAmount(eShareRewardType shareType)
	{
		return m_rewards[shareType.ToString()];
	}
}
