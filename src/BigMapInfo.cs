/*
 * Reads one map's record from a binary stream: 32-bit integers and four length-prefixed UTF-8
 * strings in one fixed order, then keys it by ID. Each read starts where the one before it ended,
 * so the order of the statements in Load is the stream's layout.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class BigMapInfo : IInfo
{
	public int ID;
	public int nameLanID;
	public string areaName;
	public string Icon;
	public int loading;
	public int openLev;
	public int miniMapScale;
	public int paramX;
	public int RotateY;
	public string reliveType;
	public string reliveTime;
	public int reliveAutoAttackTime;
	public int idleAutoAttackTime;
	public int quitId;
	public int attackPriorityId;
	public int otherRoleEffectNum;
	public int showBloodType;
	public int showNameType;
	public int iscanswim;
	public int canMount;
	public int canTransformer;
	public int chatposFind;
	public int isPkModeLock;
	public int isStoryMap;
	public int isMini;
	public int IsCrossServer;
	public int IsHangerMap;
	public int isHang;
	public int isSameMapHang;
	public int isSameScreenHang;
	public int isRecordHangExp;
	public int isCreateTeam;
	public int isJoinTeam;
	public int isLeaveTeam;
	public int isRemoveTeam;
	public int isPlayingQuit;
	public int isShowQuitBtn;
	public int isShowCountDonw;
	public int isShowDamageNumber;
	public int isShowTitle;
	public int isShowHonor;
	public int isShowUnionName;
	public int isShieldWing;
	public int isAllowShowPet;
	public int isAllowShowSprite;
	public int isAllowTransOccup;
	public int isAffectBySystemSetting;
	public int isCanCatchHorse;
	public int isPopInteraction;
	public int isUseEmergencyBlood;
	public int recoverBuff;

	/// <summary>
	/// ReadInt32 throws EndOfStreamException if the stream ends early, while ReadBytes instead
	/// returns fewer bytes than asked.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
		nameLanID = reader.ReadInt32();
		// Each string is a 32-bit byte count, then that many bytes decoded as UTF-8; a count of 3
		// consumes 3 bytes before the next integer is read.
		int len_areaName = reader.ReadInt32();
		areaName = Encoding.UTF8.GetString(reader.ReadBytes(len_areaName));
		int len_Icon = reader.ReadInt32();
		Icon = Encoding.UTF8.GetString(reader.ReadBytes(len_Icon));
		// This value comes right after Icon's bytes, so a wrong Icon count would misread it and
		// every later field.
		loading = reader.ReadInt32();
		openLev = reader.ReadInt32();
		miniMapScale = reader.ReadInt32();
		paramX = reader.ReadInt32();
		RotateY = reader.ReadInt32();
		// Both relive values are kept as raw strings; nothing in Load parses them.
		int len_reliveType = reader.ReadInt32();
		reliveType = Encoding.UTF8.GetString(reader.ReadBytes(len_reliveType));
		int len_reliveTime = reader.ReadInt32();
		reliveTime = Encoding.UTF8.GetString(reader.ReadBytes(len_reliveTime));
		reliveAutoAttackTime = reader.ReadInt32();
		idleAutoAttackTime = reader.ReadInt32();
		quitId = reader.ReadInt32();
		attackPriorityId = reader.ReadInt32();
		otherRoleEffectNum = reader.ReadInt32();
		showBloodType = reader.ReadInt32();
		showNameType = reader.ReadInt32();
		// From here to recoverBuff, thirty-three integers follow with no strings between them, so
		// inserting a field anywhere shifts all later ones.
		iscanswim = reader.ReadInt32();
		canMount = reader.ReadInt32();
		canTransformer = reader.ReadInt32();
		chatposFind = reader.ReadInt32();
		isPkModeLock = reader.ReadInt32();
		isStoryMap = reader.ReadInt32();
		isMini = reader.ReadInt32();
		IsCrossServer = reader.ReadInt32();
		IsHangerMap = reader.ReadInt32();
		isHang = reader.ReadInt32();
		isSameMapHang = reader.ReadInt32();
		isSameScreenHang = reader.ReadInt32();
		isRecordHangExp = reader.ReadInt32();
		isCreateTeam = reader.ReadInt32();
		isJoinTeam = reader.ReadInt32();
		isLeaveTeam = reader.ReadInt32();
		isRemoveTeam = reader.ReadInt32();
		isPlayingQuit = reader.ReadInt32();
		isShowQuitBtn = reader.ReadInt32();
		isShowCountDonw = reader.ReadInt32();
		isShowDamageNumber = reader.ReadInt32();
		isShowTitle = reader.ReadInt32();
		isShowHonor = reader.ReadInt32();
		isShowUnionName = reader.ReadInt32();
		isShieldWing = reader.ReadInt32();
		isAllowShowPet = reader.ReadInt32();
		isAllowShowSprite = reader.ReadInt32();
		isAllowTransOccup = reader.ReadInt32();
		isAffectBySystemSetting = reader.ReadInt32();
		isCanCatchHorse = reader.ReadInt32();
		isPopInteraction = reader.ReadInt32();
		isUseEmergencyBlood = reader.ReadInt32();
		// Load reads nothing after this value, so the reader stops right after it.
		recoverBuff = reader.ReadInt32();
	}

	/// <summary>
	/// The key is ID, the first value read.
	/// </summary>
	public int GetKey()
	{
		return ID;
	}
}
