/// <summary>
/// What MenuController does with any of its screens, popups and drawers.
/// </summary>
public interface IMenuScreen
{
	void ShowScreen(bool immidiate = false);

	/// <summary>False when the screen refuses to hide.</summary>
	bool HideScreen(bool immidiate = false);

	void UpdateScreen();

	/// <summary>The screen the back key leads to; empty for none.</summary>
	string BackScreenName();
}
