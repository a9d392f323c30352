// Stand-in for Unity's physics (part of UnityEngine). It is not Unity's: boxes that never turn, rays
// against them, a character controller that slides box by box and sends the contact messages, and
// a physics step that sends the trigger messages that the game's scripts receive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		// The box in the world, scaled by the object's localScale: its lowest and highest corners.
		internal Vector3[] Bounds()
		{
			Vector3 scale = transform.localScale;
			Vector3 middle = transform.position + new Vector3(center.x * scale.x, center.y * scale.y, center.z * scale.z);
			Vector3 half = new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) * 0.5f;
			return new Vector3[] {middle - half, middle + half};
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		CollidedSides = 1,
		CollidedAbove = 2,
		CollidedBelow = 4
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		// Boxes closer than this count as touching, not overlapping.
		internal const float Skin = 0.001f;

		internal static List<BoxCollider> Boxes()
		{
			return GameObject.Active().SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
		}

		internal static bool Overlap(Vector3[] a, Vector3[] b)
		{
			for (int axis = 0; axis < 3; axis++)
			{
				if (a[0][axis] >= b[1][axis] - Skin || a[1][axis] <= b[0][axis] + Skin)
				{
					return false;
				}
			}

			return true;
		}

		// The physics step that follows FixedUpdate in each frame.
		internal static void Step()
		{
			foreach (CharacterController controller in GameObject.Active().SelectMany(o => o.components.OfType<CharacterController>()).ToList())
			{
				controller.EnterTriggers();
			}
		}

		// The nearest box along the ray within maxDistance, triggers included; boxes that hold the
		// ray's origin are passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float length = Vector3.Distance(direction, Vector3.zero);
			Vector3 dir = direction * (1 / length);
			float nearest = maxDistance;
			foreach (BoxCollider box in Boxes())
			{
				Vector3[] bounds = box.Bounds();
				float enter = 0;
				float exit = float.MaxValue;
				bool inside = true;
				for (int axis = 0; axis < 3 && enter <= exit; axis++)
				{
					inside &= origin[axis] >= bounds[0][axis] && origin[axis] <= bounds[1][axis];
					if (dir[axis] == 0)
					{
						exit = origin[axis] < bounds[0][axis] || origin[axis] > bounds[1][axis] ? -1 : exit;
						continue;
					}

					float near = (bounds[0][axis] - origin[axis]) / dir[axis];
					float far = (bounds[1][axis] - origin[axis]) / dir[axis];
					enter = Math.Max(enter, Math.Min(near, far));
					exit = Math.Min(exit, Math.Max(near, far));
				}

				if (!inside && enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo.transform = box.transform;
				}
			}

			return hitInfo.transform != null;
		}
	}

	public class CharacterController : Collider
	{
		private static readonly Vector3 half = new Vector3(0.5f, 1, 0.5f);
		private List<BoxCollider> triggers = new List<BoxCollider>();

		// Moves axis by axis, stopping at solid boxes that it did not already overlap. Each solid box
		// that stops it gets an OnControllerColliderHit.
		public CollisionFlags Move(Vector3 motion)
		{
			List<BoxCollider> boxes = Physics.Boxes();
			Vector3 position = transform.position;
			List<BoxCollider> stuck = boxes.Where(b => !b.isTrigger && Physics.Overlap(Bounds(position), b.Bounds())).ToList();
			CollisionFlags flags = CollisionFlags.None;
			List<BoxCollider> touched = new List<BoxCollider>();
			for (int axis = 0; axis < 3; axis++)
			{
				Vector3 moved = position;
				moved[axis] += motion[axis];
				Vector3[] from = Bounds(position);
				// How far each box in the way lets the controller go along this axis.
				var hits = boxes.Where(b => !b.isTrigger && !stuck.Contains(b) && Physics.Overlap(Bounds(moved), b.Bounds()))
					.Select(b => (box: b, limit: motion[axis] > 0 ? b.Bounds()[0][axis] - from[1][axis] : b.Bounds()[1][axis] - from[0][axis])).ToList();
				float step = motion[axis];
				if (hits.Count > 0)
				{
					step = motion[axis] > 0 ? hits.Min(h => h.limit) : hits.Max(h => h.limit);
					touched.AddRange(hits.Where(h => Math.Abs(h.limit - step) < Physics.Skin).Select(h => h.box));
					flags |= axis != 1 ? CollisionFlags.CollidedSides : motion[axis] < 0 ? CollisionFlags.CollidedBelow : CollisionFlags.CollidedAbove;
				}

				position[axis] += step;
			}

			transform.position = position;
			foreach (BoxCollider box in touched)
			{
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit {gameObject = box.gameObject});
			}

			return flags;
		}

		// The physics step's part: an OnTriggerEnter for each trigger that the controller overlaps
		// now and did not at the last step, whether it moved there, was placed there, or the
		// trigger appeared around it.
		internal void EnterTriggers()
		{
			List<BoxCollider> before = triggers;
			triggers = Physics.Boxes().Where(b => b.isTrigger && Physics.Overlap(Bounds(transform.position), b.Bounds())).ToList();
			foreach (BoxCollider trigger in triggers.Except(before))
			{
				gameObject.SendMessage("OnTriggerEnter", trigger);
			}
		}

		private static Vector3[] Bounds(Vector3 position)
		{
			return new Vector3[] {position - half, position + half};
		}
	}
}
