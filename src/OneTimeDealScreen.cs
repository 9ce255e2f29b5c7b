/// <summary>
/// The one-time deal: the robot the deal was made for (UserData.ClickedRobotName).
/// </summary>
public class OneTimeDealScreen : MenuScreen
{
	public override void ShowScreen(bool immidiate = false)
	{
		base.ShowScreen(immidiate);
		transform.Find("robot_name").GetComponent<SpriteText>().Text = GetTextById("robot_name_" + UserData.Instance.ClickedRobotName);
	}
}
