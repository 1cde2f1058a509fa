/*
 * Reads two Int32s, id and scale, and keys the row by id.
 */
using System;
using System.IO;

[Serializable]
public class EvaluateRewardInfo : IInfo
{
	public int id;
	public int scale;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		scale = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
