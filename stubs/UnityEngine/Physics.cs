// Stand-in for the Unity engine, written from what the game's scripts call: box colliders in the
// x-y plane where the game plays, character movement, rigid bodies and rays.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger = false;

		// Half the box, as it lies in x-y once the object is turned.
		internal Vector3 Extents()
		{
			Vector3 across = transform.rotation * Vector3.right, along = transform.rotation * Vector3.up;
			return new Vector3(Math.Abs(across.x) * size.x / 2 + Math.Abs(along.x) * size.y / 2, Math.Abs(across.y) * size.x / 2 + Math.Abs(along.y) * size.y / 2, 0);
		}

		// Whether the box, swept from one place to another, overlaps the other's.
		internal bool Overlaps(Collider other, Vector3 from, Vector3 to)
		{
			Vector3 mine = Extents(), theirs = other.Extents(), gap = other.transform.position - (from + to) * 0.5f;
			return Math.Abs(gap.x) < mine.x + Math.Abs(to.x - from.x) / 2 + theirs.x && Math.Abs(gap.y) < mine.y + Math.Abs(to.y - from.y) / 2 + theirs.y;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Moves, unless the way there runs into a solid collider of another object that it does
		/// not already touch.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 target = transform.position + motion;
			foreach (Collider other in Host.Colliders()) {
				if (!other.isTrigger && other.gameObject != gameObject && !Overlaps(other, transform.position, transform.position) && Overlaps(other, transform.position, target)) {
					return;
				}
			}
			transform.position = target;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest box the ray crosses in x-y; a box that holds the ray's start is passed over.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider box in Host.Colliders()) {
				Vector3 extents = box.Extents(), low = box.transform.position - extents, high = box.transform.position + extents;
				float enter = 0f, exit = float.MaxValue;
				Vector3 normal = Vector3.zero;
				if (!Slab(ray.origin.x, ray.direction.x, low.x, high.x, Vector3.right, ref enter, ref exit, ref normal)
					|| !Slab(ray.origin.y, ray.direction.y, low.y, high.y, Vector3.up, ref enter, ref exit, ref normal)
					|| enter == 0f || enter > exit || enter >= nearest) {
					continue;
				}
				nearest = enter;
				hitInfo.point = ray.origin + ray.direction * enter;
				hitInfo.normal = normal;
				hitInfo.collider = box;
			}
			return hitInfo.collider != null;
		}

		// Narrows [enter, exit] to where the ray lies between low and high on one axis; the face it
		// comes in by gives the normal.
		static bool Slab(float start, float step, float low, float high, Vector3 axis, ref float enter, ref float exit, ref Vector3 normal)
		{
			if (step == 0f) {
				return start > low && start < high;
			}
			float near = ((step > 0 ? low : high) - start) / step, far = ((step > 0 ? high : low) - start) / step;
			if (near > enter) {
				enter = near;
				normal = axis * (step > 0 ? -1f : 1f);
			}
			exit = Math.Min(exit, far);
			return true;
		}
	}
}
