// Stand-in for Unity's 2D physics, plain: bodies with mass, gravity, drag and velocity; box colliders; static boxes push
// bodies out along the shallower axis and reverse that velocity x bounciness; bodies do not collide with each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float mass = 1, gravityScale = 1, drag;
		public Vector2 velocity;
		public bool isKinematic;
		internal Vector2 force;
		internal HashSet<BoxCollider2D> contacts = new HashSet<BoxCollider2D>();

		public void AddForce(Vector2 f) => force = force + f;
		public void Sleep() => velocity = new Vector2(0, 0);
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public float bounciness;

		internal Vector2 center => transform.position;
		internal Vector2 half => size * 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Collision2D(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public Transform transform;
		public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
	}

	public static class LayerMask
	{
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ground" };
		public static int NameToLayer(string name) => Array.IndexOf(layers, name);
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		const float bounce_threshold = 1;

		static List<BoxCollider2D> statics() => Engine.find<BoxCollider2D>().Where(c => c.enabled && c.GetComponent<Rigidbody2D>() == null).ToList();

		/// <summary>
		/// Only enabled colliders without a Rigidbody2D can be hit, unlike Unity's Raycast, which
		/// also hits colliders on moving bodies.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var best = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (BoxCollider2D box in statics().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
			{
				Vector2 lo = box.center - box.half, hi = box.center + box.half;
				float enter = 0, exit = distance;
				bool miss = false;
				foreach ((float o, float d, float l, float h) in new[] { (origin.x, direction.x, lo.x, hi.x), (origin.y, direction.y, lo.y, hi.y) })
				{
					if (Math.Abs(d) < 1e-9f) { miss |= o < l || o > h; continue; }
					float t1 = (l - o) / d, t2 = (h - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (!miss && enter <= exit && enter < nearest)
				{
					nearest = enter;
					best = new RaycastHit2D { point = origin + direction * enter, transform = box.transform };
				}
			}
			return best;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			Vector2 d = end - start;
			return d.magnitude == 0 ? new RaycastHit2D() : Raycast(start, d / d.magnitude, d.magnitude, layerMask);
		}

		internal static void simulate(float dt)
		{
			List<BoxCollider2D> boxes = statics();
			foreach (Rigidbody2D body in Engine.find<Rigidbody2D>())
			{
				if (body.isKinematic) { body.force = new Vector2(0, 0); continue; }
				Vector2 v = body.velocity + body.force * (dt / body.mass) + gravity * (body.gravityScale * dt);
				body.velocity = v * Math.Max(0, 1 - body.drag * dt);
				body.force = new Vector2(0, 0);
				body.transform.position = (Vector2)body.transform.position + body.velocity * dt;
				BoxCollider2D mine = body.GetComponent<BoxCollider2D>();
				if (mine != null) collide(body, mine, boxes);
			}
		}

		static void collide(Rigidbody2D body, BoxCollider2D mine, List<BoxCollider2D> boxes)
		{
			var touching = new HashSet<BoxCollider2D>();
			foreach (BoxCollider2D box in boxes)
			{
				Vector2 d = mine.center - box.center;
				float ox = mine.half.x + box.half.x - Math.Abs(d.x), oy = mine.half.y + box.half.y - Math.Abs(d.y);
				if (ox <= 0 || oy <= 0) continue;
				touching.Add(box);
				Vector2 v = body.velocity;
				if (ox < oy)
				{
					float side = Math.Sign(d.x);
					body.transform.position = body.transform.position + new Vector3(side * ox, 0, 0);
					if (v.x * side < 0) v.x = bounce(v.x, mine.bounciness);
				}
				else
				{
					float side = Math.Sign(d.y);
					body.transform.position = body.transform.position + new Vector3(0, side * oy, 0);
					if (v.y * side < 0) v.y = bounce(v.y, mine.bounciness);
				}
				body.velocity = v;
			}
			// Only OnCollisionEnter2D is sent, once per new contact with a static box; Unity also
			// sends OnCollisionStay2D and OnCollisionExit2D.
			foreach (BoxCollider2D box in touching.Where(b => !body.contacts.Contains(b)).ToList())
			{
				foreach (MonoBehaviour b in body.gameObject.components.OfType<MonoBehaviour>().ToList())
					Engine.send(b, "OnCollisionEnter2D", new Collision2D(box.gameObject));
				foreach (MonoBehaviour b in box.gameObject.components.OfType<MonoBehaviour>().ToList())
					Engine.send(b, "OnCollisionEnter2D", new Collision2D(body.gameObject));
			}
			body.contacts = touching;
		}

		static float bounce(float v, float bounciness) => Math.Abs(v * bounciness) < bounce_threshold ? 0 : -v * bounciness;
	}
}
