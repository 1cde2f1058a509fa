/*
 * Handlers for role attribute messages from the server. Each one wraps the message bytes in a
 * MemoryStream, decodes one protobuf-net message type, and writes the values into shared client
 * state. That state is the local hero in Singleton<MiracleHero>.OnLineHeroRole, other players and
 * monsters cached in Singleton<MiracleData>, and exchange counters in Singleton<MiracleShopData>.
 * Most handlers first match the message's roleId to decide whether it is about the local hero or a
 * cached remote role. They then refresh whatever UI, HUD or chat views show that data, or publish
 * an event so other code can.
 */
using System.IO;
using Proto;
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour//协议函数都存这里来
{
    /// <summary>
    /// Sets the camp on the local hero when roleId equals onLineRoleID. Otherwise it sets the camp
    /// on the cached remote role, but only if that id is present with a non-null entry. Ids found
    /// in neither place are silently dropped.
    /// </summary>
    private void RoleCampNtf(Net.NetMsg msg)
    {
        // The stream only wraps the payload for decoding, and the using block disposes it when the
        // handler returns. Every handler below follows this same pattern.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
           CmdAttrRoleCampNtf respond = Serializer.Deserialize<CmdAttrRoleCampNtf>(stream);
           if (respond.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
           {
               Singleton<MiracleHero>.Instance.OnLineHeroRole.camp = respond.camp;
           }
           else
           {
               if (Singleton<MiracleData>.Instance.roles.ContainsKey(respond.roleId))
               {
                   MiracleNetRole role = Singleton<MiracleData>.Instance.roles[respond.roleId];
                   if (role != null)
                   {
                       role.camp = respond.camp;
                   }
               }
           }
        }
    }

    /// <summary>
    /// For the local hero, a change of honor is announced before it is stored. For a remote role,
    /// the cached honor is updated. Both branches then refresh the player-info panel and the HUD
    /// for the roleId in the message.
    /// </summary>
    private void PromoteHonorNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrPromoteHonorNtf respond = Serializer.Deserialize<CmdAttrPromoteHonorNtf>(stream);
            if (respond.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                if (respond.honor != Singleton<MiracleHero>.Instance.OnLineHeroRole.honor)
                {
                    HonorInfo info = InfoMgr<HonorInfo>.Instance.GetInfo(respond.honor);
                    if (info != null)
                    {
                        // Text 5176 is formatted with the localized name of the new honor.
                        string sInfo = Singleton<MiracleLanguageManager>.Instance.GetText(5176,Singleton<MiracleLanguageManager>.Instance.GetText(info.nameDesID));
                        MiracleMessage nm = new MiracleMessage();
                        nm.downStr = sInfo;
                        nm.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, sInfo, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                        
                        // The notice goes into both the notice list and the all-chat list.
                        // m_changeType is set before the event is published, so any subscriber
                        // that reads it during Publish already sees Chat_Notice.
                        Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(nm);
                        Singleton<MiracleChatManager>.Instance.AddAllChatMessage(nm);
                        Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                        MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());

                        MiracleUIManager.Instance.OpenErrorTips(sInfo, true);
                    }
                }

                Singleton<MiracleHero>.Instance.OnLineHeroRole.honor = respond.honor;
            }
            else
            {
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(respond.roleId))
                {
                    MiracleNetRole role = Singleton<MiracleData>.Instance.roles[respond.roleId];
                    if (role != null)
                    {
                        role.honor = respond.honor;
                    }
                }
            }

            // The panel refresh runs for remote roleIds too. It is skipped unless the panel exists
            // and its role-data view is active.
            MiracleUIPlayerInfo uiInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (null != uiInfo)
            {
                MiracleUIRoleDataInfo dataInfo = uiInfo.m_RoleData;
                if (null != dataInfo && dataInfo.gameObject.activeSelf)
                {
                    dataInfo.UpdateRoleData();
                    dataInfo.UpdateTitle1Data();
                }
            }

            MiracleGameManager.Instance.UpdateHudInfo(respond.roleId);
        }
    }

    /// <summary>
    /// The cached remote roles are checked first. The local hero is only considered when the id is
    /// not in that cache, and only while the hero belongs to an alliance. The HUD refresh at the
    /// end runs in every case.
    /// </summary>
    private void RoleGuildJobNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrRoleGuildJobNtf respond = Serializer.Deserialize<CmdAttrRoleGuildJobNtf>(stream);
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(respond.roleId))
            {
                Singleton<MiracleData>.Instance.roles[respond.roleId].guildJob = respond.guildJob;
            }
            else
            {
                if (respond.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.guildJob = respond.guildJob;

                    // The hero's entry in the alliance member list is found by roleId, and its
                    // position is set to the numeric value of guildJob. If the hero is not listed,
                    // only the hero's own guildJob changes.
                    var member = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(want => want.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
                    if (member != null)
                    {
                        member.position = (int) respond.guildJob;
                    }
                }
            }

            MiracleGameManager.Instance.UpdateHudInfo(respond.roleId);
        }
    }

    /// <summary>
    /// Replaces the hero's title list and optionally the current title. An empty list in the
    /// message keeps the existing list. A non-empty one is assigned by reference, so the add and
    /// remove handlers below later modify this same list object.
    /// </summary>
    private void TittleDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrTitleDataNtf respond = Serializer.Deserialize<CmdAttrTitleDataNtf>(stream);
            if (respond.titles.Count > 0)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.titleDataList = respond.titles;
            }

            // currId counts only when its Specified flag is set. The HUD title is redrawn only
            // after the hero has entered the game and a player object exists.
            if (respond.currIdSpecified && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.titleId = respond.currId;
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame &&  MiracleGameManager.Instance.m_player != null)
                {
                    MiracleHudInfo hudInfo = MiracleGameManager.Instance.m_player.GetComponent<MiracleHudInfo>();
                    if (hudInfo != null)
                    {
                        MiracleGameManager.Instance.SetHeroTitle(Singleton<MiracleHero>.Instance.OnLineHeroRole, hudInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds or updates one owned title by id, refreshes the title view, and decides whether to pop
    /// up the new-title display. Nothing happens unless id is specified.
    /// </summary>
    private void TitleAddTitleNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrTitleAddNtf respond = Serializer.Deserialize<CmdAttrTitleAddNtf>(stream);
            if (respond.idSpecified)
            {
                TitleData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.titleDataList.Find(x => x.id == respond.id);
                if (data == null)
                {
                    data = new TitleData() {id = respond.id, deadLine = respond.deadLine};
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.titleDataList.Add(data);
                }

                // A new entry already carries the deadline from its initializer. This line is what
                // updates the deadline of an existing entry.
                data.deadLine = respond.deadLine;

                MiracleUIPlayerInfo uiInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (null != uiInfo)
                {
                    MiracleUIRoleDataInfo dataInfo = uiInfo.m_RoleData;
                    if (null != dataInfo && dataInfo.gameObject.activeSelf)
                    {
                        dataInfo.UpdateTitle2Data();
                    }
                }

                if (MiracleUIManager.Instance != null)
                {
                    // showTitleIdList controls the popup. The popup opens only when the list is
                    // empty, and then the id is recorded. Otherwise the id is appended only if it
                    // is not already there. For example, with an empty list title 7 opens the
                    // popup and the list becomes [7]. Title 9 then gives [7, 9] with no popup, and
                    // a second title 9 changes nothing.
                    if (Singleton<MiracleData>.Instance.showTitleIdList.Count <= 0)
                    {
                        TitleInfo titleInfo = InfoMgr<TitleInfo>.Instance.GetInfo(respond.id);
                        // A title id with no TitleInfo opens no popup but is still recorded.
                        if (titleInfo != null)
                        {
                            MiracleUIManager.Instance.OpenShowUINeuTitle(titleInfo);
                        }

                        Singleton<MiracleData>.Instance.showTitleIdList.Add(respond.id);
                    }
                    else if(!Singleton<MiracleData>.Instance.showTitleIdList.Contains(respond.id))
                    {
                        Singleton<MiracleData>.Instance.showTitleIdList.Add(respond.id);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes every owned title whose id appears in the message. An empty id list changes nothing
    /// and refreshes nothing.
    /// </summary>
    private void TitleRemoveTitleNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrTitleRemoveNtf respond = Serializer.Deserialize<CmdAttrTitleRemoveNtf>(stream);
            if (respond.id.Count > 0)
            {
                var list = Singleton<MiracleHero>.Instance.OnLineHeroRole.titleDataList;
                // Walking backwards keeps RemoveAt from shifting entries that have not been
                // visited yet. For example, in [a, b, c], removing b at index 1 leaves a at index
                // 0, which is checked next.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (respond.id.Contains(list[i].id))
                    {
                        list.RemoveAt(i);
                    }
                }

                MiracleUIPlayerInfo uiInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (null != uiInfo)
                {
                    MiracleUIRoleDataInfo dataInfo = uiInfo.m_RoleData;
                    if (null != dataInfo && dataInfo.gameObject.activeSelf)
                    {
                        dataInfo.UpdateTitle2Data();
                    }
                }
            }
        }
    }

    /// <summary>
    /// For the local hero, stores the new title, redraws the HUD and title view once in game, then
    /// shows a tip. For a remote role, stores the title in the cache and redraws that role's HUD if
    /// its model exists.
    /// </summary>
    private void TitleChangeNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrTitleChangeNtf respond = Serializer.Deserialize<CmdAttrTitleChangeNtf>(stream);
            if (respond.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.titleId = respond.id;
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame)
                {
                    if (MiracleGameManager.Instance.m_player != null)
                    {
                        MiracleHudInfo hudInfo = MiracleGameManager.Instance.m_player.GetComponent<MiracleHudInfo>();
                        // The HUD component is read from the player object and passed on without a
                        // null check of its own.
                        MiracleGameManager.Instance.SetHeroTitle(Singleton<MiracleHero>.Instance.OnLineHeroRole, hudInfo);
                    }

                    //Role of Data Info Part Update
              
                    MiracleUIPlayerInfo uiInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                    if (null != uiInfo)
                    {
                        MiracleUIRoleDataInfo dataInfo = uiInfo.m_RoleData;
                        if (null != dataInfo && dataInfo.gameObject.activeSelf)
                        {
                            dataInfo.UpdateTitle2Data();
                        }
                    }
                }

                // A positive id shows text 5335. Zero or a negative id shows text 5332.
                if (respond.id > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5335), true);
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5332), true);
                }
            }
            else
            {
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(respond.roleId))
                {
                    Singleton<MiracleData>.Instance.roles[respond.roleId].titleId = respond.id;
                    //head update
                    if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(respond.roleId))
                    {
                        // The role is passed to SetHeroTitle as Role, read from the same roles
                        // dictionary entry that was just updated.
                        MiracleHudInfo hudInfo = Singleton<MiracleData>.Instance.rolesModel[respond.roleId].GetComponent<MiracleHudInfo>();
                        Role role = Singleton<MiracleData>.Instance.roles[respond.roleId];
                        MiracleGameManager.Instance.SetHeroTitle(role, hudInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Completes a quick exchange. A pending exchange held by the shop data takes priority over the
    /// currency-fill UI, which is used only when no pending exchange exists and that UI is active.
    /// The bag exchange UI, when active in the hierarchy, also runs DoExcute, so two completions
    /// can run for one message.
    /// </summary>
    private void QuickExchange(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrQuickExchangeRes respond = Serializer.Deserialize<CmdAttrQuickExchangeRes>(stream);
            if (null != Singleton<MiracleShopData>.Instance.exchange)
            {
                Singleton<MiracleShopData>.Instance.exchange.DoExcute();
            }
            else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICurrencyFill))
            {
                MiracleUICurrencyExChange exchangeUI = MiracleUIManager.Instance.GetUIRoot<MiracleUICurrencyExChange>(MiracleEnumType.UIType.UICurrencyFill);
                exchangeUI.DoExcute();
            }
                
            MiracleUIBagCurrencyExchange bagUIexchange = MiracleUIManager.Instance.GetUIRoot<MiracleUIBagCurrencyExchange>(MiracleEnumType.UIType.UICurrencyExchange);
            if (null != bagUIexchange && bagUIexchange.gameObject.activeInHierarchy)
            {
                bagUIexchange.DoExcute();
            }
        }
    }

    /// <summary>
    /// Copies the coin and cyanite exchange times and counts into the shop data. There are no
    /// Specified checks, so every field is overwritten on each message.
    /// </summary>
    private void QuickExchangeDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrExchangeDataNtf respond = Serializer.Deserialize<CmdAttrExchangeDataNtf>(stream);
            Singleton<MiracleShopData>.Instance.lastCoinTime = respond.lastCoinTime;
            Singleton<MiracleShopData>.Instance.exchangedCoin = respond.exchangedCoin;

            Singleton<MiracleShopData>.Instance.lastCyaniteTime = respond.lastCyaniteTime;
            Singleton<MiracleShopData>.Instance.exchangedCyanite = respond.exchangedCyanite;
        }
    }

    /// <summary>
    /// Each stat is handled only if its Specified flag is set. The tip shows the difference between
    /// the new total and the stored value, and it must be computed before the stored value is
    /// overwritten. For example, fruitstre 10 and stre 13 show text 5058 with "3".
    /// </summary>
    private void PointNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrPointNtf respond = Serializer.Deserialize<CmdAttrPointNtf>(stream);
            MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (respond.streSpecified)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5058,(respond.stre - Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitstre).ToString()), false);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitstre = respond.stre;
            }

            if (respond.dextSpecified)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5062, (respond.dext - Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitagile).ToString()), false);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitagile = respond.dext;
            }

            if (respond.consSpecified)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5063, (respond.cons - Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitphys).ToString()), false);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitphys = respond.cons;
            }

            if (respond.inteSpecified)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5064, (respond.inte - Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitinte).ToString()), false);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitinte = respond.inte;
            }

            // The free point count is stored, then published in MiracleRolePointInfo so listeners
            // receive the new value.
            if (respond.pointSpecified)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.point = respond.point;
                MiracleEventCenter.Instance.Publish<MiracleRolePointInfo>(null, new MiracleRolePointInfo(respond.point));
            }
        }
    }

    /// <summary>
    /// Unlike RoleCampNtf, this changes only the local hero, and only when camp is specified.
    /// </summary>
    private void CampNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrCampNtf respond = Serializer.Deserialize<CmdAttrCampNtf>(stream);
            if (respond.campSpecified)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.camp = respond.camp;
            }
        }
    }

    private void AutoAssignPoints(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrAutoAssignPointsRes respond = Serializer.Deserialize<CmdAttrAutoAssignPointsRes>(stream);
            DebugUtil.Log("AutoAssignPoints "+ respond.isOpen);
            // isOpen equal to 1 turns auto-assign on. Any other value turns it off.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isAutoAssignPoint = respond.isOpen == 1 ? true : false;
        }
    }

    /// <summary>
    /// curOccupationInfo is read from the hero's occupation before any change, so it describes the
    /// old occupation even when roleId names a remote role. For the local hero, this handler
    /// rebuilds the player, records the new occupation, clears isHeroSafe and refreshes the info
    /// panel tips. For a remote role, it rebuilds the network player in place.
    /// </summary>
    private void ChangeOccupationNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrChangeOccupationNtf respond = Serializer.Deserialize<CmdAttrChangeOccupationNtf>(stream);
            var curOccupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            if (respond.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                if (curOccupationInfo.baseOcc == 1)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                }

                OnMiracleTransferOccupation(respond.occupation);

                Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation = respond.occupation;
            
                Singleton<MiracleHero>.Instance.showOccupation = respond.occupation;
                MiracleEventCenter.Instance.Publish<MiracleTransferOccupation>(null, new MiracleTransferOccupation(respond.occupation));
            
            
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe = false;
            
                {
                    // Inside this block, the role-data view is used without a null or active check
                    // once the panel exists.
                    MiracleUIPlayerInfo uiInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                    if (null != uiInfo)
                    {
                        MiracleUIRoleDataInfo dataInfo = uiInfo.m_RoleData;
                        dataInfo.SetOccBright();
                        MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                        uiInfo.RefreshPlayerTipState();

                        dataInfo.HeadTipCheck();
                    }

                    MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo);
                }

                // RoleTransformed is set here. The rebuild callback in OnMiracleTransferOccupation
                // resets it only when hang mode was on.
                if (SpiritRotateAround.Instance)
                {
                    SpiritRotateAround.Instance.RoleTransformed = true;
                }
            }
            else
            {
                // Both the data entry and the model transform are required. The model's current
                // position is copied into the role's postion before CreateNetPlayer, so the
                // rebuild receives where the model stands now.
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(respond.roleId) &&
                    Singleton<MiracleData>.Instance.rolesModel.ContainsKey(respond.roleId))
                {
                    MiracleNetRole role = Singleton<MiracleData>.Instance.roles[respond.roleId];
                    Transform trans = Singleton<MiracleData>.Instance.rolesModel[respond.roleId];
                    role.occupation = respond.occupation;
                    role.postion = trans.position;
                    MiracleGameManager.Instance.CreateNetPlayer(role);

                    // A role in the safe state gets the safe idle animation, using the animator
                    // controller taken from the model object found earlier.
                    if (role.isHeroSafe)
                    {
                        var animator = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(trans.gameObject);
                        animator.PlaySafeIdle();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the new occupation and asks CreatePlayer to rebuild the local player, passing true and
    /// a completion callback. In the callback, active hang mode is switched off, the hang label is
    /// updated and any hang controller is stopped. The callback then publishes both occupation
    /// events, and it spawns the change particle only when the player-info UI is not active.
    /// </summary>
    private void OnMiracleTransferOccupation(int occp)
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation = occp;

        MiracleGameManager.Instance.CreatePlayer(true, () =>
                   {
                       if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                       {
                           Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
                           MiracleGameManager.Instance.GameUI.UpdateHungText();

                           if (null != MiracleGameManager.Instance.m_player)
                           {
                               MiraclePlayerHangController avc = MiracleGameManager.Instance.MainPlayerHangController;
                               if (avc != null)
                               {
                                   avc.StopHang();
                               }   
                           }

                           if (null != SpiritRotateAround.Instance)
                           {
                               SpiritRotateAround.Instance.RoleTransformed = false;
                           }
                       }
                       MiracleEventCenter.Instance.Publish<MiacleCmdAttrChangeOccupationNtfEvt>(null, new MiacleCmdAttrChangeOccupationNtfEvt());
                       MiracleEventCenter.Instance.Publish<MiracleOnMiracleTransferOccupationLoadFinishEvt>(null, new MiracleOnMiracleTransferOccupationLoadFinishEvt(occp));

                       if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo) && MiracleUIManager.Instance != null)
                       {
                           MiracleUIManager.Instance.CreateChangeOccupationParticle(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                       }
                   }, null);
    }

    private void OccupationUpgradeRes(Net.NetMsg msg)
    {
    }

    /// <summary>
    /// Stores the gold value in the cached monster's god field. Monster ids not in the cache are
    /// ignored.
    /// </summary>
    private void MonsterGoldNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrMonsterGoldNtf respond = Serializer.Deserialize<CmdAttrMonsterGoldNtf>(stream);
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(respond.monsterId))
            {
                MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[respond.monsterId];
                monster.god = respond.gold;
            }
        }
    }

    /// <summary>
    /// The remote role cache is checked first, then the local hero with a null guard. The
    /// percentage and flat speed values are always written as a pair.
    /// </summary>
    private void MoveSpeedNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrMoveSpeedNtf respond = Serializer.Deserialize<CmdAttrMoveSpeedNtf>(stream);
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(respond.roleId))
            {
                MiracleNetRole role = Singleton<MiracleData>.Instance.roles[respond.roleId];
                role.moveSpeedPer = respond.moveSpeedPer;
                role.moveSpeedAdd = respond.moveSpeedAdd;
            }
            else
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && respond.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.moveSpeedPer = respond.moveSpeedPer;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.moveSpeedAdd = respond.moveSpeedAdd;
                }
            }
        }
    }
}
