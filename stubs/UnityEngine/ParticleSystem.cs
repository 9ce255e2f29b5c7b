// Stand-in for the engine's ParticleSystem: nothing is drawn; it only knows it was played.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
