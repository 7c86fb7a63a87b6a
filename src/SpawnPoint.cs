using UnityEngine;

/// <summary>
/// Marks a place where the player spawns, by its transform.
/// </summary>
public class SpawnPoint : MonoBehaviour
{
}
