/*
 * Runs one row of a daily-activity list. The row shows an activity's name, icons, open-time text,
 * attempt count and score. It grays itself when the activity is locked and routes clicks. Init
 * caches the child widgets and wires two click handlers; InitInfo calls Init on first use, then
 * works out a state code, the time text and the go-button state from singleton data services.
 * GoThisTask runs on a go-button click and acts on the activity ID and class type: it enters an
 * instance, opens an alliance panel or shows a prompt. OnClickSelect hands the row's cached texts
 * and state code to DailyManager, so InitInfo must run before either handler.
 */
using UnityEngine;

public class MiracleDailyRewardEvtItem : MonoBehaviour
{
    /// <summary>
    /// Set at the start of Init. InitInfo checks it, so the child lookups and click wiring happen
    /// once per row even when the row is refilled with new data.
    /// </summary>
    private bool hanveInit;

    //活动的状态，在进行中，或者已经结束
    [HideInInspector]
    public int isOnGoing = 1;
    /// <summary>
    /// SetUISprCol switches these three sprites between normal and gray: index 0 is the type mark
    /// (the same sprite typeSpr holds), 1 is the logo and 2 is the go button, so the order set in
    /// Init matters.
    /// </summary>
    private UISprite[] controlGrayList;

    private UILabel nameLab;//活动的名字
    /// <summary>
    /// Time or lock message built by InitInfo. Only some paths show it in the time label, but
    /// OnClickSelect always passes it on. InitInfo does not reset it first, so a path that does not
    /// set it keeps the text from the previous fill.
    /// </summary>
    private string openTimeDes = string.Empty;

    //选中状态背景
    private GameObject selectBgSpr;

    //开放时间
    private UILabel timesLab;

    //活跃次数
    private UILabel activeTimsLab;

    //活跃度
    private UILabel activeLab;

    //icon
    private UISprite logoSpr;

    //适配等级
    private UISprite typeSpr;

    //副本入口按钮标示
    private UISprite goObj;

    //副本入口按钮 名称
    private UILabel goNameLab;

    /// <summary>
    /// Null until InitInfo stores it; GoThisTask and OnClickSelect both read its fields, so both
    /// require InitInfo to have run first.
    /// </summary>
    [HideInInspector]
    public DailyActiveDataInfo activeInfo;//活动的资源数据

    /// <summary>
    /// Written through the ref argument of GetActiveTimeInfo during InitInfo; nothing in this class
    /// reads it afterwards.
    /// </summary>
    [HideInInspector]
    public uint nextStartTime;//下一次开启的时间

    /// <summary>
    /// Outline color of the go-button label in the normal state, given as 0–255 channel values
    /// divided by 255; SetUISprCol swaps it for black when grayed.
    /// </summary>
    private Color color1 = new Color(175f / 255f, 51f / 255f, 57f / 255f);

    /// <summary>
    /// Transform.Find returns null for a missing path, so a renamed or moved child makes the
    /// GetComponent call on that line throw. Both click handlers are assigned with =, which
    /// replaces any delegate already set on those listeners.
    /// </summary>
    public void Init()
    {
        hanveInit = true;

        var itemT = transform;

        goObj = itemT.Find("Btn_Go").GetComponent<UISprite>();
        goNameLab = itemT.Find("Btn_Go/Label").GetComponent<UILabel>();
        logoSpr = itemT.Find("EventLogoBG/EventLogo").GetComponent<UISprite>();

        controlGrayList = new UISprite[3];

        controlGrayList[0] = itemT.Find("UI_TypeMark").GetComponent<UISprite>();
        controlGrayList[1] = logoSpr;
        controlGrayList[2] = goObj;

        nameLab = itemT.Find("Label_Name").GetComponent<UILabel>();

        timesLab = itemT.Find("Label_OpenTime").GetComponent<UILabel>();

        activeTimsLab = itemT.Find("Label_Time").GetComponent<UILabel>();
        activeLab = itemT.Find("Label_Activity").GetComponent<UILabel>();

        typeSpr = itemT.Find("UI_TypeMark").GetComponent<UISprite>();
        selectBgSpr = itemT.Find("BG_Selecet").gameObject;

        // The button has its own listener, so a click on it goes to GoThisTask, while a click
        // elsewhere on the row's object goes to OnClickSelect.
        UIEventListener.Get(goObj.gameObject).onClick = GoThisTask;

        UIEventListener.Get(gameObject).onClick = OnClickSelect;
    }

