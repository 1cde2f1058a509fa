/*
 * Reads one target-type row of five Int32 values, 20 bytes: id, lv1Id, lv2Id, then lv1NameLanID
 * and lv2NameLanID; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TargetTypeInfo:IInfo
{
	#region 5
	public int id;

	public int lv1Id;

	public int lv2Id;

	public int lv1NameLanID;

	public int lv2NameLanID;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		lv1Id = reader.ReadInt32 ();
		lv2Id = reader.ReadInt32 ();
		lv1NameLanID = reader.ReadInt32 ();
		lv2NameLanID = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
