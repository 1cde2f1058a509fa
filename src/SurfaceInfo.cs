/*
 * Fills one UI-panel display row from a binary stream. The record is 126 consecutive little-endian
 * Int32 values and nothing else, so every row is exactly 504 bytes. Load assigns them in the same
 * order the fields are declared, and GetKey returns ID as the row key. Adding a panel column means
 * adding the field and a matching read at the position the data carries it, since the reader has
 * no names or counts to realign on.
 */
using UnityEngine;
using System.IO;
using System;

/// <summary>
/// UI面板控制显示
/// </summary>
[Serializable]
public class SurfaceInfo:IInfo
{
	#region 186
	/// <summary>
	/// ID is both the first value read, at byte offset 0, and the key GetKey returns.
	/// </summary>
	public int ID;

	/// <summary>
	/// backSupport, depth and isShowMoney are the remaining leading values, at offsets 4, 8 and 12,
	/// before the per-panel columns start.
	/// </summary>
	public int backSupport;

	public int depth;

	public int isShowMoney;

	/// <summary>
	/// From here to UITransformer come 122 per-panel Int32 columns, each at offset 4 × its position
	/// in the read order; UIAccountState is position 4, offset 16.
	/// </summary>
	public int UIAccountState;

	public int UIChooseServer;

	public int UIChooseCharactor;

	public int UICreateNewCharactor;

	public int UISysAnnouncement;

	public int UIDeleteRole;

	public int UIUpdate;

	/// <summary>
	/// GameUI is position 11, so it is read from offset 44.
	/// </summary>
	public int GameUI;

	public int UINeuWing;

	public int UIPromptBox;

	public int UIDeathTips;

	public int UIMap;

	public int UI_Chat;

	public int UIItemInfo;

	public int UIAuctionHouse;

	public int UITeamWindow;

	public int UISociality;

	public int UITreasureMall;

	public int UIAddNewFriend;

	public int UIMutunalBox;

	public int EventAccount;

	public int UIPet;

	public int UIWareHouse;

	public int UISetting;

	public int UIDailyActivityReward;

	public int UIWingInfo;

	public int UIWelfare;

	public int UICurrencyFill;

	public int UIEquipDetail;

	public int UICurrencyExchange;

	public int UIAlliance;

	public int UIPreview;

	public int UIArena;

	public int UIReconnection;

	public int UILeaderboard;

	public int ArenaAccount;

	public int UIEquipEnhanceStrength;

	public int UITrialWin;

	public int UIPlayerInfo;

	public int UIAllienceMonsterInvInstance;

	public int UIAllianceInstanceResult;

	public int UITeam02;

	public int UINPCDialogue;

	public int UIOnlinePracticePanel;

	public int UI_MessagePackage;

	public int UITransfer02;

	public int UI_Match;

	public int ImprisonedIsland;

	public int UIVoiceInputTips;

	public int UIPandoraPlace;

	public int UIPandoraReward;

	public int UICheckpointStatistics;

	public int UISubLineChange;

	public int UIDeathTipsInCopy;

	public int UISingleInstance;

	public int UIClimbTowerInstance;

	public int UIKunDum;

	public int UIKunDumSettlement;

	public int UIAnabasis;

	public int UIStronger;

	public int UISynthesis;

	public int UIReceptionTest;

	public int UIAllianceReception;

	public int UIAllianceSeekHelp;

	public int UIQueue;

	public int UIAncientBattlefieldInfo;

	public int UIMelee;

	public int UIMeleeAccount;

	public int UINextDayReward;

	public int UIWorldBoss;

	public int UISingleInstanceAccount;

	public int UIDrawCard;

	/// <summary>
	/// UINewAlliance_Build through UINewAlliance_Info are ten consecutive columns at offsets 304 to
	/// 340; UINewAlliance_Science and UINewAlliance_RuneStore sit elsewhere in the order, at 384
	/// and 476.
	/// </summary>
	public int UINewAlliance_Build;

	public int UINewAlliance_WeaponStore;

	public int UINewAlliance_ArmorStore;

	public int UINewAlliance_Donate;

	public int UINewAlliance_BuildUpdate;

	public int UINewAlliance_Caravan;

	public int UINewAlliance_Member;

	public int UINewAlliance_Mall;

	public int UINewAlliance_Event;

	public int UINewAlliance_Info;

	public int UI_VIP;

	public int UIChaosCastle;

	public int UIWelfare_NeuServer;

	public int UIWelfare_Discount;

	public int UIGemCompound;

	public int UICutsence;

	public int UIOfflineReward;

	public int UICompensation;

	public int UIVendue;

	public int UITeamEnterCheck;

