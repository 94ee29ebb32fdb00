// The start: sets the Unity stand-in up, loads the first scene (or the one named on the command line), runs frames,
// then takes commands from standard input: run N, wait PATH [N], key K, down K, up K, click PATH, press PATH, release PATH,
// move X Y, axis NAME VALUE, button NAME 0|1, type PATH TEXT, tree, quit. A step of a PATH may end with [n], the n-th
// (from 0) of the active objects of that name side by side (pooled rows: .../Content/Row(Clone)[3]/Button); tree prints
// that index.
// Tests run the same: Program.Start(scene), then Program.Command(line) for each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

public static class Program
{
	static StandIn.ContentServer.LoopbackContentServer server_;

	static int Main(string[] args)
	{
		string scene = args.FirstOrDefault(a => !int.TryParse(a, out _)) ?? "InitializeScene";
		int frames = args.Select(a => int.TryParse(a, out int n) ? n : -1).FirstOrDefault(n => n >= 0, 300);
		Console.WriteLine($"[host] data: {Application.persistentDataPath}; scene: {scene}; frames: {frames}");
		Start(scene);
		Console.WriteLine($"[host] ran {Loop.Run(frames)} frames");
		string line;
		while (!Loop.QuitRequested && (line = Console.ReadLine()) != null) Command(line);
		if (!Loop.QuitRequested) Application.Quit();
		return 0;
	}

	/// <summary>What the start does before its frames: settings, the loopback web hosts, the engine's data folder, the scene.</summary>
	public static void Start(string scene)
	{
		if (World.FindType(scene) == null) Console.WriteLine($"[host] no component named {scene} is in the build: the scene is empty");
		GameSetting.EnableDownload = InitializeTitleSelector.GetBoolSavePref("InitializeTitleSelector.UseServerData", false);
		// The spreadsheets, the server list and the content come from the loopback stand-in over Data/.
		if (server_ == null || server_.Root != System.IO.Path.GetFullPath(Application.dataPath)) server_ = new StandIn.ContentServer.LoopbackContentServer(Application.dataPath);
		DataDownloader.url = server_.SheetUrl;
		GameSetting.CfsUrl = server_.CfsUrl;
		GameSetting.HostListUrl = server_.BaseUrl + "host_list_drs3.txt";
		// The engine's data folder, which the machine's environment names where the game runs (the engine link asks for it).
		if (Environment.GetEnvironmentVariable("V3OUT") == null) Environment.SetEnvironmentVariable("V3OUT", System.IO.Path.Combine(Application.dataPath, "V3OUT"));
		InputState.PointAt(null); // the pointer is on no UI object till a press puts it on one
		SceneManager.LoadScene(scene);
	}

