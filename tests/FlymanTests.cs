/*
 * Builds one flying enemy with the clips, audio, ragdoll bone, health and corpse prefab its AI
 * expects, 20 units from a player at the origin. The tests then drive it through idling, hunting,
 * attacks, stagger, death and its start and stop controls, checking animation, position, the
 * navigation agent's destination and the player's health.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The flying enemy's AI: idle, hunting, attacks, stagger, death and its controls.
/// </summary>
public class FlymanTests : SceneTest
{
	/// <summary>
	/// The level with the player at the origin, and a flyman 20 units away from it.
	/// </summary>
	FlymanAI Flyman()
	{
		StartLevel(Vector3.zero);
		GameObject flyman = new GameObject("Flyman");
		flyman.transform.position = new Vector3(0, 0, 20);
		flyman.AddComponent<AudioSource>();
		Animation anim = flyman.AddComponent<Animation>();
		// The AI plays clips by these names, which the IsPlaying checks below rely on.
		foreach (string cycle in new[] { "Idle", "Hunt", "Attack" })
		{
			anim.AddClip(new AnimationClip(), cycle);
		}
		flyman.AddComponent<RagdollControl>();
		flyman.AddComponent<Health>();
		flyman.AddComponent<SphereCollider>();
		GameObject bone = new GameObject("Bone");
		bone.transform.parent = flyman.transform;
		// The bone starts kinematic so the death test can see it handed over to physics.
		bone.AddComponent<Rigidbody>().isKinematic = true;
		GameObject corpse = Host.Prefab("Corpse");
		corpse.AddComponent<Remains>().particleColour = Color.blue;
		GameObject corpsePart = Host.Prefab("Corpse part");
		corpsePart.transform.parent = corpse.transform;
		corpsePart.AddComponent<Renderer>();
		FlymanAI ai = flyman.AddComponent<FlymanAI>();
		ai.idleClips = ai.chaseClips = ai.attackClips = new[] { Clip(0.1f) };
		ai.staggerClips = new[] { Clip(0.5f) };
		ai.deathSound = Clip(1);
		ai.spawnEffectA = Tagged("Effect A");
		ai.spawnEffectB = Tagged("Effect B");
		ai.corpsePrefab = corpse;
		Host.Frame(0.02f);
		return ai;
	}

	[Fact]
	public void IdlesThenHuntsAndAttacksOncePerAttackButNotThroughAWall()
	{
		FlymanAI ai = Flyman();
		GameObject wall = new GameObject("Wall");
		// A sphere of radius 1 at z = 2 stands between the flyman and the player at the origin.
		wall.transform.position = new Vector3(0, 0, 2);
		wall.AddComponent<SphereCollider>().radius = 1;
		Animation anim = ai.GetComponent<Animation>();
		Health health = Player().GetComponent<Health>();
		Run(0.5f);
		Assert.True(anim.IsPlaying("Idle"));
		Assert.Equal(20, ai.transform.position.z);
		ai.StartHunting();
		Run(1);
		Assert.True(anim.IsPlaying("Hunt"));
		// One second of hunting moves it 5 to 7 units in from z = 20.
		Assert.InRange(ai.transform.position.z, 13, 15);
		Run(3);
		Assert.InRange(ai.transform.position.z, -0.1f, 5);
		// After 3 more seconds of closing in it still has not hurt the player through the wall.
		Assert.Equal(100, health.CurrentHealth());
		Object.Destroy(wall);
		Player().transform.position = new Vector3(0, 0, -10);
		Run(3);
		// With the wall gone and the player moved away, 3 seconds bring exactly one 20 point
		// attack.
		Assert.Equal(80, health.CurrentHealth());
		Player().transform.position = new Vector3(0, 0, -20);
		Run(3);
		// A second move brings exactly one more attack, 80 down to 60.
		Assert.Equal(60, health.CurrentHealth());
	}

	[Fact]
	public void AHitStaggersItAndDeathLeavesRemains()
	{
		FlymanAI ai = Flyman();
		NavMeshAgent agent = ai.GetComponent<NavMeshAgent>();
		Health health = ai.GetComponent<Health>();
		Rigidbody bone = ai.GetComponentsInChildren<Rigidbody>()[0];
		ai.StartHunting();
		Run(0.5f);
		health.ApplyDamage(10, Vector3.zero, Vector3.back, Vector3.back, null);
		Assert.Same(ai.staggerClips[0], ai.GetComponent<AudioSource>().clip);
		Player().transform.position = new Vector3(5, 0, 0);
		// 0.4 seconds into the stagger the destination still points at the player's old position.
		Run(0.4f);
		Near(Vector3.zero, agent.destination);
		Run(0.2f);
		// After 0.6 seconds in all, longer than the 0.5 second stagger clip, the chase follows the
		// moved player again.
		Near(new Vector3(5, 0, 0), agent.destination);

		health.ApplyDamage(100, Vector3.zero, Vector3.back, Vector3.back, null);
		Assert.True(ai == null);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Effect A"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Effect B"));
		Remains remains = Object.FindObjectOfType<Remains>();
		Assert.Equal(Color.blue, remains.GetComponentsInChildren<Renderer>()[0].material.color);
		// The death sound is read from the destroyed AI's field and must play on a source that
		// outlives it.
		Assert.Contains(Host.All<AudioSource>(), sound => sound.clip == ai.deathSound && sound.isPlaying);
		Assert.False(bone.isKinematic);
		Near(Vector3.back * 10, bone.velocity);
	}

	[Fact]
	public void StopHuntingDeactivateActivateNoPlayerAndPauseStopAndStartIt()
	{
		FlymanAI ai = Flyman();
		Animation anim = ai.GetComponent<Animation>();
		NavMeshAgent agent = ai.GetComponent<NavMeshAgent>();
		ai.StartHunting();
		Run(0.1f);
		ai.StopHunting();
		Run(0.1f);
		Assert.True(anim.IsPlaying("Idle"));
		float z = ai.transform.position.z;
		Run(0.5f);
		Assert.Equal(z, ai.transform.position.z);
		ai.StartHunting();
		ai.Deactivate();
		Player().transform.position = new Vector3(5, 0, 0);
		Run(0.1f);
		Near(Vector3.zero, agent.destination);
		ai.Activate();
		Run(0.1f);
		Near(new Vector3(5, 0, 0), agent.destination);
		// With time scale zero the frames still run but the destination no longer updates.
		Time.timeScale = 0;
		Player().transform.position = new Vector3(9, 0, 0);
		Run(0.1f);
		Near(new Vector3(5, 0, 0), agent.destination);
		Time.timeScale = 1;
		Object.Destroy(Player());
		Run(0.1f);
		Assert.True(anim.IsPlaying("Idle"));
	}
}
