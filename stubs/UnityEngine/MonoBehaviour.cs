// Stand-in for the engine's MonoBehaviour: a script component with coroutines and delayed calls.
// Its messages (Awake, Start, Update, OnLevelWasLoaded) are sent by Host.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine, null);
		}

		/// <summary>Starts the named coroutine method; the value is passed only to a method that takes one.</summary>
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo method = Host.FindMethod(GetType(), methodName);
			object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
			return Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, args), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutines(this, methodName);
		}

		/// <summary>Calls the named method after the delay, in scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.Invoke(this, methodName, time);
		}
	}
}
