using UnityEngine;

/// <summary>
/// A robot's card on a fight result screen.
/// </summary>
public class RobotDataFightResult
{
	private readonly Transform m_card;

	public RobotDataFightResult(Transform card)
	{
		m_card = card;
	}

	/// <summary>Shows the robot's image on the card.</summary>
	public void SetPlayerImage(string robotName)
	{
		m_card.Find("robot_image").GetComponent<Renderer>().material.mainTexture = Resources.Load("menu_prefabs/MyRobotsCollectionItems/" + robotName) as Texture;
	}
}
