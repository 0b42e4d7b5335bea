// Stand-in for the Unity engine (UnityEngine), which no registry serves and which is not rebuilt: the
// members the scripts call, doing the engine's work plainly, and the class engine, through which a
// host builds a scene and runs its frames. No hierarchy: GetComponentInChildren looks at the object itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	// Only game objects are copied; the copy joins the scene as "NAME(Clone)".
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject from = (GameObject)original;
		GameObject copy = new GameObject (from.name + "(Clone)");
		copy.tag = from.tag;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.transform.localScale = from.transform.localScale;
		foreach (Component c in from.components) {
			if (!(c is Transform)) {
				copy.components.Add (c.copy (copy));
			}
		}
		return copy;
	}
	// Takes effect at the end of the frame.
	public static void Destroy (Object obj) {
		if (obj != null) {
			engine.destroying.Add ((GameObject)obj);
		}
	}
	// A destroyed object equals null, as in the engine.
	static bool gone (Object o) { return (object)o == null || o.destroyed; }
	public static bool operator == (Object x, Object y) { return gone (x) ? gone (y) : (object)x == (object)y; }
	public static bool operator != (Object x, Object y) { return !(x == y); }
	public override bool Equals (object o) { return this == o as Object; }
	public override int GetHashCode () { return base.GetHashCode (); }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component> ();

	// A prefab is made with inscene false: it stays outside the scene and is only copied.
	public GameObject (string name, bool inscene = true) {
		this.name = name;
		transform = AddComponent<Transform> ();
		if (inscene) {
			engine.scene.Add (this);
		}
	}
	public GameObject gameObject { get { return this; } }
	public Collider collider { get { return GetComponent<Collider> (); } }
	public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

	public T AddComponent<T> () where T : Component, new() {
		T c = new T ();
		c.gameObject = this;
		components.Add (c);
		return c;
	}
	public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
	public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
	public T GetComponentInChildren<T> () { return GetComponent<T> (); }

	public static GameObject Find (string name) { return engine.scene.FirstOrDefault (g => g.name == name); }
	public static GameObject[] FindGameObjectsWithTag (string tag) { return engine.scene.Where (g => g.tag == tag).ToArray (); }

	// Calls the method of that name on every script of the object, as an animation event does.
	public void SendMessage (string method) {
		foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ()) {
			engine.call (b, method);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool started;
	public Transform transform { get { return gameObject.transform; } }
	public GUIText guiText { get { return GetComponent<GUIText> (); } }
	public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

	internal Component copy (GameObject to) {
		Component c = (Component)MemberwiseClone ();
		c.gameObject = to;
		c.started = false;
		return c;
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localScale = new Vector3 (1, 1, 1);
	public Quaternion rotation;
	public void Rotate (float x, float y, float z) { rotation.eulerAngles = rotation.eulerAngles + new Vector3 (x, y, z); }
}

// Orthographic: the view is 2 * orthographicSize world units high, centred on the camera, inside rect.
public class Camera : Behaviour {
	public Rect rect = new Rect (0, 0, 1, 1);
	/// <summary>
	/// A new camera here starts orthographic with size 3.5. In Unity a camera starts with
	/// perspective projection and an orthographic size of 5.
	/// </summary>
	public float orthographicSize = 3.5f;

	public static Camera main {
		get {
			GameObject g = engine.scene.FirstOrDefault (o => o.tag == "MainCamera");
			return g == null ? null : g.GetComponent<Camera> ();
		}
	}
	float unit { get { return rect.height * Screen.height / (2 * orthographicSize); } }
	float centrex { get { return (rect.x + rect.width / 2) * Screen.width; } }
	float centrey { get { return (rect.y + rect.height / 2) * Screen.height; } }

	public Vector3 WorldToScreenPoint (Vector3 p) {
		Vector3 c = transform.position;
		return new Vector3 (centrex + (p.x - c.x) * unit, centrey + (p.y - c.y) * unit, p.z - c.z);
	}
	public Vector3 ScreenToWorldPoint (Vector3 p) {
		Vector3 c = transform.position;
		return new Vector3 (c.x + (p.x - centrex) / unit, c.y + (p.y - centrey) / unit, c.z + p.z);
	}
	public Ray ScreenPointToRay (Vector3 p) {
		return new Ray (ScreenToWorldPoint (new Vector3 (p.x, p.y, 0)), new Vector3 (0, 0, 1));
	}
}

public class Collider : Component {
	public bool enabled = true;
}

public class BoxCollider : Collider {
	public Vector3 size = new Vector3 (1, 1, 1);
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float mass = 1;
	Vector2 force;
	public void AddForce (Vector2 f) { force = new Vector2 (force.x + f.x, force.y + f.y); }
	// No gravity: force over mass into velocity, velocity into position.
	internal void step (float dt) {
		velocity = new Vector2 (velocity.x + force.x / mass * dt, velocity.y + force.y / mass * dt);
		force = Vector2.zero;
		transform.position = transform.position + (Vector3)velocity * dt;
	}
}

public class Animator : Behaviour {
	Dictionary<string, bool> bools = new Dictionary<string, bool> ();
	public void SetBool (string name, bool value) { bools[name] = value; }
	public bool GetBool (string name) { return bools.ContainsKey (name) && bools[name]; }
}

public class AudioSource : Behaviour {
}

public class GUIText : Behaviour {
	public string text;
	public int fontSize;
}

public class SpriteRenderer : Behaviour {
}

public class Texture : Object {
	public int width;
	public int height;
}

public static class GUI {
	// What OnGUI drew this frame, in screen pixels.
	public static List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>> ();
	internal static Vector2 scale, pivot;
	public static void Box (Rect r, Texture image) {
		drawn.Add (new KeyValuePair<Rect, Texture> (new Rect (pivot.x + (r.x - pivot.x) * scale.x, pivot.y + (r.y - pivot.y) * scale.y, r.width * scale.x, r.height * scale.y), image));
	}
}

public static class GUIUtility {
	public static void ScaleAroundPivot (Vector2 scale, Vector2 pivot) {
		GUI.scale = scale;
		GUI.pivot = pivot;
	}
}

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2 (0, 0); } }
	public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
	public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
		t = Math.Max (0, Math.Min (1, t));
		return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}
}

