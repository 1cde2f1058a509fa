using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TaskShowInfo:IInfo
{
	#region 4
	public int id;

	public int name;

	public int taskClass;

	public int sortID;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		// name is an Int32 here, as in TaskInfo. Each row is 16 bytes.
		name = reader.ReadInt32 ();
		taskClass = reader.ReadInt32 ();
		sortID = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
