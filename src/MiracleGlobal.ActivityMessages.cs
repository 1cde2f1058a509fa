/*
 * Handlers for server responses and notifications. Each one decodes a NetMsg byte payload with
 * protobuf-net into a Proto command and stores the result in a shared singleton store: trade
 * market, daily activity, new-server welfare, sign-in, seven-day gift or alliance data. It then
 * refreshes a UI panel or publishes a MiracleEventCenter event. The singletons are the state these
 * handlers share. Full snapshots (ActiveInfoRes, ActiveScoreInfoNtf, SignDataNtf) rebuild or
 * replace stored data, while incremental messages patch entries in place, so they depend on a
 * snapshot having arrived first.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using System.IO;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Net.Sockets;
using Proto;
using UnityEngine;
using Net;

public partial class MiracleGlobal : MonoBehaviour {

    /// <summary>
    /// Caches one page of another seller's market entries under its market class and page number.
    /// It updates the current view state, looks up the class's config row, then opens the auction
    /// house panel and steers it to the item in ntf.marketId.
    /// </summary>
    void MarkeDirectlyListRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketDirectlyListRes>(ms);
            // OthersSalingItem is a two-level map: market class to page number to entry list. Each
            // response fills or overwrites exactly one page cell.
            if (Singleton<MiracleTradeData>.Instance.OthersSalingItem.ContainsKey(ntf.marketClass))
            {
                if (Singleton<MiracleTradeData>.Instance.OthersSalingItem[ntf.marketClass].ContainsKey(ntf.page))
                {
                    // Remove followed by Add replaces a cached page; a bare Add would throw on a
                    // page key that already exists. Example: class 3 already holds page 2, so a
                    // new page 2 response swaps in the new list.
                    Singleton<MiracleTradeData>.Instance.OthersSalingItem[ntf.marketClass].Remove(ntf.page);
                    Singleton<MiracleTradeData>.Instance.OthersSalingItem[ntf.marketClass].Add(ntf.page, ntf.entry);
                }
                else
                {
                    Singleton<MiracleTradeData>.Instance.OthersSalingItem[ntf.marketClass].Add(ntf.page, ntf.entry);
                }

                Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage[ntf.marketClass] = ntf.maxPage;
            }
            else
            {
                // First page seen for this market class, so the inner page map is created with
                // just this page.
                Dictionary<int, List<Proto.MarketEntry>> temp = new Dictionary<int, List<Proto.MarketEntry>>();
                temp.Add(ntf.page, ntf.entry);

                // The page-count map is tested separately because it can hold a class that the
                // item map does not, and Add would throw on that duplicate.
                Singleton<MiracleTradeData>.Instance.OthersSalingItem.Add(ntf.marketClass, temp);
                if (!Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage.ContainsKey(ntf.marketClass))
                {
                    Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage.Add(ntf.marketClass, ntf.maxPage);
                }
                else
                {
                    Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage[ntf.marketClass] = ntf.maxPage;
                }
            }

            // The current page, total and class are set from this response on every path, so the
            // panel always shows the page that just arrived.
            Singleton<MiracleTradeData>.Instance.CurPage = ntf.page;
            Singleton<MiracleTradeData>.Instance.TotalPage = ntf.maxPage;
            Singleton<MiracleTradeData>.Instance.MainClassID = ntf.marketClass;

            int mainClass = 0;
            int subClass = 0;
            // Linear scan of the market config that stops at the first row whose id equals the
            // class. If no row matches, mainClass and subClass stay 0 and CanFlitPage keeps its
            // previous value.
            var enumer = InfoMgr<MarketInfo>.Instance.InfoDic.GetEnumerator();
            while (enumer.MoveNext())
            {
                if (enumer.Current.Value.id == Singleton<MiracleTradeData>.Instance.MainClassID)
                {
                    // Paging is enabled only when flipOver is exactly 1.
                    Singleton<MiracleTradeData>.Instance.CanFlitPage = enumer.Current.Value.flipOver == 1;
                    mainClass = enumer.Current.Value.mainClass;
                    subClass = enumer.Current.Value.subClass;
                    break;
                }
            }

            // The callback runs once the panel is available and uses ntf, mainClass and subClass
            // captured from this call.
            MiracleUIManager.Instance.ShowPanel<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse, Vector3.zero, (trade) =>
            {
                // showType 0 maps to panel mode 2 and ShowPubUnPubParList(false); any other
                // showType maps to mode 1 and true.
                trade.ShowPanle(ntf.showType == 0?2:1,false, 0, true);
                trade.m_Market.ShowPubUnPubParList(ntf.showType == 0 ? false : true);
                // The menu is selected by the config's main/sub class, then refreshed, then the
                // item is focused by grid id. Focusing relies on the selection made just before
                // it.
                trade.m_Market.DelyToSelectItem(mainClass, subClass);
                trade.m_Market.RefreshMenu(1);
                trade.m_Market.ShowMarketItemByGridID(ntf.marketId);
            });

        }
    }

    /// <summary>
    /// Replaces the list of market classes and their sale counts with the server's list.
    /// </summary>
    void MarkeSaleCountRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketSaleCountRes>(ms);
            Singleton<MiracleTradeData>.Instance.MarketClassList.Clear();
            // Clear acts on the list held before the reassignment.
            Singleton<MiracleTradeData>.Instance.MarketClassList = ntf.marketClassInfo;

            // The panel is refreshed only when the auction house root exists; otherwise the new
            // list is read the next time it opens.
            var uiMana = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
            if (uiMana != null)
            {
                uiMana.m_Market.UpdateItemParInfo();
            }
        }
    }

    /// <summary>
    /// Stores only the server's last market update time; no UI is touched.
    /// </summary>
    void MarkeUpdateTimeRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketUpdateTimeRes>(ms);
            Singleton<MiracleTradeData>.Instance.MarketLastUpdateTime = ntf.lastUpdateTime;
        }
    }

    /// <summary>
    /// Full daily-activity snapshot. It resets the total score, rebuilds the per-activity map and
    /// claim data, stamps the local time, then opens the daily reward panel.
    /// </summary>
    void ActiveInfoRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActiveInfoRes>(ms);
            Singleton<MiracleDailyActiveData>.Instance.TotalScore = ntf.totalScore;
            // The map is cleared first so activities missing from this snapshot do not linger, and
            // so Add does not collide with old keys.
            Singleton<MiracleDailyActiveData>.Instance.ActiveDataDic.Clear();

            // id and activeData are parallel lists paired by index. Example: id [4,7] with
            // activeData [a,b] gives {4:a, 7:b}. activeData must be at least as long as id, and a
            // repeated id makes Add throw.
            for (int i = 0; i < ntf.id.Count; i++)
            {
                Singleton<MiracleDailyActiveData>.Instance.ActiveDataDic.Add(ntf.id[i], ntf.activeData[i]);
            }
            Singleton<MiracleDailyActiveData>.Instance.TakeData = ntf.takeData;
            // realtimeSinceStartup counts seconds since app start and ignores timeScale, so later
            // code can measure elapsed real time from this stamp.
            Singleton<MiracleDailyActiveData>.Instance.LastTime = Time.realtimeSinceStartup;

            MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero, (daily) =>
            {
                daily.ShowPanle(1, null);
                // The award event is published after the panel has been set to page 1, so
                // subscribers see the panel in its refreshed state.
                MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
            });
        }
    }

    /// <summary>
    /// Updates only the claimed-reward data, then redraws the reward boxes and publishes the award
    /// event.
    /// </summary>
    void ActiveTakeAwardRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActiveTakeAwardRes>(ms);
            Singleton<MiracleDailyActiveData>.Instance.TakeData = ntf.takeData;

            // The panel is used straight from GetUIRoot, so this response is expected only while
            // the daily reward panel exists.
            var daily = MiracleUIManager.Instance.GetUIRoot<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward);
            daily.UpdateRewardBoxItems();
            MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
        }
    }

    /// <summary>
    /// 获取充值排行返回
    /// </summary>
    /// <param name="msg"></param>
    void ActivityGetChargeRankRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityGetChargeRankRes>(ms);
            // The whole response is stored for the welfare panel to read. The panel is redrawn
            // only if it exists, and Show2 runs only when the recharge-rank page is the one
            // currently showing.
            Singleton<MiracleWelfareNeuServerData>.Instance.chargeRankRes = ntf;

            MiracleUIWelfareNeuServer mana = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
            if (mana != null)
            {
                mana.UpdateShow();
                // The as-cast yields null when another welfare page is current, which skips Show2.
                MiracleWelfareNeuServerRechargeRank item = mana.currentWelfare as MiracleWelfareNeuServerRechargeRank;
                if (item != null)
                {
                    item.Show2();
                }
            }
        }
    }

    /// <summary>
    /// 领取充值红包返回
    /// </summary>
    /// <param name="msg"></param>
    void ActivityGetChargeRankRewardNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The claim count is written into the stored activity data even when the welfare panel
            // is closed; only the redraw depends on the panel.
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityGetChargeRankRewardNtf>(ms);
            MiracleUIWelfareNeuServer mana = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
            if (ntf != null)
            {
                // Looks up the stored item data for this activity id with a second argument of 0
                // and then writes through it, so the lookup must return an entry.
                Proto.RoleActivityItemsData activityData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(ntf.actId, 0);
                activityData.chargeRankData.takeTimes = ntf.takeTimes;
                if (mana != null)
                {
                    MiracleWelfareNeuServerRechargeRank item = mana.currentWelfare as MiracleWelfareNeuServerRechargeRank;
                    if (item != null)
                    {
                        // The panel is redrawn before GetReward receives the new claim count.
                        mana.UpdateShow();
                        item.GetReward(ntf.takeTimes);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 金鸡领奖返回
    /// </summary>
    /// <param name="msg"></param>
    public void ActivityGetMonsterYearAwardRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Only the claim flag is stored. The panel is redrawn only when the monster-year page
            // is the current welfare page.
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityGetMonsterYearAwardRes>(ms);
            MiracleUIWelfareNeuServer mana = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
            if (ntf != null)
            {
                Singleton<MiracleWelfareNeuServerData>.Instance.getFlag = ntf.flag;
                if (mana != null)
                {
                    MiracleWelfareNeuServerMonsterNian item = mana.currentWelfare as MiracleWelfareNeuServerMonsterNian;
                    if (item != null)
                    {
                        mana.UpdateShow();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 金鸡霸主界面信息返回
    /// </summary>
    /// <param name="msg"></param>
    public void ActivityGetMonsterYearInfoRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The whole info response is kept on the store, and Show2 is called only when the
            // monster-year page is current.
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityGetMonsterYearInfoRes>(ms);
            MiracleUIWelfareNeuServer mana = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
            if (ntf != null)
            {
                Singleton<MiracleWelfareNeuServerData>.Instance.MonsterYearInfoRes = ntf;
                if (mana != null)
                {
                    MiracleWelfareNeuServerMonsterNian item = mana.currentWelfare as MiracleWelfareNeuServerMonsterNian;
                    if (item != null)
                    {
                        item.Show2();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 金鸡领取礼包返回
    /// </summary>
    /// <param name="msg"></param>
    public void ActivityGetMonsterYearAwardInfoRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Stores both the award-state response and its flag. getFlag is also written by
            // ActivityGetMonsterYearAwardRes, so whichever response arrives last decides its
            // value.
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityGetMonsterYearRewardInfoRes>(ms);
            MiracleUIWelfareNeuServer mana = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
            if (ntf != null)
            {
                Singleton<MiracleWelfareNeuServerData>.Instance.MonsterNianAwardGetState = ntf;
                Singleton<MiracleWelfareNeuServerData>.Instance.getFlag = ntf.flag;
                if (mana != null)
                {
                    MiracleWelfareNeuServerMonsterNian item = mana.currentWelfare as MiracleWelfareNeuServerMonsterNian;
                    if (item != null)
                    {
                        mana.UpdateShow();
                    }
                }
            }
        }

    }

    /// <summary>
    /// 金鸡霸户开启推送
    /// </summary>
    /// <param name="msg"></param>
    public void ActivityMonsterYearBeginNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityMonsterYearBeginNtf>(ms);
            if (ntf != null)
            {
                // Does not touch the UI directly; the data store opens the confirm box from the
                // activity id and flag.
                Singleton<MiracleWelfareNeuServerData>.Instance.OpenActivityBeginConfirmBox(ntf.actId, ntf.actFlag);
            }
        }
    }


    /// <summary>
    /// Incremental update: sets the new total and inserts or overwrites one activity entry.
    /// TakeData and LastTime are left as the last snapshot set them.
    /// </summary>
    void ActiveScoreUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActiveScoreUpdateNtf>(ms);
            Singleton<MiracleDailyActiveData>.Instance.TotalScore = ntf.totalScore;
            // The Add branch runs only for unseen ids, so no duplicate-key exception can occur.
            if (Singleton<MiracleDailyActiveData>.Instance.ActiveDataDic.ContainsKey(ntf.id))
            {
                Singleton<MiracleDailyActiveData>.Instance.ActiveDataDic[ntf.id] = ntf.activeData;
            }
            else
            {
                Singleton<MiracleDailyActiveData>.Instance.ActiveDataDic.Add(ntf.id, ntf.activeData);
            }
            MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
        }
    }

    void ActiveScoreInfoNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Same rebuild as ActiveInfoRes, paired by index over id and activeData, but it opens
            // no panel and only publishes the award event.
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActiveScoreInfoNtf>(ms);
            Singleton<MiracleDailyActiveData>.Instance.TotalScore = ntf.totalScore;
            Singleton<MiracleDailyActiveData>.Instance.TakeData = ntf.takeData;
            Singleton<MiracleDailyActiveData>.Instance.ActiveDataDic.Clear();
            for (int i = 0; i < ntf.id.Count; i++)
            {
                Singleton<MiracleDailyActiveData>.Instance.ActiveDataDic.Add(ntf.id[i], ntf.activeData[i]);
            }
            Singleton<MiracleDailyActiveData>.Instance.LastTime = Time.realtimeSinceStartup;
            MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
        }
    }

    void ActiveShareDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActiveShareDataNtf>(ms);
            // Stores only the last share time.
            Singleton<MiracleDailyActiveData>.Instance.LastShareTime = ntf.lastShareTime;
        }
    }

    /// <summary>
    /// 有梦想排行榜请求返回
    /// </summary>
    /// <param name="msg"></param>
    public void ActivityWorldRankMyRankNumRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityGetWorldRankNumRes>(ms);
            MiracleUIWelfareNeuServer mana = MiracleUIManager.Instance.GetUIRoot<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer);
            if (ntf != null)
            {
                // A fresh two-slot array per activity holds the rank number at index 0 and the
                // player's own value at index 1. Example: rankNum 5 and myValue 1200 store [5,
                // 1200].
                uint[] info = new uint[2];
                info[0] = ntf.rankNum;
                info[1] = ntf.myValue;
                // Insert or overwrite, so a repeat response for the same actId replaces its array
                // instead of throwing.
                if (Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos.ContainsKey(ntf.actId))
                {
                    Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[ntf.actId] = info;
                }
                else
                {
                    Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos.Add(ntf.actId, info);
                }

                // Any current welfare page triggers a redraw, whatever its type.
                if (mana != null && mana.currentWelfare != null)
                {
                    mana.UpdateShow();
                }
            }
        }
    }

    /// <summary>
    /// 有梦想排行榜列表请求返回
    /// </summary>
    /// <param name="msg"></param>
    public void ActivitySmpRankListInfosRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityGetWorldRankListRes>(ms);
            if (ntf != null)
            {
                // Nothing is stored here. The entry list, the player's value and the activity id
                // are handed to event subscribers in one MiracleLeadBroadInfo.
                MiracleEventCenter.Instance.Publish(null, new MiracleLeadBroadInfo(ntf.actId, ntf.entryList, ntf.myValue));
            }
        }
    }

    void SignDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdSignDataNtf>(ms);
            // A new MiracleSignMessage built from the sign fields replaces SignInfo outright.
            // SignExtraNtf and SignRewardRes later modify this object in place.
            MiracleSignMessage data = new MiracleSignMessage();
            data.Data2Message(ntf.sign.extraTimes, ntf.sign.signTime, ntf.sign.signTimes, ntf.sign.item);
            Singleton<MiracleWelfareMessage>.Instance.SignInfo = data;
            MiracleEventCenter.Instance.Publish<MiracleSignUpdateEvt>(null, new MiracleSignUpdateEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateWelfare());
        }
    }

    void SignExtraNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdSignExtraNtf>(ms);
            // Written in place, so SignInfo must already have been set by SignDataNtf.
            Singleton<MiracleWelfareMessage>.Instance.SignInfo.extraTimes = ntf.extraTimes;
            MiracleEventCenter.Instance.Publish<MiracleSignUpdateEvt>(null, new MiracleSignUpdateEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateWelfare());
        }
    }

    void SignRewardRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdSignRewardRes>(ms);
            // The reward fields are merged only when a sign record exists; both events are
            // published either way.
            if (Singleton<MiracleWelfareMessage>.Instance.SignInfo != null)
            {
                UpdateData(ntf, Singleton<MiracleWelfareMessage>.Instance.SignInfo);
            }
            MiracleEventCenter.Instance.Publish<MiracleSignUpdateEvt>(null, new MiracleSignUpdateEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateWelfare());
        }
    }
    /// <summary>
    /// Copies only the fields protobuf-net flags as present through their *Specified properties, so
    /// an omitted field keeps its old value instead of falling to 0. Example: a response carrying
    /// only signTimes=6 sets signTimes to 6 and leaves extraTimes and signTime unchanged.
    /// </summary>
    void UpdateData(CmdSignRewardRes data, MiracleSignMessage message)
    {
        if (data.extraTimesSpecified)
        {
            message.extraTimes = data.extraTimes;
        }

        if (data.signTimeSpecified)
        {
            message.signTime = data.signTime;
        }

        if (data.signTimesSpecified)
        {
            message.signTimes = data.signTimes;
        }
    }

    void SevenRewardDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdSevenRewardDataNtf>(ms);
            // The gift record is created on first use so Data2Message always has a target.
            if(Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo==null)
            {
				Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo = new MiracleDaysGift();
            }
            // This snapshot also passes openTime; the claim response below calls the overload
            // without it.
            Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.Data2Message(ntf.receivedTime,ntf.receivedTimes, ntf.openTime);
            MiracleEventCenter.Instance.Publish<MiracleDayGiftEvt>(null, new MiracleDayGiftEvt());
        }
    }

    void SevenRewardGetRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdSevenRewardGetRes>(ms);
            if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo == null)
            {
                Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo = new MiracleDaysGift();
            }
            // Only the received time and count from the claim are passed in.
            Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.Data2Message(ntf.receivedTime, ntf.receivedTimes);
            MiracleEventCenter.Instance.Publish<MiracleDayGiftEvt>(null, new MiracleDayGiftEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateWelfare());
            // Beyond the gift and welfare events, a server-login event is also published after a
            // claim.
            MiracleEventCenter.Instance.Publish(null, new MiracleServerLoginEvt());
        }
    }

    /// <summary>
    /// 帮派列表返回
    /// </summary>
    /// <param name="msg"></param>
	void AllienceListRes(NetMsg msg)
    {
        // Caches one page of the guild list by page number and records the page bounds. It then
        // opens the alliance panel on first use or updates the existing one.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdGuildListRes>(ms);
            Singleton < MiracleAllienceData > . Instance.MaxPageIndex = ntf . maxPage ;
            Singleton < MiracleAllienceData > . Instance.CurPageIndex = ntf . page ;
            // Remove then Add replaces a page already cached, as in the market cache.
            if(Singleton < MiracleAllienceData > . Instance.AllienceData . ContainsKey(ntf . page)) Singleton < MiracleAllienceData > . Instance.AllienceData . Remove(ntf . page);
            Singleton < MiracleAllienceData > . Instance.AllienceData . Add(ntf . page , ntf . guildList);

            // A null manager means the panel has not been opened through this path. The callback
            // stores the manager reference that later alliance handlers use, then refreshes it.
            if(null == Singleton < MiracleAllienceData > . Instance.allienceManager)
            {
                MiracleUIManager . Instance . ShowPanel< MiracleUIAllienceManager > ( MiracleEnumType . UIType . UIAlliance , Vector3.zero , (allienceManager) =>
                 {
                     Singleton < MiracleAllienceData > . Instance.allienceManager = allienceManager;
                     Singleton < MiracleAllienceData > . Instance.allienceManager . RefreshAllience();
                 } );
            }
            else
            {
                MiracleUIManager . Instance . ShowGameObject ( MiracleEnumType . UIType . UIAlliance );
                // Three cases: the create view is active, so its list is refilled with the current
                // page; the alliance root is inactive, so the create view is activated, its menu
                // reset and its list filled; otherwise the whole panel refreshes and the create
                // view's flags are reset.
                if(Singleton < MiracleAllienceData > . Instance.allienceManager . m_Create.gameObject.activeInHierarchy)
                {
                    Singleton < MiracleAllienceData > . Instance.allienceManager.m_Create.UpdateAllienceList ( Singleton < MiracleAllienceData > . Instance.GetAllienceDataByCurPageIndex () , true );
                }
                else if(false == MiracleUIManager . Instance . GetUIRoot< MiracleUIAllienceManager > ( MiracleEnumType . UIType . UIAlliance ).gameObject.activeInHierarchy)
                {
                    Singleton < MiracleAllienceData > . Instance.allienceManager . m_Create.gameObject.SetActive ( true );
                    Singleton < MiracleAllienceData > . Instance.allienceManager . m_Create.ControlAllienceCreateMenu ( null );
                    Singleton < MiracleAllienceData > . Instance.allienceManager . m_Create.UpdateAllienceList ( Singleton < MiracleAllienceData > . Instance.GetAllienceDataByCurPageIndex () , true );
                }
                else
                {
                    Singleton < MiracleAllienceData > . Instance.allienceManager.RefreshAllience () ;
                    Singleton < MiracleAllienceData > . Instance.allienceManager . m_Create.CloseAlliencePanel = false;
                    Singleton < MiracleAllienceData > . Instance.allienceManager . m_Create.ControlBtnState ( false ) ;
                }
            }
        }
    }

    /// <summary>
    /// 帮派查找返回
    /// </summary>
    /// <param name="msg"></param>
    void AllienceFindRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdGuildFindRes>(ms);
            // Logs how many guilds the search found.
            DebugUtil . Log ( "3304 帮派查找返回 " + ntf . foundList . Count );
            // Search results go straight to the create view's list without being cached in
            // AllienceData. allienceManager must already have been set by AllienceListRes.
            Singleton < MiracleAllienceData > . Instance.allienceManager . m_Create . UpdateAllienceList ( ntf . foundList , true ) ;
        }
    }

    /// <summary>
    /// 帮派创建返回
    /// </summary>
    /// <param name="msg"></param>
    void AllienceCreateSucRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdGuildCreateSucRes>(ms);
            // If the list panel is open, its cached data is cleared and the panel hidden before
            // the guild info opens.
            if(MiracleUIManager . Instance.UIIsActive(MiracleEnumType . UIType . UIAlliance))
            {
                Singleton < MiracleAllienceData > . Instance.ClearData () ;
                MiracleUIManager . Instance . HidePanel ( MiracleEnumType . UIType . UIAlliance );
            }

            Singleton < MiracleAllienceData > . Instance.OpenAllienceInfo ( null ) ;
            // After a guild is created, manor data and city-war info are requested, and a
            // localized tip is shown by its text id.
            Singleton < MiracleAllienceData > . Instance . SendAllenceManor_DataReq ();
            Singleton < MiracleAllienceData > . Instance.SendLuoLanCityWarInfoMsg () ;
            MiracleUIManager . Instance.OpenErrorTips ( Singleton < MiracleLanguageManager > . Instance.GetText ( 5045 ) , true , false );
        }
    }

    /// <summary>
    /// 帮派基本信息通知
    /// </summary>
    /// <param name="msg"></param>
    void AllienceBaseInfoNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdGuildBaseInfoNtf>(ms);
            // Membership is read before CurAllenceInfo is overwritten so a join or leave can be
            // detected below.
            bool haveAlliencePre = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence . CurAllenceInfo = ntf.baseInfo;

            //0普通、1限制、2申请
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.NeedCondition = (null == ntf.baseInfo) ? true : (0 == ntf.baseInfo.limitType) ? false : true;

            // The info panel is refreshed only while it is active and its reference is set.
            if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType . UIType . UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
            {
                Singleton<MiracleAllienceData> . Instance.allienceInfo.UpdateAllienceByType(null);
            }

            //SDK信息传送
            if ((haveAlliencePre && !Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) ||
                    (!haveAlliencePre && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience))
            {
                // Runs only when membership flipped in either direction, that is, the before and
                // after values differ; an unchanged status sends nothing.
                SDKController.Instance.Unity2SDK_RoleInfo("0", null);
            }
            //判断自己是否应该显示头顶血条
            if (null != MiracleGameManager.Instance.m_player)
            {
                // When the local player and its HUD both exist, the title HUD is added again so it
                // is built from the updated guild info.
                var hud = MiracleGameManager.Instance.MainPlayerHudInfo;
                if(null != hud)
                {
                    MiracleGameManager.Instance.AddNetPlayerTitleHUD(hud);
                }
            }
        }
    }

    /// <summary>
    /// 帮派成员列表返回
    /// </summary>
    /// <param name="msg"></param>
    void AllienceMemberListNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var ntf = ProtoBuf.Serializer.Deserialize<Proto.CmdGuildMemberListNtf>(ms);
            // The member list is replaced wholesale, and UpdatePower runs after it is stored.
            Singleton<MiracleAllienceData> . Instance.AllienceMemberData = ntf . memList ;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.UpdatePower();
            // The member panel is redrawn only while it is active and its reference is set.
            if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType . UIType . UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember)
            {
                Singleton<MiracleAllienceData> . Instance.allienceMember.UpdateAllienceByType(false);
            }
        }
    }
}
