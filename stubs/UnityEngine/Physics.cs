// Stand-in for the Unity engine: box colliders, rigidbodies, triggers, ray and sphere queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// World bounds: they follow the transform's position, rotation and scale.
		public override Bounds bounds {
			get {
				Transform t = transform;
				Quaternion r = t.rotation;
				Vector3 e = Vector3.Scale(size, t.lossyScale) * 0.5f;
				Vector3 ax = Abs(r * new Vector3(e.x, 0, 0)), ay = Abs(r * new Vector3(0, e.y, 0)), az = Abs(r * new Vector3(0, 0, e.z));
				Vector3 c = t.position + r * Vector3.Scale(center, t.lossyScale);
				return new Bounds(c, (ax + ay + az) * 2);
			}
		}
		static Vector3 Abs(Vector3 v) => new Vector3(MathF.Abs(v.x), MathF.Abs(v.y), MathF.Abs(v.z));
	}

	// No gravity and no drag: velocity moves the transform every frame.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Moves the rigidbodies, then sends OnTriggerEnter to both objects' scripts when a collider
		// whose object has a Rigidbody begins to overlap another, one of the two being a trigger.
		internal static void Step(List<Component> live) {
			foreach (Rigidbody r in live.OfType<Rigidbody>()) r.transform.position += r.velocity * Time.deltaTime;
			var colliders = live.OfType<Collider>().Where(c => c.enabled)
				.Select(c => (c, body: c.rigidbody != null, b: c.bounds)).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					var a = colliders[i];
					var b = colliders[j];
					if (!(a.body || b.body) || !(a.c.isTrigger || b.c.isTrigger) || a.c.gameObject == b.c.gameObject || !a.b.Intersects(b.b)) continue;
					now.Add((a.c, b.c));
					if (!touching.Contains((a.c, b.c))) entered.Add((a.c, b.c));
				}
			touching = now;
			foreach (var (a, b) in entered) {
				Tell(a.gameObject, b);
				Tell(b.gameObject, a);
			}
		}
		static void Tell(GameObject g, Collider other) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, "OnTriggerEnter", other);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) =>
			Engine.LiveColliders().Any(c => ((1 << c.gameObject.layer) & layerMask) != 0 && c.bounds.IntersectRay(origin, direction, distance));

		public static bool CheckSphere(Vector3 position, float radius) =>
			Engine.LiveColliders().Any(c => c.bounds.SqrDistance(position) <= radius * radius);
	}
}
