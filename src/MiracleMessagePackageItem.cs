/*
 * Shows one entry in the message package panel: a timed event set up from an event id, or an
 * invitation to a story instance received from another role. The two SetData overloads decide
 * which info fields are filled. Update then redraws the countdown each frame and calls
 * SetActiveObj once the event is over. SetActiveObj hides the go button and updates the event-tip
 * collections held by the game UI. ClickGoto runs the action that matches the event id. Disabling
 * the object destroys it, removes it from the parent's messageItems and asks the panel to lay
 * itself out again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

public class MiracleMessagePackageItem : MonoBehaviour
{

    UILabel m_eventName;
    UILabel m_Time;
    GameObject m_GoToBtn;
    UILabel m_CountDesc;

    /// <summary>
    /// Both SetData overloads clear all three info fields. The normal-event overload sets
    /// currentEventinfo, and also sets currentGuildinfo whenever a monster invasion instance
    /// exists, whatever the event id. The invitation overload sets only currentStoryInstanceinfo.
    /// </summary>
    public GuildInstData currentGuildinfo = null; //帮派事件
    public StoryInstanceInfo currentStoryInstanceinfo = null;//邀请事件
    public EventStartInfo currentEventinfo = null;//普通事件

    public int curID = 0; //当前id
    /// <summary>
    /// Used only by SendPandoraResponseInvite, both as the request's roleId and as the value copied
    /// into the event tips.
    /// </summary>
    ulong curRoleID = 0;  //被邀请者roleid   邀请事件中用到
    /// <summary>
    /// Cached by the normal SetData only while guard home is active; Update reads its time under
    /// the same check.
    /// </summary>
    GuildGuardHomeInfo curGuardInfo;

    public int curTime = 0;//当前事件结束时间 普通事件中
    /// <summary>
    /// Set to true by SetActiveObj; nothing in this class sets it back to false.
    /// </summary>
    public bool istimeout = false;//普通事件中用到
    public EventItemInfo curItemInfo = null; //普通事件中用到

    /// <summary>
    /// Chooses the Update branch: false uses server-time countdowns for monster invasion and guard
    /// home, true uses curItemInfo measured against realtime since the curRealTime snapshot.
    /// </summary>
    public bool m_IsShowCountDownTime = false; //普通事件中用到

    bool init = false;
    /// <summary>
    /// SetData can run on an inactive instance before Unity has called Awake, so both overloads
    /// call this first; the init flag turns every later call into a no-op.
    /// </summary>
    public void InitCompoment()
    {
        if (init)
            return;
        init = true;
        Transform T = transform;
        // The child names must match exactly, because a missing child makes Find return null and
        // the GetComponent call throws.
        m_eventName = T.Find("Label_EventName").GetComponent<UILabel>();
        m_Time = T.Find("Num_Time").GetComponent<UILabel>();
        m_GoToBtn = T.Find("Btn_Go").gameObject;
        m_CountDesc = T.Find("Label_Time").GetComponent<UILabel>();
    }
    public void Awake()
    {
        InitCompoment();
    }
    public void OnEnable()
    {
        EnableFunc();
    }
    /// <summary>
    /// The snapshot of curRealTime is the zero point for the countdown branch of Update, which
    /// measures elapsed time as Time.realtimeSinceStartup minus this value.
    /// </summary>
    public void EnableFunc()
    {
        curRealTime = MiracleGameManager.Instance.GameUI.m_EventTips.curRealTime;
        MiracleMessagePackage mmp = MiracleUIManager.Instance.GetUIRoot<MiracleMessagePackage>(MiracleEnumType.UIType.UI_MessagePackage);
        mmp.ResetPoss();
    }
    public void OnDisable()
    {
        DisableFunc();
    }
    /// <summary>
    /// Unity defers Destroy until the end of the frame, so the cleanup below still runs on this
    /// instance. Any deactivation, including those in Update and SetActiveObj, therefore removes
    /// the item for good.
    /// </summary>
    public void DisableFunc()
    {
        Destroy(gameObject);
        if (m_Parent != null)
        {
            m_Parent.messageItems.Remove(this);
        }
        MiracleMessagePackage mmp = MiracleUIManager.Instance.GetUIRoot<MiracleMessagePackage>(MiracleEnumType.UIType.UI_MessagePackage);
        if (mmp != null)
        {
            mmp.ResetPoss();
        }
    }

    public void Start()
    {
        // The click handler is hooked up in Start, after Awake has found m_GoToBtn through
        // InitCompoment.
        UIEventListener.Get(m_GoToBtn).onClick = ClickGoto;

    }


    /// <summary>
    /// Ends hanging and closes the package panel before acting. Guild invasion events, the per-id
    /// switch and invitations are checked one after another, not as alternatives.
    /// </summary>
    public void ClickGoto(GameObject go)
    {
        MiracleHangerControl.Instance.EndHang();//结束挂机

        MiracleMessagePackage mmp = MiracleUIManager.Instance.GetUIRoot<MiracleMessagePackage>(MiracleEnumType.UIType.UI_MessagePackage);
        mmp.CloseClick(null);

        // currentGuildinfo is set only by the normal-event overload, which also sets
        // currentEventinfo, so the id read here has an event behind it. No case in the switch
        // below is written for EventType_Monster, so this block is that event's whole action.
        if (currentGuildinfo != null && currentEventinfo.id == (int)EventType.EventType_Monster)//事件为帮派并且是入侵事件
        {
            Singleton<MiracleAllienceData>.Instance.InstanceID = currentGuildinfo.insId;
            Singleton<MiracleAllienceData>.Instance.CurAllienInstanceType = MiracleEnumType.AllienceInstanceType.MonsterInvasion;
            Singleton<MiracleAllienceData>.Instance.SendGoToInstance();
        }

        if (currentEventinfo != null)
        {
            
            // Ids without a case do nothing beyond the panel close above.
            switch (currentEventinfo.id)
            {
                // A pending reward takes priority: the reward window opens and entry is skipped.
                // Otherwise the instance is entered directly only when MathActiveByEventIDPQG
                // returns false.
                case (int)EventType.EventType_DailyQuest://每日任务
                    if (MiracleEventClick.Instance != null && MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_Activity, Singleton<MiracleDailyActiveData>.Instance.GetActiveByEventID((int)EventType.EventType_DailyQuest, Proto.InstanceType.InstanceType_Activity)))
                    {
                        MiracleEventClick.Instance.OpenReward();
                        return;
                    }

                    if(!Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG((int)EventType.EventType_DailyQuest, Proto.InstanceType.InstanceType_Activity, true))
                        Singleton<MiracleDailyActiveData>.Instance.EnterActivityInstance_Activity((int)EventType.EventType_DailyQuest);
                    break;
                // Same reward-first, then-enter order as the daily quest case, keyed by the
                // ADDailyQuest id.
                case (int)EventType.EventType_ADDailyQuest://异界每日任务
                    if (MiracleEventClick.Instance != null && MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_Activity, Singleton<MiracleDailyActiveData>.Instance.GetActiveByEventID((int)EventType.EventType_ADDailyQuest, Proto.InstanceType.InstanceType_Activity)))
                    {
                        MiracleEventClick.Instance.OpenReward();
                        return;
                    }

                    if(!Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG((int)EventType.EventType_ADDailyQuest, Proto.InstanceType.InstanceType_Activity, true))
                        Singleton<MiracleDailyActiveData>.Instance.EnterActivityInstance_Activity((int)EventType.EventType_ADDailyQuest);
                    break;
                // Same reward-first, then-enter order as the daily quest case, keyed by the
                // WeeklyQuest id.
                case (int)EventType.EventType_WeeklyQuest://每周任务
                    if (MiracleEventClick.Instance != null && MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_Activity, Singleton<MiracleDailyActiveData>.Instance.GetActiveByEventID((int)EventType.EventType_WeeklyQuest, Proto.InstanceType.InstanceType_Activity)))
                    {
                        MiracleEventClick.Instance.OpenReward();
                        return;
                    }

                    if(!Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG((int)EventType.EventType_WeeklyQuest, Proto.InstanceType.InstanceType_Activity, true))
                        Singleton<MiracleDailyActiveData>.Instance.EnterActivityInstance_Activity((int)EventType.EventType_WeeklyQuest);
                    break;
                // Without current Pandora battle info the click does nothing. A player in a team
                // gets a confirm box whose accept action leaves the team and enters, and the
                // return keeps the direct send from also running.
                case (int)EventType.EventType_RunOldDemon:
                    if (Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo((int)InstanceType.InstanceType_Pandora) == null)
                        break;
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                        {
                            string content = Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_LIXKAL_GOIN_BATTLE_WILL_BE_AUTO_EXIT_PARTY);
                            box.ShowBox(content, () => Singleton<MiracleDailyActiveData>.Instance.ConfirmLeaveTeamEnterBattle(), null);
                        });
                        return;
                    }

                    Singleton<MiracleDailyActiveData>.Instance.SendEnterBattleMsg();
                    break;

                // Only requests the boss info from the server; nothing here handles a reply.
                case (int)EventType.EventType_ManorKDboss:
                    SendKDBossInfo();
                    break;

                case (int)EventType.EventType_DailyRealmSuppression:
                    // The return value is ignored here, unlike in the quest cases.
                    Singleton<MiracleDailyActiveData>.Instance.MathActiveByEventIDPQG(1, Proto.InstanceType.InstanceType_PVP, true);
                    break;

                // Reward check for the melee instance, then the same team-confirm flow as
                // RunOldDemon, but entering melee.
                case (int)EventType.EventType_DarkWorldFight:
                    if (MiracleEventClick.Instance != null && MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_Melee, 1))
                    {
                        MiracleEventClick.Instance.OpenReward();
                        return;
                    }

                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                        {
                            string content = Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_LIXKAL_GOIN_BATTLE_WILL_BE_AUTO_EXIT_PARTY);
                            box.ShowBox(content, () => Singleton<MiracleDailyActiveData>.Instance.ConfirmLeaveTeamEnterMelee(), null);
                        });
                        return;
                    }

                    Singleton<MiracleDailyActiveData>.Instance.SendEnterMeleeMsg();
                    break;
                // Players without an alliance get an error tip. Otherwise the alliance info panel
                // opens, and its callback selects tab 4 when allienceInfo exists and then opens
                // the activity panel with GetDragInfo.
                case (int)EventType.EventType_UnionTask:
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
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_UNHAS_ALLIANCE_TIP), true);
                    }
                    break;
                case (int)EventType.EventType_UnionParty://帮派派对
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                    {
                        // Each maximum is loaded from its const table entry the first time it is
                        // still 0. int.Parse throws if the entry's text is not an integer.
                        if (Singleton<MiracleAllienceData>.Instance.PartyDrankMaxTime == 0)
                        {
                            Singleton<MiracleAllienceData>.Instance.PartyDrankMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(183).constdata);
                        }
                        if (Singleton<MiracleAllienceData>.Instance.PartyQustionMaxTime == 0)
                        {
                            Singleton<MiracleAllienceData>.Instance.PartyQustionMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(181).constdata);
                        }
                        Singleton<MiracleAllienceData>.Instance.SendEnterSceneReqMsg();
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_UNHAS_ALLIANCE_TIP), true);
                    }
                    break;
                // Same alliance flow as UnionTask, but the activity panel receives
                // GetDragInfo_GuildHome.
                case (int)EventType.EventType_GuildGuardHome://庄园防守
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                    {
                        Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                        {
                            if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                            {
                                Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                            }

                            Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(Singleton<MiracleDailyActiveData>.Instance.GetDragInfo_GuildHome);
                        });
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_UNHAS_ALLIANCE_TIP), true);
                    }
                    break;
                // Both ladder events run the same request with false.
                case (int)EventType.EventType_HghLadder://高阶天梯
                case (int)EventType.EventType_HecateLadder://黑暗
                    Singleton<MiracleShopData>.Instance.SendWorldBossMsg(false);
                    break;

                // Both events open the capture mounts panel and, once it is shown, run its horse
                // state button handler with no sender.
                case (int)EventType.EventType_BuZhCarvan://商队补给
                case (int)EventType.EventType_MonarchWar://攻防战
                    MiracleUIManager.Instance.ShowPanel<MiralceUICaptureMounts>(MiracleEnumType.UIType.UICaptureMounts, Vector3.zero, (box) =>
                    {
                        box.HorseStateBtn_Event(null);
                    });
                    break;

                case (int)EventType.EventType_ManorWar:
                    // The unlock check comes before the alliance check, so a locked manor shows
                    // the open-day tip even to players without an alliance.
                    if (!Singleton<MiracleAllienceData>.Instance.ManorOpenUnlock)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_033014, Singleton<MiracleAllienceData>.Instance.ManorOpenDay.ToString()), true);
                        return;
                    }
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                    {
                        Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                        {
                            
                            if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                            {
                                Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                            }

                            // CurParentBtnIndex must be set before OpenActivyMenu runs, because
                            // the menu opens on whichever parent button index is set at that
                            // moment.
                            Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(() =>
                            {
                                Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 6;//庄园攻防战index在系统表中是第六
                                Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                            });

                        });
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_UNHAS_ALLIANCE_TIP), true);
                    }
                    break;

                // This case and SingleDomainMatch open the same high ladder panel.
                case (int)EventType.EventType_HighLadderMatch:
                    MiracleUIManager.Instance.ShowPanel<MiracleHighLadder>(MiracleEnumType.UIType.UIHighLadder, Vector3.zero);
                    break;

                case (int)EventType.EventType_SingleDomainMatch:
                    MiracleUIManager.Instance.ShowPanel<MiracleHighLadder>(MiracleEnumType.UIType.UIHighLadder, Vector3.zero);
                    break;
                // The boss count request is sent before the panel opens. Item 28 is selected only
                // after page 1 has been shown, through ShowPanle's callback.
                case (int)EventType.EventType_KaLiMaTempleEvent:
                    Singleton<KalimaTempleData>.Instance.SendKaLiMaBossCountMsg();
                    MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero, (daily) =>
                    {
                        daily.ShowPanle(1, () =>
                        {
                            daily.LinkFirstSelectItem(28);
                        });
                    });
                    break;

                case (int)EventType.EventType_LouLanAltar:
                    // Entry is blocked with a time-limit tip before the alliance check, as in the
                    // ManorWar gate.
                    if (!Singleton<MiracleAllienceData>.Instance.IsCanEnterLuoLanInstance)
                    {
                         MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_FIRST_GABRIELREWARD_TIME_LIMIT), true);
                         return;
                    }
                    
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
                                Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 7;//羅蘭祭壇index在系統表中是第七
                                Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                            });
                        });
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_UNHAS_ALLIANCE_TIP), true);
                    }
                    break;
                // Same nested alliance flow as ManorWar without an unlock gate, using parent
                // button index 8.
                case (int)EventType.EvnetBeautyContest:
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
                                Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 8;//选美index在系统表中是第八
                                Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                            });

                        });
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_UNHAS_ALLIANCE_TIP), true);
                    }

                    break;
            }
        }
        //邀请事件
        if (currentStoryInstanceinfo != null)
        {
            // After the invitation overload currentEventinfo is null, so for invitations this is
            // the only action that runs.
            SendPandoraResponseInvite();
        }
    }

    /// <summary>
    /// Sends a Pandora invite response with res 1 for curRoleID, after storing that id on the event
    /// tips.
    /// </summary>
    public void SendPandoraResponseInvite()
    {
        MiracleGameManager.Instance.GameUI.m_EventTips.roleid = curRoleID;
        CmdPandoraResponseInviteReq req = new CmdPandoraResponseInviteReq();
        req.res = 1;
        req.roleId = curRoleID;
        byte[] data = Message<PandoraResponseInviteMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data, true);
    }

    public void SendKDBossInfo()
    {
        CmdKDBossInfoReq req = new CmdKDBossInfoReq();
        byte[] data = Message<MiracleKDMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data, true);
    }


    /// <summary>
    /// Set through SetParent; read only in DisableFunc to take this item out of the parent's list.
    /// </summary>
    MiracleMessagePackage m_Parent;
    int curRealTime;
    /// <summary>
    /// Copied from the monster invasion instance's lastTime. Update adds the event's lastTime to it
    /// to get the deadline while createTime is 0.
    /// </summary>
    uint startGuildTime;
    uint createTime;
    /// <summary>
    /// preTime and insLastTime come from the guild instance table and, together with createTime,
    /// bound the invasion window checked in Update.
    /// </summary>
    int preTime;
    int insLastTime;
    int left;
    public void SetParent(MiracleMessagePackage parent)
    {
        m_Parent = parent;
    }

    /// <summary>
    /// Fills the entry for a normal event. The config looked up for id must exist, since its fields
    /// are read at once. curItemInfo may stay null unless the countdown branch will be used, which
    /// reads it every fifth frame.
    /// </summary>
    public void SetData(int id, bool isShowCountDownTime, EventItemInfo info = null)//普通事件
    {
        InitCompoment();

        currentGuildinfo = null;
        currentEventinfo = null;
        currentStoryInstanceinfo = null;
        
        curID = id;
        currentEventinfo = InfoMgr<EventStartInfo>.Instance.GetInfo(id);
        if (currentEventinfo.isReadyStart == 1)//如果配表中可以提前开启的事件那么显示即将开启
        {
            m_CountDesc.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LangType.LANG_COMINGSOON);
        }
        else
        {
            m_CountDesc.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LangType.LANG_TIMELEFT);
        }
        m_eventName.text = Singleton<MiracleLanguageManager>.Instance.GetText(currentEventinfo.nameID);
        curItemInfo = info; 

        m_IsShowCountDownTime = isShowCountDownTime;
        // This runs whatever id was passed, so every normal item caches invasion times and guild
        // info while instance 1 exists.
        if (Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(1))
        {
            createTime = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).createTime;
            startGuildTime = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).lastTime;
            currentGuildinfo = InfoMgr<GuildInstData>.Instance.GetInfo(1);
            GuildInstInfo instInfo = InfoMgr<GuildInstInfo>.Instance.GetInfo(currentGuildinfo.insId);
            preTime = instInfo.preTime;
            insLastTime = instInfo.lastTime;
        }

        // Activating here runs OnEnable when the object becomes active in the hierarchy. OnEnable
        // snapshots curRealTime and repositions the panel, after the labels have been filled.
        gameObject.SetActive(true);

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsGuardHomeActive)
        {
            curGuardInfo = InfoMgr<GuildGuardHomeInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.targetId);
        }

    }

    List<DateTime> times = new List<DateTime>();
    List<DateTime> showTimes = new List<DateTime>();
    List<DateTime> curInstaceTiem = new List<DateTime>();
    List<int> id = new List<int>();
    

    /// <summary>
    /// Invitation items show the inviter's text, clear the time label and do not activate the
    /// object themselves. Update returns early for them, so they never time out on their own.
    /// </summary>
    public void SetData(ulong roleid, int id, string name)//邀请事件 这里是被邀请者的roleid
    {
        InitCompoment();

        currentGuildinfo = null;
        currentEventinfo = null;
        currentStoryInstanceinfo = null;
        curID = id;
        curRoleID = roleid;
        currentStoryInstanceinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);
        m_eventName.text = currentStoryInstanceinfo.name;
        m_CountDesc.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_UNIONBATTLE_SPECIAL_INVITE_INTO, name);
        m_Time.text = "";
    }

    /// <summary>
    /// Three paths: server-time countdowns, realtime countdown when m_IsShowCountDownTime is true,
    /// and invitations. An item with neither info set ends at once.
    /// </summary>
    public void Update()
    {
        if (currentEventinfo != null)
        {
            if (m_IsShowCountDownTime == false)
            {
                // createTime is read again every frame, so the item switches between the
                // not-started and started displays as the instance changes.
                if (Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(1) && currentEventinfo.id == (int)EventType.EventType_Monster)
                {
                    createTime = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).createTime;

                    //帮派首领还没有开启（可以开启）
                    if (createTime == 0)
                    {
                        m_CountDesc.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LangType.LANG_TIMELEFT);
                        // The remaining time is startGuildTime plus the event's lastTime minus
                        // server time. For example, 1000 + 600 − 1300 shows 300 seconds, and the
                        // item ends once the value reaches 0.
                        m_Time.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime((uint)((long)startGuildTime + currentEventinfo.lastTime - (long)Singleton<MiracleTime>.Instance.CurServerTime));
                        if (((long)startGuildTime + currentEventinfo.lastTime - (long)Singleton<MiracleTime>.Instance.CurServerTime) <= 0 && gameObject.activeSelf == true)
                        {
                            SetActiveObj();
                        }
                    }
                    else//帮派首领已经过了开启时间
                    {
                        Proto.GuildInstanceRecord record = Singleton<MiracleAllienceData>.Instance.GetInstanceRecord(MiracleEnumType.AllienceInstanceType.MonsterInvasion);

                        // The window runs from createTime + preTime to createTime + preTime +
                        // insLastTime. For example, createTime 1000, preTime 60 and insLastTime
                        // 900 give the window 1060 to 1960. A lastLeaveTime of 1500 ends the item,
                        // while 0 shows 1960 minus the current time.
                        if(record.lastLeaveTime  > createTime + preTime && record.lastLeaveTime < createTime  + preTime + insLastTime)
                        {
                            SetActiveObj();
                        }
                        else
                        {
                            m_CountDesc.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LangType.LANG_FINISH_WATI_TIM);
                            m_Time.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime((uint)((long)createTime + preTime + insLastTime - (long)Singleton<MiracleTime>.Instance.CurServerTime));
                        }



                        // Ends the item after the window close has passed, whichever display was
                        // chosen above.
                        if (((long)createTime + preTime + insLastTime - (long)Singleton<MiracleTime>.Instance.CurServerTime) <= 0 && gameObject.activeSelf == true)
                        {
                            SetActiveObj();
                        }
                    }
                }
                else if ((!Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(1)) && currentEventinfo.id == (int)EventType.EventType_Monster && gameObject.activeSelf == true)
                {
                    SetActiveObj();
                    gameObject.SetActive(false);
                }

                //庄园防守
                if (currentEventinfo.id == (int)EventType.EventType_GuildGuardHome)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsGuardHomeActive)
                    {
                        uint takeTime = 0;
                        // Both subtractions are clamped because the values are unsigned. For
                        // example, time 1800, lastStartTime 5000 and server time 5600 give
                        // takeTime 600 and countLast 1200. The label stays at 0 until guard home
                        // is no longer active.
                        if (Singleton<MiracleTime>.Instance.CurServerTime > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.lastStartTime)
                            takeTime = Singleton<MiracleTime>.Instance.CurServerTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.lastStartTime;

                        uint countLast = 0;
                        if ((uint)curGuardInfo.time > takeTime)
                        {
                            countLast = (uint)curGuardInfo.time - takeTime;
                        }
                        m_CountDesc.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LangType.LANG_FINISH_WATI_TIM);
                        m_Time.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(countLast);
                    }
                    else
                    {
                        if (gameObject.activeSelf == true)
                        {
                            SetActiveObj();
                            gameObject.SetActive(false);
                        }
                    }
                }
            }
            else//打开龙裔阁倒计时
            {
                // Runs every fifth frame. countTime is curItemInfo.time plus the event's lastTime,
                // reduced once by SecInDay if it exceeds SecInDay, and then treated as seconds
                // counted from the curRealTime snapshot.
                if (Time.frameCount % 5 == 0)
                {
                    int countTime = curItemInfo.time + curItemInfo.info.lastTime;
                    if (countTime > UniversalConstants.SecInDay)
                    {
                        countTime -= UniversalConstants.SecInDay;
                    }
                    if (Time.realtimeSinceStartup - curRealTime < countTime)
                    {

                        // For example, countTime 600, curRealTime 100 and a realtime of 250 show
                        // 450 seconds left.
                        UpdateTime((int)(countTime - (Time.realtimeSinceStartup - curRealTime)));
                    }
                    else
                    {
                        if (gameObject.activeSelf == true)
                        {
                            SetActiveObj();
                            return;
                        }
                    }
                }
            }
        }
        else//邀请事件
        {
            if (currentStoryInstanceinfo != null)
            {
                return;
            }
            SetActiveObj();
        }
    }

    /// <summary>
    /// Ready-start events are hidden outright, which destroys them through OnDisable. Other events
    /// stay visible with the finished text and no go button.
    /// </summary>
    public void SetActiveObj()
    {
        istimeout = true;
        m_GoToBtn.SetActive(false);
        if (currentEventinfo != null && currentEventinfo.isReadyStart == 1)
        {
            gameObject.SetActive(false);
        }
        else
        {
            m_CountDesc.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)LangType.LANG_FINISH);
        }
        
        m_Time.text = "";
        Removeobj();
    }

    /// <summary>
    /// Takes curItemInfo out of openItemList, takes the event id out of nostarttimeEventLists and
    /// records curID in RemoveIdsList, repositioning the panel after each change. The Contains
    /// checks keep repeated calls from failing on a duplicate key.
    /// </summary>
    public void Removeobj()
    {
        if (MiracleGameManager.Instance.GameUI.m_EventTips.openItemList.Contains(curItemInfo))
        {
            MiracleGameManager.Instance.GameUI.m_EventTips.openItemList.Remove(curItemInfo);
            Reset();
        }
         

        if (currentEventinfo!= null && MiracleGameManager.Instance.GameUI.m_EventTips.nostarttimeEventLists.ContainsKey(currentEventinfo.id))
        {
            MiracleGameManager.Instance.GameUI.m_EventTips.nostarttimeEventLists.Remove(currentEventinfo.id);
            Reset();
        }

        if(!MiracleGameManager.Instance.GameUI.m_EventTips.RemoveIdsList.ContainsKey(curID))
        {
            MiracleGameManager.Instance.GameUI.m_EventTips.RemoveIdsList.Add(curID, curItemInfo);
            Reset();
        }
    }

    /// <summary>
    /// Looks the panel up again each time instead of using m_Parent; the result is used without a
    /// null check.
    /// </summary>
    public  void Reset()
    {
        MiracleMessagePackage eventTips = MiracleUIManager.Instance.GetUIRoot<MiracleMessagePackage>(MiracleEnumType.UIType.UI_MessagePackage);
        eventTips.ResetPoss();
    }

    /// <summary>
    /// left is cast to uint before formatting, so callers pass it in seconds.
    /// </summary>
    public void UpdateTime(int left)
    {
         m_Time.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime((uint)left);
    }
}
