/*
 * Keeps PVP instance state: the roles in the current instance with their camps, each role's data
 * notice keyed by role id, and the target and resource-area lists. Clear resets the in-instance
 * state but keeps insInfoId and roleDataNtfDic; ResetData also zeroes insInfoId. Purchase counts
 * come from the local hero's stored notice and count only when their last use was on the same day.
 * The Elo send methods each turn an empty request into bytes and send it through NetClient.
 */
using System.Collections.Generic;

public class MiraclePVPInstanceMessage : Singleton<MiraclePVPInstanceMessage>
{
    public List<Proto.PVPRoleInfo> roleInfos = new List<Proto.PVPRoleInfo>();
    public Dictionary<ulong, Proto.CmdPVPInstanceDataNtf> roleDataNtfDic = new Dictionary<ulong, Proto.CmdPVPInstanceDataNtf>();
    public int insInfoId;
    public uint createTime;
    public bool isPkInstanceing;
    public List<uint> targetNtflist = new List<uint>();
    public List<Proto.PVPInsResAreaInfo> resAreaInfolist = new List<Proto.PVPInsResAreaInfo>();
    public bool showFirstKillRole;

    public void Clear()
    {
        this.showFirstKillRole = false;
        this.isPkInstanceing = false;
        this.createTime = 0;
        this.roleInfos.Clear();
        this.targetNtflist.Clear();
        this.resAreaInfolist.Clear();
    }

    public void UpdateRoleHudInfo()
    {
        // Refreshes the HUD for each role in the current instance, in list order.
        for (int i = 0; i < this.roleInfos.Count; i++)
        {
            MiracleGameManager.Instance.UpdateHudInfo(this.roleInfos[i].roleId);
        }
    }

    public int GetRoleCamp(ulong roleId)
    {
        // Reads roleInfos through the singleton instance and returns -1 when the role is not in
        // the current instance.
        if (Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos != null)
        {
            List<Proto.PVPRoleInfo> list = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].roleId == roleId)
                {
                    return list[i].camp;
                }
            }
        }
        return -1;
    }

    public void SetDataNtf(ulong roleId, Proto.CmdPVPInstanceDataNtf ntf)
    {
        if (this.roleDataNtfDic.ContainsKey(roleId))
        {
            this.roleDataNtfDic[roleId] = ntf;
        }
        else
        {
            this.roleDataNtfDic.Add(roleId, ntf);
        }
    }

    public void SetDataNtf(ulong roleId, Proto.PVPInstance pVPInstance)
    {
        // Updates one instance entry inside an existing notice. Nothing happens when pVPInstance
        // is null or no notice is stored for the role. An entry with the same insInfoId is
        // replaced rather than added a second time.
        if ((pVPInstance != null) && this.roleDataNtfDic.ContainsKey(roleId))
        {
            List<Proto.PVPInstance> list = this.roleDataNtfDic[roleId].pvpInsList;
            Proto.PVPInstance item = list.Find(delegate (Proto.PVPInstance x) {
                return x.insInfoId == pVPInstance.insInfoId;
            });
            if (item != null)
            {
                list.Remove(item);
            }
            list.Add(pVPInstance);
        }
    }

    public PVPInstanceInfo GetPVPInstanceInfo(int infoId = 1)
    {
        return InfoMgr<PVPInstanceInfo>.Instance.GetInfo(infoId);
    }

    /// <summary>
    /// Returns null when the local hero has no stored notice or when no entry matches insId.
    /// </summary>
    public Proto.PVPInstance GetPVPInstanceTime(int insId = 1)
    {
        ulong roleID = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID;
        if (!this.roleDataNtfDic.ContainsKey(roleID))
        {
            return null;
        }
        Proto.CmdPVPInstanceDataNtf ntf = this.roleDataNtfDic[roleID];

        return ntf.pvpInsList.Find(delegate (Proto.PVPInstance x) {
            return x.insInfoId == insId;
        });
    }

    public uint GetPVPBuyTimes(int insId = 1)
    {
        Proto.PVPInstance pVPInstanceTime = this.GetPVPInstanceTime(insId);
        // Counts reset each day: an entry last used on an earlier day reports 0, even if its
        // useItemCount is 3.
        if ((pVPInstanceTime != null) && Singleton<MiracleTime>.Instance.IsSameDay(pVPInstanceTime.lastUseItemTime))
        {
            return pVPInstanceTime.useItemCount;
        }
        return 0;
    }

    public void ResetData()
    {
        this.insInfoId = 0;
        this.Clear();
    }

    public void SendCmdEloMatchInfoReq()
    {
        Proto.CmdEloMatchInfoReq req;
        req = new Proto.CmdEloMatchInfoReq();
        byte[] data = Message<EloMatchInfoReq>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SendCmdEloMatchGetTodayRewardReq()
    {
        Proto.CmdEloMatchGetTodayRewardReq req;
        req = new Proto.CmdEloMatchGetTodayRewardReq();
        byte[] data = Message<EloMatchGetTodayRewardReq>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SendCmdEloMatchGetSeasonRewardReq()
    {
        Proto.CmdEloMatchGetSeasonRewardReq req;
        req = new Proto.CmdEloMatchGetSeasonRewardReq();
        byte[] data = Message<EloMatchGetSeasonRewardReq>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }
}
