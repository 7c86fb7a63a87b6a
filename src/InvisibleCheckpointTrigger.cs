using UnityEngine;

/// <summary>
/// Used for spawning the player at a designated point.
/// </summary>
public class InvisibleCheckpointTrigger : MonoBehaviour
{
	#region Inspector variables
	public SpawnPoint spawnPoint;
	#endregion
	#region Private variables
	bool activated = false;
	#endregion
	#region MonoBehaviour functions
	/// <summary>
	/// Registers the spawn point once, on the player's first entry.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (activated)
		{
			return;
		}
		if (other.gameObject.CompareTag("Player"))
		{
			activated = true;
			ISpawner spawner = Services.Spawner();
			spawner.Spawn(spawnPoint);
		}
	}
	#endregion
}
