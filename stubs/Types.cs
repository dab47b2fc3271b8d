// Stand-in for the Unity engine (UnityEngine): vectors, rotations, colours and the components that
// only hold state (sound, animation, sprites, colliders). Nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public void Normalize()
		{
			float m = magnitude;
			if (m > 1e-5f) { x /= m; y /= m; } else { x = 0; y = 0; }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override string ToString()
		{
			return "(" + Engine.Format(x) + ", " + Engine.Format(y) + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 one = new Vector3(1, 1, 1);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// Equal when closer than 1e-5, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f) return target;
			return current + d * (maxDistanceDelta / m);
		}

		public override string ToString()
		{
			return "(" + Engine.Format(x) + ", " + Engine.Format(y) + ", " + Engine.Format(z) + ")";
		}
	}

	/// <summary>
	/// This struct has no == operator, unlike Unity's Quaternion, where == counts nearly equal
	/// rotations as equal; comparisons here go through Equals, which compares the fields exactly.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(half) / axis.magnitude;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public override string ToString()
		{
			return "(" + Engine.Format(x) + ", " + Engine.Format(y) + ", " + Engine.Format(z) + ", " + Engine.Format(w) + ")";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static readonly Color white = new Color(1, 1, 1, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return "RGBA(" + Engine.Format(r) + ", " + Engine.Format(g) + ", " + Engine.Format(b) + ", " + Engine.Format(a) + ")";
		}
	}

	public class Sprite : Object
	{
		/// <summary>
		/// Unity's Sprite has no public constructor, since sprites come from assets or
		/// Sprite.Create; here a sprite is made from just a name.
		/// </summary>
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();

		/// <summary>
		/// Records every trigger in call order, duplicates included; Unity instead sets a trigger
		/// parameter that a transition consumes.
		/// </summary>
		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		internal override Component Copy()
		{
			Animator a = (Animator)base.Copy();
			a.triggers = new List<string>(triggers);
			return a;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// Only sets the flag, which is never cleared; in Unity, isPlaying is read-only and turns
		/// false when the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	// The anchored position of a UI element.
	public class RectTransform : Component
	{
		public Vector3 anchoredPosition3D;

		public Vector2 anchoredPosition
		{
			get { return anchoredPosition3D; }
			set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
		}
	}
}
