/// <summary>
/// An owned robot in the sorted list of the player's robots.
/// </summary>
public struct RobotRatingStruct
{
	public string RobotName;
}
