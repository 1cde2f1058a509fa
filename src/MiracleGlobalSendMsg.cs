/*
 * Handles guild network messages. Each handler wraps the message bytes in a MemoryStream,
 * deserializes one protobuf command with ProtoBuf.Serializer, and writes the result into shared
 * singleton state: MiracleAllienceData's member, event, join-request, requested-guild and
 * guild-page lists, and the online hero's HeroAllence. Many handlers then refresh an alliance
 * panel, but only when MiracleUIManager reports it active and its reference on MiracleAllienceData
 * is non-null. Some handlers rebuild overhead HUDs for players in the scene through the rolesModel
 * and roles lookups keyed by role ID. Others post a line into guild chat and publish a
 * MiracleMessageEvt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;
using System.IO;

public partial class MiracleGlobal : MonoBehaviour {
    /// <summary>
    /// 帮会成员整体更新通知
    /// </summary>
    private void AllienceMemberUpdateWholeNtf(Net.NetMsg msg)
    {
        // msg.data holds the raw protobuf bytes, and the using block disposes the stream when the
        // handler finishes.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildMemberUpdateWholeNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildMemberUpdateWholeNtf>(stream);
            // Merges each incoming member into the stored list by roleId. Matching entries are
            // updated in place and unknown ones are appended. Example: stored roleIds 5 and 7,
            // incoming 7 and 9: entry 7 is overwritten, 9 is appended, and 5 is left as it was, so
            // this merge never removes anyone.
            for (int index = 0; index < ntf.memList.Count;index++)
            {
                // Find returns the first element whose roleId matches, or null. If roleIds are
                // duplicated, only the first copy is updated.
                GuildMemberInfo memberInfo =  Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member=>
                {
                    return member.roleId == ntf.memList[index].roleId;
                });
                if (null != memberInfo)
                {
                    // Each assignment repeats the same roleId lookup and gets the same stored
                    // object that memberInfo holds, so the list element is changed in place. Only
                    // the ten fields assigned below are copied; every other field keeps its old
                    // value.
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).occupation = ntf.memList[index].occupation;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).name = ntf.memList[index].name;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).level = ntf.memList[index].level;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).position = ntf.memList[index].position;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).pkPoint = ntf.memList[index].pkPoint;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).curContribution = ntf.memList[index].curContribution;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).totalContribution = ntf.memList[index].totalContribution;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).isOnline = ntf.memList[index].isOnline;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).lastLoginTime = ntf.memList[index].lastLoginTime;
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(member =>
                    {
                        return member.roleId == ntf.memList[index].roleId;
                    }).behelptime = ntf.memList[index].behelptime;
                }
                else
                {
                    // A member with no stored match is added as the deserialized object itself.
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Add(ntf.memList[index]);
                }
            }
            // Runs once, after every entry has been merged, so it works on the fully updated list.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.UpdatePower();
            // Both checks are needed because the panel can be active while allienceMember is still
            // null, and the reverse can also happen.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember)
            {
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateAllienceMemberInfo1();
            }
        }
    }
    //帮会成员添加协议
    private void AllienceMemberAddNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildMemberAddNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildMemberAddNtf>(stream);
            // Removing an equal entry before adding leaves one copy, placed at the end of the
            // list. Equality here is whatever GuildMemberInfo's Equals defines.
            if (Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Contains(ntf.memInfo)) {
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Remove(ntf.memInfo);
            }
            Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Add(ntf.memInfo);

            // Only other players get their HUD rebuilt; the local hero is skipped.
            if (ntf.memInfo.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                Transform trans = null;
                // The HUD is rebuilt only when the player has a loaded model in rolesModel, a
                // MiracleHudInfo component and a MiracleNetRole entry in roles. If any of these is
                // missing, the step is skipped silently.
                if (Singleton<MiracleData>.Instance.rolesModel.TryGetValue(ntf.memInfo.roleId, out trans))
                {
                    MiracleHudInfo hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(trans.gameObject);
                    MiracleNetRole netRole = null;
                    Singleton<MiracleData>.Instance.roles.TryGetValue(ntf.memInfo.roleId, out netRole);
                    if (null != hudInfo && null != netRole)
                    {
                        MiracleGameManager.Instance.AddPlayerHUD(netRole, hudInfo);
                    }
                }
            }
            // Posts a guild-chat line built from text entry 1007, with the new member's name
            // decoded from bytes as its argument.
            MiracleMessage m_OneMessage = new MiracleMessage();
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(1007, new object[]{
                Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.memInfo.name)
            });
            // Built as a guild-channel message with sender ID 0 and no sender name, unlike
            // AllienceJoinSucNtf, which uses the hero's roleID.
            m_OneMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Guild, 0, "", 0, null, str, null, Singleton<MiracleChatManager>.Instance.allianceselect);
            // The message goes into both the guild list and the all-chat list. m_changeType is set
            // to the guild channel before the event is published, so handlers of MiracleMessageEvt
            // see the guild channel as the one that changed.
            Singleton<MiracleChatManager>.Instance.GuildChatMsg.Add(m_OneMessage);
            Singleton<MiracleChatManager>.Instance.AddAllChatMessage(m_OneMessage);
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Guild;
            MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());
        }
    }
    //帮会成员删除协议
    private void AllienceMemberDelNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildMemberDelNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildMemberDelNtf>(stream);
            // Looks up the removed member by roleId. If no member matches, an error is logged and
            // the list is left unchanged.
            GuildMemberInfo info = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find((GuildMemberInfo del) => {
                return del.roleId == ntf.delId;
            });
            if (null == info) {
                DebugUtil.LogError("cant find allience member id " + ntf.delId);
            } else {
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Remove(info);
                Transform trans = null;
                // Unlike the add handler, this step does not exclude the local hero. Any removed
                // member with a loaded model has its HUD rebuilt.
                if (Singleton<MiracleData>.Instance.rolesModel.TryGetValue(info.roleId, out trans))
                {
                    MiracleHudInfo hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(trans.gameObject);
                    MiracleNetRole netRole = null;
                    Singleton<MiracleData>.Instance.roles.TryGetValue(info.roleId, out netRole);
                    if (null != hudInfo && null != netRole)
                    {
                        MiracleGameManager.Instance.AddPlayerHUD(netRole, hudInfo);
                    }
                }
            }
            // The member panel is refreshed only while IsKickMemberOut is set, and the flag is
            // reset here so one kick causes one refresh. Example: flag true and panel open gives a
            // refresh and clears the flag. Flag true and panel closed keeps the flag set until a
            // later delete arrives while the panel is open.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember && Singleton<MiracleAllienceData>.Instance.IsKickMemberOut)
            {
                Singleton<MiracleAllienceData>.Instance.IsKickMemberOut = false;
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdatePowerState();
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateAllienceMemberInfo(true);
            }
        }
    }
    //帮会成员信息变更
    private void AllienceMemberUpdateNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildMemberUpdateNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildMemberUpdateNtf>(stream);
            // Field merging for a single member is handed to
            // MiracleAllienceData.UpdateAllienceMemberInfo. The panel refresh below runs after it,
            // so the panel reads the merged values.
            Singleton<MiracleAllienceData>.Instance.UpdateAllienceMemberInfo(ntf);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember) {
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateAllienceMemberInfo1();
            }
            // Power is recomputed only when the changed member is the local hero. The power state
            // of the info and member panels is then refreshed, each only if that panel is open.
            if (ntf.memId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.UpdatePower();
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                {
                    Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdatePowerState();
                }
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember)
                {
                    Singleton<MiracleAllienceData>.Instance.allienceMember.UpdatePowerState();
                }
            }
        }
    }
    //帮会事件列表通知
    private void AllienceEventListNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildEventListNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildEventListNtf>(stream);
            // Replaces the event list reference with the message's list. AllienceEventAddNtf later
            // appends to this same list object.
            Singleton<MiracleAllienceData>.Instance.AllienceEventData = ntf.eventList;
        }
    }
    //帮会事件添加
    private void AllienceEventAddNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildEventAddNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildEventAddNtf>(stream);
            // Appends without a duplicate check, so a repeated event appears twice.
            Singleton<MiracleAllienceData>.Instance.AllienceEventData.Add(ntf.eventInfo);
        }
    }
    //帮会申请请求列表(己方)
    private void AllienceJoinListNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildRequestJoinListNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildRequestJoinListNtf>(stream);
            // Replaces the whole apply list, then redraws the apply section of the member panel if
            // it is open.
            Singleton<MiracleAllienceData>.Instance.AllienceJoinData = ntf.reqList;
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember) {
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateAllienceApplyInfo();
            }
        }
    }
    //帮会申请添加(己方)
    private void AllienceJoinAddNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildRequestJoinAddNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildRequestJoinAddNtf>(stream);
            // Same remove-then-add pattern as the member add, so an equal request ends up once, at
            // the end. Only an added request also calls UpdateApplyTips; the list and delete
            // handlers do not.
            if (Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Contains(ntf.reqInfo)) {
                Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Remove(ntf.reqInfo);
            }
            Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Add(ntf.reqInfo);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember) {
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateAllienceApplyInfo();
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateApplyTips();
            }
        }
    }
    //玩家主动离开
    private void AllienceLeaveNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildLeaveGuildNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildLeaveGuildNtf>(stream);
            // Resets local guild state. CurAllenceInfo is set to null before UpdatePower, so the
            // power is computed for a hero with no guild.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myBonus = 0;
            Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Clear();
            Singleton<MiracleAllienceData>.Instance.AllienceEventData.Clear();
            Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Clear();
            // AllienceData, the paged guild list, is cleared too, so the next guild browse starts
            // empty.
            Singleton<MiracleAllienceData>.Instance.AllienceData.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo = null;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.UpdatePower();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.guildJob = 0;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.guildName = string.Empty;
            Singleton<MiracleShopData>.Instance.ResetHaveNewItemStr();
            // If the main alliance window is open and IsShowAllience() is true, it is reopened so
            // it shows the no-guild state.
            if (null != Singleton<MiracleAllienceData>.Instance.allienceManager && (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAlliance)) && Singleton<MiracleAllienceData>.Instance.IsShowAllience()) {
                Singleton<MiracleAllienceData>.Instance.OpenAllience();
            }
            // Closes each guild sub-panel that is currently open. Panels that are already inactive
            // are skipped, so ClosePanel is called only for active ones.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Build)) {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Build);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_WeaponStore)) {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_WeaponStore);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_RuneStore))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_RuneStore);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_ArmorStore))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_ArmorStore);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Donate))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Donate);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_BuildUpdate)) {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_BuildUpdate);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Caravan))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Caravan);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member)) {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Member);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Mall)) {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Mall);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event)) {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Event);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info)) {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
            }

            // Rebuilds the local player's title HUD, but only if the player object and its HUD
            // info exist.
            if (null != MiracleGameManager.Instance.m_player) {
                MiracleHudInfo hudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
                if (null != hudInfo) {
                    MiracleGameManager.Instance.AddNetPlayerTitleHUD(hudInfo);
                }
            }

            // Rebuilds the HUD of every scene player whose guildId equals the guild that was left,
            // which is ntf.guildUid. Players without a loaded model or HUD component are skipped.
            foreach (MiracleNetRole role in Singleton<MiracleData>.Instance.roles.Values)
            {
                if (role.guildId == ntf.guildUid)
                {
                    Transform trans = null;
                    if (Singleton<MiracleData>.Instance.rolesModel.TryGetValue(role.roleID, out trans))
                    {
                        MiracleHudInfo hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(trans.gameObject);
                        if (null != hudInfo)
                        {
                            MiracleGameManager.Instance.AddPlayerHUD(role, hudInfo);
                        }
                    }
                }
            }
        }
    }
    //帮会申请删除(己方)
    private void AllienceJoinDelNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildRequestJoinDelNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildRequestJoinDelNtf>(stream);
            // Matches the request whose id equals reqRoleId. A missing entry logs an error and the
            // list is left unchanged; the panel is refreshed either way.
            GuildRequestJoinInfo info = Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Find((GuildRequestJoinInfo del) => {
                return del.id == ntf.reqRoleId;
            });
            if (null == info) {
                DebugUtil.LogError("cant find allience member id " + ntf.reqRoleId);
            } else {
                Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Remove(info);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember) {
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateAllienceApplyInfo();
            }
        }
    }
    //帮会属性变更
    private void AllienceAttrUpdateNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildAttrUpdateNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildAttrUpdateNtf>(stream);
            // Captures the guild name before the update is applied, so a rename can be detected
            // afterward. It stays empty when the hero has no guild.
            string OldName = string.Empty;
            // Attribute changes are applied only while the hero belongs to a guild. Otherwise the
            // message changes no stored data.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
            {
                OldName = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name);
                Singleton<MiracleAllienceData>.Instance.UpdateAllienceInfo(ntf);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo) {
                // Passing null makes UpdateAllienceByType run without a specific type argument.
                Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateAllienceByType(null);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember) {
                Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateCondition();
            }

            // Rename check. Example: old name "A" and new name "B" sends role info to the SDK and
            // rebuilds the local title HUD. If the name is unchanged, neither happens.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience &&
                !OldName.Equals(Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name)))
            {
                SDKController.Instance.Unity2SDK_RoleInfo("0");
                MiracleHudInfo hudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
                if (null != hudInfo)
                {
                    MiracleGameManager.Instance.AddNetPlayerTitleHUD(hudInfo);
                }
            }
        }
    }
    //帮会申请成功,进入帮会
    private void AllienceJoinSucNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            // The payload is not read. All displayed data comes from the hero's CurAllenceInfo,
            // which must already be set, because its name is dereferenced below.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAlliance)) {
                // If the guild browse window is open, its data is cleared and the window hidden
                // before the guild info view is opened.
                Singleton<MiracleAllienceData>.Instance.ClearData();
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAlliance);
            }

            Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo();
            // The same text entry 5048 is shown as a tip and posted to guild chat, here with the
            // hero's roleID as sender.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5048, new object[] { 
                Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name) }));

            MiracleMessage m_OneMessage = new MiracleMessage();
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(5048, new object[] {
                Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name)
            });
            m_OneMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Guild, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, "", 0, null, str, null, Singleton<MiracleChatManager>.Instance.allianceselect);
            Singleton<MiracleChatManager>.Instance.GuildChatMsg.Add(m_OneMessage);
            Singleton<MiracleChatManager>.Instance.AddAllChatMessage(m_OneMessage);
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Guild;
            MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());

            foreach (MiracleNetRole role in Singleton<MiracleData>.Instance.roles.Values)
            {
                // The null checks run on every iteration. Only roles whose guildId matches the new
                // guild's uid get their HUD rebuilt.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo != null &&
                    role.guildId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid)
                {
                    Transform trans = null;
                    if (Singleton<MiracleData>.Instance.rolesModel.TryGetValue(role.roleID, out trans))
                    {
                        MiracleHudInfo hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(trans.gameObject);
                        if (null != hudInfo)
                        {
                            MiracleGameManager.Instance.AddPlayerHUD(role, hudInfo);
                        }
                    }
                }
            }
        }
    }
    //帮会申请被拒绝（对我）
    private void AllienceJoinRefuseNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildRequestJoinRefuseNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildRequestJoinRefuseNtf>(stream);
            // Shows text entry 5083 with the refusing guild's name, decoded from bytes. No stored
            // list is changed.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5083, new object[] 
            {
                Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.guildname)
            }));
        }
    }
    //帮会通知己方申请加入的帮会的某一个帮会
    private void AllienceGuildNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildMyRequestJoinGuildNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildMyRequestJoinGuildNtf>(stream);
            // The old list object is emptied first, then the field is pointed at the message's
            // list.
            Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData.Clear();
            Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData = ntf.guildInfoList;
        }
    }
    //帮会通知己方申请加入的帮会
    private void AllienceJoinGuildAddNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildMyRequestjoinGuildAddNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildMyRequestjoinGuildAddNtf>(stream);
            // Same remove-then-add pattern keyed on equality. The create view then marks this
            // guild uid with true in its join list.
            if (Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData.Contains(ntf.guildInfo)) {
                Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData.Remove(ntf.guildInfo);
            }
            Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData.Add(ntf.guildInfo);
            // The create view is touched only when the alliance view is shown and its m_Create
            // object is active in the hierarchy.
            if (Singleton<MiracleAllienceData>.Instance.IsShowAllience() && Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.gameObject.activeInHierarchy) {
                Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.UpdateJoinAllienceList(true, ntf.guildInfo.uid);
            }
        }
    }
    //帮会通知己方加入帮会之后返回的结果
    private void AllienceJoinGuildRse(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildRequestJoinRes ntf = ProtoBuf.Serializer.Deserialize<CmdGuildRequestJoinRes>(stream);
            GuildSmpInfo info = null;
            // Scans every page of AllienceData (page key to guild list) for the guild with
            // ntf.guildUid. The inner break ends the page scan, and the outer check stops at the
            // next page. Example: pages {1:[uid 10, 11], 2:[uid 12]} with guildUid 12 scans page 1
            // without a match and finds the guild on page 2.
            foreach (KeyValuePair<int, List<GuildSmpInfo>> infos in Singleton<MiracleAllienceData>.Instance.AllienceData) {
                if (null != info) {
                    break;
                }
                for (int index = 0; index < infos.Value.Count; index++) {
                    if (infos.Value[index].uid == ntf.guildUid) {
                        info = infos.Value[index];
                        break;
                    }
                }
            }
            // A result for a guild that is not in any loaded page is ignored.
            if (null != info) {
                // Result 0 marks the guild as joined in the create view. The limit type and level
                // are copied afterward whatever the result, and the row is redrawn.
                if (ntf.res == 0) {
                    if (Singleton<MiracleAllienceData>.Instance.IsShowAllience() && Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.gameObject.activeInHierarchy) {
                        Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.UpdateJoinAllienceList(true, info.uid);
                    }
                    DebugUtil.Log(ntf.guildUid + "  " + ntf.res + " " + ntf.limitType + "  " + ntf.limitLevel);
                }
                info.limitType = ntf.limitType;
                info.limitLevel = ntf.limitLevel;
                if (Singleton<MiracleAllienceData>.Instance.IsShowAllience() && Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.gameObject.activeInHierarchy) {
                    Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.UpdateAllienceList(info);
                }
            }
        }
    }
    //帮会通知己方申请加入的帮会删除
    private void AllienceJoinGuildDelNtf(Net.NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdGuildMyRequestjoinGuildDelNtf ntf = ProtoBuf.Serializer.Deserialize<CmdGuildMyRequestjoinGuildDelNtf>(stream);
            // Removes the requested guild by uid, doing nothing if it is absent. The create view
            // is still told, with false, that this uid is no longer requested.
            GuildSmpInfo info = Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData.Find((GuildSmpInfo del) => {
                return del.uid == ntf.guildUid;
            });
            if (null != info) {
                Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData.Remove(info);
            }
            if (Singleton<MiracleAllienceData>.Instance.IsShowAllience() && Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.gameObject.activeInHierarchy) {
                Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.UpdateJoinAllienceList(false, ntf.guildUid);
            }
        }
    }
    /// <summary>
    /// 帮会捐献物品成功返回
    /// </summary>
    /// <param name="msg"></param>
    private void AllenceContributeSucRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // conID is only logged. The open donate panel is redrawn through UpdateInfo.
            CmdGuildContributeSucRes ntf = ProtoBuf.Serializer.Deserialize<CmdGuildContributeSucRes>(stream);
            DebugUtil.Log("帮派捐献成功返回  " + ntf.conID);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Donate) && null != Singleton<MiracleAllienceData>.Instance.allienceDonate)
            {
                Singleton<MiracleAllienceData>.Instance.allienceDonate.UpdateInfo();
            }
        }
    }
}
