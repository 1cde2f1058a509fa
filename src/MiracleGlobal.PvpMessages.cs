/*
 * Handles server responses and notifications for tower sweeping, level gifts, time-limited gifts,
 * the match mode and the arena, each arriving as a NetMsg whose byte payload is decoded with
 * protobuf-net. Most handlers copy a few decoded fields into singleton state holders such as
 * MiracleInstanceMessage, MiracleMatchMessage or MiraclePVPInstanceMessage and then publish a
 * typed event through MiracleEventCenter, so listeners can read the stored state when the event
 * arrives. The match flow is a round trip: a match-info response stores the instance type and id,
 * ReqMatchInstance may first ask the player to leave a team, and EnterMatchInstance sends the join
 * request built from those stored values. Arena role updates are merged field by field into cached
 * role records, and kill-streak end events are decided before that merge.
 */
using UnityEngine;
using ProtoBuf;
using Net;
using System.IO;

public partial class MiracleGlobal : MonoBehaviour
{

    #region 扫荡
    /// <summary>
    /// 扫荡关卡
    /// </summary>
    void OnCmdClimbTowerInstance_GetSweepAwardRes(NetMsg msg)
    {
        // The stream only wraps the payload for decoding and is disposed at the end of the block;
        // the decoded object is still used inside it.
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdClimbTowerInstanceGetSweepAwardRes data = ProtoBuf.Serializer.Deserialize<Proto.CmdClimbTowerInstanceGetSweepAwardRes>(ms);
            // Nothing is cached for the sweep award, so listeners must take the reward data from
            // the event itself.
            MiracleEventCenter.Instance.Publish<MiacleCmdClimbTowerInstanceGetSweepAwardResEvt>(null, new MiacleCmdClimbTowerInstanceGetSweepAwardResEvt(data));
        }
    }
    void OnCmdClimbTowerInstance_GetDailyPrizeRes(NetMsg msg)
    {
        using (var ms = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdClimbTowerInstanceGetDailyPrizeRes data = ProtoBuf.Serializer.Deserialize<Proto.CmdClimbTowerInstanceGetDailyPrizeRes>(ms);
            MiracleEventCenter.Instance.Publish<MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt>(null, new MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt(data));
            // After the tower-specific event, a generic award event is also fired so award
            // displays refresh for this prize.
            MiracleEventCenter.Instance.Publish<MiracleAwardEvt>(null, new MiracleAwardEvt());
        }
    }
    /// <summary>
    /// 更新扫荡关卡
    /// </summary>
    void OnCmdClimbTowerInstance_SweepDataUpdateNtf(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdClimbTowerInstanceSweepDataUpdateNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdClimbTowerInstanceSweepDataUpdateNtf>(ms);
            // The cached sweep data is replaced wholesale before the event, so listeners that read
            // MiracleInstanceMessage already see the new values.
            MiracleInstanceMessage.Instance.ClimbTowerInstancesweepData = data.sweepData;

            MiracleEventCenter.Instance.Publish<MiacleCmdClimbTowerInstanceSweepDataUpdateNtfEvt>(null, new MiacleCmdClimbTowerInstanceSweepDataUpdateNtfEvt(data));
        }
    }
    void OnCmdClimbTowerInstance_TargetUpdateNtf(NetMsg msg)
    {
        using (var ms = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdClimbTowerInstanceTargetUpdateNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdClimbTowerInstanceTargetUpdateNtf>(ms);

            // Target updates are not cached anywhere; the event is the only carrier of this data.
            MiracleEventCenter.Instance.Publish<MiacleCmdClimbTowerInstanceTargetUpdateNtfEvt>(null, new MiacleCmdClimbTowerInstanceTargetUpdateNtfEvt(data));
        }
    }
    void OnCmdClimbTowerInstance_RecordUpdateNtf(NetMsg msg)
    {
        using (var ms = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdClimbTowerInstanceRecordUpdateNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdClimbTowerInstanceRecordUpdateNtf>(ms);
            // Both records are replaced before publishing, for the same reason as the sweep data
            // above.
            MiracleInstanceMessage.Instance.modeRecord = data.modeRecord;
            MiracleInstanceMessage.Instance.tollGateRecord = data.tollGateRecord;
            MiracleEventCenter.Instance.Publish<MiacleCmdClimbTowerInstanceRecordUpdateNtfEvt>(null, new MiacleCmdClimbTowerInstanceRecordUpdateNtfEvt(data));
        }
    }
    #endregion


    #region 等级礼包
    void OnCmdLevelGift_GetRes(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdLevelGiftGetRes data = ProtoBuf.Serializer.Deserialize<Proto.CmdLevelGiftGetRes>(ms);
            // The stored gift list and the event carry the same receivedGift value, so a listener
            // can use either.
            MiracleWelfareMessage.Instance.receivedLevelGift = data.receivedGift;
            MiracleEventCenter.Instance.Publish<MiracleCmdLevelGiftGetResEvt>(null, new MiracleCmdLevelGiftGetResEvt(data.receivedGift));
            // Fired after the gift-specific event so the welfare screen refreshes its overall
            // state.
            MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());

        }
    }
    void OnCmdLevelGift_DataNtf(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdLevelGiftDataNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdLevelGiftDataNtf>(ms);
            // The pushed notification writes the same field as the response above, so whichever
            // arrives last wins.
            MiracleWelfareMessage.Instance.receivedLevelGift = data.receivedGift;
            MiracleEventCenter.Instance.Publish<MiracleCmdLevelGiftDataNtfEvt>(null, new MiracleCmdLevelGiftDataNtfEvt(data.receivedGift));
            MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());

        }
    }
    #endregion


    #region 限时礼包
    void onCmdTimeLimitGiftDataNtf(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdTimeLimitGiftDataNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdTimeLimitGiftDataNtf>(ms);
            MiracleHero.Instance.OnLineHeroRole.TimeLimitGiftEndTime = data.time;
            // Only a flag of exactly 1 counts as bought; any other value stores false.
            MiracleHero.Instance.OnLineHeroRole.TimeLimitGifBuyState = (data.flag == 1);
            // Unity's Invoke calls ShowTimeLimitBtnState by its name string after 1 second, so
            // renaming that method silently stops the button update; several notifications within
            // a second each queue their own call.
            Invoke("ShowTimeLimitBtnState", 1.0f);
        }
    }
    void ShowTimeLimitBtnState()
    {
        // The callback is a static delegate that stays null until a game UI registers it;
        // isFirstOpen is set only when there is someone to call.
        if (MiracleUIGameUI.OnCmdTimeLimitGiftDataNtfCallBack != null)
        {
            MiracleUIGameUI.isFirstOpen = true;
            MiracleUIGameUI.OnCmdTimeLimitGiftDataNtfCallBack();
        }
    }
    void OnCmdTimeLimitGiftBuyRes(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            
            Proto.CmdTimeLimitGiftBuyRes data = ProtoBuf.Serializer.Deserialize<Proto.CmdTimeLimitGiftBuyRes>(ms);
            // The purchase is reported to the gift screen as a success without reading any field
            // of the decoded response.
            if (MiracleUITimeLimitGift.OnTimeLimitGitBuySuccess != null)
            {
                MiracleUITimeLimitGift.OnTimeLimitGitBuySuccess(true);
            }
        }
    }
    #endregion


    #region 车轮战/无尽塔

    void OnCmdMatchInstance_LeaveMatchRes(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdMatchInstanceLeaveMatchRes data = ProtoBuf.Serializer.Deserialize<Proto.CmdMatchInstanceLeaveMatchRes>(ms);
            // GameUI may be null, so closing the match panel is skipped in that case.
            if (null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.CloseMatchInstace();
            }
        }
    }
    void OnCmdMatchInstance_JoinMatchRes(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdMatchInstanceJoinMatchRes data = ProtoBuf.Serializer.Deserialize<Proto.CmdMatchInstanceJoinMatchRes>(ms);
            // Stores the match identity, marks the hero as being in a story instance and in a
            // match, and resets the pass flag and CardID for the new instance.
            MiracleMatchMessage.Instance.createTime = data.createTime;
            MiracleMatchMessage.Instance.insInfoId = data.insInfoId;
            MiracleMatchMessage.Instance.insType = data.insType;
            MiracleTeamInstanceMessage.Instance.InstanceMode = MiracleEnumType.InstanceMode.MatchInstance;
            MiracleHero.Instance.OnLineHeroRole.isInStory = true;
            MiracleHero.Instance.OnLineHeroRole.storyInfoId = data.insInfoId;
            MiracleHero.Instance.OnLineHeroRole.isInMatch = true;
            MiracleInstanceMessage.Instance.IsPassInstance = false;
            MiracleInstanceMessage.Instance.CardID = 0;
            MiracleEventMessage.Instance.instanceType = MiracleEnumType.InstanceType.MatchInstance;
            var ui = MiracleGameManager.Instance.GameUI;
            if (ui != null)
            {
                // The function panel is shown first so that m_UIFunction can hide the instance
                // info on it.
                if (!ui.isShowPanel)
                {
                    ui.ShowUIFunction();
                }
                ui.m_UIFunction.HideInstanceInfo();
               
            }
            // The first join loads the UI_Match bundle asynchronously; later joins reuse the panel
            // already stored in MatchInstace.
            if (ui != null && null == ui.MatchInstace)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UI_Match.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) =>
                {
                    // Re-checked inside the callback because the load completes later and another
                    // load may have created the panel meanwhile; without this a second panel would
                    // be instantiated.
                    if (null == MiracleGameManager.Instance.GameUI.MatchInstace)
                    {
                        GameObject asset1 = (GameObject)asset;
                        GameObject go = (GameObject)Instantiate(asset1);
                        Transform moTransform = go.transform;
                        // Parented under the game UI root with zero local position and unit scale
                        // so the prefab sits at its parent's origin at its authored size.
                        go.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Vector3.one;
                        MiracleGameManager.Instance.GameUI.MatchInstace = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMatchInstance>(go);
                        MiracleGameManager.Instance.GameUI.MatchInstace.OpenPanel();
                    }
                });
            }
            else if (ui != null)
            {
                MiracleGameManager.Instance.GameUI.MatchInstace.OpenPanel();
            }
           
            // These events are published right after the load request, so on a first join they can
            // fire before the match panel exists.
            MiracleEventCenter.Instance.Publish<MiracleCmdMatchInstanceJoinMatchResEvt>(null, new MiracleCmdMatchInstanceJoinMatchResEvt());
            var evt = new MiracleRoleEnterInstance(data.insInfoId, true, 0, 0);
            // The enter-instance event carries a quit time of 0 and asks for the timer to be
            // closed.
            evt.isCloseTimer = true;
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, evt);
        }
    }
    void OnCmdMatchInstance_AwaitInfoNtf(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdMatchInstanceAwaitInfoNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdMatchInstanceAwaitInfoNtf>(ms);
            MiracleMatchMessage.Instance.curRoleNum = data.curRoleNum;
            MiracleEventCenter.Instance.Publish<MiracleCmdMatchInstanceAwaitInfoNtfEvt>(null, new MiracleCmdMatchInstanceAwaitInfoNtfEvt());
        }
    }

    void OnCmdMatchInstance_MatchInfoRes(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            // OnEnterInstance runs before decoding and before the zero-id check, so it happens
            // even for a message that is then rejected.
            MiracleGameManager.Instance.OnEnterInstance();
            Proto.CmdMatchInstanceMatchInfoRes data = ProtoBuf.Serializer.Deserialize<Proto.CmdMatchInstanceMatchInfoRes>(ms);
            // An instance id of 0 is logged and dropped: nothing is stored, no join request is
            // sent and no event fires.
            if (data.insInfoId == 0)
            {
               DebugUtil.LogError("匹配接收的ID为0");
                return;
            }
            MiracleMatchMessage.Instance.insType = data.insType;
            MiracleMatchMessage.Instance.insInfoId = data.insInfoId;
            MiracleMatchMessage.Instance.curRoleNum = data.curRoleNum;
            // Must follow the three stores, because EnterMatchInstance builds its request from
            // MiracleMatchMessage.
            ReqMatchInstance();
            MiracleEventCenter.Instance.Publish<MiracleCmdMatchInstanceMatchInfoResEvt>(null, new MiracleCmdMatchInstanceMatchInfoResEvt());
           
            
        }
    }
    void ReqMatchInstance()
    {
        // If a reward is pending for this instance type and id, the reward view is opened instead
        // and no join request is sent.
        if (MiracleEventClick.Instance.GetReward((Proto.InstanceType)MiracleMatchMessage.Instance.insType, MiracleMatchMessage.Instance.insInfoId))
        {
            MiracleEventClick.Instance.OpenReward();
            return;
        }
        // A player in a team is asked to confirm with text 520; the join happens only from the
        // confirm callback, so declining sends nothing.
        if (MiracleTeamMessage.Instance.IsHaveTeam)
        {
            
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UICommonBox,Vector3.zero,
                (box) =>
                {
                    string content = MiracleLanguageManager.Instance.GetText(520);
                    box.ShowBox(content, () =>
                    {
                        // Team membership is checked again because it can change while the box is
                        // open.
                        if (MiracleTeamMessage.Instance.IsHaveTeam)
                        {
                            MiracleTeamMessage.Instance.LeaveTeam();
                        }
                        EnterMatchInstance();

                    });
                });
        
        }
        else
        {
            EnterMatchInstance();
        }
    }
    void EnterMatchInstance()
    {
        // Request fields come from the values stored by OnCmdMatchInstance_MatchInfoRes.
        Proto.CmdMatchInstanceJoinMatchReq req = new Proto.CmdMatchInstanceJoinMatchReq();
        req.insType = MiracleMatchMessage.Instance.insType;
        req.insInfoId = MiracleMatchMessage.Instance.insInfoId;
        byte[] data = Message<JoinMatchReqMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data, true);
    }
    void OnCmdMatchInstance_MatchResultNtf(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            Proto.CmdMatchInstanceMatchResultNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdMatchInstanceMatchResultNtf>(ms);
            // A match ends for this client when it was the last match or the result is 1; exit is
            // confirmed with false and the panel closed. Any other result only publishes the
            // event.
            if (data.lastMatch || data.result == 1)
            {
                MiracleMatchMessage.Instance.MatchConfirmExit(false);
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseMatchInstace();
                }
            }
           
            MiracleEventCenter.Instance.Publish<MiracleCmdMatchInstanceMatchResultNtfEvt>(null, new MiracleCmdMatchInstanceMatchResultNtfEvt(data));
        }
    }

    #endregion


    #region 竞技场
    void OnCmdPVPInstance_DataNtf(NetMsg msg)
    {
        using (var ms = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdPVPInstanceDataNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdPVPInstanceDataNtf>(ms);
            // The decoded data is handed over together with the local hero's role id.
            MiraclePVPInstanceMessage.Instance.SetDataNtf(MiracleHero.Instance.OnLineHeroRole.roleID, data);

            MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_DataNtfEvt>(null, new MiracleCmdPVPInstance_DataNtfEvt());
        }
    }
    void OnCmdPVPInstance_GainPrizeRes(NetMsg msg)
    {
        // No payload is decoded; the event alone signals that the prize response arrived.
        MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_GainPrizeResEvt>(null, new MiracleCmdPVPInstance_GainPrizeResEvt());
    }
    void OnCmdPVPInstance_UpdateTargetNtf(NetMsg msg)
    {
        using (var ms = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdPVPInstanceUpdateTargetNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdPVPInstanceUpdateTargetNtf>(ms);
            // The cached target list is replaced by the server's list, not merged.
            MiraclePVPInstanceMessage.Instance.targetNtflist = data.infos;

            MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateTargetNtfEvt>(null, new MiracleCmdPVPInstance_UpdateTargetNtfEvt(data));
        }
    }
    void OnCmdPVPInstance_UpdateRoleInfoNtf(NetMsg msg)
    {
        using (var ms = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdPVPInstanceUpdateRoleInfoNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdPVPInstanceUpdateRoleInfoNtf>(ms);

            var serverRoleInfos = data.roles;
            int dataCount = serverRoleInfos.Count;
            int roleInfosCount = MiraclePVPInstanceMessage.Instance.roleInfos.Count;
            
            bool isPublisSkillEvent = true;
            // Streak-end detection runs only when exactly two roles are updated; any other count
            // goes straight to the merge with per-role streak events enabled.
            if (dataCount == 2)
            {
                var newRoleInfo0 = serverRoleInfos[0];
                var newRoleInfo1 = serverRoleInfos[1];
                Proto.PVPRoleInfo oldRoleInfo0 = null;
                Proto.PVPRoleInfo oldRoleInfo1 = null;
                // Scans the cached roles for the old records of both ids; evaluation starts only
                // once both are found, and the break at the end of that block stops the scan. If
                // either role is not cached, no end event is published.
                for (int i = 0; i < roleInfosCount; i++)
                {
                    var oldRoleInfo = MiraclePVPInstanceMessage.Instance.roleInfos[i];
                    if (oldRoleInfo.roleId == newRoleInfo0.roleId)
                        oldRoleInfo0 = oldRoleInfo;
                    else if (oldRoleInfo.roleId == newRoleInfo1.roleId)
                        oldRoleInfo1 = oldRoleInfo;

                    if (oldRoleInfo0 != null && oldRoleInfo1 != null)
                    {
                        // When neither role carries a comKillCount, no streak changed and the scan
                        // stops.
                        if (!newRoleInfo0.comKillCountSpecified && !newRoleInfo1.comKillCountSpecified)
                            break;
                        // Role 0 has a streak and role 1 is back at 0, so role 1's streak ended;
                        // its old count picks the level. Example: old count 7 for role 1, new
                        // counts 2 and 0 give Level6; an old count of 2 publishes nothing and
                        // keeps per-role events on.
                        if (newRoleInfo0.comKillCount > 0 && newRoleInfo1.comKillCount == 0)
                        {
                            if (oldRoleInfo1.comKillCount >= 3 && oldRoleInfo1.comKillCount < 6)
                            {
                                isPublisSkillEvent = false;
                                // Arguments are the continuing role's cached record, then the
                                // ended role's cached record; they are published before
                                // MemCobyAttr below overwrites those same objects.
                                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateEndEvt>(null, new MiracleCmdPVPInstance_UpdateEndEvt(oldRoleInfo0, oldRoleInfo1, MiracleEnumType.PVPInstanceKillLevel.Level3));
                                break;
                            }
                            if (oldRoleInfo1.comKillCount >= 6 && oldRoleInfo1.comKillCount < 10)
                            {
                                isPublisSkillEvent = false;
                                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateEndEvt>(null, new MiracleCmdPVPInstance_UpdateEndEvt(oldRoleInfo0, oldRoleInfo1, MiracleEnumType.PVPInstanceKillLevel.Level6));
                                break;
                            }
                            if (oldRoleInfo1.comKillCount >= 10)
                            {
                                isPublisSkillEvent = false;
                                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateEndEvt>(null, new MiracleCmdPVPInstance_UpdateEndEvt(oldRoleInfo0, oldRoleInfo1, MiracleEnumType.PVPInstanceKillLevel.Level10));
                                break;
                            }

                        }
                        else if (newRoleInfo1.comKillCount > 0 && newRoleInfo0.comKillCount == 0)
                        {
                            // Mirror case: role 1 kept a streak and role 0's ended, so role 0's
                            // old count picks the level and the argument order is swapped.
                            if (oldRoleInfo0.comKillCount >= 3 && oldRoleInfo0.comKillCount < 6)
                            {
                                isPublisSkillEvent = false;
                                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateEndEvt>(null, new MiracleCmdPVPInstance_UpdateEndEvt(oldRoleInfo1, oldRoleInfo0, MiracleEnumType.PVPInstanceKillLevel.Level3));
                                break;
                            }
                            if (oldRoleInfo0.comKillCount >= 6 && oldRoleInfo0.comKillCount < 10)
                            {
                                isPublisSkillEvent = false;
                                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateEndEvt>(null, new MiracleCmdPVPInstance_UpdateEndEvt(oldRoleInfo1, oldRoleInfo0, MiracleEnumType.PVPInstanceKillLevel.Level6));
                                break;
                            }
                            if (oldRoleInfo0.comKillCount >= 10)
                            {
                                isPublisSkillEvent = false;
                                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateEndEvt>(null, new MiracleCmdPVPInstance_UpdateEndEvt(oldRoleInfo1, oldRoleInfo0, MiracleEnumType.PVPInstanceKillLevel.Level10));
                                break;
                            }
                        }
                        // Reached when both records were found but no end event applied, for
                        // example an old streak below 3.
                        break;
                    }
                }
            }

            // Merges every updated role into its cached record; entries without a role id or not
            // already cached are ignored, never added.
            for (int i = 0; i < dataCount; i++)
            {
                var serverRoleInfo = serverRoleInfos[i];
                if (serverRoleInfo.roleIdSpecified)
                {
                    var localInfo = MiraclePVPInstanceMessage.Instance.roleInfos.Find(a => a.roleId == serverRoleInfo.roleId);
                    if (localInfo != null)
                        MemCobyAttr(localInfo, serverRoleInfo, isPublisSkillEvent);
                }
            }
        }
        // Outside the using block, so this event is published for every message after the merge.
        MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(null, new MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt());
    }
    /// <summary>
    /// Copies only fields whose protobuf Specified flag is set, so fields the server left out keep
    /// their cached values.
    /// </summary>
    void MemCobyAttr(Proto.PVPRoleInfo localInfo, Proto.PVPRoleInfo serverInfo, bool isPublisSkillEvent)
    {
        if (serverInfo.occupationSpecified)
            localInfo.occupation = serverInfo.occupation;
        if (serverInfo.nameSpecified)
            localInfo.name = serverInfo.name;
        if (serverInfo.campSpecified)
            localInfo.camp = serverInfo.camp;
        if (serverInfo.scoreSpecified)
            localInfo.score = serverInfo.score;
        if (serverInfo.killCountSpecified)
        {
            localInfo.killCount = serverInfo.killCount;
            // In instance info id 1 the first killCount update shows tip 5168 with the role's
            // name, converted from bytes; showFirstKillRole keeps it to one tip until that flag is
            // cleared.
            if (MiraclePVPInstanceMessage.Instance.insInfoId == 1 && !MiraclePVPInstanceMessage.Instance.showFirstKillRole)
            {
                MiraclePVPInstanceMessage.Instance.showFirstKillRole = true;
                DebugUtil.LogError(MiracleLanguageManager.Instance.GetText(5168, Singleton<ToolHelper>.Instance.ConvertByteToString(localInfo.name)));
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5168, Singleton<ToolHelper>.Instance.ConvertByteToString(localInfo.name)));
            }
        }
        if (serverInfo.comKillCountSpecified)
        {
            localInfo.comKillCount = serverInfo.comKillCount;
            // False when a streak-end event was already published for this update, which
            // suppresses both per-role streak events; the local hero additionally gets its own
            // event.
            if (isPublisSkillEvent)
            {
                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(null, new MiracleCmdPVPInstance_UpdatecomKillCountEvt(localInfo));
                if (serverInfo.roleId == MiracleHero.Instance.OnLineHeroRole.roleID)
                {
                    MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateCurRolemaxComKillCountEvt>(null, new MiracleCmdPVPInstance_UpdateCurRolemaxComKillCountEvt(localInfo));

                }
            }


        }
        if (serverInfo.maxComKillCountSpecified)
        {
            localInfo.maxComKillCount = serverInfo.maxComKillCount;
            MiracleHudInfo hudInfo = null;
            Role role = null;
            // The HUD is taken from the local player object or, for other roles, from rolesModel;
            // a role missing from rolesModel gets no title update.
            if (localInfo.roleId == MiracleHero.Instance.OnLineHeroRole.roleID)
            {
                hudInfo = MiracleGameManager.Instance.m_player.GetComponent<MiracleHudInfo>();
                role = MiracleHero.Instance.OnLineHeroRole;
            }
            else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(localInfo.roleId))
            {
                hudInfo = Singleton<MiracleData>.Instance.rolesModel[localInfo.roleId].GetComponent<MiracleHudInfo>();
                role = Singleton<MiracleData>.Instance.roles[localInfo.roleId];
            }

            if (hudInfo != null && role != null)
            {
                string title = string.Empty;
                // The title shown over the role is derived from its maximum kill streak.
                title = MiracleGameManager.Instance.GetPvpTitle(localInfo.maxComKillCount);
                MiracleGameManager.Instance.SetHeroTitle(role.roleID, title, hudInfo);
            }
        }

    }
    void OnCmdPVPInstance_EndNtf(NetMsg msg)
    {
        using (var ms = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdPVPInstanceEndNtf data = ProtoBuf.Serializer.Deserialize<Proto.CmdPVPInstanceEndNtf>(ms);
            // Marks the instance as passed and the arena fight as over before refreshing the role
            // HUDs.
            MiracleInstanceMessage.Instance.IsPassInstance = true;
            MiraclePVPInstanceMessage.Instance.isPkInstanceing = false;
            MiraclePVPInstanceMessage.Instance.UpdateRoleHudInfo();
            
            // quitTime comes from the PVPInstanceInfo config for this instance and is passed to
            // both events below.
            var info = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(data.insInfoId);
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(data.insInfoId, true, 0, info.quitTime));

            MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_EndNtfEvt>(null, new MiracleCmdPVPInstance_EndNtfEvt(data, info.quitTime));
            // Arena state is cleared only after both events have been published.
            MiraclePVPInstanceMessage.Instance.Clear();

            // An open prompt box is closed when the arena ends.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);


        }
    }

    #endregion
}
