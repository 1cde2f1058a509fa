/*
 * Reads one record from a binary stream in a fixed field order and keys it by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AngleEquipInfo : IInfo
{
	public int id;
	public int stepUpId;
	public int[] strItemCount;
	public int recoverCount;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		stepUpId = reader.ReadInt32();
		// The array holds exactly one value, read between stepUpId and recoverCount.
		strItemCount = new int[1];
		for (int i = 0; i < 1; i++)
		{
			strItemCount[i] = reader.ReadInt32();
		}
		recoverCount = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
