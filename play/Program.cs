/*
 * Drives the game from standard input as a text console. It sets the data folder, registers the
 * scenes, turns the host's load, log and sound callbacks into printed lines, and loads "splash".
 * Each non-empty input line then becomes one command that runs frames through Host. After each
 * command, every GUIText whose text changed is printed, with `shown` carrying the last printed
 * text between commands.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads "splash", then reads one command a line (wait S, press K, hold K S,
/// click NAME, look) until the input ends or the game quits, and prints what the game shows.
/// The first argument, if any, is the data folder.
/// </summary>
public static class Program {

	/// <summary>
	/// Keyed by component; a text not yet seen counts as "", so an empty text is not printed.
	/// </summary>
	static readonly Dictionary<GUIText, string> shown = new Dictionary<GUIText, string>();

	public static void Main(string[] args) {
		Application.persistentDataPath = args.Length > 0 ? args[0]
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game_data");
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		Host.Loaded = name => Console.WriteLine("scene " + name);
		Host.Logged = text => Console.WriteLine("log " + text);
		Host.Played = clip => Console.WriteLine("sound " + clip);
		// Host.Load applies at once, so the splash's objects exist before the first command, and
		// their Start runs on the first frame.
		Host.Load("splash");
		string line;
		// Quit is checked before reading, so a quit during a command ends the loop without
		// consuming more input.
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) {
				Command(words);
				Texts();
			}
		}
		if (Host.quit) {
			Console.WriteLine("quit");
		}
	}

	static void Command(string[] words) {
		switch (words[0]) {
		case "wait" when words.Length == 2:
			Host.Run(Number(words[1]));
			break;
		// Press holds for zero seconds, which is still one frame held and one frame released, so
		// GetKeyDown and GetKeyUp each fire once.
		case "press" when words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key):
			Host.Hold(key, 0);
			break;
		case "hold" when words.Length == 3 && Enum.TryParse(words[1], true, out KeyCode key):
			Host.Hold(key, Number(words[2]));
			break;
		case "click" when words.Length == 2:
			// The name picks the target, but the click lands on the last live collider holding
			// that point, which may belong to another object.
			GameObject target = Host.Live().FirstOrDefault(o => o.name == words[1] && InView(o));
			if (target == null) {
				Console.WriteLine("no object " + words[1] + " in view");
			} else {
				Host.Click(target);
			}
			break;
		case "look":
			foreach (GameObject o in Host.Live()) {
				Console.WriteLine(Look(o));
			}
			break;
		default:
			Console.WriteLine("commands: wait S, press K, hold K S, click NAME, look (K: A, S, D, W, Space, Escape)");
			break;
		}
	}

	/// <summary>Shown, if it has a renderer, and inside the screen.</summary>
	static bool InView(GameObject o) {
		Vector3 p = o.transform.position;
		// A missing renderer gives null, which is not false, so the object counts as shown.
		return o.GetComponent<Renderer>()?.enabled != false && Math.Abs(p.x) <= 8.9f && Math.Abs(p.y) <= 5;
	}

	static float Number(string word) {
		// Unparseable text gives 0, so "wait x" still runs one frame.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0;
	}

	/// <summary>Name, position, scale, z angle, and what it shows, plays or emits.</summary>
	static string Look(GameObject o) {
		Transform t = o.transform;
		string line = o.name + " at " + Pair(t.position.x, t.position.y) + " scale " + Pair(t.localScale.x, t.localScale.y)
			+ " angle " + F((float)Math.Round(t.rotation.zAngle) % 360);
		if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) {
			line += " sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name);
		}
		if (o.GetComponent<Renderer>() is Renderer renderer) {
			line += renderer.enabled ? " shown" : " hidden";
		}
		if (o.GetComponent<GUIText>() is GUIText text) {
			line += " text \"" + text.text + "\"";
		}
		if (o.GetComponent<ParticleSystem>() is ParticleSystem particles) {
			line += " emission " + F(particles.emissionRate);
		}
		if (o.GetComponent<AudioSource>() is AudioSource source && source.isPlaying) {
			line += " playing " + source.clip.name;
		}
		if (o.GetComponent<Camera>() is Camera camera) {
			Color c = camera.backgroundColor;
			line += " background (" + string.Join(", ", new[] { c.r, c.g, c.b, c.a }.Select(F)) + ")";
		}
		return line;
	}

	static string Pair(float x, float y) {
		return "(" + F(x) + ", " + F(y) + ")";
	}

	static string F(float n) {
		// Adding 0f turns a rounded -0 into 0, so -0.004 prints "0" rather than "-0".
		return ((float)Math.Round(n, 2) + 0f).ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>Prints every GUIText whose text changed since the last command.</summary>
	static void Texts() {
		foreach (GameObject o in Host.Live()) {
			if (o.GetComponent<GUIText>() is GUIText text && shown.GetValueOrDefault(text, "") != text.text) {
				shown[text] = text.text;
				Console.WriteLine("text " + o.name + ": " + text.text);
			}
		}
	}
}
