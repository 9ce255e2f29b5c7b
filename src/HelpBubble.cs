/// <summary>
/// The tutorial's help bubble; the tutorial that shows it is not part of these scripts.
/// </summary>
public static class HelpBubble
{
	public static bool IsVisible;

	public static void HideBubble()
	{
		IsVisible = false;
	}
}
