/*
 * Holds the client-side state of the player's guild (alliance): guild info, guard home, donations,
 * member permissions, daily counters, tasks, caravan targets and skills. Most values are public
 * fields filled from elsewhere. The getters combine them with config tables read through InfoMgr
 * and with the online role from Singleton<MiracleHero>. Several daily counters reset themselves
 * when read, if their stored timestamp is not on the current server day according to MiracleTime.
 * UpdatePower reads CurAllenceInfo and the member list from MiracleAllienceData, so those must be
 * filled before it is called. SortCaravanTargesList rebuilds CaravanTargetsList in place and needs
 * that list to be non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class MiracleHeroAllience
{
    public bool NeedCondition;
    public Proto.GuildBaseInfo CurAllenceInfo;
    public uint CurAllenceRankNum;
    public Proto.GuildGuardHomeData GuardHomeInfo;
    public uint GuardOpenTime;
    public uint CurGuardOpenTime;
    /// <summary>
    /// Per-contribution-type records, each with a count and a last refresh time;
    /// IsMoneyEnoughCanDonate looks up the entries with contrId 3 and 2.
    /// </summary>
    public List<Proto.GuildContributionInfo> ContributeInfo;
    public uint allenceContribute;
    public uint dailActive;
    public uint lastActiveRefrehTime;

    /// <summary>
    /// True only when guard home data exists, the server time lies between lastStartTime and
    /// lastStartTime plus the duration configured for targetId (both ends inclusive), and the start
    /// fell on the current day. Example: start 1000 and configured time 600 make it active from
    /// 1000 through 1600.
    /// </summary>
    public bool IsGuardHomeActive 
    {
        get
        {
            if (null == GuardHomeInfo)
                return false;
            return Singleton<MiracleTime>.Instance.CurServerTime >= GuardHomeInfo.lastStartTime && Singleton<MiracleTime>.Instance.CurServerTime <= GuardHomeInfo.lastStartTime + InfoMgr<GuildGuardHomeInfo>.Instance.GetInfo((int)GuardHomeInfo.targetId).time && Singleton<MiracleTime>.Instance.IsSameDay(GuardHomeInfo.lastStartTime);
        }
    }

    /// <summary>
    /// Checks the ticket donation (contrId 3) first and the cyanite donation (contrId 2) only if
    /// the first fails. For each type, today's count is 0 when there is no record or the record is
    /// from an earlier day. If the count differs from the daily cap (config dailyCount plus the VIP
    /// extra), it prices the next donation and compares that price with the role's balance of the
    /// matching currency.
    /// </summary>
    public bool IsMoneyEnoughCanDonate()
    {
        bool ret = false;
        int count = 0;
        var temp = ContributeInfo.Find(item => { return item.contrId == 3; });
        GuildContribution data = InfoMgr<GuildContribution>.Instance.GetInfo(3);
        if (null == temp || !Singleton<MiracleTime>.Instance.IsSameDay(temp.lastRefreshTime))
        {
            count = 0;
        }
        else
        {
            count = (int)temp.curCount;
        }
        // The test is inequality, not less-than: a count equal to the cap skips this currency and
        // falls through to the cyanite check.
        if (count != (data.dailyCount + VipAddDonateDimondTime))
        {
            int costMoney = 0;
            // The cost table is indexed by key, with donation n at key n, and the last entry is
            // read through the key InfoDic.Count, so keys must run 1..N. Once past the table, the
            // cost is the vipBuyTimesInfo entry for the overflow position plus the last base cost.
            // Example: 5 base entries and count 6 give vip entry 2 plus entry 5's conDimond.
            if (count < InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count)
            {
                costMoney = InfoMgr<GuildContriCountInfo>.Instance.GetInfo(count + 1).conDimond;
            }
            else
            {
                costMoney = (int)(InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(count - InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count + 1).guildContriDimond + InfoMgr<GuildContriCountInfo>.Instance.InfoDic[InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count].conDimond);
            }
            DebugUtil.Log("UpdateShowCanDonateTips " + costMoney + " ticket " + Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket);
            // The cost is cast to uint to match the role's ticket field.
            if ((uint)costMoney <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                ret = true;
            }
        }
        if (!ret)
        {
            var temp2 = ContributeInfo.Find(item => { return item.contrId == 2; });
            GuildContribution data2 = InfoMgr<GuildContribution>.Instance.GetInfo(2);
            if (null == temp2 || !Singleton<MiracleTime>.Instance.IsSameDay(temp2.lastRefreshTime))
            {
                count = 0;
            }
            else
            {
                count = (int)temp2.curCount;
            }
            // Same cap rule as the ticket branch, with the crystal VIP extra in place of the
            // diamond one.
            if (count != (data2.dailyCount + VipAddDonateCrystalTime))
            {
                int costMoney = 0;
                // Same key layout and overflow pricing as the ticket branch, using the cyanite
                // columns.
                if (count < InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count)
                {
                    costMoney = InfoMgr<GuildContriCountInfo>.Instance.GetInfo(count + 1).conCyanite;
                }
                else
                {
                    costMoney = (int)(InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(count - InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count + 1).guildContriCyanite + InfoMgr<GuildContriCountInfo>.Instance.InfoDic[InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count].conCyanite);
                }
                DebugUtil.Log("UpdateShowCanDonateTips " + costMoney + " cyanite " + Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite);
                if ((uint)costMoney <= Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
                {
                    ret = true;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Extra daily crystal donations granted by VIP, or 0 when the role has no VipInfo.
    /// </summary>
    public int VipAddDonateCrystalTime
    {
        get
        {
            if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo)
            {
                DebugUtil.Log("donate crystal vip add times " + Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.everydayAdditionalDonateCrystalTime);
                return Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.everydayAdditionalDonateCrystalTime;
            }
            return 0;
        }
    }

    /// <summary>
    /// Extra daily diamond (ticket) donations granted by VIP, or 0 when the role has no VipInfo.
    /// </summary>
    public int VipAddDonateDimondTime
    {
        get
        {
            if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo)
            {
                DebugUtil.Log("donate dimond vip add times " + Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.everydayAdditionalDonateDimond);
                return Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.everydayAdditionalDonateDimond;
            }
            return 0;
        }
    }

    /// <summary>
    /// Backing field for PrizeGainFlag. The getter overwrites it with 0 whenever lastPrizeGainTime
    /// is not today, so it stays 0 after that read until something assigns it again.
    /// </summary>
    public uint prizeGainFlag = 4;
    public uint PrizeGainFlag
    {
        get
        {
            if (!Singleton<MiracleTime>.Instance.IsSameDay(lastPrizeGainTime))
            {
                prizeGainFlag = 0;
            }
            return prizeGainFlag;
        }
    }

    public uint curAddMoney = 5;
    public uint lastPrizeRefreshTime = 6;
    public uint lastPrizeGainTime = 6;

    /// <summary>
    /// Same self-resetting pattern as PrizeGainFlag, keyed on lastPrizeRefreshTime rather than
    /// lastPrizeGainTime.
    /// </summary>
    public uint CurAddMoney
    {
        get
        {
            if (!Singleton<MiracleTime>.Instance.IsSameDay(lastPrizeRefreshTime))
            {
                curAddMoney = 0;
            }
            return curAddMoney;
        }
    }

    public uint offExpGainCount = 7;
    public uint lastOffExpTimeGainTime = 8;

    /// <summary>
    /// Same self-resetting pattern, keyed on lastOffExpTimeGainTime.
    /// </summary>
    public uint OffExpGainCount
    {
        get
        {
            if (!Singleton<MiracleTime>.Instance.IsSameDay(lastOffExpTimeGainTime))
            {
                offExpGainCount = 0;
            }
            return offExpGainCount;
        }
    }

    public bool canChangeName;
    public bool canChangeContext;
    public bool canChangeLimitType;
    public bool canChangeLimitLevel;
    public bool canChangeBadge;
    public bool canKickMember;
    public bool canInviteMember;
    public bool canAskJoinAccept;
    public bool canOpenInstance;
    public bool changePosition;
    public bool transFull;
    public bool canGrowUpLevel;
    public bool canOpenGuardHome;
    public bool canOpenManor;

    public int myBonus;
    public uint nextBonusTime;
    public int myGiftCount;
    public uint nextGetGiftTime;
    public uint nextGiftRefreshTime;

    /// <summary>
    /// Finds the online role among the guild members by roleID and loads the GuildPowerInfo row for
    /// that member's position. Each permission flag is true only when its column equals 1. If the
    /// role is not in the member list, all flags are cleared. If the position has no row, the flags
    /// keep their earlier values and only an error is logged.
    /// </summary>
    public void UpdatePower()
    {
        var userData = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(want => {
            return want.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID;
        });
        if (null != userData)
        {
            var tempInfo = InfoMgr<GuildPowerInfo>.Instance.GetInfo(userData.position);
            if (null != tempInfo)
            {
                canChangeName = tempInfo.changeName == 1 ? true : false;
                canChangeContext = tempInfo.changeContext == 1 ? true : false;
                canChangeLimitType = tempInfo.changeLimitType == 1 ? true : false;
                canChangeLimitLevel = tempInfo.changeLimitLevel == 1 ? true : false;
                canChangeBadge = tempInfo.changeBadge == 1 ? true : false;
                canKickMember = tempInfo.kickMember == 1 ? true : false;
                canInviteMember = tempInfo.inviteMember == 1 ? true : false;
                canAskJoinAccept = tempInfo.askJoinAccept == 1 ? true : false;
                canOpenInstance = tempInfo.openInstance == 1 ? true : false;
                changePosition = tempInfo.changePosition == 1 ? true : false;
                transFull = tempInfo.transFull == 1 ? true : false;
                canGrowUpLevel = tempInfo.growUpLevel == 1 ? true : false;
                canOpenGuardHome = tempInfo.openGuardHome == 1 ? true : false;
                canOpenManor = tempInfo.openManor == 1 ? true : false;
            }
            else
            {
                DebugUtil.LogError("cant find GuildPowerInfo " + userData.position);
            }
        }
        else
        {
            DebugUtil.Log("AllienceMemberData cant find myself");
            canChangeName = false;
            canChangeContext = false;
            canChangeLimitType = false;
            canChangeLimitLevel = false;
            canChangeBadge = false;
            canKickMember = false;
            canInviteMember = false;
            canAskJoinAccept = false;
            canOpenInstance = false;
            changePosition = false;
            transFull = false;
            canGrowUpLevel = false;
            canOpenGuardHome = false;
            canOpenManor = false;
        }

        // Runs in every branch. It is false only when a guild is loaded and its limitType is 0, so
        // having no guild yields true.
        NeedCondition = (CurAllenceInfo != null && CurAllenceInfo.limitType == 0) ? false : true;
    }

    public bool HaveAllience
    {
        get
        {
            if (CurAllenceInfo != null)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// True only when a guild is loaded and its leaderId equals the online role's ID.
    /// </summary>
    public bool IsOwner
    {
        get
        {
            if (HaveAllience)
            {
                if (CurAllenceInfo.leaderId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Counts members whose stored position equals the enum's integer value; the result is 0 when
    /// none match.
    /// </summary>
    public int GetAllienceMemberPositionCount(GuildPosition type)
    {
        List<Proto.GuildMemberInfo> tempList = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.FindAll(want => { return want.position == (int)type; });
        return tempList.Count;
    }

    public List<Proto.GuildBaseInfo> allenceList = new List<Proto.GuildBaseInfo>();
    public List<int> completeTasks = new List<int>();

    /// <summary>
    /// Returns true until AddCompleteParticle has recorded the task ID. The list is never checked
    /// for duplicates, so repeated calls add repeated IDs.
    /// </summary>
    public bool CanShowComplete(int taskID)
    {
        return !completeParticleTasks.Contains(taskID);
    }

    public void AddCompleteParticle(int taskID)
    {
        completeParticleTasks.Add(taskID);
    }

    public List<int> completeParticleTasks = new List<int>();

    /// <summary>
    /// Scans only the tasks in CurTaskDic, not AllTaskDic, and matches on taskClass.
    /// </summary>
    public bool IsHaveGuildTask(int type)
    {
        foreach (var var in CurTaskDic)
        {
            if (var.Value.taskClass == type)
                return true;
        }
        return false;
    }

    private Dictionary<int, MiracleAllienceTaskInfo> curTaskDic;

    /// <summary>
    /// Created lazily so readers never get null. Assigning null through the setter makes the next
    /// read create a fresh empty dictionary.
    /// </summary>
    public Dictionary<int, MiracleAllienceTaskInfo> CurTaskDic
    {
        get
        {
            if (null == curTaskDic)
            {
                curTaskDic = new Dictionary<int, MiracleAllienceTaskInfo>();
            }
            return curTaskDic;
        }
        set { curTaskDic = value; }
    }
    private Dictionary<int, MiracleAllienceTaskInfo> allTaskDic;

    /// <summary>
    /// Same lazy creation as CurTaskDic, but only this class can replace the dictionary.
    /// </summary>
    public Dictionary<int, MiracleAllienceTaskInfo> AllTaskDic
    {
        get
        {
            if (null == allTaskDic)
            {
                allTaskDic = new Dictionary<int, MiracleAllienceTaskInfo>();
            }
            return allTaskDic;
        }
        private set { allTaskDic = value; }
    }

    public uint dailyTaskFinTimes;

    public int finishRewardTasks = new int();

    public int totalRewardTasks = new int();
    public int curRewardTaskID = new int();

    public int refreshTime = new int();
    public int forceRefreshTime = new int();

    public int useTickRefrshTime = new int();

    public uint refreshDayTime = new uint();

    public bool CaravanFinishFlag = false;

    public uint CaravanLastFinishTime;

    public int CaravanSeekHelpCount = 0;
    public int CaravanHelpCount = 0;

    public uint CaravanLastHelpTime;

    public bool CaravanAcceptFlag = false;

    /// <summary>
    /// Counts committed caravan targets; returns 0 when the list is null.
    /// </summary>
    public int CaravanCommitCount
    {
        get
        {
            int result = 0;
            if (null != CaravanTargetsList)
            {
                for (int i = 0; i < CaravanTargetsList.Count; i++)
                {
                    if (CaravanTargetsList[i].isCommit)
                    {
                        result++;
                    }
                }
            }
            return result;
        }
    }

    public int CaravanCurProgress = 0;
    public int CaravanTotalProgress = 0;

    /// <summary>
    /// Number of caravan targets, committed or not; returns 0 when the list is null.
    /// </summary>
    public int CaravanTotalCount
    {
        get
        {
            if (null != CaravanTargetsList)
            {
                return CaravanTargetsList.Count;
            }
            return 0;
        }
    }

    /// <summary>
    /// Keyed by caravan tagId. UpdateCaravnTargetList keeps it holding the TaskInfo for each
    /// unfinished target whose tag type is not 1.
    /// </summary>
    public Dictionary<int, TaskInfo> CaravanTargetsTaskNpcDic = new Dictionary<int, TaskInfo>();
    public List<Proto.GuildCaravanTarget> CaravanTargetsList;

    /// <summary>
    /// Syncs CaravanTargetsTaskNpcDic with the current targets and skips tags of type 1. A tracked
    /// target is removed once curProgress reaches totalProgress. An untracked, unfinished target is
    /// added with the TaskInfo named by its tag's param1. A MiracleCollectionTaskNpc event is
    /// published for each addition, but not for removals.
    /// </summary>
    public void UpdateCaravnTargetList()
    {
        if (null != CaravanTargetsList)
        {
            for (int i = 0; i < CaravanTargetsList.Count; i++)
            {
                var tagInfo = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(CaravanTargetsList[i].tagId);
                if (tagInfo.tagType == 1) continue;

                if (CaravanTargetsTaskNpcDic.ContainsKey(CaravanTargetsList[i].tagId))
                {
                    if (CaravanTargetsList[i].curProgress >= CaravanTargetsList[i].totalProgress)
                    {
                        CaravanTargetsTaskNpcDic.Remove(CaravanTargetsList[i].tagId);
                    }
                }
                else
                {
                    if (CaravanTargetsList[i].curProgress < CaravanTargetsList[i].totalProgress)
                    {
                        CaravanTargetsTaskNpcDic.Add(CaravanTargetsList[i].tagId, InfoMgr<TaskInfo>.Instance.GetInfo(tagInfo.param1));
                        MiracleEventCenter.Instance.Publish<MiracleCollectionTaskNpc>(null, null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the first GuildCaravanFinishInfo row, in dictionary enumeration order, whose level
    /// range contains the role's level (inclusive). From it, it takes the progress string at index
    /// targetCount-1, clamped to the last element, and parses the text before the first '|'.
    /// Example: 3 targets and progress {"10|a","20|b","30|c"} give 30.
    /// </summary>
    public int CaravanCanGetContribution
    {
        get
        {
            int result = 0;
            if (null != CaravanTargetsList && CaravanTargetsList.Count > 0)
            {
                string tempResult = string.Empty;
                foreach (var var in InfoMgr<GuildCaravanFinishInfo>.Instance.InfoDic)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= var.Value.minLevel && Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= var.Value.maxLevel)
                    {
                        int tagIndx = CaravanTargetsList.Count - 1;
                        if (tagIndx < var.Value.progress.Length)
                        {
                            tempResult = var.Value.progress[tagIndx];
                        }
                        else
                        {
                            DebugUtil.Log("error " + tagIndx + " tagIndx " + var.Value.progress.Length);
                            tempResult = var.Value.progress[var.Value.progress.Length - 1];
                        }
                        break;
                    }
                }
                result = int.Parse(tempResult.Split('|')[0]);
            }
            return result;
        }
    }

    /// <summary>
    /// Rebuilds the target list in this order: unfinished targets asking for help, submittable
    /// ones, other interactable ones, then committed ones. A target counts as submittable when the
    /// backpack holds at least the tag's progress amount of item param1, or when its own progress
    /// is full. Uncommitted targets without a help request whose tag info is missing fall into no
    /// group and are dropped.
    /// </summary>
    public void SortCaravanTargesList()
    {
        List<Proto.GuildCaravanTarget> tempCompleteTargets = new List<Proto.GuildCaravanTarget>();
        List<Proto.GuildCaravanTarget> tempNpcTargets = new List<Proto.GuildCaravanTarget>();
        List<Proto.GuildCaravanTarget> tempCanSubmitTargets = new List<Proto.GuildCaravanTarget>();
        List<Proto.GuildCaravanTarget> tempCanInterActTargets = new List<Proto.GuildCaravanTarget>();
        for (int i = 0; i < CaravanTargetsList.Count; i++)
        {
            if (CaravanTargetsList[i].isCommit)
            {
                if (CaravanTargetsList[i].seekHelpFlag)
                {
                    // A committed target no longer asks for help, so its flag is cleared before it
                    // joins the completed group.
                    CaravanTargetsList[i].seekHelpFlag = false;
                }
                tempCompleteTargets.Add(CaravanTargetsList[i]);
            }
            else
            {
                if (CaravanTargetsList[i].seekHelpFlag)
                {
                    tempNpcTargets.Add(CaravanTargetsList[i]);
                }
                else
                {
                    var tempInfo = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(CaravanTargetsList[i].tagId);
                    if (null != tempInfo)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(tempInfo.param1) >= tempInfo.progress || CaravanTargetsList[i].curProgress >= CaravanTargetsList[i].totalProgress)
                        {
                            tempCanSubmitTargets.Add(CaravanTargetsList[i]);
                        }
                        else
                        {
                            tempCanInterActTargets.Add(CaravanTargetsList[i]);
                        }
                    }
                }
            }
        }
        // Three groups are ordered by tagId; the submittable group is not sorted and keeps its
        // order from the scan.
        tempCompleteTargets.Sort((a, b) => { return a.tagId.CompareTo(b.tagId); });
        tempNpcTargets.Sort((a, b) => { return a.tagId.CompareTo(b.tagId); });
        tempCanInterActTargets.Sort((a, b) => { return a.tagId.CompareTo(b.tagId); });
        // The existing list object is cleared and refilled, so any other holder of the same
        // reference sees the new order.
        CaravanTargetsList.Clear();
        for (int i = 0; i < tempNpcTargets.Count; i++)
        {
            CaravanTargetsList.Add(tempNpcTargets[i]);
        }
        for (int i = 0; i < tempCanSubmitTargets.Count; i++)
        {
            CaravanTargetsList.Add(tempCanSubmitTargets[i]);
        }
        for (int i = 0; i < tempCanInterActTargets.Count; i++)
        {
            CaravanTargetsList.Add(tempCanInterActTargets[i]);
        }
        for (int i = 0; i < tempCompleteTargets.Count; i++)
        {
            CaravanTargetsList.Add(tempCompleteTargets[i]);
        }
    }

    public List<Proto.GuildSkillEntry> AllienceSkillList = new List<Proto.GuildSkillEntry>();

    /// <summary>
    /// If an entry with the same skillId already exists, only its level is copied from the incoming
    /// entry. Otherwise the incoming object itself is appended to the list.
    /// </summary>
    public void SkillUpdate(Proto.GuildSkillEntry entry)
    {
        var temp = GetSkillByID(entry.skillId);
        if (null != temp)
        {
            temp.level = entry.level;
        }
        else
        {
            AllienceSkillList.Add(entry);
        }
    }

    /// <summary>
    /// Returns the first entry with the given skillId, or null when none matches.
    /// </summary>
    public Proto.GuildSkillEntry GetSkillByID(uint skillID)
    {
        return AllienceSkillList.Find(a =>
        {
            return a.skillId == skillID;
        });
    }
}
