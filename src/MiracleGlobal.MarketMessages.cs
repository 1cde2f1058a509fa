/*
 * Applies server messages for activity instances, medicine pools and the player market to client
 * state. Most handlers wrap the Net.NetMsg payload in a MemoryStream, deserialize it with
 * protobuf-net, write the values into shared singletons such as MiracleEventMessage, MiracleHero
 * and MiracleTradeData, then refresh the auction house UI or show a tip. The market handlers share
 * cached state: MarketListRes records MainClassID, CurPage and the per-class page cache, and
 * MarketBuyRes and MarketBuyError later read them, so a list response for a page must arrive
 * before a buy on that page. Two position checks send a dead-by-cave request when the player
 * stands inside fixed coordinate bands.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Keeps one MiracleEventTimes per activity in the shared EventTimes list, keyed by eventid:
    /// the first notification for an activity creates the entry, and later ones overwrite its
    /// counters in place.
    /// </summary>
    private void OnCmdActivityInstanceDayTimesNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdActivityInstanceDayTimesNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityInstanceDayTimesNtf>(ms);

            // FindIndex returns -1 when no entry has this eventid, which selects the create branch
            // below.
            int index = Singleton<MiracleEventMessage>.Instance.EventTimes.FindIndex(x => x.eventid == res.activityId);
            if (index < 0)
            {
                // Builds a fresh ActivityInstance from every counter in the message so the new
                // entry starts with the server's full view, not defaults.
                Proto.ActivityInstance instance = new Proto.ActivityInstance();
                instance.insInfoId = res.activityId;
                // passTimes is cast to int here and in the update branch because the
                // ActivityInstance field is an int.
                instance.passTimes = (int)(res.passTimes);
                instance.lastPassTime = res.lastTime;
                instance.buyTimes = res.buyTimes;
                instance.lastBuyTime = res.lastBuyTime;
                instance.itemAddTimes = res.itemAddTimes;
                instance.lastItemAddTime = res.lastItemAddTime;

                MiracleEventTimes eventTimes = new MiracleEventTimes();
                // Data2Message gets the id and pass count first, then SetData attaches the full
                // instance; the new entry is appended only after both calls.
                eventTimes.Data2Message(res.activityId, (int)(res.passTimes));
                eventTimes.SetData(instance);

                Singleton<MiracleEventMessage>.Instance.EventTimes.Add(eventTimes);
            }
            else
            {
                // Updates the existing entry's activityInstance fields directly, so anything
                // holding this MiracleEventTimes sees the new counts without a re-add.
                MiracleEventTimes eventTimes = Singleton<MiracleEventMessage>.Instance.EventTimes[index];
                eventTimes.activityInstance.passTimes = (int)(res.passTimes);
                eventTimes.activityInstance.lastPassTime = res.lastTime;
                eventTimes.activityInstance.buyTimes = res.buyTimes;
                eventTimes.activityInstance.lastBuyTime = res.lastBuyTime;
                eventTimes.activityInstance.itemAddTimes = res.itemAddTimes;
                eventTimes.activityInstance.lastItemAddTime = res.lastItemAddTime;
            }
        }
    }

    private void OnCmdActivityInstanceTrainShopBuyItemRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdActivityInstanceTrainShopBuyItemRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityInstanceTrainShopBuyItemRes>(ms);

            // The response id is looked up in the EndlessTrialShopInfo table to find the tip text
            // for this purchase.
            EndlessTrialShopInfo info = InfoMgr<EndlessTrialShopInfo>.Instance.GetInfo(res.id);
            // An id with no table row ends the handler with no tip and no other effect.
            if (info == null)
            {
                return;
            }

            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(info.tips), true, false);
        }
    }

    /// <summary>
    /// Stores the whole train-instance payload on MiracleInstanceMessage and then broadcasts it.
    /// </summary>
    private void OnCmdActivityInstanceTrainInstanceDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdActivityInstanceTrainInstanceDataNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityInstanceTrainInstanceDataNtf>(ms);

            // The singleton is assigned before Publish, so a subscriber that reads
            // MiracleInstanceMessage instead of the event argument already sees this payload.
            Singleton<MiracleInstanceMessage>.Instance.activityInstanceTrainInstanceDataNtf = res;

            MiracleEventCenter.Instance.Publish<Proto.CmdActivityInstanceTrainInstanceDataNtf>(null, res);
        }
    }

    private void OnCmdActivityInstanceTrainInstanceServerLayerNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdActivityInstanceTrainInstanceServerLayerNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityInstanceTrainInstanceServerLayerNtf>(ms);
            // Overwrites the stored server layer with the latest value; nothing is compared or
            // merged.
            Singleton<MiracleEventMessage>.Instance.serverlayer = res.serverlayer;
        }
    }

    private void OnCmdActivityInstanceTrainInstanceMaxLayerNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdActivityInstanceTrainInstanceMaxLayerNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityInstanceTrainInstanceMaxLayerNtf>(ms);
            // Stores maxlayer as the player's own layer (mylayer), replacing any earlier value.
            Singleton<MiracleEventMessage>.Instance.mylayer = res.maxlayer;
        }
    }

    /// <summary>
    /// Sends a RoleDeadByCave request when the player's absolute x is in [1.85, 2.5] or absolute z
    /// is in [1.345, 2]. For example, a position of (-2.1, y, 0.3) gives |x| = 2.1, which is in the
    /// x band, so the request is sent even though z is outside its band.
    /// </summary>
    private void CheckPlayerIsInCircle1()
    {
        // Mathf.Abs folds both sides of the origin into one test, so the bands apply symmetrically
        // on each axis; the y coordinate is ignored.
        if (((Mathf.Abs(MiracleGameManager.Instance.m_player.position.x) >= 1.85f) && (Mathf.Abs(MiracleGameManager.Instance.m_player.position.x) <= 2.5f)) ||
            ((Mathf.Abs(MiracleGameManager.Instance.m_player.position.z) >= 1.345f) && (Mathf.Abs(MiracleGameManager.Instance.m_player.position.z) <= 2f)))
        {
            Proto.CmdActivityInstanceRoleDeadByCaveReq req = new Proto.CmdActivityInstanceRoleDeadByCaveReq();
            byte[] data = Message<RoleDeadByCave>.Instance.GetData(req);

            // Nothing here keeps the request from being sent again if this check runs repeatedly
            // while the player stays inside a band.
            Net.NetClient.Instance.SendData(data, true);
            DebugUtil.LogWarning("Send player dead 11111  msg!!!!!!!!!!!!");
        }
    }

    /// <summary>
    /// Same request as CheckPlayerIsInCircle1, but for the inner bands: |x| in [1.345, 1.85] or |z|
    /// in [0.67, 1.345]. The edge values 1.85 on x and 1.345 on z fall in both checks because every
    /// bound is inclusive.
    /// </summary>
    private void CheckPlayerIsInCircle2()
    {
        if (((Mathf.Abs(MiracleGameManager.Instance.m_player.position.x) >= 1.345f) && (Mathf.Abs(MiracleGameManager.Instance.m_player.position.x) <= 1.85f)) ||
            ((Mathf.Abs(MiracleGameManager.Instance.m_player.position.z) >= 0.67f) && (Mathf.Abs(MiracleGameManager.Instance.m_player.position.z) <= 1.345f)))
        {
            Proto.CmdActivityInstanceRoleDeadByCaveReq req = new Proto.CmdActivityInstanceRoleDeadByCaveReq();
            byte[] data = Message<RoleDeadByCave>.Instance.GetData(req);

            Net.NetClient.Instance.SendData(data, true);
            DebugUtil.LogWarning("Send player dead 22222  msg!!!!!!!!!!!!");
        }
    }

    /// <summary>
    /// Replaces the online hero's current HP and MP pool values with the server's totals, then
    /// publishes a role-info update so listeners can redraw.
    /// </summary>
    private void MedicineDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMedicineDataNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdMedicineDataNtf>(ms);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool = res.hpPool;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool = res.mpPool;
            // The event carries a new, empty MiracleRoleTransInfoUpdata; listeners read the pools
            // from the hero rather than from the event.
            MiracleEventCenter.Instance.Publish<MiracleRoleTransInfoUpdata>(null,new MiracleRoleTransInfoUpdata());

        }
    }

    /// <summary>
    /// Starts the first-aid cooldown. The payload is never deserialized; receiving the response is
    /// the only signal used.
    /// </summary>
    private void MedicineFirstAidRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Records the real time of this recovery on the hero; realtimeSinceStartup keeps
            // advancing while the game is paused or time-scaled.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime = Time.realtimeSinceStartup;

            // The medIcInegap constant is stored as text in milliseconds and converted to seconds,
            // e.g. "5000" becomes 5.0f. int.Parse throws if the text is not an integer.
            float cdTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)EConstData.medIcInegap).constdata) / 1000.0f;

            MiracleUIGameUI game = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);

            MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_DrinkBloodMagic);

            // The drink sound always plays, but the cooldown display is started only when the game
            // UI root exists.
            if (null != game)
            {
                game.m_UIMap.emergencyAddHp.CountDownTime(cdTime, -1);
            }
        }
    }

    /// <summary>
    /// Shows one tip for each pool that grew: HP, MP and first aid are checked separately. Zero or
    /// negative amounts show nothing, so one message can produce up to three tips.
    /// </summary>
    private void MedicineFillNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMedicineFillNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdMedicineFillNtf>(ms);

            if (res.hpPoolAdd > 0)
            {
                // The added amount is passed as text into language entry 5321; 5322 and 5323 below
                // do the same for MP and first aid.
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5321, res.hpPoolAdd.ToString()), true, false);
            }

            if (res.mpPoolAdd > 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5322, res.mpPoolAdd.ToString()), true, false);
            }

            if (res.firstAidAdd > 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5323, res.firstAidAdd.ToString()), true, false);
            }
        }
    }

    private void CocSaleCountNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdCofCSaleCountNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdCofCSaleCountNtf>(ms);
        }
    }

    private void CocListRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdCofCListRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdCofCListRes>(ms);
        }
    }

    private void CocPriceNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdCofCPriceNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdCofCPriceNtf>(ms);
        }
    }

    private void CocBuyRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdCofCBuyRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdCofCBuyRes>(ms);
        }
    }

    private void CocSaleRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // After a successful sale the item-info window's shop box is closed. The UI root is
            // fetched with no null check, so the item-info UI must already exist when this
            // response arrives.
            Proto.CmdCofCSaleRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdCofCSaleRes>(ms);
            DebugUtil.Log("2508  出售成功 回复");
            MiracleUIItemBoxInfo itemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            itemInfo.shopItemBox.Close();
        }
    }

    private void CocSalePriceRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdCofCSalePriceRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdCofCSalePriceRes>(ms);
        }
    }

    /// <summary>
    /// Replaces the player's market profile with the server's copy: last update time, credit and
    /// the full list of the player's items on sale.
    /// </summary>
    private void MarketRoleDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketRoleDataNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketRoleDataNtf>(ms);

            Singleton<MiracleTradeData>.Instance.MarketLastUpdateTime = res.lastUpdateTime;
            Singleton<MiracleTradeData>.Instance.Credit = res.credit;
            // The old list is cleared and then the reference is replaced by the message's list, so
            // later Add and Remove calls change the deserialized list itself.
            Singleton<MiracleTradeData>.Instance.SalingItems.Clear();
            Singleton<MiracleTradeData>.Instance.SalingItems = res.entry;

            // Reloads the locally saved trade store after the sale list is replaced.
            Singleton<MiracleSaveManager>.Instance.ReadTradeStore();

            // The sale panel is refreshed only when the auction house UI is active and its sale
            // sub-panel is visible; otherwise only the data changes.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAuctionHouse))
            {
                MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
                if (trade.m_Sale.gameObject.activeInHierarchy)
                {
                    trade.m_Sale.RefreshMenu();
                    trade.m_Sale.HidenSaleItemMenu();
                }
            }
        }
    }

    /// <summary>
    /// Appends the newly listed entry to the player's sale list, redraws the sale panel, hides the
    /// item menu and shows a tip. No duplicate check is made on the entry id.
    /// </summary>
    private void MarketOnSaleRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketOnSaleRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketOnSaleRes>(ms);

            Singleton<MiracleTradeData>.Instance.SalingItems.Add(res.entry);

            MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
            trade.m_Sale.RefreshMenu();
            trade.m_Sale.HidenSaleItemMenu();

            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5509), true, false);
        }
    }

    /// <summary>
    /// Removes the withdrawn entry, matched by id, from the player's sale list. If no entry has
    /// that id, only a log line is written and the sale panel is not redrawn.
    /// </summary>
    private void MarketOffSaleRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketOffSaleRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketOffSaleRes>(ms);

            // Find returns the first entry with a matching id, so only one entry is removed.
            Proto.MarketEntry entry = Singleton<MiracleTradeData>.Instance.SalingItems.Find(item => item.id == res.id);
            if (entry != null)
            {
                Singleton<MiracleTradeData>.Instance.SalingItems.Remove(entry);
                MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
                trade.m_Sale.RefreshMenu();
                trade.m_Sale.HidenSaleItemMenu();
            }
            else
            {
                DebugUtil.Log("cant find saling item " + res.id.ToString());
            }
        }
    }

    /// <summary>
    /// Caches one page of other players' listings per market class in the nested OthersSalingItem
    /// dictionary (class, then page, then entries), records the page count, and makes this class
    /// and page the current view.
    /// </summary>
    private void MarketListRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketListRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketListRes>(ms);

            DebugUtil.Log("2607 请求回复 page " + res.page.ToString() + " maxPage  " + res.maxPage.ToString() + " Count " + res.entry.Count.ToString());

            // First response for a class: a new inner dictionary is created holding just this
            // page. For example, class 3 page 1 becomes OthersSalingItem[3] = {1: entries} with
            // OthersSalingTotalPage[3] = maxPage.
            if (!Singleton<MiracleTradeData>.Instance.OthersSalingItem.ContainsKey(res.marketClass))
            {
                Dictionary<int, List<Proto.MarketEntry>> dic = new Dictionary<int, List<Proto.MarketEntry>>();
                dic.Add(res.page, res.entry);
                Singleton<MiracleTradeData>.Instance.OthersSalingItem.Add(res.marketClass, dic);

                // The total-page dictionary is checked on its own because it may already hold the
                // class even when the item cache does not.
                if (!Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage.ContainsKey(res.marketClass))
                {
                    Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage.Add(res.marketClass, res.maxPage);
                }
                else
                {
                    Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage[res.marketClass] = res.maxPage;
                }
            }
            else
            {
                // A page that is already cached is replaced with the new entries (Remove, then
                // Add); a new page is added beside the pages already stored for the class.
                if (Singleton<MiracleTradeData>.Instance.OthersSalingItem[res.marketClass].ContainsKey(res.page))
                {
                    Singleton<MiracleTradeData>.Instance.OthersSalingItem[res.marketClass].Remove(res.page);
                    Singleton<MiracleTradeData>.Instance.OthersSalingItem[res.marketClass].Add(res.page, res.entry);
                }
                else
                {
                    Singleton<MiracleTradeData>.Instance.OthersSalingItem[res.marketClass].Add(res.page, res.entry);
                }
                Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage[res.marketClass] = res.maxPage;
            }
            // These three values pick the list that MarketBuyRes and MarketBuyError later index,
            // so they must always name a page that is cached above.
            Singleton<MiracleTradeData>.Instance.CurPage = res.page;
            Singleton<MiracleTradeData>.Instance.TotalPage = res.maxPage;
            Singleton<MiracleTradeData>.Instance.MainClassID = res.marketClass;

            // Searches MarketInfo rows by their id field, not the dictionary key, to learn whether
            // this class can be paged. If no row matches, CanFlitPage keeps its previous value.
            foreach (KeyValuePair<int, MarketInfo> _kv in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if(_kv.Value.id == Singleton<MiracleTradeData>.Instance.MainClassID)
                {
                    // Only a flipOver value of exactly 1 allows paging; any other value turns it
                    // off.
                    Singleton<MiracleTradeData>.Instance.CanFlitPage = (_kv.Value.flipOver == 1)?true:false;
                    break;
                }
            }
            MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
            trade.m_Market.RefreshMenu(1);
        }
    }

    /// <summary>
    /// Updates the stored market credit and, when the credit dropped while the auction house UI is
    /// enabled, shows the amount spent.
    /// </summary>
    private void MarketCreditNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketCreditNtf res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketCreditNtf>(ms);

            // The drop is checked before subtracting because Credit is unsigned, so the
            // subtraction can only run when the new value is smaller. For example, an old 500 and
            // a new 320 show a cost of 180.
            if (res.credit < Singleton<MiracleTradeData>.Instance.Credit && MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIAuctionHouse))
            {
                uint cost = Singleton<MiracleTradeData>.Instance.Credit - res.credit;
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1229 ,cost.ToString()), true, false);
            }

            // The new credit is stored in every case, including increases, which show no tip.
            Singleton<MiracleTradeData>.Instance.Credit = res.credit;
            DebugUtil.Log("MarketCreditNtf " + res.credit);
        }
    }

    /// <summary>
    /// Applies a purchase result to the cached current page using MainClassID and CurPage. The
    /// indexer throws if MarketListRes has not cached that class and page.
    /// </summary>
    private void MarketBuyRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketBuyRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketBuyRes>(ms);
            
            DebugUtil.Log(Singleton<MiracleTradeData>.Instance.MainClassID.ToString() + " " + Singleton<MiracleTradeData>.Instance.CurPage.ToString());

            MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);

            List<Proto.MarketEntry> itemList = Singleton<MiracleTradeData>.Instance.OthersSalingItem[Singleton<MiracleTradeData>.Instance.MainClassID][Singleton<MiracleTradeData>.Instance.CurPage];

            // The bought entry is matched by id on the current page; if it is not there, nothing
            // is changed apart from a log line.
            Proto.MarketEntry itemEntry = itemList.Find(mar => mar.id == res.entry.id);
            if (itemEntry != null)
            {
                // A remaining count of zero means the listing sold out. With parent button index 0
                // the entry is removed from StoreSalingItem; otherwise it is removed from the
                // cached page.
                if (res.entry.count == 0)
                {
                    if (trade.m_Market.CurParentBtnIndex == 0)
                    {
                        Proto.MarketEntry storeEntry = Singleton<MiracleTradeData>.Instance.StoreSalingItem.Find(want => want.id == res.entry.id);
                        if (storeEntry != null)
                        {
                            Singleton<MiracleTradeData>.Instance.StoreSalingItem.Remove(storeEntry);

                            DebugUtil.Log("buy sucess ,remove store list " + res.entry.id.ToString());
                        }
                    }
                    else
                    {
                        Singleton<MiracleTradeData>.Instance.OthersSalingItem[Singleton<MiracleTradeData>.Instance.MainClassID][Singleton<MiracleTradeData>.Instance.CurPage].Remove(itemEntry);
                        DebugUtil.Log("buy sucess ,remove " + Singleton<MiracleTradeData>.Instance.MainClassID.ToString() + " " + Singleton<MiracleTradeData>.Instance.CurPage.ToString() + "   " + res.entry.id.ToString());
                    }
                }
                else
                {
                    // The listing still has stock, so only its count is overwritten with the
                    // server's remaining count. itemEntry is the same object, so the log shows the
                    // new count.
                    Singleton<MiracleTradeData>.Instance.OthersSalingItem[Singleton<MiracleTradeData>.Instance.MainClassID][Singleton<MiracleTradeData>.Instance.CurPage].Find(mar => mar.id == res.entry.id).count = res.entry.count;
                    DebugUtil.Log("buy sucess ,count change " + Singleton<MiracleTradeData>.Instance.MainClassID.ToString() + " " + Singleton<MiracleTradeData>.Instance.CurPage.ToString() + "   " + res.entry.id.ToString() + " last count " + itemEntry.count.ToString());
                }
            }
            else
            {
                DebugUtil.Log("cant find market item " + res.entry.id.ToString());
            }
            trade.m_Market.CloseBuyItemPetObj();
            // When paging is not allowed for this class and the page now has fewer than 8 entries,
            // the page is requested again instead of redrawn locally. For example, buying out one
            // of 8 entries leaves 7 and triggers SendMarketItem, and the later list response
            // redraws it.
            if(trade.m_Market.CurParentBtnIndex != 0 && Singleton<MiracleTradeData>.Instance.CanFlitPage == false && Singleton<MiracleTradeData>.Instance.OthersSalingItem[Singleton<MiracleTradeData>.Instance.MainClassID][Singleton<MiracleTradeData>.Instance.CurPage].Count < 8)
            {
                DebugUtil.Log("不可翻页道具 && 当前数量<8个 请求数量");
                Singleton<MiracleTradeData>.Instance.SendMarketItem(Singleton<MiracleTradeData>.Instance.MainClassID, Singleton<MiracleTradeData>.Instance.CurPage);
            }
            else
            {
                trade.m_Market.RefreshMenu(1);
            }
        }
    }

    /// <summary>
    /// Stores other players' listings for the item being priced, sorted by ascending price,
    /// together with the suggested price, then opens the equipment or item sale menu.
    /// </summary>
    private void MarketSalePriceRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketSalePriceRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketSalePriceRes>(ms);

            MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
            Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList = res.showEntry;
            // Sorting in place reorders the list that was just assigned, so the cheapest listing
            // comes first.
            Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList.Sort((a, b) => { return a.price.CompareTo(b.price); });
            Singleton<MiracleTradeData>.Instance.opearteItemPrice = res.price;
            DebugUtil.Log("other salling count " + res.showEntry.Count.ToString());

            int itemGridId = 0;
            // Finds the MarketInfo row whose id equals the operated item's main class and takes
            // its marketInfoId as the ItemInfo id. If no row matches, itemGridId stays 0 and that
            // id is looked up.
            foreach (KeyValuePair<int, MarketInfo> _kv in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (_kv.Value.id == Singleton<MiracleTradeData>.Instance.opearteItemMainClass)
                {
                    itemGridId = _kv.Value.marketInfoId;
                    break;
                }
            }
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemGridId);
            // Equipment gets its own sale menu. In both menus isSelectToSale chooses the source:
            // the selected inventory item (opearteItem) or an existing market entry
            // (opearteEntyItem), with the other argument null.
            if (itemInfo.type == (int)Proto.EGsdItemType.TypeEquip)
            {
                if (Singleton<MiracleTradeData>.Instance.isSelectToSale)
                {
                    trade.m_Sale.OpenSaleEquipMenu(true, null, Singleton<MiracleTradeData>.Instance.opearteItem);
                }
                else
                {
                    trade.m_Sale.OpenSaleEquipMenu(false, Singleton<MiracleTradeData>.Instance.opearteEntyItem, null);
                }
            }
            else
            {
                if (Singleton<MiracleTradeData>.Instance.isSelectToSale)
                {
                    trade.m_Sale.OpenSaleItemMenu(true, null, Singleton<MiracleTradeData>.Instance.opearteItem, false);
                }
                else
                {
                    trade.m_Sale.OpenSaleItemMenu(false, Singleton<MiracleTradeData>.Instance.opearteEntyItem, null, false);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the sale record list and sorts it by time in descending order, so the newest record
    /// is first. The record panel is redrawn only when it is visible.
    /// </summary>
    private void MarkeSaleRecordRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketSaleRecordRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketSaleRecordRes>(ms);

            Singleton<MiracleTradeData>.Instance.RecordList = res.saleRecord;
            Singleton<MiracleTradeData>.Instance.RecordList.Sort((a, b) => { return b.time.CompareTo(a.time); });
            MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
            if (trade.m_Record.gameObject.activeInHierarchy)
            {
                trade.m_Record.RefreshMenu();
            }
        }
    }

    /// <summary>
    /// Handles a check on a stored listing. Any invalid id makes the first one leave
    /// StoreSalingItem and marks the store for saving. Otherwise the first valid entry replaces its
    /// stored copy and becomes the item to buy.
    /// </summary>
    private void MarketValidRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketValidRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketValidRes>(ms);
            MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);

            if (res.invalidId.Count > 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002632), true, false);
                Singleton<MiracleTradeData>.Instance.needSaveStore = true;

                // Only invalidId[0] is looked up and removed, even when the list holds more ids.
                Proto.MarketEntry storeItem = Singleton<MiracleTradeData>.Instance.StoreSalingItem.Find(want => want.id == res.invalidId[0]);
                if (storeItem != null)
                {
                    Singleton<MiracleTradeData>.Instance.StoreSalingItem.Remove(storeItem);
                }

                if (trade.m_Record.gameObject.activeInHierarchy)
                {
                    trade.m_Record.RefreshMenu();
                }

                // Passing 0 redraws the market view, where MarketListRes and MarketBuyRes pass 1.
                trade.m_Market.RefreshMenu(0);
            }
            else
            {
                // This branch reads validEntry[0] without checking Count, so it expects at least
                // one valid entry whenever invalidId is empty.
                Proto.MarketEntry storeItem = Singleton<MiracleTradeData>.Instance.StoreSalingItem.Find(want => want.id == res.validEntry[0].id);
                if (storeItem != null)
                {
                    Singleton<MiracleTradeData>.Instance.StoreSalingItem.Remove(storeItem);
                }
                // Remove followed by Add swaps the stored copy for the fresh one and moves it to
                // the end of the list.
                Singleton<MiracleTradeData>.Instance.StoreSalingItem.Add(res.validEntry[0]);

                trade.m_Market.WantBuyItem = res.validEntry[0];
                trade.m_Market.ShowMarketItemByGridID(res.validEntry[0].id);
            }
        }
    }

    /// <summary>
    /// Swaps the player's listing for the re-listed entry with the same id, adding it even if no
    /// old entry was found, then redraws the sale panel. The entry moves to the end of SalingItems.
    /// </summary>
    private void MarkeReSaleRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdMarketReSaleRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdMarketReSaleRes>(ms);

            Proto.MarketEntry entry = Singleton<MiracleTradeData>.Instance.SalingItems.Find(want => want.id == res.entry.id);
            if (entry != null)
            {
                Singleton<MiracleTradeData>.Instance.SalingItems.Remove(entry);
                DebugUtil.Log("重新上架 ==");
            }
            Singleton<MiracleTradeData>.Instance.SalingItems.Add(res.entry);
            
            MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
            trade.m_Sale.RefreshMenu();
            trade.m_Sale.HidenSaleItemMenu();
        }
    }
    
    /// <summary>
    /// Public recovery path for a failed purchase: it closes the buy object and asks for the
    /// current class and page again, so the next list response replaces the stale cached page and
    /// redraws the market.
    /// </summary>
    public void MarketBuyError()
    {
        DebugUtil.Log("购买失败 刷新界面");

        MiracleTradeManager trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
        trade.m_Market.CloseBuyItemPetObj();

        Singleton<MiracleTradeData>.Instance.SendMarketItem(Singleton<MiracleTradeData>.Instance.MainClassID, Singleton<MiracleTradeData>.Instance.CurPage);
    }
}
