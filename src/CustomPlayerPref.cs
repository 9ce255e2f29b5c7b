using UnityEngine;

/// <summary>
/// The game's strings kept in PlayerPrefs.
/// </summary>
public static class CustomPlayerPref
{
	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
