/*
 * Builds a level with StartLevel and moves objects into trigger volumes by setting their position
 * and stepping one frame, checking whom each trigger reacts to and how often.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The level: the start, checkpoints, ambient sound, pickups and lava.
/// </summary>
public class LevelTests : SceneTest
{
	[Fact]
	public void StartSpawnsThePlayerAtTheSpawnPointOrShowsTheMenu()
	{
		SpawnPoint spawnPoint = StartLevel(new Vector3(3, 1, 4));
		Assert.NotNull(Object.FindObjectOfType<GameManager>());
		Near(spawnPoint.transform.position, Player().transform.position);

		Host.Clear();
		// With the menu flag set, the selector creates both menus and spawns no player.
		GameModeSelector.showMenu = true;
		GameModeSelector selector = new GameObject("Selector").AddComponent<GameModeSelector>();
		selector.menuPrefabA = Tagged("Menu A");
		selector.menuPrefabB = Tagged("Menu B");
		Host.Frame(0.02f);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Menu A"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Menu B"));
		Assert.Null(Player());
	}

	[Fact]
	public void CheckpointBecomesTheRespawnPointOnceAndOnlyForThePlayer()
	{
		StartLevel(Vector3.zero);
		InvisibleCheckpointTrigger first = Trigger<InvisibleCheckpointTrigger>(new Vector3(10, 0, 0));
		first.spawnPoint = SpawnPointAt(new Vector3(10, 0, 5));
		InvisibleCheckpointTrigger second = Trigger<InvisibleCheckpointTrigger>(new Vector3(20, 0, 0));
		second.spawnPoint = SpawnPointAt(new Vector3(20, 0, 5));
		GameObject stranger = new GameObject("Stranger");
		stranger.AddComponent<SphereCollider>();
		// The stranger has a collider but no Player tag, and its entry must not move the respawn
		// point.
		Walk(stranger, second.transform.position);
		Walk(Player(), first.transform.position);
		Walk(Player(), second.transform.position);
		// Returning to the first checkpoint leaves the second as the respawn point.
		Walk(Player(), first.transform.position);
		Player().GetComponent<Health>().Kill();
		Near(second.spawnPoint.transform.position, Player().transform.position);
	}

	[Fact]
	public void ForestTriggerLoopsItsClipOnce()
	{
		StartLevel(Vector3.zero);
		ForestTrigger forest = Trigger<ForestTrigger>(new Vector3(10, 0, 0));
		forest.ambientClip = Clip(2);
		Walk(Player(), forest.transform.position);
		AudioSource sound = Assert.Single(Host.All<AudioSource>());
		Assert.Same(forest.ambientClip, sound.clip);
		Run(3);
		// Still playing after 3 seconds of a 2 second clip shows that it loops.
		Assert.True(sound.isPlaying);
		Object.Destroy(sound.gameObject);
		Walk(Player(), Vector3.zero);
		Walk(Player(), forest.transform.position);
		// Entering again creates no new source, so the ambient sound starts only once.
		Assert.Empty(Host.All<AudioSource>());
	}

	[Fact]
	public void HealthPickupHealsThePlayerAndIsGone()
	{
		StartLevel(Vector3.zero);
		HealthPickup pickup = Trigger<HealthPickup>(new Vector3(10, 0, 0));
		pickup.pickupSound = Clip(1);
		GameObject stranger = new GameObject("Stranger");
		stranger.AddComponent<SphereCollider>();
		Walk(stranger, pickup.transform.position);
		Assert.False(pickup == null);
		Health health = Player().GetComponent<Health>();
		health.TakeDamage(50, null);
		Walk(Player(), pickup.transform.position);
		// From 50 the pickup heals 40, to 90.
		Assert.Equal(90, health.CurrentHealth());
		Assert.True(pickup == null);
		// The sound is read from the destroyed pickup and must play on a source that outlives it.
		Assert.Contains(Host.All<AudioSource>(), sound => sound.clip == pickup.pickupSound && sound.isPlaying);
	}

	[Fact]
	public void LavaTakesAHundredFromThePlayer()
	{
		SpawnPoint spawnPoint = StartLevel(Vector3.zero);
		Lava lava = Trigger<Lava>(new Vector3(10, 0, 0));
		GameObject player = Player();
		Walk(player, lava.transform.position);
		Assert.True(player == null);
		Near(spawnPoint.transform.position, Player().transform.position);
		Health health = Player().GetComponent<Health>();
		health.Overheal();
		Walk(Player(), lava.transform.position);
		// From the overhealed 150 the lava takes 100, leaving 50, where at 100 it killed the
		// player.
		Assert.Equal(50, health.CurrentHealth());
	}
}
