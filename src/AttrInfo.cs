/*
 * Reads five 32-bit integers from a binary stream in a fixed order and keys the record by atrtId,
 * its first value.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AttrInfo : IInfo
{
	public int atrtId;
	public int attrType;
	public int atrtlanId;
	public int lanId;
	public int perCombatRate;

	public void Load(BinaryReader reader)
	{
		atrtId = reader.ReadInt32();
		attrType = reader.ReadInt32();
		atrtlanId = reader.ReadInt32();
		lanId = reader.ReadInt32();
		perCombatRate = reader.ReadInt32();
	}

	public int GetKey()
	{
		return atrtId;
	}
}
