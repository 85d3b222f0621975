// The host's part of Unity: builds scenes, runs the player loop, turns commands into input.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Name of the scene last built by Build. It is printed after each command and read by the
	/// tests.
	/// </summary>
	public static string scene;

	public static void Main() {
		// The loop starts with "load Levels" before reading any input. It then runs one command
		// per line until Console.ReadLine returns null at the end of input.
		for (string line = "load Levels"; line != null; line = Console.ReadLine()) {
			Command(line);
			Console.WriteLine($"{scene}  paused: {MApplication.instance.pause}  unlocked: {MApplication.instance.profile.levels}");
			foreach (var o in PlayerLoop.Active())
				Console.WriteLine($"  {o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##}) {o.GetComponent<tk2dTextMesh>()?.text}{(o.GetComponent<MButton>()?.enable == false ? "locked" : "")}");
		}
	}

	public static void Command(string line) {
		// Appending " _ _" gives at least three words, so w[1] and w[2] always exist. For example,
		// "back" gives arg "_", and "click Tile" gives n 0, because "_" fails to parse and
		// TryParse leaves n at 0.
		string[] w = (line + " _ _").Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = w[1];
		int.TryParse(w[2], out int n);
		// The n-th active object named arg, in the order of PlayerLoop.Active, or null when there
		// are fewer. With null, the ?. calls below do nothing.
		var target = All(arg).ElementAtOrDefault(n);
		float seconds = 0;
		switch (w[0]) {
			case "load": Application.LoadLevel(arg); break;
			case "click": target?.SendMessage("OnMouseDown"); target?.SendMessage("OnMouseUpAsButton"); break;
			case "back": Input.pressed = KeyCode.Escape; break;
			case "send": GameObject.Find("UICamera")?.SendMessage(arg); break;
			case "hit": target?.SendMessage("OnTriggerEnter", new GameObject("Shot").AddComponent<Collider>()); break;
			case "wait": float.TryParse(arg, out seconds); break;
			case "resize": Screen.width = int.Parse(arg); Screen.height = n; break;
			case "screenshot": Game.screenShoote(); break;
		}
		// Each pass is one frame of 0.05 s, and at least one frame always runs. "wait 3" gives 3 *
		// 20 = 60 passes.
		for (int i = 0; i < Math.Max(1, seconds * 20); i++) {
			PlayerLoop.Frame(0.05f);
			// When that frame's scripts loaded a level, Build makes it and sends Awake, and this
			// extra frame then calls Start and Update. Because it runs inside the same pass, a
			// wait still spans its full count of passes.
			if (Build()) PlayerLoop.Frame(0.05f);
		}
	}

	// Builds a scene that a script loaded; the next frame starts it.
	static bool Build() {
		// LoadLevel sets loadedLevelName, and null means no load is pending. Clearing it on the
		// next line builds each load once.
		if (Application.loadedLevelName is not string name) return false;
		(scene, Application.loadedLevelName) = (name, null);
		// Only these three names get a camera and scripts. Any other name, such as "Menu", ends
		// with no scripted objects, and the scene name is still recorded.
		var camera = name is "Levels" or "Game" or "Shop" ? Add("UICamera") : null;
		if (camera == null) Console.WriteLine("no script here");
		else if (name == "Game") {
			var game = camera.AddComponent<Game>();
			game.pause = Add("PausePanel");
			var finish = (game.finish = Add("FinishPanel")).AddComponent<MFinish>();
			finish.label = Text("Label", game.finish);
			finish.stars = Stars(game.finish);
			Add("PauseBtn").AddComponent<MButton>();
			Add("mig29model_3");
			var ufo = Add("Ufo").AddComponent<ufo_control>();
			ufo.transform.forward = new(0, 1, 0);
			ufo.speed = 2; ufo.xMin = -6; ufo.xMax = 6; ufo.yMin = -3; ufo.yMax = 4;
			// The bullet template is taken out of the scene list, so the loop never visits it, but
			// ufo.bulletBall still holds it. Copies made with Object.Instantiate join the scene
			// through the GameObject constructor.
			PlayerLoop.scene.Remove(ufo.bulletBall = Add("Shot"));
			ufo.scoreText = Text("Score");
			Add("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		} else {
			Add("BackBtn").AddComponent<MButton>();
			if (name == "Shop") camera.AddComponent<ShopScene>().countCointText = Text("Coins");
			else {
				Add("Back").AddComponent<MSprite>();
				var tile = Add("Tile");
				tile.AddComponent<MLevelButton>();
				Text("Number", tile);
				Stars(tile);
				camera.AddComponent<Levels>().tile = tile;
			}
		}
		// Awake reaches every active object, children included, before any frame runs. This
		// matches Start coming later, in Frame.
		foreach (var obj in PlayerLoop.Active()) obj.SendMessage("Awake");
		return true;
	}
	public static GameObject[] All(string name) => PlayerLoop.Active().Where(o => o.name == name).ToArray();
	/// <summary>
	/// The GameObject constructor puts the object in the scene list. SetParent then moves it into
	/// the parent's children, so it is reached only through that parent.
	/// </summary>
	static GameObject Add(string name, GameObject parent = null, bool active = true) {
		var obj = new GameObject(name) { active = active };
		if (parent != null) obj.transform.SetParent(parent.transform);
		return obj;
	}
	static tk2dTextMesh Text(string name, GameObject parent = null) => Add(name, parent).AddComponent<tk2dTextMesh>();
	/// <summary>
	/// Three inactive "Star" children, hidden until a script shows them.
	/// </summary>
	static GameObject[] Stars(GameObject parent) => Enumerable.Range(0, 3).Select(_ => Add("Star", parent, false)).ToArray();
}
