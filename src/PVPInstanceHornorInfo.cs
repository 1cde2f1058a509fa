/*
 * Reads one 8-byte row of two Int32 values, id and hornor, from a binary stream and exposes id as
 * the row key through GetKey.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PVPInstanceHornorInfo : IInfo
{
	public int id;
	public int hornor;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		hornor = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
