// The start of the game here: a console host that does the Unity player's part, not the player
// itself. It builds each scene's objects in code, as the scene would hold them with the fields that
// the editor sets, runs the frames through the engine stand-in (stubs/UnityEngine.cs) and passes on
// the commands typed on standard input, one a line. After each it prints what the screen shows.
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const string usage = "commands: load SCENE, key KEY, click OBJECT, send OBJECT METHOD [ARG], destroy OBJECT, wait SECONDS";
PlayerLoop.Build = Host.Build;
Application.LoadLevel("splash");
Host.Run(0.1f);
Show();
Console.WriteLine(usage);
string line;
// ReadLine gives null at the end of input, and that ends the host.
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	var key = KeyCode.None;
	var seconds = 0.1f;
	// A line of fewer than two words selects the empty string and falls to the default, which
	// prints the usage. An unknown command, a key name that does not parse and a wait whose number
	// does not parse end up there too.
	switch (words.Length < 2 ? "" : words[0])
	{
		case "load": Application.LoadLevel(words[1]); break;
		case "key" when Enum.TryParse(words[1], out key): break;
		case "wait" when float.TryParse(words[1], out seconds): break;
		// The when guard covers all three names, so the cases below can call Find without checking
		// for null. A send with no method name passes this guard and then drops to the default.
		case "click" or "send" or "destroy" when GameObject.Find(words[1]) == null:
			Console.WriteLine("no object named " + words[1] + " in this scene");
			continue;
		case "click": GameObject.Find(words[1]).SendMessage("OnMouseDown"); break;
		// The optional argument is passed on as a string, or as null when it is absent.
		case "send" when words.Length > 2: GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null); break;
		case "destroy": UnityEngine.Object.Destroy(GameObject.Find(words[1])); break;
		default:
			Console.WriteLine(usage);
			continue;
	}
	// Only wait changes seconds; every other command runs one 0.1 s frame. The parsed key is down
	// during the first frame only.
	Host.Run(seconds, key);
	Show();
}

void Show()
{
	Console.WriteLine(Application.loadedLevelName + ": timeScale " + Time.timeScale + ", cash " + PlayerPrefs.GetInt("cash") + ", Unlockedmissions " + PlayerPrefs.GetInt("Unlockedmissions") + (AudioListener.pause ? ", audio paused" : ""));
	foreach (var g in PlayerLoop.Objects)
	{
		// activeInHierarchy follows the parents, so an inactive dialog hides its children here as
		// well.
		if (!g.activeInHierarchy) continue;
		var text = g.GetComponent<Text>();
		var image = g.GetComponent<Image>();
		var radar = g.GetComponent<RadarSystem1>();
		Console.WriteLine("  " + g.name
			+ (text != null ? ": \"" + text.text + "\"" : "")
			+ (image != null ? ": sprite " + (image.sprite?.name ?? "none") + ", x scale " + image.rectTransform.localScale.x : "")
			+ (g.GetComponent<SmoothFollow2D>() != null ? " at " + g.transform.position : "")
			+ (radar != null ? ": radar " + (radar.enabled ? "on" : "off") : ""));
	}
}

/// <summary>The scenes as the editor holds them, and the frames, 0.1 s each.</summary>
public static class Host
{
	/// <summary>
	/// Runs about seconds / 0.1 frames, but always at least one. For example, 0.1 gives 1 frame,
	/// and 0.5 gives 5 frames (the first, then t = 0.15, 0.25, 0.35 and 0.45). Starting t at 0.15
	/// keeps float drift from adding a frame.
	/// </summary>
	public static void Run(float seconds, KeyCode key = KeyCode.None)
	{
		PlayerLoop.Frame(0.1f, key);
		for (var t = 0.15f; t < seconds; t += 0.1f) PlayerLoop.Frame(0.1f);
	}

	// Scenes whose scripts are not in this project stay empty.
	public static void Build(string scene)
	{
		// The pattern accepts GamePlay1n to GamePlay9n, GamePlay1, GamePlay3, scene2 and scene3.
		// Only the names ending in n also get the mission controller.
		if (scene == "splash") new GameObject("splash").AddComponent<splash>();
		else if (scene == "MissionNew") MissionSelect();
		else if (scene == "Missions") OldMissionSelect();
		else if (Regex.IsMatch(scene, "^(GamePlay[1-9]n|GamePlay[13]|scene[23])$")) Level(scene.EndsWith("n"));
	}

