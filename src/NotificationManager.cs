using MyUILib;
using UnityEngine;

/// <summary>
/// The arena's notifications; FadeIn covers the screen before the fight is left.
/// </summary>
public class NotificationManager : MonoBehaviour
{
	public void FadeIn(bool disableOnComplete)
	{
		transform.Find("fade").GetComponent<GameNotificationEffect>().Activate(disableOnComplete, null);
	}
}
