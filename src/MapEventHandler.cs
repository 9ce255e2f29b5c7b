using UnityEngine;

/// <summary>
/// The event's node on the map: it shows the number of the event fight to play.
/// </summary>
public class MapEventHandler : MonoBehaviour
{
	public void UpdateEventFightInfo()
	{
		GetComponent<SpriteText>().Text = EventManager.Instance.CurrentEventFightLevel.ToString();
	}
}
