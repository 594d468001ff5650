// Stand-in for the iTween plug-in: MoveTo along a path, straight from node to node at a speed in
// units per second, and the iTweenPath component that holds the named paths of a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	Vector3[] _path;
	float _speed;
	string _oncomplete;
	LoopType _loopType;
	int _next;
	int _step = 1;

	// Takes "path", "speed", "oncomplete" and "loopType"; the move starts from where the
	// object stands, towards the first node.
	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween._path = (Vector3[])args ["path"];
		tween._speed = Convert.ToSingle (args ["speed"]);
		tween._oncomplete = args ["oncomplete"] as string;
		if (args.ContainsKey ("loopType"))
			tween._loopType = (LoopType)args ["loopType"];
	}

	void Update ()
	{
		float left = _speed * Time.deltaTime;
		while (left > 0f) {
			Vector3 pos = transform.position, to = _path [_next];
			float d = Vector3.Distance (pos, to);
			if (d > left) {
				transform.position = pos + (to - pos) * (left / d);
				return;
			}
			transform.position = to;
			left -= d;
			_next += _step;
			if (_next >= 0 && _next < _path.Length)
				continue;
			if (_loopType == LoopType.loop) {
				transform.position = _path [0];
				_next = Math.Min (1, _path.Length - 1);
			} else if (_loopType == LoopType.pingPong) {
				_step = -_step;
				_next = Math.Max (0, Math.Min (_path.Length - 1, _next + 2 * _step));
			} else {
				if (_oncomplete != null)
					SendMessage (_oncomplete);
				Destroy (this);
			}
			return;
		}
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();

	// A copy of the nodes of the scene's path of that name, or null.
	public static Vector3[] GetPath (string requestedName)
	{
		foreach (iTweenPath path in Engine.Live<iTweenPath> ()) {
			if (path.pathName == requestedName)
				return path.nodes.ToArray ();
		}
		return null;
	}
}
