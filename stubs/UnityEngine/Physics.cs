// Stand-ins for the engine's physics parts. Nothing is simulated: a Rigidbody keeps the forces
// added to it, a BoxCollider's box comes from its transform, and a ray finds the nearest box.
using System;

namespace UnityEngine
{
	public enum ForceMode { Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 force;

		public void AddForce(Vector3 f, ForceMode mode) { force = force + f; }
	}

	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public override Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject go in FrameRunner.scene.ToArray())
			{
				Collider c = go.collider;
				float d;
				if (c != null && go.active && c.bounds.IntersectRay(ray, out d) && d < hit.distance)
					hit = new RaycastHit { point = ray.origin + ray.direction * d, distance = d, collider = c };
			}
			return hit.collider != null;
		}
	}
}
