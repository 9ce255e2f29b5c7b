// Stand-in for the engine's player loop: it loads scenes from their layout files (Scenes/NAME.scene),
// sends the scripts' messages, runs coroutines and delayed calls on a simulated clock (no sleeping),
// and takes the input that the start (player/) and the tests give. This is the host side of the
// stand-in; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Each frame advances by exactly this much unscaled time, whereas Unity measures the real
		/// time that passed between frames.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		/// <summary>How much earlier than due a wait may end, for the rounding of the summed frame times.</summary>
		internal const float TimeTolerance = 0.0001f;

		internal static readonly List<GameObject> s_roots = new List<GameObject>();
		private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		private static readonly List<(MonoBehaviour owner, string method, float due)> s_invokes = new List<(MonoBehaviour, string, float)>();
		private static readonly List<Object> s_destroyQueue = new List<Object>();
		private static readonly Dictionary<(Assembly, string), Type> s_types = new Dictionary<(Assembly, string), Type>();
		private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
		internal static int s_touchCount;
		internal static int s_frame;
		internal static float s_time;
		private static Assembly s_scripts;
		private static string s_nextScene;
		private static AsyncOperation s_nextSceneOperation;
		private static bool s_building;

		/// <summary>What Debug.Log and the engine printed, and the exceptions the scripts threw.</summary>
		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> Errors = new List<string>();

		/// <summary>The device's network, which Application.internetReachability reads.</summary>
		public static NetworkReachability InternetReachability;

		public static bool HasQuit { get; internal set; }

		/// <summary>Starts the engine afresh: everything is destroyed, then the scene loads.</summary>
		public static void Start(Assembly scripts, string firstScene)
		{
			s_scripts = scripts;
			foreach (GameObject root in s_roots.ToArray())
				DestroyNow(root);
			s_destroyQueue.Clear();
			s_nextScene = null;
			Logs.Clear();
			Errors.Clear();
			HasQuit = false;
			Time.timeScale = 1f;
			InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			LoadScene(firstScene);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Ceiling(seconds / FrameTime - 0.001f) && !HasQuit; i++)
				Frame();
		}

		/// <summary>One frame with the Android back key down.</summary>
		public static void Back()
		{
			s_keysDown.Add(KeyCode.Escape);
			Frame();
		}

		/// <summary>One frame with a finger on the screen.</summary>
		public static void Touch()
		{
			s_touchCount = 1;
			Frame();
		}

		/// <summary>A touch on the UIButton at the path; false when it does not react.</summary>
		public static bool Tap(string path)
		{
			GameObject target = Find(path);
			UIButton button = target == null ? null : target.GetComponent<UIButton>();
			return button != null && button.Tap();
		}

		/// <summary>The object at a path from the scene's roots, active or not.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			GameObject root = s_roots.Find(r => r.name == parts[0]);
			if (root == null || parts.Length == 1)
				return root;
			Transform found = root.transform.Find(parts[1]);
			return found == null ? null : found.gameObject;
		}

		public static void Frame()
		{
			s_frame++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			s_time += Time.deltaTime;
			// This loop sends only Start and Update. Unlike Unity, it sends no FixedUpdate,
			// LateUpdate, OnEnable or OnDisable.
			foreach (MonoBehaviour behaviour in s_behaviours.ToArray())
			{
				if (!behaviour.m_started && behaviour.m_awoken && IsRunning(behaviour))
				{
					behaviour.m_started = true;
					Send(behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in s_behaviours.ToArray())
				if (behaviour.m_started && IsRunning(behaviour))
					Send(behaviour, "Update", null);
			foreach (Coroutine coroutine in s_coroutines.ToArray())
				if (!coroutine.m_done && coroutine.Ready)
					Step(coroutine);
			s_coroutines.RemoveAll(c => c.m_done);
			foreach (var call in s_invokes.ToArray())
				if (call.due <= s_time + TimeTolerance && s_invokes.Remove(call))
					Send(call.owner, call.method, null);
			foreach (Object destroyed in s_destroyQueue.ToArray())
				DestroyNow(destroyed);
			s_destroyQueue.Clear();
			if (s_nextScene != null)
			{
				string scene = s_nextScene;
				s_nextScene = null;
				LoadScene(scene);
				s_nextSceneOperation.isDone = true;
			}
			s_keysDown.Clear();
			s_touchCount = 0;
		}

		internal static void Print(string message)
		{
			Console.WriteLine(message);
			Logs.Add(message);
		}

		internal static AsyncOperation RequestScene(string name)
		{
			s_nextScene = name;
			s_nextSceneOperation = new AsyncOperation();
			return s_nextSceneOperation;
		}

		private static void LoadScene(string name)
		{
			string[] scenes = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Scenes"), "*.scene")
				.Select(Path.GetFileNameWithoutExtension).OrderBy(s => s, StringComparer.Ordinal).ToArray();
			// The level passed to OnLevelWasLoaded is the scene's position among the layout files
			// sorted by name, whereas Unity passes the scene's index in the build settings.
			int level = Array.IndexOf(scenes, name);
			if (level < 0)
			{
				Print("Error: scene '" + name + "' couldn't be loaded: it has no layout file");
				return;
			}
			foreach (GameObject root in s_roots.ToArray())
				if (!root.m_keepOnLoad)
					DestroyNow(root);
			s_building = true;
			List<GameObject> built = Layout.Build(Path.Combine(AppContext.BaseDirectory, "Scenes", name + ".scene"), true);
			s_building = false;
			Application.loadedLevelName = name;
			Print("Loaded scene " + name);
			foreach (GameObject go in built)
				if (go.activeInHierarchy)
					foreach (Component component in go.m_components.ToArray())
						Awake(component);
			foreach (MonoBehaviour behaviour in s_behaviours.ToArray())
				if (IsRunning(behaviour))
					Send(behaviour, "OnLevelWasLoaded", new object[] { level });
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (s_types.TryGetValue((s_scripts, name), out found))
				return found;
			foreach (Assembly assembly in new[] { s_scripts, typeof(Host).Assembly })
				foreach (Type type in assembly.GetTypes())
					if (type.Name == name && typeof(Component).IsAssignableFrom(type))
						return s_types[(s_scripts, name)] = type;
			throw new InvalidOperationException("No component class named " + name);
		}

		internal static void Register(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null)
				return;
			s_behaviours.Add(behaviour);
			if (!s_building && component.gameObject.activeInHierarchy)
				Awake(component);
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (go.activeInHierarchy)
				AwakeTree(go);
			else
				foreach (Coroutine coroutine in s_coroutines)
					if (!coroutine.m_owner.gameObject.activeInHierarchy)
						coroutine.m_done = true;
		}

		private static void AwakeTree(GameObject go)
		{
			foreach (Component component in go.m_components.ToArray())
				Awake(component);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf)
					AwakeTree(child.gameObject);
		}

		private static void Awake(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null || behaviour.m_awoken)
				return;
			behaviour.m_awoken = true;
			Send(behaviour, "Awake", null);
		}

		private static bool IsRunning(MonoBehaviour behaviour)
		{
			return !behaviour.m_destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Compares the whole name, so a name containing '/' never matches a path here, whereas
		/// Unity's GameObject.Find treats such a name as a path through the hierarchy.
		/// </summary>
		internal static GameObject FindActive(string name)
		{
			var pending = new Stack<GameObject>(Enumerable.Reverse(s_roots));
			while (pending.Count > 0)
			{
				GameObject go = pending.Pop();
				if (!go.activeSelf)
					continue;
				if (go.name == name)
					return go;
				for (int i = go.transform.childCount - 1; i >= 0; i--)
					pending.Push(go.transform.GetChild(i).gameObject);
			}
			return null;
		}

		/// <summary>A message or named method: the one declared by the most derived class.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo method;
			if (s_methods.TryGetValue((type, name), out method))
				return method;
			for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
			s_methods[(type, name)] = method;
			return method;
		}

		private static void Send(MonoBehaviour behaviour, string name, object[] args)
		{
			MethodInfo method = FindMethod(behaviour.GetType(), name);
			if (method == null)
				return;
			try
			{
				object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator)
					StartCoroutine(behaviour, (IEnumerator)result, null);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
			}
		}

		private static void Error(Exception e)
		{
			Errors.Add(e.ToString());
			Print(e.GetType().Name + ": " + e.Message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var coroutine = new Coroutine(owner, routine, name);
			if (Step(coroutine))
				s_coroutines.Add(coroutine);
			return coroutine;
		}

		private static bool Step(Coroutine coroutine)
		{
			try
			{
				return coroutine.Step();
			}
			catch (Exception e)
			{
				coroutine.m_done = true;
				Error(e);
				return false;
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine coroutine in s_coroutines)
				if (coroutine.m_owner == owner && coroutine.m_name == name)
					coroutine.m_done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			s_invokes.Add((owner, method, s_time + delay));
		}

		internal static void Destroy(Object obj)
		{
			s_destroyQueue.Add(obj);
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent to what is destroyed here, unlike Unity.
		/// </summary>
		private static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed)
				return;
			GameObject go = obj as GameObject;
			if (ReferenceEquals(go, null))
			{
				var component = (Component)obj;
				component.gameObject.m_components.Remove(component);
				Forget(component);
				return;
			}
			Transform parent = go.transform.parent;
			if (ReferenceEquals(parent, null))
				s_roots.Remove(go);
			else
				parent.m_children.Remove(go.transform);
			MarkDestroyed(go);
		}

		private static void MarkDestroyed(GameObject go)
		{
			go.m_destroyed = true;
			foreach (Component component in go.m_components)
				Forget(component);
			foreach (Transform child in go.transform)
				MarkDestroyed(child.gameObject);
		}

		private static void Forget(Component component)
		{
			component.m_destroyed = true;
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (ReferenceEquals(behaviour, null))
				return;
			s_behaviours.Remove(behaviour);
			s_invokes.RemoveAll(call => ReferenceEquals(call.owner, behaviour));
			foreach (Coroutine coroutine in s_coroutines)
				if (ReferenceEquals(coroutine.m_owner, behaviour))
					coroutine.m_done = true;
		}

		internal static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			s_building = true;
			GameObject clone = CloneTree(source, null, map);
			s_building = false;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			if (clone.activeInHierarchy)
				AwakeTree(clone);
			return clone;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// The clone keeps the source's name, whereas Unity appends "(Clone)" to the name of an
			// instantiated root.
			var go = new GameObject(source.name, true);
			go.layer = source.layer;
			go.m_active = source.m_active;
			if (parent != null)
				go.transform.parent = parent;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component component in source.m_components)
				if (!(component is Transform))
					map[component] = go.AddComponent(component.GetType());
			foreach (Transform child in source.transform)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped))
				return mapped;
			IList list = value as IList;
			if (list == null)
				return value;
			IList copy = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++)
			{
				if (copy is Array)
					copy[i] = Remap(list[i], map);
				else
					copy.Add(Remap(list[i], map));
			}
			return copy;
		}
	}
}
