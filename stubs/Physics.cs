// Stand-in for Unity's physics: Rigidbody, BoxCollider (world-aligned boxes), ConstantForce and the
// trigger and collision messages, stepped by EngineLoop after each FixedUpdate. No gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public bool isKinematic;
		internal Vector3 force, relativeForce;

		/// <summary>The transform's world position and rotation.</summary>
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		/// <summary>A world force, applied at the next physics step.</summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { this.force += force; }

		/// <summary>A force in the body's own axes, turned by its rotation at the next physics step.</summary>
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { relativeForce += force; }
	}

	/// <summary>(Unity's Collider is a plain Component with its own enabled; a Behaviour here.)</summary>
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	/// <summary>Pushes its object's Rigidbody with this world force every physics step while enabled.</summary>
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		/// <summary>The other collider's object.</summary>
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static partial class EngineLoop
	{
		const float Touch = 1e-4f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static void PhysicsStep()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject g in SceneObjects())
			{
				if (!Active(g))
					continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c is Rigidbody rb && !rb.destroyed)
						Move(rb);
					if (c is BoxCollider b && b.on && !b.destroyed)
						boxes.Add(b);
				}
			}
			Rigidbody[] bodies = boxes.ConvertAll(Body).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					if (((object)ra == null && (object)rb == null) || ReferenceEquals(ra, rb) || !Usable(a) || !Usable(b))
						continue;
					Vector3 ca, ha, cb, hb;
					Box(a, out ca, out ha);
					Box(b, out cb, out hb);
					// Overlap depth and middle of the overlap on each axis.
					float[] depth = new float[3], mid = new float[3];
					int axis = 0;
					for (int k = 0; k < 3; k++)
					{
						depth[k] = ha[k] + hb[k] - Math.Abs(ca[k] - cb[k]);
						mid[k] = (Math.Max(ca[k] - ha[k], cb[k] - hb[k]) + Math.Min(ca[k] + ha[k], cb[k] + hb[k])) / 2;
						if (depth[k] < depth[axis])
							axis = k;
					}
					if (depth[axis] < -Touch)
						continue;
					bool isNew = now.Add((a, b)) && !touching.Contains((a, b)) && !touching.Contains((b, a));
					if (a.isTrigger || b.isTrigger)
					{
						if (isNew)
						{
							Notify(a, ra, "OnTriggerEnter", b);
							Notify(b, rb, "OnTriggerEnter", a);
						}
						continue;
					}
					// Normal pointing from b to a along the axis of least overlap.
					Vector3 normal = new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * (ca[axis] >= cb[axis] ? 1 : -1);
					bool movesA = (object)ra != null && !ra.isKinematic, movesB = (object)rb != null && !rb.isKinematic;
					float share = movesA && movesB ? 0.5f : 1f;
					if (movesA)
						PushOut(ra, normal, depth[axis] * share);
					if (movesB)
						PushOut(rb, -normal, depth[axis] * share);
					if (isNew)
					{
						Vector3 point = new Vector3(mid[0], mid[1], mid[2]);
						Notify(a, ra, "OnCollisionEnter", new Collision { gameObject = b.go, contacts = new[] { new ContactPoint { point = point, normal = normal } } });
						Notify(b, rb, "OnCollisionEnter", new Collision { gameObject = a.go, contacts = new[] { new ContactPoint { point = point, normal = -normal } } });
					}
				}
			foreach ((Collider, Collider) pair in touching)
				if (!now.Contains(pair) && !now.Contains((pair.Item2, pair.Item1)) && (pair.Item1.isTrigger || pair.Item2.isTrigger) && Usable(pair.Item1) && Usable(pair.Item2))
				{
					Notify(pair.Item1, Body(pair.Item1), "OnTriggerExit", pair.Item2);
					Notify(pair.Item2, Body(pair.Item2), "OnTriggerExit", pair.Item1);
				}
			touching = now;
		}

		static void Move(Rigidbody rb)
		{
			if (!rb.isKinematic && rb.mass > 0)
			{
				Vector3 f = rb.force + rb.rotation * rb.relativeForce;
				foreach (Component c in rb.go.components)
					if (c is ConstantForce cf && cf.on && !cf.destroyed)
						f += cf.force;
				rb.velocity += f / rb.mass * FixedStep;
				rb.velocity *= Math.Max(0f, 1f - rb.drag * FixedStep);
				rb.position += rb.velocity * FixedStep;
			}
			rb.force = rb.relativeForce = Vector3.zero;
		}

		static bool Usable(Collider c)
		{
			return c.on && !c.destroyed && Active(c.go);
		}

		/// <summary>The collider's own object's Rigidbody, or the nearest parent's.</summary>
		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; (object)t != null; t = t.up)
			{
				Rigidbody rb = t.go.GetComponent<Rigidbody>();
				if ((object)rb != null)
					return rb;
			}
			return null;
		}

		/// <summary>World-aligned box: centre and half size, scaled by the object's world scale; rotation ignored.</summary>
		static void Box(BoxCollider c, out Vector3 center, out Vector3 half)
		{
			Vector3 scale = c.transform.lossyScale;
			center = c.transform.position + Vector3.Scale(c.center, scale);
			Vector3 s = Vector3.Scale(c.size, scale) * 0.5f;
			half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}

		/// <summary>Moves the body out along the normal and stops its motion into the other box.</summary>
		static void PushOut(Rigidbody rb, Vector3 normal, float depth)
		{
			if (depth > 0)
				rb.position += normal * depth;
			Vector3 v = rb.velocity;
			float into = v.x * normal.x + v.y * normal.y + v.z * normal.z;
			if (into < 0)
				rb.velocity = v - normal * into;
		}

		/// <summary>The message goes to the scripts of the collider's object and of its body's object.</summary>
		static void Notify(Collider c, Rigidbody rb, string message, object arg)
		{
			Deliver(c.go, message, arg);
			if ((object)rb != null && !ReferenceEquals(rb.go, c.go))
				Deliver(rb.go, message, arg);
		}

		static void Deliver(GameObject g, string message, object arg)
		{
			foreach (MonoBehaviour s in g.GetComponents<MonoBehaviour>())
				if (s.awoken && !s.destroyed && Active(g))
					Call(s, message, arg, true);
		}
	}
}
