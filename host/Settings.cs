// The Unity player's part for the program: where the program's data and saved files are, and the server list it asks.
using System;
using System.IO;

namespace Host
{
	/// <summary>
	/// The player's settings, handed to the program and the engine stand-in through the environment
	/// variables they read (PROGRAM_DATA_PATH, UNITY_DATA_PATH, UNITY_PERSISTENT_DATA_PATH, UNITY_PLATFORM). The server list URL is the
	/// program's own setting in text/worldserverconfig.txt; a URL given here is written into a copy
	/// of the data folder under the persistent folder, which the run then uses.
	/// </summary>
	public class Settings
	{
		public string DataPath;
		public string PersistentPath;
		public string ServerListUrl;
		public string Platform;

		/// <summary>
		/// PROGRAM_DATA_PATH (default: the data/ folder beside Program.sln, from the current folder
		/// upwards), UNITY_PERSISTENT_DATA_PATH (default: PersistentData beside the host program),
		/// PROGRAM_SERVER_LIST_URL (default: the one the data names), UNITY_PLATFORM (default:
		/// WindowsEditor, where the program writes its log through DebugUtil).
		/// </summary>
		public static Settings FromEnvironment()
		{
			Settings s = new Settings();
			s.DataPath = Environment.GetEnvironmentVariable("PROGRAM_DATA_PATH");
			if (string.IsNullOrEmpty(s.DataPath))
			{
				for (DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
				{
					if (File.Exists(Path.Combine(dir.FullName, "Program.sln")))
					{
						s.DataPath = Path.Combine(dir.FullName, "data");
						break;
					}
				}
			}
			s.PersistentPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
			if (string.IsNullOrEmpty(s.PersistentPath))
			{
				s.PersistentPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
			}
			s.ServerListUrl = Environment.GetEnvironmentVariable("PROGRAM_SERVER_LIST_URL");
			s.Platform = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
			if (string.IsNullOrEmpty(s.Platform))
			{
				s.Platform = "WindowsEditor";
			}
			return s;
		}

		/// <summary>
		/// Sets the variables the program and the stand-ins read; done before anything of the program runs.
		/// </summary>
		public void Apply()
		{
			string data = Path.GetFullPath(this.DataPath);
			Directory.CreateDirectory(this.PersistentPath);
			if (!string.IsNullOrEmpty(this.ServerListUrl))
			{
				data = this.CopyDataWithServerList(data);
			}
			Environment.SetEnvironmentVariable("PROGRAM_DATA_PATH", data);
			// The player's own data folder (Application.dataPath, with the asset bundles under assets/pc/) is the same folder.
			Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data);
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.GetFullPath(this.PersistentPath));
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", this.Platform);
			this.UpdateUrl = UpdateFolder(data);
		}

		/// <summary>
		/// The resource download's CDN folder, set by Apply: "/ftp/" on the server of the server list that
		/// text/worldserverconfig.txt names (its first URL).
		/// </summary>
		public string UpdateUrl;

		private static string UpdateFolder(string data)
		{
			foreach (string line in File.ReadAllLines(Path.Combine(data, "text", "worldserverconfig.txt")))
			{
				int bar = line.IndexOf('|');
				if (!line.StartsWith("//") && bar > 0)
				{
					return new Uri(line.Substring(bar + 1).Trim()).GetLeftPart(UriPartial.Authority) + "/ftp/";
				}
			}
			return null;
		}

		// The data folder copied under the persistent folder, its worldserverconfig.txt naming the URL under every id.
		private string CopyDataWithServerList(string data)
		{
			string copy = Path.Combine(Path.GetFullPath(this.PersistentPath), "data");
			foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
			{
				string to = Path.Combine(copy, Path.GetRelativePath(data, file));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.Copy(file, to, true);
			}
			string config = Path.Combine(copy, "text", "worldserverconfig.txt");
			string[] lines = File.ReadAllLines(config);
			for (int i = 0; i < lines.Length; i++)
			{
				int bar = lines[i].IndexOf('|');
				if (!lines[i].StartsWith("//") && bar > 0)
				{
					lines[i] = lines[i].Substring(0, bar + 1) + this.ServerListUrl;
				}
			}
			File.WriteAllLines(config, lines);
			return copy;
		}
	}
}
