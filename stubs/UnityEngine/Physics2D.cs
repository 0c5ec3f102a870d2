// Stand-in for the Unity engine's 2D physics (not Unity): axis-aligned boxes, overlap messages after
// FixedUpdate and ray casts, with only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal virtual Vector2 HalfSize { get { return new Vector2(0, 0); } }
	}

	/// <summary>
	/// size times the local scale, turned with the object, bounded by an axis-aligned box.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 HalfSize
		{
			get
			{
				float w = size.x * transform.localScale.x / 2, h = size.y * transform.localScale.y / 2;
				var c = transform.rotation * new Vector3(1, 0);
				float cos = Math.Abs(c.x), sin = Math.Abs(c.y);
				return new Vector2(cos * w + sin * h, sin * w + cos * h);
			}
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		internal static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 p = a.transform.position, q = b.transform.position, h = a.HalfSize, k = b.HalfSize;
			return Math.Abs(p.x - q.x) < h.x + k.x && Math.Abs(p.y - q.y) < h.y + k.y;
		}

		/// <summary>
		/// Trigger pairs get Enter, Stay and Exit; other pairs get OnCollisionEnter2D once. Nothing is
		/// sent for a pair once either collider is disabled.
		/// </summary>
		internal static void Step()
		{
			var colliders = Engine.Live().OfType<Collider2D>().ToList();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (Overlap(colliders[i], colliders[j])) now.Add(Tuple.Create(colliders[i], colliders[j]));
			foreach (var pair in now)
			{
				bool was = touching.Contains(pair);
				if (pair.Item1.isTrigger || pair.Item2.isTrigger)
					Both(pair, was ? "OnTriggerStay2D" : "OnTriggerEnter2D", false);
				else if (!was)
					Both(pair, "OnCollisionEnter2D", true);
			}
			foreach (var pair in touching)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2))
					Both(pair, "OnTriggerExit2D", false);
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Both(Tuple<Collider2D, Collider2D> pair, string message, bool collision)
		{
			Collider2D a = pair.Item1, b = pair.Item2;
			for (int side = 0; side < 2; side++)
			{
				if (a.destroyed || b.destroyed || !a.enabled || !b.enabled) return;
				a.gameObject.Message(message, collision ? new Collision2D { collider = b } : (object)b);
				var t = a; a = b; b = t;
			}
		}

		/// <summary>
		/// The nearest collider on the mask's layers that the ray meets; one that holds the origin is met at once.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			foreach (var c in Engine.Live().OfType<Collider2D>())
			{
				if ((layerMask >> c.gameObject.layer & 1) == 0) continue;
				Vector2 p = c.transform.position, h = c.HalfSize;
				float near = 0, far = distance;
				if (Slab(origin.x, direction.x, p.x - h.x, p.x + h.x, ref near, ref far) && Slab(origin.y, direction.y, p.y - h.y, p.y + h.y, ref near, ref far))
				{
					hit.collider = c;
					distance = near;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			if (direction == 0) return origin >= min && origin <= max;
			float a = (min - origin) / direction, b = (max - origin) / direction;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}
}
