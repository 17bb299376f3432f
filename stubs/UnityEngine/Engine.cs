// Stand-in for the Unity engine: the player loop that a host drives (scenes, frames, input), and
// the engine's static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// The host's scenes, by index: each lays out its objects in code.
		public static readonly List<Action> Scenes = new List<Action>();
		public static float Step = 0.02f;
		public static int LoadedScene = -1;
		public static bool QuitRequested;
		public static IReadOnlyList<GameObject> Objects => objects;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static int pendingScene = -1;
		static bool building;
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Print(string line) => Console.WriteLine(line);

		// Replaces the scene with scene index, then wakes its active objects in the order made.
		public static void LoadScene(int index) {
			foreach (GameObject g in objects) Kill(g);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Physics.touching.Clear();
			building = true;
			try { Scenes[index](); } finally { building = false; }
			LoadedScene = index;
			Print("scene " + index + " loaded");
			foreach (GameObject g in objects.ToList()) Wake(g);
		}

		// A prefab is kept out of the scene: it runs nothing, and Instantiate copies it in.
		public static GameObject MakePrefab(GameObject g) {
			foreach (GameObject o in g.Tree()) objects.Remove(o);
			return g;
		}

		internal static void AwakeTree(GameObject root) {
			if (building) return;
			foreach (GameObject g in root.Tree()) Wake(g);
		}
		static void Wake(GameObject g) {
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
		}

		public static void Tap(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.tapped = true;
			Frame();
		}
		public static void Press(KeyCode key) {
			Input.pressed = key;
			Frame();
		}
		public static void Run(float seconds) {
			for (int i = Math.Max(1, (int)Math.Round(seconds / Step)); i > 0 && !QuitRequested; i--) Frame();
		}

		// One frame: Start, physics, audio, Update and coroutines for what was active when it
		// began; then the destroyed objects go and a requested scene loads.
		public static void Frame() {
			Time.deltaTime = Step;
			List<Component> live = LiveComponents().ToList();
			List<MonoBehaviour> scripts = live.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in scripts)
				if (!b.started && Runs(b)) {
					b.started = true;
					Send(b, "Start");
				}
			Physics.Step(live);
			foreach (AudioSource a in live.OfType<AudioSource>()) a.Advance(Step);
			foreach (MonoBehaviour b in scripts)
				if (b.started && Runs(b)) Send(b, "Update");
			foreach (var c in coroutines.ToList()) {
				if (c.owner && c.routine.Current is WWW w && !w.isDone) continue;
				coroutines.Remove(c);
				if (c.owner) Resume(c.owner, c.routine);
			}
			Input.tapped = false;
			Input.pressed = KeyCode.None;
			foreach (GameObject g in destroyQueue.OfType<GameObject>()) {
				g.transform.parent?.children.Remove(g.transform);
				Kill(g);
			}
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
			if (pendingScene >= 0) {
				int next = pendingScene;
				pendingScene = -1;
				LoadScene(next);
			}
		}
		static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		static void Kill(GameObject g) {
			foreach (GameObject o in g.Tree()) {
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			try {
				if (routine.MoveNext()) coroutines.Add((owner, routine));
			} catch (Exception e) {
				Print("Exception: " + e);
			}
		}

		// Calls a script's message, as the engine does by name; an exception is printed and the
		// frame goes on.
		internal static void Send(Component c, string message, params object[] args) {
			Type t = c.GetType();
			if (!messages.TryGetValue((t, message), out MethodInfo m))
				messages[(t, message)] = m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(c, args.Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Print("Exception: " + e.InnerException);
			}
		}

		// What the engine's editor would draw: each active script's OnDrawGizmos.
		public static List<(string shape, Vector3 center, Vector3 size, Color color)> DrawGizmos() {
			Gizmos.drawn.Clear();
			foreach (MonoBehaviour b in LiveComponents().OfType<MonoBehaviour>().Where(b => b.enabled)) {
				Gizmos.color = Color.white;
				Send(b, "OnDrawGizmos");
			}
			return Gizmos.drawn.ToList();
		}

		// The components of the scene's active objects.
		static IEnumerable<Component> LiveComponents() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
		internal static IEnumerable<Collider> LiveColliders() => LiveComponents().OfType<Collider>().Where(c => c.enabled);
	}

	public static class Time {
		public static float deltaTime { get; internal set; } = 0.02f;
	}

	public enum KeyCode { None = 0, Space = 32 }

	public static class Input {
		public static Vector3 mousePosition { get; internal set; }
		internal static bool tapped;
		internal static KeyCode pressed;
		public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && pressed == key;
	}

	public static class Screen {
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static int seed { set => rng = new System.Random(value); }
		// Max excluded.
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		// Max included.
		public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next() / (double)(int.MaxValue - 1));
	}

	public static class Debug {
		public static void Log(object message) => Engine.Print(message?.ToString());
	}

	public static class Application {
		// This host has no way to verify a build, so no check is available and none passes.
		public static bool genuineCheckAvailable => false;
		public static bool genuine => false;
		public static void LoadLevel(int index) => Engine.pendingScene = index;
		public static void Quit() {
			Engine.QuitRequested = true;
			Engine.Print("quit");
		}
		// There is no browser or store here.
		public static void OpenURL(string url) => Engine.Print("OpenURL " + url);
	}

	// Kept as key=value lines in a file, so that values outlive a restart.
	public static class PlayerPrefs {
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "PlayerPrefs.txt");
		static Dictionary<string, string> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();
		public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) {
			Dictionary<string, string> d = Read();
			d[key] = value.ToString();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, d.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Keeps what is drawn, for a host to print.
	public static class Gizmos {
		public static Color color = Color.white;
		internal static readonly List<(string, Vector3, Vector3, Color)> drawn = new List<(string, Vector3, Vector3, Color)>();
		public static void DrawSphere(Vector3 center, float radius) => drawn.Add(("sphere", center, Vector3.one * radius * 2, color));
		public static void DrawCube(Vector3 center, Vector3 size) => drawn.Add(("cube", center, size, color));
	}
}
