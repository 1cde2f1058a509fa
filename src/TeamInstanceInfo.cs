/*
 * Fills one team-instance row from a binary stream and returns id as its key. Int32 values and
 * five length-prefixed UTF-8 strings (startTime, target, vipBuy, passScore, clientReward) are
 * interleaved in declaration order, so every field after startTime sits at an offset that depends
 * on the preceding string lengths.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

[Serializable]
public class TeamInstanceInfo:IInfo
{
	#region 34
	public int id;

	public int nameId;

	/// <summary>
	/// startTime is stored as text, unlike readyTime and the other time values, which are Int32.
	/// </summary>
	public string startTime;

	public int readyTime;

	public int stayTime;

	public int quitTime;

	public int mapId;

	public int lvMax;

	public int lvMin;

	public int times;

	public int ticket;

	public int dailyKillCount;

	public int coin;

	public int exp;

	public int aggregateMap;

	public int teamNum;

	/// <summary>
	/// rewardId here is an Int32, while clientReward further down is a string.
	/// </summary>
	public int rewardId;

	public int activeId;

	public int targetType;

	public string target;

	public string vipBuy;

	public string passScore;

	public int isAutoHang;

	public string clientReward;

	public int killMonsterNum;

	public int enterVipLv;

	public int TeamType;

	public int canUseEmployee;

	#endregion


	/// <summary>
	/// The fixed part is 23 Int32 values plus five 4-byte length prefixes, 23 × 4 + 5 × 4 = 112
	/// bytes, and the string bytes are added on top.
	/// </summary>
	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		nameId = reader.ReadInt32 ();
		// If startTime is 5 bytes long, readyTime starts at 4 + 4 + 4 + 5 = 17 bytes into the
		// record.
		int startTimeLength = reader.ReadInt32 ();
		startTime = Encoding.UTF8.GetString (reader.ReadBytes (startTimeLength));
		readyTime = reader.ReadInt32 ();
		stayTime = reader.ReadInt32 ();
		quitTime = reader.ReadInt32 ();
		mapId = reader.ReadInt32 ();
		// lvMax is read before lvMin; swapping these two lines would silently swap the bounds.
		lvMax = reader.ReadInt32 ();
		lvMin = reader.ReadInt32 ();
		times = reader.ReadInt32 ();
		ticket = reader.ReadInt32 ();
		dailyKillCount = reader.ReadInt32 ();
		coin = reader.ReadInt32 ();
		exp = reader.ReadInt32 ();
		aggregateMap = reader.ReadInt32 ();
		teamNum = reader.ReadInt32 ();
		rewardId = reader.ReadInt32 ();
		activeId = reader.ReadInt32 ();
		targetType = reader.ReadInt32 ();
		int targetLength = reader.ReadInt32 ();
		target = Encoding.UTF8.GetString (reader.ReadBytes (targetLength));
		int vipBuyLength = reader.ReadInt32 ();
		vipBuy = Encoding.UTF8.GetString (reader.ReadBytes (vipBuyLength));
		int passScoreLength = reader.ReadInt32 ();
		passScore = Encoding.UTF8.GetString (reader.ReadBytes (passScoreLength));
		isAutoHang = reader.ReadInt32 ();
		// clientReward is the last string, and the four Int32 values after it each start past its
		// variable length.
		int clientRewardLength = reader.ReadInt32 ();
		clientReward = Encoding.UTF8.GetString (reader.ReadBytes (clientRewardLength));
		killMonsterNum = reader.ReadInt32 ();
		enterVipLv = reader.ReadInt32 ();
		TeamType = reader.ReadInt32 ();
		canUseEmployee = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