	/// <summary>
	/// Nine markers named "1" to "9" share one Play button, both sprites and the camera's
	/// AudioSource.
	/// </summary>
	static void MissionSelect()
	{
		var ad = MainCamera();
		new GameObject("Pointer").AddComponent<SmoothFollow2D>();
		new GameObject("Tracker").AddComponent<SmoothFollow2D>();
		var play = new GameObject("Play");
		var button = play.AddComponent<Button>();
		button.image = play.AddComponent<Image>();
		Sprite unlocked = new Sprite { name = "Unlocked" }, locked = new Sprite { name = "Locked" };
		for (var i = 1; i <= 9; i++)
		{
			var marker = new GameObject(i.ToString());
			// Markers sit 3 apart on x, and the odd ones are raised: 3 goes to (9, 2, 0) and 4 to
			// (12, 0, 0).
			marker.transform.position = new Vector3(i * 3, i % 2 * 2, 0);
			var mission = marker.AddComponent<MissionNew>();
			mission.Play = button;
			mission.Unlocked = unlocked;
			mission.Locked = locked;
			mission.ad = ad;
			mission.click = Clip("click");
			mission.clickb = Clip("clickb");
		}
	}

	static void OldMissionSelect()
	{
		var missions = new GameObject("Missions").AddComponent<Missions>();
		missions.Lock2 = new GameObject("Lock2");
		missions.Lock3 = new GameObject("Lock3");
		missions.Lock4 = new GameObject("Lock4");
		missions.Loadingtext = Add<Text>("Loadingtext");
		missions.LoadingBar = Add<Image>("LoadingBar");
		missions.click = Clip("click");
	}

	/// <summary>
	/// Builds the player with its radar and ammo cost, three objects tagged Enemy, and a Canvas
	/// holding Pause with its three dialogs.
	/// </summary>
	static void Level(bool missionController)
	{
		MainCamera();
		var player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<RadarSystem1>();
		player.AddComponent<AmmoUsedCost>();
		for (var i = 1; i <= 3; i++) new GameObject("Enemy" + i) { tag = "Enemy" };
		var canvas = new GameObject("Canvas");
		var pause = canvas.AddComponent<Pause>();
		pause.click = Clip("click");
		pause.TopBar = new GameObject("TopBar");
		pause.PauseMenu = Dialog("PauseMenu");
		pause.GameOverDialog = Dialog("GameOverDialog");
		pause.MissionCompdialog = Dialog("MissionCompdialog");
		// The dialog is already inactive at this point, so RadarDisable is not woken until the
		// dialog is shown.
		pause.GameOverDialog.AddComponent<RadarDisable>();
		pause.PauseTip = Add<Text>("PauseTip", pause.PauseMenu);
		pause.gameOverTip = Add<Text>("gameOverTip", pause.GameOverDialog);
		pause.PreviousCashText = Add<Text>("PreviousCashText", pause.MissionCompdialog);
		pause.DestructionCashText = Add<Text>("DestructionCashText", pause.MissionCompdialog);
		pause.AmmoUsedText = Add<Text>("AmmoUsedText", pause.MissionCompdialog);
		pause.MissionRewardText = Add<Text>("MissionRewardText", pause.MissionCompdialog);
		pause.TotalCashText = Add<Text>("TotalCashText", pause.MissionCompdialog);
		// Levels without the trailing n stop here, with no enemy bar.
		if (!missionController) return;
		var controller = canvas.AddComponent<MissionCompleteControllernew>();
		controller.EnemyTag = "Enemy";
		// This total matches the three Enemy objects made above.
		controller.TEnem = 3;
		controller.EnemyHealth = Add<Image>("EnemyHealth", pause.TopBar);
		controller.EnemyHealthTex = Add<Text>("EnemyHealthTex", pause.TopBar);
	}

	/// <summary>
	/// The Camera component lets Camera.main find this object by its tag. The returned AudioSource
	/// is what the markers get as ad.
	/// </summary>
	static AudioSource MainCamera()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		return camera.AddComponent<AudioSource>();
	}

	static GameObject Dialog(string name)
	{
		var dialog = new GameObject(name);
		dialog.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// The parent is set before AddComponent, so a child of an inactive dialog is not woken when it
	/// is added.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		var child = new GameObject(name);
		if (parent != null) child.transform.parent = parent.transform;
		return child.AddComponent<T>();
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
