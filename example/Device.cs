// The start: plays the engine's and the device's part for the app's scripts. It loads level 0 at the
// screen size of its arguments (width height), then reads one command a line from standard input
// (click, hover, tap, drag, twofinger, pinch, key, wait, show) and runs the frame loop. Each input
// is delivered in one frame, then frames run for half a second of game time.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Device
{
	public const float Step = 0.02f;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 720, args.Length > 1 ? int.Parse(args[1]) : 1280);
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
		if (Engine.quitting) Console.WriteLine("The app quit.");
	}

	public static void Start(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		Engine.levels[1] = Scenes.Menus;
		Engine.levels[2] = Scenes.Model;
		Engine.Load(Scenes.Loading);
		Wait(0.5f);
	}

	public static void Run(string line)
	{
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
			case "click": Click(a[1]); break;
			case "hover": Hover(a[1], bool.Parse(a[2])); break;
			case "tap": Tap(a.Length > 2 ? new Vector2(F(a[1]), F(a[2])) : OnScreen(a[1])); break;
			case "drag": Drag("OnDrag", F(a[1]), F(a[2]), 1, a.Length > 3 ? a[3] : null); break;
			case "twofinger": Drag("OnTwoFingerDrag", F(a[1]), F(a[2]), 2, a.Length > 3 ? a[3] : null); break;
			case "pinch": Pinch(F(a[1])); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); break;
			case "wait": Wait(F(a[1])); break;
			case "show": Console.Write(Show(a.Length > 1 ? a[1] : "")); break;
			default: Console.WriteLine("unknown command: " + a[0]); break;
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
	}

	static void Deliver(Action input, int touches = 0, KeyCode key = KeyCode.None)
	{
		Input.touchCount = touches;
		Input.keyDown = key;
		input();
		Engine.Frame(Step);
		Input.touchCount = 0;
		Input.keyDown = KeyCode.None;
		Wait(0.5f - Step);
	}

	public static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (!g) throw new ArgumentException("no active object " + name);
		return g;
	}

	/// <summary>An NGUI click: the object's OnClick, and the method its button is wired to.</summary>
	public static void Click(string name)
	{
		GameObject g = Find(name);
		Deliver(() =>
		{
			g.SendMessage("OnClick");
			string method;
			if (Scenes.wired.TryGetValue(g, out method)) g.SendMessage(method);
		});
	}

	public static void Hover(string name, bool over)
	{
		GameObject g = Find(name);
		Deliver(() => g.SendMessage("OnHover", over));
	}

	/// <summary>Where an object shows on screen: through the UI camera on layer 8, else the model's.</summary>
	public static Vector2 OnScreen(string name)
	{
		GameObject g = Find(name);
		return Camera.allCameras[g.layer == 8 ? 1 : 0].WorldToScreenPoint(g.transform.position);
	}

	// What the touch library selects under a finger: the UI first, then the model.
	static GameObject Pick(Vector2 p)
	{
		RaycastHit hit;
		foreach (int c in new[] { 1, 0 })
			if (Physics.Raycast(Camera.allCameras[c].ScreenPointToRay(p), out hit)) return hit.transform.gameObject;
		return null;
	}

	public static void Tap(Vector2 p)
	{
		Deliver(() => Engine.Broadcast("OnTap", new TapGesture { Position = p, Selection = Pick(p) }), 1);
	}

	static Vector2 Centre { get { return new Vector2(Screen.width / 2f, Screen.height / 2f); } }

	/// <summary>A one- or two-finger drag from the screen's centre, or from where the object AT shows.</summary>
	public static void Drag(string message, float dx, float dy, int fingers, string at = null)
	{
		Vector2 p = at == null ? Centre : OnScreen(at);
		Deliver(() => Engine.Broadcast(message, new DragGesture { Position = p, Selection = Pick(p), DeltaMove = new Vector2(dx, dy) }), fingers);
	}

	public static void Pinch(float delta)
	{
		Deliver(() => Engine.Broadcast("OnPinch", new PinchGesture { Position = Centre, Delta = delta }), 2);
	}

	public static void Key(KeyCode key) { Deliver(() => { }, 0, key); }

	/// <summary>The screen as text: each active object whose path holds word, with what it shows.</summary>
	public static string Show(string word)
	{
		StringBuilder s = new StringBuilder();
		foreach (GameObject g in Engine.Active())
		{
			string path = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			if (!path.Contains(word)) continue;
			s.Append(path + " pos " + g.transform.position + " rot " + g.transform.eulerAngles);
			if (g.layer == 8) s.Append(" local " + g.transform.localPosition + " scale " + g.transform.localScale);
			UILabel label = g.GetComponent<UILabel>();
			if (label) s.Append(" label \"" + label.text + "\"");
			UISprite sprite = g.GetComponent<UISprite>();
			if (sprite) s.Append(" sprite " + sprite.spriteName + " height " + sprite.height + (sprite.atlas ? " atlas " + sprite.atlas.name : ""));
			Camera camera = g.GetComponent<Camera>();
			if (camera) s.Append((camera.orthographic ? " size " + camera.orthographicSize : " fov " + camera.fieldOfView) + " rect " + camera.rect);
			UIScrollView list = g.GetComponent<UIScrollView>();
			if (list) s.Append(" scroll " + list.dragAmount);
			UIPanel panel = g.GetComponent<UIPanel>();
			if (panel) s.Append(" clip " + panel.baseClipRegion);
			Renderer renderer = g.GetComponent<Renderer>();
			if (renderer) s.Append((renderer is TrailRenderer ? " trail " + (renderer.enabled ? "on" : "off") : "")
				+ (renderer.material.mainTexture ? " texture " + renderer.material.mainTexture.name : "")
				+ string.Concat(renderer.material.floats.Select(f => " " + f.Key + " " + f.Value.ToString("F2"))));
			Collider collider = g.GetComponent<Collider>();
			if (collider) s.Append(" collider " + (collider.enabled ? "on" : "off"));
			s.AppendLine();
		}
		return s.ToString();
	}
}
