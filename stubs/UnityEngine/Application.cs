// Stand-in of the Unity engine: Application (paths from settings, platform, levels, quit), Debug to the console, PlayerPrefs in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	/// <summary>
	/// Paths come from the environment: UNITY_DATA_PATH, UNITY_PERSISTENT_DATA_PATH, UNITY_STREAMING_ASSETS_PATH,
	/// UNITY_TEMPORARY_CACHE_PATH (default: folders under the current directory); UNITY_PLATFORM names a RuntimePlatform.
	/// </summary>
	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback s_LogCallback;

		private static string Setting(string variable, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(variable);
			string path = string.IsNullOrEmpty(v) ? fallback : v;
			return Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/');
		}

		public static string dataPath
		{
			get { return Setting("UNITY_DATA_PATH", Path.Combine(Directory.GetCurrentDirectory(), "Data")); }
		}

		public static string streamingAssetsPath
		{
			get { return Setting("UNITY_STREAMING_ASSETS_PATH", dataPath + "/StreamingAssets"); }
		}

		public static string persistentDataPath
		{
			get
			{
				string p = Setting("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Directory.GetCurrentDirectory(), "PersistentData"));
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static string temporaryCachePath
		{
			get
			{
				string p = Setting("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(Directory.GetCurrentDirectory(), "Cache"));
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static RuntimePlatform platform
		{
			get
			{
				RuntimePlatform p;
				string v = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
				if (!string.IsNullOrEmpty(v) && Enum.TryParse(v, true, out p))
				{
					return p;
				}
				if (OperatingSystem.IsWindows())
				{
					return RuntimePlatform.WindowsPlayer;
				}
				if (OperatingSystem.IsMacOS())
				{
					return RuntimePlatform.OSXPlayer;
				}
				return RuntimePlatform.LinuxPlayer;
			}
		}
		public static bool isPlaying { get { return true; } }

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		public static string loadedLevelName { get { return PlayerLoop.s_LoadedLevelName; } }
		public static int loadedLevel { get { return PlayerLoop.s_LoadedLevel; } }

		public static void LoadLevel(string name)
		{
			PlayerLoop.RequestLoadLevel(name);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return PlayerLoop.RequestLoadLevelAsync(levelName);
		}

		public static void Quit()
		{
			PlayerLoop.RequestQuit();
		}

		// Opening a browser would reach the device: the address is only logged.
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			s_LogCallback = handler;
		}

		// As in Unity, the callback hears only what the main thread logs.
		internal static void CallLogCallbacks(string condition, string stackTrace, LogType type)
		{
			System.Threading.Thread main = PlayerLoop.s_MainThread;
			if (main != null && main != System.Threading.Thread.CurrentThread)
			{
				return;
			}
			LogCallback cb = s_LogCallback;
			if (cb != null)
			{
				cb(condition, stackTrace, type);
			}
		}
	}

	public sealed class Debug
	{

		public static void Log(object message)
		{
			Write(LogType.Log, message);
		}

		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message);
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, message);
		}

		public static void LogException(Exception exception)
		{
			string text = exception.GetType().Name + ": " + exception.Message;
			string trace = exception.StackTrace ?? "";
			lock (typeof(Debug))
			{
				Console.Error.WriteLine("[Exception] " + text);
				Console.Error.WriteLine(trace);
			}
			Application.CallLogCallbacks(text, trace, LogType.Exception);
		}

		public static void Assert(bool condition, object message)
		{
			if (!condition)
			{
				Write(LogType.Assert, message);
			}
		}

		private static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			string trace = type == LogType.Error || type == LogType.Assert
				? new System.Diagnostics.StackTrace(2, false).ToString()
				: "";
			lock (typeof(Debug))
			{
				switch (type)
				{
					case LogType.Log:
						Console.Out.WriteLine(text);
						break;
					case LogType.Warning:
						Console.Out.WriteLine("[Warning] " + text);
						break;
					default:
						Console.Error.WriteLine("[" + type + "] " + text);
						break;
				}
			}
			Application.CallLogCallbacks(text, trace, type);
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the persistent data folder, written on every change.</summary>
	public sealed class PlayerPrefs
	{
		private static Dictionary<string, object> s_Values;
		private static string s_File;

		private static Dictionary<string, object> Values
		{
			get
			{
				string file = Application.persistentDataPath + "/PlayerPrefs.txt";
				if (s_Values == null || s_File != file)
				{
					s_File = file;
					s_Values = Read(file);
				}
				return s_Values;
			}
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
			Save();
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
			{
				Save();
			}
		}

		public static void Save()
		{
			if (s_Values == null)
			{
				return;
			}
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in s_Values)
			{
				string kind = p.Value is int ? "i" : (p.Value is float ? "f" : "s");
				string value = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				sb.Append(kind).Append('|').Append(Escape(p.Key)).Append('|').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(s_File, sb.ToString(), new UTF8Encoding(false));
		}

		private static Dictionary<string, object> Read(string file)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			if (!File.Exists(file))
			{
				return values;
			}
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
			{
				string[] parts = line.Split('|');
				if (parts.Length != 3)
				{
					continue;
				}
				string key = Unescape(parts[1]);
				string value = Unescape(parts[2]);
				int i;
				float f;
				if (parts[0] == "i" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				{
					values[key] = i;
				}
				else if (parts[0] == "f" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				{
					values[key] = f;
				}
				else if (parts[0] == "s")
				{
					values[key] = value;
				}
			}
			return values;
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("|", "\\p").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 'p' ? '|' : (n == 'n' ? '\n' : (n == 'r' ? '\r' : n)));
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
