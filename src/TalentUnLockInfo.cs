/*
 * Reads one talent-unlock row of four Int32 values, 16 bytes, in declaration order.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TalentUnLockInfo:IInfo
{
	#region 4
	public int page;

	public int activation;

	public int itemId;

	public int itemNum;
	#endregion

	public void Load (BinaryReader reader)
	{
		page = reader.ReadInt32 ();
		activation = reader.ReadInt32 ();
		itemId = reader.ReadInt32 ();
		itemNum = reader.ReadInt32 ();
	}

	/// <summary>
	/// The key is page, the first value read, rather than a field named id.
	/// </summary>
	public int GetKey ()
	{
		return page;
	}
}
