/*
 * Item type table row whose single Int32 id, read by Load, is also its InfoMgr key.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ItemTypeBaseInfo : IInfo
{
	public int id;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
