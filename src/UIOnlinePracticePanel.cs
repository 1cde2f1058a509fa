/*
 * Drives the online practice panel, which shows the hero's remaining practice time and banked
 * experience. The panel lets the player spend tickets to claim all banked experience, use a
 * practice item under a weekly limit to gain more time, or walk to a monster location. While
 * enabled, it asks the server for pool data and re-renders the labels once per second from fields
 * on MiracleHero.Instance.OnLineHeroRole. Replies arrive through EventDispatcher and network
 * sends. Init must run before any label or button field is touched; it is idempotent and is called
 * from Awake, ShowExpAndTime and SetStatue. Other code sets targetPosition and monsterMapId, which
 * the Go button consumes.
 */
using Net;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIOnlinePracticePanel : MonoBehaviour
{
    /// <summary>
    /// Cached on first use in FindMonster and reused afterwards.
    /// </summary>
    private MiraclePlayerMoveController pointMove;
    public Transform btn_close;
    public Transform btn_go;
    public Transform btn_getAllExp;
    public Transform btn_useItem;
    public UILabel labOnlineTme;
    public UILabel labGetTime;
    public UILabel labLeftExp;
    public UILabel lab_practiceItemNum;
    public UISprite itemIcon;
    public UISprite itemQuality;
    public UISprite m_icon;
    public Transform btn_online;
    private TimeSpan ts;
    private int hour;
    private int minute;
    private bool isInit;
    /// <summary>
    /// Read by ConfirmExit for the backpack position and item ID passed to UseItem.
    /// </summary>
    private ItemInfo backpagInfo = new ItemInfo();
    //经验卷
    private int ItemExpSeal;
    /// <summary>
    /// Map that must be loaded before FindMonster can walk to targetPosition; OnBtnGoClick switches
    /// scene when the hero is elsewhere.
    /// </summary>
    public int monsterMapId;
    /// <summary>
    /// Expected as "x#y" integers in server units of one tenth; FindMonster empties it after use,
    /// so each target is followed once.
    /// </summary>
    public string targetPosition;
    /// <summary>
    /// Only the first panel to wake claims it; OnDestroy sets it back to null.
    /// </summary>
    public static UIOnlinePracticePanel Instance = null;

    /// <summary>
    /// Count of the configured practice item, refreshed in OnUseItemClick and checked by
    /// ConfirmExit.
    /// </summary>
    private int ExpSealCount;
    /// <summary>
    /// Days counted this week times the per-day uses (base plus VIP), set by OnUseItemClick; stays
    /// zero until that has run.
    /// </summary>
    private int weekUseLimit;
    public bool isStartFindMonster;

    public GameObject UIshelter;
    private UIPanel panel;
    private Transform trans;
    /// <summary>
    /// Backpack entry matching the practice item, remembered by the bag scan in OnUseItemClick.
    /// </summary>
    private MiracleItemInfo itemInfo;

    /// <summary>
    /// A second panel still initializes itself but does not replace the static Instance.
    /// </summary>
    public void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        Init();
    }

    /// <summary>
    /// Looks up children by fixed hierarchy paths, so renaming a node in the prefab makes the
    /// matching GetComponent call throw. The isInit flag turns every later call into a no-op.
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        trans = transform;
        btn_close = trans.FindChild("framebg/BtnClose");
        btn_go = trans.FindChild("OnlinePanel/MiddlePanel/BtnGo");
        btn_online = trans.FindChild("TopBtns/OnLine");
        // Hidden here; OnEnable shows it again when the OnHook function is unlocked.
        btn_online.gameObject.SetActive(false);
        panel = GetComponent<UIPanel>();
        // Keeps the panel almost invisible until SetStatue with autoOpen, or ShowOffline, raises
        // alpha to 1.
        panel.alpha = 0.003f;
        btn_getAllExp = trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/BtnGetPracticeTime");
        btn_useItem = trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/BtnUsePracticeTime");
        labOnlineTme = trans.FindChild("OnlinePanel/MiddlePanel/Right/LabTitle").GetComponent<UILabel>();
        labGetTime = trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/labGetTime").GetComponent<UILabel>();
        labLeftExp = trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/lableftExp").GetComponent<UILabel>();
        UIshelter = trans.FindChild("framebg/UIShelter").gameObject;
        lab_practiceItemNum = trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/ItemFrame/Label_Num").GetComponent<UILabel>();
        itemIcon = trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/ItemFrame/ICON").GetComponent<UISprite>();
        itemQuality = trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/ItemFrame/Quality").GetComponent<UISprite>();

        UIEventListener.Get(btn_online.gameObject).onClick = OnPageBtnClick;
        UIEventListener.Get(trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/BtnTips").gameObject).onClick = OnTipsClick;
        UIEventListener.Get(trans.FindChild("OnlinePanel/MiddlePanel/Right/Frame/ItemFrame/ICON").gameObject).onClick = OnIconClick;
    }

    /// <summary>
    /// Reacts only to the button named "OnLine". When OnHook is not unlocked, it shows that
    /// function's unlock condition as an error tip.
    /// </summary>
    public void OnPageBtnClick(GameObject go)
    {
        if (go.name == "OnLine" && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnHook))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.OnHook), true);
        }
    }

    public void OnEnable()
    {
        // Runs UpdateTimer at once and then every second; OnDisable cancels it so re-enabling does
        // not stack a second repeat.
        InvokeRepeating("UpdateTimer", 0f, 1f);
        if (btn_online!=null)
        {
            btn_online.gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnHook));
        }
        // Asks the server for the pool data; this method only sends the request.
        GetLeftTenExpPool();
        ShowPracticeItemNum();
    }

    public void OnBack()
    {
        ShowPracticeItemNum();
    }

    public void Start()
    {
        // The close, go and use handlers are hooked here rather than in Init. The shelter click
        // goes to MiracleTaskMoveControl's CloseItemDetial, not this class's.
        UIEventListener.Get(btn_close.gameObject).onClick = OnBtnCloseClick;
        UIEventListener.Get(btn_go.gameObject).onClick = OnBtnGoClick;
        UIEventListener.Get(btn_getAllExp.gameObject).onClick = OnBtnGetAllLeftExp;
        UIEventListener.Get(btn_useItem.gameObject).onClick = OnUseItemClick;
        UIEventListener.Get(UIshelter.gameObject).onClick = MiracleTaskMoveControl.Instance.CloseItemDetial;
        // Registered once per panel and removed in OnDestroy.
        EventDispatcher.Instance.AddEventListener((int)CmdExpPool.CmdExpPool_GetPrizeExpWholeRes, GetPrizeExpWholeRes);
        ShowPracticeItemNum();
    }

    /// <summary>
    /// Reads the practice item ID from ConstData 128, so that value must parse as an int. A count
    /// of 0 clears the label and grays the icon; 1 clears the label with a normal icon; a larger
    /// count such as 3 shows "3". The quality frame always follows the item's color.
    /// </summary>
    public void ShowPracticeItemNum()
    {
        int guideItemID = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(128).constdata);
        int count = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(guideItemID);
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(guideItemID);
        if (count > 0)
        {
            if (count == 1)
            {
                lab_practiceItemNum.text = string.Empty;
                itemIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(itemIcon.atlas);
            }
            else
            {
                lab_practiceItemNum.text = count.ToString();
                itemIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(itemIcon.atlas);
            }
        }
        else
        {
            lab_practiceItemNum.text = string.Empty;
            itemIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(itemIcon.atlas);
        }

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, itemQuality, null);
    }

    public void GetLeftTenExpPool()
    {
        CmdExpPoolPrizeExpReq msg = new CmdExpPoolPrizeExpReq();  //剩余经验池主要数据信息
        byte[] sendBuffer = Message<ExpPoolPrizeExpReq>.Instance.GetData(msg);
        NetClient.Instance.SendData(sendBuffer, true);
    }

    /// <summary>
    /// Shows and selects the online toggle without checking whether OnHook is unlocked, unlike
    /// OnEnable.
    /// </summary>
    public void RefreshUIData()
    {
        btn_online.gameObject.SetActive(true);
        btn_online.GetComponent<UIToggle>().Set(true);
        ShowPracticeItemNum();
    }

    /// <summary>
    /// Init comes first so the labels are resolved even when this is called before Awake. Remaining
    /// time is curPrizeEndTime minus server time, taken as whole seconds. For example, 90061 s
    /// gives 1 day 1 h 1 min with text 1029, and 5400 s gives 1 h 30 min with text 803. Zero or
    /// less shows 0:0 and 0 experience whatever Exp is passed.
    /// </summary>
    public void ShowExpAndTime(uint time,ulong Exp)
    {
        Init();

        ts = new TimeSpan(0, 0, (int)(MiracleHero.Instance.OnLineHeroRole.curPrizeEndTime - Singleton<MiracleTime>.Instance.CurServerTime));//time
        string[] str = Singleton<ToolHelper>.Instance.ConverToLocalHourTime(time).Split(':');
        if (ts.Days > 0)
        {
            labGetTime.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(1029).cn, ts.Days, ts.Hours, ts.Minutes);
            // Exp is not shown raw; it first goes through ComMaxCoinExp with the experience item
            // ID.
            labLeftExp.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(804).cn, Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, Exp));
        }
        else
        {
            if (ts.TotalSeconds > 0)
            {
                labGetTime.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(803).cn, ts.Hours, ts.Minutes);
                labLeftExp.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(804).cn, Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, Exp));
            }
            else
            {
                labGetTime.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(803).cn, 0, 0);
                labLeftExp.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(804).cn, 0);
            }
        }
    }

    /// <summary>
    /// Closes any open item detail before asking the UI manager to close this panel.
    /// </summary>
    public void OnBtnCloseClick(GameObject go)
    {
        Close();
        HidenPanel();
    }
    /// <summary>
    /// 隐藏道具详情
    /// </summary>
    public void CloseItemDetial()
    {
        // Does nothing unless the item info UI is active and its root component is found.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != boxInfo)
            {
                boxInfo.Close(null);
            }
        }
    }
    public void Close()
    {
        CloseItemDetial();
    }
    /// <summary>
    /// StartCoroutine runs SetStatue up to its first yield at once, so its effects are in place
    /// when this returns.
    /// </summary>
    public void ShowPanle(bool autoOpen = false)
    {
        StartCoroutine(SetStatue(autoOpen));
    }
    /// <summary>
    /// With autoOpen, it selects the online toggle only if OnlinePractic is unlocked, and it always
    /// makes the panel fully visible. Without autoOpen, nothing changes beyond Init.
    /// </summary>
    private IEnumerator SetStatue(bool autoOpen = false)
    {
        Init();
        if (autoOpen)
        {
            if(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnlinePractic))
               btn_online.GetComponent<UIToggle>().Set(true);
            panel.alpha = 1f;
        }
        yield break;
    }

    /// <summary>
    /// Must be started as a coroutine; it reveals the panel 0.05 s later.
    /// </summary>
    public IEnumerator ShowOffline()
    {
        yield return new WaitForSeconds(0.05f);
        GetComponent<UIPanel>().alpha = 1f;
    }

    public void HidenPanel()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIOnlinePracticePanel);
    }

    /// <summary>
    /// Refuses in maps that cannot be left and during story instances. Otherwise it stops hanging
    /// and raises both find-monster flags before it checks targetPosition. When the monster map
    /// differs, it only hides the panel and switches scene; on the same map it closes and walks at
    /// once.
    /// </summary>
    public void OnBtnGoClick(GameObject go)
    {
        if (MiracleGameManager.Instance.CheckMapIsPlayingNoquit())
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001411));
            return;
        }

        if (MiracleHero.Instance.OnLineHeroRole.isInStory)//正在剧情副本中
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5217).cn);
            return;
        }

        CloseItemDetial();
        MiraclePlayerHangController hangPlayer = MiracleGameManager.Instance.MainPlayerHangController;
        hangPlayer.StopHang();
        MiracleGameManager.Instance.GameUI.UpdateHungText();
        ExpFlowManager.Instance.isStartFindMonster = true;
        MiracleHero.Instance.OnLineHeroRole.isStartFindMonster = true;
        if (string.IsNullOrEmpty(targetPosition))
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(901).cn);
            return;
        }
        string[] posInfo = targetPosition.Split('#');
        if (MiracleHero.Instance.OnLineHeroRole.mapId != monsterMapId)
        {
            DebugUtil.Log("<color=yellow>怪物不在当前地图,先跳转地图</color>");
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIOnlinePracticePanel);
            ChangeScene(monsterMapId);
        }
        else
        {
            HidenPanel();
            FindMonster();
        }
    }
    /// <summary>
    /// scal is 1, so the division leaves v unchanged. The origin moves to the map centre: on a
    /// 200×100 map, (150,30) becomes (50,-20). It reads monsterMapId's map, although the error log
    /// prints the hero's current map ID.
    /// </summary>
    public Vector2 Server2ClientLocation(Vector2 v)
    {
        int scal = 1;
        MapInfo info = InfoMgr<MapInfo>.Instance.InfoDic[monsterMapId];
        DebugUtil.Log("mapid:" + monsterMapId);
        if (info == null)
        {
            DebugUtil.LogError("MAP 不存在" + MiracleHero.Instance.OnLineHeroRole.mapId);
            return Vector2.zero;
        }

        v /= (scal);
        float hwidth = info.width/ (scal * 2f);
        float hheiget = info.height/(scal * 2f);

        float x = v.x - hwidth;
        float y = v.y - hheiget;
        return new Vector2(x, y);
    }

    /// <summary>
    /// Each coordinate is multiplied by 0.1 before conversion, so "1234#567" becomes (123.4, 56.7).
    /// Both parts must be present and numeric, or the indexing or parsing throws.
    /// </summary>
    public void FindMonster()
    {
        if (string.IsNullOrEmpty(targetPosition))
        {
            return;
        }
        string[] posInfo = targetPosition.Split('#');
        //改用怪物坐标
        Vector2 v = ToolHelper.Instance.Server2ClientLocation(new Vector2(int.Parse(posInfo[0]) * 0.1f, int.Parse(posInfo[1]) * 0.1f));

        // Flips the hang setting rather than setting it to a fixed value.
        MiracleHero.Instance.OnLineHeroRole.Setting.IsHang = !MiracleHero.Instance.OnLineHeroRole.Setting.IsHang;
        MiraclePlayerHangController hangPlayer = MiracleGameManager.Instance.MainPlayerHangController;
        MiraclePlayerJoystickController JoyStickPlayer =null;
        if (null == pointMove) { pointMove = MiracleGameManager.Instance.MainPlayerMoveController; }
        if (null == JoyStickPlayer) {JoyStickPlayer = MiracleGameManager.Instance.MainPlayerJoystickController;    }

        // In joystick mode, the joystick controller is disabled and point movement is enabled so
        // the pathing call below takes effect.
        if (MiracleGameManager.Instance.IsUseJoyStick)
        {
            JoyStickPlayer.enabled = false;
            pointMove.enabled = true;
        }
        // Map y becomes world z on the ground plane y = 0.
        pointMove.FindTargetPos(new Vector3(v.x, 0, v.y), false, false);

        targetPosition = "";
    }

    public void ChangeScene(int m_MapId)
    {
        // The map ID is cast to uint for SwitchScenes.
        MiracleGameManager.Instance.SwitchScenes((uint)m_MapId);
    }


    /// <summary>
    /// Sends the claim-all request; GetPrizeExpWholeRes handles the reply. go defaults to null so
    /// code can call it directly.
    /// </summary>
    public void GetAllTenExpPoolReq(GameObject go = null)
    {
        DebugUtil.Log("提取全部十倍经验");
        CmdExpPoolGetPrizeExpWholeReq msg = new CmdExpPoolGetPrizeExpWholeReq();  //全部提取十倍经验
        byte[] sendBuffer = Message<ExpPool_GetPrizeExpWholeReq>.Instance.GetData(msg);
        NetClient.Instance.SendData(sendBuffer, true);
    }

    /// <summary>
    /// Claiming nothing is refused with text 5516. A LevelInfo entry must exist for the hero's
    /// level, or configInfo stays null and the cost line throws.
    /// </summary>
    public void PropConfirmBox()
    {
        if (MiracleHero.Instance.OnLineHeroRole.curPrizeExp == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5516).cn);
            return;
        }

        var dic = InfoMgr<LevelInfo>.Instance.InfoDic;
        LevelInfo configInfo = null;
        foreach (KeyValuePair<int, LevelInfo> pair in dic)
        {
            if (MiracleHero.Instance.OnLineHeroRole.level == pair.Key)
            {
                configInfo = pair.Value;
                break;
            }
        }

        float totalPrizeNum = MiracleHero.Instance.OnLineHeroRole.curPrizeExp;

        // The cost is banked experience divided by the level's practiceExp, times ConstData 311.
        // For example, 2500 / 1000 × 5 = 12.5, shown as 13.
        float needGem = (totalPrizeNum / (configInfo.practiceExp*1.0f)) * float.Parse(InfoMgr<ConstData>.Instance.GetInfo(311).constdata);
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
            string text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5515).cn, Mathf.CeilToInt((needGem)), MiracleHero.Instance.OnLineHeroRole.curPrizeExp);

            box.ShowBox(text, delegate()
            {
                // Compares the unrounded cost with tickets: 12.5 against 12 tickets goes to the
                // recharge prompt, as the displayed 13 suggests.
                if (needGem > MiracleHero.Instance.OnLineHeroRole.ticket)
                {
                    LinkToCharge();                   
                }
                else
                { 
                    GetAllTenExpPoolReq();
                }
            }, null, false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
        });
    }

    /// <summary>
