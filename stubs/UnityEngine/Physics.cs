// Stand-in for Unity's 2D physics: bodies moved by their velocity and slowed by their drag, circles
// that meet exchange momentum by mass, triggers, Physics2D.CircleCast and layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public float drag;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity += force / mass;
		}

		/// <summary>A body at rest sleeps.</summary>
		public bool IsSleeping() { return velocity.magnitude < Physics2D.sleepSpeed; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal Vector2 center { get { return (Vector2)transform.position + offset; } }
		internal Rigidbody2D body { get { return GetComponentInParent<Rigidbody2D>(); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	/// <summary>An axis-aligned box, used here as a trigger.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public struct LayerMask
	{
		/// <summary>Unity's built-in layers and the project's own (Player, Medaroid).</summary>
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Medaroid" };
		private int mask;

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int v) { return new LayerMask { mask = v }; }
	}

	public static class Physics2D
	{
		internal const float sleepSpeed = 0.01f;
		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		private static List<T> Active<T>() where T : Component
		{
			return Runtime.Objects.SelectMany(o => o.components.OfType<T>()).Where(c => !(c is Behaviour b) || b.enabled).ToList();
		}

		/// <summary>The first circle on a layer of the mask that a circle moving from origin meets.</summary>
		public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
		{
			Vector2 dir = direction.normalized;
			float best = float.MaxValue;
			var hit = new RaycastHit2D();
			// Only circle colliders can be hit here and box colliders are skipped, unlike Unity,
			// which casts against every collider shape.
			foreach (CircleCollider2D c in Active<CircleCollider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				Vector2 to = c.center - origin;
				float along = Math.Max(0, Math.Min(distance, Vector2.Dot(to, dir)));
				if ((to - dir * along).magnitude <= radius + c.radius && along < best)
				{
					best = along;
					hit.collider = c;
				}
			}
			return hit;
		}

		internal static void Simulate(float dt)
		{
			foreach (Rigidbody2D b in Active<Rigidbody2D>())
			{
				b.velocity = b.velocity * (1f / (1f + dt * b.drag));
				if (b.velocity.magnitude < sleepSpeed) b.velocity = Vector2.zero;
				// No gravity is applied in this stub, unlike Unity, where bodies fall under
				// Physics2D.gravity by default.
				b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
			}
			List<Collider2D> all = Active<Collider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ba = a.body, bb = b.body;
					if (ba == bb || !Overlap(a, b)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger) Bounce((CircleCollider2D)a, (CircleCollider2D)b, ba, bb);
					// Only the enter messages are sent. OnCollisionStay2D, OnCollisionExit2D,
					// OnTriggerStay2D and OnTriggerExit2D, which Unity also sends, never come from
					// this stub.
					if (touching.Contains((a, b))) continue;
					if (trigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
						b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
					}
				}
			touching = now;
		}

		private static bool Overlap(Collider2D a, Collider2D b)
		{
			var ca = a as CircleCollider2D;
			var cb = b as CircleCollider2D;
			if (ca != null && cb != null) return Vector2.Distance(ca.center, cb.center) < ca.radius + cb.radius;
			// Two boxes never overlap here, unlike Unity, which detects a box touching a box.
			if (ca == null && cb == null) return false;
			CircleCollider2D circle = ca ?? cb;
			var box = (BoxCollider2D)(ca == null ? a : b);
			Vector2 c = circle.center, half = box.size / 2f, at = box.center;
			var nearest = new Vector2(Math.Max(at.x - half.x, Math.Min(c.x, at.x + half.x)), Math.Max(at.y - half.y, Math.Min(c.y, at.y + half.y)));
			return Vector2.Distance(nearest, c) < circle.radius;
		}

		/// <summary>An elastic hit along the line between the centres; the bodies are pushed apart.</summary>
		private static void Bounce(CircleCollider2D a, CircleCollider2D b, Rigidbody2D ba, Rigidbody2D bb)
		{
			if (ba == null || bb == null) return;
			Vector2 n = (b.center - a.center).normalized;
			float approach = Vector2.Dot(ba.velocity - bb.velocity, n);
			if (approach > 0)
			{
				// The hit is fully elastic, whereas Unity's default physics material has a
				// bounciness of 0.
				float impulse = 2f * approach / (1f / ba.mass + 1f / bb.mass);
				ba.velocity -= n * (impulse / ba.mass);
				bb.velocity += n * (impulse / bb.mass);
			}
			float depth = a.radius + b.radius - Vector2.Distance(a.center, b.center);
			float share = ba.mass / (ba.mass + bb.mass);
			ba.transform.position = ba.transform.position - (Vector3)(n * depth * (1 - share));
			bb.transform.position = bb.transform.position + (Vector3)(n * depth * share);
		}
	}
}
