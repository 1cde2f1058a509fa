using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Where the program's files are. readOnlyPath is the folder of the program's data (text/ with the
/// tables, bundles): the setting PROGRAM_DATA_PATH, else the first data/ folder found from the current
/// directory upwards, else Application.streamingAssetsPath. datapath is the same folder as a file://
/// URL for WWW. savepath (Application.persistentDataPath) holds what the program writes, and
/// savepath_voice its voice recordings. Every path ends with '/'.
/// </summary>
public class FileHelper
{
	private static FileHelper instance;

	public static FileHelper Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new FileHelper();
			}
			return instance;
		}
	}

	public string readOnlyPath;

	public string datapath;

	public string savepath;

	public string savepath_voice;

	public FileHelper()
	{
		string data = Environment.GetEnvironmentVariable("PROGRAM_DATA_PATH");
		if (string.IsNullOrEmpty(data))
		{
			data = FindDataFolder();
		}
		readOnlyPath = Path.GetFullPath(data).Replace('\\', '/').TrimEnd('/') + "/";
		datapath = "file://" + readOnlyPath;
		savepath = Application.persistentDataPath + "/";
		savepath_voice = savepath + "voice/";
	}

	private static string FindDataFolder()
	{
		for (DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
		{
			string data = Path.Combine(dir.FullName, "data");
			if (Directory.Exists(Path.Combine(data, "text")))
			{
				return data;
			}
		}
		return Application.streamingAssetsPath;
	}

	public bool Exists(string path)
	{
		return File.Exists(path);
	}

	public void Delete(string path)
	{
		if (File.Exists(path))
		{
			File.Delete(path);
		}
	}

	/// <summary>
	/// Writes obj to the file at path (as JSON), replacing what was there.
	/// </summary>
	public void Serialize<T>(T obj, string path)
	{
		File.WriteAllText(path, JsonConvert.SerializeObject(obj));
	}

	/// <summary>
	/// What Serialize wrote to the file at path, or the default of T when there is no such file.
	/// </summary>
	public T DeSerialize<T>(string path)
	{
		if (!File.Exists(path))
		{
			return default(T);
		}
		return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
	}
}
