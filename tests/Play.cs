using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as example/ does, with a fixed seed and no saved values, and loads the scenes up to the level asked for.
/// </summary>
static class Play
{
	public static void Boot(int level, bool mobile = false)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
		Scenes.Register(mobile);
		for (int i = 0; i <= level; i++) Engine.Load(i);
	}

	public static GameObject Find(string name) { return Engine.Objects.First(g => g.name == name); }
	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	public static void Frame() { Engine.Frame(Program.FrameTime); }

	public static string Log(Action act)
	{
		var output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { act(); }
		finally { Console.SetOut(output); }
		return log.ToString();
	}
}
