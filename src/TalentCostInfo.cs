/*
 * Reads one 20-byte talent-cost row: three Int32 values, then needexp as an 8-byte Int64; GetKey
 * returns id.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TalentCostInfo:IInfo
{
	#region 4
	public int id;

	public int minNum;

	public int maxNum;

	public long needexp;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		minNum = reader.ReadInt32 ();
		maxNum = reader.ReadInt32 ();
		needexp = reader.ReadInt64 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
