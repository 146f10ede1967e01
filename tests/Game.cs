using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as play/ does, on play/'s scenes and the stand-in's loop, in a data folder of
/// its own, and keeps what it shows: "scene X", "log X", "sound X".
/// </summary>
public sealed class Game : IDisposable {

	public readonly List<string> shown = new List<string>();
	public readonly string data;
	readonly bool ownData;

	public Game(string data = null) {
		ownData = data == null;
		this.data = data ?? Directory.CreateTempSubdirectory().FullName;
		Host.Reset();
		GameController_script.Control = null;
		GameMusic_script.music = null;
		UnityEngine.Random.seed = 7;
		Application.persistentDataPath = this.data;
		Scenes.Register();
		Host.Loaded = name => shown.Add("scene " + name);
		Host.Logged = text => shown.Add("log " + text);
		Host.Played = clip => shown.Add("sound " + clip);
		Host.Load("splash");
	}

	/// <summary>From the splash into the menu, where the controller starts, then to the scene.</summary>
	public static Game At(string scene, Action<GameController_script> set = null) {
		Game game = new Game();
		game.Wait(4.1f);
		set?.Invoke(Control);
		Host.Load(scene);
		return game;
	}

	public static GameController_script Control => GameController_script.Control;

	public string Scene => Application.loadedLevelName;

	public string HighscoreFile => Path.Combine(data, "cn_highscore.dat");

	public void Wait(float seconds) => Host.Run(seconds);

	public void Press(KeyCode key) => Host.Hold(key, 0);

	public void Click(string name) => Host.Click(GameObject.Find(name));

	public static GameObject Find(string name) => GameObject.Find(name);

	public static string Text(string name) => Find(name).GetComponent<GUIText>().text;

	/// <summary>Runs frames until the scene is the one named, for at most that many seconds.</summary>
	public void WaitFor(string scene, float seconds) {
		for (int i = 0; i < seconds * 60 && Scene != scene; i++) {
			Host.Frame();
		}
		Assert.Equal(scene, Scene);
	}

	public void Dispose() {
		if (ownData) {
			Directory.Delete(data, true);
		}
	}
}