	/// <summary>Runs one command as typed on standard input; false where a wait ran out or its object is not there.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "run": Console.WriteLine($"[host] ran {Loop.Run(int.TryParse(arg, out int n) ? n : 1)} frames"); break;
			case "wait": return Wait(arg);
			case "key": if (Key(arg, out KeyCode k)) InputState.Press(k); break;
			case "down": if (Key(arg, out k)) { InputState.SetKey(k, true); Loop.Step(); } break;
			case "up": if (Key(arg, out k)) { InputState.SetKey(k, false); Loop.Step(); } break;
			case "click": Click(arg); break;
			case "press": return Pointer(arg, true);
			case "release": return Pointer(arg, false);
			case "move" when Number(arg, 0, out float x) && Number(arg, 1, out float y): Move(new Vector2(x, y)); break;
			case "axis" when Number(arg, 1, out float v): InputState.SetAxis(arg.Split(' ')[0], v); Loop.Step(); break;
			case "button" when Number(arg, 1, out float b): InputState.SetButton(arg.Split(' ')[0], b != 0f); Loop.Step(); break;
			case "type": return Type(arg);
			case "tree": Transform[] roots = Roots().ToArray(); foreach (Transform r in roots) Print(r, 0, Index(roots, r)); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("[host] commands: run N | wait PATH [N] | key K | down K | up K | click PATH | press PATH | release PATH | move X Y | axis NAME VALUE | button NAME 0|1 | type PATH TEXT | tree | quit"); break;
		}
		return true;
	}

	// Runs frames until the object at the path is active, at most N (60000 by default).
	static bool Wait(string arg)
	{
		int space = arg.LastIndexOf(' ');
		if (space < 0 || !int.TryParse(arg.Substring(space + 1), out int max)) { max = 60000; space = arg.Length; }
		string path = arg.Substring(0, space);
		int frames = 0;
		while (Find(path) == null && frames < max && !Loop.QuitRequested) { Loop.Step(); frames++; }
		bool found = Find(path) != null;
		Console.WriteLine($"[host] ran {frames} frames; {path} {(found ? "is active" : "is not active")}");
		return found;
	}

	// The active object at the path, as GameObject.Find finds it; a step ending in [n] (where no object has that whole name)
	// is the n-th (from 0) of the active objects of the name before it beside each other (pooled rows).
	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go != null || !Regex.IsMatch(path, @"\[\d+\](/|$)")) return go;
		string[] steps = path.TrimStart('/').Split('/');
		Transform t = path.Contains('/') ? null : GameObject.Find(Regex.Replace(steps[0], @"\[\d+\]$", ""))?.transform;
		IEnumerable<Transform> level = t == null ? Roots() : t.parent == null ? Roots() : t.parent.Cast<Transform>();
		foreach (string step in steps)
		{
			Match m = Regex.Match(step, @"^(.*)\[(\d+)\]$");
			t = level.FirstOrDefault(c => c.name == step) ?? (m.Success ? level.Where(c => c.gameObject.activeInHierarchy && c.name == m.Groups[1].Value)
				.ElementAtOrDefault(int.Parse(m.Groups[2].Value)) : null);
			if (t == null) return null;
			level = t.Cast<Transform>();
		}
		return t.gameObject.activeInHierarchy ? t.gameObject : null;
	}

	static IEnumerable<Transform> Roots() { return World.GameObjects.Where(g => g.transform.parent == null && g.activeInHierarchy).Select(g => g.transform); }

	static bool Key(string name, out KeyCode key)
	{
		if (Enum.TryParse(name, true, out key)) return true;
		Console.WriteLine("[host] no key " + name);
		return false;
	}

	// Down, up and click on the object in the next frame (after its Starts, as the event system sends them); an object with a
	// collider, under the main camera, is tapped as the user does: the pointer at its screen point, the mouse's button down and up.
	static void Click(string path)
	{
		GameObject go = Find(path);
		if (go == null) { Console.WriteLine("[host] no active object " + path); Loop.Step(); return; }
		if (go.GetComponent<Collider>() != null && Camera.main != null)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
			InputState.PointAt(null);
			InputState.Press(KeyCode.Mouse0);
			return;
		}
		var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
		Loop.Step(() =>
		{
			ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
			ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
			ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
		});
	}

	// The command's i-th word (of two) as a number.
	static bool Number(string arg, int i, out float value)
	{
		string[] words = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		value = 0f;
		return words.Length == 2 && float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// The pointer on the object and the mouse's left button down (or up, with a click where it went down) for a frame: the
	// game's input module sends them, as it does a real pointer's, and keeps the pointer's data (what a long press reads).
	static bool Pointer(string path, bool down)
	{
		GameObject go = Find(path);
		if (go == null) { Console.WriteLine("[host] no active object " + path); return false; }
		InputState.PointAt(go);
		InputState.SetKey(KeyCode.Mouse0, down);
		Loop.Step();
		return true;
	}

	// The pointer moves to the screen position (the input module drags what it pressed), then a frame runs.
	static void Move(Vector2 to)
	{
		Input.mousePosition = to;
		Loop.Step();
	}

	// The text into the input field at the path (its first word) as the user types it, \n a new line, then a frame.
	static bool Type(string arg)
	{
		string[] words = arg.Split(' ', 2);
		TMPro.TMP_InputField field = Find(words[0])?.GetComponent<TMPro.TMP_InputField>();
		if (field == null) { Console.WriteLine("[host] no active input field " + words[0]); return false; }
		field.text = words.Length > 1 ? words[1].Replace("\\n", "\n") : "";
		Loop.Step();
		return true;
	}

	// The object's line and its active children's, an index after the name where active siblings share it.
	static void Print(Transform t, int depth, string index = "")
	{
		string texts = string.Join(" ", t.gameObject.GetComponents<Component>()
			.Select(c => c.GetType().GetProperty("text", typeof(string))?.GetValue(c) as string)
			.Where(s => !string.IsNullOrEmpty(s)).Select(s => "\"" + s.Replace("\n", "\\n") + "\""));
		string comps = string.Join(",", t.gameObject.GetComponents<Component>().Skip(1).Select(c => c.GetType().Name));
		Console.WriteLine($"{new string(' ', depth * 2)}{t.name}{index} [{comps}] {texts}");
		Transform[] shown = t.Cast<Transform>().Where(c => c.gameObject.activeSelf).ToArray();
		foreach (Transform c in shown) Print(c, depth + 1, Index(shown, c));
	}

	// "[n]" where the object shares its name with others shown beside it, its place among them.
	static string Index(Transform[] shown, Transform t)
	{
		Transform[] same = shown.Where(s => s.name == t.name).ToArray();
		return same.Length > 1 ? $"[{Array.IndexOf(same, t)}]" : "";
	}
}
