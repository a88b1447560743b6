// Stand-in for the Unity engine, which is not to be had here: the built-in components and services that the
// game calls, with only the members that are called. Nothing is rendered, heard or simulated beyond them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Drives its object straight towards the destination; there is no navigation mesh.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 destination { get; private set; }
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		internal void Move()
		{
			Vector3 d = destination - transform.position;
			float left = d.magnitude - stoppingDistance;
			if (hasPath && left > 0) transform.position += d * (Math.Min(speed * Time.deltaTime, left) / d.magnitude);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { PlayOneShot(clip); }

		// A disabled source does not play.
		public void PlayOneShot(AudioClip sound)
		{
			if (!enabled || !gameObject.activeInHierarchy) return;
			isPlaying = true;
			Host.Trace(gameObject.name + " plays " + sound.name);
		}

		internal override void Switch(bool on) { if (!on) isPlaying = false; }
	}

	public class AudioClip : Object { }

	public class Animator : Component
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.GetValueOrDefault(name); }
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}

	public class Material : Object
	{
		public Color color;
	}

	// An impulse changes the velocity of a body of unit mass; nothing falls or collides.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
	}

	public class BoxCollider : Component { }

	public class Camera : Behaviour { }

	public class TrailRenderer : Component
	{
		public float time;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { return ints.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	// Records the level asked for; no level is loaded.
	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.Trace("level " + name + " loaded");
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.assets.GetValueOrDefault(path); }
	}
}
