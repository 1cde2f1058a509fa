/*
 * Keeps the client-side state of the player's guild in one singleton and turns it into UI panels,
 * outgoing requests and answers to schedule and eligibility questions. Configuration values are
 * parsed lazily from ConstData and other InfoMgr tables. The parsing happens in Init, which
 * OpenAllience and OpenAllienceBuilding run once, or in getters that cache a parsed value the
 * first time it is zero. Panel openers call MiracleUIManager or load an asset bundle, then keep
 * the returned controller in a public field so later calls can refresh it. Send methods build a
 * Cmd object, serialize it with Message<T>.GetData and hand the bytes to NetClient. Update methods
 * apply server attribute notifications to the cached member, guild and page data that the query
 * methods read.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleAllienceData : Singleton<MiracleAllienceData>
{
	public MiracleUIAllienceFightingMiniMap allienceFightingMap;

	public MiracleUIAllienceManager allienceManager;

	public MiracleUIAllienceInfoControl allienceInfo;

	public MiracleUIAllienceMember allienceMember;

	public MiracleUIAllenceCaravanControl allienceCaravan;

	public MiracleUIAllienceActivityControl allienceActivity;

	public MiracleUIAllienceDonateControl allienceDonate;

	public MiracleUIAllenceMallControl allienceMall;

	public MiracleUIAllienceEquipBuildControl allienceEquipBuild;

	public MiracleUIAllienceWeaponBuildControl allienceWeaponBuild;

	public MiracleUIAllienceRuneBuildControl allienceRuneBuild;

	public MiracleUIAllienceBaseBuildingLevelUp allienceLevelUp;

	public MiracleUIAllienceTechnologyControl allienceTechnology;

	public MiracleUIAllienceBaseBuildingControl allienceBuildingManager;

	public MiracleUIQustionAnswerControl alliencenAnswerControl;

	[HideInInspector]
	public uint lastLeaveAllienceTime;

	[HideInInspector]
	public uint CreateAllienceCDTime;

	public int JoinAllienceLvLimit;

	public int[] CreateAllienceCostCrystal;

	public int RenameAllienceNameCostCrystal;

	public int SendNoticeCostMoney;

	public int JoinAllienceMaxLv;

	public int OffExpTimeGainCount;

	private int buildingTaskMaxCount;

	public int GetGiftCostContribution;

	public int CaravanSeekHelpCount;

	public int CaravanDailyHelpCount;

	public int CaravanMinProgress;

	public int CaravanMaxProgress;

	public int PartyDrankMaxTime;

	public int PartyQustionMaxTime;

	public string PartyStartDayTime;

	public uint PartyLastTime;

	public int PartyQuizStartTime;

	public float AllienceBuildTime;

	public string JoinStr;

	public string ApplyStr;

	public bool IsKickMemberOut;

	/// <summary>
	/// Guild list pages keyed by page number, starting at 1. SendAllienceListMsg clears it when the
	/// filter mode changes, and GetAllienceDataByCurPageIndex reads and also edits the stored page
	/// list.
	/// </summary>
	private Dictionary<int, List<GuildSmpInfo>> allienceData;

	private List<GuildContriRecInfo> allienceAllContributeList;

	private List<GuildSmpInfo> requestJoinAllienceData;

	private List<GuildMemberInfo> allienceMemberData;

	private List<GuildShopItem> allienceShopItemData;

	private List<GuildEventInfo> allienceEventData;

	private List<GuildRequestJoinInfo> allienceJoinData;

	public bool IsIgnoreLimit;

	public bool IsChange;

	/// <summary>
	/// Plain counters with initial values; nothing in this class reads these counters.
	/// </summary>
	public int SendNoticeLabCount = 100;

	public int kickOutLabCount = 10;

	public bool Member2AllienceLlist = true;

	/// <summary>
	/// Page shown in the guild list. AddCurPageIndex keeps it between 1 and MaxPageIndex, and
	/// ClearData and a filter-mode change reset it to 1.
	/// </summary>
	public int CurPageIndex = 1;

	public int MaxPageIndex = 1;

	public int OnLineMembersCount;

	private int MaxAllience = 50;

	/// <summary>
	/// Cache from tier index to the contribution threshold for that daily donation tier.
	/// HaveAallenceGiftBox fills it only on a call that finds it empty.
	/// </summary>
	private Dictionary<int, int> scoreDic = new Dictionary<int, int>();

	/// <summary>
	/// Building type ids that IsShowBuildingCanLvUpTips checks, in this order, for an affordable
	/// upgrade. Each id is cast straight to GuildBuildingType by IsMoneyEnoughByBuildingID.
	/// </summary>
	private int[] buildingID = new int[]
	{
		1,
		2,
		4,
		5,
		7
	};

	/// <summary>
	/// Set at the end of Init. OpenAllience and OpenAllienceBuilding test it so the ConstData
	/// parsing runs once.
	/// </summary>
	private bool haveInit;

	/// <summary>
	/// Realtime-since-startup stamp of the last welfare data request, used by SendAllienceWearReq
	/// to drop repeats within five seconds.
	/// </summary>
	private float lastReqTime;

	/// <summary>
	/// Sort direction and type sent with every guild list request. Both are set through
	/// SetCurSortType.
	/// </summary>
	private MiracleAllienceData.GuildSortDir CurSortDir;

	private GuildSortType CurSortType;

	private List<GuildInstanceRecord> allienceInstanceRecord;

	private List<GuildInstanceInfo> allienceInstanceData;

	/// <summary>
	/// Guild instance info keyed by the int value of AllienceInstanceType. GetInstance reads it and
	/// returns null for a missing key.
	/// </summary>
	private Dictionary<int, GuildInstanceInfo> allienceInstanceDataDic;

	private List<GuildInsRankEntry> allienceInstanceRankData;

	/// <summary>
	/// Result of the last UpdateInstanceCanEnter call for the monster invasion instance, read by
	/// GuildInstanceCanEnterAgain.
	/// </summary>
	private bool IsMonsterCanEnter;

	public int InstanceID;

	public int ActiveID;

	public MiracleEnumType.AllienceInstanceType CurAllienInstanceType;

	private Dictionary<int, GuildBuilding> allienceBuildingData;

	public bool IsTodaySelect;

	private List<GuildPassiveSkillInfo> skillList;

	/// <summary>
	/// Equip-make bless value per info id. AllienceEquipMakeUpdate overwrites entries and
	/// GetAllienceEquipMakeValue reads them, with 0 for an unknown id.
	/// </summary>
	public Dictionary<int, float> AllienceEquipBlessDic = new Dictionary<int, float>();

	public ulong CaravanHelpRoleID;

	public List<int> CaravanHelpList;

	public int CaravanTargetID;

	/// <summary>
	/// Party members keyed by role id. GetMemberQuistionTime reads quizeTime from it.
	/// </summary>
	public Dictionary<ulong, GuildPartyMember> AllPartyMemberDic = new Dictionary<ulong, GuildPartyMember>();

	public MiracleUIAlliencePartyDrankControl drankControl;

	public int[] AnserItemIdStr;

	public int[] AnserItemCountStr;

	public int curQustionID;

	public int curQustionCorrectTimes;

	public int curQustionCount;

	public int curDrankTimes;

	public uint myQuizTotalExp;

	public uint myQuizProgress;

	public int myLastQuizAnswer;

	public bool myLastQuizOk;

	public uint lastQuizeTime;

	public uint remainQuizeTime;

	public uint remainQuizeTime1;

	private GuildPartyData alliencePartyData;

	public List<GuildBossData> dragBossList = new List<GuildBossData>();

	public int dragActId;

	public bool dragOpened;

	public uint dragLastOpenTime;

	public List<GuildBossGuildDmgRankInfo> bossGuildDmgRankList = new List<GuildBossGuildDmgRankInfo>();

	public List<GuildBossRoleDmgRankInfo> bossRoleDmgRankList = new List<GuildBossRoleDmgRankInfo>();

	public ulong myGuildDmg;

	public uint myGuildRankNum;

	public ulong myDmg;

	public uint myRankNum;

	public int selectGuildBossInfoId;

	private uint worshipCount;

	public uint lastRefreshTime;

	public int MaxWorshipCount;

	/// <summary>
	/// Manor weekdays parsed once from the '|'-separated openTime of GuildManorActivityInfo row 1.
	/// Sunday is 7, matching the mapping in GetmanorNextOpenDay.
	/// </summary>
	private List<int> ManorOpenDayList = new List<int>();

	public int ManorOpenDay;

	public int ServerOpenDay;

	public bool IsShowFightingState;

	/// <summary>
	/// Declare-war cutoff as seconds of the day, parsed lazily by IsCanDeclearWarTime while it is
	/// still zero.
	/// </summary>
	private int DeclareOpenTime;

	/// <summary>
	/// Manor window as [open, close] in seconds of the day, filled by UpdateAllienceManorOpenTime.
	/// </summary>
	public int[] AllienceManorOpenTime = new int[2];

	public List<GuildManor> ManorsList = new List<GuildManor>();

	public int manor_DeclareManorId;

	public int manor_HoldManorId;

	public int ManorInstanceID;

	public byte[] m_firstGuildName;

	public int m_destroyCount;

	public int m_myKillCount;

	public int m_myScore;

	public int m_ComKillCount;

	public bool m_DeclearNoteTips;

	public uint Manor_LastCheckTime;

	public Dictionary<int, string> m_InstaceKeyDic = new Dictionary<int, string>();

	private bool isHaveRedPacketTips;

	public List<ulong> RedPacketHaveCheckList = new List<ulong>();

	public int RedPacketRecordMaxCount;

	public int RedPacket_NotGiveOutCount;

	public int RedPacket_NotOpenCount;

	public List<SmpRedPacket> RedPacketList = new List<SmpRedPacket>();

	public List<RedPacketRecord> RedPacketRecordList = new List<RedPacketRecord>();

	public ulong RedPacket_Uid;

	public int RedPacket_OpenTimes;

	public int RedPacket_OpenMaxTimes;

	/// <summary>
	/// Lifetimes in seconds read lazily from ConstData 396 and 408. They are compared against
	/// creation time plus now in the red packet checks.
	/// </summary>
	private uint m_RedPacketTimeOutTime;

	private uint m_RedPacketTimeOutEnd;

	public uint LuaLan_LastCheckTime;

	public uint LuoLanOpenTime;

	public List<LuoLanCastellan> LuoLanOwnerList = new List<LuoLanCastellan>();

	public List<LuoLanGuildRank> LuoLanMemberList1 = new List<LuoLanGuildRank>();

	public List<LuoLanGuildRank> LuoLanMemberList2 = new List<LuoLanGuildRank>();

	/// <summary>
	/// Backing value rewritten on every read of IsCanEnterLuoLanInstance. It holds no state between
	/// reads.
	/// </summary>
	private bool isCanEnterLuoLanInstance;

	public MiracleUILuoLanMiniMap luoLanFightingMap;

	/// <summary>
	/// [open, close] seconds of the day for the LuoLan and dragon fight windows. Each array is
	/// filled by its Update method while index 0 is zero.
	/// </summary>
	public int[] AllienceLuoLanOpenTime = new int[2];

	public int[] AllienceDragFightOpenTime = new int[2];

	/// <summary>
	/// The Up/Down members and the Ascending/Descending aliases share values 0 and 1. Casting
	/// either pair to int gives the sortDir sent in CmdGuildListReq.
	/// </summary>
	public enum GuildSortDir
	{
		GuildSortDir_Up = 0,
		GuildSortDir_Down = 1,
		Ascending = GuildSortDir_Up,
		Descending = GuildSortDir_Down
	}

	/// <summary>
	/// Parses ConstData 152 on first read while the backing value is zero. Init also assigns it, so
	/// a value set through the setter survives unless it is zero.
	/// </summary>
	public int BuildingTaskMaxCount
	{
		get
		{
			if (this.buildingTaskMaxCount == 0)
			{
				this.buildingTaskMaxCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(152).constdata);
			}
			return this.buildingTaskMaxCount;
		}
		set
		{
			this.buildingTaskMaxCount = value;
		}
	}

	/// <summary>
	/// Extra daily caravan help count from the hero's VIP info, or 0 when the hero has no VipInfo.
	/// Each read writes a log line.
	/// </summary>
	public int CaravanVipDailyHelpCount
	{
		get
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo != null)
			{
				DebugUtil.Log(" vip add help times " + Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.bandofwarriorsAssistAdditionalTime.ToString());
				return Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.bandofwarriorsAssistAdditionalTime;
			}
			return 0;
		}
	}

	/// <summary>
	/// VIP bonus drink count added to PartyDrankMaxTime by DrankIsFinish. It is 0 without VipInfo.
	/// </summary>
	public int PartyVipDrankMaxTime
	{
		get
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo != null)
			{
				DebugUtil.Log(" vip add drank times " + Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.bandofwarriorsToastAdditionalTime);
				return Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.bandofwarriorsToastAdditionalTime;
			}
			return 0;
		}
	}

	/// <summary>
	/// Lazily creates the page dictionary so callers never see null. The setter can still store
	/// null, and the next get then replaces it with a new empty dictionary.
	/// </summary>
	public Dictionary<int, List<GuildSmpInfo>> AllienceData
	{
		get
		{
			if (this.allienceData == null)
			{
				this.allienceData = new Dictionary<int, List<GuildSmpInfo>>();
			}
			return this.allienceData;
		}
		set
		{
			this.allienceData = value;
		}
	}

	public List<GuildContriRecInfo> AllienceAllContributeList
	{
		get
		{
			if (this.allienceAllContributeList == null)
			{
				this.allienceAllContributeList = new List<GuildContriRecInfo>();
			}
			return this.allienceAllContributeList;
		}
		set
		{
			this.allienceAllContributeList = value;
		}
	}

	public List<GuildSmpInfo> RequestJoinAllienceData
	{
		get
		{
			if (this.requestJoinAllienceData == null)
			{
				this.requestJoinAllienceData = new List<GuildSmpInfo>();
			}
			return this.requestJoinAllienceData;
		}
		set
		{
			this.requestJoinAllienceData = value;
		}
	}

	public List<GuildMemberInfo> AllienceMemberData
	{
		get
		{
			if (this.allienceMemberData == null)
			{
				this.allienceMemberData = new List<GuildMemberInfo>();
			}
			return this.allienceMemberData;
		}
		set
		{
			this.allienceMemberData = value;
		}
	}

	public List<GuildShopItem> AllienceShopItemData
	{
		get
		{
			if (this.allienceShopItemData == null)
			{
				this.allienceShopItemData = new List<GuildShopItem>();
			}
			return this.allienceShopItemData;
		}
		set
		{
			this.allienceShopItemData = value;
		}
	}

	public List<GuildEventInfo> AllienceEventData
	{
		get
		{
			if (this.allienceEventData == null)
			{
				this.allienceEventData = new List<GuildEventInfo>();
			}
			return this.allienceEventData;
		}
		set
		{
			this.allienceEventData = value;
		}
	}

	public List<GuildRequestJoinInfo> AllienceJoinData
	{
		get
		{
			if (this.allienceJoinData == null)
			{
				this.allienceJoinData = new List<GuildRequestJoinInfo>();
			}
			return this.allienceJoinData;
		}
		set
		{
			this.allienceJoinData = value;
		}
	}

	/// <summary>
	/// Maps guild level to the member cap from GuildLevelInfo. Level 0 is read as level 1, and a
	/// level with no table row gives 50.
	/// </summary>
	public int GetAllienceMaxNormalMemberCount(int lv)
	{
		lv = ((lv != 0) ? lv : 1);
		GuildLevelInfo info = InfoMgr<GuildLevelInfo>.Instance.GetInfo(lv);
		if (info != null)
		{
			return info.maxMemCount;
		}
		return 50;
	}

	/// <summary>
	/// Applies the same level-0-to-1 rule and then returns exactly
	/// GetAllienceMaxNormalMemberCount's result.
	/// </summary>
	public int GetAllienceMaxNormalUnMormalMemberCount(int lv)
	{
		lv = ((lv != 0) ? lv : 1);
		return this.GetAllienceMaxNormalMemberCount(lv);
	}

    /// <summary>
    /// True only when the manager controller exists and its GameObject is active in the hierarchy.
    /// The Unity null comparison also treats a destroyed controller as absent.
    /// </summary>
    public bool IsShowAllience()
	{
		return null != this.allienceManager && this.allienceManager.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Parses all guild constants from ConstData as integers or '#'-separated lists. A missing row
	/// or a non-numeric value throws here, before haveInit is set, so the next open tries again.
	/// </summary>
	private void Init()
	{
		this.SendNoticeCostMoney = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(163).constdata);
		string constdata = InfoMgr<ConstData>.Instance.GetInfo(28).constdata;
		// ConstData 28 may hold several '#'-separated parts; only the first becomes the create
		// cooldown.
		this.CreateAllienceCDTime = uint.Parse(constdata.Split(new char[]
		{
			'#'
		})[0]);
		this.JoinAllienceLvLimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(29).constdata);
		this.CreateAllienceCostCrystal = new int[2];
		// ConstData 30 must have at least two '#' parts. They fill the two slots of
		// CreateAllienceCostCrystal, and a shorter value throws IndexOutOfRange.
		string[] costParts = InfoMgr<ConstData>.Instance.GetInfo(30).constdata.Split(new char[]
		{
			'#'
		});
		this.CreateAllienceCostCrystal[0] = int.Parse(costParts[0]);
		this.CreateAllienceCostCrystal[1] = int.Parse(costParts[1]);
		this.RenameAllienceNameCostCrystal = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(38).constdata);
		this.JoinAllienceMaxLv = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(41).constdata);
		this.BuildingTaskMaxCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(152).constdata);
		this.GetGiftCostContribution = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(191).constdata);
		this.CaravanSeekHelpCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(193).constdata);
		this.CaravanDailyHelpCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(194).constdata);
		this.CaravanMinProgress = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(195).constdata);
		this.CaravanMaxProgress = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(196).constdata);
		this.OffExpTimeGainCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(334).constdata);
		this.PartyStartDayTime = InfoMgr<ConstData>.Instance.GetInfo(188).constdata;
		this.PartyLastTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(189).constdata);
		this.PartyQuizStartTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(190).constdata);
		this.PartyDrankMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(183).constdata);
		this.PartyQustionMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(181).constdata);
		// The table stores milliseconds, so 1500 becomes 1.5 seconds.
		this.AllienceBuildTime = (float)int.Parse(InfoMgr<ConstData>.Instance.GetInfo(242).constdata) / 1000f;
		this.JoinStr = Singleton<MiracleLanguageManager>.Instance.GetText(668, new object[0]);
		this.ApplyStr = Singleton<MiracleLanguageManager>.Instance.GetText(667, new object[0]);
		this.haveInit = true;
	}

	/// <summary>
	/// Gate and fan-out for the main guild entry. It runs Init first because the level limit comes
	/// from it. It then either shows the tip, requests the joinable guild list for a player with no
	/// guild, or opens the info panel and fires the data requests that fill the other panels.
	/// </summary>
	public void OpenAllience(Action openDel = null)
	{
		if (!this.haveInit)
		{
			this.Init();
		}
		// Both sides widen to long, so the unsigned hero level and the signed limit compare
		// without a sign problem.
		if ((long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.level) < (long)this.JoinAllienceLvLimit)
		{
			MiracleUIManager.Instance.OpenErrorTips(this.JoinAllienceLvLimit.ToString() + Singleton<MiracleLanguageManager>.Instance.GetText(90024, new object[0]), true, false);
			return;
		}
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			this.SendAllienceListMsg();
			return;
		}
		// Stops without opening anything when the current map blocks UIAlliance. The requests
		// below are then not sent either.
		if (!Singleton<MiracleBlockViewManager>.Instance.IsOpenViewInMap(MiracleEnumType.UIType.UIAlliance))
		{
			return;
		}
		this.OpenAllienceInfo(openDel);
		this.SendAllienceWearReq();
		this.GetAllenceBugRecord();
		this.SendGuardHomeReq();
		this.SendWorldRankNumReq();
		this.OpenAllAllienceMenu();
		this.SendAllenceEquipBlessReq();
		this.SendAllenceManor_DataReq();
		this.SendLuoLanCityWarInfoMsg();
	}

	/// <summary>
	/// Runs Init too because the building panel reads parsed constants. The panel reference is
	/// stored before ShowMainMenu so other code can reach it during the callback.
	/// </summary>
	public void OpenAllienceBuilding(Action openDel = null)
	{
		if (!this.haveInit)
		{
			this.Init();
		}
		// ShowPanel hands the controller to this callback, which may run later. openDel runs only
		// after the menu is shown.
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceBaseBuildingControl>(MiracleEnumType.UIType.UINewAlliance_Build, Vector3.zero, delegate(MiracleUIAllienceBaseBuildingControl temp)
		{
			this.allienceBuildingManager = temp;
			this.allienceBuildingManager.ShowMainMenu(null);
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceMall(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllenceMallControl>(MiracleEnumType.UIType.UINewAlliance_Mall, Vector3.zero, delegate(MiracleUIAllenceMallControl temp)
		{
			this.allienceMall = temp;
			temp.ShowMailItem();
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	/// <summary>
	/// Hides an open NPC dialogue first so it does not stay over the info panel. openDel is passed
	/// into UpdateAllienceByType instead of being called here.
	/// </summary>
	public void OpenAllienceInfo(Action openDel = null)
	{
		if (null != MiracleTaskMoveControl.Instance.npcDialogueManager && MiracleTaskMoveControl.Instance.npcDialogueManager.NpcDialogueIsShow())
		{
			MiracleTaskMoveControl.Instance.npcDialogueManager.HidenNPCDialogueObj(true);
		}
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceInfoControl>(MiracleEnumType.UIType.UINewAlliance_Info, Vector3.zero, delegate(MiracleUIAllienceInfoControl temp)
		{
			this.allienceInfo = temp;
			temp.UpdateAllienceByType(openDel);
		});
	}

	public void OpenAllienceWeaponBuild(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceWeaponBuildControl>(MiracleEnumType.UIType.UINewAlliance_WeaponStore, Vector3.zero, delegate(MiracleUIAllienceWeaponBuildControl temp)
		{
			this.allienceWeaponBuild = temp;
			this.allienceWeaponBuild.ShowMenu();
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceEquipBuild(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceEquipBuildControl>(MiracleEnumType.UIType.UINewAlliance_ArmorStore, Vector3.zero, delegate(MiracleUIAllienceEquipBuildControl temp)
		{
			this.allienceEquipBuild = temp;
			this.allienceEquipBuild.ShowMenu();
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceRuneBuild(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceRuneBuildControl>(MiracleEnumType.UIType.UINewAlliance_RuneStore, Vector3.zero, delegate(MiracleUIAllienceRuneBuildControl temp)
		{
			this.allienceRuneBuild = temp;
			this.allienceRuneBuild.ShowMenu();
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceMember(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceMember>(MiracleEnumType.UIType.UINewAlliance_Member, Vector3.zero, delegate(MiracleUIAllienceMember temp)
		{
			this.allienceMember = temp;
			this.allienceMember.UpdateAllienceByType(true);
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceDonate(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceDonateControl>(MiracleEnumType.UIType.UINewAlliance_Donate, Vector3.zero, delegate(MiracleUIAllienceDonateControl temp)
		{
			this.allienceDonate = temp;
			this.allienceDonate.UpdateInfo();
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceActivity(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceActivityControl>(MiracleEnumType.UIType.UINewAlliance_Event, Vector3.zero, delegate(MiracleUIAllienceActivityControl temp)
		{
			this.allienceActivity = temp;
			this.allienceActivity.RefreshMenu(openDel);
		});
	}

	public void OpenAllienceMainHall(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceBaseBuildingLevelUp>(MiracleEnumType.UIType.UINewAlliance_BuildUpdate, Vector3.zero, delegate(MiracleUIAllienceBaseBuildingLevelUp temp)
		{
			this.allienceLevelUp = temp;
			this.allienceLevelUp.ShowMenu();
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceTechnology(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceTechnologyControl>(MiracleEnumType.UIType.UINewAlliance_Science, Vector3.zero, delegate(MiracleUIAllienceTechnologyControl temp)
		{
			this.allienceTechnology = temp;
			this.allienceTechnology.ShowMenu(true, true);
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	public void OpenAllienceCaravan(Action openDel = null)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIAllenceCaravanControl>(MiracleEnumType.UIType.UINewAlliance_Caravan, Vector3.zero, delegate(MiracleUIAllenceCaravanControl temp)
		{
			this.allienceCaravan = temp;
			this.allienceCaravan.ShowMenu();
			if (openDel != null)
			{
				openDel();
			}
		});
	}

	/// <summary>
	/// Reuses the quiz panel hanging off GameUI if it exists. Otherwise it loads the
	/// UIReceptionTest bundle, instantiates it under GameUI.MyTran at the origin and scale one, and
	/// registers it on GameUI.
	/// </summary>
	public void OpenAllienceAnser(Action openDel = null)
	{
		if (null == MiracleGameManager.Instance.GameUI.QustionAnswerControl)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIReceptionTest.ToString(), MiracleEnumType.TargetType.PANEL, typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				// Checked again because a second call can start another load before the first one
				// finishes. The later callback then does nothing instead of creating a duplicate
				// panel.
				if (null == MiracleGameManager.Instance.GameUI.QustionAnswerControl)
				{
					GameObject panelObj = MiracleResourceManager.Instance.Instantiate((GameObject)asset, MiracleEnumType.UIType.UIReceptionTest.ToString());
					panelObj.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
					panelObj.transform.localPosition = Vector3.zero;
					panelObj.transform.localScale = Vector3.one;
					MiracleGameManager.Instance.GameUI.QustionAnswerControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIQustionAnswerControl>(panelObj);
					MiracleGameManager.Instance.GameUI.QustionAnswerControl.ShowMenu();
					this.alliencenAnswerControl = MiracleGameManager.Instance.GameUI.QustionAnswerControl;
				}
			});
		}
		else
		{
			MiracleGameManager.Instance.GameUI.QustionAnswerControl.ShowMenu();
			this.alliencenAnswerControl = MiracleGameManager.Instance.GameUI.QustionAnswerControl;
		}
	}

	/// <summary>
	/// Shows the GameObjects of the build, member and event panels when UIIsEnable reports them.
	/// This runs as the last UI step of OpenAllience.
	/// </summary>
	private void OpenAllAllienceMenu()
	{
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Build))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Build);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Member);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Event))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Event);
		}
	}

	/// <summary>
	/// Closes every guild sub-panel that UIIsEnable reports, showing each GameObject just before
	/// its ClosePanel call.
	/// </summary>
	public void CloseAllAllienceMenu()
	{
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Build))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Build);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Build);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_WeaponStore))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_WeaponStore);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_WeaponStore);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_RuneStore))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_RuneStore);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_RuneStore);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_ArmorStore))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_ArmorStore);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_ArmorStore);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Donate))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Donate);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Donate);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_BuildUpdate))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_BuildUpdate);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_BuildUpdate);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Caravan))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Caravan);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Caravan);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Science))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Science);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Science);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Member);
			// When a member controller is held, its OnClickClose does the closing; only without
			// one does this call ClosePanel directly.
			if (null != this.allienceMember)
			{
				this.allienceMember.OnClickClose();
			}
			else
			{
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Member);
			}
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Mall))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Mall);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Mall);
		}
		if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Event))
		{
			MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Event);
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Event);
		}
	}

	/// <summary>
	/// Requests the guild shop purchase records. It is sent on every OpenAllience for a player in a
	/// guild.
	/// </summary>
	public void GetAllenceBugRecord()
	{
		CmdShopGuildRecordReq msg = new CmdShopGuildRecordReq();
		byte[] data = Message<GuildRecordReq>.Instance.GetData<CmdShopGuildRecordReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendGuildContriPrizeGainReq(uint index)
	{
		DebugUtil.Log("SendGuildContriPrizeGainReq " + index.ToString());
		CmdGuildContriPrizeGainReq msg = new CmdGuildContriPrizeGainReq();
		msg.index = index;
		byte[] data = Message<AllienceContriPrizeGainReq>.Instance.GetData<CmdGuildContriPrizeGainReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// True when some daily donation tier is unclaimed and its threshold is at most the hero's
	/// CurAddMoney. Tier thresholds come from the money store level's dailyDonate string.
	/// </summary>
	public bool HaveAallenceGiftBox()
	{
		bool result = false;
		if (this.scoreDic.Count == 0)
		{
			// dailyDonate is a '|' list of tiers, each starting with its threshold before a '$'.
			// With "100$x|300$y" the dictionary becomes {0:100, 1:300}.
			string[] tiers = InfoMgr<GuildMoneyStoreInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_MoneyStore)).dailyDonate.Split(new char[]
			{
				'|'
			});
			for (int i = 0; i < tiers.Length; i++)
			{
				string[] tierParts = tiers[i].Split(new char[]
				{
					'$'
				});
				int threshold = int.Parse(tierParts[0]);
				this.scoreDic.Add(i, threshold);
			}
		}
		for (int j = 0; j < this.scoreDic.Count; j++)
		{
			// Continuing the example, CurAddMoney 150 and flag 0 return true at tier 0. If flag 1
			// marks tier 0 as claimed, tier 1 needs 300 and the result is false.
			if (!Singleton<MiracleAllienceData>.Instance.HaveGetRewardItem(j) && (long)this.scoreDic[j] <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAddMoney))
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// PrizeGainFlag is a bitmask of claimed tiers. Flag 5 (binary 101) reports indexes 0 and 2 as
	/// claimed and 1 as free.
	/// </summary>
	public bool HaveGetRewardItem(int index)
	{
		return (1L << index & (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.PrizeGainFlag)) != 0L;
	}

	public void SendCreateAllienceMsg(string createName, string declaration)
	{
		DebugUtil.Log("SendCreateAllienceMsg " + createName);
		CmdGuildCreateReq msg = new CmdGuildCreateReq();
		msg.name = Singleton<ToolHelper>.Instance.ConvertStringToByte(createName);
		msg.badgeId = 0;
		msg.declaration = Singleton<ToolHelper>.Instance.ConvertStringToByte(declaration);
		byte[] data = Message<AllienceCreateReq>.Instance.GetData<CmdGuildCreateReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Generic guild operation request. Callers choose optType, string and integer payloads and
	/// target role, and the defaults send type 1 with intVal 1.
	/// </summary>
	public void SendOperateAllienceMsg(int optType = 1, string strVal = "", ulong intVal = 1uL, ulong targetId = 0uL)
	{
		DebugUtil.Log(string.Concat(new object[]
		{
			"SendOperateAllienceMsg ",
			optType.ToString(),
			" - ",
			strVal,
			" -  ",
			intVal.ToString(),
			"   -  ",
			targetId.ToString()
		}));
		// Type 7 shows text 5209 before the request goes out; the request is sent for every type.
		if (optType == 7)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209, new object[0]), true, false);
		}
		CmdGuildOperateReq msg = new CmdGuildOperateReq();
		msg.optType = optType;
		msg.strVal = Singleton<ToolHelper>.Instance.ConvertStringToByte(strVal);
		msg.intVal = intVal;
		msg.targetId = targetId;
		byte[] data = Message<AllienceOperateReq>.Instance.GetData<CmdGuildOperateReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendContributeReq(uint id, uint count)
	{
		DebugUtil.Log(string.Concat(new object[]
		{
			"SendContributeReq ",
			id.ToString(),
			" times ",
			count.ToString()
		}));
		CmdGuildContributeReq msg = new CmdGuildContributeReq();
		msg.conID = id;
		msg.count = count;
		byte[] data = Message<AllienceContributeReq>.Instance.GetData<CmdGuildContributeReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendAllenceGetMyAbounsReq()
	{
		CmdGuildWelfareGetBonusReq msg = new CmdGuildWelfareGetBonusReq();
		byte[] data = Message<AllienceWelfareGetBonusReq>.Instance.GetData<CmdGuildWelfareGetBonusReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Fetches guild welfare data at most once per five seconds of real time. A faster second call,
	/// such as repeated OpenAllience calls, returns without sending.
	/// </summary>
	public void SendAllienceWearReq()
	{
		if (Time.realtimeSinceStartup - this.lastReqTime < 5f)
		{
			return;
		}
		this.lastReqTime = Time.realtimeSinceStartup;
		CmdGuildWelfareDataReq msg = new CmdGuildWelfareDataReq();
		byte[] data = Message<AllienceWelfareDataReq>.Instance.GetData<CmdGuildWelfareDataReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendAllienceGetOffExpTimReq()
	{
		CmdGuildWelfareGetOffExpTimReq msg = new CmdGuildWelfareGetOffExpTimReq();
		byte[] data = Message<AllienceWelfareGetOffExpTimReq>.Instance.GetData<CmdGuildWelfareGetOffExpTimReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendSearchAllienceMsg(string ssearchId)
	{
		DebugUtil.Log("SendSearchAllienceMsg " + ssearchId.ToString());
		CmdGuildFindReq msg = new CmdGuildFindReq();
		msg.name = Singleton<ToolHelper>.Instance.ConvertStringToByte(ssearchId);
		byte[] data = Message<AllienceFindReq>.Instance.GetData<CmdGuildFindReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendResponseInviteToAllienceMsg(ulong ssearchId, bool isAccepted, ulong inviteID)
	{
		DebugUtil.Log("SendResponseInviteToAllienceMsg " + ssearchId.ToString());
		CmdGuildResponseInviteToGuildReq msg = new CmdGuildResponseInviteToGuildReq();
		msg.guildUid = ssearchId;
		msg.isAccept = isAccepted;
		msg.invitorId = inviteID;
		byte[] data = Message<AllienceResponseInviteToGuildReq>.Instance.GetData<CmdGuildResponseInviteToGuildReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendJoinAllienceMsg(ulong joinID)
	{
		DebugUtil.Log("SendJoinAllienceMsg " + joinID.ToString());
		CmdGuildRequestJoinReq msg = new CmdGuildRequestJoinReq();
		msg.guildUid = joinID;
		byte[] data = Message<AllienceRequestJoinReq>.Instance.GetData<CmdGuildRequestJoinReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Sends nothing when the wanted flag already equals the hero's NeedCondition. Otherwise it
	/// sends operation 3 with 1 for on or 0 for off; limitLv only appears in the log.
	/// </summary>
	public void SendSetApplyLvMsg(bool needCondition, int limitLv)
	{
		if (needCondition == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.NeedCondition)
		{
			return;
		}
		DebugUtil.Log("SendSetApplyLvMsg " + needCondition.ToString() + " limitLv " + limitLv.ToString());
		uint intValue = (!needCondition) ? 0u : 1u;
		this.SendOperateAllienceMsg(3, string.Empty, (ulong)intValue, 0uL);
	}

	public void SendClearApplyMemberMsg()
	{
		DebugUtil.Log("SendClearApplyMemberMsg ");
	}

	/// <summary>
	/// Stores the sort used by the next SendAllienceListMsg. The cached pages are left as they are.
	/// </summary>
	public void SetCurSortType(GuildSortType type, MiracleAllienceData.GuildSortDir typeDir)
	{
		this.CurSortType = type;
		this.CurSortDir = typeDir;
		DebugUtil.Log(string.Concat(new object[]
		{
			"CurSortType ",
			this.CurSortType,
			" CurSortDir ",
			this.CurSortDir
		}));
	}

	/// <summary>
	/// Requests the page at CurPageIndex with the current filter and sort. If IsChange was set, it
	/// first goes back to page 1 and drops every cached page, because pages fetched under the other
	/// filter no longer apply.
	/// </summary>
	public void SendAllienceListMsg()
	{
		if (this.IsChange)
		{
			this.IsChange = false;
			DebugUtil.Log("仅显示可自动加入的战盟 模式改变 Clear AllienceData");
			this.CurPageIndex = 1;
			this.AllienceData.Clear();
		}
		CmdGuildListReq msg = new CmdGuildListReq();
		msg.page = this.CurPageIndex;
		msg.isIgnoreLimit = this.IsIgnoreLimit;
		msg.sortType = (int)this.CurSortType;
		msg.sortDir = (int)this.CurSortDir;
		byte[] data = Message<AllienceListReq>.Instance.GetData<CmdGuildListReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
		DebugUtil.Log(string.Concat(new object[]
		{
			"SendAllienceListMsg CurPageIndex ",
			this.CurPageIndex.ToString(),
			" IsIgnoreLimit  ",
			this.IsIgnoreLimit.ToString(),
			" sortType ",
			this.CurSortType,
			" sortDir ",
			this.CurSortDir
		}));
	}

	/// <summary>
	/// Requests another player's profile. A click on the hero's own role id stops early without a
	/// request.
	/// </summary>
	public void OpenNetPlayerInfo(ulong playerID)
	{
		if (playerID == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			DebugUtil.Log("leader is my");
			return;
		}
		CmdMapOtherInfoReq msg = new CmdMapOtherInfoReq();
		msg.roleId = playerID;
		byte[] data = Message<MapOtherInfoMessage>.Instance.GetData<CmdMapOtherInfoReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Closes the info, alliance and member panels and sets isOpenTeamBox before asking for the
	/// target's friend data, so the chat view opens without guild panels over it.
	/// </summary>
	public void OpenPrivateChatInfo(ulong playerID)
	{
		if (playerID == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			DebugUtil.Log("leader is my");
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAlliance);
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Member);
		Singleton<MiracleHero>.Instance.OnLineHeroRole.isOpenTeamBox = true;
		CmdFriendDataReq msg = new CmdFriendDataReq();
		msg.roleId = playerID;
		byte[] data = Message<FriendDataReqMessage>.Instance.GetData<CmdFriendDataReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Shows text 5272 instead of sending when the player is already in FriendList. After a send it
	/// shows text 5047 right away, without waiting for a reply.
	/// </summary>
	public void OpenAddFriendInfo(ulong playerID)
	{
		if (playerID == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			DebugUtil.Log("leader is my");
			return;
		}
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(playerID))
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5272, new object[0]), true, false);
			return;
		}
		CmdFriendAddReq msg = new CmdFriendAddReq();
		msg.roleId = playerID;
		byte[] data = Message<FriendAddMessage>.Instance.GetData<CmdFriendAddReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
		MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5047, new object[0]), true, false);
	}

	public void SendApplyMemberMsg(ulong operateID, bool isApply)
	{
		DebugUtil.Log("SendApplyMemberMsg " + operateID.ToString() + " 拒绝 同意 " + isApply.ToString());
		CmdGuildRequestJoinAckReq msg = new CmdGuildRequestJoinAckReq();
		msg.tagRoleId = operateID;
		msg.isAccept = isApply;
		byte[] data = Message<AllienceRequestJoinAckReq>.Instance.GetData<CmdGuildRequestJoinAckReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Returns the cached list for the current page with pending applications moved to the top of
	/// page 1. It edits the cached list itself: guilds the hero applied to are removed, and on page
	/// 1 without IgnoreLimit the RequestJoinAllienceData entries are inserted.
	/// </summary>
	public List<GuildSmpInfo> GetAllienceDataByCurPageIndex()
	{
		if (this.AllienceData.ContainsKey(this.CurPageIndex))
		{
			List<GuildSmpInfo> result = this.AllienceData[this.CurPageIndex];
			List<GuildSmpInfo> appliedGuilds = new List<GuildSmpInfo>();
			string logText = this.CurPageIndex.ToString() + " :  ";
			// Collects the matches first and removes them afterwards, because removing while
			// indexing forward would skip the element after each removal.
			for (int i = 0; i < result.Count; i++)
			{
				if (this.IsRequestJoinByID(result[i].uid))
				{
					appliedGuilds.Add(result[i]);
				}
				else
				{
					logText = logText + " - " + result[i].id.ToString();
				}
			}
			for (int j = 0; j < appliedGuilds.Count; j++)
			{
				result.Remove(appliedGuilds[j]);
			}
			if (this.CurPageIndex == 1 && !Singleton<MiracleAllienceData>.Instance.IsIgnoreLimit)
			{
				// Insert(0) in a forward loop reverses the order, so requests [A, B] end up as B,
				// A, then the rest of the page.
				for (int k = 0; k < this.RequestJoinAllienceData.Count; k++)
				{
					result.Insert(0, this.RequestJoinAllienceData[k]);
				}
			}
			return result;
		}
		// With no cached page it requests the page and returns an empty list. The caller shows
		// nothing until the reply fills AllienceData.
		DebugUtil.Log("error AllienceData dont ContainsKey " + this.CurPageIndex.ToString());
		List<GuildSmpInfo> emptyPage = new List<GuildSmpInfo>();
		this.SendAllienceListMsg();
		return emptyPage;
	}

	/// <summary>
	/// Moves one page within [1, MaxPageIndex]; at either end the index stays. It then requests the
	/// page if it is not cached, or else pushes the cached page to the create view, all between
	/// OpenFlower and CloseFlower.
	/// </summary>
	public void AddCurPageIndex(bool isAdd)
	{
		MiracleUIManager.Instance.OpenFlower();
		if (isAdd && this.CurPageIndex < this.MaxPageIndex)
		{
			this.CurPageIndex++;
		}
		else if (!isAdd && this.CurPageIndex > 1)
		{
			this.CurPageIndex--;
		}
		DebugUtil.Log(string.Concat(new string[]
		{
			isAdd.ToString(),
			"  ",
			this.CurPageIndex.ToString(),
			"  ",
			this.MaxPageIndex.ToString(),
			"   ",
			this.AllienceData.Count.ToString()
		}));
		if (this.IsNeedToRequstInfo())
		{
			this.SendAllienceListMsg();
		}
		else
		{
			this.allienceManager.m_Create.UpdateAllienceList(this.GetAllienceDataByCurPageIndex(), isAdd);
		}
		MiracleUIManager.Instance.CloseFlower();
	}

	/// <summary>
	/// A page is fetched only when its number is missing from AllienceData; a present but empty
	/// list counts as cached.
	/// </summary>
	private bool IsNeedToRequstInfo()
	{
		return !this.AllienceData.ContainsKey(this.CurPageIndex);
	}

	/// <summary>
	/// Returns the list state to page 1 with no cache and the IgnoreLimit filter off. Sort settings
	/// and IsChange are kept.
	/// </summary>
	public void ClearData()
	{
		this.CurPageIndex = 1;
		this.AllienceData.Clear();
		this.IsIgnoreLimit = false;
	}

	/// <summary>
	/// True when any member has position value 400.
	/// </summary>
	public bool CanAbandomLeader()
	{
		GuildMemberInfo guildMemberInfo = this.AllienceMemberData.Find((GuildMemberInfo want) => want.position == 400);
		return guildMemberInfo != null;
	}

	/// <summary>
	/// Position of a member found by role id, or 0 when the id is not in AllienceMemberData.
	/// </summary>
	public int GetPositionByPlayerID(ulong playerID)
	{
		GuildMemberInfo guildMemberInfo = this.AllienceMemberData.Find((GuildMemberInfo want) => want.roleId == playerID);
		if (guildMemberInfo != null)
		{
			return guildMemberInfo.position;
		}
		return 0;
	}

	public bool IsMyAllienceMember(ulong playerID)
	{
		GuildMemberInfo guildMemberInfo = this.AllienceMemberData.Find((GuildMemberInfo want) => want.roleId == playerID);
		return guildMemberInfo != null;
	}

	/// <summary>
	/// Checks free slots for a position at the guild's current level. positionNum is a '|' list of
	/// position#limit entries. Normal members get what is left after all listed limits, so
	/// maxMemCount 50 with "300#1|200#4" leaves 45 normal slots and allows 4 members at position
	/// 200.
	/// </summary>
	public bool CanChangePosition(GuildPosition type)
	{
		GuildLevelInfo info = InfoMgr<GuildLevelInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level);
		string[] positionEntries = info.positionNum.Split(new char[]
		{
			'|'
		});
		Dictionary<int, int> positionLimits = new Dictionary<int, int>();
		int listedTotal = 0;
		for (int i = 0; i < positionEntries.Length; i++)
		{
			string[] entryParts = positionEntries[i].Split(new char[]
			{
				'#'
			});
			int limit = int.Parse(entryParts[1]);
			listedTotal += limit;
			positionLimits.Add(int.Parse(entryParts[0]), limit);
		}
		if (type == GuildPosition.GuildPosition_Normal)
		{
			return Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GetAllienceMemberPositionCount(type) < info.maxMemCount - listedTotal;
		}
		// A position type missing from positionNum throws KeyNotFoundException from the dictionary
		// lookup.
		return Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GetAllienceMemberPositionCount(type) < positionLimits[(int)type];
	}

	/// <summary>
	/// Applies a single-attribute change to one member found by memId. An unknown member only logs
	/// an error, and an attrId outside 1–10 changes nothing.
	/// </summary>
	public void UpdateAllienceMemberInfo(CmdGuildMemberUpdateNtf data)
	{
		GuildMemberInfo guildMemberInfo = this.AllienceMemberData.Find((GuildMemberInfo info) => info.roleId == data.memId);
		if (guildMemberInfo == null)
		{
			DebugUtil.LogError("cant find member in memberlist " + data.memId.ToString());
			return;
		}
		uint attrId = (uint)data.attrId;
		switch (attrId)
		{
			case 1u:
				guildMemberInfo.name = data.strVal;
				break;
			case 2u:
				guildMemberInfo.level = (int)data.intVal;
				break;
			case 3u:
				guildMemberInfo.position = (int)data.intVal;
				break;
			case 4u:
				guildMemberInfo.occupation = (int)data.intVal;
				break;
			case 5u:
				guildMemberInfo.pkPoint = (int)data.intVal;
				break;
			case 6u:
				guildMemberInfo.curContribution = (int)data.intVal;
				break;
			case 7u:
				guildMemberInfo.totalContribution = (int)data.intVal;
				break;
			case 8u:
				// Boolean attributes arrive in intVal; any non-zero value means true.
				guildMemberInfo.isOnline = (data.intVal != 0uL);
				break;
			case 9u:
				guildMemberInfo.lastLoginTime = (uint)data.intVal;
				break;
			case 10u:
				guildMemberInfo.seekHelpFlag = (data.intVal != 0uL);
				DebugUtil.Log(data.intVal + " seekHelpFlag " + guildMemberInfo.seekHelpFlag);
				break;
		}
	}

	/// <summary>
	/// Linear search over every cached page for the guild id; the first match wins. It returns null
	/// when the guild is on no loaded page.
	/// </summary>
	private GuildSmpInfo GetSmpInfoById(uint guildId)
	{
		foreach (KeyValuePair<int, List<GuildSmpInfo>> page in this.AllienceData)
		{
			for (int i = 0; i < page.Value.Count; i++)
			{
				if (page.Value[i].id == guildId)
				{
					return page.Value[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Applies a guild attribute change to the hero's CurAllenceInfo. Where the list shows the same
	/// field, it also mirrors the change into the cached page entry. Attribute 8 only touches the
	/// page entry, attributes 4, 7 and 12–18 only touch CurAllenceInfo, and unlisted ids such as 17
	/// are ignored.
	/// </summary>
	public void UpdateAllienceInfo(CmdGuildAttrUpdateNtf data)
	{
		GuildSmpInfo smpInfoById = this.GetSmpInfoById(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.id);
		uint attrId = (uint)data.attrId;
		switch (attrId)
		{
			case 1u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name = data.strVal;
					if (smpInfoById != null)
					{
						smpInfoById.name = data.strVal;
					}
					break;
				}
			case 2u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.leaderName = data.strVal;
					if (smpInfoById != null)
					{
						smpInfoById.leaderName = data.strVal;
					}
					break;
				}
			case 3u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.leaderId = data.intVal;
					if (smpInfoById != null)
					{
						smpInfoById.leaderId = data.intVal;
					}
					break;
				}
			case 4u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.context = data.strVal;
					break;
				}
			case 5u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level = (int)data.intVal;
					if (smpInfoById != null)
					{
						smpInfoById.level = (int)data.intVal;
					}
					break;
				}
			case 6u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.memCount = (int)data.intVal;
					if (smpInfoById != null)
					{
						smpInfoById.memCount = (int)data.intVal;
					}
					break;
				}
			case 7u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.memMaxCount = (int)data.intVal;
					break;
				}
			case 8u:
				{
					if (smpInfoById != null)
					{
						smpInfoById.pkPoint = (int)data.intVal;
					}
					break;
				}
			case 9u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.limitType = (int)data.intVal;
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.NeedCondition = ((int)data.intVal != 0);
					if (smpInfoById != null)
					{
						smpInfoById.limitType = (int)data.intVal;
					}
					break;
				}
			case 10u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.limitLevel = (int)data.intVal;
					if (smpInfoById != null)
					{
						smpInfoById.limitLevel = (int)data.intVal;
					}
					break;
				}
			case 11u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.badgeId = (int)data.intVal;
					if (smpInfoById != null)
					{
						smpInfoById.badgeId = (int)data.intVal;
					}
					break;
				}
			case 12u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.exp = (int)data.intVal;
					break;
				}
			case 13u:
				{
					// The gain is the new total minus the old one, computed before the overwrite.
					// Going from 1000 to 1250 gives 250, and only a positive gain with sourceType
					// 1 clears the announcement logs and shows text 5875 with that number.
					int moneyGain = (int)data.intVal - Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money;
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money = (int)data.intVal;
					if (moneyGain > 0 && data.sourceType == 1u)
					{
						if (null != MiracleUIAmouncement.Instance)
						{
							MiracleUIAmouncement.Instance.ClearAllLogs();
						}
						MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5875, new object[]
						{
							moneyGain.ToString()
						}), true, false);
					}
					break;
				}
			case 14u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.prestige = (int)data.intVal;
					break;
				}
			case 15u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.bonus = (int)data.intVal;
					break;
				}
			case 16u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.backUpMemCount = (int)data.intVal;
					break;
				}
			case 18u:
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.powerRankNum = (int)data.intVal;
					break;
				}
		}
	}

	/// <summary>
	/// Turns a guild event into display text. Events 1 and 4 fill in the operator name and a string
	/// parameter, events 2 and 3 only the operator, and any other id gives an empty string.
	/// </summary>
	public string UpdateAllienceEventInfo(GuildEventInfo data)
	{
		string result = string.Empty;
		uint eventId = data.eventId;
		switch (eventId)
		{
			case 1u:
				result = Singleton<MiracleLanguageManager>.Instance.GetText(1008, new object[]
				{
					Singleton<ToolHelper>.Instance.ConvertByteToString(data.operatorName),
					Singleton<ToolHelper>.Instance.ConvertByteToString(data.strParam)
				});
				break;
			case 2u:
				result = Singleton<MiracleLanguageManager>.Instance.GetText(1009, new object[]
				{
					Singleton<ToolHelper>.Instance.ConvertByteToString(data.operatorName)
				});
				break;
			case 3u:
				result = Singleton<MiracleLanguageManager>.Instance.GetText(1007, new object[]
				{
					Singleton<ToolHelper>.Instance.ConvertByteToString(data.operatorName)
				});
				break;
			case 4u:
				result = Singleton<MiracleLanguageManager>.Instance.GetText(1010, new object[]
				{
					Singleton<ToolHelper>.Instance.ConvertByteToString(data.operatorName),
					Singleton<ToolHelper>.Instance.ConvertByteToString(data.strParam)
				});
				break;
		}
		return result;
	}

	public void SendCancelRequestJoinMsg(ulong id)
	{
		CmdGuildCancelRequestJoinReq msg = new CmdGuildCancelRequestJoinReq();
		msg.guildUid = id;
		byte[] data = Message<AllienceCancelRequestJoinReq>.Instance.GetData<CmdGuildCancelRequestJoinReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public int GetAllenceShopBuyCount(int itemID)
	{
		GuildShopItem guildShopItem = this.AllienceShopItemData.Find((GuildShopItem want) => want.id == itemID);
		if (guildShopItem != null)
		{
			return guildShopItem.count;
		}
		return 0;
	}

	public bool IsRequestJoinByID(ulong id)
	{
		GuildSmpInfo guildSmpInfo = this.RequestJoinAllienceData.Find((GuildSmpInfo target) => target.uid == id);
		return guildSmpInfo != null;
	}

	/// <summary>
	/// Values under one million show as plain digits. Larger ones are divided by 10000 with integer
	/// division and passed to text 730, so 1,234,567 passes 123.
	/// </summary>
	public string CoinCount(uint count)
	{
		if (count < 1000000u)
		{
			return count.ToString();
		}
		return Singleton<MiracleLanguageManager>.Instance.GetText(730, new object[]
		{
			count / 10000u
		});
	}

	/// <summary>
	/// Same threshold and division as the uint overload, done in ulong arithmetic.
	/// </summary>
	public string CoinCount(ulong count)
	{
		if (count < 1000000uL)
		{
			return count.ToString();
		}
		return Singleton<MiracleLanguageManager>.Instance.GetText(730, new object[]
		{
			count / 10000uL
		});
	}

	/// <summary>
	/// Asks for the guild's world rank number, sending only while the hero is in a guild.
	/// </summary>
	public void SendWorldRankNumReq()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			CmdGuildRankNumReq msg = new CmdGuildRankNumReq();
			msg.guildUid = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid;
			byte[] data = Message<AllienceRankNumReq>.Instance.GetData<CmdGuildRankNumReq>(msg);
			Net.NetClient.Instance.SendData(data, true);
		}
	}

	public List<GuildInstanceRecord> AllienceInstanceRecord
	{
		get
		{
			if (this.allienceInstanceRecord == null)
			{
				this.allienceInstanceRecord = new List<GuildInstanceRecord>();
			}
			return this.allienceInstanceRecord;
		}
		set
		{
			this.allienceInstanceRecord = value;
		}
	}

	public List<GuildInstanceInfo> AllienceInstanceData
	{
		get
		{
			if (this.allienceInstanceData == null)
			{
				this.allienceInstanceData = new List<GuildInstanceInfo>();
			}
			return this.allienceInstanceData;
		}
		set
		{
			this.allienceInstanceData = value;
		}
	}

	public Dictionary<int, GuildInstanceInfo> AllienceInstanceDataDic
	{
		get
		{
			if (this.allienceInstanceDataDic == null)
			{
				this.allienceInstanceDataDic = new Dictionary<int, GuildInstanceInfo>();
			}
			return this.allienceInstanceDataDic;
		}
		set
		{
			this.allienceInstanceDataDic = value;
		}
	}

	public List<GuildInsRankEntry> AllienceInstanceRankData
	{
		get
		{
			if (this.allienceInstanceRankData == null)
			{
				this.allienceInstanceRankData = new List<GuildInsRankEntry>();
			}
			return this.allienceInstanceRankData;
		}
		set
		{
			this.allienceInstanceRankData = value;
		}
	}

	/// <summary>
	/// Looks up instance info by type. It returns null when the type has no entry; the null check
	/// on the property cannot trigger because the getter always creates the dictionary.
	/// </summary>
	public GuildInstanceInfo GetInstance(MiracleEnumType.AllienceInstanceType type)
	{
		int key = (int)type;
		if (this.AllienceInstanceDataDic == null)
		{
			return null;
		}
		if (this.AllienceInstanceDataDic.ContainsKey(key))
		{
			return this.AllienceInstanceDataDic[key];
		}
		return null;
	}

	/// <summary>
	/// Finds the record whose activityId equals the instance type's int value, or null when none
	/// matches.
	/// </summary>
	public GuildInstanceRecord GetInstanceRecord(MiracleEnumType.AllienceInstanceType type)
	{
		return this.AllienceInstanceRecord.Find((GuildInstanceRecord want) => want.activityId == (int)type);
	}

	/// <summary>
	/// Sets IsMonsterCanEnter for the monster invasion type only; other types leave it unchanged.
	/// Entry is allowed when the last leave was not today, or came after the instance's createTime
	/// plus the active row's preTime.
	/// </summary>
	public void UpdateInstanceCanEnter(MiracleEnumType.AllienceInstanceType activityID)
	{
		if (activityID == MiracleEnumType.AllienceInstanceType.MonsterInvasion)
		{
			GuildInstInfo curActiveData = Singleton<MiracleAllienceData>.Instance.GetCurActiveData();
			if (curActiveData != null)
			{
				int preTime = curActiveData.preTime;
				uint createTime = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).createTime;
				GuildInstanceRecord instanceRecord = Singleton<MiracleAllienceData>.Instance.GetInstanceRecord(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
				DebugUtil.Log("lastLeaveTime " + Singleton<ToolHelper>.Instance.ConverToLocalTime(instanceRecord.lastLeaveTime) + " 开始时间 + 准备时间 " + Singleton<ToolHelper>.Instance.ConverToLocalTime(createTime + (uint)preTime));
				// With createTime T and preTime 600, leaving today at T+300 blocks re-entry and
				// leaving at T+900 allows it. A leave on an earlier day always allows it.
				if (!Singleton<MiracleTime>.Instance.IsSameDay(instanceRecord.lastLeaveTime) || (ulong)instanceRecord.lastLeaveTime > createTime + (ulong)((long)preTime))
				{
					DebugUtil.Log("IsMonsterCanEnter " + this.IsMonsterCanEnter);
					this.IsMonsterCanEnter = true;
				}
				else
				{
					DebugUtil.Log("IsMonsterCanEnter " + this.IsMonsterCanEnter);
					this.IsMonsterCanEnter = false;
				}
			}
			else
			{
				DebugUtil.Log("IsMonsterCanEnter " + this.IsMonsterCanEnter);
				this.IsMonsterCanEnter = false;
			}
		}
	}

	/// <summary>
	/// Only monster invasion can be re-entered, and only after UpdateInstanceCanEnter has set the
	/// flag.
	/// </summary>
	public bool GuildInstanceCanEnterAgain(MiracleEnumType.AllienceInstanceType type)
	{
		return type == MiracleEnumType.AllienceInstanceType.MonsterInvasion && this.IsMonsterCanEnter;
	}

	/// <summary>
	/// Returns the monster invasion's curOpenedMode, or 0 with no instance data.
	/// </summary>
	public int MonsterInvaHaveActiveID()
	{
		GuildInstanceInfo instance = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
		if (instance != null)
		{
			return (int)instance.curOpenedMode;
		}
		return 0;
	}

	/// <summary>
	/// Returns the monster invasion's activity id, or 1 with no instance data.
	/// SendInstanceSetDefiniteTimeReq relies on this fallback.
	/// </summary>
	public int MonsterInvaHaveActiveID_ActivityID()
	{
		GuildInstanceInfo instance = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
		if (instance != null)
		{
			return instance.activityId;
		}
		return 1;
	}

	/// <summary>
	/// Maps the invasion's lastInsId to its GuildInstInfo row. It gives null with no instance data
	/// or no matching row.
	/// </summary>
	public GuildInstInfo GetCurActiveData()
	{
		GuildInstanceInfo instance = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
		if (instance != null)
		{
			return InfoMgr<GuildInstInfo>.Instance.GetInfo(instance.lastInsId);
		}
		return null;
	}

	/// <summary>
	/// activeID 0 picks None, 2 picks Others, and anything else picks MonsterInvasion. Missing
	/// instance data counts as finished, lastTime 0 as not finished, and otherwise the result is
	/// whether lastTime falls on today.
	/// </summary>
	public bool IsHaveFinish(int activeID)
	{
		MiracleEnumType.AllienceInstanceType type = MiracleEnumType.AllienceInstanceType.MonsterInvasion;
        if (activeID == 0)
        {
            type = MiracleEnumType.AllienceInstanceType.None;
        }
        else if (activeID == 2)
        {
            type = MiracleEnumType.AllienceInstanceType.Others;
        }
        GuildInstanceInfo instance = this.GetInstance(type);
		if (instance != null)
		{
			if (instance.lastTime == 0u)
			{
				return false;
			}
			return Singleton<MiracleTime>.Instance.IsSameDay(instance.lastTime);
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Uses the same id-to-type mapping as IsHaveFinish. It is true only when instance data exists
	/// with a positive lastInsId.
	/// </summary>
	public bool IsHaveMonsterInvaID(int activeID = 1)
	{
		MiracleEnumType.AllienceInstanceType type = MiracleEnumType.AllienceInstanceType.MonsterInvasion;
        if (activeID == 0)
        {
            type = MiracleEnumType.AllienceInstanceType.None;
        }
        else if (activeID == 2)
        {
            type = MiracleEnumType.AllienceInstanceType.Others;
        }
        GuildInstanceInfo instance = this.GetInstance(type);
		return instance != null && instance.lastInsId > 0;
	}

	/// <summary>
	/// Sends nothing without an active invasion row. Otherwise it enters the instance by that row's
	/// activityId.
	/// </summary>
	public void SendGoToInstance()
	{
		if (this.GetCurActiveData() == null)
		{
			return;
		}
		CmdGuildInstanceEnterReq msg = new CmdGuildInstanceEnterReq();
		msg.actId = this.GetCurActiveData().activityId;
		byte[] data = Message<AllienceInstanceEnterReq>.Instance.GetData<CmdGuildInstanceEnterReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Converts the chosen clock time to seconds since midnight, so 20:30 is sent as 20*3600 +
	/// 30*60 = 73800.
	/// </summary>
	public void SendInstanceSetDefiniteTimeReq(int curSelectHour, int curSelectMin, uint mode)
	{
		CmdGuildInstanceSetDefiniteTimeReq msg = new CmdGuildInstanceSetDefiniteTimeReq();
		msg.actId = this.MonsterInvaHaveActiveID_ActivityID();
		msg.definiteTime = (uint)(curSelectHour * 3600 + curSelectMin * 60);
		msg.definiteMode = mode;
		byte[] data = Message<AllienceInstanceSetTimeReq>.Instance.GetData<CmdGuildInstanceSetDefiniteTimeReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
		DebugUtil.Log(string.Concat(new object[]
		{
			"AllienceGuardHomeSetStartTimeReq ",
			msg.actId,
			" definiteTime ",
			msg.definiteTime,
			" definiteMode ",
			msg.definiteMode
		}));
	}

	public Dictionary<int, GuildBuilding> AllienceBuildingData
	{
		get
		{
			if (this.allienceBuildingData == null)
			{
				this.allienceBuildingData = new Dictionary<int, GuildBuilding>();
			}
			return this.allienceBuildingData;
		}
		set
		{
			this.allienceBuildingData = value;
		}
	}

	/// <summary>
	/// Level of a guild building by type. A building absent from AllienceBuildingData reads as
	/// level 1.
	/// </summary>
	public int GetBuildingData(GuildBuildingType type)
	{
		if (this.AllienceBuildingData.ContainsKey((int)type))
		{
			return this.AllienceBuildingData[(int)type].level;
		}
		return 1;
	}

	/// <summary>
	/// Maps occupation codes 2, 3, 5, 6, 8 and 9 to surface texts 747–752; any other code returns
	/// null.
	/// </summary>
	public string Get_OccName(int equip_CurOcc)
	{
		if (equip_CurOcc == 2)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(747, new object[0]);
		}
		if (equip_CurOcc == 3)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(748, new object[0]);
		}
		if (equip_CurOcc == 5)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(749, new object[0]);
		}
		if (equip_CurOcc == 6)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(750, new object[0]);
		}
		if (equip_CurOcc == 8)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(751, new object[0]);
		}
		if (equip_CurOcc != 9)
		{
			return null;
		}
		return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(752, new object[0]);
	}

	/// <summary>
	/// Shows the upgrade tip only when the hero's canGrowUpLevel is set and IsTodaySelect is false.
	/// It then needs at least one building in buildingID that IsMoneyEnoughByBuildingID accepts,
	/// and stops at the first one.
	/// </summary>
	public bool IsShowBuildingCanLvUpTips()
	{
		bool result = false;
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canGrowUpLevel && !this.IsTodaySelect)
		{
			for (int i = 0; i < this.buildingID.Length; i++)
			{
				if (this.IsMoneyEnoughByBuildingID(this.buildingID[i]))
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// A building below maxLevel can be upgraded when the guild level meets the next step's level
	/// requirement and guild money covers its cost. Both requirements come from '#' lists indexed
	/// by current level minus one.
	/// </summary>
	public bool IsMoneyEnoughByBuildingID(int selectID)
	{
		GuildBuildingInfo info = InfoMgr<GuildBuildingInfo>.Instance.GetInfo(selectID);
		int buildingData = Singleton<MiracleAllienceData>.Instance.GetBuildingData((GuildBuildingType)selectID);
		if (buildingData < info.maxLevel)
		{
			// At building level 2 both lists are read at index 1. With growUpNeedMoney
			// "500#1200#3000" the cost is 1200.
			int needMoney = int.Parse(info.growUpNeedMoney.Split(new char[]
			{
				'#'
			})[buildingData - 1]);
			int needLevel = int.Parse(info.growUpNeedLevel.Split(new char[]
			{
				'#'
			})[buildingData - 1]);
			if (needLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level)
			{
				return Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money >= needMoney;
			}
		}
		return false;
	}

	/// <summary>
	/// Maps state codes 1–12 to their surface texts; any other code returns null.
	/// </summary>
	public string Get_StateName(int equip_CurState)
	{
		if (equip_CurState == 1)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6496, new object[0]);
		}
		if (equip_CurState == 2)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6497, new object[0]);
		}
		if (equip_CurState == 3)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(740, new object[0]);
		}
		if (equip_CurState == 4)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(741, new object[0]);
		}
		if (equip_CurState == 5)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(742, new object[0]);
		}
		if (equip_CurState == 6)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(743, new object[0]);
		}
		if (equip_CurState == 7)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(744, new object[0]);
		}
		if (equip_CurState == 8)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(745, new object[0]);
		}
		if (equip_CurState == 9)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(746, new object[0]);
		}
		if (equip_CurState == 10)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5244, new object[0]);
		}
		if (equip_CurState == 11)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5761, new object[0]);
		}
		if (equip_CurState != 12)
		{
			return null;
		}
		return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5762, new object[0]);
	}

	/// <summary>
	/// Requests a level-up for one guild skill. level and targetLevel are sent as 0 and only
	/// skillId is filled.
	/// </summary>
	public void SendAllienceSkillLevelUpMsg(int skillID)
	{
		DebugUtil.Log("SendAllienceSkillLevelUpMsg " + skillID.ToString());
		CmdGuildSkillLevelUpReq msg = new CmdGuildSkillLevelUpReq();
		msg.skillId = (uint)skillID;
		msg.level = 0u;
		msg.targetLevel = 0u;
		byte[] data = Message<AllienceSkillLevelUpReq>.Instance.GetData<CmdGuildSkillLevelUpReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Scans every GuildSkillLevelInfo row for the sub-skill at the given level, with level 0 read
	/// as 1, and returns null without a match. Each call is linear in the table size.
	/// </summary>
	public GuildSkillLevelInfo GetSkillLevelInfo(int skillId, int level)
	{
		level = ((level != 0) ? level : 1);
		foreach (KeyValuePair<int, GuildSkillLevelInfo> entry in InfoMgr<GuildSkillLevelInfo>.Instance.InfoDic)
		{
			if (entry.Value.subSkillID == skillId && entry.Value.lv == level)
			{
				return entry.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Same scan as GetSkillLevelInfo but for the row one level higher. It returns null at the top
	/// level or for an unknown skill.
	/// </summary>
	public GuildSkillLevelInfo GetSkillLevelInfo_NextInfo(int skillId, int level)
	{
		level = ((level != 0) ? level : 1);
		foreach (KeyValuePair<int, GuildSkillLevelInfo> entry in InfoMgr<GuildSkillLevelInfo>.Instance.InfoDic)
		{
			if (entry.Value.subSkillID == skillId && entry.Value.lv == level + 1)
			{
				return entry.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Built on first read from every GuildPassiveSkillInfo row, in dictionary enumeration order.
	/// Later reads return the same list object.
	/// </summary>
	public List<GuildPassiveSkillInfo> SkillList
	{
		get
		{
			if (this.skillList == null)
			{
				this.skillList = new List<GuildPassiveSkillInfo>();
				foreach (KeyValuePair<int, GuildPassiveSkillInfo> entry in InfoMgr<GuildPassiveSkillInfo>.Instance.InfoDic)
				{
					this.skillList.Add(entry.Value);
				}
			}
			return this.skillList;
		}
	}

	/// <summary>
	/// Throws a NullReferenceException when the skill id has no GuildPassiveSkillInfo row.
	/// </summary>
	public int GetMaxSkillLevel(int skillId)
	{
		return InfoMgr<GuildPassiveSkillInfo>.Instance.GetInfo(skillId).maxLevel;
	}

	/// <summary>
	/// Returns 3 at max level. Otherwise it looks up the guildLimitLevel of the row after info and
	/// compares it with the technology building level: 1 for an unlearned skill that meets it, 4
	/// for a learned one that meets it, and 2 when the building is too low. With no next row the
	/// limit stays 0 and is always met.
	/// </summary>
	public int GetSkillState(GuildSkillEntry skillEntry, GuildSkillLevelInfo info, int curSkillLv, int maxLevel)
	{
		int result = 0;
		if (curSkillLv == maxLevel)
		{
			result = 3;
		}
		else if (skillEntry == null || skillEntry.level == 0u)
		{
			// A null entry or level 0 counts as not learned.
			int limitLevel = 0;
			foreach (KeyValuePair<int, GuildSkillLevelInfo> entry in InfoMgr<GuildSkillLevelInfo>.Instance.InfoDic)
			{
				if (entry.Value.subSkillID == info.subSkillID && entry.Value.lv == info.lv + 1)
				{
					limitLevel = entry.Value.guildLimitLevel;
					break;
				}
			}
			if (Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_Technology) >= limitLevel)
			{
				result = 1;
			}
			else
			{
				result = 2;
			}
		}
		else
		{
			int limitLevel = 0;
			foreach (KeyValuePair<int, GuildSkillLevelInfo> entry in InfoMgr<GuildSkillLevelInfo>.Instance.InfoDic)
			{
				if (entry.Value.subSkillID == info.subSkillID && entry.Value.lv == info.lv + 1)
				{
					limitLevel = entry.Value.guildLimitLevel;
					break;
				}
			}
			if (Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_Technology) >= limitLevel)
			{
				result = 4;
			}
			else
			{
				result = 2;
			}
		}
		DebugUtil.Log(string.Concat(new object[]
		{
			"GuildPassiveSkillInfo skill di ",
			info.id,
			" state 1未学习  2未到达开启条件 3已满级 4已学习",
			result
		}));
		return result;
	}

	/// <summary>
	/// Applies each server bless entry through the single-entry overload, converting the value to
	/// float.
	/// </summary>
	public void AllienceEquipMakeUpdate(List<GuildEquipMakeBless> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			this.AllienceEquipMakeUpdate(list[i].infoId, (float)list[i].blessValue * 1f);
		}
	}

	/// <summary>
	/// Upsert: an existing id is overwritten and a new id is added.
	/// </summary>
	public void AllienceEquipMakeUpdate(int infoID, float blessValue)
	{
		if (this.AllienceEquipBlessDic.ContainsKey(infoID))
		{
			this.AllienceEquipBlessDic[infoID] = blessValue;
		}
		else
		{
			this.AllienceEquipBlessDic.Add(infoID, blessValue);
		}
	}

	public float GetAllienceEquipMakeValue(int infoID)
	{
		if (this.AllienceEquipBlessDic.ContainsKey(infoID))
		{
			return this.AllienceEquipBlessDic[infoID];
		}
		return 0f;
	}

	private void SendAllenceEquipBlessReq()
	{
		CmdGuildBuildingEquipMakeDataReq msg = new CmdGuildBuildingEquipMakeDataReq();
		byte[] data = Message<AllienceEquipMakeDataReq>.Instance.GetData<CmdGuildBuildingEquipMakeDataReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Submits the current guild task only while the tracked task is a positive id of class
	/// AllienceTask. It also needs at least one free bag slot, and a full bag shows text 697
	/// instead of sending.
	/// </summary>
	public void CommitTaskFinish()
	{
		if (MiracleTaskMoveControl.Instance.taskID > 0 && MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < 1u)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(697, new object[0]), true, false);
				return;
			}
			CmdGuildTaskTalkReq msg = new CmdGuildTaskTalkReq();
			msg.taskId = MiracleTaskMoveControl.Instance.taskID;
			byte[] data = Message<AllienceTaskTalkReq>.Instance.GetData<CmdGuildTaskTalkReq>(msg);
			Net.NetClient.Instance.SendData(data, true);
		}
	}

	/// <summary>
	/// Builds the progress line for a guild task. An empty string means no line, which is the
	/// result once curProcess reaches totalProcess except for target types 3 and 4 of taskClass 2,
	/// and also for an unknown task id.
	/// </summary>
	public string GetTaskCurState(MiracleAllienceTaskInfo curTask)
	{
		string desc = string.Empty;
		GuildTaskInfo info = InfoMgr<GuildTaskInfo>.Instance.GetInfo(curTask.id);
		if (info != null)
		{
			switch (info.target)
			{
                // Target 2 shows only the total, not the current progress.
                case 2:
				    if (curTask.curProcess < info.totalProcess)
				    {
						desc = Singleton<MiracleLanguageManager>.Instance.GetText(info.targetDes, new object[]
					    {
						    info.totalProcess
					    });
				    }
					break;
				case 3:
					{
						MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(info.param[0]);
						string monsterName = "";
						if (monsterInfo != null)
						{
							monsterName = Singleton<MiracleLanguageManager>.Instance.GetText(monsterInfo.nameLanID, new object[0]);
						}
						// Kill targets name the monster from param[0]; a missing monster row
						// leaves the name empty but still formats the text.
						if (curTask.curProcess < info.totalProcess || info.taskClass == 2)
						{
							desc = Singleton<MiracleLanguageManager>.Instance.GetText(info.targetDes, new object[]
							{
								monsterName,
								curTask.curProcess.ToString(),
								info.totalProcess.ToString()
							});
						}
						break;
					}
				case 4:
					{
						ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.param[0]);
						string itemName = "";
						if (itemInfo != null)
						{
							itemName = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID, new object[0]);
						}
						if (curTask.curProcess < info.totalProcess || info.taskClass == 2)
						{
							desc = Singleton<MiracleLanguageManager>.Instance.GetText(info.targetDes, new object[]
							{
								itemName,
								curTask.curProcess.ToString(),
								info.totalProcess.ToString()
							});
						}
						break;
					}
				case 5:
					{
						if (curTask.curProcess < info.totalProcess)
						{
							desc = Singleton<MiracleLanguageManager>.Instance.GetText(info.targetDes, new object[]
							{
								curTask.curProcess.ToString(),
								info.totalProcess.ToString()
							});
						}
						break;
					}
				default:
					{
						if (curTask.curProcess < info.totalProcess)
						{
							desc = Singleton<MiracleLanguageManager>.Instance.GetText(info.targetDes, new object[]
							{
								curTask.curProcess.ToString(),
								info.totalProcess.ToString()
							});
						}
						break;
					}
			}
		}
		return desc;
	}

	/// <summary>
	/// Every taskClass branch, and the default, resolves task.content the same way. A null task
	/// gives an empty string.
	/// </summary>
	public string GetTaskDetail(GuildTaskInfo task)
	{
		string detail = "";
		if (task != null)
		{
			switch (task.taskClass)
			{
				case 1:
					detail = Singleton<MiracleLanguageManager>.Instance.GetText(task.content, new object[0]);
					break;
				case 2:
					detail = Singleton<MiracleLanguageManager>.Instance.GetText(task.content, new object[0]);
					break;
				case 3:
					detail = Singleton<MiracleLanguageManager>.Instance.GetText(task.content, new object[0]);
					break;
				default:
					detail = Singleton<MiracleLanguageManager>.Instance.GetText(task.content, new object[0]);
					break;
			}
		}
		return detail;
	}

	/// <summary>
	/// Formats text 5438 with the task's current ring number, or returns an empty string for null.
	/// </summary>
	public string GetTaskContent(MiracleAllienceTaskInfo task)
	{
		string result = "";
		if (task != null)
		{
			result = Singleton<MiracleLanguageManager>.Instance.GetText(5438, new object[]
			{
				task.curRing.ToString()
			});
		}
		return result;
	}

	public void SendEnterSceneReqMsg()
	{
		CmdGuildInstanceEnterSceneReq msg = new CmdGuildInstanceEnterSceneReq();
		byte[] data = Message<AllienceEnterSceneReq>.Instance.GetData<CmdGuildInstanceEnterSceneReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Requests guard-home data only while the hero is in a guild.
	/// </summary>
	public void SendGuardHomeReq()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			CmdGuildGuardHomeDataReq msg = new CmdGuildGuardHomeDataReq();
			byte[] data = Message<AllienceGuardHomeDataReq>.Instance.GetData<CmdGuildGuardHomeDataReq>(msg);
			Net.NetClient.Instance.SendData(data, true);
		}
	}

	public void SendCaravanHelpLookReq(ulong id)
	{
		DebugUtil.Log("帮助查看请求 " + id.ToString());
		CmdGuildCaravanHelpLookReq msg = new CmdGuildCaravanHelpLookReq();
		msg.roleId = id;
		byte[] data = Message<AllienceCaravanHelpLookReq>.Instance.GetData<CmdGuildCaravanHelpLookReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Stores the target before sending so the caravan view can match the reply. The role being
	/// helped comes from CaravanHelpRoleID, which must be set first.
	/// </summary>
	public void SendCaravanHelpReq(int targetID, bool useTicket = false)
	{
		this.CaravanTargetID = targetID;
		DebugUtil.Log("帮助请求 " + targetID.ToString());
		CmdGuildCaravanHelpReq msg = new CmdGuildCaravanHelpReq();
		msg.roleId = this.CaravanHelpRoleID;
		msg.tagId = targetID;
		msg.useTicket = useTicket;
		byte[] data = Message<AllienceCaravanHelpReq>.Instance.GetData<CmdGuildCaravanHelpReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendCaravanTestHelpLookReq(ulong roleId, int targetID)
	{
		DebugUtil.Log("测试帮助查看请求 roleId " + roleId + " targetID " + targetID.ToString());
		CmdGuildCaravanTestHelpLookReq msg = new CmdGuildCaravanTestHelpLookReq();
		msg.roleId = roleId;
		msg.tagId = targetID;
		byte[] data = Message<AllienceCaravanTestHelpLookReq>.Instance.GetData<CmdGuildCaravanTestHelpLookReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendCaravanAcceptReq()
	{
		DebugUtil.Log("CmdGuildCaravanAcceptReq ");
		CmdGuildCaravanAcceptReq msg = new CmdGuildCaravanAcceptReq();
		byte[] data = Message<AllienceCaravanAcceptReq>.Instance.GetData<CmdGuildCaravanAcceptReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendCaravanCommitReq(int target)
	{
		DebugUtil.Log("SendCaravanCommitReq " + target.ToString());
		CmdGuildCaravanCommitReq msg = new CmdGuildCaravanCommitReq();
		msg.tagId = target;
		byte[] data = Message<AllienceCaravanCommitReq>.Instance.GetData<CmdGuildCaravanCommitReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendCaravanFinishReq()
	{
		DebugUtil.Log("CmdGuildCaravanFinishReq ");
		CmdGuildCaravanFinishReq msg = new CmdGuildCaravanFinishReq();
		byte[] data = Message<AllienceCaravanFinishReq>.Instance.GetData<CmdGuildCaravanFinishReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendCaravanSeekHelpReq(int target)
	{
		DebugUtil.Log("5507 AllienceCaravanSeekHelpReq target" + target.ToString());
		CmdGuildCaravanSeekHelpReq msg = new CmdGuildCaravanSeekHelpReq();
		msg.tagId = target;
		byte[] data = Message<AllienceCaravanSeekHelpReq>.Instance.GetData<CmdGuildCaravanSeekHelpReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Same load-once pattern as OpenAllienceAnser, using the UIAllianceReception bundle and
	/// GameUI.DrankControl, then shows the drink menu.
	/// </summary>
	public void OpenParytDrank()
	{
		if (null == MiracleGameManager.Instance.GameUI.DrankControl)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIAllianceReception.ToString(), MiracleEnumType.TargetType.PANEL, typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				// A second check inside the callback keeps overlapping loads from creating two
				// panels.
				if (null == MiracleGameManager.Instance.GameUI.DrankControl)
				{
					GameObject panelObj = MiracleResourceManager.Instance.Instantiate((GameObject)asset, MiracleEnumType.UIType.UIAllianceReception.ToString());
					panelObj.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
					panelObj.transform.localPosition = Vector3.zero;
					panelObj.transform.localScale = Vector3.one;
					MiracleGameManager.Instance.GameUI.DrankControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAlliencePartyDrankControl>(panelObj);
					this.drankControl = MiracleGameManager.Instance.GameUI.DrankControl;
					this.drankControl.ShowDrankMenu();
				}
			});
		}
		else
		{
			this.drankControl = MiracleGameManager.Instance.GameUI.DrankControl;
			this.drankControl.ShowDrankMenu();
		}
	}

	/// <summary>
	/// Shares the reception panel with OpenParytDrank but shows the answer reward view.
	/// AnserItemIdStr and AnserItemCountStr must be filled before the call.
	/// </summary>
	public void OpenAnserReward()
	{
		if (null == MiracleGameManager.Instance.GameUI.DrankControl)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIAllianceReception.ToString(), MiracleEnumType.TargetType.PANEL, typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				if (null == MiracleGameManager.Instance.GameUI.DrankControl)
				{
					GameObject panelObj = MiracleResourceManager.Instance.Instantiate((GameObject)asset, MiracleEnumType.UIType.UIAllianceReception.ToString());
					panelObj.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
					panelObj.transform.localPosition = Vector3.zero;
					panelObj.transform.localScale = Vector3.one;
					MiracleGameManager.Instance.GameUI.DrankControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAlliencePartyDrankControl>(panelObj);
					this.drankControl = MiracleGameManager.Instance.GameUI.DrankControl;
					this.drankControl.ShowAnsRewardMenu(this.AnserItemIdStr, this.AnserItemCountStr);
				}
			});
		}
		else
		{
			this.drankControl = MiracleGameManager.Instance.GameUI.DrankControl;
			this.drankControl.ShowAnsRewardMenu(this.AnserItemIdStr, this.AnserItemCountStr);
		}
	}

	public void SendDrankMsg(int type)
	{
		CmdGuildPartyToastReq msg = new CmdGuildPartyToastReq();
		msg.toastType = type;
		byte[] data = Message<AlliencePartyToastReq>.Instance.GetData<CmdGuildPartyToastReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendQustionMsg(int result)
	{
		CmdGuildPartyQuizAnswerReq msg = new CmdGuildPartyQuizAnswerReq();
		msg.result = result;
		byte[] data = Message<AlliencePartyQuizAnswerReq>.Instance.GetData<CmdGuildPartyQuizAnswerReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public GuildPartyData AlliencePartyData
	{
		get
		{
			return this.alliencePartyData;
		}
		set
		{
			// Assigning party data refreshes the party state at once, so a party update needs no
			// separate call.
			this.alliencePartyData = value;
			this.UpdateParyState();
		}
	}

	/// <summary>
	/// Reacts to the current party state. It is called on each AlliencePartyData assignment.
	/// </summary>
	public void UpdateParyState()
	{
		if (this.GetPartyState() != GuildPartyState.GuildPartyState_Close)
		{
			// When the quiz has ended it closes the voice tip and the quiz panel; in other open
			// states it refreshes the answer timer if the panel exists.
			if (this.GetPartyState() == GuildPartyState.GuildPartyState_QuizeEnd)
			{
				if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVoiceInputTips))
				{
					MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIVoiceInputTips);
				}
				if (null != MiracleGameManager.Instance.GameUI)
				{
					MiracleGameManager.Instance.GameUI.CloseQustionAnswerControl();
				}
			}
			else if (null != this.alliencenAnswerControl)
			{
				this.alliencenAnswerControl.UpdateAnserTime();
			}
			// The timer event goes out only while now is at most startTime plus PartyLastTime.
			// This keeps the uint subtraction below from wrapping.
			if (Singleton<MiracleTime>.Instance.CurServerTime <= Singleton<MiracleAllienceData>.Instance.AlliencePartyData.startTime + this.PartyLastTime)
			{
				// With startTime S, PartyLastTime 1800 and now S+600, leftTime is 1200 seconds.
				uint leftTime = this.PartyLastTime + Singleton<MiracleAllienceData>.Instance.AlliencePartyData.startTime - Singleton<MiracleTime>.Instance.CurServerTime;
				// The countdown event is published only while the hero is inside the guild gather
				// instance.
				if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.GuildGatherInstance)
				{
					MiracleRoleEnterInstance evt = new MiracleRoleEnterInstance(1, true, 0, (int)leftTime);
					evt.isResetIndex = true;
					MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, evt);
				}
			}
		}
		else if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.GuildGatherInstance)
		{
			// Closed party inside the gather instance: publishes an event with isCloseTimer set so
			// the instance timer stops.
			MiracleRoleEnterInstance evt2 = new MiracleRoleEnterInstance(-1, false, 9999999, 9999999)
			{
				isResetIndex = true,
				isCloseTimer = true
			};
			MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, evt2);
		}
	}

	/// <summary>
	/// Quiz time for a party member, or 0 when the role is not in AllPartyMemberDic.
	/// </summary>
	public uint GetMemberQuistionTime(ulong playerID)
	{
		if (this.AllPartyMemberDic.ContainsKey(playerID))
		{
			return this.AllPartyMemberDic[playerID].quizeTime;
		}
		return 0u;
	}

	/// <summary>
	/// Without party data the state reads as Close and a log line is written.
	/// </summary>
	public GuildPartyState GetPartyState()
	{
		if (this.AlliencePartyData != null)
		{
			return (GuildPartyState)this.AlliencePartyData.state;
		}
		DebugUtil.Log("allience party data is null");
		return GuildPartyState.GuildPartyState_Close;
	}

	public bool IsPartyOnGoing()
	{
		return this.GetPartyState() != GuildPartyState.GuildPartyState_Close;
	}

	/// <summary>
	/// Drinking is done when the count reaches the base maximum plus the VIP bonus; with 3 + 2
	/// allowed, the fifth drink finishes it.
	/// </summary>
	public bool DrankIsFinish()
	{
		return this.curDrankTimes >= this.PartyDrankMaxTime + this.PartyVipDrankMaxTime;
	}

	/// <summary>
	/// Boss data and target requests are sent with activity id 1.
	/// </summary>
	public void SendFightDragMsg()
	{
		CmdGuildBossDataReq msg = new CmdGuildBossDataReq();
		msg.actId = 1;
		byte[] data = Message<AllienceBossDataReq>.Instance.GetData<CmdGuildBossDataReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendSetTargetBossReq(int targetInfoId)
	{
		CmdGuildBossSetTargetBossReq msg = new CmdGuildBossSetTargetBossReq();
		msg.actId = 1;
		msg.targetInfoId = targetInfoId;
		byte[] data = Message<AllienceSetTargetBossReq>.Instance.GetData<CmdGuildBossSetTargetBossReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// The getter returns 0 once lastRefreshTime is no longer today, writing that reset back. It
	/// also loads MaxWorshipCount from ConstData 68 while that value is zero.
	/// </summary>
	public uint WorshipCount
	{
		get
		{
			if (!Singleton<MiracleTime>.Instance.IsSameDay(this.lastRefreshTime))
			{
				this.worshipCount = 0u;
			}
			if (this.MaxWorshipCount == 0)
			{
				this.MaxWorshipCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(68).constdata);
			}
			return this.worshipCount;
		}
		set
		{
			this.worshipCount = value;
		}
	}

	/// <summary>
	/// Returns [hour, minute, mode, current hour, current minute] for the monster invasion.
	/// </summary>
	public int[] NextOpenTime_MonsterInva()
	{
		int[] timeInfo = new int[5];
		GuildInstanceInfo instance = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
		if (instance != null)
		{
			// With definiteTime 73800, the hour is 73800/3600 = 20 and the minute is (73800 %
			// 3600)/60 = 30.
			timeInfo[0] = (int)(instance.definiteTime / 3600u);
			timeInfo[1] = (int)(instance.definiteTime % 3600u / 60u);
			timeInfo[2] = (int)instance.definiteMode;
			timeInfo[3] = (int)(instance.curDefiniteTime / 3600u);
			timeInfo[4] = (int)(instance.curDefiniteTime % 3600u / 60u);
		}
		else
		{
			// With no instance data, the hour and minute come from ConstData 321 as "h#m", the
			// mode is 1, and the current time equals the configured time.
			string[] configParts = InfoMgr<ConstData>.Instance.GetInfo(321).constdata.Split(new char[]
			{
				'#'
			});
			timeInfo[0] = int.Parse(configParts[0]);
			timeInfo[1] = int.Parse(configParts[1]);
			timeInfo[2] = 1;
			timeInfo[3] = timeInfo[0];
			timeInfo[4] = timeInfo[1];
		}
		return timeInfo;
	}

	/// <summary>
	/// Splits seconds since midnight into [hour, minute]; the seconds part is dropped.
	/// </summary>
	public int[] GetTime_HourMin(uint time)
	{
		return new int[]
		{
			(int)(time / 3600u),
			(int)(time % 3600u / 60u)
		};
	}

	public int[] NextOpenTime_GuardHome()
	{
		return this.GetTime_HourMin(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardOpenTime);
	}

	/// <summary>
	/// Manor unlocks once the server has been open at least ManorOpenDay days.
	/// </summary>
	public bool ManorOpenUnlock
	{
		get
		{
			return this.ServerOpenDay >= this.ManorOpenDay;
		}
	}

	/// <summary>
	/// Manor opens on the unlock day itself, is closed the next day, and after that follows the
	/// weekday list.
	/// </summary>
	public bool IsManorOpenDay()
	{
		this.UpdateManorOpenDayList();
		if (!this.ManorOpenUnlock)
		{
			return false;
		}
		// On the unlock day the manor is open whatever the weekday.
		if (this.ServerOpenDay == this.ManorOpenDay)
		{
			return true;
		}
		if (this.ServerOpenDay == this.ManorOpenDay + 1)
		{
			return false;
		}
		// CurDayOfWeek is compared with the 1–7 list values.
		int curDayOfWeek = Singleton<MiracleTime>.Instance.CurDayOfWeek;
		for (int i = 0; i < this.ManorOpenDayList.Count; i++)
		{
			if (curDayOfWeek == this.ManorOpenDayList[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the weekdays to show as manor days. On the unlock day it holds only today; the day
	/// after it is empty; later it holds the whole list; before unlock it is empty. The log string
	/// built at the end is never written.
	/// </summary>
	public List<int> GetManorOpenDay()
	{
		List<int> openDays = new List<int>();
		this.UpdateManorOpenDayList();
		if (this.ManorOpenUnlock)
		{
			if (this.ServerOpenDay == this.ManorOpenDay)
			{
				openDays.Add(Singleton<MiracleTime>.Instance.CurDayOfWeek);
			}
			else if (this.ServerOpenDay != this.ManorOpenDay + 1)
			{
				for (int i = 0; i < this.ManorOpenDayList.Count; i++)
				{
					openDays.Add(this.ManorOpenDayList[i]);
				}
			}
			string logText = "manor open day ";
			for (int j = 0; j < openDays.Count; j++)
			{
				logText = logText + openDays[j] + " = ";
			}
		}
		return openDays;
	}

	/// <summary>
	/// Days 1–6 go through GetNumString, 7 uses text 5745, and any other value gives an empty
	/// string.
	/// </summary>
	public string GetManorNextOpenDayString()
	{
		int manorNextOpenDay = this.GetmanorNextOpenDay();
		if (manorNextOpenDay <= 6)
		{
			return Singleton<ToolHelper>.Instance.GetNumString(manorNextOpenDay);
		}
		if (manorNextOpenDay == 7)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetText(5745, new object[0]);
		}
		return string.Empty;
	}

	/// <summary>
	/// Parses the list only while it is empty, so the table is read once.
	/// </summary>
	private void UpdateManorOpenDayList()
	{
		if (this.ManorOpenDayList.Count == 0)
		{
			GuildManorActivityInfo info = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(1);
			string[] days = info.openTime.Split(new char[]
			{
				'|'
			});
			for (int i = 0; i < days.Length; i++)
			{
				this.ManorOpenDayList.Add(int.Parse(days[i]));
			}
		}
	}

	/// <summary>
	/// Returns the next manor weekday, numbered 1–7 with Sunday as 7.
	/// </summary>
	public int GetmanorNextOpenDay()
	{
		this.UpdateManorOpenDayList();
		// On the unlock day the answer is today.
		if (this.ServerOpenDay == this.ManorOpenDay)
		{
			return Singleton<MiracleTime>.Instance.CurDayOfWeek;
		}
		// The day after unlock is closed, so the search starts from tomorrow: seconds since the
		// Unix epoch plus one day, turned into a DayOfWeek.
		if (this.ServerOpenDay == this.ManorOpenDay + 1)
		{
			bool tomorrowOpen = false;
			int tomorrowIndex = -1;
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
			DateTime dateTime = epoch.AddSeconds((double)(Singleton<MiracleTime>.Instance.CurServerTime + 86400u));
			int tomorrow = Convert.ToInt32(dateTime.DayOfWeek);
			// DayOfWeek numbers Sunday as 0, and this changes it to 7 to match the list.
			tomorrow = ((tomorrow != 0) ? tomorrow : 7);
			for (int i = 0; i < this.ManorOpenDayList.Count; i++)
			{
				if (tomorrow == this.ManorOpenDayList[i])
				{
					tomorrowOpen = true;
					tomorrowIndex = i;
					break;
				}
			}
			if (tomorrowOpen)
			{
				// When tomorrow is the last entry, the answer wraps to the first entry.
				if (tomorrowIndex == this.ManorOpenDayList.Count - 1)
				{
					DebugUtil.Log("manor next open DayOfWeek " + this.ManorOpenDayList[0]);
					return this.ManorOpenDayList[0];
				}
				// The ++ inside this log call is what moves tomorrowIndex to the entry after tomorrow. The
				// return below then reads index tomorrowIndex+1. With list [2,4,6] and tomorrow 4 (index 1),
				// the log prints 4 and the method returns 6. Removing or reordering this log line
				// changes the returned day.
				DebugUtil.Log("manor next open DayOfWeek " + this.ManorOpenDayList[tomorrowIndex++]);
				return this.ManorOpenDayList[tomorrowIndex++];
			}
			else
			{
				// When tomorrow is not a manor day, the answer is the first later list day,
				// wrapping to the first entry. This assumes the list is ascending.
				int nextDay = -1;
				for (int j = 0; j < this.ManorOpenDayList.Count; j++)
				{
					if (tomorrow < this.ManorOpenDayList[j])
					{
						nextDay = this.ManorOpenDayList[j];
						break;
					}
				}
				if (nextDay == -1)
				{
					nextDay = this.ManorOpenDayList[0];
				}
				DebugUtil.Log("manor next open DayOfWeek " + nextDay);
				return nextDay;
			}
		}
		else
		{
			// Past the first two days the search starts from today. With list [2,4,6] and today 6
			// nothing is greater, so the answer wraps to 2.
			int curDayOfWeek = Singleton<MiracleTime>.Instance.CurDayOfWeek;
			int nextDay = -1;
			for (int k = 0; k < this.ManorOpenDayList.Count; k++)
			{
				if (curDayOfWeek < this.ManorOpenDayList[k])
				{
					nextDay = this.ManorOpenDayList[k];
					break;
				}
			}
			if (nextDay == -1)
			{
				nextDay = this.ManorOpenDayList[0];
			}
			DebugUtil.Log("manor next open DayOfWeek " + nextDay);
			return nextDay;
		}
	}

	/// <summary>
	/// True on a manor day when the server time of day falls inside the inclusive [open, close]
	/// window.
	/// </summary>
	public bool IsCanManorEnter()
	{
		if (this.IsManorOpenDay())
		{
			this.UpdateAllienceManorOpenTime();
			DateTime serverDateTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
			// 20:15:30 gives 20*3600 + 15*60 + 30 = 72930 seconds.
			int secondsOfDay = serverDateTime.Hour * 3600 + serverDateTime.Minute * 60 + serverDateTime.Second;
			return secondsOfDay >= this.AllienceManorOpenTime[0] && secondsOfDay <= this.AllienceManorOpenTime[1];
		}
		return false;
	}

	/// <summary>
	/// newSrvOpenDay holds "h#m". With "20#0", readyTime 300 and lastTime 1800, the window is
	/// [72000, 74100].
	/// </summary>
	public void UpdateAllienceManorOpenTime()
	{
		// Index 0 is the cache check, so an open time of midnight parses to 0 and the table is
		// read again on every call.
		if (this.AllienceManorOpenTime[0] == 0)
		{
			GuildManorActivityInfo info = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(1);
			string[] timeParts = info.newSrvOpenDay.Split(new char[]
			{
				'#'
			});
			int openSeconds = int.Parse(timeParts[0]) * 3600 + int.Parse(timeParts[1]) * 60;
			this.AllienceManorOpenTime[0] = openSeconds;
			this.AllienceManorOpenTime[1] = openSeconds + info.readyTime + info.lastTime;
		}
	}

	/// <summary>
	/// Starts by clearing the flag. On a manor day it asks MiracleDailyActiveData for activity 23's
	/// state and shows the fighting state when that state is UnStart or OnGoing.
	/// </summary>
	public void UpdateAllenceFightingState()
	{
		this.IsShowFightingState = false;
		DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(23);
		if (this.IsManorOpenDay())
		{
			MiracleDailyActiveData.ActiveState activeState = MiracleDailyActiveData.ActiveState.OnGoing;
			uint nextStartTime = 0u;
			uint stateValue = 0u;
			Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(info, ref stateValue, ref nextStartTime);
			activeState = (MiracleDailyActiveData.ActiveState)stateValue;
			this.IsShowFightingState = (activeState == MiracleDailyActiveData.ActiveState.UnStart || activeState == MiracleDailyActiveData.ActiveState.OnGoing);
		}
	}

	/// <summary>
	/// True only during the manor window, while in story mode and inside the manor instance type.
	/// </summary>
	public bool IsInAllenceManorInstacne()
	{
		return this.IsCanManorEnter() && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.AllienceManroInstacne;
	}

	/// <summary>
	/// On a manor day, declaring war is allowed only before the cutoff; on other days it is never
	/// allowed.
	/// </summary>
	public bool IsCanDeclearWarTime()
	{
		bool result = false;
		if (this.IsManorOpenDay())
		{
			if (this.DeclareOpenTime == 0)
			{
				GuildManorActivityInfo info = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(1);
				string[] timeParts = info.declarWarTime.Split(new char[]
				{
					'#'
				});
				this.DeclareOpenTime = int.Parse(timeParts[0]) * 3600 + int.Parse(timeParts[1]) * 60;
			}
			DateTime serverDateTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
			// Compares at minute precision; seconds are left out.
			int secondsOfDay = serverDateTime.Hour * 3600 + serverDateTime.Minute * 60;
			result = (secondsOfDay < this.DeclareOpenTime);
		}
		return result;
	}

	public void SendAllenceManor_DataReq()
	{
		CmdGuildManorDataReq msg = new CmdGuildManorDataReq();
		byte[] data = Message<AllienceManorDataReq>.Instance.GetData<CmdGuildManorDataReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public bool IsManorDateNotInSameDay()
	{
		return !Singleton<MiracleTime>.Instance.IsSameDay(this.Manor_LastCheckTime);
	}

	/// <summary>
	/// A hero in a guild gets the full manor data; otherwise only open-time info is requested.
	/// </summary>
	public void SendAllenceManorTimeReq()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			this.SendAllenceManor_DataReq();
		}
		else
		{
			this.SendAllenceManor_OpenTimeInfoReq();
		}
	}

	private void SendAllenceManor_OpenTimeInfoReq()
	{
		CmdGuildManorOpenTimeInfoReq msg = new CmdGuildManorOpenTimeInfoReq();
		byte[] data = Message<AllienceManorOpenTimeInfoReq>.Instance.GetData<CmdGuildManorOpenTimeInfoReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendAllenceManor_DeclearWarReq(int infoId)
	{
		DebugUtil.Log("SendAllenceManor_DeclearWarReq " + infoId);
		CmdGuildManorDeclareWarReq msg = new CmdGuildManorDeclareWarReq();
		msg.infoId = infoId;
		byte[] data = Message<AllienceManorDeclearWarReq>.Instance.GetData<CmdGuildManorDeclareWarReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendAllenceManor_JoinWarReq()
	{
		CmdGuildManorJoinWarReq msg = new CmdGuildManorJoinWarReq();
		byte[] data = Message<AllienceManorJoinWarReq>.Instance.GetData<CmdGuildManorJoinWarReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendAllenceManor_BattleInfoReq()
	{
		CmdGuildManorBattleInfoReq msg = new CmdGuildManorBattleInfoReq();
		msg.infoId = this.ManorInstanceID;
		byte[] data = Message<AllienceManorBattleInfoReqReq>.Instance.GetData<CmdGuildManorBattleInfoReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendAllenceManor_BattleRealTimeReq()
	{
		CmdGuildManorBattleRealTimeReq msg = new CmdGuildManorBattleRealTimeReq();
		byte[] data = Message<AllienceManorBattleRealTimeReq>.Instance.GetData<CmdGuildManorBattleRealTimeReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendAllenceManor_DetailInfoRes(int infoId)
	{
		CmdGuildManorDetailInfoReq msg = new CmdGuildManorDetailInfoReq();
		msg.infoId = infoId;
		byte[] data = Message<AllienceManorBattleDetailInfoReq>.Instance.GetData<CmdGuildManorDetailInfoReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// First manor in ManorsList with the given info id, or null.
	/// </summary>
	public GuildManor GetGuildManor_ByID(int wantID)
	{
		return this.ManorsList.Find((GuildManor a) => a.infoId == wantID);
	}

	/// <summary>
	/// First manor held by the hero's guild uid, or null.
	/// </summary>
	public GuildManor GetMyGuildManor()
	{
		return this.ManorsList.Find((GuildManor a) => a.guildUid == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid);
	}

	/// <summary>
	/// Same load-once pattern as the other GameUI panels, with the territory report bundle.
	/// isShowBox is passed to ShowMenu.
	/// </summary>
	public void OpenManorBattle(bool isShowBox = false)
	{
		if (null == MiracleGameManager.Instance.GameUI.AllienceFightingReport)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIAllianceTerritoryReport.ToString(), MiracleEnumType.TargetType.PANEL, typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				// Checked again because two calls may race to load the bundle.
				if (null == MiracleGameManager.Instance.GameUI.AllienceFightingReport)
				{
					GameObject panelObj = MiracleResourceManager.Instance.Instantiate((GameObject)asset, MiracleEnumType.UIType.UIAllianceTerritoryReport.ToString());
					panelObj.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
					panelObj.transform.localPosition = Vector3.zero;
					panelObj.transform.localScale = Vector3.one;
					MiracleGameManager.Instance.GameUI.AllienceFightingReport = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceFightingReportControl>(panelObj);
					MiracleGameManager.Instance.GameUI.AllienceFightingReport.ShowMenu(isShowBox);
				}
			});
		}
		else
		{
			MiracleGameManager.Instance.GameUI.AllienceFightingReport.ShowMenu(isShowBox);
		}
	}

	public bool IsHaveRedPacketTips
	{
		get
		{
			return this.isHaveRedPacketTips;
		}
		set
		{
			this.isHaveRedPacketTips = value;
		}
	}

	public void ClearRedPacketCheckList()
	{
		this.RedPacketHaveCheckList.Clear();
	}

	public void SendRedPacketDataReq()
	{
		DebugUtil.Log("SendRedPacketDataReq 7701数据请求");
		CmdRedPacketDataReq msg = new CmdRedPacketDataReq();
		byte[] data = Message<RedPacketDataReq>.Instance.GetData<CmdRedPacketDataReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendRedPacketUnWatchReq()
	{
		DebugUtil.Log("SendRedPacketUnWatchReq 7703 数据取消关注请求");
		CmdRedPacketDataUnWhatchReq msg = new CmdRedPacketDataUnWhatchReq();
		byte[] data = Message<RedPacketDataUnWatchReq>.Instance.GetData<CmdRedPacketDataUnWhatchReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendRedPacketGiveOutReq(ulong uid)
	{
		DebugUtil.Log("SendRedPacketGiveOutReq 7711 红包发放请求" + uid);
		CmdRedPacketGiveOutReq msg = new CmdRedPacketGiveOutReq();
		msg.uid = uid;
		byte[] data = Message<RedPacketGiveOutReq>.Instance.GetData<CmdRedPacketGiveOutReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendRedPacketLookUpReq(ulong uid)
	{
		DebugUtil.Log("SendRedPacketLookUpReq 7714 红包发放请求 " + uid);
		CmdRedPacketLookUpReq msg = new CmdRedPacketLookUpReq();
		msg.uid = uid;
		byte[] data = Message<RedPacketLookUpReq>.Instance.GetData<CmdRedPacketLookUpReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void SendRedPacketOpenReq(ulong uid)
	{
		DebugUtil.Log("SendRedPacketOpenReq 7716 红包拆封请求");
		CmdRedPacketOpenReq msg = new CmdRedPacketOpenReq();
		msg.uid = uid;
		byte[] data = Message<RedPacketOpenReq>.Instance.GetData<CmdRedPacketOpenReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// True once createTime plus the ConstData 396 lifetime is earlier than the current server
	/// time.
	/// </summary>
	public bool IsRedPacketTimeOut(uint createTime)
	{
		if (this.m_RedPacketTimeOutTime == 0u)
		{
			this.m_RedPacketTimeOutTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(396).constdata);
		}
		return createTime + this.m_RedPacketTimeOutTime < Singleton<MiracleTime>.Instance.CurServerTime;
	}

	/// <summary>
	/// Same check as IsRedPacketTimeOut, using the ConstData 408 lifetime.
	/// </summary>
	public bool IsRedPacketTimeEnd(uint createTime)
	{
		if (this.m_RedPacketTimeOutEnd == 0u)
		{
			this.m_RedPacketTimeOutEnd = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(408).constdata);
		}
		return createTime + this.m_RedPacketTimeOutEnd < Singleton<MiracleTime>.Instance.CurServerTime;
	}

	/// <summary>
	/// Hours left before the ConstData 396 deadline, rounded down but never below 1.
	/// </summary>
	public uint GetRedPacketTimeOutHour(uint createTime)
	{
		if (this.m_RedPacketTimeOutTime == 0u)
		{
			this.m_RedPacketTimeOutTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(396).constdata);
		}
		// createTime becomes the absolute deadline first.
		createTime += this.m_RedPacketTimeOutTime;
		// When the deadline is still ahead, subtracting now leaves the remaining seconds.
		if (createTime > Singleton<MiracleTime>.Instance.CurServerTime)
		{
			createTime -= Singleton<MiracleTime>.Instance.CurServerTime;
		}
		// 7300 seconds left gives 7300/3600 = 2 hours; under 3600 the answer is 1.
		if (createTime >= 3600u)
		{
			return createTime / 3600u;
		}
		return 1u;
	}

	public bool IsLuoLanDateNotInSameDay()
	{
		return !Singleton<MiracleTime>.Instance.IsSameDay(this.LuaLan_LastCheckTime);
	}

	public void SendLuoLanCityWarInfoMsg()
	{
		CmdLuoLanCityWarInfoReq msg = new CmdLuoLanCityWarInfoReq();
		byte[] data = Message<AllienceLuoLanCityWarInfoReq>.Instance.GetData<CmdLuoLanCityWarInfoReq>(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Battle 1 reads the first owner entry whenever the list has any entries. Battle 2 needs
	/// exactly two entries and reads the second. An owner counts only with a non-zero role id.
	/// </summary>
	public bool LuoLanIsHaveOwner(int battleID)
	{
		DebugUtil.Log("IsHaveOwner battleID" + battleID);
		if (battleID == 1)
		{
			if (this.LuoLanOwnerList.Count > 0)
			{
				return this.LuoLanOwnerList[0] != null && this.LuoLanOwnerList[0].role.roleId != 0uL;
			}
		}
		else if (battleID == 2 && this.LuoLanOwnerList.Count == 2)
		{
			return this.LuoLanOwnerList[1] != null && this.LuoLanOwnerList[1].role.roleId != 0uL;
		}
		return false;
	}

	/// <summary>
	/// Builds a row per ranked guild as [server id, guild name, battle]. Battle 1 reads
	/// LuoLanMemberList1, and any other id reads LuoLanMemberList2.
	/// </summary>
	public Dictionary<int, List<string>> LuoLanMemberName(int battleID)
	{
		DebugUtil.Log("LuoLanMemberName battleID" + battleID);
		Dictionary<int, List<string>> members = new Dictionary<int, List<string>>();
		if (battleID == 1)
		{
			for (int i = 0; i < this.LuoLanMemberList1.Count; i++)
			{
				List<string> row = new List<string>();
				row.Add(this.LuoLanMemberList1[i].svrid.ToString());
				row.Add(Singleton<ToolHelper>.Instance.ConvertByteToString(this.LuoLanMemberList1[i].guildname));
				row.Add(this.LuoLanMemberList1[i].battle.ToString());
				members.Add(i, row);
			}
		}
		else
		{
			for (int j = 0; j < this.LuoLanMemberList2.Count; j++)
			{
				List<string> row = new List<string>();
				row.Add(this.LuoLanMemberList2[j].svrid.ToString());
				row.Add(Singleton<ToolHelper>.Instance.ConvertByteToString(this.LuoLanMemberList2[j].guildname));
				row.Add(this.LuoLanMemberList2[j].battle.ToString());
				members.Add(j, row);
			}
		}
		return members;
	}

	/// <summary>
	/// Holds today only when function 354 is unlocked, the hero's guild is on a LuoLan list and
	/// LuoLanOpenTime falls on today; otherwise it is empty.
	/// </summary>
	public List<int> GetLuoLanOpenDay()
	{
		List<int> openDays = new List<int>();
		if (MiracleFunctionPushManager.Instance.IsFuncPush(354) && this.IsCanEnterLuoLanInstance && Singleton<MiracleTime>.Instance.IsSameDay(this.LuoLanOpenTime))
		{
			openDays.Add(Singleton<MiracleTime>.Instance.CurDayOfWeek);
		}
		return openDays;
	}

	/// <summary>
	/// Recomputed on every read: true when the hero's guild uid matches the guilid of any entry in
	/// either LuoLan list.
	/// </summary>
	public bool IsCanEnterLuoLanInstance
	{
		get
		{
			this.isCanEnterLuoLanInstance = false;
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
			{
				for (int i = 0; i < this.LuoLanMemberList1.Count; i++)
				{
					if (this.LuoLanMemberList1[i].guilid == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid)
					{
						this.isCanEnterLuoLanInstance = true;
					}
				}
				for (int j = 0; j < this.LuoLanMemberList2.Count; j++)
				{
					if (this.LuoLanMemberList2[j].guilid == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid)
					{
						this.isCanEnterLuoLanInstance = true;
					}
				}
			}
			return this.isCanEnterLuoLanInstance;
		}
	}

	public void SendEnterLuoLanInstanceMsg()
	{
		Singleton<MiracleLolandCityInstanceMessage>.Instance.SendCmdLuoLanInstanceEnterReq();
	}

	/// <summary>
	/// openTime holds "h#m". The close time adds preTime and lastTime, and a zero index 0 triggers
	/// a re-parse.
	/// </summary>
	public void UpdateAllienceLuoLanOpenTime()
	{
		if (this.AllienceLuoLanOpenTime[0] == 0)
		{
			LuoLanInstanceInfo info = InfoMgr<LuoLanInstanceInfo>.Instance.GetInfo(1);
			string[] timeParts = info.openTime.Split(new char[]
			{
				'#'
			});
			int openSeconds = int.Parse(timeParts[0]) * 3600 + int.Parse(timeParts[1]) * 60;
			this.AllienceLuoLanOpenTime[0] = openSeconds;
			this.AllienceLuoLanOpenTime[1] = openSeconds + info.preTime + info.lastTime;
		}
	}

	public bool IsInLuoLanInstance
	{
		get
		{
			return Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.LuoLanInstance;
		}
	}

	/// <summary>
	/// Refreshes the LuoLan mini map if it is active and held; otherwise it opens it through
	/// ShowPanel and stores it. bossList is not passed on.
	/// </summary>
	public void OpenLuoLanInstanceMap(List<TeamInstanceBossInfo> bossList)
	{
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILolandCityMap) && null != this.luoLanFightingMap)
		{
			this.luoLanFightingMap.ShowMenu();
		}
		else
		{
			MiracleUIManager.Instance.ShowPanel<MiracleUILuoLanMiniMap>(MiracleEnumType.UIType.UILolandCityMap, Vector3.zero, delegate(MiracleUILuoLanMiniMap uiMap)
			{
				uiMap.ShowMenu();
				this.luoLanFightingMap = uiMap;
			});
		}
	}

	/// <summary>
	/// Same pattern as the LuoLan window, using DragonFightInsInfo row 1 with its preDuration and
	/// lastDuration.
	/// </summary>
	public void UpdateAllienceDragFightOpenTime()
	{
		if (this.AllienceDragFightOpenTime[0] == 0)
		{
			DragonFightInsInfo info = InfoMgr<DragonFightInsInfo>.Instance.GetInfo(1);
			string[] timeParts = info.openTime.Split(new char[]
			{
				'#'
			});
			int openSeconds = int.Parse(timeParts[0]) * 3600 + int.Parse(timeParts[1]) * 60;
			this.AllienceDragFightOpenTime[0] = openSeconds;
			this.AllienceDragFightOpenTime[1] = openSeconds + info.preDuration + info.lastDuration;
		}
	}

	/// <summary>
	/// True while in story mode inside the dragon hegemony instance type.
	/// </summary>
	public bool IsInAllienceDragFight
	{
		get
		{
			return Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.DragonHegemonyInstance;
		}
	}
}
