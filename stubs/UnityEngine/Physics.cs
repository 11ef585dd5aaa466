// Stand-in for the Unity engine's physics: box colliders centred on their objects, bodies that move,
// fall and rest on solid tops, trigger and collision messages, and ray casts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Collider, this one is always a box of the given size centred on the position,
	/// and it ignores rotation.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;
		/// <summary>The engine's default force mode: the force acts over one 0.02 s physics step.</summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (0.02f / mass); }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		const float Gravity = 9.81f, Touch = 0.001f;
		internal static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		/// <summary>The nearest collider the ray meets within distance, skipping any that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			Vector3 d = direction.normalized;
			foreach (Collider c in Host.Live<Collider>())
			{
				Vector3 lo = c.min, hi = c.max;
				if (Overlap(origin, origin, lo, hi, 0)) continue;
				float near = 0, far = distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (d[i] == 0) { if (origin[i] < lo[i] || origin[i] > hi[i]) near = far + 1; continue; }
					float t1 = (lo[i] - origin[i]) / d[i], t2 = (hi[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || (found && near >= hitInfo.distance)) continue;
				found = true;
				hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return found;
		}

		static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax, float margin)
		{
			for (int i = 0; i < 3; i++)
				if (aMin[i] > bMax[i] + margin || bMin[i] > aMax[i] + margin) return false;
			return true;
		}

		/// <summary>Moves the bodies, lands them on solid tops they fall onto, then sends the contact messages.</summary>
		internal static void Step(float dt)
		{
			Collider[] all = Host.Live<Collider>();
			foreach (Rigidbody body in Host.Live<Rigidbody>())
			{
				if (body.useGravity) body.velocity.y -= Gravity * dt;
				Collider own = body.GetComponent<Collider>();
				Vector3 half = own ? own.size * 0.5f : Vector3.zero;
				Vector3 p = body.transform.position;
				float oldBottom = p.y - half.y;
				p = p + body.velocity * dt;
				float landing = float.NegativeInfinity;
				foreach (Collider c in all)
				{
					Vector3 top = c.max;
					if (c == own || c.isTrigger || oldBottom < top.y - Touch || p.y - half.y >= top.y) continue;
					if (Overlap(new Vector3(p.x - half.x, top.y, p.z - half.z), new Vector3(p.x + half.x, top.y, p.z + half.z), c.min, top, 0))
						landing = Math.Max(landing, top.y);
				}
				if (landing > float.NegativeInfinity) { p.y = landing + half.y; body.velocity.y = 0; }
				body.transform.position = p;
			}
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (!Overlap(a.min, a.max, b.min, b.max, Touch)) continue;
					(int, int) pair = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					now.Add(pair);
					bool first = !touching.Contains(pair);
					// Unlike Unity, any overlapping pair gets these messages, with or without a
					// Rigidbody, and no OnTriggerExit, OnCollisionStay or OnCollisionExit is ever
					// sent.
					if (a.isTrigger || b.isTrigger)
					{
						if (first) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
						Send(a, "OnTriggerStay", b);
						Send(b, "OnTriggerStay", a);
					}
					else if (first)
					{
						Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			touching = now;
		}

		static void Send(Collider to, string message, object about)
		{
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled && to.gameObject.activeInHierarchy) Host.Call(c, message, about);
		}
	}
}
