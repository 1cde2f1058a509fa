/*
 * Decodes server messages for online rewards, seven-day achievements, VIP, daily gifts, two
 * turntables and auctions, and writes the results into shared singletons such as MiracleHero's
 * online role, MiracleShopData, MiracleSevenAchieveUtil and MiracleUILuckyRoundData. Most handlers
 * wrap msg.data in a MemoryStream and deserialize one protobuf-net message type. The activity
 * handlers instead pass the raw bytes to MiracleWelfareNeuServerData. Shared state is updated
 * first, and only then are static UI callbacks invoked or MiracleEventCenter events published, so
 * listeners read the new values. Many UI refreshes also depend on whether a given UI type is
 * currently active.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;
using System.Linq;
///-------全局数据通知类---
public partial class MiracleGlobal : MonoBehaviour
{
    #region 在线奖励
    /// <summary>
    /// Applies the online-reward snapshot. If the OnlineReward function push is on, the server's
    /// fields are copied into the role. Otherwise local counting restarts from the current server
    /// time. Afterwards the method runs a day-window check, decides whether to show the gift
    /// indicator, and clears counters that belong to an earlier day.
    /// </summary>
    private void OnlineRewardDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdOnlineRewardDataNtf ntf = ProtoBuf.Serializer.Deserialize<CmdOnlineRewardDataNtf>(ms);
            // Only in this branch are the server's values trusted. The else branch ignores the
            // payload apart from receivedTimes, which is still passed to the panel further down.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnlineReward))
            {

                MiracleHero.Instance.OnLineHeroRole.openTime = ntf.openTime;
                MiracleHero.Instance.OnLineHeroRole.receivedTime = ntf.receivedTime;
                MiracleHero.Instance.OnLineHeroRole.receivedTimes = ntf.receivedTimes;
                MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = ntf.storedOnlineTime;
                MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime = ntf.lastEndStoreTime;
                // Records both the server time and Unity's realtimeSinceStartup at the moment this
                // snapshot is applied. The two values give later code a shared reference point.
                MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint = MiracleTime.Instance.CurServerTime;
                MiracleHero.Instance.OnLineHeroRole.effectTime = Time.realtimeSinceStartup;
                // The gift callback fires only while the main GameUI is active. Otherwise the new
                // values just sit on the role until some other code reads them.
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.GameUI))
                {
                    if (MiracleUIFunction.OnLineGiftCallBack != null)
                    {
                        MiracleUIFunction.OnLineGiftCallBack();
                    }
                }
            }
            else
            {
                // Opening time is set to now and every counter is zeroed, which starts the
                // online-reward cycle fresh from this moment.
                MiracleHero.Instance.OnLineHeroRole.openTime = MiracleTime.Instance.CurServerTime;
                MiracleHero.Instance.OnLineHeroRole.receivedTime = 0;
                MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
                MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = 0;
                MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime = 0;
                DebugUtil.Log(string.Format("<color=red>开启时间：{0} 上次领取时间: {1} 已领取的次数: {2} 在线时长(s)：{3} 上次记录在线时长时间：{4} </color>", ToolHelper.Instance.ConverToLocalTime(MiracleHero.Instance.OnLineHeroRole.openTime), ToolHelper.Instance.ConverToLocalTime(MiracleHero.Instance.OnLineHeroRole.receivedTime), MiracleHero.Instance.OnLineHeroRole.receivedTimes, MiracleHero.Instance.OnLineHeroRole.storedOnlineTime, ToolHelper.Instance.ConverToLocalTime(MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime)));

                MiracleHero.Instance.OnLineHeroRole.effectTime = Time.realtimeSinceStartup;
            }
            // Day numbers come from whole seconds divided by 86400, plus one. For example, server
            // time 172800 gives day 3 and openTime 86400 gives day 2. diffDay is then 3 - 2 + 1 =
            // 2. Opening today gives 1.
            int intToday = (int)MiracleTime.Instance.CurServerTime / (24 * 60 * 60) + 1;
            int intRecordDay = (int)MiracleHero.Instance.OnLineHeroRole.openTime / (24 * 60 * 60) + 1;
            int diffDay = intToday - intRecordDay + 1;
            // When the opening day is more than three days away in either direction, the handler
            // stops here. That skips the indicator logic and every reset below.
            if (Mathf.Abs(diffDay) > 3)
            {
                return;
            }
            // The list is filled only inside the same-day branch. On the other paths it stays
            // empty, so listRecord.Count is 0 in the later comparisons.
            List<OnlineRewardInfo> listRecord = new List<OnlineRewardInfo>();
            // The panel is told the server's receivedTimes only when an online-gift panel instance
            // exists.
            if (MiracleUIOnlineGift.Instance)
            {
                MiracleUIOnlineGift.Instance.ReconnnectServerModifyLeftTime((int)ntf.receivedTimes);
            }
            // This branch runs if either the last claim or the opening time falls on today.
            if (MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.receivedTime)
                || MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.openTime))
            {
                // Collects the distinct config rows whose day is 1. Their position in the list,
                // which follows the dictionary's enumeration order, is used as the tier index and
                // compared with receivedTimes.
                Dictionary<int, OnlineRewardInfo> records = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;
                foreach (KeyValuePair<int, OnlineRewardInfo> r in records)
                {
                    if (r.Value.day == 1 && !listRecord.Contains(r.Value))
                    {
                        listRecord.Add(r.Value);
                    }
                }
                bool isCan = false;
                for (int i = 0; i < listRecord.Count; i++)
                {
                    // && binds tighter than ||. So a tier qualifies when it is the next unclaimed
                    // one and stored time exceeds its totalTime, or when the static isCanGetGift
                    // flag is set. Example: receivedTimes 2, storedOnlineTime 1300 and
                    // listRecord[2].totalTime 1200 give true. An empty list never enters the loop.
                    if ((ntf.receivedTimes == i) && (ntf.storedOnlineTime > listRecord[i].totalTime)
                        || MiracleUIOnlineGift.isCanGetGift)
                    {
                        isCan = true;
                        break;
                    }
                }
                if (isCan)
                {
                    if (MiracleGameManager.Instance.GameUI != null)
                    {
                        // Turns on the first child of the alternate button as an indicator, but
                        // only if GameUI exists. The welfare event is published either way.
                        MiracleGameManager.Instance.GameUI.m_UIFunction.m_BtnAlternate02.transform.GetChild(0).gameObject.SetActive(true);
                    }
                    MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());
                }
            }
            else if((MiracleHero.Instance.OnLineHeroRole.receivedTimes != listRecord.Count) && !MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.receivedTime))
            {
                MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
            }
            // This check runs on every path that gets past the day window. Example: the same-day
            // branch found 4 rows, receivedTimes is 2, and lastEndStoreTime was yesterday, so
            // stored time and count both return to 0.
            if ((MiracleHero.Instance.OnLineHeroRole.receivedTimes != listRecord.Count)
                && !MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime))
            {
                MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = 0;
                MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
            }
            // Resets the counters when receivedTimes is exactly 4 and the last stored-time record
            // was not today.
            if (MiracleHero.Instance.OnLineHeroRole.receivedTimes == 4 && !MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime))
            {
                MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = 0;
                MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
            }
        }
    }
    /// <summary>
    /// Applies a claim response. The role's timing fields and giftId are overwritten first, then
    /// the online-gift panel gets the full response, and isCanGetGift is cleared so the data
    /// notification stops forcing the indicator.
    /// </summary>
    private void OnlineRewardGetRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdOnlineRewardGetRes res = ProtoBuf.Serializer.Deserialize<CmdOnlineRewardGetRes>(ms);
            MiracleHero.Instance.OnLineHeroRole.receivedTime = res.receivedTime;
            MiracleHero.Instance.OnLineHeroRole.receivedTimes = res.receivedTimes;
            MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = res.storedOnlineTime;
            MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime = res.lastEndStoreTime;
            MiracleHero.Instance.OnLineHeroRole.giftId = res.infoId;
            MiracleUIOnlineGift.Instance.GetRewardCallback(res);
            Dictionary<int, OnlineRewardInfo> records = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;
            MiracleUIOnlineGift.isCanGetGift = false;
            // Only these three infoId values clear the panel's checkOver flag.
            if ((res.infoId == 6) || (res.infoId == 12) || (res.infoId == 18))
            {
                MiracleUIOnlineGift.checkOver = false;
            }
            // Compares the claimed infoId with the number of online-reward config rows. For
            // example, with 24 rows, infoId 24 publishes the event carrying true, while any other
            // id publishes it with a null payload.
            if (res.infoId == records.Count)
            {
                MiracleEventCenter.Instance.Publish<MiracleOnlineGiftEvt>(null, new MiracleOnlineGiftEvt(true));
            }
            else
            {
                MiracleEventCenter.Instance.Publish<MiracleOnlineGiftEvt>(null, null);
            }
            MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());
        }
    }
    #endregion

    #region 七日奖励通知
    /// <summary>
    /// IsActiveOpen is set before deserializing, so the flag is already true even if decoding the
    /// payload throws. openTime and the achievement list are then taken from the message as they
    /// are.
    /// </summary>
    private void SevenAchieveDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            MiracleSevenAchieveUtil.Instance.IsActiveOpen = true;
            CmdSevenAchieveDataNtf ntf = ProtoBuf.Serializer.Deserialize<CmdSevenAchieveDataNtf>(ms);
            MiracleSevenAchieveUtil.Instance.opentime = ntf.openTime;
            MiracleSevenAchieveUtil.Instance.SevenDayAchieves = ntf.sevenAchieve;

        }
    }
    private void SevenAchieveGetRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdSevenAchieveGetRes res = ProtoBuf.Serializer.Deserialize<CmdSevenAchieveGetRes>(ms);
            // Updates one achievement, identified by day and type, then tells listeners to
            // refresh.
            MiracleSevenAchieveUtil.Instance.UpdateAchievement(res.day, res.type);
            MiracleEventCenter.Instance.Publish<MiracleUpdateSevenAchieve>(null, new MiracleUpdateSevenAchieve());
        }
    }

    private void SevenAchieveUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdSevenAchieveUpdateNtf ntf = ProtoBuf.Serializer.Deserialize<CmdSevenAchieveUpdateNtf>(ms);
            // Pairs day[i] with dayAchieve[i], so the two lists must line up by index. The loop
            // length comes from day.Count alone.
            for (int i = 0; i < ntf.day.Count; i++)
            {
                MiracleSevenAchieveUtil.Instance.UpdateAchievement((int)ntf.day[i], ntf.dayAchieve[i]);
            }
            MiracleEventCenter.Instance.Publish<MiracleUpdateSevenAchieve>(null, new MiracleUpdateSevenAchieve());
            // Unlike the single-claim response, this batch update also publishes the welfare
            // refresh.
            MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());
        }
    }
    #endregion

    #region vip
    private void OnCmdVipExpChangeNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdVipExpChangeNtf ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdVipExpChangeNtf>(ms);
            // The server's experience value is cast to uint before being stored.
            MiracleShopData.Instance.VipExp = (uint)ntf.vipExp;
            MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());
        }
    }
    /// <summary>
    /// Applies a new VIP level. The level is set first, because the tips reset and the VipInfo
    /// lookup run after it. Then arena, tip and event listeners are notified, and the method
    /// returns early for levels above the buyable maximum.
    /// </summary>
    private void OnCmdVipLevelChangeNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdVipLevelChangeNtf ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdVipLevelChangeNtf>(ms);
            MiracleHero.Instance.OnLineHeroRole.vip = ntf.vipLevel;
            MiracleHero.Instance.OnLineHeroRole.ResetCheckVipTipsList(true);
            VipPrivilegeInfo mVipInfo = MiracleHero.Instance.OnLineHeroRole.VipInfo;
            // The arena's lastDefeatTime is zeroed only when the privilege row has
            // arenaCDTimeRemove equal to 1 and arena data has been received.
            if (mVipInfo != null && mVipInfo.arenaCDTimeRemove == 1 && MiracleArenaMessage.Instance.ArenaMessage != null)
            {
                MiracleArenaMessage.Instance.ArenaMessage.instance.lastDefeatTime = 0;
            }
            if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
            {
                MiracleGameManager.Instance.GameUI.m_EventTips.NewSplitTime();
            }
            MiracleEventCenter.Instance.Publish<MiracleCmdVipLevelCahangeNtfEvt>(null, new MiracleCmdVipLevelCahangeNtfEvt());
            if (MiracleUIPetCombination.OnVipLevelChange != null)
            {
                MiracleUIPetCombination.OnVipLevelChange();
            }
            // Example: if vipCanBuyMaxLevel is 10 and the new level is 11, the handler returns.
            // That skips the daily-gift reset, the preference tips and the last two events.
            if (MiracleHero.Instance.OnLineHeroRole.vip > ToolHelper.Instance.vipCanBuyMaxLevel)
            {
                return;
            }
            // Reaching nextVipCanBuyLevel clears DailyGifPanleHasOpened and invokes the
            // first-charge callback, if one is registered.
            if (MiracleHero.Instance.OnLineHeroRole.vip >= ToolHelper.Instance.nextVipCanBuyLevel)
            {
                MiracleUIFunction.DailyGifPanleHasOpened = false;
                if (MiracleUIWelfareDiscount.OnFirstChargeCallBack != null)
                {
                    MiracleUIWelfareDiscount.OnFirstChargeCallBack();
                }
            }
            if (MiracleUIPreferenceMessage.Instance != null)
            {
                MiracleUIPreferenceMessage.Instance.SetPreferenceTips();
            }
            MiracleEventCenter.Instance.Publish<MiracleUIPerferenceEvt>(null, new MiracleUIPerferenceEvt());
            MiracleEventCenter.Instance.Publish<MiracleSettingActive>(null, null);
        }

    }

    ///获取充值
    private void OnCmdVipBuyGiftRes(Net.NetMsg msg)
    {
        // The response only replaces vipGiftFlag and announces the change. Level and experience
        // are left untouched.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdVipBuyGiftRes ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdVipBuyGiftRes>(ms);
            MiracleHero.Instance.OnLineHeroRole.vipGiftFlag = ntf.vipGiftFlag;
            MiracleEventCenter.Instance.Publish<MiracleCmdVipBuyGiftResEvt>(null, new MiracleCmdVipBuyGiftResEvt());
        }
    }
    ///获取充值数据
    private void OnCmdVipDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Full VIP snapshot: level, experience and gift flags are all overwritten together.
            // Here ResetCheckVipTipsList receives false, whereas the level-change handler passes
            // true.
            Proto.CmdVipDataNtf ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdVipDataNtf>(ms);
            MiracleHero.Instance.OnLineHeroRole.vip = ntf.vipLevel;
            MiracleShopData.Instance.VipExp = (uint)ntf.vipExp;
            MiracleHero.Instance.OnLineHeroRole.vipGiftFlag = ntf.vipGiftFlag;
            MiracleHero.Instance.OnLineHeroRole.ResetCheckVipTipsList(false);
            MiracleEventCenter.Instance.Publish<MiracleCmdVipDataNtfEvt>(null, new MiracleCmdVipDataNtfEvt());
        }
    }
    #endregion
    #region ---每日礼包 -----
    /// <summary>
    /// Rebuilds the daily-gift purchase table. Every config row whose server-level range contains
    /// the role's ServerLevel adds its giftType with the value false. The server's buy records then
    /// overwrite the flags for known ids only.
    /// </summary>
    private void OnCmdDailyGiftDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdVipDailyGiftDataNtf ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdVipDailyGiftDataNtf>(ms);
            MiracleUIFunction.allRecords.Clear();

            // Both bounds are inclusive. For example, ServerLevel 50 matches a row with
            // minServerLv 40 and maxServerLv 60, and also one with 50 and 50. The query is
            // evaluated when the foreach below enumerates it.
            IEnumerable<KeyValuePair<int, DailyGiftInfo>> dic = from s in InfoMgr<DailyGiftInfo>.Instance.InfoDic where ((s.Value.minServerLv <= MiracleHero.Instance.OnLineHeroRole.ServerLevel) && (s.Value.maxServerLv >= MiracleHero.Instance.OnLineHeroRole.ServerLevel)) select s;
            foreach (KeyValuePair<int, DailyGiftInfo> pair in dic)
            {
                MiracleUIFunction.allRecords.Add(pair.Value.giftType, false);
            }
            for (int i = 0; i < ntf.buyRecords.Count; i++)
            {
                // Buy records whose id is not in the filtered table are skipped silently.
                if (MiracleUIFunction.allRecords.ContainsKey(ntf.buyRecords[i].id))
                {
                    MiracleUIFunction.allRecords[ntf.buyRecords[i].id] = ntf.buyRecords[i].buyFlag;
                    DebugUtil.Log("已购买更新状态:" + MiracleUIFunction.allRecords[ntf.buyRecords[i].id]);
                }
            }
            if (Singleton<MiracleUIPreferenceMessage>.Instance != null)
            {
                Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
            }
        }
    }
    #endregion
    #region  双旦转盘
    private void TurnTableInfoRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The item list is cleared before decoding, so it stays empty if deserialization
            // throws.
            MiracleHero.Instance.OnLineHeroRole.TurntableItems.Clear();
            CmdTurntableInfoRes res = ProtoBuf.Serializer.Deserialize<CmdTurntableInfoRes>(ms);
            MiracleHero.Instance.OnLineHeroRole.TurntableItems.AddRange(res.items);
            MiracleHero.Instance.OnLineHeroRole.freeTimes = (int)res.FreeTimes;
            MiracleHero.Instance.OnLineHeroRole.refreshTime = (int)res.RefreshTimes;
            // A LastResetTime of 0 keeps the previous reset time instead of overwriting it.
            if (res.LastResetTime != 0)
                MiracleHero.Instance.OnLineHeroRole.lastResetTime = res.LastResetTime;
            DebugUtil.Log(string.Format("<color=red>免费次数：{0} Count：{1} TimeStartPoint: {2} TimeScamp：{3} item.count:{4} refreshTime:{5}</color>", res.FreeTimes, res.Data.Count, ToolHelper.Instance.ConverToLocaltime(res.LastResetTime), res.LastResetTime, res.items.Count, MiracleHero.Instance.OnLineHeroRole.refreshTime));

            // These callbacks fire in a fixed order after all role fields are set. Each one runs
            // only if registered.
            if (MiracleUILotto.OnTurntableInfoResCallback != null)
            {
                MiracleUILotto.OnTurntableInfoResCallback();
            }
            if (MiracleUILotto.OnSingleGetCallBack != null)
            {
                MiracleUILotto.OnSingleGetCallBack();
            }
            if (MiracleUIFunction.OnLottoRedPointChanged != null)
            {
                MiracleUIFunction.OnLottoRedPointChanged();
            }
            if (MiracleUILotto.OnPriceCahngeCallBack != null)
            {
                MiracleUILotto.OnPriceCahngeCallBack();
            }
        }
    }

    private void TempBagListRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemTempBagListRes res = ProtoBuf.Serializer.Deserialize<CmdItemTempBagListRes>(ms);
            // The lotto's temporary bag is replaced completely by the server's list, not merged
            // with it.
            MiracleUILotto.TempItemBag.Clear();
            MiracleUILotto.TempItemBag.AddRange(res.TempBag);
        }
    }
    #endregion 

    #region 新功能服务器活动数据
    /// <summary>
    /// 活动ID通知
    /// </summary>
    /// <param name="msg"></param>
    private void ActivityIdsNtf(NetMsg msg)
    {
        // These activity handlers do no decoding themselves. The raw bytes go straight to
        // MiracleWelfareNeuServerData, which parses and compares them.
        Singleton<MiracleWelfareNeuServerData>.Instance.CompareActivityIds(msg.data);
    }

    private void RoleActivityIdsNtf(NetMsg msg)
    {
        Singleton<MiracleWelfareNeuServerData>.Instance.SetRoleActivityCommentData(msg.data);
    }

    private void RoleActivityItemDataNtf(NetMsg msg)
    {
        Singleton<MiracleWelfareNeuServerData>.Instance.SetRoleActivityItemData(msg.data);
    }

    /// <summary>
    /// 活动通知
    /// </summary>
    /// <param name="msg"></param>
    private void ActivityCommentRes(NetMsg msg)
    {
        Singleton<MiracleWelfareNeuServerData>.Instance.CompareActivityComment(msg.data);
    }
    /// <summary>
    /// 召唤活动
    /// </summary>
    /// <param name="msg"></param>
    public void OnCmdActivityRefluxDataRes(NetMsg msg)
    {
        // This handler is public, unlike the other message handlers here, and forwards its bytes
        // in the same way.
        Singleton<MiracleWelfareNeuServerData>.Instance.OnCmdActivityRefluxDataRes(msg.data);

    }
    #endregion

    #region 幸运翻盘
    /// <summary>
    /// Push variant of the lucky-round record. Free uses, total uses and history are replaced, and
    /// the draw-record callback always fires. The single-get callback fires only while the
    /// lucky-round UI is active.
    /// </summary>
    private void OnActivityTurntableRecordNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdActivityTurntableRecordNtf ntf = ProtoBuf.Serializer.Deserialize<CmdActivityTurntableRecordNtf>(ms);
            DebugUtil.Log(string.Format("<color=red>ActivityTurntableRecordNtf use Times:{0} </color>",ntf.times));
            Singleton<MiracleUILuckyRoundData>.Instance.freeTimes = ntf.freetimes;
            Singleton<MiracleUILuckyRoundData>.Instance.totalTimes = ntf.times;
            Singleton<MiracleUILuckyRoundData>.Instance.historyRecorder = ntf.data;
            if (MiracleUILuckyRound.OnDrawRecordCallBack != null)
            {
                MiracleUILuckyRound.OnDrawRecordCallBack();
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILuckyRound))
            {
                if (MiracleUILuckyRound.OnSingleGetCallBack != null)
                {
                    MiracleUILuckyRound.OnSingleGetCallBack();
                }
            }
            if (MiracleUIFunction.OnLuckyRoundNtfCallback != null)
            {
                MiracleUIFunction.OnLuckyRoundNtfCallback();
            }
        }
    }
    /// <summary>
    /// Response variant of the same record. The difference is that the single-get callback fires
    /// only when times is 0, and still only while the lucky-round UI is active.
    /// </summary>
    private void OnActivityTurntableRecordRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdActivityTurntableRecordRes ntf = ProtoBuf.Serializer.Deserialize<CmdActivityTurntableRecordRes>(ms);
            DebugUtil.Log(string.Format("<color=yellow>Already use freeTimes:{0} historyRecord count:{1}</color>",ntf.times, ntf.data.Count));
            Singleton<MiracleUILuckyRoundData>.Instance.freeTimes = ntf.freetimes;
            Singleton<MiracleUILuckyRoundData>.Instance.totalTimes = ntf.times;
            Singleton<MiracleUILuckyRoundData>.Instance.historyRecorder = ntf.data;
            if (MiracleUILuckyRound.OnDrawRecordCallBack != null)
            {
                MiracleUILuckyRound.OnDrawRecordCallBack();
            }
            if (ntf.times == 0)
            {
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILuckyRound))
                {
                    if (MiracleUILuckyRound.OnSingleGetCallBack != null)
                    {
                        MiracleUILuckyRound.OnSingleGetCallBack();
                    }
                }
            }
            if (MiracleUIFunction.OnLuckyRoundNtfCallback != null)
            {
                MiracleUIFunction.OnLuckyRoundNtfCallback();
            }
        }
    }
    #endregion

    #region 拍卖协议
    private void AuctionRoleDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdAuctionGuildAuctionDataNtf msgTemp = ProtoBuf.Serializer.Deserialize<CmdAuctionGuildAuctionDataNtf>(ms);
            // The active auction list is replaced by the message's list as a whole.
            MiracleShopData.Instance.Actives = msgTemp.actives;

        }
    }

    private void MyAuctionRoleDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdAuctionMyAuctionDataNtf msgTemp = ProtoBuf.Serializer.Deserialize<CmdAuctionMyAuctionDataNtf>(ms);
            MiracleShopData.Instance.MyAuctions = msgTemp.auctions;
            // Sorts the stored list in place by ascending auctionTime, so the earliest auction
            // comes first.
            MiracleShopData.Instance.MyAuctions.Sort((a, b) => { return a.auctionTime.CompareTo(b.auctionTime); });
            // The button state is refreshed only while the auction UI is open and its manager has
            // been assigned.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue))
            {
                if (null != MiracleShopData.Instance.auctionHouseManager)
                {
                    MiracleShopData.Instance.auctionHouseManager.ControlMyVendueBtnState();
                }
            }
        }
    }

    private void AuctionUpdateActiveNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdAuctionUpdateActiveNtf msgTemp = ProtoBuf.Serializer.Deserialize<CmdAuctionUpdateActiveNtf>(ms);
            // The data is always updated. The bonus view is redrawn only while the auction UI is
            // active and CurShowType is 1.
            MiracleShopData.Instance.UpdateActive(msgTemp.active);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue))
            {
                if (null != MiracleShopData.Instance.auctionHouseManager && MiracleShopData.Instance.auctionHouseManager.CurShowType == 1)
                    MiracleShopData.Instance.auctionHouseManager.UpdateMyBouns();
            }
        }
    }

    private void AuctionUpdateCompeteNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdAuctionUpdateCompeteNtf msgTemp = ProtoBuf.Serializer.Deserialize<CmdAuctionUpdateCompeteNtf>(ms);
            // A new competing bid is written into both the personal and the general auction lists.
            // Then, when CurShowType is 1, the visible rows for that id are redrawn in both views.
            MiracleShopData.Instance.UpdateMyAuctions(msgTemp.id, msgTemp.competePrice, msgTemp.competeRoleId, msgTemp.competeRoleName);
            MiracleShopData.Instance.UpdateAuctions(msgTemp.id, msgTemp.competePrice, msgTemp.competeRoleId, msgTemp.competeRoleName);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue))
            {
                if (null != MiracleShopData.Instance.auctionHouseManager && MiracleShopData.Instance.auctionHouseManager.CurShowType == 1)
                {
                    MiracleShopData.Instance.auctionHouseManager.Update_AuctionItemList(msgTemp.id);
                    MiracleShopData.Instance.auctionHouseManager.Update_MyItemList(msgTemp.id);
                }
            }
        }
    }

    private void AuctionMyAuctionUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdAuctionMyAuctionUpdateNtf msgTemp = ProtoBuf.Serializer.Deserialize<CmdAuctionMyAuctionUpdateNtf>(ms);
            DebugUtil.Log("AuctionMyAuctionAddNtf 6604 增加我的拍卖通知" + msgTemp.auctions.Count);

            // Upserts by id: an existing entry with the same id is removed, then the new one is
            // appended. Example: if id 7 is already held, the old entry leaves and the new one is
            // added at the end, and the sort below moves it into auctionTime order.
            for (int i = 0; i < msgTemp.auctions.Count; i++)
            {
                if (null != MiracleShopData.Instance.GetMyAuctions(msgTemp.auctions[i].id))
                {
                    MiracleShopData.Instance.MyAuctions.Remove(MiracleShopData.Instance.GetMyAuctions(msgTemp.auctions[i].id));
                }
                MiracleShopData.Instance.MyAuctions.Add(msgTemp.auctions[i]);
            }
            // The list is re-sorted after every batch so that appended entries follow the same
            // order as the full-list handler.
            MiracleShopData.Instance.MyAuctions.Sort((a, b) => { return a.auctionTime.CompareTo(b.auctionTime); });
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue))
            {
                if (null != MiracleShopData.Instance.auctionHouseManager)
                {
                    MiracleShopData.Instance.auctionHouseManager.ControlMyVendueBtnState();
                }
            }
        }
    }

    private void AuctionMyAuctionDelNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdAuctionMyAuctionDelNtf ntf = ProtoBuf.Serializer.Deserialize<CmdAuctionMyAuctionDelNtf>(ms);
            for (int i = 0; i < ntf.delIds.Count; i++)
            {
                // Find runs immediately inside the loop, so the lambda reads the current i. Ids
                // with no matching entry are only logged, and nothing else happens.
                AuctionEntry auctionEntry = MiracleShopData.Instance.MyAuctions.Find((a) =>
                {
                    return ntf.delIds[i] == a.id;
                });
                if (null != auctionEntry)
                {
                    DebugUtil.Log("MyAuctions Remove " + ntf.delIds[i]);
                    MiracleShopData.Instance.MyAuctions.Remove(auctionEntry);
                }
                else
                {
                    DebugUtil.Log("MyAuctions cant Remove " + ntf.delIds[i]);
                }
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue))
            {
                if (null != MiracleShopData.Instance.auctionHouseManager)
                {
                    MiracleShopData.Instance.auctionHouseManager.ControlMyVendueBtnState();
                }
            }
        }
    }

    private void WatchAuctionListRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdAuctionWatchAuctionListRes msgTemp = ProtoBuf.Serializer.Deserialize<CmdAuctionWatchAuctionListRes>(ms);
            DebugUtil.Log("AuctionAuctionListRes auctionClass " + msgTemp.auctionClass + " actId " + msgTemp.actId + " Count " + msgTemp.auctions.Count);
            // The numeric class and activity id are cast to their enums. The message's auction
            // list replaces AuctionsList directly, and the visible list is rebuilt only when
            // CurShowType is 1.
            MiracleShopData.Instance.auctionClass = (AuctionClass)msgTemp.auctionClass;
            MiracleShopData.Instance.actId = (AuctionActiveType)msgTemp.actId;
            MiracleShopData.Instance.AuctionsList = msgTemp.auctions;
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue))
            {
                if (null != MiracleShopData.Instance.auctionHouseManager && MiracleShopData.Instance.auctionHouseManager.CurShowType == 1)
                    MiracleShopData.Instance.auctionHouseManager.Update_AuctionItemList();
            }
        }
    }
    #endregion
}
