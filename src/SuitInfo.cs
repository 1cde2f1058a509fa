/*
 * Reads one suit row: four Int32 header values followed by three fixed five-element Int32 arrays,
 * 19 values or 76 bytes in all, keyed by id through GetKey.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class SuitInfo:IInfo
{
	#region 8
	public int id;

	public int nameLanID;

	public int suitTotalNum;

	public int suitScore;

    public int[] suitNum;

    public int[] attrId;

    public int[] attrValue;

	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		nameLanID = reader.ReadInt32 ();
		suitTotalNum = reader.ReadInt32 ();
		suitScore = reader.ReadInt32 ();
		// The arrays are stored one after another, not interleaved: all five suitNum values, then
		// all five attrId, then all five attrValue, so entry i of each lines up by index.
		suitNum = new int[5];
		for (int i = 0; i < 5; i++) {
			suitNum [i] = reader.ReadInt32 ();
		}
		attrId = new int[5];
		for (int i = 0; i < 5; i++) {
			attrId [i] = reader.ReadInt32 ();
		}
		attrValue = new int[5];
		for (int i = 0; i < 5; i++) {
			attrValue [i] = reader.ReadInt32 ();
		}
	}

	public int GetKey ()
	{
		return id;
	}
}
