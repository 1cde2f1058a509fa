/*
 * Reads one row of four Int32 values, 16 bytes: id, lan, targetType and activeId, in that order;
 * GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;

//队伍目标表
[Serializable]
public class TeamTargetInfo:IInfo
{
	#region 4
	public int id;

	public int lan;

	public int targetType;

	public int activeId;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		lan = reader.ReadInt32 ();
		targetType = reader.ReadInt32 ();
		activeId = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
