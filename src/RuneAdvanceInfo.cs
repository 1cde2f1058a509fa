/*
 * Reads one row keyed by id: an Int32 id, stepUpCostId as a length-prefixed UTF-8 string, then
 * stepUpId. The last two fields match the closing fields of RuneInfo in type and order.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RuneAdvanceInfo : IInfo
{
	public int id;
	public string stepUpCostId;
	public int stepUpId;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			stepUpCostId = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		stepUpId = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
