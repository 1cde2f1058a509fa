/*
 * Reads an instance row keyed by id: after id come two length-prefixed UTF-8 strings, openDay and
 * openTime, then seven Int32s from preDuration to maxRole.
 */
using System;
using System.IO;

[Serializable]
public class DragonFightInsInfo : IInfo
{
	public int id;
	public string openDay;
	public string openTime;
	public int preDuration;
	public int lastDuration;
	public int endDuration;
	public int mapId;
	public int minLvl;
	public int maxLvl;
	public int maxRole;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		// openDay and openTime are kept as raw text, and Load parses neither. Each string's length
		// is read just before its bytes.
		int len = reader.ReadInt32();
		openDay = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		int len2 = reader.ReadInt32();
		openTime = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len2));
		preDuration = reader.ReadInt32();
		lastDuration = reader.ReadInt32();
		endDuration = reader.ReadInt32();
		mapId = reader.ReadInt32();
		minLvl = reader.ReadInt32();
		maxLvl = reader.ReadInt32();
		maxRole = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
