/*
 * Reads one talent-query row of four Int32 values, 16 bytes: id, layer, needserverlv and
 * needminserverlv, in that order; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TalentQueryInfo:IInfo
{
	#region 4
	public int id;

	public int layer;

	public int needserverlv;

	public int needminserverlv;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		layer = reader.ReadInt32 ();
		needserverlv = reader.ReadInt32 ();
		needminserverlv = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
