/// <summary>
/// A popup that is shown and hidden with a fade; its own content is not part of these scripts.
/// </summary>
public class DynamicRobotPackPopupScreen : MenuPopupScreen
{
}
