using System;
using UnityEngine;

namespace MyUILib
{
	/// <summary>
	/// A full-screen fade: activated, it runs for its duration in unscaled time, then calls back and,
	/// if asked, deactivates.
	/// </summary>
	public class GameNotificationEffect : MonoBehaviour
	{
		public float m_duration = 0.5f;

		private float m_elapsed;
		private bool m_isRunning;
		private bool m_disableOnComplete;
		private Action m_onComplete;

		public void Activate(Action onComplete)
		{
			Activate(true, onComplete);
		}

		public void Activate(bool disableOnComplete, Action onComplete)
		{
			m_disableOnComplete = disableOnComplete;
			m_onComplete = onComplete;
			m_elapsed = 0f;
			m_isRunning = true;
			gameObject.SetActive(true);
		}

		private void Update()
		{
			if (!m_isRunning)
				return;
			m_elapsed += Time.unscaledDeltaTime;
			if (m_elapsed < m_duration)
				return;
			m_isRunning = false;
			if (m_disableOnComplete)
				gameObject.SetActive(false);
			if (m_onComplete != null)
				m_onComplete();
		}
	}
}
