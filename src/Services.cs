using UnityEngine;

/// <summary>
/// Finds the scene's services.
/// </summary>
public static class Services
{
	#region Public functions
	/// <summary>
	/// The scene's GameManager.
	/// </summary>
	public static ISpawner Spawner()
	{
		return Object.FindObjectOfType<GameManager>();
	}
	#endregion
}
