using UnityEngine;

/// <summary>
/// Greys and fades a picture through its renderer's material.
/// </summary>
public class GrayScale : MonoBehaviour
{
	/// <summary>0 is full colour, 1 all grey.</summary>
	public void ChangeGrayScale(float amount)
	{
		GetComponent<Renderer>().material.SetFloat("_GrayScale", amount);
	}

	/// <summary>1 is opaque, 0 invisible.</summary>
	public void ChangeOpacityScale(float amount)
	{
		GetComponent<Renderer>().material.SetFloat("_Opacity", amount);
	}
}
