/*
 * Reads a fixed 20-byte row of five Int32 values, id, type, dayIndex, itemId and itemNum, and keys
 * it by id.
 */
using UnityEngine;

using Logic;
using System.IO;

[System.Serializable]
public class RechargeCardInfo : IInfo
{
	public int id;
	public int type;
	public int dayIndex;
	public int itemId;
	public int itemNum;

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		type = reader.ReadInt32 ();
		dayIndex = reader.ReadInt32 ();
		itemId = reader.ReadInt32 ();
		itemNum = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
