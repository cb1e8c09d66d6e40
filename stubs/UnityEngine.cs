// Stand-in for the Unity engine, the host of the game's scripts, which can't be had here: only the members that
// src/ and example/ call, doing the engine's part plainly. No rendering, no real physics, no editor.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The stand-in's own members, for the host (example/): build settings, player loop, touches, platform, scene view.</summary>
	public static class Engine {
		public static RuntimePlatform platform;
		public static List<Action> scenes = new();
		public static List<Touch> touches = new();
		public static bool quit;
		const float Step = 0.02f;
		internal static List<GameObject> objects = new();
		internal static int level, next = -1, frame;
		static List<(MonoBehaviour b, IEnumerator e, int wake)> routines = new();
		static HashSet<(Collider, Collider)> touching = new();

		/// <summary>Keeps g and its children out of the running scene, as a prefab asset is.</summary>
		public static GameObject Prefab(GameObject g) {
			foreach (var o in Tree(g)) objects.Remove(o);
			return g;
		}

		public static void Frame() {
			frame++;
			if (next >= 0) {
				objects.Clear(); routines.Clear();
				level = next; next = -1;
				scenes[level]();
			}
			var live = objects.Where(o => o.Active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live) if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in live) Call(b, "Update");
			routines.RemoveAll(r => !r.b);
			foreach (var r in routines.ToList())
				if (r.wake <= frame && r.b.gameObject.Active) { routines.Remove(r); Run(r.b, r.e); }
			var cs = objects.Where(o => o.Active).SelectMany(o => o.components.OfType<SphereCollider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					SphereCollider a = cs[i], c = cs[j];
					// Every pair of active spheres closer than their summed radii gets
					// OnTriggerEnter, with no Rigidbody or isTrigger check and no OnTriggerExit.
					// Unity, by contrast, needs a Rigidbody on one side and a trigger collider.
					if (!a || !c || Vector3.Distance(a.transform.position, c.transform.position) >= a.radius + c.radius) continue;
					if (now.Add((a, c)) && !touching.Contains((a, c))) {
						Send(a.gameObject, "OnTriggerEnter", c);
						Send(c.gameObject, "OnTriggerEnter", a);
					}
				}
			touching = now;
		}

		public static void DrawGizmos() {
			foreach (var o in objects.ToList()) Send(o, "OnDrawGizmos");
		}

		internal static IEnumerable<GameObject> Tree(GameObject g) =>
			g.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(g);

		internal static void Run(MonoBehaviour b, IEnumerator e) {
			// A WaitForSeconds wakes after seconds / 0.02 frames, rounded, so 1 second is 50
			// frames; any other yield waits one frame, whatever the real time.
			if (e.MoveNext())
				routines.Add((b, e, frame + (e.Current is WaitForSeconds w ? (int)MathF.Round(w.seconds / Step) : 1)));
		}

		static void Send(GameObject g, string message, params object[] args) {
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, message, args);
		}

		// Unity calls a message by name, private or not; a script's own hides its base's.
		static void Call(MonoBehaviour b, string message, params object[] args) {
			if (b && b.gameObject.Active)
				b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
		}
	}

	public class Object {
		public virtual string name { get; set; }
		internal virtual bool alive => true;
		public static implicit operator bool(Object o) => o != null && o.alive;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, unlike Unity, which also accepts a Component
			// and clones its object.
			var copy = Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent) {
			var c = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.yaw = g.transform.yaw;
			// Components are copied field by field, so a field that points into the original keeps
			// pointing there. Unity instead remaps references inside the copied hierarchy.
			foreach (var k in g.components) if (k is not Transform) c.components.Add(k.Clone(c));
			foreach (var t in g.transform.children) Copy(t.gameObject, c.transform);
			return c;
		}

		public static void Destroy(Object o) {
			// Takes effect at once, unlike Unity, which destroys after the current frame's update.
			var g = (GameObject)o;
			g.transform.parent = null;
			foreach (var x in Engine.Tree(Engine.Prefab(g))) x.destroyed = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool destroyed;
		internal List<Component> components = new();
		internal override bool alive => !destroyed;
		internal bool Active => activeSelf && (transform.parent == null || transform.parent.gameObject.Active);

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => Engine.Tree(gameObject).SelectMany(g => g.components.OfType<T>()).ToArray();

		internal Component Clone(GameObject g) {
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	/// <summary>Position and heading (a turn about the vertical axis) relative to the parent.</summary>
	public class Transform : Component {
		Transform up;
		internal List<Transform> children = new();
		internal float yaw;
		public Vector3 localPosition;

		public Transform parent {
			get => up;
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}
		float Yaw => (up == null ? 0 : up.Yaw) + yaw;
		public Vector3 forward => Turn(new Vector3(0, 0, 1), Yaw);
		public Quaternion rotation {
			get => new Quaternion { yaw = Yaw };
			set => yaw = value.yaw - (up == null ? 0 : up.Yaw);
		}
		public Vector3 position {
			get => up == null ? localPosition : up.position + Turn(localPosition, up.Yaw);
			set => localPosition = up == null ? value : Turn(value - up.position, -up.Yaw);
		}

		public void LookAt(Vector3 target) {
			var d = target - position;
			rotation = new Quaternion { yaw = MathF.Atan2(d.x, d.z) };
		}

		static Vector3 Turn(Vector3 v, float a) =>
			new Vector3(v.x * MathF.Cos(a) + v.z * MathF.Sin(a), v.y, v.z * MathF.Cos(a) - v.x * MathF.Sin(a));
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float Distance(Vector3 a, Vector3 b) {
			var d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero => new Vector2(0, 0);
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Quaternion { internal float yaw; }

	public struct Color {
		string label;
		public static Color red => new Color { label = "red" };
		public override string ToString() => label;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static int touchCount => Engine.touches.Count;
		public static Touch GetTouch(int index) => Engine.touches[index];
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application {
		public static RuntimePlatform platform => Engine.platform;
		public static int loadedLevel => Engine.level;
		public static void LoadLevel(int index) => Engine.next = index;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"line {from} to {to}, {color}");
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component { }
	/// <summary>A trigger sphere around its object's world position.</summary>
	public class SphereCollider : Collider { public float radius; }
	public class AudioClip : Object { }
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
	}
	public class Camera : Component { }
	public struct RaycastHit { }
	public class NavMeshAgent : Component { }
}

namespace UnityEngine.UI {
	public class Text : Component { public string text = ""; }
}
