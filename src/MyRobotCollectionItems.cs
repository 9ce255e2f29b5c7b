using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of the profile's robot collection: its seven image slots, set in its prefab.
/// </summary>
public class MyRobotCollectionItems : MonoBehaviour
{
	public List<GameObject> m_LstOfRobotImage;
}
