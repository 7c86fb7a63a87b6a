using UnityEngine;

/// <summary>
/// Moves a character.
/// </summary>
public class CharacterControl : MonoBehaviour
{
	#region Public functions
	/// <summary>
	/// Moves the character by the force.
	/// </summary>
	public void Knockback(Vector3 force)
	{
		transform.position += force;
	}
	#endregion
}
