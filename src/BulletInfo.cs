/*
 * Reads one bullet table row as eight consecutive little-endian 32-bit integers, 32 bytes per row,
 * and keys it by id through GetKey.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class BulletInfo : IInfo
{
	public int id;
	public int speed1;
	public int speed2;
	public int timeSplite;
	public int startTime;
	public int triggerSkill;
	public int hitInternal;
	public int effectScale;

	public void Load(BinaryReader reader)
	{
		// Fields must be read in the file's order; reading one out of place shifts every later
		// value.
		id = reader.ReadInt32();
		speed1 = reader.ReadInt32();
		speed2 = reader.ReadInt32();
		timeSplite = reader.ReadInt32();
		startTime = reader.ReadInt32();
		triggerSkill = reader.ReadInt32();
		hitInternal = reader.ReadInt32();
		effectScale = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
