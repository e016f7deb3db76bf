// Stand-ins for UnityEngine's Time, Input, Application, PlayerPrefs, Debug, Resources and the
// assets and yield instructions the scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>The mouse as the host's taps give it: button down in a tap's frame, up in the next.</summary>
	public static class Input
	{
		private static bool down;
		private static bool up;
		private static bool tapPending;
		private static Vector3 tapPoint;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		internal static void Tap(Vector2 point)
		{
			tapPending = true;
			tapPoint = point;
		}

		internal static void NextFrame()
		{
			up = down;
			down = tapPending;
			tapPending = false;
			if (down) mousePosition = tapPoint;
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameSaves");
		public static string loadedLevelName;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		/// <summary>Clears the scene but for the objects kept by DontDestroyOnLoad.</summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel: " + name);
			loadedLevelName = name;
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				if (go.transform.parent == null && !go.keptOnLoad) go.Remove();
			}
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Resources
	{
		/// <summary>A TextAsset from the Resources folder beside the program, found by its name without
		/// extension; null for anything else.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) || !Directory.Exists(folder)) return null;
			foreach (string file in Directory.GetFiles(folder))
			{
				if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(path)) return new TextAsset(File.ReadAllText(file));
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class Texture : Object
	{
		public byte[] bytes;
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
