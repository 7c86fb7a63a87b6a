using UnityEngine;

/// <summary>
/// Runs a game: spawns the player at the spawn point, again after each death, and plays ambient sound.
/// </summary>
public class GameManager : MonoBehaviour, ISpawner
{
	#region Inspector variables
	public GameObject playerPrefab;
	#endregion
	#region Private variables
	SpawnPoint spawnPoint;
	#endregion
	#region Public functions
	public void SetStartingSpawnPoint(SpawnPoint startingSpawnPoint)
	{
		spawnPoint = startingSpawnPoint;
	}
	
	public void StartGame()
	{
		SpawnPlayer();
	}
	#endregion
	#region ISpawner implementation
	/// <summary>
	/// Loops the clip.
	/// </summary>
	public void Spawn(AudioClip clip)
	{
		AudioHelper.PlayClipAtPoint(clip, 1f, null, true);
	}
	
	/// <summary>
	/// The player spawns here from now on.
	/// </summary>
	public void Spawn(SpawnPoint newSpawnPoint)
	{
		spawnPoint = newSpawnPoint;
	}
	
	/// <summary>
	/// Called after a death. A dead player comes back at the spawn point.
	/// </summary>
	public void Spawn(string tag, string name, Vector3 position, Quaternion rotation, Vector3? killedSelfPosition, int corpseLife)
	{
		if (tag == "Player")
		{
			SpawnPlayer();
		}
	}
	#endregion
	#region Private functions
	private void SpawnPlayer()
	{
		Instantiate(playerPrefab, spawnPoint.transform.position, spawnPoint.transform.rotation);
	}
	#endregion
}
