/*
 * Drives one cover tile for a timed team instance. Awake binds the tile's labels and texture, and
 * Start loads the cover image asynchronously. A caller sets id and then calls ShowInfo, ShowTimes
 * and StartTime. StartTime uses LeftTime to get the seconds to the next scheduled opening, then
 * starts a once-per-second UpdateTime loop that counts left down. The loop alternates between a
 * waiting phase and a ready phase, tracked by the parity of idx and mirrored into
 * MiracleEventMessage.IsEventInstancStart. Clicking the tile either switches to the instance's
 * aggregate map or asks the server to enter.
 */
using System;
using System.Collections.Generic;
using Proto;
using Net;

using UnityEngine;
using WellFired;

public class MiracleTeamInstanceItem : MonoBehaviour
{
    public UILabel lab_Title;
    public UILabel lab_EnterTime;
    public UILabel lab_Times;
    public UITexture spt_ItemSprite;

    /// <summary>
    /// Phase flag read by parity. Even means counting down to the ready window and shows text 501;
    /// odd means inside the ready window and shows text 502.
    /// </summary>
    private int idx = 0;
    private List<int> eventId = new List<int>();
    /// <summary>
    /// Scratch list that every LeftTime call rebuilds. It holds the parsed opening times in the
    /// order they appear in startTime.
    /// </summary>
    private List<DateTime> times = new List<DateTime>();

    /// <summary>
    /// Number of entries already used today, recomputed by ShowTimes.
    /// </summary>
    private int passtimes;

    /// <summary>
    /// Seconds remaining in the current phase. UpdateTime decrements it by one on each tick.
    /// </summary>
    int left = 0;

    /// <summary>
    /// Key into InfoMgr&lt;TeamInstanceInfo&gt;. It must be set before ShowInfo, ShowTimes,
    /// StartTime or EnterMap run, because each of them looks it up.
    /// </summary>
    public int id;

    public void Awake()
    {
        lab_EnterTime = transform.FindChild("UI_CoverFrame/UI_TipsBG/Label_countdown").gameObject.GetComponent<UILabel>();
        lab_Times = transform.FindChild("UI_CoverFrame/UI_TipsBG/Label_Times").gameObject.GetComponent<UILabel>();
        lab_Title = transform.FindChild("UI_CoverTitle/Label").gameObject.GetComponent<UILabel>();
        spt_ItemSprite = transform.FindChild("UI_CoverFrame/Sprite").gameObject.GetComponent<UITexture>();
    }
    public void Start()
    {
        // The texture arrives in a callback, so spt_ItemSprite keeps whatever texture it had until
        // the bundle load completes; a failed cast only logs an error.
        MiracleResourceManager.Instance.LoadAssetBundle("UI_EventCover_01", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
        {
            Texture instanceIcon = asset as Texture;
            if (instanceIcon != null)
            {
                spt_ItemSprite.mainTexture = instanceIcon;
                instanceIcon = null;
            }
            else
            {
                Debug.LogError("cant find instanceIcon in Resources/Texture  UI_EventCover_01");
            }
        });

    }

    public void OnEnable()
    {
    }
    public void OnDisable()
    {
    }

