/*
 * Checks three per-frame effect components by stepping many 0.02 second frames, asserting
 * invariants on every frame and a spread that must appear across them, and checks the oscillator's
 * arithmetic directly without a scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The line and light effects, and the oscillator.
/// </summary>
public class EffectTests : SceneTest
{
	[Fact]
	public void IcicleHangsStraightDownAndTurnsBackIntoItsRange()
	{
		GameObject icicle = new GameObject("Icicle");
		icicle.transform.position = new Vector3(1, 2, 3);
		LineRenderer line = icicle.AddComponent<LineRenderer>();
		Icicle script = icicle.AddComponent<Icicle>();
		// Equal minimum and maximum delays fix the delay to one value instead of a range.
		script.minVelocityDelay = script.maxVelocityDelay = 100;
		List<float> lengths = new List<float>();
		for (int frame = 0; frame < 500; frame++)
		{
			Host.Frame(0.02f);
			Near(icicle.transform.position, line.GetPosition(0));
			float length = line.GetPosition(0).y - line.GetPosition(1).y;
			Near(icicle.transform.position + Vector3.down * length, line.GetPosition(1));
			Assert.InRange(length, 1 - 0.07f, 5 + 0.07f);
			lengths.Add(length);
		}
		// A spread above 2 across the 10 simulated seconds proves the length really moves rather
		// than sitting at one value.
		Assert.True(lengths.Max() - lengths.Min() > 2);
	}

	[Fact]
	public void LaserMeshBlinksItsGridButNeverHidesItAll()
	{
		GameObject mesh = new GameObject("Laser mesh");
		mesh.AddComponent<LaserMesh>();
		Host.Frame(0.02f);
		LineRenderer[] lines = mesh.GetComponentsInChildren<LineRenderer>();
		Assert.Equal(12, lines.Length);
		// The 12 lines split into 6 horizontal and 6 vertical grid lines.
		Assert.Equal(6, lines.Count(line => line.GetPosition(0).y == line.GetPosition(1).y));
		Assert.Equal(6, lines.Count(line => line.GetPosition(0).x == line.GetPosition(1).x));
		HashSet<LineRenderer> hidden = new HashSet<LineRenderer>();
		bool shownAgain = false;
		for (int frame = 0; frame < 250; frame++)
		{
			Host.Frame(0.02f);
			Assert.Contains(lines, line => line.enabled);
			// This runs before the current frame's hidden lines are added, so a line counts as
			// shown again only if an earlier frame hid it.
			shownAgain |= lines.Any(line => line.enabled && hidden.Contains(line));
			hidden.UnionWith(lines.Where(line => !line.enabled));
		}
		Assert.True(shownAgain);
	}

	[Fact]
	public void LightBlinkSwitchesTheLight()
	{
		GameObject lamp = new GameObject("Lamp");
		Light light = lamp.AddComponent<Light>();
		lamp.AddComponent<LightBlink>();
		int switches = 0;
		for (int frame = 0; frame < 50; frame++)
		{
			bool was = light.enabled;
			Host.Frame(0.02f);
			switches += light.enabled == was ? 0 : 1;
		}
		// 50 frames are one simulated second, so more than 5 switches means it blinks several
		// times a second.
		Assert.True(switches > 5);
	}

	[Fact]
	public void OscillatorAddsTheChangeOfItsWave()
	{
		Oscillator oscillator = new Oscillator(2, 3, true);
		float value = oscillator.Oscillate(7, 0.1f);
		Assert.Equal(7, value);
		for (int call = 0; call < 5; call++)
		{
			value = oscillator.Oscillate(value, 0.1f);
		}
		// The expected value is 7 + 3 · (cos 1 − 1) ≈ 7 − 1.379 = 5.621, matched to four decimals.
		Assert.Equal(7 + 3 * (Mathf.Cos(1) - 1), value, 4);
	}
}
