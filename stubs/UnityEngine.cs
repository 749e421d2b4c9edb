// A plain stand-in for the Unity engine, and not the engine: only the members that the scripts in src/ call,
// plus Engine, through which a host (example/) plays the engine's part: it fills the build scenes, runs the
// frames, sets the input and makes the clicks. No rendering, no sound, no assets, and no physics solver: a
// body only integrates its forces, and the host delivers contacts with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left => new Vector3 (-1, 0);
		public static Vector3 right => new Vector3 (1, 0);
		public static Vector3 up => new Vector3 (0, 1);
		public static Vector3 down => new Vector3 (0, -1);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion ();
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public class Object {
		public string name;

		// Removes a GameObject or a component at the end of the frame, or once t seconds have passed.
		public static void Destroy (Object obj, float t = 0f) { Engine.Destroy (obj, t); }

		// Copies the GameObject and its components, with their field values, into the scene at position, active.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			foreach (var component in original.components.Where (c => !(c is Transform))) {
				var clone = (Component) component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		// A new GameObject joins the loaded scene.
		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		// The objects here have no children, so these search the object itself.
		public T GetComponentInChildren<T> () => GetComponent<T> ();
		public T[] GetComponentsInChildren<T> () => components.OfType<T> ().ToArray ();

		public static GameObject FindWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where (o => o.activeSelf && o.tag == tag).ToArray ();

		// Calls the method of that name, private ones too, on each behaviour of this object.
		public void SendMessage (string methodName, object value = null) {
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (behaviour, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();
		public T[] GetComponentsInChildren<T> () => gameObject.GetComponentsInChildren<T> ();
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the routine to its first yield at once; the rest runs as its waits end, while this object lives.
		public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }

		public void Invoke (string methodName, float time) { StartCoroutine (Invoked (methodName, time)); }

		IEnumerator Invoked (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Engine.Call (this, methodName);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1f;
		// Degrees, which AddRelativeForce turns its force by.
		public float rotation;
		Vector2 force;

		public void AddForce (Vector2 force) { this.force += force; }

		public void AddRelativeForce (Vector2 relativeForce) {
			float r = rotation * MathF.PI / 180f, cos = MathF.Cos (r), sin = MathF.Sin (r);
			AddForce (new Vector2 (relativeForce.x * cos - relativeForce.y * sin, relativeForce.x * sin + relativeForce.y * cos));
		}

		// One physics step: the forces added since the last one change the velocity, unless the body is
		// kinematic, and the velocity moves the body.
		internal void Step () {
			if (!isKinematic)
				velocity += force * (Engine.physicsStep / mass);
			force = new Vector2 ();
			transform.position.x += velocity.x * Engine.physicsStep;
			transform.position.y += velocity.y * Engine.physicsStep;
		}
	}

	public class Collider2D : Behaviour { }
	public class CircleCollider2D : Collider2D { }
	public class Renderer : Behaviour { }

	public class Collision2D {
		public GameObject gameObject;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Texture : Object { }

	public class AudioSource : Behaviour {
		// There is no sound device: each play is recorded here, for the host to read.
		public static readonly List<(AudioClip clip, float volume, Vector3 point)> Played = new List<(AudioClip, float, Vector3)> ();

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) { Played.Add ((clip, volumeScale, transform.position)); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Played.Add ((clip, 1f, position)); }
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public struct Touch {
		public Vector2 position;
	}

	// What the device reports, as the host sets it.
	public static class Input {
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode> ();
		public static readonly List<Touch> Touches = new List<Touch> ();

		public static bool GetKey (KeyCode key) => Keys.Contains (key);
		public static int touchCount => Touches.Count;
		public static Touch GetTouch (int index) => Touches[index];
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		// Game time since the host's first frame.
		public static float time { get; internal set; }
	}

	public static class Random {
		// The upper bound is excluded.
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Engine.sceneToLoad = index; }
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) { }
	}

	public class SerializeField : Attribute { }

	public class GUIStyle { }

	public enum ScaleMode { ScaleToFit }

	public static class GUI {
		// What the last OnGUI pass drew: a label's text or a texture's name, and where.
		public static readonly List<(Rect rect, string text)> Drawn = new List<(Rect, string)> ();

		public static void Label (Rect position, string text, GUIStyle style) { Drawn.Add ((position, text)); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Drawn.Add ((position, image?.name)); }

		// True when the host's click for this frame lies inside the button.
		public static bool Button (Rect position, Texture image) {
			Drawn.Add ((position, image?.name));
			return Engine.Click is Vector2 click && position.Contains (click);
		}
	}

	/// <summary>
	/// The host's side of the stand-in: the build scenes, the frame loop and the click that GUI buttons see.
	/// </summary>
	public static class Engine {
		// Each build index's method, which creates that scene's objects.
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
		// A click in screen pixels for the next frame's OnGUI pass.
		public static Vector2? Click;

		internal const float physicsStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static int? sceneToLoad;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static readonly Dictionary<Object, float> destroys = new Dictionary<Object, float> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static float physicsTime;

		// One frame of the given length.
		public static void Frame (float length) {
			Time.time += length;
			if (sceneToLoad is int index) {
				sceneToLoad = null;
				objects.Clear ();
				started.Clear ();
				destroys.Clear ();
				routines.Clear ();
				Application.loadedLevel = index;
				Scenes[index] ();
			}
			foreach (var behaviour in Live ())
				if (started.Add (behaviour))
					Call (behaviour, "Start");
			Time.deltaTime = physicsStep;
			for (; physicsTime + physicsStep <= Time.time; physicsTime += physicsStep) {
				Each ("FixedUpdate");
				foreach (var body in Active<Rigidbody2D> ())
					body.Step ();
			}
			Time.deltaTime = length;
			Each ("Update");
			foreach (var r in routines.Where (r => r.due <= Time.time).ToList ()) {
				routines.Remove (r);
				Resume (r.owner, r.routine);
			}
			GUI.Drawn.Clear ();
			Each ("OnGUI");
			Click = null;
			foreach (var d in destroys.Where (d => d.Value <= Time.time).ToList ()) {
				destroys.Remove (d.Key);
				if (d.Key is GameObject gameObject)
					objects.Remove (gameObject);
				else
					((Component) d.Key).gameObject.components.Remove ((Component) d.Key);
			}
		}

		static bool Alive (Object obj) => obj is GameObject gameObject ? objects.Contains (gameObject)
			: obj is Component component && objects.Contains (component.gameObject) && component.gameObject.components.Contains (component);

		// The components of type T on the active objects, and the enabled behaviours among them.
		static List<T> Active<T> () => objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToList ();
		static List<MonoBehaviour> Live () => Active<MonoBehaviour> ().Where (b => b.enabled).ToList ();

		static void Each (string method) {
			foreach (var behaviour in Live ())
				if (started.Contains (behaviour))
					Call (behaviour, method);
		}

		internal static void Call (MonoBehaviour behaviour, string method, object value = null) {
			var m = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (behaviour, m.GetParameters ().Length == 0 ? null : new[] { value });
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (Alive (owner) && routine.MoveNext ())
				routines.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		// The earliest time asked for wins; null, or an object already gone, is ignored.
		internal static void Destroy (Object obj, float t) {
			float due = Time.time + t;
			if (obj != null && Alive (obj) && (!destroys.TryGetValue (obj, out float earlier) || due < earlier))
				destroys[obj] = due;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Done at the start of the next frame.
		public static void LoadScene (int sceneBuildIndex) { Application.LoadLevel (sceneBuildIndex); }
	}
}
