// Stand-in for the engine's AnimationClip: a blank .anim placeholder under Resources/.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
	}
}
