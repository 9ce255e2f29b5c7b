// Stand-in for the engine's AudioClip: a blank .wav placeholder under Resources/.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
