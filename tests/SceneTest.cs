using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears the stand-in's scene before each test, and builds and runs objects as a scene would.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Clear();
		GameModeSelector.showMenu = false;
	}

	/// <summary>
	/// The level as the start builds it: a spawn point, the game mode with its player prefab, and the
	/// selector, then its first frame.
	/// </summary>
	protected static SpawnPoint StartLevel(Vector3 spawnAt)
	{
		GameObject playerPrefab = Tagged("Player");
		playerPrefab.AddComponent<Health>();
		playerPrefab.AddComponent<SphereCollider>();
		GameObject gameModePrefab = Host.Prefab("Game mode");
		gameModePrefab.AddComponent<GameManager>().playerPrefab = playerPrefab;
		GameModeSelector selector = new GameObject("Selector").AddComponent<GameModeSelector>();
		selector.gameModePrefab = gameModePrefab;
		selector.spawnPoint = SpawnPointAt(spawnAt);
		Host.Frame(0.02f);
		return selector.spawnPoint;
	}

	protected static SpawnPoint SpawnPointAt(Vector3 position)
	{
		SpawnPoint spawnPoint = new GameObject("Spawn point").AddComponent<SpawnPoint>();
		spawnPoint.transform.position = position;
		return spawnPoint;
	}

	protected static GameObject Tagged(string tag)
	{
		GameObject prefab = Host.Prefab(tag);
		prefab.tag = tag;
		return prefab;
	}

	/// <summary>
	/// A trigger volume of radius 1 with the script on it.
	/// </summary>
	protected static T Trigger<T>(Vector3 position) where T : Component
	{
		GameObject trigger = new GameObject(typeof(T).Name);
		trigger.transform.position = position;
		SphereCollider volume = trigger.AddComponent<SphereCollider>();
		volume.radius = 1;
		volume.isTrigger = true;
		return trigger.AddComponent<T>();
	}

	protected static GameObject Player()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}

	protected static void Walk(GameObject walker, Vector3 to)
	{
		walker.transform.position = to;
		Host.Frame(0.02f);
	}

	protected static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
		{
			Host.Frame(0.02f);
		}
	}

	protected static AudioClip Clip(float seconds)
	{
		return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}

	/// <summary>
	/// What the action writes to the log.
	/// </summary>
	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
