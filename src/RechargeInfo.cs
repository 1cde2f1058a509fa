/*
 * Reads one recharge row keyed by id, made of nine Int32 values and four length-prefixed UTF-8
 * strings interleaved in a fixed order.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RechargeInfo : IInfo
{
	public int id;
	public string sdkchargeID;
	public string quickName;
	public int quickType;
	public int type;
	public int coinType;
	public int cost;
	public int diamond;
	public int rate;
	public string icon;
	public int platform;
	public int isShowWeb;
	public string otherShowCost;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		{
			// sdkchargeID and quickName are read back to back right after id, so quickType begins
			// only after the bytes of both strings.
			int count = reader.ReadInt32();
			sdkchargeID = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		{
			int count = reader.ReadInt32();
			quickName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		quickType = reader.ReadInt32();
		type = reader.ReadInt32();
		coinType = reader.ReadInt32();
		cost = reader.ReadInt32();
		diamond = reader.ReadInt32();
		rate = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		platform = reader.ReadInt32();
		isShowWeb = reader.ReadInt32();
		{
			// otherShowCost is the last read and is kept as text, unlike cost, which is read as an
			// Int32.
			int count = reader.ReadInt32();
			otherShowCost = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
	}

	public int GetKey()
	{
		return id;
	}
}
