/*
 * Handles server messages for guild boss rankings, the guild monster-invasion instance,
 * gather-progress bars and team instance invites, each reached as a private method of the partial
 * global controller. Every handler deserializes its protobuf payload and writes the result into
 * shared singletons, mainly MiracleAllienceData, MiracleInstanceMessage and
 * MiracleTeamInstanceMessage. It then refreshes a panel only if that panel is active or already
 * created, or it publishes an event. Some handlers rely on earlier ones: update messages patch
 * collections that the full-data messages filled, and the boss-target reply is checked against the
 * activity id stored by the boss data reply. The leaderId and infoid fields carry a team invite
 * from its notification to the confirm or decline request sent later.
 */
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WellFired;
using Newtonsoft.Json;
/// <summary>
/// 全局控制
/// </summary>
public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// 拉取排行数据回应 3663
    /// </summary>
    /// <param name="msg"></param>
    private void AllenceBossDataRes(Net.NetMsg msg)
    {
        // Each handler here has the same shape: the raw payload is wrapped in a MemoryStream,
        // protobuf-net reads the typed message from it, and the using block disposes the stream
        // when the handler returns.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildBossDataRes message = ProtoBuf.Serializer.Deserialize<CmdGuildBossDataRes>(stream);
            DebugUtil.Log("5702 " + message.actId + " count " + message.bossList.Count);
            //Ajust value)
            Singleton<MiracleAllienceData>.Instance.dragActId = message.actId;
            // The activity header is overwritten wholesale; dragBossList stores a reference to the
            // deserialized list itself, so later edits to either are edits to the same list.
            Singleton<MiracleAllienceData>.Instance.dragOpened = message.opened;
            Singleton<MiracleAllienceData>.Instance.dragLastOpenTime = message.lastOpenTime;
            Singleton<MiracleAllienceData>.Instance.dragBossList = message.bossList;
            //刷新UI数据
            for (int i = 0; i < message.guildDmgList.Count; i++)
            {
                // Cached rank entries are reused by index and a new object is allocated only when
                // the cache is shorter than the incoming list; with 5 cached and 7 incoming,
                // entries 0 to 4 are overwritten and 2 are appended.
                GuildBossGuildDmgRankInfo guilddmg;
                if (i < Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList.Count)
                {
                    guilddmg = Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList[i];
                }
                else
                {
                    guilddmg = new GuildBossGuildDmgRankInfo();
                    Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList.Add(guilddmg);
                }
                guilddmg.m_GuildUid = message.guildDmgList[i].guildUid;
                // Guild names arrive as bytes and are turned into strings through ToolHelper
                // before they are cached.
                guilddmg.m_GuildName = Singleton<ToolHelper>.Instance.ConvertByteToString(message.guildDmgList[i].guildName);
                guilddmg.m_Dmg = message.guildDmgList[i].damage;
            }
            //移除多余的条目 
            if (message.guildDmgList.Count < Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList.Count)
            {
                // Trims the cache to the incoming length; with 5 cached and 3 incoming this is
                // RemoveRange(3, 2), and an empty incoming list clears the whole cache.
                Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList.RemoveRange(message.guildDmgList.Count, Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList.Count - message.guildDmgList.Count);              
            }           
            // Same reuse-then-trim scheme as the guild list, applied to the per-role damage
            // ranking.
            for (int i = 0; i < message.roleDmgList.Count; i++)
            {
                GuildBossRoleDmgRankInfo roledmg;
                if (i < Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList.Count)
                {
                    roledmg = Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList[i];
                }
                else
                {
                    roledmg = new GuildBossRoleDmgRankInfo();
                    Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList.Add(roledmg);
                }
                roledmg.m_RoleId = message.roleDmgList[i].roleId;
                roledmg.m_RoleName = Singleton<ToolHelper>.Instance.ConvertByteToString(message.roleDmgList[i].roleName);
                roledmg.m_Dmg = message.roleDmgList[i].damage;
            }
            //移除多余的条目 
            if (message.roleDmgList.Count < Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList.Count)
            {
                Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList.RemoveRange(message.roleDmgList.Count, Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList.Count - message.roleDmgList.Count);
            }
            //Ajust value)
            Singleton<MiracleAllienceData>.Instance.myGuildDmg = (message.myGuildDmg);
            // The player's own guild and role figures are copied straight from the message and are
            // not derived from the lists above.
            Singleton<MiracleAllienceData>.Instance.myGuildRankNum = (message.myGuildRankNum); 
            Singleton<MiracleAllienceData>.Instance.myDmg = (message.myDmg);           
            Singleton<MiracleAllienceData>.Instance.myRankNum = (message.myRankNum);
            // The target id in this reply overwrites any selection stored earlier by
            // AllenceSetTargetBossRes.
            Singleton<MiracleAllienceData>.Instance.selectGuildBossInfoId = (message.targetInfoId);
            //显示界面
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event) &&
                null != Singleton<MiracleAllienceData>.Instance.allienceActivity &&
                Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex == 3)
            {
                 // The menu is rebuilt only when the alliance event panel is open, the activity
                 // object exists, and its current parent button index is 3; in any other state
                 // only the cached data changes.
                 Singleton<MiracleAllienceData>.Instance.allienceActivity.dragControl.ShowMenu();               
            }

            // Raised whether or not the panel above was refreshed, so listeners see the new
            // ranking data in every case.
            MiracleEventSystem.RaiseRefreshUIDragonBattleRank();
        }
    }
    /// <summary>
    /// 选择BOSS回应 3665
    /// </summary>
    /// <param name="msg"></param>
    private void AllenceSetTargetBossRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildBossSetTargetBossRes message = ProtoBuf.Serializer.Deserialize<CmdGuildBossSetTargetBossRes>(stream);
            // Replies for any activity other than the one stored by AllenceBossDataRes are
            // dropped, so a selection only applies after the boss data reply has set dragActId.
            if (message.actId != Singleton<MiracleAllienceData>.Instance.dragActId)
            {
                return;
            }
            Singleton<MiracleAllienceData>.Instance.selectGuildBossInfoId = message.targetInfoId;
            // The new target id is stored first and then passed to listeners, so handlers that
            // read selectGuildBossInfoId see the same value.
            MiracleEventSystem.RaiseRefreshUIAllianceSetDragonTarget(message.targetInfoId);
        }
    }

    /// <summary>
    /// 玩家请求副本数据回应 3689
    /// </summary>
    /// <param name="msg"></param>
    private void GuildInstanceDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceDataNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceDataNtf>(stream);
            // Full snapshot: the dictionary is emptied and refilled keyed by activityId;
            // Dictionary.Add throws if the same activityId appears twice in one message.
            Singleton<MiracleAllienceData>.Instance.AllienceInstanceDataDic.Clear();
            for (int i = 0; i < message.instance.Count; i++)
            {
                Singleton<MiracleAllienceData>.Instance.AllienceInstanceDataDic.Add(message.instance[i].activityId, message.instance[i]);
            }
        }
    }
    /// <summary>
    /// 实例改变通知 3691
    /// </summary>
    /// <param name="msg"></param>
    private void GuildInstanceDataUpdateNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceDataUpdateNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceDataUpdateNtf>(stream);
            // Upsert: an existing entry is replaced and an unknown activityId is added, so updates
            // also work when no full snapshot has arrived yet.
            if (Singleton<MiracleAllienceData>.Instance.AllienceInstanceDataDic.ContainsKey(message.instance.activityId))
            {
                Singleton<MiracleAllienceData>.Instance.AllienceInstanceDataDic[message.instance.activityId] = message.instance;
            }
            else
            {
                DebugUtil.Log("add info " + message.instance.activityId.ToString());
                Singleton<MiracleAllienceData>.Instance.AllienceInstanceDataDic.Add(message.instance.activityId, message.instance);
            }
            // Entry availability for MonsterInvasion is recomputed after every instance change,
            // before any panel redraws.
            Singleton<MiracleAllienceData>.Instance.UpdateInstanceCanEnter(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event) &&
                null != Singleton<MiracleAllienceData>.Instance.allienceActivity)
            {
                // The menu is redrawn and the open time reset only while the alliance event panel
                // is open.
                Singleton<MiracleAllienceData>.Instance.allienceActivity.instanceControl.ShowMenu();
                Singleton<MiracleAllienceData>.Instance.allienceActivity.instanceControl.SetOpenTime();
            }
        }
    }
    /// <summary>
    /// 进入副本通知 3693
    /// </summary>
    /// <param name="msg"></param>
    private void GuildInstanceEnterNtf(Net.NetMsg msg)
    {
        // lastScore is cleared at the start of every entry so scores from an earlier run do not
        // carry over.
        lastScore = 0;
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceEnterNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceEnterNtf>(stream);
            DebugUtil.Log("进入副本通知  insInfoId " + message.insInfoId.ToString() + " createTime " + message.createTime.ToString());
            //先开启UI
            MiracleUIGameUI gameui = MiracleGameManager.Instance.GameUI;
            // GameUI may be missing; when present the function panel is forced visible, the
            // instance info is hidden and the panel alpha is restored to 1.
            if (gameui != null)
            {
                if (!gameui.isShowPanel)
                    gameui.ShowUIFunction();

                gameui.m_UIFunction.HideInstanceInfo();
                UIPanel panel = gameui.GetComponent<UIPanel>();
                if (panel != null && panel.alpha != 1f)
                    panel.alpha = 1f;
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event))
            {
                // The alliance event panel is closed so it does not stay over the instance view.
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Event);
            }
            //显示副本界面
            int lastTime = 100;
            int preTime = 100;
            // Linear scan of the instance config for the row whose activityId and insId both match
            // the current alliance selection; the first match wins because of the break.
            Dictionary<int, GuildInstInfo>.Enumerator main = InfoMgr<GuildInstInfo>.Instance.InfoDic.GetEnumerator();
            while (main.MoveNext())
            {
                if (main.Current.Value.activityId == (int)Singleton<MiracleAllienceData>.Instance.CurAllienInstanceType)
                {
                    if (main.Current.Value.insId == Singleton<MiracleAllienceData>.Instance.InstanceID)
                    {
                        lastTime = main.Current.Value.lastTime;
                        preTime = main.Current.Value.preTime;
                        break;
                    }
                }
            }
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.MonsterInvasion;
            // Takes the later of server time and createTime, so the unsigned difference nTimenow -
            // createTime below can never wrap; if the server clock is behind, the elapsed time is
            // 0.
            uint nTimenow = (Singleton<MiracleTime>.Instance.CurServerTime < message.createTime) ? message.createTime : Singleton<MiracleTime>.Instance.CurServerTime;

            DebugUtil.Log("魔物入侵创建时间 => " + Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(message.createTime));
            DebugUtil.Log("当前服务器时间=> " + Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(nTimenow));
            DebugUtil.Log("副本配置表持续时间=> " + lastTime.ToString());
            DebugUtil.Log("副本配置表准备时间=> " + preTime.ToString());

            // Elapsed time at or past preTime means the preparation phase is over. Example with
            // createTime 1000, preTime 100, lastTime 600: at 1130 the elapsed time is 130, so
            // timelast = 600 + 100 + 1000 - 1130 = 570 remains of the run.
            if (nTimenow - message.createTime >= preTime)
            {
                int timelast = lastTime + preTime + (int)message.createTime - (int)nTimenow;
                DebugUtil.Log("guild instance have start last time " + timelast.ToString());
                // Running phase: the preparation countdown is 0 and only the remaining run time is
                // passed.
                MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(1, true, 0, timelast) { isResetIndex = true });
                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
            }
            else
            {
                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
                // Preparation phase: at 1040 in the example, timeinterval = 100 + 1000 - 1040 = 60
                // remains of preparation, and the full lastTime is passed as the run length.
                int timeinterval = preTime + (int)message.createTime - (int)nTimenow;
                MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(1, true, timeinterval, lastTime) { isResetIndex = true });
            }


            // The monster-invasion UI is created lazily from its asset bundle; on later entries
            // the existing instance is reused directly.
            if (null == MiracleGameManager.Instance.GameUI.MonsterInvInstance)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle(((MiracleEnumType.UIType.UIAllienceMonsterInvInstance)).ToString(), MiracleEnumType.TargetType.UIALLIENCE, typeof(GameObject),
                    (UnityEngine.Object asset) =>
                    {
                        // Checked again inside the async callback because another load may have
                        // created the UI while this one was in flight.
                        if (null == MiracleGameManager.Instance.GameUI.MonsterInvInstance)
                        {
                            GameObject uiprefab = (GameObject)asset;
                            GameObject ui = (GameObject)GameObject.Instantiate(uiprefab);

                            // Parented under the game UI transform, with local position and scale
                            // reset so the prefab sits at the parent's origin at unit scale.
                            ui.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                            ui.transform.localPosition = Vector3.zero;
                            ui.transform.localScale = Vector3.one;

                            MiracleGameManager.Instance.GameUI.MonsterInvInstance = Singleton<ToolHelper>.Instance.GetComponentNeed<UIAllienceMonsterInva>(ui);

                            // The closure captures this message, so the instance info shown after
                            // an asynchronous load is the one from this notification.
                            MiracleGameManager.Instance.GameUI.MonsterInvInstance.ShowInstanceInfo(message.insInfoId);

                        }
                    });
            }
            else
            {
                MiracleGameManager.Instance.GameUI.MonsterInvInstance.ShowInstanceInfo(message.insInfoId);
            }
        }
    }
    /// <summary>
    /// 副本结束通知 3707
    /// </summary>
    /// <param name="msg"></param>
    private void GuildInstanceEndNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceEndNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceEndNtf>(stream);
            DebugUtil.Log(message.actId + " 结束副本通知 insInfoId " + message.insInfoId.ToString());

            // Fallback quit time, used when no config row matches; otherwise it is read by the
            // same scan as in GuildInstanceEnterNtf.
            int resetTime = 30;
            Dictionary<int, GuildInstInfo>.Enumerator main = InfoMgr<GuildInstInfo>.Instance.InfoDic.GetEnumerator();
            while (main.MoveNext())
            {
                if (main.Current.Value.activityId == (int)Singleton<MiracleAllienceData>.Instance.CurAllienInstanceType)
                {
                    if (main.Current.Value.insId == Singleton<MiracleAllienceData>.Instance.InstanceID)
                    {
                        resetTime = main.Current.Value.quitTime;
                        break;
                    }
                }
            }
                     
            Singleton<MiracleAllienceData>.Instance.ActiveID = message.actId;
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
            uint param = message.param;
            // The param > 0 guard keeps the unsigned decrement from wrapping to its maximum value.
            if (message.result == 0 && message.param > 0)
            {
                param -= 1;
            }

            //弹出结算板
            MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceInstanceResult>(MiracleEnumType.UIType.UIAllianceInstanceResult, Vector3.zero,
                (MiracleUIAllienceInstanceResult target) =>
                {
                    if (target != null)
                        target.ShowResultPanle(message);
                });
            // Light tips are cleared only if the monster-invasion UI was ever created.
            if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.MonsterInvInstance)
            {
                MiracleGameManager.Instance.GameUI.MonsterInvInstance.CleanLightTips();
            }
            // The ended instance id and the configured quit time are published so that listeners
            // can start the countdown to leaving.
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance((int)message.insInfoId, true, 0, resetTime));
            // An open player info panel is closed when the instance ends.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
            {
                MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (playerInfo != null)
                {
                    playerInfo.Close(null);
                }
            }
        }
    }
    /// <summary>
    /// 副本数据广播通知 3710
    /// </summary>
    /// <param name="msg"></param>
    private void GuildInstanceUpdateTargetInfoNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceUpdateTargetInfoNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceUpdateTargetInfoNtf>(stream);
            // Target updates reach the UI only while the monster-invasion UI exists; otherwise
            // they are not stored anywhere.
            if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.MonsterInvInstance)
            {
                MiracleGameManager.Instance.GameUI.MonsterInvInstance.UpdateScoreInfo(message.infos);
            }
            
        }
    }
    /// <summary>
    /// 请求副本排行数据 显示 3709
    /// </summary>
    /// <param name="msg"></param>
    private void GuildInstanceRankRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceRankRes message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceRankRes>(stream);
            DebugUtil.Log(message.actId + " 3709 副本排行数据  " + message.entrys.Count);
            // The rank list reference and activity id are stored before the result panel is told
            // to redraw, since OnRank runs right after.
            Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData = message.entrys;
            Singleton<MiracleAllienceData>.Instance.ActiveID = message.actId;
            MiracleUIAllienceInstanceResult target = MiracleUIManager.Instance.GetUIRoot<MiracleUIAllienceInstanceResult>(MiracleEnumType.UIType.UIAllianceInstanceResult);
            // The result panel refreshes only if it is already open; otherwise the stored data
            // waits for it.
            if (target != null)
                target.OnRank();
        }
    }
    /// <summary>
    /// 副本分数更新 3712
    /// </summary>
    /// <param name="msg"></param>
    private void GuildInstanceUpdateScoreNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceScoreNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceScoreNtf>(stream);
            // Same existence guard as the target update; score messages that arrive before the UI
            // is created are dropped.
            if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.MonsterInvInstance)
                MiracleGameManager.Instance.GameUI.MonsterInvInstance.UpdateScoreInfo(message.score);
        }
    }
    /// <summary>
    /// 全体成就记录通知 3720
    /// </summary>
    /// <param name="msg"></param> 
    private void GuildInstanceRecordNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceRecordNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceRecordNtf>(stream);
            // Replaces the whole record list and then recomputes entry availability from it.
            Singleton<MiracleAllienceData>.Instance.AllienceInstanceRecord = message.records;
            Singleton<MiracleAllienceData>.Instance.UpdateInstanceCanEnter(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
        }
    }
    /// <summary>
    /// 个人成就记录通知 3712
    /// </summary>
    /// <param name="msg"></param> 
    private void GuildInstanceRecordUpdateNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceRecordUpdateNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceRecordUpdateNtf>(stream);
            // Every record with a matching activityId is replaced; if none matches nothing is
            // added, so this depends on the list already loaded by GuildInstanceRecordNtf.
            for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.AllienceInstanceRecord.Count; i++)
            {
                if (Singleton<MiracleAllienceData>.Instance.AllienceInstanceRecord[i].activityId == message.record.activityId)
                {
                    Singleton<MiracleAllienceData>.Instance.AllienceInstanceRecord[i] = message.record;
                }
            }
            Singleton<MiracleAllienceData>.Instance.UpdateInstanceCanEnter(MiracleEnumType.AllienceInstanceType.MonsterInvasion);
        }
    }
    /// <summary>
    /// mapID 通知 3752
    /// </summary>
    /// <param name="msg"></param> 
    private void GuildInstanceDoorNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceDoorNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceDoorNtf>(stream);
            // Decodes the low four bits of each flag word into one slot per bit: 1 if the boss bit
            // is set, else 2 if the monster bit is set, else 0. With boss 0b0101 and monster
            // 0b0011 the result is [1, 2, 1, 0]; higher bits are ignored.
            int bdoor = (int)message.bossDoorFlag;
            int mdoor = (int)message.monsterDoorFlag;
            int[] bossFlag = new int[4] { 0, 0, 0, 0 };
            for (int i = 0; i < 4; ++i)
            {
                int move = 1 << i;
                if ((bdoor & move) == move)
                {
                    bossFlag[i] = 1;
                }
                else
                    bossFlag[i] = 0;
                if (bossFlag[i] == 0)
                {
                    if ((mdoor & move) == move)
                        bossFlag[i] = 2;
                    else
                        bossFlag[i] = 0;
                }
            }
            // The map receives the flags whenever the game UI exists; the instance light tips
            // below also need the monster-invasion UI.
            if (null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.m_UIMap.UpdateMonsterFlag(bossFlag);
            }
            if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.MonsterInvInstance)
            {
                MiracleGameManager.Instance.GameUI.MonsterInvInstance.ShowLightTips(bossFlag);
            }
        }
    }
    /// <summary>
    /// 进入副本地图通知 3756
    /// </summary>
    /// <param name="msg"></param> 
    private void GuildEnterSceneNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceEnterSceneNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceEnterSceneNtf>(stream);
            // The game manager's instance-entry routine runs before the story id and instance
            // flags below are set.
            MiracleGameManager.Instance.OnEnterInstance();
            CmdInstanceEnterStoryRes StoryRes = ProtoBuf.Serializer.Deserialize<CmdInstanceEnterStoryRes>(stream);
            // The story info id and the in-story flag on the online hero role mark the player as
            // inside this instance.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = StoryRes.insInfoId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
            // This entry path marks the instance as a gather instance and clears IsPassInstance.
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.GuildGatherInstance;
            MiracleUIGameUI gameui = MiracleGameManager.Instance.GameUI;
            if (gameui != null)
            {
                // Same visibility steps as GuildInstanceEnterNtf, without the alpha reset.
                if (!gameui.isShowPanel)
                    gameui.ShowUIFunction();

                gameui.m_UIFunction.HideInstanceInfo();
            }
            // Published with the reset-index and close-timer flags both set.
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(-1, false, 9999999, 9999999) { isResetIndex = true, isCloseTimer = true });
            // Unity's object boolean test is false for a missing or destroyed instance, so the
            // hide is skipped in that case.
            if(SpiritRotateAround.Instance)
            {
                SpiritRotateAround.Instance.gameObject.SetActive(false);
            }
                
        }
    }
    /// <summary>
    /// 玩家参与人数 3764
    /// </summary>
    /// <param name="msg"></param> 
    private void GuildInstanceJoinNumNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceJoinNumNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceJoinNumNtf>(stream);
            DebugUtil.Log("GuildInstanceJoinNumNtf " + message.joinNum);
            // The join count is written onto the MonsterInvasion entry returned by GetInstance and
            // then shown if the event panel is open.
            Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).joinNum = message.joinNum;
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event) &&
                null != Singleton<MiracleAllienceData>.Instance.allienceActivity)
            {
                Singleton<MiracleAllienceData>.Instance.allienceActivity.instanceControl.ShowMenu();
            }
        }
    }
    /// <summary>
    /// 副本状态统计信息 3774
    /// </summary>
    /// <param name="msg"></param> 
    private void GuildInstanceStatInfoNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdGuildInstanceStatInfoNtf message = ProtoBuf.Serializer.Deserialize<CmdGuildInstanceStatInfoNtf>(stream);
            if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.MonsterInvInstance)
            {
                MiracleGameManager.Instance.GameUI.MonsterInvInstance.UpdateStatInfo(message);
            }
        }
    }
    /// <summary>
    /// 任务进度加载通知 3722
    /// </summary>
    /// <param name="msg"></param>  
    private void ProgressLoadNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdProgressLoadNtf message = ProtoBuf.Serializer.Deserialize<CmdProgressLoadNtf>(stream);
            // Starts the gather countdown for this role and npc with the given left and total
            // times, then switches the role's collect animation on; ProgressCompleteNtf and
            // ProgressTerminateNtf switch it off.
            Singleton<MiraclePlayerAutoDothing>.Instance.CatchOning(message.roleId, message.npcId, message.leftTime, message.totalTime);
            //骑马资源读取圈
            Singleton<MiraclePlayerAutoDothing>.Instance.UpdateCollectAnimator(message.roleId, true);
        }
    }
    /// <summary>
    /// 任务进度完成通知 3724
    /// </summary>
    /// <param name="msg"></param> 
    private void ProgressCompleteNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdProgressCompleteNtf message = ProtoBuf.Serializer.Deserialize<CmdProgressCompleteNtf>(stream);
            //骑马资源读取圈
            Singleton<MiraclePlayerAutoDothing>.Instance.UpdateCollectAnimator(message.roleId, false);
        }
    }
    /// <summary>
    /// 任务进度终止通知 3720
    /// </summary>
    /// <param name="msg"></param> 
    private void ProgressTerminateNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdProgressTerminateNtf message = ProtoBuf.Serializer.Deserialize<CmdProgressTerminateNtf>(stream);
            uint npcid = message.npcId;
            // Path finding and the collect animation stop only when the terminated npc is the one
            // GetHorseNpcId returns; the loading stop below runs for every npc.
            if (npcid == Singleton<MiraclePlayerAutoDothing>.Instance.GetHorseNpcId())
            {
                Singleton<MiraclePlayerAutoDothing>.Instance.FindPath = false;

                Singleton<MiraclePlayerAutoDothing>.Instance.UpdateCollectAnimator(message.roleId, false);
            }
            // npcConfid stays 0 when the runtime npc id has no config mapping, and 0 is what
            // StopCollectionHorseLoading then receives.
            int npcConfid = 0;
            if (Singleton<MiracleData>.Instance.npcsConId.ContainsKey(npcid))
            {
                npcConfid = Singleton<MiracleData>.Instance.npcsConId[npcid];
            }            
            MiracleUIManager.Instance.StopCollectionHorseLoading(message.roleId, npcConfid, true);
        }
    }
    /// <summary>
    /// 组队副本数据通知 3761
    /// </summary>
    /// <param name="msg"></param> 
    private void TeamInstanceDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceDataNtf message = ProtoBuf.Serializer.Deserialize<CmdTeamInstanceDataNtf>(stream);
            // Both team-instance lists are cleared and rebuilt from the message, so the message is
            // treated as a full snapshot.
            Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Clear();
            Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Clear();
            for (int i = 0; i < message.instance.Count; i++)
            {
                MiracleTeamInstanceInfo tfoInfo = new MiracleTeamInstanceInfo();
                tfoInfo.Data2MiracleMessage(message.instance[i]);
                Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Add(tfoInfo);
                //玩家登陆的时候会返回据点是否结算
                if (message.instance[i].reward)
                {
                    Singleton<MiracleInstanceMessage>.Instance.CardID = message.instance[i].insInfoId;
                    Singleton<MiracleInstanceMessage>.Instance.TeamInsRewardID = message.instance[i].insInfoId;
                    Singleton<MiracleTeamInstanceMessage>.Instance.rewardMode = MiracleEnumType.RewardMode.TeamInstance;
                    Singleton<MiracleTeamInstanceMessage>.Instance.InstanceEvt = message.instance[i];
                }
            }
            // Daily times are converted one by one into MiracleTeamInstanceTimes objects through
            // Data2MiracleMessage.
            for (int i = 0; i < message.dayTime.Count; i++)
            {
                MiracleTeamInstanceTimes tfoTimes = new MiracleTeamInstanceTimes();
                tfoTimes.Data2MiracleMessage(message.dayTime[i]);
                Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Add(tfoTimes);
            }
            // Published with no sender and no payload; listeners read the rebuilt lists from the
            // singleton instead.
            MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
        }
    }
    /// <summary>
    /// 队长邀请请求通知 - MiracleTeamInstanceTeamChangeEvt 3752
    /// </summary>
    /// <param name="msg"></param> 
    private void TeamInstanceInviteTeamMemberNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceInviteTeamMemberNtf message = ProtoBuf.Serializer.Deserialize<CmdTeamInstanceInviteTeamMemberNtf>(stream);
            // The invite context is kept in fields that TeamInviteReq reads later; a newer invite
            // overwrites it, so a pending reply answers the latest invite.
            leaderId = message.leaderId;
            infoid = (int)message.infoId;
            // All confirm flags are reset to false before the inviting leader is marked as true.
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(message.leaderId, true);
            MiracleUIManager.Instance.ShowPanel<MiracleUITeamEnterCheck>(MiracleEnumType.UIType.UITeamEnterConfirm, Vector3.zero,
                (team) =>
                {
                    // The confirm dialog is bound to ConfirmExit and NotAgree, which both end up
                    // in TeamInviteReq.
                    team.SetHandle(ConfirmExit, NotAgree, infoid, Proto.InstanceType.InstanceType_Team);
                });
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
        }
    }
    /// <summary>
    /// 确认加入别人的队伍
    /// </summary>
    void ConfirmExit()
    {
        // Accepting sends the confirm request with agree set to true.
        TeamInviteReq(true);
    }

    /// <summary>
    /// 等待弹出确认窗口
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitLoadMiracleConfirmBox()
    {
        // Waits 0.2 seconds before the prompt box is shown.
        yield return new WaitForSeconds(0.2f);
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero,
        (MiracleConfirmBox box) =>
        {
            // infoid is read when the box callback runs, so the text shows the invite current at
            // that moment; the instance name is inserted into language entry 663.
            TeamInstanceInfo tfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(infoid);
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(663, Singleton<MiracleLanguageManager>.Instance.GetText(tfo.nameId));
            // Accept and decline use the same handlers as the confirm panel, and the countdown
            // uses InviteTeamMemberCD.
            box.ShowBox(str, ConfirmExit, NotAgree, false, null, true, Singleton<MiracleTeamMessage>.Instance.InviteTeamMemberCD);
            box.RegisterMiracleTeamChangeEvt();
        });
    }

    /// <summary>
    /// 不同意组队
    /// </summary>
    void NotAgree()
    {
        // Declining sends the same request with agree set to false.
        TeamInviteReq(false);
    }
    /// <summary>
    /// 队员操作 agree 确认时为true 取消为 false
    /// </summary>
    /// <param name="agree"></param>
    void TeamInviteReq(bool agree)
    {
        // The request is built from the leaderId and infoid stored by the last invite
        // notification, then packed and sent.
        CmdTeamInstanceInviteTeamMemberConfirmReq st = new CmdTeamInstanceInviteTeamMemberConfirmReq();
        st.leaderId = leaderId;
        st.infoId = infoid;
        st.agree = agree;
        st.leaderId = leaderId;
        st.infoId = infoid;
        byte[] pak = Message<TeamInstanceInviteReq>.Instance.GetData<CmdTeamInstanceInviteTeamMemberConfirmReq>(st);
        Net.NetClient.Instance.SendData(pak, true);
        // After sending, the NPC dialogue is hidden if that UI is active and a dialogue manager
        // exists.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINPCDialogue) &&
            null != MiracleTaskMoveControl.Instance.npcDialogueManager)
        {
            MiracleTaskMoveControl.Instance.npcDialogueManager.HidenNPCDialogueObj(true);
        }
    }


}
