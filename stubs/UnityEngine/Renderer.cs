// Stand-in for the engine's Renderer: nothing is drawn; each renderer has its own material.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material m_material;

		public Material material
		{
			get { return m_material ?? (m_material = new Material()); }
		}
	}
}
