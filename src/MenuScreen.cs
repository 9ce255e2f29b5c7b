/// <summary>
/// A main menu screen: shown means active, hidden inactive. The back key leads to BackScreen.
/// </summary>
public class MenuScreen : MenuBaseScreen, IMenuScreen
{
	public string BackScreen = string.Empty;

	public virtual void ShowScreen(bool immidiate = false)
	{
		gameObject.SetActive(true);
	}

	public virtual bool HideScreen(bool immidiate = false)
	{
		gameObject.SetActive(false);
		return true;
	}

	public virtual void UpdateScreen()
	{
	}

	public virtual string BackScreenName()
	{
		return BackScreen;
	}
}
