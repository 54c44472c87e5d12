/*
 * The console player: loads the game's scenes on the engine stand-in, runs the frames and turns
 * typed commands into touches, keys, triggers and values, as Unity and the physics would.
 * It holds no game logic: every result it prints comes from the scripts in src/.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player {

	// The PlayerPrefs kept from one run to the next, one "key int|float value" a line, as on a device.
	const string PrefsFile = "PlayerPrefs.txt";

	public static void Main(string[] args) {
		if (File.Exists(PrefsFile)) {
			foreach (string[] p in File.ReadAllLines(PrefsFile).Select(l => l.Split(' '))) {
				Engine.Prefs[p[0]] = p[1] == "int" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture);
			}
		}
		Begin(args.Contains("--hd"), args.FirstOrDefault(a => a != "--hd") ?? "Splash");
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
		File.WriteAllLines(PrefsFile, Engine.Prefs.Select(p => p.Key + (p.Value is int ? " int " : " float ") + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
	}

	/// <summary>Starts a run on a 1024x768 screen (2048x1536 with hd) at the named scene.</summary>
	public static void Begin(bool hd, string scene) {
		Engine.Reset();
		Screen.SetResolution(hd ? 2048 : 1024, hd ? 1536 : 768, true);
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel(scene);
	}

	/// <summary>Carries out one command; false once the run has ended.</summary>
	public static bool Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string name = string.Join(" ", words.Skip(1));
		try {
			Command(words, name);
		} catch (Exception e) when (e is NullReferenceException || e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Engine.Log("cannot do: " + line);
		}
		return !Engine.QuitRequested && words.FirstOrDefault() != "quit";
	}

	static void Command(string[] words, string name) {
		switch (words.FirstOrDefault()) {
			case null: break;
			case "tap": Tap(Find(name)); break;
			case "key":
				Engine.KeysUp.Add(Enum.Parse<KeyCode>(name));
				Engine.Frame();
				Engine.KeysUp.Clear();
				break;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
				break;
			case "enter":
			case "exit":
				GameObject car = Find("Car");
				Engine.Trigger(Find(name), car ? car.collider : null, words[0] == "enter");
				break;
			case "break": UnityEngine.Object.DestroyImmediate(Find(name).hingeJoint); break;
			case "set":
				int n = words.Length;
				Set(Find(string.Join(" ", words.Skip(1).Take(n - 4))).GetComponent(words[n - 3]), words[n - 2], words[n - 1]);
				break;
			case "show": Show(); break;
			case "prefs":
				foreach (var pref in Engine.Prefs) Engine.Log(pref.Key + " " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
				break;
			case "quit": break;
			default: Engine.Log("unknown command: " + string.Join(" ", words)); break;
		}
	}

	/// <summary>The scene's object of that name, active or not.</summary>
	public static GameObject Find(string name) {
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	// The finger begins on the centre of the texture this frame and lifts the next, unless the
	// first frame left the scene.
	static void Tap(GameObject target) {
		Rect r = target.guiTexture.pixelInset;
		Touch touch = new Touch { position = new Vector2(r.x + r.width / 2, r.y + r.height / 2), phase = TouchPhase.Began };
		Engine.Touches.Add(touch);
		Engine.Frame();
		Engine.Touches.Clear();
		if (!target || Engine.QuitRequested) return;
		touch.phase = TouchPhase.Ended;
		Engine.Touches.Add(touch);
		Engine.Frame();
		Engine.Touches.Clear();
	}

	static void Set(Component component, string member, string text) {
		FieldInfo field = component.GetType().GetField(member);
		PropertyInfo property = field == null ? component.GetType().GetProperty(member) : null;
		Type type = field != null ? field.FieldType : property.PropertyType;
		object value;
		if (type == typeof(Vector3)) {
			float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			value = new Vector3(v[0], v[1], v[2]);
		} else if (type.IsEnum) {
			value = Enum.Parse(type, text);
		} else {
			value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
		if (field != null) field.SetValue(component, value);
		else property.SetValue(component, value);
	}

	static void Show() {
		Engine.Log("scene " + Application.loadedLevelName);
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)).Where(t => ((GUITexture)t).enabled)) {
			Engine.Log("texture " + t.name + " " + t.pixelInset);
		}
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)).Where(t => ((GUIText)t).enabled)) {
			Engine.Log("text " + t.name + " \"" + t.text.Replace("\n", "\\n") + "\" " + t.material.color + " " + t.pixelOffset);
		}
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource))) {
			Engine.Log(string.Format(CultureInfo.InvariantCulture, "audio {0} playing={1} volume={2:0.###} time={3:0.###}", a.name, a.isPlaying, a.volume, a.time));
		}
		foreach (Camera c in UnityEngine.Object.FindObjectsOfType(typeof(Camera))) {
			Engine.Log(string.Format(CultureInfo.InvariantCulture, "camera {0} position={1} fov={2:0.##}", c.name, c.transform.position, c.fov));
		}
	}
}
