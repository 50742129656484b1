using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a launch of the start's layout with the profile that a first launch saves
/// (name, P04, sound volume), and reads the log.
/// </summary>
public abstract class GameTest {
	protected readonly StringWriter log = new StringWriter();

	protected GameTest() {
		Debug.isDebugBuild = true;
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("username", "Ann");
		PlayerPrefs.SetInt("P04", 1);
		PlayerPrefs.SetFloat("AudioFxVolume", 0.7f);
		Console.SetOut(log);
		Scene.Build();
		Host.Step();
	}

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Get<GUIText>(name).text; }

	protected static void Touch(string other) { Scene.Touch(Scene.Player.gameObject, other); }

	protected static void Hit(int times) { for (int i = 0; i < times; i++) Touch("Walls"); }

	protected static GameObject EnemyShip(int seed) {
		UnityEngine.Random.seed = seed;
		var ship = (GameObject)UnityEngine.Object.Instantiate(Get<EnemySpawner>("_EnemySpawner").EnemyShip, new Vector3(5, 0, 0), Quaternion.identity);
		Host.Step();
		return ship;
	}

	protected static List<GameObject> Ships() { return GameObject.all.FindAll(g => g.live && g.GetComponent<EnemyLife>()); }
}
