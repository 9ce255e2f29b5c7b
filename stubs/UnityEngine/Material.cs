// Stand-in for the engine's Material: its texture and the float properties its shader is given.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public Texture mainTexture;

		public void SetFloat(string propertyName, float value)
		{
			m_floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			float value;
			return m_floats.TryGetValue(propertyName, out value) ? value : 0f;
		}
	}
}
