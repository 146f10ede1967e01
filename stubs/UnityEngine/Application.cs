// A stand-in for the Unity engine, not the engine: Application, Input and KeyCode as the game's
// scripts call them; the host feeds the input.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Application {

		public static string loadedLevelName { get; internal set; }

		/// <summary>A folder that the start sets.</summary>
		public static string persistentDataPath;

		/// <summary>Takes effect after the current frame's calls have finished.</summary>
		public static void LoadLevel(string name) {
			if (!Host.scenes.ContainsKey(name)) {
				throw new ArgumentException("No scene is named " + name);
			}
			Host.pendingLoad = name;
		}

		public static void Quit() {
			Host.quit = true;
		}
	}

	public enum KeyCode { A, S, D, W, Space, Escape }

	public static class Input {

		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		internal static bool mouseDown;

		/// <summary>In screen pixels.</summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		/// <summary>True on the first frame the key is held.</summary>
		public static bool GetKeyDown(KeyCode key) {
			return held.Contains(key) && !heldBefore.Contains(key);
		}

		/// <summary>True on the frame after the key is released.</summary>
		public static bool GetKeyUp(KeyCode key) {
			return !held.Contains(key) && heldBefore.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}
	}
}
