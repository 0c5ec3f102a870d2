// The start: does the engine's part and no more. It lists the build's scenes, loads level 0 and runs
// frames, reading the player's input from standard input, a command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 0.02f;

	/// <summary>
	/// The number is how many arguments each command takes; a line with fewer gets the usage text,
	/// and extra words are ignored.
	/// </summary>
	static readonly Dictionary<string, int> Commands = new Dictionary<string, int>
	{
		{ "wait", 1 }, { "click", 2 }, { "drag", 4 }, { "tap", 2 }, { "swipe", 4 }, { "key", 1 }, { "send", 2 }, { "show", 0 },
	};

	public static void Main(string[] args)
	{
		Scenes.Register(args.Contains("--mobile"));
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int count;
			if (words.Length == 0) continue;
			if (!Commands.TryGetValue(words[0], out count) || words.Length <= count)
			{
				Console.WriteLine("commands: wait S | click X Y | drag X1 Y1 X2 Y2 | tap X Y | swipe X1 Y1 X2 Y2 | key K | send OBJECT METHOD | show | quit");
				continue;
			}
			// An argument that does not parse as a number counts as 0. The invariant culture makes
			// a dot the decimal point whatever the machine's locale.
			var n = words.Skip(1).Select(w => { float f; return float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0; }).ToArray();
			switch (words[0])
			{
				case "wait": Wait(n[0]); break;
				case "click": Pointer(false, n[0], n[1], n[0], n[1]); break;
				case "drag": Pointer(false, n[0], n[1], n[2], n[3]); break;
				case "tap": Pointer(true, n[0], n[1], n[0], n[1]); break;
				case "swipe": Pointer(true, n[0], n[1], n[2], n[3]); break;
				case "key": Input.PressKey(words[1]); Engine.Frame(FrameTime); break;
				case "send": Send(words[1], words[2]); break;
				default: Show(); break;
			}
		}
	}

	public static void Wait(float seconds)
	{
		// The time is rounded to whole frames, so wait 1 runs 50 frames and anything under 0.01 s
		// runs none. It stops early once the engine quits.
		for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.quit; i++) Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Press at the first point, move to the second over a few frames when it differs, release there.
	/// </summary>
	public static void Pointer(bool touch, float x1, float y1, float x2, float y2)
	{
		// A click or tap spends two frames: press, then release. A drag or swipe spends seven:
		// press at the start, five steps that end on the second point, then release there.
		int moves = x1 == x2 && y1 == y2 ? 0 : 5;
		for (int i = 0; i <= moves + 1; i++)
		{
			float t = Math.Min(i, moves) / (float)Math.Max(moves, 1);
			var p = new Vector3(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
			if (touch) Input.SetTouches(new Touch { position = p, phase = i == 0 ? TouchPhase.Began : i > moves ? TouchPhase.Ended : TouchPhase.Moved });
			else Input.SetMouse(p, i <= moves);
			Engine.Frame(FrameTime);
		}
	}

	/// <summary>
	/// SendMessage to the first active object of that name, then one frame.
	/// </summary>
	public static void Send(string objectName, string method)
	{
		var target = Engine.Objects.FirstOrDefault(g => g.name == objectName && g.activeInHierarchy);
		if (target == null) Console.WriteLine("no active object " + objectName);
		else target.SendMessage(method);
		Engine.Frame(FrameTime);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.loadedLevelName);
		foreach (var g in Engine.Objects.Where(o => o.transform.parent == null).ToArray()) Show(g.transform, "  ");
	}

	static void Show(Transform t, string indent)
	{
		var g = t.gameObject;
		// An inactive object is skipped together with its whole subtree.
		if (!g.activeSelf) return;
		var line = indent + g.name + " " + t.localPosition;
		var widget = g.GetComponent<UIWidget>();
		if (widget != null) line += string.Format(" alpha {0:0.##} {1}", widget.alpha, widget.enabled ? "on" : "off");
		if (widget is UILabel) line += " text \"" + ((UILabel)widget).text + "\"";
		var bar = g.GetComponent<UIProgressBar>();
		if (bar != null) line += string.Format(" value {0:0.##}", bar.value);
		var audio = g.GetComponent<AudioSource>();
		if (audio != null) line += string.Format(" volume {0:0.##} {1}", audio.volume, audio.enabled ? "on" : "off");
		var car = g.GetComponent<CarController>();
		if (car != null) line += " " + car.currentState + " screen " + Camera.main.WorldToScreenPoint(t.position);
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
