// Stand-in for the engine's Resources: Resources/PATH.* by extension. A .prefab is a template that
// is not in the scene, a .txt a TextAsset, and the blank .png, .anim and .wav placeholders are a
// Texture2D, an AnimationClip and an AudioClip. A missing file gives null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
			{
				Object asset = LoadFile(file);
				if (systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(asset))
					return asset;
				if (systemTypeInstance == typeof(Transform) && asset is GameObject)
					return ((GameObject)asset).transform;
			}
			return null;
		}

		/// <summary>Forgets every loaded asset; what is still held elsewhere stays usable.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			s_loaded.Clear();
			return new AsyncOperation { isDone = true };
		}

		private static Object LoadFile(string file)
		{
			Object asset;
			if (s_loaded.TryGetValue(file, out asset))
				return asset;
			switch (Path.GetExtension(file))
			{
				case ".prefab":
					asset = Layout.Build(file, false)[0];
					break;
				case ".txt":
					asset = new TextAsset { text = File.ReadAllText(file) };
					break;
				case ".png":
					asset = new Texture2D();
					break;
				case ".anim":
					asset = new AnimationClip();
					break;
				case ".wav":
					asset = new AudioClip();
					break;
				default:
					return null;
			}
			asset.name = Path.GetFileNameWithoutExtension(file);
			return s_loaded[file] = asset;
		}
	}
}
