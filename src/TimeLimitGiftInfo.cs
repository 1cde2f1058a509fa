/*
 * Fills one time-limited gift row and returns id as its key. After id and triggerLevel come three
 * length-prefixed UTF-8 strings, mainItem, giftItemStr and occucation, then five Int32 values
 * whose offsets depend on those string lengths.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

[Serializable]
public class TimeLimitGiftInfo:IInfo
{
	#region 11
	public int id;

	public int triggerLevel;

	public string mainItem;

	public string giftItemStr;

	public string occucation;

	public int moneyType;

	public int needMoney;

	public int discount;

	public int lastsTime;

	public int isBind;

	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		triggerLevel = reader.ReadInt32 ();
		// With all three strings empty, each contributes only its 4-byte prefix, making the record
		// 2 × 4 + 3 × 4 + 5 × 4 = 40 bytes.
		int mainItemLength = reader.ReadInt32 ();
		mainItem = Encoding.UTF8.GetString (reader.ReadBytes (mainItemLength));
		int giftItemStrLength = reader.ReadInt32 ();
		giftItemStr = Encoding.UTF8.GetString (reader.ReadBytes (giftItemStrLength));
		int occucationLength = reader.ReadInt32 ();
		occucation = Encoding.UTF8.GetString (reader.ReadBytes (occucationLength));
		moneyType = reader.ReadInt32 ();
		needMoney = reader.ReadInt32 ();
		discount = reader.ReadInt32 ();
		lastsTime = reader.ReadInt32 ();
		isBind = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
