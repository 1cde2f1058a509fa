/*
 * Fills a panel for a guild guard-home task and drives its buttons, countdown and open-time
 * selection. Init must run first, because every other method uses the widgets it looks up.
 * ShowMenu reads the online hero's guard-home state and the GuildGuardHomeInfo record for its
 * target id, then fills the labels, stars and five progress bars. It also picks which buttons
 * show, depending on whether the activity is active or already finished today. Update counts the
 * remaining seconds down once per real second. Clicks send refresh, start or set-time requests, or
 * move the hero to the target through TaskMove and DelayToGo, while OnEnable polls guard-home data
 * every three seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiracleUIAllenceGuardHomeControl : MonoBehaviour {

    /// <summary>
    /// Star objects for children "1" to "5" under StarNode, index i holding child i+1; UpdateStars
    /// shows the first totalStar of them.
    /// </summary>
    private List<GameObject> starsList;

    /// <summary>
    /// Bar objects under ScheduleNode, kept in step with taskProgressLabList so that index i holds
    /// bar i+1 and its "Num" label.
    /// </summary>
    private List<GameObject> progressList;

    private List<UILabel> taskProgressLabList;

    private UILabel taskTargetLab;
    /// <summary>
    /// Set in ShowMenu as the completed steps across all stars, with totalProgress as the steps of
    /// every star.
    /// </summary>
    private int curProgress;
    private int totalProgress;

    private UILabel myKillTimsLab;
    private UILabel myContributionLab;
    private UILabel myExpLab;

    private UILabel curStageLab;
    private UILabel curProgressLab;
    private UILabel curMoneyLab;
    private UILabel curProsetinyLab;

    private UILabel lastTimeLab;

    private UILabel refreshCostLab;
    private UILabel refreshTimeLab;

    private GameObject goBtn;

    private GameObject freshBtn;

    private GameObject openBtn;

    private GameObject finishTipsObj;

    private int freshCost;
    private int freshTimes;

    /// <summary>
    /// Seconds left in an active run, counted down by Update; ShowMenu sets it to 0 when the
    /// activity is inactive, so the countdown label goes blank.
    /// </summary>
    private uint lastRefreshTimes;

    /// <summary>
    /// Config record for the hero's current target id, replaced on each ShowMenu; it stays null
    /// when the lookup fails, and TaskMove returns early in that case.
    /// </summary>
    private GuildGuardHomeInfo curGuardInfo;

    /// <summary>
    /// Finds every widget by a fixed hierarchy path, so renaming or moving a child in the prefab
    /// breaks the matching Find. The three action buttons share OnClickOpearate, which tells them
    /// apart by GameObject name.
    /// </summary>
    public void Init() {
        Transform transform = this.transform;
          
        starsList=new List<GameObject>();
        progressList = new List<GameObject>();
        taskProgressLabList = new List<UILabel>();
        // Five slots here match the fixed loop in UpdateStars; ShowMenu loops over
        // progressList.Count.
        for (int i = 0; i < 5; i++) {
            GameObject go = transform.Find("TaskData/ScheduleNode/" + (i + 1)).gameObject;
            progressList.Add(go);
            starsList.Add(transform.Find("TaskData/StarNode/" + (i + 1)).gameObject);
            taskProgressLabList.Add(go.transform.Find("Num").GetComponent<UILabel>());
        }

        taskTargetLab = transform.Find("TaskData/DataNode/Label_TaskDescribe").GetComponent<UILabel>();

        myKillTimsLab = transform.Find("TaskData/DataNode/Label_Reward/Label_Kill/Label_KillNum").GetComponent<UILabel>();
        myContributionLab = transform.Find("TaskData/DataNode/Label_Reward/Label_Contribution/Label_ContributionNum").GetComponent<UILabel>();
        myExpLab = transform.Find("TaskData/DataNode/Label_Reward/Label_RoleExp/Label_RoleExpNum").GetComponent<UILabel>();

        curStageLab = transform.Find("TaskData/DataNode/Label_Stage").GetComponent<UILabel>();
        curProgressLab = transform.Find("TaskData/DataNode/Label_Stage/Label_TaskSchedule/Label_TaskScheduleNum").GetComponent<UILabel>();
        curMoneyLab = transform.Find("TaskData/DataNode/Label_Stage/Label_Bankroll/Label_BankrollNum").GetComponent<UILabel>();
        curProsetinyLab = transform.Find("TaskData/DataNode/Label_Stage/Label_Reputation/Label_ReputationNum").GetComponent<UILabel>();

        lastTimeLab = transform.Find("TaskData/DataNode/Label_SurplusTime/Label_TimeNum").GetComponent<UILabel>();

        refreshCostLab = transform.Find("TaskData/DataNode/Label_Refresh/Label_ConsumeNum").GetComponent<UILabel>();
        refreshTimeLab = transform.Find("TaskData/DataNode/Label_RefreshTimes").GetComponent<UILabel>();


        goBtn = transform.Find("TaskData/BtnNode/BtnGoTo").gameObject;
        UIEventListener.Get(goBtn).onClick = OnClickOpearate;

        freshBtn = transform.Find("TaskData/BtnNode/BtnRefresh").gameObject;
        UIEventListener.Get(freshBtn).onClick = OnClickOpearate;

        openBtn = transform.Find("TaskData/BtnNode/BtnOpen").gameObject;
        UIEventListener.Get(openBtn).onClick = OnClickOpearate;

        finishTipsObj = transform.Find("TaskData/Label_Tips").gameObject;

        // The constant records hold text, and int.Parse throws if it is not an integer. freshCost
        // is later compared with the alliance money, and freshTimes with the hero's refreshTimes.
        freshCost = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(156).constdata);
        freshTimes = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(155).constdata);

        selectTimeContrl = transform.Find("NextDayTimeSetting").GetComponent<MiracleUITimeSelectControl>();
        todayOpenTimeLab = transform.Find("TaskData/DataNode/Label_StartTime/Label_TimeNum").GetComponent<UILabel>();
        nextOpenTimeLab = transform.Find("TaskData/DataNode/Label_NextDayTime/Label_TimeNum").GetComponent<UILabel>();
        // The button and the frame sprite share one handler: a click on the object named "Btn"
        // sends the chosen time, and any other opens the time selector.
        UIEventListener.Get(transform.Find("TaskData/DataNode/Label_NextDayTime/Btn").gameObject).onClick = OnClickSelectTimeControl;
        UIEventListener.Get(transform.Find("TaskData/DataNode/Label_NextDayTime/Frame/Sprite").gameObject).onClick = OnClickSelectTimeControl;

    }

    /// <summary>
    /// Takes every value fresh from the hero's guard-home state, so it must run again after that
    /// state changes for the panel to stay current.
    /// </summary>
    public void ShowMenu() {
        UpdateStars(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalStar);

        curGuardInfo=InfoMgr<GuildGuardHomeInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.targetId);
        if (curGuardInfo != null) {
            // targetParam[0] is read as a monster id here and in DelayToGo, and targetParam[1] as
            // a map id.
            MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(curGuardInfo.targetParam[0]); 
            if (curGuardInfo.targetType == 1) {
                taskTargetLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(904, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameLanID), Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curProcess, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalProcess);                
            }

            // Steps done on earlier stars plus steps on the current star. Example: totalProcess
            // 10, curStar 3, curProcess 4 gives 10*2+4 = 24; with totalStar 5 the total is 50.
            curProgress = curGuardInfo.totalProcess * (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curStar - 1) + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curProcess;
            totalProgress = curGuardInfo.totalProcess * Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalStar;
            curStageLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(880, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curStar); 
            curProgressLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curProcess + "/" + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalProcess;
            curMoneyLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, curGuardInfo.guildMoney);
            curProsetinyLab.text = curGuardInfo.guildPrestige.ToString();

            myKillTimsLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.joinTimes+"/"+curGuardInfo.joinTimes;

            // Base contribution plus the share of the configured joins already made, floored.
            // Example: baseContri 100, 2 of 4 joins, joinContri 50 gives 100+0.5*50 = 125.
            myContributionLab.text = Mathf.FloorToInt(curGuardInfo.baseContri+ Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.joinTimes *1f/ curGuardInfo.joinTimes * curGuardInfo.joinContri).ToString();
            // joinExpMul is in ten-thousandths, so 15000 scales the level's expStandard by 1.5.
            float baseExp = (InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level).expStandard) * (curGuardInfo.joinExpMul / 10000f);
            // The multiplier rises linearly from 0.3 with no joins to 1.0 at the configured join
            // count. Example: 2 of 4 joins gives 0.3+0.5*0.7 = 0.65.
            float exp = 0.3f + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.joinTimes * 1f / curGuardInfo.joinTimes * (1f-0.3f);
            myExpLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, Mathf.FloorToInt(baseExp * exp));
 

        } else {
            DebugUtil.Log("cant find GuildGuardHomeInfo " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.targetId);
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsGuardHomeActive) {
            goBtn.SetActive(true);
            freshBtn.SetActive(false);
            openBtn.SetActive(false);
            finishTipsObj.SetActive(false);

            refreshCostLab.transform.parent.gameObject.SetActive(false);
            refreshTimeLab.gameObject.SetActive(false);
            // Clamping to lastStartTime keeps the unsigned subtraction below from wrapping when
            // server time is still before the start.
            uint startTime = Singleton<MiracleTime>.Instance.CurServerTime < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.lastStartTime ? Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.lastStartTime : Singleton<MiracleTime>.Instance.CurServerTime;
            uint passTime = startTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.lastStartTime;

            uint totalTime = curGuardInfo != null ? (uint)(curGuardInfo.time) : 0;
            // The time left is the configured duration minus the time passed, never below zero.
            // Example: time 1800 with 600 passed gives 1200 seconds.
            if (totalTime > passTime) {
                lastRefreshTimes = totalTime - passTime;
            } else {
                lastRefreshTimes = 0;
            }

            lastTimeLab.transform.parent.gameObject.SetActive(true);
            DebugUtil.Log("guard home is start");
        } else {

            // The run is finished for today when its end time has passed and it started on the
            // same day as now. Refresh and open are then hidden and the tips shown; otherwise both
            // buttons return.
            if (curGuardInfo != null && Singleton<MiracleTime>.Instance.CurServerTime > (uint)(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.lastStartTime + curGuardInfo.time) && Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.lastStartTime)) {
                freshBtn.SetActive(false);
                openBtn.SetActive(false);
                finishTipsObj.SetActive(true);
            } else {
                freshBtn.SetActive(true);
                openBtn.SetActive(true);
                finishTipsObj.SetActive(false);
            }


            goBtn.SetActive(false);

            lastTimeLab.transform.parent.gameObject.SetActive(false);

            refreshCostLab.transform.parent.gameObject.SetActive(true);
            refreshTimeLab.gameObject.SetActive(true);
            refreshCostLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, freshCost) + "/" + Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money);
            // The cost turns unEnoughColor when it exceeds the alliance money; the click handler
            // itself does not check money.
            refreshCostLab.color = freshCost > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;

            // Zero makes Update write an empty string into the hidden countdown label.
            lastRefreshTimes = 0;
            refreshTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5408, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.refreshTimes.ToString(), freshTimes.ToString());
            refreshTimeLab.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.refreshTimes >= freshTimes ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
        }
 


        // Bars below curStar-1 are full, the bar at curStar-1 shows curProcess/totalProcess, later
        // bars are empty, and bars at or past totalStar are hidden. Example: totalStar 3, curStar
        // 2, curProcess 4, totalProcess 10 gives "10/10", "4/10", "0/10", then two hidden bars.
        for (int i = 0; i < progressList.Count; i++) {
            if (i < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalStar) {
                int curPregress = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalProcess;
                if (i < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curStar - 1) {
                    UpdateProgress(progressList[i], 1, 1,true);
                } else if (i == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curStar - 1) {
                    UpdateProgress(progressList[i], Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curProcess, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalProcess, true);
                    curPregress = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curProcess;
                } else if (i > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.curStar - 1) {
                    UpdateProgress(progressList[i], 0, 1, true);
                    curPregress = 0;
                }
                taskProgressLabList[i].text = curPregress.ToString() + "/" + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo.totalProcess.ToString();
            } else {
                UpdateProgress(progressList[i], 0, 1, false);
            }
        }
         
    }



    private MiracleUITimeSelectControl selectTimeContrl;
    private UILabel todayOpenTimeLab;
    private UILabel nextOpenTimeLab;

    /// <summary>
    /// Sets the selection to the next open time (element 0 hour, element 1 minute) and redraws both
    /// time labels; it needs Init to have found those labels.
    /// </summary>
    public void SetOpenTime() {
        int[] todayTimes=Singleton<MiracleAllienceData>.Instance.NextOpenTime_GuardHome();
        curSelectHour = todayTimes[0];
        curSelectMin = todayTimes[1];
        UpdateLastTimeLab();
    }

    private float tagTime;

   
    /// <summary>
    /// realtimeSinceStartup ignores Time.timeScale, so the countdown keeps running while the game
    /// is paused. Each tick takes off exactly one second, whatever the actual gap since the last
    /// tick.
    /// </summary>
    void Update() {
        if (Time.realtimeSinceStartup - tagTime >= 1) {
            if (lastRefreshTimes > 0) {
                lastRefreshTimes--;
                lastTimeLab.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(lastRefreshTimes);
            } else {
                lastTimeLab.text = string.Empty;
            }
            tagTime = Time.realtimeSinceStartup;
        }

    }

    /// <summary>
    /// Shows stars with index below star and hides the rest; a star of 0 hides all five and
    /// anything at or above 5 shows all.
    /// </summary>
    private void UpdateStars(int star) {
        for (int i = 0; i < 5; i++) {
            if (i < star) {
                // Checking state first avoids redundant SetActive calls. activeSelf ignores the
                // parents' state.
                if (!starsList[i].gameObject.activeSelf) {
                    starsList[i].SetActive(true);
                }
            } else {
                if (starsList[i].gameObject.activeSelf) {
                    starsList[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Fills a bar 140 units wide in proportion to cur/total. A ratio of 0 hides the fill and the
    /// light, and a ratio of 1 or more shows a full fill with no light. Between those, the light
    /// sits at the fill's end, at least at x=4. Example: 4/10 gives width 56 and light x 56, while
    /// 1/50 gives width 2 and light x 4.
    /// </summary>
    public void UpdateProgress(GameObject target, int cur, int total, bool isShow = true) {
        if (isShow != target.activeInHierarchy) {
            target.SetActive(isShow);
        }
        float curTarget = cur * 1f / total;
        UISprite progress = target.transform.Find("Bg").GetComponent<UISprite>();
        Transform light = target.transform.Find("Light");
        if (curTarget == 0) {
            if (progress.gameObject.activeInHierarchy) {
                progress.gameObject.SetActive(false);
            }
            if (light.gameObject.activeInHierarchy) {
                light.gameObject.SetActive(false);
            }
        } else {
            if (!progress.gameObject.activeInHierarchy) {
                progress.gameObject.SetActive(true);
            }
            if (curTarget >= 1) {
                if (light.gameObject.activeInHierarchy) {
                    light.gameObject.SetActive(false);
                }
            } else {
                if (!light.gameObject.activeInHierarchy) {
                    light.gameObject.SetActive(true);
                }
            }
            progress.width = (int)(curTarget * 140);
            float lightX = curTarget * 140;
            lightX = lightX < 4 ? 4 : lightX;
            light.localPosition = new Vector3(lightX, 0, 0);
        }
    }

    /// <summary>
    /// Compares by name only, so the three buttons need distinct names. Refresh and open both need
    /// canOpenGuardHome, else they show error text 5378 and send nothing.
    /// </summary>
    public void OnClickOpearate(GameObject go) {
        if (go.name.Equals(goBtn.name)) {
            TaskMove();
        } else if (go.name.Equals(freshBtn.name)) {

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canOpenGuardHome) {
                CmdGuildGuardHomeRefreshReq req = new CmdGuildGuardHomeRefreshReq();
                byte[] byteData = Message<AllienceGuardHomeRefreshReq>.Instance.GetData(req);
                Net.NetClient.Instance.SendData(byteData, true);
            } else {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5378), true, false);
            }

        } else if (go.name.Equals(openBtn.name)) {

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canOpenGuardHome) {
                CmdGuildGuardHomeStartReq req = new CmdGuildGuardHomeStartReq();
                byte[] byteData = Message<AllienceGuardHomeStartReq>.Instance.GetData(req);
                Net.NetClient.Instance.SendData(byteData, true);
            } else {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5378), true, false);
            }



        }
    }

    public void OnClickSelectTimeControl(GameObject go) {

        if (go.name.Equals("Btn")) {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canOpenGuardHome) {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5614), true, false);
                CmdGuildGuardHomeSetDefiniteTimeReq req = new CmdGuildGuardHomeSetDefiniteTimeReq();
                // Sent as seconds after midnight. Example: 20:30 gives 20*3600+30*60 = 73800.
                req.definiteTime = (uint)((curSelectHour * 60 * 60 + curSelectMin * 60));
                byte[] byteData = Message<AllienceGuardHomeSetStartTimeReq>.Instance.GetData(req);
                Net.NetClient.Instance.SendData(byteData, true);
                DebugUtil.Log("AllienceGuardHomeSetStartTimeReq "+req.definiteTime);
            } else {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5378), true, false);
            }
        } else {
            // The selector reports choices through these callbacks, which store the value and
            // redraw the labels.
            selectTimeContrl.OpenMenu(GetSelectHour, GetSelectMin);
        }

    }

    /// <summary>
    /// The today label comes from the alliance's CurGuardOpenTime; the next-day label shows the
    /// unsent local selection.
    /// </summary>
    public void UpdateLastTimeLab() { 
        int[] todayTimes = Singleton<MiracleAllienceData>.Instance.GetTime_HourMin(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurGuardOpenTime);
        todayOpenTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5681, todayTimes[0].ToString(), todayTimes[1].ToString());
        nextOpenTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5681, curSelectHour.ToString(), curSelectMin.ToString());
    }

    /// <summary>
    /// Set by SetOpenTime or the selector, and read when "Btn" sends the start-time request.
    /// </summary>
    int curSelectHour = 0;
    public void GetSelectHour(int hour) {
        curSelectHour = hour;
        DebugUtil.Log("GetSelectHour " + curSelectHour);
        UpdateLastTimeLab();
    }
    int curSelectMin = 0;
    public void GetSelectMin(int min) {
        curSelectMin = min;
        DebugUtil.Log("GetSelectMin " + curSelectMin);
        UpdateLastTimeLab();
    }

    //前往
    public void TaskMove() {
        // A hero in a story, or a null curGuardInfo, stops the move before any transport is
        // prepared. Otherwise TaskMove prepares transport to map targetParam[1], clears hang mode
        // through UpdateHang(null), opens the flower and hands off to DelayToGo.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == true) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5262), true, false);
            return;
        }

        if (curGuardInfo == null)
            return;



        MiracleTaskMoveControl.Instance.PrepareToTransport(curGuardInfo.targetParam[1]);


        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang) {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }

        MiracleUIManager.Instance.OpenFlower();
        this.DelayToGo();
    }

    /// <summary>
    /// While movement is blocked, a call with none pending schedules three retries at the
    /// delayTimes offsets. The first call that finds movement allowed cancels every pending retry.
    /// </summary>
    public void DelayToGo() {
        if (!MiracleTaskMoveControl.Instance.TaskCanMove()) {
            if (this.IsInvoking("DelayToGo"))
                return;
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
            return;
        }

        if (this.IsInvoking("DelayToGo")) {
            this.CancelInvoke("DelayToGo");
        }
        MiracleUIManager.Instance.CoroutineCloseFlower();


        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Event);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Info);

 

        // Movement is allowed by now: the flower is closed and both alliance panels are hidden.
        // For target type 1 on another map, the nearest monster's x and z become server
        // coordinates for a transport request. On the same map, the hero walks there directly.
        if (curGuardInfo.targetType == 1) {
            int curTargetMapId = curGuardInfo.targetParam[1];
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId != curTargetMapId) {
                Vector3 pos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(curTargetMapId, curGuardInfo.targetParam[0],false);
                Vector2 newLoct = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(pos.x, pos.z), (int)curTargetMapId);

                MiracleUIManager.Instance.OpenFlower();

                MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = true;
                MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(newLoct, (uint)curTargetMapId, curGuardInfo.id, Proto.RoleTransportType.RoleTransportType_GuildGuardHome);
            } else {
                if (curGuardInfo.targetType == 1) { 
                    Vector3 targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(curTargetMapId, curGuardInfo.targetParam[0], true);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, -1, MiracleEnumType.TaskClassEnum.AllienceGuradHome);
                }

            }

        }

    }

    #region

    /// <summary>
    /// Cancelling first stops repeated enables from stacking polls; the first request goes out
    /// after one second, then every three seconds until OnDisable.
    /// </summary>
    public void OnEnable() {
        if (this.IsInvoking("SendGuardMsg")) {
            this.CancelInvoke("SendGuardMsg");
        }
        this.InvokeRepeating("SendGuardMsg", 1f, 3f);
    }

    public void OnDisable() {
        if (this.IsInvoking("SendGuardMsg")) {
            this.CancelInvoke("SendGuardMsg");
        }
    }

    private void SendGuardMsg() {
        Singleton<MiracleAllienceData>.Instance.SendGuardHomeReq();
    }

    #endregion



}
