/*
 * Copies the effect prefab into the scene at the given position and rotation.
 */
using UnityEngine;

/// <summary>
/// Spawns effects.
/// </summary>
public static class EffectSpawner
{
	#region Public functions
	public static void Spawn(GameObject effectPrefab, Vector3 position, Quaternion rotation)
	{
		Object.Instantiate(effectPrefab, position, rotation);
	}
	#endregion
}
