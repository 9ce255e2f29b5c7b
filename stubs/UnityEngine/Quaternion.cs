// Stand-in for the engine's Quaternion: it keeps the Euler angles it was made from, since nothing
// here renders a rotation.
namespace UnityEngine
{
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}
}
