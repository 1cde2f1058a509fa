/*
 * Handles decoded server messages and folds each payload into client-side state, covering friend
 * chat, chat sessions and the blacklist, recharge and card purchases, and battle pets. Every
 * method follows the same path: wrap msg.data in a MemoryStream, deserialize one protobuf type,
 * change the shared singletons (mostly MiracleHero.Instance.OnLineHeroRole and
 * MiracleShopData.Instance), then tell the UI through save-dirty flags, published events or static
 * callback delegates. Some handlers depend on state that another handler built earlier.
 * ChargeChargeRes writes into the FirstChangeInfo object that ChargeDataNtf creates, and
 * PetUpdateNtf only patches pets that PetDataNtf already put into petList.
 */
using MiracleEnumType;
using Net;
using Proto;
using System;
using System.Collections.Generic;
using System.IO;

public partial class MiracleGlobal : UnityEngine.MonoBehaviour
{
    #region 好友服务器阶段

    //好友服务器阶段通知接收
    private void FriendChatNtf(NetMsg msg)
    {
        // The using block only disposes the stream. The early return inside it leaves the whole
        // method, so a filtered message also skips the new-message sound at the end.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdFriendChatNtf res = ProtoBuf.Serializer.Deserialize<CmdFriendChatNtf>(ms);
            // The message is dropped completely when the player's level is below the integer
            // parsed from constant entry 375, or when the sender is on the blacklist. A dropped
            // message is not stored, no events are published and no sound plays. For example, with
            // constdata "10" a level-9 player ignores every chat. int.Parse throws if constdata is
            // not an integer string.
            if (MiracleHero.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata) ||
                MiracleHero.Instance.OnLineHeroRole.BlackList.Exists((BlackListData s) => s.roleId == res.chat.from))
            {
                return;
            }

            // The branch depends on direction. A chat from someone else marks the sender as a new
            // session and stamps the sender's lastChat. An echo of the player's own message stamps
            // the recipient (res.chat.to) instead.
            if (res.chat.from != MiracleHero.Instance.OnLineHeroRole.roleID)
            {
                // NewSession holds each sender at most once. The session save flag is raised only
                // when an id is actually added, so repeated messages from the same sender do not
                // flag it again.
                if (!MiracleHero.Instance.OnLineHeroRole.NewSession.Contains(res.chat.from))
                {
                    MiracleHero.Instance.OnLineHeroRole.NewSession.Add(res.chat.from);
                    MiracleSaveManager.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Session);
                }

