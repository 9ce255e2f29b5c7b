using UnityEngine;

/// <summary>
/// The robot generation the player has reached, kept in PlayerPrefs.
/// </summary>
public class PlayerGeneration
{
	public static PlayerGeneration Instance { get; } = new PlayerGeneration();

	public eGenerationType PlayerCurrentGen
	{
		get { return (eGenerationType)PlayerPrefs.GetInt("PlayerGeneration", (int)eGenerationType.G_I); }
	}
}
