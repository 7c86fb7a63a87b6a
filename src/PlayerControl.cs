using UnityEngine;

/// <summary>
/// Finds the player.
/// </summary>
public static class PlayerControl
{
	#region Public functions
	/// <summary>
	/// The live object tagged "Player", or null.
	/// </summary>
	public static GameObject getPlayerObject()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}
	#endregion
}
