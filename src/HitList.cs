/// <summary>
/// The hit list of opponents; what shows it is not part of these scripts.
/// </summary>
public static class HitList
{
	public static bool IsVisible;
}
