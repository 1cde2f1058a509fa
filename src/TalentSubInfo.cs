/*
 * Reads one row of four Int32 values, 16 bytes, in declaration order: id, occ, subClass,
 * languageId; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TalentSubInfo:IInfo
{
	#region 4
	public int id;

	public int occ;

	public int subClass;

	public int languageId;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		occ = reader.ReadInt32 ();
		subClass = reader.ReadInt32 ();
		languageId = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
