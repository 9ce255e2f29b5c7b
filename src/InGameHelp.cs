/// <summary>
/// The pause screen's help: shown and hidden with a fade; its own content is not part of these scripts.
/// </summary>
public class InGameHelp : MenuPopupScreen
{
}