    public void OnClick()
    {
        EnterMap();
    }
    public void EnterMap()
    {
        // An active auto path-find task is stopped first, so it does not keep steering the hero
        // after the scene switch or the enter request.
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            MiracleTaskMoveControl.Instance.StopTask();
        }
        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
        // A non-zero aggregateMap sends the player to that map through a local scene switch. Only
        // instances without one send an enter request with their own info id.
        if (info.aggregateMap != 0)
        {
            MiracleGameManager.Instance.SwitchScenes((uint)info.aggregateMap);
        }
        else
        {
            SendCmdTeamInstanceEnterReq(info.id);
        }
    }
    public void SendCmdTeamInstanceEnterReq(int infoId)
    {
        CmdTeamInstanceEnterReq cmdTeamInstanceEnterReq = new CmdTeamInstanceEnterReq();
        cmdTeamInstanceEnterReq.infoId = infoId;
        byte[] send = Message<TeamInstanceMessage>.Instance.GetData<CmdTeamInstanceEnterReq>(cmdTeamInstanceEnterReq);
        NetClient.Instance.SendData(send, true);
    }

    public void ShowInfo()
    {
        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
        lab_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
    }
    public void ShowTimes()
    {
        eventId.Clear();
        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
        // Looks for the daily record whose activity shares this instance's mapId. A matching
        // record from an earlier day counts as zero uses. Records for other maps set passtimes to
        // 0 and the scan goes on, and an empty list also gives 0.
        if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count > 0)
        {
            for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count; i++)
            {
                MiracleTeamInstanceTimes times = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes[i];
                TeamInstanceInfo mapInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(times.instanceTimes.activityId);
                if (info.mapId == mapInfo.mapId)
                {
                    if (Singleton<MiracleTime>.Instance.IsSameDay(times.instanceTimes.lastTime))
                    {
                        passtimes = times.instanceTimes.times;
                        break;
                    }
                    else
                    {

                        passtimes = 0;
                        break;
                    }
                }
                else
                {
                    passtimes = 0;
                }
            }
        }
        else
        {
            passtimes = 0;
        }
        // Remaining uses are shown in a white colour tag while some are left and in red otherwise.
        // For example, times 3 with passtimes 1 shows [ffffff]2, and passtimes 3 shows [ff0000]0.
        string aa = (passtimes < info.times) ? "[ffffff]" : "[ff0000]";
        lab_Times.text = Singleton<MiracleLanguageManager>.Instance.GetText(503, aa + (info.times - passtimes).ToString());
    }
    public void UpdateTime()
    {
        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
        // Each tick shows the current phase's text with left formatted as hours, then counts left
        // down by one.
        if (idx % 2 == 0)
        {
            lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(501, Singleton<ToolHelper>.Instance.ConvertToTimeHour(left));
        }
        else
        {
            lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(502, Singleton<ToolHelper>.Instance.ConvertToTimeHour(left));
        }
        left--;
        // When the phase runs out, pending UpdateTime and StartTime calls are cancelled and
        // StartTime is queued, which later recomputes left and idx from the schedule. Meanwhile
        // the branch below flips the phase, rewrites the label at once and toggles
        // IsEventInstancStart.
        if (left == 0)
        {
            CancelInvoke("UpdateTime");
            CancelInvoke("StartTime");
            Invoke("StartTime", 0);
            if (idx % 2 == 0)
            {
                left = info.readyTime;
                lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(502, Singleton<ToolHelper>.Instance.ConvertToTimeHour(left));
                Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = true;
                idx = 1;

            }
            else
            {
                left = LeftTime(MiracleEventInstanceMain.Instance.enterId);
                lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(501, Singleton<ToolHelper>.Instance.ConvertToTimeHour(left));
                Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = false;
                idx = 0;

            }
        }
    }
    public void StartTime()
    {
        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);

        // Subtracting readyTime from the seconds to the next opening decides the phase. For
        // example, LeftTime 200 with readyTime 300 gives -100, so the ready phase starts with left
        // set to the full 200. LeftTime 900 gives 600 seconds of waiting.
        left = LeftTime(id) - info.readyTime;
        if (left <= 0)
        {

            idx = 1;
            left = LeftTime(id);
            Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = true;


        }
        else
        {
            idx = 0;
            Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = false;
        }
        // UpdateTime first runs after 0.1 s and then every second until it is cancelled.
        InvokeRepeating("UpdateTime", 0.1f, 1.0f);

    }

    /// <summary>
    /// startTime is a '|'-separated list of 'hour#minute' entries. Before an 'hour:minute' string
    /// is built, readyTime/60 whole minutes are added to each minute; for example, '20#30' with
    /// readyTime 300 becomes 20:35. An empty or null startTime returns 0.
    /// </summary>
    public int LeftTime(int id)
    {
        times.Clear();
        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
        string strTime = info.startTime;

        if (string.IsNullOrEmpty(strTime))
        {
            return 0;
        }

        string[] timeGroup = strTime.Split('|');
        string[] oneTime;
        string tempTime;
        foreach (string timeString in timeGroup)
        {
            oneTime = timeString.Split('#');
            tempTime = (int.Parse(oneTime[1]) + info.readyTime / 60).ToString();
            DateTime timeTemp = Convert.ToDateTime(oneTime[0] + ":" + tempTime);
            times.Add(timeTemp);
        }
        bool selectNextDay = false;
        string curTime = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(Singleton<MiracleTime>.Instance.CurServerTime);

        DateTime curDateTime = Convert.ToDateTime(curTime);
        // Each time is moved onto the current server day, and the first one later than now is
        // used, so entries are checked in their listed order. For example, at 13:00 with 12:05 and
        // 20:35 listed, the result is 27300 seconds.
        for (int i = 0; i < times.Count; i++)
        {
            times[i] = times[i].AddDays(curDateTime.Day - times[i].Day);
            if (DateTime.Compare(times[i], curDateTime) > 0)
            {
                TimeSpan time = times[i] - curDateTime;
                selectNextDay = false;
                return (int)time.TotalSeconds;
            }
            else
            {
                selectNextDay = true;
            }
        }
        // If every time today has passed, each one is pushed a day ahead. For example, at 21:00
        // the next opening is 12:05 tomorrow, which is 54300 seconds away.
        if (selectNextDay)
        {
            for (int i = 0; i < times.Count; i++)
            {
                times[i] = times[i].AddDays(1);
                if (DateTime.Compare(times[i], curDateTime) > 0)
                {
                    TimeSpan time = times[i] - curDateTime;
                    return (int)time.TotalSeconds;
                }
            }
        }
        // Reached only when no entry is later than now, even after the one-day shift.
        return 0;
    }
}
