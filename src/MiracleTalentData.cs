/*
 * Keeps the online hero's talent state on the client and sends talent requests to the server.
 * OccTalent holds one entry per page, each with a unit list of talent ids and levels, and
 * CanSubPoint and GetTalentLv both read it. MaxTalentLv is derived from the TalentInfo config and
 * cached after the first non-zero count. Each Send method fills a proto request, serializes it
 * through Message<...>.GetData and passes the bytes to NetClient. The operate and buy requests
 * also set public display flags.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;

public class MiracleTalentData : Singleton<MiracleTalentData>
{
    public Dictionary<int, int> TalentAfterIdDic = new Dictionary<int, int>();
    public Proto.OccupationTalent OccTalent = new Proto.OccupationTalent();

    public MiracleUITalentTreeControl talentTreeControl;

    /// <summary>
    /// A value of 0 means not yet computed, so MaxTalentLv fills it on first use.
    /// </summary>
    private int maxTalentLv = 0;

    public uint totalPoint = 0;
    public uint buyPoint = 0;

    public bool ShowGetTalentTips = false;
    public bool ShowLvSucParticle = false;

    /// <summary>
    /// Takes a 1-based page and returns false when another learned talent of the same subClass
    /// shares the same page index, opening an error tip in that case.
    /// </summary>
    public bool CanSubPoint(TalentInfo talentInfo,int talentPage)
    {
        talentPage = talentPage - 1;
        bool canSub=true;
        // For example, posNum 25 gives 25 / 10 + 1 = 3.
        int pageIndex = talentInfo.posNum / 10 + 1;

        if(OccTalent!=null && OccTalent.talent.Count>0 && OccTalent.talent[talentPage].unit!=null)
        {
            for(int i=0;i< OccTalent.talent[talentPage].unit.Count;i++)
            {
                TalentInfo _talentInfo = InfoMgr<TalentInfo>.Instance.GetInfo((int)OccTalent.talent[talentPage].unit[i].talentid);
                if (_talentInfo == null)
                    continue;
                if(_talentInfo.subClass== talentInfo.subClass)
                {
                    // Takes the tens digit of the id's last two digits, so id 1234 gives 34 / 10 =
                    // 3 and would match the example above.
                    uint _pageIndex = (OccTalent.talent[talentPage].unit[i].talentid % 100) / 10;

                    // Only units with level above 0 block the subtraction.
                    if(_pageIndex== pageIndex && OccTalent.talent[talentPage].unit[i].talentlvl>0)
                    {
                        canSub = false;
                        DebugUtil.Log(OccTalent.talent[talentPage].unit[i].talentid + " nextlv " + OccTalent.talent[talentPage].unit[i].talentlvl);
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008917), true);
                        // Stops at the first blocking unit, so the tip opens only once.
                        break;
                    }
                }
            }
        }

        return canSub;
    }

    public int MaxTalentLv
    {
        get
        {
            // If no talent matches the hero's occupation, the count stays 0 and the scan repeats
            // on every read.
            if (maxTalentLv == 0)
            {
                int minPosNum = 0;

                // Takes the posNum of the first entry in dictionary enumeration order that belongs
                // to the hero's occupation.
                foreach (KeyValuePair<int, TalentInfo> pair in InfoMgr<TalentInfo>.Instance.InfoDic)
                {
                    if (pair.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                    {
                        minPosNum = pair.Value.posNum;
                        break;
                    }
                }

                // Counts the active talents of that occupation that share this posNum, so five
                // such entries give a maximum of 5.
                foreach (KeyValuePair<int, TalentInfo> pair in InfoMgr<TalentInfo>.Instance.InfoDic)
                {
                    if (pair.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && minPosNum == pair.Value.posNum && pair.Value.subClass == TalentClass.eTC_Active)
                    {
                        maxTalentLv++;
                    }
                }
            }
            return maxTalentLv;
        }
    }

    /// <summary>
    /// Uses talentPage directly as the list index, unlike CanSubPoint, and returns 0 when the id is
    /// not on that page.
    /// </summary>
    public uint GetTalentLv(int talentPage, int talentid)
    {
        uint lv = 0;
        if (OccTalent != null && OccTalent.talent.Count > 0 && OccTalent.talent[talentPage].unit != null)
        {
            for (int i = 0; i < OccTalent.talent[talentPage].unit.Count; i++)
            {
                if (OccTalent.talent[talentPage].unit[i].talentid == talentid)
                {
                    lv = OccTalent.talent[talentPage].unit[i].talentlvl;
                    break;
                }
            }
        }
        return lv;
    }

    public void SendOpenPageMsg(int page)
    {
        DebugUtil.Log("OpenPageMsg " + page);


        Proto.CmdTalentOpenPageReq info = new Proto.CmdTalentOpenPageReq();
        info.page = (uint)page;
       
        byte[] bytes = Message<TalentOpenPageReq>.Instance.GetData<Proto.CmdTalentOpenPageReq>(info);
        Net.NetClient.Instance.SendData((byte[])bytes, true);
    }

    public void SendChangePageMsg(uint page)
    {
        DebugUtil.Log("ChangePageMsg " + page);
        Proto.CmdTalentChangePageReq info = new Proto.CmdTalentChangePageReq();
        info.page = page;
        byte[] bytes = Message<TalentChangePageReq>.Instance.GetData<Proto.CmdTalentChangePageReq>(info);
        Net.NetClient.Instance.SendData((byte[])bytes, true);
    }

    public void SendOperateMsg(uint type, uint talentID, uint page)
    {
        DebugUtil.Log("1 add 2 sub ChangePageMsg " + type + " id " + talentID + " page " + page);
        Proto.CmdTalentOperateReq info = new Proto.CmdTalentOperateReq();
        info.type = type;
        info.talentid = talentID;
        info.page = page;

        byte[] bytes = Message<TalentOperateReq>.Instance.GetData<Proto.CmdTalentOperateReq>(info);
        Net.NetClient.Instance.SendData((byte[])bytes, true);     

        // Only a plus operation sets the level-up particle flag, and it is set as soon as the
        // request is sent.
        if(type == (uint)TalentOpType.eTOT_Plus)
        {
            ShowLvSucParticle = true;
        }
    }

    public void SendBuyTalentPointMsg(uint point)
    {
        DebugUtil.Log("BuyTalentPointMsg " + point);
        Proto.CmdTalentBuyTalentPointReq info = new Proto.CmdTalentBuyTalentPointReq();
        info.point = point;
        byte[] bytes = Message<TalentBuyTalentPointReq>.Instance.GetData<Proto.CmdTalentBuyTalentPointReq>(info);
        Net.NetClient.Instance.SendData((byte[])bytes, true);
        // The tip flag is raised when the request is sent, not when a reply arrives.
        ShowGetTalentTips = true;
    }

    public void SendResetTalentPointMsg(uint page)
    {
        DebugUtil.Log("ResetTalentPointMsg " + page);
        Proto.CmdTalentResetTalentPointReq info = new Proto.CmdTalentResetTalentPointReq();
        info.page = page;
        byte[] bytes = Message<TalentResetTalentPointReq>.Instance.GetData<Proto.CmdTalentResetTalentPointReq>(info);
        Net.NetClient.Instance.SendData((byte[])bytes, true);
    }
}
