/*
 * Reads one row keyed by id: an Int32 id, lanId as a length-prefixed UTF-8 string, two Int32
 * values, then activeMaterial as a second string.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RuneGridInfo : IInfo
{
	public int id;
	public string lanId;
	public int runeGridType;
	public int runeGridLevel;
	public string activeMaterial;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			// lanId is read as text, not as an Int32, so the stream must hold a count prefix and
			// bytes here rather than a single 4-byte number.
			lanId = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		runeGridType = reader.ReadInt32();
		runeGridLevel = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			activeMaterial = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
	}

	public int GetKey()
	{
		return id;
	}
}
