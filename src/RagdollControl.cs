using UnityEngine;

/// <summary>
/// Lets the rigidbodies under the object fall and pushes them.
/// </summary>
public class RagdollControl : MonoBehaviour
{
	#region Public variables
	public float force = 10;
	#endregion
	#region Public functions
	public void RagdollEnabled()
	{
		foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
		{
			body.isKinematic = false;
		}
	}
	
	public void AddRagdollForce(Vector3 direction)
	{
		foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
		{
			body.AddForce(direction * force);
		}
	}
	#endregion
}
