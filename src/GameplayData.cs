using System.IO;
using UnityEngine;

/// <summary>
/// Keeps snapshots of the player's state, a line each, in gameplay_data.txt under
/// Application.persistentDataPath.
/// </summary>
public class GameplayData : MonoBehaviour
{
	public void SaveData(SaveDataFormat data)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.AppendAllText(Path.Combine(Application.persistentDataPath, "gameplay_data.txt"), data + "\n");
	}
}