	public int UINewAlliance_Science;

	public int UIBossBattleRank;

	public int UITeamResult;

	public int UINeuInteraction;

	public int UILotto;

	public int UIFirstCharge;

	public int UIDragonBattleRank;

	public int UITaskMian;

	public int UIAllianceTerritoryResult;

	public int UIAllianceTerritoryMap;

	public int UIHallow;

	public int UI_MonsterAltas;

	public int UITimeLimitGift;

	public int UIAchievement;

	public int UIHeadPortrait;

	public int UILuckyRound;

    /// <summary>
    /// UIPreference through UITransformer are the last 14 columns, at offsets 448 to 500.
    /// </summary>
    public int UIPreference;

    public int UIKalimaTemple;

    public int UIHorseSkin;

    public int UIMagicBook;

    public int UIHighLadder;

    public int UIEquipCollection;

    public int UILolandCityMap;

    public int UINewAlliance_RuneStore;

    public int UIExpPool;

    public int UIExpBall;

    public int UITalentTree;

    public int UIFashion;

    public int UIFightConfig;

    /// <summary>
    /// A column added after this one must also be read after the UITransformer read in Load.
    /// </summary>
    public int UITransformer;
    #endregion


    /// <summary>
    /// Reads all 126 values with no length prefix or count. A stream shorter than 504 bytes for
    /// this row throws EndOfStreamException partway, leaving the fields read so far updated and the
    /// rest at their previous values. Extra bytes are not consumed, so the next read from the same
    /// stream would start inside this row's trailing data.
    /// </summary>
    public void Load (BinaryReader reader)
	{
		// Offset 0.
		ID = reader.ReadInt32 ();
		backSupport = reader.ReadInt32 ();
		depth = reader.ReadInt32 ();
		isShowMoney = reader.ReadInt32 ();
		UIAccountState = reader.ReadInt32 ();
		UIChooseServer = reader.ReadInt32 ();
		UIChooseCharactor = reader.ReadInt32 ();
		UICreateNewCharactor = reader.ReadInt32 ();
		UISysAnnouncement = reader.ReadInt32 ();
		UIDeleteRole = reader.ReadInt32 ();
		UIUpdate = reader.ReadInt32 ();
		// Position 11, offset 44.
		GameUI = reader.ReadInt32 ();
		UINeuWing = reader.ReadInt32 ();
		UIPromptBox = reader.ReadInt32 ();
		UIDeathTips = reader.ReadInt32 ();
		UIMap = reader.ReadInt32 ();
		UI_Chat = reader.ReadInt32 ();
		UIItemInfo = reader.ReadInt32 ();
		UIAuctionHouse = reader.ReadInt32 ();
		UITeamWindow = reader.ReadInt32 ();
		UISociality = reader.ReadInt32 ();
		UITreasureMall = reader.ReadInt32 ();
		UIAddNewFriend = reader.ReadInt32 ();
		UIMutunalBox = reader.ReadInt32 ();
		EventAccount = reader.ReadInt32 ();
		UIPet = reader.ReadInt32 ();
		UIWareHouse = reader.ReadInt32 ();
		UISetting = reader.ReadInt32 ();
		UIDailyActivityReward = reader.ReadInt32 ();
		UIWingInfo = reader.ReadInt32 ();
		UIWelfare = reader.ReadInt32 ();
		UICurrencyFill = reader.ReadInt32 ();
		UIEquipDetail = reader.ReadInt32 ();
		UICurrencyExchange = reader.ReadInt32 ();
		UIAlliance = reader.ReadInt32 ();
		UIPreview = reader.ReadInt32 ();
		UIArena = reader.ReadInt32 ();
		UIReconnection = reader.ReadInt32 ();
		UILeaderboard = reader.ReadInt32 ();
		ArenaAccount = reader.ReadInt32 ();
		UIEquipEnhanceStrength = reader.ReadInt32 ();
		UITrialWin = reader.ReadInt32 ();
		UIPlayerInfo = reader.ReadInt32 ();
		UIAllienceMonsterInvInstance = reader.ReadInt32 ();
		UIAllianceInstanceResult = reader.ReadInt32 ();
		UITeam02 = reader.ReadInt32 ();
		UINPCDialogue = reader.ReadInt32 ();
		UIOnlinePracticePanel = reader.ReadInt32 ();
		UI_MessagePackage = reader.ReadInt32 ();
		UITransfer02 = reader.ReadInt32 ();
		UI_Match = reader.ReadInt32 ();
		ImprisonedIsland = reader.ReadInt32 ();
		UIVoiceInputTips = reader.ReadInt32 ();
		UIPandoraPlace = reader.ReadInt32 ();
		UIPandoraReward = reader.ReadInt32 ();
		UICheckpointStatistics = reader.ReadInt32 ();
		UISubLineChange = reader.ReadInt32 ();
		UIDeathTipsInCopy = reader.ReadInt32 ();
		UISingleInstance = reader.ReadInt32 ();
		UIClimbTowerInstance = reader.ReadInt32 ();
		UIKunDum = reader.ReadInt32 ();
		UIKunDumSettlement = reader.ReadInt32 ();
		UIAnabasis = reader.ReadInt32 ();
		UIStronger = reader.ReadInt32 ();
		UISynthesis = reader.ReadInt32 ();
		UIReceptionTest = reader.ReadInt32 ();
		UIAllianceReception = reader.ReadInt32 ();
		UIAllianceSeekHelp = reader.ReadInt32 ();
		UIQueue = reader.ReadInt32 ();
		UIAncientBattlefieldInfo = reader.ReadInt32 ();
		UIMelee = reader.ReadInt32 ();
		UIMeleeAccount = reader.ReadInt32 ();
		UINextDayReward = reader.ReadInt32 ();
		UIWorldBoss = reader.ReadInt32 ();
		UISingleInstanceAccount = reader.ReadInt32 ();
		UIDrawCard = reader.ReadInt32 ();
		// Position 76, offset 304, the start of the ten-column alliance run.
		UINewAlliance_Build = reader.ReadInt32 ();
		UINewAlliance_WeaponStore = reader.ReadInt32 ();
		UINewAlliance_ArmorStore = reader.ReadInt32 ();
		UINewAlliance_Donate = reader.ReadInt32 ();
		UINewAlliance_BuildUpdate = reader.ReadInt32 ();
		UINewAlliance_Caravan = reader.ReadInt32 ();
		UINewAlliance_Member = reader.ReadInt32 ();
		UINewAlliance_Mall = reader.ReadInt32 ();
		UINewAlliance_Event = reader.ReadInt32 ();
		// Position 85, offset 340, the end of that run.
		UINewAlliance_Info = reader.ReadInt32 ();
		UI_VIP = reader.ReadInt32 ();
		UIChaosCastle = reader.ReadInt32 ();
		UIWelfare_NeuServer = reader.ReadInt32 ();
		UIWelfare_Discount = reader.ReadInt32 ();
		UIGemCompound = reader.ReadInt32 ();
		UICutsence = reader.ReadInt32 ();
		UIOfflineReward = reader.ReadInt32 ();
		UICompensation = reader.ReadInt32 ();
		UIVendue = reader.ReadInt32 ();
		UITeamEnterCheck = reader.ReadInt32 ();
		// Position 96, offset 384.
		UINewAlliance_Science = reader.ReadInt32 ();
		UIBossBattleRank = reader.ReadInt32 ();
		UITeamResult = reader.ReadInt32 ();
		UINeuInteraction = reader.ReadInt32 ();
		UILotto = reader.ReadInt32 ();
		UIFirstCharge = reader.ReadInt32 ();
		UIDragonBattleRank = reader.ReadInt32 ();
		UITaskMian = reader.ReadInt32 ();
		UIAllianceTerritoryResult = reader.ReadInt32 ();
		UIAllianceTerritoryMap = reader.ReadInt32 ();
		UIHallow = reader.ReadInt32 ();
		UI_MonsterAltas = reader.ReadInt32 ();
		UITimeLimitGift = reader.ReadInt32 ();
		UIAchievement = reader.ReadInt32 ();
		UIHeadPortrait = reader.ReadInt32 ();
		// Position 111, offset 444.
		UILuckyRound = reader.ReadInt32 ();
        UIPreference = reader.ReadInt32();
        UIKalimaTemple = reader.ReadInt32();
        UIHorseSkin = reader.ReadInt32();
        UIMagicBook = reader.ReadInt32();
        UIHighLadder = reader.ReadInt32();
        UIEquipCollection = reader.ReadInt32();
        UILolandCityMap = reader.ReadInt32();
        // Position 119, offset 476.
        UINewAlliance_RuneStore = reader.ReadInt32();
        UIExpPool = reader.ReadInt32();
        UIExpBall = reader.ReadInt32();
        UITalentTree = reader.ReadInt32();
        UIFashion = reader.ReadInt32();
        UIFightConfig = reader.ReadInt32();
        // The last value, position 125, bytes 500 to 503; after it the reader sits 504 bytes past
        // where Load began.
        UITransformer = reader.ReadInt32();
    }

	/// <summary>
	/// Returns ID, the value read first.
	/// </summary>
	public int GetKey ()
	{
		return ID;
	}
}
