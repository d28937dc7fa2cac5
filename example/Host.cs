// The host's commands and screen: turns typed commands into input, steps frames and prints what the player sees.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host {
	int logShown;

	/// <summary>Starts afresh at the named scene and runs its first frame.</summary>
	public Host(string scene) {
		Engine.Begin(Scenes.BuildOrder(), scene);
		Engine.Step();
	}

	/// <summary>Runs one command (click N|TEXT, tap X Y, key NAME, tilt X Y Z, wait SECONDS) and returns the new log lines and the screen.</summary>
	public string Run(string command) {
		string[] w = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string arg = w.Length > 1 ? w[1].Trim() : "";
		float[] n = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		switch (w[0]) {
			case "click": if (!Click(arg)) return "? no button " + arg + "\n"; break;
			case "tap" when n.Length == 2 && !n.Contains(float.NaN): Engine.Tap(n[0], n[1]); break;
			case "key" when Enum.TryParse(arg, true, out KeyCode key) && key != KeyCode.None: Engine.Key(key); break;
			case "tilt" when n.Length == 3 && !n.Contains(float.NaN): Engine.Tilt(new Vector3(n[0], n[1], n[2])); break;
			case "wait" when n.Length == 1 && n[0] >= 0:
				for (int i = 0; i < Math.Round(n[0] / Engine.Frame); i++) Engine.Step();
				break;
			default: return "? commands: click N|TEXT, tap X Y, key NAME, tilt X Y Z, wait SECONDS\n";
		}
		Engine.Step();
		return Screen();
	}

	/// <summary>Taps a GUI button by its caption or number, or presses a UI button by its object's name.</summary>
	bool Click(string what) {
		var buttons = Engine.Drawn.Where(d => d.kind == "button").ToList();
		int i = buttons.FindIndex(b => string.Equals(b.text, what, StringComparison.OrdinalIgnoreCase));
		if (i < 0 && int.TryParse(what, out int number) && number >= 1 && number <= buttons.Count) i = number - 1;
		if (i >= 0) {
			Rect r = buttons[i].rect;
			Engine.Tap(r.x + r.width / 2, r.y + r.height / 2);
			return true;
		}
		Button ui = Engine.Objects.Where(g => g.name == what).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b && b.enabled);
		ui?.onClick.Invoke();
		return ui != null;
	}

	/// <summary>The log lines since the last call, then the scene and what it shows; pixels count from the top-left corner.</summary>
	public string Screen() {
		var s = new StringBuilder();
		foreach (string line in Engine.Log.Skip(logShown)) s.AppendLine("  " + line);
		logShown = Engine.Log.Count;
		s.AppendLine("== " + Application.loadedLevelName);
		int number = 0;
		foreach (var (kind, text, r) in Engine.Drawn)
			s.AppendLine(kind == "button" ? $"[{++number}] {text} at {Box(r)}" : $"{kind} {text} at {Box(r)}");
		foreach (GameObject g in Engine.Objects) {
			GUITexture t = g.GetComponent<GUITexture>();
			if (t && t.enabled) s.AppendLine($"guitexture {g.name} at {Box(new Rect(t.pixelInset.x, UnityEngine.Screen.height - t.pixelInset.y - t.pixelInset.height, t.pixelInset.width, t.pixelInset.height))}");
			if (g.GetComponent<Text>() is Text x && x.enabled) s.AppendLine("text " + x.text);
			if (g.GetComponent<Button>() is Button b && b.enabled) s.AppendLine("uibutton " + g.name);
		}
		return s.ToString();
	}

	static string Box(Rect r) => FormattableString.Invariant($"{r.x:0},{r.y:0} {r.width:0}x{r.height:0}");
}
