/*
 * Holds the client-side state of the lucky-wheel activity as a singleton: draw limits, free-draw
 * counts, per-level draw costs, the guaranteed item and the wheel items for the current hero. On
 * construction it looks for a protobuf file saved for the online role under the save path. If
 * found, it deserializes a CmdActivityActivityCommentRes and copies the matching activity's
 * turntable entry into these fields. Filtering then runs in two steps: GetLuckyRoundItemsByOcc
 * picks wheel items by occupation and server level, and GetMustItem picks the guaranteed item by
 * level. HasFreeTimes compares used free draws with the daily allowance.
 */
using System.Collections.Generic;
using Proto;
using ProtoBuf;
using System.IO;
using System;
using UnityEngine;

public class MiracleUILuckyRoundData : Singleton<MiracleUILuckyRoundData>
{
    /// <summary>
    /// File name suffix; the full path is the save path plus the online role ID plus this name, so
    /// each role reads its own cache file.
    /// </summary>
    public const string activityComments = "activityComments.bin";

    public uint DayFreeTimes;   //每天可拥有的免费抽检次数
    public uint startTime;  //活动开始时间
    public uint endTime;    //活动结束时间
    public bool luckyRoundHasFree;  //是否有免费机会
    public uint freeTimes;         //已使用的免费次数
    public uint totalTimes;         //累计抽卡的总次数  用于在达到指定次数后做保底
    public uint maxTimePerDay;        //每天累计抽卡总次数 用于做限制和保底牌类型机制
    /// <summary>
    /// Assigning an entry refreshes the free flag, daily free count, guaranteed list, daily cap and
    /// both cost lists from it. It does not rebuild RoundItems or mustGetItem; those change only
    /// through GetLuckyRoundItemsByOcc and GetMustItem.
    /// </summary>
    public TurntableEntry TurntableEntry
    {
        get { return turntableEntry; }
        set
        {
            turntableEntry = value;
            // Only an isfree value of exactly 1 counts as true; any other value gives false.
            luckyRoundHasFree = (value.isfree == 1);
            DayFreeTimes = value.freetimes;
            mustGetItems = value.item;
            maxTimePerDay = value.maxtimes;
            turntableDrawCostOne = value.one;
            turntableDrawCostTen = value.ten;
        }
    }
    List<TurntableMustItem> mustGetItems = new List<TurntableMustItem>(); //保底牌，即每天最后一张牌就必会抽中保底牌

    /// <summary>
    /// Guaranteed item for the hero's level as chosen by GetMustItem; it stays a blank default
    /// until some level band matches.
    /// </summary>
    public TurntableMustItem mustGetItem = new TurntableMustItem();

    TurntableEntry turntableEntry = new TurntableEntry();

    public List<TurntableDrawCost> turntableDrawCostOne = new List<TurntableDrawCost>();
    public List<TurntableDrawCost> turntableDrawCostTen = new List<TurntableDrawCost>();

    public List<TurntableItemList> turntableItemsList = new List<TurntableItemList>(); //用和客户端做Item奖池展示

    public List<MyLuckRoundDataInfo> RoundItems = new List<MyLuckRoundDataInfo>();
    public List<ActivityDrawHistroyData> historyRecorder = new List<ActivityDrawHistroyData>();

    /// <summary>
    /// Resets the flags and cost lists and sets mustGetItems to null, then loads the cached
    /// activity data if the role's file exists; otherwise it only logs.
    /// </summary>
    public MiracleUILuckyRoundData()
    {
        luckyRoundHasFree = false;
        freeTimes = 0;
        mustGetItems = null;
        turntableDrawCostOne = new List<TurntableDrawCost>();
        turntableDrawCostTen = new List<TurntableDrawCost>();
        

        if (System.IO.File.Exists((FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityComments)))
        {
            ReadActivityCommentOldData();

            return;
        }
        else
        {
            DebugUtil.Log("Read luckyData fail");
        }
    }