// Kept as Euler angles in degrees.
public struct Quaternion {
	public Vector3 eulerAngles;
}

public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit {
	public Collider collider;
}

public static class Physics {
	// The nearest enabled box collider in the scene that the ray enters, the boxes axis-aligned.
	public static bool Raycast (Ray ray, out RaycastHit hit) {
		hit = new RaycastHit ();
		float best = float.MaxValue;
		foreach (GameObject g in engine.scene) {
			BoxCollider b = g.GetComponent<BoxCollider> ();
			if (b == null || !b.enabled) {
				continue;
			}
			float near = 0, far = float.MaxValue;
			for (int a = 0; a < 3; a++) {
				float o = ray.origin[a], d = ray.direction[a], low = g.transform.position[a] - b.size[a] / 2, high = low + b.size[a];
				if (d == 0) {
					if (o < low || o > high) {
						far = -1;
					}
					continue;
				}
				near = Math.Max (near, Math.Min ((low - o) / d, (high - o) / d));
				far = Math.Min (far, Math.Max ((low - o) / d, (high - o) / d));
			}
			if (near <= far && near < best) {
				best = near;
				hit.collider = b;
			}
		}
		return hit.collider != null;
	}
}

public static class Screen {
	/// <summary>
	/// These are writable fields here, and the tests set them. In Unity, Screen.width and height
	/// are read-only and come from the display.
	/// </summary>
	public static int width = 1280, height = 720;
}

public static class Time {
	public static float time, timeScale = 1;
	/// <summary>
	/// Nothing here reads captureFramerate. In Unity a non-zero value makes each frame advance game
	/// time by 1 / captureFramerate.
	/// </summary>
	public static int captureFramerate;
}

public static class Random {
	static System.Random numbers = new System.Random ();
	/// <summary>
	/// A seed gives the sequence of System.Random, not the one Unity's generator gives for the same
	/// seed.
	/// </summary>
	public static int seed { set { numbers = new System.Random (value); } }
	public static int Range (int min, int max) { return numbers.Next (min, max); }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;
}

public static class Input {
	// Set by the host for each frame.
	public static Touch[] touches = new Touch[0];
	public static int touchCount { get { return touches.Length; } }
	public static Touch GetTouch (int index) { return touches[index]; }
}

public static class Debug {
	public static void Log (object message) { Console.Error.WriteLine (message); }
}

public static class Application {
	public static bool ended;
	public static void Quit () { ended = true; }
}

// The host's side: the scene and its frames.
public static class engine {
	public static List<GameObject> scene = new List<GameObject> ();
	internal static List<GameObject> destroying = new List<GameObject> ();
	public static float frametime = 0.02f;
	static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

	public static void reset () {
		scene.Clear ();
		destroying.Clear ();
		Time.time = 0;
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		Application.ended = false;
	}

	internal static void call (MonoBehaviour b, string name) {
		string key = b.GetType ().FullName + "." + name;
		if (!methods.ContainsKey (key)) {
			methods[key] = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}
		try {
			if (methods[key] != null) {
				methods[key].Invoke (b, null);
			}
		} catch (TargetInvocationException e) {
			// As in the engine, a script's exception goes to the log and the frame goes on.
			Debug.Log (e.InnerException);
		}
	}

	// One frame: Start once before a script's first Update, Update, then while time runs FixedUpdate
	// and the physics step, then OnGUI; destroys take effect at the end.
	public static void frame () {
		List<MonoBehaviour> all = scene.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ();
		foreach (MonoBehaviour b in all) {
			if (b.enabled && !b.started) {
				b.started = true;
				call (b, "Start");
			}
		}
		foreach (MonoBehaviour b in all) {
			if (b.enabled && b.started) {
				call (b, "Update");
			}
		}
		float dt = frametime * Time.timeScale;
		if (dt > 0) {
			// FixedUpdate runs exactly once per frame here, only when time runs. Unity runs it
			// zero or more times per frame, by fixed time step.
			foreach (MonoBehaviour b in all) {
				if (b.enabled && b.started) {
					call (b, "FixedUpdate");
				}
			}
			foreach (Rigidbody2D r in scene.SelectMany (g => g.GetComponents<Rigidbody2D> ()).ToList ()) {
				r.step (dt);
			}
		}
		GUI.drawn.Clear ();
		foreach (MonoBehaviour b in all) {
			if (b.enabled && b.started) {
				GUIUtility.ScaleAroundPivot (new Vector2 (1, 1), Vector2.zero);
				call (b, "OnGUI");
			}
		}
		foreach (GameObject g in destroying) {
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
			scene.Remove (g);
		}
		destroying.Clear ();
		Time.time += dt;
	}
}

}
