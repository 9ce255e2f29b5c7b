// Stand-in for the engine's KeyCode: the Android back key arrives as Escape.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}
