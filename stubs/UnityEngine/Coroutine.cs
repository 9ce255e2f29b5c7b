// Stand-in for the engine's Coroutine: an iterator that the player loop resumes when what it yielded
// is over (null: the next frame; WaitForSeconds: scaled time; AsyncOperation, WWW, Coroutine: done).
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly string m_name;
		private readonly IEnumerator m_routine;
		private object m_wait;
		private float m_resumeAt;
		private int m_frame;
		internal bool m_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			m_owner = owner;
			m_routine = routine;
			m_name = name;
		}

		internal bool Ready
		{
			get
			{
				if (Host.s_frame <= m_frame)
					return false;
				if (m_wait is WaitForSeconds)
					return Host.s_time + Host.TimeTolerance >= m_resumeAt;
				if (m_wait is AsyncOperation)
					return ((AsyncOperation)m_wait).isDone;
				if (m_wait is WWW)
					return ((WWW)m_wait).isDone;
				if (m_wait is Coroutine)
					return ((Coroutine)m_wait).m_done;
				return true;
			}
		}

		/// <summary>Runs the iterator to its next yield; false once it has ended.</summary>
		internal bool Step()
		{
			if (!m_routine.MoveNext())
			{
				m_done = true;
				return false;
			}
			m_wait = m_routine.Current;
			m_frame = Host.s_frame;
			if (m_wait is WaitForSeconds)
				m_resumeAt = Host.s_time + ((WaitForSeconds)m_wait).m_seconds;
			else if (m_wait is IEnumerator)
				m_wait = Host.StartCoroutine(m_owner, (IEnumerator)m_wait, null);
			return true;
		}
	}
}
