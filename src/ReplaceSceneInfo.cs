/*
 * Reads one row keyed by the capitalised ID. ID and mapID are read as Int32, then sceneName,
 * startTime and endTime as length-prefixed UTF-8 strings.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class ReplaceSceneInfo : IInfo
{
	public int ID;
	public int mapID;
	public string sceneName;
	public string startTime;
	public string endTime;

	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
		mapID = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			sceneName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		{
			// startTime and endTime are kept as raw text and nothing here parses them, so a
			// malformed value loads without error.
			int count = reader.ReadInt32();
			startTime = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		{
			int count = reader.ReadInt32();
			endTime =  System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count)); 
		}
	}

	public int GetKey()
	{
		return ID;
	}
}
