using UnityEngine;

/// <summary>
/// Health pickup-class. Adds health to the player's Health-component when the player gets within the
/// trigger-volume on the pickup-object.
/// </summary>
public class HealthPickup : MonoBehaviour, ITextHolder
{
	#region Inspector variables
	public AudioClip pickupSound;
	#endregion
	#region ITextHolder implementation
	public string Text { get; set; }
	#endregion
	#region MonoBehaviour functions
	void OnTriggerEnter (Collider other)
	{
		// Heals by 40, capped at maxHealth. The pickup is used up even when health is full.
		if (other.gameObject.CompareTag("Player")) {
			//restore players health
			var healthComp = other.gameObject.GetComponent<Health>();
			healthComp.Heal(40);
			//do the healing sound
			AudioHelper.PlayClipAtPoint(pickupSound, 1f, null, false);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	#endregion
}
