// A stand-in for the Unity engine, not the engine: the components, art and sound that the game's
// scripts call. Art and sound are named blank placeholders; the host is told which clip plays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Sprite : Object {

		public Sprite(string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {

		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {

		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Host.Played?.Invoke(clip.name);
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			Host.Played?.Invoke(clip.name);
		}
	}

	public class GUIText : Component {

		public string text = "";
	}

	public class Renderer : Component {

		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {

		public Sprite sprite;
	}

	public class TrailRenderer : Renderer {

		public float startWidth;
		public float time;
	}

	public class ParticleSystem : Component {

		public float emissionRate;
	}

	/// <summary>A box, centred on its object, whose size the object's scale multiplies.</summary>
	public class Collider2D : Component {

		public bool enabled = true;
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		/// <summary>Holds the point, with the box grown by width and height.</summary>
		internal bool Holds(Vector2 point, float width, float height) {
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			return System.Math.Abs(point.x - p.x) * 2 <= System.Math.Abs(size.x * s.x) + width
				&& System.Math.Abs(point.y - p.y) * 2 <= System.Math.Abs(size.y * s.y) + height;
		}

		internal bool Overlaps(Collider2D other) {
			Vector3 s = other.transform.localScale;
			return Holds(other.transform.position, System.Math.Abs(other.size.x * s.x), System.Math.Abs(other.size.y * s.y));
		}
	}

	public class Collision2D {

		public Collider2D collider;
	}

	/// <summary>
	/// Orthographic, size 5, on a fixed 1280 x 720 pixel screen: x -8.9 to 8.9, y -5 to 5.
	/// </summary>
	public class Camera : Component {

		const float Width = 1280;
		const float Height = 720;
		const float Size = 5;

		public Color backgroundColor;

		public static Camera main => Host.Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return ToWorld(position);
		}

		internal static Vector3 ToWorld(Vector3 screen) {
			return new Vector3((screen.x / Width - 0.5f) * 2 * Size * Width / Height, (screen.y / Height - 0.5f) * 2 * Size, 0);
		}

		internal static Vector3 ToScreen(Vector3 world) {
			return new Vector3((world.x / (2 * Size * Width / Height) + 0.5f) * Width, (world.y / (2 * Size) + 0.5f) * Height, 0);
		}
	}

	/// <summary>
	/// Keeps the bools; the one clip it carries plays while clipBool is true and, after clipLength
	/// seconds, sends clipEvent to its object, as the clip's animation event does.
	/// </summary>
	public class Animator : Component {

		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string clipBool;
		public float clipLength;
		public string clipEvent;

		public bool GetBool(string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void SetBool(string name, bool value) {
			if (value && !GetBool(name) && name == clipBool) {
				Host.Schedule(this, clipEvent, clipLength, -1, () => Host.SendAll(gameObject, clipEvent));
			}
			bools[name] = value;
		}
	}
}
