// Part of the stand-in for the Unity engine: the frame loop and scene loading (host side, not a Unity name),
// time, application, screen, input and player preferences.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

/// <summary>The host's side of the engine: it registers the build order, loads scenes, steps frames and feeds input.</summary>
public static class Engine {
	public const float Frame = 1 / 30f;
	/// <summary>Scene loads, audio plays, URLs opened, quits, screenshots and script exceptions.</summary>
	public static readonly List<string> Log = new List<string>();
	/// <summary>What OnGUI drew in the last frame.</summary>
	public static readonly List<(string kind, string text, Rect rect)> Drawn = new List<(string, string, Rect)>();
	internal static readonly List<GameObject> all = new List<GameObject>();
	static readonly List<(float due, Action act)> timers = new List<(float, Action)>();
	static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	static List<(string name, Action build)> scenes = new List<(string, Action)>();
	static bool building;
	internal static int pending = -1;

	public static IEnumerable<GameObject> Objects => all.Where(g => g.activeInHierarchy).ToList();

	/// <summary>Starts afresh (no objects, preferences, time or input left), seeds Random and loads the named scene.</summary>
	public static void Begin(List<(string name, Action build)> buildOrder, string firstScene, int seed = 1) {
		Unload();
		scenes = buildOrder;
		Log.Clear();
		Drawn.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		Time.maximumDeltaTime = 1 / 3f;
		Time.time = 0;
		Input.Clear();
		Input.acceleration = Vector3.zero;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		GUI.color = Color.white;
		Random.numbers = new System.Random(seed);
		Application.loadedLevel = -1;
		Application.LoadLevel(firstScene);
		if (pending >= 0) Load(pending);
	}

	internal static int IndexOf(string name) => scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
	internal static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : "";

	static void Unload() {
		foreach (GameObject g in all.ToList()) g.Kill();
		timers.Clear();
		touching.Clear();
		pending = -1;
	}

	static void Load(int index) {
		if (index < 0 || index >= scenes.Count) { Log.Add("no scene " + index); return; }
		Unload();
		Application.loadedLevel = index;
		Log.Add("load " + scenes[index].name);
		building = true;
		try { scenes[index].build(); }
		finally { building = false; }
		foreach (GameObject g in all.Where(g => g.transform.parent is null).ToList()) Wake(g);
	}

	/// <summary>Awake for the behaviours that first sit on an active object.</summary>
	internal static void Wake(GameObject g) {
		if (building || !g.activeInHierarchy) return;
		foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
		foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
	}

	internal static void Later(float delay, Action act) => timers.Add((Time.time + delay, act));

	internal static void Send(GameObject g, string method, params object[] args) {
		foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) b.Call(method, args);
	}

	static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

	/// <summary>Calls the method on the enabled behaviours of active objects: with starting, on those not yet
	/// started (and marks them started), else on those already started.</summary>
	static void Each(string method, bool starting = false) {
		foreach (MonoBehaviour b in Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			if (Live(b) && b.started != starting) {
				b.started = true;
				b.Call(method);
			}
	}

	/// <summary>Runs one frame of 1/30 s of real time, scaled by Time.timeScale.</summary>
	public static void Step() {
		Time.deltaTime = Frame * Time.timeScale;
		Each("Start", true);
		Each("Update");
		foreach (Component c in Objects.SelectMany(g => g.components).ToList())
			if (c && (!(c is Behaviour b) || b.enabled)) c.Tick(Time.deltaTime);
		Collide();
		Each("LateUpdate");
		Drawn.Clear();
		GUI.color = Color.white;
		Each("OnGUI");
		Time.time += Time.deltaTime;
		for (var t = NextTimer(); t.act != null; t = NextTimer()) {
			timers.Remove(t);
			t.act();
		}
		if (pending >= 0) Load(pending);
	}

	static (float due, Action act) NextTimer() => timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).FirstOrDefault();

	/// <summary>OnCollisionEnter to both objects when a collider with a Rigidbody starts to overlap another collider.</summary>
	static void Collide() {
		List<Collider> colliders = Objects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		foreach (Collider a in colliders.Where(c => c.GetComponent<Rigidbody>()))
			foreach (Collider b in colliders.Where(c => c.transform.root != a.transform.root)) {
				if (Vector3.Distance(a.Centre, b.Centre) >= a.radius + b.radius) { touching.Remove((a, b)); continue; }
				if (!touching.Add((a, b))) continue;
				Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
				Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
			}
	}

	/// <summary>A key goes down in one frame and up in the next.</summary>
	public static void Key(KeyCode key) {
		Input.down.Add(key);
		Input.held.Add(key);
		Step();
		Input.Clear();
		Input.up.Add(key);
		Step();
		Input.Clear();
	}

	/// <summary>A touch begins in one frame and ends in the next at the same point; x and y count from the top-left corner.</summary>
	public static void Tap(float x, float y) {
		var p = new Vector2(x, Screen.height - y);
		Input.touches = new[] { new Touch { position = p, phase = TouchPhase.Began } };
		Step();
		Input.touches = new[] { new Touch { position = p, phase = TouchPhase.Ended } };
		Step();
		Input.Clear();
	}

	public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;
}

public class Time {
	public static float timeScale = 1, fixedDeltaTime = 0.02f, maximumDeltaTime = 1 / 3f;
	public static float deltaTime { get; internal set; }
	public static float time { get; internal set; }
}

public class Application {
	public static int loadedLevel { get; internal set; }
	public static string loadedLevelName => Engine.SceneName(loadedLevel);
	/// <summary>Takes effect at the end of the frame.</summary>
	public static void LoadLevel(int index) => Engine.pending = index;
	/// <summary>The name matches regardless of case.</summary>
	public static void LoadLevel(string name) {
		int index = Engine.IndexOf(name);
		if (index < 0) Engine.Log.Add("no scene " + name);
		else Engine.pending = index;
	}
	public static void Quit() => Engine.Log.Add("quit");
	public static void OpenURL(string url) => Engine.Log.Add("open " + url);
	public static void CaptureScreenshot(string filename, int superSize) => Engine.Log.Add("screenshot " + filename);
}

public class Screen {
	public static int width { get; internal set; } = 1280;
	public static int height { get; internal set; } = 720;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

/// <summary>Touch position counts in pixels from the bottom-left corner, as in Unity.</summary>
public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public enum KeyCode {
	None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
	A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
}

public class Input {
	internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
	public static Touch[] touches { get; internal set; } = new Touch[0];
	public static int touchCount => touches.Length;
	public static Vector3 acceleration { get; internal set; }
	/// <summary>A key pressed or a touch begun this frame.</summary>
	public static bool anyKeyDown => down.Count > 0 || touches.Any(t => t.phase == TouchPhase.Began);
	public static bool GetKey(KeyCode key) => held.Contains(key);
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
	public static bool GetKeyUp(KeyCode key) => up.Contains(key);
	internal static void Clear() {
		held.Clear();
		down.Clear();
		up.Clear();
		touches = new Touch[0];
	}
	/// <summary>A touch ended this frame inside a GUI rectangle, which counts from the top-left corner.</summary>
	internal static bool Clicked(Rect r) => touches.Any(t => t.phase == TouchPhase.Ended && r.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
}

/// <summary>Kept in memory for the run.</summary>
public class PlayerPrefs {
	static readonly Dictionary<string, object> values = new Dictionary<string, object>();
	public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
	public static void SetInt(string key, int value) => values[key] = value;
	/// <summary>The empty string when unset.</summary>
	public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
	public static void SetString(string key, string value) => values[key] = value;
	public static void DeleteAll() => values.Clear();
}
}
