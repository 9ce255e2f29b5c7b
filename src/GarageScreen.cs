using UnityEngine;

/// <summary>
/// The garage: the selected robot's model, and the marker of new content.
/// </summary>
public class GarageScreen : MenuScreen
{
	/// <summary>Puts the selected robot's model (robots/NAME/NAME) on the garage's stand.</summary>
	public void LoadRobot()
	{
		Transform stand = transform.Find("robot");
		foreach (Transform previous in stand)
			Destroy(previous.gameObject);
		string robotName = UserData.Instance.SelectedRobotName;
		Transform robot = (Transform)Instantiate(CustomResources.Load("robots/" + robotName + "/" + robotName, typeof(Transform), PlayMotionAB.mainBundle));
		robot.name = robotName;
		robot.parent = stand;
		robot.localPosition = Vector3.zero;
	}

	public void UpdateNewContentStatus()
	{
		transform.Find("new_content").gameObject.SetActive(true);
	}
}
