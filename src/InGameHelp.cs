/// <summary>
/// The pause screen's help: shown and hidden with a fade; its own content is not part of these
/// scripts. It starts hidden, once it has awoken, until the pause screen shows it.
/// </summary>
public class InGameHelp : MenuPopupScreen
{
	protected override void Start()
	{
		base.Start();
		HideScreen(true);
	}
}
