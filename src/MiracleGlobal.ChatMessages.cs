/*
 * Processes server network messages for the story instance, chat, system tips, shops and tasks.
 * Each handler deserializes the NetMsg payload with protobuf-net from a MemoryStream, then writes
 * the result into singleton data stores, open UI roots or the event center. Chat handlers build a
 * MiracleMessage, add it to a per-channel list and to the combined list through AddAllChatMessage,
 * record the channel in m_changeType, and publish MiracleMessageEvt so chat views can refresh.
 * Shop handlers replace per-shop entries in MiracleShopData dictionaries and then reopen the shop
 * menu or forward the result to an open shop UI. The story-guide coroutine waits for the game UI
 * and the player before it applies guide state, and InitRoleMiracleTask files task records into
 * the hero's current-task or all-task dictionaries according to task class.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Net;
using Proto;
using ProtoBuf;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Coroutine that polls once per frame until GameUI exists, calls EnterInstance, then polls
    /// again until m_player exists, so StartSoryGuide does not run before the player object is set.
    /// If either value stays null, the coroutine keeps yielding and never applies the guide state.
    /// </summary>
    private IEnumerator StartSoryGuideIEnumerator(NetMsg msg)
    {
        while (MiracleGameManager.Instance.GameUI == null)
        {
            yield return null;
        }
        // EnterInstance runs only after GameUI is non-null and before the player wait, so the
        // player check happens after it.
        EnterInstance();
        while (MiracleGameManager.Instance.m_player == null)
        {
            yield return null;
        }
        StartSoryGuide(msg);
    }

    private void StartSoryGuide(NetMsg msg)
    {
        // Guide notifications are ignored unless an online hero role exists and is flagged as in
        // story. In that case the payload is not even deserialized.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            using (MemoryStream stream = new MemoryStream(msg.data))
            {
                CmdInstanceUIGuideStateNtf rev = Serializer.Deserialize<CmdInstanceUIGuideStateNtf>(stream);
                // state is an int compared against the enum values. A registered state shows every
                // listed guide id, a finished state hides them, and any other state does nothing.
                // An empty uiGuideId list also does nothing.
                if (rev.state == (int)(NTFGuideState.NTF_GUIDE_REGISTERED))
                {
                    for (int i = 0, j = rev.uiGuideId.Count; i < j; i++)
                    {
                        MiracleUIManager.Instance.ShowStoryGuide(rev.uiGuideId[i]);
                    }
                }
                else if (rev.state == (int)(NTFGuideState.NTF_GUIDE_FINISHED))
                {
                    for (int i = 0, j = rev.uiGuideId.Count; i < j; i++)
                    {
                        MiracleUIManager.Instance.HideStoryGuide(rev.uiGuideId[i]);
                    }
                }
            }
        }
    }

    private void OnCmdInstance_QuickEndNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdInstanceQuickEndNtf rev = Serializer.Deserialize<CmdInstanceQuickEndNtf>(stream);

            // When the cutscene UI is active and its instance exists, the handler only sets
            // IsEndInstance and returns, so the quick-end request below is not sent from here.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence) &&
                 MiracleUICutsence.Instance != null)
            {
                MiracleUICutsence.Instance.IsEndInstance = true;
                return;
            }
            // Otherwise the handler replies at once with an empty CmdInstanceQuickEndReq,
            // serialized through the Message<MapLoadedMessage> singleton and sent with the flag as
            // given.
            CmdInstanceQuickEndReq req = new CmdInstanceQuickEndReq();
            byte[] protobuff = Message<MapLoadedMessage>.Instance.GetData<CmdInstanceQuickEndReq>(req);
            NetClient.Instance.SendData(protobuff, true);
        }
    }

    private void OnCmdInstance_OneButtonSweepRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdInstanceOneButtonSweepRes rev = Serializer.Deserialize<CmdInstanceOneButtonSweepRes>(stream);

            // The sweep result items reach the single-instance UI only if that UI root is
            // currently available. If it is not, the items are not shown from here.
            MiracleUISingleInstance ui = MiracleUIManager.Instance.GetUIRoot<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance);
            if (ui != null)
            {
                ui.OpenMopResult(rev.item);
            }

            // The bag-full warning does not depend on the UI. It appears only when bagfull is
            // exactly 1, using language text 5517.
            if (rev.bagfull == 1)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5517), true, false);
            }
        }
    }

    private void OnCmdInstance_DrawInstanceStarRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdInstanceDrawInstanceStarRes rev = Serializer.Deserialize<CmdInstanceDrawInstanceStarRes>(stream);

            // The target star id is stored on the online hero role before the UI refresh and the
            // MiracleAwardEvt publish, so both run after the role holds the new value.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.StoryTargetStar = rev.targetstarid;

            MiracleUISingleInstance ui = MiracleUIManager.Instance.GetUIRoot<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance);

            if (ui != null)
            {
                ui.SetStarData();
            }
            MiracleEventCenter.Instance.Publish<MiracleAwardEvt>(null, new MiracleAwardEvt());
        }
    }

    /// <summary>
    /// 聊天数据接收
    /// </summary>
    private void ChatNtf(NetMsg msg)
    {
        // Deserializes one chat notification and routes it to a single channel list by the pos bit
        // mask.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdChatNtf rev = Serializer.Deserialize<CmdChatNtf>(stream);
            MiracleMessage message = new MiracleMessage();
            //聊天信息VIP数据处理
            message.SetVip(rev);
            // The bits are tested in the order 16, 32, 64, 128, 1024, and the first set bit wins.
            // For example, pos = 48 (16|32) lands only in the system channel. If none of these
            // bits is set, no list changes, but MiracleMessageEvt is still published at the end.
            if ((rev.pos & 16) == 16)
            {
                // System messages skip the blacklist check and get no guild name. Their
                // target/receiver slots are passed as 0 and null.
                message.Data2MiracleMessage(
                    MiracleEnumType.ChatState.Chat_Sys, rev.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleName),
                    0, null, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.msg), rev.field, Singleton<MiracleChatManager>.Instance.systemselect,
                    rev.occupation, (uint)rev.headIcon, false);
                Singleton<MiracleChatManager>.Instance.GmChatMsg.Add(message);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Sys;
            }

            else if ((rev.pos & 32) == 32)
            {
                // For world chat, a sender whose roleId is in the hero's blacklist causes an early
                // return. That message is neither stored nor followed by MiracleMessageEvt.
                if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null
                    && Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList != null)
                {
                    List<BlackListData> pBlackList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList;
                    if (pBlackList != null && pBlackList.Exists(s => s.roleId == rev.roleId))
                    {
                        return;
                    }
                }

                // 世界聊天
                message.Data2MiracleMessage(
                    MiracleEnumType.ChatState.Chat_World, rev.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleName),
                    0, null, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.msg), rev.field, Singleton<MiracleChatManager>.Instance.wordselect,
                    rev.occupation, (uint)rev.headIcon, false);
                // The guild name is set after Data2MiracleMessage has filled the message.
                message.SetRoleGuildName(Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleGuildName));
                // The message goes into the channel's own list and into the combined list, and
                // m_changeType then records which channel changed last.
                Singleton<MiracleChatManager>.Instance.WorldChatmsg.Add(message);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
            }
            else if ((rev.pos & 64) == 64)
            {
                // 队伍聊天
                if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null
                    && Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList != null)
                {
                    // Team chat uses the same blacklist early return as world chat.
                    List<BlackListData> pBlackList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList;
                    if (pBlackList != null && pBlackList.Exists(s => s.roleId == rev.roleId))
                    {
                        return;
                    }
                }
                message.Data2MiracleMessage(
                    MiracleEnumType.ChatState.Chat_Team, rev.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleName),
                    0, null, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.msg), rev.field, Singleton<MiracleChatManager>.Instance.teamselect,
                    rev.occupation, (uint)rev.headIcon, false);
                message.SetRoleGuildName(Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleGuildName));
                Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(message);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            }
            else if ((rev.pos & 128) == 128)
            {
                // 公会聊天
                if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null
                    && Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList != null)
                {
                    // Guild chat uses the same blacklist early return as the other player
                    // channels.
                    List<BlackListData> pBlackList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList;
                    if (pBlackList != null && pBlackList.Exists(s => s.roleId == rev.roleId))
                    {
                        return;
                    }
                }
                message.Data2MiracleMessage(
                    MiracleEnumType.ChatState.Chat_Guild, rev.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleName),
                    0, null, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.msg), rev.field, Singleton<MiracleChatManager>.Instance.allianceselect,
                    rev.occupation, (uint)rev.headIcon, false);
                message.SetRoleGuildName(Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleGuildName));
                Singleton<MiracleChatManager>.Instance.GuildChatMsg.Add(message);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Guild;
            }
            else if ((rev.pos & 1024) == 1024)
            {
                // 跨服聊天
                if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null
                    && Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList != null)
                {
                    // Cross-realm chat also drops senders found in the blacklist.
                    List<BlackListData> pBlackList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList;
                    if (pBlackList != null && pBlackList.Exists(s => s.roleId == rev.roleId))
                    {
                        return;
                    }
                }
                message.Data2MiracleMessage(
                    MiracleEnumType.ChatState.Chat_CrossRelam, rev.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleName),
                    0, null, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.msg), rev.field, Singleton<MiracleChatManager>.Instance.allianceselect,
                    rev.occupation, (uint)rev.headIcon, false);
                message.SetRoleGuildName(Singleton<ToolHelper>.Instance.ConvertByteToString(rev.roleGuildName));
                // Only the cross-realm branch also records the sender's server name on the
                // message.
                message.SetRoleInServerName(Singleton<ToolHelper>.Instance.ConvertByteToString(rev.serverName));
                Singleton<MiracleChatManager>.Instance.CrossRealmMsg.Add(message);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_CrossRelam;
            }
            // Reached by every path except a blacklist return, so a pos value that matched no
            // channel still triggers a refresh.
            MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());
        }
    }

    /// <summary>
    /// 聊天单聊信息返回
    /// </summary>
    void SingleRes(NetMsg msg)
    {
        // Deserializes a private-chat message and keeps it only if the local player is exactly one
        // of its two ends.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdChatSingleRes rev = Serializer.Deserialize<CmdChatSingleRes>(stream);
            MiracleMessage message = new MiracleMessage();
            //聊天信息VIP数据处理
            message.SetVip(rev);
            // Three cases follow. A message sent by the local role to someone else is stored. A
            // message from another role addressed to the local role is stored. A message from self
            // to self, or between two other roles, is dropped. Stored messages keep the original
            // source and destination ids and names.
            if (rev.srcRoleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                if (rev.dstRoleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    message.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_Private, rev.srcRoleId, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.srcRoleName), rev.dstRoleId,
                        Singleton<ToolHelper>.Instance.ConvertByteToString(rev.dstRoleName), Singleton<ToolHelper>.Instance.ConvertByteToString(rev.msg), rev.field, false, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.PrivateChatMsg.Add(message);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                }
            }
            else if (rev.srcRoleId != Singleton<MiracleHero>.Instance.onLineRoleID && rev.dstRoleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                //接收到其他人的信息
                message.Data2MiracleMessage(
                    MiracleEnumType.ChatState.Chat_Private, rev.srcRoleId, Singleton<ToolHelper>.Instance.ConvertByteToString(rev.srcRoleName), rev.dstRoleId,
                    Singleton<ToolHelper>.Instance.ConvertByteToString(rev.dstRoleName), Singleton<ToolHelper>.Instance.ConvertByteToString(rev.msg), rev.field, false, 0, 0, false);
                Singleton<MiracleChatManager>.Instance.PrivateChatMsg.Add(message);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
            }

            // Unlike ChatNtf, the refresh event is published only while the chat is open. It is
            // also published when neither case above stored anything.
            if (Singleton<MiracleChatManager>.Instance.IsChatOpen)
            {
                MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());
            }
        }
    }
    /// <summary>
    /// 系统消息提示
    /// </summary>
    void SysTipNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // Builds the tip text from the language id and the parsed field arguments, then takes
            // the routing mask from that id's LanguageInfo.
            CmdChatSysTipNtf rev = Serializer.Deserialize<CmdChatSysTipNtf>(stream);
            MiracleMessage Chatmessage = new MiracleMessage();
            // ParseChatFiled turns the message fields into the arguments that GetText formats into
            // the text for msgId.
            object[] data = Singleton<MiracleChatManager>.Instance.ParseChatFiled(rev.field);
            string text = Singleton<MiracleLanguageManager>.Instance.GetText(rev.msgId, data);
            LanguageInfo info = InfoMgr<LanguageInfo>.Instance.GetInfo(rev.msgId);

            // Without a LanguageInfo entry there is no pos mask, so nothing is shown even though
            // the text was already built.
            if (info == null)
            {
                return;
            }
            // Unlike ChatNtf, each bit is tested on its own, so one tip can appear in several
            // places. For example, pos = 49 (1|16|32) opens a system tip, adds a system-channel
            // message and adds a world-channel message.
            int pos = info.pos;

            if ((pos & 1) == 1)
            {
                // The whole pos mask is passed on to OpenSysTips.
                MiracleUIManager.Instance.OpenSysTips(text, pos);
            }
            // GM聊天
            if ((pos & 2) == 2)
            {
                MiracleUIManager.Instance.OpenGMTips(text);
            }
            if ((pos & 4) == 4)
            {
                MiracleUIManager.Instance.OpenErrorTips(text, true, false);
            }
            if ((pos & 16) == 16)
            {
                string content;
                // For msgId 5329, language text 5364 is appended as a [url=<link tag>:vip] link.
                // downStr keeps the same words without markup, and the field list is passed as
                // null. Other ids pass the plain text together with rev.field.
                if (rev.msgId == 5329)
                {
                    content = text + "[url=" + Singleton<ToolHelper>.Instance.GetLinkMesTag() + ":vip]" + Singleton<MiracleLanguageManager>.Instance.GetText(5364) + "[/url]";
                    Chatmessage.downStr = text + Singleton<MiracleLanguageManager>.Instance.GetText(5364);
                    Chatmessage.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_Sys, 0, null, 0, null, content, null,
                        Singleton<MiracleChatManager>.Instance.systemselect, 0, 0, rev.isNotice);
                    Singleton<MiracleChatManager>.Instance.GmChatMsg.Add(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Sys;
                }
                else
                {
                    Chatmessage.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_Sys, 0, null, 0, null, text, rev.field,
                        Singleton<MiracleChatManager>.Instance.systemselect, 0, 0, rev.isNotice);
                    Singleton<MiracleChatManager>.Instance.GmChatMsg.Add(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Sys;
                }
            }

            if ((pos & 32) == 32)
            {
                // A fresh MiracleMessage is created here so the world entry is a separate object
                // from the one the 16 bit may already have put in GmChatMsg.
                Chatmessage = new MiracleMessage();
                string content;
                if (rev.msgId == 5329)
                {
                    // The same 5329 link rule as the system branch, built for the world channel.
                    content = text + "[url=" + Singleton<ToolHelper>.Instance.GetLinkMesTag() + ":vip]" + Singleton<MiracleLanguageManager>.Instance.GetText(5364) + "[/url]";
                    Chatmessage.downStr = text + Singleton<MiracleLanguageManager>.Instance.GetText(5364);
                    Chatmessage.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_World, 0, null, 0, null, content, null,
                        Singleton<MiracleChatManager>.Instance.wordselect, 0, 0, rev.isNotice);
                    Singleton<MiracleChatManager>.Instance.WorldChatmsg.Add(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
                }
                else
                {
                    Chatmessage.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_World, 0, null, 0, null, text, rev.field,
                        Singleton<MiracleChatManager>.Instance.wordselect, 0, 0, rev.isNotice);
                    Singleton<MiracleChatManager>.Instance.WorldChatmsg.Add(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(Chatmessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
                }
            }

            if ((pos & 64) == 64)
            {
                // roleId comes from the last field that carries a roleName, because the loop does
                // not break, and it stays 0 if none does. For example, fields with role ids 5,
                // none and 9 give 9.
                ulong roleId = 0;
                for (int i = 0; i < rev.field.Count; i++)
                {
                    if (rev.field[i].roleName != null)
                    {
                        roleId = rev.field[i].roleName.roleId;
                    }
                }
                Chatmessage.Data2MiracleMessage(
                    MiracleEnumType.ChatState.Chat_Team, roleId, null, 0, null, text, rev.field, Singleton<MiracleChatManager>.Instance.teamselect, 0, 0, rev.isNotice);
                Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(Chatmessage);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(Chatmessage);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            }
            if ((pos & 128) == 128)
            {
                // Takes the first field with a non-null seekHelp and stops there.
                ChatFieldGuildSeekHelp seekHelp = null;
                for (int i = 0; i < rev.field.Count; i++)
                {
                    if (rev.field[i].seekHelp != null)
                    {
                        seekHelp = rev.field[i].seekHelp;
                        break;
                    }
                }
                // A guild tip takes one of three forms. With seekHelp data it becomes a guidHelp
                // link, for example roleId 12 and tagId 3 give
                // [url=<tag>:guidHelp:12:3]text[/url]. With msgId 6398 it becomes a seekhelp link
                // with empty parameters. Otherwise it is plain text with its fields.
                if (seekHelp != null)
                {
                    Chatmessage.downStr = text;
                    string content = "[url=" + Singleton<ToolHelper>.Instance.GetLinkMesTag() + ":guidHelp:" + seekHelp.roleId.ToString() + ":" + seekHelp.tagId.ToString() + "]" + text + "[/url]";
                    Chatmessage.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_Guild, 0, null, 0, null, content, null, Singleton<MiracleChatManager>.Instance.allianceselect, 0, 0, rev.isNotice);
                }
                else if (rev.msgId == 6398)
                {
                    Chatmessage.downStr = text;
                    string content = "[url=" + Singleton<ToolHelper>.Instance.GetLinkMesTag() + ":seekhelp::]" + text + "[/url]";
                    Chatmessage.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_Guild, 0, null, 0, null, content, null, Singleton<MiracleChatManager>.Instance.allianceselect, 0, 0, rev.isNotice);
                }
                else
                {
                    Chatmessage.Data2MiracleMessage(
                        MiracleEnumType.ChatState.Chat_Guild, 0, null, 0, null, text, rev.field, Singleton<MiracleChatManager>.Instance.allianceselect, 0, 0, rev.isNotice);
                }
                // All three guild forms end up in GuildChatMsg and the combined list.
                Singleton<MiracleChatManager>.Instance.GuildChatMsg.Add(Chatmessage);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(Chatmessage);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Guild;
            }

            if ((pos & 256) == 256)
            {
                // Bit 256 appends an entry to the hero's assistantChats instead of a chat channel.
                // The entry has from set to 1000, to set to the local role id, the tip text stored
                // as bytes in both text and content, and the server time. The unread-style counter
                // is incremented and a mail/message state event is published.
                FriendChat Newrev = new FriendChat();
                Newrev.charType = 0;
                Newrev.from = 1000;
                Newrev.text = Singleton<ToolHelper>.Instance.ConvertStringToByte(text);
                Newrev.time = rev.time;
                Newrev.content = Singleton<ToolHelper>.Instance.ConvertStringToByte(text);
                Newrev.to = Singleton<MiracleHero>.Instance.onLineRoleID;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats.Add(Newrev);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount += 1;
                MiracleEventCenter.Instance.Publish(null, new MiracleUpdateMailAndMsgState());
            }

            // MiracleMessageEvt is published once, after all channel bits are handled, rather than
            // once per channel. A tip whose only bit is 256 does not trigger it.
            if ((pos & 16) == 16 || (pos & 32) == 32 || (pos & 64) == 64 || (pos & 128) == 128 || (pos & 128) == 512)
            {
                MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());
            }

            // Bit 2048 is independent of the others and shows the text as a bottom notice.
            if ((pos & 2048) == 2048)
            {
                MiracleUIManager.Instance.OpenBottomNoticeTips(text);
            }
        }
    }
    #region (Shop)商城系统

    //购买物品成功
    void BuyNormalItemSucRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdShopBuyNormalItemSucRes Rev = Serializer.Deserialize<CmdShopBuyNormalItemSucRes>(stream);
            // The purchased entry is resolved through ShopItenInfo by the returned id, and the
            // item box is closed before any shop-specific handling.
            ShopItenInfo Info = InfoMgr<ShopItenInfo>.Instance.GetInfo(Rev.id);
            MiracleUIManager.Instance.CloseItemBox();

            // Shops 2, 3, 6, 7 and 18 forward the purchase to the treasure mall UI if it is open.
            // Shop 8 shows the item's name followed by text 573 as a tip. Any other shop only gets
            // the item box closed.
            switch (Info.shopID)
            {
                case 2:
                case 3:
                case 6:
                case 7:
                case 18:
                    MiracleShopManager m_UI = MiracleUIManager.Instance.GetUIRoot<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall);
                    if (null != m_UI)
                    {
                        m_UI.BuySucess(Rev.id,Rev.count);
                    }
                    break;
                case 8:
                    // The name is found through two lookups, from ShopItenInfo.itemID to
                    // ItemInfo.nameID and then to the language text.
                    MiracleUIManager.Instance.OpenErrorTips(
                        Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo(Info.itemID).nameID)
                        + Singleton<MiracleLanguageManager>.Instance.GetText(573), true, false);
                    
                    break;
                default:
                    break;
            }
        }
    }
    //黑市购买成功返回
    void ShopBlackBuyRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdShopBlackBuyRes Rev = Serializer.Deserialize<CmdShopBlackBuyRes>(stream);
            var m_UI = MiracleUIManager.Instance.GetUIRoot<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall);
            // With the treasure mall UI closed, the black-market purchase result is not applied to
            // any UI.
            if (null == m_UI)
            {
                return;
            }
            // Shop 19 goes to the rune shop panel, and every other shop id goes to the black shop
            // panel.
            if (Rev.shopId == 19)
            {
                m_UI.m_RuneShop.BuySucess(Rev.itemId, Rev.count);
            }
            else
            {
                m_UI.m_BlackShop.BuySucess(Rev.itemId, Rev.count);
            }
        }
    }

    void NormalRecordRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdShopNormalRecordRes Rev = Serializer.Deserialize<CmdShopNormalRecordRes>(stream);
            // Removing and then adding replaces the stored item record for this shop id, so a
            // repeated response overwrites rather than throwing on a duplicate key.
            if (Singleton<MiracleShopData>.Instance.ShopItemsDic.ContainsKey(Rev.shopId))
            {
                Singleton<MiracleShopData>.Instance.ShopItemsDic.Remove(Rev.shopId);
            }
            Singleton<MiracleShopData>.Instance.ShopItemsDic.Add(Rev.shopId, Rev.item);
            // Shop 100 invokes the turntable exchange callback if one is registered instead of
            // reopening the shop menu. All other shops reopen the menu.
            if (100 == Rev.shopId)
            {
                if (MiracleTurntableExchange.OnItemBuySuccess != null)
                {
                    MiracleTurntableExchange.OnItemBuySuccess();
                }
            }
            else
            {
                Singleton<MiracleShopData>.Instance.OpenShopMenu();
            }
           
        }
    }
    //请求黑市货架信息返回
    void ShopBlackListRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdShopBlackListRes Rev = Serializer.Deserialize<CmdShopBlackListRes>(stream);
            // Replaces the shelf for this shop id in the same remove-then-add way.
            if (Singleton<MiracleShopData>.Instance.BlackShopItemsDic.ContainsKey(Rev.shopId))
            {
                Singleton<MiracleShopData>.Instance.BlackShopItemsDic.Remove(Rev.shopId);
            }
            // The VIP refresh count, its refresh time and UIShopType are all written before
            // OpenShopMenu is called.
            Singleton<MiracleShopData>.Instance.vipRefreshCount = Rev.vipRefreshCount;
            Singleton<MiracleShopData>.Instance.vipCountRefreshTime = Rev.vipCountRefreshTime;
            Singleton<MiracleShopData>.Instance.BlackShopItemsDic.Add(Rev.shopId, Rev.item);
            Singleton<MiracleShopData>.Instance.UIShopType = Rev.shopId;
            Singleton<MiracleShopData>.Instance.OpenShopMenu();
        }
    }

    //公会购买成功
    void GuildBuySucRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdShopGuildBuyRes Rev = Serializer.Deserialize<CmdShopGuildBuyRes>(stream);
            // The purchase reaches the guild mall only when its UI is active and the allienceMall
            // reference is set. Otherwise the result is not applied here.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Mall)
                && null != Singleton<MiracleAllienceData>.Instance.allienceMall)
            {
                Singleton<MiracleAllienceData>.Instance.allienceMall.BuySucess(Rev.itemId, Rev.count);
            }
        }
    }
    //公会购买记录里返回
    void GuildRecordRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdShopGuildRecordRes Rev = Serializer.Deserialize<CmdShopGuildRecordRes>(stream);

            // The guild purchase record list is replaced as a whole with the received one.
            Singleton<MiracleAllienceData>.Instance.AllienceShopItemData = Rev.item;
        }
    }
    #endregion


    #region (Task)任务系统

    //创建英雄任务
    /// <summary>
    /// 创建英雄任务
    /// </summary>
    void InitRoleMiracleTask(int taskId, int process, int total_process, bool isFinish = false)
    {
        // A task that is missing from TaskInfo is logged and skipped, so nothing is stored and no
        // collection event is published.
        MiracleTaskInfo task = new MiracleTaskInfo();
        TaskInfo minfo = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);
        if (minfo != null)
        {
            task.Data2TaskInfo(minfo);
        }
        else
        {
            DebugUtil.LogError("Task Not Find   " + taskId);
            return;
        }

        // After the config data, a second Data2TaskInfo call applies the progress and the finished
        // flag.
        task.Data2TaskInfo(process, isFinish);

        // taskClass decides both the state and which dictionary receives the task. Classes not
        // listed here leave both dictionaries unchanged.
        switch (minfo.taskClass)
        {
            case (int)MiracleEnumType.TaskForce.Main:  //主线任务
                // Only the main task matching curRewardTaskID becomes current. It is Completed
                // when process >= total_process (3 of 3) and OnGoing otherwise (2 of 3). It moves
                // into CurTaskDic and out of AllTaskDic.
                if (taskId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID)
                {
                    if (process >= total_process)
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                    }
                    else
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.OnGoing);
                    }

                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(taskId))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(taskId);
                    }
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Add(taskId, task);

                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.ContainsKey(taskId))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.Remove(taskId);
                    }
                }
                else
                {
                    // Any other main task is stored as NotReceiving in AllTaskDic, replacing an
                    // existing entry with the same id.
                    task.Data2TaskInfo(MiracleEnumType.TaskState.NotReceiving);
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.ContainsKey(taskId))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.Remove(taskId);
                    }
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.Add(taskId, task);
                }

                break;
            case (int)MiracleEnumType.TaskForce.Branch:  //--支线任务
            case (int)MiracleEnumType.TaskForce.Daily:  //--日常任务
            case (int)MiracleEnumType.TaskForce.Mystic:  //--神秘任务
                // RemoveTaskByClass is called before the insert below, so whatever it removes for
                // this class cannot take out the task being added.
                RemoveTaskByClass(minfo.taskClass);
                // Unfinished tasks of type taskBranch get lvLimit instead of OnGoing. Finished
                // tasks of any type are Completed.
                if (minfo.taskType == (int)MiracleEnumType.TaskType.taskBranch)
                {
                    if (process >= total_process)
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                    }
                    else
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.lvLimit);
                    }
                }
                else
                {
                    if (process >= total_process)
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                    }
                    else
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.OnGoing);
                    }
                }
                // Remove-then-add overwrites an existing entry for this task id in CurTaskDic.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(taskId))
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(taskId);
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Add(taskId, task);
                break;
            case (int)MiracleEnumType.TaskForce.Legend:  //--传奇任务
                // Legend tasks follow the same state rule as the branch, daily and mystic classes,
                // but without calling RemoveTaskByClass first.
                if (minfo.taskType == (int)MiracleEnumType.TaskType.taskBranch)
                {
                    if (process >= total_process)
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                    }
                    else
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.lvLimit);
                    }
                }
                else
                {
                    if (process >= total_process)
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                    }
                    else
                    {
                        task.Data2TaskInfo(MiracleEnumType.TaskState.OnGoing);
                    }
                }
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(taskId))
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(taskId);
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Add(taskId, task);
                break;
        }

        // The check uses taskType from the config and publishes MiracleCollectionTaskNpc with a
        // null payload, after the task has been stored.
        if (task.taskType == (int)MiracleEnumType.TaskType.taskCollection)
        {
            MiracleEventCenter.Instance.Publish<MiracleCollectionTaskNpc>(null, null);
        }
    }
    #endregion
}
