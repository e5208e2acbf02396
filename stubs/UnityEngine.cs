// Stand-in for the Unity engine: the object model, the frame loop and the members the scripts and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies the object and its components, and wakes the copy.
		public static Object Instantiate(Object original)
		{
			GameObject g = (GameObject)original, copy = new GameObject(g.name + "(Clone)") { tag = g.tag };
			copy.SetActive(g.activeSelf);
			copy.transform = (Transform)g.transform.MemberwiseClone();
			copy.transform.gameObject = copy;
			foreach (Component c in g.comps) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.comps.Add(k);
			}
			Engine.objects.Add(copy);
			// Awake reaches every copied component even when the copy is inactive, unlike Unity,
			// which wakes only active objects. The cloned transform also keeps the original's
			// parent, while Unity's one-argument Instantiate leaves the copy without one.
			foreach (Component c in copy.comps) Engine.call(c, "Awake");
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> comps = new List<Component>();
		internal bool dead;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !dead && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return (T)comps.Find(c => c is T); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			comps.Add(c);
			return c;
		}

		// Reaches the methods of that name on every component, private ones too.
		public void SendMessage(string methodName, object value = null)
		{
			if (dead) return;
			bool found = false;
			foreach (Component c in comps.ToArray()) found |= Engine.call(c, methodName, value);
			if (!found) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs the body up to its first yield at once.
		public void StartCoroutine(IEnumerator routine)
		{
			if (Engine.step(routine)) Engine.routines.Add((this, routine));
		}
	}

	public class Collider : Component { }
	public class Collision { public GameObject gameObject; }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		/// <summary>
		/// Prints 'sound' and the clip name instead of playing audio.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { System.Console.WriteLine("sound " + clip.name); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public override string ToString() { return string.Format("({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public override string ToString() { return string.Format("({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct Rect { public float height; }

	public class WaitForSeconds
	{
		internal float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public class AsyncOperation
	{
		public float progress;
		internal bool isDone;
		internal string level;
	}

	public class Application
	{
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.next = name; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.loading = new AsyncOperation { level = name }; }
	}

	public enum KeyCode { None, Escape }

	public class Input
	{
		public static Vector3 acceleration, mousePosition;
		internal static KeyCode key;
		internal static bool down, up;
		public static bool GetKeyDown(KeyCode k) { return key == k; }
		/// <summary>
		/// The button number is ignored here, unlike Unity, which reports each mouse button
		/// separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
	}

	// A 640x960 screen seen by a camera two world units high, centred on 0.
	public class Camera
	{
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3((p.x - 320) / 480, (p.y - 480) / 480, p.z); }
	}

	public class Time
	{
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
	}

	public class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for this process only, unlike Unity, which saves them to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T get<T>(string key, T empty) { return prefs.TryGetValue(key, out object v) ? (T)v : empty; }
		public static int GetInt(string key) { return get(key, 0); }
		public static float GetFloat(string key) { return get(key, 0f); }
		public static string GetString(string key) { return get(key, ""); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same numbers, unlike Unity, whose generator starts
		/// from a varying seed.
		/// </summary>
		static System.Random random = new System.Random(1);
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	// The host's part: scenes by name, the objects of the one loaded, and the frame loop.
	public static class Engine
	{
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<System.Func<bool>> tweens = new List<System.Func<bool>>();	// each frame; false when done
		internal static List<(MonoBehaviour owner, IEnumerator body)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<Object> doomed = new List<Object>();
		internal static string next;
		internal static AsyncOperation loading;

		public static void load(string name)
		{
			foreach (GameObject g in objects) g.dead = true;
			objects.Clear(); tweens.Clear(); routines.Clear(); doomed.Clear();
			loading = null;
			System.Console.WriteLine("scene " + name);
			scenes[name]();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.comps.ToArray()) call(c, "Awake");
		}

		public static void frame()
		{
			Time.frameCount++;
			// Every frame lasts exactly timeScale/60 seconds here, unlike Unity, where deltaTime
			// follows real elapsed time.
			Time.time += Time.deltaTime = Time.timeScale / 60f;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) live.AddRange(g.comps.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c));
			foreach (MonoBehaviour b in live)
				if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; call(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (b.gameObject.activeInHierarchy) call(b, "Update");
			foreach (var r in routines.ToArray())
				if (r.owner.gameObject.dead || ready(r.body.Current) && !step(r.body)) routines.Remove(r);
			foreach (System.Func<bool> t in tweens.ToArray())
				if (!t()) tweens.Remove(t);
			foreach (Object o in doomed) {
				if (o is GameObject g) { g.dead = true; objects.Remove(g); }
				else ((Component)o).gameObject.comps.Remove((Component)o);
			}
			doomed.Clear();
			// Progress rises by a fixed 0.25 each frame here, unlike Unity's real loading, so the
			// level switches at the end of the fourth frame after the call.
			if (loading != null && (loading.progress += 0.25f) >= 1) { loading.isDone = true; next = loading.level; }
			Input.key = KeyCode.None;
			Input.down = Input.up = false;
			if (next != null) { string n = next; next = null; load(n); }
		}

		static bool ready(object wait)
		{
			if (wait is WaitForSeconds w) return Time.time >= w.until;
			return !(wait is AsyncOperation a) || a.isDone;
		}

		internal static bool step(IEnumerator body)
		{
			try { return body.MoveNext(); }
			catch (System.Exception e) { log(e); return false; }
		}

		// A script's exception is logged and the frame goes on.
		internal static bool call(Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (System.Exception e) { log(e is TargetInvocationException ? e.InnerException : e); }
			return true;
		}

		static void log(System.Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }
	}
}
