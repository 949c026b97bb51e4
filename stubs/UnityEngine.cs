// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// game's scripts and the example call. Engine, at the end, is not Unity's: it runs a frame (scripts,
// physics, a pending scene load) when the example asks for one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum RuntimePlatform { Android, LinuxPlayer, WindowsPlayer, OSXPlayer }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float max_step) {
			Vector3 d = target - current;
			float length = d.magnitude;
			return length <= max_step ? target : current + d * (max_step / length);
		}
		public override string ToString() => string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		static Quaternion about(Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}
		// As Unity: about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) =>
			about(Vector3.up, y) * about(new Vector3(1, 0, 0), x) * about(Vector3.forward, z);
		public static Quaternion Euler(Vector3 degrees) => Euler(degrees.x, degrees.y, degrees.z);
		public static Quaternion LookRotation(Vector3 forward) {
			double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)(-Math.Atan2(forward.y, flat) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
		public override string ToString() => string.Format("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
	}

	public class Object {
		public virtual string name { get; set; }
		public override string ToString() => name;
		// The placeholders from Resources.Load have no components: the copy takes the name and place.
		public static Object Instantiate(Object original) {
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			return copy;
		}
		/// <summary>
		/// The object and its children go at once, where Unity waits until the end of the frame. A
		/// component passed here fails the cast, whereas Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.remove((GameObject)obj);
		public static Object[] FindObjectsOfType(Type type) =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept, destroyed;
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool in_scene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (in_scene) Engine.objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour script) {
				Engine.scripts.Add(script);
				// Awake runs here even on an inactive object. Unity holds it back until the object
				// is first activated.
				Engine.send(script, "Awake");
			}
			return c;
		}
		public Camera camera => GetComponent<Camera>();
		/// <summary>
		/// Only an exact name matches here. Unity also follows a path with slashes through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		/// <summary>
		/// A plain world position: moving a parent does not carry its children along, as Unity's
		/// transforms would.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parent_transform;
		internal List<Transform> children = new List<Transform>();
		public Transform parent {
			get => parent_transform;
			set {
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
			}
		}
		public int childCount => children.Count;
		public Vector3 forward => rotation * Vector3.forward;
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// A sphere of the given radius about its object's position.
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision {
		public Transform transform;
	}

	public class AudioSource : Component {
		public bool mute;
	}

	// Looks along its forward; a screen point is an offset of x and y units from its position.
	public class Camera : Component {
		public Ray ScreenPointToRay(Vector3 point) => new Ray(transform.position + new Vector3(point.x, point.y, 0), transform.forward);
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// The nearest active collider that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = default;
			float nearest = float.MaxValue;
			foreach (var c in Engine.colliders()) {
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				float aside = Vector3.Dot(to, to) - along * along;
				if (aside > c.radius * c.radius) continue;
				float enter = along - (float)Math.Sqrt(c.radius * c.radius - aside);
				if (enter >= 0 && enter < nearest) {
					nearest = enter;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Input {
		public static Vector3 mousePosition;
		// Set by the example for the one frame of a press.
		public static bool pressed;
		/// <summary>
		/// Only button 0 can read as pressed here, where Unity reports the other buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
	}

	public static class Application {
		public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) => Engine.next_scene = name;
		/// <summary>
		/// Only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	// Kept in a file in the working directory, a key=value line each.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> read() => !File.Exists(file) ? new Dictionary<string, int>()
			: File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		public static int GetInt(string key) => read().TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) {
			var all = read();
			all[key] = value;
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	// There are no asset files: each load is a blank placeholder, outside the scene.
	public static class Resources {
		/// <summary>
		/// Any path yields an object here, while Unity gives null when no asset is at the path.
		/// </summary>
		public static Object Load(string path) => new GameObject(path, false);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static string next_scene;
		// Builds the named scene; the example sets it.
		public static Action<string> build_scene;

		public static void reset() {
			objects.Clear();
			scripts.Clear();
			contacts.Clear();
			next_scene = null;
			Time.timeScale = 1;
			Input.pressed = false;
		}

		public static void frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var s in scripts.ToList())
				if (!s.started && s.gameObject.activeInHierarchy) {
					s.started = true;
					send(s, "Start");
				}
			if (Time.timeScale > 0) physics();
			foreach (var s in scripts.ToList())
				if (s.started && s.gameObject.activeInHierarchy) send(s, "Update");
			Input.pressed = false;
			if (next_scene != null) {
				string name = next_scene;
				next_scene = null;
				foreach (var o in objects.ToList()) if (!kept(o)) remove(o);
				build_scene(name);
			}
		}

		static bool kept(GameObject o) => o.transform.parent == null ? o.kept : kept(o.transform.parent.gameObject);

		internal static void remove(GameObject o) {
			o.destroyed = true;
			objects.Remove(o);
			scripts.RemoveAll(s => s.gameObject == o);
			foreach (var child in o.transform.children.ToList()) remove(child.gameObject);
		}

		internal static List<Collider> colliders() =>
			Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToList();

		// Velocities move their objects; overlapping pairs with a Rigidbody get their messages.
		static void physics() {
			// Objects only move by their velocity, with no gravity. Solid colliders pass through
			// each other rather than being pushed apart as in Unity, and OnTriggerEnter,
			// OnTriggerExit and OnCollisionExit are never sent.
			foreach (var o in objects)
				if (o.activeInHierarchy && o.GetComponent<Rigidbody>() is Rigidbody body)
					o.transform.position += body.velocity * Time.deltaTime;
			var touching = new HashSet<(Collider, Collider)>();
			var all = colliders();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
					if (a.rigidbody == null && b.rigidbody == null) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					if (a.isTrigger || b.isTrigger) {
						tell(a, "OnTriggerStay", b);
						tell(b, "OnTriggerStay", a);
					} else if (touching.Add((a, b)) && !contacts.Contains((a, b))) {
						tell(a, "OnCollisionEnter", new Collision { transform = b.transform });
						tell(b, "OnCollisionEnter", new Collision { transform = a.transform });
					}
				}
			contacts = touching;
		}

		static void tell(Collider to, string message, object other) {
			foreach (var s in to.gameObject.GetComponents<MonoBehaviour>()) send(s, message, other);
		}

		// Calls a script's own method, as Unity does; an exception is printed and the frame goes on.
		internal static void send(MonoBehaviour script, string method, params object[] args) {
			var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(script, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}
	}
}
