// Part of the engine stand-in: reads a layout file (a scene, or a prefab under Resources/). One
// object a line: its path from the root, " : ", then its components by class name; a word
// field=value after a component sets that component's public field. A line starting with "!" is an
// inactive object, one starting with "#" a comment.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	internal static class Layout
	{
		/// <summary>The objects of the file in its order; the first one is the root of a prefab.</summary>
		internal static List<GameObject> Build(string file, bool inScene)
		{
			var objects = new List<GameObject>();
			var byPath = new Dictionary<string, GameObject>();
			var settings = new List<(Component component, string field, string value)>();
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == '#')
					continue;
				bool active = line[0] != '!';
				line = line.TrimStart('!');
				int separator = line.IndexOf(" :", StringComparison.Ordinal);
				string path = separator < 0 ? line : line.Substring(0, separator);
				int slash = path.LastIndexOf('/');
				var go = new GameObject(path.Substring(slash + 1), inScene);
				go.m_active = active;
				if (slash >= 0)
					go.transform.parent = byPath[path.Substring(0, slash)].transform;
				byPath[path] = go;
				objects.Add(go);
				Component component = null;
				string words = separator < 0 ? string.Empty : line.Substring(separator + 2);
				foreach (string word in words.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int equals = word.IndexOf('=');
					if (equals < 0)
						component = go.AddComponent(Host.FindType(word));
					else
						settings.Add((component, word.Substring(0, equals), word.Substring(equals + 1)));
				}
			}
			foreach (var setting in settings)
			{
				var field = setting.component.GetType().GetField(setting.field);
				field.SetValue(setting.component, Value(field.FieldType, setting.value, byPath));
			}
			return objects;
		}

		private static object Value(Type type, string value, Dictionary<string, GameObject> byPath)
		{
			if (type == typeof(GameObject))
				return byPath[value];
			if (typeof(Component).IsAssignableFrom(type))
				return byPath[value].GetComponent(type);
			if (type.IsEnum)
				return Enum.Parse(type, value);
			if (!typeof(IList).IsAssignableFrom(type) || type == typeof(string))
				return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			string[] parts = value.Split(',');
			Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
			IList list = type.IsArray ? Array.CreateInstance(element, parts.Length) : (IList)Activator.CreateInstance(type);
			for (int i = 0; i < parts.Length; i++)
			{
				if (type.IsArray)
					list[i] = Value(element, parts[i], byPath);
				else
					list.Add(Value(element, parts[i], byPath));
			}
			return list;
		}
	}
}
