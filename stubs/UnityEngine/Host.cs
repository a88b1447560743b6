// Stand-in for the Unity engine, which is not to be had here: the host's side, not engine API. It steps the
// frames, holds the scene and the assets, and keeps a trace of what the scripts make happen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		// When on, each line of the trace is printed as it happens.
		public static bool trace;
		public static readonly List<string> log = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		internal static double now;
		const double Early = 1e-6;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public double due;
			public bool endOfFrame;
		}

		public static void Trace(string line)
		{
			line = string.Format("[{0,6:F2}] {1}", now, line);
			log.Add(line);
			if (trace) Console.WriteLine(line);
		}

		// One frame: pending Starts, Updates, agents, due Invokes, coroutines, end of frame, destroys.
		public static void Step(double dt)
		{
			Time.time = (float)now;
			Time.deltaTime = (float)dt;
			MonoBehaviour[] scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour m in scripts) if (Counts(m) && !m.started) { m.started = true; m.Call("Start"); }
			foreach (MonoBehaviour m in scripts) if (Counts(m) && m.started) m.Call("Update");
			foreach (NavMeshAgent a in Object.FindObjectsOfType<NavMeshAgent>()) if (a.enabled) a.Move();
			foreach (var i in invokes.Where(i => i.due <= now + Early).ToArray())
			{
				invokes.Remove(i);
				if (i.owner) i.owner.Call(i.method);
			}
			foreach (Routine r in routines.Where(r => !r.endOfFrame && r.due <= now + Early).ToArray()) Resume(r);
			foreach (Routine r in routines.Where(r => r.endOfFrame).ToArray()) Resume(r);
			foreach (var d in destroys.Where(d => d.due <= now + Early).ToArray())
			{
				destroys.Remove(d);
				if (!d.obj) continue;
				Trace((d.obj is Component c ? c.GetType().Name + " of " + c.gameObject.name : d.obj.name) + " destroyed");
				Kill(d.obj);
			}
			now += dt;
		}

		// Runs the given seconds of game time at a fixed step.
		public static void Run(double seconds, double step = 0.02)
		{
			for (double end = now + seconds - Early; now < end;) Step(step);
		}

		// Empties the scene and the assets, and sets the time back to 0; PlayerPrefs stay.
		public static void Clear()
		{
			foreach (GameObject o in objects.ToArray()) Kill(o);
			assets.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			log.Clear();
			now = 0;
			Time.time = 0;
		}

		// Takes the object and its children out of the scene as a prefab, for Instantiate or, under a path,
		// for Resources.Load.
		public static void MakeAsset(GameObject prefab, string path = null)
		{
			objects.Remove(prefab);
			foreach (Transform t in prefab.transform.children) MakeAsset(t.gameObject);
			if (path != null) assets[path] = prefab;
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.owner || !r.it.MoveNext()) return;
			r.endOfFrame = r.it.Current is WaitForEndOfFrame;
			r.due = now + ((r.it.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}

		static bool Counts(MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) c.gameObject.components.Remove(c);
			if (obj is GameObject g)
			{
				objects.Remove(g);
				foreach (Component k in g.components) k.destroyed = true;
				foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
				g.transform.parent = null;
			}
		}
	}
}
