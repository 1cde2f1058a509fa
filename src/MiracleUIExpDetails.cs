/*
 * Drives an experience-bonus widget: an icon whose badge counts the active bonuses and whose atlas
 * turns gray when none apply, plus a popup list of bonus rows built from the grid's "Exp"
 * children. UpdateTimer is the single refresh path. It runs on a repeating invoke, on team, level,
 * exp-pool and privilege-card events, and when the panel opens, and it reads flags that
 * OnCmdBuff_TeamRes and ActivityCommentRes set beforehand. A second repeating invoke asks the
 * server for team buffs, and the reply re-runs OnCmdBuff_TeamRes. Rows 9 and 10 are the only rows
 * this class hides, and each one shown makes the background taller.
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIExpDetails : MonoBehaviour
{
	private const int staticCount = 8;

	/// <summary>
	/// Set on the first Init call, so later calls from Awake and SetPanelActive return at once; a
	/// second pass would throw on itemDict.Add.
	/// </summary>
	public bool isInit;

	/// <summary>
	/// Tracks which atlas Icon currently uses, so SetIconColor swaps only on a change; Init sets it
	/// to true after switching to the gray atlas.
	/// </summary>
	public bool isIconGray = false;

	/// <summary>
	/// Seconds between UpdateTimer runs; Init overwrites it from config entry 485, and OnEnable
	/// reads it after Awake has set it.
	/// </summary>
	public float repeatRote = 3f;

	/// <summary>
	/// Seconds between team-buff requests; Init sets it from entry 484, then the TryParse of entry
	/// 292 overwrites it, with 5 as the fallback.
	/// </summary>
	public float UpdateTeambuffRate = 5f;

	public float closeListTimer;

	public float uiStayTime = 10f;

	/// <summary>
	/// Role ids of teammates whose team exp buff UpdateExpSeal last reported; the values stay null
	/// and only the key set is compared.
	/// </summary>
	public Dictionary<ulong, CmdBuffTeamRes> useExpItemBuffDict = new Dictionary<ulong, CmdBuffTeamRes>();

	/// <summary>
	/// Scratch set rebuilt on each UpdateExpSeal pass and compared against useExpItemBuffDict.
	/// </summary>
	public Dictionary<ulong, CmdBuffTeamRes> tempUseteamExpItemBuffDict = new Dictionary<ulong, CmdBuffTeamRes>();

	/// <summary>
	/// Rows keyed by the N in their "ExpN" child names, filled once by Init; UpdateTimer reads keys
	/// 1 to 10, so the grid needs at least ten such children.
	/// </summary>
	public Dictionary<int, MiracleUIExpDetailsGridItem> itemDict = new Dictionary<int, MiracleUIExpDetailsGridItem>();

	/// <summary>
	/// Level-gap thresholds that SplitNewExpAdd parses from config entry 332, rebuilt on every
	/// UpdateTimer.
	/// </summary>
	public List<NewExpAddInfo> NewExpAddInfoList = new List<NewExpAddInfo>();

	/// <summary>
	/// Init sets it to -1, so the first UpdateTimer always writes the badge text.
	/// </summary>
	public int lastOpenCount;

	public int curOpenCount;

	public string countString = "x ";

	private int ExpSealBuffId;

	private int warriorStateId;

	private uint ReturnPlayerActivityCommentId;

	public TimeSpan ts;

	public TimeSpan teamBuffTs;

	public TimeSpan spiritTs;

	public UISprite Icon;

	public UIPanel panel;

	public UISprite bg;

	public UIGrid grid;

	public UILabel frame_Label;

	public VipPrivilegeInfo minVipInfoskillMonsterAdditionalExp;

	private Transform myTrans;

	/// <summary>
	/// Starting at -1 makes the first UpdateGridBGHeight call, at the end of Init with
	/// curDynamicCount 0, size the background.
	/// </summary>
	private int lastDynamicCount = -1;

	private int curDynamicCount;

	/// <summary>
	/// Set by UpdateTimer; while it is true, OnCmdBuff_TeamRes skips the team scan and leaves the
	/// team flag false.
	/// </summary>
	private bool isSelfWarriorReturnBuff;

	private bool isTeamWarriorReturnBuff;

	private bool isWarriorReturnaAtivity;

	/// <summary>
	/// Once true, UpdateTimer no longer recomputes endTimePoint.
	/// </summary>
	public bool SuperExpBuff2EndTimeStamp;

	private uint endTimePoint;

    /// <summary>
    /// The parameters shadow the fields of the same names; the first dictionary is emptied and
    /// refilled with every entry of the second, so both end with the same keys.
    /// </summary>
    public void CopyDict(Dictionary<ulong, CmdBuffTeamRes> useExpItemBuffDict,Dictionary<ulong, CmdBuffTeamRes> tempUseteamExpItemBuffDict)
    {
        useExpItemBuffDict.Clear();
        foreach(KeyValuePair<ulong, CmdBuffTeamRes> kv in tempUseteamExpItemBuffDict)
        {
            useExpItemBuffDict.Add(kv.Key,kv.Value);
        }
    }
    

	/// <summary>
	/// One-time setup: reads timings and buff ids from config (int.Parse throws on a non-integer
	/// entry), caches child widgets, starts the icon gray and builds itemDict before any row gets a
	/// label.
	/// </summary>
	public void Init()
	{
		if (isInit)
		{
			return;
		}
		isInit = true;
		repeatRote = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(485).constdata);
		warriorStateId = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(482).constdata);
		ExpSealBuffId = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(483).constdata);
		UpdateTeambuffRate = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(484).constdata);
		ReturnPlayerActivityCommentId = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(486).constdata);
		myTrans = base.transform;
		lastOpenCount = -1;
		Icon = myTrans.FindChild("Icon").GetComponent<UISprite>();
		isIconGray = true;
		if (Icon.atlas != null)
		{
			Icon.atlas = ToolHelper.Instance.ReplaceAtlasGray(Icon.atlas);
		}
		frame_Label = myTrans.FindChild("Icon/Frame/BG/Label").GetComponent<UILabel>();
		bg = myTrans.FindChild("ScrollView/BG").GetComponent<UISprite>();
		panel = myTrans.FindChild("ScrollView").GetComponent<UIPanel>();
		Transform gridTrans = myTrans.FindChild("ScrollView/Grid");
		grid = gridTrans.GetComponent<UIGrid>();
		// Children must be named Exp1 through ExpN with no gap; a missing name makes the lookup
		// fail.
		for (int i = 1; i <= gridTrans.childCount; i++)
		{
			MiracleUIExpDetailsGridItem componentNeed = ToolHelper.Instance.GetComponentNeed<MiracleUIExpDetailsGridItem>(gridTrans.FindChild("Exp" + i).gameObject);
			componentNeed.infoId = i;
			componentNeed.isOpen = false;
			componentNeed.Init();
			itemDict.Add(componentNeed.infoId, componentNeed);
		}
		itemDict[1].Label.text = MiracleLanguageManager.Instance.GetText(869, 0, string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(805).cn, 0, 0));
		itemDict[2].Label.text = MiracleLanguageManager.Instance.GetText(885);
		itemDict[3].Label.text = MiracleLanguageManager.Instance.GetText(886);
		itemDict[4].Label.text = MiracleLanguageManager.Instance.GetText(887);
		itemDict[9].Label.text = MiracleLanguageManager.Instance.GetText(7514);
		// Rows 9 and 10 start hidden; UpdateTimer shows them only while their buff or activity
		// applies.
		itemDict[9].SetState(false);
		itemDict[9].gameObject.SetActive(value: false);
		itemDict[10].SetState(false);
		itemDict[10].gameObject.SetActive(value: false);
		panel.gameObject.SetActive(value: false);
		// float.TryParse sets the out field to 0 on failure, so the default has to be restored
		// here.
		if (!float.TryParse(InfoMgr<ConstData>.Instance.GetInfo(207).constdata, out uiStayTime))
		{
			uiStayTime = 10f;
		}
		if (!float.TryParse(InfoMgr<ConstData>.Instance.GetInfo(292).constdata, out UpdateTeambuffRate))
		{
			UpdateTeambuffRate = 5f;
		}
		// Ends holding the first enumerated VIP entry with a positive skillMonsterAdditionalExp,
		// or null if there is none; UpdateTimer treats its id as the lowest VIP level that earns
		// the bonus.
		Dictionary<int, VipPrivilegeInfo> infoDic = InfoMgr<VipPrivilegeInfo>.Instance.InfoDic;
		using (Dictionary<int, VipPrivilegeInfo>.Enumerator enumerator = infoDic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, VipPrivilegeInfo> vipEntry = enumerator.Current;
				if (vipEntry.Value.skillMonsterAdditionalExp > 0)
				{
					if (minVipInfoskillMonsterAdditionalExp == null)
					{
						minVipInfoskillMonsterAdditionalExp = vipEntry.Value;
					}
					else if (minVipInfoskillMonsterAdditionalExp.skillMonsterAdditionalExp == 0)
					{
						minVipInfoskillMonsterAdditionalExp = vipEntry.Value;
					}
				}
			}
		}
		UpdateGridBGHeight();
	}

	public void Awake()
	{
		Init();
	}

	public void Start()
	{
		UIEventListener.Get(Icon.gameObject).onClick = OnClick_expIcon;
	}

	/// <summary>
	/// Clears the team-buff caches, evaluates the team and activity flags once, then subscribes;
	/// both repeating invokes start with no delay, using rates Init has already parsed.
	/// </summary>
	public void OnEnable()
	{
		useExpItemBuffDict.Clear();
		tempUseteamExpItemBuffDict.Clear();
		MiracleBuffMessage.Instance.ClearTeamBuff();
		OnCmdBuff_TeamRes(default(NetMsg));
		ActivityCommentRes(default(NetMsg));
		MiracleEventCenter.Instance.Register<MiracleTeamStatusNtfEvt>(OnTeamStatusNtfEvt);
		MiracleEventCenter.Instance.Register<MiracleCmdExpPoolPrizeExpNtfEvt>(OnCmdExpPoolPrizeExpNtfEvt);
		MiracleEventCenter.Instance.Register<MiracleCmdAttrServerLevelNtfEvt>(OnCmdAttrServerLevelNtfEvtEvt);
		MiracleEventCenter.Instance.Register<MiracleChargePrivilegeCardEvt>(OnCmdPrivilegeCardNtfEvt);
		EventDispatcher.Instance.AddEventListener((int)CmdTeam.CmdTeam_OneLeaveTeamNtf, OneLeaveTeamNtf);
		EventDispatcher.Instance.AddEventListener((int)CmdBuff.CmdBuff_TeamRes, OnCmdBuff_TeamRes);
		EventDispatcher.Instance.AddEventListener((int)CmdTeam.CmdTem_DismissTeamNtf, DismissTeamNtf);
		EventDispatcher.Instance.AddEventListener((int)CmdActivity.CmdActivity_ActivityCommentRes, ActivityCommentRes);
		InvokeRepeating("UpdateTimer", 0f, repeatRote);
		InvokeRepeating("UpdateTimerTeambuffReq", 0f, UpdateTeambuffRate);
		// While a privilege card is still running, one extra UpdateTimer is scheduled for the
		// moment it expires, so row 6 turns off then rather than at the next repeat; an expiry
		// 1000 s ahead gives a 1000 s delay.
		if (MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime != 0 && MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > MiracleTime.Instance.CurServerTime)
		{
			Invoke("UpdateTimer", MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime - MiracleTime.Instance.CurServerTime);
		}
	}

	/// <summary>
	/// Mirrors OnEnable: stops both invokes and removes every subscription that OnEnable added.
	/// </summary>
	public void OnDisable()
	{
		CancelInvoke("UpdateTimer");
		CancelInvoke("UpdateTimerTeambuffReq");
		MiracleEventCenter.Instance.Unregister<MiracleTeamStatusNtfEvt>(OnTeamStatusNtfEvt);
		MiracleEventCenter.Instance.Unregister<MiracleCmdExpPoolPrizeExpNtfEvt>(OnCmdExpPoolPrizeExpNtfEvt);
		MiracleEventCenter.Instance.Unregister<MiracleCmdAttrServerLevelNtfEvt>(OnCmdAttrServerLevelNtfEvtEvt);
		MiracleEventCenter.Instance.Unregister<MiracleChargePrivilegeCardEvt>(OnCmdPrivilegeCardNtfEvt);
		EventDispatcher.Instance.RemoveEventListener((int)CmdTeam.CmdTeam_OneLeaveTeamNtf, OneLeaveTeamNtf);
		EventDispatcher.Instance.RemoveEventListener((int)CmdTeam.CmdTem_DismissTeamNtf, DismissTeamNtf);
		EventDispatcher.Instance.RemoveEventListener((int)CmdBuff.CmdBuff_TeamRes, OnCmdBuff_TeamRes);
		EventDispatcher.Instance.RemoveEventListener((int)CmdActivity.CmdActivity_ActivityCommentRes, ActivityCommentRes);
		useExpItemBuffDict.Clear();
		tempUseteamExpItemBuffDict.Clear();
	}

	/// <summary>
	/// Dismissing the team or a member leaving re-runs the team buff check before the refresh,
	/// because UpdateTimer reads isTeamWarriorReturnBuff.
	/// </summary>
	private void DismissTeamNtf(NetMsg msg)
	{
		OnCmdBuff_TeamRes(default(NetMsg));
		UpdateTimer();
	}

	private void OneLeaveTeamNtf(NetMsg msg)
	{
		OnCmdBuff_TeamRes(default(NetMsg));
		UpdateTimer();
	}

	/// <summary>
	/// Ignores msg and reads the cached team buff dictionary, which is why callers can pass
	/// default(NetMsg). Sets isTeamWarriorReturnBuff when any online listed teammate carries the
	/// warriorStateId buff, and stops at the first match.
	/// </summary>
	private void OnCmdBuff_TeamRes(NetMsg msg)
	{
		isTeamWarriorReturnBuff = false;
		if (!isSelfWarriorReturnBuff)
		{
			Dictionary<ulong, BuffTeamMember> teamBuffDict = MiracleBuffMessage.Instance.GetTeamBuffDict();
			if (teamBuffDict != null && teamBuffDict.Count > 0)
			{
				BuffTeamMember buffTeamMember = null;
				DtoBuff dtoBuff = null;
				Dictionary<int, BuffInfo> infoDic = InfoMgr<BuffInfo>.Instance.InfoDic;
				using (Dictionary<ulong, BuffTeamMember>.Enumerator enumerator = teamBuffDict.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<ulong, BuffTeamMember> item = enumerator.Current;
						// Searches the leader list first, then the other members; role ids found
						// in neither list, or belonging to offline members, are skipped.
						MiracleTeam miracleTeam = MiracleTeamMessage.Instance.LeaderInfo.Find((MiracleTeam a) => a.roleId == item.Key);
						if (miracleTeam == null)
						{
							miracleTeam = MiracleTeamMessage.Instance.OthersInfo.Find((MiracleTeam a) => a.roleId == item.Key);
						}
						if (miracleTeam == null || !miracleTeam.isOnline)
						{
							continue;
						}
						buffTeamMember = item.Value;
						for (int i = 0; i < buffTeamMember.buff.Count; i++)
						{
							dtoBuff = buffTeamMember.buff[i];
							if (dtoBuff.buffId == warriorStateId)
							{
								isTeamWarriorReturnBuff = true;
								return;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Records whether a welfare activity comment of type 15 exists; on its own this shows row 9
	/// without counting it.
	/// </summary>
	private void ActivityCommentRes(NetMsg msg)
	{
		isWarriorReturnaAtivity = MiracleWelfareNeuServerData.Instance.ContainsActivityCommentByType(15u);
		UpdateTimer();
	}

	public void OnTeamStatusNtfEvt(object sender, MiracleTeamStatusNtfEvt evt)
	{
		UpdateTimer();
	}

	public void OnCmdExpPoolPrizeExpNtfEvt(object sender, MiracleCmdExpPoolPrizeExpNtfEvt evt)
	{
		UpdateTimer();
	}

	public void OnCmdAttrServerLevelNtfEvtEvt(object sender, MiracleCmdAttrServerLevelNtfEvt evt)
	{
		UpdateTimer();
	}

	public void OnCmdPrivilegeCardNtfEvt(object sender, MiracleChargePrivilegeCardEvt evt)
	{
		UpdateTimer();
	}

	/// <summary>
	/// Any left mouse press in a frame closes the panel, wherever the press lands.
	/// </summary>
	public void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			SetPanelActive(false);
		}
	}

	/// <summary>
	/// Rebuilds the on/off state and label of each row, counts active bonuses in curOpenCount and
	/// shown dynamic rows in curDynamicCount, then updates the badge, the background and the icon
	/// color. Most rows call SetState only when isOpen flips, so it is not repeated on every tick.
	/// </summary>
	public void UpdateTimer()
	{
		bool isNoraml = false;
		curOpenCount = 0;
		curDynamicCount = 0;
		// Without an online hero the icon goes gray and no row is touched.
		if (MiracleHero.Instance.OnLineHeroRole == null)
		{
			SetIconColor(isNoraml);
			return;
		}
		bool hasBonus = false;
		// Seconds left on the prize exp. (int)TotalMinutes truncates, so less than a minute counts
		// as expired: 45 s gives 0 and the row turns off.
		ts = new TimeSpan(0, 0, (MiracleHero.Instance.OnLineHeroRole != null) ? ((int)(MiracleHero.Instance.OnLineHeroRole.curPrizeEndTime - MiracleTime.Instance.CurServerTime)) : 0);
		MiracleUIExpDetailsGridItem prizeRow = itemDict[1];
		if ((int)ts.TotalMinutes <= 0 || MiracleHero.Instance.OnLineHeroRole.curPrizeExp == 0)
		{
			if (prizeRow.isOpen)
			{
				prizeRow.isOpen = false;
				prizeRow.SetState(false);
				prizeRow.Label.text = MiracleLanguageManager.Instance.GetText(869, 0, ToolHelper.Instance.TimeSpanToString(ts));
			}
		}
		else
		{
			hasBonus = true;
			curOpenCount++;
			if (!prizeRow.isOpen)
			{
				prizeRow.isOpen = true;
				prizeRow.SetState(true);
			}
			prizeRow.Label.text = MiracleLanguageManager.Instance.GetText(869, MiracleHero.Instance.OnLineHeroRole.curPrizeExp, $"{ToolHelper.Instance.TimeSpanToString(ts)}");
		}
		MiracleUIExpDetailsGridItem vipRow = itemDict[2];
		VipPrivilegeInfo vipInfo = MiracleHero.Instance.OnLineHeroRole.VipInfo;
		VipPrivilegeInfo shownVipInfo = null;
		// Shows the player's own VIP entry once it reaches the lowest bonus level, and otherwise
		// shows that lowest level as a target; it is null when no level has the bonus.
		shownVipInfo = ((!(minVipInfoskillMonsterAdditionalExp != null)) ? null : ((vipInfo.id >= minVipInfoskillMonsterAdditionalExp.id) ? vipInfo : minVipInfoskillMonsterAdditionalExp));
		if (shownVipInfo != null)
		{
			// skillMonsterAdditionalExp is in ten-thousandths, so 1500 / 10000 * 100 gives 15 for
			// the percent text.
			vipRow.Label.text = MiracleLanguageManager.Instance.GetText(1053, shownVipInfo.id, shownVipInfo.skillMonsterAdditionalExp / 10000f * 100f);
		}
		if (shownVipInfo != null && vipInfo != null && vipInfo.id >= minVipInfoskillMonsterAdditionalExp.id)
		{
			hasBonus = true;
			curOpenCount++;
			if (!vipRow.isOpen)
			{
				vipRow.isOpen = true;
				vipRow.SetState(true);
			}
		}
		else if (vipRow.isOpen)
		{
			teamBuffTs = new TimeSpan(0, 0, 0);
			vipRow.isOpen = false;
			vipRow.SetState(false);
		}
		MiracleUIExpDetailsGridItem teamRow = itemDict[3];
		float teamBonus = 0f;
		if (MiracleTeamMessage.Instance.IsHaveTeam)
		{
			// Counts online teammates other than the hero who are on the hero's map, taken from
			// the other members and from the first leader entry.
			int nearbyTeammates = 0;
			if (MiracleTeamMessage.Instance.OthersInfo.Count > 0)
			{
				for (int i = 0; i < MiracleTeamMessage.Instance.OthersInfo.Count; i++)
				{
					if (MiracleTeamMessage.Instance.OthersInfo[i].isOnline && MiracleTeamMessage.Instance.OthersInfo[i].roleId != MiracleHero.Instance.OnLineHeroRole.roleID && (long)MiracleTeamMessage.Instance.OthersInfo[i].mapId == ((MiracleHero.Instance.OnLineHeroRole != null) ? MiracleHero.Instance.OnLineHeroRole.mapId : 0))
					{
						nearbyTeammates++;
					}
				}
			}
			if (MiracleTeamMessage.Instance.LeaderInfo.Count > 0 && MiracleTeamMessage.Instance.LeaderInfo[0].isOnline && MiracleTeamMessage.Instance.LeaderInfo[0].roleId != MiracleHero.Instance.OnLineHeroRole.roleID && (long)MiracleTeamMessage.Instance.LeaderInfo[0].mapId == ((MiracleHero.Instance.OnLineHeroRole != null) ? MiracleHero.Instance.OnLineHeroRole.mapId : 0))
			{
				nearbyTeammates++;
			}
			if (nearbyTeammates > 0)
			{
				// Each such teammate adds 500 ten-thousandths, so two teammates give 0.1; only
				// whether the result is zero affects the row, whose text stays entry 871 either
				// way.
				teamBonus = (float)(nearbyTeammates * 500) * 1f / 10000f;
			}
		}
		if (teamBonus == 0f)
		{
			if (teamRow.isOpen)
			{
				teamRow.isOpen = false;
				teamRow.SetState(false);
				teamRow.Label.text = MiracleLanguageManager.Instance.GetText(871);
			}
		}
		else
		{
			hasBonus = true;
			curOpenCount++;
			if (!teamRow.isOpen)
			{
				teamRow.isOpen = true;
				teamRow.SetState(true);
			}
			teamRow.Label.text = MiracleLanguageManager.Instance.GetText(871);
		}
		MiracleUIExpDetailsGridItem spiritRow = itemDict[4];
		uint latestExpiry = 0u;
		uint spiritSecondsLeft = 0u;
		int spiritRate = 0;
		string spiritName = string.Empty;
		if (MiracleHero.Instance.OnLineHeroRole != null)
		{
			using (Dictionary<uint, uint>.Enumerator enumerator2 = MiracleHero.Instance.OnLineHeroRole.SpiritList.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					KeyValuePair<uint, uint> spiritEntry = enumerator2.Current;
					// SpiritList maps a spirit id to its expiry in server time; only the equipped,
					// unexpired spirit that has a config entry is used.
					if (MiracleHero.Instance.OnLineHeroRole.equipedSpriteId == spiritEntry.Key && spiritEntry.Value > MiracleTime.Instance.CurServerTime && InfoMgr<SpiritInfo>.Instance.InfoDic.ContainsKey((int)spiritEntry.Key))
					{
						SpiritInfo spiritInfo = InfoMgr<SpiritInfo>.Instance.InfoDic[(int)spiritEntry.Key];
						for (int j = 0; j < spiritInfo.effect.Length; j++)
						{
							// Only effects equal to 150 are considered, and the latest expiry
							// wins; effectParam1 is in ten-thousandths, so 2000 becomes a rate of
							// 20.
							if (spiritInfo.effect[j] == 150 && latestExpiry < spiritEntry.Value)
							{
								latestExpiry = spiritEntry.Value;
								spiritSecondsLeft = spiritEntry.Value - MiracleTime.Instance.CurServerTime;
								spiritName = MiracleLanguageManager.Instance.GetText(spiritInfo.nameId);
								spiritRate = (int)((float)spiritInfo.effectParam1[j] * 1f / 10000f * 100f);
							}
						}
					}
				}
			}
		}
		// spiritSecondsLeft is unsigned, so this means no time left or no rate.
		if (spiritSecondsLeft <= 0 || spiritRate == 0)
		{
			if (spiritRow.isOpen)
			{
				spiritTs = new TimeSpan(0, 0, 0);
				spiritRow.isOpen = false;
				spiritRow.SetState(false);
				spiritRow.Label.text = MiracleLanguageManager.Instance.GetText(887);
			}
		}
		else
		{
			hasBonus = true;
			curOpenCount++;
			if (!spiritRow.isOpen)
			{
				spiritRow.isOpen = true;
				spiritRow.SetState(true);
			}
			spiritTs = new TimeSpan(0, 0, (int)spiritSecondsLeft);
			string spiritTimeText = string.Empty;
			// Under a day the text uses entry 833 with hours and minutes plus one, so 5400 s shows
			// 1 and 31; a day or more uses entry 911 with days, hours and minutes.
			spiritTimeText = ((spiritTs.Days < 1) ? string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(833).cn, spiritTs.Hours, spiritTs.Minutes + 1) : string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(911).cn, spiritTs.Days, spiritTs.Hours, spiritTs.Minutes));
			spiritRow.Label.text = MiracleLanguageManager.Instance.GetText(872, $"{spiritName}", spiritRate, $"{spiritTimeText}");
		}
		// SplitNewExpAdd must run first; NewExpAddInfoList[0] below throws if entry 332 yields no
		// valid segment.
		SplitNewExpAdd();
		int minLevel = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(330).constdata);
		// Row 5 is off below the minimum level, or when the gap to ServerLevel is smaller than the
		// first threshold. With thresholds 5 and 10 and ServerLevel 60, level 56 has a gap of 4
		// and the row is off; level 48 has a gap of 12.
		if (MiracleHero.Instance.OnLineHeroRole.level < minLevel || MiracleHero.Instance.OnLineHeroRole.level > MiracleHero.Instance.OnLineHeroRole.ServerLevel - NewExpAddInfoList[0].level)
		{
			itemDict[5].SetState(false);
			itemDict[5].Label.text = MiracleLanguageManager.Instance.GetText(5368, minLevel.ToString(), NewExpAddInfoList[0].level.ToString());
		}
		else
		{
			hasBonus = true;
			// Scans from the last threshold down and takes the first one the gap reaches; at level
			// 48, threshold 10 matches and its exppre is shown. The guard above means entry 0
			// always matches if no later entry does.
			for (int entryIndex = NewExpAddInfoList.Count - 1; entryIndex >= 0; entryIndex--)
			{
				if (MiracleHero.Instance.OnLineHeroRole.ServerLevel - MiracleHero.Instance.OnLineHeroRole.level >= NewExpAddInfoList[entryIndex].level)
				{
					curOpenCount++;
					itemDict[5].SetState(true);
					itemDict[5].Label.text = MiracleLanguageManager.Instance.GetText(5369, MiracleHero.Instance.OnLineHeroRole.ServerLevel.ToString(), NewExpAddInfoList[entryIndex].exppre.ToString());
					break;
				}
			}
		}
		// A zero buy time leaves row 6 untouched; any other value is compared with server time as
		// an expiry.
		if (MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime != 0)
		{
			bool cardActive = MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > MiracleTime.Instance.CurServerTime;
			if (cardActive)
			{
				hasBonus = cardActive;
				curOpenCount++;
			}
			itemDict[6].SetState(cardActive);
		}
		// Row 7 is on while GetAllenceMemberInTeam returns more than zero.
		MiracleUIExpDetailsGridItem guildRow = itemDict[7];
		int allenceMemberInTeam = MiracleTeamMessage.Instance.GetAllenceMemberInTeam();
		if (allenceMemberInTeam > 0)
		{
			hasBonus = true;
			curOpenCount++;
			if (!guildRow.isOpen)
			{
				guildRow.isOpen = true;
				guildRow.SetState(true);
			}
		}
		else if (guildRow.isOpen)
		{
			guildRow.isOpen = false;
			guildRow.SetState(false);
		}
		// Row 8 is on while the exp pool is open and has exp left; a nonzero role rate is shown,
		// otherwise the rate from SuperExpPool entry 1, each divided by 100.
		MiracleUIExpDetailsGridItem expPoolRow = itemDict[8];
		if (ToolHelper.Instance.IsExpPoolOpen() && MiracleHero.Instance.OnLineHeroRole.exppool_leftExp > 0)
		{
			hasBonus = true;
			expPoolRow.SetState(true);
			curOpenCount++;
			SuperExpPool info = InfoMgr<SuperExpPool>.Instance.GetInfo(1);
			if (MiracleHero.Instance.OnLineHeroRole.exppool_rate != 0)
			{
				expPoolRow.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(6233), MiracleHero.Instance.OnLineHeroRole.exppool_rate / 100)}";
			}
			else
			{
				expPoolRow.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(6233), info.rate / 100)}";
			}
		}
		else
		{
			expPoolRow.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(6237))}";
			expPoolRow.SetState(false);
		}
		// The hero's own buff counts while its endTime is later than realtimeSinceStartup.
		MiracleGameManager.StateGroupBuffData stateGroup = MiracleGameManager.Instance.GetStateGroup(MiracleEnumType.ActorEnum.MainRole, (MiracleHero.Instance.OnLineHeroRole == null) ? 0 : MiracleHero.Instance.OnLineHeroRole.roleID, warriorStateId);
		isSelfWarriorReturnBuff = (stateGroup != null && stateGroup.endTime > Time.realtimeSinceStartup);
		MiracleUIExpDetailsGridItem returnRow = itemDict[9];
		// The teammate flag counts only while the hero is still in a team.
		bool hasReturnBuff = isSelfWarriorReturnBuff || (isTeamWarriorReturnBuff && MiracleTeamMessage.Instance.IsHaveTeam);
		// Either condition shows row 9 and makes the background taller, but only a buff counts
		// toward the badge and lights the row; the activity alone leaves the row shown in its off
		// state.
		if (isWarriorReturnaAtivity || hasReturnBuff)
		{
			curDynamicCount++;
			if (hasReturnBuff)
			{
				curOpenCount++;
				hasBonus = true;
			}
			if (!returnRow.isOpen)
			{
				returnRow.isOpen = true;
				returnRow.gameObject.SetActive(returnRow.isOpen);
			}
			returnRow.SetState(hasReturnBuff);
		}
		else if (returnRow.isOpen)
		{
			returnRow.isOpen = false;
			returnRow.SetState(returnRow.isOpen);
			returnRow.gameObject.SetActive(returnRow.isOpen);
		}
		// When isSuperExperienceBuffActive returns false, row 10 is left as it is.
		MiracleUIExpDetailsGridItem superExpRow = itemDict[10];
		if (MiracleWelfareNeuServerData.Instance.isSuperExperienceBuffActive())
		{
			uint buff = MiracleWelfareNeuServerData.Instance.buyBuffEntery.buff;
			MiracleGameManager.StateGroupBuffData superExpState = MiracleGameManager.Instance.GetStateGroup(MiracleEnumType.ActorEnum.MainRole, (MiracleHero.Instance.OnLineHeroRole == null) ? 0 : MiracleHero.Instance.OnLineHeroRole.roleID, (int)buff);
			if (superExpState != null)
			{
				bool superExpActive = superExpState.endTime > 0f;
				if (superExpActive)
				{
					if (!SuperExpBuff2EndTimeStamp)
					{
						// The end is fixed in server time once, from totalTime floored to whole
						// seconds, and later passes count down from it.
						endTimePoint = MiracleTime.Instance.CurServerTime + (uint)Mathf.FloorToInt(superExpState.totalTime);
						Debug.Log(ToolHelper.Instance.ConverToLocalTime(endTimePoint));
						SuperExpBuff2EndTimeStamp = true;
					}
					curOpenCount++;
					curDynamicCount++;
					hasBonus = true;
					// The first active pass only opens the row; the time label is written from the
					// next pass onward.
					if (!superExpRow.isOpen)
					{
						superExpRow.isOpen = true;
						superExpRow.SetState(superExpRow.isOpen);
						superExpRow.gameObject.SetActive(superExpRow.isOpen);
					}
					else
					{
						BuffInfo superExpBuffInfo = InfoMgr<BuffInfo>.Instance.GetInfo((int)MiracleWelfareNeuServerData.Instance.buyBuffEntery.buff);
						if (superExpBuffInfo != null)
						{
							uint secondsLeft = 0u;
							if (superExpState != null)
							{
								// Clamped to zero once the stored end has passed, which avoids
								// unsigned wraparound.
								secondsLeft = ((endTimePoint <= MiracleTime.Instance.CurServerTime) ? 0 : (endTimePoint - MiracleTime.Instance.CurServerTime));
							}
							if (secondsLeft <= 0)
							{
								superExpRow.isOpen = false;
								secondsLeft = (uint)((secondsLeft > 0) ? ((int)secondsLeft) : 0);
							}
							else
							{
								// param2 is scaled by 0.01 and the time is split into hours and
								// minutes, so 5400 s shows 1 and 30.
								superExpRow.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(7519), superExpBuffInfo.param2 * 0.01f, secondsLeft / 3600, secondsLeft % 3600 / 60)}";
							}
						}
						superExpRow.isOpen = (superExpState.endTime > 0f);
					}
				}
				else if (superExpRow.isOpen)
				{
					superExpRow.isOpen = false;
					superExpRow.SetState(superExpRow.isOpen);
					superExpRow.gameObject.SetActive(superExpRow.isOpen);
				}
			}
			else
			{
				superExpRow.isOpen = false;
				superExpRow.SetState(superExpRow.isOpen);
				superExpRow.gameObject.SetActive(superExpRow.isOpen);
			}
		}
		// The badge text is rewritten only when the count changes, for example to "x 3".
		if (lastOpenCount != curOpenCount)
		{
			lastOpenCount = curOpenCount;
			frame_Label.text = countString + curOpenCount;
		}
		// The background resizes if a dynamic row appeared or disappeared, and the icon turns
		// normal when any bonus is on.
		UpdateGridBGHeight();
		SetIconColor(hasBonus);
	}

	/// <summary>
	/// Works out which online teammates on the hero's map carry a team kill-exp buff, but only
	/// while the hero has its own exp seal buff, and posts a team chat notice naming them whenever
	/// that set of role ids changes. teamBuffTs gets the seal's remaining seconds, or zero.
	/// </summary>
	private void UpdateExpSeal()
	{
		teamBuffTs = default(TimeSpan);
		float sealSecondsLeft = 0f;
		int selfSealBonus = 0;
		MiracleGameManager.StateGroupBuffData stateGroup = MiracleGameManager.Instance.GetStateGroup(MiracleEnumType.ActorEnum.MainRole, (MiracleHero.Instance.OnLineHeroRole == null) ? 0 : MiracleHero.Instance.OnLineHeroRole.roleID, ExpSealBuffId);
		if (stateGroup != null && stateGroup.endTime > Time.realtimeSinceStartup)
		{
			BuffInfo info = InfoMgr<BuffInfo>.Instance.GetInfo(ExpSealBuffId);
			selfSealBonus += info.param1;
			sealSecondsLeft = stateGroup.endTime - Time.realtimeSinceStartup;
		}
		int teamSealBonus = 0;
		tempUseteamExpItemBuffDict.Clear();
		// Without the hero's own seal the scratch set stays empty, so any earlier non-empty set
		// counts as a change.
		if (MiracleTeamMessage.Instance.IsHaveTeam && selfSealBonus > 0)
		{
			Dictionary<ulong, BuffTeamMember> teamBuffDict = MiracleBuffMessage.Instance.GetTeamBuffDict();
			if (teamBuffDict != null && teamBuffDict.Count > 0)
			{
				BuffTeamMember buffTeamMember = null;
				DtoBuff dtoBuff = null;
				BuffInfo buffInfo = null;
				Dictionary<int, BuffInfo> infoDic = InfoMgr<BuffInfo>.Instance.InfoDic;
				using (Dictionary<ulong, BuffTeamMember>.Enumerator enumerator = teamBuffDict.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<ulong, BuffTeamMember> item = enumerator.Current;
						MiracleTeam miracleTeam = MiracleTeamMessage.Instance.LeaderInfo.Find((MiracleTeam a) => a.roleId == item.Key);
						if (miracleTeam == null)
						{
							miracleTeam = MiracleTeamMessage.Instance.OthersInfo.Find((MiracleTeam a) => a.roleId == item.Key);
						}
						if (miracleTeam != null && miracleTeam.isOnline && (long)miracleTeam.mapId == MiracleHero.Instance.OnLineHeroRole.mapId)
						{
							buffTeamMember = item.Value;
							for (int i = 0; i < buffTeamMember.buff.Count; i++)
							{
								dtoBuff = buffTeamMember.buff[i];
								if (infoDic.ContainsKey(dtoBuff.buffId))
								{
									buffInfo = infoDic[dtoBuff.buffId];
									if (buffInfo.buffEffectType == BuffEffectType.BuffEffectType_ChgKillMonsterExpTeam)
									{
										teamSealBonus += buffInfo.param1;
										if (!tempUseteamExpItemBuffDict.ContainsKey(item.Key))
										{
											tempUseteamExpItemBuffDict.Add(item.Key, null);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (sealSecondsLeft > 0f)
		{
			teamBuffTs = new TimeSpan(0, 0, (int)sealSecondsLeft);
		}
		else
		{
			teamBuffTs = new TimeSpan(0, 0, 0);
		}
		bool teamSetChanged = false;
		// Different counts mean a change; with equal counts, a key missing on either side also
		// means a change.
		if (tempUseteamExpItemBuffDict.Count != useExpItemBuffDict.Count)
		{
			teamSetChanged = true;
            CopyDict(useExpItemBuffDict,tempUseteamExpItemBuffDict);
		}
		else
		{
			foreach (KeyValuePair<ulong, CmdBuffTeamRes> tempEntry in tempUseteamExpItemBuffDict)
			{
				if (!useExpItemBuffDict.ContainsKey(tempEntry.Key))
				{
					teamSetChanged = true;
					CopyDict(useExpItemBuffDict, tempUseteamExpItemBuffDict);
					break;
				}
			}
			if (!teamSetChanged)
			{
				foreach (KeyValuePair<ulong, CmdBuffTeamRes> usedEntry in useExpItemBuffDict)
				{
					if (!tempUseteamExpItemBuffDict.ContainsKey(usedEntry.Key))
					{
						teamSetChanged = true;
						CopyDict(useExpItemBuffDict, tempUseteamExpItemBuffDict);
						break;
					}
				}
			}
		}
		// Names come from the other members first, then from the leader, and the first match
		// becomes the sender of the notice; an empty set produces no message.
		if (teamSetChanged)
		{
			List<string> buffNames = new List<string>();
			MiracleTeam firstMember = null;
			foreach (MiracleTeam member in MiracleTeamMessage.Instance.OthersInfo)
			{
				if (useExpItemBuffDict.ContainsKey(member.roleId))
				{
					if (firstMember == null)
					{
						firstMember = member;
					}
					buffNames.Add(member.name);
				}
			}
			foreach (MiracleTeam leader in MiracleTeamMessage.Instance.LeaderInfo)
			{
				if (useExpItemBuffDict.ContainsKey(leader.roleId))
				{
					if (firstMember == null)
					{
						firstMember = leader;
					}
					buffNames.Add(leader.name);
				}
			}
			if (firstMember != null)
			{
				string nameList = string.Empty;
				for (int j = 0; j < buffNames.Count; j++)
				{
					nameList += buffNames[j];
					if (j < buffNames.Count - 1)
					{
						nameList += ",";
					}
				}
				MiracleMessage miracleMessage = new MiracleMessage();
				string noticeText = MiracleLanguageManager.Instance.GetText(889, nameList);
				// The notice is added to the team and all-chat lists, and the chat view is
				// switched to team before the three events are published.
				miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team, firstMember.roleId, "", 0uL, null, noticeText, null, MiracleChatManager.Instance.teamselect, firstMember.occu, 0u, isnotice: false);
				MiracleChatManager.Instance.TeamChatMsg.Add(miracleMessage);
				MiracleChatManager.Instance.AddAllChatMessage(miracleMessage);
				MiracleChatManager.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
				MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());
				MiracleEventCenter.Instance.Publish(null, new MiracleTeamMessageEvt());
				MiracleEventCenter.Instance.Publish(null, new MiracleTeamChangeEvt());
			}
		}
	}

	/// <summary>
	/// Acts only when the number of shown dynamic rows has changed.
	/// </summary>
	private void UpdateGridBGHeight()
	{
		if (lastDynamicCount != curDynamicCount)
		{
			lastDynamicCount = curDynamicCount;
			// Eight fixed rows plus one per dynamic row, plus 15: with cellHeight 40 and one
			// dynamic row, 9 * 40 + 15 = 375.
			bg.height = (8 + curDynamicCount) * (int)grid.cellHeight + 15;
			grid.Reposition();
		}
	}

	/// <summary>
	/// Sends a buff request only when the two team lists hold more than one entry in total; a
	/// CmdBuff_TeamRes reply reaches OnCmdBuff_TeamRes through the listener added in OnEnable.
	/// </summary>
	public void UpdateTimerTeambuffReq()
	{
		if (MiracleTeamMessage.Instance.IsHaveTeam && MiracleTeamMessage.Instance.OthersInfo.Count + MiracleTeamMessage.Instance.LeaderInfo.Count > 1)
		{
			CmdBuffTeamReq req = new CmdBuffTeamReq();
			byte[] data = Message<BuffTeamReqMessage>.Instance.GetData(req);
			NetClient.Instance.SendData(data, isNeedRetry: true);
		}
	}

	/// <summary>
	/// Toggles the panel and restarts the auto-close, so the panel closes uiStayTime seconds after
	/// the last click.
	/// </summary>
	public void OnClick_expIcon(GameObject go)
	{
		closeListTimer = Time.realtimeSinceStartup + uiStayTime;
		SetPanelActive(!panel.gameObject.activeSelf);
		CancelInvoke("ClosePanel");
		Invoke("ClosePanel", uiStayTime);
	}

	public void ClosePanel()
	{
		SetPanelActive(false);
	}

	/// <summary>
	/// Swaps between the gray and normal atlas only when isIconGray changes, and never while Icon
	/// has no atlas.
	/// </summary>
	public void SetIconColor(bool isNoraml)
	{
		if (isNoraml)
		{
			if (isIconGray && Icon.atlas != null)
			{
				isIconGray = false;
				Icon.atlas = ToolHelper.Instance.ReplaceAtlasNormal(Icon.atlas);
			}
		}
		else if (!isIconGray && Icon.atlas != null)
		{
			isIconGray = true;
			Icon.atlas = ToolHelper.Instance.ReplaceAtlasGray(Icon.atlas);
		}
	}

	/// <summary>
	/// Init is guarded by isInit, so it does setup work here only if this runs before Awake;
	/// opening the panel refreshes the rows at once instead of waiting for the next repeat.
	/// </summary>
	public void SetPanelActive(bool active)
	{
		Init();
		panel.gameObject.SetActive(active);
		if (active)
		{
			UpdateTimer();
		}
	}

	/// <summary>
	/// Parses entry 332 as "|"-separated "level#value" pairs; "10#2000" yields level 10 and exppre
	/// 20, because the value is divided by 100 in integer arithmetic. Segments with fewer than two
	/// "#" parts are skipped, extra parts are ignored, and a non-numeric part makes int.Parse
	/// throw.
	/// </summary>
	public void SplitNewExpAdd()
	{
		NewExpAddInfoList.Clear();
		string constdata = InfoMgr<ConstData>.Instance.GetInfo(332).constdata;
		string[] segments = constdata.Split('|');
		string[] parts;
		for (int i = 0; i < segments.Length; i++)
		{
			parts = segments[i].Split('#');
			if (parts.Length < 2)
			{
				continue;
			}
			NewExpAddInfo newExpAddInfo = new NewExpAddInfo();
			newExpAddInfo.level = int.Parse(parts[0]);
			newExpAddInfo.exppre = int.Parse(parts[1]) / 100;
			NewExpAddInfoList.Add(newExpAddInfo);
		}
	}
}
