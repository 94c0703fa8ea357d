// Stand-in for the Unity engine: physics on boxes that keep to the world's axes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags { Sides = 1, Above = 2, Below = 4 }

	public abstract class Collider : Component
	{
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody> (); } }

		// the box in the world: its middle and half its size
		internal virtual Vector3 Center { get { return transform.position; } }
		internal abstract Vector3 Half { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 Half { get { return size * 0.5f; } }
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Collider collider;
		public Vector3 moveDirection;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;

		internal override Vector3 Half { get { return new Vector3 (radius, height / 2, radius); } }

		// moves until other colliders stop it, and tells the object's scripts of each it touched
		public CollisionFlags Move (Vector3 motion)
		{
			List<Collider> hits = new List<Collider> ();
			int[] stop = Physics.Sweep (this, motion, hits);
			CollisionFlags flags = 0;
			if (stop[0] != 0 || stop[2] != 0) flags |= CollisionFlags.Sides;
			if (stop[1] > 0) flags |= CollisionFlags.Above;
			if (stop[1] < 0) flags |= CollisionFlags.Below;
			foreach (Collider c in hits) {
				ControllerColliderHit hit = new ControllerColliderHit { gameObject = c.gameObject, collider = c, moveDirection = motion.normalized };
				foreach (MonoBehaviour b in gameObject.Behaviours ()) Engine.Call (b, "OnControllerColliderHit", hit);
			}
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public static class Physics
	{
		const float skin = 1e-4f;

		// colliders whose box comes within radius of the point
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Colliders ().Where (c => {
				Vector3 d = c.Center - position, h = c.Half;
				return new Vector3 (Gap (d.x, h.x), Gap (d.y, h.y), Gap (d.z, h.z)).magnitude <= radius;
			}).ToArray ();
		}

		static float Gap (float d, float half) { return Math.Max (0, Math.Abs (d) - half); }

		static List<Collider> Colliders ()
		{
			return Engine.objects.SelectMany (o => o.components.OfType<Collider> ()).ToList ();
		}

		// the bodies that are not kinematic fall, and move by their velocity until stopped;
		// resting on something, they keep no sideways speed
		internal static void Step ()
		{
			foreach (Rigidbody b in Engine.objects.Select (o => o.GetComponent<Rigidbody> ()).Where (b => b != null && !b.isKinematic).ToList ()) {
				b.velocity.y -= 9.81f * Time.deltaTime;
				int[] stop = Sweep (b.GetComponent<Collider> (), b.velocity * Time.deltaTime, new List<Collider> ());
				Vector3 v = b.velocity;
				b.velocity = stop[1] < 0 ? Vector3.zero : new Vector3 (stop[0] != 0 ? 0 : v.x, stop[1] != 0 ? 0 : v.y, stop[2] != 0 ? 0 : v.z);
			}
		}

		// moves the collider's object along x, y, then z; where it would go into other colliders
		// it stops against them. Gives the sign of each stopped axis, and adds the colliders met.
		internal static int[] Sweep (Collider me, Vector3 motion, List<Collider> hits)
		{
			float[] move = { motion.x, motion.y, motion.z };
			int[] stop = new int[3];
			for (int i = 0; i < 3; i++) {
				if (move[i] == 0) continue;
				me.transform.position += Axis (i, move[i]);
				List<Collider> met = Colliders ().Where (c => c.gameObject != me.gameObject && Overlap (me, c)).ToList ();
				if (met.Count == 0) continue;
				int sign = Math.Sign (move[i]);
				float back = met.Select (c => Get (c.Center, i) - sign * (Get (c.Half, i) + Get (me.Half, i)) - Get (me.Center, i))
					.Aggregate ((a, b) => sign > 0 ? Math.Min (a, b) : Math.Max (a, b));
				me.transform.position += Axis (i, back);
				stop[i] = sign;
				hits.AddRange (met.Except (hits));
			}
			return stop;
		}

		static bool Overlap (Collider a, Collider b)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs (Get (a.Center, i) - Get (b.Center, i)) >= Get (a.Half, i) + Get (b.Half, i) - skin) return false;
			return true;
		}

		static float Get (Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		static Vector3 Axis (int i, float d) { return new Vector3 (i == 0 ? d : 0, i == 1 ? d : 0, i == 2 ? d : 0); }
	}
}
