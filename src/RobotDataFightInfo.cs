using UnityEngine;

/// <summary>
/// A robot card of the profile's robot list.
/// </summary>
public class RobotDataFightInfo
{
	private readonly Transform m_card;

	public RobotDataFightInfo(Transform card, bool isPlayerRobot)
	{
		m_card = card;
	}

	/// <summary>Names the card after the robot.</summary>
	public void SetPlayerRobotData(PlayerRobot robot)
	{
		m_card.Find("card_holder/robotname").GetComponent<SpriteText>().Text = robot.Name;
	}
}
