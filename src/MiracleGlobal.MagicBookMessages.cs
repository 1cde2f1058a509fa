/*
 * Decodes server messages with protobuf-net and applies them to shared singleton stores for
 * alliance red packets, the magic book with its chapter bag and enchantments, ladder (Elo)
 * matches, a city-war schedule and rune cells. Every handler takes the same path: it wraps
 * msg.data in a MemoryStream, deserializes one message type, logs it, writes the result into a
 * store, and only then refreshes UI panels that pass a UIIsEnable or UIIsActive check. Stores are
 * updated even when no panel is open, so a panel opened later reads the new state. The Elo
 * handlers publish through MiracleEventCenter instead of calling panels directly. In the chapter
 * bag update, the incoming counts must be compared with the stored ones before the bag dictionary
 * is overwritten.
 */
using UnityEngine;
using Proto;
using Net;
using System.IO;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// 红包拆取返回协议
    /// </summary>
    /// <param name="msg"></param>
    private void RedPacketOpenRes(NetMsg msg)
    {
        // The using block disposes the stream once the payload has been read; msg.data must hold
        // one complete serialized message of the type deserialized next.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdRedPacketOpenRes info = Serializer.Deserialize<CmdRedPacketOpenRes>(ms);
            DebugUtil.Log("7717 红包拆封返回 infoId " + info.packet.infoId);       
            // The packet is shown only when the alliance member panel is enabled and its
            // controller reference exists; otherwise this response is only logged and nothing is
            // stored.
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember)
            {
                Singleton<MiracleAllienceData>.Instance.allienceMember.redPacketControl.ShowRedPacket(info.packet, true);
            }
        }
    }
    /// <summary>
    /// 红包记录更新通知
    /// </summary>
    /// <param name="msg"></param>
    private void RedPacketUpdateNtf(NetMsg msg)
    {
        // Declared outside the using block; it holds the existing record whose uid matches the
        // incoming one, or null when there is none.
        RedPacketRecord originInfo;
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdRedPacketRecordUpdateNtf info = Serializer.Deserialize<CmdRedPacketRecordUpdateNtf>(ms);
            DebugUtil.Log("7718 红包记录更新通知 infoId " + info.record.type);
            // Find returns the first record with the same uid. Removing it and then appending the
            // new one replaces the record but moves it to the end of the list: for [A, B, C], an
            // update of B gives [A, C, B'].
            originInfo = Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Find((RedPacketRecord want) => { return want.uid == info.record.uid; });
            if (originInfo != null)
            {
                Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Remove(originInfo);
            }
            // A record with an unseen uid is simply appended, so a new record and an update of an
            // old one take the same path.
            Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Add(info.record);
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember)
            {
                // The item is refreshed by uid after the list has been updated, so any lookup by
                // that uid finds the new record.
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateRedPacketRecordItem(info.record.uid);
            }
        }
    }
    
    /// <summary>
    /// 魔法书信息通知
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookInfoNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookInfoNtf info = Serializer.Deserialize<CmdMagicBookInfoNtf>(ms);
            DebugUtil.Log("8400 MagicBookInfoNtf " + info.lvl + " = " + info.blessvalue);
            // Level, bless value, chapter list and enchant list are all overwritten from this one
            // snapshot, and no panel is refreshed here.
            Singleton<MiracleMeiLanData>.Instance.GetCurBookLV = info.lvl;
            Singleton<MiracleMeiLanData>.Instance.GetCurBookBlessvalue = info.blessvalue;
            Singleton<MiracleMeiLanData>.Instance.GetCurBookChapterList = info.info;
            // 章节强化信息ntf
            Singleton<MiracleMeiLanData>.Instance.GetEnhanceChapterList = info.enchant;

        }
    }
    /// <summary>
    /// 魔法书升级返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookLevelUpRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookLevelUpRes info = Serializer.Deserialize<CmdMagicBookLevelUpRes>(ms);
            DebugUtil.Log("8402 MagicBookLevelUpRes " + info.lvl + " = result " + info.result);
            // Level and bless value are stored before the UI call, so anything read from the store
            // during that call already sees them. The result becomes a bool: 0 gives false and any
            // other value gives true.
            Singleton<MiracleMeiLanData>.Instance.GetCurBookLV = info.lvl;
            Singleton<MiracleMeiLanData>.Instance.GetCurBookBlessvalue = info.blessvalue;
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook) && null != Singleton<MiracleMeiLanData>.Instance.meiLanControl)
            {
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.BookStarsLvUpSuc(info.result != 0);

            }


        }
    }
    /// <summary>
    /// 魔法书镶嵌章节返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookInlayChapterRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookInlayChapterRes info = Serializer.Deserialize<CmdMagicBookInlayChapterRes>(ms);
            string str = "8404 MagicBookInlayChapterRes " + info.infoId + " = bodypos " + info.bodypos;
            DebugUtil.Log(str);
            // The inlay and the chapter level-up both call UpdateChapter with two arguments. The
            // unload handler passes false as a third argument.
            Singleton<MiracleMeiLanData>.Instance.UpdateChapter(info.infoId, info.bodypos);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook) && null != Singleton<MiracleMeiLanData>.Instance.meiLanControl)
            {
                // The page is refreshed before the chapter info and the effect, and the backpack
                // view and red tips follow. The item box is then closed, but only inside this
                // active-panel branch.
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateCurPage();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateChapterInfo();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.CreateEff();
                Singleton<MiracleMeiLanData>.Instance.meiLanBackPack.UpdateChapterInfo();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateRedTips();
                MiracleUIManager.Instance.CloseItemBox();
            }

            // Tip text 6852 is shown even when the magic book panel is closed, because this line
            // sits outside the UI check.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6852), true);

        }
    }
    /// <summary>
    /// 魔法书卸除章节返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookUnloadChapterRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookUnloadChapterRes info = Serializer.Deserialize<CmdMagicBookUnloadChapterRes>(ms);
            string str = "8406 MagicBookUnloadChapterRes " + info.infoId + " = bodypos " + info.bodyPos;
            DebugUtil.Log(str);
            // Same store call as the inlay, with false as the third argument. No tip is shown for
            // an unload.
            Singleton<MiracleMeiLanData>.Instance.UpdateChapter(info.infoId, info.bodyPos, false);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook) && null != Singleton<MiracleMeiLanData>.Instance.meiLanControl)
            {
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateCurPage();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateChapterInfo();
                Singleton<MiracleMeiLanData>.Instance.meiLanBackPack.UpdateChapterInfo();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateRedTips();
            }
        }
    }
    /// <summary>
    /// 魔法书章节升级返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookChapterLevelUpRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookChapterLevelUpRes info = Serializer.Deserialize<CmdMagicBookChapterLevelUpRes>(ms);
            string str = "8408 MagicBookChapterLevelUpRes " + info.infoId + " = bodypos " + info.bodyPos;
            DebugUtil.Log(str);
            // After the store update, book level info is rebuilt from CurBookInfo, so it reads
            // whatever the store holds at this point.
            Singleton<MiracleMeiLanData>.Instance.UpdateChapter(info.infoId, info.bodyPos);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook) && null != Singleton<MiracleMeiLanData>.Instance.meiLanControl)
            {
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateBookLvInfo(Singleton<MiracleMeiLanData>.Instance.CurBookInfo);
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateChapterInfo();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.CreateEff();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateChapterLvUpInfo();
            }
            // Tip text 6851 is shown whether or not the magic book panel is active.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6851), true);
        }
    }
    /// <summary>
    /// 魔法书章节分解返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookChapterDecomposeRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookChapterDecomposeRes info = Serializer.Deserialize<CmdMagicBookChapterDecomposeRes>(ms);
            DebugUtil.Log("8410 MagicBookChapterDecomposeRes ");
        }
    }
    /// <summary>
    /// 魔法书章节背包信息
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookChapterBagNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookChapterBagNtf info = Serializer.Deserialize<CmdMagicBookChapterBagNtf>(ms);
            DebugUtil.Log("8411 MagicBookChapterBagNtf " + info.chapterbag.Count);
            // The whole chapter bag from the message is passed to UpdateBagItemDic, which is the
            // same call the update and sort handlers use.
            Singleton<MiracleMeiLanData>.Instance.UpdateBagItemDic(info.chapterbag);
        }
    }

    /// <summary>
    /// 魔法书背包更新
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBooChapterBagUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBooChapterBagUpdateNtf info = Serializer.Deserialize<CmdMagicBooChapterBagUpdateNtf>(ms);
            DebugUtil.Log("8412 MagicBooChapterBagUpdateNtf " + info.chapterbag.Count);

            // This loop must run before UpdateBagItemDic below, because it reads the old count at
            // each pos from BagItemsDic to work out how much was gained.
            for (int i = 0; i < info.chapterbag.Count; i++)
            {
                // Slots with count 0 or infoId 0 are skipped, so emptied or cleared slots never
                // produce a gain notice.
                if (info.chapterbag[i].count > 0 && info.chapterbag[i].infoId > 0)
                {
                    // A notice is made only when the count rose. An equal or lower count is passed
                    // silently to the dictionary update.
                    if (info.chapterbag[i].count > Singleton<MiracleMeiLanData>.Instance.BagItemsDic[info.chapterbag[i].pos].count)
                    {
                        // The subtraction is done on uint, but the strict greater-than check above
                        // keeps it from wrapping. For example, stored 3 and incoming 5 gives
                        // addnum 2.
                        uint addnum = info.chapterbag[i].count - Singleton<MiracleMeiLanData>.Instance.BagItemsDic[info.chapterbag[i].pos].count;

                        ItemInfo Iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.chapterbag[i].infoId);

                        MiracleMessage chatMsg = new MiracleMessage();

                        // The item name is colored with the item's color and then placed with
                        // addnum into text 20003.
                        string strcolor = Singleton<ToolHelper>.Instance.CombineHexColor(Iteminfo.color, Singleton<MiracleLanguageManager>.Instance.GetText(Iteminfo.nameID));
                        string tipStr = Singleton<MiracleLanguageManager>.Instance.GetText(20003, strcolor, addnum);

                        // The same text is shown as a tip and added both to the notice chat list
                        // and to the full chat history. m_changeType is then set to the notice
                        // channel.
                        MiracleUIManager.Instance.OpenErrorTips(tipStr, true);

                        chatMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tipStr, null, Singleton<MiracleChatManager>.Instance.messageselect);
                        Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(chatMsg);
                        Singleton<MiracleChatManager>.Instance.AddAllChatMessage(chatMsg);
                        Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    }
                }
            }

            // The dictionary is updated with every slot in the message, including those the loop
            // skipped.
            Singleton<MiracleMeiLanData>.Instance.UpdateBagItemDic(info.chapterbag);

            // The condition checks meiLanBackPack. Red tips are refreshed on meiLanControl before
            // the bag view is redrawn.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook) && null != Singleton<MiracleMeiLanData>.Instance.meiLanBackPack)
            {
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateRedTips();
                Singleton<MiracleMeiLanData>.Instance.meiLanBackPack.UpdateBagInfo();
            }

        }
    }
    /// <summary>
    /// 魔法书背包排序返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookSortChapterBagRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookSortChapterBagRes info = Serializer.Deserialize<CmdMagicBookSortChapterBagRes>(ms);
            DebugUtil.Log("8414 MagicBookSortChapterBagRes " + info.chapterbag.Count);
            // The sorted bag replaces the dictionary contents through the same update call as the
            // bag snapshot.
            Singleton<MiracleMeiLanData>.Instance.UpdateBagItemDic(info.chapterbag);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook) && null != Singleton<MiracleMeiLanData>.Instance.meiLanBackPack)
            {
                Singleton<MiracleMeiLanData>.Instance.meiLanBackPack.UpdateBagInfo();
            }
        }
    }
    /// <summary>
    /// 章节强化请求返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookChapterEnhanceBagRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookChapterEnchantRes info = Serializer.Deserialize<CmdMagicBookChapterEnchantRes>(ms);
            DebugUtil.Log("8416 MagicBookChapterEnhanceBagRes.Count+ " + info.enchant.vaule.Count);
            // The new enchant roll is kept apart in GetEnhanceAttrChapter. GetEnhanceChapterList
            // changes only when the save response arrives.
            Singleton<MiracleMeiLanData>.Instance.GetEnhanceAttrChapter = info.enchant;
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook))
            {
                // The stone selection is set to 1 before the new-item view is redrawn with the
                // same argument.
                Singleton<MiracleMeiLanData>.Instance.meiLanEnhance.SetSelectStone(1);
                Singleton<MiracleMeiLanData>.Instance.meiLanEnhance.UpdateNewItems(1);
            }
        }
    }
    /// <summary>
    /// 章节强化保存返回
    /// </summary>
    /// <param name="msg"></param>
    private void MagicBookChapterSaevAttrBagRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMagicBookChapterSaveAttrRes info = Serializer.Deserialize<CmdMagicBookChapterSaveAttrRes>(ms);
            DebugUtil.Log("8418 MagicBookChapterSaevAttrBagRes .count" + info.enchant.vaule.Count);
            // The pending roll is cleared because it is being saved. Only the first enchant entry
            // with a matching pos is replaced, and if no pos matches the list stays as it was.
            Singleton<MiracleMeiLanData>.Instance.GetEnhanceAttrChapter = null;
            for (int i = 0; i < Singleton<MiracleMeiLanData>.Instance.GetEnhanceChapterList.Count; i++)
            {
                if (Singleton<MiracleMeiLanData>.Instance.GetEnhanceChapterList[i].pos == info.enchant.pos)
                {
                    Singleton<MiracleMeiLanData>.Instance.GetEnhanceChapterList[i] = info.enchant;
                    break;
                }
            }

            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook))
            {
                //更新
                Singleton<MiracleMeiLanData>.Instance.meiLanEnhance.UpdateOldItems();
                Singleton<MiracleMeiLanData>.Instance.meiLanEnhance.UpdateNewItems(1);
                Singleton<MiracleMeiLanData>.Instance.meiLanEnhance.SetSelectStone(1);
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateChapterEnhanceInfo();
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateBookLvInfo(Singleton<MiracleMeiLanData>.Instance.CurBookInfo);
            }
        }
    }

    /// <summary>
    /// The response is stored in the ladder data before it is published, so a subscriber that reads
    /// eloMatchInfo sees the same object it receives.
    /// </summary>
    private void EloMatchInfoRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdEloMatchInfoRes>(ms);
            Singleton<MiracleHighLadderData>.Instance.eloMatchInfo = info;
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdEloMatch_InfoRes(info));
        }
    }

    /// <summary>
    /// Nothing is stored for this response. It only reaches subscribers of the published event.
    /// </summary>
    private void EloMatchGetTodayRewardRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdEloMatchGetTodayRewardRes >(ms);
          MiracleEventCenter.Instance.Publish(null, new MiracleCmdEloMatch_GetTodayRewardRes(info));
        }
    }

    /// <summary>
    /// As with the daily reward, this response is only published as an event and is not stored.
    /// </summary>
    private void EloMatchGetSeasonRewardRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdEloMatchGetSeasonRewardRes>(ms);
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdEloMatch_GetSeasonRewardRes(info));
        }
    }

    private void LuoLanCityWarInfoRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdLuoLanCityWarInfoRes info = Serializer.Deserialize<CmdLuoLanCityWarInfoRes>(ms);
            // The open time is saved together with the current server time, which records when
            // this schedule was last received.
            Singleton<MiracleAllienceData>.Instance.LuoLanOpenTime = info.opentime;
            Singleton<MiracleAllienceData>.Instance.LuaLan_LastCheckTime = Singleton<MiracleTime>.Instance.CurServerTime;
            // Clear empties the old owner list object, and the list from the message then takes
            // its place.
            Singleton<MiracleAllienceData>.Instance.LuoLanOwnerList.Clear();
            Singleton<MiracleAllienceData>.Instance.LuoLanOwnerList = info.castellan;
            Singleton<MiracleAllienceData>.Instance.LuoLanMemberList1.Clear();
            Singleton<MiracleAllienceData>.Instance.LuoLanMemberList2.Clear();
            if (info.data.Count > 0)
            {
                // Ranks are sorted by index so the smallest index comes first. That group goes to
                // List1 and every other index goes to List2. For indices [2, 1, 2, 1], List1 gets
                // both 1s and List2 both 2s. With indices 1, 2 and 3, List2 holds the 2s and 3s
                // together.
                info.data.Sort((LuoLanGuildRank a, LuoLanGuildRank b) =>
                {
                    return a.index.CompareTo(b.index);
                });
                // After the sort, the first element carries the smallest index, which is the group
                // that goes to List1.
                uint tmpWeek = info.data[0].index;
                for (int i = 0; i < info.data.Count; i++)
                {
                    if (info.data[i].index == tmpWeek)
                    {
                        Singleton<MiracleAllienceData>.Instance.LuoLanMemberList1.Add(info.data[i]);
                    }
                    else
                    {
                        Singleton<MiracleAllienceData>.Instance.LuoLanMemberList2.Add(info.data[i]);
                    }
                }
                DebugUtil.Log("open time " + Singleton<ToolHelper>.Instance.ConverToLocalTime(info.opentime) + " " + Singleton<MiracleAllienceData>.Instance.LuoLanMemberList1.Count +
                    " " + Singleton<MiracleAllienceData>.Instance.LuoLanMemberList2.Count);

                    // Each group is then sorted by battle, smallest first. List.Sort is not
                    // stable, so ranks with equal battle values may swap places.
                    Singleton<MiracleAllienceData>.Instance.LuoLanMemberList1.Sort((LuoLanGuildRank a, LuoLanGuildRank b) =>
                {
                    return a.battle.CompareTo(b.battle);
                });
                Singleton<MiracleAllienceData>.Instance.LuoLanMemberList2.Sort((LuoLanGuildRank a, LuoLanGuildRank b) =>
                {
                    return a.battle.CompareTo(b.battle);
                });
            }
            else
            {
                DebugUtil.Log("open time " + Singleton<ToolHelper>.Instance.ConverToLocalTime(info.opentime));
            }
            // SplitWeek runs whether or not any ranks arrived, as long as GameUI and its event
            // tips exist.
            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
            {
                MiracleGameManager.Instance.GameUI.m_EventTips.SplitWeek();
            }

        }
    }

    /// <summary>
    /// 符文信息
    /// </summary>
    public void OnRuneDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            //符文信息
            var info = Serializer.Deserialize<CmdRuneDataNtf>(ms);
            // The stored rune cell list is replaced by the message's list as a whole.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo = info.runeCells;
            foreach (var item  in info.runeCells)
            {
                DebugUtil.Log(string.Format("<color=yellow>activeid:{0} level:{1} runeInfoid:{2}</color>", item.activated, item.level, item.runeInfoId));
            }
            //准备刷新
            if (MiracleUIRuneControler.Instance && MiracleUIRuneControler.Instance.gameObject.activeInHierarchy)
            {
                MiracleUIRuneControler.Instance.RefreshRuneItemData();
                DebugUtil.Log("符文格子解锁，回调刷新格子信息");
            }

        }
    }

    /// <summary>
    /// 符文激活通知
    /// </summary>
    public void OnCmdRuneActivateRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdRuneActivateNtf>(ms);
          DebugUtil.Log(string.Format("<color=yellow>cellPos:{0} active:{1}</color>",
                                info.cellPos, info.activated));
            // The notice is added to runeActiveGrid only if no entry for the same cellPos exists.
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.runeActiveGrid.Any(g => g.cellPos == info.cellPos))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.runeActiveGrid.Add(info);
            }
            // The stored cell at cellPos is replaced only when it is not yet activated. The new
            // cell is activated, keeps the old level and does not copy runeInfoId. An already
            // activated cell is left unchanged. cellPos must be a valid index into runeCellInfo.
            RuneCell runeCell = new RuneCell();
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos].activated == false)
            {
                runeCell.activated = true;
                runeCell.level = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos].level;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos] = runeCell;
            }
            //准备刷新
            if (MiracleUIRuneControler.Instance && MiracleUIRuneControler.Instance.gameObject.activeInHierarchy)
            {
                MiracleUIRuneControler.Instance.RefreshRuneItemData();
                DebugUtil.Log("符文格子解锁，回调刷新格子信息");
                // The static grid-activation callback is invoked only while the rune controller is
                // active and only if a handler is set.
                if (MiracleUIRuneActive.OnRuneGridActiveCallback != null)
                {
                    MiracleUIRuneActive.OnRuneGridActiveCallback();
                }
            }
            //如果玩家信息界面已打开，刷新状态
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
            {
                var playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                // The player info refresh needs both the panel root and an active rune controller
                // inside it. The game UI tip state is updated along with it.
                if (playerInfo != null && playerInfo.m_RuneControler.gameObject.activeInHierarchy)
                {
                    playerInfo.RefreshState();
                    MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                }

            }
        }
    }

    /// <summary>
    /// 符文升级通知
    /// </summary>
    public void OnRuneEnhanceRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdRuneEnhanceRes>(ms);
            DebugUtil.Log(string.Format("<color=yellow>callPos:{0} cellLevel:{1}</color>",info.cellPos, info.cellLevel));
            // The cell is rebuilt so that activation and runeInfoId are kept and only the level
            // changes. A cell at pos 3 that is active with rune 1001 at level 2 and gets cellLevel
            // 3 becomes active with 1001 at level 3.
            RuneCell runeCell = new RuneCell();
            runeCell.activated = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos].activated;
            runeCell.level = (int)info.cellLevel;
            runeCell.runeInfoId = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos].runeInfoId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos] = runeCell;

            //准备刷新
            if (MiracleUIRuneControler.Instance && MiracleUIRuneControler.Instance.gameObject.activeInHierarchy)
            {
                // The overview and item data are refreshed before the material and tip views,
                // which depend on the new level.
                MiracleUIRuneControler.Instance.RuneOverView();
                MiracleUIRuneControler.Instance.RefreshRuneItemData();
                // This takes the first RuneLevelUpInfo whose level equals the next rune level. If
                // none exists, the material refresh is skipped, but the tips and the level-up
                // effect still run.
                RuneLevelUpInfo runeInfo = InfoMgr<RuneLevelUpInfo>.Instance.InfoDic.Values.Where(s => s.level == Singleton<ToolHelper>.Instance.GetNextRuneLevel()).FirstOrDefault();
                if (runeInfo != null)
                {
                    MiracleUIRuneControler.Instance.RefreshLevelMaterial(runeInfo);
                    DebugUtil.Log("符文格子解锁，回调刷新格子信息");
                }
                MiracleUIRuneControler.Instance.RefreshLevelUpTips();
                MiracleUIRuneControler.Instance.LevelUpEffect(info.cellPos);
            }
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
            {
                var playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (playerInfo != null && playerInfo.m_RuneControler.gameObject.activeInHierarchy)
                {
                    playerInfo.RefreshState();
                    MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                }

            }
        }
    }

    /// <summary>
    /// 符文镶嵌通知
    /// </summary>
    public void OnCmdRuneEquipRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdRuneEquipRes>(ms);
          DebugUtil.Log(string.Format("<color=yellow>bagpos:{0} cellPos:{1} bind：{2} runeInfd:{3}</color>",
                                info.bagPos,info.cellPos,info.bind,info.runeInfoId));
            // The cell is replaced only when the stored entry at cellPos is not null. It is marked
            // activated, takes the equipped runeInfoId and keeps its level.
            RuneCell runeCell = new RuneCell();
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos] != null)
            {
                runeCell.activated = true;
                runeCell.runeInfoId = info.runeInfoId;
                runeCell.level = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos].level;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos] = runeCell;
            }
            //准备刷新
            if (MiracleUIRuneControler.Instance && MiracleUIRuneControler.Instance.gameObject.activeInHierarchy)
            {
                DebugUtil.Log("符文格子镶嵌成功，回调刷新格子信息");
                MiracleUIRuneControler.Instance.RefreshRuneItemData();
                MiracleUIRuneControler.Instance.LastClickRuneRefresh();
                // The static rune-list callback runs only if a handler is set. The mosaic effect
                // plays afterwards, and only on equip.
                if (MiracleUIRuneMosoic.OnRuneListChange != null)
                {
                    MiracleUIRuneMosoic.OnRuneListChange();
                }
                MiracleUIRuneControler.Instance.MosoicEffect();
            }
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
            {
                var playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (playerInfo != null && playerInfo.m_RuneControler.gameObject.activeInHierarchy)
                {
                    playerInfo.RefreshState();
                    MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                }

            }

        }
    }

    /// <summary>
    /// 符文卸除通知
    /// </summary>
    public void OnCmdRuneUnEquipRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdRuneUnEquipRes>(ms);
            DebugUtil.Log(string.Format("<color=yellow>cellPos:{0} </color>",
                                info.cellPos));
            // Unequip keeps the cell activated and keeps its level, and sets runeInfoId to 0 to
            // mark the slot as empty.
            RuneCell runeCell = new RuneCell();
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos] != null)
            {
                runeCell.activated = true;
                runeCell.runeInfoId = 0;
                runeCell.level = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos].level;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[(int)info.cellPos] = runeCell;
            }
            //准备刷新
            if (MiracleUIRuneControler.Instance && MiracleUIRuneControler.Instance.gameObject.activeInHierarchy)
            {
                DebugUtil.Log("符文卸除成功，回调刷新格子信息");
                // The refresh is the same as for equip except that no mosaic effect plays.
                MiracleUIRuneControler.Instance.RefreshRuneItemData();
                MiracleUIRuneControler.Instance.LastClickRuneRefresh();
                if (MiracleUIRuneMosoic.OnRuneListChange != null)
                {
                    MiracleUIRuneMosoic.OnRuneListChange();
                }
            }
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
            {
                var playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (playerInfo != null && playerInfo.m_RuneControler.gameObject.activeInHierarchy)
                {
                    playerInfo.RefreshState();
                    MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                }

            }


        }
    }

}
