/*
 * Keeps the client-side state for server-driven activities and answers reward and entry questions
 * for the UI. An ids notice (CompareActivityIds) is compared with the held ids and versions. On
 * any mismatch the details are requested, and the reply (CompareActivityComment) refills the
 * comment table and writes both raw payloads to per-role cache files that ReadData loads back.
 * Per-role progress arrives whole at login or piecemeal later and is stored per activity in lists
 * indexed by each record's own index. IsHaveReward combines comments, progress, backpack, server
 * time and recall data into red-point answers.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using System.Linq;
using enum2int;

/// <summary>
/// Reached through Singleton&lt;MiracleWelfareNeuServerData&gt;.Instance, as this class itself does
/// in a few places. ClearData resets the collections but not public fields such as getFlag,
/// buyBuffData or the monster state.
/// </summary>
public class MiracleWelfareNeuServerData : Singleton<MiracleWelfareNeuServerData>
{
    //是否拥有活动
    private List<uint> m_activityIdList = new List<uint>();
    /// <summary>
    /// Version per activity id, taken from the last ids notice or the cache file.
    /// CompareActivityIds checks it position by position against a new notice to decide whether
    /// details must be requested again.
    /// </summary>
    private Dictionary<uint, uint> m_activityVersionDic = new Dictionary<uint, uint>();
    /// <summary>
    /// Activity details keyed by activity id. Entries are added or overwritten only through
    /// SetActivityCommentDict. The whole table is emptied by CompareActivityComment, ClearData or
    /// an empty ids notice.
    /// </summary>
    private Dictionary<uint, ActivityComment> activityCommentDict = new Dictionary<uint, ActivityComment>();
    //活动状态是否点击过的
    private Dictionary<uint,bool>activityHadClick= new Dictionary<uint, bool>();
    /// <summary>
    /// Per-role progress for each activity. Each list is indexed by the record's own index field
    /// (see GetRoleActivityItemsDataIndex), so positions with no record hold null and readers must
    /// null-check every element.
    /// </summary>
    private Dictionary<uint, List<RoleActivityItemsData>> roleActivityCommentData = new Dictionary<uint, List<RoleActivityItemsData>>();
    public CmdActivityGetChargeRankRes chargeRankRes;

    
    /// <summary>
    /// Read only by the template 14 branch of IsHaveReward. There fightEnd is compared with the
    /// seconds elapsed in the current day, and bKillAll == 1 makes the reward show.
    /// </summary>
    public Proto.CmdActivityGetMonsterYearRewardInfoRes MonsterNianAwardGetState; //排行信息
    public Proto.CmdActivityGetMonsterYearInfoRes MonsterYearInfoRes;
    
    /// <summary>
    /// Only value 1 can make the template 14 check return true. Values 0 and 2 return false, and
    /// any other value falls through to the method's final false.
    /// </summary>
    public uint getFlag = 0; //0 挑战，1奖励，2变身按钮

    /// <summary>
    /// Filled lazily by isSuperExperienceBuffActive from the first item of a template 16 comment;
    /// once set it is not replaced there.
    /// </summary>
    public BuyBuffEntry buyBuffEntery = null;
    /// <summary>
    /// Overwritten with the latest type 16 record seen by GetRoleActivityItemsDataIndex and by the
    /// login scan in SetRoleActivityCommentData.
    /// </summary>
    public BuyBuffData buyBuffData = null;

    /// <summary>
    /// Set by the template 17 branch of IsHaveReward to the comment being checked, just before it
    /// delegates to IsHeroCanGetReCallReward.
    /// </summary>
    public ActivityComment refluxCommont;

    /// <summary>
    /// Activity ids the player has opened, recorded through SetActivityClicked and emptied by
    /// ClearData. For templates 3 and 16 a recorded id turns the reward hint off.
    /// </summary>
    HashSet<uint> activityHasClicked = new HashSet<uint>();

    private string gameUIIconName = string.Empty;

    public string GameUIIconName
    {
        get { return gameUIIconName;}
    }

    //用于判断是否满足基本条件显示活动入口
    public bool IsHaveActivity( uint flag  = 1)
    {
        // Walks the id list rather than the comment table. An activity counts only if it appears
        // in the held ids and its details have arrived with the requested flag. An empty id list
        // gives false.
        bool result = false;
        if (m_activityIdList.Count > 0)
        {
            for (int i = 0; i < m_activityIdList.Count; i++)
            {
                ActivityComment actCom = null;
                if (activityCommentDict.TryGetValue(m_activityIdList[i] , out actCom) == true &&
                    actCom.flag == flag)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The id list only gates the check. Once it is non-empty, every id in the comment table is
    /// tested with IsHaveReward, stopping at the first true. Ids still in the table but absent from
    /// the list are included.
    /// </summary>
    public bool IsSomeOneHaveReward(uint flag = 1)
    {
        var result = false;
        if (m_activityIdList == null || m_activityIdList.Count <= 0)
        {
            result = false;
        }
        else
        {
            foreach (var val in activityCommentDict.Keys)
            {
                result = IsHaveReward(val, flag);
                if (result == true)
                {
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Marks an activity as opened. Only the template 3 and template 16 branches of IsHaveReward
    /// consult this set, where it suppresses the hint.
    /// </summary>
    public void SetActivityClicked(uint id)
    {
        if (!activityHasClicked.Contains(id))
        {
            activityHasClicked.Add(id);
        }
    } 

    //是否有奖励可以领取
    public bool IsHaveReward(uint id , uint flag  = 1)
    {
        // Dispatches on the comment's actTemplate and returns true at the first claimable item. An
        // unknown id, a flag mismatch or a template without a branch gives false. Most branches
        // look up the config item through the progress record's index, so that index must lie
        // inside actItems or the indexer throws.
        ActivityComment tmpComment = null;
        if (activityCommentDict.TryGetValue(id , out tmpComment) == true && 
            tmpComment.flag == flag)
        {
            List<RoleActivityItemsData> itemList = null;
            // itemList stays null when no progress has arrived. Branches that need it test for
            // null. The exchange, limited purchase, template 14, 16 and 17 branches still run
            // without it.
            roleActivityCommentData.TryGetValue(id, out itemList);
            //累计充值
            if (tmpComment.actTemplate == 2 && itemList != null)
            {
                // A tier is claimable when claims remain and the charge left after earlier claims
                // covers one more tier. Example: maxProgress 100, allowed takeTimes 3, taken 1,
                // totalCharge 250 gives 250 - 1*100 = 150 >= 100, so true. With totalCharge 180
                // the remainder 80 falls short.
                for (int i = 0; i < itemList.Count; i++)
                {
                    TotalChargeData tmpGetItem = itemList[i] != null ? itemList[i].totalChargeEntry : null;
                    if (tmpGetItem != null)
                    {
                        TotalChargeEntry tmpAddItem = tmpComment.actItems[(int) tmpGetItem.index].totalChargeEntry;
                        if (tmpGetItem.takeTimes < tmpAddItem.takeTimes &&
                            tmpAddItem.maxProgress <= tmpGetItem.totalCharge - tmpGetItem.takeTimes*tmpAddItem.maxProgress)
                        {
                            return true;
                        }
                    }
                }
            }
                //每日充值
            else if (tmpComment.actTemplate == 10 && itemList != null)
            {
                // Same remainder rule as the cumulative charge branch, but read from
                // chargeDaylyEntry on the progress side and chargeDailyEntry on the config side.
                // NeedActivityDailyReset zeroes the taken count on a new day when the activity
                // resets daily.
                for (int i = 0; i < itemList.Count; i++)
                {
                    var tmpGetItem = itemList[i] != null ? itemList[i].chargeDaylyEntry : null;
                    if (tmpGetItem != null)
                    {
                        var tmpAddItem = tmpComment.actItems[(int) tmpGetItem.index].chargeDailyEntry;
                        if (tmpGetItem.takeTimes < tmpAddItem.takeTimes &&
                            tmpAddItem.maxProgress <= tmpGetItem.totalCharge - tmpGetItem.takeTimes * tmpAddItem.maxProgress)
                        {
                            return true;
                        }
                    }
                }
            }
                //兑换
            else if (tmpComment.actTemplate == 6)
            {
                // Iterates the config items, not the progress, so an exchange with no record yet
                // can still light up. For config position i the matching record is the one whose
                // exchangeData.index equals i.
                List<ActivityItems> actItems = tmpComment.actItems;
                if (actItems != null)
                {
                    for (int i = 0, count = actItems.Count; i < count; i++)
                    {
                        var actItem = actItems[i];
                        if (actItem != null)
                        {
                            var tmpAddItem = actItem.exchangeEntry;
                            //找到兑换的数据
                            ExchangeData tmpData = null;
                            for (int j = 0;
                                itemList != null && 
                                j < itemList.Count; j++)
                            {
                                if (itemList[j] != null && itemList[j].exchangeData != null && itemList[j].exchangeData.index == i)
                                {
                                    tmpData = itemList[j].exchangeData;
                                    break;
                                }
                            }

                            // sourceItemId and sourceItemNum are paired by position. sourceItemNum
                            // must be at least as long as sourceItemId, because the count loop
                            // indexes both with the same j.
                            List<uint> sourceItems = tmpAddItem.sourceItemId;
                            List<uint> sourceNums = tmpAddItem.sourceItemNum;

                            if (sourceItems != null && 
                                sourceItems.Count > 0 &&
                                sourceNums != null && 
                                sourceNums.Count > 0)
                            {
                                // Each source item is checked against the online hero's backpack
                                // count. One shortfall clears itemEnough, though the loop keeps
                                // going.
                                bool itemEnough = true;
                                for (int j = 0; j < sourceItems.Count; j++)
                                {
                                    int nNum =
                                        Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(
                                            (int) sourceItems[j]);

                                    if (nNum < sourceNums[j])
                                    {
                                        itemEnough = false;;
                                    }
                                }

                                if (itemEnough)
                                {
                                    // No record means the item was never exchanged, so holding the
                                    // materials is enough. Otherwise the exchanges so far must
                                    // stay under maxCount.
                                    if (tmpData == null)
                                    {
                                        return true;
                                    }
                                    if (tmpData.echangeTimes < tmpAddItem.maxCount)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
                //直购
            else if (tmpComment.actTemplate == 7 && itemList != null)
            {
                // Claimable when the purchase has been paid at least once (chargeTimes > 0) and
                // fewer rewards have been taken than maxTakeTimes.
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i] != null)
                    {
                        var tmpGetItem = itemList[i].valueChargeData;
                        if (tmpGetItem != null)
                        {
                            var tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].valueCharge;
                            if (tmpGetItem.takeTimes < tmpAddItem.maxTakeTimes && 
                                tmpGetItem.chargeTimes > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                //超值限购
                if (tmpComment.actTemplate == 3)
                {
                    // && binds tighter than ||. So the hint is off when any progress exists or the
                    // player has opened the activity, and on only for an untouched, unopened one.
                    if (itemList != null && itemList.Count > 0 || 
                        activityHasClicked.Contains(id))
                    {
                        return false;
                    }
                    return true;
                }
                    //登录
                else if (tmpComment.actTemplate == 9 && itemList != null)
                {
                    // A day reward is claimable once loginDays reaches the configured day and it
                    // has not been taken (takeTimes <= 0).
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        var tmpGetItem = itemList[i] != null ? itemList[i].loginData : null;
                        if (tmpGetItem != null)
                        {
                            var tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].loginEntry;
                            if (tmpGetItem.loginDays >= tmpAddItem.day && 
                                tmpGetItem.takeTimes <= 0)
                            {
                                return true;
                            }
                        }
                    }
                }
                //充值领取
                else if (tmpComment.actTemplate == 12 && itemList != null)
                {
                    // Reads only the first progress record and the first config item, so the
                    // progress list must be non-empty.
                    var tmpGetItem = itemList[0].chargeRankData;
                    if (tmpGetItem != null)
                    {
                        uint awardCharge = tmpComment.actItems[0].chargeRankEntry.awardCharge;
                        // Seconds from the comment are added to 1970-01-01 08:00 UTC. The same
                        // base is used for every time field in this class, so end, backBegin and
                        // footUpTime are all measured on one scale against GetServerDateTime.
                        System.DateTime baseTimeZoneTime = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                        System.DateTime endTime = baseTimeZoneTime.AddSeconds(tmpComment.end);
                        var activityEndInterval = (uint)(endTime - Singleton<MiracleTime>.Instance.GetServerDateTime()).TotalSeconds;

                        // The reward shows only while more than endShowTime whole days remain,
                        // charge meets awardCharge and nothing was taken. Example: endShowTime 2
                        // needs over 172800 seconds left. With 50 hours (180000 s) left it passes;
                        // with 40 hours it fails.
                        if (activityEndInterval > (24 * 60 * 60) * tmpComment.endShowTime && 
                            tmpGetItem.totalCharge >= awardCharge && 
                            tmpGetItem.takeTimes == 0)
                        {
                            return true;
                        }
                    }
                }
                //返利
                else if (tmpComment.actTemplate == 13 && itemList != null)
                {
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        // Only records not yet taken (takeTimes == 0) are considered, and only
                        // once the server time has reached backBegin.
                        var tmpGetItem = itemList[i] != null ? itemList[i].backTicketData : null;
                        if (tmpGetItem != null && tmpGetItem.takeTimes == 0)
                        {
                            var canTake1 = false;
                            var canTake2 = false;
                            
                            //特殊情况，开服时间始终小于开服维护时间，那么领取条件还满足的情况下，忽略此处的判断篡改
                            if (Singleton<MiracleTime>.Instance.CurServerTime >=
                                tmpComment.backBegin)
                            {
                                System.DateTime oriT = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                                // This holds elapsed seconds since backBegin, not days; the
                                // division below turns it into a day count.
                                var actOpenDays =(int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - oriT.AddSeconds(tmpComment.backBegin)).TotalSeconds;
                                var azDays = tmpComment.actItems[(int) tmpGetItem.index].consumeEntry.day;
                                //开始计算开启活动第几天，而不是从0天开始，所以维护特殊处理+1
                                if (azDays > 0 && ((actOpenDays + 60*60*24)/86400) >= azDays)
                                {
                                    canTake1 = true;
                                }
                                // The consumption threshold comes from the first config item for
                                // every record, while the day comes from the record's own item;
                                // both must hold.
                                if (tmpGetItem.consume >= tmpComment.actItems[0].consumeEntry.ticketNum)
                                {
                                    canTake2 = true;
                                }
                                if (canTake1)
                                {
                                    if (canTake2)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                //年兽
                else if (tmpComment.actTemplate == 14)
                {
                    // Tells whether the time of day has passed fightEnd. Example: CurServerTime %
                    // 86400 = 72000 with fightEnd 70000 gives true. Without award state the flag
                    // stays false.
                    var bCommonTime = false;
                    if (MonsterNianAwardGetState != null)
                    {
                        bCommonTime = Singleton<MiracleTime>.Instance.CurServerTime % (24 * 3600) >
                        MonsterNianAwardGetState.fightEnd;
                    }
                    switch (getFlag)
                    {
                    /// 挑战    0
                    ///     提示：
                    /// 奖励    1 
                    ///     1. 已击败
                    ///     2. 未击败 -> 当时间到第二天的时候
                    ///     
                    /// 变身按钮 2
                    ///     不提示
                    case 0:
                        return false;
                    case 1:
                        {
                            if (MonsterNianAwardGetState == null)
                            {   
                                return false;
                            }
                            if (MonsterNianAwardGetState.bKillAll == 1) //直接返回已击败
                                return true;
                            else //未击败，到时间后提示
                                return bCommonTime;
                        }
                    case 2:
                        return false;
                    }
                }
                //每日活动触发
                else if (tmpComment.actTemplate == 16)
                {
                    // An opened activity gives no hint. Otherwise the first non-null record
                    // decides: takeTimes == 1 hides the hint and any other value shows it. An
                    // empty or missing list shows it.
                    if (activityHasClicked.Contains(id))
                    {
                        return false;
                    }
                    // Repeats the lookup made at the top of the method, so itemList here is the
                    // same list.
                    roleActivityCommentData.TryGetValue(id, out itemList);

                    if (itemList != null && itemList.Count > 0)
                    {
                        foreach (var rad in itemList)
                        {
                            if (rad != null)
                            {

                                if (rad.buyBuffData.takeTimes == 1)
                                {
                                    return false;
                                }
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                //天界回馈
                else if (tmpComment.actTemplate == 17)
                {
                    // Stores the progress list and comment for other readers, then returns the
                    // recall check. That check finds its own template 17 comment and progress
                    // rather than taking these values.
                    roleActivityItemDatas = itemList;
                    refluxCommont = tmpComment;
                    return IsHeroCanGetReCallReward();
                }
                //服务器首冲
                else if (tmpComment.actTemplate == 18)
                {
                    return false;
                }
                //消费有礼
                else if (tmpComment.actTemplate == 19)
                {
                    // Claimable when not yet taken, enough returning roles are counted for this
                    // item, and the online hero meets the item's pick level.
                    if (itemList != null)
                    {
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            var tmpGetItem = itemList[i] != null ? itemList[i].refluxGiftData : null;
                            if (tmpGetItem != null)
                            {
                                var tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].refluxGiftEntry;
                                if (tmpGetItem.takeTimes != 1 &&
                                    tmpGetItem.refluxRolesNum >= tmpAddItem.needRefluxRoleNum &&
                                    Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= tmpAddItem.pickLevel)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                //冲级比拼
                else if (tmpComment.actTemplate == 24)
                {
                    // Config items with minRank 0 are pure level targets. The others are rank
                    // bands that also need the settlement time footUpTime to have passed and the
                    // rank inside minRank..maxRank. Templates 25 to 29 below follow the same shape
                    // with other values.
                    if (itemList != null)
                    {
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            var tmpGetItem = itemList[i] != null ? itemList[i].levelRankData : null;

                            if (tmpGetItem != null)
                            {
                                LevelRankEntry tmpAddItem = tmpComment.actItems[(int) tmpGetItem.index].levelRankEntry;
                                if (tmpGetItem.takeTimes != 1)
                                {
                                    if (tmpAddItem.minRank == 0)
                                    {
                                        if (tmpGetItem.roleLevel >= tmpAddItem.roleLevel)
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        System.DateTime oriT = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                                        // Negative until the server time reaches base +
                                        // footUpTime; bInputTime gates every rank-band reward on
                                        // that moment.
                                        var inputTmeeSeconds =
                                            (int) (Singleton<MiracleTime>.Instance.GetServerDateTime() - oriT.AddSeconds(tmpComment.footUpTime)).TotalSeconds;
                                        var bInputTime = inputTmeeSeconds >= 0;
                                        if (bInputTime &&
                                            tmpGetItem.roleLevel >= tmpAddItem.roleLevel &&
                                            tmpGetItem.rank >= tmpAddItem.minRank && tmpGetItem.rank <= tmpAddItem.maxRank)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //装备强化
                else if (tmpComment.actTemplate == 25) {
                    if(itemList != null) {
                        for(int i = 0; i < itemList.Count; i++) {
                            EquipEnhanceRankItemData tmpGetItem = itemList[i] != null ? itemList[i].equipEnhanceRankData : null;
                            if(tmpGetItem != null) {
                                EquipEnhanceRankEntry tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].equipEnhanceRankEntry;
                                if(tmpGetItem.takeTimes != 1) {
                                    if(tmpAddItem.minRank == 0) {
                                        // totalStar is divided by 1000 with integer division
                                        // before comparing to the level. Example: totalStar 12500
                                        // gives 12, which meets a level 12 target but not 13.
                                        if(tmpGetItem.totalStar / 1000 >= tmpAddItem.level) {
                                            return true;
                                        }
                                    } else {
                                        System.DateTime baseTimeZoneTime = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                                        var inputTmeeSeconds = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - baseTimeZoneTime.AddSeconds(tmpComment.footUpTime)).TotalSeconds;
                                        var bInputTime = inputTmeeSeconds >= 0;
                                        if(bInputTime && tmpGetItem.totalStar / 1000 >= tmpAddItem.level && tmpGetItem.rank >= tmpAddItem.minRank && tmpGetItem.rank <= tmpAddItem.maxRank) {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //宝石等级
                else if (tmpComment.actTemplate == 26) {
                    if(itemList != null) {
                        for(int i = 0; i < itemList.Count; i++) {
                            EquipGemRankItemData tmpGetItem = itemList[i] != null ? itemList[i].equipGemRankData : null;
                            if(tmpGetItem != null) {
                                EquipGemRankEntry tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].equipGemRankEntry;
                                if(tmpGetItem.takeTimes != 1) {
                                    if(tmpAddItem.minRank == 0) {
                                        // Same shape as the level ranking, comparing the summed
                                        // gem totalLevel with gemLevel.
                                        if(tmpGetItem.totalLevel >= tmpAddItem.gemLevel) {
                                            return true;
                                        }
                                    } else {
                                        System.DateTime baseTimeZoneTime = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                                        var inputTmeeSeconds = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - baseTimeZoneTime.AddSeconds(tmpComment.footUpTime)).TotalSeconds;
                                        var bInputTime = inputTmeeSeconds >= 0;
                                        if(bInputTime && tmpGetItem.totalLevel >= tmpAddItem.gemLevel && tmpGetItem.rank >= tmpAddItem.minRank && tmpGetItem.rank <= tmpAddItem.maxRank) {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //宠物评分
                else if (tmpComment.actTemplate == 27) {
                    if(itemList != null) {
                        for(int i = 0; i < itemList.Count; i++) {
                            PetScoreRankItemData tmpGetItem = itemList[i] != null ? itemList[i].petScoreRankData : null;
                            if(tmpGetItem != null) {
                                PetScoreRankEntry tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].petScoreRankEntry;
                                if(tmpGetItem.takeTimes != 1) {
                                    if(tmpAddItem.minRank == 0) {
                                        // Compares totalPetScore with petScore, otherwise the same
                                        // as the other rank templates.
                                        if(tmpGetItem.totalPetScore >= tmpAddItem.petScore) {
                                            return true;
                                        }
                                    } else {
                                        System.DateTime baseTimeZoneTime = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                                        var inputTmeeSeconds = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - baseTimeZoneTime.AddSeconds(tmpComment.footUpTime)).TotalSeconds;
                                        var bInputTime = inputTmeeSeconds >= 0;
                                        if(bInputTime && tmpGetItem.totalPetScore >= tmpAddItem.petScore && tmpGetItem.rank >= tmpAddItem.minRank && tmpGetItem.rank <= tmpAddItem.maxRank) {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //羽翼评分
                else if (tmpComment.actTemplate == 28) {
                    if(itemList != null) {
                        for(int i = 0; i < itemList.Count; i++) {
                            WingScoreRankItemData tmpGetItem = itemList[i] != null ? itemList[i].wingScoreRankData : null;
                            if(tmpGetItem != null) {
                                WingScoreRankEntry tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].wingScoreRankEntry;
                                if(tmpGetItem.takeTimes != 1) {
                                    if(tmpAddItem.minRank == 0) {
                                        // Compares totalWingScore with wingScore, otherwise the
                                        // same as the other rank templates.
                                        if(tmpGetItem.totalWingScore >= tmpAddItem.wingScore) {
                                            return true;
                                        }
                                    } else {
                                        System.DateTime baseTimeZoneTime = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                                        var inputTmeeSeconds = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - baseTimeZoneTime.AddSeconds(tmpComment.footUpTime)).TotalSeconds;
                                        var bInputTime = inputTmeeSeconds >= 0;
                                        if(bInputTime && tmpGetItem.totalWingScore >= tmpAddItem.wingScore && tmpGetItem.rank >= tmpAddItem.minRank && tmpGetItem.rank <= tmpAddItem.maxRank) {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //世界充值排名榜
                else if (tmpComment.actTemplate == 29) {
                    if(itemList != null) {
                        for(int i = 0; i < itemList.Count; i++) {
                            WorldChargeRankItemData tmpGetItem = itemList[i] != null ? itemList[i].worldChargeRankData : null;
                            if(tmpGetItem != null) {
                                WorldChargeRankEntry tmpAddItem = tmpComment.actItems[(int)tmpGetItem.index].worldChargeRankEntry;
                                if(tmpGetItem.takeTimes != 1) {
                                    if(tmpAddItem.minRank == 0) {
                                        // Compares the role's chargeValue with the config
                                        // chargeValue. For rank bands the rank is used exactly as
                                        // the server sent it.
                                        if(tmpGetItem.chargeValue >= tmpAddItem.chargeValue) {
                                            return true;
                                        }
                                    }
                                    else {
                                        System.DateTime baseTimeZoneTime = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
                                        var inputTmeeSeconds = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - baseTimeZoneTime.AddSeconds(tmpComment.footUpTime)).TotalSeconds;
                                        var bInputTime = inputTmeeSeconds >= 0;
                                        if(bInputTime && tmpGetItem.chargeValue >= tmpAddItem.chargeValue && tmpGetItem.rank >= tmpAddItem.minRank && tmpGetItem.rank <= tmpAddItem.maxRank) {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Templates with no branch above never show a reward hint.
                    return false;
                }
            }
            
        }
        // Reached when the id or flag does not match, or when a branch found nothing claimable.
        return false;
    }

    //根据活动数据类型获取该条数据在列表中的位置
    public int GetRoleActivityItemsDataIndex(RoleActivityItemsData itemsNtfData)
    {
        // Returns the index of the sub-record that matches the record's type, or -1 for a type not
        // listed, which callers skip. The sub-record for a listed type must be present, or reading
        // its index throws. Type 21 records always go to position 0.
        int index = -1;
        switch (itemsNtfData.type)
        {
            case 7:
                index = (int)itemsNtfData.valueChargeData.index;
                break;
            case 3:
                index = (int)itemsNtfData.saleStoreEntry.index;
                break;
            case 2:
                index = (int)itemsNtfData.totalChargeEntry.index;
                break;
            case 6:
                index = (int)itemsNtfData.exchangeData.index;
                break;
            case 8:
                index = (int)itemsNtfData.cheapBoxData.index;
                break;
            case 9:
                index = (int)itemsNtfData.loginData.index;
                break;
            case 10:
                index = (int)itemsNtfData.chargeDaylyEntry.index;
                break;
            case 12:
                index = (int)itemsNtfData.chargeRankData.index;
                break;
            case 13:
                index = (int)itemsNtfData.backTicketData.index;
                break;
            case 21:
                index = 0;
                break;
            case 16:
                // Besides giving the index, a type 16 record replaces the shared buyBuffData, so
                // merely storing progress changes that field.
                buyBuffData = itemsNtfData.buyBuffData;
                index = (int)buyBuffData.index;
                break;
            case 22:
                index = (int)itemsNtfData.consumeRebatesData.index;
                break;
            case 19:
                index = itemsNtfData.refluxGiftData.index;
                break;
            case 17:
                index = (int)itemsNtfData.refluxData.index;
                break;
            case 24:
                index = (int)itemsNtfData.levelRankData.index;
                break;
            case 27:
                index = (int)itemsNtfData.petScoreRankData.index;
                break;
            case 28:
                index = (int)itemsNtfData.wingScoreRankData.index;
                break;
            case 25:
                index = (int)itemsNtfData.equipEnhanceRankData.index;
                break;
            case 26:
                index = (int)itemsNtfData.equipGemRankData.index;
                break;
            case 29:
                index = (int)itemsNtfData.worldChargeRankData.index;
                break;
        }
        return index;
    }

    //ACTIVITY_TYPE = 6  兑换活动
    //ACTIVITY_TYPE = 7  直购活动

    #region 从角色上线时接收的数据接口处理
    private uint _serverLastDay = 0;
    /// <summary>
    /// Inserts or overwrites by id, so a later entry with the same id wins and ids absent from the
    /// list keep their old entry. A null list is ignored. Each entry must be non-null, since its id
    /// is read.
    /// </summary>
    public void SetActivityCommentDict(List<ActivityComment> ietms)
    {
        if (ietms != null)
        {
            for (int i = 0, count = ietms.Count; i < count; i++)
            {
                activityCommentDict[ietms[i].id] = ietms[i];
            }
        }
    }
    
    //上线时处理活动数据
    public void SetRoleActivityCommentData(byte[] data)
    {
        // Login data replaces all progress, so the table is emptied before parsing. With null or
        // empty data it stays empty and no UI is refreshed.
        roleActivityCommentData.Clear();
        if (data != null && data.Length > 0)
        {
            uint vActivityID = 0;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
            {
                CmdActivityRoleActivityDataNtf cmdNtf = ProtoBuf.Serializer.Deserialize<CmdActivityRoleActivityDataNtf>(stream);
                // Kept so a later incremental notice carrying lastDay can tell whether the day has
                // changed.
                _serverLastDay = cmdNtf.lastDay;
                List<RoleActivityCommentData> datas = cmdNtf.data;
                for (int i = 0; i < datas.Count; i++)
                {
                    List<RoleActivityItemsData> ds = null;
                    // The table was just cleared, so a list is created the first time each
                    // activity id appears; repeated entries for that id merge into it. vActivityID
                    // ends as the last activity id that got a new list.
                    if (!roleActivityCommentData.TryGetValue(datas[i].activityId, out ds))
                    {
                        ds = new List<RoleActivityItemsData>();
                        vActivityID = datas[i].activityId;
                    }
                    for (int row = 0; row < datas[i].itemsData.Count; row++)
                    {
                        RoleActivityItemsData itemsNtfData = datas[i].itemsData[row];
                        int index = GetRoleActivityItemsDataIndex(itemsNtfData);
                        // Records are placed at their own index, with nulls padding any gap past
                        // the list end. Example: a list of 1 receiving index 3 appends null at 1
                        // and 2, then the record at 3. An index already inside the list is
                        // overwritten.
                        if (index != -1)
                        {
                            if (index < ds.Count)
                            {
                                ds[index] = itemsNtfData;
                            }
                            else
                            {
                                for (int k = ds.Count; k <= index; k++)
                                {
                                    if (k == index)
                                    {
                                        ds.Add(itemsNtfData);
                                    }
                                    else
                                    {
                                        ds.Add(null);
                                    }
                                }
                            }
                        }
                    }
                    roleActivityCommentData[datas[i].activityId] = ds;
                }
            }

            // Fires the first-activity event only for the last new activity id, and only when no
            // PlayerPrefs key exists yet for this role and id. Saving before publishing stops the
            // event from repeating on the next login.
            if (vActivityID > 0)
            {
                if (!PlayerPrefs.HasKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID + "FirstActivity" + vActivityID))
                {
                    SaveFirstActivityPlayerPrefs(vActivityID);
                    MiracleServerFirstActivityEvt evt = new MiracleServerFirstActivityEvt();
                    evt.ActivityId = vActivityID;
                    MiracleEventCenter.Instance.Publish(null, evt);
                }
            }
            

            // Open welfare or preference panels are redrawn so they show the new progress.
            if (MiracleUIManager.Instance != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWelfare_NeuServer))
            {
                var neuServer = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
                neuServer.UpdateShow();
            }
            if (MiracleUIManager.Instance != null &&
                MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreference))
            {
                var tmpPrefer = MiracleUIManager.Instance.GetUIRoot<MiracleUIPreference>(MiracleEnumType.UIType.UIPreference);
                tmpPrefer.UpdateShow();
            }
            // buyBuffData ends as the last non-null buy-buff record scanned, up to the first
            // activity whose list holds a record with takeTimes == 1. At that activity one event
            // is published and the scan stops.
            foreach (var kvp in roleActivityCommentData)
            {
                foreach (var act in kvp.Value)
                {
                    if (act != null && act.buyBuffData != null)
                    {
                        buyBuffData = act.buyBuffData;
                        DebugUtil.LogError("index：" + buyBuffData.index + " takeTimes:" + buyBuffData.takeTimes);
                    }
                }
                if (kvp.Value.Exists(s =>(s != null && s.buyBuffData != null && s.buyBuffData.takeTimes == 1)))
                {
                    DebugUtil.Log("更新UI状态，不可购买");
                    // The event carries vActivityID, the last new activity id, not necessarily the
                    // activity holding the buff record.
                    MiracleEventCenter.Instance.Publish(null, new MiracleServerSuperExperienceData()
                    {
                        ActivityId = vActivityID
                    });
                    break;
                }
            }
        }
    }
	
	#endregion
	
    //更新活动数据
    public void SetRoleActivityItemData(byte[] data)
    {
        // Applies one incremental notice for a single activity. Unlike the login path it keeps
        // existing records and only replaces the indexes it receives. Null or empty data does
        // nothing.
        if (data != null && data.Length > 0)
        {
            uint vActivityID = 0;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
            {
                CmdActivityRoleActivityItemDataNtf itemNtf = ProtoBuf.Serializer.Deserialize<CmdActivityRoleActivityItemDataNtf>(stream);
                // When the first record is type 21, a tip shows its takeTimes against the first
                // config item's maxCollectCount. The activity's comment must already be loaded for
                // this.
                if (itemNtf.itemData.Count > 0 && itemNtf.itemData[0].type == 21)
                {
                    ActivityComment vActivityComment =
                        Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityComment(itemNtf.actId);
                    
                   string tips =Singleton<MiracleLanguageManager>.Instance.GetText(7536,itemNtf.itemData[0].treasureBoxData.takeTimes,vActivityComment.actItems[0].treasureBoxEntry.maxCollectCount);
                   MiracleUIManager.Instance.OpenErrorTips(tips,true,false);
	            }
				// Order matters: the daily reset compares the previous _serverLastDay with today,
				// before it is overwritten by the new value.
				if (itemNtf.lastDaySpecified)
                {
                    NeedAllActivityDailyReset();
                    _serverLastDay = itemNtf.lastDay;
                }
                if (itemNtf.itemData.Count > 0)
                {
                    List<RoleActivityItemsData> ds = null;
                    // vActivityID is set only when this activity had no progress list yet, and
                    // that drives the first-activity event below.
                    if (!roleActivityCommentData.TryGetValue(itemNtf.actId, out ds))
                    {
                        ds = new List<RoleActivityItemsData>();
                        vActivityID = itemNtf.actId;
                    }
                    for (int i = 0, count = itemNtf.itemData.Count; i < count; i++)
                    {
                        RoleActivityItemsData itemsNtfData = itemNtf.itemData[i];
                        int index = GetRoleActivityItemsDataIndex(itemsNtfData);
                        // Same placement and null padding as the login path.
                        if (index != -1)
                        {
                            if (index < ds.Count)
                            {
                                ds[index] = itemsNtfData;
                            }
                            else
                            {
                                for (int k = ds.Count; k <= index; k++)
                                {
                                    if (k == index)
                                    {
                                        ds.Add(itemsNtfData);
                                    }
                                    else
                                    {
                                        ds.Add(null);
                                    }
                                }
                            }
                        }
                    }
                    roleActivityCommentData[itemNtf.actId] = ds;
                }
            }
            if (vActivityID > 0)
            {
                if (!PlayerPrefs.HasKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID + "FirstActivity" + vActivityID))
                {
                    SaveFirstActivityPlayerPrefs(vActivityID);
                    MiracleServerFirstActivityEvt evt = new MiracleServerFirstActivityEvt();
                    evt.ActivityId = vActivityID;
                    MiracleEventCenter.Instance.Publish(null, evt);
                }
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWelfare_NeuServer))
            {
                var neuServer = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
                neuServer.UpdateShow();
            }
            if (MiracleUIManager.Instance != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreference))
            {
                var tmpPrefer = MiracleUIManager.Instance.GetUIRoot<MiracleUIPreference>(MiracleEnumType.UIType.UIPreference);
                tmpPrefer.UpdateShow();
            }
            // Red points on the main game UI and the preference tips are refreshed only when its
            // function bar exists.
            MiracleUIGameUI gameUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            if (null != gameUIRoot && gameUIRoot.m_UIFunction != null)
            {
                gameUIRoot.m_UIFunction.SetServerNeuServerPointActive();
	            gameUIRoot.m_UIFunction.SetMarketPointActive();
                Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
            }
	     
            if (roleActivityCommentData != null)
            {
                // Unlike the login path, the break leaves only the inner loop. So one event is
                // published for each activity holding a record with takeTimes == 1, each carrying
                // vActivityID.
                foreach (var kvp in roleActivityCommentData)
                {
                    if (kvp.Value != null)
                    {
                        if (kvp.Value.Count > 0)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                            {
                                if (kvp.Value[i] != null)
                                {
                                    if (kvp.Value[i].buyBuffData != null && kvp.Value[i].buyBuffData.takeTimes == 1)
                                    {
                                        MiracleEventCenter.Instance.Publish(null, new MiracleServerSuperExperienceData()
                                        {
                                            ActivityId = vActivityID
                                        }); 
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Lets a recall reward item refresh after any progress change, when a callback is
            // registered.
            if (MiracleWelfareNeuServerRecallRewardItem.OnRewardGetCallback != null)
            {
                MiracleWelfareNeuServerRecallRewardItem.OnRewardGetCallback();
            }
            
        }
    }

    #region 通知活动信息

    public void CompareActivityIds(byte[] data)
    {
        // The raw ids payload is held until CompareActivityComment writes it to the cache file, so
        // the ids file and comments file are saved together.
        _ActivityIdsData = data;
        if (data != null && data.Length > 0)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
            {
                CmdActivityActivityIdsNtf cmdNtf = ProtoBuf.Serializer.Deserialize<CmdActivityActivityIdsNtf>(stream);
                CmdActivityActivityCommentReq req = new CmdActivityActivityCommentReq();
                bool bNeedSend = false;
                // A request is needed if any count differs, including notice ids against notice
                // versions and against the comment table size. With equal counts, each id must be
                // held, have the same version and have a loaded comment.
                if (cmdNtf.id.Count != m_activityIdList.Count ||
                    cmdNtf.version.Count != m_activityVersionDic.Count ||
                    cmdNtf.id.Count != cmdNtf.version.Count || 
                    activityCommentDict.Count != cmdNtf.id.Count)
                {
                    bNeedSend = true;
                }
                else
                {
                    for (int i = 0, count = cmdNtf.id.Count; i < count; i++)
                    {
                        if (!m_activityIdList.Contains(cmdNtf.id[i]) ||
                            !m_activityVersionDic.ContainsKey(cmdNtf.id[i]) ||
                            m_activityVersionDic[cmdNtf.id[i]] != cmdNtf.version[i] ||
                            !activityCommentDict.ContainsKey(cmdNtf.id[i]))
                        {
                            bNeedSend = true;
                            break;
                        }
                    }
                }
                if (bNeedSend)
                {
                    // The held id list becomes the notice's list and versions are rebuilt. An id
                    // without a version at its position gets none, which forces a request next
                    // time. The comment table is left as is until the reply arrives.
                    m_activityIdList = cmdNtf.id;
                    m_activityVersionDic.Clear();
                    for (int i = 0, count = cmdNtf.id.Count; i < count; i++)
                    {
                        if (i < cmdNtf.version.Count)
                        {
                            m_activityVersionDic.Add(cmdNtf.id[i], cmdNtf.version[i]);
                        }
                        req.id.Add(cmdNtf.id[i]);
                    }
                    if (req.id != null && req.id.Count > 0)
                    {
                        SendCmdActivityActivityCommentReq(req);
                    }
                }
                else
                {
                    // With nothing changed no request is sent, and MiracleUILuckyRoundData is
                    // asked to read its old comment data instead.
                    Singleton<MiracleUILuckyRoundData>.Instance.ReadActivityCommentOldData();
                }
            }
            //更新活动红点显示
            MiracleUIGameUI gameUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            if (null != gameUIRoot && gameUIRoot.m_UIFunction != null)
            {
                gameUIRoot.m_UIFunction.SetServerNeuServerObjcetActive(true);
                gameUIRoot.m_UIFunction.SetServerNeuServerPointActive();
	           gameUIRoot.m_UIFunction.SetMarketObjcetActive(true);
                gameUIRoot.m_UIFunction.SetMarketPointActive();
            }
        }
        else
        {
            // An empty notice deletes both cache files for this role, clears ids, versions and
            // comments, and hides the entry icons. Progress data is kept.
            if (System.IO.File.Exists(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityIdsName))
            {
                System.IO.File.Delete(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityIdsName);
            }
            if (System.IO.File.Exists(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityComments))
            {
                System.IO.File.Delete(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityComments);
            }
            m_activityIdList.Clear();
            m_activityVersionDic.Clear();
            activityCommentDict.Clear();
            //更新活动红点显示
            MiracleUIGameUI gameUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            if (null != gameUIRoot && gameUIRoot.m_UIFunction != null)
            {
                gameUIRoot.m_UIFunction.SetServerNeuServerObjcetActive(false);
	           gameUIRoot.m_UIFunction.SetMarketObjcetActive(false);
            }
        }
        // Open panels are redrawn after both empty and non-empty notices.
        if (MiracleUIManager.Instance != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWelfare_NeuServer))
        {
            var neuServer = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
            neuServer.UpdateShow();
        }
        if (MiracleUIManager.Instance != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreference))
        {
            var tmpPrefer = MiracleUIManager.Instance.GetUIRoot<MiracleUIPreference>(MiracleEnumType.UIType.UIPreference);
            tmpPrefer.UpdateShow();
        }
    }
    //请求活动详细信息
    public void SendCmdActivityActivityCommentReq(CmdActivityActivityCommentReq req)
    {
        // Serializes the request through BaseMessage with command number 6501, then sends it
        // through NetClient.
        byte[] data = BaseMessage.Instance.GetData<CmdActivityActivityCommentReq>(req , 6501);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void CompareActivityComment(byte[] data)
    {
        if (data != null && data.Length > 0)
        {
            // A non-empty reply replaces the whole comment table, so activities dropped by the
            // server disappear.
            activityCommentDict.Clear();
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
            {
                CmdActivityActivityCommentRes cmd = ProtoBuf.Serializer.Deserialize<CmdActivityActivityCommentRes>(stream);
                SetActivityCommentDict(cmd.acts);

                bool hasAct = false;
                // Comments with flag 3 feed MiracleUILuckyRoundData: begin, end and the first
                // item's turntableEntry are copied. If several match, the last one wins. Such a
                // comment needs at least one item.
                for (int i = 0; i < cmd.acts.Count; i++)
                {
                    if (cmd.acts[i].flag == 3)
                    {
                        hasAct = true;
                        Singleton<MiracleUILuckyRoundData>.Instance.startTime = cmd.acts[i].begin;
                        Singleton<MiracleUILuckyRoundData>.Instance.endTime = cmd.acts[i].end;
                        Singleton<MiracleUILuckyRoundData>.Instance.TurntableEntry = cmd.acts[i].actItems[0].turntableEntry;
                    }
                }
                // With no flag 3 comment, zero start and end times are written.
                if (!hasAct)
                {
                    DebugUtil.Log("<color=yellow>活动不存在，回调刷新转盘入口</color>");
                    Singleton<MiracleUILuckyRoundData>.Instance.startTime = 0;
                    Singleton<MiracleUILuckyRoundData>.Instance.endTime = 0;
                }
                // 刷新与幸运大转盘相关的显示
                if (MiracleUIFunction.OnLuckyRoundNtfCallback != null)
                {
                    MiracleUIFunction.OnLuckyRoundNtfCallback();
                }

                //更新活动红点显示
                MiracleUIGameUI gameUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                if (null != gameUIRoot && gameUIRoot.m_UIFunction != null)
                {
                    gameUIRoot.m_UIFunction.SetServerNeuServerObjcetActive(true);
                    gameUIRoot.m_UIFunction.SetServerNeuServerPointActive();
                    gameUIRoot.m_UIFunction.SetMarketObjcetActive(true);
                    gameUIRoot.m_UIFunction.SetMarketPointActive();
                }

                // The raw reply is saved per role so ReadActivityCommentOldData can rebuild the
                // table without a request.
                System.IO.File.WriteAllBytes(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityComments, data);
            }
        }
        else
        {
            // An empty reply deletes the comments cache, and the table keeps its old entries.
            System.IO.File.Delete(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityComments);
        }
        // The ids payload held by CompareActivityIds is written now, or the ids cache is deleted
        // if none was held. The holder is then cleared, so a later reply without a new notice
        // deletes that file.
        if (_ActivityIdsData != null)
        {
            System.IO.File.WriteAllBytes(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityIdsName, _ActivityIdsData);
        }
        else
        {
            System.IO.File.Delete(FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityIdsName);
        }
        _ActivityIdsData = null;
    }
    #endregion

    public ActivityComment GetActivityComment(uint id)
    {
        // Returns null for an unknown id.
        ActivityComment tmpActCom = null;
        activityCommentDict.TryGetValue(id, out tmpActCom);
        return tmpActCom;
    }

    /// <summary>
    /// Returns the id of the first comment with the flag in the dictionary's enumeration order, or
    /// 0 when none matches.
    /// </summary>
    public uint GetFirstId(uint flag = 1)
    {
        foreach (ActivityComment item in activityCommentDict.Values)
        {
            if (item.flag == flag)
            {
                return item.id;
            }
        }
        return 0;
    }

    public List<ActivityComment> GetActivityCommentList(uint flag = 1)
    {
        // A new list is built on each call, so callers may change it without touching the table.
        List<ActivityComment> tmpList = new List<ActivityComment>();
        foreach (ActivityComment item in activityCommentDict.Values)
        {
            if (item.flag == flag)
            {
                tmpList.Add(item);
            }
        }
        return tmpList;
    }

    public RoleActivityItemsData GetRoleActivityItemData(uint activityId , int index)
    {
        // Returns null when the activity has no progress, the index is past the list end, or the
        // slot is a padding null. index must not be negative, since only the upper bound is
        // checked.
        RoleActivityItemsData result = null;
        List<RoleActivityItemsData> itemList = null;
        if (roleActivityCommentData.TryGetValue(activityId, out itemList) &&
            itemList != null &&
            itemList.Count > index)
        {
            result = itemList[index];
        }
        return result;
    }

    #region 从文件中写入数据
    /// <summary>
    /// Raw ids payload held between CompareActivityIds and CompareActivityComment.
    /// </summary>
    private byte[] _ActivityIdsData = null;
    /// <summary>
    /// Both cache file names are prefixed with savepath and the online role id, so each role has
    /// its own pair.
    /// </summary>
    const string activityIdsName = "activityIds.bin";
    const string activityComments = "activityComments.bin";
    public void ReadActivityIdsOldData()
    {
        // Loads the cached ids only when none are held. Versions are added with Add, so the
        // version table must not already hold those ids, or Add throws. ReadData clears it first.
        if (m_activityIdList.Count <= 0)
        {
            byte[] data = null;
            string file = FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityIdsName;
            if (System.IO.File.Exists(file))
            {
                data = System.IO.File.ReadAllBytes(file);
            }
            if (data != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                {
                    CmdActivityActivityIdsNtf cmdNtf = ProtoBuf.Serializer.Deserialize<CmdActivityActivityIdsNtf>(stream);
                    m_activityIdList = cmdNtf.id;
                    for (int i = 0, count = cmdNtf.id.Count; i < count; i++)
                    {
                        if (i < cmdNtf.version.Count)
                        {
                            m_activityVersionDic.Add(cmdNtf.id[i], cmdNtf.version[i]);
                        }
                    }
                }
            }
        }
    }

    //从文件缓存里读取活动数据
    public void ReadActivityCommentOldData()
    {
        if (activityCommentDict != null)
        {
                byte[] data = null;
                string file = FileHelper.Instance.savepath + Singleton<MiracleHero>.Instance.onLineRoleID.ToString() + activityComments;
                if (System.IO.File.Exists(file))
                {
                    data = System.IO.File.ReadAllBytes(file);
                }
                if (data != null)
                {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                    {
                        CmdActivityActivityCommentRes cmdNtf = ProtoBuf.Serializer.Deserialize<CmdActivityActivityCommentRes>(stream);
                        // Cached comments merge into the table through SetActivityCommentDict,
                        // leaving other entries in place.
                        SetActivityCommentDict(cmdNtf.acts);
                    }
                }
        }
    }

    public void ReadData()
    {
        // Clearing first lets ReadActivityIdsOldData load, since it skips when ids exist, and
        // keeps its Add from colliding. Progress is not cached and stays empty until the login
        // notice.
        ClearData();
        ReadActivityIdsOldData();
        ReadActivityCommentOldData();
    }

    public void ClearData()
    {
        // Resets these five collections only. Public fields such as buyBuffData, getFlag,
        // reCallData and the monster state keep their values.
        m_activityIdList.Clear();
        m_activityVersionDic.Clear();
        activityCommentDict.Clear();
        roleActivityCommentData.Clear();
        activityHasClicked.Clear();
    }

    #endregion
	
    #region 根据当前读取的数据判断活动是否需要刷新
	
    /// <summary>
    /// 保存首次参加活动记录
    /// </summary>
    /// <param name="activityId"></param>
    public void SaveFirstActivityPlayerPrefs(uint activityId)
    {
        // The key is role id + "FirstActivity" + activity id. The first save writes 1 and any
        // later save writes 2, so 1 means the activity has been recorded exactly once.
        string strKey = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID + "FirstActivity" + activityId;
        if (!PlayerPrefs.HasKey(strKey))
        {
            PlayerPrefs.SetInt(strKey, 1);
        }
        else
        {
            PlayerPrefs.SetInt(strKey, 2);
        }
    }

    /// <summary>
    /// 是否是首次参加活动
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public int GetFirstActivityPlayerPrefs( uint activityId)
    {
        // Asking about a missing key creates it with 1, so the first query for an activity returns
        // 1.
        string strKey = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID + "FirstActivity" + activityId;
        if (!PlayerPrefs.HasKey(strKey))
        {
            SaveFirstActivityPlayerPrefs(activityId);
        }
        return PlayerPrefs.GetInt(strKey);
    }

    //根据活动ID获取活动类型
    public int GetActivityFlag(uint actId)
    {
        // 0 when the id has no comment.
        int result = 0;
        ActivityComment tmpComment = null;
        if (activityCommentDict.TryGetValue(actId , out tmpComment ))
        {
            result = (int)tmpComment.flag;
        }
        return result;
    }

    //判定某类型的活动是否有新开启的活动
    public bool isHaveFirstAct(uint flag)
    {
        // For each held id this reads the stored value, creating it with 1 if missing. It returns
        // true at the first id whose value is 1 and whose comment has the flag. The query writes
        // PlayerPrefs keys as a side effect.
        if (m_activityIdList.Count > 0)
        {
            for (int i = 0; i < m_activityIdList.Count; i++)
            {
                var firstAct = GetFirstActivityPlayerPrefs(m_activityIdList[i]) == 1 ? true : false;

                if (firstAct)
                {
                    ActivityComment tmpComment = null;
                    if (activityCommentDict.TryGetValue(m_activityIdList[i], out tmpComment) == true &&
                        tmpComment.flag == flag)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public void NeedAllActivityDailyReset()
    {
        // Only fields inside the records change, not the dictionary, so resetting while
        // enumerating its keys does not break the enumeration.
        foreach (var key in roleActivityCommentData.Keys)
        {
	        uint actId = key;
	        NeedActivityDailyReset(actId);
        }
    }

    //根据ID进行活动奖励重置
    public void NeedActivityDailyReset(uint actId)
    {
        // Id 0 is ignored. Counters are zeroed only when _serverLastDay is not today per
        // MiracleTime and the comment exists with dailyReset set.
        if (actId == 0)
        {
            return;
        }
        if (!Singleton<MiracleTime>.Instance.IsSameDay(_serverLastDay))
        {
            ActivityComment comment = null;
            if (!activityCommentDict.TryGetValue(actId, out comment) || comment == null || comment.dailyReset == false)
                return;
            List<RoleActivityItemsData> itemList = null;
            if (roleActivityCommentData.TryGetValue(actId, out itemList) && itemList != null)
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    RoleActivityItemsData getItems = itemList[i];
                    if (getItems != null)
                    {
                        // Sale store, rate loot, extra loot and login records keep their counters.
                        // Each listed count is zeroed when its sub-record exists, and types not
                        // listed are left alone.
                        switch ((ActivityType) getItems.type)
                        {
                            case ActivityType.ActivityType_SaleStore:
                                break;
                            case ActivityType.ActivityType_RateLoot:
                                break;
                            case ActivityType.ActivityType_ExtraLoot:
                                break;
                            case ActivityType.ActivityType_Login:
                                break;
                            case ActivityType.ActivityType_TotalCharge:
                                if (getItems.totalChargeEntry == null)
                                    break;
                                getItems.totalChargeEntry.takeTimes = 0;
                                break;
                            case ActivityType.ActivityType_Exchange:
                                if (getItems.exchangeData == null)
                                    break;
                                getItems.exchangeData.echangeTimes = 0;
                                break;
                            case ActivityType.ActivityType_ValueCharge:
                                if(getItems.valueChargeData == null)
                                    break;
                                getItems.valueChargeData.takeTimes = 0;
                                break;
                            case ActivityType.ActivityType_CheapBox:
                                if(getItems.cheapBoxData == null)
                                    break;
                                getItems.cheapBoxData.buyTimes = 0;
                                break;
                            case ActivityType.ActivityType_ChargeDaily:
                                if(getItems.chargeDaylyEntry == null)
                                    break;
                                getItems.chargeDaylyEntry.takeTimes = 0;
                                break;
                            case ActivityType.ActivityType_TreasureBox:
                                if(getItems.treasureBoxData == null)
                                    break;
                                getItems.treasureBoxData.takeTimes = 0;
                                break;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// //弹出开启直接进入的确认框
    /// </summary>
    public void OpenActivityBeginConfirmBox(uint id , uint flag)
    {
        //判断是否还是新手引导
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == false)
        {
            // Shown only when an online hero exists and is not in story mode. Confirming calls
            // ComfireEnter with the same id and flag; the cancel callback is null.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleUIManager.ConfirmBoxUI, Vector3.zero,
                delegate (MiracleConfirmBox box)
                {
                    var text = Singleton<MiracleLanguageManager>.Instance.GetText(6922);
                    box.ShowBox(text,
                        delegate ()
	                    { ComfireEnter(id, flag); }, null, false, null, false,
                        0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
                });
        }
    }

    public void OpenActivityBeginConfirmBoxSkyBox(uint id, uint flag)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null &&
    Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == false)
        {
            // Same confirm flow as OpenActivityBeginConfirmBox, differing only in the language
            // text id.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleUIManager.ConfirmBoxUI, Vector3.zero,
                delegate (MiracleConfirmBox box) {
                    var text = Singleton<MiracleLanguageManager>.Instance.GetText(7542);
                    box.ShowBox(text,
                        delegate ()
                        { ComfireEnter(id, flag); }, null, false, null, false,
                        0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
                });
        }
    }

    public void ComfireEnter(uint id, uint flag)
    {
        // Opens the welfare panel and, in its show callback, asks it to jump to the given activity
        // and flag.
        MiracleUIManager.Instance.ShowPanel<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer, Vector3.zero,
          delegate (MiracleUIWelfareNeuServer box)
          {
              box.LinkToTargetActivity(id, flag);
          });
    }

    #endregion

    //根据互动类型获取是否存在该类型活动
    public bool ContainsActivityCommentByType(uint activityType)
    {
        // Matches against actTemplate, the value IsHaveReward branches on, not against flag.
        foreach (var comment in activityCommentDict.Values)
        {
            if (comment.actTemplate == activityType)
            {
                return true;
            }
        }
        return false;
    }

    //是否有超级体验卡可用
    public bool isSuperExperienceBuffActive()
    {
        // True when any activity's progress holds a buy-buff record with takeTimes == 1. As a side
        // effect, while buyBuffEntery is unset, the first template 16 comment with a buy-buff
        // entry fills it.
        var result = false;
        foreach (var kvp in roleActivityCommentData)
        {
            if (kvp.Value.Exists(s =>(s!= null && s.buyBuffData != null && s.buyBuffData.takeTimes == 1)))
            {
                result = true;
                break;
            }
            
        }
        if (buyBuffEntery == null)
        {
            foreach (var kvp in activityCommentDict)
            {
                if (kvp.Value.actTemplate == 16 && kvp.Value.actItems.Count > 0 &&
                    kvp.Value.actItems[0].buyBuffEntry != null)
                {
                    buyBuffEntery = kvp.Value.actItems[0].buyBuffEntry;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// /回流系统接口
    /// </summary>
    public void OnCmdActivityRefluxDataReq()
    {
        CmdActivityRefluxDataReq cmd = new CmdActivityRefluxDataReq();

        // Sends a request with no fields set, under command number 6522.
        byte[] _REQ =  BaseMessage.Instance.GetData<CmdActivityRefluxDataReq>(cmd, 6522);
        Net.NetClient.Instance.SendData(_REQ, true);
    }

    public List<RoleActivityItemsData> roleActivityItemData = new List<RoleActivityItemsData>();

    /// <summary>
    /// Replaced by each reflux reply; IsHeroCanGetReCallReward counts its entries against the item
    /// conditions.
    /// </summary>
    public List<RecallData> reCallData = new List<RecallData>();

    public void OnCmdActivityRefluxDataRes(byte[] data)
    {
        // Replaces the recall list, lets a recall reward item refresh, then reruns the recall
        // check with red-point update. Its result is discarded.
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
        {
            CmdActivityRefluxDataRes cmdNtf = ProtoBuf.Serializer.Deserialize<CmdActivityRefluxDataRes>(stream);
            reCallData = cmdNtf.recallRoles;
            if (MiracleWelfareNeuServerRecallRewardItem.OnRewardGetCallback != null)
            {
                MiracleWelfareNeuServerRecallRewardItem.OnRewardGetCallback();
            }
            IsHeroCanGetReCallReward(true);
        }
    }

    /// <summary>
    /// Set by the template 17 branch of IsHaveReward.
    /// </summary>
    public List<RoleActivityItemsData> roleActivityItemDatas = new List<RoleActivityItemsData>();

    //召回回馈
    public bool IsHeroCanGetReCallReward(bool needUpdateRedPoint = false)
    {
        // Uses the first template 17 comment met in the table, together with its progress. If none
        // exists, comment stays the fresh object created here.
        ActivityComment comment = new ActivityComment();
        List<RoleActivityItemsData> itemList = null;
        foreach (var item in activityCommentDict)
        {
            if (item.Value.actTemplate == 17)
            {
                if (roleActivityCommentData.ContainsKey(item.Key))
                {
                    itemList = new List<RoleActivityItemsData>();
                    roleActivityCommentData.TryGetValue(item.Key, out itemList);
                }
                else
                {
                    itemList = null;
                }
                activityCommentDict.TryGetValue(item.Key, out comment);
                break;
            }
        }
        if (comment == null)
            return false;
        RefluxEntry entry = new RefluxEntry();
            if (comment.actItems.Count > 0)
            {
                // The three counters live outside the item loop, so matches accumulate across
                // unclaimed items of the same sub type. Example: a Level item needing 3 roles at
                // 50, then one needing 2 at 30, with recall roles at 60 and 40. The first item
                // reaches 1. The second reaches 2 at the first role and returns true.
                int level1 = 0;
                int level2 = 0;
                int powerCount = 0;
                for (int i = 0; i < comment.actItems.Count; i++)
                {
                    // Progress is read at the same position i as the config item; this lines up
                    // when refluxData.index matches config positions. Claimed items (takeTimes ==
                    // 1) are skipped.
                    entry = comment.actItems[i].refluxEntry;

                    //是否已领取
                    if (itemList != null && i < itemList.Count && itemList[i] != null && itemList[i].refluxData != null && itemList[i].refluxData.takeTimes == 1)
                    {
                        DebugUtil.Log(string.Format("index:{0} takeTime:{1}" , itemList[i].refluxData.index , itemList[i].refluxData.takeTimes));
                        continue;
                    }
                    // subType is compared with SubType cast to byte: 1 counts recall roles by
                    // level, 2 by VIP level, 3 by power. Other values count nothing.
                    if (entry.subType == (byte) (SubType.Level))
                    {
                        foreach (var recallData in Singleton<MiracleWelfareNeuServerData>.Instance.reCallData)
                        {
                            if (recallData.level >= entry.condition)
                            {
                                level1++;
                                if (level1 >= entry.needNum)
                                {
                                    // The red point is refreshed through MiracleGameManager's
                                    // GameUI, only on a true result and only when asked.
                                    if (needUpdateRedPoint)
                                    {
                                        MiracleGameManager.Instance.GameUI.m_UIFunction.SetMarketPointActive();
                                    }
                                    return true;
                                }
                                DebugUtil.Log("召回等级条件不足：" + entry.condition);
                            }
                        }
                    }
                    else if (entry.subType == (byte) (SubType.vipLevel))
                    {
                        foreach (var recallData in Singleton<MiracleWelfareNeuServerData>.Instance.reCallData)
                        {
                            if (recallData.vipLvel >= entry.condition)
                            {
                                level2++;
                                if (level2 >= entry.needNum)
                                {
                                    if (needUpdateRedPoint)
                                    {
                                        MiracleGameManager.Instance.GameUI.m_UIFunction.SetMarketPointActive();
                                    }
                                    return true;
                                }
                            }
                        }
                    }
                    else if (entry.subType == (byte) (SubType.Power))
                    {
                        foreach (var recallData in Singleton<MiracleWelfareNeuServerData>.Instance.reCallData)
                        {
                            if (recallData.power >= entry.condition)
                            {
                                powerCount++;
                                if (powerCount >= entry.needNum)
                                {
                                    if (needUpdateRedPoint)
                                    {
                                        MiracleGameManager.Instance.GameUI.m_UIFunction.SetMarketPointActive();
                                    }
                                    return true;
                                }
                            }
                        }
                    } 
                }
            }        
        // Reached when the comment has no items or no counter reached its needNum.
        return false;
    }

    //用于配置排行榜
    public Dictionary<uint, uint[]> maRankInfos = new Dictionary<uint, uint[]>();

    private uint[] tt = new uint[2];

    /// <summary>
    /// Values 1 to 3 are matched against refluxEntry.subType after a cast to byte.
    /// </summary>
    private enum SubType:byte
    {
        Level = 1 ,
        vipLevel,
        Power,
    }
}
