/*
 * Reads one exp-pool row: three Int32 values and two Int64 times, 28 bytes in all, keyed by ID.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class SuperExpPool:IInfo
{
	#region 5
	public int ID;

	public int exp;

	public int rate;

	public long startTime;

	public long endTime;
	#endregion

	public void Load (BinaryReader reader)
	{
		ID = reader.ReadInt32 ();
		exp = reader.ReadInt32 ();
		rate = reader.ReadInt32 ();
		// startTime and endTime take 8 bytes each; reading either as Int32 would misalign
		// everything read after it.
		startTime = reader.ReadInt64 ();
		endTime = reader.ReadInt64 ();
	}

	public int GetKey ()
	{
		return ID;
	}
}
