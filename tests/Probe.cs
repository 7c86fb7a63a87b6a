using UnityEngine;

/// <summary>
/// A hit and death handler on a damaged object that keeps what Health hands it.
/// </summary>
public class Probe : MonoBehaviour, IDamageHandler, IRefreshable
{
	public float destroyDelay;
	public float strength;
	public int hits;
	public bool refreshed;

	public void OnDeath(Vector3 attackDirection, out float destroyDelay)
	{
		destroyDelay = this.destroyDelay;
	}

	public void OnHit(Vector3 attackDirection, float shotStrength)
	{
		strength = shotStrength;
		hits++;
	}

	public void Refresh()
	{
		refreshed = true;
	}
}
