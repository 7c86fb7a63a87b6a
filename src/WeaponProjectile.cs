using UnityEngine;

/// <summary>
/// A projectile that flies straight and damages the Health it hits.
/// </summary>
public class WeaponProjectile : MonoBehaviour
{
	#region Private variables
	Vector3 direction;
	float speed;
	float maxDistance;
	int damage;
	Vector3? killedSelfPosition;
	float travelled;
	#endregion
	#region Public functions
	/// <summary>
	/// Sets the projectile flying.
	/// </summary>
	public void Launch(Vector3 direction, float speed, float maxDistance, int damage, Vector3? killedSelfPosition)
	{
		this.direction = direction;
		this.speed = speed;
		this.maxDistance = maxDistance;
		this.damage = damage;
		this.killedSelfPosition = killedSelfPosition;
	}
	#endregion
	#region MonoBehaviour functions
	/// <summary>
	/// A collider hit within this frame's step ends the flight, and so does going past maxDistance.
	/// </summary>
	void Update ()
	{
		float step = speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(new Ray(transform.position, direction), out hit) && hit.distance <= step)
		{
			Health health = hit.transform.GetComponent<Health>();
			if (health != null)
			{
				health.ApplyDamage(damage, hit.point, direction, direction, killedSelfPosition);
			}
			Destroy(gameObject);
			return;
		}
		transform.position += direction * step;
		travelled += step;
		if (travelled > maxDistance)
		{
			Destroy(gameObject);
		}
	}
	#endregion
}
