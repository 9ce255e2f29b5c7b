/// <summary>
/// A popup that MenuController shows and hides: it fades in and out as PopupBase does.
/// </summary>
public class MenuPopupScreen : PopupBase, IMenuScreen
{
	public new bool HideScreen(bool immidiate = false)
	{
		base.HideScreen(immidiate);
		return true;
	}
}
