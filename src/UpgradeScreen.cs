/// <summary>
/// A main menu screen; its own content is not part of these scripts.
/// </summary>
public class UpgradeScreen : MenuScreen
{
}
