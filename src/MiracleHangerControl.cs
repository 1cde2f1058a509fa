/*
 * Runs an automatic play loop that works through a per-role list of daily activities in sortId
 * order, taking one step per timed tick. StartHang loads the tick timings and builds the list from
 * config merged with saved settings. UpdateHang is then called repeatedly; every HangerStepTime
 * calls it asks GetNextHangTask for the current activity and dispatches to the matching HangerTo
 * method. Each HangerTo method either sends a server request or marks its activity finished
 * through UpdateHangTaskState, which lets a later tick move on. The singleton's task list,
 * CurHangId and a newest-first record list are shared by all of them, and the session ends once no
 * accepted, unfinished task is left.
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;

public partial class MiracleHangerControl
{
    /// <summary>
    /// Backing field for the lazily created singleton; the constructor is private, so Instance is
    /// the only way to obtain it.
    /// </summary>
    private static MiracleHangerControl _instance;

    /// <summary>
    /// Role that HangDataList was built for. InitHangList rebuilds the list only when the online
    /// role differs, so the starting value of 0 forces the first build.
    /// </summary>
    private ulong roleId;
    /// <summary>
    /// Working task list, sorted by sortId at the end of InitHangList. GetNextHangTask relies on
    /// that order to choose the next task.
    /// </summary>
    public List<MiracleHangTask> HangDataList;
    /// <summary>
    /// Saved per-task settings that InitHangList copies from. While it has entries, only config
    /// tasks found in it are placed in HangDataList.
    /// </summary>
    public List<MiracleHangTask> SavingHangDataList;
    /// <summary>
    /// Record lines for the setting window, with the newest at index 0.
    /// </summary>
    public List<string> MsgList;
    /// <summary>
    /// AddRecordList trims against this value before it inserts, so the list holds at most
    /// maxMsgCount + 1 entries.
    /// </summary>
    public int maxMsgCount = 50;
    public bool IsHanging = false;
    public bool IsPausing = false;
    /// <summary>
    /// hangId of the task being run. A value of 0 matches no task, so GetNextHangTask starts again
    /// from the first task in sort order.
    /// </summary>
    public int CurHangId;
    /// <summary>
    /// UpdateHang call counter; it goes back to 0 each time it reaches a multiple of
    /// HangerStepTime.
    /// </summary>
    public uint stepCount = 0;
    /// <summary>
    /// Loaded once from config by InitHanerTime. A value of 0 means not loaded yet and is also what
    /// triggers the load.
    /// </summary>
    public uint HangerStepTime = 0;
    /// <summary>
    /// Server-time span after which IsHangerHangTimeOut restarts the whole rotation while the Hang
    /// task is running.
    /// </summary>
    public uint HnagerResetCheckTime = 0;
    public uint HangerPauseWaitTime = 0;
    /// <summary>
    /// Cached by IsHangerActive as the first VIP level key whose privilege enables the hanger; 0
    /// means it has not been found yet.
    /// </summary>
    public int NeedVipLv = 0;
    public int NeedFunctionPushLv = 0;
    /// <summary>
    /// Recomputed from config on every read of IsHangerActive.
    /// </summary>
    public bool needMonthCard = false;

    /// <summary>
    /// Count of consecutive full-bag checks made by the HangerTo steps. The first check triggers an
    /// equipment recovery; the second gives up on the task and clears the count.
    /// </summary>
    private int checkTimes = 0;
    /// <summary>
    /// Continuation that DoExcuteDel runs once. It is stored only when OnCmdItemEquipRecoverReq
    /// actually sends a request and is cleared otherwise, so a callback is never left waiting for a
    /// request that was not made.
    /// </summary>
    public Action equipRecoverFinishDel;

    /// <summary>
    /// Star thresholds that CanGetRewardTaskStar parses lazily. A 0 in the first slot means not
    /// parsed yet, and unused trailing slots stay 0, which stops its scan. The six slots bound how
    /// many config entries fit.
    /// </summary>
    private List<int> reward_NeedList = new List<int>() { 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Highest threshold, taken from the last config entry; once lastRewardStarExchange reaches it,
    /// no more claims are possible.
    /// </summary>
    private int rewardMaxStar = 0;

    /// <summary>
    /// Ticket cost found by the last Devil or Blood step that had to buy an extra run, or 0 if
    /// none. AddBuyTeamInstanceRecord logs it.
    /// </summary>
    private int CostTeamInstance = 0;
    /// <summary>
    /// Daily open and close times of the ancient battle in seconds since midnight, loaded while the
    /// first slot is still 0.
    /// </summary>
    private int[] battleAncientTime = new int[2];

    /// <summary>
    /// Story instances that can be swept; HangerToSingleInstance builds the list only while it is
    /// empty.
    /// </summary>
    private List<StoryInstanceInfo> singleInstanceList = new List<StoryInstanceInfo>();

    /// <summary>
    /// Server time of the last arena list request. A new day triggers a fresh request, and the
    /// starting value of 0 makes the first JJC step refresh.
    /// </summary>
    private uint lastCheckJJCRefreshTime = 0;
    /// <summary>
    /// Server time when the Hang task last became current or last timed out; IsHangerHangTimeOut
    /// measures from this value.
    /// </summary>
    private uint lastHangerToHangTime = 0;

    /// <summary>
    /// Creates the lists empty so every method can enumerate them without null checks.
    /// </summary>
    private MiracleHangerControl()
    {
        HangDataList = new List<MiracleHangTask>();
        SavingHangDataList = new List<MiracleHangTask>();
        MsgList = new List<string>();
    }

    /// <summary>
    /// Creates the instance the first time it is read; the private setter is the only other writer.
    /// </summary>
    public static MiracleHangerControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MiracleHangerControl();
            }

            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }

    /// <summary>
    /// True when at least one task has its main accept flag, isAccept[0], set; false for an empty
    /// list.
    /// </summary>
    public bool IsHaveAccpetHangTask()
    {
        for (int i = 0; i < HangDataList.Count; i++)
        {
            if (HangDataList[i].isAccept[0])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Parses the three timing values from config only while HangerStepTime is still 0, so the
    /// repeated calls from StartHang and PauseHang parse them once. If the step time parses to 0,
    /// the values are read again on the next call.
    /// </summary>
    public void InitHanerTime()
    {
        if (HangerStepTime == 0)
        {
            HangerStepTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(478).constdata);
            HnagerResetCheckTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(477).constdata);
            HangerPauseWaitTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(479).constdata);
            DebugUtil.Log("StepTime " + HangerStepTime + "  ResetCheckTime " + HnagerResetCheckTime + " PauseWaitTime " + HangerPauseWaitTime);
        }
    }

    /// <summary>
    /// Loads the timings, then rebuilds or resets the task list, and clears the full-bag counter
    /// before UpdateHang starts acting. IsPausing is cleared so a session that was paused earlier
    /// runs at once.
    /// </summary>
    public void StartHang()
    {
        InitHanerTime();
        DebugUtil.Log("StartHang== ");
        InitHangList();
        IsHanging = true;
        IsPausing = false;
        string tips = Singleton<MiracleLanguageManager>.Instance.GetText(1333, CurTime());
        AddRecordList(tips);
        ResetCheckBagFullTimes();

        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6286), true);
    }

    /// <summary>
    /// isHanging is captured before the flags are cleared, so the end record is written only when a
    /// session was actually running. With clearRecordList the history is wiped and no end record is
    /// added. CurHangId and stepCount go back to 0, so the next StartHang begins at the first task
    /// with a fresh tick count.
    /// </summary>
    public void EndHang(bool clearRecordList = false)
    {
        DebugUtil.Log("EndHang== ");
        bool isHanging = IsHanging;
        IsHanging = false;
        IsPausing = false;
        CurHangId = 0;
        stepCount = 0;
        if (clearRecordList)
        {
            MsgList.Clear();
        }
        else
        {
            if(isHanging)
            {
                string tips = Singleton<MiracleLanguageManager>.Instance.GetText(1344, CurTime());
                AddRecordList(tips);
            }
        }
    }

    /// <summary>
    /// Does nothing unless a session is running. firstOperate is taken before IsPausing is set, so
    /// the pause tip appears only on the move into pause, while the game UI gets StartPauseHanger
    /// on every call.
    /// </summary>
    public void PauseHang()
    {
        if (IsHanging)
        {
            bool firstOperate = !IsPausing;

            InitHanerTime();
            DebugUtil.Log("PauseHang== ");
            IsPausing = true;

            if (null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.StartPauseHanger();
            }

            if (firstOperate)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6285), true);
            }
        }
    }

    /// <summary>
    /// Clears only the pause flag. stepCount keeps its value, so the next action comes at the next
    /// multiple of HangerStepTime.
    /// </summary>
    public void ContinueHang()
    {
        if (IsHanging)
        {
            DebugUtil.Log("ContinueHang== ");
            IsPausing = false;
        }
    }

    /// <summary>
    /// Builds HangDataList from HangerHelpInfo config only when the online role has changed. It
    /// always ends with ResetHangerToStart, so every call reopens all tasks and clears CurHangId.
    /// </summary>
    public void InitHangList()
    {
        if (roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            roleId = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID;
            HangDataList.Clear();

            // Reads the saved hanger settings before the merge loop below, which reads
            // SavingHangDataList.
            Singleton<MiracleSaveManager>.Instance.ReadHangerSetting();

            string saveKey = roleId.ToString() + "Hanger";
            // The PlayerPrefs key records whether this role was set up on this device before. On
            // the first build the sub-accept flag of hang ids 1, 4 and 5 is cleared, and the key
            // is written after the loop, so this happens once per role.
            bool haveSave = PlayerPrefs.HasKey(saveKey);
            foreach (KeyValuePair<int, HangerHelpInfo> item in InfoMgr<HangerHelpInfo>.Instance.InfoDic)
            {
                // A task counts as usable when its config has no push id or that function is
                // already unlocked. Both accept flags start at that value.
                bool functionPush = item.Value.pushid == 0 ? true : MiracleFunctionPushManager.Instance.IsFuncPush(item.Value.pushid);
                MiracleHangTask task = new MiracleHangTask(item.Value.id, false, item.Value.sortid, new bool[2] { functionPush,functionPush }, item.Value.pushid, (uint)item.Value.limittime);
                if (null != SavingHangDataList && SavingHangDataList.Count > 0) 
                {
                    // Saved settings replace the config defaults. isAccept is assigned as the same
                    // array object, so a later change made through either list shows in both.
                    MiracleHangTask findTask = SavingHangDataList.Find(delegate (MiracleHangTask want)
                    {
                        return want.hangId == item.Value.id;
                    });

                    // While any saved data exists, a config task with no saved entry is left out
                    // of HangDataList.
                    if (findTask != null)
                    {
                        task.dataValus = findTask.dataValus;
                        task.isAccept = findTask.isAccept;

                        if (!haveSave)
                        {
                            if (task.hangId == 1 || task.hangId == 4 || task.hangId == 5)
                            {
                                task.isAccept[1] = false;
                            }
                        }
                        DebugUtil.Log("HangLog==>> " + task.hangId + " datavalus " + task.dataValus);
                        HangDataList.Add(task);
                    }
                }
                else
                {
                    if (!haveSave)
                    {
                        if (task.hangId == 1 || task.hangId == 4 || task.hangId == 5)
                        {
                            task.isAccept[1] = false;
                        }
                    }
                    HangDataList.Add(task);
                }
            }

            if (!haveSave)
            {
                PlayerPrefs.SetString(saveKey, saveKey);
                PlayerPrefs.Save();
            }

            // Sorts by ascending sortId. GetNextHangTask falls back to index 0 and scans forward
            // by sortId, so this order is the order tasks run in.
            HangDataList.Sort(delegate (MiracleHangTask a, MiracleHangTask b)
            {
                return a.sortId.CompareTo(b.sortId);
            });
        }

        ResetHangerToStart();
    }

    /// <summary>
    /// Marks every task unfinished and clears CurHangId, so the next GetNextHangTask starts again
    /// from the lowest sortId. InitHangList and the Hang timeout both rely on this.
    /// </summary>
    public void ResetHangerToStart()
    {
        DebugUtil.Log("set isFinish==>> false");
        for (int i = 0; i < HangDataList.Count; i++)
        {
            HangDataList[i].isFinish = false;
        }
        CurHangId = 0;
    }

    /// <summary>
    /// True when every task is finished, and also when the list is null or empty.
    /// </summary>
    public bool IsAllHangerTaskFinish()
    {
        bool haveFalse = true;
        if (HangDataList != null)
        {
            for (int i = 0; i < HangDataList.Count; i++)
            {
                if (!HangDataList[i].isFinish)
                {
                    haveFalse = false;
                    break;
                }
            }
        }

        return haveFalse;
    }

    /// <summary>
    /// Does nothing unless a session is running, is not paused and the hero is alive.
    /// HangerStepTime must already have been loaded by InitHanerTime, which StartHang does.
    /// </summary>
    public void UpdateHang()
    {
        if (IsHanging && !IsPausing && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {
            stepCount++;
            // Acts once every HangerStepTime calls. With a step time of 5, the 5th, 10th and later
            // multiples act, and the counter restarts at 0 each time.
            if (stepCount % HangerStepTime == 0)
            {
                stepCount = 0;
                // Outside story instances the normal rotation runs. Inside one, only the
                // in-instance handling for the ancient battle or KiLaMa runs.
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
                {
                    // Reopens tasks that were finished on an earlier day before the finish check,
                    // so a run that crosses midnight picks them up again.
                    CheckLastFinishTime();
                    // Computed before the dispatch, so a task marked finished during this tick is
                    // not counted until the next tick.
                    bool allFinish = IsAllHangerTaskFinish();
                    if (HangDataList != null && HangDataList.Count > 0)
                    {
                        // A null result means no accepted, unfinished task follows the current one
                        // in sort order, which ends the session below.
                        MiracleHangTask curTask = GetNextHangTask();
                        if (curTask != null)
                        {
                            DebugUtil.Log("HangLog==>> " + (HangerType)curTask.hangId);

                            switch (curTask.hangId)
                            {
                                case (int)HangerType.ReWardTask:
                                    HangerToRewardTask();
                                    break;
                                case (int)HangerType.CaravanTask:
                                    HangerToCaravnTask();
                                    break;
                                case (int)HangerType.HungtingTask:
                                    HangerToHungtingTask();
                                    break;
                                case (int)HangerType.DevilInstance:
                                    HangerToDevilInstance();
                                    break;
                                case (int)HangerType.BloodInstance:
                                    HangerToBloodInstance();
                                    break;
                                case (int)HangerType.TreasureInstance:
                                    HangerToTreasureInstance();
                                    break;
                                case (int)HangerType.BattleAncientInstance:
                                    HangerToBattleAncientInstance();
                                    break;
                                case (int)HangerType.PagodaInstance:
                                    HangerToPagodaInstance();
                                    break;
                                case (int)HangerType.MainTask:
                                    HangerToMainTask();
                                    break;
                                case (int)HangerType.SingleInstance:
                                    HangerToSingleInstance();
                                    break;
                                case (int)HangerType.KiLaMa:
                                    HangerToKiLaMa();
                                    break;
                                case (int)HangerType.JJC:
                                    HangerToJJC();
                                    break;
                                case (int)HangerType.Worship:
                                    HangerToWorship();
                                    break;
                                case (int)HangerType.Hang:
                                    HangerToHang();
                                    break;
                            }
                        }
                        else
                        {
                            allFinish = true;
                        }
                    }

                    // The session is ended through the setting window's end handler when that
                    // window exists, and otherwise directly through EndHang.
                    if (allFinish)
                    {
                        string curTimes = CurTime();
                        string tips = Singleton<MiracleLanguageManager>.Instance.GetText(1334, curTimes);
                        MiracleUIManager.Instance.OpenErrorTips(tips, true);
                        AddRecordList(tips);
                        if (null != MiracleUIHangerSetting.Instance)
                        {
                            MiracleUIHangerSetting.Instance.OnClickEndHanger(null);
                        }
                        else
                        {
                            EndHang();
                        }
                    }
                }
                else
                {
                    // The ancient battle is checked before KiLaMa, so if both report true, only
                    // the ancient battle handling runs.
                    if (Singleton<KalimaTempleData>.Instance.IsInAncientBattle)
                    {
                        HangerToBattleAncientInstance_Instance();
                    }
                    else if(Singleton<KalimaTempleData>.Instance.IsInKaLiMa())
                    {
                        HangerToKiLaMa_Instance();
                    }
                }
            }
        }
    }

    /// <summary>
    /// True only while this role's key is absent and the hanger is available; OnSetFirstShowHanger
    /// writes the key. The key is separate from the one InitHangList writes.
    /// </summary>
    public bool IsFirstShowHangerTips()
    {
        string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "hanger";
        return !PlayerPrefs.HasKey(key) && IsHangerActive;
    }

    public void OnSetFirstShowHanger()
    {
        string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "hanger";
        PlayerPrefs.SetString(key, "1");
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The hanger is available when the role's VIP privilege enables it and the function is
    /// unlocked, plus an active month card when config requires one. With no VIP info the result is
    /// false. Each read also refreshes needMonthCard and NeedFunctionPushLv, and caches NeedVipLv
    /// the first time.
    /// </summary>
    public bool IsHangerActive
    {
        get
        {
            bool isVipActive = false;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo != null)
            {
                isVipActive = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.isHanger == 1;

                if (NeedVipLv == 0)
                {
                    // Takes the first VIP level, in dictionary enumeration order, whose privilege
                    // enables the hanger. The value is cached and not recomputed.
                    foreach (KeyValuePair<int, VipPrivilegeInfo> item in InfoMgr<VipPrivilegeInfo>.Instance.InfoDic)
                    {
                        if (item.Value.isHanger == 1)
                        {
                            NeedVipLv = item.Key;
                            break;
                        }
                    }
                }
            }

            needMonthCard = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(480).constdata) == 1;

            bool isFuncitonPushAvtive = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SettingHanger);
            FunctionPushInfo info = InfoMgr<FunctionPushInfo>.Instance.GetInfo(21);
            NeedFunctionPushLv = info.level;
            if (needMonthCard)
            {
                isVipActive = isVipActive && Singleton<MiracleShopData>.Instance.IsBuyChargeCard(MiracleShopData.ChargeCardType.MonthCard, false) && isFuncitonPushAvtive;
            }

            return isVipActive && isFuncitonPushAvtive;
        }
    }

    /// <summary>
    /// Formats the current server time as local text for the record lines.
    /// </summary>
    public string CurTime()
    {
        return Singleton<ToolHelper>.Instance.ConverToLocalTime(Singleton<MiracleTime>.Instance.CurServerTime);
    }

    /// <summary>
    /// Reopens, through UpdateHangTaskState, any task whose last finish fell on a different day.
    /// When at least one is reopened, CurHangId is cleared so selection starts again from the first
    /// task in sort order and can reach it.
    /// </summary>
    public void CheckLastFinishTime()
    {
        bool chanegCurHangId = false;
        for (int i = 0; i < HangDataList.Count; i++)
        {
            if(HangDataList[i].isFinish && !Singleton<MiracleTime>.Instance.IsSameDay(HangDataList[i].lasFinishTime))
            {
                UpdateHangTaskState(HangDataList[i].hangId, false);
                chanegCurHangId = true;
            }
        }

        if(chanegCurHangId)
        {
            CurHangId = 0;
        }
    }

    /// <summary>
    /// Chooses the task to run this tick and makes it current. It starts from CurHangId, or from
    /// the first sorted task when that id is absent, such as 0 after a reset. It moves on when that
    /// task is finished, not accepted or past its limitTime, taking the first accepted, unfinished
    /// task with a higher sortId. It returns null when there is none, and it needs a non-empty
    /// list, which UpdateHang checks.
    /// </summary>
    public MiracleHangTask GetNextHangTask()
    {
        MiracleHangTask res = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == CurHangId;
        });

        if(res == null)
        {
            DebugUtil.Log("cant find hangtask id " + CurHangId);
            res = HangDataList[0];
            // startTime is stamped here so the limit check below measures from this fallback pick.
            res.startTime = Singleton<MiracleTime>.Instance.CurServerTime;
        }

        // The timeout needs a positive limit and start time. With limitTime 600, startTime 1000
        // and server time 1600, the elapsed 600 reaches the limit and the task is skipped.
        bool costLimitTime = false;
        if(res.limitTime > 0 && res.startTime > 0 && Singleton<MiracleTime>.Instance.CurServerTime > res.startTime && (Singleton<MiracleTime>.Instance.CurServerTime - res.startTime) >= res.limitTime)
        {
            DebugUtil.Log("limitTime " + res.limitTime + " cost time " + (Singleton<MiracleTime>.Instance.CurServerTime - res.startTime));
            costLimitTime = true;
        }

        if (res.isFinish || !res.isAccept[0] || costLimitTime)
        {
            int curSortId = res.sortId;
            res = null;
            // Because the list is sorted, the first match is the nearest following task. With
            // sortIds 1, 2 and 3, where 1 is finished and 2 is not accepted, the result is 3.
            // Tasks with a lower sortId are not revisited until CurHangId is reset.
            for (int i = 0; i < HangDataList.Count; i++)
            {
                if(HangDataList[i].isAccept[0] && HangDataList[i].sortId > curSortId && !HangDataList[i].isFinish)
                {
                    res = HangDataList[i];
                    break;
                }
            }
        }

        // Switching tasks writes a record line, restarts the task's limit clock and, for the Hang
        // task, restarts the timeout clock that IsHangerHangTimeOut uses. AddNewTaskRecord reads
        // CurHangId, so CurHangId must be set first.
        if(res != null && CurHangId != res.hangId)
        {
            DebugUtil.Log("CurHangId " + CurHangId + " nextId " + res.hangId);
            CurHangId = res.hangId;
            AddNewTaskRecord();
            if(CurHangId == (int)HangerType.Hang)
            {
                lastHangerToHangTime = Singleton<MiracleTime>.Instance.CurServerTime;
                DebugUtil.Log("start hanger to hang time " + lastHangerToHangTime);
            }
            res.startTime = Singleton<MiracleTime>.Instance.CurServerTime;
        }

        return res;
    }

    /// <summary>
    /// Computes an answer only for ReWardTask, CaravanTask and HungtingTask; every other id runs
    /// its HangerTo step and returns false. The Caravan and Hunting cases also run their HangerTo
    /// step before checking, so calling this can send requests and mark tasks finished.
    /// </summary>
    private bool IsTaskCanEnter(MiracleHangTask curTask)
    {
        bool res = false;
        if (curTask != null)
        {
            switch (curTask.hangId)
            {
                case (int)HangerType.ReWardTask:
                    return Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks;
                case (int)HangerType.CaravanTask:
                    {
                        HangerToCaravnTask();
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag)
                        {
                            // curRing is never changed in this loop, so when no target can be
                            // completed, the check after the loop returns false.
                            int curRing = -1;
                            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Count; i++)
                            {
                                Proto.GuildCaravanTarget allienceCaravan = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList[i];
                                if (!allienceCaravan.isCommit)
                                {
                                    GuildCaravanTagInfo tagInfo = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(allienceCaravan.tagId);
                                    bool taskCanComplete = true;
                                    if (tagInfo.tagType == 1)
                                    {
                                        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(tagInfo.param1);
                                        taskCanComplete = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(tagInfo.param1) >= tagInfo.progress;
                                        if (!taskCanComplete)
                                        {
                                            // A target that lacks items still counts as
                                            // completable when fewer than three help requests have
                                            // been used and none has been made for this target.
                                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount < 3 && !allienceCaravan.seekHelpFlag)
                                            {
                                                DebugUtil.Log("can seed for help " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount);
                                                taskCanComplete = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(tagInfo.param1);
                                        taskCanComplete = taskInfo.taskType == (int)MiracleEnumType.TaskActionEnum.KillMonster;
                                    }
                                    if (taskCanComplete)
                                    {
                                        return true;
                                    }
                                }
                            }
                            if (curRing == -1)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                case (int)HangerType.HungtingTask:
                    {
                        HangerToHungtingTask();
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsHaveGuildTask(1))
                        {
                            foreach (KeyValuePair<int, MiracleAllienceTaskInfo> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic)
                            {
                                // Uses the same finish rule as HangerToHungtingTask: the class 1
                                // task is done once it is at the last ring and Completed.
                                if (item.Value.taskClass == 1)
                                {
                                    if(item.Value.curRing == Singleton<MiracleAllienceData>.Instance.BuildingTaskMaxCount && item.Value.state == MiracleEnumType.TaskState.Completed)
                                    {
                                        return false;
                                    }
                                }
                            }
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case (int)HangerType.DevilInstance:
                    HangerToDevilInstance();
                    break;
                case (int)HangerType.BloodInstance:
                    HangerToBloodInstance();
                    break;
                case (int)HangerType.TreasureInstance:
                    HangerToTreasureInstance();
                    break;
                case (int)HangerType.BattleAncientInstance:
                    HangerToBattleAncientInstance();
                    break;
                case (int)HangerType.PagodaInstance:
                    HangerToPagodaInstance();
                    break;
                case (int)HangerType.MainTask:
                    HangerToMainTask();
                    break;
                case (int)HangerType.SingleInstance:
                    HangerToSingleInstance();
                    break;
                case (int)HangerType.KiLaMa:
                    HangerToKiLaMa();
                    break;
                case (int)HangerType.JJC:
                    HangerToJJC();
                    break;
                case (int)HangerType.Worship:
                    HangerToWorship();
                    break;
                case (int)HangerType.Hang:
                    HangerToHang();
                    break;
            }
        }

        return res;
    }

    /// <summary>
    /// Reads the name of the task that CurHangId points at, so callers set CurHangId first; that
    /// config entry must exist.
    /// </summary>
    public void AddNewTaskRecord()
    {
        HangerHelpInfo info = InfoMgr<HangerHelpInfo>.Instance.GetInfo(CurHangId);
        string tips = Singleton<MiracleLanguageManager>.Instance.GetText(1332, CurTime(), Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.nameid));
        AddRecordList(tips);
    }

    /// <summary>
    /// Sets a task's finished flag by hangId. On finish it stamps the current server time, which
    /// CheckLastFinishTime later compares by day. It then moves CurHangId up by one, by id rather
    /// than by sort order, and writes a record only if a task with that id exists and is accepted.
    /// When no task has that id, GetNextHangTask falls back to the first task and scans forward by
    /// sortId.
    /// </summary>
    public void UpdateHangTaskState(int hangId, bool finish)
    {
        MiracleHangTask findHangTask = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangId;
        });

        if (findHangTask != null)
        {
            findHangTask.isFinish = finish;
            DebugUtil.Log("HangLog==>> " + hangId + " isFinish " + finish);
        }

        if (finish)
        {
            findHangTask.lasFinishTime = Singleton<MiracleTime>.Instance.CurServerTime;
            CurHangId++;

            MiracleHangTask nextTask = HangDataList.Find(delegate (MiracleHangTask want)
            {
                return want.hangId == CurHangId;
            });

            if (nextTask != null && nextTask.isAccept[0])
            {
                AddNewTaskRecord();
            }
        }
    }

    /// <summary>
    /// Turns a task's main accept flag on or off. Turning on an id missing from the list creates
    /// the task from config with its default data value and both accept flags taken from the unlock
    /// check, and appends it without re-sorting. Turning off a missing id does nothing. The setting
    /// window, if open, is told its state changed.
    /// </summary>
    public void SetHangerTaskSetting(int hangerId, bool isAdd)
    {
        DebugUtil.Log("SetHangerTaskSetting " + hangerId + " isAdd " + isAdd);
        MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangerId;
        });

        if (isAdd)
        {
            if (task != null)
            {
                task.isAccept[0] = isAdd;
            }
            else
            {
                DebugUtil.Log("cant find hanger id " + hangerId);
                HangerHelpInfo info = InfoMgr<HangerHelpInfo>.Instance.GetInfo(hangerId);
                bool functionPush = info.pushid == 0 ? true : MiracleFunctionPushManager.Instance.IsFuncPush(info.pushid);
                MiracleHangTask addTask = new MiracleHangTask(info.id, false, info.sortid, new bool[2] { functionPush, functionPush }, info.pushid, (uint)info.limittime);
                addTask.dataValus = info.datavals;
                HangDataList.Add(addTask);
            }
        }
        else
        {
            if(task != null)
            {
                task.isAccept[0] = false;
            }
        }

        if (null != MiracleUIHangerSetting.Instance)
        {
            MiracleUIHangerSetting.Instance.SetIsChangeStateTrue();
        }
    }

    /// <summary>
    /// False when the id is not in the list.
    /// </summary>
    public bool GetHangerTaskIsAccept(int hangerId)
    {
        MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangerId;
        });

        return task != null && task.isAccept[0];
    }

    /// <summary>
    /// Unlock check for one task: a task with no push id is always unlocked, and CaravanTask and
    /// HungtingTask also need the role to be in an alliance. Ids not in the list return false.
    /// </summary>
    public bool IsFunctionPush(int hangerId)
    {
        MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangerId;
        });

        if(task != null)
        {
            if (task.functionPushID > 0)
            {
                if(hangerId == (int)HangerType.CaravanTask || hangerId == (int)HangerType.HungtingTask)
                {
                    return MiracleFunctionPushManager.Instance.IsFuncPush(task.functionPushID) && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience;
                }
                else
                {
                    return MiracleFunctionPushManager.Instance.IsFuncPush(task.functionPushID);
                }
            }
            else
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Shows the unlock condition text for the task's push id; nothing happens for an id with no
    /// config entry.
    /// </summary>
    public void ShowFuncionPusTips(int hangerId)
    {
        HangerHelpInfo info = InfoMgr<HangerHelpInfo>.Instance.GetInfo(hangerId);
        if (info != null)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(info.pushid));
        }
    }

    /// <summary>
    /// Sets the secondary accept flag, isAccept[1], which the HangerTo steps read to decide whether
    /// the task's data value applies. A missing id is ignored, but the setting window is still
    /// notified.
    /// </summary>
    public void SetHangerTaskIsAcceptSub(int hangerId, bool isAdd)
    {
        MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangerId;
        });

        if (task != null)
        {
            task.isAccept[1] = isAdd;
        }

        if (null != MiracleUIHangerSetting.Instance)
        {
            MiracleUIHangerSetting.Instance.SetIsChangeStateTrue();
        }
    }

    public bool GetHangerTaskIsAcceptSub(int hangerId)
    {
        MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangerId;
        });

        return task != null && task.isAccept[1];
    }


    /// <summary>
    /// Returns string.Empty for an unknown id. Callers parse the result either as one integer or as
    /// '#'-separated fields, depending on the task.
    /// </summary>
    public string GetHangerTaskDataValue(int hangerId)
    {
        MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangerId;
        });
        if(task != null)
        {
            return task.dataValus;
        }

        return string.Empty;
    }

    /// <summary>
    /// Stores the task's setting string, whose format the matching HangerTo step defines.
    /// ReWardTask, DevilInstance, BloodInstance and KiLaMa read it as a number,
    /// BattleAncientInstance as mapId#npcId and Hang as mapId#monsterId#posIndex.
    /// </summary>
    public void SetHangerTaskDataValue(int hangerId, string dataValue)
    {
        DebugUtil.Log("set hangerid " + hangerId + " datavalue " + dataValue);
        MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
        {
            return want.hangId == hangerId;
        });

        if (task != null)
        {
            task.dataValus = dataValue;
        }

        if (null != MiracleUIHangerSetting.Instance)
        {
            MiracleUIHangerSetting.Instance.SetIsChangeStateTrue();
        }
    }

    /// <summary>
    /// Shows a tip with the task's name; nothing happens for an id with no config entry.
    /// </summary>
    public void OpenErrorOperateTips(int hangerId)
    {
        HangerHelpInfo info = InfoMgr<HangerHelpInfo>.Instance.GetInfo(hangerId);
        if(info != null)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1327, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.nameid)));
        }
    }

    /// <summary>
    /// Keeps the list newest-first. The trim runs before the insert and only when the count already
    /// exceeds maxMsgCount, so with a limit of 50 the list reaches 51 and stays there: at 51, one
    /// entry is removed and one added. The setting window, if present, reloads its list.
    /// </summary>
    public void AddRecordList(string msg)
    {
        if (MsgList.Count > maxMsgCount)
        {
            MsgList.RemoveAt(MsgList.Count - 1);
        }

        MsgList.Insert(0, msg);
        if (null != MiracleUIHangerSetting.Instance)
        {
            MiracleUIHangerSetting.Instance.UpdateRecordList();
        }
    }

    /// <summary>
    /// Full when fewer than one free slot remains.
    /// </summary>
    public bool IsBagFull()
    {
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < 1;
    }

    /// <summary>
    /// Full-bag handling shared by the HangerTo steps. The first full check, with a count of 1,
    /// sends an equipment recovery and leaves the task open. The next consecutive full check sees a
    /// count of 2, clears the counter and marks the task finished, so the run does not stall on a
    /// full bag.
    /// </summary>
    public void SetCheckBagFullTimes()
    {
        checkTimes++;
        DebugUtil.Log(" check times " + checkTimes);
    }

    public bool IsFirstCleanBag()
    {
        return checkTimes == 1;
    }

    public void ResetCheckBagFullTimes()
    {
        checkTimes = 0;
        DebugUtil.Log("reset check bag full times");
    }

    /// <summary>
    /// Sends one recovery request for every bag item whose config has type 1 and color 1 or 2.
    /// itemIds and poses are filled in the same order, so index i of both lists refers to the same
    /// item. A record line is added only when something was sent.
    /// </summary>
    public void OnCmdItemEquipRecoverReq(Action finishDel = null)
    {
        List<MiracleItemInfo> recoverItems = new List<MiracleItemInfo>();
        foreach (KeyValuePair<uint, MiracleItemInfo> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.Value.infoId);
            if (info != null && info.type == 1)
            {
                if (info.color == 1 || info.color == 2)
                {
                    recoverItems.Add(item.Value);
                }
            }
        }

        if (recoverItems.Count > 0)
        {
            CmdItemEquipRecoverReq reqMsg = new CmdItemEquipRecoverReq();
            for (int i = 0; i < recoverItems.Count; i++)
            {
                reqMsg.itemIds.Add(recoverItems[i].itemId);
                reqMsg.poses.Add(recoverItems[i].pos);
            }

            byte[] Data = Message<ItemRebackMessage>.Instance.GetData<CmdItemEquipRecoverReq>(reqMsg);
            NetClient.Instance.SendData(Data);

            string tips = Singleton<MiracleLanguageManager>.Instance.GetText(1335, CurTime());
            AddRecordList(tips);

            // The callback is stored only after a send and cleared when nothing qualified, so
            // DoExcuteDel never runs a continuation for a request that was not made.
            equipRecoverFinishDel = finishDel;
        }
        else
        {
            equipRecoverFinishDel = null;
        }
    }

    /// <summary>
    /// Runs the pending continuation at most once and then clears it.
    /// </summary>
    public void DoExcuteDel()
    {
        if(equipRecoverFinishDel != null)
        {
            equipRecoverFinishDel.Invoke();
            equipRecoverFinishDel = null;
        }
    }

    /// <summary>
    /// While reward tasks remain for the day, it continues or commits the task it holds, or, when
    /// it holds none, accepts or refreshes one. Once all reward tasks are done, it tries to claim a
    /// star exchange and marks the task finished.
    /// </summary>
    public void HangerToRewardTask() //万灵之境
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks)
        {
            // A curRewardTaskID above 0 means a reward task is held; its state decides whether to
            // keep moving toward it or to commit it.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID > 0)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID))
                {
                    MiracleTaskInfo taskInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID];
                    if (taskInfo.state == MiracleEnumType.TaskState.OnGoing)
                    {
                        MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.NromalTask;
                        MiracleTaskManager.Instance.ContinueNewTask(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID);
                    }
                    else if (taskInfo.state == MiracleEnumType.TaskState.Completed)
                    {
                        MiracleTaskMoveControl.Instance.taskID = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID;
                        MiracleTaskMoveControl.Instance.StopTaskMove(false);
                        MiracleTaskMoveControl.Instance.CommitTaskFinish();
                    }
                }
            }
            else
            {
                //当前没有万灵任务时获取目标完成度
                int hangerId = (int)HangerType.ReWardTask;
                int reshTime = 0;
                // The star threshold applies only while the sub-flag is on. With the flag off the
                // threshold is 0, so any unfinished class 2 task qualifies.
                if (GetHangerTaskIsAcceptSub(hangerId))
                {
                    reshTime = int.Parse(GetHangerTaskDataValue(hangerId));
                }
                bool finishOneTask = false;
                TaskInfo taskInfo = null;
                foreach (KeyValuePair<int, MiracleTaskInfo> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic)
                {
                    if(item.Value.taskClass == 2 && !item.Value.isFinish)
                    {
                        taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(item.Value.id);
                        // Accepts the first offered class 2 task whose star level reaches the
                        // threshold. For example, a threshold of 3 skips a 2-star task and takes a
                        // 4-star one.
                        if(taskInfo.starLevle >= reshTime)
                        {
                            finishOneTask = true;
                            break;
                        }
                    }
                }

                if(!finishOneTask)
                {
                    // A free refresh is used while refreshTime is at most 0. Otherwise a paid
                    // refresh is sent only if cyanite covers the cost, which is the second '|'
                    // field of config 33; without enough cyanite the task is marked finished.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshTime <= 0)
                    {
                        MiracleTaskMoveControl.Instance.SendRefreshRewardTaskMsg(Proto.RefreshRewardTaskType.RefreshRewardTaskType_Free);
                    }
                    else
                    {
                        string[] reftreashCost = InfoMgr<ConstData>.Instance.GetInfo(33).constdata.Split('|');
                        int costCount = int.Parse(reftreashCost[1]);
                        ulong acan = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
                        if (acan >= (ulong)costCount)
                        {
                            MiracleTaskMoveControl.Instance.SendRefreshRewardTaskMsg(Proto.RefreshRewardTaskType.RefreshRewardTaskType_UseMoney);
                            string tips = Singleton<MiracleLanguageManager>.Instance.GetText(1331, CurTime(), costCount.ToString());
                            AddRecordList(tips);
                        }
                        else
                        {
                            UpdateHangTaskState((int)HangerType.ReWardTask, true);
                        }
                    }
                }
                else
                {
                    MiracleTaskMoveControl.Instance.AcceptTask(taskInfo.id);
                }
            }
        }
        else
        {
            //检查和兑换万灵星级
            if (CanGetRewardTaskStar())
            {
                // With a full bag, the claim waits until after the equipment recovery and is sent
                // through the continuation that DoExcuteDel runs.
                Action complete = delegate ()
                {
                    SendGetRewardStarMsg();
                };
                if (IsBagFull())
                {
                    OnCmdItemEquipRecoverReq(complete);
                }
                else
                {
                    SendGetRewardStarMsg();
                }
            }

            // Runs on every call once reward tasks are used up, so the task is marked finished
            // whether or not a claim was made.
            UpdateHangTaskState((int)HangerType.ReWardTask, true);
        }
    }

    /// <summary>
    /// Parses the thresholds once from config 184: entries are split on '|', each keeps its first
    /// '#' field, and the last one gives rewardMaxStar. It then walks past every threshold at or
    /// below lastRewardStarExchange. A claim is allowed when rewardStar reaches the next threshold
    /// and the last exchange equals the threshold just passed. With thresholds 10, 20 and 30: a
    /// last exchange of 10 with 22 stars gives true, a last exchange of 15 gives false, and 18
    /// stars gives false.
    /// </summary>
    public bool CanGetRewardTaskStar()
    {
        if (reward_NeedList[0] == 0)
        {
            string[] rewardStar = InfoMgr<ConstData>.Instance.GetInfo(184).constdata.Split('|');
            rewardMaxStar = int.Parse(rewardStar[rewardStar.Length - 1].Split('#')[0]);

            for (int i = 0; i < rewardStar.Length; i++)
            {
                string[] rewardMsg = rewardStar[i].Split('#');
                reward_NeedList[i] = int.Parse(rewardMsg[0]);
            }
        }

        bool canGetStart = false;
        int curStarIndex = 0;
        int lastRewardStar = 0;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange < rewardMaxStar)
        {
            // The Count - 1 bound and the zero check keep curStarIndex on a real threshold, since
            // unused slots hold 0. With a last exchange of 0, the index stays at 0 and the first
            // threshold applies.
            while (curStarIndex < reward_NeedList.Count - 1 && reward_NeedList[curStarIndex] != 0 && reward_NeedList[curStarIndex] <= Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange)
            {
                lastRewardStar = reward_NeedList[curStarIndex];
                curStarIndex++;
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.rewardStar >= reward_NeedList[curStarIndex])
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange == lastRewardStar)
                {
                    canGetStart = true;
                }
            }
        }

        return canGetStart;
    }

    /// <summary>
    /// Sends an exchange request that carries no fields.
    /// </summary>
    private void SendGetRewardStarMsg()
    {
        Proto.CmdTaskExchangeStarReq reqMsg = new Proto.CmdTaskExchangeStarReq();
        byte[] Data = Message<TaskExchangeStarReq>.Instance.GetData<Proto.CmdTaskExchangeStarReq>(reqMsg);
        NetClient.Instance.SendData(Data);
    }

    /// <summary>
    /// Works on the first uncommitted caravan target that can be completed. An item target is
    /// committed when enough items are held, or a help request is sent when one is allowed. A
    /// kill-monster target is committed once its progress is full; otherwise the hero is sent
    /// toward the task. The task is marked finished when no target qualifies or when the role has
    /// no alliance or no accepted caravan.
    /// </summary>
    private void HangerToCaravnTask()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag)
        {
            int curRing = -1;
            Proto.GuildCaravanTarget allienceCaravan = null;
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Count; i++)
            {
                allienceCaravan = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList[i];
                if (!allienceCaravan.isCommit)
                {
                    GuildCaravanTagInfo tagInfo = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(allienceCaravan.tagId);
                    bool taskCanComplete = true;
                    bool seekHelp = false;
                    if (tagInfo.tagType == 1)
                    {
                        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(tagInfo.param1);
                        taskCanComplete = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(tagInfo.param1) >= tagInfo.progress;
                        if (!taskCanComplete)
                        {
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount < 3 && !allienceCaravan.seekHelpFlag)
                            {
                                DebugUtil.Log("can seed for help " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount);
                                taskCanComplete = true;
                                seekHelp = true;
                            }
                        }
                    }
                    else
                    {
                        TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(tagInfo.param1);
                        if (taskInfo == null)
                        {
                            // A missing task config returns without marking the task finished, so
                            // the same target is tried again on the next tick.
                            return;
                        }
                        taskCanComplete = taskInfo.taskType == (int)MiracleEnumType.TaskActionEnum.KillMonster;
                    }

                    if (taskCanComplete)
                    {
                        if (tagInfo.tagType == 1)
                        {
                            if (seekHelp)
                            {
                                Singleton<MiracleAllienceData>.Instance.SendCaravanSeekHelpReq(allienceCaravan.tagId);
                            }
                            else
                            {
                                Singleton<MiracleAllienceData>.Instance.SendCaravanCommitReq(allienceCaravan.tagId);
                            }
                        }
                        else
                        {
                            if(allienceCaravan.curProgress >= allienceCaravan.totalProgress)
                            {
                                Singleton<MiracleAllienceData>.Instance.SendCaravanCommitReq(allienceCaravan.tagId);
                            }
                            else
                            {
                                TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(tagInfo.param1);
                                if (taskInfo.taskType == (int)MiracleEnumType.TaskActionEnum.KillMonster)
                                {
                                    // The move is reissued when the move control points at another
                                    // task, and otherwise with a chance of about one in four,
                                    // since Random.Range(1, 5) yields 1 to 4. This drives a move
                                    // again even when it already targets this task.
                                    if (MiracleTaskMoveControl.Instance.taskID != tagInfo.param1 || UnityEngine.Random.Range(1, 5) == 2)
                                    {
                                        MiracleTaskMoveControl.Instance.taskID = tagInfo.param1;
                                        MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.AllienceCaravan;
                                        MiracleTaskManager.Instance.ContinueNewTask(tagInfo.param1);
                                    }
                                }
                            }
                        }
                        curRing = i;
                        break;
                    }
                }
            }

            if (curRing == -1)
            {
                UpdateHangTaskState((int)HangerType.CaravanTask, true);
            }
        }
        else
        {
            UpdateHangTaskState((int)HangerType.CaravanTask, true);
        }
    }

    /// <summary>
    /// Looks at the first alliance task of class 1. Once it is at the last ring,
    /// BuildingTaskMaxCount, and Completed, the hanger task is marked finished. Otherwise, when the
    /// task window exists and NeedSelectTaskItem says so, the alliance task entry is selected in
    /// that window to start it moving.
    /// </summary>
    public void HangerToHungtingTask()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsHaveGuildTask(1))
        {
            bool haveUnFinishier = true;
            int curTaskId = 0;
            foreach (KeyValuePair<int, MiracleAllienceTaskInfo> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic)
            {
                if (item.Value.taskClass == 1)
                {
                    curTaskId = item.Value.id;
                    if(item.Value.curRing == Singleton<MiracleAllienceData>.Instance.BuildingTaskMaxCount && item.Value.state == MiracleEnumType.TaskState.Completed)
                    {
                        haveUnFinishier = false;
                    }
                    break;
                }
            }

            if(null != MiracleTaskManager.Instance.windowMenu)
            {
                if(haveUnFinishier && NeedSelectTaskItem(curTaskId))
                {
                    foreach (KeyValuePair<int, MiracleTaskWindowMenuItem> item in MiracleTaskManager.Instance.windowMenu.curTasksItemList)
                    {
                        if(item.Value.curTaskEnum == MiracleEnumType.TaskClassEnum.AllienceTask)
                        {
                            item.Value.SelectThisTask();
                            break;
                        }
                    }
                }
            }

            if (!haveUnFinishier)
            {
                UpdateHangTaskState((int)HangerType.HungtingTask, true);
            }
        }
        else
        {
            UpdateHangTaskState((int)HangerType.HungtingTask, true);
        }
    }

    /// <summary>
    /// Returns true, after pointing the move control at the task, when the control targets a
    /// different task or class. Otherwise, for kill or collection targets, it looks up the nearest
    /// monster position and returns true when the player is at least one unit from it.
    /// </summary>
    private bool NeedSelectTaskItem(int taskId)
    {
        bool needMove = false;
        if (MiracleTaskMoveControl.Instance.taskID != taskId || MiracleTaskMoveControl.Instance.taskClass != MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.AllienceTask;
            MiracleTaskMoveControl.Instance.taskID = taskId;
            DebugUtil.Log("NeedSelectTaskItem===>>>  taskId " + taskId + " taskID " + MiracleTaskMoveControl.Instance.taskID + " taskClass " + MiracleTaskMoveControl.Instance.taskClass);
            needMove = true;
        }
        if (!needMove)
        {
            GuildTaskInfo info = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);
            Vector3 targetPos = Vector3.zero;
            if (info.target == (int)MiracleEnumType.TaskActionEnum.KillMonster || info.target == (int)MiracleEnumType.TaskActionEnum.Collection)
            {
                targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(info.map, info.param[0], true);
                Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(targetPos.x, targetPos.z), info.map);
            }

            Vector3 curPos = MiracleGameManager.Instance.m_player.transform.position;
            if (NeedStartMove(curPos, targetPos))
            {
                DebugUtil.Log("NeedSelectTaskItem===>>>  curPos " + curPos + " targetPos " + targetPos);
                needMove = true;
            }
        }

        return needMove;
    }

    /// <summary>
    /// Finds the instance id of the first team instance that has a pending reward and whose config
    /// belongs to activeID; returns 0 when none does.
    /// </summary>
    public int GetTeamInstanceRewardIDByActiveID(int activeID)
    {
        if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count > 0)
        {
            for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count; i++)
            {
                if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.reward)
                {
                    TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.insInfoId);
                    if (info != null && info.activeId == activeID)
                    {
                        return Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.insInfoId;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Runs the devil team instance and is skipped while the hero is in a team. A pending reward is
    /// claimed first, with the full-bag handling. Otherwise runs are entered until the daily
    /// target, which is the config count plus the task's extra value when its sub-flag is on. Runs
    /// past the free count are bought with tickets when buying is allowed and affordable; every
    /// other case marks the task finished.
    /// </summary>
    public void HangerToDevilInstance()
    {
        bool canInstance = true;
        bool getReward = false;
        bool buyTimes = false;
        CostTeamInstance = 0;
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            canInstance = false;
        }
        TeamInstanceInfo instanceInfo =null;
        if (canInstance)
        {
            DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(4);
            instanceInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(info.targetId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);

            // When GetReward returns true, this step claims a reward instead of entering again.
            if (MiracleEventClick.Instance.GetReward(Proto.InstanceType.InstanceType_Team, instanceInfo.id))
            {
                getReward = true;
            }

            if (!getReward)
            {
                int reshTime = 0;
                int hangerId = (int)HangerType.DevilInstance;
                MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
                {
                    return want.hangId == hangerId;
                });

                if (task != null && task.isAccept[1])
                {
                    reshTime = int.Parse(GetHangerTaskDataValue(hangerId));
                }

                // For example, config times of 2 and a data value of "1" give a target of 3. With
                // 2 runs used and a free maximum of 2, the third run has to be bought.
                int targetMaxTimes = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times + reshTime;
                int curTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(info);
                int maxTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(info);
                bool canBuyTimes = Singleton<MiracleDailyActiveData>.Instance.IsBuyActivityTimes(info);
                DebugUtil.Log("curTimes " + curTimes + " maxTimes " + maxTimes + " targetMaxTimes " + targetMaxTimes);
                if (curTimes < targetMaxTimes)
                {
                    if (curTimes >= maxTimes)
                    {
                        if (canBuyTimes)
                        {
                            // The ticket price is the third '#' field of vipBuy; it is kept in
                            // CostTeamInstance for the purchase record.
                            string[] cost = instanceInfo.vipBuy.Split('#');
                            CostTeamInstance = System.Convert.ToInt32(cost[2]);
                            buyTimes = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket >= CostTeamInstance;

                        }
                        if (!buyTimes)
                        {
                            DebugUtil.Log("ticket not enough " + Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket);
                            canInstance = false;
                        }
                    }
                }
                else
                {
                    canInstance = false;
                }
            }

        }
        if (canInstance)
        {
            if (getReward)
            {
                if(IsBagFull())
                {
                    SetCheckBagFullTimes();
                    if(IsFirstCleanBag())
                    {
                        OnCmdItemEquipRecoverReq();
                    }
                    else
                    {
                        ResetCheckBagFullTimes();
                        UpdateHangTaskState((int)HangerType.DevilInstance, true);
                    }
                }
                else
                {
                    DebugUtil.Log("get reward id " + GetTeamInstanceRewardIDByActiveID((int)ActivityID.ActivityID_DevilInstance));

                    Proto.CmdTeamInstanceGetRewardReq reqMsg = new Proto.CmdTeamInstanceGetRewardReq();
                    reqMsg.insInfoId = GetTeamInstanceRewardIDByActiveID((int)ActivityID.ActivityID_DevilInstance);
                    byte[] Data = Message<TeamInstanceGetRewardReq>.Instance.GetData<Proto.CmdTeamInstanceGetRewardReq>(reqMsg);
                    NetClient.Instance.SendData(Data);
                }
            }
            else if (buyTimes)
            {
                Proto.CmdTeamInstanceBuyDayTimesReq reqMsg = new Proto.CmdTeamInstanceBuyDayTimesReq();
                reqMsg.insInfoId = instanceInfo.id;
                byte[] Data = Message<TeamInstanceBuyDayTimesReq>.Instance.GetData<Proto.CmdTeamInstanceBuyDayTimesReq>(reqMsg);
                NetClient.Instance.SendData(Data);
            }
            else
            {
                Proto.CmdTeamInstanceEnterReq reqMsg = new Proto.CmdTeamInstanceEnterReq();
                reqMsg.infoId = instanceInfo.id;
                byte[] Data = Message<TeamInstanceEnterReq>.Instance.GetData<Proto.CmdTeamInstanceEnterReq>(reqMsg);
                NetClient.Instance.SendData(Data);
            }
        }
        else
        {
            UpdateHangTaskState((int)HangerType.DevilInstance, true);
        }
    }

    /// <summary>
    /// Adds a purchase record only when the last step computed a cost; the text id is 1333 plus
    /// activityId.
    /// </summary>
    public void AddBuyTeamInstanceRecord(int activityId)
    {
        if(CostTeamInstance > 0)
        {
            AddRecordList(Singleton<MiracleLanguageManager>.Instance.GetText(1333 + activityId, CurTime(), CostTeamInstance.ToString()));
        }
    }

    /// <summary>
    /// Follows the same flow as HangerToDevilInstance, using daily-active entry 5 and the blood
    /// instance activity.
    /// </summary>
    public void HangerToBloodInstance()
    {
        bool canInstance = true;
        bool getReward = false;
        bool buyTimes = false;
        CostTeamInstance = 0;
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            canInstance = false;
        }
        TeamInstanceInfo instanceInfo = null;
        if (canInstance)
        {
            DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(5);
            instanceInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(info.targetId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);

            if (MiracleEventClick.Instance.GetReward(Proto.InstanceType.InstanceType_Team, instanceInfo.id))
            {
                getReward = true;
            }

            if (!getReward)
            {
                int reshTime = 0;
                int hangerId = (int)HangerType.BloodInstance;
                MiracleHangTask task = HangDataList.Find(delegate (MiracleHangTask want)
                {
                    return want.hangId == hangerId;
                });

                if (task != null && task.isAccept[1])
                {
                    reshTime = int.Parse(GetHangerTaskDataValue(hangerId));
                }

                int targetMaxTimes = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times + reshTime;
                int curTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(info);
                int maxTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(info);
                bool canBuyTimes = Singleton<MiracleDailyActiveData>.Instance.IsBuyActivityTimes(info);
                DebugUtil.Log("curTimes " + curTimes + " maxTimes " + maxTimes + " targetMaxTimes " + targetMaxTimes);
                if (curTimes < targetMaxTimes)
                {
                    if (curTimes >= maxTimes)
                    {
                        if (canBuyTimes)
                        {
                            string[] cost = instanceInfo.vipBuy.Split('#');
                            CostTeamInstance = System.Convert.ToInt32(cost[2]);
                            buyTimes = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket >= CostTeamInstance;

                        }
                        if (!buyTimes)
                        {
                            DebugUtil.Log("ticket not enough " + Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket);
                            canInstance = false;
                        }
                    }
                }
                else
                {
                    canInstance = false;
                }
            }

        }
        if (canInstance)
        {
            if (getReward)
            {
                if (IsBagFull())
                {
                    SetCheckBagFullTimes();
                    if (IsFirstCleanBag())
                    {
                        OnCmdItemEquipRecoverReq();
                    }
                    else
                    {
                        ResetCheckBagFullTimes();
                        UpdateHangTaskState((int)HangerType.BloodInstance, true);
                    }
                }
                else
                {
                    DebugUtil.Log("get reward id " + GetTeamInstanceRewardIDByActiveID((int)ActivityID.ActivityID_BloodInstance));

                    Proto.CmdTeamInstanceGetRewardReq reqMsg = new Proto.CmdTeamInstanceGetRewardReq();
                    reqMsg.insInfoId = GetTeamInstanceRewardIDByActiveID((int)ActivityID.ActivityID_BloodInstance);
                    byte[] Data = Message<TeamInstanceGetRewardReq>.Instance.GetData<Proto.CmdTeamInstanceGetRewardReq>(reqMsg);
                    NetClient.Instance.SendData(Data);
                }
            }
            else if (buyTimes)
            {
                Proto.CmdTeamInstanceBuyDayTimesReq reqMsg = new Proto.CmdTeamInstanceBuyDayTimesReq();
                reqMsg.insInfoId = instanceInfo.id;
                byte[] Data = Message<TeamInstanceBuyDayTimesReq>.Instance.GetData<Proto.CmdTeamInstanceBuyDayTimesReq>(reqMsg);
                NetClient.Instance.SendData(Data);
            }
            else
            {
                Proto.CmdTeamInstanceEnterReq reqMsg = new Proto.CmdTeamInstanceEnterReq();
                reqMsg.infoId = instanceInfo.id;
                byte[] Data = Message<TeamInstanceEnterReq>.Instance.GetData<Proto.CmdTeamInstanceEnterReq>(reqMsg);
                NetClient.Instance.SendData(Data);
            }
        }
        else
        {
            UpdateHangTaskState((int)HangerType.BloodInstance, true);
        }
    }

    /// <summary>
    /// Claims a pending treasure-instance reward, or enters the instance while daily runs remain;
    /// this step makes no team check. The instance id comes from EventInstanceId and is -1 when no
    /// event entry covers the hero's level.
    /// </summary>
    public void HangerToTreasureInstance()
    {
        bool canInstance = true;
        bool getReward = false;
        int hangerType = (int)HangerType.TreasureInstance;
        int instanceId = 0; //军团宝藏
        if (canInstance)
        {
            instanceId = EventInstanceId((int)ActivityID.ActivityID_TreasureInstance);
            if (MiracleEventClick.Instance.GetReward(Proto.InstanceType.InstanceType_Activity, instanceId))
            {
                getReward = true;
            }

            if (!getReward)
            {
                DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo((int)ExtraActivityEnum.TreasureInstance);
                int curTime = Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(info);
                int maxTime = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(info);
                DebugUtil.Log("curTime " + curTime + " maxTime " + maxTime);
                canInstance = curTime < maxTime;
            }
        }
        if (canInstance)
        {
            if (getReward)
            {
                if (IsBagFull())
                {
                    SetCheckBagFullTimes();
                    if (IsFirstCleanBag())
                    {
                        OnCmdItemEquipRecoverReq();
                    }
                    else
                    {
                        ResetCheckBagFullTimes();
                        UpdateHangTaskState(hangerType, true);
                    }
                }
                else
                {
                    CmdActivityInstanceRewardReq reqMsg = new CmdActivityInstanceRewardReq();
                    reqMsg.infoId = instanceId;
                    byte[] Data = Message<EventReward>.Instance.GetData<CmdActivityInstanceRewardReq>(reqMsg);
                    NetClient.Instance.SendData(Data);
                }
            }
            else
            {
                CmdActivityInstanceEnterReq reqMsg = new CmdActivityInstanceEnterReq();
                reqMsg.insInfoId = instanceId;
                byte[] Data = Message<EnterEventInstace>.Instance.GetData<CmdActivityInstanceEnterReq>(reqMsg);
                NetClient.Instance.SendData(Data);
            }
        }
        else
        {
            UpdateHangTaskState(hangerType, true);
        }
    }

    /// <summary>
    /// Returns the first event config, in dictionary order, whose level range contains the hero's
    /// level; -1 when none does.
    /// </summary>
    public int EventInstanceId(int eventid)
    {
        foreach (MiracleEventInfo item in InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values)
        {
            if (item.eventid == eventid && item.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && item.lvMax >= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                return item.id;
            }
        }
        return -1;
    }

    /// <summary>
    /// Enters the ancient battle only when a battle config exists for the hero, the server clock is
    /// inside the daily window, time remains and the hero is not in a team; otherwise the task is
    /// marked finished. On the first check of a new day, the remaining time is refilled from the
    /// config's dayTime.
    /// </summary>
    public void HangerToBattleAncientInstance()
    {
        bool canInstance = true;
        AncientBattleInfo info = Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo();
        if(info == null)
        {
            canInstance = false;
        }

        if(battleAncientTime[0] == 0)
        {
            battleAncientTime[0] = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata);
            battleAncientTime[1] = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(206).constdata);
        }

        DateTime now = Singleton<MiracleTime>.Instance.GetServerDateTime();
        // Seconds since midnight at minute resolution, so 14:30 gives 52200. The window includes
        // both of its ends.
        int curSecond = now.Hour * 3600 + now.Minute * 60;
        if (curSecond < battleAncientTime[0] || curSecond > battleAncientTime[1])
        {
            DebugUtil.Log("battle ancient un start");
            canInstance = false;
        }
        else
        {
            // info is checked again here because a missing config only sets canInstance to false
            // and does not stop this branch.
            if (info != null && !Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleBattleInstanceMessage>.Instance.time))
            {
                Singleton<MiracleBattleInstanceMessage>.Instance.time = Singleton<MiracleTime>.Instance.CurServerTime;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime = (uint)info.dayTime;
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime == 0 || Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            canInstance = false;
        }

        if (canInstance)
        {
            Proto.CmdBattleInstanceEnterReq reqMsg = new Proto.CmdBattleInstanceEnterReq();
            reqMsg.infoId = info.id;
            byte[] Data = Message<BattleInstanceEnterReqMessage>.Instance.GetData<Proto.CmdBattleInstanceEnterReq>(reqMsg);
            NetClient.Instance.SendData(Data);
        }
        else
        {
            UpdateHangTaskState((int)HangerType.BattleAncientInstance, true);
        }
    }

    /// <summary>
    /// Returns the map id of the first ancient battle config that covers the hero's level; 0 when
    /// none does.
    /// </summary>
    public int GetBattleAncientMapId()
    {
        foreach (KeyValuePair<int, AncientBattleInfo> item in InfoMgr<AncientBattleInfo>.Instance.InfoDic)
        {
            if (item.Value.minLv <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && item.Value.maxLv >= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                return item.Value.mapId;
            }
        }

        return 0;
    }

    /// <summary>
    /// Used inside the ancient battle. The data value mapId#npcId names a monster marker on the
    /// minimap, and the hero walks to it. Within one unit of it, GameUI.UpdateHang is called when
    /// the hang setting is off, and on about one call in five a full bag triggers an equipment
    /// recovery. A data value without exactly two fields does nothing.
    /// </summary>
    public void HangerToBattleAncientInstance_Instance()
    {
        int hangerId = (int)HangerType.BattleAncientInstance;
        string[] monsterInfo = GetHangerTaskDataValue(hangerId).Split('#');
        if (monsterInfo.Length == 2)
        {
            int mapId = int.Parse(monsterInfo[0]);
            int npcId = int.Parse(monsterInfo[1]);
            MiniMapInfo minMapInfo = null;
            foreach (KeyValuePair<int, MiniMapInfo> item in InfoMgr<MiniMapInfo>.Instance.InfoDic)
            {
                if (item.Value.MainMapID == mapId && item.Value.NPCID == npcId && item.Value.NPCType == (int)(MiracleEnumType.NpcType.Monster))
                {
                    minMapInfo = item.Value;
                    break;
                }
            }

            if (minMapInfo != null)
            {
                Vector3 targetPos = GetMonsterPos(minMapInfo);
                Vector3 curPos = MiracleGameManager.Instance.m_player.transform.position;
                DebugUtil.Log("curPos " + curPos + " targetPos " + targetPos);
                if (NeedStartMove(curPos, targetPos))
                {
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos);
                }
                else
                {
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                    {
                        MiracleGameManager.Instance.GameUI.UpdateHang();
                    }

                    if (UnityEngine.Random.Range(1, 6) == 3)
                    {
                        if (IsBagFull())
                        {
                            OnCmdItemEquipRecoverReq();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marker coordinates are stored scaled by 10000, so dividing gives server units; a posX of
    /// 125000 becomes 12.5. The result is converted to client space and placed on the ground plane,
    /// with y set to 0 and x and z taken from the conversion.
    /// </summary>
    public Vector3 GetMonsterPos(MiniMapInfo info)
    {
        Vector2 res = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(info.posX / 10000f, info.posY / 10000f), info.MainMapID);
        Vector3 targetPos = new Vector3(res.x, 0, res.y);
        return targetPos;
    }

    /// <summary>
    /// Same conversion for coordinates that the caller has already divided.
    /// </summary>
    public Vector3 GetMonsterPos(float posX, float posY, int mapID)
    {
        Vector2 res = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(posX, posY), mapID);
        Vector3 targetPos = new Vector3(res.x, 0, res.y);
        return targetPos;
    }

    /// <summary>
    /// One unit is the arrival radius used by every move check in this class.
    /// </summary>
    public bool NeedStartMove(Vector3 curPos, Vector3 targetPos)
    {
        DebugUtil.Log("Distance " + Vector3.Distance(curPos, targetPos));
        return Vector3.Distance(curPos, targetPos) >= 1f;
    }

    /// <summary>
    /// Claims the tower's daily prize when one is available, with the full-bag handling; with no
    /// prize, the task is marked finished.
    /// </summary>
    public void HangerToPagodaInstance()
    {
        bool haveReward = Singleton<MiracleDailyActiveData>.Instance.HaveClimbTowerInstanceReward;
        if (haveReward)
        {
            if (IsBagFull())
            {
                SetCheckBagFullTimes();
                if (IsFirstCleanBag())
                {
                    OnCmdItemEquipRecoverReq();
                }
                else
                {
                    ResetCheckBagFullTimes();
                    UpdateHangTaskState((int)HangerType.PagodaInstance, true);
                }
            }
            else
            {
                Proto.CmdClimbTowerInstanceGetDailyPrizeReq reqMsg = new Proto.CmdClimbTowerInstanceGetDailyPrizeReq();
                byte[] Data = Message<ClimbTowerInstanceGetDailyPrizeReqMessage>.Instance.GetData<Proto.CmdClimbTowerInstanceGetDailyPrizeReq>(reqMsg);
                NetClient.Instance.SendData(Data);
            }
        }
        else
        {
            UpdateHangTaskState((int)HangerType.PagodaInstance, true);
        }
    }

    /// <summary>
    /// Advances the main-line task while one exists and is not locked; otherwise the task is marked
    /// finished. The move is reissued when the move control points elsewhere, or on about one call
    /// in nine.
    /// </summary>
    public void HangerToMainTask()
    {
        bool canToMainMap = true;
        int taskId = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.GetTaskIdByClass(TaskClass.Task_Class_Normal);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.IsHaveClassByType(TaskClass.Task_Class_Normal))
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(taskId))
            {
                if(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
                {
                    DebugUtil.Log("IsHaveUnLockTask");
                    canToMainMap = false;
                }
            }
        }
        else
        {
            canToMainMap = false;
        }

        if (canToMainMap)
        {
            if (IsBagFull())
            {
                SetCheckBagFullTimes();
                if (IsFirstCleanBag())
                {
                    OnCmdItemEquipRecoverReq();
                }
                else
                {
                    ResetCheckBagFullTimes();
                    UpdateHangTaskState((int)HangerType.MainTask, true);
                }
            }
            else
            {
                if (MiracleTaskMoveControl.Instance.taskID != taskId || UnityEngine.Random.Range(1, 10) == 5)
                {
                    MiracleTaskMoveControl.Instance.taskID = taskId;
                    MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.NromalTask;
                    MiracleTaskManager.Instance.ContinueNewTask(taskId);
                }
            }
        }
        else
        {
            UpdateHangTaskState((int)HangerType.MainTask, true);
        }
    }

    /// <summary>
    /// Sweeps the first eligible story instance on each tick: one whose passes today are below its
    /// daily limit and whose best result is Acellent. Pass counts from an earlier day count as 0.
    /// When none qualifies, the task is marked finished.
    /// </summary>
    private void HangerToSingleInstance()
    {
        bool res = false;
        int insInfoId = 0;
        // The candidate list is built only while it is empty, from every normal-mode story
        // instance whose required level the hero meets. Instances unlocked by later level-ups are
        // therefore not added during the session.
        if (singleInstanceList.Count == 0)
        {
            int chapter = 0;
            foreach (KeyValuePair<int, StoryInstanceInfo> item in InfoMgr<StoryInstanceInfo>.Instance.InfoDic)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= item.Value.needLevel)
                {
                    if(chapter != item.Value.chapter)
                    {
                        chapter = item.Value.chapter;
                    }

                    if (chapter == item.Value.chapter && item.Value.typeId == (int)MiracleEnumType.InstanceType.Story && item.Value.mode == (int)MiracleEnumType.InstanceMode.Normal)
                    {
                        singleInstanceList.Add(item.Value);
                    }
                }
            }
        }

        for (int i = 0; i < singleInstanceList.Count; i++)
        {
            MiracleInstance findInstance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Find(delegate (MiracleInstance a)
            {
                return a.id == singleInstanceList[i].id;
            });

            if (findInstance != null)
            {
                int times = 0;
                if (Singleton<MiracleTime>.Instance.IsSameDay(findInstance.lastPassTime))
                {
                    times = (int)findInstance.passTimes;
                }

                if (times < singleInstanceList[i].dayTimes && findInstance.bestResult == (uint)MiracleInstanceResultItem.evaluation.Acellent)
                {
                    insInfoId = singleInstanceList[i].id;
                    res = true;
                    break;
                }
            }
        }
        if (res)
        {
            DebugUtil.Log("insInfoId " + insInfoId);
            Proto.CmdInstanceStorySweepReq reqMsg = new Proto.CmdInstanceStorySweepReq();
            reqMsg.insInfoId = insInfoId;
            byte[] Data = Message<SweepInstanceMessage>.Instance.GetData<Proto.CmdInstanceStorySweepReq>(reqMsg);
            NetClient.Instance.SendData(Data);
        }
        else
        {
            UpdateHangTaskState((int)HangerType.SingleInstance, true);
        }
    }

    /// <summary>
    /// Enters the KiLaMa team instance while it is open, the hero is not in a team and the hero's
    /// kill count is below the total; otherwise the task is marked finished.
    /// </summary>
    private void HangerToKiLaMa()
    {
        bool canToMainMap = true;

        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            canToMainMap = false;
        }

        if (canToMainMap)
        {
            if (Singleton<KalimaTempleData>.Instance.IsKaLiMaOpen())
            {
                int[] myCount = Singleton<KalimaTempleData>.Instance.MyKillCountStr();
                // Index 0 of both count arrays is compared; the hero is done once their count
                // reaches the total.
                if (myCount[0] >= Singleton<KalimaTempleData>.Instance.TotalCountStr[0])
                {
                    DebugUtil.Log("my count " + myCount[0] + " totoal " + Singleton<KalimaTempleData>.Instance.TotalCountStr[0]);
                    canToMainMap = false;
                }
            }
            else
            {
                canToMainMap = false;
            }
        }

        if (canToMainMap)
        {
            TeamInstanceInfo info = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance((int)ExtraActivityEnum.KiLaMa);
            Proto.CmdTeamInstanceEnterReq reqMsg = new Proto.CmdTeamInstanceEnterReq();
            reqMsg.infoId = info.id;
            byte[] Data = Message<TeamInstanceEnterReq>.Instance.GetData<Proto.CmdTeamInstanceEnterReq>(reqMsg);
            NetClient.Instance.SendData(Data);
        }
        else
        {
            UpdateHangTaskState((int)HangerType.KiLaMa, true);
        }
    }

    /// <summary>
    /// Used inside the KiLaMa map. The data value is a monster NPC id, looked up among the minimap
    /// entries of map 341. Otherwise it follows the same walk, hang and bag pattern as
    /// HangerToBattleAncientInstance_Instance.
    /// </summary>
    private void HangerToKiLaMa_Instance()
    {
        int hangerId = (int)HangerType.KiLaMa;
        int monsterNpcId = int.Parse(GetHangerTaskDataValue(hangerId));
        MiniMapInfo minMapInfo = null;
        foreach (KeyValuePair<int, MiniMapInfo> item in InfoMgr<MiniMapInfo>.Instance.InfoDic)
        {
            if (item.Value.MainMapID == 341 && item.Value.NPCID == monsterNpcId)
            {
                minMapInfo = item.Value;
                break;
            }
        }

        if (minMapInfo != null)
        {
            Vector3 targetPos = GetMonsterPos(minMapInfo);
            Vector3 curPos = MiracleGameManager.Instance.m_player.transform.position;
            DebugUtil.Log("curPos " + curPos + " targetPos " + targetPos);
            if (NeedStartMove(curPos, targetPos))
            {
                MiracleTaskMoveControl.Instance.StartTaskMove(targetPos);
            }
            else
            {
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                {
                    MiracleGameManager.Instance.GameUI.UpdateHang();
                }

                if (UnityEngine.Random.Range(1, 6) == 3)
                {
                    if (IsBagFull())
                    {
                        OnCmdItemEquipRecoverReq();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Skipped when the hero is in a team or has no daily arena runs left. On the first step of
    /// each server day it requests the opponent list from the first arena config the hero's level
    /// allows. On later steps it closes the arena panel and challenges a random listed opponent
    /// other than the hero; an empty or missing list marks the task finished.
    /// </summary>
    private void HangerToJJC()
    {
        bool canJJC = true;
        bool needJJCFresh = false;
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            canJJC = false;
        }

        if (canJJC)
        {
            DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo((int)ExtraActivityEnum.JJC);
            int curTime = Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(info);
            int maxTime = InfoMgr<ArenaInfo>.Instance.GetInfo(info.typeID).dayTimes;
            // The day check runs before the run-count check, so the refresh stamp is updated even
            // on days when no runs remain.
            if (!Singleton<MiracleTime>.Instance.IsSameDay(lastCheckJJCRefreshTime))
            {
                needJJCFresh = true;
                lastCheckJJCRefreshTime = Singleton<MiracleTime>.Instance.CurServerTime;
            }
            if (curTime >= maxTime)
            {
                DebugUtil.Log("have no times " + curTime + " maxTime " + maxTime);
                canJJC = false;
            }
        }

        if (canJJC)
        {
            if (needJJCFresh)
            {
                foreach (ArenaInfo item in InfoMgr<ArenaInfo>.Instance.InfoDic.Values)
                {
                    if (item.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        Proto.CmdArenaInstanceListReq reqMsg = new Proto.CmdArenaInstanceListReq();
                        reqMsg.infoId = item.id;
                        byte[] data = Message<ArenaMessage>.Instance.GetData<Proto.CmdArenaInstanceListReq>(reqMsg);
                        NetClient.Instance.SendData(data);
                        break;
                    }
                }
            }
            else
            {
                CloseJJC();
                ArenaListMessage msg = Singleton<MiracleArenaMessage>.Instance.ArenaMessage;
                if (msg != null && msg.role.Count > 0)
                {
                    int rand = UnityEngine.Random.Range(0, msg.role.Count - 1);
                    // A pick that lands on the hero's own entry sends nothing this tick, and the
                    // next tick picks again.
                    if (msg.role[rand].roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        Proto.CmdArenaInstanceEnterReq reqMsg = new Proto.CmdArenaInstanceEnterReq();
                        reqMsg.infoId = msg.instance.insInfoId;
                        reqMsg.opponentId = msg.role[rand].roleId;
                        reqMsg.opponentRank = msg.role[rand].rank;
                        byte[] data = Message<ArenaEnterMessage>.Instance.GetData<Proto.CmdArenaInstanceEnterReq>(reqMsg);
                        NetClient.Instance.SendData(data);
                    }
                }
                else
                {
                    DebugUtil.Log("null " + (null == msg) + " role count " + (msg != null ? msg.role.Count : 0));
                    UpdateHangTaskState((int)HangerType.JJC, true);
                }
            }
        }
        else
        {
            CloseJJC();
            UpdateHangTaskState((int)HangerType.JJC, true);
        }
    }

    /// <summary>
    /// Closes the arena panel if it is open and brings back the game UI, so later steps are not
    /// left behind that panel.
    /// </summary>
    private void CloseJJC()
    {
        if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIArena))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIArena);
            MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.GameUI);
        }
    }

    /// <summary>
    /// Worships a random entry of the role-level ranking while daily worships remain. If that
    /// ranking is not cached yet, it is requested first and the worship happens on a later tick.
    /// </summary>
    private void HangerToWorship()
    {
        CloseJJC();
        DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(22);
        int curTime = Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(info);
        int maxTime = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(info);
        if (curTime < maxTime)
        {
            if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic.ContainsKey(WorldRankType.WorldRankType_RoleLevel))
            {
                DebugUtil.LogError("HangerToWorship needFefresh");
                Proto.CmdWorldRankRankListReq reqMsg = new Proto.CmdWorldRankRankListReq();
                reqMsg.rankType = (uint)WorldRankType.WorldRankType_RoleLevel;
                byte[] data = Message<RankMessage>.Instance.GetData<Proto.CmdWorldRankRankListReq>(reqMsg);
                NetClient.Instance.SendData(data);
            }
            else
            {
                Proto.CmdWorldRankWorshipReq reqMsg = new Proto.CmdWorldRankWorshipReq();
                // The integer Range(0, Count) can return any index in the ranking list.
                int rand = UnityEngine.Random.Range(0, Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic[WorldRankType.WorldRankType_RoleLevel].Count);
                reqMsg.roleId = Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic[WorldRankType.WorldRankType_RoleLevel][rand].rankKey;
                byte[] data = Message<RankWorshipMessage>.Instance.GetData<Proto.CmdWorldRankWorshipReq>(reqMsg);
                NetClient.Instance.SendData(data);
                DebugUtil.LogError("CmdWorldRankWorshipReq curTime " + curTime);
            }
        }
        else
        {
            UpdateHangTaskState((int)HangerType.Worship, true);
        }
    }

    /// <summary>
    /// The data value mapId#monsterId#posIndex picks a minimap entry and one of its position slots.
    /// On another map the hero is sent to that map; on the right map the hero walks to the spot,
    /// and on arrival the hang UI is updated and equipment is sometimes recovered. This step never
    /// marks the task finished; the task ends through its limitTime in GetNextHangTask or through
    /// the timeout reset below.
    /// </summary>
    private void HangerToHang()
    {
        int hangerId = (int)HangerType.Hang;
        string[] monsterInfo = GetHangerTaskDataValue(hangerId).Split('#');
        int mapId = int.Parse(monsterInfo[0]);
        int monsterId = int.Parse(monsterInfo[1]);
        int posIndex = int.Parse(monsterInfo[2]);
        MiniMapInfo minMapInfo = InfoMgr<MiniMapInfo>.Instance.GetInfo(monsterId);

        if (minMapInfo != null)
        {
            // PosXStr and PosYStr hold several scaled positions for the same entry, and posIndex
            // selects one of them.
            Vector3 targetPos = GetMonsterPos(minMapInfo.PosXStr[posIndex] / 10000f, minMapInfo.PosYStr[posIndex] / 10000f, minMapInfo.MainMapID);
            Vector3 curPos = MiracleGameManager.Instance.m_player.transform.position;
            DebugUtil.Log("posX " + minMapInfo.posX + " posY " + minMapInfo.posY + "curPos " + curPos + " targetPos " + targetPos);
            if(MiracleGameManager.Instance.MapInfo.ID != mapId)
            {
                MiracleTaskMoveControl.Instance.ChangeToTargetMap(mapId, -1,MiracleEnumType.TaskClassEnum.NromalTask, targetPos);
            }
            else
            {
                if (NeedStartMove(curPos, targetPos))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                    {
                        MiracleGameManager.Instance.GameUI.UpdateHang();
                    }

                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos);
                }
                else
                {
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                    {
                        MiracleGameManager.Instance.GameUI.UpdateHang();
                    }

                    if (UnityEngine.Random.Range(1, 6) == 3)
                    {
                        if (IsBagFull())
                        {
                            OnCmdItemEquipRecoverReq();
                        }
                    }
                }
            }
        }

        IsHangerHangTimeOut();
    }

    /// <summary>
    /// Once HnagerResetCheckTime has passed since lastHangerToHangTime, it restarts the clock and
    /// resets every task to unfinished with CurHangId at 0, so the rotation begins again from the
    /// first task. With a reset time of 1800, a start of 1000 and a server time of 2800, the reset
    /// fires.
    /// </summary>
    public void IsHangerHangTimeOut()
    {
        if(Singleton<MiracleTime>.Instance.CurServerTime > lastHangerToHangTime && ((Singleton<MiracleTime>.Instance.CurServerTime - lastHangerToHangTime) >= HnagerResetCheckTime))
        {
            DebugUtil.Log("hanger time out check " + (Singleton<MiracleTime>.Instance.CurServerTime - lastHangerToHangTime) + " HnagerResetCheckTime " + HnagerResetCheckTime);
            lastHangerToHangTime = Singleton<MiracleTime>.Instance.CurServerTime;
            ResetHangerToStart();
        }
    }
}
