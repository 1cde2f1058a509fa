/*
 * Singleton that turns table rows and counters held by other singletons into each daily activity's
 * attempt limits, attempts used, open-today checks and next start time, and routes a click on an
 * activity to the panel or network request that enters it. The count queries switch on a row's ID,
 * while OnClickSelect switches on its type. Several counters reset lazily: a stored server
 * timestamp is compared with today, and a stale value reads as zero. The schedule helpers reuse
 * private DateTime lists, clearing them on every call, and report the matched slot through a ref
 * index where -1 means the next slot is tomorrow.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using Net;
using System;

/************************************************
 * 
 * 日常活动管理类，管理活动的次数，领取的信息
 * 还有活动的UI MiracleDailyRewardManage
 * 根据ID 来判断活动的意思
 * 
 * *********************************************/

public class MiracleDailyActiveData : Singleton<MiracleDailyActiveData>
{
    /// <summary>
    /// Status codes that GetActiveTimeInfo writes into its ref uint state argument, so callers see
    /// these integer values rather than the enum.
    /// </summary>
    public enum ActiveState
    {
        OnGoing = 1,
        UnStart = 2,
        HaveFinish = 3,
        TimesOut = 4,
    }

    /// <summary>
    /// Per-boss result of GetBossRewardState, derived from the matching entry in prizeList.
    /// </summary>
    public enum BossRewardState
    {
        NotActive = 0,//未激活
        Actived = 1,//已激活
        Received = 2,//已领取
    }

    #region 积分活动信息
    /// <summary>
    /// Compared against DailyRewardInfo.needscore in CanGetRewardIndex to decide which score reward
    /// has been reached.
    /// </summary>
    public uint TotalScore = 0;             //当前积分
	/// <summary>
	/// Bit mask of score rewards already taken: bit i set means reward index i was claimed. For
	/// example, 5 (binary 101) marks indices 0 and 2 as taken.
	/// </summary>
	public uint TakeData = 0;               //是否领取奖励标记位
    public float LastTime = 0f;
    /// <summary>
    /// Backing field for DailyManager; it stays null until the getter first finds the UI root.
    /// </summary>
    private MiracleDailyRewardManager dailyManager;
    #endregion

    #region 活动信息
    /// <summary>
    /// Server time of the last share the server recorded. SendGetShareRewardMsg skips the request
    /// while this falls on the current day.
    /// </summary>
    public uint LastShareTime = 0;          //最后一次分享时间活动

    /// <summary>
    /// Raw count read only through KDAttendtimes, which zeroes it when KDLastTime is not today.
    /// </summary>
    private uint kDAttendtimes = 0;         //击杀boss参加次数 
    /// <summary>
    /// Day stamp for kDAttendtimes. If this is not updated together with the count, the next read
    /// of KDAttendtimes discards the count.
    /// </summary>
    public uint KDLastTime = 0;             //最后一次参加时间

    /// <summary>
    /// Event-instance row chosen by EnterActivityInstance_Activity and read later by EnterInstance,
    /// including from the confirm-box callback. It holds -1 when EventInstanceId finds no row for
    /// the hero's level.
    /// </summary>
    public int enterId = 0;                 //进入副本表ID
   

    /// <summary>
    /// 活动记录数据
    /// </summary>
    public Dictionary<uint, uint> ActiveDataDic = new Dictionary<uint, uint>();

    /// <summary>
    /// Scratch lists, one per schedule parser: times for LeftTime_Event, and timesPvP shared by
    /// LeftTime_KDInstance and LeftTime_PVPInstance. Each parser clears its list first, so a list
    /// holds only the slots of the most recent call.
    /// </summary>
    private List<DateTime> times = new List<DateTime>();
    private List<DateTime> timesPvP = new List<DateTime>();
    private List<DateTime> partyPvP = new List<DateTime>();
    private List<DateTime> battlePvP = new List<DateTime>();
    private List<DateTime> MeleeMtimes = new List<DateTime>();
    private List<DateTime> horseMtimes = new List<DateTime>();
    private List<DateTime> dragMtimes = new List<DateTime>();

