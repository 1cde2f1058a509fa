/*
 * Reads a record of five little-endian 32-bit integers in the stream's fixed order and keys it by
 * id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AncientBattleInfo : IInfo
{
	public int id;
	public int minLv;
	public int maxLv;
	public int dayTime;
	public int mapId;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		minLv = reader.ReadInt32();
		maxLv = reader.ReadInt32();
		dayTime = reader.ReadInt32();
		mapId = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