    /// <summary>
    /// The loop stops at Length - 1, so only the type mark and the logo get their atlases swapped
    /// through ToolHelper. The go button at index 2 is enabled or disabled instead, and its label
    /// switches between white text with color1 outline and ToolHelper.unEnoughColor text with black
    /// outline.
    /// </summary>
    public void SetUISprCol(bool isNormal)
    {
        for (int i = 0; i < controlGrayList.Length - 1; i++)
        {
            controlGrayList[i].atlas = isNormal ? Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(controlGrayList[i].atlas) : Singleton<ToolHelper>.Instance.ReplaceAtlasGray(controlGrayList[i].atlas);
        }
        controlGrayList[2].enabled = isNormal;
        goNameLab.color = isNormal ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        goNameLab.effectColor = isNormal ? color1 : Color.black;
    }

    /// <summary>
    /// Fills the row in a fixed order: texts and icons, a state from the activity timetable, an
    /// unlock check that may override the button and time text, attempt and score labels, and last
    /// an ID 23 override that applies whether or not the row is unlocked. haveTakeTimes only feeds
    /// the attempts label.
    /// </summary>
    public void InitInfo(DailyActiveDataInfo info, int haveTakeTimes)
    {
        if (hanveInit==false)  Init();

        activeInfo = info;

        //设置名字
        nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(activeInfo.nameid);
        //设置等级
        typeSpr.spriteName = activeInfo.iconstr[0];
        // iconstr needs at least two entries, index 0 for the type mark and index 1 for the logo;
        // a shorter array throws here.
        logoSpr.spriteName = activeInfo.iconstr[1];

        MiracleDailyActiveData.ActiveState activeState = MiracleDailyActiveData.ActiveState.OnGoing;
        uint leftTimeUint = 0;
        // GetActiveTimeInfo returns the time string and fills leftTimeUint and nextStartTime
        // through ref; leftTimeUint is then cast straight to ActiveState, so the service reports
        // the state through that parameter.
        string endTimeStr = Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(activeInfo, ref leftTimeUint, ref nextStartTime);
        activeState = (MiracleDailyActiveData.ActiveState)leftTimeUint;

        // Each state sets the time color, button visibility, openTimeDes and the isOnGoing code:
        // OnGoing 4, UnStart 3, HaveFinish 2, TimesOut 1. A value matching none of the four leaves
        // all of these as the previous fill left them, and isOnGoing starts at 1.
        switch (activeState)
        {
            case MiracleDailyActiveData.ActiveState.OnGoing://进行中
                SetTimeColor(Color.white);
                SetGoBtn(true);
                openTimeDes = string.Empty;
                // 4 is the only code GoThisTask accepts for IDs 8, 25 and 26, and OnClickSelect
                // passes the code on.
                isOnGoing = 4;
                break;
            case MiracleDailyActiveData.ActiveState.UnStart://未开始--可以进入
                SetTimeColor(Color.white);
                SetGoBtn(false);
                // endTimeStr from GetActiveTimeInfo is used only in this not-started case.
                openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(821, endTimeStr);
                isOnGoing = 3;
                break;
            case MiracleDailyActiveData.ActiveState.HaveFinish://已结束
                SetTimeColor(Singleton<ToolHelper>.Instance.unEnoughColor);
                SetGoBtn(false);
                openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(820);
                isOnGoing = 2;
                break;
            case MiracleDailyActiveData.ActiveState.TimesOut://已结束
                SetTimeColor(Singleton<ToolHelper>.Instance.unEnoughColor);
                SetGoBtn(false);
                openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(819);
                isOnGoing = 1;
                break;
        }

        //赛事已开放并且等级够了
        if (Singleton<MiracleDailyActiveData>.Instance.HaveUnLockItem(activeInfo))
        {
            // Unlocked rows get normal sprites first. Each of the three branches then makes the go
            // button clickable or shows when the activity next opens. IDs 23 and 30 pass the whole
            // record to IsActiveTodyOpen, and the others pass only openDate.
            SetUISprCol(true);
            //领地争夺
            if (info.ID == 23)
            {
                if (Singleton<MiracleDailyActiveData>.Instance.IsActiveTodyOpen(info))
                {
                    // Enabling the collider does not show the button; if the state switch hid it
                    // with SetGoBtn(false), it stays hidden but has its collider on.
                    goObj.collider.enabled = true;
                    goNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(427);
                }
                else
                {
                    SetTimeColor(Color.white);
                    SetGoBtn(false);
                    openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(6072, Singleton<MiracleAllienceData>.Instance.GetManorNextOpenDayString());
                }
            }
            //罗兰元素城战
            else if (info.ID == 30)
            {
                if (Singleton<MiracleDailyActiveData>.Instance.IsActiveTodyOpen(info))
                {
                    goObj.collider.enabled = true;
                    goNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(427);
                }
                else
                {
                    SetTimeColor(Color.white);
                    SetGoBtn(false);

                    // LuoLanOpenTime is taken as seconds after 1970-01-01 00:00 with no time-zone
                    // conversion, so month and day are those of that instant; for example 86400
                    // gives January 2.
                    System.DateTime dateTime0 = new System.DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(Singleton<MiracleAllienceData>.Instance.LuoLanOpenTime);//原始时间0
                    openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(6891, dateTime0.Month.ToString(), dateTime0.Day.ToString());
                }
            }
            //其它默认加载
            else
            {
                if (Singleton<MiracleDailyActiveData>.Instance.IsActiveTodyOpen(info.openDate))
                {
                    goObj.collider.enabled = true;
                    goNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(427);
                }
                else
                {
                    SetTimeColor(Color.white);
                    SetGoBtn(false);
                    openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(5738, Singleton<MiracleDailyActiveData>.Instance.GetActiveTodyOpen(info.openDate));
                }
            }

            // Written once after the branches, so whichever openTimeDes the state switch or the
            // branch left reaches the label; an ongoing activity open today gives an empty string.
            timesLab.text = openTimeDes;
        }
        else
        {
            //屏蔽按钮
            goObj.collider.enabled = false;
            // Locked rows gray the type mark and logo but keep the button visible with its
            // collider off. Its label shows text 5840 with the level from HaveUnLockItem_Lv, and
            // the time label is cleared.
            SetUISprCol(false);
            SetGoBtn(true);
            timesLab.text = string.Empty;
            goNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5840, Singleton<MiracleDailyActiveData>.Instance.HaveUnLockItem_Lv(info).ToString());

            // openTimeDes is filled here only for OnClickSelect, since timesLab was just cleared
            // and is not rewritten on this path.
            if (!Singleton<MiracleDailyActiveData>.Instance.IsActiveTodyOpen(info.openDate))
            {
                openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(5738, Singleton<MiracleDailyActiveData>.Instance.GetActiveTodyOpen(info.openDate));
            }
        }

