// The host's part of Unity for the game's scripts, and no more: it lays out each scene in code as the editor would
// have, runs frames as the engine does (Awake and Start on what comes active, then Update on every active object)
// and takes one command a line from standard input, printing after each what a player would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host {
	/// <summary>The build settings: the menu loads the level below it on back, and Track1 for a race.</summary>
	static readonly string[] levels = { "splash", "Menu", "Track1" };
	static readonly HashSet<GameObject> started = new HashSet<GameObject>();
	public static CarSelection menu;
	public static rewardedVideo reward;

	public static void Main() {
		Open();
		Console.WriteLine(Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
			Console.WriteLine(Show());
		}
		PlayerPrefs.Save(); // as the engine does on quit
	}

	/// <summary>Loads the menu scene and runs its first frame.</summary>
	public static void Open() {
		Application.levels = levels;
		Application.LoadLevel(1);
		Frame();
	}

	/// <summary>A method of CarSelection or rewardedVideo, with the object to select first; Escape; or frame N.</summary>
	public static void Command(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		int frames = words[0] == "frame" ? int.Parse(words[1]) : 1;
		if (words[0] == "Escape") Input.keyDownThisFrame = KeyCode.Escape;
		else if (words[0] != "frame") Click(words[0], words.Length > 1 ? GameObject.Find(words[1]) : null);
		for (int i = 0; i < frames; i++) Frame();
	}

	static void Click(string methodName, GameObject selected) {
		EventSystem.current.SetSelectedGameObject(selected);
		MonoBehaviour script = typeof(CarSelection).GetMethod(methodName) != null ? (MonoBehaviour)menu : reward;
		MethodInfo method = script == null ? null : script.GetType().GetMethod(methodName);
		if (method == null) {
			Console.WriteLine("no such command here: " + methodName);
			return;
		}
		// As the engine does, an exception in a button's handler is logged and the game goes on.
		try { method.Invoke(script, null); } catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.Message); }
	}

	public static void Frame() {
		if (Application.AdvanceLoading()) LayOut(levels[Application.loadedLevel]);
		List<GameObject> waking = GameObject.all.Where(g => g.activeInHierarchy && !started.Contains(g)).ToList();
		started.UnionWith(waking);
		foreach (GameObject g in waking) g.SendMessage("Awake");
		foreach (GameObject g in waking) g.SendMessage("Start");
		foreach (GameObject g in GameObject.all.ToArray())
			if (g.activeInHierarchy) g.SendMessage("Update");
		Input.keyDownThisFrame = KeyCode.None;
	}

	static void LayOut(string level) {
		started.Clear();
		menu = null;
		reward = null;
		if (level == "Menu") {
			LayOutMenu();
		} else if (level == "Track1") {
			new GameObject("Player").tag = "Player";
			GameObject ramp = new GameObject("ramp");
			ramp.transform.position = new Vector3(2, 0, 30);
			ramp.AddComponent<rampPosition>();
		} else {
			new GameObject("splash").AddComponent<splash>();
		}
	}

	static void LayOutMenu() {
		GameObject controller = new GameObject("CarSelection");
		controller.AddComponent<AudioSource>();
		menu = controller.AddComponent<CarSelection>();
		Wire(menu);
		foreach (GameObject panel in new[] { menu.selectmodePanel, menu.envPanel, menu.levelPanel, menu.insufficientCashPanel, menu.cashStorePanel, menu.loadingPanel, menu.progress_bar, menu.disableStartbtn })
			panel.SetActive(false);
		foreach (GameObject button in new[] { menu.track1btn, menu.track2btn, menu.track3btn }) {
			button.transform.parent = menu.envPanel.transform;
			new GameObject("image").AddComponent<Image>().transform.parent = button.transform;
		}
		new GameObject("careerBtn").transform.parent = menu.selectmodePanel.transform;
		new GameObject("championBtn").transform.parent = menu.selectmodePanel.transform;
		foreach (GameObject jeep in new[] { menu.blueJeep, menu.redJeep, menu.greenJeep, menu.greyJeep }) {
			GameObject path = new GameObject(jeep.name + "Path");
			path.AddComponent<AudioSource>();
			path.AddComponent<hoMove>().waypoints = new[] { new Vector3(0, 0, -10), new Vector3(0, 0, 0) };
			jeep.transform.parent = path.transform;
			Wire(jeep.AddComponent<Rotatewheels>());
			flares lights = jeep.AddComponent<flares>();
			Wire(lights);
			lights.flarer.AddComponent<LensFlare>();
			lights.flarel.AddComponent<LensFlare>();
		}
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().Play(); // the menu music plays on awake
		new GameObject("SkidSmoke");
		reward = new GameObject("rewardedVideo").AddComponent<rewardedVideo>();
	}

	/// <summary>Fills the script's public fields as the editor's inspector does: an object named after each, under the script's own, with a Text or Image where the field wants one.</summary>
	static void Wire(MonoBehaviour script) {
		foreach (FieldInfo field in script.GetType().GetFields()) {
			Type type = field.FieldType;
			if (type == typeof(Sprite)) field.SetValue(script, new Sprite());
			else if (type == typeof(AudioClip)) field.SetValue(script, new AudioClip());
			else if (type == typeof(GameObject) || type == typeof(Text) || type == typeof(Image)) {
				GameObject g = new GameObject(field.Name);
				g.transform.parent = script.transform;
				field.SetValue(script, type == typeof(Text) ? g.AddComponent<Text>() : type == typeof(Image) ? g.AddComponent<Image>() : (object)g);
			}
		}
	}

	/// <summary>The scene, the active objects among CarSelection's fields (or the scene's), its labels, and the stored prefs.</summary>
	public static string Show() {
		List<string> lines = new List<string> { "scene: " + levels[Application.loadedLevel] };
		if (menu != null) {
			FieldInfo[] fields = typeof(CarSelection).GetFields();
			lines.Add("showing: " + string.Join(", ", fields.Where(f => f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(menu)).activeInHierarchy).Select(f => f.Name)));
			lines.Add("labels: " + string.Join(", ", fields.Where(f => f.FieldType == typeof(Text)).Select(f => f.Name + " \"" + ((Text)f.GetValue(menu)).text + "\"")));
		} else {
			lines.Add("showing: " + string.Join(", ", GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.name)));
		}
		if (File.Exists(PlayerPrefs.file)) lines.Add("stored: " + string.Join(", ", File.ReadAllLines(PlayerPrefs.file)));
		return string.Join(Environment.NewLine, lines) + Environment.NewLine;
	}
}
