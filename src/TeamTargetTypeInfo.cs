/*
 * Reads two Int32 values, id then lan, an 8-byte record keyed by id.
 */
using UnityEngine;
using System.IO;
using System;

//队伍种类表
[Serializable]
public class TeamTargetTypeInfo:IInfo
{
	#region 2
	public int id;

	public int lan;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		lan = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
