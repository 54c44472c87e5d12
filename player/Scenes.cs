/*
 * The game's scenes as the player builds them: each object with its scripts and the references
 * that the inspector would hold. An _HD scene is built as its plain twin. Inspector fields that a
 * scene doesn't set get objects of their own, named by the field's path, with blank placeholders.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	// The array lengths that the scripts index.
	static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> {
		{ "BaseHelp", 4 }, { "HudHelp", 6 }, { "StarsBasic", 3 }, { "StarsJunk", 3 }, { "StarsInverse", 3 },
		{ "OverrunOutput", 2 }, { "camSettings", 3 }
	};

	static int spots;

	public static bool Build(string scene) {
		GameObject tip = GameObject.Find("loader.tip");
		if (tip && tip.guiText.enabled) Engine.Log("[loading] " + tip.guiText.text);
		spots = 0;
		string name = scene.EndsWith("_HD") ? scene.Substring(0, scene.Length - 3) : scene;
		int track;
		switch (name) {
			case "Splash":
				Script<SplashController>(new GameObject("Splash")).NoticeHD.gameObject.AddComponent<CheckHD>();
				return true;
			case "2_Help":
				Script<HelpController>(new GameObject("Help"));
				return true;
			case "FirstStartHelp":
				Script<FirstStartHelp>(new GameObject("FirstStartHelp"));
				return true;
			case "MainMenu": {
				GameObject cam = MenuCamera();
				GameObject music = Music();
				MainMenuController menu = Script<MainMenuController>(cam, m => m.MusicNode = music);
				Script<DisplayScreenRes>(Text("ScreenRes"));
				Script<GuiFixedPos>(menu.OptionsDialog.background.gameObject);
				menu.loader.tip.gameObject.AddComponent<GuiTextPos>();
				return true;
			}
			case "SelectMenu": {
				GameObject cam = MenuCamera();
				Music();
				SelectMenuController menu = Script<SelectMenuController>(cam, m => m.LockLevel = true);
				GameObject panel = Texture("Statistics");
				ShowStatistics.StatisticsOut stats = Script<ShowStatistics>(panel).statisticsOut;
				Script<AdminStatsPos>(panel, a => a.time = new AdminStatsPos.Times {
					JunkGold = stats.JunkTimeGold, JunkSilver = stats.JunkTimeSilver, JunkBronze = stats.JunkTimeBronze,
					OverrunGold = stats.OverrunTimeGold, OverrunSilver = stats.OverrunTimeSilver, OverrunBronze = stats.OverrunTimeBronze
				});
				Script<CheatRecordButton>(new GameObject("CheatRecord"));
				return true;
			}
		}
		if (!name.StartsWith("TrackID_") || !int.TryParse(name.Substring(8), out track) || track < 1 || track > LevelProps.Stats.Length) {
			return false;
		}
		Track(track);
		return true;
	}

	static void Track(int id) {
		GameObject player = new GameObject("Player");
		GameObject car = Child("Car", player.transform);
		foreach (Type type in new[] { typeof(Drivetrain), typeof(CarDynamics), typeof(MobileCarController), typeof(AxisCarController), typeof(Arcader), typeof(Rigidbody), typeof(Collider) }) {
			car.AddComponent(type);
		}
		AeroGuardianceSystem ags = car.AddComponent<AeroGuardianceSystem>();
		ags.wFL = Child("WheelFL", car.transform).AddComponent<Wheel>();
		ags.wFR = Child("WheelFR", car.transform).AddComponent<Wheel>();
		ags.wRL = Child("WheelRL", car.transform).AddComponent<Wheel>();
		ags.wRR = Child("WheelRR", car.transform).AddComponent<Wheel>();
		GameObject finish = new GameObject("FinishZone");
		finish.AddComponent<TriggerZone_Finish>();
		GameObject[] checkpoints = { new GameObject("CheckpointFinish"), new GameObject("CheckpointA"), new GameObject("CheckpointB") };
		foreach (GameObject checkpoint in checkpoints) checkpoint.AddComponent<CheckpointZone>();
		GameObject link = new GameObject("JunkLink");
		link.AddComponent<HingeJoint>();
		GameObject[] steering = {
			Steer("SteerLeft", HudInterfacePos.CalcPosFrom.BottomLeft, true, false),
			Steer("SteerRight", HudInterfacePos.CalcPosFrom.BottomRight, false, true)
		};

		LevelController level = Script<LevelController>(player, l => {
			l.TrackID = id;
			l.PlayerCar = car;
			l.FinishZone = finish;
			l.circuit = new LevelController.Circuit { checkpointFinish = checkpoints[0], checkpointA = checkpoints[1], checkpointB = checkpoints[2] };
			l.JunkmodeObjectGroup = new[] { link };
			l.HideOnDialog = steering;
		});
		player.AddComponent<SaveStatistics>();
		Script<JunkModeController>(player, j => { j.PlayerCar = car; j.JunkLink = link; });
		level.OverrunOutput[0].AddComponent<GUIText>();
		Script<HudTextPos>(level.TimeField.gameObject, t => {
			t.position.basicMode.width = 20; t.position.basicMode.heigth = 30;
			t.position.hdMode.width = 40; t.position.hdMode.heigth = 60;
		});
		Script<HudTextPos>(level.ConeCountField.gameObject, t => {
			t.calcPosFrom = HudTextPos.CalcPosFrom.TopCenter;
			t.position.basicMode.heigth = 30;
			t.position.hdMode.heigth = 60;
		});
		Script<HudGuiPos>(level.successMenu.Base.gameObject, g => g.position.hdMode.heigthSub = 20);

		Script<CameraController>(new GameObject("Main Camera"), c => {
			c.gameObject.AddComponent<Camera>();
			c.PlayerCar = car.transform;
			c.Switchable = true;
			c.camSettings = new CameraController.CamSettings[3];
			for (int i = 0; i < 3; i++) {
				c.camSettings[i] = new CameraController.CamSettings { target = car.transform, distance = 5 + 3 * i, height = 3 + i };
			}
		});
		Script<DisplayCurrentKmH>(Text("Speed"), d => d.CarObject = car);
	}

	static GameObject Steer(string name, HudInterfacePos.CalcPosFrom from, bool hide, bool opposite) {
		GameObject steer = Texture(name);
		Script<HudInterfacePos>(steer, h => {
			h.calcPosFrom = from;
			h.HideOnAccelerometer = hide;
			h.isOppositeOnAccelerometer = opposite;
			h.powerOfTwoSize = new HudInterfacePos.PotSizes { basic = 128, basicTab = 174, HD = 342, HDTab = 392 };
		});
		return steer;
	}

	static GameObject MenuCamera() {
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		CamMenuFX fx = Script<CamMenuFX>(cam);
		fx.From.localPosition = new Vector3(0, 5, -20);
		fx.To.localPosition = new Vector3(0, 1, -10);
		return cam;
	}

	static GameObject Music() {
		GameObject music = new GameObject("MusicNode");
		Script<ContinuousMusicController>(music);
		return music;
	}

	/// <summary>Adds the script, lets the scene set its values, then fills the references left empty.</summary>
	static T Script<T>(GameObject owner, Action<T> setup = null) where T : Component {
		T script = owner.AddComponent<T>();
		Fill(script, "", owner.transform, false);
		if (setup != null) setup(script);
		Fill(script, "", owner.transform, true);
		return script;
	}

	// The first pass makes only the [Serializable] groups, so that a scene can set values in them.
	static void Fill(object target, string path, Transform parent, bool references) {
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (field.IsDefined(typeof(HideInInspector))) continue;
			object value = field.GetValue(target);
			string name = path + field.Name;
			Type type = field.FieldType;
			if (value != null) {
				if (Serializable(type)) Fill(value, name + ".", parent, references);
			} else if (!references) {
				if (Serializable(type)) field.SetValue(target, Make(type, name, parent, false));
			} else if (type.IsArray) {
				Array array = Array.CreateInstance(type.GetElementType(), Lengths.GetValueOrDefault(field.Name));
				for (int i = 0; i < array.Length; i++) array.SetValue(Make(type.GetElementType(), name + "[" + i + "]", parent, true), i);
				field.SetValue(target, array);
			} else {
				field.SetValue(target, Make(type, name, parent, true));
			}
		}
	}

	static bool Serializable(Type type) {
		return type.IsClass && type.IsDefined(typeof(SerializableAttribute), false);
	}

	static object Make(Type type, string name, Transform parent, bool references) {
		if (type == typeof(GUITexture)) return Texture(name, parent).guiTexture;
		if (type == typeof(GUIText)) return Text(name, parent).guiText;
		if (type == typeof(Transform)) return Child(name, parent).transform;
		if (type == typeof(Texture2D)) return new Texture2D(64, 64) { name = name };
		if (type == typeof(Font)) return new Font { name = name };
		if (type == typeof(GameObject)) {
			GameObject made = Child(name, parent);
			made.AddComponent<Animation>();
			return made;
		}
		if (!Serializable(type)) return null;
		object group = Activator.CreateInstance(type);
		Fill(group, name + ".", parent, references);
		return group;
	}

	static GameObject Child(string name, Transform parent) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	// A GUI texture with a blank placeholder, on a spot of its own so that a tap lands on it alone.
	static GameObject Texture(string name, Transform parent = null) {
		GameObject made = Child(name, parent);
		made.AddComponent<Animation>();
		GUITexture texture = made.AddComponent<GUITexture>();
		texture.texture = new Texture2D(64, 64) { name = name };
		texture.pixelInset = new Rect(10 + spots % 14 * 72, 10 + spots / 14 * 56, 64, 48);
		spots++;
		return made;
	}

	static GameObject Text(string name, Transform parent = null) {
		GameObject made = Child(name, parent);
		made.AddComponent<GUIText>();
		return made;
	}
}
