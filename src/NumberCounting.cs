using UnityEngine;

/// <summary>
/// A counter on a text: CurrentNumber counts up to TargetNumber over about half a second, and the
/// text shows Prefix and the number.
/// </summary>
public class NumberCounting : MonoBehaviour
{
	private const float c_countSeconds = 0.5f;

	public string Prefix = string.Empty;
	public int CurrentNumber;
	public int TargetNumber;

	private void Update()
	{
		if (CurrentNumber < TargetNumber)
			CurrentNumber = Mathf.Clamp(CurrentNumber + (int)System.Math.Ceiling(TargetNumber * Time.deltaTime / c_countSeconds), CurrentNumber, TargetNumber);
		GetComponent<SpriteText>().Text = Prefix + CurrentNumber;
	}
}
