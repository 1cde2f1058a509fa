/*
 * Fills one task row from a binary stream, returning id as its key. The record is 48 Int32 values
 * (192 bytes, including seven fixed three-element arrays), then des, receptTalk and compelteTalk
 * as Int32-length-prefixed UTF-8 strings, then four trailing Int32 values. Those last four are the
 * only fields whose offsets depend on text length.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

[Serializable]
public class TaskInfo:IInfo
{
    #region 116
	public int id;

	/// <summary>
	/// name, target and content are stored as Int32 values, 4 bytes each, not as strings.
	/// </summary>
	public int name;

	public int target;

	public int content;

	public int taskClass;

	public int canAbandon;

	public int commitDir;

	public int commitDirShowChat;

	public int canFly;

	public int acceptTaskShowColorScene;

	public int taskType;

	public int totalProcess;

	public int[] taskParam;

	public int acceptLevel;

	public int acceptHighLevel;

	public int jobLimit;

	public int canSingleAccept;

	public int preTask;

	public int nextTask;

	public int map;

	public int autoSearch;

	public int starLevle;

	public int autoHang;

	public int startNpc;

	public int endNpc;

	public int expAward;

	public int coinAward;

	public int scoreAward;

	public int[] swordmanAward;

	public int[] swordmanAwardCount;

	public int[] wizardAward;

	public int[] wizardAwardCount;

	public int[] archerAward;

	public int[] archerAwardCount;

	public string des;

	public string receptTalk;

	public string compelteTalk;

	public int sortId;

	public int npcAudioID;

	public int taskUnLockLv;

    public int taskisguide;


	#endregion


	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		name = reader.ReadInt32 ();
		target = reader.ReadInt32 ();
		content = reader.ReadInt32 ();
		taskClass = reader.ReadInt32 ();
		canAbandon = reader.ReadInt32 ();
		commitDir = reader.ReadInt32 ();
		commitDirShowChat = reader.ReadInt32 ();
		canFly = reader.ReadInt32 ();
		acceptTaskShowColorScene = reader.ReadInt32 ();
		taskType = reader.ReadInt32 ();
		totalProcess = reader.ReadInt32 ();
		// Each array is allocated with exactly three slots on every Load, replacing any earlier
		// array, and filled from three consecutive Int32 values; changing the 3 shifts every later
		// field.
		taskParam = new int[3];
		for (int i = 0; i < 3; i++) {
			taskParam [i] = reader.ReadInt32 ();
		}
		acceptLevel = reader.ReadInt32 ();
		acceptHighLevel = reader.ReadInt32 ();
		jobLimit = reader.ReadInt32 ();
		canSingleAccept = reader.ReadInt32 ();
		preTask = reader.ReadInt32 ();
		nextTask = reader.ReadInt32 ();
		map = reader.ReadInt32 ();
		autoSearch = reader.ReadInt32 ();
		starLevle = reader.ReadInt32 ();
		autoHang = reader.ReadInt32 ();
		startNpc = reader.ReadInt32 ();
		endNpc = reader.ReadInt32 ();
		expAward = reader.ReadInt32 ();
		coinAward = reader.ReadInt32 ();
		scoreAward = reader.ReadInt32 ();
		// The six award arrays are read whole and in turn: three swordmanAward values, then their
		// three counts, then the same pair for wizard and archer, so swordmanAward[i] pairs with
		// swordmanAwardCount[i] by index.
		swordmanAward = new int[3];
		for (int i = 0; i < 3; i++) {
			swordmanAward [i] = reader.ReadInt32 ();
		}
		swordmanAwardCount = new int[3];
		for (int i = 0; i < 3; i++) {
			swordmanAwardCount [i] = reader.ReadInt32 ();
		}
		wizardAward = new int[3];
		for (int i = 0; i < 3; i++) {
			wizardAward [i] = reader.ReadInt32 ();
		}
		wizardAwardCount = new int[3];
		for (int i = 0; i < 3; i++) {
			wizardAwardCount [i] = reader.ReadInt32 ();
		}
		archerAward = new int[3];
		for (int i = 0; i < 3; i++) {
			archerAward [i] = reader.ReadInt32 ();
		}
		archerAwardCount = new int[3];
		for (int i = 0; i < 3; i++) {
			archerAwardCount [i] = reader.ReadInt32 ();
		}
		// The strings start at byte 192; if des is 10 bytes, receptTalk's length prefix begins at
		// 192 + 4 + 10 = 206.
		int desLength = reader.ReadInt32 ();
		des = Encoding.UTF8.GetString (reader.ReadBytes (desLength));
		int receptTalkLength = reader.ReadInt32 ();
		receptTalk = Encoding.UTF8.GetString (reader.ReadBytes (receptTalkLength));
		int compelteTalkLength = reader.ReadInt32 ();
		compelteTalk = Encoding.UTF8.GetString (reader.ReadBytes (compelteTalkLength));
		// These four values follow the variable-length strings, so a wrong string length above
		// would misread them even though they are plain Int32 values.
		sortId = reader.ReadInt32 ();
		npcAudioID = reader.ReadInt32 ();
        taskUnLockLv = reader.ReadInt32();
        taskisguide = reader.ReadInt32();

		}

	public int GetKey ()
	{
		return id;
	}
}