                // lastChat is updated only for roles already in ListData. This handler never
                // creates ListData entries; AddChatRoleNtf is the method that inserts them.
                if (MiracleHero.Instance.OnLineHeroRole.ListData.ContainsKey(res.chat.from))
                {
                    MiracleHero.Instance.OnLineHeroRole.ListData[res.chat.from].lastChat = res.chat.time;
                }
            }
            else
            {
                if (MiracleHero.Instance.OnLineHeroRole.ListData.ContainsKey(res.chat.to))
                {
                    MiracleHero.Instance.OnLineHeroRole.ListData[res.chat.to].lastChat = res.chat.time;
                }
            }

            // OnLineChats is keyed by res.chat.from in both directions. The player's own echoed
            // messages are therefore filed under the player's own roleID, not under the recipient.
            if (MiracleHero.Instance.OnLineHeroRole.OnLineChats.ContainsKey(res.chat.from))
            {
                if (MiracleHero.Instance.OnLineHeroRole.BlackList.Exists((BlackListData s) => s.roleId == res.chat.from))
                {
                    //在黑名单中，不存储该信息
                    DebugUtil.Log("msg in blacklist,skip");
                }
                else
                {
                    MiracleHero.Instance.OnLineHeroRole.OnLineChats[res.chat.from].Add(res.chat);
                }
            }
            else
            {
                // A sender with no stored history gets a new list that starts with this message.
                List<FriendChat> friendChats = new List<FriendChat>();
                friendChats.Add(res.chat);
                if (MiracleHero.Instance.OnLineHeroRole.BlackList.Exists((BlackListData s) => s.roleId == res.chat.from))
                {
                    //在黑名单中，不存储该信息
                    DebugUtil.Log("msg in blacklist,skip");
                }
                else
                {
                    MiracleHero.Instance.OnLineHeroRole.OnLineChats.Add(res.chat.from, friendChats);
                }
            }
            // The chat save flag and all three events run for every message that passed the filter
            // at the top. The friend-list refresh event carries the sender id.
            MiracleSaveManager.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Chat);
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateChat(res.chat));
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateMailAndMsgState());
            MiracleEventCenter.Instance.Publish(null, new MiracleFreshFriendList(res.chat.from));            
        }
        // Runs after the stream is disposed, and only when the level and blacklist filter did not
        // return early.
        MiracleAudioManager.Instance.PlayAudio(AudioEvent.Audio_NewMessage);//播放音效
    }
    //添加聊天角色
    private void AddChatRoleNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The role from the payload is upserted into ListData. An existing entry is replaced
            // by the new FriendData object, otherwise the role is added, so ListData ends up with
            // one entry per roleId.
            CmdFriendAddChatRoleNtf res = ProtoBuf.Serializer.Deserialize<CmdFriendAddChatRoleNtf>(ms);
            if (MiracleHero.Instance.OnLineHeroRole.ListData.ContainsKey(res.role.roleId))
            {
                MiracleHero.Instance.OnLineHeroRole.ListData[res.role.roleId] = res.role;
            }
            else
            {
                MiracleHero.Instance.OnLineHeroRole.ListData.Add(res.role.roleId, res.role);
            }

            // A role that is not yet in SessionList goes into it only when the player meets the
            // same level threshold (constant 375) used for chat. Below that threshold the role is
            // parked in UnSendSessionList instead, at most once. Both lists are checked with
            // Contains on the FriendData object itself, not by roleId.
            if (!MiracleHero.Instance.OnLineHeroRole.SessionList.Contains(res.role))
            {
                if (MiracleHero.Instance.OnLineHeroRole.level >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata))
                {
                    MiracleHero.Instance.OnLineHeroRole.SessionList.Add(res.role);
                }
                else
                {
                    if (!MiracleHero.Instance.OnLineHeroRole.UnSendSessionList.Contains(res.role))
                    {
                        MiracleHero.Instance.OnLineHeroRole.UnSendSessionList.Add(res.role);
                    }
                }
            }
        }
    }
    //获取好友系统dat完成
    private void FriendDataRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Only res.roleId is read from this response. It is captured by the nested callbacks
            // below.
            CmdFriendDataRes res = ProtoBuf.Serializer.Deserialize<CmdFriendDataRes>(ms);

            //开启陌生人聊天面板
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriend", MiracleEnumType.TargetType.CELL, typeof(UnityEngine.GameObject), delegate (UnityEngine.Object asset)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle("UIAssistant", MiracleEnumType.TargetType.CELL, typeof(UnityEngine.GameObject), delegate (UnityEngine.Object asset1)
                {
                    // Once the panel is shown, its callback selects the role, opens a stranger
                    // chat with it and clears isOpenTeamBox. It also clears the bottom bar's
                    // message and mail markers, but only when GameUI exists.
                    MiracleUIManager.Instance.ShowPanel<MiracleUISocialManager>(UIType.UISociality, UnityEngine.Vector3.zero,
                   (social) =>
                   {
                       social.m_friendManager.selectroleid = res.roleId;
                       social.ChatStranger(res.roleId);
                       MiracleHero.Instance.OnLineHeroRole.isOpenTeamBox = false;
                       if (null != MiracleGameManager.Instance.GameUI)
                        {
                           MiracleGameManager.Instance.GameUI.m_UIFunctionBottom.UpdateMsgAndMailState(false, false);
                       }
                   });
                });
            });
        }
    }
    //移除聊天角色
    private void RemoveChatRoleNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The role is removed from ListData, from SessionList (every entry with a matching
            // roleId) and from NewSession. OnLineChats is not touched here, yet both the session
            // and chat save flags are raised.
            CmdFriendRemoveChatRoleNtf res = ProtoBuf.Serializer.Deserialize<CmdFriendRemoveChatRoleNtf>(ms);
            if (MiracleHero.Instance.OnLineHeroRole.ListData.ContainsKey(res.roleId))
            {
                MiracleHero.Instance.OnLineHeroRole.ListData.Remove(res.roleId);
            }

            MiracleHero.Instance.OnLineHeroRole.SessionList.RemoveAll(data => data.roleId == res.roleId);
            MiracleHero.Instance.OnLineHeroRole.NewSession.Remove(res.roleId);
            MiracleSaveManager.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Session);
            MiracleSaveManager.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Chat);
        }
    }

    //好友移除回应
    private void FriendRemoveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The role leaves FriendList first. The social panel's friend manager is notified only
            // if that panel is open, while the global friend-remove event is raised either way.
            CmdFriendRemoveRes res = ProtoBuf.Serializer.Deserialize<CmdFriendRemoveRes>(ms);
            MiracleHero.Instance.OnLineHeroRole.FriendList.Remove(res.roleId);
            MiracleUISocialManager ui = MiracleUIManager.Instance.GetUIRoot<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality);
            if (null != ui && ui.m_friendManager != null)
            {
                ui.m_friendManager.FriendRemove(res);
            }
            MiracleEventSystem.RaiseFriendRemove(res.roleId);
        }
    }
    //更新黑名单数据
    private void UpdateBlackListData(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The loop searches linearly for the blacklisted role and copies only the fields whose
            // *Specified flag is set, so absent fields keep their old values. A role that is not
            // on the blacklist is not added. The loop stops at the first match.
            CmdBlackListUpdateNtf res = ProtoBuf.Serializer.Deserialize<CmdBlackListUpdateNtf>(ms);
            for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.BlackList.Count; i++)
            {
                if (res.roleId == MiracleHero.Instance.OnLineHeroRole.BlackList[i].roleId)
                {
                    if (res.nameSpecified)
                    {
                        MiracleHero.Instance.OnLineHeroRole.BlackList[i].name = res.name;
                    }
                    if (res.levelSpecified)
                    {
                        MiracleHero.Instance.OnLineHeroRole.BlackList[i].level = res.level;
                    }
                    // Breaking before the assignment when headIcon is absent gives the same result
                    // as a conditional assignment; either way the search stops at the first match.
                    if (!res.headIconSpecified)
                    {
                        break;
                    }
                    MiracleHero.Instance.OnLineHeroRole.BlackList[i].headIcon = res.headIcon;
                    break;
                }
            }
        }
    }

    //添加黑名单请求 回应
    public void OnCmdBlackListAddRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdBlackListAddRes res = ProtoBuf.Serializer.Deserialize<CmdBlackListAddRes>(ms);
            // Text 1230 is used as a format string, with the blocked role's name converted from
            // bytes filling {0}.
            DebugUtil.Log(string.Format("<color=yellow>roleid:{0} name:{1} </color>", res.blacklist.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(res.blacklist.name)));
            MiracleUIManager.Instance.OpenErrorTips(string.Format(MiracleLanguageManager.Instance.GetText(1230), Singleton<ToolHelper>.Instance.ConvertByteToString(res.blacklist.name)), true);
            // The entry is added only if no entry with the same roleId exists, so a repeated
            // response does not create duplicates.
            if (!MiracleHero.Instance.OnLineHeroRole.BlackList.Exists((p) => p.roleId == res.blacklist.roleId))
            {
                MiracleHero.Instance.OnLineHeroRole.BlackList.Add(res.blacklist);
            }

            //刷新黑名单界面
            if (MiracleUIBlackListPanel.BlackListRefreshCallback != null)
            {
                MiracleUIBlackListPanel.BlackListRefreshCallback();
            }

            // The code works on a snapshot copy of SessionList. The recent-contact callback fires
            // at most once, and only when the blocked role is among the sessions.
            List<FriendData> copyList = new List<FriendData>(MiracleHero.Instance.OnLineHeroRole.SessionList);
            for (int i = 0; i < copyList.Count; i++)
            {
                if (copyList.Exists(s => s.roleId == res.blacklist.roleId))
                {
                    //刷新会话窗口
                    if (MiracleUIFriendManager.OnRecengContectChanged != null)
                    {
                        MiracleUIFriendManager.OnRecengContectChanged();
                    }
                    break;
                }
            }

            //关闭邻里信息窗口
            MiracleUIManager.Instance.ClosePanel(UIType.UINeuInteraction);
        }
    }

    //移除黑名单请求 回应
    public void OnCmdBlackListRemoveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The tip appears before the payload is parsed, so it is shown whichever role the
            // response names.
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(1254), true);
            CmdBlackListRemoveRes res = ProtoBuf.Serializer.Deserialize<CmdBlackListRemoveRes>(ms);
            // Removing the element in the middle of the for loop is harmless because the loop
            // breaks right away. Only the first entry with a matching roleId is removed.
            for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.BlackList.Count; i++)
            {
                if (MiracleHero.Instance.OnLineHeroRole.BlackList[i].roleId == res.roleId)
                {
                    MiracleHero.Instance.OnLineHeroRole.BlackList.Remove(MiracleHero.Instance.OnLineHeroRole.BlackList[i]);
                    break;
                }
            }

            //刷新黑名单界面
            if (MiracleUIBlackListPanel.BlackListRefreshCallback != null)
            {
                MiracleUIBlackListPanel.BlackListRefreshCallback();
            }
            //关闭邻里信息窗口
            MiracleUIManager.Instance.HidePanel(UIType.UINeuInteraction);
        }
    }
    #endregion

    #region 商城阶段

    /// <summary> 获取充值数据 </summary>
    private void ChargeDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The recharge table is rebuilt from scratch. saleId and saleNum are parallel lists
            // read by the same index, so saleNum must be at least as long as saleId or indexing
            // throws. A duplicate saleId makes Dictionary.Add throw.
            CmdChargeDataNtf res = ProtoBuf.Serializer.Deserialize<CmdChargeDataNtf>(ms);
            MiracleShopData.Instance.ReChargeItemsDic.Clear();
            for (int i = 0; i < res.saleId.Count; i++)
            {
                MiracleShopData.Instance.ReChargeItemsDic.Add(res.saleId[i], res.saleNum[i]); 
            }

            //首冲
            MiracleFistCharge fistCharge = new MiracleFistCharge();
            fistCharge.Data2Message(res.fcRewardReceived, res.totalCharge);
            MiracleWelfareMessage.Instance.FirstChangeInfo = fistCharge;

            MiracleShopData.Instance.TotalRechargeCount = res.totalCharge;
            MiracleWelfareMessage.Instance.FirstChangeInfo.isReceiveFist = res.fcRewardReceived;

            MiracleEventCenter.Instance.Publish(null, new MiracleFirstChargeEvt());

            //刷新充值界面
            if (MiracleUIManager.Instance.UIIsActive(UIType.UITreasureMall))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(UIType.UITreasureMall, UnityEngine.Vector3.zero, (shopmanger) =>
                {
                    shopmanger.ShowMainMail(3);
                });
            }
        }
    }


    /// <summary> 充值回调 </summary>
    private void ChargeChargeRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The total recharge amount is overwritten from the server before the per-item counts
            // are updated.
            CmdChargeChargeNtf res = ProtoBuf.Serializer.Deserialize<CmdChargeChargeNtf>(ms);
            MiracleShopData.Instance.TotalRechargeCount = res.totalCharge;
            RechargeInfo info = SDKController.Instance.GetInfo((int)res.saleId);

            // Whatever count was stored for a known saleId, it is overwritten with res.saleNum,
            // the value the server returns after the purchase.
            if (MiracleShopData.Instance.ReChargeItemsDic.ContainsKey(res.saleId))
            {
                //已存储
                if (MiracleShopData.Instance.ReChargeItemsDic[res.saleId] > 0)
                {
                    //允许多次充值的东西, 存储剩余的充值次数上限,购买其中一个消耗一次次数
                    MiracleShopData.Instance.ReChargeItemsDic[res.saleId] = res.saleNum;//充值后次数减一并返回 
                }
                else
                {
                    MiracleShopData.Instance.ReChargeItemsDic[res.saleId] = res.saleNum;
                }
            }
            else
            {
                //未存储
                MiracleShopData.Instance.ReChargeItemsDic.Add(res.saleId, res.saleNum);

                // A new saleId that leaves the table with exactly one entry is treated as the
                // first recharge. For example, if ChargeDataNtf delivered no sale ids and sale 5
                // is bought, Count becomes 1 and this path runs. The check therefore relies on
                // ChargeDataNtf having filled the table with earlier purchases.
                if (MiracleShopData.Instance.ReChargeItemsDic.Count == 1)
                {
                    // The first-recharge path resets the daily gift flag, invokes the
                    // first-recharge and welfare discount callbacks when they are set, and raises
                    // firstRechargeFlag on the role.
                    MiracleUIFunction.DailyGifPanleHasOpened = false;
                    if (MiracleUIFunction.FirstReahargeCallBack != null)
                    {
                        MiracleUIFunction.FirstReahargeCallBack(true);
                    }
                    DebugUtil.Log("<color=yellow> 完成首充 </color>");
                    //刷新WBP
                    MiracleHero.Instance.OnLineHeroRole.firstRechargeFlag = true;
                    if (MiracleUIWelfareDiscount.OnFirstChargeCallBack != null)
                    {
                        MiracleUIWelfareDiscount.OnFirstChargeCallBack();
                    }
                }
            }

            // These notifications run for every purchase, after the table update, so listeners see
            // the new counts.
            if (MiracleRecharge.OnChargeSuccessCallBack != null)
            {
                MiracleRecharge.OnChargeSuccessCallBack();
            }

            MiracleEventCenter.Instance.Publish(null, new MiracleRoleTransInfoUpdata());

            //刷新充值界面
            if (MiracleUIManager.Instance.UIIsActive(UIType.UITreasureMall))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(UIType.UITreasureMall, UnityEngine.Vector3.zero, (shopmanger) =>
                {
                    shopmanger.ShowMainMail(3);
                });
            }

            // This requires ChargeDataNtf to have run at least once; otherwise FirstChangeInfo is
            // null here and the assignment throws.
            MiracleWelfareMessage.Instance.FirstChangeInfo.changeNum = res.totalCharge;
            MiracleEventCenter.Instance.Publish(null, new MiracleFirstChargeEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateWelfare());
            MiracleEventCenter.Instance.Publish(null, new MiracleChargePrivilegeCardEvt());
            if (MiracleTurntable.OnTicketsChanged != null)
            {
                MiracleTurntable.OnTicketsChanged();
            }

            // The currency exchange menu is rebuilt only if its UI root exists and is active in
            // the hierarchy.
            MiracleUIBagCurrencyExchange ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIBagCurrencyExchange>(MiracleEnumType.UIType.UICurrencyExchange);
            if (null != ui && ui.gameObject.activeInHierarchy)
            {
                ui.ShowMenu();
            }
        }
    }

    /// <summary> 获取月卡数据 </summary>
    private void ChargeCardDataRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdChargeCardDataNtf res = ProtoBuf.Serializer.Deserialize<CmdChargeCardDataNtf>(ms);
            // The previous snapshot is kept so that its purchase time can be compared with the new
            // one before it is replaced.
            CmdChargeCardDataNtf oldData = MiracleShopData.Instance.cmdChargeCardDataNtf;
            MiracleShopData.Instance.cmdChargeCardDataNtf = res;
            // PrivilegeCardHasOpen is reset only when there was an earlier snapshot, the buy time
            // changed, and the new buy time is still later than server time. For example, old
            // 1000, new 2000 and now 1500 resets it. The very first snapshot, with oldData null,
            // never resets it.
            if (oldData != null && res.privilegeCardBuyTime != oldData.privilegeCardBuyTime
                && MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > MiracleTime.Instance.CurServerTime)
            {
                MiracleUIFunction.PrivilegeCardHasOpen = false;
            }

            MiracleEventCenter.Instance.Publish(null, new MiracleChargeCardDataEvt());


            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateWelfare());
            MiracleEventCenter.Instance.Publish(null, new MiracleChargePrivilegeCardEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdAttrServerLevelNtfEvt());
            // This event is published with a null payload, unlike the others, which pass new
            // instances.
            MiracleEventCenter.Instance.Publish<MiracleSettingActive>(null, null);

            if (MiracleUIPreferenceMessage.Instance != null)
            {
                MiracleUIPreferenceMessage.Instance.SetPreferenceTips();
            }
            MiracleEventCenter.Instance.Publish(null, new MiracleUIPerferenceEvt());
            // The privilege card callback receives true whenever the card's time is later than the
            // current server time, whether or not it changed.
            if (res.privilegeCardBuyTime > MiracleTime.Instance.CurServerTime)
            {
                if (MiraclePrivilegeCard.OnPrivilegeCardCallBack != null)
                {
                    MiraclePrivilegeCard.OnPrivilegeCardCallBack(true);
                }
                DebugUtil.Log("<color=red> 特权卡购买回调 </color>");
            }
        }
    }

    /// <summary> 获取投资计划数据 </summary>
    private void ChargeGrowDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The whole growth snapshot is replaced and listeners are notified before the
            // preference tips are recomputed.
            CmdChargeGrowDataNtf res = ProtoBuf.Serializer.Deserialize<CmdChargeGrowDataNtf>(ms);
            MiracleShopData.Instance.cmdChargeGrowDataNtf = res;
            MiracleEventCenter.Instance.Publish(null, new MiracleChargeTakeGrowAwardEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleUIPerferenceEvt());

            //偏好设置提示
            if (MiracleUIPreferenceMessage.Instance != null)
            {
                MiracleUIPreferenceMessage.Instance.SetPreferenceTips();
            }
        }
    }
    #endregion

    #region 宠物队列
    //战宠队列信息
    private void PetDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdPetDataNtf res = ProtoBuf.Serializer.Deserialize<CmdPetDataNtf>(ms);
            // An empty pet list makes the handler ignore the whole message, so groups, current
            // group and totals all keep their previous values.
            if (res.pets.Count == 0)
            {
                return;
            }
            MiracleHero.Instance.OnLineHeroRole.currGroup = res.currGroup;

            // petGroup1, petGroup2 and petGroup3 map to keys 0, 1 and 2. Each stored list is a
            // fresh copy. A group that arrives empty leaves the existing stored list for that key
            // untouched instead of clearing it.
            if (res.petGroup1.Count != 0)
            {
                List<uint> petlist = new List<uint>();
                petlist.AddRange(res.petGroup1);
                if (MiracleHero.Instance.OnLineHeroRole.petFightGroup.ContainsKey(0))
                {
                    MiracleHero.Instance.OnLineHeroRole.petFightGroup[0] = petlist;
                }
                else
                {
                    MiracleHero.Instance.OnLineHeroRole.petFightGroup.Add(0, petlist);
                }
            }
            if (res.petGroup2.Count != 0)
            {
                List<uint> petlist = new List<uint>();
                petlist.AddRange(res.petGroup2);
                if (MiracleHero.Instance.OnLineHeroRole.petFightGroup.ContainsKey(1))
                {
                    MiracleHero.Instance.OnLineHeroRole.petFightGroup[1] = petlist;
                }
                else
                {
                    MiracleHero.Instance.OnLineHeroRole.petFightGroup.Add(1, petlist);
                }
            }
            if (res.petGroup3.Count != 0)
            {
                List<uint> petlist= new List<uint>();
                petlist.AddRange(res.petGroup3);
                if (MiracleHero.Instance.OnLineHeroRole.petFightGroup.ContainsKey(2))
                {
                    MiracleHero.Instance.OnLineHeroRole.petFightGroup[2] = petlist;
                }
                else
                {
                    MiracleHero.Instance.OnLineHeroRole.petFightGroup.Add(2, petlist);
                }
            }

            // petList is replaced wholesale, in the order the server sent the pets.
            MiracleHero.Instance.OnLineHeroRole.petList.Clear();
            for (int i = 0; i < res.pets.Count; i++)
            {
                MiracleHero.Instance.OnLineHeroRole.petList.Add(res.pets[i]);
            }

            // The first pet of the current group becomes the battle pet. For example, currGroup 1
            // with petGroup2 [12, 7] gives OnBattlePetId 12. A missing or empty group keeps the
            // previous id.
            if (MiracleHero.Instance.OnLineHeroRole.petFightGroup.ContainsKey(MiracleHero.Instance.OnLineHeroRole.currGroup)
                && MiracleHero.Instance.OnLineHeroRole.petFightGroup[MiracleHero.Instance.OnLineHeroRole.currGroup].Count > 0)
            {
                MiracleHero.Instance.OnLineHeroRole.OnBattlePetId = MiracleHero.Instance.OnLineHeroRole.petFightGroup[MiracleHero.Instance.OnLineHeroRole.currGroup][0];
            }
            // These are the same three totals that PetTotalScoreNtf writes, so whichever message
            // arrives last wins.
            MiracleHero.Instance.OnLineHeroRole.totalScore = res.totalScore;
            //战宠的累计工作步数
            MiracleHero.Instance.OnLineHeroRole.totalStep = res.totalStep;
            MiracleHero.Instance.OnLineHeroRole.totalLevel = res.totalLevel;
            DebugUtil.Log(string.Format("<color=yellow>CmdPetTotalScoreNtf-> totalScore:{0} totalStep:{1} totalLevel:{2}</color>", MiracleHero.Instance.OnLineHeroRole.totalScore, MiracleHero.Instance.OnLineHeroRole.totalStep, MiracleHero.Instance.OnLineHeroRole.totalLevel));
            if (MiracleUIPetControler.OnPetTotalScoreNtf != null)
            {
                MiracleUIPetControler.OnPetTotalScoreNtf();
            }
        }
    }

    //战宠总评分
    private void PetTotalScoreNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdPetTotalScoreNtf res = ProtoBuf.Serializer.Deserialize<CmdPetTotalScoreNtf>(ms);
            DebugUtil.Log(string.Format("<color=yellow>CmdPetTotalScoreNtf-> totalScore:{0} totalStep:{1} totalLevel:{2}</color>", res.totalScore, res.totalStep, res.totalLevel));
            // The totals are copied first so that the callbacks below read the new values.
            MiracleHero.Instance.OnLineHeroRole.totalScore = res.totalScore;
            MiracleHero.Instance.OnLineHeroRole.totalStep = res.totalStep;
            MiracleHero.Instance.OnLineHeroRole.totalLevel = res.totalLevel;
            if (MiracleUIPetControler.OnPetTotalScoreNtf != null)
            {
                MiracleUIPetControler.OnPetTotalScoreNtf();
            }
            if (MIracleUIPetBreakThrough.OnBreakThroughSuccess != null)
            {
                MIracleUIPetBreakThrough.OnBreakThroughSuccess();
            }
            if (MiracleUIPetControler.OnPetBreakThroughCallBack != null)
            {
                MiracleUIPetControler.OnPetBreakThroughCallBack();
            }
            // The pet UI root may be null, but GameUI is dereferenced directly, so this handler
            // requires GameUI to be set.
            MiracleUIPet ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            MiracleGameManager.Instance.GameUI.UpdateParterRedPoint();
            if (ui != null)
            {
                ui.CheckPetCanActive();
            }
        }
    }

    //切换战宠
    private void PetCurrentPetNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdPetCurrentPetNtf res = ProtoBuf.Serializer.Deserialize<CmdPetCurrentPetNtf>(ms);
            // For the player's own role, OnBattlePetId is first set to res.infoId and then
            // overwritten with res.currPet in the next block, so currPet is the value that
            // remains.
            if (res.roleId == MiracleHero.Instance.onLineRoleID)
            {
                MiracleHero.Instance.OnLineHeroRole.OnBattlePetId = res.infoId;
            }

            if (res.roleId == MiracleHero.Instance.onLineRoleID)//当前是自己的角色
            {
                MiracleHero.Instance.OnLineHeroRole.OnBattlePetId = res.currPet; //前端保存的战宠InfoID,用于判断切换是否成功
            }
            else
            {
                //其他角色
                if (MiracleData.Instance.roles.ContainsKey(res.roleId))
                {
                    MiracleData.Instance.roles[res.roleId].currPetInfoId = res.currPet;
                }
            }
            MiracleUIPet ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(UIType.UIPet);
            if (ui != null)
            {
                // The pet detail view is refreshed only when the pet selected in the UI has the
                // infoId that this message names.
                PetData data = ui.petControler.GetCurrentSelectedPetData();
                if (data != null && data.infoId == res.infoId)
                {//刷新详情界面
                    ui.petControler.RefreshPanel(true);
                }
            }
        }
    }
    //战宠更新
    private void PetUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdPetPetUpdateNtf res = ProtoBuf.Serializer.Deserialize<CmdPetPetUpdateNtf>(ms);

            // The pet is looked up by infoId and replaced in place with res.pd. An infoId that is
            // not in petList is neither added nor refreshed.
            uint id = res.pd.infoId;
            for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (MiracleHero.Instance.OnLineHeroRole.petList[i].infoId == id)
                {
                    // The level is compared before the entry is replaced, because the old level is
                    // lost after the replacement. The notice combines the stored pet name with the
                    // new level, for example 4→5 posts text 1011 with 5.
                    if (MiracleHero.Instance.OnLineHeroRole.petList[i].level != res.pd.level)
                    {
                        //聊天室弹出消息
                        MiracleMessage message = new MiracleMessage();
                        string noticeChat = MiracleLanguageManager.Instance.GetText(1011, Singleton<ToolHelper>.Instance.ConvertByteToString(MiracleHero.Instance.OnLineHeroRole.petList[i].name), res.pd.level);
                        // The notice goes into both the notice list and the all-chat list. The
                        // change type is set to notice before MiracleMessageEvt is published, so
                        // listeners see it.
                        message.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, noticeChat, null, MiracleChatManager.Instance.messageselect, 0, 0, false);
                        MiracleChatManager.Instance.NoticeChatMsg.Add(message);
                        MiracleChatManager.Instance.AddAllChatMessage(message);
                        MiracleChatManager.Instance.m_changeType = ChatState.Chat_Notice;
                        MiracleEventCenter.Instance.Publish(null, new MiracleMessageEvt());
                    }

                    MiracleHero.Instance.OnLineHeroRole.petList[i] = res.pd;
                    break;
                }
            }

            MiracleUIPet ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(UIType.UIPet);
            // The panel refresh and the exp-item callback run only while the pet UI exists and is
            // active and enabled.
            if (ui != null && ui.isActiveAndEnabled)
            {
                if (MiracleUIPetPropertyPanel.OnPetExpItemCallBack != null)
                {
                    MiracleUIPetPropertyPanel.OnPetExpItemCallBack();
                }
                ui.petControler.RefreshPanel(false);
            }
        }
    }
    #endregion
}
