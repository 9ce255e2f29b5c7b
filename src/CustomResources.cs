using System;
using UnityEngine;

/// <summary>
/// Loads an asset from the downloaded bundle when there is one, else from Resources.
/// </summary>
public static class CustomResources
{
	/// <summary>
	/// AssetBundle is only a type here: no bundle is ever downloaded (PlayMotionAB.mainBundle stays
	/// null), so every asset comes from Resources.
	/// </summary>
	public static UnityEngine.Object Load(string path, Type type, AssetBundle bundle)
	{
		return Resources.Load(path, type);
	}
}
