/*
 * Tracks the ancient battle instance: picks the AncientBattleInfo whose level range holds the
 * role's level, and refills the online role's battleInstanceLeftTime once per day from that info
 * plus its VIP bonus. time holds the server time of the last refill.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiracleBattleInstanceMessage : Singleton<MiracleBattleInstanceMessage>
{
    public int infoId;
    public uint time;
    public void Clear()
    {
        this.infoId = 0;
    }

    // 根据等级 获取当前的据点 info
    public  AncientBattleInfo GetCurAncientBattleInfo(int roleLv = 0)
    {
        if (roleLv == 0)
        {
            roleLv = (int)MiracleHero.Instance.OnLineHeroRole.level;
        }
        Dictionary<int, AncientBattleInfo> dicAll = InfoMgr<AncientBattleInfo>.Instance.InfoDic;
        foreach (KeyValuePair<int, AncientBattleInfo> kv in dicAll)
        {
            if (roleLv >= kv.Value.minLv && roleLv <= kv.Value.maxLv)
            {
                return kv.Value;
            }
        }
        return null;
    }

    public void ResetData()
    {
        // Zeroing time makes the next CheckTime compare against time 0 instead of the last refill.
        time = 0;
        Clear();
    }
    
    /// <summary>
    /// 超过一天
    /// </summary>
    public void CheckTime()
    {
        bool isSameDay = Singleton<MiracleTime>.Instance.IsSameDay(time);
        if (false == isSameDay && MiracleHero.Instance.OnLineHeroRole != null)
        {
            AncientBattleInfo info = Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo(0);
            if (null != info)
            {
                // time is stamped only when an info matches, so without one every call tries
                // again.
                time = Singleton<MiracleTime>.Instance.CurServerTime; ;
                if (MiracleHero.Instance.OnLineHeroRole != null)
                {
                    VipPrivilegeInfo vipPrivilegeInfo = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo((int)MiracleHero.Instance.OnLineHeroRole.vip);
                    if (null != vipPrivilegeInfo)
                    {
                        // E.g. dayTime 3 with an ancientbattleAdditionalEnterTime of 2 gives 5;
                        // without VIP data only dayTime is used.
                        MiracleHero.Instance.OnLineHeroRole.battleInstanceLeftTime = (uint)(info.dayTime + vipPrivilegeInfo.ancientbattleAdditionalEnterTime);
                    }
                    else
                    {
                        MiracleHero.Instance.OnLineHeroRole.battleInstanceLeftTime = (uint)info.dayTime;
                    }
                }
            }
        }
    }
}
