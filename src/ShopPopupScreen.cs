/// <summary>
/// The shop: closing it returns to the popup it was opened from, or just closes.
/// </summary>
public class ShopPopupScreen : MenuPopupScreen
{
	public string BackToPopupName = string.Empty;

	protected override void Awake()
	{
		base.Awake();
		transform.Find("close_button").GetComponent<UIButton>().SetValueChangedDelegate(CloseButtonDelegate);
	}

	private void CloseButtonDelegate(IUIObject obj)
	{
		if (string.IsNullOrEmpty(BackToPopupName))
			MenuControllerObject.HidePopupScreen();
		else
			MenuControllerObject.ShowPopupScreen(BackToPopupName);
	}
}
