/*
 * Holds shared state for two team instances, fetched lazily as GetKaLiMaInfo (team instance 6) and
 * GetTempleInfo (team instance 7), and answers questions about them: whether the hero is inside
 * one, whether today's kill quota is used up, and whether the time window is open. MyKillCountStr
 * reads today's kill counts and also fills TotalCountStr with the daily limits, so callers run it
 * before reading that array. GetActiveTimeInfo turns the configured start times into a state and a
 * display string, using LeftTime_Event when several start times are listed. It also opens the boss
 * mini map and sends boss requests to the server.
 */
using System;
using System.Collections.Generic;

public class KalimaTempleData : Singleton<KalimaTempleData>
{
    public bool IsTeamTargetError = false;
    /// <summary>
    /// Minimum VIP level for entry; 0 means not yet loaded, and canEnterTemple reads it from
    /// constant 430 on first use.
    /// </summary>
    public int TempleNeedVipLv = 0;
    public bool IsShowNoTimesTips = false;
    /// <summary>
    /// Assigned only when null by GetKaLiMaInfo and GetTempleInfo, so the first lookup is kept for
    /// the life of this singleton.
    /// </summary>
    private TeamInstanceInfo getKaLiMaInfo;
    private TeamInstanceInfo getTempleInfo;
    /// <summary>
    /// Set by the ShowPanel callback in OpenKaLiMaInstanceMap so later boss lists go straight to
    /// the open map.
    /// </summary>
    public MiracleUIKalimaMiniMap kalimaFightingMap = null;
    public MiracleUIKalimaControl kalimaControl = null;
    public uint lastClickMassBtn = 0;

