/*
 * Runs the arena challenge screen: it finds its widgets by fixed child paths, shows up to three
 * opponents as labels and rotatable 3D models, and sends the challenge, refresh, buy-times and
 * cooldown-reset requests. Awake reads the config constants and Start binds the click handlers;
 * OnEnable registers the network listeners and calls UpdateInfo, which builds the models and fills
 * the labels from the cached arena message. A challenge click passes through Enter, CanEnterArena
 * and EnterArena. During the defeat cooldown that chain sends a paid reset instead, and
 * ResetDefeatCDRes later sends the enter request for the slot kept in lastIndex. Update drives the
 * cooldown countdown label and the refresh-button cooldown label.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using ProtoBuf;
using Net;
using enum2int;
public class MiracleArenaManager : MonoBehaviour
{
    #region explorer params
    /// <summary>
    /// Although public, every field in this region is overwritten in Awake from a fixed child path,
    /// so values assigned in the inspector do not survive.
    /// </summary>
    public GameObject m_close;
    public UILabel m_myRank;
    public UILabel m_myPoint;
    public UILabel m_times;
    public UILabel m_resetTime;
	public UILabel m_refreshLabel;
	public GameObject m_reset;
    public GameObject btn_Report;
    public GameObject btn_Reward;
    public GameObject btn_Record;
    public GameObject btn_GotoRank;
	public GameObject btn_Refresh;
    public MiracleArenaReward m_Reward;
    public MiracleArenaRecord m_Record;
    #endregion

    /// <summary>
    /// These four lists are parallel: entry i belongs to child "ChallengePlayer(i+1)", and
    /// ShowPanel fills them by the index of message.role.
    /// </summary>
    public List<UILabel> m_othersPoint = new List<UILabel>();
    public List<UILabel> m_othersRank = new List<UILabel>();
    public List<UILabel> m_othersName = new List<UILabel>();
    public List<GameObject> btn_Enter = new List<GameObject>();

    /// <summary>
    /// Avatar anchors, one per slot; 3D models are created as their children, and DragModel rotates
    /// child 0.
    /// </summary>
    private List<Transform> parent = new List<Transform>();
    //model pos
    private List<Vector3> pos = new List<Vector3>();

    /// <summary>
    /// Cached arena list message. Show3DModel and ShowPanel reload it, and RefreshTimes and
    /// EnterArena read it, so one of those two must have run first.
    /// </summary>
    private ArenaListMessage message;
    /// <summary>
    /// Seconds of defeat cooldown left at the moment startTime was taken.
    /// </summary>
    private int time;
    /// <summary>
    /// Challenges left, computed in ShowPanel and clamped at 0; Enter treats 0 as "needs a ticket
    /// item".
    /// </summary>
    private int times;
    /// <summary>
    /// Cooldown length, compared in RefreshTimes with the server-time difference since the last
    /// defeat.
    /// </summary>
    private int arenaChanllengeCD;
    //是否处挑战失败状态
    private bool isFailed;
    /// <summary>
    /// Set when RefreshTimes finds a running cooldown; Update counts down only while it is true.
    /// </summary>
    private bool updateTime;
    private float startTime;
    /// <summary>
    /// Opponent slot picked in EnterArena. It is kept through the cooldown-reset round trip so
    /// ResetDefeatCDRes can send the enter request; -1 means no pending slot.
    /// </summary>
    private int lastIndex = -1;
    private UISprite vipByObjSprite;
    private int challengeTicketId;    //挑战券itemId
    /// <summary>
    /// Stops Show3DModel from creating models twice; cleared each time the models are destroyed.
    /// </summary>
    private bool hasModelAvatar;

    /// <summary>
    /// Minimum seconds between two refresh requests.
    /// </summary>
    private int refreshColdTime;
    /// <summary>
    /// Last whole-second value written to the refresh label, so Update rewrites the text only when
    /// the value changes.
    /// </summary>
    private int cooldownTime;
    /// <summary>
    /// 0 means no refresh cooldown is running; Update sets it back to 0 once the cooldown has
    /// passed.
    /// </summary>
    private float lastRefreshTime;
    /// <summary>
    /// Accumulates frame time so the countdown label is rewritten about twice a second rather than
    /// every frame.
    /// </summary>
    private float deltaTime;
    private GameObject vipByObj;
    #region MonoBehaviour
    public void Awake()
    {
        Transform root = transform;
        m_close = root.FindChild("MainBG/BtnClose").gameObject;
   
        // Clearing first keeps exactly three entries per list, even if the inspector had filled
        // them.
        parent.Clear();
        m_othersPoint.Clear();
        m_othersRank.Clear();
        m_othersName.Clear();
        btn_Enter.Clear();
        // Slot i uses names numbered i+1; for example, i = 0 reads "Avatar/Avatar01" and
        // "ChallengePlayer1/...".
        for (int i = 0; i < 3; i++)
        {
            parent.Add(root.FindChild("Avatar/Avatar0" + (i + 1)));
            m_othersPoint.Add(root.FindChild("ChallengePlayer" + (i + 1) + "/CombatBG/Label_CombatValue").GetComponent<UILabel>());
            m_othersRank.Add(root.FindChild("ChallengePlayer" + (i + 1) + "/RankBG/RankNum").GetComponent<UILabel>());
            m_othersName.Add(root.FindChild("ChallengePlayer" + (i + 1) + "/Name").GetComponent<UILabel>());
            btn_Enter.Add(root.FindChild("ChallengePlayer" + (i + 1) + "/UI_ChallengeBtn").gameObject);
        }
        m_myRank = root.FindChild("PlayerInfo/Label_MyRank/Label").GetComponent<UILabel>();
        m_myPoint = root.FindChild("PlayerInfo/Label_MyCombat/Label").GetComponent<UILabel>();
        m_times = root.FindChild("PlayerInfo/Label_Times/Label").GetComponent<UILabel>();
        m_resetTime = root.FindChild("PlayerInfo/Label_CoolDown/Label").GetComponent<UILabel>();
		m_refreshLabel = root.FindChild("FunctionBtn/RefreshBtn/Label").GetComponent<UILabel>();
		m_refreshLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1244);
        btn_Report = root.FindChild("FunctionBtn/ReportBtn").gameObject;
        btn_Reward = root.FindChild("FunctionBtn/RewardBtn").gameObject;
        btn_Record = root.FindChild("FunctionBtn/RecordBtn").gameObject;
        btn_GotoRank = root.FindChild("FunctionBtn/RankingBtn").gameObject;
		btn_Refresh = root.FindChild("FunctionBtn/RefreshBtn").gameObject;
        m_reset = root.FindChild("PlayerInfo/Label_CoolDown").gameObject;
        m_Reward = root.FindChild("ChallengeReward").GetComponent<MiracleArenaReward>();
        m_Record = root.FindChild("ChallengeRecord").GetComponent<MiracleArenaRecord>();
        m_Reward.gameObject.transform.localPosition = new Vector3(0, 0, -550);
        m_Record.gameObject.transform.localPosition = new Vector3(0, 0, -550);
        // Both sub-panels start hidden and are opened by the report, reward and record buttons.
        m_Reward.gameObject.SetActive(false);
        m_Record.gameObject.SetActive(false);

        // int.Parse throws if the constant is missing or not numeric, which would stop the rest of
        // Awake.
        arenaChanllengeCD = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(58).constdata);

		Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleArenaAvatarMask>(this.gameObject);

        // ShowPanel grays or restores this plus button's sprite and hides the button for VIP
        // levels that have no extra buys; the collider lets it receive clicks.
        vipByObj = root.FindChild("PlayerInfo/Label_Times/Label/Btn_Plus").gameObject;
        if (vipByObj != null)
        {
            vipByObjSprite = vipByObj.GetComponent<UISprite>();
        }
        NGUITools.AddWidgetCollider(vipByObj);
        UIEventListener.Get(vipByObj).onClick = OnClick_vipObj;

        ConstData info = InfoMgr<ConstData>.Instance.GetInfo(361);
        if (info != null)
        {
            // If the entry is missing or fails to parse, challengeTicketId stays 0.
            int.TryParse(info.constdata, out this.challengeTicketId);
        }
        info = InfoMgr<ConstData>.Instance.GetInfo(435);
        int.TryParse(info.constdata, out this.refreshColdTime);
    }

    /// <summary>
    /// Closes both sub-panels, then buys one extra challenge. The next purchase number is bought
    /// count + 1, looked up in vipBuyTimesInfo. For example, with 2 bought, a VIP allowance of 3, a
    /// price of 50 and 20 tickets held, it opens the exchange box for the 30 still needed.
    /// </summary>
    public void OnClick_vipObj(GameObject go)
    {
        if (m_Reward != null)
        {
            m_Reward.OnClick_Close(null);
        }
        if (m_Record != null)
        {
            m_Record.gameObject.SetActive(false);
        }
        VipPrivilegeInfo curVipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
        if (curVipInfo != null && curVipInfo.arenaAdditionalBuyTime > 0)
        {
            uint curBuyTime = Singleton<MiracleArenaMessage>.Instance.ArenaMessage.GetArenaBuyTimes();
            if (curBuyTime < curVipInfo.arenaAdditionalBuyTime)
            {
                int buyTimes = (int)curBuyTime + 1;
                vipBuyTimesInfo index = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(buyTimes);
                if (index != null)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < index.arenaPrice)
                    {
                        long _ticket = index.arenaPrice - Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
                        Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)_ticket);
                    }
                    else
                    {
                        // The string checked here is the same key passed as the last argument of
                        // ShowBox below; when it is already in the set, the purchase is sent
                        // without a prompt.
                        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleArenaManager"))
                        {
                            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, new Vector3(0f, 0f, -800f),
                                (box) =>
                                {
                                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(5343, index.arenaPrice);
                                    if (MiracleGameManager.Instance != null)
                                    {
                                        BigMapInfo mapData = MiracleGameManager.Instance.MapInfo;
                                        // When the current map has a quitId greater than 0, that
                                        // text replaces the price prompt.
                                        if (mapData != null && mapData.quitId > 0)
                                        {
                                            content = Singleton<MiracleLanguageManager>.Instance.GetText(mapData.quitId);
                                        }
                                    }
                                    box.ShowBox(content, () =>
                                       {
                                           ByTime();
                                       }, null, true, "MiracleArenaManager");
                                });
                        }
                        else
                        {
                            ByTime();
                        }
                    }
                    
                    return;
                }
                // Reached when the allowance permits another buy but the table has no row for that
                // purchase number.
                DebugUtil.LogError("没有购买次数：" + buyTimes);
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5344));
                return;
            }
            // Reached when every purchase allowed by the VIP level is used up.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5344));
            return;
        }
        // VIP levels without extra buys only log; the button is hidden for them in ShowPanel
        // anyway.
        DebugUtil.LogError("vip不符合竞技场购买条件");
    }

    /// <summary>
    /// Same checks as OnClick_vipObj, without the ticket check. ShowPanel uses it to choose a
    /// normal or gray sprite for the plus button.
    /// </summary>
    public bool CanBuyTimes()
    {
        VipPrivilegeInfo curVipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
        if (curVipInfo != null && curVipInfo.arenaAdditionalBuyTime > 0)
        {
            uint curBuyTime = Singleton<MiracleArenaMessage>.Instance.ArenaMessage.GetArenaBuyTimes();
            if (curBuyTime < curVipInfo.arenaAdditionalBuyTime)
            {
                int buyTimes = (int)curBuyTime + 1;
                vipBuyTimesInfo index = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(buyTimes);
                if (index != null)
                {
                    return true;
                    
                }
                return false;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// The reply arrives in OnCmdArenaInstance_BuyTimesRes, which re-runs ShowPanel so the new
    /// count appears.
    /// </summary>
    public void ByTime()
    {
        CmdArenaInstanceBuyTimesReq req = new CmdArenaInstanceBuyTimesReq();
        byte[] data = Message<ArenaBuyTimesReqMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Runs after Awake has located every object bound here.
    /// </summary>
    public void Start()
    {


        UIEventListener.Get(m_close).onClick = Close;
        UIEventListener.Get(btn_Report).onClick = OpenReport;
        UIEventListener.Get(btn_Reward).onClick = OpenReward;
        UIEventListener.Get(btn_Record).onClick = OpenRecord;
        UIEventListener.Get(btn_GotoRank).onClick = OpenRank;
		UIEventListener.Get(btn_Refresh).onClick = RefreshCompetitor;

        for (int i = 0; i < btn_Enter.Count; ++i)
        {
            btn_Enter[i].AddComponent<MiracleBtnCooling>();
            UIEventListener.Get(btn_Enter[i]).onClick = Enter;
        }
        for(int i = 0;i < parent.Count; ++i)
        {
            // Dragging on an avatar anchor rotates the model under it; see DragModel.
            UIEventListener.Get(parent[i].gameObject).onDrag = DragModel;
        }
    }

    /// <summary>
    /// Calls without force, so existing models are kept.
    /// </summary>
    public void OnBack()
    {
        UpdateInfo();
    }

    /// <summary>
    /// Clearing hasModelAvatar lets the next Show3DModel rebuild the models.
    /// </summary>
    public void OnMoveOut()
    {
        if (Miracle3DUIModelManager.Instance != null)
        {
            hasModelAvatar = false;
            for (int i = 0; i < this.parent.Count; i++)
            {
                Miracle3DUIModelManager.Instance.Destroy3DModel(this.parent[i]);
            }
        }
    }

    /// <summary>
    /// Each listener added here is removed in OnDisable. UpdateInfo draws right away from the
    /// cached message.
    /// </summary>
    public void OnEnable()
    {
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.VipLevelChangeNtf, OnCmdVip_LevelChangeNtf);
        EventDispatcher.Instance.AddEventListener((int)CmdArenaInstance.CmdArenaInsatnce_RefreshRes, ArenaInsatnceRefreshRes);
        EventDispatcher.Instance.AddEventListener((int)CmdArenaInstance.CmdArenaInstance_ResetDefeatCDRes, ResetDefeatCDRes);
        EventDispatcher.Instance.AddEventListener((int)CmdArenaInstance.CmdArenaInstance_BuyTimesRes, OnCmdArenaInstance_BuyTimesRes);
        UpdateInfo();
    }

    public void OnDisable()
    {
        EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.VipLevelChangeNtf, OnCmdVip_LevelChangeNtf);
        EventDispatcher.Instance.RemoveEventListener((int)CmdArenaInstance.CmdArenaInsatnce_RefreshRes, ArenaInsatnceRefreshRes);
        EventDispatcher.Instance.RemoveEventListener((int)CmdArenaInstance.CmdArenaInstance_ResetDefeatCDRes, ResetDefeatCDRes);
        EventDispatcher.Instance.RemoveEventListener((int)CmdArenaInstance.CmdArenaInstance_BuyTimesRes, OnCmdArenaInstance_BuyTimesRes);
        // Destroying the models here means re-enabling the panel rebuilds them through UpdateInfo.
        if (Miracle3DUIModelManager.Instance != null)
        {
            hasModelAvatar = false;
            for (int i = 0; i < this.parent.Count; i++)
            {
                Miracle3DUIModelManager.Instance.Destroy3DModel(this.parent[i]);
            }
        }
    }

    private void OnCmdArenaInstance_BuyTimesRes(NetMsg msg)
    {
        ShowPanel();
    }

    private void OnCmdVip_LevelChangeNtf(NetMsg msg)
    {
        RefreshTimes();
    }

    #endregion
    /// <summary>
    /// Rotates around the downward axis by drag x × 10 × frame time; for example, a 30-pixel drag
    /// in a 0.02 s frame turns the model 6 degrees. Anchors with no child are ignored.
    /// </summary>
    public void DragModel(GameObject go, Vector2 v)
    {
        Transform trans;
        if (go.transform.childCount > 0)
        {
            trans = go.transform.GetChild(0);
            trans.Rotate(Vector3.down, v.x * 10 * Time.deltaTime);
        }
    }

    public void Close(GameObject go) 
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIArena);
        MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.GameUI);
    }
    /// <summary>
    /// The report button opens m_Record, while the reward and record buttons both open m_Reward,
    /// with different view types.
    /// </summary>
    public void OpenReport(GameObject go) { m_Record.gameObject.SetActive(true); }
    public void OpenReward(GameObject go)
    {
        m_Reward.ShowView(MiracleArenaReward.ArenaRewardType.EveryDay);
    }
    public void OpenRecord(GameObject go)
    {
        m_Reward.ShowView(MiracleArenaReward.ArenaRewardType.History);
    }
    public void OpenRank(GameObject go)
    {
        // The ranking function must be unlocked; otherwise only a tip is shown.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rank))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091));
            return;
        }
        // Avatars are hidden before the leaderboard opens. Show3DModel also keeps them hidden
        // while the leaderboard is active.
        SetAvatar(false);
        MiracleUIManager.Instance.ShowPanel<MiracleUILeadBroad>(MiracleEnumType.UIType.UILeaderboard, Vector3.zero, (leadbroad) =>
        {
            //此处用转变ui的方式处理排行榜的ＵＩ资源
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIArena);
            // Records the arena as the leaderboard's origin, then selects page button index 5.
            leadbroad.FromUIType = MiracleEnumType.UIType.UIArena;
            leadbroad.SetCanClick();
            leadbroad.ClickPageEvt(leadbroad.m_BtnPages[5].gameObject);
        });
    }

	/// <summary>
	/// The cooldown uses real time since startup. For example, with refreshColdTime 10 and the last
	/// refresh at 100 s, a click at 105 s only shows a tip. The timestamp is updated before the
	/// hero null check, so the click uses up the cooldown even when no request is sent.
	/// </summary>
	public void RefreshCompetitor(GameObject go)
	{
        if ((Time.realtimeSinceStartup - lastRefreshTime) > refreshColdTime)
        {
            lastRefreshTime = Time.realtimeSinceStartup;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole!= null)
            {
			    // Sends one list request, plus one tip, for each ArenaInfo row whose lvMin is at
			    // most the hero level; every row above that level shows the other tip.
			    foreach (var item in InfoMgr<ArenaInfo>.Instance.InfoDic.Values)
			    {
				    if (item.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
				    {
					    CmdArenaInstanceListReq req = new CmdArenaInstanceListReq();
					    req.infoId = item.id;
					    byte[] data = Message<ArenaMessage>.Instance.GetData(req);
					    NetClient.Instance.SendData(data, true);
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1246));
				    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091));
                    }
			    }
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1247));
        }

	}


    /// <summary>
    /// Toggles the anchors only when their state differs. When showing, it runs Init on a
    /// customization that has no animator yet, then forces the safe idle state.
    /// </summary>
    public void SetAvatar(bool show)
    {
        for (int i = 0; i < parent.Count; i++)
        {
            if (parent[i].gameObject.activeSelf != show)
            {
                parent[i].gameObject.SetActive(show);
            }
            if (show)
            {
                MiracleCharacterCustomization custome = parent[i].gameObject.GetComponentInChildren<MiracleCharacterCustomization>();
                if (custome != null)
                {
                    if (custome.animator == null)
                    {
                        custome.Init();
                    }
                    custome.animator.SetBool(MiracleAnimatorController.safeKey, true);
                    custome.animator.Play(MiracleAnimatorController.safe_IdelState);
                }
            }
        }
    }

    /// <summary>
    /// Sends a use request for the item in bag slot pos.
    /// </summary>
    public void UseSpriteItem(uint pos, ulong itemId, uint count = 1)
    {
        CmdItemUseReq request = new CmdItemUseReq();
        request.pos = pos;
        request.itemId = itemId;
        request.count = count;
        var data = Message<ItemUseMessage>.Instance.GetData(request);
        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Uses the first bag entry whose infoId matches, with a count of 1. The count check runs
    /// first, so the loop only runs when at least one such item exists.
    /// </summary>
    public void UseItem(int needItemId)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItemId) > 0)
        {
            foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic)
            {
                if (item.Value.infoId == needItemId)
                {
                    UseSpriteItem(item.Value.pos, item.Value.itemId);
                    break;
                }
            }
        }
        else
        {
            DebugUtil.Log("背包没有该道具：" + needItemId);
        }
    }

    public void Enter(GameObject go)
    {
        // Blocks double clicks on this button. After 1 s, ResetBtnEnterStatue re-enables all three
        // buttons; Invoke finds that method by its name string, so renaming it breaks the
        // re-enable.
        go.GetComponent<BoxCollider>().enabled = false;
        Invoke("ResetBtnEnterStatue", 1);

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003910));
            return;
        }
        // With no challenges left, entry needs a ticket item and no running defeat cooldown. With
        // challenges left, it goes straight to CanEnterArena.
        if (times == 0)
        {
            if (!isFailed)
            {
                // The empty-bag check runs before the item-count lookup and shows the same tip as
                // having no ticket.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Count == 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003914));
                    return;
                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(challengeTicketId) > 0)
                {
                    //提示玩家扣道具
                    string itemDesc = Singleton<MiracleLanguageManager>.Instance.GetText(5882);
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(
                        MiracleEnumType.UIType.UIPromptBox, Vector3.zero,
                        delegate(MiracleConfirmBox box)
                        {
                            // Confirming consumes no item here; it only continues to
                            // CanEnterArena.
                            box.ShowBox(itemDesc, () =>
                            {
                                CanEnterArena(go); 
                            });
                        });
                    return;
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003914));
                    return;
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003914));
                return;
            }
        }


        CanEnterArena(go);
    }

    /// <summary>
    /// Extra steps apply only to a team member who has not temporarily left the team; anyone else
    /// goes straight to EnterArena.
    /// </summary>
    public void CanEnterArena(GameObject go)
    {
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
        {
            if (isFailed)
            {
                // The reset cost scales with the whole minutes left, rounded up: 130 s left at 10
                // per minute gives ceil(2.17) × 10 = 30.
                int cost = (int)Math.Ceiling((double)time / 60) * int.Parse(InfoMgr<ConstData>.Instance.GetInfo(59).constdata);
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, new Vector3(0f, 0f, -800f),
                    (confirm) =>
                    {
                        string content = Singleton<MiracleLanguageManager>.Instance.GetText(705, cost);
                        confirm.ShowBox(content, () =>
                            {
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < cost)
                                {
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000502));
                                    return;
                                }
                                CmdArenaInstanceResetDefeatCDReq req = new CmdArenaInstanceResetDefeatCDReq();
                                byte[] data = Message<ArenaResetCDMessage>.Instance.GetData(req);
                                NetClient.Instance.SendData(data, true);
                            });
                    });
                return;
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, new Vector3(0f, 0f, -800f),
                    (confirmInstanceEnter) =>
                    {
                        string content = Singleton<MiracleLanguageManager>.Instance.GetText(777, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(577));
                        confirmInstanceEnter.ShowBox(content, () =>
                            {
                                // The temporary-leave request is sent and EnterArena runs at once,
                                // without waiting for a reply.
                                CmdTeamTmpLeaveReq req = new CmdTeamTmpLeaveReq();
                                byte[] data = Message<TeamTmpLeaveReqMessage>.Instance.GetData(req);
                                NetClient.Instance.SendData(data, true);
                                EnterArena(go);
                            });
                    });
                return;
            }
        }
        EnterArena(go);
    }


    /// <summary>
    /// 进入竞技场
    /// </summary>
    /// <param name="go"></param>
    public void EnterArena(GameObject go)
    {
        // Refreshes isFailed from the current server time before choosing a branch.
        RefreshTimes();
        // ShowPanel sets each enter button's name to its slot index, so the name parses as 0 to 2.
        lastIndex = int.Parse(go.name);
        if (isFailed)
        {
            if(m_Reward!=null && m_Reward.enabled)
            {
                m_Reward.OnClick_Close(null);
            }
            // Here the cost is the single constant value, with no minute multiplier.
            int cost = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(59).constdata);
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, new Vector3(0f, 0f, -800f),
                (confirm) =>
                {
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(705, cost);
                    confirm.ShowBox(content, () =>
                        {
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < cost)
                            {
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000502));
                                return;
                            }
                            // lastIndex stays set, so ResetDefeatCDRes sends the enter request for
                            // this slot once the reset is confirmed.
                            CmdArenaInstanceResetDefeatCDReq req = new CmdArenaInstanceResetDefeatCDReq();
                            byte[] data = Message<ArenaResetCDMessage>.Instance.GetData(req);
                            NetClient.Instance.SendData(data, true);
                        });
                });
            return;
        }
        else
        {
            // The bounds check protects against a role list that is shorter than the button count.
            if (lastIndex >= 0 && lastIndex < message.role.Count)
            {
                MiracleTaskMoveControl.Instance.LastClickTime = Time.realtimeSinceStartup;
                CmdArenaInstanceEnterReq req = new CmdArenaInstanceEnterReq();
                req.infoId = message.instance.insInfoId;
                req.opponentId = message.role[lastIndex].roleId;
                req.opponentRank = message.role[lastIndex].rank;
                byte[] data = Message<ArenaEnterMessage>.Instance.GetData(req);
                NetClient.Instance.SendData(data, true);
                // Cleared after sending so a later cooldown reset does not send the same challenge
                // again.
                lastIndex = -1;
            }
        }
    }

    public void ResetBtnEnterStatue()
    {
        // Re-enables every enter button, not just the one that was clicked.
        for (int i = 0; i < btn_Enter.Count; ++i)
        {
            btn_Enter[i].GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Does nothing while the prompt box is visible. Once the box is hidden, it cancels its own
    /// pending Invoke calls and opens the exchange box with 1.
    /// </summary>
    public void DelayOpenEchangeBox()
    {
        MiracleConfirmBox confirmBox = MiracleUIManager.Instance.GetUIRoot<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox);
        if (!confirmBox.gameObject.activeInHierarchy)
        {
            CancelInvoke("DelayOpenEchangeBox");
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(1);            
        }
    }

    public void ShowArenaPanel()
    {
        gameObject.SetActive(true);
    }

    public void Show3DModel()
    {
        // Avatars stay hidden while the leaderboard panel is active.
        this.SetAvatar(!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILeaderboard));
        pos.Clear();
        pos.Add(new Vector3(0, -230, -200));
        pos.Add(new Vector3(420, -250, -200));
        pos.Add(new Vector3(-420, -250, -200));

        // Reloads the cached message; the models are built from its role list.
        message = Singleton<MiracleArenaMessage>.Instance.ArenaMessage;

        if (!hasModelAvatar)
        {
            hasModelAvatar = true;
            // Uses the role index for parent and pos, which each hold three entries.
            for (int i = 0; i < message.role.Count; i++)
            {
                parent[i].transform.localPosition = pos[i];
                Miracle3DUIModelManager.Instance.CreateArenaRole3DModel(message.role[i], parent[i]);
            }
        }

        
    }

    /// <summary>
    /// With force, the models are destroyed first so Show3DModel rebuilds them, for example for a
    /// new opponent list.
    /// </summary>
    public void UpdateInfo(bool force = false)
    {
        if (force)
        {
            if(Miracle3DUIModelManager.Instance != null)
            {
                hasModelAvatar = false;
                for (int i = 0; i < this.parent.Count; i++)
                {
                    Miracle3DUIModelManager.Instance.Destroy3DModel(this.parent[i]);
                }
            }
        }
        Show3DModel();
        ShowPanel();
    }

    public void ShowPanel()
    {
        message = Singleton<MiracleArenaMessage>.Instance.ArenaMessage;
        ArenaInfo info = InfoMgr<ArenaInfo>.Instance.GetInfo(message.instance.insInfoId);
        // For example, 5 daily + 1 bought + 0 added − 4 used = 2 challenges; with 7 used the
        // result is −2, which is clamped to 0.
        times = info.dayTimes + (int)Singleton<MiracleArenaMessage>.Instance.ArenaMessage.GetArenaBuyTimes() + (int)Singleton<MiracleArenaMessage>.Instance.ArenaMessage.GetArenaAddTimes();
        times -= MiracleGameManager.Instance.arenaTimes;
        times = times < 0 ? 0 : times;

        // Turned on here; RefreshTimes at the end hides it again unless a cooldown is running.
        m_reset.SetActive(true);
        for (int i = 0; i < btn_Enter.Count; i++)
        {
            // The slot index is stored in the button name for EnterArena to parse.
            btn_Enter[i].name = i.ToString();
            btn_Enter[i].SetActive(true);
        }

        int index = -1;
        for (int i = 0; i < message.role.Count; i++)
        {
            // If the player appears in the list, that slot's enter button is hidden so the player
            // cannot challenge themselves.
            if (message.role[i].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                index = i;
            }
            m_othersRank[i].text = message.role[i].rank.ToString();
            m_othersPoint[i].text = message.role[i].power.ToString();
            m_othersName[i].text = Singleton<ToolHelper>.Instance.ConvertByteToString(message.role[i].name);
        }

        if (index != -1)
        {
            btn_Enter[index].SetActive(false);
        }

        // A rank of 0 shows language text 700 in place of a number.
        if (message.rank != 0)
        {
            m_myRank.text = message.rank.ToString();
        }
        else
        {
            m_myRank.text = Singleton<MiracleLanguageManager>.Instance.GetText(700);
        }
        m_myPoint.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint.ToString();
        m_times.text = times.ToString();
        if (CanBuyTimes())
        {
            vipByObjSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.vipByObjSprite.atlas);
        }
        else
        {
            vipByObjSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(vipByObjSprite.atlas);
        }
        RefreshTimes();

        VipPrivilegeInfo curVipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
        vipByObj.gameObject.SetActive(curVipInfo != null && curVipInfo.arenaAdditionalBuyTime > 0);
    }

    /// <summary>
    /// 动态刷
    /// </summary>
    public void RefreshTimes()
    {
        // lastDefeatTime 0 means no recorded defeat. Otherwise, with a cooldown of 600, a defeat
        // at 1000 and server time 1300, the difference is 300, so isFailed is true and time = 300.
        ArenaInfo info = InfoMgr<ArenaInfo>.Instance.GetInfo(message.instance.insInfoId);

        uint serverTimer = Singleton<MiracleTime>.Instance.CurServerTime;       
        // Both values are uint; if lastDefeatTime were ahead of server time, the difference would
        // wrap to a large value and the cooldown would count as over.
        uint diffTime = serverTimer - message.instance.lastDefeatTime;
        if (message.instance.lastDefeatTime != 0)
        {
            isFailed = diffTime < arenaChanllengeCD;
        }
        else
        {
            isFailed = false;
        }
        m_reset.SetActive(isFailed);
        if (isFailed)
        {
            time = (int)(arenaChanllengeCD - diffTime);
            // Arms Update's countdown from this moment.
            updateTime = true;
            startTime = Time.realtimeSinceStartup;
        }
    }

    public void Update()
    {
        if(updateTime)
        {
            deltaTime += Time.deltaTime;
            if (deltaTime > 0.5)
            {
                // Shows time minus the real seconds elapsed; for example, 300 − 120 shows 180 s,
                // formatted.
                m_resetTime.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)(time - Time.realtimeSinceStartup + startTime));
                deltaTime = 0;
            }
            // Once the whole countdown has elapsed, RefreshTimes recomputes isFailed from server
            // time. The countdown is stopped first, so RefreshTimes can re-arm it while the
            // cooldown is still active.
            if (Time.realtimeSinceStartup - startTime >= time)
            {
                updateTime = false;
                RefreshTimes();
            }
        }

        // Runs only while a refresh cooldown is active. Whole seconds left = refreshColdTime −
        // truncated elapsed; for example, 10 − 3 after 3.4 s gives 7. The label is rewritten only
        // when that value changes.
        if(this.lastRefreshTime != 0 && refreshColdTime - (int)(Time.realtimeSinceStartup - this.lastRefreshTime) != cooldownTime)
        {
            cooldownTime = refreshColdTime - (int)(Time.realtimeSinceStartup - this.lastRefreshTime);
            // Once the full cooldown has passed, the default label is restored and the timestamp
            // is cleared, so this block stops running.
            if((Time.realtimeSinceStartup - lastRefreshTime) > refreshColdTime)
            {
                lastRefreshTime = 0;
                m_refreshLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1244);
                cooldownTime = 0;
            }
            else
            {
                m_refreshLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1245, cooldownTime);
            }
        }
    }

    public void UpdateTimer()
    {
        time--;
        if (time == 0)
        {
            CancelInvoke("UpdateTimer");
            RefreshTimes();

        }
    }



    #region response
    private void ArenaInsatnceRefreshRes(NetMsg msg)
    {
    }

    /// <summary>
    /// Writes the server's new defeat time into the cached message, so RefreshTimes recomputes
    /// isFailed from it.
    /// </summary>
    public void ResetDefeatCDRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdArenaInstanceResetDefeatCDRes res = Serializer.Deserialize<CmdArenaInstanceResetDefeatCDRes>(stream);
            message.instance.lastDefeatTime = res.lastDefeatTime;
            //重置竞技场战斗冷却CD
            RefreshTimes();
            // If EnterArena left a pending slot, it sends the same enter request as EnterArena's
            // normal branch, then clears the slot.
            if (lastIndex != -1 && lastIndex >= 0 && lastIndex < message.role.Count)
            {
                MiracleTaskMoveControl.Instance.LastClickTime = Time.realtimeSinceStartup;
                CmdArenaInstanceEnterReq req = new CmdArenaInstanceEnterReq();
                req.infoId = message.instance.insInfoId;
                req.opponentId = message.role[lastIndex].roleId;
                req.opponentRank = message.role[lastIndex].rank;
                byte[] data = Message<ArenaEnterMessage>.Instance.GetData(req);
                NetClient.Instance.SendData(data, true);
                lastIndex = -1;
            }
        }
    }
    #endregion
}