    /// <summary>
    /// Reads the role's cache file and deserializes it with protobuf-net. For each activity whose
    /// flag is 3, it copies the begin and end times and the first act item's turntable entry into
    /// the fields, so if several match, the last one wins. Afterwards, if the game UI is active and
    /// free draws remain, it fires the lucky-wheel notification callback.
    /// </summary>
    public void ReadActivityCommentOldData()
    {
        byte[] data = null;
        string fullpath = FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityComments;
        if (File.Exists(fullpath))
        {
            DebugUtil.Log("<color=red>反序列化读取本地转盘数据</color>");
            data = File.ReadAllBytes(fullpath);

            if (data != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(data))
                {

                    CmdActivityActivityCommentRes commentRes;
                    commentRes = Serializer.Deserialize<CmdActivityActivityCommentRes>(memoryStream);

                    foreach (var item in commentRes.acts)
                    {
                        if (item.flag == 3)
                        {
                            startTime = item.begin;
                            endTime = item.end;
                            turntableEntry = item.actItems[0].turntableEntry;
                            if (turntableEntry != null)
                            {
                                luckyRoundHasFree = (turntableEntry.isfree == 1);
                                DayFreeTimes = turntableEntry.freetimes;
                                mustGetItems = turntableEntry.item;
                                maxTimePerDay = turntableEntry.maxtimes;
                                turntableDrawCostOne = turntableEntry.one;
                                turntableDrawCostTen = turntableEntry.ten;

                                DebugUtil.Log(string.Format("<color=yellow>HasFreeTimes:{0} DayMaxFreeTimes:{1} maxTimePerDay:{2} use freetimes:{3}</color>",
                    turntableEntry.isfree,  DayFreeTimes,  maxTimePerDay, freeTimes));
                                // Items are filtered from the entry passed in, and the guaranteed
                                // item from the mustGetItems list assigned just above.
                                GetLuckyRoundItemsByOcc(turntableEntry);
                                GetMustItem();

                            }
                        }
                    }

                    //检查是否有免费次数，若有则播放特效
                    if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.GameUI))
                        if (HasFreeTimes())
                            if (MiracleUIFunction.OnLuckyRoundNtfCallback != null)
                                MiracleUIFunction.OnLuckyRoundNtfCallback();
                }
            }
        }
    }


    /// <summary>
    /// Rebuilds RoundItems from scratch. For each item group it searches the group's job list for
    /// the hero's occupation. On a match it adds every item, in every position list, whose
    /// inclusive level band holds the hero's server level, tagged with that list's pos. It then
    /// breaks, so a group that lists the same job twice is added once. Example: at level 30, bands
    /// 1–29 and 30–60 keep only the second item.
    /// </summary>
    public void GetLuckyRoundItemsByOcc(TurntableEntry turntableEntry)
    {
        RoundItems.Clear();
        for (int i = 0; i < turntableEntry.iteminfo.Count; i++)
        {
            for (int j = 0; j < turntableEntry.iteminfo[i].job.Count; j++)
            {
                if ((int)turntableEntry.iteminfo[i].job[j] == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                {
                    for (int k = 0; k < turntableEntry.iteminfo[i].list.Count; k++)
                    {
                        for (int m = 0; m < turntableEntry.iteminfo[i].list[k].item.Count; m++)
                        {
                            TurntableItem data = turntableEntry.iteminfo[i].list[k].item[m];
                            Int64 level = Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel;
                            if (level >= data.beginlvl && level <= data.endlvl)
                            {
                                RoundItems.Add(new MyLuckRoundDataInfo((int)turntableEntry.iteminfo[i].list[k].pos, data));
                            }
                        }
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Takes the first guaranteed item whose inclusive level band contains the hero's server level;
    /// if none match, mustGetItem keeps its previous value.
    /// </summary>
    public void GetMustItem()
    {
        foreach (var item in mustGetItems)
        {
            if (item.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= item.endlvl) //只要满足等级段 我们就可以取到保底的Item
            {
                mustGetItem = item;
                break;
            }
        }
    }
    /// <summary>
    /// 是否有免费的次数
    /// </summary>
    /// <returns></returns>
    public bool HasFreeTimes()
    {
        DebugUtil.Log("freeTimes:" + freeTimes + " dayFreeTimes:" + DayFreeTimes);

        // True while used free draws are below the daily allowance: 1 used of 2 gives true, 2 of 2
        // gives false.
        return freeTimes < DayFreeTimes;
    }

    /***************************Net************************/
    public void OnActivityTurntableRecordReq()
    {
        // Builds an empty turntable record request, wraps it with message id 6506 and sends it
        // through the network client.
        CmdActivityTurntableRecordReq cmdActivityTurntableRecordReq = new CmdActivityTurntableRecordReq();
        var buffer = BaseMessage.Instance.GetData<CmdActivityTurntableRecordReq>(cmdActivityTurntableRecordReq, 6506);
        Net.NetClient.Instance.SendData(buffer, true);
    }


    /// <summary>
    /// Logs the start and end times converted to local time, the free flag, the daily free
    /// allowance and the number of guaranteed items.
    /// </summary>
    public void ShowParseInfo()
    {
        DebugUtil.Log(string.Format("<color=yellow>startTime:{0} endTime:{1} luckyRoundHasFree:{2} DayMaxTimes:{3} mustGetItem:{4}</color>", Singleton<ToolHelper>.Instance.ConverToLocalTime(startTime), 
            Singleton<ToolHelper>.Instance.ConverToLocalTime(endTime), luckyRoundHasFree, DayFreeTimes, mustGetItems.Count));
    }

    /// <summary>
    /// Pairs a wheel item with the pos value of the list it came from, as built in
    /// GetLuckyRoundItemsByOcc.
    /// </summary>
    public class MyLuckRoundDataInfo
    {
        public int pos;
        public TurntableItem item;

        public MyLuckRoundDataInfo(int _pos, TurntableItem _item)
        {
            pos = _pos;
            item = _item;
        }
    }
}
