// Stand-in for the engine's Transform: the hierarchy, and a position that is the parent's plus the
// local one. Rotation and scale are kept but not applied: there is no renderer.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> m_children = new List<Transform>();
		private Transform m_parent;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Vector3 position
		{
			get { return (object)m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = (object)m_parent == null ? value : value - m_parent.position; }
		}

		/// <summary>Setting it moves the object under the new parent, or to the scene's roots.</summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if ((object)m_parent != null)
					m_parent.m_children.Remove(this);
				else if (gameObject.m_inScene)
					Host.s_roots.Remove(gameObject);
				m_parent = value;
				if ((object)value != null)
					value.m_children.Add(this);
				else if (gameObject.m_inScene)
					Host.s_roots.Add(gameObject);
			}
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		/// <summary>Finds a child by its path ("a/b/c"), active or not.</summary>
		public Transform Find(string path)
		{
			Transform node = this;
			foreach (string part in path.Split('/'))
			{
				node = node.m_children.Find(child => child.name == part);
				if (node == null)
					return null;
			}
			return node;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(m_children).GetEnumerator();
		}
	}
}
