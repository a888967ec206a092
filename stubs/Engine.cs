// Plain stand-in for the Unity engine (UnityEngine): the scene objects, components, maths, input
// and player loop that the game's scripts and the example call, Unity 4 names included. Effects
// outside the game's code (log, sound, URL, gizmo) print one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			foreach (var component in components) if (component is T found) return found;
			return null;
		}
		/// <summary>
		/// Only sets the flag: unlike Unity, no OnEnable or OnDisable runs.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		/// <summary>
		/// A message that no script on the object handles is dropped silently here, whereas Unity
		/// by default logs an error.
		/// </summary>
		public void SendMessage (string method, object value) {
			foreach (var component in components.ToArray()) (component as MonoBehaviour)?.Call(method, value);
		}
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) => Player.objects.Find(o => o.activeSelf && o.tag == tag);
		public static GameObject Find (string name) => Player.objects.Find(o => o.activeSelf && o.name == name);
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public string tag => gameObject.tag;
		public string name => gameObject.name;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public static void print (object message) => Debug.Log(message);
		public void StartCoroutine (IEnumerator routine) => Player.Run(routine);
		public void StartCoroutine (string method, object value = null) => Player.Run((IEnumerator)Call(method, value));
		internal object Call (string method, object value = null) {
			var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return found?.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component {
		public Vector3 position;
		Vector3 forward = new Vector3(0, 0, 1);
		public void LookAt (Vector3 target) { forward = (target - position).normalized; }
		public void Translate (float x, float y, float z) {
			var right = new Vector3(forward.z, 0, -forward.x).normalized;
			var up = new Vector3(forward.y * right.z, forward.z * right.x - forward.x * right.z, -forward.y * right.x);
			position = position + right * x + up * y + forward * z;
		}
	}

	public class Camera : Behaviour {
		public static Camera main => GameObject.FindWithTag("MainCamera")?.camera;
		/// <summary>
		/// Unlike Unity, which projects a screen pixel through the camera's view, this adds the
		/// point to the camera's position and always aims along +z.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point) => new Ray { origin = transform.position + point, direction = new Vector3(0, 0, 1) };
	}

	public class Collider : Component { public Vector3 size = new Vector3(1, 1, 1); }
	public class Collision { public Collider collider; }
	public class Rigidbody : Component { public bool isKinematic; }
	public class Animation : Behaviour { }
	public class TextMesh : Component { public string text; }
	public class Renderer : Component { public Material material = new Material(); }
	public class SpriteRenderer : Renderer { public Color color = Color.white; }
	public class Material { public Texture mainTexture; }
	public class Texture { public string name; }
	public class AudioClip { public string name; }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () => Console.WriteLine("AudioSource.Play " + clip?.name);
		public void PlayOneShot (AudioClip sound) => Console.WriteLine("AudioSource.PlayOneShot " + sound?.name);
	}

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Collider collider; }

	public static class Physics {
		/// <summary>The nearest active collider whose box, position ± size/2, the ray crosses.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = default;
			float nearest = float.MaxValue;
			foreach (var o in Player.objects) {
				var box = o.collider;
				if (!o.activeSelf || box == null) continue;
				float near = 0, far = nearest;
				for (int i = 0; i < 3; i++) {
					float low = (o.transform.position[i] - box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
					float high = (o.transform.position[i] + box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(low, high));
					far = Math.Min(far, Math.Max(low, high));
				}
				if (near <= far) { nearest = near; hit.collider = box; }
			}
			return hit.collider != null;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Any index other than 0 or 1 gives z, whereas Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		/// <summary>
		/// A zero vector gives NaN here, whereas Unity returns the zero vector for a very short
		/// one.
		/// </summary>
		public Vector3 normalized => this * (1 / (float)Math.Sqrt(x * x + y * y + z * z));
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public static Vector3 operator * (float k, Vector3 a) => a * k;
		public override string ToString () => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color blue => new Color(0, 0, 1);
		public override string ToString () => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawLine (Vector3 from, Vector3 to) => Console.WriteLine("Gizmos.DrawLine " + color + " " + from + " " + to);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static KeyCode keyUp;
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseButtonDown;
		public static bool GetKeyUp (KeyCode key) => key == keyUp;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel;
		internal static int pending = -1;
		public static void LoadLevel (int index) { pending = index; }
		public static void OpenURL (string url) => Console.WriteLine("Application.OpenURL " + url);
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept only in memory for the process, unlike Unity, which saves prefs between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) => ints.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Time {
		public static float time => (float)Player.now;
		public static float deltaTime;
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The stand-in's own player loop: each frame runs Start once, then Update, for every enabled
	/// script on an active object, resumes the coroutines whose wait is over, then loads a pending
	/// level by clearing the scene and calling the builder for its index.
	/// </summary>
	public static class Player {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action[] builders;
		internal static double now;
		static readonly List<(IEnumerator body, double wake)> routines = new List<(IEnumerator, double)>();

		internal static void Run (IEnumerator body) {
			if (body.MoveNext()) routines.Add((body, now + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
		}
		public static void Frame (float deltaTime) {
			now += deltaTime;
			Time.deltaTime = deltaTime;
			foreach (var o in objects.ToArray())
				foreach (var component in o.components.ToArray())
					if (o.activeSelf && component is MonoBehaviour script && script.enabled) {
						// Awake is never called here, unlike Unity, which calls it before Start.
						if (!script.started) { script.started = true; script.Call("Start"); }
						script.Call("Update");
					}
			foreach (var routine in routines.ToArray())
				if (routine.wake <= now + 1e-6) { routines.Remove(routine); Run(routine.body); }
			Input.mouseButtonDown = false;
			Input.keyUp = KeyCode.None;
			if (Application.pending >= 0) Load(Application.pending);
		}
		public static void Load (int level) {
			objects.Clear();
			routines.Clear();
			Application.pending = -1;
			Application.loadedLevel = level;
			builders[level]();
		}
	}
}
