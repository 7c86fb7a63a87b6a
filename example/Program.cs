using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for a small level, on the engine's stand-in. It builds the
/// level's objects as its scene holds them, runs frames and prints the player once a second.
/// </summary>
static class Program
{
	#region Private functions
	static void Main()
	{
		GameModeSelector.showMenu = false;
		SpawnPoint spawnPoint = new GameObject("Spawn point").AddComponent<SpawnPoint>();
		spawnPoint.transform.position = new Vector3(3, 1, 4);
		GameObject playerPrefab = Host.Prefab("Player");
		playerPrefab.tag = "Player";
		playerPrefab.AddComponent<Health>();
		playerPrefab.AddComponent<SphereCollider>();
		GameObject gameModePrefab = Host.Prefab("Game mode");
		gameModePrefab.AddComponent<GameManager>().playerPrefab = playerPrefab;
		GameModeSelector selector = new GameObject("Game mode selector").AddComponent<GameModeSelector>();
		selector.gameModePrefab = gameModePrefab;
		selector.spawnPoint = spawnPoint;
		for (int frame = 1; frame <= 180; frame++)
		{
			Host.Frame(1 / 60f);
			if (frame % 60 == 0)
			{
				GameObject player = PlayerControl.getPlayerObject();
				Console.WriteLine("t=" + Time.time.ToString("F1") + "s player at " + player.transform.position + " health " + player.GetComponent<Health>().CurrentHealth());
			}
		}
	}
	#endregion
}