    /// <summary>
    /// Lazily resolves the activity-reward UI root. While the lookup yields null, the getter
    /// retries on every access. Assigning null forces a fresh lookup.
    /// </summary>
    public MiracleDailyRewardManager DailyManager
    {
        get
        {
            if (null == dailyManager) dailyManager = MiracleUIManager.Instance.GetUIRoot<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward);
            return dailyManager;
        }
        set
        {
            dailyManager = value;
        }
    }


    #endregion

    #region 请求和发送数据包头

    /// <summary>
    /// 获取活跃度信息请求
    /// </summary>
    public void SendGetActiveInfoReq()
    {
        // Builds an empty info request, serializes it through the ActiveInfoMessage handler and
        // sends it. The reply is handled outside this class.
        CmdActiveInfoReq req = new CmdActiveInfoReq();
        byte[] msgBytes = Message<ActiveInfoMessage>.Instance.GetData<CmdActiveInfoReq>(req);
        NetClient.Instance.SendData(msgBytes, true);
    }

    /// <summary>
    /// 让服务端记录 我已经分享过了
    /// </summary>
    public void SendGetShareRewardMsg()
    {
        // Three gates apply. The share activity must be enabled in the SDK. The local PlayerPrefs
        // flag must say this role shared today (CurShareTimes is 1). The server's LastShareTime
        // must not already be today. Together they limit the report to one per day, and only after
        // SaveShareData has run.
        if (SDKController.Instance.IsShowShareActivity && CurShareTimes() > 0)
        {
            if (!MiracleTime.Instance.IsSameDay(LastShareTime))
            {
                CmdActiveCompleteShareReq req = new CmdActiveCompleteShareReq();
                byte[] msgBytes = Message<ActiveCompleteShareReq>.Instance.GetData<CmdActiveCompleteShareReq>(req);
                NetClient.Instance.SendData(msgBytes, true);
            }
        }
    }

    /// <summary>
    /// 获取活跃度任务请求
    /// </summary>
    public void SendGetActiveTakeAwardReq(uint index)
    {
        // The index is passed to the server unchanged; this method checks neither TotalScore nor
        // TakeData first.
        CmdActiveTakeAwardReq req = new CmdActiveTakeAwardReq();
        req.index = index;
        byte[] msgBytes = Message<ActiveTakeAwardMessage>.Instance.GetData<CmdActiveTakeAwardReq>(req);
        NetClient.Instance.SendData(msgBytes, true);
    }
    #endregion

    #region 活动信息方法

    /// <summary>
    /// 获取活动的最大次数
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public int GetActivityMaxTimes(DailyActiveDataInfo info)
    {
        VipPrivilegeInfo product = MiracleHero.Instance.OnLineHeroRole.VipInfo;

        // Only rows with classtypeData 0 or 2 get a computed limit. Every other row, and every ID
        // without a case, falls through to 999.
        if (info.classtypeData == 0 || info.classtypeData == 2)
        {
            switch (info.ID)
            {
                //悬赏令
                case 1:
                    {
                        // The limit is the hero's total number of reward tasks, paired with
                        // finishRewardTasks in GetActivityCurTimes.
                        return MiracleHero.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks;
                    }
                //精英副本
                case 2:
                    {
                        // Only the table's daily times for the TeamInstanceInfo row keyed by
                        // typeID; no purchased extra is added for this ID.
                        return InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times;
                    }
                //竞技场
                case 3:
                    {
                        // Sum of the table's dayTimes, purchased times and added times. For
                        // example, dayTimes 5, bought 2 and added 1 give a limit of 8.
                        return InfoMgr<ArenaInfo>.Instance.GetInfo(info.typeID).dayTimes + (int)MiracleArenaMessage.Instance.ArenaMessage.GetArenaBuyTimes() + (int)MiracleArenaMessage.Instance.ArenaMessage.GetArenaAddTimes();
                    }
                //魔域战地
                case 4:
                    {
                        // Table times come from the row keyed by typeID, while purchases are
                        // looked up by targetId, so the two keys must refer to the same activity.
                        return InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times + MiracleTeamInstanceMessage.Instance.GetTeamBuyTimes(info.targetId);
                    }
                //血色城堡
                case 5:
                    {
                        return InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times + MiracleTeamInstanceMessage.Instance.GetTeamBuyTimes(info.targetId);
                    }
                //半价购物
                case 6:
                    {
                        // Table times plus purchases, both keyed by typeID. ID 33 below uses the
                        // same formula.
                        return InfoMgr<MiracleEventInfo>.Instance.GetInfo(info.typeID).times + MiracleEventMessage.Instance.GetEventBuyTimes(info.typeID);
                    }
                //竞技场换
                case 7:
                    {
                        return 999;
                    }
                //PVP副本
                case 8:
                    {
                        // PVP table times plus purchased joins for the same typeID. IDs 25 and 26
                        // repeat this formula.
                        return InfoMgr<PVPInstanceInfo>.Instance.GetInfo(info.typeID).times + (int)MiraclePVPInstanceMessage.Instance.GetPVPBuyTimes(info.typeID);
                    }
                //天族圣地
                case 9:
                    {
                        return InfoMgr<MiracleEventInfo>.Instance.GetInfo(info.typeID).times;
                    }
                //贪婪深渊
                case 10:
                    {
                        return InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times;
                    }
                //击杀boss
                case 11:
                    {
                        // Table limit for the KD boss row. GetActivityCurTimes compares it with
                        // the day-gated KDAttendtimes.
                        return InfoMgr<KDBossInfo>.Instance.GetInfo(info.typeID).times; 
                    }
                //特权挂机
                case 12:
                    {
                        return 1;
                    }
                //古战场
                case 13:
                    {
                        // CheckTime is invoked before the fixed 999 is returned; the returned
                        // value does not depend on it. GetActivityCurTimes answers 998 or 999 for
                        // this ID, so the activity counts as finished only when the answer is 999.
                        MiracleBattleInstanceMessage.Instance.CheckTime();
                        return 999;
                    }
                //乱斗战场
                case 14:
                    {
                        return InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(info.typeID).times;
                    }
                //天族感恩回馈
                case 15:
                    {
                        return 999;
                    }
                //坐骑掉落活动
                case 16:
                    {
                        // The limit comes from MiracleGameManager rather than a table row and is
                        // compared with the horse CollectDayTimes count.
                        return (int)MiracleGameManager.Instance.MaxCollectTimes;
                    }
                //世界BOSS
                case 17:
                    {
                        return 999;
                    }
                //战盟庄园
                case 18:
                    {
                        return 999;
                    }
                //无尽试炼
                case 21:
                    {
                        // Endless-trial limit grows with the days elapsed this week. If the role
                        // was created this week on a Wednesday (3) and CurDayOfWeek is 5, curWeek
                        // becomes 5 - 3 + 1 = 3. With a ConstData value of 10 and a VIP extra of
                        // 2, the limit is 3 * 12 = 36.
                        int curWeek = MiracleTime.Instance.CurDayOfWeek;
                        // int.Parse throws a FormatException if the ConstData entry is not a plain
                        // integer.
                        int infoTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(127).constdata);
                        DateTime beginTime = new DateTime(1970, 1, 1, 0, 0, 0);
                        // roleCreatTime is taken as seconds after 1970-01-01. The DateTime built
                        // here has unspecified kind, which ToLocalTime treats as UTC before
                        // converting to device-local time.
                        DateTime roleCreatime = beginTime.AddSeconds(MiracleHero.Instance.OnLineHeroRole.roleCreatTime).ToLocalTime();
                        int creatTime = Convert.ToInt32(roleCreatime.DayOfWeek);
                        if (MiracleTime.Instance.IsSameWeek(MiracleHero.Instance.OnLineHeroRole.roleCreatTime))
                        {
                            if (creatTime == 0)
                            {
                                // DayOfWeek numbers Sunday as 0. It is moved to 7 so a Sunday
                                // creation counts as the last day of a Monday-first week.
                                creatTime = 7;
                            }
                            curWeek = curWeek - creatTime + 1;
                        }
                        return curWeek * (infoTime + GetVIPExpCount());

                    }

                //战盟发红包
                case 20:
                    {
                        return 1;
                    }
                //战盟膜拜
                case 22:
                    {
                        // Returns the alliance's MaxWorshipCount as the limit. The worship count
                        // itself is returned by GetActivityCurTimes.
                        int curMBTimes = (int)MiracleAllienceData.Instance.WorshipCount;
                        int max = MiracleAllienceData.Instance.MaxWorshipCount;
                        return max;
                    }

                //cross pvp副本
                case 25:
                    {
                        return  InfoMgr<PVPInstanceInfo>.Instance.GetInfo(info.typeID).times + (int)MiraclePVPInstanceMessage.Instance.GetPVPBuyTimes(info.typeID);
                    }
                //登神台
                case 26:
                    {
                        return InfoMgr<PVPInstanceInfo>.Instance.GetInfo(info.typeID).times + (int)MiraclePVPInstanceMessage.Instance.GetPVPBuyTimes(info.typeID);
                    }
                //沃玛神殿
                case 27:
                    {
                        return InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times;
                    }
                //卡利玛神殿
                case 28:
                    {
                        // Uses the first element of KalimaTempleData.TotalCountStr as the limit,
                        // paired with MyKillCountStr()[0] on the current-count side.
                        return KalimaTempleData.Instance.TotalCountStr[0];
                    }
                //祖玛神殿
                case 29:
                    {
                        return InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.typeID).times;
                    }
                case 33:
                    {
                        return InfoMgr<MiracleEventInfo>.Instance.GetInfo(info.typeID).times + MiracleEventMessage.Instance.GetEventBuyTimes(info.typeID);
                    }
                case 50:
                    {
                        return 1;
                    }
            }
        }

        // Fallback for other rows and unlisted IDs. Callers compare current counts against it, so
        // it works as a large cap.
        return 999;
    }

    /// <summary>
    /// 当前活动次数
    /// </summary>
    /// <param name="info"></param>
    public int GetActivityCurTimes(DailyActiveDataInfo info)
    {
        // Uses the same classtypeData filter as GetActivityMaxTimes. Rows outside it, and unlisted
        // IDs, report 0 used.
        if (info.classtypeData == 0 || info.classtypeData == 2)
        {
            switch (info.ID)
            {
                // 悬赏
                case 1:
                    {
                        // Completed reward tasks, compared with TotalRewardTasks.
                        return MiracleHero.Instance.OnLineHeroRole.HeroTask.finishRewardTasks;
                    }
                //精英副本
                case 2:
                case 10:
                case 27:
                case 29:
                    {
                        TeamInstanceInfo child = null;
                        // IDs 2, 10, 27 and 29 share this lookup: the pass count for targetId at
                        // the hero's current level. The out row is not used.
                        int result = MiracleTeamMessage.Instance.GetTeamInstancePassTime(info.targetId, (int)MiracleHero.Instance.OnLineHeroRole.level, out child);
                        return result;
                    }
                //竞技场
                case 3:
                    {
                        return MiracleGameManager.Instance.ArenaTimes;
                    }
                //魔域战地
                case 4:
                //血色城堡
                case 5:
                    {
                        // Finds the instance-times entry for this targetId. Its count is trusted
                        // only if lastTime is today, which gives a daily reset without any server
                        // push.
                        MiracleTeamInstanceTimes teamTimes = MiracleTeamInstanceMessage.Instance.TeamInstanceTimes.Find(x => x.instanceTimes.activityId == info.targetId);

                        if (teamTimes != null && MiracleTime.Instance.IsSameDay(teamTimes.instanceTimes.lastTime))
                        {
                            return teamTimes.instanceTimes.times;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                case 33:
                //半价购物
                case 6:
                    {
                        // ID 33 falls into the same branch as ID 6. The event-times entry is
                        // matched on insInfoId equal to typeID; with no entry the count is 0.
                        MiracleEventTimes times = MiracleEventMessage.Instance.EventTimes.Find( x => x.activityInstance.insInfoId == info.typeID);
            
                        if (times != null)
                        {
                            return times.GetTimes();
                        }
                        else
                        {
                            return 0;
                        }
                    }
                //竞技场换
                case 7:
                    {
                        return 999;
                    }
           
                //PVP副本 CROSS PVP
                case 8:
                case 25:
                //登神台
                case 26:
                    {
                        // IDs 8, 25 and 26 share this lookup. joinTimes counts only when
                        // lastJoinTime is today; otherwise the count is 0.
                        Proto.PVPInstance info1 = MiraclePVPInstanceMessage.Instance.GetPVPInstanceTime(info.typeID);
                        if (info1 != null && MiracleTime.Instance.IsSameDay(info1.lastJoinTime))
                        {
                            return (int)info1.joinTimes;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                //天族圣地
                case 9:
                    {
                        // Daily-gated counter; it yields 0 unless warrorBackUpdateTime is today.
                        return GetWarrorBackTimes();
                    }
                //击杀boss
                case 11:
                    {
                        // Reading through the property rather than the field zeroes a count
                        // carried over from an earlier day.
                        return (int)KDAttendtimes;
                    }
                //特权挂机
                case 12:
                    {
                        return 999;
                    }
                //古战场
                case 13:
                    {
                        // The limit for this ID is 999. Answering 998 while battleInstanceLeftTime
                        // is positive keeps the activity unfinished; 999 makes it equal the limit.
                        int defaultValue = 999;
                        MiracleBattleInstanceMessage.Instance.CheckTime();
                        if (MiracleHero.Instance.OnLineHeroRole.battleInstanceLeftTime > 0)
                        { 
                            defaultValue = 998; 
                        }
                        return defaultValue;
                    }
                    //乱斗战场
                case 14:
                    {
                        return MiracleMeleeInstanceMessage.Instance.GetTimes();
                    }
                //天族感恩回馈
                case 15:
                    {
                        return 999;
                    }
                //坐骑掉落活动
                case 16:
                    {
                        // Horse collection count for today, compared with MaxCollectTimes.
                        return (int)MiracleHero.Instance.OnLineHeroRole.HeroHorses.CollectDayTimes;
                    }
                case 17:
                    {
                        return 999;
                    }
                case 18://庄园战
                    {
                        return 999;
                    }
               case 20://红包
                    {
                        // Red-envelope count with a limit of 1. A pending accept flag reads as 0.
                        // Otherwise the count is 1 only if the last caravan finish was today.
                        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag)
                        {
                            return 0;
                        }
                        else
                        {
                            if (MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanLastFinishTime))
                            {
                                return 1;
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    }
                case 21://无尽试炼
                    {
                        // Repeats the elapsed-day calculation from the limit side, but without the
                        // VIP extra, to get how many stages are open this week.
                        int curWeek = MiracleTime.Instance.CurDayOfWeek;
                        int infoTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(127).constdata); 
                        DateTime beginTime = new DateTime(1970, 1, 1, 0, 0, 0);
                        DateTime roleCreatime = beginTime.AddSeconds(MiracleHero.Instance.OnLineHeroRole.roleCreatTime).ToLocalTime();
                        int creatTime = Convert.ToInt32(roleCreatime.DayOfWeek);
                        if (MiracleTime.Instance.IsSameWeek(MiracleHero.Instance.OnLineHeroRole.roleCreatTime))
                        {
                            if (creatTime == 0)
                            {
                                creatTime = 7;
                            }
                            curWeek = curWeek - creatTime + 1;
                        }
                        //当前开启关卡
                        int activeGrade = curWeek * infoTime; 

                        // Side effect inside a getter: when the last prize-item use falls in an
                        // earlier week, the role's use count is zeroed and its use cap set to
                        // activeGrade. Any caller that only wants the count, such as
                        // HaveFinishItem, triggers this reset.
                        if (!MiracleTime.Instance.IsSameWeek(MiracleHero.Instance.OnLineHeroRole.lastPrizeExpUseItemMaxTime))
                        {
                            MiracleHero.Instance.OnLineHeroRole.curItemUseCount = 0;
                            MiracleHero.Instance.OnLineHeroRole.curPrizeExpUseItemMax = (uint)activeGrade;
                        } 
                        return (int)MiracleHero.Instance.OnLineHeroRole.curItemUseCount;
                    }
                case 22://战盟膜拜
                    {
                        // Today's worship count, compared with MaxWorshipCount.
                        int curDayMBTimes = (int)MiracleAllienceData.Instance.WorshipCount;
                        return curDayMBTimes;
                    }
                //卡利玛神殿
                case 28:
                    {
                        return KalimaTempleData.Instance.MyKillCountStr()[0];
                    }
                case 50:
                    {
                        // Share activity: 1 if the PlayerPrefs flag is dated today, else 0. The
                        // limit for this ID is 1.
                        return CurShareTimes();
                    }
            }
        }
        return 0;
    }

    /// <summary>
    /// The role's VIP allowance of extra experience-item uses, or 0 without VIP info. The result is
    /// logged on each call.
    /// </summary>
    public int GetVIPExpCount()
    {
        int result = 0;
        VipPrivilegeInfo product = MiracleHero.Instance.OnLineHeroRole.VipInfo;
        if (product != null)
        {
            result = product.expUserUpper10;
            DebugUtil.Log("3倍经验球使用额外上限：" + result.ToString());
        }
        return result;
    }
    /// <summary>
    /// The key is the role ID followed by "Share", so each character on a device has its own flag.
    /// SaveShareData stores the server time as a string. uint.Parse throws if the stored value is
    /// not numeric.
    /// </summary>
    private int CurShareTimes()
    {
        string str = MiracleHero.Instance.OnLineHeroRole.roleID.ToString() + "Share";
        if (PlayerPrefs.HasKey(str))
        {
            string value = PlayerPrefs.GetString(str);
            if (!MiracleTime.Instance.IsSameDay(uint.Parse(value)))
                return 0;
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Stamps the share flag with the current server time. CurShareTimes then returns 1 for the
    /// rest of that day, which allows SendGetShareRewardMsg to send.
    /// </summary>
    public void SaveShareData()
    {
        string key = MiracleHero.Instance.OnLineHeroRole.roleID.ToString() + "Share";
        PlayerPrefs.SetString(key, MiracleTime.Instance.CurServerTime.ToString());
    }

    /// <summary>
    /// Only IDs 3, 4 and 5 can offer a purchase; every other ID, a missing role or a missing VIP
    /// row gives false. The VIP row is keyed by the role's vip value.
    /// </summary>
    public bool IsBuyActivityTimes(DailyActiveDataInfo info)
    {
        if (MiracleHero.Instance.OnLineHeroRole == null) return false;
        int curVipExp = (int)MiracleHero.Instance.OnLineHeroRole.vip;
        VipPrivilegeInfo vipInfo = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo(curVipExp);
        if (vipInfo == null) return false;
        switch (info.ID)
        {
            //竞技场
            case 3:
                {
                    // Arena purchases need remaining VIP allowance and a price tier for the next
                    // purchase. With an allowance of 3 and 2 bought, tier 3 is looked up; once 3
                    // are bought the method returns false.
                    if (vipInfo.arenaAdditionalBuyTime <= 0) return false;
                    uint frequency = MiracleArenaMessage.Instance.ArenaMessage.GetArenaBuyTimes();
                    if (vipInfo.arenaAdditionalBuyTime <= frequency) return false;
                    int nextTime = (int)frequency+1; 
                    vipBuyTimesInfo nextvipinfo = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(nextTime);
                    return nextvipinfo!=null;
                }
            //魔域战地
            case 4:
                {
                    // Purchases are counted by targetId and compared strictly: an allowance of 2
                    // with 2 bought returns false.
                    if (vipInfo.everydayDevilAdditionalTimes <= 0) return false;
                    int max = MiracleTeamInstanceMessage.Instance.GetTeamBuyTimes(info.targetId);

                    return vipInfo.everydayDevilAdditionalTimes > max;
                }
            //血色城堡
            case 5:
                {
                    if (vipInfo.everydayBloodCastleAdditionalTimes <= 0) return false;
                    int max = MiracleTeamInstanceMessage.Instance.GetTeamBuyTimes(info.targetId);

                    return vipInfo.everydayBloodCastleAdditionalTimes > max;
                }
            
        }
        return false;
    }

    /// <summary>
    /// Daily-reset wrapper. The getter also clears the backing field once the day has changed. The
    /// setter does not touch KDLastTime.
    /// </summary>
    public uint KDAttendtimes
    {
        get
        {
            if (!MiracleTime.Instance.IsSameDay(KDLastTime))
            {
                kDAttendtimes = 0;
            }

            return kDAttendtimes;
        }
        set
        {
            kDAttendtimes = value;
        }
    }

    /// <summary>
    /// Scans every row for the first with this awardId whose level range contains the hero's level,
    /// in dictionary order. If none fits, it logs and returns the row keyed by awardID itself,
    /// ignoring level.
    /// </summary>
    public DailyRewardInfo Get_DailyRewardInfo(int awardID)
    {
        DailyRewardInfo info = null;
        foreach (var item in InfoMgr<DailyRewardInfo>.Instance.InfoDic)
        {
            if(item.Value.awardId == awardID)
            {
                if(item.Value.minLevel <= MiracleHero.Instance.OnLineHeroRole.level 
                    && MiracleHero.Instance.OnLineHeroRole.level <= item.Value.maxLevel)
                {
                    info = item.Value;
                    break;
                }
            }
        }
        if(info == null)
        {
            DebugUtil.Log("cant find DailyRewardInfo awardID " + awardID);
            info = InfoMgr<DailyRewardInfo>.Instance.GetInfo(awardID);
        }

        return info;
    }

    #endregion

    #region 积分奖励

    /// <summary>
    /// 判断积分是否达成 能领取
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool HaveGetRewardItem(int index)
    {
        // Tests bit index of TakeData. For example, index 2 gives mask 4. C# masks an int shift
        // count to 5 bits, so index 32 would test bit 0 again.
        return (((1 << index) & TakeData) != 0);
    }

    /// <summary>
    /// 获取可以领取的索引
    /// </summary>
    /// <returns></returns>
    public int CanGetRewardIndex()
    {
        // Checks the rows keyed 1 to 5 in order and returns the zero-based index of the first
        // whose needscore is reached but not yet taken, or -1. For example, with TotalScore 60,
        // needscores 20, 40, 80 and TakeData 1, the result is 1.
        int index = -1;
        for (int i = 0; i < 5; i++)
        {
            if (InfoMgr<DailyRewardInfo>.Instance.GetInfo(i + 1).needscore <= Singleton<MiracleDailyActiveData>.Instance.TotalScore && !Singleton<MiracleDailyActiveData>.Instance.HaveGetRewardItem(i))
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// openDate lists day numbers separated by '#'. For example, "1#3#5" matches when CurDayOfWeek
    /// is 3. An empty or null string gives false; a non-numeric entry makes int.Parse throw.
    /// </summary>
    public bool IsCurDateOpen(string openDate)
    {
        if (!string.IsNullOrEmpty(openDate))
        {
            int curWeek = MiracleTime.Instance.CurDayOfWeek;
            string[] dates = openDate.Split('#');
            for (int i = 0; i < dates.Length; ++i)
            {
                if (curWeek == int.Parse(dates[i])) return true;
            }
        }
        return false;
    }

    #endregion

    #region 判断

	/// <summary>
    /// 判断当前是不是开启
	/// </summary>
	/// <param name="openDate"></param>
	/// <returns></returns>
	public bool IsActiveTodyOpen(string openDate)
    {
        // Same parsing as IsCurDateOpen, but an empty openDate means open every day, so it returns
        // true.
        bool result = true;
        if (!string.IsNullOrEmpty(openDate))
        {
            result = false;
            int curWeek = MiracleTime.Instance.CurDayOfWeek;
            string[] dates = openDate.Split('#');
            for (int i = 0; i < dates.Length; ++i)
            {
                if (curWeek == int.Parse(dates[i]))
                {
                    result = true;break;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// 判断当前是不是开启
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public bool IsActiveTodyOpen(DailyActiveDataInfo info)
    {
        // ID 23 defers to the alliance manor schedule. ID 30 is open only if LuoLanOpenTime falls
        // on today. Other IDs use the '#' day list, where empty means always open.
        bool result = true;

        if (info.ID == 23)
        {
            return MiracleAllienceData.Instance.IsManorOpenDay();
        }
        else if (info.ID == 30)
        {
            return MiracleTime.Instance.IsSameDay(MiracleAllienceData.Instance.LuoLanOpenTime);
        }
        else
        {
            if (!string.IsNullOrEmpty(info.openDate))
            {
                result = false;
                int curWeek = MiracleTime.Instance.CurDayOfWeek;
                string[] dates = info.openDate.Split('#');
                for (int i = 0; i < dates.Length; ++i)
                {
                    if (curWeek == int.Parse(dates[i]))
                    {
                        result = true; break;
                    }
                }
            }
            return result;
        }
        
    }
    /// <summary>
    /// 判断当前是不是开启
    /// </summary>
    /// <param name="openDate"></param>
    /// <returns></returns>
    public string GetActiveTodyOpen(string openDate)
    {
        // Joins localized day names with commas, each text ID being 5738 plus the day number. For
        // example, "1#3" yields GetText(5739) + "," + GetText(5741). Empty input gives an empty
        // string.
        string result = string.Empty;
        if (!string.IsNullOrEmpty(openDate))
        {
            string[] dates = openDate.Split('#');
            for (int i = 0; i < dates.Length; ++i)
            {
                if (i == dates.Length - 1)
                {
                    result += MiracleLanguageManager.Instance.GetText(5738 + int.Parse(dates[i]));
                }
                else
                {
                    result += MiracleLanguageManager.Instance.GetText(5738 + int.Parse(dates[i])) + ",";
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Finished means the two counts are exactly equal, so a current count above the limit is not
    /// reported as finished. Both counts come from the two switch methods, including the
    /// endless-trial weekly reset side effect.
    /// </summary>
    public bool HaveFinishItem(DailyActiveDataInfo info)
	{
		int MaxTime = GetActivityMaxTimes(info);
		int CurTime = GetActivityCurTimes(info);

		return (CurTime == MaxTime);
	}

    /// <summary>
    /// A level requirement takes precedence over a function-push requirement. A row with neither
    /// counts as locked.
    /// </summary>
    public bool HaveUnLockItem(DailyActiveDataInfo data)
    {
        if (data.openLv > 0)
        {
	        return (MiracleHero.Instance.OnLineHeroRole.level>=data.openLv);
        }
        else if (data.openGrideId > 0)
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush(data.openGrideId);
        }

        return false;
    }

    /// <summary>
    /// The level to display for unlocking: openLv, else the level of the function-push row, else 0.
    /// </summary>
    public int HaveUnLockItem_Lv(DailyActiveDataInfo data)
    {
        if (data.openLv > 0)
        {
            return data.openLv;
        }
        else if (data.openGrideId > 0)
        {
            return InfoMgr<FunctionPushInfo>.Instance.GetInfo(data.openGrideId).level;
        }

        return 0;
    }

    /// <summary>
    /// Task and level requirements must both hold, and a row with neither is unlocked. When openLv
    /// is 0 but openGrideId is set, the push check decides alone and the task requirement is
    /// skipped.
    /// </summary>
    public bool HaveUnLockItem(DailyActiveRewardInfo data)
    {
        bool haveTaskOpen = true;
        bool haveLvOpen = true;
        if (data.openTask>0)
        {
            haveTaskOpen = MiracleHero.Instance.OnLineHeroRole.HeroTask.completeTasks.Contains(data.openTask);
        }
        if (data.openLv>0)
        {
            haveLvOpen = MiracleHero.Instance.OnLineHeroRole.level >= data.openLv;
        }
        else if (data.openGrideId>0)
        {
            DebugUtil.Log("HaveUnLockItem " + data.ID + " => " + MiracleFunctionPushManager.Instance.IsFuncPush(data.openGrideId));
            return MiracleFunctionPushManager.Instance.IsFuncPush(data.openGrideId);
        }
        DebugUtil.Log("HaveUnLockItem " + data.ID + " == > " + (haveTaskOpen && haveLvOpen));
        if (haveTaskOpen)
        {
            return (haveLvOpen);
        }
        return false;
    }

    /// <summary>
    /// 根据info  获取本地的数据 
    /// </summary>
    public DailyActiveRewardInfo GetRewardInfoBy_DataInfo(DailyActiveDataInfo info)
    {
        // Returns the first reward row, in dictionary order, whose activeID equals the activity's
        // ID, or null when none matches.
        foreach (var item in InfoMgr<DailyActiveRewardInfo>.Instance.InfoDic)
        {
            if (item.Value.activeID == info.ID)
            {
                return item.Value;
            }
        }
        return null;
    }
    #endregion

    #region 处理点击事件
    /// <summary>
    /// 点击选择一个活动，根据不同的活动有不同的点击方式，但是不用关闭这个活动UI
    /// 并且活动可能会打开连串的UI
    /// </summary>
    /// <param name="data"></param>
    public bool OnClickSelect(DailyActiveDataInfo data)
	{
        // Closes the activity panel before acting, then dispatches on data.type rather than
        // data.ID. Every path returns false.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
        switch (data.type)
		{
            case 2:
                {
                    // For type 2 rows the ID picks the action. ID 21 first tries matchmaking for
                    // event 5. When MathActiveByEventIDPQG returns false, which includes the
                    // no-level-row case where it has already shown a tip, the event instance is
                    // entered directly.
                    switch (data.ID)
                    {
                        case 21:
                            if (!MathActiveByEventIDPQG(5, InstanceType.InstanceType_Activity))
                            {
                                EnterActivityInstance_Activity(5);
                            }

                            break;
                        case 33:
                            // ID 33 opens the pending reward when MiracleEventClick reports one,
                            // otherwise the endless-trial panel.
                            if (MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_Activity, data.typeID))
                            {
                                MiracleEventClick.Instance.OpenReward();
                            }
                            else
                                MiracleUIManager.Instance.ShowPanel<MiracleUIEnterEndlessTrial>(MiracleEnumType.UIType.UIEndlessTrial);
                            break;
                    }
                }
				break;
			//悬赏任务
			case 3:
				{
                    MiracleTaskMoveControl.Instance.ShowTaskMianMenu(2);
                }
				break;
			//竞技场
			case 4:
				{
                    // Sends one list request for every arena row whose lvMin the hero meets, and
                    // shows tip 5091 for every row above the hero's level, so one click can
                    // produce several requests and tips.
                    foreach (var item in InfoMgr<ArenaInfo>.Instance.InfoDic.Values)
                    {
                        if (item.lvMin <= MiracleHero.Instance.OnLineHeroRole.level)
                        {
                            Proto.CmdArenaInstanceListReq info = new Proto.CmdArenaInstanceListReq();

                            info.infoId = item.id;
                            byte[] msgBytes = Message<ArenaMessage>.Instance.GetData<Proto.CmdArenaInstanceListReq>(info);
                            NetClient.Instance.SendData(msgBytes, true);
                        }
                        else
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true); 
                        }
                    }
                }
				break;
			//天梯
			case 5:
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIClimbTowerInstance>(MiracleEnumType.UIType.UIClimbTowerInstance, Vector3.zero, (MiracleUIClimbTowerInstance instance) =>
                     {
                     });
                }
				break;
			case 7:
				{
					DebugUtil.Log("单人经验副本 ");
				}
				break;
			//战盟入侵
			case 8:
				{
					DebugUtil.Log("enter 战盟魔物入侵");
					// Without an alliance only tip 5266 appears. With one, the alliance info panel
					// opens first, and its callback opens the activity panel and selects parent
					// button 4.
					if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
					{
                        MiracleAllienceData.Instance.OpenAllienceInfo(() =>
                 {
                     if (null != MiracleAllienceData.Instance.allienceInfo) MiracleAllienceData.Instance.allienceInfo.OpenOtherActive(4);

                     MiracleAllienceData.Instance.OpenAllienceActivity(() =>
                     {
                         MiracleAllienceData.Instance.allienceActivity.CurParentBtnIndex = 4;
                         MiracleAllienceData.Instance.allienceActivity.OpenActivyMenu();
                     });
                 });
                    }
					else
					{
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                    }
				}
				break;
			case 17://世界boss
				{
					DebugUtil.Log("世界boss ");
					// Delegates the world-boss request to MiracleShopData with a false flag.
					MiracleShopData.Instance.SendWorldBossMsg(false);
				}
				break;
			case 18://单人副本
				{
					DebugUtil.Log("单人副本");
					// The callback runs once the single-instance panel is available and opens its
					// page 1.
					MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance, Vector3.zero, (MiracleUISingleInstance instance) =>
					{
						instance.OpenPanel(1);
					});
				}

				break;
            case 19://战盟商队
                {
                    DebugUtil.Log("enter 战盟商队");
                    // Caravan entry also requires an alliance; otherwise the same tip 5266 is
                    // shown.
                    if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                    {
                        MiracleAllienceData.Instance.OpenAllienceCaravan();
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                    }
                }
                break;
            case 21://天梯
                {
                    // Enables clicks on the leaderboard and selects its first page button.
                    MiracleUIManager.Instance.ShowPanel<MiracleUILeadBroad>(MiracleEnumType.UIType.UILeaderboard, Vector3.zero, (MiracleUILeadBroad leadbroad) =>
                    {
                            leadbroad.SetCanClick();
                            leadbroad.ClickPageEvt(leadbroad.m_BtnPages[0].gameObject);
                    });
                }
                break;
            case 23:
                {
                    DebugUtil.Log("enter 战盟打造");
                    if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                    {
                        // Opens alliance info, switches it to section 3, then opens the building
                        // view.
                        MiracleAllienceData.Instance.OpenAllienceInfo(() =>
                        {
                            if (null != MiracleAllienceData.Instance.allienceInfo) MiracleAllienceData.Instance.allienceInfo.OpenOtherActive(3);

                            MiracleAllienceData.Instance.OpenAllienceBuilding();
                        });
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                    }
                }
                break;
            case 50:
                {
                    DebugUtil.Log("enter 每日分享");
                    // Integer Random.Range excludes its upper bound, so indexPic is 0, 1 or 2. The
                    // same index selects the title from texts 90500 onward and the content from
                    // texts 90504 onward.
                    int indexPic = UnityEngine.Random.Range(0, 3);
                    int indexContent = UnityEngine.Random.Range(0, 3);

                    string title = Singleton<MiracleLanguageManager>.Instance.GetText(90500 + indexPic);
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(90504 + indexPic);
                    SDKController.Instance.OpenShare(title, content);
                }
                break;
        }
        return false;
	}

    /// <summary>
    /// 获取对应id副本，今日已领取的次数
    /// </summary>
    /// <param name="id">副本id</param>
    public uint GetActiveHaveTakeTimes(uint id)
    {
        // Looks up ActiveDataDic, which this class never fills; an ID with no entry reads as 0.
        if (ActiveDataDic.ContainsKey(id))
        {
            return ActiveDataDic[id];
        }
        return 0;
    }

    #endregion

    #region 大节点通知
    public bool IsHaveTimeLimitActiveOpen()
    {
        return false;
    }

    public bool IsHaveWorldBossTimeOpen()
    {
        bool open = false;
        return open;
    }
    #endregion

    #region 活动提示处理 

    public void UpdateActivity()
    {

    }

    /// <summary>
    /// 获取活动的剩余准备时间
    /// </summary>
    /// <param name="active"></param>
    /// <returns></returns>
    public string GetActiveTimeInfo(DailyActiveDataInfo active, ref uint state, ref uint nextStartTime)
    {
        // Returns "HH:MM" of the next start when the state is UnStart, otherwise an empty string.
        // nextStartTime, as seconds after midnight, is written only on UnStart paths. For example,
        // a melee slot 20#0 with matchTimeLength 600 is parsed as 20:10. At 19:00 that gives 4200
        // - 600 = 3600, so the state is UnStart and "20:00" is returned. At 20:05 it gives 300 -
        // 600 = -300, so the state is OnGoing.
        int curTimes = GetActivityCurTimes(active);
        int totalTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(active);

        if (curTimes >= totalTimes)
        {
            // Exhausted attempts end the check early only for classtypeData 0 or 2, or for ID 11,
            // whatever its class.
            if (active.classtypeData == 0 || active.classtypeData == 2 || active.ID == 11)
            {
                state = (int)ActiveState.TimesOut;
                return string.Empty;
            }
        }

        // index stays 0 unless a schedule helper sets it. lastTime stays 0 for IDs without a
        // branch, which then return OnGoing below.
        int index = 0, readyTime = 0;
        float lastTime = 0f;

        if (active.ID == 6)
        {
            readyTime = GetReadyTime_Event(active.typeID);
            // The helper measures time to slot start plus readyTime. Subtracting readyTime leaves
            // the seconds until the slot starts; zero or less means the window is running.
            lastTime = LeftTime_Event(active.typeID, ref index) - readyTime;
        }
        else if (active.ID == 8 || active.ID == 25 || active.ID == 26)
        {
            readyTime = GetReadyTime_PVPInstance(active.typeID);
            lastTime = LeftTime_PVPInstance(active.typeID, ref index) - readyTime;
        }
        else if (active.ID == 11)
        {
            // The KD boss schedule is read from row 1, not from the activity's typeID.
            readyTime = GetReadyTime_KDInstance(1);
            lastTime = LeftTime_KDInstance(1, ref index) - readyTime;
        }
        else if (active.ID == 12)
        {
            readyTime = GetReadyTime_GuildPartyInstance();
            lastTime = LeftTime_GuildPartyInstance(ref index) - readyTime;
        }
        else if (active.ID == 13)
        {
            readyTime = GetReadyTime_BattleInstance();
            lastTime = LeftTime_BattleInstance(ref index) - readyTime;
        }
        else if (active.ID == 14)
        {
            readyTime = GetReadyTime_MelleEvent(1);
            lastTime = LeftTime_MeleeEvent(1, ref index) - readyTime;
        }
        else if (active.ID == 16)
        {
            readyTime = GetReadyTime_HorseEvent();
            lastTime = LeftTime_HorseEvent(1001, ref index) - readyTime;
        }
        else if (active.ID == 17)
        {
            readyTime = GetReadyTime_DragEvent();
            lastTime = LeftTime_DragEvent(1, ref index) - readyTime;
        }
        else if (active.ID == 23)
        {
            // Refreshes the manor window, then compares seconds since server midnight with [open,
            // close]. For example, open 72030 gives "20:00" and nextStartTime 72000, because the
            // seconds are dropped. A time exactly at close still counts as OnGoing.
            MiracleAllienceData.Instance.UpdateAllienceManorOpenTime();

            DateTime now = MiracleTime.Instance.GetServerDateTime();
            int second = now.Hour * 3600 + now.Minute * 60 + now.Second;
            if (second < MiracleAllienceData.Instance.AllienceManorOpenTime[0])
            {
                int BeginHour = MiracleAllienceData.Instance.AllienceManorOpenTime[0] / 3600;
                int BeginMin = (MiracleAllienceData.Instance.AllienceManorOpenTime[0] % 3600) / 60;
                state = (int)ActiveState.UnStart;
                string beginHourStr = BeginHour < 10 ? "0" + BeginHour : BeginHour.ToString();
                string beginMinStr = BeginMin < 10 ? "0" + BeginMin : BeginMin.ToString();
                nextStartTime = (uint)(BeginHour * 3600 + BeginMin * 60);
                return string.Format("{0}:{1}", beginHourStr, beginMinStr);
            }
            else if (second > MiracleAllienceData.Instance.AllienceManorOpenTime[1])
            {
                state = (int)ActiveState.TimesOut;
                return string.Empty;
            }
            else
            {
                state = (int)ActiveState.OnGoing;
                return string.Empty;
            }
        }
        else if (active.ID == 30)
        {
            // Same window logic as the manor branch, using the LuoLan open and close seconds.
            MiracleAllienceData.Instance.UpdateAllienceLuoLanOpenTime();
            DateTime now = MiracleTime.Instance.GetServerDateTime();
            int second = now.Hour * 3600 + now.Minute * 60 + now.Second;
            if (second < MiracleAllienceData.Instance.AllienceLuoLanOpenTime[0])
            {
                int BeginHour = MiracleAllienceData.Instance.AllienceLuoLanOpenTime[0] / 3600;
                int BeginMin = (MiracleAllienceData.Instance.AllienceLuoLanOpenTime[0] % 3600) / 60;
                state = (int)ActiveState.UnStart;
                string beginHourStr = BeginHour < 10 ? "0" + BeginHour : BeginHour.ToString();
                string beginMinStr = BeginMin < 10 ? "0" + BeginMin : BeginMin.ToString();
                nextStartTime = (uint)(BeginHour * 3600 + BeginMin * 60);
                return string.Format("{0}:{1}", beginHourStr, beginMinStr);
            }
            else if (second > MiracleAllienceData.Instance.AllienceLuoLanOpenTime[1])
            {
                state = (int)ActiveState.TimesOut;
                return string.Empty;
            }
            else
            {
                state = (int)ActiveState.OnGoing;
                return string.Empty;
            }
           
        }
        else if (active.ID == 32)
        {
            // Same window logic again, using the dragon-fight open and close seconds.
            MiracleAllienceData.Instance.UpdateAllienceDragFightOpenTime();
            DateTime now = MiracleTime.Instance.GetServerDateTime();
            int second = now.Hour * 3600 + now.Minute * 60 + now.Second;
            if (second < MiracleAllienceData.Instance.AllienceDragFightOpenTime[0])
            {
                int BeginHour = MiracleAllienceData.Instance.AllienceDragFightOpenTime[0] / 3600;
                int BeginMin = (MiracleAllienceData.Instance.AllienceDragFightOpenTime[0] % 3600) / 60;
                state = (int)ActiveState.UnStart;
                string beginHourStr = BeginHour < 10 ? "0" + BeginHour : BeginHour.ToString();
                string beginMinStr = BeginMin < 10 ? "0" + BeginMin : BeginMin.ToString();
                nextStartTime = (uint)(BeginHour * 3600 + BeginMin * 60);
                return string.Format("{0}:{1}", beginHourStr, beginMinStr);
            }
            else if (second > MiracleAllienceData.Instance.AllienceDragFightOpenTime[1])
            {
                state = (int)ActiveState.TimesOut;
                return string.Empty;
            }
            else
            {
                state = (int)ActiveState.OnGoing;
                return string.Empty;
            }
        }
        
        // Reached for schedule IDs already inside their window, for IDs with no branch, and for
        // empty schedules, where a helper returns 0 and subtracting readyTime leaves a value of
        // zero or less.
        if (lastTime <= 0)
        {
            state = (int)ActiveState.OnGoing;
            return string.Empty;
        }

        string str = string.Empty;

        string[] startTimes = new string[1];

        // Only ID 6 reaches this branch with a positive lastTime, because IDs 1 to 5 never set it
        // and returned above.
        if (active.ID < 7)
        {
            str = InfoMgr<MiracleEventInfo>.Instance.GetInfo(active.typeID).startTime;
            startTimes = str.Split('|');
        }
        else if (active.ID == 8 || active.ID == 25 || active.ID == 26)
        {
            str = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(active.typeID).startTime;
            startTimes = str.Split('|');
        }
        else if (active.ID == 11)
        {
            KDBossInfo kd = InfoMgr<KDBossInfo>.Instance.GetInfo(1);
            startTimes = kd.openTimes.Split('|');
        }
        else if (active.ID == 12)
        {
            startTimes = InfoMgr<ConstData>.Instance.GetInfo(188).constdata.Split('|');
        }
        else if (active.ID == 13)
        {
            // Rebuilds an "H#M" slot from the seconds value in ConstData 205. For example, 68400
            // becomes "19#0".
            int oldTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata);
            int hour = oldTime / 3600;
            string newTime = (hour) + "#" + (oldTime % 3600) / 60;
            startTimes = new string[1];
            startTimes[0] = newTime;
        }
        else if (active.ID == 14)
        {
            str = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(1).startTime;
            startTimes = str.Split('|');
        }
        else if (active.ID == 16)
        {
            str = InfoMgr<ResourceRefreshInfo>.Instance.GetInfo(1001).refreshTime;
            startTimes = str.Split('|');
        }
        else if (active.ID == 17)
        {
            str = InfoMgr<GuildBossActiveInfo>.Instance.GetInfo(1).openTime;
            startTimes = str.Split('|');
        }
        else if (active.ID == 23)
        {
            str = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(1).newSrvOpenDay;
            startTimes = str.Split('|');
        }

        // -1 means every slot today has passed and the helper matched tomorrow's first slot, so
        // today is reported as over.
        if (index == -1)
        {
            state = (int)ActiveState.TimesOut;
            return string.Empty;
        }

        // Each slot reads as hour#minute. For example, "9#5" becomes "09:05" with nextStartTime
        // 32700.
        string[] colonSplit = startTimes[index].Split('#');

        int Hour = int.Parse(colonSplit[0]);
        int Minute = int.Parse(colonSplit[1]);

        string H = Hour < 10 ? "0" + Hour.ToString() : Hour.ToString();
        string M = Minute < 10 ? "0" + Minute.ToString() : Minute.ToString();

        state = (int)ActiveState.UnStart;
        nextStartTime = (uint)(Hour * 3600 + Minute * 60);
        return string.Format("{0}:{1}", H, M);
    }

    /// <summary>
    /// 第一个参数表示剩余时间 ，第二个参数表示状态：进行中、结束
    /// 表的时间格式 （17#20|19#20|21#20）
    /// </summary>
    /// <returns></returns>
    public int GetReadyTime_KDInstance(int id)
    {
        // The KD boss readiness length; GetActiveTimeInfo subtracts it from LeftTime_KDInstance.
        KDBossInfo info = InfoMgr<KDBossInfo>.Instance.GetInfo(id);
        return info.bossLastTime;                 
    }

    /// <summary>
    /// Parses openTimes ("H#M|H#M...") into DateTimes through AnalyzeDate with the readiness
    /// length, then returns whole seconds until the first slot after now. The list it fills,
    /// timesPvP, is shared with LeftTime_PVPInstance.
    /// </summary>
    private int LeftTime_KDInstance(int id, ref int index)
    {
        timesPvP.Clear();
        KDBossInfo info = InfoMgr<KDBossInfo>.Instance.GetInfo(id);
        int readyTime = info.bossLastTime;
        string str = info.openTimes;
        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            DateTime dt = ToolHelper.Instance.AnalyzeDate(colonSplit, readyTime);
            timesPvP.Add(dt);
        }

        bool isEarlyIteration = false;
        // "now" is produced by formatting the server time as a local string and parsing it back
        // with Convert.ToDateTime, so it follows the device's date parsing.
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);
        for (int i = 0; i < timesPvP.Count; ++i)
        {
            // Moves each slot onto today's day of the month, keeping its time. The first slot
            // later than now wins, so slots must be listed in ascending time order.
            timesPvP[i] = timesPvP[i].AddDays(now.Day - timesPvP[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(timesPvP[i], now) > 0)
            {
                TimeSpan delta = timesPvP[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }
        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            // Reached only when every slot today has passed. Each slot moves one day ahead and the
            // first, now in the future, is returned with index -1. An empty list skips this and
            // yields 0.
            for (int i = 0; i < timesPvP.Count; ++i)
            {
                timesPvP[i] = timesPvP[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(timesPvP[i], now) > 0)
                {
                    TimeSpan delta = timesPvP[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same next-slot search as LeftTime_KDInstance over the event's startTime. readyTime is
    /// matchTimeLength for match events (isMatch == 1), otherwise readyTime. An empty schedule
    /// returns 0 and leaves index untouched.
    /// </summary>
    public int LeftTime_Event(int id, ref int index)
    {
        times.Clear();
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
        string str = info.startTime;

        int readyTime = 0;
        if (info.isMatch == 1)
        {
            readyTime = info.matchTimeLength;
        }
        else
        {
            readyTime = info.readyTime;
        }

        if(string.IsNullOrEmpty(str))
        {
            return 0;
        }
        
        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            string Minute = (int.Parse(colonSplit[1]) + readyTime/60).ToString();
            DateTime dt = ToolHelper.Instance.AnalyzeDate(colonSplit, readyTime);
            times.Add(dt);
        }

        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);

        for (int i = 0; i < times.Count; ++i)
        {
            times[i] = times[i].AddDays(now.Day - times[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(times[i], now) > 0)
            {
                TimeSpan delta = times[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }

        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < times.Count; ++i)
            {
                times[i] = times[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(times[i], now) > 0)
                {
                    TimeSpan delta = times[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Mirrors the readiness choice in LeftTime_Event, so the subtraction in GetActiveTimeInfo uses
    /// the same length.
    /// </summary>
    public int GetReadyTime_Event(int id)
    {
        int readyTime = 0;
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
        if (info.isMatch == 1)
        {
            readyTime = info.matchTimeLength;
        }
        else
        {
            readyTime = info.readyTime;
        }
        return readyTime;
    }


    /// <summary>
    /// PVP variant of the next-slot search. It refills the shared timesPvP list, replacing whatever
    /// LeftTime_KDInstance stored there.
    /// </summary>
    public int LeftTime_PVPInstance(int id, ref int index)
    {
        timesPvP.Clear();
        PVPInstanceInfo info = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(id);
        string str = info.startTime;

        int readyTime = 0;
        if (info.isMatch == 1)
        {
            readyTime = info.matchTimeLength;
        }
        else
        {
            readyTime = info.readyTime;
        }

        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }

        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            string Minute = (int.Parse(colonSplit[1]) + readyTime / 60).ToString();
            DateTime dt = ToolHelper.Instance.AnalyzeDate(colonSplit, readyTime);
            timesPvP.Add(dt);
        }

        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);
        for (int i = 0; i < timesPvP.Count; ++i)
        {
            timesPvP[i] = timesPvP[i].AddDays(now.Day - timesPvP[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(timesPvP[i], now) > 0)
            {
                TimeSpan delta = timesPvP[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }
        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < timesPvP.Count; ++i)
            {
                timesPvP[i] = timesPvP[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(timesPvP[i], now) > 0)
                {
                    TimeSpan delta = timesPvP[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Mirrors the readiness choice in LeftTime_PVPInstance.
    /// </summary>
    public int GetReadyTime_PVPInstance(int id)
    {
        int readyTime = 0;
        PVPInstanceInfo info = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(id);
        if (info.isMatch == 1)
        {
            readyTime = info.matchTimeLength;
        }
        else
        {
            readyTime = info.readyTime;
        }
        return readyTime;
    }

    /// <summary>
    /// 进入战盟活动
    /// </summary>
    public void OnClick_EnterAllienceParty()
    {
        // Fills the alliance party's two caps from ConstData 183 and 181 when they are still 0,
        // then requests the scene. ComfireEnter case 12 repeats the same steps.
        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            if (MiracleAllienceData.Instance.PartyDrankMaxTime == 0)
            {
                MiracleAllienceData.Instance.PartyDrankMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(183).constdata);
            }
            if (MiracleAllienceData.Instance.PartyQustionMaxTime == 0)
            {
                MiracleAllienceData.Instance.PartyQustionMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(181).constdata);
            }
            MiracleAllienceData.Instance.SendEnterSceneReqMsg();
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
        }
    }

    /// <summary>
    /// The party schedule comes from ConstData 188 and its readiness seconds from ConstData 189.
    /// The readiness value is parsed before the empty-schedule check, so a non-numeric 189 throws
    /// even when there are no slots.
    /// </summary>
    private int LeftTime_GuildPartyInstance(ref int index)
    {
        partyPvP.Clear();
        string str = InfoMgr<ConstData>.Instance.GetInfo(188).constdata;
        int readyTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(189).constdata);

        if (string.IsNullOrEmpty(str))
            return 0;
        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            int Hour = 0;

            string Minute;
            // Adds readyTime to each slot as whole hours and minutes. For example, slot 20#10 with
            // 5400 s gives hour +1 and minutes +30, which is 21:40.
            if (readyTime >= 3600)
            {
                Hour = readyTime / 3600;
                int left = readyTime - (Hour * 3600);
                Minute = (int.Parse(colonSplit[1]) + left / 60).ToString();
            }
            else
            {
                Minute = (int.Parse(colonSplit[1]) + readyTime / 60).ToString();
            }

            int minuteValue = int.Parse(Minute);
            // Minutes past 59 roll into the hour. For example, slot 20#50 with 1500 s gives 75
            // minutes, which is 21:15. The resulting hour must stay below 24 for
            // Convert.ToDateTime to parse it.
            DateTime dt = Convert.ToDateTime((int.Parse(colonSplit[0]) + Hour + minuteValue / 60) + ":" + (minuteValue % 60));

            partyPvP.Add(dt);
        }

        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);

        for (int i = 0; i < partyPvP.Count; ++i)
        {
            partyPvP[i] = partyPvP[i].AddDays(now.Day - partyPvP[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(partyPvP[i], now) > 0)
            {
                TimeSpan delta = partyPvP[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }

        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < partyPvP.Count; ++i)
            {
                partyPvP[i] = partyPvP[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(partyPvP[i], now) > 0)
                {
                    TimeSpan delta = partyPvP[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    public int GetReadyTime_GuildPartyInstance()
    {
        return int.Parse(InfoMgr<ConstData>.Instance.GetInfo(189).constdata);
    }

    /// <summary>
    /// 古战场，策划不正规头码处理
    /// 18#0|19#0
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private int LeftTime_BattleInstance(ref int index)
    {
        // The battle has a single daily slot. It starts at the seconds in ConstData 205, and its
        // readiness length is the difference between ConstData 206 and 205.
        battlePvP.Clear();
        int countBegin = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata);
        int readyTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(206).constdata) - int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata);
        int hour = countBegin / 3600;
        string beginTime = hour + "#" + (countBegin % 3600) / 60;
        DebugUtil.Log("battle start time " + beginTime);
        string[] test = new string[1] { beginTime };
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            int Hour = 0;
            string Minute;
            if (readyTime >= 3600)
            {
                Hour = readyTime / 3600;
                int left = readyTime - (Hour * 3600);
                Minute = (int.Parse(colonSplit[1]) + left / 60).ToString();
            }
            else
            {
                Minute = (int.Parse(colonSplit[1]) + readyTime / 60).ToString();
            }
            DateTime dt = Convert.ToDateTime((int.Parse(colonSplit[0]) + Hour) + ":" + Minute);
            battlePvP.Add(dt);
        }

        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);
        for (int i = 0; i < battlePvP.Count; ++i)
        {
            battlePvP[i] = battlePvP[i].AddDays(now.Day - battlePvP[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(battlePvP[i], now) > 0)
            {
                TimeSpan delta = battlePvP[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }
        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < battlePvP.Count; ++i)
            {
                battlePvP[i] = battlePvP[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(battlePvP[i], now) > 0)
                {
                    TimeSpan delta = battlePvP[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;

    }

    public int GetReadyTime_BattleInstance()
    {
        // The same 206 minus 205 difference used by LeftTime_BattleInstance, so the subtraction in
        // GetActiveTimeInfo cancels it.
        return int.Parse(InfoMgr<ConstData>.Instance.GetInfo(206).constdata) - int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata);
    }

    /// <summary>
    /// Melee slots from the row's startTime, shifted by matchTimeLength. Minutes past 59 carry one
    /// hour only when the shift is under an hour.
    /// </summary>
    private int LeftTime_MeleeEvent(int id, ref int index)
    {
        MeleeMtimes.Clear();
        MeleeInstanceInfo info = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(id);
        string str = info.startTime;

        int readyTime = 0;
        //配置一分钟后开始
        readyTime = info.matchTimeLength;

        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }

        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            string TimeStr = null;
            int Hour = 0;
            if (readyTime >= 3600)
            {
                Hour = readyTime / 3600;
                int left = readyTime - (Hour * 3600);
                TimeStr = (int.Parse(colonSplit[1]) + left / 60).ToString();
            }
            else
            {
                int Minute = int.Parse(colonSplit[1]) + readyTime / 60;
                if (Minute >= 60)
                {
                    Hour += 1;
                    Minute -= 60;
                }
                TimeStr = Minute.ToString();
            }
            DateTime dt = Convert.ToDateTime((int.Parse(colonSplit[0]) + Hour) + ":" + TimeStr);
            MeleeMtimes.Add(dt);
        }
        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);

        for (int i = 0; i < MeleeMtimes.Count; ++i)
        {
            MeleeMtimes[i] = MeleeMtimes[i].AddDays(now.Day - MeleeMtimes[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(MeleeMtimes[i], now) > 0)
            {
                TimeSpan delta = MeleeMtimes[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }

        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < MeleeMtimes.Count; ++i)
            {
                MeleeMtimes[i] = MeleeMtimes[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(MeleeMtimes[i], now) > 0)
                {
                    TimeSpan delta = MeleeMtimes[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// matchTimeLength of the melee row, used as its readiness length.
    /// </summary>
    public int GetReadyTime_MelleEvent(int id)
    {
        int readyTime = 0;
        MeleeInstanceInfo info = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(id);
        //配置一分钟后开始
        readyTime = info.matchTimeLength;
        return readyTime;
    }

    /// <summary>
    /// Horse-drop slots come from the refreshTime of row id, but liveTime is always read from row
    /// 1001. GetActiveTimeInfo passes 1001, so both come from the same row.
    /// </summary>
    private int LeftTime_HorseEvent(int id, ref int index)
    {
        horseMtimes.Clear();
        ResourceRefreshInfo info = InfoMgr<ResourceRefreshInfo>.Instance.GetInfo(id);
        string str = info.refreshTime;
        int liveTime = InfoMgr<ResourceRefreshInfo>.Instance.GetInfo(1001).liveTime;
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }
        
        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            string TimeStr = null;
            int Hour = 0;
            if (liveTime >= 3600)
            {
                Hour = liveTime / 3600;
                int left = liveTime - (Hour * 3600);
                TimeStr = (int.Parse(colonSplit[1]) + left / 60).ToString();
            }
            else
            {
                int Minute = int.Parse(colonSplit[1]) + liveTime / 60;
                if (Minute >= 60)
                {
                    Hour += 1;
                    Minute -= 60;
                }
                TimeStr = Minute.ToString();
            }
            DateTime dt = Convert.ToDateTime((int.Parse(colonSplit[0]) + Hour) + ":" + TimeStr);
            horseMtimes.Add(dt);
        }
        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);

        for (int i = 0; i < horseMtimes.Count; ++i)
        {
            horseMtimes[i] = horseMtimes[i].AddDays(now.Day - horseMtimes[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(horseMtimes[i], now) > 0)
            {
                TimeSpan delta = horseMtimes[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }

        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < horseMtimes.Count; ++i)
            {
                horseMtimes[i] = horseMtimes[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(horseMtimes[i], now) > 0)
                {
                    TimeSpan delta = horseMtimes[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    public int GetReadyTime_HorseEvent()
    {
        // The liveTime of row 1001, matching the shift applied in LeftTime_HorseEvent.
        return InfoMgr<ResourceRefreshInfo>.Instance.GetInfo(1001).liveTime;
    }

    /// <summary>
    /// Guild boss slots come from openTime, shifted by the row's lastTime using the same hour and
    /// minute carry as the melee parser.
    /// </summary>
    private int LeftTime_DragEvent(int id, ref int index)
    {
        dragMtimes.Clear();
        GuildBossActiveInfo info = InfoMgr<GuildBossActiveInfo>.Instance.GetInfo(id);
        string str = info.openTime;
        int liveTime = info.lastTime;
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }

        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            string TimeStr = null;
            int Hour = 0;
            if (liveTime >= 3600)
            {
                Hour = liveTime / 3600;
                int left = liveTime - (Hour * 3600);
                TimeStr = (int.Parse(colonSplit[1]) + left / 60).ToString();
            }
            else
            {
                int Minute = int.Parse(colonSplit[1]) + liveTime / 60;
                if (Minute >= 60)
                {
                    Hour += 1;
                    Minute -= 60;
                }
                TimeStr = Minute.ToString();
            }
            DateTime dt = Convert.ToDateTime((int.Parse(colonSplit[0]) + Hour) + ":" + TimeStr);
            dragMtimes.Add(dt);
        }
        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);

        for (int i = 0; i < dragMtimes.Count; ++i)
        {
            dragMtimes[i] = dragMtimes[i].AddDays(now.Day - dragMtimes[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(dragMtimes[i], now) > 0)
            {
                TimeSpan delta = dragMtimes[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }

        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < dragMtimes.Count; ++i)
            {
                dragMtimes[i] = dragMtimes[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(dragMtimes[i], now) > 0)
                {
                    TimeSpan delta = dragMtimes[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    public int GetReadyTime_DragEvent()
    {
        return InfoMgr<GuildBossActiveInfo>.Instance.GetInfo(1).lastTime;
    }
    /// <summary>
    /// Scratch list for LeftTime_ManorEvent, cleared on each call.
    /// </summary>
    List<DateTime> manorMtimes = new List<DateTime>();
    /// <summary>
    /// liveTime is fixed at 0, so slots are parsed as written and the result is the seconds until
    /// the next listed start time.
    /// </summary>
    private int LeftTime_ManorEvent(int id, ref int index)
    {
        manorMtimes.Clear();
        GuildManorActivityInfo info = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(id);
        string str = info.newSrvOpenDay;
        int liveTime = 0;
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }

        string[] test = str.Split('|');
        foreach (string t in test)
        {
            string[] colonSplit = t.Split('#');
            string TimeStr = null;
            int Hour = 0;
            if (liveTime >= 3600)
            {
                Hour = liveTime / 3600;
                int left = liveTime - (Hour * 3600);
                TimeStr = (int.Parse(colonSplit[1]) + left / 60).ToString();
            }
            else
            {
                int Minute = int.Parse(colonSplit[1]) + liveTime / 60;
                if (Minute >= 60)
                {
                    Hour += 1;
                    Minute -= 60;
                }
                TimeStr = Minute.ToString();
            }
            DateTime dt = Convert.ToDateTime((int.Parse(colonSplit[0]) + Hour) + ":" + TimeStr);
            manorMtimes.Add(dt);
        }
        bool isEarlyIteration = false;
        string serverTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(MiracleTime.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(serverTime);

        for (int i = 0; i < manorMtimes.Count; ++i)
        {
            manorMtimes[i] = manorMtimes[i].AddDays(now.Day - manorMtimes[i].Day);
            // 如果当前时间小于时间表时间
            if (DateTime.Compare(manorMtimes[i], now) > 0)
            {
                TimeSpan delta = manorMtimes[i] - now;
                isEarlyIteration = false;
                index = i;
                return (int)delta.TotalSeconds;
            }
            isEarlyIteration = true;
        }

        // 如果当前时间小于时间表时间
        if (isEarlyIteration)
        {
            for (int i = 0; i < manorMtimes.Count; ++i)
            {
                manorMtimes[i] = manorMtimes[i].AddDays(1);
                // 如果第二天的时间已经经过
                if (DateTime.Compare(manorMtimes[i], now) > 0)
                {
                    TimeSpan delta = manorMtimes[i] - now;
                    index = -1;
                    return (int)delta.TotalSeconds;
                }
            }
        }
        return 0;
    }

    public int GetReadyTime_ManorEvent()
    {
        return InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(1).readyTime;
    }

    /// <summary>
    /// Scratch list reused and reordered by MaxTeamLevel.
    /// </summary>
    List<uint> level = new List<uint>();

    /// <summary>
    /// 判断当前是否小于当天开始时间
    /// </summary>
    /// <param name="startTime">开始时间 12*3600 + 15 *60</param>
    /// <returns></returns>
    public bool IsUnstart(int startTime)
    {
        // Splits seconds after midnight into hour, minute and second. It returns true only while
        // server time is strictly earlier. For example, 44100 is 12:15:00: at 12:14:59 the result
        // is true, at 12:15:00 it is false.
        int startTimeHour = startTime / 3600; //开始小时
        int startTimeMin = startTime % 3600 / 60; //开始分
        int startTimeSec = startTime % 3600 % 60; //开始秒
        DateTime now = MiracleTime.Instance.GetServerDateTime();
        if (now.Hour < startTimeHour)
        {
            return true;
        }
        else if (now.Hour == startTimeHour && now.Minute < startTimeMin)
        {
            return true;
        }
        else if (now.Hour == startTimeHour && now.Minute == startTimeMin && now.Second < startTimeSec)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断现在是否大于开始时间
    /// </summary>
    /// <param name="endTime">开始时间：12*3600 + 30 *60</param>
    /// <returns></returns>
    public bool IsEnd(int endTime)
    {
        // True only once server time is strictly past the given time. For example, 45000 is
        // 12:30:00: at 12:30:00 the result is false, at 12:30:01 it is true.
        int endTimeHour = endTime / 3600; //结束时间小时
        int endTimeMin = endTime % 3600 / 60;
        int endTimeSec = endTime % 3600 % 60;
        DateTime now = MiracleTime.Instance.GetServerDateTime();
        if (now.Hour > endTimeHour)
        {
            return true;
        }
        else if (now.Hour == endTimeHour && now.Minute > endTimeMin)
        {
            return true;
        }
        else if (now.Hour == endTimeHour && now.Minute == endTimeMin && now.Second > endTimeSec)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 古战场 -- 确认再组队 ， 进入古战场
    /// </summary>
    public void ConfirmLeaveTeamEnterBattle()
    {
        // The leave-team request is sent before the enter request, without waiting for its reply.
        ConfirmLeaveTeam();
        SendEnterBattleMsg();
    }

    /// <summary>
    /// 古战场 -- 进入古战场
    /// </summary>
    public void SendEnterBattleMsg()
    {
        // Battle row chosen for argument 0. If none fits, only an error with the hero's level is
        // logged and nothing is sent.
        AncientBattleInfo info = MiracleBattleInstanceMessage.Instance.GetCurAncientBattleInfo(0);
        if (info != null)
        {
            Proto.CmdBattleInstanceEnterReq req = new Proto.CmdBattleInstanceEnterReq();
            req.infoId = info.id;
            byte[] msgBytes = Message<BattleInstanceEnterReqMessage>.Instance.GetData<Proto.CmdBattleInstanceEnterReq>(req);
            NetClient.Instance.SendData(msgBytes, true);
        }
        else
        {
            DebugUtil.LogError("古战场未找到匹配的等级：" + MiracleHero.Instance.OnLineHeroRole.level);
        }
    }

    /// <summary>
    /// 乱斗战场 -- 再次组队 ， 进入乱斗战场
    /// </summary>
    public void ConfirmLeaveTeamEnterMelee()
    {
        ConfirmLeaveTeam();
        SendEnterMeleeMsg();
    }

    /// <summary>
    /// 乱斗战场 -- 进入乱斗战场
    /// </summary>
    public void SendEnterMeleeMsg()
    {
        // The melee instance ID is the typeID of daily-activity row 14, and matchmaking is
        // requested as a Melee instance.
        DailyActiveDataInfo dInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(14);
        SendMatchMsg(dInfo.typeID, InstanceType.InstanceType_Melee);
    }

    /// <summary>
    /// 离开队伍
    /// </summary>
    public void ConfirmLeaveTeam()
    {
        MiracleTeamMessage.Instance.LeaveTeam();
    }

    /// <summary>
    /// 小退
    /// </summary>
    public void ConfirmExitTeam()
    {
        // Sends a temporary-leave request; the team membership itself is not dropped here.
        Proto.CmdTeamTmpLeaveReq info = new Proto.CmdTeamTmpLeaveReq();
        byte[] msgBytes = Message<TeamTmpLeaveReqMessage>.Instance.GetData<Proto.CmdTeamTmpLeaveReq>(info);
        NetClient.Instance.SendData(msgBytes, true);
    }
    /// <summary>
    /// 免费进入凌晨副本 ftl
    /// </summary>
    public void EnterRefinTowerInstance()
    {
        // Without a team, the team panel opens on page 1 for row 8's target. A non-leader gets tip
        // 5080. The leader's request goes out only if no member is offline, the team has at least
        // teamNum members and no member is on temporary leave.
        if (MiracleTeamMessage.Instance.IsHaveTeam)
        {
            if (MiracleTeamMessage.Instance.IsTeamLeader(MiracleHero.Instance.OnLineHeroRole.roleID))
            {
                List<string> levelname = new List<string>();
                List<string> nameList = new List<string>();
                if (MiracleTeamMessage.Instance.IsHaveTeam)
                {
                    if (MiracleTeamMessage.Instance.LeaderInfo[0].roleId == MiracleHero.Instance.onLineRoleID)
                    {
                        for (int i = 0; i < MiracleTeamMessage.Instance.OthersInfo.Count; i++)
                        {
                            MiracleTeam mt = MiracleTeamMessage.Instance.OthersInfo[i];

                            if (!mt.isOnline)
                            {
                                levelname.Add(mt.name);
                            }
                            if (mt.state == (int)Proto.TeamMemberState.TeamMemberState_TmpLeave)
                            {
                                nameList.Add(mt.name + ",");
                            }
                        }
                        // Entry is blocked while any member is offline, and tip 5086 is shown once
                        // for each offline name.
                        if (levelname.Count == 0)
                        {
                            TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(FindEventInfoid());
                            // Team size is leader entries plus other members, compared with the
                            // instance row's teamNum.
                            int mCountMember = MiracleTeamMessage.Instance.LeaderInfo.Count + MiracleTeamMessage.Instance.OthersInfo.Count;//得到队伍玩家人数
                            if (info != null)
                            {
                                if (mCountMember >= info.teamNum)
                                {
                                    if (nameList.Count == 0)
                                    {
                                        Proto.CmdTeamInstanceEnterReq req = new Proto.CmdTeamInstanceEnterReq();
                                        req.infoId = info.id;
                                        byte[] msgBytes = Message<TeamInstanceMessage>.Instance.GetData<Proto.CmdTeamInstanceEnterReq>(req);
                                        NetClient.Instance.SendData(msgBytes, true);
                                    }
                                    else
                                    {
                                        // Joins the temporarily absent names. For example, "A,"
                                        // and "B," become "A,B" after the last trailing comma is
                                        // trimmed. The empty strings padded up to three entries
                                        // add nothing to the joined text.
                                        nameList[nameList.Count - 1] = nameList[nameList.Count - 1].Trim(',');

                                        for (int i = nameList.Count; i < 3; i++)
                                        {
                                            nameList.Add(string.Empty);
                                        }

                                        string namestr = string.Empty;
                                        for (int i = 0; i < nameList.Count; i++)
                                        {
                                            namestr += nameList[i];
                                        }

                                        MiracleUIManager.Instance.OpenErrorTips(namestr + Singleton<MiracleLanguageManager>.Instance.GetText(778, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId)), true);

                                    }
                                }
                                else
                                {
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5081), true);
                                }
                            }
                            else
                            {
                                Debug.LogError("当前副本不存在");
                            }

                        }
                        else for (int i = 0; i < levelname.Count; i++)
                            {
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5086, levelname[i]), true);
                            }
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5080), true);
                    }
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5079), true);
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5080), true);
            }
        }
        else
        {
            {
                DailyActiveDataInfo activeInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(8);

                MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, (MiracleUITeam team) =>
                {
                    team.OpenPanel(1, activeInfo.targetId);
                });
            }
        }
    }

    /// <summary>
    /// Returns the first team-instance row with a nonzero aggregateMap whose level range contains
    /// the team's highest level, or 0. MaxTeamLevel is recomputed for every candidate row.
    /// </summary>
    public int FindEventInfoid()
    {
        foreach (TeamInstanceInfo info in InfoMgr<TeamInstanceInfo>.Instance.InfoDic.Values)
        {
            TeamInstanceInfo infoid = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(info.id);
            if (infoid.aggregateMap != 0)
            {
                {
                    if (infoid.lvMin <= MaxTeamLevel() && MaxTeamLevel() <= infoid.lvMax)
                    {
                        return infoid.id;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Collects the leader's level and every other member's level, then selection-sorts them in
    /// descending order and returns the first. For example, levels 30, 45 and 40 give 45.
    /// LeaderInfo must have at least one entry.
    /// </summary>
    public int MaxTeamLevel()
    {
        level.Clear();
        level.Add(MiracleTeamMessage.Instance.LeaderInfo[0].level);
        if (MiracleTeamMessage.Instance.OthersInfo.Count > 0)
        {
            for (int i = 0; i < MiracleTeamMessage.Instance.OthersInfo.Count; i++)
            {
                level.Add(MiracleTeamMessage.Instance.OthersInfo[i].level);
            }
        }
        int index = 0;
        if (level.Count > 0)
        {
            for (int i = 0; i < level.Count - 1; i++)
            {
                index = i;
                for (int j = i + 1; j < level.Count; j++)
                {
                    if (level[j] > level[index])
                    {
                        index = j;
                    }
                }
                uint temp = level[index];
                level[index] = level[i];
                level[i] = temp;
            }
            return (int)level[0];
        }
        return 0;
    }

    /// <summary>
    /// First event row with this eventid whose level range contains the hero's level, or -1.
    /// </summary>
    public int EventInstanceId(int eventid)
    {
        foreach (MiracleEventInfo info in InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values)
        {
            {
                if (info.eventid == eventid && info.lvMin <= MiracleHero.Instance.OnLineHeroRole.level && info.lvMax >= MiracleHero.Instance.OnLineHeroRole.level)
                {
                    return info.id;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// A pending event reward is opened instead of entering. Otherwise the chosen row is stored in
    /// enterId. A team member not already on temporary leave must confirm text 777, which sends a
    /// temporary leave before entering.
    /// </summary>
    public void EnterActivityInstance_Activity(int eventID)
    {
        if (MiracleEventMessage.Instance.reward)
        {
            OpenRewardPanel();
            return;
        }
        int id = EventInstanceId(eventID);
        enterId = id;
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
        if (info == null)
        {
            return;
        }
        if (MiracleTeamMessage.Instance.IsHaveTeam)
        {
            if (!MiracleTeamMessage.Instance.IsTeamMemberTempLeave(MiracleHero.Instance.OnLineHeroRole.roleID))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox box) =>
                {
                    string str = Singleton<MiracleLanguageManager>.Instance.GetText(777, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId));
                    box.ShowBox(str, () =>
                    {
                        ConfirmExit();

                    });
                });

                return;
            }
        }
        EnterInstance();
    }

    public void ConfirmExit()
    {
        // Enters immediately after sending the temporary-leave request, without waiting for the
        // server's answer.
        Proto.CmdTeamTmpLeaveReq req = new Proto.CmdTeamTmpLeaveReq();
        byte[] msgBytes = Message<TeamTmpLeaveReqMessage>.Instance.GetData<Proto.CmdTeamTmpLeaveReq>(req);
        NetClient.Instance.SendData(msgBytes, true);
        EnterInstance();
    }

    /// <summary>
    /// Reads the row stored in enterId, so EnterActivityInstance_Activity must have set it first.
    /// Rows with a ticket item need at least one in the backpack; otherwise the ticket tip appears
    /// instead.
    /// </summary>
    public void EnterInstance()
    {
        MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(enterId);
        if (info.ticket != 0)
        {
            int num = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.ticket);
            if (num > 0)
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
    /// Stops task pathfinding first, so auto-movement does not continue while the enter request is
    /// pending.
    /// </summary>
    public void EnterInstanceReq(MiracleEventInfo info)
    {
        if(MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
			MiracleTaskMoveControl.Instance.StopTask();
        }
        Proto.CmdActivityInstanceEnterReq req = new Proto.CmdActivityInstanceEnterReq();
        req.insInfoId = info.id;
        byte[] msgBytes = Message<EnterEventInstace>.Instance.GetData<Proto.CmdActivityInstanceEnterReq>(req);
        NetClient.Instance.SendData(msgBytes, true);
    }

    /// <summary>
    /// Shows tip 5022 with the ticket's name, then opens the item purchase box, passing the
    /// activity-reward UI.
    /// </summary>
    public void TicketNumTips(MiracleEventInfo info)
    {
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.ticket);
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5022, Singleton<MiracleLanguageManager>.Instance.GetText(iteminfo.nameID)), true);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(iteminfo, MiracleEnumType.UIType.UIDailyActivityReward);
    }

    public void OpenRewardPanel()
    {
        MiracleEventClick.Instance.OpenReward();
    }

    /// <summary>
    /// Inclusive on both ends. For example, level 30 passes the range 30 to 39. The uint and int
    /// operands are compared after promotion to long.
    /// </summary>
    public bool CheckLevel(uint level, int low, int high)
    {
        return ((level >= low) && (level <= high));
    }

    public void SendMatchMsg(int insInfoId, InstanceType insType)
    {
        Proto.CmdMatchInstanceMatchInfoReq info = new Proto.CmdMatchInstanceMatchInfoReq();

        info.insInfoId = insInfoId;
        info.insType = (int)insType;
        byte[] msgBytes = Message<MatchInfoReqMessage>.Instance.GetData<Proto.CmdMatchInstanceMatchInfoReq>(info);
        NetClient.Instance.SendData(msgBytes, true);
    }

    /// <summary>
    /// Returns true when the first level-fitting matchmaking row is found; if isSend is set, the
    /// match request is sent too. A non-matchmaking activity returns false silently. The flag
    /// reflects the last matching row examined. If it was a matchmaking row but no row fits the
    /// level, tip 90003912 is shown and false is returned.
    /// </summary>
    public bool MathActiveByEventIDPQG(int eventID, InstanceType insType, bool isSend = true)
    {
        int insInfoInd = 0;
        bool isMatchInstance = false;

        switch (insType)
        {
            case InstanceType.InstanceType_Activity:
                {
                    foreach (KeyValuePair<int, MiracleEventInfo> iter in InfoMgr<MiracleEventInfo>.Instance.InfoDic)
                    {
                        if (iter.Value.eventid == eventID)
                        {
                            isMatchInstance = (iter.Value.isMatch == 1);
                            if (isMatchInstance && CheckLevel(MiracleHero.Instance.OnLineHeroRole.level, iter.Value.lvMin, iter.Value.lvMax))
                            {
                                insInfoInd = iter.Value.id;
                                break;
                            }
                        }
                    }
                }
                break;
            case InstanceType.InstanceType_PVP:
                {
                    foreach (KeyValuePair<int, PVPInstanceInfo> iter in InfoMgr<PVPInstanceInfo>.Instance.InfoDic)
                    {
                        // In PVP mode eventID is compared with the row id itself, not with an
                        // event group.
                        if (iter.Value.id == eventID)
                        {
                            isMatchInstance = (iter.Value.isMatch == 1);
                            if (isMatchInstance && CheckLevel(MiracleHero.Instance.OnLineHeroRole.level, iter.Value.enterLvMin, iter.Value.enterLvMax))
                            {
                                insInfoInd = iter.Value.id;
                                break;
                            }
                        }
                    }
                }
                break;
        }
        if (isMatchInstance && insInfoInd > 0 && isSend)
        {
            SendMatchMsg(insInfoInd, insType);
        }
        if (isMatchInstance && insInfoInd == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90003912), true);
            isMatchInstance = false;
        }
        return isMatchInstance;
    }

    /// <summary>
    /// Like MathActiveByEventIDPQG but with no isMatch test and no messages: the first
    /// level-fitting row's id, or 0.
    /// </summary>
    public int GetActiveByEventID(int eventID, InstanceType insType)
    {
        int insInfoInd = 0;

        switch (insType)
        {
            case InstanceType.InstanceType_Activity:
                {
                    foreach (KeyValuePair<int, MiracleEventInfo> iter in InfoMgr<MiracleEventInfo>.Instance.InfoDic)
                    {
                        if (iter.Value.eventid == eventID && CheckLevel(MiracleHero.Instance.OnLineHeroRole.level, iter.Value.lvMin, iter.Value.lvMax))
                        {
                            insInfoInd = iter.Value.id;
                            break;
                        }
                    }
                }
                break;
            case InstanceType.InstanceType_PVP:
                {
                    foreach (KeyValuePair<int, PVPInstanceInfo> iter in InfoMgr<PVPInstanceInfo>.Instance.InfoDic)
                    {
                        if (iter.Value.id == eventID && CheckLevel(MiracleHero.Instance.OnLineHeroRole.level, iter.Value.enterLvMin, iter.Value.enterLvMax))
                        {
                            insInfoInd = iter.Value.id;
                            break;
                        }
                    }
                }
                break;
        }
        return insInfoInd;
    }

    /// <summary>
    /// Works only once the alliance activity panel exists. It requests dragon-fight data, then
    /// opens the activity menu on parent button 3. ComfireEnter passes it as a callback.
    /// </summary>
    public void GetDragInfo()
    {
        if (null != MiracleAllienceData.Instance.allienceActivity)
        {
            MiracleAllienceData.Instance.SendFightDragMsg();
            MiracleAllienceData.Instance.allienceActivity.CurParentBtnIndex = 3;
            MiracleAllienceData.Instance.allienceActivity.OpenActivyMenu();
        }
    }

    /// <summary>
    /// Same guard as GetDragInfo, but only opens the activity menu on parent button 2, with no
    /// request.
    /// </summary>
    public void GetDragInfo_GuildHome()
    {
        if (null != MiracleAllienceData.Instance.allienceActivity)
        {
            MiracleAllienceData.Instance.allienceActivity.CurParentBtnIndex = 2;
            MiracleAllienceData.Instance.allienceActivity.OpenActivyMenu();
        }
    }

    /// <summary>
    /// Warrior-back count and its server-time stamp. The count is trusted only on the day of the
    /// stamp.
    /// </summary>
    public int warrorBackTimes = 0;
    public uint warrorBackUpdateTime = 0;

    private int GetWarrorBackTimes()
    {
        int retTimes = 0;
        if (MiracleTime.Instance.IsSameDay(warrorBackUpdateTime))
        {
            retTimes = warrorBackTimes;
        }
        return retTimes;
    }

    /// <summary>
    /// Fixed activity ID 4, independent of any table.
    /// </summary>
    public int GetbraveRetrunActiveID()
    {
        return 4;
    }
    #region 世界boss
    /// <summary>
    /// Holds a uint sce together with world-boss damage-rank entries, stored per int key in
    /// ClientWorldBoosDmgRank.
    /// </summary>
    public class ClientWordBoosDmgRank
    {
        public uint sce;
        public List<Proto.WorldBossLastDmgRankEntry> dmgList = new List<WorldBossLastDmgRankEntry>();
    }
    public Dictionary<int, ClientWordBoosDmgRank> ClientWorldBoosDmgRank = new Dictionary<int, ClientWordBoosDmgRank>();
    /// <summary>
    /// Bottom-prize entries per boss, read by GetBossRewardState and IsHaveGetBottomPrize.
    /// </summary>
    public List<Proto.WorldBossBottomPrize> prizeList = new List<Proto.WorldBossBottomPrize>();

    /// <summary>
    /// Check order matters. With no entry the state is NotActive. If a prize was gained today the
    /// state is Received, even when bottomPrizeId is 0. Otherwise a bottomPrizeId of 0 means
    /// NotActive and any other value means Actived.
    /// </summary>
    public BossRewardState GetBossRewardState(int BossId)
    {
        BossRewardState state;

        Proto.WorldBossBottomPrize prize = prizeList.Find(x => x.bossId == BossId);

        if (prize == null)
        {
            state = BossRewardState.NotActive;
        }
        else if(MiracleTime.Instance.IsSameDay(prize.lastGainPrizeTime))
        {
            state = BossRewardState.Received;
        }
        else if(prize.bottomPrizeId == 0)
        {
            state = BossRewardState.NotActive;
        }
        else
        {
            state = BossRewardState.Actived;
        }

        return state;
    }

    /// <summary>
    /// True exactly when some boss would be reported Actived by GetBossRewardState: a nonzero
    /// bottomPrizeId not gained today.
    /// </summary>
    public bool IsHaveGetBottomPrize()
    {
        foreach (var item in Singleton<MiracleDailyActiveData>.Instance.prizeList)
        {
            if (item.bottomPrizeId != 0 && !MiracleTime.Instance.IsSameDay(item.lastGainPrizeTime))
            {
                return true;
            }
        }

        return false;
    }
    #endregion
    /// <summary>
    /// Lazily parsed ConstData 432 and 436. 0 means not yet loaded, so a configured value of 0 is
    /// parsed again on every read.
    /// </summary>
    int bossComingPreTime = 0;
    int bossLevingPreTime = 0;
    /// <summary>
    /// Activity ID of the last shown prompt, used later by ComfireEnter.
    /// </summary>
    int m_ShowActivityID = 0;
    /// <summary>
    /// Cooldown in seconds between two prompts for the same activity ID.
    /// </summary>
    private int m_ShowCdTime = 3600;
    /// <summary>
    /// Server time each activity ID's prompt was last shown.
    /// </summary>
    Dictionary<int, uint> ShowActivityDic = new Dictionary<int, uint>();
    public int BossComingPreTime
    {
        get
        {
            if (bossComingPreTime == 0)
            {
                bossComingPreTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(432).constdata);
            }
            return bossComingPreTime;
        }
    }
    public int BossLeavingPreTime
    {
        get
        {
            if (bossLevingPreTime == 0)
            {
                bossLevingPreTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(436).constdata);
            }
            return bossLevingPreTime;
        }
    }

    /// <summary>
    /// Nothing is shown during story mode. A prompt appears if this ID was never shown or more than
    /// m_ShowCdTime seconds have passed.
    /// </summary>
    public void ShowActivityOpenBox(int id)
    {
        if (!MiracleHero.Instance.OnLineHeroRole.isInStory)
        {
            bool isShow = !ShowActivityDic.ContainsKey(id) || MiracleTime.Instance.CurServerTime - ShowActivityDic[id] > m_ShowCdTime;

            if (isShow)
            {
                if(!MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    // IDs 8, 9, 12, 18 and 23 need an alliance, so without one the prompt is
                    // suppressed.
                    if(id == 8 || id == 9 || id == 12 || id == 18 || id == 23)
                    {
                        DebugUtil.Log("Have no allience " + id);
                        isShow = false;
                    }
                }
                if(id == 18)
                {
                    // Manor prompt: without an alliance or a declared manor, it appears only if
                    // GetMyGuildManor returns a manor.
                    if (!MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience || MiracleAllienceData.Instance.manor_DeclareManorId <= 0)
                    {
                        if (MiracleAllienceData.Instance.GetMyGuildManor() == null)
                        {
                            isShow = false;
                        }
                    }
                }
                if(id == 23)
                {
                    // ID 23 also needs permission to enter the LuoLan instance.
                    if(!MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience || !MiracleAllienceData.Instance.IsCanEnterLuoLanInstance)
                    {
                        isShow = false;
                    }
                }
                if (isShow)
                {
                    // The timestamp is recorded only when the prompt is actually shown, so a
                    // suppressed ID can prompt as soon as its conditions change.
                    if (!ShowActivityDic.ContainsKey(id))
                    {
                        ShowActivityDic.Add(id, MiracleTime.Instance.CurServerTime);
                    }
                    else
                    {
                        ShowActivityDic[id] = MiracleTime.Instance.CurServerTime;
                    }
                    m_ShowActivityID = id;
                    int languageID = 0;
                    // IDs without a case keep languageID 0, and the box text is then looked up for
                    // ID 0.
                    switch (id)
                    {
                        case 5://ftl
                            languageID = 6757;
                            break;
                        case 8://战盟魔物入侵
                            languageID = 6758;
                            break;
                        case 9://天族圣地
                            languageID = 6759;
                            break;
                        case 12://战盟宴会
                            languageID = 6760;
                            break;
                        case 18://庄园战
                            languageID = 6761;
                            break;
                        case 23://战盟打造
                            languageID = 7021;
                            break;
                    }
                    // Closes any open item box before showing the confirm prompt.
                    MiracleUIManager.Instance.CloseItemBox();
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox box) =>
                    {
                        string str = Singleton<MiracleLanguageManager>.Instance.GetText(languageID);
                        box.ShowBox(str, () =>
                        {
                            ComfireEnter();
                        });
                    });
                }
            }
        }
    }

    /// <summary>
    /// Acts on m_ShowActivityID from the last ShowActivityOpenBox call, so a newer prompt replaces
    /// the target of an older pending one.
    /// </summary>
    public void ComfireEnter()
    {
        switch (m_ShowActivityID)
        {
            case 5://ftl
                {
                    // ID 5 only requests KD boss info; entering follows from the server's reply.
                    Proto.CmdKDBossInfoReq info = new Proto.CmdKDBossInfoReq();
                    byte[] msgBytes = Message<MiracleKDMessage>.Instance.GetData<Proto.CmdKDBossInfoReq>(info);
                    NetClient.Instance.SendData(msgBytes, true);
                    break;
                }
            case 8://战盟魔物入侵
                {
                    // Opens alliance info in section 4, then the activity panel with GetDragInfo
                    // as its ready callback.
                    MiracleAllienceData.Instance.OpenAllienceInfo(() =>
                  {
                      if (null != MiracleAllienceData.Instance.allienceInfo) MiracleAllienceData.Instance.allienceInfo.OpenOtherActive(4);

                      MiracleAllienceData.Instance.OpenAllienceActivity(Singleton<MiracleDailyActiveData>.Instance.GetDragInfo);
                  });

                    break;
                }
            case 12://战盟宴会
                {
                    // Same cap initialisation as OnClick_EnterAllienceParty, but every panel is
                    // closed before the scene request.
                    if (MiracleAllienceData.Instance.PartyDrankMaxTime == 0)
                    {
                        MiracleAllienceData.Instance.PartyDrankMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(183).constdata);
                    }
                    if (MiracleAllienceData.Instance.PartyQustionMaxTime == 0)
                    {
                        MiracleAllienceData.Instance.PartyQustionMaxTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(181).constdata);
                    }
                    MiracleUIManager.Instance.CloseAllPanel();
                    MiracleAllienceData.Instance.SendEnterSceneReqMsg();

                    break;
                }
            case 9://天族圣地
                // The four alliance panels are closed individually if enabled, then everything
                // else is closed. The request goes out after setting instance ID 1 and the
                // MonsterInvasion type.
                if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Info))
                {
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
                }
                if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Event))
                {
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Event);
                }
                if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Build))
                {
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Build);
                }
                if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member))
                {
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Member);
                }
                MiracleUIManager.Instance.CloseAllPanel();
                MiracleAllienceData.Instance.InstanceID = 1;
                MiracleAllienceData.Instance.CurAllienInstanceType = MiracleEnumType.AllienceInstanceType.MonsterInvasion;
                MiracleAllienceData.Instance.SendGoToInstance();
                break;
            case 18:
                // Manor: same alliance chain as ID 8, but selects parent button 6 directly.
                MiracleAllienceData.Instance.OpenAllienceInfo(() =>
                {
                    if (null != MiracleAllienceData.Instance.allienceInfo) MiracleAllienceData.Instance.allienceInfo.OpenOtherActive(4);

                    MiracleAllienceData.Instance.OpenAllienceActivity(() =>
                    {
                        MiracleAllienceData.Instance.allienceActivity.CurParentBtnIndex = 6;
                        MiracleAllienceData.Instance.allienceActivity.OpenActivyMenu();
                    });
                });
                break;
            case 23:
                {
                    // Rechecks LuoLan entry, since it may change between the prompt and the
                    // confirm; tip 5953 is shown when it is no longer allowed.
                    if (!MiracleAllienceData.Instance.IsCanEnterLuoLanInstance)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5953), true);
                    }
                    else
                    {
                        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                        {
                            MiracleAllienceData.Instance.OpenAllienceInfo(() =>
                            {
                                if (null != MiracleAllienceData.Instance.allienceInfo) MiracleAllienceData.Instance.allienceInfo.OpenOtherActive(4);

                                MiracleAllienceData.Instance.OpenAllienceActivity(() =>
                                {
                                    MiracleAllienceData.Instance.allienceActivity.CurParentBtnIndex = 7;
                                    MiracleAllienceData.Instance.allienceActivity.OpenActivyMenu();
                                });
                            });

                        }
                        else
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                        }
                    }
                    break;
                }

        }
    }


    /// <summary>
    /// 单机副本的奖励检测
    /// </summary>
    public bool HaveSingleInstanceReward
    {
        // True if the next star-target row is reached. Otherwise it checks whether any unlocked
        // type-1, mode-1 story instance still has attempts today.
        get
        {
            int starId = (int)MiracleHero.Instance.OnLineHeroRole.StoryTargetStar;
            StoryStarInfo info = InfoMgr<StoryStarInfo>.Instance.GetInfo(starId);
            if (info != null)
            {
                // A targetStar of 0 never counts as reached, even though 0 is below any star
                // total.
                if (info.targetStar <= MiracleHero.Instance.OnLineHeroRole.StoryAllStar && info.targetStar != 0)
                {
                    DebugUtil.Log("single instance has reward==================");
                    return true;
                }
            }

            List<StoryInstanceInfo> singleInstanceList = new List<StoryInstanceInfo>();

            int oldId = 0;

            // Keeps every row the hero's level unlocks whose typeId is 1 and mode is 1, in
            // dictionary order.
            foreach (var item in InfoMgr<StoryInstanceInfo>.Instance.InfoDic)
            {
                if (MiracleHero.Instance.OnLineHeroRole.level >= item.Value.needLevel)
                {
                    if (oldId != item.Value.chapter)
                    {
                        oldId = item.Value.chapter;
                    }
                    if (oldId == item.Value.chapter)
                    {
                        if (item.Value.typeId == 1 && item.Value.mode == 1)
                        {
                            singleInstanceList.Add(item.Value);
                        }
                    }
                }
            }

            int haveReward = 0;
            //判断单机副本里是否有奖励
            for (int i = 0; i < singleInstanceList.Count; ++i)
            {
                // Instances without a start record are skipped. Passes count only if lastPassTime
                // is today, so one with fewer passes than dayTimes makes the method return true.
                MiracleInstance instance = MiracleInstanceMessage.Instance.InstanceStartInfo.Find(x => x.id == singleInstanceList[i].id);
                if (instance != null)
                {
                    int num = 0;
                    if (MiracleTime.Instance.IsSameDay(instance.lastPassTime))
                    {
                        num = (int)instance.passTimes;
                    }
                    if (num < singleInstanceList[i].dayTimes)
                    {
                        ++haveReward;
                    }
                }

                if (haveReward > 0)
                {
                    DebugUtil.Log("single instance has challengeTime ==============" + singleInstanceList[i].id);
                    return true;
                }
            }

            return false;
        }
    }

    public bool HaveClimbTowerInstanceReward
    {
        get
        {
            //天梯的检测是根据通关最大关卡 然后读表查找下一个关卡
            Proto.ClimbTowerModeData d = MiracleInstanceMessage.Instance.ClimbTowerInstancemodeData;//可前往的挑战ID
            // Compares progress against a chapter value read from the table before checking the
            // daily-prize time.
            Dictionary<int, ClimbTowerInstanceInfo> infoDic = InfoMgr<ClimbTowerInstanceInfo>.Instance.InfoDic;
            int csvNewTime = 0;
            // The loop stops at the first row whose chapter exceeds 0, so csvNewTime is that row's
            // chapter in dictionary order.
            foreach (var item in infoDic)
            {
                if (item.Value.chapter > csvNewTime)
                {
                    csvNewTime = item.Value.chapter;
                    break;
                }
            }
            if (d != null)
            {
                // A reward is pending once current server time has passed nextDailyPrizeTime. For
                // example, a time of 1500 against 1000 gives 500, which is positive.
                if (d.curMode > csvNewTime)
                {
                    float num = (int)(MiracleTime.Instance.CurServerTime - d.nextDailyPrizeTime);
                    if (num > 0)
                    {
                        return true;
                    }
                }
                //只要了一次奖励
                if (d.curMode > 1)
                {
                    // The same daily-prize time check applies to any mode above 1, whatever
                    // csvNewTime is.
                    float num = (int)(MiracleTime.Instance.CurServerTime - d.nextDailyPrizeTime);
                    if (num > 0)
                    {
                        return true;
                    }
                }

            }
            return false;
        }
    }
    #endregion
}
