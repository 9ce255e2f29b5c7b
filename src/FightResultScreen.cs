using UnityEngine;

/// <summary>
/// A fight's result screen: a touch zeroes the wait of its reveal, and continuing goes to the map.
/// </summary>
public class FightResultScreen : MenuScreen
{
	private float m_waitTime = 1f;

	public float WaitTime
	{
		get { return m_waitTime; }
		set { m_waitTime = value; }
	}

	protected override void Update()
	{
		base.Update();
		if (Input.touchCount > 0)
			m_waitTime = 0f;
	}

	public void ContinueButton()
	{
		MenuControllerObject.ShowMenuScreen("MapScreen");
	}
}
