using UnityEngine;

/// <summary>
/// Used for selecting which type of game we are playing.
/// </summary>
public class GameModeSelector : MonoBehaviour
{
	/// <summary>
	/// Static, so the value lasts across scene loads. Setting it false before reload starts the
	/// level straight away.
	/// </summary>
	public static bool showMenu = true;
	#region Inspector variables
	public GameObject gameModePrefab;
	public SpawnPoint spawnPoint;
	public GameObject menuPrefabA;
	public GameObject menuPrefabB;
	#endregion
	#region Private functions
	private void SetupFullscreen()
	{
		Instantiate(menuPrefabB);
		Instantiate(menuPrefabA);
	}
	
	/// <summary>
	/// Skips the menu and starts the game at the inspector spawn point.
	/// </summary>
	private void SetupOld()
	{
		GameManager gameManager = Instantiate(gameModePrefab).GetComponent<GameManager>();
		gameManager.SetStartingSpawnPoint(spawnPoint);
		gameManager.StartGame();
	}
	#endregion
	// Use this for initialization
	public void Start ()
	{
		if (showMenu)
		{
			SetupFullscreen();
		}
		else
		{
			SetupOld();
		}
	}
}
