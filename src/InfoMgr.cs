using System.Collections.Generic;
using System.IO;

/// <summary>
/// One configuration table: its rows keyed by GetKey. A table file holds the rows back to back,
/// each in the layout its row class's Load reads, until the end of the file. A table that is never
/// loaded is empty.
/// </summary>
public class InfoMgr<T> where T : IInfo, new()
{
	private static InfoMgr<T> instance;

	public static InfoMgr<T> Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new InfoMgr<T>();
			}
			return instance;
		}
	}

	private Dictionary<int, T> infoDic = new Dictionary<int, T>();

	public Dictionary<int, T> InfoDic
	{
		get { return infoDic; }
		set { infoDic = value; }
	}

	/// <summary>
	/// The same dictionary as InfoDic; map.xml fills it through this name.
	/// </summary>
	public Dictionary<int, T> MapInfoDic
	{
		get { return infoDic; }
		set { infoDic = value; }
	}

	/// <summary>
	/// The row stored under key, or null when there is none.
	/// </summary>
	public T GetInfo(int key)
	{
		T info;
		infoDic.TryGetValue(key, out info);
		return info;
	}

	public T GetInfo(uint key)
	{
		return GetInfo((int)key);
	}

	/// <summary>
	/// Reads every row of the file at path; a later row with the same key replaces the earlier one.
	/// </summary>
	public void Init(string path)
	{
		using (FileStream stream = File.OpenRead(path))
		{
			BinaryReader reader = new BinaryReader(stream);
			while (stream.Position < stream.Length)
			{
				T info = new T();
				info.Load(reader);
				infoDic[info.GetKey()] = info;
			}
		}
	}

	public void Clear()
	{
		infoDic.Clear();
	}
}
