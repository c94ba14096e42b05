// Stand-in for the Unity engine's services: cameras and ray casts (sphere colliders only), renderers
// and materials, input, time, screen, PlayerPrefs, Resources, Application and Debug. Written for
// this project from what its scripts call; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, depth;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The enabled cameras of active objects, by depth.</summary>
		public static Camera[] allCameras
		{
			get { return Engine.Active().SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled).OrderBy(c => c.depth).ToArray(); }
		}
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }

		Rect Pixels { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		// Half the view's width and height at distance 1 (perspective) or in world units (orthographic).
		Vector2 Half
		{
			get
			{
				float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
				return new Vector2(h * Pixels.width / Pixels.height, h);
			}
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Rect r = Pixels;
			Vector3 v = new Vector3(((p.x - r.x) / r.width * 2 - 1) * Half.x, ((p.y - r.y) / r.height * 2 - 1) * Half.y, 0);
			Quaternion rot = transform.rotation;
			if (orthographic) return new Ray(transform.position + rot * v, rot * Vector3.forward);
			v.z = 1;
			return new Ray(transform.position, rot * v);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float d = orthographic ? 1 : v.z;
			Rect r = Pixels;
			return new Vector3(r.x + (v.x / d / Half.x + 1) / 2 * r.width, r.y + (v.y / d / Half.y + 1) / 2 * r.height, v.z);
		}
	}

	/// <summary>A sphere collider round its object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance);
		}

		/// <summary>The nearest enabled collider of an active object on the layers of the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1)
		{
			hit = new RaycastHit { distance = Mathf.Infinity };
			foreach (Collider c in Engine.Active().Where(g => (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider>()))
			{
				if (!c.enabled) continue;
				Vector3 o = ray.origin - c.transform.position;
				float b = Vector3.Dot(o, ray.direction), disc = b * b - Vector3.Dot(o, o) + c.radius * c.radius;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > maxDistance || t >= hit.distance) continue;
				hit = new RaycastHit { transform = c.transform, collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hit.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TrailRenderer : Renderer { }

	public enum KeyCode { None, Escape }

	/// <summary>The start sets what the device reports.</summary>
	public static class Input
	{
		public static int touchCount;
		public static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class Screen
	{
		public static int width = 720, height = 1280;
	}

	public static class Time
	{
		public static float time, deltaTime, fixedDeltaTime = 0.02f;
	}

	/// <summary>Kept in a file: PLAYERPREFS names it, else PlayerPrefs.txt beside the program.</summary>
	public static class PlayerPrefs
	{
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}
		public static string GetString(string key) { string v; return Values.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Reads the Resources folder beside the program: NAME.txt is a TextAsset, NAME.prefab
	/// a GameObject with the components that its lines name.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".txt")) return new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
			if (!File.Exists(file + ".prefab")) return null;
			GameObject go = new GameObject(path, false);
			foreach (string type in File.ReadAllLines(file + ".prefab").Where(l => l.Trim() != ""))
				go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type.Trim())).First(t => t != null));
			return go;
		}
		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static void LoadLevelAdditive(int index) { Engine.Load(Engine.levels[index]); }
		public static void Quit() { Engine.quitting = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
