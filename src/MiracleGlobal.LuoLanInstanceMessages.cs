/*
 * Handlers on the partial MiracleGlobal class that each read a protobuf message from msg.data and
 * apply it to client state held in singletons. They cover the auction house, guild skills, the
 * LuoLan instance, the enemy list, guild manor data and entry to the manor instance. Most handlers
 * first write into a store such as MiracleShopData, MiracleLolandCityInstanceMessage or
 * MiracleAllienceData. They then either redraw an open panel or publish an event through
 * MiracleEventCenter for listeners to react to. The LuoLan enter notice stores the whole instance
 * record. The score, exp, kill, statue and crown notices then change that record in place, so they
 * rely on the enter notice having arrived first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Proto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ProtoBuf;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Replaces the cached trade-log page for one auction class, along with its page and maxPage
    /// numbers. The record view is redrawn only when the vendue panel is open and is on the record
    /// tab.
    /// </summary>
    private void AuctionTradeLogRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdAuctionTradeLogRes body = Serializer.Deserialize<Proto.CmdAuctionTradeLogRes>(ms);
            DebugUtil.Log("AuctionTradeLogRes auctionClass " + body.auctionClass + " page " + body.page + " maxPage " + body.maxPage + " Count "+ body.logs.Count);

            Singleton<MiracleShopData>.Instance.auctionClass = (AuctionClass)body.auctionClass;
            Singleton<MiracleShopData>.Instance.recordPage = body.page;
            Singleton<MiracleShopData>.Instance.recordMaxPage = body.maxPage;
            Singleton<MiracleShopData>.Instance.AuctionsLogList = body.logs;
            // The && chain is evaluated left to right, so auctionHouseManager is null-checked
            // before CurShowType is read. ShowPanle runs before Update_RecordItemList, so the
            // record panel is shown before its list is filled from AuctionsLogList.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue) && null != Singleton<MiracleShopData>.Instance.auctionHouseManager && Singleton<MiracleShopData>.Instance.auctionHouseManager.CurShowType == (int)MiracleAuctionType.记录)
            {
                Singleton<MiracleShopData>.Instance.auctionHouseManager.ShowPanle(Singleton<MiracleShopData>.Instance.auctionHouseManager.CurShowType);
                Singleton<MiracleShopData>.Instance.auctionHouseManager.Update_RecordItemList();
            }
        }
    }

    /// <summary>
    /// Applies a new highest bid to the cached AuctionsList entry with the same id. Ids that are
    /// not cached are ignored, so no tip is shown and nothing is redrawn for them.
    /// </summary>
    private void AuctionCompeteRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdAuctionCompeteRes ntf = Serializer.Deserialize<Proto.CmdAuctionCompeteRes>(ms);
            Proto.AuctionEntry findAe = Singleton<MiracleShopData>.Instance.AuctionsList.Find(want => want.id == ntf.id);
            if (findAe != null)
            {
                // The bid price is narrowed to int by the cast before it is stored on the entry.
                findAe.competePrice = (int)ntf.competePrice;
                findAe.competeRoleId = ntf.competeRoleId;
                findAe.competeRoleName = ntf.competeRoleName;
                DebugUtil.Log("AuctionCompeteRes  " + findAe.id + " cost competePrice " + findAe.competePrice);
                // Only the display tab is redrawn, and the changed entry's id is passed so the
                // list can update that one item.
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue) && null != Singleton<MiracleShopData>.Instance.auctionHouseManager && Singleton<MiracleShopData>.Instance.auctionHouseManager.CurShowType == (int)MiracleAuctionType.展示盘)
                {
                    Singleton<MiracleShopData>.Instance.auctionHouseManager.Update_AuctionItemList(ntf.id);
                }
                // Shows the tip with text 7505 whenever the recorded top bidder is a role other
                // than the local online hero.
                if (findAe.competeRoleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(7505), true);
                }
            }
        }
    }

    /// <summary>
    /// A fixed-price purchase takes the matching entry out of the cached AuctionsList. The price is
    /// logged before removal because the entry is no longer reachable afterwards.
    /// </summary>
    private void AuctionFixedRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdAuctionFixedRes ntf = Serializer.Deserialize<Proto.CmdAuctionFixedRes>(ms);
            Proto.AuctionEntry findAe = Singleton<MiracleShopData>.Instance.AuctionsList.Find(want => want.id == ntf.id);
            if (findAe != null)
            {
                DebugUtil.Log("AuctionFixedRes remove " + findAe.id + " cost fixedPrice " + findAe.fixedPrice);
                Singleton<MiracleShopData>.Instance.AuctionsList.Remove(findAe);
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVendue) && null != Singleton<MiracleShopData>.Instance.auctionHouseManager && Singleton<MiracleShopData>.Instance.auctionHouseManager.CurShowType == (int)MiracleAuctionType.展示盘)
                {
                    // The flag is set before the redraw. Update_AuctionItemList is called here
                    // with no id, unlike the bid handler, which passes the changed id.
                    Singleton<MiracleShopData>.Instance.isAuctionOpenFirst = true;
                    Singleton<MiracleShopData>.Instance.auctionHouseManager.Update_AuctionItemList();
                }
            }
        }
    }

    /// <summary>
    /// Removes every id listed in delIds from AuctionsList. Ids that are not found are only logged.
    /// No panel is redrawn here, so an open list keeps showing its current items until something
    /// else refreshes it.
    /// </summary>
    private void AuctionDelNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdAuctionAuctionDelNtf ntf = Serializer.Deserialize<Proto.CmdAuctionAuctionDelNtf>(ms);

            for (int i = 0; i < ntf.delIds.Count; i++)
            {
                // The lambda reads delIds[i] while Find runs inside the same iteration, so each
                // search uses the current id.
                Proto.AuctionEntry findAe = Singleton<MiracleShopData>.Instance.AuctionsList.Find(want => want.id == ntf.delIds[i]);
                if (findAe != null)
                {
                    DebugUtil.Log("AuctionsList Remove " + ntf.delIds[i]);
                    Singleton<MiracleShopData>.Instance.AuctionsList.Remove(findAe);
                }
                else
                {
                    DebugUtil.Log("AuctionsList cant Remove " + ntf.delIds[i]);
                }
            }
        }
    }

    /// <summary>
    /// Marks that new auction items exist and records actId under its auctionClass in
    /// HaveNewItemStr, which maps a class to its list of activity ids. An id is never added twice
    /// to the same class. For example, two notices for class 2 with act 5 leave {2: [5]}, and a
    /// later notice for class 3 with act 5 adds {3: [5]}.
    /// </summary>
    private void AuctionNewNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdAuctionNewAuctionNtf ntf = Serializer.Deserialize<Proto.CmdAuctionNewAuctionNtf>(ms);

            DebugUtil.Log("6616 AuctionNewNtf  auctionClass" + ntf.auctionClass + " actId" + ntf.actId);
            Singleton<MiracleShopData>.Instance.HaveNewItem = true;
            if (Singleton<MiracleShopData>.Instance.HaveNewItemStr.ContainsKey(ntf.auctionClass))
            {
                if (!Singleton<MiracleShopData>.Instance.HaveNewItemStr[ntf.auctionClass].Contains(ntf.actId))
                {
                    Singleton<MiracleShopData>.Instance.HaveNewItemStr[ntf.auctionClass].Add(ntf.actId);
                }
            }
            else
            {
                List<int> list = new List<int>();
                list.Add(ntf.actId);
                Singleton<MiracleShopData>.Instance.HaveNewItemStr.Add(ntf.auctionClass, list);
            }
            // For the 集市中心 class, Remove_GuildID is then called with class 0 rather than
            // ntf.auctionClass, together with the same actId.
            if (ntf.auctionClass == (int)AuctionClass.集市中心)
            {
                Singleton<MiracleShopData>.Instance.Remove_GuildID(0, ntf.actId);
            }

            // Each link of GameManager, GameUI and m_UIFunction is null-checked before the
            // new-item indicator is refreshed, so this works even when the function UI has not
            // been built.
            if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_UIFunction)
            {
                MiracleGameManager.Instance.GameUI.m_UIFunction.UpdateAutionHaveNewItemActive();
            }
        }
    }


    /// <summary>
    /// Passes the emptied class and actId to Remove_GuildID. HaveNewItem is cleared only when
    /// HaveNewItemStr has no keys left at all; a class key that still exists with an empty list
    /// keeps the flag set.
    /// </summary>
    private void AuctionEmptyNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdAuctionAuctionEmptyNtf ntf = Serializer.Deserialize<Proto.CmdAuctionAuctionEmptyNtf>(ms);

            DebugUtil.Log("6618 AuctionEmptyNtf  auctionClass" + ntf.auctionClass + " actId" + ntf.actId);
            Singleton<MiracleShopData>.Instance.Remove_GuildID(ntf.auctionClass, ntf.actId);
            if (Singleton<MiracleShopData>.Instance.HaveNewItemStr.Count == 0)
            {
                Singleton<MiracleShopData>.Instance.HaveNewItem = false;
            }

            if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_UIFunction)
            {
                MiracleGameManager.Instance.GameUI.m_UIFunction.UpdateAutionHaveNewItemActive();
            }
        }
    }


    /// <summary>
    /// Replaces the hero guild's whole skill list with the server list.
    /// </summary>
    private void AllienceSkillDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdGuildSkillDataNtf ntf = Serializer.Deserialize<Proto.CmdGuildSkillDataNtf>(ms);
            DebugUtil.Log("6701 CmdGuildSkillDataNtf " + ntf.skills.Count);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllienceSkillList = ntf.skills;
        }
    }
    /// <summary>
    /// Applies one changed skill through SkillUpdate instead of replacing the list.
    /// </summary>
    private void AllienceSkillUpdateNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdGuildSkillUpdateNtf ntf = Serializer.Deserialize<Proto.CmdGuildSkillUpdateNtf>(ms);
            DebugUtil.Log("6702 CmdGuildSkillUpdateNtf " + ntf.skill);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.SkillUpdate(ntf.skill);
        }
    }

    /// <summary>
    /// A successful level-up shows the tip with text 5608. The science menu is redrawn only if that
    /// panel is active and its allienceTechnology view exists.
    /// </summary>
    private void AllienceSkillLevelUpRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdGuildSkillLevelUpRes ntf = Serializer.Deserialize<Proto.CmdGuildSkillLevelUpRes>(ms);
            DebugUtil.Log("6704 CmdGuildSkillLevelUpRes skillId " + ntf.skillId + " spendContri " + ntf.spendContri);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5608), true);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Science))
            {
                if (null != Singleton<MiracleAllienceData>.Instance.allienceTechnology)
                {
                    Singleton<MiracleAllienceData>.Instance.allienceTechnology.ShowMenu(false, false);
                }
            }
        }
    }

    /// <summary>
    /// Enters the LuoLan instance. It sets the instance type, marks the hero as in a story with the
    /// instance infoId, and stores the notice itself as LuoLanInstanceInfo for later notices to
    /// update.
    /// </summary>
    private void LuoLanInstanceEnterNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceEnterNtf ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceEnterNtf>(ms);
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.LuoLanInstance;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = ntf.infoId;
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo = ntf;

            MiracleUIGameUI m_UIGameUI = MiracleGameManager.Instance.GameUI;
            // Without a GameUI the method stops here. The state above is already set, but no panel
            // is built and no timer event is published.
            if (null == m_UIGameUI) { return; }
            // The instance panel is loaded asynchronously, so the callback may run after the rest
            // of this method. The callback checks UILolandCity again because it may have been
            // created while the load was pending.
            if (null == m_UIGameUI.UILolandCity)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UILolandCityInstance.ToString(), MiracleEnumType.TargetType.UILolandCityInstance, typeof(GameObject), (asset) =>
                {
                    if (null == m_UIGameUI.UILolandCity)
                    {
                        GameObject asset_tmp = (GameObject)asset;
                        GameObject obj = (GameObject)Instantiate(asset_tmp);
                        Transform trans = obj.transform;
                        // Parents the panel under GameUI.MyTran and resets its local position and
                        // scale, so it sits at the parent's origin at the prefab's scale.
                        obj.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        MiracleGameManager.Instance.GameUI.UILolandCity = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUILolandCity>(obj);
                    }
                });
            }
            if (!m_UIGameUI.isShowPanel)
            {
                m_UIGameUI.ShowUIFunction();
            }
            m_UIGameUI.m_UIFunction.HideInstanceInfo();

            // Closes all open panels so that only the instance UI remains.
            MiracleUIManager.Instance.CloseAllPanel();

            LuoLanInstanceInfo info = InfoMgr<LuoLanInstanceInfo>.Instance.GetInfo(ntf.infoId);
            if (info == null) { return; }
            // preTime is the number of preparation seconds left: the configured preTime minus the
            // seconds elapsed since createTime. When preparation is already over, the overrun is
            // taken off lastTime. For example, with preTime 60 and lastTime 600, an instance
            // created 100 s ago gives preTime -40 and lastTime 560. One created 20 s ago gives 40
            // and 600.
            int preTime = info.preTime - (int)(Singleton<MiracleTime>.Instance.CurServerTime - ntf.createTime);
            int lastTime = preTime >= 0 ? info.lastTime : info.lastTime + preTime;
            MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance(info.id, true, preTime, lastTime));
        }
    }

    /// <summary>
    /// Marks the instance as passed and publishes the end event. It then publishes the enter event
    /// again with zero preparation time and quitTime as the duration, so the timer counts down to
    /// leaving.
    /// </summary>
    private void LuoLanInstanceEndNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceEndNtf ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceEndNtf>(ms);
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLolandCityInstance_EndNtfEvt(ntf));

            LuoLanInstanceInfo info = InfoMgr<LuoLanInstanceInfo>.Instance.GetInfo(ntf.infoId);
            if (info == null) { return; }
            MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance(info.id, true, 0, info.quitTime));
            // Closes any open prompt box once the instance has ended.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
            }
        }
    }

    /// <summary>
    /// Stores the new score and shows a floating number when the score rose above
    /// lastInstanceScore. lastInstanceScore is updated only on a rise. For example, from 100 to 150
    /// shows 50 and stores 150. A drop to 120 shows nothing and keeps 150, and a later 160 shows
    /// 10.
    /// </summary>
    private void LuoLanInstanceScoreNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceScoreNtf ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceScoreNtf>(ms);
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.score = ntf.score;
            if (lastInstanceScore != ntf.score)
            {
                int value = ntf.score - lastInstanceScore;
                if (value > 0)
                {
                    ExpFlowManager.Instance.FlowNumMsg(ExpFlowManager.MsgType.Score, (uint)value);
                    lastInstanceScore = ntf.score;
                }
            }
            // The score event is published on every notice, even when no floating number was
            // shown.
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLolandCityInstance_UpdateScoreNtfEvt(ntf));
        }
    }

    private void LuoLanInstanceExpNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceExpNtf ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceExpNtf>(ms);
            // Stores the total exp from the server; it is not added to the earlier value.
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.totalExp = ntf.totalExp;
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLolandCityInstance_UpdateExpNtfEvt(ntf));
        }
    }

    private void LuoLanInstanceKillCountNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceKillNtf ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceKillNtf>(ms);
            // The three counters are narrowed to int by the casts before they are stored.
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.killCount = (int)ntf.killCount;
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.comboKill = (int)ntf.comboKill;
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.maxComboKill = (int)ntf.maxComboKill;
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLolandCityInstance_UpdateKillNtfEvt(ntf));
        }
    }

    /// <summary>
    /// Overwrites cached statue entries whose type matches an incoming entry. Incoming types that
    /// are not already cached are dropped, not appended, so the cached list keeps its length and
    /// order.
    /// </summary>
    private void LuoLanInstanceStatueBelongNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceStatueBelongNtf ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceStatueBelongNtf>(ms);
            List<Proto.LuoLanStatueBelongInfo> statueInfos = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.statueInfos;
            int index = 0;
            Proto.LuoLanStatueBelongInfo resInfo = null;
            for (int i = 0; i < ntf.infos.Count; i++)
            {
                resInfo = ntf.infos[i];
                // resInfo is assigned before FindIndex runs, so the lambda compares against the
                // current incoming entry.
                index = statueInfos.FindIndex(x => x.type == resInfo.type);
                if (index >= 0)
                {
                    statueInfos[index] = resInfo;
                }
            }
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLuoLanInstance_StatueBelongNtfEvt(ntf));
        }
    }

    /// <summary>
    /// Updates cached crown entries the same way, matched by guildFlag, and ignores unmatched
    /// flags. It then records which guild flag currently holds the crown before publishing.
    /// </summary>
    private void LuoLanInstanceCrownTimeNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceCrownTimeNtf ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceCrownTimeNtf>(ms);
            List<Proto.LuoLanCrownBelongInfo> crownBelongInfos = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.crownBelongInfos;
            int index = 0;
            Proto.LuoLanCrownBelongInfo resInfo = null;
            for (int i = 0; i < ntf.crownBelongInfos.Count; i++)
            {
                resInfo = ntf.crownBelongInfos[i];
                index = crownBelongInfos.FindIndex(x => x.guildFlag == resInfo.guildFlag);
                if (index >= 0)
                {
                    crownBelongInfos[index] = resInfo;
                }
            }
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.currBelongGuildFlag = ntf.currBelongGuildFlag;
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLuoLanInstance_CrownTimeNtfEvt(ntf));
        }
    }

    private void LuoLanInstanceRankRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceRankRes ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceRankRes>(ms);
            // Keeps the latest rank response so that views opened later can read it without a new
            // request.
            Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceRankInfo = ntf;
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLuoLanInstance_RankResEvt(ntf));
        }
    }

    private void LuoLanInstanceMarkRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceMarkRes ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceMarkRes>(ms);
            // The mark response is passed straight on as an event without touching cached state.
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLuoLanInstance_MarkResEvt(ntf));
        }
    }

    private void LuoLanInstanceMiniInfoRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdLuoLanInstanceMiniInfoRes ntf = Serializer.Deserialize<Proto.CmdLuoLanInstanceMiniInfoRes>(ms);
            // The mini-info response is also passed straight on as an event.
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdLuoLanInstance_MiniInfoResEvt(ntf));
        }
    }

    /// <summary>
    /// Replaces the hero's enemy list with the server list, keeping the same list object. The
    /// static DeleteEnemyCallBack is then invoked if one is registered, so the enemy view can
    /// redraw.
    /// </summary>
    private void OnEnemyDataRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdEnemyDataRes ntf = Serializer.Deserialize<Proto.CmdEnemyDataRes>(ms);
            DebugUtil.Log(string.Format("<color=yellow>Enemy Count:{0}</color>", ntf.Data.Count));
            Singleton<MiracleHero>.Instance.OnLineHeroRole.EnemyDatas.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.EnemyDatas.AddRange(ntf.Data);

            if (MiracleUISocialEnemyManager.DeleteEnemyCallBack != null)
            {
                MiracleUISocialEnemyManager.DeleteEnemyCallBack();
            }
        }
    }

    private void AllenceManorDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdGuildManorDataNtf ntf = Serializer.Deserialize<Proto.CmdGuildManorDataNtf>(ms);
            // Stores the manor list, open days and held or declared manor ids. Manor_LastCheckTime
            // is stamped with the server time at which this data arrived.
            Singleton<MiracleAllienceData>.Instance.ManorsList = ntf.manors;
            Singleton<MiracleAllienceData>.Instance.ServerOpenDay = ntf.serverOpenDay;
            Singleton<MiracleAllienceData>.Instance.ManorOpenDay = ntf.openDay;
            Singleton<MiracleAllienceData>.Instance.Manor_LastCheckTime = Singleton<MiracleTime>.Instance.CurServerTime;
            Singleton<MiracleAllienceData>.Instance.manor_HoldManorId = ntf.holdManorId;
            Singleton<MiracleAllienceData>.Instance.manor_DeclareManorId = ntf.declareManorId;


            // SplitWeek runs only when the event tips view exists. Otherwise the new data waits
            // until that view reads it.
            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
            {
                MiracleGameManager.Instance.GameUI.m_EventTips.SplitWeek();
            }

            // ManorOpenUnlock is read after ManorOpenDay has been assigned, so the log shows the
            // value based on the new data.
            DebugUtil.Log(ntf.manors.Count + " holdManorId " + ntf.holdManorId + " declareManorId " + ntf.declareManorId +
                          " openUnlock " + Singleton<MiracleAllienceData>.Instance.ManorOpenUnlock + " openDay " + ntf.openDay + " serverOpenDay " + ntf.serverOpenDay);
        }
    }


    /// <summary>
    /// On a successful war declaration, shows the tip with text 6033. The battle view is notified
    /// only when allienceActivity is set.
    /// </summary>
    private void AllenceManorDeclearWarRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdGuildManorDeclareWarRes ntf = Serializer.Deserialize<Proto.CmdGuildManorDeclareWarRes>(ms);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6033), true);
            if (null != Singleton<MiracleAllienceData>.Instance.allienceActivity)
            {
                Singleton<MiracleAllienceData>.Instance.allienceActivity.fingtingControl.DeclearWarSucess();
            }
        }
    }


    /// <summary>
    /// Enters the guild manor instance. It stores the instance id, closes the two guild panels,
    /// shows the function UI and reads the readyTime and lastTime durations from the activity
    /// config with id 1.
    /// </summary>
    private void AllenceManorEnterNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdGuildManorInstanceEnterNtf ntf = Serializer.Deserialize<Proto.CmdGuildManorInstanceEnterNtf>(ms);
            Singleton<MiracleAllienceData>.Instance.ManorInstanceID = ntf.infoId;
            DebugUtil.Log("进入副本通知  insInfoId " + ntf.infoId);
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Event);
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);

            MiracleUIGameUI m_UIGameUI = MiracleGameManager.Instance.GameUI;
            if (m_UIGameUI != null)
            {
                if (!m_UIGameUI.isShowPanel)
                {
                    m_UIGameUI.ShowUIFunction();
                }
                m_UIGameUI.m_UIFunction.HideInstanceInfo();
            }
            GuildManorActivityInfo activityInfo = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(1);
            int lastTime = activityInfo.lastTime;
            int readyTime = activityInfo.readyTime;
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.AllienceManroInstacne;

            //同步服务器时间
            uint currentServerTime = Singleton<MiracleTime>.Instance.CurServerTime < ntf.createTime ? ntf.createTime : Singleton<MiracleTime>.Instance.CurServerTime;
            // Server time is raised to at least createTime, so the unsigned subtraction below
            // cannot wrap. For example, a client clock 3 s behind createTime is treated as 0 s
            // elapsed.
            DebugUtil.Log("战盟领地创建时间 => " + Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(ntf.createTime));
            DebugUtil.Log("当前服务器时间=> " + Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(currentServerTime));
            DebugUtil.Log("副本配置表持续时间=> " + lastTime);
            DebugUtil.Log("副本配置表准备时间=> " + readyTime);
            // When preparation is over, the remaining duration is lastTime + readyTime - elapsed,
            // and preparation time is 0. For example, readyTime 60, lastTime 900 and 100 s elapsed
            // give 860.
            if (currentServerTime - ntf.createTime >= (uint)readyTime)
            {
                int tempLastTime = lastTime + readyTime + (int)ntf.createTime - (int)currentServerTime;
                DebugUtil.Log("guild instance have start last time " + tempLastTime);
                MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance(1, true, 0, tempLastTime) { isResetIndex = true });
                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
            }
            else
            {
                // While still preparing, preTime is readyTime - elapsed and the full lastTime
                // follows. For example, 20 s elapsed with readyTime 60 gives preTime 40. Both
                // branches publish for instance id 1 with isResetIndex set.
                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
                int preTime = readyTime + (int)ntf.createTime - (int)currentServerTime;
                MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance(1, true, preTime, lastTime) { isResetIndex = true });
            }
            Singleton<MiracleAllienceData>.Instance.OpenManorBattle(false);
            // Rebuilds the key-monster map from the instance config. Each keyMon entry is a
            // '#'-separated string whose first field is a monster id, mapped here to the monster's
            // localized name. keyMon[0] is always read, while [1] and [2] are read only when
            // non-empty. Dictionary.Add throws if two entries share a monster id.
            GuildManorInstanceInfo manorInstanceInfo = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.ManorInstanceID);
            Singleton<MiracleAllienceData>.Instance.m_InstaceKeyDic.Clear();
            string[] temp = manorInstanceInfo.keyMon[0].Split('#');
            MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(int.Parse(temp[0]));
            Singleton<MiracleAllienceData>.Instance.m_InstaceKeyDic.Add(int.Parse(temp[0]), Singleton<MiracleLanguageManager>.Instance.GetText(monsterInfo.nameLanID));
            if (!string.IsNullOrEmpty(manorInstanceInfo.keyMon[1]))
            {
                temp = manorInstanceInfo.keyMon[1].Split('#');
                monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(int.Parse(temp[0]));
                Singleton<MiracleAllienceData>.Instance.m_InstaceKeyDic.Add(int.Parse(temp[0]), Singleton<MiracleLanguageManager>.Instance.GetText(monsterInfo.nameLanID));
            }

            if (!string.IsNullOrEmpty(manorInstanceInfo.keyMon[2]))
            {
                temp = manorInstanceInfo.keyMon[2].Split('#');
                monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(int.Parse(temp[0]));
                Singleton<MiracleAllienceData>.Instance.m_InstaceKeyDic.Add(int.Parse(temp[0]), Singleton<MiracleLanguageManager>.Instance.GetText(monsterInfo.nameLanID));
            }         
        }
    }
}
