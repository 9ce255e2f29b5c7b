// Stand-in for the engine's AsyncOperation: a coroutine that yields it waits until it is done.
namespace UnityEngine
{
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
