// Stand-in for the Unity engine, which cannot run here: only the members the scripts call,
// plus Engine, which runs the frames, coroutines and triggers of one scene.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		static List<(IEnumerator e, float due, int frame)> routines = new List<(IEnumerator, float, int)>();
		static HashSet<Component> started = new HashSet<Component>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		internal static float time;
		static int frame;

		/// <summary>
		/// Trigger messages go out after Update and coroutines in the same frame, unlike Unity,
		/// where physics and its trigger calls run before Update.
		/// </summary>
		public static void Tick(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frame++;
			var all = scene.SelectMany(o => o.components).ToList();
			foreach (var c in all) if (started.Add(c)) c.Send("Start");
			foreach (var c in all) c.Send("Update");
			foreach (var r in routines.ToList())
				if (r.frame < frame && time >= r.due - 0.0001f) { routines.Remove(r); Run(r.e); }
			var colliders = all.OfType<Collider>().ToList();
			foreach (var a in colliders) foreach (var b in colliders) {
				if (a.gameObject == b.gameObject) continue;
				bool touch = Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
				if (touch == overlaps.Contains((a, b))) continue;
				if (touch) overlaps.Add((a, b)); else overlaps.Remove((a, b));
				foreach (var c in a.gameObject.components.ToList()) c.Send(touch ? "OnTriggerEnter" : "OnTriggerExit", b);
			}
		}

		public static void Clear() {
			scene.Clear(); routines.Clear(); started.Clear(); overlaps.Clear();
			time = 0;
		}

		internal static void Run(IEnumerator e) {
			if (e.MoveNext()) routines.Add((e, time + ((e.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}
	}

	public class GameObject {
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			c.Send("Awake");
			return c;
		}

		public static GameObject Find(string path) {
			var parts = path.Split('/');
			return Engine.scene.FirstOrDefault(o => {
				var t = o.transform;
				for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.gameObject.name != parts[i]) return false;
				return true;
			});
		}

		public override string ToString() { return name + " (UnityEngine.GameObject)"; }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal void Send(string message, params object[] args) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) { Engine.Run(routine); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Transform parent;
	}

	/// <summary>
	/// Each collider here works as a sphere trigger of this radius around its object, with no
	/// isTrigger flag and no Rigidbody needed; Unity sends trigger messages only for trigger
	/// colliders where one side has a Rigidbody.
	/// </summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	// A placeholder clip lasts one second; playing it again while it plays goes on with it.
	public class Animation : Component {
		string playing;
		float end;
		public void Play(string name) { if (!IsPlaying(name)) { playing = name; end = Engine.time + 1; } }
		public bool IsPlaying(string name) { return playing == name && Engine.time < end; }
	}

	public class AudioClip {
		public string name;
	}

	// No sound device here: a played clip is logged.
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip, float volume) {
			Debug.Log("PlayOneShot " + clip.name + " " + volume.ToString("0.00", CultureInfo.InvariantCulture));
		}
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public bool enabled = true;
	}

	public struct Color {
		public float a;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) {
			return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Resources {
		/// <summary>
		/// Any file named after the path's last part, with any extension, under Resources beside
		/// the program loads as an AudioClip of that name, whatever kind of file it is; Unity
		/// returns the asset with its own type.
		/// </summary>
		public static object Load(string path) {
			var dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var name = Path.GetFileName(path);
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, name + ".*").Length == 0) return null;
			return new AudioClip { name = name };
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * System.Math.Clamp(t, 0f, 1f); }
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// This stub never returns max, while Unity's float Range can return max as well.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	// No device to shake here.
	public static class Handheld {
		public static void Vibrate() { }
	}

	public class HideInInspector : System.Attribute { }
}
