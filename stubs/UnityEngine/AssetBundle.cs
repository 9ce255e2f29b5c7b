// Stand-in for the engine's AssetBundle: the type only, since no bundle is downloaded here.
namespace UnityEngine
{
	public class AssetBundle : Object
	{
	}
}
