using UnityEngine;

/// <summary>
/// Lava tile used in level 3.
/// </summary>
public class Lava : MonoBehaviour
{
	#region MonoBehaviour functions
	void OnTriggerEnter (Collider other)
	{
		// 100 is taken from hp on entry, which kills at the default maxHealth unless overhealed.
		if (other.gameObject.CompareTag("Player"))
		{
			Health playerHealth = other.gameObject.GetComponent<Health>();
			playerHealth.TakeDamage(100, null);
		}
	}
	#endregion
}
