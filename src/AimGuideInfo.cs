/*
 * Reads one record from a binary stream, four values in a fixed order, and keys it by guideID.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AimGuideInfo : IInfo
{
	public int guideID;
	public int level;
	public string AimAward;
	public int autoChange;

	public void Load(BinaryReader reader)
	{
		guideID = reader.ReadInt32();
		level = reader.ReadInt32();
		// The string is stored as a 32-bit byte count, then that many UTF-8 bytes.
		int len_AimAward = reader.ReadInt32();
		AimAward = Encoding.UTF8.GetString(reader.ReadBytes(len_AimAward));
		autoChange = reader.ReadInt32();
	}

	public int GetKey()
	{
		return guideID;
	}
}
