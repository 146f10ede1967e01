// A stand-in for the Unity engine, not the engine: the object model that the game's scripts
// call (Object, GameObject, Component, Transform), written from those calls.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		/// <summary>Copies a prefab with its components into the scene as "NAME(Clone)".</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here: a component throws InvalidCastException, where
			// Unity clones its object and returns the copied component.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					// A field-by-field copy, so fields pointing into the prefab still point there,
					// where Unity redirects such references to the clone.
					copy.Attach(c.Copy());
				}
			}
			foreach (Component c in copy.components.ToArray()) {
				Host.Send(c, "Awake");
			}
			return copy;
		}

		/// <summary>The object gets no more messages and its pending invokes drop.</summary>
		public static void Destroy(Object obj) {
			((GameObject)obj).destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		readonly bool live;
		public Transform transform { get; }

		/// <summary>A new object joins the running scene.</summary>
		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool live) {
			this.name = name;
			this.live = live;
			transform = (Transform)Attach(new Transform());
			if (live) {
				Host.objects.Add(this);
			}
		}

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = (T)Attach(new T());
			if (live) {
				Host.Send(c, "Awake");
			}
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public Renderer renderer => GetComponent<Renderer>();

		public Collider2D collider2D => GetComponent<Collider2D>();

		public static GameObject Find(string name) {
			return Host.objects.Find(o => !o.destroyed && o.name == name);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Renderer renderer => gameObject.renderer;

		public GUIText guiText => GetComponent<GUIText>();

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {

		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public void Rotate(Vector3 eulers) {
			rotation = Quaternion.Multiply(rotation, Quaternion.Euler(eulers.x, eulers.y, eulers.z));
		}
	}
}