        //开放次数

        int activityMaxTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(activeInfo);
        // A maximum of 999 shows text 838 in place of numbers; other values show taken and maximum
        // through text 100, for example 2 and 5.
        if (activityMaxTimes == 999)
        {
            activeTimsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(838);//次数无限次数
        }
        else
        {
            activeTimsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, haveTakeTimes + "", activityMaxTimes + "");//次数次数
        }

        var activeInfoReward = Singleton<MiracleDailyActiveData>.Instance.GetRewardInfoBy_DataInfo(info);

        // Shows score earned over score possible. Multiplication binds tighter than +, so both
        // products are computed before the strings join; 3 taken with singlescore 10 and maxtimes
        // 4 gives "30/40". With no reward record or a singlescore of 0, the label is "0/0".
        if (activeInfoReward != null && activeInfoReward.singlescore != 0)
            activeLab.text = Singleton<MiracleDailyActiveData>.Instance.GetActiveHaveTakeTimes((uint)activeInfoReward.ID) * activeInfoReward.singlescore + "/" + activeInfoReward.singlescore * activeInfoReward.maxtimes;
        else
            activeLab.text = "0/0";

        //领地争夺未解锁
        if (activeInfo.ID == 23 && !Singleton<MiracleAllienceData>.Instance.ManorOpenUnlock)
        {
            // Runs last, so for ID 23 with ManorOpenUnlock false it replaces whatever time text
            // and button state were set above, on locked and unlocked rows alike.
            SetTimeColor(Color.white);
            SetGoBtn(false);
            openTimeDes = Singleton<MiracleLanguageManager>.Instance.GetText(6070, Singleton<MiracleAllienceData>.Instance.ManorOpenDay);
            timesLab.text = openTimeDes;
        }
    }

    /// <summary>
    /// 设置时间字体颜色
    /// </summary>
    public void SetTimeColor(Color col)
    {
        // Assigns only when the color differs, so repeated calls with the same color leave the
        // label untouched.
        if (timesLab.color != col)
        {
            timesLab.color = col;
        }
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    public void SetGoBtn(bool isShow)
    {
        // This compares activeSelf, not activeInHierarchy. Under an inactive parent, the button's
        // own state is still set.
        if (goObj.gameObject.activeSelf != isShow)
        {
            goObj.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// 前往该活动
    /// </summary>
    public void GoThisTask(GameObject go = null)
    {

        // Hanging is ended and an open item-info panel is closed before any check, so these happen
        // even when a later check returns without entering anything.
        MiracleHangerControl.Instance.EndHang();
        var UIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if ((null != UIRoot) && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            UIRoot.Close();
        }
        //有队伍情况需要判断其它类型副本是否可进
        if (activeInfo.ID != 2 && activeInfo.classtype == 2)
        {
            // Pre-check for class-type 2 activities other than ID 2. IDs 6, 8, 25 and 26 return
            // when MathActiveByEventIDPQG reports false. A player in a team gets a confirm box
            // whose action is ConfirmLeaveTeam. Returning here leaves the daily reward panel open.
            switch (activeInfo.ID)
            {
                case 6:
                    if (!Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG(3, Proto.InstanceType.InstanceType_Activity))
                    {
                        return;
                    }
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                        {
                            var str4 = Singleton<MiracleLanguageManager>.Instance.GetText(520);
                            box.ShowBox(str4, Singleton<MiracleDailyActiveData>.Instance.ConfirmLeaveTeam);
                        });
                        return;
                    }
                    break;
                case 8:
                case 25:
                case 26:
                    if (Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG(activeInfo.typeID, Proto.InstanceType.InstanceType_PVP) == false)
                    {
                        return;
                    }
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)//是否有队伍提示
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                        {
                            var str4 = Singleton<MiracleLanguageManager>.Instance.GetText(520);
                            box.ShowBox(str4, Singleton<MiracleDailyActiveData>.Instance.ConfirmLeaveTeam);
                        });
                        return;
                    }
                    break;
            }
        }

        // Reached only after the pre-check passes; every branch below runs with this panel already
        // closed, including branches that then return or do nothing.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);

        // ID 2 is handled before class type. Class type 2 then branches on ID, and any other class
        // type goes to the data service's OnClickSelect.
        switch (activeInfo.ID)
        {
            case 2://改三系统
                Singleton<MiracleDailyActiveData>.Instance.EnterRefinTowerInstance();
                break;
            default:
                switch (activeInfo.classtype)
                {
                    case 2: //2:狂欢任务
                        switch (activeInfo.ID)
                        {
                            // For IDs 4, 5 and 6, a true result from MathActiveByEventIDPQG with
                            // the third argument true ends the method; otherwise activity instance
                            // 1, 2 or 3 is entered. ID 6 reaches the service twice, once in the
                            // pre-check without that argument.
                            case 4:
                                if (Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG(1, Proto.InstanceType.InstanceType_Activity, true))
                                {
                                    return;
                                }
                                Singleton<MiracleDailyActiveData>.Instance.EnterActivityInstance_Activity(1);
                                return;
                            case 5:
                                if (Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG(2, Proto.InstanceType.InstanceType_Activity, true))
                                {
                                    return;
                                }
                                Singleton<MiracleDailyActiveData>.Instance.EnterActivityInstance_Activity(2);
                                return;
                            case 6:
                                if (Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG(3, Proto.InstanceType.InstanceType_Activity, true))
                                {
                                    return;
                                }
                                Singleton<MiracleDailyActiveData>.Instance.EnterActivityInstance_Activity(3);
                                return;
                            // These IDs do nothing here beyond the earlier hang stop and panel
                            // close.
                            case 7:
                            case 9://夺宝奇兵
                            case 10://怒海狂沙
                            case 15://副本4内部做了判断无人则不可进入
                            case 18://金龙吸取
                            case 19://银龙生成
                            case 20://狩猎元素
                            case 21://屠龙奇兵
                            case 22://雷電风暴
                            case 24://抢夺贡品
                            case 27://遗迹之路
                            case 28://荣誉角斗场队伍模式预创房间
                            case 29://幻影寺院队伍模式预创房间
                                break;
                            case 11://boss挑战
                                {
                                    // The request is serialized by GetData and sent at once with
                                    // SendData; nothing in this method waits for a reply.
                                    Proto.CmdKDBossInfoReq req = new Proto.CmdKDBossInfoReq();
                                    byte[] bufBoss = MiracleKDMessage.Instance.GetData<Proto.CmdKDBossInfoReq>(req);
                                    Net.NetClient.Instance.SendData(bufBoss, true);
                                    break;
                                }
                            case 12://结盟聚会
                                Singleton<MiracleDailyActiveData>.Instance.OnClick_EnterAllienceParty();
                                break;
                            //魔龙巢穴 暂定为远古战场
                            case 13:
                                // Without current battle info the method ends with nothing
                                // entered. A team member gets a confirm box using
                                // ConfirmLeaveTeamEnterBattle; otherwise SendEnterBattleMsg runs
                                // directly.
                                if (Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo() == null)
                                {
                                    break;
                                }
                                if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                                {
                                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                                    {
                                        var str4 = Singleton<MiracleLanguageManager>.Instance.GetText(520);
                                        box.ShowBox(str4, Singleton<MiracleDailyActiveData>.Instance.ConfirmLeaveTeamEnterBattle);
                                    });
                                    return;
                                }
                                Singleton<MiracleDailyActiveData>.Instance.SendEnterBattleMsg();//不在队伍中执行进入方法，省去一次请求消息
                                break;
                            case 14://决斗之城---队伍模式
                                // MiracleEventClick.Instance is null-checked before use. When
                                // GetReward(Melee, 1) returns true, OpenReward runs and the team
                                // and melee steps below are skipped.
                                if (MiracleEventClick.Instance != null && MiracleEventClick.Instance.GetReward(Proto.InstanceType.InstanceType_Melee, 1))//东线大乱斗开启，则直接进入
                                {
                                    MiracleEventClick.Instance.OpenReward();
                                    return;
                                }
                                if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                                {
                                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                                    {
                                        var str4 = Singleton<MiracleLanguageManager>.Instance.GetText(520);
                                        box.ShowBox(str4, Singleton<MiracleDailyActiveData>.Instance.ConfirmLeaveTeamEnterMelee);
                                    });
                                }
                                else
                                {
                                    Singleton<MiracleDailyActiveData>.Instance.SendEnterMeleeMsg();//不在队伍中执行进入方法，省去一次请求消息
                                }
                                break;
                            case 16:
                                //地图是150
                                DebugUtil.Log("天降神驹");
                                // Changes scene only when the hero is not already on that map; on
                                // it, text 5260 is shown as an error tip.
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId != 150)
                                {
                                    MiracleTaskMoveControl.Instance.SwitchChangeScene(150);
                                }
                                else
                                {
                                    //提示不能跳转
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5260), true);
                                }
                                break;
                            case 17:
                                DebugUtil.Log("魔龙讨伐");
                                // Alliance activities 17, 23, 30 and 32 need alliance membership
                                // and otherwise show text 5266. With membership, the
                                // OpenAllienceInfo callback calls OpenOtherActive(4) when
                                // allienceInfo exists, then opens the alliance activity panel. ID
                                // 17 passes GetDragInfo as that panel's callback.
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                                {
                                    Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                                    {
                                        if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                                        {
                                            Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                                        }
                                        Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(Singleton<MiracleDailyActiveData>.Instance.GetDragInfo);
                                    });
                                }
                                else
                                {
                                    //提示不能跳转
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                                }
                                break;
                            case 23:
                                DebugUtil.Log("领地争夺");
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                                {
                                    Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                                    {
                                        if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                                        {
                                            Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                                        }
                                        Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(() =>
                                        {
                                            // IDs 23, 30 and 32 pick parent button 6, 7 or 8
                                            // before OpenActivyMenu, so each lands on its own
                                            // menu.
                                            Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 6;
                                            Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                                        });
                                    });
                                }
                                else
                                {
                                    //提示不能跳转
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                                }
                                break;
                            //荣誉角斗场和幻影寺院
                            case 8:
                            case 25:
                            case 26:
                                // Uses isOnGoing from the last InitInfo; codes other than 4 show
                                // text 391 and return. The return value of the following
                                // MathActiveByEventIDPQG call is discarded.
                                DebugUtil.Log("enter ===========幻影寺院 荣誉角斗场");
                                //进行中才判断
                                if (isOnGoing != 4)
                                {
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391), true);
                                    return;
                                }
                                Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG(activeInfo.typeID, Proto.InstanceType.InstanceType_PVP, true);
                                break;
                            case 30:
                                DebugUtil.Log("罗兰城战");
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                                {
                                    Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                                    {
                                        if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                                        {
                                            Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                                        }
                                        Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(() =>
                                        {
                                            Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 7;
                                            Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                                        });
                                    });
                                }
                                else
                                {
                                    //提示不能跳转
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                                }
                                break;
                            case 31:
                                // Opens the ladder panel directly, with no alliance, team or state
                                // check.
                                MiracleUIManager.Instance.ShowPanel<MiracleHighLadder>(MiracleEnumType.UIType.UIHighLadder, Vector3.zero);
                                break;
                            case 32:
                                DebugUtil.Log("群龙争霸");
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                                {
                                    Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                                    {
                                        if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                                        {
                                            Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                                        }
                                        Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(() =>
                                        {
                                            Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 8;
                                            Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                                        });
                                    });
                                }
                                else
                                {
                                    //提示不能跳转
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                                }
                                break;
                        }
                        break;
                    default:
                        // The data service's OnClickSelect receives the record; it is a different
                        // method from this class's OnClickSelect.
                        Singleton<MiracleDailyActiveData>.Instance.OnClickSelect(activeInfo);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// 设置选中状态
    /// </summary>
    public void OnClickSelect(GameObject go = null)
    {
        // Passes the select background object, the score label's current text, openTimeDes and
        // isOnGoing, so DailyManager gets the values computed by the last InitInfo.
        Singleton<MiracleDailyActiveData>.Instance.DailyManager.OnClickOpenActiveDetailInfo(activeInfo, selectBgSpr, activeLab.text, openTimeDes, isOnGoing);
    }
}
