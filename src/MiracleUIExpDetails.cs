using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIExpDetails : MonoBehaviour
{
	private const int staticCount = 8;

	public bool isInit;

	public bool isIconGray = false;

	public float repeatRote = 3f;

	public float UpdateTeambuffRate = 5f;

	public float closeListTimer;

	public float uiStayTime = 10f;

	public Dictionary<ulong, CmdBuffTeamRes> useExpItemBuffDict = new Dictionary<ulong, CmdBuffTeamRes>();

	public Dictionary<ulong, CmdBuffTeamRes> tempUseteamExpItemBuffDict = new Dictionary<ulong, CmdBuffTeamRes>();

	public Dictionary<int, MiracleUIExpDetailsGridItem> itemDict = new Dictionary<int, MiracleUIExpDetailsGridItem>();

	public List<NewExpAddInfo> NewExpAddInfoList = new List<NewExpAddInfo>();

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

	private int lastDynamicCount = -1;

	private int curDynamicCount;

	private bool isSelfWarriorReturnBuff;

	private bool isTeamWarriorReturnBuff;

	private bool isWarriorReturnaAtivity;

	public bool SuperExpBuff2EndTimeStamp;

	private uint endTimePoint;

    public void CopyDict(Dictionary<ulong, CmdBuffTeamRes> useExpItemBuffDict,Dictionary<ulong, CmdBuffTeamRes> tempUseteamExpItemBuffDict)
    {
        // The parameters shadow the fields of the same name. The destination is cleared first, and
        // keys come from another dictionary, so Add cannot hit a duplicate.
        useExpItemBuffDict.Clear();
        foreach(KeyValuePair<ulong, CmdBuffTeamRes> kv in tempUseteamExpItemBuffDict)
        {
            useExpItemBuffDict.Add(kv.Key,kv.Value);
        }
    }
    

	public void Init()
	{
		// Awake and SetPanelActive both call Init; this guard makes repeated calls do nothing.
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
		// The icon starts grey. isIconGray tracks the current atlas so SetIconColor swaps it only
		// on a real change.
		isIconGray = true;
		if (Icon.atlas != null)
		{
			Icon.atlas = ToolHelper.Instance.ReplaceAtlasGray(Icon.atlas);
		}
		frame_Label = myTrans.FindChild("Icon/Frame/BG/Label").GetComponent<UILabel>();
		bg = myTrans.FindChild("ScrollView/BG").GetComponent<UISprite>();
		panel = myTrans.FindChild("ScrollView").GetComponent<UIPanel>();
		Transform transform = myTrans.FindChild("ScrollView/Grid");
		grid = transform.GetComponent<UIGrid>();
		// Children must be named Exp1..ExpN; the number becomes the key. UpdateTimer reads keys 1
		// to 10, so the grid needs at least ten children.
		for (int i = 1; i <= transform.childCount; i++)
		{
			MiracleUIExpDetailsGridItem componentNeed = ToolHelper.Instance.GetComponentNeed<MiracleUIExpDetailsGridItem>(transform.FindChild("Exp" + i).gameObject);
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
		itemDict[9].SetState(false);
		// Rows 9 and 10 start hidden. They are the dynamic rows counted into the background
		// height.
		itemDict[9].gameObject.SetActive(value: false);
		itemDict[10].SetState(false);
		itemDict[10].gameObject.SetActive(value: false);
		panel.gameObject.SetActive(value: false);
		// Fallback defaults are used when the config value is not a number. This overrides the
		// value read from entry 484 above.
		if (!float.TryParse(InfoMgr<ConstData>.Instance.GetInfo(207).constdata, out uiStayTime))
		{
			uiStayTime = 10f;
		}
		if (!float.TryParse(InfoMgr<ConstData>.Instance.GetInfo(292).constdata, out UpdateTeambuffRate))
		{
			UpdateTeambuffRate = 5f;
		}
		Dictionary<int, VipPrivilegeInfo> infoDic = InfoMgr<VipPrivilegeInfo>.Instance.InfoDic;
		// Keeps the first row found with a positive kill-monster bonus as the reference row for
		// the VIP line.
		using (Dictionary<int, VipPrivilegeInfo>.Enumerator enumerator = infoDic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, VipPrivilegeInfo> current = enumerator.Current;
				if (current.Value.skillMonsterAdditionalExp > 0)
				{
					if (minVipInfoskillMonsterAdditionalExp == null)
					{
						minVipInfoskillMonsterAdditionalExp = current.Value;
					}
					else if (minVipInfoskillMonsterAdditionalExp.skillMonsterAdditionalExp == 0)
					{
						minVipInfoskillMonsterAdditionalExp = current.Value;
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

	public void OnEnable()
	{
		// Caches and team buff data are cleared, then the handlers run with an empty message as if
		// responses had arrived. The handlers never read the message.
		useExpItemBuffDict.Clear();
		tempUseteamExpItemBuffDict.Clear();
		MiracleBuffMessage.Instance.ClearTeamBuff();
		OnCmdBuff_TeamRes(default(NetMsg));
		ActivityCommentRes(default(NetMsg));
		MiracleEventCenter.Instance.Register<MiracleTeamStatusNtfEvt>(OnTeamStatusNtfEvt);
		MiracleEventCenter.Instance.Register<MiracleCmdExpPoolPrizeExpNtfEvt>(OnCmdExpPoolPrizeExpNtfEvt);
		MiracleEventCenter.Instance.Register<MiracleCmdAttrServerLevelNtfEvt>(OnCmdAttrServerLevelNtfEvtEvt);
		MiracleEventCenter.Instance.Register<MiracleChargePrivilegeCardEvt>(OnCmdPrivilegeCardNtfEvt);
		EventDispatcher.Instance.AddEventListener(1416, OneLeaveTeamNtf);
		EventDispatcher.Instance.AddEventListener(808, OnCmdBuff_TeamRes);
		EventDispatcher.Instance.AddEventListener(1419, DismissTeamNtf);
		EventDispatcher.Instance.AddEventListener(6502, ActivityCommentRes);
		InvokeRepeating("UpdateTimer", 0f, repeatRote);
		InvokeRepeating("UpdateTimerTeambuffReq", 0f, UpdateTeambuffRate);
		// One-shot refresh at the card's expiry, in seconds of server time, so row 6 turns off
		// without waiting for the repeating timer.
		if (MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime != 0 && MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > MiracleTime.Instance.CurServerTime)
		{
			Invoke("UpdateTimer", MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime - MiracleTime.Instance.CurServerTime);
		}
	}

	public void OnDisable()
	{
		// Every registration made in OnEnable is removed here. Otherwise handlers would fire on a
		// disabled panel, or be added twice on the next enable.
		CancelInvoke("UpdateTimer");
		CancelInvoke("UpdateTimerTeambuffReq");
		MiracleEventCenter.Instance.Unregister<MiracleTeamStatusNtfEvt>(OnTeamStatusNtfEvt);
		MiracleEventCenter.Instance.Unregister<MiracleCmdExpPoolPrizeExpNtfEvt>(OnCmdExpPoolPrizeExpNtfEvt);
		MiracleEventCenter.Instance.Unregister<MiracleCmdAttrServerLevelNtfEvt>(OnCmdAttrServerLevelNtfEvtEvt);
		MiracleEventCenter.Instance.Unregister<MiracleChargePrivilegeCardEvt>(OnCmdPrivilegeCardNtfEvt);
		EventDispatcher.Instance.RemoveEventListener(1416, OneLeaveTeamNtf);
		EventDispatcher.Instance.RemoveEventListener(1419, DismissTeamNtf);
		EventDispatcher.Instance.RemoveEventListener(808, OnCmdBuff_TeamRes);
		EventDispatcher.Instance.RemoveEventListener(6502, ActivityCommentRes);
		useExpItemBuffDict.Clear();
		tempUseteamExpItemBuffDict.Clear();
	}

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

	private void OnCmdBuff_TeamRes(NetMsg msg)
	{
		// Recomputed on every team buff response. If the hero already has the buff, the team is
		// not scanned. Otherwise the first online teammate carrying the buff sets the flag and
		// stops the scan.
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
						MiracleTeam miracleTeam = MiracleTeamMessage.Instance.LeaderInfo.Find((MiracleTeam a) => a.roleId == item.Key);
						if (miracleTeam == null)
						{
							miracleTeam = MiracleTeamMessage.Instance.OthersInfo.Find((MiracleTeam a) => a.roleId == item.Key);
						}
						if (miracleTeam == null || !miracleTeam.isOnline)
						{
							continue;
						}
						KeyValuePair<ulong, BuffTeamMember> keyValuePair = item;
						buffTeamMember = keyValuePair.Value;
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

	public void LateUpdate()
	{
		// Any left mouse press anywhere closes the panel.
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			SetPanelActive(false);
		}
	}

	public void UpdateTimer()
	{
		bool isNoraml = false;
		curOpenCount = 0;
		curDynamicCount = 0;
		// With no hero role the icon is greyed and all rows are left as they are.
		if (MiracleHero.Instance.OnLineHeroRole == null)
		{
			SetIconColor(isNoraml);
			return;
		}
		bool flag = false;
		// Seconds left on the reward bonus. Because whole minutes are compared, anything under 60
		// s counts as expired.
		ts = new TimeSpan(0, 0, (MiracleHero.Instance.OnLineHeroRole != null) ? ((int)(MiracleHero.Instance.OnLineHeroRole.curPrizeEndTime - MiracleTime.Instance.CurServerTime)) : 0);
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem = itemDict[1];
		if ((int)ts.TotalMinutes <= 0 || MiracleHero.Instance.OnLineHeroRole.curPrizeExp == 0)
		{
			if (miracleUIExpDetailsGridItem.isOpen)
			{
				miracleUIExpDetailsGridItem.isOpen = false;
				miracleUIExpDetailsGridItem.SetState(false);
				miracleUIExpDetailsGridItem.Label.text = MiracleLanguageManager.Instance.GetText(869, 0, ToolHelper.Instance.TimeSpanToString(ts));
			}
		}
		else
		{
			flag = true;
			curOpenCount++;
			if (!miracleUIExpDetailsGridItem.isOpen)
			{
				miracleUIExpDetailsGridItem.isOpen = true;
				miracleUIExpDetailsGridItem.SetState(true);
			}
			miracleUIExpDetailsGridItem.Label.text = MiracleLanguageManager.Instance.GetText(869, MiracleHero.Instance.OnLineHeroRole.curPrizeExp, $"{ToolHelper.Instance.TimeSpanToString(ts)}");
		}
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem2 = itemDict[2];
		VipPrivilegeInfo vipInfo = MiracleHero.Instance.OnLineHeroRole.VipInfo;
		VipPrivilegeInfo vipPrivilegeInfo = null;
		// If the hero's VIP id reaches the reference row, the hero's own row is shown. Otherwise
		// the reference row's numbers are shown while the line stays off.
		vipPrivilegeInfo = ((!(minVipInfoskillMonsterAdditionalExp != null)) ? null : ((vipInfo.id >= minVipInfoskillMonsterAdditionalExp.id) ? vipInfo : minVipInfoskillMonsterAdditionalExp));
		if (vipPrivilegeInfo != null)
		{
			// Config stores the bonus in ten-thousandths, so 2500 is shown as 25.
			miracleUIExpDetailsGridItem2.Label.text = MiracleLanguageManager.Instance.GetText(1053, vipPrivilegeInfo.id, vipPrivilegeInfo.skillMonsterAdditionalExp / 10000f * 100f);
		}
		if (vipPrivilegeInfo != null && vipInfo != null && vipInfo.id >= minVipInfoskillMonsterAdditionalExp.id)
		{
			flag = true;
			curOpenCount++;
			if (!miracleUIExpDetailsGridItem2.isOpen)
			{
				miracleUIExpDetailsGridItem2.isOpen = true;
				miracleUIExpDetailsGridItem2.SetState(true);
			}
		}
		else if (miracleUIExpDetailsGridItem2.isOpen)
		{
			teamBuffTs = new TimeSpan(0, 0, 0);
			miracleUIExpDetailsGridItem2.isOpen = false;
			miracleUIExpDetailsGridItem2.SetState(false);
		}
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem3 = itemDict[3];
		float num = 0f;
		if (MiracleTeamMessage.Instance.IsHaveTeam)
		{
			int num2 = 0;
			if (MiracleTeamMessage.Instance.OthersInfo.Count > 0)
			{
				for (int i = 0; i < MiracleTeamMessage.Instance.OthersInfo.Count; i++)
				{
					// A teammate counts only if online, not the hero, and on the same map as the
					// hero.
					if (MiracleTeamMessage.Instance.OthersInfo[i].isOnline && MiracleTeamMessage.Instance.OthersInfo[i].roleId != MiracleHero.Instance.OnLineHeroRole.roleID && (long)MiracleTeamMessage.Instance.OthersInfo[i].mapId == ((MiracleHero.Instance.OnLineHeroRole != null) ? MiracleHero.Instance.OnLineHeroRole.mapId : 0))
					{
						num2++;
					}
				}
			}
			if (MiracleTeamMessage.Instance.LeaderInfo.Count > 0 && MiracleTeamMessage.Instance.LeaderInfo[0].isOnline && MiracleTeamMessage.Instance.LeaderInfo[0].roleId != MiracleHero.Instance.OnLineHeroRole.roleID && (long)MiracleTeamMessage.Instance.LeaderInfo[0].mapId == ((MiracleHero.Instance.OnLineHeroRole != null) ? MiracleHero.Instance.OnLineHeroRole.mapId : 0))
			{
				num2++;
			}
			if (num2 > 0)
			{
				// Each qualifying teammate adds 500/10000, so 3 teammates give 0.15. The value is
				// only checked against zero.
				num = (float)(num2 * 500) * 1f / 10000f;
			}
		}
		if (num == 0f)
		{
			if (miracleUIExpDetailsGridItem3.isOpen)
			{
				miracleUIExpDetailsGridItem3.isOpen = false;
				miracleUIExpDetailsGridItem3.SetState(false);
				miracleUIExpDetailsGridItem3.Label.text = MiracleLanguageManager.Instance.GetText(871);
			}
		}
		else
		{
			flag = true;
			curOpenCount++;
			if (!miracleUIExpDetailsGridItem3.isOpen)
			{
				miracleUIExpDetailsGridItem3.isOpen = true;
				miracleUIExpDetailsGridItem3.SetState(true);
			}
			miracleUIExpDetailsGridItem3.Label.text = MiracleLanguageManager.Instance.GetText(871);
		}
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem4 = itemDict[4];
		uint num3 = 0u;
		uint num4 = 0u;
		int num5 = 0;
		string empty = string.Empty;
		if (MiracleHero.Instance.OnLineHeroRole != null)
		{
			using (Dictionary<uint, uint>.Enumerator enumerator2 = MiracleHero.Instance.OnLineHeroRole.SpiritList.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					KeyValuePair<uint, uint> current = enumerator2.Current;
					if (MiracleHero.Instance.OnLineHeroRole.equipedSpriteId == current.Key && current.Value > MiracleTime.Instance.CurServerTime && InfoMgr<SpiritInfo>.Instance.InfoDic.ContainsKey((int)current.Key))
					{
						SpiritInfo spiritInfo = InfoMgr<SpiritInfo>.Instance.InfoDic[(int)current.Key];
						for (int j = 0; j < spiritInfo.effect.Length; j++)
						{
							// Among effect-150 entries, the one with the latest expiry supplies
							// the name, rate and remaining time.
							if (spiritInfo.effect[j] == 150 && num3 < current.Value)
							{
								num3 = current.Value;
								num4 = current.Value - MiracleTime.Instance.CurServerTime;
								empty = MiracleLanguageManager.Instance.GetText(spiritInfo.nameId);
								// Config is in ten-thousandths, e.g. 2000 becomes 20 percent.
								num5 = (int)((float)spiritInfo.effectParam1[j] * 1f / 10000f * 100f);
							}
						}
					}
				}
			}
		}
		// num4 is unsigned, so this means no time left or no rate.
		if (num4 <= 0 || num5 == 0)
		{
			if (miracleUIExpDetailsGridItem4.isOpen)
			{
				spiritTs = new TimeSpan(0, 0, 0);
				miracleUIExpDetailsGridItem4.isOpen = false;
				miracleUIExpDetailsGridItem4.SetState(false);
				miracleUIExpDetailsGridItem4.Label.text = MiracleLanguageManager.Instance.GetText(887);
			}
		}
		else
		{
			flag = true;
			curOpenCount++;
			if (!miracleUIExpDetailsGridItem4.isOpen)
			{
				miracleUIExpDetailsGridItem4.isOpen = true;
				miracleUIExpDetailsGridItem4.SetState(true);
			}
			spiritTs = new TimeSpan(0, 0, (int)num4);
			string empty2 = string.Empty;
			// Under a day, minutes are shown plus one, so 30 s left reads as 1 minute. From a day
			// up, days, hours and minutes are shown as they are.
			empty2 = ((spiritTs.Days < 1) ? string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(833).cn, spiritTs.Hours, spiritTs.Minutes + 1) : string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(911).cn, spiritTs.Days, spiritTs.Hours, spiritTs.Minutes));
			miracleUIExpDetailsGridItem4.Label.text = MiracleLanguageManager.Instance.GetText(872, $"{empty}", num5, $"{empty2}");
		}
		SplitNewExpAdd();
		int num6 = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(330).constdata);
		// Row 5 is off below the minimum level or when the gap to server level is smaller than the
		// first entry's gap. With server level 100 and a first gap of 10, any level above 90 is
		// off. This needs at least one parsed entry, since indexing [0] on an empty list throws.
		if (MiracleHero.Instance.OnLineHeroRole.level < num6 || MiracleHero.Instance.OnLineHeroRole.level > MiracleHero.Instance.OnLineHeroRole.ServerLevel - NewExpAddInfoList[0].level)
		{
			itemDict[5].SetState(false);
			itemDict[5].Label.text = MiracleLanguageManager.Instance.GetText(5368, num6.ToString(), NewExpAddInfoList[0].level.ToString());
		}
		else
		{
			flag = true;
			// Scans from the end, so the last entry whose level gap is reached wins. For example,
			// with server level 100, hero level 85 and entries at gaps 10 and 20, the gap of 15
			// picks the gap-10 entry.
			for (int num7 = NewExpAddInfoList.Count - 1; num7 >= 0; num7--)
			{
				if (MiracleHero.Instance.OnLineHeroRole.ServerLevel - MiracleHero.Instance.OnLineHeroRole.level >= NewExpAddInfoList[num7].level)
				{
					curOpenCount++;
					itemDict[5].SetState(true);
					itemDict[5].Label.text = MiracleLanguageManager.Instance.GetText(5369, MiracleHero.Instance.OnLineHeroRole.ServerLevel.ToString(), NewExpAddInfoList[num7].exppre.ToString());
					break;
				}
			}
		}
		// A buy time of 0 means no card; row 6 is then left as it was.
		if (MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime != 0)
		{
			bool flag2 = MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > MiracleTime.Instance.CurServerTime;
			if (flag2)
			{
				flag = flag2;
				curOpenCount++;
			}
			itemDict[6].SetState(flag2);
		}
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem5 = itemDict[7];
		int allenceMemberInTeam = MiracleTeamMessage.Instance.GetAllenceMemberInTeam();
		if (allenceMemberInTeam > 0)
		{
			flag = true;
			curOpenCount++;
			if (!miracleUIExpDetailsGridItem5.isOpen)
			{
				miracleUIExpDetailsGridItem5.isOpen = true;
				miracleUIExpDetailsGridItem5.SetState(true);
			}
		}
		else if (miracleUIExpDetailsGridItem5.isOpen)
		{
			miracleUIExpDetailsGridItem5.isOpen = false;
			miracleUIExpDetailsGridItem5.SetState(false);
		}
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem6 = itemDict[8];
		if (ToolHelper.Instance.IsExpPoolOpen() && MiracleHero.Instance.OnLineHeroRole.exppool_leftExp > 0)
		{
			flag = true;
			miracleUIExpDetailsGridItem6.SetState(true);
			curOpenCount++;
			SuperExpPool info = InfoMgr<SuperExpPool>.Instance.GetInfo(1);
			if (MiracleHero.Instance.OnLineHeroRole.exppool_rate != 0)
			{
				// The hero's own rate is preferred; the pool's default rate is used when it is 0.
				// Both are divided by 100, e.g. 1500 becomes 15.
				miracleUIExpDetailsGridItem6.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(6233), MiracleHero.Instance.OnLineHeroRole.exppool_rate / 100)}";
			}
			else
			{
				miracleUIExpDetailsGridItem6.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(6233), info.rate / 100)}";
			}
		}
		else
		{
			miracleUIExpDetailsGridItem6.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(6237))}";
			miracleUIExpDetailsGridItem6.SetState(false);
		}
		MiracleGameManager.StateGroupBuffData stateGroup = MiracleGameManager.Instance.GetStateGroup(MiracleEnumType.ActorEnum.MainRole, (MiracleHero.Instance.OnLineHeroRole == null) ? 0 : MiracleHero.Instance.OnLineHeroRole.roleID, warriorStateId);
		// The buff's end time is compared with the local realtime clock, not server time.
		isSelfWarriorReturnBuff = (stateGroup != null && stateGroup.endTime > Time.realtimeSinceStartup);
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem7 = itemDict[9];
		// Row 9 becomes visible while the returning-player activity runs, but it counts as an
		// active bonus only when the hero or an online teammate actually carries the buff.
		bool flag3 = isSelfWarriorReturnBuff || (isTeamWarriorReturnBuff && MiracleTeamMessage.Instance.IsHaveTeam);
		if (isWarriorReturnaAtivity || flag3)
		{
			curDynamicCount++;
			if (flag3)
			{
				curOpenCount++;
				flag = true;
			}
			if (!miracleUIExpDetailsGridItem7.isOpen)
			{
				miracleUIExpDetailsGridItem7.isOpen = true;
				miracleUIExpDetailsGridItem7.gameObject.SetActive(miracleUIExpDetailsGridItem7.isOpen);
			}
			miracleUIExpDetailsGridItem7.SetState(flag3);
		}
		else if (miracleUIExpDetailsGridItem7.isOpen)
		{
			miracleUIExpDetailsGridItem7.isOpen = false;
			miracleUIExpDetailsGridItem7.SetState(miracleUIExpDetailsGridItem7.isOpen);
			miracleUIExpDetailsGridItem7.gameObject.SetActive(miracleUIExpDetailsGridItem7.isOpen);
		}
		MiracleUIExpDetailsGridItem miracleUIExpDetailsGridItem8 = itemDict[10];
		if (MiracleWelfareNeuServerData.Instance.isSuperExperienceBuffActive())
		{
			uint buff = MiracleWelfareNeuServerData.Instance.buyBuffEntery.buff;
			MiracleGameManager.StateGroupBuffData stateGroup2 = MiracleGameManager.Instance.GetStateGroup(MiracleEnumType.ActorEnum.MainRole, (MiracleHero.Instance.OnLineHeroRole == null) ? 0 : MiracleHero.Instance.OnLineHeroRole.roleID, (int)buff);
			if (stateGroup2 != null)
			{
				bool flag4 = stateGroup2.endTime > 0f;
				if (flag4)
				{
					if (!SuperExpBuff2EndTimeStamp)
					{
						// The end point is latched once from server time plus the buff's total
						// duration. Later passes count down from it instead of re-reading the
						// buff, so the countdown stays in server seconds.
						endTimePoint = MiracleTime.Instance.CurServerTime + (uint)Mathf.FloorToInt(stateGroup2.totalTime);
						Debug.Log(ToolHelper.Instance.ConverToLocalTime(endTimePoint));
						SuperExpBuff2EndTimeStamp = true;
					}
					curOpenCount++;
					curDynamicCount++;
					flag = true;
					if (!miracleUIExpDetailsGridItem8.isOpen)
					{
						// On the first pass after the buff appears, the row is only shown. Its
						// label text is written on later passes through the else branch.
						miracleUIExpDetailsGridItem8.isOpen = true;
						miracleUIExpDetailsGridItem8.SetState(miracleUIExpDetailsGridItem8.isOpen);
						miracleUIExpDetailsGridItem8.gameObject.SetActive(miracleUIExpDetailsGridItem8.isOpen);
					}
					else
					{
						BuffInfo info2 = InfoMgr<BuffInfo>.Instance.GetInfo((int)MiracleWelfareNeuServerData.Instance.buyBuffEntery.buff);
						if (info2 != null)
						{
							uint num8 = 0u;
							if (stateGroup2 != null)
							{
								// Clamps to 0 once the end point has passed, so the unsigned
								// subtraction cannot wrap to a huge remaining time.
								num8 = ((endTimePoint <= MiracleTime.Instance.CurServerTime) ? 0 : (endTimePoint - MiracleTime.Instance.CurServerTime));
							}
							if (num8 <= 0)
							{
								miracleUIExpDetailsGridItem8.isOpen = false;
								uint num9 = (uint)((num8 > 0) ? ((int)num8) : 0);
								num8 = num9;
							}
							else
							{
								// Splits the remaining seconds into hours and minutes, e.g. 5430 s
								// gives 1 h 30 min. param2 * 0.01 turns the config value into the
								// displayed rate.
								miracleUIExpDetailsGridItem8.Label.text = $"{string.Format(MiracleLanguageManager.Instance.GetText(7519), info2.param2 * 0.01f, num8 / 3600, num8 % 3600 / 60)}";
							}
						}
						miracleUIExpDetailsGridItem8.isOpen = (stateGroup2.endTime > 0f);
					}
				}
				else if (miracleUIExpDetailsGridItem8.isOpen)
				{
					miracleUIExpDetailsGridItem8.isOpen = false;
					miracleUIExpDetailsGridItem8.SetState(miracleUIExpDetailsGridItem8.isOpen);
					miracleUIExpDetailsGridItem8.gameObject.SetActive(miracleUIExpDetailsGridItem8.isOpen);
				}
			}
			else
			{
				miracleUIExpDetailsGridItem8.isOpen = false;
				miracleUIExpDetailsGridItem8.SetState(miracleUIExpDetailsGridItem8.isOpen);
				miracleUIExpDetailsGridItem8.gameObject.SetActive(miracleUIExpDetailsGridItem8.isOpen);
			}
		}
		// The count label is rewritten only when the count changes.
		if (lastOpenCount != curOpenCount)
		{
			lastOpenCount = curOpenCount;
			frame_Label.text = countString + curOpenCount;
		}
		UpdateGridBGHeight();
		SetIconColor(flag);
	}

	private void UpdateExpSeal()
	{
		teamBuffTs = default(TimeSpan);
		float num = 0f;
		int num2 = 0;
		MiracleGameManager.StateGroupBuffData stateGroup = MiracleGameManager.Instance.GetStateGroup(MiracleEnumType.ActorEnum.MainRole, (MiracleHero.Instance.OnLineHeroRole == null) ? 0 : MiracleHero.Instance.OnLineHeroRole.roleID, ExpSealBuffId);
		if (stateGroup != null && stateGroup.endTime > Time.realtimeSinceStartup)
		{
			BuffInfo info = InfoMgr<BuffInfo>.Instance.GetInfo(ExpSealBuffId);
			// The hero must carry the exp-seal buff. Without it the team is not scanned and the
			// temporary set stays empty.
			num2 += info.param1;
			num = stateGroup.endTime - Time.realtimeSinceStartup;
		}
		int num3 = 0;
		tempUseteamExpItemBuffDict.Clear();
		if (MiracleTeamMessage.Instance.IsHaveTeam && num2 > 0)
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
						// Only online teammates on the hero's current map count toward the team
						// boost.
						if (miracleTeam != null && miracleTeam.isOnline && (long)miracleTeam.mapId == MiracleHero.Instance.OnLineHeroRole.mapId)
						{
							KeyValuePair<ulong, BuffTeamMember> keyValuePair = item;
							buffTeamMember = keyValuePair.Value;
							for (int i = 0; i < buffTeamMember.buff.Count; i++)
							{
								dtoBuff = buffTeamMember.buff[i];
								if (infoDic.ContainsKey(dtoBuff.buffId))
								{
									buffInfo = infoDic[dtoBuff.buffId];
									if (buffInfo.buffEffectType == BuffEffectType.BuffEffectType_ChgKillMonsterExpTeam)
									{
										num3 += buffInfo.param1;
										Dictionary<ulong, CmdBuffTeamRes> dictionary = tempUseteamExpItemBuffDict;
										KeyValuePair<ulong, BuffTeamMember> keyValuePair2 = item;
										if (!dictionary.ContainsKey(keyValuePair2.Key))
										{
											Dictionary<ulong, CmdBuffTeamRes> dictionary2 = tempUseteamExpItemBuffDict;
											KeyValuePair<ulong, BuffTeamMember> keyValuePair3 = item;
											// Only the keys are used; the value stays null.
											dictionary2.Add(keyValuePair3.Key, null);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (num > 0f)
		{
			teamBuffTs = new TimeSpan(0, 0, (int)num);
		}
		else
		{
			teamBuffTs = new TimeSpan(0, 0, 0);
		}
		bool flag = false;
		// The team set counts as changed if the sizes differ or any key is missing in either
		// direction. The team chat notice is sent only on such a change.
		if (tempUseteamExpItemBuffDict.Count != useExpItemBuffDict.Count)
		{
			flag = true;
            CopyDict(useExpItemBuffDict,tempUseteamExpItemBuffDict);
		}
		else
		{
			foreach (KeyValuePair<ulong, CmdBuffTeamRes> item2 in tempUseteamExpItemBuffDict)
			{
				if (!useExpItemBuffDict.ContainsKey(item2.Key))
				{
					flag = true;
					CopyDict(useExpItemBuffDict, tempUseteamExpItemBuffDict);
					break;
				}
			}
			if (!flag)
			{
				foreach (KeyValuePair<ulong, CmdBuffTeamRes> item3 in useExpItemBuffDict)
				{
					if (!tempUseteamExpItemBuffDict.ContainsKey(item3.Key))
					{
						flag = true;
						CopyDict(useExpItemBuffDict, tempUseteamExpItemBuffDict);
						break;
					}
				}
			}
		}
		if (flag)
		{
			// Names are collected from the other members first, then the leader. The first match
			// becomes the sender shown on the team chat message.
			List<string> list = new List<string>();
			MiracleTeam miracleTeam2 = null;
			foreach (MiracleTeam item4 in MiracleTeamMessage.Instance.OthersInfo)
			{
				if (useExpItemBuffDict.ContainsKey(item4.roleId))
				{
					if (miracleTeam2 == null)
					{
						miracleTeam2 = item4;
					}
					list.Add(item4.name);
				}
			}
			foreach (MiracleTeam item5 in MiracleTeamMessage.Instance.LeaderInfo)
			{
				if (useExpItemBuffDict.ContainsKey(item5.roleId))
				{
					if (miracleTeam2 == null)
					{
						miracleTeam2 = item5;
					}
					list.Add(item5.name);
				}
			}
			if (miracleTeam2 != null)
			{
				string empty = string.Empty;
				// Joins the names with commas and no spaces, e.g. "A,B".
				for (int j = 0; j < list.Count; j++)
				{
					empty += list[j];
					if (j < list.Count - 1)
					{
						empty += ",";
					}
				}
				MiracleMessage miracleMessage = new MiracleMessage();
				string text2 = MiracleLanguageManager.Instance.GetText(889, empty);
				miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team, miracleTeam2.roleId, "", 0uL, null, text2, null, MiracleChatManager.Instance.teamselect, miracleTeam2.occu, 0u, isnotice: false);
				MiracleChatManager.Instance.TeamChatMsg.Add(miracleMessage);
				MiracleChatManager.Instance.AddAllChatMessage(miracleMessage);
				MiracleChatManager.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
				MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());
				MiracleEventCenter.Instance.Publish(null, new MiracleTeamMessageEvt());
				MiracleEventCenter.Instance.Publish(null, new MiracleTeamChangeEvt());
			}
		}
	}

	private void UpdateGridBGHeight()
	{
		if (lastDynamicCount != curDynamicCount)
		{
			lastDynamicCount = curDynamicCount;
			// Height is eight always-shown rows (items 1–8) plus the dynamic rows 9 and 10 that
			// are currently visible, times the cell height, plus 15 px of padding. For example, a
			// cell height of 40 with one dynamic row gives (8 + 1) * 40 + 15 = 375.
			bg.height = (8 + curDynamicCount) * (int)grid.cellHeight + 15;
			grid.Reposition();
		}
	}

	public void UpdateTimerTeambuffReq()
	{
		// A team buff request is sent only when the leader and other lists together hold more than
		// one entry.
		if (MiracleTeamMessage.Instance.IsHaveTeam && MiracleTeamMessage.Instance.OthersInfo.Count + MiracleTeamMessage.Instance.LeaderInfo.Count > 1)
		{
			CmdBuffTeamReq obj = new CmdBuffTeamReq();
			byte[] data = Message<BuffTeamReqMessage>.Instance.GetData(obj);
			NetClient.Instance.SendData(data, isNeedRetry: true);
		}
	}

	public void OnClick_expIcon(GameObject go)
	{
		// Each click toggles the panel and restarts the auto-close timer of uiStayTime seconds.
		closeListTimer = Time.realtimeSinceStartup + uiStayTime;
		SetPanelActive(!panel.gameObject.activeSelf);
		CancelInvoke("ClosePanel");
		Invoke("ClosePanel", uiStayTime);
	}

	public void ClosePanel()
	{
		SetPanelActive(false);
	}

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

	public void SetPanelActive(bool active)
	{
		// Init runs first so the panel can be toggled even before Awake has run.
		Init();
		panel.gameObject.SetActive(active);
		if (active)
		{
			UpdateTimer();
		}
	}

	public void SplitNewExpAdd()
	{
		NewExpAddInfoList.Clear();
		string constdata = InfoMgr<ConstData>.Instance.GetInfo(332).constdata;
		string[] array = constdata.Split('|');
		string[] array2;
		for (int i = 0; i < array.Length; i++)
		{
			array2 = array[i].Split('#');
			if (array2.Length < 2)
			{
				continue;
			}
			NewExpAddInfo newExpAddInfo = new NewExpAddInfo();
			newExpAddInfo.level = int.Parse(array2[0]);
			// Each '|' segment is "gap#rate"; segments with fewer than two parts are skipped. The
			// rate is integer-divided by 100, so "10#500" gives gap 10 and 5, while 150 would give
			// 1.
			newExpAddInfo.exppre = int.Parse(array2[1]) / 100;
			NewExpAddInfoList.Add(newExpAddInfo);
		}
	}
}
