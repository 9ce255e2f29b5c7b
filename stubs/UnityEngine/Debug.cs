// Stand-in for the engine's Debug: a log line is printed by the host.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print(message == null ? "Null" : message.ToString());
		}
	}
}
