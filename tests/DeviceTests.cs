/*
 * Drives four interactive components in a scene that SceneTest clears before each test, so
 * Host.All sees only what the test built. Most tests add the component, step one 0.02 second frame
 * so start-up code runs, then press input or call Interact and check the animation, audio, colour,
 * log text or damage that follows.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The burst shooter, the in-world button, the click logger and the clip speed controller.
/// </summary>
public class DeviceTests : SceneTest
{
	[Fact]
	public void FireButtonLaunchesAProjectileThatDamagesWhatItHits()
	{
		GameObject gun = new GameObject("Gun");
		Animation anim = gun.AddComponent<Animation>();
		// The clip is registered under the looked-up name so the IsPlaying and speed checks below
		// address the same animation state.
		string shoot = StringLookup.cv(-2137415162);
		anim.AddClip(new AnimationClip(), shoot);
		BurstShooter shooter = gun.AddComponent<BurstShooter>();
		shooter.aimReference = new GameObject("Aim");
		// Rotating forward onto +X aims the shot along the x axis toward the target at x = 10.
		shooter.aimReference.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Vector3.right);
		shooter.muzzle = new GameObject("Muzzle").transform;
		shooter.muzzle.position = new Vector3(0, 1, 0);
		shooter.projectilePrefab = Host.Prefab("Projectile");
		shooter.projectilePrefab.AddComponent<WeaponProjectile>();
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(10, 1, 0);
		target.AddComponent<SphereCollider>();
		Health health = target.AddComponent<Health>();
		Host.Frame(0.02f);
		Host.Press(StringLookup.cv(-2137412953));
		Host.Frame(0.02f);
		// Single proves one press spawns exactly one projectile, which starts at the muzzle.
		WeaponProjectile projectile = Assert.Single(Host.All<WeaponProjectile>());
		Near(shooter.muzzle.position, projectile.transform.position);
		Assert.True(anim.IsPlaying(shoot));
		Assert.Equal(5, anim[shoot].speed);
		Host.Frame(0.02f);
		// One 0.02 second frame carries it 1.6 units along x, a speed of 80 units per second.
		Near(new Vector3(1.6f, 1, 0), projectile.transform.position);
		// Run(0.2) is 10 frames; the remaining 8.4 units take about 6 of them at 1.6 per frame,
		// then the hit takes 20 from the starting 100 and removes the projectile.
		Run(0.2f);
		Assert.Equal(80, health.CurrentHealth());
		Assert.True(projectile == null);
	}

	[Fact]
	public void ButtonPlaysRecoloursAndTellsItsListenersOncePerPress()
	{
		GameObject button = new GameObject("Button");
		AudioSource audioSource = button.AddComponent<AudioSource>();
		ActionButton action = button.AddComponent<ActionButton>();
		button.AddComponent<ClickLogger>();
		action.targetObject = new GameObject("Lamp");
		Renderer lamp = action.targetObject.AddComponent<Renderer>();
		action.playClip = Clip(1);
		action.clickSound = Clip(0.5f);
		Host.Frame(0.02f);
		Assert.Equal(action.idleColor, lamp.material.color);
		string log = Log(() => action.Interact(button));
		Assert.Equal(action.pressedColor, lamp.material.color);
		Assert.Contains(StringLookup.cv(-2137414672), log);
		Assert.Same(action.playClip, audioSource.clip);
		Assert.True(audioSource.isPlaying);
		// The click sound plays on another source, since the button's own source holds playClip.
		Assert.Contains(Host.All<AudioSource>(), sound => sound.clip == action.clickSound && sound.isPlaying);
		audioSource.Stop();
		// Stopping the source first lets this show that a second Interact neither logs nor
		// restarts the audio.
		Assert.Empty(Log(() => action.Interact(button)));
		Assert.False(audioSource.isPlaying);
	}

	[Fact]
	public void ClickLoggerLogsItsLine()
	{
		ClickLogger logger = new GameObject("Logger").AddComponent<ClickLogger>();
		// Interact accepts a null caller here; Trim drops the line ending the log writes.
		Assert.Equal(StringLookup.cv(-2137414672), Log(() => logger.Interact(null)).Trim());
	}

	[Fact]
	public void ClipSpeedControllerLoopsTwoClipsAndPlaysTheSecond()
	{
		GameObject model = new GameObject("Model");
		Animation anim = model.AddComponent<Animation>();
		string slow = StringLookup.cv(-2137412163);
		string fast = StringLookup.cv(-2137412145);
		anim.AddClip(new AnimationClip(), slow);
		anim.AddClip(new AnimationClip(), fast);
		model.AddComponent<ClipSpeedController>();
		Host.Frame(0.02f);
		Assert.Equal(0.4f, anim[slow].speed);
		Assert.Equal(3, anim[fast].speed);
		Assert.Equal(WrapMode.Loop, anim[slow].clip.wrapMode);
		Assert.Equal(WrapMode.Loop, anim[fast].clip.wrapMode);
		Assert.True(anim.IsPlaying(fast));
	}
}
