// Stand-in for iTween and iTweenPath, written for this project: MoveTo moves an object frame by
// frame to a position or along a path (straight legs), then sends it the oncomplete message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine }

	Hashtable args;
	Vector3[] points;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Stop(target);
		target.AddComponent<iTween>().args = args;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.components.OfType<iTween>().ToArray()) Destroy(t);
	}

	float Arg(string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = (elapsed - Arg("delay")) / Arg("time");
		if (t < 0) return;
		if (points == null)
		{
			object to = args["position"];
			// The stub joins path nodes with straight legs, whereas iTween moves along a curve
			// through them by default.
			IEnumerable<Vector3> nodes = args.ContainsKey("path") ? (Vector3[])args["path"]
				: new[] { to is Transform ? ((Transform)to).position : (Vector3)to };
			points = new[] { transform.position }.Concat(nodes).ToArray();
		}
		t = Math.Min(t, 1);
		// Without an easetype the stub moves linearly, unlike iTween, whose default ease is
		// easeOutExpo.
		if (Convert.ToString(args["easetype"]) == "easeInOutSine") t = (float)(1 - Math.Cos(Math.PI * t)) / 2;
		transform.position = Along(t);
		if (t < 1) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) gameObject.SendMessage((string)args["oncomplete"]);
	}

	// The point at fraction t of the polyline's length.
	Vector3 Along(float t)
	{
		float left = t * Enumerable.Range(1, points.Length - 1).Sum(i => Vector3.Distance(points[i - 1], points[i]));
		for (int i = 1; i < points.Length; i++)
		{
			float leg = Vector3.Distance(points[i - 1], points[i]);
			if (left <= leg && leg > 0) return Vector3.Lerp(points[i - 1], points[i], left / leg);
			left -= leg;
		}
		return points[points.Length - 1];
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable() { paths[pathName] = this; }

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		return paths.TryGetValue(requestedName, out path) ? path.nodes.ToArray() : null;
	}
}
