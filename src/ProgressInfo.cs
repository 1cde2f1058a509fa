/*
 * Reads a fixed 8-byte row of two Int32 values, id and time, and keys it by id.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class ProgressInfo : IInfo
{
	public int id;
	public int time;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		time = reader.ReadInt32();		
	}

	public int GetKey()
	{
		return id;
	}
}
