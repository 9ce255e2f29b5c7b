// Stand-in for the engine's Input: what the host sets down for one frame.
namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount
		{
			get { return Host.s_touchCount; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.s_keysDown.Contains(key);
		}
	}
}
