using UnityEngine;

/// <summary>
/// What is left of a dead enemy.
/// </summary>
public class Remains : MonoBehaviour
{
	#region Public variables
	public Color particleColour = Color.red;
	#endregion
	#region Public functions
	/// <summary>
	/// Gives every renderer under the remains the particle colour.
	/// </summary>
	public void setParticleColours()
	{
		foreach (Renderer part in GetComponentsInChildren<Renderer>())
		{
			part.material.color = particleColour;
		}
	}
	#endregion
}
