using UnityEngine;

/// <summary>
/// The player's gold and gems, kept in PlayerPrefs.
/// </summary>
public class PlayerCurrency
{
	public static PlayerCurrency Instance { get; } = new PlayerCurrency();

	public int Gold
	{
		get { return PlayerPrefs.GetInt("Gold", 0); }
	}

	public int Gems
	{
		get { return PlayerPrefs.GetInt("Gems", 0); }
	}

	public void AddGold(int gold)
	{
		PlayerPrefs.SetInt("Gold", Gold + gold);
	}

	public void AddGems(int gems)
	{
		PlayerPrefs.SetInt("Gems", Gems + gems);
	}
}