    /// <summary>
    /// True only when the online hero has VipInfo and its id is at least TempleNeedVipLv; a hero
    /// without VipInfo cannot enter. If the constant parses to 0, it is read again on every call.
    /// </summary>
    public bool canEnterTemple
    {
        get
        {
            if (TempleNeedVipLv == 0)
            {
                TempleNeedVipLv = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(430).constdata);
            }

            if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo 
                && Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.id >= TempleNeedVipLv)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }


    public bool IsInKaLiMaInstacne()
    {
        return IsInKaLiMa() || IsInTemple();
    }

    /// <summary>
    /// MyKillCountStr must run first because it refreshes TotalCountStr. Example: kills {3, 5} with
    /// limits {3, 10} inside the first instance gives true; outside both instances the result is
    /// false.
    /// </summary>
    public bool IsKaLiMaInstacneFinish()
    {
        int[] temp_instanceKillCount = MyKillCountStr();
        if (IsInKaLiMa())
        {
            return temp_instanceKillCount[0] >= TotalCountStr[0];
        }
        if (IsInTemple())
        {
            return temp_instanceKillCount[1] >= TotalCountStr[1];
        }
        return false;
    }

    /// <summary>
    /// Written by IsKaLiMaOpen as seconds since midnight: start, end, current server time.
    /// </summary>
    public int[] KaLiMaTimeStr = new int[3];
    /// <summary>
    /// Needs the hero in a story, the event instance type TeamInstance, and the story id equal to
    /// team instance 6.
    /// </summary>
    public bool IsInKaLiMa()
    {
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance
               && Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId == GetKaLiMaInfo.id;
    }

    /// <summary>
    /// Only the first "hour#minute" pair of startTime is used, and both ends are inclusive.
    /// Example: "20#30" with stayTime 1800 gives start 73800 and end 75600, so a server time of
    /// exactly 21:00:00 still counts as open.
    /// </summary>
    public bool IsKaLiMaOpen()
    {
        bool tIsInTime = false;
        TeamInstanceInfo tKaLiMaInfo = GetKaLiMaInfo;
        string[] timeStr = tKaLiMaInfo.startTime.Split('#');
        int startTime = int.Parse(timeStr[0]) * 3600 + int.Parse(timeStr[1]) * 60;
        int endTime = startTime + tKaLiMaInfo.stayTime;
        DateTime tDatetime = Singleton<MiracleTime>.Instance.GetServerDateTime();
        int serverTime = tDatetime.Hour * 3600 + tDatetime.Minute * 60 + tDatetime.Second;
        if (serverTime >= startTime && serverTime <= endTime)
        {
            tIsInTime = true;
        }
        KaLiMaTimeStr[0] = startTime;
        KaLiMaTimeStr[1] = endTime;
        KaLiMaTimeStr[2] = serverTime;
        return tIsInTime;
    }

    public TeamInstanceInfo GetKaLiMaInfo
    {
        get
        {
            if (null == getKaLiMaInfo)
            {
                getKaLiMaInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(6);
            }
            return getKaLiMaInfo;
        }
    }

    public TeamInstanceInfo GetTempleInfo
    {
        get
        {
            if (null == getTempleInfo)
            {
                getTempleInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(7);
            }
            return getTempleInfo;
        }
    }

    public bool IsInTemple()
    {
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance
               && Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId == GetTempleInfo.id;
    }

    /// <summary>
    /// If the mini map panel is active and a reference is held, the list goes to it; otherwise the
    /// panel is shown and, once loaded, receives the list and is remembered.
    /// </summary>
    public void OpenKaLiMaInstanceMap(List<Proto.TeamInstanceBossInfo> bossList)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKalimaTempleMap) && null != kalimaFightingMap)
        {
            kalimaFightingMap.ShowMenu(bossList);
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIKalimaMiniMap>(MiracleEnumType.UIType.UIKalimaTempleMap, UnityEngine.Vector3.zero, delegate (MiracleUIKalimaMiniMap uiMap)
            {
                uiMap.ShowMenu(bossList);
                kalimaFightingMap = uiMap;
            });
        }
    }

    /// <summary>
    /// Daily kill limits for team instances 6 and 7, written only by MyKillCountStr.
    /// </summary>
    public int[] TotalCountStr = new int[2];
    public int[] TempleBossData = new int[2];
    /// <summary>
    /// Returns today's kills as {activity 6, activity 7}. A record counts only if its lastTime is
    /// on the current day per MiracleTime.IsSameDay, so a missing or stale record yields 0 and
    /// counts reset at day change.
    /// </summary>
    public int[] MyKillCountStr()
    {
        int[] tResult = new int[2];
        MiracleTeamInstanceTimes tKalimaTime = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Find(x => x.instanceTimes.activityId == 6);
        int tKillCount = 0;
        if (null != tKalimaTime && Singleton<MiracleTime>.Instance.IsSameDay(tKalimaTime.instanceTimes.lastTime))
        {
            tKillCount = tKalimaTime.instanceTimes.killCount;
        }
        tResult[0] = tKillCount;

        tKalimaTime = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Find(x => x.instanceTimes.activityId == 7);
        tKillCount = 0;
        if (null != tKalimaTime && Singleton<MiracleTime>.Instance.IsSameDay(tKalimaTime.instanceTimes.lastTime))
        {
            tKillCount = tKalimaTime.instanceTimes.killCount;
        }
        tResult[1] = tKillCount;
        // Refreshing the limits here keeps TotalCountStr valid for callers reading it right after
        // this call.
        TotalCountStr[0] = GetKaLiMaInfo.dailyKillCount;
        TotalCountStr[1] = GetTempleInfo.dailyKillCount;
        return tResult;
    }

    /// <summary>
    /// A record with this activity id must already exist in TeamInstanceTimes; its kill count is
    /// overwritten.
    /// </summary>
    public void SetTeamInstanceData(int activityId, int killCount)
    {
        MiracleTeamInstanceTimes tKalimaTime = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Find(x => x.instanceTimes.activityId == activityId);
        tKalimaTime.instanceTimes.killCount = killCount;
    }

    /// <summary>
    /// Requests boss counts for team instance 7 by its configured id.
    /// </summary>
    public void SendKaLiMaBossCountMsg()
    {
        Proto.CmdTeamInstanceBossCountReq tInfo = new Proto.CmdTeamInstanceBossCountReq();
        tInfo.infoId = GetTempleInfo.id;
        byte[] msgContent = Message<TeamInstanceBossCountReq>.Instance.GetData(tInfo);
        Net.NetClient.Instance.SendData(msgContent, true);
    }

    public void SendKaLiMaBossInfoMsg()
    {
        Proto.CmdTeamInstanceBossInfoReq tInfo = new Proto.CmdTeamInstanceBossInfoReq();
        byte[] msgContent = Message<TeamInstanceBossInfoReq>.Instance.GetData(tInfo);
        Net.NetClient.Instance.SendData(msgContent, true);
    }

    /// <summary>
    /// Covers team instance 7 only. Quota used up gives TimesOut; a single start time is compared
    /// against the current hour and minute; several start times go through LeftTime_Event.
    /// nextStartTime is written only when a later start exists today.
    /// </summary>
    public string GetActiveTimeInfo(ref MiracleDailyActiveData.ActiveState state, ref uint nextStartTime)
    {
        int[] temp_State = Singleton<KalimaTempleData>.Instance.MyKillCountStr();
        if (temp_State[1] >= Singleton<KalimaTempleData>.Instance.TotalCountStr[1])
        {
            state = MiracleDailyActiveData.ActiveState.TimesOut;
            return string.Empty;
        }

        int tIndex = 0;
        TeamInstanceInfo data = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(Singleton<KalimaTempleData>.Instance.GetTempleInfo.id);

        int readyTime = data.readyTime;
        string[] tEventData = data.startTime.Split('|');
        // Example: "19#30" with stayTime 3600 is before start at 19:00, giving UnStart and
        // "19:30#20:30". Seconds are ignored, so the start minute already counts as started.
        if (tEventData.Length == 1)
        {
            string[] tTimeStr = tEventData[0].Split('#');
            int tStartTime = int.Parse(tTimeStr[0]) * 3600 + int.Parse(tTimeStr[1]) * 60;
            DateTime tNow = Singleton<MiracleTime>.Instance.GetServerDateTime();
            int serverTime = tNow.Hour * 3600 + tNow.Minute * 60;
            if (tStartTime > serverTime)
            {
                state = MiracleDailyActiveData.ActiveState.UnStart;
                string tShowTime = string.Format("{0}:{1}", tTimeStr[0], tTimeStr[1]);
                int tMin = ((tStartTime + data.stayTime) % 3600) / 60;
                tShowTime += "#" + (tStartTime + data.stayTime) / 3600 + ":" + (tMin < 10 ? "0" + tMin.ToString() : tMin.ToString());
                return tShowTime;
            }
            else
            {
                // Past the start: OnGoing until start plus stayTime, then HaveFinish; both return
                // an empty string.
                tStartTime += data.stayTime;
                if (tStartTime > serverTime)
                {
                    state = MiracleDailyActiveData.ActiveState.OnGoing;
                }
                else
                {
                    state = MiracleDailyActiveData.ActiveState.HaveFinish;
                }
                return string.Empty;
            }
        }

        // Seconds until the next start minus readyTime; zero or less, including LeftTime_Event's 0
        // for an empty startTime, is reported as OnGoing.
        float temp_leftTime = LeftTime_Event(data, ref tIndex) - readyTime;

        if (temp_leftTime <= 0)
        {
            state = MiracleDailyActiveData.ActiveState.OnGoing;
            return string.Empty;
        }
        else
        {

            string temp_StartTime = data.startTime;
            string[] temp_eventTiem = temp_StartTime.Split('|');
            // -1 from LeftTime_Event means every start today has passed and the next one is
            // tomorrow.
            if (tIndex == -1)
            {
                state = MiracleDailyActiveData.ActiveState.HaveFinish;
                return string.Empty;
            }

            // Zero padded for display: "9#5" shows "09:05" and nextStartTime becomes 9*3600+5*60 =
            // 32700.
            string[] tTimeStr = temp_eventTiem[tIndex].Split('#');
            int temp_hour = int.Parse(tTimeStr[0]);
            int temp_min = int.Parse(tTimeStr[1]);

            string temp_str_hour = (temp_hour < 10 ? "0" + temp_hour.ToString() : temp_hour.ToString());
            string temp_str_miniute = (temp_min < 10 ? "0" + temp_min.ToString() : temp_min.ToString());
            state = MiracleDailyActiveData.ActiveState.UnStart;
            nextStartTime = (uint)(temp_hour * 3600 + temp_min * 60);
            return string.Format("{0}:{1}",temp_str_hour,temp_str_miniute);
        }
    }

    /// <summary>
    /// Scratch list reused by LeftTime_Event and cleared on each call.
    /// </summary>
    List<DateTime> times = new List<DateTime>();
    /// <summary>
    /// Returns seconds until the first parsed start time still ahead today and sets index to it; if
    /// none remain, retries one day later with index -1. Entries are checked in listed order, so
    /// the first later one wins. Each time is moved to today's day of month before comparing.
    /// </summary>
    private int LeftTime_Event(TeamInstanceInfo info, ref int index)
    {
        times.Clear();
        string beginTimeInfo = info.startTime;
        int readyTime = info.readyTime;
        if (string.IsNullOrEmpty(beginTimeInfo))
        {
            return 0;
        }

        String[] beginStr = beginTimeInfo.Split('|');
        foreach (String str in beginStr)
        {
            String[] hourStr = str.Split('#');
            //检查是否为跨分钟开始活动
            int transMin = int.Parse(hourStr[1]) + readyTime / 60;
            DateTime temp_date = ToolHelper.Instance.AnalyzeDate(hourStr, readyTime);
            times.Add(temp_date);
        }

        bool end = false;

        // Current time is the server clock converted to a local time string and parsed back.
        String lastTime = ToolHelper.Instance.ConverToLocalSecondTime(Singleton<MiracleTime>.Instance.CurServerTime);
        DateTime now = Convert.ToDateTime(lastTime);
        //活动检测
        for (int i = 0; i < times.Count; i++)
        {
            times[i] = times[i].AddDays(now.Day - times[i].Day);
            if (DateTime.Compare(times[i], now) > 0)
            {
                TimeSpan temp_timeOut = times[i].Subtract(now);
                end = false;
                index = i;
                return (int)temp_timeOut.TotalSeconds;
            }
            end = true;
        }

        //活动最后一次到此结束，检测下一天
        if (end)
        {
            for (int i = 0; i < times.Count; i++)
            {
                times[i] = times[i].AddDays(1);
                if (DateTime.Compare(times[i], now) > 0)
                {
                    TimeSpan temp_timeOut = times[i].Subtract(now);
                    index = -1;
                    return (int)temp_timeOut.TotalSeconds;
                }
            }
        }
        // Also returned when nothing is later even after the one-day shift.
        return 0;
    }

    /// <summary>
    /// True in any story whose instance type is BattleInstance; no instance id is checked.
    /// </summary>
    public bool IsInAncientBattle
    {
        get
        {
            return Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory
                && Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.BattleInstance;
        }
    }
    public uint[] lastKickOutTime = new uint[2];
    public List<Proto.TeamInstanceDayTime> KiLiMaTeamInstanceTimes = new List<Proto.TeamInstanceDayTime>();
}
