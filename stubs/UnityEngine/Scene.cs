// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Transform and
// MonoBehaviour, with the lifecycle and frame loop that the engine runs (Engine is this stand-in's
// own driver, called by the start). Written for this project; no engine code is in it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// Takes effect at once, and on a GameObject it only sets the flag: the object stays in
		/// roots and in Active(), with its children and components untouched. Unity delays
		/// destruction to the end of the frame and removes the object together with its children
		/// and components.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			Component c = o as Component;
			if (c != null) c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			if (inScene) Engine.roots.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was == activeInHierarchy || Engine.building > 0) return;
			if (value) Engine.Wake(this); else Engine.Sleep(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && Engine.building == 0 && activeInHierarchy) Engine.Enable(b);
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : class
		{
			return Engine.Walk(this).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		/// <summary>
		/// A method that no behaviour has is skipped silently here, unlike Unity, which by default
		/// logs an error when a message has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject g in Engine.Active().Where(g => g.name == parts[0]))
			{
				Transform t = g.transform;
				for (int i = 1; t != null && i < parts.Length; i++)
					t = t.children.FirstOrDefault(c => c.name == parts[i] && c.gameObject.activeSelf);
				if (t != null) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public bool enabled = true;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return _parent; }
			// Keeps localPosition, so the world position moves with the new parent. Unity keeps
			// the world position when the parent is set.
			set
			{
				if (_parent != null) _parent.children.Remove(this); else Engine.roots.Remove(gameObject);
				_parent = value;
				if (value != null) value.children.Add(this); else Engine.roots.Add(gameObject);
			}
		}
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Matches only a direct child's exact name, unlike Unity, which also follows a path
		/// containing '/'.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		/// <summary>
		/// Ignores every localScale, unlike Unity, whose world position includes the parents'
		/// scale.
		/// </summary>
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, on, started;
	}

	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	/// <summary>The stand-in's driver: the scene's roots, level loading and the frame loop.</summary>
	public static class Engine
	{
		public static List<GameObject> roots = new List<GameObject>();
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static List<Exception> errors = new List<Exception>();
		public static bool quitting;
		internal static int building;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Builds a level with the given code, then wakes what it made, as a scene load does.</summary>
		public static void Load(Action build)
		{
			int first = roots.Count;
			building++;
			try { build(); } finally { building--; }
			foreach (GameObject g in roots.Skip(first).ToArray()) if (g.activeInHierarchy) Wake(g);
		}

		public static IEnumerable<GameObject> Walk(GameObject g)
		{
			if (!g.activeSelf) return Enumerable.Empty<GameObject>();
			return new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Walk(c.gameObject)));
		}
		public static List<GameObject> Active() { return roots.ToArray().SelectMany(Walk).ToList(); }

		internal static void Wake(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Enable(b);
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.activeSelf && g.activeInHierarchy) Wake(t.gameObject);
		}
		internal static void Enable(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (!b.on && b.enabled && b.gameObject.activeInHierarchy) { b.on = true; Call(b, "OnEnable"); }
		}
		internal static void Sleep(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.on).ToArray()) { b.on = false; Call(b, "OnDisable"); }
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Sleep(t.gameObject);
		}

		/// <summary>Calls a script's message method, as the engine does; an exception is printed and the game goes on.</summary>
		public static void Call(Component c, string method, object arg = null)
		{
			string key = c.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static List<MonoBehaviour> Behaviours() { return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		static bool Live(MonoBehaviour b) { return b.on && !b.destroyed && b.gameObject.activeInHierarchy; }

		/// <summary>Sends a message to every active behaviour, as the touch library's events reach the scripts.</summary>
		public static void Broadcast(string method, object arg)
		{
			foreach (MonoBehaviour b in Behaviours()) if (Live(b)) Call(b, method, arg);
		}

		/// <summary>One frame: time advances, then Start for new behaviours, Update, LateUpdate.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all) if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "Update");
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "LateUpdate");
		}
	}
}
