/*
 * Checks Health through the Probe handler, which records what Health hands it: damage and the
 * strength passed on, knockback that skips the player, death with its delayed destroy, falling out
 * of the level, and the healing caps.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Health: damage, knockback, death and its handler, falling, and the healing rules.
/// </summary>
public class HealthTests : SceneTest
{
	[Fact]
	public void DamageLowersHpHandsOnItsStrengthAndKnocksBackAllButThePlayer()
	{
		StartLevel(Vector3.zero);
		GameObject enemy = new GameObject("Enemy");
		Health health = enemy.AddComponent<Health>();
		enemy.AddComponent<CharacterControl>();
		Probe probe = enemy.AddComponent<Probe>();
		Player().AddComponent<CharacterControl>();
		Host.Frame(0.02f);
		health.ApplyDamage(20, Vector3.zero, new Vector3(2, 0, 0), Vector3.zero, null);
		Assert.Equal(80, health.CurrentHealth());
		// 20 damage out of 100 reaches the handler as a strength of 0.2.
		Assert.Equal(0.2f, probe.strength, 4);
		Near(new Vector3(2, 0, 0), enemy.transform.position);
		Player().GetComponent<Health>().ApplyDamage(20, Vector3.zero, new Vector3(2, 0, 0), Vector3.zero, null);
		// The player gets the same push but stays at the origin.
		Near(Vector3.zero, Player().transform.position);
	}

	[Fact]
	public void DeathRefreshesWaitsForTheHandlerAndTellsTheSpawner()
	{
		SpawnPoint spawnPoint = StartLevel(new Vector3(0, 1, 0));
		GameObject enemy = new GameObject("Enemy");
		Health health = enemy.AddComponent<Health>();
		Probe probe = enemy.AddComponent<Probe>();
		probe.destroyDelay = 1;
		Host.Frame(0.02f);
		health.ApplyDamage(100, Vector3.zero, Vector3.zero, Vector3.zero, null);
		Assert.True(probe.refreshed);
		health.TakeDamage(10, null);
		// After death only one hit has reached the handler, and health stays at 0.
		Assert.Equal(1, probe.hits);
		Assert.Equal(0, health.CurrentHealth());
		Run(0.9f);
		Assert.False(enemy == null);
		Run(0.2f);
		// The object lasts through 0.9 seconds and is gone by 1.1, matching the 1 second delay the
		// handler returned.
		Assert.True(enemy == null);

		GameObject player = Player();
		// Falling to y = −36 destroys the player, and a new one appears at the spawn point.
		Walk(player, new Vector3(0, -36, 0));
		Assert.True(player == null);
		Near(spawnPoint.transform.position, Player().transform.position);
	}

	[Fact]
	public void HealingIsCappedAndNeverLowersHealth()
	{
		StartLevel(Vector3.zero);
		GameObject thing = new GameObject("Thing");
		Health health = thing.AddComponent<Health>();
		health.TakeDamage(60, null);
		Assert.Equal(0.4f, health.HealthRatio(), 4);
		health.Heal(40);
		Assert.Equal(80, health.CurrentHealth());
		health.Heal(40);
		Assert.Equal(100, health.CurrentHealth());
		health.Overheal();
		// Overheal lifts health past the 100 cap to 150, and a later Heal leaves it there instead
		// of lowering it.
		Assert.Equal(150, health.CurrentHealth());
		health.Heal(40);
		Assert.Equal(150, health.CurrentHealth());
		health.ResetHealth();
		Assert.Equal(100, health.CurrentHealth());
		health.Kill();
		Assert.Equal(0, health.CurrentHealth());
		Assert.True(thing == null);
	}
}
