// Stand-in for the engine's AudioSource: no sound is made. A looping clip plays until stopped; the
// blank clips here have no length, so any other one ends at once.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		private bool m_playing;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying
		{
			get { return m_playing; }
		}

		public void Play()
		{
			m_playing = loop;
		}

		public void Stop()
		{
			m_playing = false;
		}
	}
}
