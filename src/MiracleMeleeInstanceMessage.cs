/*
 * Holds melee instance state: the data notice, a reward flag and kill counts kept per role id.
 * ResetData clears all of it, while Clear keeps dataNtf and isReward.
 */
using System.Collections.Generic;

public class MiracleMeleeInstanceMessage : Singleton<MiracleMeleeInstanceMessage>
{
    public bool isReward;
    public Proto.CmdMeleeInstanceDataNtf dataNtf;
    public List<Proto.CmdMeleeInstanceKillNtf> roleKillNumList = new List<Proto.CmdMeleeInstanceKillNtf>();
    public int infoId;
    public int curRank;
    public int curKillNum;
    
    /// <summary>
    /// Returns 1 if the last join was on the same day and 0 otherwise, including when no data
    /// notice has arrived.
    /// </summary>
    public int GetTimes()
    {
        if (this.dataNtf == null)
        {
            return 0;
        }
        if (!Singleton<MiracleTime>.Instance.IsSameDay(this.dataNtf.lastJoinTime))
        {
            return 0;
        }
        return 1;
    }
    
    public void SetKillNum(Proto.CmdMeleeInstanceKillNtf ntf)
    {
        Proto.CmdMeleeInstanceKillNtf item = this.roleKillNumList.Find(delegate (Proto.CmdMeleeInstanceKillNtf m) {
            return m.roleId == ntf.roleId;
        });
        // Any old entry for the role is removed before the new one is added, so repeated notices
        // for one role keep a single entry. The local hero's count is also copied into curKillNum.
        if (item != null)
        {
            this.roleKillNumList.Remove(item);
        }
        if (ntf.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            this.curKillNum = ntf.num;
        }
        this.roleKillNumList.Add(ntf);
    }
    
    public void Clear()
    {
        this.infoId = 0;
        this.curRank = 0;
        this.curKillNum = 0;
        this.roleKillNumList.Clear();
    }

    public void ResetData()
    {
        this.dataNtf = null;
        this.isReward = false;
        this.Clear();
    }
}
