/*
 * Drives the detail panel of an activity instance. Its countdown label switches between a
 * preparation phase and an open phase. Its enter button checks, in order, the start flag, pending
 * rewards, tickets, team membership and daily counts before asking the server to enter. StartTime
 * turns the schedule into an absolute deadline on Time.realtimeSinceStartup and sets the shared
 * IsEventInstancStart flag. Update polls every fifth frame and reruns StartTime once the deadline
 * passes, as do server time events. Enter reads MiracleEventMessage.reward, which
 * MiracleEventClick.GetReward writes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MiracleEventEnter : MonoBehaviour {
    /// <summary>
    /// Config id whose schedule drives the countdown; StartTime stores it for the time-event
    /// handlers.
    /// </summary>
    public int id = 0;
    /// <summary>
    /// Phase marker for the label: 0 is preparation, which shows READY, and 1 is open, which shows
    /// the countdown.
    /// </summary>
    public int idx = 0;
    /// <summary>
    /// Whole seconds until startTime, clamped at 0.
    /// </summary>
    public int left = 0;
    public bool isInit = false;
    /// <summary>
    /// After StartTime this is an absolute Time.realtimeSinceStartup value at which the current
    /// phase ends.
    /// </summary>
    public float startTime;
    public List<int> canEnterId = new List<int>();
    /// <summary>
    /// Schedule times for one config, rebuilt on each LeftTime call.
    /// </summary>
    public List<DateTime> times = new List<DateTime>();
    public GameObject btn_Back;
    public GameObject btn_Enter;

    public UILabel lab_EnterTime;
    public UILabel lab_Level;
    public UILabel lab_pkPoint;
    public UILabel lab_Ticket;
    public UILabel lab_Refer;
    public UILabel lab_Title;

    void Awake()
    {
        Init();
    }

    void Start()
    {
        UIEventListener.Get(btn_Back).onClick = Back;
        UIEventListener.Get(btn_Enter).onClick = Enter;
    }

    void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleEventTimeEvt>(OnEventTimeEvt);
        // Both time sources simply rerun StartTime with the stored id; OnDisable removes both
        // handlers.
        Singleton<MiracleTime>.Instance.OnTimeChangedAct += OnTimeChangedAct;
    }
    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleEventTimeEvt>(OnEventTimeEvt);
        Singleton<MiracleTime>.Instance.OnTimeChangedAct -= OnTimeChangedAct;
    }

    void Update()
    {
        // Refreshes the label on one frame in five instead of on every frame.
        if (Time.frameCount % 5 == 0)
            UpdateTime();
    }

    public void Init()
    {
        if (isInit)
            return;

        isInit = true;
        //获取组件
        Transform detail = transform;
        // Every path below except Line05 is required; a missing child throws when its component is
        // fetched.
        lab_Title = detail.FindChild("SingleInstance_Detail/UI_TitleBG/Label").GetComponent<UILabel>();
        btn_Back = detail.FindChild("SingleInstance_Detail/UI_Btn/btn_GoBack").gameObject;
        btn_Enter = detail.FindChild("SingleInstance_Detail/UI_Btn/btn_GoAhead").gameObject;
        lab_EnterTime = detail.FindChild("SingleInstance_Detail/EventDetail/BackGround/InfoBG/Tips_Entrance").GetComponent<UILabel>();
        lab_Level = detail.FindChild("SingleInstance_Detail/EventDetail/BackGround/InfoBG/Tips_Level").GetComponent<UILabel>();
        lab_pkPoint = detail.FindChild("SingleInstance_Detail/EventDetail/BackGround/InfoBG/Tips_Combat").GetComponent<UILabel>();
        lab_Ticket = detail.FindChild("SingleInstance_Detail/EventDetail/BackGround/InfoBG/Tips_Ticket").GetComponent<UILabel>();
        lab_Refer = detail.FindChild("SingleInstance_Detail/EventDetail/BackGround/InfoBG/Tips_Refresh").GetComponent<UILabel>();
        UILabel labChuancheng = detail.FindChild("SingleInstance_Detail/EventDetail/BackGround/InfoBG/Label_Refresh").GetComponent<UILabel>();//传承活动还不确定是不是所有界面都需要带此信息，屏蔽传承活动部分

        Transform lineObj = detail.FindChild("SingleInstance_Detail/EventDetail/BackGround/InfoBG/Line05");
        // Line05 is optional, so it is null-checked before being hidden.
        if (lineObj != null)
        {
            lineObj.gameObject.SetActive(false);
        }
        lab_Refer.gameObject.SetActive(false);//传承活动还不确定是不是所有界面都需要带此信息，屏蔽传承活动部分
        labChuancheng.gameObject.SetActive(false);//传承活动还不确定是不是所有界面都需要带此信息，屏蔽传承活动部分
    }

    public void OnEventTimeEvt(object sender, MiracleEventTimeEvt evt)
    {
        StartTime(id);
    }
    public void OnTimeChangedAct()
    {
        StartTime(id);
    }

    public void Back(GameObject go)
    {
    }

    /// <summary>
    /// 点击[进入]-时：1.判断次数，2.判断队伍
    /// </summary>
    /// <param name="go"></param>
    public void Enter(GameObject go)
    {
        canEnterId.Clear();
        // The start flag is the one StartTime sets, so entry is refused during the preparation
        // phase.
        if (!Singleton<MiracleEventMessage>.Instance.IsEventInstancStart)
        {
            EventStartTips();
            return;
        }
        MiracleEventInfo info2 = InfoMgr<MiracleEventInfo>.Instance.GetInfo(MiracleEventInstanceMain.Instance.enterId);
        // This flag was last written by a no-argument MiracleEventClick.GetReward. A pending
        // reward opens the reward panel instead of entering.
        if (Singleton<MiracleEventMessage>.Instance.reward)
        {
            OpenRewardPanel();//检查是否有物品奖励
            return;
        }

        // A ticket id of 0 means the instance needs no ticket.
        if (info2.ticket != 0)
        {
            int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info2.ticket); //门票类物品数量
            if (count < 1)
            {
                // Opens the purchase box and also shows the shortage tip; the box callback does
                // nothing.
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(InfoMgr<ItemInfo>.Instance.GetInfo(info2.ticket), MiracleEnumType.UIType.UISynthesis, (() =>  //打开物品购买界面
                {
                    return;
                }), true);
                TicketNumTips(info2); // 次数不足提示
                return;
            }
        }
        // In a team and not temporarily away, the player must confirm first. ConfirmExit sends the
        // leave request and continues without waiting for a reply.
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, (box) =>
            {
                BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(info2.mapId);
                string str = Singleton<MiracleLanguageManager>.Instance.GetText((int)LanguageIdEnum.TIP_SURE_SINGLE_INSTANCE, Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID));
                box.ShowBox(str, ConfirmExit);
            });
        }
        else
        {
            EventEnter();
        }
    }

    //活动副本入口实例
    public void EventEnter()
    {

        // enterId is the id left by the last list rebuild, not necessarily the id this panel
        // counts down for.
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(MiracleEventInstanceMain.Instance.enterId);
        if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count > 0)
        {
            for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
            {
                MiracleEventInstance scenInfo = Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i];
                canEnterId.Add(scenInfo.id);
            }

            // An instance with no server entry is treated as unplayed and is entered directly.
            if (canEnterId.Contains(info.id))
            {
                for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
                {
                    MiracleEventInstance scenInfo = Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i];
                    if (scenInfo.id == info.id)
                    {
                        // Dividing by 86400 buckets both timestamps into whole days. Example:
                        // 172900 and 259100 both give day 2, so they count as the same day and the
                        // daily count applies.
                        if ((scenInfo.lastPassTime / 86400) == (Singleton<MiracleTime>.Instance.CurServerTime / 86400))
                        {
                            //扫荡中,可以刷新，次數足夠刷新
                            if (info.times > scenInfo.passTimes)
                            {
                                EnterInstance();
                                return;
                            }
                            TimesTips();
                            return;
                        }
                        EnterInstance();
                        return;
                    }
                }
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

    /// <summary>
    /// 点击[确认]-退出队伍
    /// </summary>
    public void ConfirmExit()
    {
        SendCmdTeamTmpLeaveReq();
        EventEnter();
    }
    /// <summary>
    /// 离开队伍临时
    /// </summary>
    public void SendCmdTeamTmpLeaveReq()
    {
        Proto.CmdTeamTmpLeaveReq param = new Proto.CmdTeamTmpLeaveReq();
        byte[] byteData = (byte[])Message<TeamTmpLeaveReqMessage>.Instance.GetData(param);
        Net.NetClient.Instance.SendData(byteData);
    }

    //进入副本
    public void EnterInstance()
    {
        // Repeats the start and ticket checks because this step can also be reached later, from
        // the confirm-box callback.
        if (Singleton<MiracleEventMessage>.Instance.IsEventInstancStart)//刷新状态
        {
            MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(MiracleEventInstanceMain.Instance.enterId);
            if (info.ticket != 0)
            {
                int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.ticket);
                if (count > 0)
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
        else
        {
            EventStartTips();
        }
    }

    //发送询问是否开启事件副本
    public void EnterInstanceReq(MiracleEventInfo info)
    {
        // Stops any active pathfinding and the Pandora hang before sending the request.
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            MiracleTaskMoveControl.Instance.StopTask();
        }
        if (MiracleGameManager.Instance.GameUI.IsPandoraHang())
        {
            MiracleGameManager.Instance.GameUI.PandoraHang(false);
            MiraclePandoraControlManager.Instance.StopPandora();
        }
        SendCmdActivityInstanceEnterReq(info.id);
    }

    /// <summary>
    /// 进入活动副本请求
    /// </summary>
    public void SendCmdActivityInstanceEnterReq(int insInfoId)
    {
        Proto.CmdActivityInstanceEnterReq param = new Proto.CmdActivityInstanceEnterReq();
        param.insInfoId = insInfoId;
        // Serializes the request and sends it; no response is handled in this component.
        byte[] byteData = (byte[])Message<EnterEventInstace>.Instance.GetData(param);
        Net.NetClient.Instance.SendData(byteData);
    }

    //开启奖励面板
    public void OpenRewardPanel()
    {
        MiracleEventClick.Instance.OpenReward();
    }

    //次数不足提示
    public void TimesTips()
    {
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LanguageIdEnum.TIPS_EVENT_TIMES_NOT_ENOUGH), true, false);
    }
    //活动准备阶段时间提示
    public void EventStartTips()
    {
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LanguageIdEnum.READY), true, false);
    }
    //门票不足
    public void TicketNumTips(MiracleEventInfo info)
    {
        // The item config supplies the ticket name shown in the tip.
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.ticket);
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LanguageIdEnum.TIPS_HUODONGFUBEN_TICKET, Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID)), true, false);
    }



    public void UpdateTime()
    {
        // Example: startTime 1300.0 at realtime 1000.4 gives 299 after truncation.
        left = (int)(startTime - Time.realtimeSinceStartup);
        left = left < 0 ? 0 : left;
        // Idx 0 always shows READY, so the label counts down only in the open phase.
        if (idx % 2 == 0)
        {
            lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)LanguageIdEnum.READY);
        }
        else
        {
            lab_EnterTime.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(left);
        }
        // At zero the next phase is computed. The label then shows READY until the next poll
        // rewrites it, even when StartTime entered the open phase.
        if (left == 0)
        {
            StartTime(id);
            lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)LanguageIdEnum.READY);
        }
    }

    public void StartTime(int id)
    {
        this.id = id;
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
        //准备时间
        startTime = LeftTime(id) - info.readyTime;
        idx = 0;
        if (startTime <= 0)
        {
            idx = 1;
            startTime = LeftTime(id);
            Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = true;
            // Shows the left value from the previous update; UpdateTimeInfo then recomputes left
            // from enterId's schedule.
            lab_EnterTime.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(left);
            UpdateTimeInfo();
        }
        else
        {
            lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)LanguageIdEnum.READY);
            Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = false;
        }
        // Converts the remaining seconds into an absolute deadline, so UpdateTime only has to
        // subtract the current realtime.
        startTime += Time.realtimeSinceStartup;
    }

    public void UpdateTimeInfo()
    {
        int id = MiracleEventInstanceMain.Instance.enterId;
        left = LeftTime(id);
    }
    public int LeftTime(int id)
    {
        times.Clear();
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
        string str = info.startTime;
        // An empty schedule yields 0; with a readyTime of 0 or more, StartTime then goes straight
        // into the open phase.
        if (string.IsNullOrEmpty(str))
        {
            return 0; ;
        }
        foreach (string each in str.Split('|'))
        {
            string[] a = each.Split('#');
            // Each entry is "hour#minute", shifted by readyTime/60 minutes. Example: "20#00" with
            // readyTime 600 gives "20:10". The shift is added after parsing, so it may carry into the hour.
            string times0 = a[1];
            DateTime date = Convert.ToDateTime(a[0] + ":" + times0).AddMinutes(info.readyTime / 60);
            times.Add(date);
        }
        // Server time is converted to a local time string and parsed, so it is compared as a local
        // DateTime against today's schedule.
        string time = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(Singleton<MiracleTime>.Instance.CurServerTime);
        DateTime date1 = Convert.ToDateTime(time);
        bool flag = false;
        for (int i = 0; i < times.Count; i++)
        {

            // Returns at the first entry, in string order, that is still later today. Example:
            // 12:10 and 20:10 at 15:00 give 18600 seconds.
            if (DateTime.Compare(times[i], date1) > 0)
            {
                TimeSpan ts = times[i].Subtract(date1);
                flag = false;
                return (int)ts.TotalSeconds;
            }
            else
            {
                flag = true;
            }
        }
        // Every entry is already past today, so each is moved to tomorrow. Example: at 21:00,
        // 12:10 tomorrow gives 54600 seconds.
        if (flag)
        {
            for (int i = 0; i < times.Count; i++)
            {
                times[i] = times[i].AddDays(1);
                if (DateTime.Compare(times[i], date1) > 0)
                {
                    TimeSpan ts = times[i].Subtract(date1);
                    return (int)ts.TotalSeconds;
                }
            }
        }
        return 0;
    }
}
