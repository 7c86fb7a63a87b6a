// Stand-in for the Unity engine, not the engine: sphere colliders, rays, rigidbodies and a navigation
// agent that goes straight to its destination.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>A sphere centred on its object.</summary>
	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest collider along the ray, leaving out any that the ray starts in.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (SphereCollider sphere in Host.All<SphereCollider>())
			{
				Vector3 toCentre = sphere.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float radius2 = sphere.radius * sphere.radius;
				float miss2 = toCentre.sqrMagnitude - along * along;
				if (toCentre.sqrMagnitude <= radius2 || along < 0 || miss2 > radius2)
				{
					continue;
				}
				float distance = along - (float)Math.Sqrt(radius2 - miss2);
				if (distance < hitInfo.distance)
				{
					hitInfo = new RaycastHit { transform = sphere.transform, collider = sphere, distance = distance, point = ray.origin + ray.direction * distance };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>A kinematic body takes no force.</summary>
		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
			{
				velocity += force;
			}
		}
	}

	public sealed class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public float acceleration = 8;
		public float angularSpeed = 120;
		Vector3? target;
		bool stopped;

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}

		public void Stop()
		{
			stopped = true;
		}

		public void Resume()
		{
			stopped = false;
		}

		/// <summary>Each frame, unless stopped, moves straight toward the destination and faces that way.</summary>
		void Update()
		{
			Vector3 way = destination - transform.position;
			if (stopped || way.magnitude <= stoppingDistance)
			{
				return;
			}
			transform.rotation = Quaternion.FromToRotation(Vector3.forward, way);
			transform.position += way.magnitude <= speed * Time.deltaTime ? way : way.normalized * speed * Time.deltaTime;
		}
	}
}
