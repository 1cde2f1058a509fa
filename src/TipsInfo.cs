/*
 * Reads two Int32 values, id then textId, an 8-byte record whose key is id.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TipsInfo:IInfo
{
	#region 2
	public int id;

	public int textId;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		textId = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
