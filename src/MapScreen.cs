/// <summary>
/// The map, with the event's node.
/// </summary>
public class MapScreen : MenuScreen
{
	public MapEventHandler EventHandler;
}
