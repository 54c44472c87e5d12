using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the game through the player, from empty preferences, and reads its log.
public abstract class Game : IDisposable {
	protected readonly List<string> Log = new List<string>();

	protected Game() {
		PlayerPrefs.DeleteAll();
		Engine.Output = Log.Add;
	}

	// No script may throw on the way.
	public void Dispose() {
		Assert.DoesNotContain(Log, line => line.StartsWith("Exception:"));
	}

	protected static void Start(string scene, params string[] commands) {
		Player.Begin(false, scene);
		Do(commands);
	}

	protected static void Do(params string[] commands) {
		foreach (string command in commands) Player.Run(command);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static GUIText Text(string name) { return Player.Find(name).guiText; }

	protected static GUITexture Tex(string name) { return Player.Find(name).guiTexture; }

	// Whether the element is drawn: its object is in the scene and active, and it is enabled.
	protected static bool Shown(string name) {
		GameObject o = Player.Find(name);
		return o && o.activeInHierarchy && (o.guiTexture ? o.guiTexture.enabled : o.guiText.enabled);
	}
}
