using UnityEngine;

/// <summary>
/// Spawns what the level asks for: ambient sound, a new spawn point, and what follows a death.
/// </summary>
public interface ISpawner
{
	void Spawn(AudioClip clip);
	void Spawn(SpawnPoint spawnPoint);
	void Spawn(string tag, string name, Vector3 position, Quaternion rotation, Vector3? killedSelfPosition, int corpseLife);
}
