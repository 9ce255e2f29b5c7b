// Stand-in for the engine's LayerMask: the built-in layers and the project's user layers, which
// ProjectSettings/Layers.txt lists as "number name" lines.
using System;
using System.IO;

namespace UnityEngine
{
	public struct LayerMask
	{
		private static readonly string[] s_builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

		/// <summary>-1 for a name that is no layer.</summary>
		public static int NameToLayer(string layerName)
		{
			int layer = Array.IndexOf(s_builtIn, layerName);
			if (layer >= 0)
				return layer;
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "Layers.txt")))
			{
				string[] parts = line.Split(new[] { ' ' }, 2);
				if (parts.Length == 2 && parts[1] == layerName)
					return int.Parse(parts[0]);
			}
			return -1;
		}
	}
}
