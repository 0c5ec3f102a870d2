// Stand-in for the Unity engine's services and built-in components (not Unity): application, input,
// time, screen, log, saved settings, camera, audio, animation, renderer and PNG textures, with only the
// members that src/ calls and the host-facing input setters. There is no renderer, device or sound.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The folder the program runs from.
		/// </summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		/// <summary>
		/// Done at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it is not in the build");
			else LoadLevel(index);
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Engine.quit = true; }

		/// <summary>
		/// Every scene of the build is local, as in a standalone player.
		/// </summary>
		public static float GetStreamProgressForLevel(string name) { return Engine.scenes.Any(s => s.Key == name) ? 1 : 0; }

		public static void CaptureScreenshot(string filename, int superSize)
		{
			int size = Math.Max(1, superSize);
			File.WriteAllBytes(Path.Combine(Application.dataPath, filename), new Texture2D(Screen.width * size, Screen.height * size, TextureFormat.RGB24, false).EncodeToPNG());
		}
	}

	public enum KeyCode { C = 'c' }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// A press or release is seen for one frame. The host sets each frame's mouse, touches and keys.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<string> keys = new HashSet<string>();
		static bool held, wasHeld;

		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(((char)key).ToString()); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		public static void SetMouse(Vector3 position, bool buttonHeld)
		{
			mousePosition = position;
			held = buttonHeld;
		}

		public static void SetTouches(params Touch[] frameTouches) { touches = frameTouches; }
		public static void PressKey(string name) { keys.Add(name); }

		internal static void EndFrame()
		{
			wasHeld = held;
			keys.Clear();
			touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Kept in a file beside the program, so values survive a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath { get { return Path.Combine(Application.dataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(FilePath);
		}
	}

	/// <summary>
	/// One orthographic view centred on the camera over Screen.width x Screen.height.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main { get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var d = p - transform.position;
			return new Vector3(d.x / UnitsPerPixel + Screen.width / 2f, d.y / UnitsPerPixel + Screen.height / 2f, d.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			var origin = transform.position + new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel);
			return new Ray(origin, new Vector3(0, 0, 1));
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;

		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>
	/// Plays its clip for length seconds of game time.
	/// </summary>
	public class Animation : Behaviour
	{
		public float length = 1f;
		float end = -1f;

		public bool isPlaying { get { return Time.time < end; } }
		public void Play() { end = Time.time + length; }
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public enum TextureFormat { RGB24 }

	/// <summary>
	/// No renderer here: the screen reads as blank, so its pixels stay black.
	/// </summary>
	public class Texture2D : Object
	{
		readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Fastest, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(pixels, y * width * 3, width * 3);
				}
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = 2;
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			var number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (var b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// No assets are held here.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
