/*
 * Reads eight consecutive Int32s, id through dodge, in declaration order, and keys the 32-byte row
 * by id.
 */
using System;
using System.IO;

[Serializable]
public class EquipAppendAttrInfo : IInfo
{
	public int	id;
	public int	life;
	public int	minatk;
	public int	maxatk;
	public int	phydef;
	public int	magdef;
	public int	shot;
	public int	dodge;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		life = reader.ReadInt32();
		minatk = reader.ReadInt32();
		maxatk = reader.ReadInt32();
		phydef = reader.ReadInt32();
		magdef = reader.ReadInt32();
		shot = reader.ReadInt32();
		dodge = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
