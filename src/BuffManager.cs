using UnityEngine;

/// <summary>
/// The buffs the player has put on for the next fight, kept in PlayerPrefs.
/// </summary>
public class BuffManager
{
	public static BuffManager Instance { get; } = new BuffManager();

	public int NumberHealthBuff
	{
		get { return PlayerPrefs.GetInt("HealthBuff", 0); }
	}

	public int NumberLightAttackBuff
	{
		get { return PlayerPrefs.GetInt("LightAttackBuff", 0); }
	}

	public int NumberHeavyAttackBuff
	{
		get { return PlayerPrefs.GetInt("HeavyAttackBuff", 0); }
	}

	public void ResetAllBuffs()
	{
		PlayerPrefs.SetInt("HealthBuff", 0);
		PlayerPrefs.SetInt("LightAttackBuff", 0);
		PlayerPrefs.SetInt("HeavyAttackBuff", 0);
	}
}
