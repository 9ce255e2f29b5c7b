// Stand-in for the engine's Light.
namespace UnityEngine
{
	public class Light : Behaviour
	{
	}
}
