// Stand-in for the engine's AndroidJavaClass on a device with no Java runtime.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
