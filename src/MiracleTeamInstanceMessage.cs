/*
 * Holds client-side team instance state in a singleton: the instance list, per-activity daily
 * entry records, and the pending clear reward. Both list getters create an empty list whenever the
 * backing field is null, so they never return null. GetReward1 shows the result panel only when a
 * reward is flagged and its event data is present. GetTeamBuyTimes reads the entries bought today,
 * and the two small classes wrap proto messages for storage in those lists.
 */
using System;
using System.Collections.Generic;
using Proto;
using Net;

using UnityEngine;

public class MiracleTeamInstanceMessage : Singleton<MiracleTeamInstanceMessage>
{
    public MiracleEnumType.InstanceMode InstanceMode;

    //副本过关奖励
    public MiracleEnumType.RewardMode rewardMode;

    public Proto.TeamInstance InstanceEvt;

    public bool isReward;

    private List<MiracleTeamInstanceInfo> teamInstanceInfo;

    public List<MiracleTeamInstanceInfo> TeamInstanceInfo
    {
        get
        {
            if (teamInstanceInfo == null)
            {
                teamInstanceInfo = new List<MiracleTeamInstanceInfo>();
            }
            return teamInstanceInfo;
        }
        set { teamInstanceInfo = value; }
    }

    private List<MiracleTeamInstanceTimes> teamInstanceTimes;

    public List<MiracleTeamInstanceTimes> TeamInstanceTimes
    {
        get
        {
            if (teamInstanceTimes == null)
            {
                teamInstanceTimes = new List<MiracleTeamInstanceTimes>();
            }
            return teamInstanceTimes;
        }
        set { teamInstanceTimes = value; }
    }


    /// <summary>
    /// 副本通关领取奖励
    /// </summary>
    /// <param name="action"></param>
    public bool GetReward1(Action action = null)
    {
        // The optional action runs exactly once on either path. When a result is shown, it runs
        // inside the panel callback after the panel is set up; otherwise it runs immediately. A
        // true return means the panel was requested.
        if (Singleton<MiracleTeamInstanceMessage>.Instance.isReward)
        {
            var _instanceEvt = Singleton<MiracleTeamInstanceMessage>.Instance.InstanceEvt;
            if (_instanceEvt != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleTeamResult>(MiracleEnumType.UIType.TeamResult, Vector3.zero, ui =>
                {
                    ui.SetTeamMapRewardResult(_instanceEvt);
                    UIPanel finishUIPanel = ui.GetComponent<UIPanel>();
                    // Depth 20 and a starting render queue of 3750 are set on the result panel's
                    // UIPanel before action runs.
                    finishUIPanel.depth = 20;
                    finishUIPanel.startingRenderQueue = 3750;
                    if (action != null)
                    {
                        action.Invoke();
                    }
                });
                return true;
            }
        }
        if (action != null)
        {
            action.Invoke();
        }
        return false;
    }

    public int GetTeamBuyTimes(int insId)
    {
        var _instanceTimes = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Find(x => { return x.instanceTimes.activityId == insId; });
        // Bought entries count only if the last purchase was made on the current day. Older
        // records and unknown ids fall back to 0, so the figure starts again each day.
        if (_instanceTimes != null && Singleton<MiracleTime>.Instance.IsSameDay(_instanceTimes.instanceTimes.lastBuyTime))
        {
            return _instanceTimes.instanceTimes.buyTimes;
        }
        return 0;
    }
}

public class MiracleTeamInstanceInfo
{
    public Proto.TeamInstance instanceInfo;

    public MiracleTeamInstanceInfo Data2MiracleMessage(Proto.TeamInstance instance)
    {
        // Stores the proto and returns this, so construction and assignment can be chained in one
        // expression; the Times wrapper below does the same and can also set bExtraEnter.
        this.instanceInfo = instance;
        return this;
    }
}

public class MiracleTeamInstanceTimes
{
    public Proto.TeamInstanceDayTime instanceTimes;
    public bool bExtraEnter;//外来玩家的镜像位置

    public MiracleTeamInstanceTimes Data2MiracleMessage(Proto.TeamInstanceDayTime times)
    {
        this.instanceTimes = times;
        return this;
    }
    public MiracleTeamInstanceTimes Data2MiracleMessage(Proto.TeamInstanceDayTime times, bool bExtraEnter)
    {
        this.instanceTimes = times;
        this.bExtraEnter = bExtraEnter;
        return this;
    }
}
