/*
 * Reads one row keyed by id: seven Int32 values, with iconstr as a length-prefixed UTF-8 string
 * read last.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class ResourcesGetInfo : IInfo
{
	public int id;
	public int targetTypeId;
	public int playType;
	public int nameLanID;
	public int descLanID;
	public int starLevel;
	public int activeID;
	public string iconstr;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		targetTypeId = reader.ReadInt32();
		playType = reader.ReadInt32();
		nameLanID = reader.ReadInt32();
		descLanID = reader.ReadInt32();
		starLevel = reader.ReadInt32();
		activeID = reader.ReadInt32();
		{
			// Because the string comes last, the integer fields sit at fixed offsets 0 to 24, and
			// only the row's total size varies with the icon's byte count.
			int count = reader.ReadInt32();
			iconstr = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
	}

	public int GetKey()
	{
		return id;
	}
}
