/// <summary>
/// The drawer: shown and hidden with a fade; its own content is not part of these scripts.
/// </summary>
public class IntermediatePopup : MenuPopupScreen
{
}
