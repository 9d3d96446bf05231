// Stand-in for Unity's static services: Time, Application, Screen, Input, Debug, PlayerPrefs, Resources, and the
// yield instructions of coroutines. Nothing is drawn; settings the host may change are plain static fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;

		public static float fixedTime
		{
			get { return time; }
		}

		internal static void Reset()
		{
			time = 0;
			deltaTime = 0;
		}

		internal static void Advance(float frameTime)
		{
			deltaTime = frameTime;
			time += deltaTime;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer,
	}

	public static class Application
	{
		/// <summary>The platform the player runs on: a setting of the stand-in.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
		public static string loadedLevelName = string.Empty;
		public static int targetFrameRate = -1;
		/// <summary>Set by Quit; the host stops running frames.</summary>
		public static bool quitRequested;

		public static void LoadLevel(string name)
		{
			Player.QueueLoad(name, false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return Player.QueueLoad(name, true);
		}

		/// <summary>Opens a web page in the phone's browser: there is none here.</summary>
		public static void OpenURL(string url)
		{
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>True in the frame after the host pressed the key (Escape is Android's back key).</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		/// <summary>Host side: a key press that lasts for the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>Host side: a touch that lasts for the next frame.</summary>
		public static void AddTouch(Touch touch)
		{
			touches.Add(touch);
		}

		internal static void EndFrame()
		{
			touches.Clear();
			keysDown.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
		}
	}

	public static class Debug
	{
		/// <summary>Every line logged, for the host to show or a test to read.</summary>
		public static readonly List<string> lines = new List<string>();
		public static bool echo = true;

		static void Write(string kind, object message)
		{
			string line = kind + (null == message ? "Null" : message.ToString());
			lines.Add(line);
			if (echo) Console.WriteLine(line);
		}

		public static void Log(object message)
		{
			Write(string.Empty, message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning: ", message);
		}

		public static void LogError(object message)
		{
			Write("Error: ", message);
		}

		public static void LogException(Exception exception)
		{
			Write("Exception: ", exception);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, JsonElement> Values()
		{
			if (null == values || loadedFrom != FilePath)
			{
				loadedFrom = FilePath;
				values = File.Exists(FilePath)
					? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
					: new Dictionary<string, JsonElement>();
			}
			return values;
		}

		static void Set(string key, object value)
		{
			Values()[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values()));
		}

		public static bool HasKey(string key)
		{
			return Values().ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values().Remove(key);
			Save();
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values().TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values().TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes;

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}
	}

	public static class Resources
	{
		/// <summary>The folder of the game's Resources (src/Resources, copied beside the program).</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly string[] textEndings = { ".xml", ".txt", ".bytes", ".json" };

		public static Object Load(string path)
		{
			string prefab = Path.Combine(Folder, path + ".txt");
			if (File.Exists(prefab)) return LoadPrefab(path);
			return Load(path, typeof(TextAsset)) ?? LoadPrefab(path);
		}

		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
			{
				foreach (string ending in textEndings)
				{
					string file = Path.Combine(Folder, path + ending);
					if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
				}
				return null;
			}
			if (type == typeof(GameObject) || type == typeof(Object)) return LoadPrefab(path);
			// art (textures, clips, materials) is not here: a blank placeholder of the asked type
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = Path.GetFileName(path);
			return blank;
		}

		static GameObject LoadPrefab(string path)
		{
			string file = Path.Combine(Folder, path + ".txt");
			if (File.Exists(file)) return SceneFile.Build(File.ReadAllLines(file), false);
			return new GameObject(Path.GetFileName(path), false);
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation { isDone = true };
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

}
