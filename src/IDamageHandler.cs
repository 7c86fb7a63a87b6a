using UnityEngine;

/// <summary>
/// Told by Health of each hit, with its strength, and of the death, which it answers with the delay
/// before the object is destroyed.
/// </summary>
public interface IDamageHandler
{
	void OnDeath(Vector3 attackDirection, out float destroyDelay);
	void OnHit(Vector3 attackDirection, float shotStrength);
}
