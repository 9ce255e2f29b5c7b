// Stand-in for the engine's WaitForSeconds: a coroutine wait in scaled time.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}
}
