// Stand-in for the engine's Component: what is attached to a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>This object's components of type T and those of its active children.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		private static void Collect<T>(Transform node, List<T> found)
		{
			foreach (Component component in node.gameObject.m_components)
				if (component is T)
					found.Add((T)(object)component);
			foreach (Transform child in node)
				if (child.gameObject.activeSelf)
					Collect(child, found);
		}
	}
}
