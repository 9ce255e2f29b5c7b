/// <summary>
/// The player's name and tag line editor; what shows it is not part of these scripts.
/// </summary>
public static class EditTagLinePopup
{
	public static bool IsPopupVisible;

	public static void HidePopup()
	{
		IsPopupVisible = false;
	}
}
