using System;
using UnityEngine;

/// <summary>
/// The menu's message popup: a title, a message and either an OK button or yes and no buttons. A
/// button hides it and calls back with "ok", "yes" or "no"; the back key answers as its cancel
/// button does.
/// </summary>
public class GenericPopup : MonoBehaviour
{
	public enum PopupType
	{
		Confirm,
		YesNo
	}

	private static GenericPopup m_instance;

	private GameObject m_popup;
	private PopupType m_type;
	private Action<string> m_callback;

	public static bool IsAnyPopupVisible
	{
		get { return m_instance != null && m_instance.m_popup.activeSelf; }
	}

	private void Awake()
	{
		m_instance = this;
		m_popup = transform.Find("popup").gameObject;
		transform.Find("popup/ok_button").GetComponent<UIButton>().SetValueChangedDelegate(obj => Answer("ok"));
		transform.Find("popup/yes_button").GetComponent<UIButton>().SetValueChangedDelegate(obj => Answer("yes"));
		transform.Find("popup/no_button").GetComponent<UIButton>().SetValueChangedDelegate(obj => Answer("no"));
	}

	/// <param name="text">A further line under the message.</param>
	/// <param name="okText">The OK button's label.</param>
	public static void ShowPopup(string title, string message, string text, string okText, PopupType type, Action<string> callback, bool showClose)
	{
		m_instance.m_type = type;
		m_instance.m_callback = callback;
		m_instance.SetText("popup/title", title);
		m_instance.SetText("popup/message", message);
		m_instance.SetText("popup/text", text);
		m_instance.SetText("popup/ok_button/label", okText);
		m_instance.transform.Find("popup/ok_button").gameObject.SetActive(type == PopupType.Confirm);
		m_instance.transform.Find("popup/yes_button").gameObject.SetActive(type == PopupType.YesNo);
		m_instance.transform.Find("popup/no_button").gameObject.SetActive(type == PopupType.YesNo);
		m_instance.m_popup.SetActive(true);
	}

	/// <summary>Hides it with no answer.</summary>
	public static void HidePopup()
	{
		if (m_instance != null)
			m_instance.m_popup.SetActive(false);
	}

	public static void HidePopupUsingBack()
	{
		m_instance.Answer(m_instance.m_type == PopupType.YesNo ? "no" : "ok");
	}

	private void SetText(string path, string value)
	{
		transform.Find(path).GetComponent<SpriteText>().Text = value;
	}

	private void Answer(string status)
	{
		m_popup.SetActive(false);
		if (m_callback != null)
			m_callback(status);
	}
}