/// 转到充值页面
/// </summary>
    public void LinkToCharge()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
        {
            string text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(626).cn);
            box.ShowBox(text, () =>
            {
                ShowReChargePanel();
            }, null, false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
        });
    }

    /// <summary>
    /// 展示灵钻充值界面
    /// </summary>
    public void ShowReChargePanel()
    {
        // Opens the treasure mall and passes 3 to ShowMainMail once the panel is ready.
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, (shopmanger) =>
        {
            shopmanger.ShowMainMail(3);
        });
    }
    public void OnBtnGetAllLeftExp(GameObject go)
    {
        //获得全部修炼经验

        PropConfirmBox();//打开消费弹出框
    }

    /// <summary>
    /// Shows text 903 with the practice item's name and the remaining uses. Confirming requests
    /// practice time with useItem set to true.
    /// </summary>
    public void ShowProBox(int leftTimes)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
            string text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(903).cn, InfoMgr<LanguageInfo>.Instance.GetInfo(InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(128).constdata)).nameID).cn, leftTimes);

            box.ShowBox(text, delegate()
            {
                GetTimeCmd(true);
                DebugUtil.Log("leftTimes:" + leftTimes);
            }, null, false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
        });
    }

    /// <summary>
    /// Builds this week's allowance from the days counted times (ConstData 127 plus the VIP extra),
    /// then subtracts the used count.
    /// </summary>
    public void OnUseItemClick(GameObject go)
    {
        int useCount = 0;
        int timesNow = Singleton<MiracleTime>.Instance.CurDayOfWeek;
        int maxUseCountPerDayNoVip = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(127).constdata);
        DebugUtil.Log("<color=red>今天服务器的星期：" + timesNow + "</color>");

        // The Unix epoch is built with unspecified kind, which ToLocalTime treats as UTC before
        // converting the creation time to local time.
        DateTime timeStampInTime = new DateTime(1970, 1, 1, 0, 0, 0);
        DateTime roleCreationLocalTime;
        DateTime roleCreationTime = timeStampInTime.AddSeconds(MiracleHero.Instance.OnLineHeroRole.roleCreatTime);
        roleCreationLocalTime = roleCreationTime.ToLocalTime();
        DebugUtil.Log("角色创建时间:" + ToolHelper.Instance.ConverToLocaltime(MiracleHero.Instance.OnLineHeroRole.roleCreatTime));
        int roleCreationDayOfWeek = Convert.ToInt32(roleCreationLocalTime.DayOfWeek);
        DebugUtil.Log("createDayOfWeek:"+roleCreationDayOfWeek+"perDayUse:"+maxUseCountPerDayNoVip);
        // For a role created this week, only the days since creation count. Sunday (0) maps to 7,
        // so a Wednesday (3) role on Friday (5) counts 3 days.
        if (MiracleTime.Instance.IsSameWeek(MiracleHero.Instance.OnLineHeroRole.roleCreatTime))//如果角色时间在本周内
        {
            if (roleCreationDayOfWeek == 0)
            {
                roleCreationDayOfWeek = 7;
            }
            timesNow = timesNow - roleCreationDayOfWeek + 1;
            DebugUtil.Log("创建角色日期是当前周，需要清除本周,已过天数：" + timesNow);
        }
        // In a new week, it resets the local used count and sets the stored maximum to days times
        // the base per-day uses, without the VIP extra.
        if (!MiracleTime.Instance.IsSameWeek(MiracleHero.Instance.OnLineHeroRole.lastPrizeExpUseItemMaxTime))
        {
            MiracleHero.Instance.OnLineHeroRole.curItemUseCount = 0; MiracleHero.Instance.OnLineHeroRole.curPrizeExpUseItemMax = (uint)(timesNow * maxUseCountPerDayNoVip);
        }


        DebugUtil.Log("使用次数：" + MiracleHero.Instance.OnLineHeroRole.curItemUseCount + " 使用上限：" +
                      timesNow * (maxUseCountPerDayNoVip + GetVIPExpCount()));


        // Set before the early returns below, so UpdateUseItemSuccessInfo always sees the latest
        // allowance. For example, 3 days × (2 + 1) = 9 uses; with 4 used, 5 remain.
        weekUseLimit = timesNow*(maxUseCountPerDayNoVip + GetVIPExpCount());
        useCount = timesNow*(maxUseCountPerDayNoVip + GetVIPExpCount()) - (int) MiracleHero.Instance.OnLineHeroRole.curItemUseCount;

        if (useCount <= 0)
        {
            useCount = 0;
        }

        int noListCount = 0;
       
            int guideItemID = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(128).constdata);
            ExpSealCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(guideItemID);

        ItemInfo expItem = InfoMgr<ItemInfo>.Instance.GetInfo(guideItemID);
        // Having no item opens the purchase box before the allowance is checked.
        if (ExpSealCount == 0)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(expItem, MiracleEnumType.UIType.UIOnlinePracticePanel, null, true);
            
            return;
        }
        if (useCount == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(902).cn);
            return;
        }
        // Stops at the first bag entry whose item ID matches. Reaching the last entry without a
        // match opens the purchase box with UINone; an empty bag shows nothing.
        foreach (KeyValuePair<uint, MiracleItemInfo> pair in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic)
        {
            noListCount = noListCount + 1; 
            ItemInfo exp = InfoMgr<ItemInfo>.Instance.GetInfo(pair.Value.infoId);
            if (exp.itemId == int.Parse(InfoMgr<ConstData>.Instance.GetInfo(128).constdata))
            {
                DebugUtil.Log("道具名:" + Singleton<MiracleLanguageManager>.Instance.GetText(exp.nameID)+  "   shopLink:" + exp.shopLink + "  itemId:" + exp.itemId);
                itemInfo = pair.Value;
                ShowProBox(useCount);

                break;
            }
            else if (noListCount == MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Keys.Count)
            {
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(expItem, MiracleEnumType.UIType.UINone, null, true);
                break;
            }
        }
    }

    /// <summary>
    /// Asks the server for practice time; useItem tells it whether to consume the practice item.
    /// </summary>
    public void GetTimeCmd(bool useitem)
    {
        DebugUtil.Log("获取半小时修炼时间");
        CmdExpPoolGainPrizeTimeReq msg = new CmdExpPoolGainPrizeTimeReq();  //获取半小时经验罐
        msg.useItem = useitem;
        byte[] sendBuffer = Message<ExpPoolGainPrizeTimeReq>.Instance.GetData(msg);
        NetClient.Instance.SendData(sendBuffer, true);
    }

    public void UpdateUseItemSuccessInfo()
    {
        // Rewrites whichever confirm box is active with the text-903 message and the new remaining
        // count.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
        {
            MiracleConfirmBox box = MiracleUIManager.Instance.GetUIRoot<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox);
            // The remaining count is this week's allowance from OnUseItemClick minus the used count,
            // kept at zero or above.
            box.m_label.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(903).cn, Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(128).constdata)).nameID), Mathf.Max(0, weekUseLimit - (int)MiracleHero.Instance.OnLineHeroRole.curItemUseCount));
            
        }
    }

    /// <summary>
    /// Sends one item-use request for the given backpack position and item ID; count defaults to 1.
    /// </summary>
    public void UseItem(uint pos, ulong itemId, uint count = 1)
    {
        CmdItemUseReq msg = new CmdItemUseReq();
        msg.pos = pos;
        msg.itemId = itemId;
        msg.count = count;
        byte[] sendBuffer = Message<ItemUseMessage>.Instance.GetData(msg);
        NetClient.Instance.SendData(sendBuffer, true);
    }

    public void ConfirmExit()
    {
        DebugUtil.Log("Use Item" + backpagInfo.itemId);
        // Relies on ExpSealCount from the most recent OnUseItemClick, not a fresh backpack count.
        if (ExpSealCount > 0)
        {
            UseItem((uint) backpagInfo.posy, (ulong) backpagInfo.itemId, 1);
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips("未找到该道具");
        }
        
    }

    public void NotAgree()
    {
        DebugUtil.Log("Cancle Click");

    }

    /// <summary>
    /// InvokeRepeating calls this by name, so renaming the method silently stops the refresh.
    /// </summary>
    public void UpdateTimer()
    {
        
        ShowExpAndTime(MiracleHero.Instance.OnLineHeroRole.curTotalPrizeTime, MiracleHero.Instance.OnLineHeroRole.curPrizeExp);
    }

    public void OnDisable()
    {
        CancelInvoke("UpdateTimer");
    }

    /// <summary>
    /// Removes the listener added in Start and clears the static Instance.
    /// </summary>
    public void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener((int)CmdExpPool.CmdExpPool_GetPrizeExpWholeRes, GetPrizeExpWholeRes);
        Instance = null;
    }

    /// <summary>
    /// Extra per-day uses from the hero's VIP info; 0 when there is none.
    /// </summary>
    public int GetVIPExpCount()
    {
        int __vipCountExpAdd = 0;
        VipPrivilegeInfo __vipInfo = MiracleHero.Instance.OnLineHeroRole.VipInfo;
        if (__vipInfo != null)
        {
            __vipCountExpAdd = __vipInfo.expUserUpper10;
            DebugUtil.Log("3倍经验球使用额外上限：" + __vipCountExpAdd);
        }

        return __vipCountExpAdd;
    }
    /// <summary>
    /// 响应剩余经验池反馈归0
    /// </summary>
    /// <param name="msg"></param>
    public void GetPrizeExpWholeRes(NetMsg msg)
    {
        // Decodes the protobuf reply and logs the experience added and tickets spent. It then
        // zeroes the local end time and banked experience before re-rendering, so the labels
        // refresh without waiting for the server.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdExpPoolGetPrizeExpWholeRes res = ProtoBuf.Serializer.Deserialize<CmdExpPoolGetPrizeExpWholeRes>(stream);
            DebugUtil.Log(string.Format("<color=yellow>AddExp：{0} CostTickets: {1}</color>", res.addExp, res.spendTicket));
            MiracleHero.Instance.OnLineHeroRole.curPrizeEndTime = 0;
            MiracleHero.Instance.OnLineHeroRole.curPrizeExp = 0;
            ShowExpAndTime(MiracleHero.Instance.OnLineHeroRole.curPrizeEndTime, MiracleHero.Instance.OnLineHeroRole.curPrizeExp);
        }
    }
    /// <summary>
    /// Shows details for the item configured in ConstData 128, not for a backpack entry.
    /// </summary>
    public void OnIconClick(GameObject go)
    {
        ShowItemDetails(InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(128).constdata)));
    }
    /// <summary>
    /// The item is handed to the detail box's consume view once the UIItemInfo panel is ready.
    /// </summary>
    public void ShowItemDetails(ItemInfo itemInfo)
    {

        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo,Vector3.zero);
        }
            );

    }

    /// <summary>
    /// Only logs the clicked object's name.
    /// </summary>
    public void OnTipsClick(GameObject go)
    {
        DebugUtil.Log(go.name);
    }
}
