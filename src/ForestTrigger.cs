/*
 * Spawns the ambient clip through the service spawner the first time a Player-tagged collider
 * enters the trigger; the flag blocks every later entry.
 */
using UnityEngine;

/// <summary>
/// Plays the forest sound when entered.
/// </summary>
public class ForestTrigger : MonoBehaviour
{
	#region Inspector variables
	public AudioClip ambientClip;
	#endregion
	#region Private variables
	bool activated = false;
	#endregion
	#region MonoBehaviour functions
	void OnTriggerEnter (Collider other)
	{
		if (activated)
		{
			return;
		}
		if (other.gameObject.CompareTag("Player"))
		{
			activated = true;
			Services.Spawner().Spawn(ambientClip);
		}
	}
	#endregion
}
