using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a first launch of the start's layout, with no saved prefs, and reads the log.</summary>
public abstract class GameTest {
	protected readonly StringWriter log = new StringWriter();

	protected GameTest() {
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
		Scene.Build();
		Host.Step();
	}

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }

	protected static void Touch(string other) { Scene.Touch(Scene.Player.gameObject, other); }
}
