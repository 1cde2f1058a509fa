/*
 * Drives one row of a daily activity list. On first use it caches the row's child widgets, then
 * fills them from a DailyActiveDataInfo and a count of times already taken. Clicks go three ways:
 * the row opens the detail panel, the go button sends the player into the activity by its type,
 * and the buy button buys extra entries. Most entry and buy paths end by sending a request through
 * NetClient, and many close the daily reward panel. Entry flows share the chosen instance id
 * through MiracleDailyActiveData.enterId, and buy-times responses redraw the row through InitInfo
 * while it is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Net;
using Proto;

/// <summary>
/// A row component: InitInfo fills it and may be called again on the same object, so every visible
/// field is reset or rewritten on each call.
/// </summary>
public class MiracleDailyRewardActItem : MonoBehaviour
{
    /// <summary>
    /// Set by Init. InitInfo checks it so the child lookups and click bindings run once per row.
    /// </summary>
    private bool hanveInit = false;
    /// <summary>
    /// InitInfo resets it to 0. GoThisTask adds one and uses the result as the vipBuyTimesInfo key,
    /// so 0 reads price entry 1.
    /// </summary>
    public int braveRetrunBuyJionTime = 0;
    /// <summary>
    /// When true, GoThisTask takes the paid-entry path and skips the dispatch by activity type.
    /// InitInfo resets it to false.
    /// </summary>
    public bool isbraveRetrunBuyJionTime = false;
    //文字 图片  
    private UISprite[] controlGrayList;//灰色文字
    private UILabel nameLab;
    private UILabel tiemsLab;
    private UILabel activeLab;
    /// <summary>
    /// Points at the same Btn_Go/Label component as goNameLab.
    /// </summary>
    public UILabel goLabel;

    private UISprite logoSpr;
    private UISprite typeSpr;
    private UISprite goObj;
    private UILabel goNameLab;
    private GameObject finishObj;
    private GameObject selectBgSpr;
    private GameObject buyBtn;

    [HideInInspector]
    public DailyActiveDataInfo activeInfo;
    /// <summary>
    /// Outline color of the go caption in the normal state, with RGB 175, 51 and 57 each taken over
    /// 255.
    /// </summary>
    private Color color1 = new Color(175f / 255f, 51f / 255f, 57f / 255f);

    private int HaveTakeTimes;
    private List<uint> level = new List<uint>();
    private MiracleDailyRewardManager mang;

    /// <summary>
    /// Holds the next-open text when the activity is closed today and is empty otherwise. The
    /// detail panel receives this text.
    /// </summary>
    UILabel nextOpenTimeLab;

    /// <summary>
    /// Init replaces the value with the child named "Sprite". InitInfo only touches it for activity
    /// IDs 19 and 7, so other rows keep whatever state it had.
    /// </summary>
    public GameObject m_RedTips;
    /// <summary>
    /// OnClickBuy sets this from the row's object name, and SendBuyDayTimesReqMsg reads it back to
    /// redraw.
    /// </summary>
    private int dailyActiveId;

    // Use this for initialization
    public void Init()
    {
        // Set first so that a later InitInfo does not run the lookups again. Every path below must
        // exist under the row, or GetComponent is called on a null Find result and throws.
        hanveInit = true;
        Transform transform = this.transform;

        //初始化对CAHCE 使用频繁的对象

        goObj = transform.Find("Btn_Go").GetComponent<UISprite>();
        goNameLab = transform.Find("Btn_Go/Label").GetComponent<UILabel>();
        
        logoSpr = transform.Find("EventLogoBG/EventLogo").GetComponent<UISprite>();

        buyBtn = transform.Find("Btn_Buy").gameObject;

       
        // Index 2 must be the go button, because SetUISprCol enables or disables that entry by
        // index.
        controlGrayList = new UISprite[4];
        controlGrayList[0] = transform.Find("UI_TypeMark").GetComponent<UISprite>();
        controlGrayList[1] = logoSpr;
        controlGrayList[2] = goObj;
        controlGrayList[3] = buyBtn.GetComponent<UISprite>();

        nameLab = transform.Find("Label_Name").GetComponent<UILabel>();
        tiemsLab = transform.Find("Label_Time").GetComponent<UILabel>();
        activeLab = transform.Find("Label_Activity").GetComponent<UILabel>();
        goLabel = transform.Find("Btn_Go/Label").GetComponent<UILabel>();

        typeSpr = transform.Find("UI_TypeMark").GetComponent<UISprite>();
        selectBgSpr = transform.Find("BG_Selecet").gameObject;
        finishObj = transform.Find("FinishObj").gameObject;
        // Overwrites any value assigned to the public field from outside before Init ran.
        m_RedTips = transform.Find("Sprite").gameObject;
        nextOpenTimeLab = transform.Find("Label_OpenTime").GetComponent<UILabel>();

        // The go button runs GoThisTask, a click on the row itself runs OnClickSelect (the detail
        // panel), and the buy button runs OnClickBuy.
        UIEventListener.Get(goObj.gameObject).onClick=GoThisTask;
        UIEventListener.Get(this.gameObject).onClick = OnClickSelect;
        UIEventListener.Get(buyBtn).onClick = OnClickBuy;

	}
    /// <summary>
    /// Swaps each listed sprite's atlas for its normal or gray version through ToolHelper, then
    /// sets the go caption's colors. Passing false gives the locked look.
    /// </summary>
    public void SetUISprCol(bool isNormal)
    {
        for (int i = 0; i < controlGrayList.Length - 1; i++)
        {
            controlGrayList[i].atlas = isNormal ? Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(controlGrayList[i].atlas) : Singleton<ToolHelper>.Instance.ReplaceAtlasGray(controlGrayList[i].atlas);
        }
        // Disabling the component stops the go button sprite from drawing, while its GameObject
        // and label stay active.
        controlGrayList[2].enabled = isNormal;


        // Normal uses white text with the red outline from color1. Gray uses
        // ToolHelper.unEnoughColor with a black outline.
        goNameLab.color = isNormal ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        goNameLab.effectColor = isNormal ? color1 : Color.black;
    }

    /// <summary>
    /// Full redraw of the row. It runs on first display, after buy responses and after
    /// SendBuyDayTimesReqMsg. Init runs lazily if needed.
    /// </summary>
    public void InitInfo(DailyActiveDataInfo info, int haveTakeTimes)
    {
        if (!hanveInit) Init();

        // The row is renamed to the activity ID. OnClickBuy reads this name back from the buy
        // button's parent to find the activity, so Btn_Buy must stay a direct child of the row.
        this.gameObject.name = info.ID.ToString();
        activeInfo = info;

        nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(activeInfo.nameid);
        int curMaxTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(activeInfo);

        // Clamps the count to the maximum, so 7 taken with a maximum of 5 shows 5/5. The equality
        // test in the last branch relies on this clamp.
        if (haveTakeTimes > curMaxTimes) haveTakeTimes = curMaxTimes;

        // Defaults are restored before the branches, because the row is reused and earlier calls
        // may have hidden the go button or changed its caption.
        braveRetrunBuyJionTime = 0;
        isbraveRetrunBuyJionTime = false;
        goLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(427);
        ControlGoBtnShow(true);
        if (info.ID == 13)
        {
            // Activity ID 13 shows a remaining time in hours instead of a count. CheckTime runs
            // first, then the go button hides once the hero's remaining battle time reaches 0.
            Singleton<MiracleBattleInstanceMessage>.Instance.CheckTime();
            tiemsLab.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime <= 0)
            {
                ControlGoBtnShow(false);
            }
        }
        else if (info.ID == 9)
        {
            // Activity ID 9 shows taken/max and hides the go button once the count reaches the
            // maximum.
            tiemsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, haveTakeTimes, curMaxTimes);
            ControlGoBtnShow(haveTakeTimes >= curMaxTimes ? false : true);
        }
        else if (info.ID == 3)
        {
            // Activity ID 3 shows the same count format. It only ever hides the go button and
            // never re-shows it, which is already done by the reset above.
            tiemsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, haveTakeTimes, curMaxTimes);
            if (haveTakeTimes >= curMaxTimes)
            {
                ControlGoBtnShow(false);
            }
        }
        else if (curMaxTimes == 999 || curMaxTimes == 0)
        {
            // A maximum of 999 or 0 shows fixed text 838 instead of a count, and the go button
            // stays shown. IDs 13, 9 and 3 are tested first, so they still show counts even with
            // such a maximum.
            tiemsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(838);
        }
        else if (info.ID == 4 || info.ID == 5)
        {
            // IDs 4 and 5 get the same count-and-hide handling as ID 9.
            tiemsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, haveTakeTimes, curMaxTimes);
            ControlGoBtnShow(haveTakeTimes >= curMaxTimes ? false : true);
        }
        else
        {
            tiemsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, haveTakeTimes, curMaxTimes);
            // Equality is enough here because the clamp above keeps the count at or below the
            // maximum. For example, 3 of 3 hides the button and 2 of 3 leaves it.
            if (haveTakeTimes == curMaxTimes)
            {
                ControlGoBtnShow(false);
            }
        }

        HaveTakeTimes = haveTakeTimes;

        // iconstr needs at least two entries: the first is the type mark and the second is the
        // logo.
        typeSpr.spriteName = activeInfo.iconstr[0];
        logoSpr.spriteName = activeInfo.iconstr[1];
       

        DailyActiveRewardInfo drinfo = Singleton<MiracleDailyActiveData>.Instance.GetRewardInfoBy_DataInfo(info);
        // Activity points are shown as earned over possible. With singlescore 10, maxtimes 5 and 2
        // times taken for the reward ID, the text reads "20/50". The earned part uses the reward's
        // own take count, not the haveTakeTimes argument.
        if (drinfo != null && drinfo.singlescore != 0)
        {
            activeLab.text = (Singleton<MiracleDailyActiveData>.Instance.GetActiveHaveTakeTimes((uint)drinfo.ID) * drinfo.singlescore).ToString()
                                   + "/" + (drinfo.singlescore * drinfo.maxtimes).ToString();
        }
        else
        {
            activeLab.text = "0/0";
        }



        // When the activity is open today, the lock state decides the gray look and the go
        // caption. When it is closed, the go button is hidden and the next open date is shown.
        if (Singleton<MiracleDailyActiveData>.Instance.IsActiveTodyOpen(info.openDate))	//开放时间
        {
            // True when HaveUnLockItem returns false, which means the activity is still locked
            // despite the variable's name.
            bool isunlockLevel = !Singleton<MiracleDailyActiveData>.Instance.HaveUnLockItem(activeInfo);//未解锁



            this.SetUISprCol(!isunlockLevel);


            // A locked row keeps its go button visible but drops its collider, so clicks never
            // reach GoThisTask.
            goObj.collider.enabled = !isunlockLevel;

            if (isunlockLevel)
            {
                // The argument is always true here. A locked row therefore shows the button with
                // its level caption instead of the finish mark, overriding any count branch above.
                ControlGoBtnShow(isunlockLevel);

                int nextlevel = Singleton<MiracleDailyActiveData>.Instance.HaveUnLockItem_Lv(info);
                // The caption names the required level, returned by HaveUnLockItem_Lv and
                // formatted by GetCurLvlShowName.
                goNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5840, new object[] { Singleton<ToolHelper>.Instance.GetCurLvlShowName(nextlevel) });
            }
            else
                goNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(427);

            nextOpenTimeLab.text = string.Empty;
        }
        else
        {


            // Only the go button is hidden. finishObj keeps the state left by the earlier
            // ControlGoBtnShow calls.
            goObj.gameObject.SetActive(false);
            nextOpenTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5738, new object[] { Singleton<MiracleDailyActiveData>.Instance.GetActiveTodyOpen(info.openDate) });
        }

        // Visibility of the buy button also gates both buy-response handlers, which only redraw
        // rows whose buy button is active.
        bool haveBuyBtn = Singleton<MiracleDailyActiveData>.Instance.IsBuyActivityTimes(info);
        buyBtn.SetActive(haveBuyBtn);

        if (info.ID == 19)   //单人（人数）
        {
            // Only IDs 19 and 7 drive the red dot, each from its own reward flag on
            // MiracleDailyActiveData.
            m_RedTips.SetActive(Singleton<MiracleDailyActiveData>.Instance.HaveSingleInstanceReward);
        }
        else if (info.ID == 7)
        {
            m_RedTips.SetActive(Singleton<MiracleDailyActiveData>.Instance.HaveClimbTowerInstanceReward);
        }

    }

    //竞技场的次数限制
    public void By_JJCTime()
    {
        // Sends an arena buy-times request with no fields set. OnCmdArenaInstance_BuyTimesRes
        // handles the reply.
        Proto.CmdArenaInstanceBuyTimesReq cmd = new CmdArenaInstanceBuyTimesReq();
        byte[] message = Message<ArenaBuyTimesReqMessage>.Instance.GetData<CmdArenaInstanceBuyTimesReq>(cmd);
        NetClient.Instance.SendData(message);
    }

    /// <summary>
    /// Keeps the go button and the finish mark mutually exclusive: one is shown exactly when the
    /// other is hidden.
    /// </summary>
    public void ControlGoBtnShow(bool isShow)
    {
        // Compares with activeSelf first, so SetActive is only called on an actual change.
        if (isShow != goObj.gameObject.activeSelf)
            goObj.gameObject.SetActive(isShow);

        finishObj.SetActive(!isShow);

    }
    /// <summary>
    /// The target activity ID comes from GetbraveRetrunActiveID, not from this row. The reply
    /// reaches OnCmdActivityInstance_BuyTimesRes.
    /// </summary>
    public void ByBraveRetrunTimes()
    {
        Proto.CmdActivityInstanceBuyTimesReq cmd = new CmdActivityInstanceBuyTimesReq();
        cmd.activityId = (uint)Singleton<MiracleDailyActiveData>.Instance.GetbraveRetrunActiveID();
        byte[] message = Message<ActivityInstanceBuyTimesReqMessage>.Instance.GetData<CmdActivityInstanceBuyTimesReq>(cmd);
        NetClient.Instance.SendData(message);
    }

    public void GoThisTask(GameObject go = null)
    {
        // Ends hanging on every click before any branch runs, including branches that then stop
        // with an error tip.
        MiracleHangerControl.Instance.EndHang(false);
        long needScore;

        if (isbraveRetrunBuyJionTime)
        {
            // The price is looked up for the next purchase. If the hero's tickets fall short, the
            // exchange box opens with the shortfall: a price of 50 against 30 tickets asks for 20.
            vipBuyTimesInfo priveInfo = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(this.braveRetrunBuyJionTime + 1);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < priveInfo.braveReturnPrive)
            {
                needScore = priveInfo.braveReturnPrive - Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
                Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)needScore, 3);
            } 
            else
            {
                // The confirm box is placed at z -800. Only its confirm callback sends the buy
                // request.
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox,new Vector3(0, 0, -800), (confirmInstanceEnter) =>
                    {
             
                        string contenStr = Singleton<MiracleLanguageManager>.Instance.GetText(5347, priveInfo.braveReturnPrive);

                        confirmInstanceEnter.ShowBox(contenStr, () =>
                        {
                            ByBraveRetrunTimes();
                        });
                    });
           }
        }
        else
        {

            //诡异的点击所用
            MiracleUIItemBoxInfo info = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            // Closes the item info panel if it is open and active before moving on.
            if (info != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                info.Close();
            }

            if (activeInfo.type == (int)MiracleEnumType.ActivityType.ClimbTower)    //爬塔
            {
                // Climb-tower activities 4 and 5 open the detail panel, the same as a row click.
                // Every other tower activity goes to EnterRefinTowerInstance with its targetId.
                if (activeInfo.ID == 4 || activeInfo.ID == 5)
                {
                    Singleton<MiracleDailyActiveData>.Instance.DailyManager.OnClickOpenActiveDetailInfo(activeInfo, this.selectBgSpr, activeLab.text, this.nextOpenTimeLab.text);
                    return;
                }
                EnterRefinTowerInstance(activeInfo.targetId);
            }
            else if (activeInfo.type == (int)MiracleEnumType.ActivityType.PQG)  //破曲之镜
            {
                // Matching is tried first. Only when MathActiveByEventIDPQG returns false does the
                // code go on to the direct-entry checks below.
                if (!MathActiveByEventIDPQG((int)MiracleEnumType.ActivityTypeID.PQG, InstanceType.InstanceType_Activity))
                {

                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BraveReturn))
                    {
                        // A missing function push shows text 5091 and stops.
                        MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5091).cn);
                        return;
                    }

                    // A team member who has not temporarily left must do so before a solo entry.
                    // If no event config matches the hero's level, or the config is missing from
                    // the dictionary, only the temporary leave is requested and no entry follows.
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && (!Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)))
                    {
                        int desMapInfoId = EventInstanceId((int)MiracleEnumType.ActivityTypeID.PQG);

                        if (desMapInfoId > 0)
                        {

                            if (InfoMgr<MiracleEventInfo>.Instance.InfoDic.ContainsKey(desMapInfoId))
                            {
                                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                                    {
                                        // The confirm text names the destination map, found
                                        // through the event's mapId and the BigMapInfo nameLanID.
                                        BigMapInfo desMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(InfoMgr<MiracleEventInfo>.Instance.InfoDic[desMapInfoId].mapId);

                                        string strtips = Singleton<MiracleLanguageManager>.Instance.GetText(777, Singleton<MiracleLanguageManager>.Instance.GetText(desMapInfo.nameLanID));

                                        box.ShowBox(strtips, () =>
                                        {

                                            // The temporary leave and the entry request are sent
                                            // back to back, without waiting for a reply to the
                                            // leave.
                                            Singleton<MiracleTeamMessage>.Instance.ReqTempLeave();

                                            EnterActivityInstance_Activity((int)MiracleEnumType.ActivityTypeID.PQG);
                                        });
                                    });
                            }
                            else
                            {
                                Singleton<MiracleTeamMessage>.Instance.ReqTempLeave();
                            }
                        }
                        else
                        {
                            Singleton<MiracleTeamMessage>.Instance.ReqTempLeave();
                        }
                    }
                    else
                    {
                        EnterActivityInstance_Activity((int)MiracleEnumType.ActivityTypeID.PQG);
                    }
                };
            }
            else if (activeInfo.type == (int)MiracleEnumType.ActivityType.AncientBattle)    //古战场 CmdBattleInstanceInfoReq
            {

                // Ancient battle checks run in this order, each stopping with a tip: a config must
                // exist, the start condition must be met (IsUnstart against the value parsed from
                // ConstData entry 205), then time must remain.
                AncientBattleInfo curInfo = Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo();

                if (curInfo == null)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091));
                    return;
                }

                if (Singleton<MiracleDailyActiveData>.Instance.IsUnstart(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata)))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391));
                    return;
                }

                // On a new server day, the stored timestamp and the hero's remaining time are
                // reset locally to curInfo.dayTime, so the zero check below sees the fresh
                // allowance.
                if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleBattleInstanceMessage>.Instance.time))
                {
                    Singleton<MiracleBattleInstanceMessage>.Instance.time = Singleton<MiracleTime>.Instance.CurServerTime;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime = (uint)curInfo.dayTime;
                }
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime == 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(392));
                    return;
                }
             
                // In a team, the player must confirm leaving it. ConfirmLeaveTeamEnterBattle then
                // leaves and sends the entry request.
                if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box)=>{
                       
                        string strtips=Singleton<MiracleLanguageManager>.Instance.GetText(520);
                        box.ShowBox(strtips,ConfirmLeaveTeamEnterBattle);
                    });
                    
                }
                else
                {
                    SendEnterBattleMsg();
                }
            }
            else if (activeInfo.type == (int)MiracleEnumType.ActivityType.Decipherment) //越阶寻宝
            {
                // Moves the hero to map 150 and closes the daily panel. If the hero is already on
                // map 150, a tip is shown instead.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId != 150)
                {
                    MiracleTaskMoveControl.Instance.SwitchChangeScene(150);
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5260));
                }
            }
            else if (activeInfo.type == (int)MiracleEnumType.ActivityType.CaptureMonth)   //捕捉许愿兽
            {
                // Opens the capture panel and runs its horse-state button handler with a null
                // sender.
                MiracleUIManager.Instance.ShowPanel<MiralceUICaptureMounts>(MiracleEnumType.UIType.UICaptureMounts, Vector3.zero, (box) =>
                    {
                        box.HorseStateBtn_Event(null);
                    });
            } 
            else if (activeInfo.type == (int)MiracleEnumType.ActivityType.Practice)//野外修行
            {

                // Practice is gated by a function push. When it is closed, the tip shows the
                // push's condition text.
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnlinePractic))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.OnlinePractic));
                    return;
                }

                // The daily panel is closed before the practice panel opens.
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
                MiracleUIManager.Instance.ShowPanel<UIOnlinePracticePanel>(MiracleEnumType.UIType.UIOnlinePracticePanel, Vector3.zero, (practice) =>
                {
                    practice.ShowPanle(true);
                });
            
        
            }
            else if (activeInfo.type == 28)//卡利马神庙
            {
                DebugUtil.Log("enter 卡利马");
                MiracleUIManager.Instance.ShowPanel<MiracleUIKalimaControl>(MiracleEnumType.UIType.UIKalimaTemple, Vector3.zero, (instance) =>
                {
                    // The panel instance is stored on KalimaTempleData before ShowMenu runs.
                    Singleton<KalimaTempleData>.Instance.kalimaControl = instance;

                    instance.ShowMenu();
                });
            }
            else
            {
                // Any other activity type is handed to MiracleDailyActiveData.OnClickSelect.
                Singleton<MiracleDailyActiveData>.Instance.OnClickSelect(activeInfo);
            }
        }
    }

    //队长离队
    public void SendTemoLeaveReq()
    {
    }
    //事件副本
    public int EventInstanceId(int eventid)
    {
        // Returns the id of the first MiracleEventInfo with this eventid whose level range holds
        // the hero's level, inclusive at both ends, or -1 when none does. Level 40 matches a 30–49
        // entry, and overlapping ranges resolve by dictionary order.
        foreach (MiracleEventInfo info in InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values)
        {
            if (info.eventid == eventid && info.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && info.lvMax >= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                return info.id;
            }

        }
        return -1;

    }
    /// <summary>
    /// Runs in three stages. A pending event reward opens the reward view, a reward flag on
    /// MiracleEventMessage opens it too, and otherwise the instance is resolved and entered,
    /// subject to its ticket.
    /// </summary>
    public void EnterActivityInstance_Activity(int eventID)
    {

        // EventInstanceId may return -1 here, and that value is passed to GetReward as is.
        if (MiracleEventClick.Instance.GetReward((InstanceType.InstanceType_Activity), EventInstanceId(eventID)))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
            MiracleEventClick.Instance.OpenReward();
        }
        else if (Singleton<MiracleEventMessage>.Instance.reward)
        {
            OpenRewardPanel();
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
        }
        else
        {
            int curInfoId = EventInstanceId(eventID);
            if (curInfoId != -1)
            {
                // enterId is stored before the ticket check. EnterInstance and PropMessageBox read
                // the id back from here.
                Singleton<MiracleDailyActiveData>.Instance.enterId = curInfoId;

                MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(curInfoId);
                // A ticket item id of 0 means no ticket is needed. Otherwise at least one must be
                // in the backpack, or TicketNumTips runs.
                if (info.ticket != 0)
                {
                    int haveNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.ticket);
                    if (haveNum == 0)
                    {
                        TicketNumTips(info);
                    }
                    else
                    {
                        EnterInstance();
                    }

                }
                else
                {
                    EnterInstance();
                }

            }
            else
            {
                // No level-matching event config shows text 90004901.
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90004901));
            }

        }
    }



    /// <summary>
    /// Shows confirm text 1080 unless the key is already in twiceTipsHashSet, in which case it
    /// enters directly. The same key string goes to ShowBox, so the two strings must stay equal.
    /// </summary>
    public void PropMessageBox()
    {
        string msg = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(1080).cn);
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleDailyRewardBreaveReturn"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                box.ShowBox(msg, EnterInstance, null, true, "MiracleDailyRewardBreaveReturn");

            });
        }
        else
        {
            EnterInstance();
        }
    }
    /// <summary>
    /// Reads the instance from enterId, which must have been set before, and checks the ticket
    /// again, since it can be reached through PropMessageBox's callback.
    /// </summary>
    public void EnterInstance()
    {
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(Singleton<MiracleDailyActiveData>.Instance.enterId);
        if (info.ticket != 0)
        {
            int haveNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.ticket);
            if (haveNum > 0)
            {
                EnterInstanceReq(info);
            }
            else
            {
                TicketNumTips(info);
            }
        }
        else
        {
            EnterInstanceReq(info);
        }
    }

    /// <summary>
    /// Shows a tip naming the missing ticket item, then opens the item need box tied to the daily
    /// reward panel.
    /// </summary>
    public void TicketNumTips(MiracleEventInfo info)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.ticket);
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5022, Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID)));

        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIDailyActivityReward, null, true);
    }

    public void EnterInstanceReq(MiracleEventInfo info)
    {
        // An active task path is stopped before entering, so auto-movement does not carry the hero
        // elsewhere.
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)//拦截（去到其他地方）
        {
            MiracleTaskMoveControl.Instance.StopTask();
        }

        CmdActivityInstanceEnterReq cmd = new CmdActivityInstanceEnterReq();
        cmd.insInfoId = info.id;
        byte[] message = Message<EnterEventInstace>.Instance.GetData<CmdActivityInstanceEnterReq>(cmd);
        NetClient.Instance.SendData(message);

        // The panel closes right after sending, without waiting for the server's reply.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
    }

    //开启奖励窗口
    private void OpenRewardPanel()
    {
        // Same call as the first branch in EnterActivityInstance_Activity, but without closing the
        // panel.
        MiracleEventClick.Instance.OpenReward();

    }

    //爬塔
    public void EnterRefinTowerInstance(int activityID)
    {

        // A team leader enters the team instance after a chain of checks. A player with no team
        // gets the team panel instead. A member who is not the leader gets text 5080.
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            if (Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
            {
                TeamInstanceInfo tempTeamInfo=null;
                // Returns the count already passed, and the matching config through out. Remaining
                // equals times minus passed: 2 minus 2 is 0, which is below 1, so text 819 is
                // shown.
                int temptime = Singleton<MiracleTeamMessage>.Instance.GetTeamInstancePassTime(activityID, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level,out tempTeamInfo);

                if (tempTeamInfo!=null &&  tempTeamInfo.times - temptime< 1)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819));
                }
                else
                {
                    List<string> memberOffine = new List<string>();
                    List<string> leavingAction = new List<string>();

                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                    {
                        // The first LeaderInfo entry must be the online hero. Otherwise text 5080
                        // is shown.
                        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {

                            List<string> memberLevelDown = new List<string>();
                            // One pass over the other members collects three lists: offline
                            // members, members whose state is 1, and members below the instance's
                            // lvMin.
                            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                            {
                                MiracleTeam temp = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                                if (!temp.isOnline)
                                {
                                    memberOffine.Add(temp.name);

                                }
                                
                                if (temp.state == 1)
                                {
                                    // The names carry a trailing comma so they can be joined
                                    // later.
                                    leavingAction.Add(temp.name + ",");
                                }
                                
                                if (tempTeamInfo != null && temp.level < tempTeamInfo.lvMin)
                                {
                                    memberLevelDown.Add(temp.name);
                                }
                            }
                            // Offline members block entry first. Next come low-level members, the
                            // leader's ticket, team size, and finally members with state 1.
                            if (memberOffine.Count == 0)
                            {
                                if (memberLevelDown.Count>0)
                                {
                                     MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003415)); 
                                     return;
                                }


                                if (tempTeamInfo!=null&&tempTeamInfo.ticket != 0)
                                {
                                    // Only the leader's backpack is checked for the ticket.
                                    int needTicket = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(tempTeamInfo.ticket);
                                    if (needTicket <= 0)
                                    {
                                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6121));//显示
                                        return;
                                    }

                                }
                                // The team size counts leaders plus others and must reach
                                // tempTeamInfo.teamNum, or text 5081 is shown.
                                int teamNum  = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;

                                if (tempTeamInfo == null)
                                {
                                    Debug.LogError("当前副本不存在");
                                }
                                else
                                {
                                    if (teamNum >= tempTeamInfo.teamNum)
                                    {
                                        if (leavingAction.Count == 0)
                                        {


                                            // Confirm states are cleared and the leader is marked
                                            // confirmed before the entry request. A fresh GUID is
                                            // then stored as both the last and the current confirm
                                            // id, and the event is published after these are set.
                                            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm();
                                            Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, true);


                                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209));
                                            CmdTeamInstanceEnterReq cmd = new CmdTeamInstanceEnterReq();


                                            cmd.infoId = tempTeamInfo.id;
                                            byte[] message = Message<TeamInstanceMessage>.Instance.GetData<CmdTeamInstanceEnterReq>(cmd);

                                            NetClient.Instance.SendData(message);

                                            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = true;
                                            Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid = Guid.NewGuid().ToString();
                                            Singleton<MiracleTeamMessage>.Instance.curTeamMemberConfirmGuid = Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid;


                                            MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
                                        }
                                        else
                                        {
                                            // Drops the last name's trailing comma, then pads the
                                            // list to three entries. For example, "A," and "B,"
                                            // become "A,B" followed by an empty entry and the text
                                            // 778.
                                            if (leavingAction.Count > 0)
                                                leavingAction[leavingAction.Count - 1] = leavingAction[leavingAction.Count - 1].Trim(new char[] { ',' });

                                            while (leavingAction.Count < 3)
                                            {
                                                leavingAction.Add(string.Empty);
                                            }

                                            string msgg = string.Empty;

                                            for (int i = 0; i < leavingAction.Count; i++)
                                            {
                                                msgg += leavingAction[i];
                                            }

                                            MiracleUIManager.Instance.OpenErrorTips(msgg + Singleton<MiracleLanguageManager>.Instance.GetText(778, Singleton<MiracleLanguageManager>.Instance.GetText(tempTeamInfo.nameId)));
                                        }
                                    }
                                  else
                                  {
                                      MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5081));
                                      return;
                                  }
                                    

                                 
                                }
                            }
                            else
                            {
                                

                                for (int i = 0; i < memberOffine.Count; i++)
                                {
                                     // Each offline member gets a separate tip.
                                     MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5086, memberOffine[i])); 
                                }
                            }
                        }
                        else
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5080));
                        }
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5079));
                    }
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5080));
            }

        }
        else
        {
            // Without a team, a null instance opens team panel page 1 for the activity's targetId.
            // Otherwise the panel searches teams for that instance id.
            TeamInstanceInfo info = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(activityID, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level, true);
            MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, (team) =>
            {

                if (info == null)
                {
                    team.OpenPanel(1, activeInfo.targetId);
                }
                else
                {
                    team.TurnToSearchTeamSpecificActivity(info.id);
                }
            });

        }
    }
    /// <summary>
    /// Returns the id of the first TeamInstanceInfo whose activeId matches and whose level range
    /// holds the leader's level, inclusive, or 0 when none does.
    /// </summary>
    public int FindEventInfoid(int activityID)
    {
        foreach (TeamInstanceInfo info in InfoMgr<TeamInstanceInfo>.Instance.InfoDic.Values)
        {

            // Fetches the same entry again by its id through InfoMgr.
            TeamInstanceInfo tempInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.id);
            if (tempInfo.activeId == activityID && tempInfo.lvMin <= MaxTeamLevel() && MaxTeamLevel() <= tempInfo.lvMax)
            {
                return tempInfo.id;
            }

        }

        return 0;

    }
    private int MaxTeamLevel()

    {
        // The level of the first LeaderInfo entry. The list must be non-empty, so this needs a
        // team.
        return (int)Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level;

    }
    public bool CheckLevel(uint level, int low, int high)
    {
        // Both ends are inclusive. Comparing uint with int promotes both to long, so level 30 with
        // a range of 30–49 is true.
        return level >= low && level <= high;
    }


    /// <summary>
    /// Sends a match info request for one instance id and its instance type.
    /// </summary>
    public void SendMatchMsg(int insInfoId, InstanceType insType)
    {
        CmdMatchInstanceMatchInfoReq cmd = new CmdMatchInstanceMatchInfoReq();
        cmd.insInfoId = insInfoId;
        cmd.insType = (int)insType;
        byte[] message = Message<MatchInfoReqMessage>.Instance.GetData<CmdMatchInstanceMatchInfoReq>(cmd);

        NetClient.Instance.SendData(message);
    }
    /// <summary>
    /// Returns true only when a match request was sent. isMatch holds the flag of the last entry
    /// with this id that was examined, so a later non-matchable entry can turn it back to false
    /// without a tip.
    /// </summary>
    public bool MathActiveByEventIDPQG(int eventID, InstanceType insType)
    {

        int activeId = 0;
        bool isMatch = false;
        switch (insType)
        {
            case InstanceType.InstanceType_Activity:
                // For activity instances, an entry is picked by eventid and the hero's level range
                // from lvMin to lvMax.
                foreach (KeyValuePair<int, MiracleEventInfo> kv in InfoMgr<MiracleEventInfo>.Instance.InfoDic)
                {
                    if (kv.Value.eventid == eventID)
                    {
                        isMatch = kv.Value.isMatch == 1 ? true : false;

                        if (isMatch)
                        {
                            if (CheckLevel(Singleton<MiracleHero>.Instance.OnLineHeroRole.level, kv.Value.lvMin, kv.Value.lvMax))
                            {
                                activeId = kv.Value.id;
                                // This break leaves the foreach only. The switch's own break
                                // follows after the loop.
                                break;
                            }
                        }
                    }
                }
                break;
            case InstanceType.InstanceType_PVP:

                // For PVP, the entry is picked by its id, and the level range uses enterLvMin and
                // enterLvMax.
                foreach (KeyValuePair<int, PVPInstanceInfo> kv in InfoMgr<PVPInstanceInfo>.Instance.InfoDic)
                {
                    if (kv.Value.id == eventID)
                    {
                        isMatch = kv.Value.isMatch == 1 ? true : false;
                        if (isMatch)
                        {
                            if (CheckLevel(Singleton<MiracleHero>.Instance.OnLineHeroRole.level, kv.Value.enterLvMin, kv.Value.enterLvMax))
                            {
                                activeId = kv.Value.id;
                                break;
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
        if (isMatch && activeId > 0)
        {
            SendMatchMsg(activeId, insType);
        }
        // A matchable event with no level fit shows text 90003912 and returns false. GoThisTask
        // then goes on to its direct-entry path.
        if (isMatch && activeId == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003912));//活动没有对应可匹配项
            isMatch = false;
        }

        return isMatch;



    }

    public void ConfirmLeaveTeamEnterBattle()
    {
        // The team leave and the battle entry are sent back to back, without waiting for a reply.
        Singleton<MiracleTeamMessage>.Instance.LeaveTeam();
        SendEnterBattleMsg();
    }
    public void SendEnterBattleMsg()
    {

        // The config is looked up again at send time. A missing config only logs the hero's level.
        AncientBattleInfo curInfo = Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo();

        if (curInfo != null)
        {
            CmdBattleInstanceEnterReq cmd = new CmdBattleInstanceEnterReq();
            cmd.infoId = curInfo.id;
            byte[] message = Message<BattleInstanceEnterReqMessage>.Instance.GetData<CmdBattleInstanceEnterReq>(cmd);
            NetClient.Instance.SendData(message);
        }
        else
        {
            DebugUtil.LogError("古战场未找到匹配的等级：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        }
    }


    public void OnClickSelect(GameObject go = null)
    {

        // Passes the selection background and the current activity and next-open texts to the
        // detail panel.
        Singleton<MiracleDailyActiveData>.Instance.DailyManager.OnClickOpenActiveDetailInfo(activeInfo, this.selectBgSpr, activeLab.text, this.nextOpenTimeLab.text);
    }

    public void OnEnable()
    {
        // Listeners live only while the row is enabled. A buy response that arrives while it is
        // disabled does not redraw it.
        EventDispatcher.Instance.AddEventListener((int)CMDACTIVITYINSTANCE.CMD_ACTIVITY_INSTANCE_BUY_TIMES, OnCmdActivityInstance_BuyTimesRes);

        EventDispatcher.Instance.AddEventListener((int)CMDARENAINSTANCE.CMD_ARENA_INSTANCE_BUY_TIMES, OnCmdArenaInstance_BuyTimesRes);
    }

    public void OnDisable()
    {
        // Removes the same handlers that OnEnable added, so a disabled row stops reacting.
        EventDispatcher.Instance.RemoveEventListener((int)CMDACTIVITYINSTANCE.CMD_ACTIVITY_INSTANCE_BUY_TIMES, OnCmdActivityInstance_BuyTimesRes);

        EventDispatcher.Instance.RemoveEventListener((int)CMDARENAINSTANCE.CMD_ARENA_INSTANCE_BUY_TIMES, OnCmdArenaInstance_BuyTimesRes);
    }

    public void OnCmdActivityInstance_BuyTimesRes(NetMsg msg)
    {
        // Every enabled row receives this event. Only a row with a shown buy button and a
        // non-arena activity redraws, using the current count.
        if (null != buyBtn && buyBtn.gameObject.activeSelf && null != activeInfo && activeInfo.type != (int)MiracleEnumType.ActivityType.Arena)
        {
            InitInfo(activeInfo, Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(activeInfo));
        }
    }

    public void OnCmdArenaInstance_BuyTimesRes(NetMsg msg)
    {
        // Mirror of the handler above for arena rows. Only a row with a shown buy button and an
        // arena activity redraws.
        if (null != buyBtn && buyBtn.gameObject.activeSelf && null != activeInfo && activeInfo.type == (int)MiracleEnumType.ActivityType.Arena)
        {
            InitInfo(activeInfo, Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(activeInfo));
        }
    }
    public void OnClickBuy(GameObject go)
    {
        // The activity ID comes from the row's name, set by InitInfo. The local activeInfo hides
        // the field of the same name for the rest of this method.
        dailyActiveId = System.Convert.ToInt32((go.transform.parent).name);

        DailyActiveDataInfo activeInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(dailyActiveId);

        if (activeInfo.type != (int)MiracleEnumType.ActivityType.Arena)
        {
            TeamInstanceInfo teamInstanceInfo = null;

            teamInstanceInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(activeInfo.targetId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level, true);
            // No team instance for the hero's level ends the click silently.
            if (teamInstanceInfo == null) return;

            int vipLv = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip;
            VipPrivilegeInfo priveInfo = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo(vipLv);
            // Each VIP level grants extra purchases. These are used for team instance activeIds 3
            // and 4.
            int devilTimes = priveInfo.everydayDevilAdditionalTimes;
            int bloodTimes = priveInfo.everydayBloodCastleAdditionalTimes;

            int nowBuyNum = 0;
            int flag = 0;
            // vipBuy is split on '#', and its third field is the cost, so it needs at least three
            // parts. For example, "a#b#20" gives a cost of 20.
            string[] arrVipBuy = teamInstanceInfo.vipBuy.Split('#');

            int cost = Convert.ToInt32(arrVipBuy[2]);
            nowBuyNum = Singleton<MiracleTeamInstanceMessage>.Instance.GetTeamBuyTimes(teamInstanceInfo.activeId);
            if (teamInstanceInfo.activeId == 3)
            {
                // Remaining purchases equal the allowance minus those already bought. Any other
                // activeId leaves flag at 0 and gets the refusal box with text 5688.
                flag = devilTimes - nowBuyNum;
            }
            else if (teamInstanceInfo.activeId == 4)
            {
                flag = bloodTimes - nowBuyNum;
            }


            if (flag > 0)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) =>
                {

                    // The confirm text shows the upcoming purchase number, nowBuyNum plus 1, and
                    // the cost.
                    string desStr = Singleton<MiracleLanguageManager>.Instance.GetText(5687, nowBuyNum + 1, cost);
                    confirm.ShowBox(desStr, () =>
                    {
                        SendBuyDayTimesReqMsg(teamInstanceInfo.id);
                    }, () =>
                    {
                    });

                });

            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) =>
                {
                    string desStr = Singleton<MiracleLanguageManager>.Instance.GetText(5688);
                    confirm.ShowBox(desStr);

                });
            }

        }

        else if (activeInfo.type == (int)MiracleEnumType.ActivityType.Arena)
        {

            VipPrivilegeInfo priveInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
            // Arena purchases need a VIP allowance above 0. Without one, only an error is logged.
            if (priveInfo != null && priveInfo.arenaAdditionalBuyTime > 0)
            {

                uint buyTimes = Singleton<MiracleArenaMessage>.Instance.ArenaMessage.GetArenaBuyTimes();
                // Bought count must stay below the allowance, and the price is read for the next
                // purchase: 2 bought means entry 3.
                if (buyTimes < priveInfo.arenaAdditionalBuyTime)
                {
                    int curBuyTime = (int)buyTimes + 1;
                    vipBuyTimesInfo buyTimeInfo = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(curBuyTime);

                    if (buyTimeInfo != null)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < buyTimeInfo.arenaPrice)
                        {

                            long needScore = buyTimeInfo.arenaPrice - Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
                            // Not enough tickets opens the exchange box for the difference, as in
                            // GoThisTask.
                            Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)needScore, 3);
 
                        } 
                        else
                        {
                            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleDailyRewardActItem_1"))
                            {
                                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox,new Vector3(0,0,-800), (box) =>
                                    {
                                        string strtips = Singleton<MiracleLanguageManager>.Instance.GetText(5343, buyTimeInfo.arenaPrice);
                                        // On a map with a quitId above 0, that map's text replaces
                                        // the price text.
                                        if (MiracleGameManager.Instance != null)
                                        {
                                            BigMapInfo mapInfo = MiracleGameManager.Instance.MapInfo;
                                            if (mapInfo != null && mapInfo.quitId > 0)
                                            {
                                                strtips =Singleton<MiracleLanguageManager>.Instance.GetText(mapInfo.quitId);
                                            }
                                        }

                                        box.ShowBox(strtips, () =>
                                        {
                                            By_JJCTime();
                                        }, null, true, "MiracleDailyRewardActItem_1");
                                    });
                            }
                            else
                            {
                                // Once the confirm key is in twiceTipsHashSet, the request is sent
                                // with no box.
                                By_JJCTime();
                            }


                        }
                    }
                    else
                    {
                        // A missing price entry logs the count and shows the same text 5344 as an
                        // exhausted allowance.
                        DebugUtil.LogError("没有购买次数：" + curBuyTime);
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5344));
                    }

                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5344));
                }
            }
            else
            {
                DebugUtil.LogError("vip不符合竞技场购买条件");
            }
        }
    }


    /// <summary>
    /// Sends the buy request, then redraws at once from local counts without waiting for the reply.
    /// The response handler redraws again if the buy button is still shown.
    /// </summary>
    public void SendBuyDayTimesReqMsg(int insInfoId)
    {
        CmdTeamInstanceBuyDayTimesReq reqMsg = new CmdTeamInstanceBuyDayTimesReq();
        reqMsg.insInfoId = insInfoId;
        byte[] data = Message<TeamInstanceBuyDayTimesReq>.Instance.GetData<CmdTeamInstanceBuyDayTimesReq>(reqMsg);
        NetClient.Instance.SendData(data);

        DailyActiveDataInfo activeInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(dailyActiveId);
        InitInfo(activeInfo, Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(activeInfo));
    }
}
