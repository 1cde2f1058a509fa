/*
 * Reads a fixed 24-byte row of six Int32 values, keyed by id: id, then three timing fields and two
 * blur fields.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RadialInfo : IInfo
{
	public int id;
	public int startTime;
	public int lastTime;
	public int fadeTime;
	public int blurStrength;
	public int blurWidth;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		startTime = reader.ReadInt32();
		lastTime = reader.ReadInt32();
		fadeTime = reader.ReadInt32();
		blurStrength = reader.ReadInt32();
		blurWidth = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
