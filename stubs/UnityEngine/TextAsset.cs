// Stand-in for the engine's TextAsset: a .txt file under Resources/.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
