/*
 * Reads one row of six 32-bit integers, 24 bytes, from a BinaryReader in declaration order and
 * keys it by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CaptureMountsInfo : IInfo
{
	public int id;
	public int MapID;
	public int NpcId01;
	public int NumType01;
	public int NpcId02;
	public int NumType02;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		MapID = reader.ReadInt32();
		NpcId01 = reader.ReadInt32();
		NumType01 = reader.ReadInt32();
		NpcId02 = reader.ReadInt32();
		NumType02 = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
