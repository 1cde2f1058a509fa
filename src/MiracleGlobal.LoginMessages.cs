/*
 * Handles login, reconnect and world-boss network messages. Each handler takes a NetMsg, decodes
 * its data bytes with protobuf into the matching response type, and then writes the fields into
 * shared singletons (hero, time, shop, daily-activity and team data) or shows and refreshes UI
 * panels. The server-list handler stores address lists and closes the socket. Role creation resets
 * message state, records the new role as online and sends the enter-game request; the enter-game
 * response then loads locally saved data and asks for the mail list. The world-boss prize handlers
 * keep a list keyed by boss id and publish events after each change so listeners can refresh.
 */
using UnityEngine;    
using System.IO;
using Proto;
using System.Collections.Generic;
using WorldSvr;
using System;
using Net;
using ProtoBuf;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Fills login state from the world-server list response: the recent, default and zone ids, the
    /// server time, the sweep flag and the new-server ids. It then rebuilds serverList as three
    /// lists in a fixed order. Index 0 holds addresses whose svrId appears in res.ids, index 1 is
    /// new_list, and index 2 holds every entry of res.sd. Finally it refreshes the choose-server
    /// data and closes the socket, so this response ends that connection.
    /// </summary>
    public void GetServerList(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdClientWorldServerListRes res = Serializer.Deserialize<WorldSvr.CmdClientWorldServerListRes>(ms);
            Singleton<MiracleHero>.Instance.recentNO = res.lastSvrId;
            SDKController.Instance.ZoneID = res.zoneId;
            Singleton<MiracleTime>.Instance.LastSyncServerTime = res.now;
            Singleton<MiracleHero>.Instance.defaultSvrId = res.defaultSvrId;
            // Only bit 0 of option is tested. For example, option 3 gives true and option 2 gives
            // false.
            SDKController.Instance.ShowSweep = ((res.option & 1) == 1);

            //清空新服数据
            MiracleChooseServer.Instance.NewSvr.Clear();

            //添加新服数据
            for (int i = 0; i < res.newSvIds.Count; i++)
            {
                MiracleChooseServer.Instance.NewSvr.Add(res.newSvIds[i]);
            }

            List<MiracleIpPortData> normal = new List<MiracleIpPortData>();
            List<MiracleIpPortData> new_list = new List<MiracleIpPortData>();
            List<MiracleIpPortData> all_list = new List<MiracleIpPortData>();
            // For each server description, every matching entry in res.ids adds it to normal. A
            // server whose id appears twice in res.ids is therefore added twice, and isAppleTest
            // ends up holding the value from the last match.
            for (int j = 0; j < res.sd.Count; j++)
            {
                for (int id = 0;  id < res.ids.Count; id++)
                {
                    if (res.ids[id] == res.sd[j].svrId)
                    {
                        Singleton<MiracleHero>.Instance.isAppleTest = res.sd[j].isAppleTest;
                        MiracleChooseServer.Instance.AddAddress(res.sd[j], ref normal);       
                    }
                }
                // Every server goes into all_list whether or not it matched an id.
                MiracleChooseServer.Instance.AddAddress(res.sd[j], ref all_list);
            }

            // Clearing first makes a repeated response replace the three lists instead of
            // appending more. The position of each list is the only thing that tells them apart.
            serverList.Clear();
            serverList.Add(normal);
            serverList.Add(new_list);
            serverList.Add(all_list);

            // UpdateServerData runs only after NewSvr and serverList are filled, so it sees the
            // new data.
            MiracleChooseServer.Instance.UpdateServerData();
            NetClient.Instance.CloseSocket();    
            DebugUtil.Log("<color=green>拉取服务器列表返回</color>");
        }
    }

    //世界BOSS状态返回
    void WorldBossStatusRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdWorldBossStatusRes res = Serializer.Deserialize<Proto.CmdWorldBossStatusRes>(ms);
            // Rebuilds WorldBossList with alive bosses first and dead ones after, each group
            // keeping server order. For example, server order A(dead), B(alive), C(dead) becomes
            // B, A, C.
            Singleton<MiracleShopData>.Instance.WorldBossList.Clear();
            List<WorldBossData> list = new List<WorldBossData>();
            for (int i = 0; i < res.worldBoss.Count; i++)
            {
                if (res.worldBoss[i].alive)
                {
                    Singleton<MiracleShopData>.Instance.WorldBossList.Add(res.worldBoss[i]);
                }
                else
                {                
                    list.Add(res.worldBoss[i]);
                }
            }

            for (int i = 0; i < list.Count; i++)
            {
                Singleton<MiracleShopData>.Instance.WorldBossList.Add(list[i]);
            }

            // With the small-map flag set, the main map panel is shown and reads the boss data.
            // Otherwise the daily-reward panel is refreshed in place if it is already active, or
            // opened and refreshed from its show callback.
            if (Singleton<MiracleShopData>.Instance != null && Singleton<MiracleShopData>.Instance.m_isSmallMap)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIMainMap>(MiracleEnumType.UIType.UIMap, Vector3.zero, (map) =>
                {
                    map.GetWorldBossMsg();
                });
            }
            else
            {
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIDailyActivityReward))
                {
                    MiracleDailyRewardManager rewardManager = MiracleUIManager.Instance.GetUIRoot<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward);
                    rewardManager.BoosShow();
                }
                else
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero, (ui) =>
                    {
                        // The manager is fetched from the shown panel's game object and refreshed
                        // only if it is found.
                        MiracleDailyRewardManager rewardManager = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleDailyRewardManager>(ui.gameObject);
                        if (rewardManager != null)
                        {
                            rewardManager.BoosShow();
                        }
                    });
                }
            }
        }
    }

    //伤害排行榜
    void WorldBossLastDmgRankRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdWorldBossLastDmgRankRes res = Serializer.Deserialize<Proto.CmdWorldBossLastDmgRankRes>(ms);
            MiracleDailyActiveData.ClientWordBoosDmgRank r = null;
            // Entries are keyed by infoId. An existing entry is updated in place and a missing one
            // is created. Either way it is written back to the dictionary, with sce set to the
            // current server time of receipt.
            if (Singleton<MiracleDailyActiveData>.Instance.ClientWorldBoosDmgRank.TryGetValue(res.infoId, out r))
            {
                r.sce = Singleton<MiracleTime>.Instance.CurServerTime;
                r.dmgList = res.dmgRankList;
            }
            else
            {
                r = new MiracleDailyActiveData.ClientWordBoosDmgRank();
                r.sce = Singleton<MiracleTime>.Instance.CurServerTime;
                r.dmgList = res.dmgRankList;
            }
            Singleton<MiracleDailyActiveData>.Instance.ClientWorldBoosDmgRank[res.infoId] = r;
            // Listeners receive the damage list inside the event, which is published only after
            // the cache is updated.
            MiracleEventCenter.Instance.Publish(null, new MiracleWorldBossLastDmgRankEvt(r.dmgList));
        }
    }

    //存储底部奖励列表
    void WorldBossBottomPrizeListNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdWorldBossBottomPrizeListNtf res = Serializer.Deserialize< Proto.CmdWorldBossBottomPrizeListNtf>(ms);
            // Full replacement: the list is cleared, then each prize is added and a per-boss event
            // published for it. One all-bosses event and one award event follow. An empty
            // prizeList leaves the list empty and still publishes those two final events.
            Singleton<MiracleDailyActiveData>.Instance.prizeList.Clear();
            res.prizeList.ForEach(x =>
            {
                Singleton<MiracleDailyActiveData>.Instance.prizeList.Add(x);
                MiracleEventCenter.Instance.Publish(null, new MiracleOneWorldBossGetBottomPrizeEvt(x.bossId));
            });
            MiracleEventCenter.Instance.Publish(null, new MiracleAllWorldBossGetBottomPrizeEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
        }
    }

    //更新底部奖励列表
    void WorldBossBottomPrizeUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdWorldBossBottomPrizeUpdateNtf res = Serializer.Deserialize< Proto.CmdWorldBossBottomPrizeUpdateNtf>(ms);
            // Upsert by bossId. A prize for a boss not yet in the list is appended; otherwise the
            // entry at the first matching index is replaced. The same three events as the
            // full-list handler follow.
            int index = Singleton<MiracleDailyActiveData>.Instance.prizeList.FindIndex(x => { return x.bossId == res.prize.bossId; });
            if (index < 0)
            {
                Singleton<MiracleDailyActiveData>.Instance.prizeList.Add(res.prize);
            }
            else
            {
                Singleton<MiracleDailyActiveData>.Instance.prizeList[index] = res.prize;
            }
            MiracleEventCenter.Instance.Publish(null, new MiracleOneWorldBossGetBottomPrizeEvt(res.prize.bossId));
            MiracleEventCenter.Instance.Publish(null, new MiracleAllWorldBossGetBottomPrizeEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
        }
    }

    //移除底部奖励
    void WorldBossBottomPrizeDelNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdWorldBossBottomPrizeDelNtf res = Serializer.Deserialize< Proto.CmdWorldBossBottomPrizeDelNtf>(ms);
            // Removes only the first entry with that bossId. If none is found the list is
            // unchanged, but all three events are still published.
            int index = Singleton<MiracleDailyActiveData>.Instance.prizeList.FindIndex(x => { return x.bossId == res.bossId; });
            if (index >= 0)
            {
                Singleton<MiracleDailyActiveData>.Instance.prizeList.RemoveAt(index);
            }
            MiracleEventCenter.Instance.Publish(null, new MiracleOneWorldBossGetBottomPrizeEvt(res.bossId));
            MiracleEventCenter.Instance.Publish(null, new MiracleAllWorldBossGetBottomPrizeEvt());
            MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
        }
    }

    void WorldBossGetBottomPrizeRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdWorldBossGetBottomPrizeRes res = Serializer.Deserialize<Proto.CmdWorldBossGetBottomPrizeRes>(ms);
        }
    }

    //gm返回
    void GMRes(NetMsg msg)
    {
    }

    //同步时间
    void ServerTimeNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdRoleServerTimeNtf res = Serializer.Deserialize< Proto.CmdRoleServerTimeNtf>(ms);
            // Stores the server's time as the new sync point. The event-tips split time is
            // recomputed only when the game manager, its GameUI and the tips object all exist.
            Singleton<MiracleTime>.Instance.LastSyncServerTime = res.serverTime;
            if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
            {
                MiracleGameManager.Instance.GameUI.m_EventTips.NewSplitTime();
            }
        }
    }

    //重连返回
    void ReconnectRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdRoleReconnectRes res = Serializer.Deserialize<Proto.CmdRoleReconnectRes>(ms);
            // The reconnect waiting indicator and the pending reconnect panel are cancelled before
            // the result is examined.
            MiracleUIManager.Instance.CoroutineCloseReconnectFlower();
            MiracleUIManager.Instance.CanelInvokeReconnectPanel();
            Proto.DeadType type = (Proto.DeadType)res.deadType;
            // A nonzero ret means the reconnect was refused. The reconnect panel is shown with its
            // back-to-game option, and the player state below is left untouched.
            if (res.ret != 0)
            {
                MiracleUIManager.Instance.CoroutineCloseReconnectFlower();
                MiracleUIManager.Instance.CanelInvokeReconnectPanel();
                MiracleUIManager.Instance.ShowPanel<MiracleUIReconnect>(MiracleEnumType.UIType.UIReconnection, Vector3.zero, (uiReconnect) =>
                {
                    if (uiReconnect!=null)
                    {
                        uiReconnect.ShowBackToGame();
                    }
                });
            }
            else if (res.ret == 0)
            {
                // Runs instance event 3 only when the player object carries an Event05FallDown
                // component.
                if ((MiracleGameManager.Instance.m_player != null) && (MiracleGameManager.Instance.m_player.GetComponent<Event05FallDown>()) != null)
                {
                    MiracleGameManager.Instance.DoInstanceEvent(3);
                }

                MiraclePlayerAnimatorController animatorController = MiracleGameManager.Instance.MainPlayerAnimatorController;
                // An open NPC dialogue is hidden before the reconnect panel closes.
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINPCDialogue) && null != MiracleTaskMoveControl.Instance.npcDialogueManager)
                {
                    MiracleTaskMoveControl.Instance.npcDialogueManager.HidenNPCDialogueObj(true);
                }
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIReconnection);

                // The server's alive flag sets the client death state. When the hero is dead,
                // death tips are shown unless a tips panel is already open, the trial-win panel is
                // active, or the map id is 317. The hero is then marked dead, and the death
                // handling below runs only if the hero was not already marked dead.
                if (!res.alive)
                {
                    if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIDeathTips) && !MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIDeathTipsInCopy))
                    {
                        // GetInfo can return null for the current mapId, in which case no death
                        // tips appear.
                        BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                        if (bigMapInfo != null)
                        {
                            bool showDeadTips = true;
                            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITrialWin) || bigMapInfo.ID == 317) 
                            {
                                showDeadTips = false;
                            }
                            if (showDeadTips)
                            {
                                ShowDeathTips(bigMapInfo,reConnectKillerName);
                            }
                        }
                    }

                    // The isHeroDie guard stops the hang-state clearing and the death animation
                    // from running a second time when the client already has the hero as dead.
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie = true;
                        if (MiracleGameManager.Instance.m_player != null)
                        {
                            Transform player = MiracleGameManager.Instance.m_player;
                            MiraclePlayerHangController playerHang = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerHangController>(player.gameObject);
                            playerHang.Clear();
                            MiracleMainCharacterSkillController skill = player.GetComponent<MiracleMainCharacterSkillController>();
                            if (skill != null)
                            {
                                // The animation is chosen by deadType. Values other than the three
                                // listed play no animation, though the hero is still flagged dead.
                                switch (type)
                                {
                                    case DeadType.DeadType_CaveIn:
                                        skill.Die01();
                                        break;
                                    case DeadType.DeadType_Normal:
                                        skill.Die();
                                        break;
                                    case DeadType.DeadType_HitOutMap:
                                        skill.Die02();
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the hero is alive, both death-tips panels are closed. If the client
                    // still had the hero as dead, HP is restored to MaxHp, the death state is
                    // cleared, the DeathEvent coroutine is stopped and Relive is set.
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTips);
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTipsInCopy);

                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie = false;
                        Singleton<MiracleData>.Instance.SetPlayerHp(Singleton<MiracleHero>.Instance.onLineRoleID, (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp, 0, 0);

                        animatorController.DeathClear();
                        // StopCoroutine with a string stops only a coroutine started by name on
                        // this same MonoBehaviour.
                        StopCoroutine("DeathEvent");
                        if (!animatorController.Relive)
                        {
                            animatorController.Relive = true;
                        }
                    }
                }

                // The argument is true when Safe is set, or when Swim and Walk are both set while
                // Safe is not. For example, Swim=true, Walk=true, Safe=false gives true, and
                // Swim=true, Walk=false, Safe=false gives false.
                animatorController.ResetWeaponPos(((animatorController.Swim && !animatorController.Safe) && animatorController.Walk) || animatorController.Safe);
            }

            // These steps run after every reconnect result, refused or accepted. Share rewards are
            // requested again, and the local team data, invite confirmation and IsHaveTeam flag
            // are cleared.
            Singleton<MiracleDailyActiveData>.Instance.SendGetShareRewardMsg();
            Singleton<MiracleTeamMessage>.Instance.OthersInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            Singleton<MiracleTeamMessage>.Instance.IsHaveTeam = false;
        }
    }

    //登录返回
    void EnterGameRes(NetMsg msg)
    {
        // The rim color comes from const 34 as a hex string. '#' is stripped, then characters 0-1,
        // 2-3 and 4-5 are parsed as base-16 red, green and blue. For example, '#FF8000' gives 255,
        // 128, 0, scaled to 1, about 0.502 and 0. A string shorter than six characters makes
        // Substring throw.
        ConstData constInfo = InfoMgr<ConstData>.Instance.GetInfo(34);
        string data = constInfo.constdata.Replace("#", "");
        int rColor = Convert.ToInt32(data.Substring(0, 2), 16);
        int gColor = Convert.ToInt32(data.Substring(2, 2), 16);
        int bColor = Convert.ToInt32(data.Substring(4, 2), 16);

        Color color = new Color(rColor / 255f, gColor / 255f, bColor / 255f);
        // Each shader parameter is added only if its key is absent, so entering the game again
        // keeps the values stored on the first entry.
        if (!shaderParams.ContainsKey("_RimColor"))
        {
            shaderParams.Add("_RimColor", color);
        }
        if (!shaderParams.ContainsKey("_StartTime"))
        {
            shaderParams.Add("_StartTime", 0);
        }
        ConstData rimScale = InfoMgr<ConstData>.Instance.GetInfo(202);
        float value = 1;
        // A scale of 1 is used when const 202 is not a parseable float. TryParse sets value to 0
        // on failure, so this reassignment is needed.
        if (!float.TryParse(rimScale.constdata, out value)) value = 1;
        if (!shaderParams.ContainsKey("_Scale"))
        {
            shaderParams.Add("_Scale", value);
        }

        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdRoleEnterGameRes res = Serializer.Deserialize<Proto.CmdRoleEnterGameRes>(ms);
            // Only the reconnect key is taken from the enter-game response.
            MiracleGameManager.Instance.reconnectKey = res.reconnKey;
        }

        // Locally saved mails, assistant and friend chats, the session id and welfare data are
        // read once the game has been entered.
        Singleton<MiracleSaveManager>.Instance.ReadMails();
        Singleton<MiracleSaveManager>.Instance.ReadAssistantChats();
        Singleton<MiracleSaveManager>.Instance.ReadFriendChats();
        Singleton<MiracleSaveManager>.Instance.ReadNewSeesionId();
        Singleton<MiracleWelfareNeuServerData>.Instance.ReadData();

        // The create-character and choose-character panels are hidden now that a role is in the
        // game.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UICreateNewCharactor);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIChooseCharactor);
        ulong mailId = 0;
        // Sorting by mailId in descending order puts the highest id at index 0. For example, ids
        // 5, 12 and 9 give 12. With no stored mails, mailId stays 0.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Count > 0)
        {
            //排序
            List<MyMailData> mails = new List<MyMailData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Values);
            mails.Sort((p, q) => { return q.mailId.CompareTo(p.mailId); });
            mailId = mails[0].mailId;
        }

        // Voice login uses the online role's name and its roleID as a string.
        Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_Login(Singleton<MiracleHero>.Instance.OnLineHeroRole.name, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString());
        CmdMailListReq req = new CmdMailListReq();
        req.maxMailId = mailId;
        byte[] mailListData = Message<MailListMessage>.Instance.GetData(req);
        // The mail-list request carries the highest mail id held for the online role.
        NetClient.Instance.SendData(mailListData, true);
    }

    //心跳返回
    void HeartBeatRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdRoleHeartBeatRes res = Serializer.Deserialize<Proto.CmdRoleHeartBeatRes>(ms);
            // Each heartbeat reply ends the current ping measurement on the network client.
            NetClient.Instance.EndPing();
        }
    }

    //踢出玩家通知
    void KickedNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdRoleKickedNtf res = Serializer.Deserialize<Proto.CmdRoleKickedNtf>(ms);
            // The flag is set to false before the notice is shown, so any code reading it sees
            // that a kick notice arrived.
            isNotKickedByServer = false;
            string text = "";
            // Reasons 1 to 4 each pick a localized text by id. Any other reason leaves text empty,
            // and the reconnect panel receives an empty string.
            if (res.reason == 1)
            {
                text = Singleton<MiracleLanguageManager>.Instance.GetText(1052);
            }
            else if (res.reason == 2)
            {
                text = Singleton<MiracleLanguageManager>.Instance.GetText(723);
            }
            else if (res.reason == 3)
            {
                text = Singleton<MiracleLanguageManager>.Instance.GetText(1051);
            }
            else if (res.reason == 4)
            {
                text = Singleton<MiracleLanguageManager>.Instance.GetText(1050);
            }
            MiracleUIManager.Instance.ShowPanel<MiracleUIReconnect>(MiracleEnumType.UIType.UIReconnection, Vector3.zero, (uiReconnect) =>
            {
                if (uiReconnect != null)
                {
                    uiReconnect.ShowBackToGame(text);
                }
            });
        }
    }

    //登陆排序通知
    void LoginQueueNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdRoleLoginQueueNtf ntf = Serializer.Deserialize<Proto.CmdRoleLoginQueueNtf>(ms);
            // The account-state panel is hidden so the queue panel replaces it.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAccountState))
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAccountState);
            }

            MiracleQueueUp uiQueue = MiracleUIManager.Instance.GetUIRoot<MiracleQueueUp>(MiracleEnumType.UIType.UIQueue);
            // If the queue panel exists and is active, it is updated directly. Otherwise it is
            // shown and receives ntf.num and ntf.time in its show callback.
            if (uiQueue == null || !MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIQueue))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleQueueUp>(MiracleEnumType.UIType.UIQueue, Vector3.zero, (uiqueue) =>
                {
                    uiqueue.SetData(ntf.num,ntf.time);
                });
            }
            else
            {              
                uiQueue.SetData(ntf.num, ntf.time);
            }
        }
    }

    //重命名通知
    void ReNameNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdRoleRenameNtf ntf = Serializer.Deserialize<Proto.CmdRoleRenameNtf>(ms);
            MiracleHudInfo hudInfo = null;
            Role role = null;
            // Covers two cases. If the renamed role is the local hero, its name and any open
            // role-data view are updated, and the HUD comes from the player object. If it is
            // another online role, its HUD is used only if netRoleHud has an entry for it. A
            // roleId matching neither case changes nothing.
            if (Singleton<MiracleHero>.Instance.onLineRoleID == ntf.roleId)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.name = Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.newName);
                MiracleUIPlayerInfo player = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (player != null)
                {
                    MiracleUIRoleDataInfo hudData = player.m_RoleData;
                    if (hudData != null && hudData.gameObject.activeSelf)
                    {
                        hudData.RefershReName();
                    }
                }
                hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(MiracleGameManager.Instance.m_player.gameObject);
                role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
            }
            else if (Singleton<MiracleGameData>.Instance.OnLineRoles.ContainsKey(ntf.roleId))
            {
                Singleton<MiracleGameData>.Instance.OnLineRoles[ntf.roleId].name = Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.newName);
                if (Singleton<MiracleData>.Instance.netRoleHud.ContainsKey(ntf.roleId))
                {
                    hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(Singleton<MiracleData>.Instance.netRoleHud[ntf.roleId].gameObject);
                    role = Singleton<MiracleGameData>.Instance.OnLineRoles[ntf.roleId];
                }
            }

            // The HUD is rebuilt only when both a HUD component and a role were found above.
            if (hudInfo != null && role != null)
            {
                MiracleGameManager.Instance.AddPlayerHUD(role, hudInfo);
            }
        }
    }

    //角色建立通知
    void RegisterListener(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdRoleCreateRes res = Serializer.Deserialize<Proto.CmdRoleCreateRes>(ms);
            // The created role is handed to RegisterSuccess, which enters the game with it.
            RegisterSuccess(res);
        }
    }

    private void RegisterSuccess(CmdRoleCreateRes res)
    {
        // Message state is reset before the new role is stored and entered, so state from a
        // previous role does not carry over.
        ResetData();
        MiracleHeroRole heroRoleData = new MiracleHeroRole();
        Singleton<MiracleHero>.Instance.roles.Add(res.role.roleId, heroRoleData.Data2MiracleRole(res.role));

        // onLineRoleID must be set before EnterGame, which copies it into the request.
        Singleton<MiracleHero>.Instance.onLineRoleID = res.role.roleId;
        EnterGame();
    }

    private void EnterGame()
    {
        // Clears three MiracleData collections, then sends the enter-game request for the current
        // online role. Its reply is the CmdRoleEnterGameRes type that EnterGameRes decodes.
        Singleton<MiracleData>.Instance.securitys.Clear();
        Singleton<MiracleData>.Instance.transport.Clear();
        Singleton<MiracleData>.Instance.audios.Clear();

        CmdRoleEnterGameReq req = new CmdRoleEnterGameReq();
        req.roleId = Singleton<MiracleHero>.Instance.onLineRoleID;
        byte[] data = Message<EnterGameMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data, true);
    }

    private void ResetData()
    {
        // Calls ResetData on six message singletons: team, event, welfare, and the PVP, melee and
        // battle instance messages.
        Singleton<MiracleTeamMessage>.Instance.ResetData();
        Singleton<MiracleEventMessage>.Instance.ResetData();
        Singleton<MiracleWelfareMessage>.Instance.ResetData();
        Singleton<MiraclePVPInstanceMessage>.Instance.ResetData();
        Singleton<MiracleMeleeInstanceMessage>.Instance.ResetData();
        Singleton<MiracleBattleInstanceMessage>.Instance.ResetData();
    }
    
}
