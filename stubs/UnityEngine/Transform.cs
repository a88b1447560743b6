// Stand-in for the Unity engine, which is not to be had here: Transform and the math types, with only the
// members that are called. A parent's rotation and scale are not applied, and a Quaternion holds Euler angles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = localEulerAngles }; }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}

		// Direct children, inactive ones too.
		public Transform FindChild(string name) { return children.FirstOrDefault(t => t.gameObject.name == name); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			localEulerAngles = new Vector3(Degrees(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			localPosition += relativeTo == Space.Self ? rotation * translation : translation;
		}

		/// <summary>
		/// Adds the angles to the stored Euler angles and wraps each into 0 to 360, unlike Unity,
		/// whose Rotate turns the object about its own current axes, so the two can give different
		/// angles once the object is already tilted.
		/// </summary>
		public void Rotate(float x, float y, float z)
		{
			Vector3 e = localEulerAngles + new Vector3(x, y, z);
			localEulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
		}

		static float Degrees(double radians) { return (float)(radians * 180 / Math.PI); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		// Turns about z, then x, then y, as the engine applies Euler angles.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double rx = q.eulerAngles.x * Math.PI / 180, ry = q.eulerAngles.y * Math.PI / 180, rz = q.eulerAngles.z * Math.PI / 180;
			double x1 = v.x * Math.Cos(rz) - v.y * Math.Sin(rz), y1 = v.x * Math.Sin(rz) + v.y * Math.Cos(rz);
			double y2 = y1 * Math.Cos(rx) - v.z * Math.Sin(rx), z2 = y1 * Math.Sin(rx) + v.z * Math.Cos(rx);
			return new Vector3((float)(x1 * Math.Cos(ry) + z2 * Math.Sin(ry)), (float)y2, (float)(z2 * Math.Cos(ry) - x1 * Math.Sin(ry)));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public enum Space { World, Self }

	public enum ForceMode { Impulse }

	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// The maximum is excluded; with min above max the range runs down from min.
		public static int Range(int min, int max) { return max > min ? min + rng.Next(max - min) : min - rng.Next(min - max); }
		/// <summary>
		/// Unity's float Range can also return max itself; here NextDouble stays below 1, so max is
		/// never returned.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
