/*
 * Reads encourgeId, costType and costNum as Int32s and a length-prefixed UTF-8 buff string. The
 * row is keyed by encourgeId, not by a field named id.
 */
using System;
using System.IO;

[Serializable]
public class EncourgeInfo : IInfo
{
	public int encourgeId;
	public int costType;
	public int costNum;
	public string buff;

	public void Load(BinaryReader reader)
	{
		encourgeId = reader.ReadInt32();
		costType = reader.ReadInt32();
		costNum = reader.ReadInt32();
		int len = reader.ReadInt32();
		buff = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
	}

	public int GetKey()
	{
		return encourgeId;
	}
}
