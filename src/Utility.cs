using UnityEngine;

/// <summary>
/// Helpers shared by the screens: the network state and searches through a hierarchy.
/// </summary>
public static class Utility
{
	/// <summary>The network state as analytics reports it.</summary>
	public static string NetworkStatus
	{
		get
		{
			switch (Application.internetReachability)
			{
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					return "wifi";
				case NetworkReachability.ReachableViaCarrierDataNetwork:
					return "carrier";
				default:
					return "offline";
			}
		}
	}

	public static bool NetworkAvailability
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	/// <summary>The first descendant of the root with that name, at any depth.</summary>
	public static Transform FindTransform(Transform root, string name)
	{
		foreach (Transform child in root)
		{
			Transform found = child.name == name ? child : FindTransform(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>Deactivates every descendant of the root with that name, at any depth.</summary>
	public static void DisableObjectWithName(Transform root, string name)
	{
		foreach (Transform child in root)
		{
			if (child.name == name)
				child.gameObject.SetActive(false);
			DisableObjectWithName(child, name);
		}
	}
}
