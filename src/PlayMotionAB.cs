using UnityEngine;

/// <summary>
/// The downloaded asset bundle of robot models and motions; none is downloaded here.
/// </summary>
public static class PlayMotionAB
{
	public static AssetBundle mainBundle;
}
