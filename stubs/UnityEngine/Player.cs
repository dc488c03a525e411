// Stand-in for Unity's player services: Application, Screen, SystemInfo, Time, Debug, Random,
// PlayerPrefs (a JSON file under persistentDataPath) and Resources (the Resources folder beside the
// build, or a prefab that host/ registered).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's player services with fixed values and files: a reachability enum with fewer
	/// states than Unity's, a fixed screen, version and device, simulated time, and PlayerPrefs
	/// kept in a JSON file.
	/// </summary>
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>UNITY_PERSISTENT_DATA_PATH sets the folder, so each run or test can have its own.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Medaroid");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// The version is always 1.0 and the network always local here, unlike Unity, which reports
		/// the build's version and the device's connection.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Runtime.LoadLevel(name); }
		public static void Quit() { Runtime.Quit(); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in phone"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	/// <summary>Simulated time: every frame is one fixed step.</summary>
	public static class Time
	{
		public static float time { get { return (float)Runtime.now; } }
		public static float deltaTime { get { return Runtime.Step; } }
		/// <summary>
		/// Simulated seconds, unlike Unity, where this is real elapsed time.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Runtime.now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>Draws in the editor's scene view only: nothing to do here.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Random
	{
		private static System.Random source = new System.Random();
		public static void InitState(int seed) { source = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	/// <summary>Kept in prefs.json under persistentDataPath and written on each Set.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, JsonElement> values;
		private static string File { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }

		private static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = System.IO.File.Exists(File)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File))
						: new Dictionary<string, JsonElement>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, JsonSerializer.SerializeToElement(value)); }
		public static void SetString(string key, string value) { Set(key, JsonSerializer.SerializeToElement(value)); }

		/// <summary>
		/// Writes the whole file on every Set, unlike Unity, which keeps changes in memory until
		/// Save or quit.
		/// </summary>
		private static void Set(string key, JsonElement value)
		{
			Values[key] = value;
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values));
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object prefab;
			if (Runtime.resources.TryGetValue(path, out prefab)) return prefab;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string text = new[] { ".xml", ".txt", ".json" }.Select(e => file + e).FirstOrDefault(System.IO.File.Exists);
			if (text != null) return new TextAsset(System.IO.File.ReadAllText(text)) { name = Path.GetFileName(path) };
			if (!System.IO.File.Exists(file + ".png")) return null;
			byte[] head = new byte[24];
			using (FileStream s = System.IO.File.OpenRead(file + ".png")) s.ReadExactly(head, 0, 24);
			// The PNG header's IHDR chunk holds width and height, big-endian, at bytes 16 and 20.
			int width = head[16] << 24 | head[17] << 16 | head[18] << 8 | head[19];
			int height = head[20] << 24 | head[21] << 16 | head[22] << 8 | head[23];
			return new Texture2D(width, height, TextureFormat.RGB24, false) { name = Path.GetFileName(path) };
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }
		public int height { get; private set; }

		/// <summary>No renderer here, so there are no pixels to copy or upload.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		/// <summary>
		/// Ignores rect, pivot and pixelsPerUnit and only copies the texture's name, unlike Unity.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { name = texture.name };
		}
	}

	public static class TouchScreenKeyboard
	{
		public static bool hideInput;
	}
}
