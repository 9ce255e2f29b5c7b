using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the menu scripts: the lifecycle hooks the screens extend, the unscaled frame time, the
/// game's texts and the scene's MenuController.
/// </summary>
public class MenuBaseScreen : TorriMexBehaviour
{
	private static Dictionary<string, string> m_texts;

	private MenuController m_menuController;

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	/// <summary>The frame time unscaled, so popups still fade while the game is paused.</summary>
	protected float DeltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}

	/// <summary>The scene's MenuController, found on first use.</summary>
	public MenuController MenuControllerObject
	{
		get
		{
			if (m_menuController == null)
				m_menuController = GameObject.Find("MenuController").GetComponent<MenuController>();
			return m_menuController;
		}
	}

	/// <summary>The text of that id in the data file data/texts; the id itself when it has none.</summary>
	public string GetTextById(string id)
	{
		if (m_texts == null)
		{
			m_texts = new Dictionary<string, string>();
			foreach (string[] row in DataFile.Rows("data/texts", 2))
				m_texts[row[0]] = row.Length > 1 ? row[1] : string.Empty;
		}
		string text;
		return m_texts.TryGetValue(id, out text) ? text : id;
	}
}
