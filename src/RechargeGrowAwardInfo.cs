/*
 * Reads a fixed 20-byte row of five Int32 values, id, type, lev, awardId and awardNum, and keys it
 * by id.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RechargeGrowAwardInfo : IInfo
{
	public int id;
	public int type;
	public int lev;
	public int awardId;
	public int awardNum;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		type = reader.ReadInt32();
		lev = reader.ReadInt32();
		awardId = reader.ReadInt32();
		awardNum = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
