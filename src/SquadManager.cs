using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A side of the fight: its robots, built from Globals.PlayerSquad or Globals.OpponentSquad, with
/// the first one active.
/// </summary>
public class SquadManager : MonoBehaviour
{
	public bool IsPlayerSquad;

	public SquadMember ActiveSquadMember { get; private set; }

	private void Awake()
	{
		List<RobotInfo> squad = IsPlayerSquad ? Globals.PlayerSquad : Globals.OpponentSquad;
		foreach (RobotInfo info in squad)
		{
			var robot = new GameObject(info.Name);
			robot.transform.parent = transform;
			SquadMember member = robot.AddComponent<SquadMember>();
			member.HealthMgr = new HealthManager(info.Health);
			if (ActiveSquadMember == null)
				ActiveSquadMember = member;
		}
	}
}
