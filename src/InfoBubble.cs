/// <summary>
/// The support character's bubble; its call to action is what the message leads the player to.
/// </summary>
public class InfoBubble
{
	public enum eCallOfAction
	{
		None,
		Upgrade
	}
}
