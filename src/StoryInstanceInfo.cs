/*
 * Holds one row of a story-instance table and fills it from a binary stream. Load reads every
 * field in declaration order: 28 little-endian Int32 values and four strings, each string stored
 * as an Int32 byte count followed by that many UTF-8 bytes. GetKey returns id as the row's key.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

[Serializable]
public class StoryInstanceInfo:IInfo
{
	#region 5
	public int id;

	public int typeId;

	public int chapter;

	public int pandoraType;

	public int mode;

	public string name;

	public string icon;

	public int readyTime;

	public int lastTime;

	public int exitTime;

	public int mapId;

	public int maxRoleNum;

	public int openQuest;

	public int needLevel;

	public int preStory;

	public int dayTimes;

	public int firstCion;

	public int firstExp;

	public int awardCoin;

	public int awardExp;

	public int awardDrop;

	public int pkPoint;

	public int sweepId;

	public int targetId;

	public int introduceId;

	public string rewardId;

	public string target;

	public int isAutoHang;

	public int flowMainLine;

	public int needTime;

	public int needDieNum;

	public int namelanID;
	#endregion


	/// <summary>
	/// The order of reads is the record layout, so moving, adding or removing a line shifts every
	/// later field. The fixed part is 28 × 4 + 4 × 4 = 128 bytes; a 3-byte name adds 3, giving 131
	/// before the other strings' bytes. If the data runs out, ReadInt32 throws
	/// EndOfStreamException, leaving the fields read so far updated and the rest at their previous
	/// values.
	/// </summary>
	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		typeId = reader.ReadInt32 ();
		chapter = reader.ReadInt32 ();
		pandoraType = reader.ReadInt32 ();
		mode = reader.ReadInt32 ();
		int nameLength = reader.ReadInt32 ();
		// A length of 0 yields an empty string, and a negative length makes ReadBytes throw.
		name = Encoding.UTF8.GetString (reader.ReadBytes (nameLength));
		int iconLength = reader.ReadInt32 ();
		icon = Encoding.UTF8.GetString (reader.ReadBytes (iconLength));
		readyTime = reader.ReadInt32 ();
		lastTime = reader.ReadInt32 ();
		exitTime = reader.ReadInt32 ();
		mapId = reader.ReadInt32 ();
		maxRoleNum = reader.ReadInt32 ();
		openQuest = reader.ReadInt32 ();
		needLevel = reader.ReadInt32 ();
		preStory = reader.ReadInt32 ();
		dayTimes = reader.ReadInt32 ();
		firstCion = reader.ReadInt32 ();
		firstExp = reader.ReadInt32 ();
		awardCoin = reader.ReadInt32 ();
		awardExp = reader.ReadInt32 ();
		awardDrop = reader.ReadInt32 ();
		pkPoint = reader.ReadInt32 ();
		sweepId = reader.ReadInt32 ();
		targetId = reader.ReadInt32 ();
		introduceId = reader.ReadInt32 ();
		int rewardLength = reader.ReadInt32 ();
		// rewardId is read as a length-prefixed string, not as an Int32 like the other ids in this
		// row.
		rewardId = Encoding.UTF8.GetString (reader.ReadBytes (rewardLength));
		int targetLength = reader.ReadInt32 ();
		target = Encoding.UTF8.GetString (reader.ReadBytes (targetLength));
		isAutoHang = reader.ReadInt32 ();
		flowMainLine = reader.ReadInt32 ();
		needTime = reader.ReadInt32 ();
		needDieNum = reader.ReadInt32 ();
		namelanID = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
