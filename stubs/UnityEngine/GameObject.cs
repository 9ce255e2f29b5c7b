// Stand-in for the engine's GameObject: a named, layered node with components and a Transform.
using System;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly System.Collections.Generic.List<Component> m_components = new System.Collections.Generic.List<Component>();
		internal bool m_active = true;
		internal bool m_inScene;
		internal bool m_keepOnLoad;

		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_inScene = inScene;
			transform = new Transform();
			transform.gameObject = this;
			m_components.Add(transform);
			if (inScene)
				Host.s_roots.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_active; }
		}

		public bool activeInHierarchy
		{
			get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activating awakes what was never awoken below; deactivating stops the coroutines there.
		/// </summary>
		public void SetActive(bool value)
		{
			if (m_active == value)
				return;
			m_active = value;
			if (m_inScene)
				Host.ActiveChanged(this);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return m_components.Find(c => type.IsInstanceOfType(c));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			m_components.Add(component);
			if (m_inScene)
				Host.Register(component);
			return component;
		}

		/// <summary>Finds an active object of the loaded scene by its name.</summary>
		public static GameObject Find(string name)
		{
			return Host.FindActive(name);
		}
	}
}
