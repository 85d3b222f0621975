/*
 * xUnit tests drive the game with Program.Command strings and check scene names, texts, visible
 * stars and saved progress. The constructor sends console output to a log, clears PlayerPrefs and
 * loads Levels. Every test therefore starts on the level grid with one level unlocked. The engine
 * state is static, so the tests depend on this reset rather than on fresh objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine stand-in's state is static.
public class GameTests {
	/// <summary>
	/// Captures Console output, including Debug.Log lines, for assertions such as the one for
	/// "showInterstitial".
	/// </summary>
	StringWriter log = new();
	Profile profile = MApplication.instance.profile;

	public GameTests() {
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Do("load Levels");
	}
	static void Do(params string[] commands) { foreach (string c in commands) Program.Command(c); }
	static tk2dTextMesh Text(string name) => GameObject.Find(name).GetComponent<tk2dTextMesh>();
	/// <summary>
	/// Keeps sending hits until no active object is named "Ufo".
	/// </summary>
	static void Win() { while (GameObject.Find("Ufo") != null) Do("hit Ufo"); }

	[Fact]
	public void LevelGridAndBack() {
		profile.levels = 2;
		profile.setStars(1, 2);
		profile.setStars(2, 3);
		Do("load Levels", "click Tile 2");
		var tiles = Program.All("Tile");
		Assert.Equal(Enumerable.Range(1, 16).Select(i => i + ""), tiles.Select(t => t.GetComponentInChildren<tk2dTextMesh>().text));
		// Program.All sees only active objects, so this counts the stars shown across all tiles
		// and the tiles whose button is enabled.
		Assert.Equal((2, 2), (Program.All("Star").Length, tiles.Count(t => t.GetComponent<MButton>().enable)));
		Do("resize 400 480");
		// The last argument sets the precision: both values are compared rounded to 2 decimal
		// places.
		Assert.Equal(-1.04f, tiles[1].transform.position.x, 2);
		Do("click Tile 1");
		Assert.Equal(("Game", 1), (Program.scene, MApplication.instance.currentLevel));
		Do("load Levels", "back");
		Assert.Equal("Menu", Program.scene);
		Do("load Levels", "click BackBtn");
		Assert.Equal("Menu", Program.scene);
	}

	[Fact]
	public void SaucerPauseAndBack() {
		Do("click Tile 0");
		var ufo = GameObject.Find("Ufo").transform;
		var at = ufo.position;
		// "wait 3" runs 60 frames. The next assertion checks that the saucer did not move while
		// paused.
		Do("click PauseBtn", "wait 3");
		Assert.Equal(at, ufo.position);
		Do("back", "back", "wait 1", "back", "wait 2.3");
		Assert.Equal((0, null), (Program.All("Shot").Length, GameObject.Find("PausePanel")));
		Do("wait 0.3");
		Assert.Single(Program.All("Shot"));
		// Puts the saucer outside the bounds Build gave it (xMax 6, yMin -3). The assertion after
		// the wait checks that it moved back toward them.
		ufo.position = new Vector3(7, -4, 0);
		Do("wait 5", "hit Ufo");
		Assert.True(ufo.position.x < 7 && ufo.position.y > -4);
		Assert.Equal("Ufo hits:1/3", Text("Score").text);
		Win();
		Assert.Equal(("You win!", 3), (Text("Label").text, Program.All("Star").Length));
		Assert.Null(GameObject.Find("mig29model_3"));
		Do("back");
		Assert.Equal("Menu", Program.scene);
	}

	[Fact]
	public void Complete() {
		Do("click Tile 0");
		Win();
		Assert.Contains("showInterstitial", log.ToString());
		Do("load Levels", "click Tile 1");
		Assert.Equal("Ufo hits:0/6", Text("Score").text);
		Win();
		Do("load Levels", "click Tile 0");
		Win();
		Assert.Equal((3, 3), (profile.levels, profile.getStars(0)));
		Do("load Levels", "click Tile 2");
		GameObject.Find("AdmobVNTISInterstitialObject").SetActive(false);
		// Game is found on UICamera, where Build adds it for the "Game" scene.
		GameObject.Find("UICamera").GetComponent<Game>().Complete(false, 3);
		Assert.Equal(("You lose", new Color(1, 0, 0), 3, 0), (Text("Label").text, Text("Label").color, profile.levels, profile.getStars(2)));
	}

	[Fact]
	public void ButtonsShopAndScreenshot() {
		Do("click Tile 0", "hit Ufo", "send RetryClick");
		Assert.Equal("Ufo hits:0/3", Text("Score").text);
		Do("send MenuClick");
		Assert.Equal("Menu", Program.scene);
		Do("load Game", "send NextClick");
		Assert.Equal("Menu", Program.scene);
		PlayerPrefs.SetInt("gold", 7);
		Do("load Shop");
		Assert.Equal("x7", Text("Coins").text);
		Do("click BackBtn");
		Assert.Equal("Levels", Program.scene);
		Do("screenshot");
		// The last logged line ending in ".png" is taken as the screenshot path, and a file must
		// exist there.
		Assert.True(File.Exists(log.ToString().Split('\n').Last(l => l.EndsWith(".png"))));
	}
}
