using System.Collections;
using UnityEngine;

/// <summary>
/// A robot of a squad in the arena: its health, whether it is ready to fight, and its state.
/// </summary>
public class SquadMember : MonoBehaviour
{
	public bool IsReadyToFight = true;
	public HealthManager HealthMgr;
	public string State = string.Empty;

	/// <summary>Changes the state after the delay, in scaled time.</summary>
	public void SetState(string state, float delay)
	{
		StartCoroutine(ChangeState(state, delay));
	}

	private IEnumerator ChangeState(string state, float delay)
	{
		yield return new WaitForSeconds(delay);
		State = state;
	}
}
