// Stand-in for Unity's 2D physics, plain: bodies move by their velocity, are damped by drag,
// bounce off and separate from circles and (turned) boxes, and report collision and trigger
// messages when a contact starts or a trigger overlap starts or ends.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		/// <summary>
		/// Simulate never reads angularVelocity or rotation, and it applies no gravity. Unity turns
		/// bodies by their angular velocity and pulls them down by gravity.
		/// </summary>
		public float angularVelocity, rotation, drag, mass = 1f;
		public void AddForce(Vector2 force) { velocity += force * 0.02f / mass; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal Rigidbody2D body { get { return GetComponent<Rigidbody2D>(); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float worldRadius { get { return radius * Math.Abs(transform.lossyScale.x); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		const int SubSteps = 4;
		/// <summary>
		/// Every collision is fully elastic here. Unity bounces with no restitution unless a
		/// physics material sets bounciness.
		/// </summary>
		const float Bounce = 1f;
		static HashSet<KeyValuePair<int, int>> ignored = new HashSet<KeyValuePair<int, int>>();
		internal static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in Engine.objects)
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider2D && c) list.Add((Collider2D)c);
			return list;
		}

		static Vector2 Turn(Vector2 v, float degrees)
		{
			double r = degrees * Math.PI / 180;
			return new Vector2((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)));
		}

		/// <summary>The point of box closest to p, in world space, and whether p is inside.</summary>
		static Vector2 Closest(BoxCollider2D box, Vector2 p, out bool inside)
		{
			float angle = box.transform.rotation.eulerAngles.z;
			Vector3 s = box.transform.lossyScale;
			float hx = Math.Abs(box.size.x * s.x) / 2, hy = Math.Abs(box.size.y * s.y) / 2;
			Vector2 local = Turn(p - (Vector2)box.transform.position, -angle);
			inside = Math.Abs(local.x) <= hx && Math.Abs(local.y) <= hy;
			Vector2 c = new Vector2(Math.Clamp(local.x, -hx, hx), Math.Clamp(local.y, -hy, hy));
			if (inside)
			{
				if (hx - Math.Abs(local.x) < hy - Math.Abs(local.y)) c.x = local.x < 0 ? -hx : hx;
				else c.y = local.y < 0 ? -hy : hy;
			}
			return Turn(c, angle) + (Vector2)box.transform.position;
		}

		/// <summary>Overlap of a circle with another collider: the normal from a to b, depth and contact point.</summary>
		static bool Touch(CircleCollider2D a, Collider2D b, out Vector2 normal, out float depth, out Vector2 point)
		{
			Vector2 pa = a.transform.position;
			float ra = a.worldRadius;
			normal = Vector2.zero; depth = 0; point = pa;
			CircleCollider2D cb = b as CircleCollider2D;
			if (cb != null)
			{
				Vector2 d = (Vector2)cb.transform.position - pa;
				float dist = d.magnitude;
				depth = ra + cb.worldRadius - dist;
				normal = dist > 1e-6f ? d / dist : new Vector2(0, 1);
				point = pa + normal * ra;
				return depth > -0.01f && ra + cb.worldRadius > 0;
			}
			BoxCollider2D box = b as BoxCollider2D;
			if (box == null) return false;
			bool inside;
			point = Closest(box, pa, out inside);
			Vector2 toBox = point - pa;
			float len = toBox.magnitude;
			normal = len > 1e-6f ? toBox / len : new Vector2(0, 1);
			if (inside) normal = -normal;
			depth = inside ? ra + len : ra - len;
			return depth > -0.01f && ra > 0;
		}

		/// <summary>The project's layer collision settings: objects on these two layers pass through each other.</summary>
		public static void IgnoreLayerCollision(int a, int b)
		{
			ignored.Add(new KeyValuePair<int, int>(a, b));
			ignored.Add(new KeyValuePair<int, int>(b, a));
		}

		static float InverseMass(Collider2D c) { return c.body != null ? 1f / c.body.mass : 0f; }

		public static void Simulate(float dt)
		{
			List<Collider2D> all = Colliders();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (Collider2D c in all)
				if (c.body != null && !bodies.Contains(c.body)) bodies.Add(c.body);
			Dictionary<KeyValuePair<Collider2D, Collider2D>, Vector2> touching = new Dictionary<KeyValuePair<Collider2D, Collider2D>, Vector2>();
			for (int step = 0; step < SubSteps; step++)
			{
				foreach (Rigidbody2D b in bodies)
					b.transform.position = (Vector2)b.transform.position + b.velocity * (dt / SubSteps);
				for (int i = 0; i < all.Count; i++)
					for (int j = 0; j < all.Count; j++)
					{
						CircleCollider2D a = all[i] as CircleCollider2D;
						Collider2D b = all[j];
						// Each pair needs a circle as its first collider, so two boxes never
						// collide or trigger here, unlike in Unity.
						if (a == null || i == j || (b is CircleCollider2D && j < i) || a.gameObject == b.gameObject) continue;
						if ((a.body == null && b.body == null) || ignored.Contains(new KeyValuePair<int, int>(a.gameObject.layer, b.gameObject.layer))) continue;
						Vector2 n, point;
						float depth;
						if (!Touch(a, b, out n, out depth, out point)) continue;
						touching[new KeyValuePair<Collider2D, Collider2D>(a, b)] = point;
						if (a.isTrigger || b.isTrigger || depth <= 0) continue;
						float ia = InverseMass(a), ib = InverseMass(b);
						Vector2 va = a.body != null ? a.body.velocity : Vector2.zero;
						Vector2 vb = b.body != null ? b.body.velocity : Vector2.zero;
						float vn = Vector2.Dot(vb - va, n);
						if (vn < 0)
						{
							float impulse = -(1 + Bounce) * vn / (ia + ib);
							if (a.body != null) a.body.velocity = va - n * (impulse * ia);
							if (b.body != null) b.body.velocity = vb + n * (impulse * ib);
						}
						float push = depth / (ia + ib);
						if (a.body != null) a.transform.position = (Vector2)a.transform.position - n * (push * ia);
						if (b.body != null) b.transform.position = (Vector2)b.transform.position + n * (push * ib);
					}
			}
			foreach (Rigidbody2D b in bodies) b.velocity = b.velocity * (1f / (1f + b.drag * dt));

			foreach (KeyValuePair<KeyValuePair<Collider2D, Collider2D>, Vector2> t in touching)
			{
				if (contacts.Contains(t.Key)) continue;
				Collider2D a = t.Key.Key, b = t.Key.Value;
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerEnter2D", b);
					Send(b, "OnTriggerEnter2D", a);
					continue;
				}
				ContactPoint2D[] points = { new ContactPoint2D { point = t.Value } };
				Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, contacts = points });
				Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, contacts = points });
			}
			foreach (KeyValuePair<Collider2D, Collider2D> old in contacts)
				if (!touching.ContainsKey(old) && (old.Key.isTrigger || old.Value.isTrigger) && old.Key && old.Value)
				{
					Send(old.Key, "OnTriggerExit2D", old.Value);
					Send(old.Value, "OnTriggerExit2D", old.Key);
				}
			// Only Enter messages and trigger exits are ever sent. Unity also sends
			// OnCollisionStay2D, OnCollisionExit2D and OnTriggerStay2D.
			contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>(touching.Keys);
		}

		static void Send(Collider2D to, string method, object arg)
		{
			if (!to) return;
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour && c) Engine.Message((MonoBehaviour)c, method, arg);
		}

		/// <summary>The top (last made) collider holding the point.</summary>
		public static Collider2D OverlapPoint(Vector2 p)
		{
			List<Collider2D> all = Colliders();
			for (int i = all.Count - 1; i >= 0; i--)
			{
				bool inside = false;
				CircleCollider2D circle = all[i] as CircleCollider2D;
				if (circle != null) inside = (p - (Vector2)circle.transform.position).magnitude <= circle.worldRadius;
				else Closest((BoxCollider2D)all[i], p, out inside);
				if (inside) return all[i];
			}
			return null;
		}
	}
}
