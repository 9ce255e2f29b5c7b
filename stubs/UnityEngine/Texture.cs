// Stand-in for the engine's Texture; art here is blank placeholders.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
