/*
 * Shows a name and message in the child panel "npc". A tap on its close button hides the panel,
 * sets doneShowingPlayerNPC and runs the stored callback. Awake sets Instance, so the static
 * members need an instance that has awakened.
 */
using System;
using UnityEngine;

/// <summary>
/// The support character: shows a name and a message; closing it runs what was asked for then.
/// </summary>
public class NPCManager : MonoBehaviour
{
	public static bool doneShowingPlayerNPC;

	public static NPCManager Instance { get; private set; }

	private GameObject m_npc;
	private Action m_onClose;

	public static bool IsNPCVisible
	{
		get { return Instance != null && Instance.m_npc.activeSelf; }
	}

	private void Awake()
	{
		Instance = this;
		m_npc = transform.Find("npc").gameObject;
		transform.Find("npc/close_button").GetComponent<UIButton>().SetValueChangedDelegate(CloseButtonDelegate);
	}

	public static void ShowPlayerSupportCharacter(string name, string text, InfoBubble.eCallOfAction callOfAction, Action onClose)
	{
		Instance.transform.Find("npc/name").GetComponent<SpriteText>().Text = name;
		Instance.transform.Find("npc/message").GetComponent<SpriteText>().Text = text;
		Instance.m_onClose = onClose;
		Instance.m_npc.SetActive(true);
	}

	public void CloseButtonDelegate(IUIObject obj)
	{
		m_npc.SetActive(false);
		doneShowingPlayerNPC = true;
		// The callback is taken and cleared before it is called, so a callback that shows the
		// panel again keeps its new callback.
		Action onClose = m_onClose;
		m_onClose = null;
		if (onClose != null)
			onClose();
	}
}
