/*
 * Handles incoming guild network messages for the MiracleGlobal component. Each handler wraps
 * msg.data in a MemoryStream and deserializes one protobuf message with ProtoBuf's Serializer. It
 * then copies the fields into the online hero's HeroAllence state or into the MiracleAllienceData
 * singleton, and refreshes a guild panel only when that panel's UI is active and its
 * MiracleAllienceData reference is non-null. The contribution record handlers keep a shared list
 * ordered newest first and cut it back to 100 entries after adding a record. Build task messages
 * go through InitRoleAllienceMiracleTask, which places a task in CurTaskDic or AllTaskDic by its
 * class, and then the handlers ask the task manager to refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using Net;
using Proto;
using ProtoBuf;
using WellFired;

public partial class MiracleGlobal : MonoBehaviour
{
    //CmdGuildContributeDataNtf
    private void AllenceContributeDataNtf(NetMsg msg)
    {
        // The using block disposes the stream once the handler's work inside it is finished; every
        // handler below follows this same pattern.
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildContributeDataNtf ntf = Serializer.Deserialize<CmdGuildContributeDataNtf>(memoryStream);

            // The gain stays 0 when the new total is equal to or below the stored one, because
            // uint subtraction would wrap. Example: stored 120 and new 150 gives 30; stored 150
            // and new 120 gives 0 instead of a huge wrapped value.
            uint addContribute = 0;

            if (ntf.curContribution > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute)
                addContribute = ntf.curContribution - Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute;

            // The stored total is overwritten only after the gain is computed. Swapping these
            // steps would make the gain always zero.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute = ntf.curContribution;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.ContributeInfo = ntf.contrInfo;

            //博爱获得贡献也显示
            if (addContribute > 0 && !ntf.first)
            {
                // The tip (text 5102 with the gained amount) appears only for a positive gain and
                // only when the message's first flag is false.
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5102, addContribute.ToString()));
            }

            // Checking both the active UI and the non-null reference skips a panel that is open
            // but not yet registered in MiracleAllienceData, so the call cannot dereference null.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Donate) && null != Singleton<MiracleAllienceData>.Instance.allienceDonate)
            {
                Singleton<MiracleAllienceData>.Instance.allienceDonate.UpdateContributionItems();
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
            {
                Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateContributionLab();
            }
        }
    }

    //CmdGuildContriPrizeDataNtf
    private void AllenceContriPrizeDataNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildContriPrizeDataNtf ntf = Serializer.Deserialize<CmdGuildContriPrizeDataNtf>(memoryStream);

            // All four prize timing and flag fields are written before any panel refresh, so the
            // refreshed panels read the new values.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.lastPrizeRefreshTime = ntf.lastPrizeRefreshTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.lastPrizeGainTime = ntf.lastPrizeGainTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.curAddMoney = ntf.curAddMoney;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.prizeGainFlag = ntf.prizeGainFlag;

            // The donate panel rebuilds its reward items, and the build and info panels below
            // update their can-donate tip markers.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Donate) && null != Singleton<MiracleAllienceData>.Instance.allienceDonate)
            {
                Singleton<MiracleAllienceData>.Instance.allienceDonate.UpdateRewardItems();
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Build) && null != Singleton<MiracleAllienceData>.Instance.allienceBuildingManager)
            {
                Singleton<MiracleAllienceData>.Instance.allienceBuildingManager.UpdateShowCanDonateTips();
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
            {
                Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateShowCanDonateTips();
            }

            // The MiracleAllenceGetGift event is published with null arguments on every call,
            // whichever panels are open.
            MiracleEventCenter.Instance.Publish<MiracleAllenceGetGift>(null, null);
        }
    }

    //CmdGuildRankNumRes
    private void AllenceRankNumRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildRankNumRes ntf = Serializer.Deserialize<CmdGuildRankNumRes>(memoryStream);

            // Stores the rank number sent by the server; only the info panel's rank label is
            // refreshed from it.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceRankNum = ntf.rankNum;

            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
            {
                Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateRankLab();
            }
        }
    }

    //CmdTeamInstanceMercenaryDataNtf
    public void OnCmdTeamInstanceMercenaryDataNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceMercenaryDataNtf ntf = Serializer.Deserialize<CmdTeamInstanceMercenaryDataNtf>(memoryStream);
            // Only the help count is stored; helpfreshtime is read only for the log line.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.employeeHelpUseTimes = ntf.helptimes;
            DebugUtil.Log(string.Format("<color=yellow>helpTimes:{0} helpRefreshTime:{1}</color>", ntf.helptimes, ntf.helpfreshtime));
        }
    }

    //CmdTeamInstanceMercenaryDataRes
    public void OnCmdTeamInstanceMercenaryDataRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceMercenaryDataRes ntf = Serializer.Deserialize<CmdTeamInstanceMercenaryDataRes>(memoryStream);
            // Clear empties the old list object before the reference is replaced by the message's
            // list, so any other holder of the old list sees it empty.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.EmployeeData.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.EmployeeData = ntf.mercenary;
            // Logs each mercenary, decoding its name bytes as UTF-8 and converting behelptime with
            // ConverToUtctime.
            foreach (MercenaryData data in ntf.mercenary)
            {
                DebugUtil.Log(string.Format("<color=yellow>roleid:{0} CountDowntime：{1} name:{2} level:{3} occ:{4} power:{5} </color>",
                                            data.roleid, Singleton<ToolHelper>.Instance.ConverToUtctime(data.behelptime), System.Text.Encoding.UTF8.GetString(data.name), data.level,
                                            data.occupation, data.power));
            }

            // The static update callback runs only when a listener has set it.
            if (MiracleUIAllianceHelpPanel.OnEmployeeDataUpdateCallback != null)
            {
                MiracleUIAllianceHelpPanel.OnEmployeeDataUpdateCallback();
                DebugUtil.Log("Update Employee Data");
            }
        }
    }

    //CmdGuildContriPrizeGainRes
    private void AllenceContriPrizeGainRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildContriPrizeGainRes ntf = Serializer.Deserialize<CmdGuildContriPrizeGainRes>(memoryStream);

            // This response only logs the index and changes no state.
            DebugUtil.Log("AllenceContriPrizeGainRes " + ntf.index);
        }
    }

    //CmdGuildRoleActiveNtf
    private void AllenceRoleActiveNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildRoleActiveNtf ntf = Serializer.Deserialize<CmdGuildRoleActiveNtf>(memoryStream);

            // The refresh time is stored in every case, whichever branch runs below.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.lastActiveRefrehTime = ntf.lastActiveRefrehTime;
            // The daily active count is kept only if the refresh time falls on the same day per
            // MiracleTime. Otherwise it is reset to 0, so a count from an earlier day is not
            // shown.
            if (Singleton<MiracleTime>.Instance.IsSameDay(ntf.lastActiveRefrehTime))
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.dailActive = ntf.dailyActive;
            else
            {
                DebugUtil.Log("allince daily active not in the same day");
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.dailActive = 0;
            }
        }
    }

    //CmdGuildContriRecNtf
    private void AllenceContriRecNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildContriRecNtf ntf = Serializer.Deserialize<CmdGuildContriRecNtf>(memoryStream);
            // The whole record list is replaced by the message's list rather than merged.
            Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList = ntf.contriList;
            // The comparison runs b against a, so contriTime sorts descending and the newest
            // record sits at index 0. The Insert(0) in AllenceContriRecAddNtf relies on this
            // order.
            Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Sort(delegate (GuildContriRecInfo a, GuildContriRecInfo b)
            { return b.contriTime.CompareTo(a.contriTime); });
        }
    }

    //CmdGuildContriRecAddNtf
    private void AllenceContriRecAddNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildContriRecAddNtf ntf = Serializer.Deserialize<CmdGuildContriRecAddNtf>(memoryStream);

            // A new record goes to the front, which keeps the list newest first.
            Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Insert(0, ntf.contri);

            // The list is capped at 100 entries. Example: with 101 entries, RemoveRange(100, 1)
            // drops the single oldest record at index 100.
            if (Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count > 100)
            {
                Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.RemoveRange(100, Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count - 100);
            }
        }
    }

    //CmdGuildContriRecUpdateNtf
    private void AllenceContriRecUpdateNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildContriRecUpdateNtf ntf = Serializer.Deserialize<CmdGuildContriRecUpdateNtf>(memoryStream);

            // contriTime acts as the record key here. Find returns the first match, so if two
            // records share a time, only the first one is renamed.
            GuildContriRecInfo record = Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Find(want =>
            {
                return want.contriTime == ntf.contri.contriTime;
            });
            // When no record matches, the update is dropped and the list is unchanged.
            if (record != null)
            {
                record.roleName = ntf.contri.roleName;
            }

            // The same cap of 100 is applied here, although this handler adds nothing to the list.
            if (Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count > 100)
            {
                Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.RemoveRange(100, Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count - 100);
            }
        }
    }

    //CmdGuildInviteMeToGuildNtf
    private void AllenceInviteMeToGuildNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildInviteMeToGuildNtf ntf = Serializer.Deserialize<CmdGuildInviteMeToGuildNtf>(memoryStream);

            // The invite is ignored with no reply sent when IsFuncPush for Alliance returns false,
            // and likewise during a cutscene below.
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
            {
                return;
            }

            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence))
            {
                return;
            }

            // ShowPanel passes the confirm box to this setup delegate, which fills in the text and
            // the two answer actions.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIGeneralConfirmBox1, Vector3.zero, box =>
            {
                // Text 840 is formatted with the inviter name and the guild name, both converted
                // from byte arrays.
                string inviteStr = Singleton<MiracleLanguageManager>.Instance.GetText(840, Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.invitorName), Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.guildName));
                // Both delegates capture ntf, so the guild uid and inviter id from this message
                // are sent whenever the player answers. Confirm sends true and cancel sends false.
                box.ShowBox(inviteStr, () =>
                {
                    Singleton<MiracleAllienceData>.Instance.SendResponseInviteToAllienceMsg(ntf.guildUid, true, ntf.invitorId);
                    DebugUtil.Log("comfirm invite");
                }, () =>
                {
                    Singleton<MiracleAllienceData>.Instance.SendResponseInviteToAllienceMsg(ntf.guildUid, false, ntf.invitorId);
                    DebugUtil.Log("not comfirm invite");
                });
            });
        }
    }

    //建筑相关
    //CmdGuildBuildingDataNtf
    private void AllenceBuildingDataNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildBuildingDataNtf ntf = Serializer.Deserialize<CmdGuildBuildingDataNtf>(memoryStream);
            // This is a full snapshot: the building map is cleared and rebuilt, keyed by building
            // type.
            Singleton<MiracleAllienceData>.Instance.AllienceBuildingData.Clear();

            for (int i = 0; i < ntf.buildings.Count; i++)
            {
                // Each building type must appear only once per message, because Dictionary.Add
                // throws on a repeated key.
                Singleton<MiracleAllienceData>.Instance.AllienceBuildingData.Add(ntf.buildings[i].type, ntf.buildings[i]);
            }
            // IsTodaySelect is reset only when the hero is in an alliance and canGrowUpLevel is
            // set; otherwise it keeps its value.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canGrowUpLevel)
            {
                Singleton<MiracleAllienceData>.Instance.IsTodaySelect = false;
            }
        }
    }

    //CmdGuildBuildingDataUpdateNtf
    private void AllenceBuildingDataUpdateNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildBuildingDataUpdateNtf ntf = Serializer.Deserialize<CmdGuildBuildingDataUpdateNtf>(memoryStream);

            // The indexer inserts or replaces, so an update for a type missing from the snapshot
            // is added rather than throwing.
            Singleton<MiracleAllienceData>.Instance.AllienceBuildingData[ntf.build.type] = ntf.build;


            // The level-up panel refreshes its menu first, then its item list.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_BuildUpdate) && null != Singleton<MiracleAllienceData>.Instance.allienceLevelUp)
            {
                Singleton<MiracleAllienceData>.Instance.allienceLevelUp.UpdateMenuInfo();
                Singleton<MiracleAllienceData>.Instance.allienceLevelUp.UpdateItemList();
            }
        }
    }

    //CmdGuildBuildingEquipMakeRes
    private void AllenceBuildingEquipMakeRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildBuildingEquipMakeRes ntf = Serializer.Deserialize<CmdGuildBuildingEquipMakeRes>(memoryStream);

            //建造完成时自动移除祈福
            Singleton<MiracleAllienceData>.Instance.AllienceEquipMakeUpdate(ntf.infoId, ntf.blessValue * 1f);

            // In this else-if chain, only the first active store panel in the order weapon, armor,
            // rune is refreshed, and the build restart check runs on that panel alone.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_WeaponStore) && null != Singleton<MiracleAllienceData>.Instance.allienceWeaponBuild)
            {
                Singleton<MiracleAllienceData>.Instance.allienceWeaponBuild.UpdateMenuInfo();
                Singleton<MiracleAllienceData>.Instance.allienceWeaponBuild.CanContinueStartBuild();
            }
            else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_ArmorStore) && null != Singleton<MiracleAllienceData>.Instance.allienceEquipBuild)
            {
                Singleton<MiracleAllienceData>.Instance.allienceEquipBuild.UpdateMenuInfo();
                Singleton<MiracleAllienceData>.Instance.allienceEquipBuild.CanContinueStartBuild();
            }
            else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_RuneStore) && null != Singleton<MiracleAllienceData>.Instance.allienceRuneBuild)
            {
                Singleton<MiracleAllienceData>.Instance.allienceRuneBuild.UpdateMenuInfo();
                Singleton<MiracleAllienceData>.Instance.allienceRuneBuild.CanContinueStartBuild();
            }
        }
    }

    //CmdGuildBuildingEquipMakeDataNtf
    private void AllenceBuildingEquipMakeDataNtf(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            // The whole bless list goes to the list overload of AllienceEquipMakeUpdate, unlike
            // the single-entry update in the make response.
            CmdGuildBuildingEquipMakeDataNtf ntf = Serializer.Deserialize<CmdGuildBuildingEquipMakeDataNtf>(memoryStream);

            //建造完成时自动移除祈福
            Singleton<MiracleAllienceData>.Instance.AllienceEquipMakeUpdate(ntf.blessList);
        }
    }

    //福利相关
    //CmdGuildWelfareDataRes
    private void AllenceWelfareDataRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildWelfareDataRes ntf = Serializer.Deserialize<CmdGuildWelfareDataRes>(memoryStream);

            // All seven welfare fields are copied before the gift count check below runs.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myBonus = ntf.myBonus;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.nextBonusTime = ntf.nextBonusTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myGiftCount = ntf.myGiftCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.nextGetGiftTime = ntf.nextGetGiftTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.nextGiftRefreshTime = ntf.nextGiftRefreshTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.offExpGainCount = ntf.offExpGainCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.lastOffExpTimeGainTime = ntf.lastOffExpTimeGainTime;
            // If server time has already reached nextGiftRefreshTime, the gift count is zeroed
            // locally. Example: refresh time 1000, server time 1005 and a sent count of 3 leave
            // myGiftCount at 0.
            if (Singleton<MiracleTime>.Instance.CurServerTime >= Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.nextGiftRefreshTime)
            {
                DebugUtil.Log(" 当前服务器时间>=nextGiftRefreshTime  myGiftCount次数清零 ");
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myGiftCount = 0;
            }
        }
    }

    //CmdGuildWelfareGetBonusRes
    private void AllenceWelfareGetBonusRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildWelfareGetBonusRes ntf = Serializer.Deserialize<CmdGuildWelfareGetBonusRes>(memoryStream);
            // The bonus is overwritten with the response value, then the info panel redraws its
            // bonus display.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myBonus = ntf.bonus;

            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
            {
                Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateMyBounsInfo();
            }
        }
    }

    //CmdGuildWelfareGetGiftRes
    private void AllenceWelfareGetGiftRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildWelfareGetGiftRes ntf = Serializer.Deserialize<CmdGuildWelfareGetGiftRes>(memoryStream);

            DebugUtil.Log("AllenceWelfareGetGiftRes " + ntf.giftId);

            // The same local reset rule as in AllenceWelfareDataRes is applied after these three
            // gift fields are stored.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myGiftCount = ntf.myGiftCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.nextGetGiftTime = ntf.nextGetGiftTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.nextGiftRefreshTime = ntf.nextGiftRefreshTime;
            if (Singleton<MiracleTime>.Instance.CurServerTime >= Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.nextGiftRefreshTime)
            {
                DebugUtil.Log(" 当前服务器时间>=nextGiftRefreshTime  myGiftCount次数清零 ");
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myGiftCount = 0;
            }
        }
    }

    //CmdGuildWelfareGetOffExpTimRes
    private void AllenceWelfareGetOffExpTimRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdGuildWelfareGetOffExpTimRes ntf = Serializer.Deserialize<CmdGuildWelfareGetOffExpTimRes>(memoryStream);

            DebugUtil.Log("CmdGuildWelfareGetOffExpTimRes " + ntf.offExpGainCount);

            // Stores the new claim count and time, then refreshes the info panel's offline
            // experience display.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.offExpGainCount = ntf.offExpGainCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.lastOffExpTimeGainTime = ntf.lastOffExpTimeGainTime;

            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Info) && null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
            {
                Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateOffLineExp();
            }

            // Tip 5671 is shown on every response, whether or not the info panel is open.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5671));
        }
    }

    //任务相关
    #region 任务关联

    /// <summary>
    /// 初始化角色身上的师门任务信息
    /// </summary>
    /// <param name="taskId">任务id</param>
    /// <param name="process">进度</param>
    /// <param name="total_process">总进度</param>
    /// <param name="ring">当前环数</param>
    private void InitRoleAllienceMiracleTask(int taskId, int process, int total_process, int ring = 0)
    {
        // When the task id has no GuildTaskInfo config, an error is logged and the method returns
        // without touching either dictionary.
        var taskInfo = new MiracleAllienceTaskInfo();
        GuildTaskInfo info = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);

        if (info != null)
        {
            // Data2TaskInfo is applied in three steps: config with ring, then progress, then state
            // chosen below.
            taskInfo.Data2TaskInfo(info, ring);
        }
        else
        {
            DebugUtil.LogError("Task Not Find   " + taskId);
            return;
        }
        taskInfo.Data2TaskInfo(process);

        // Only task classes 1 and 2 are stored. Any other class builds taskInfo and then discards
        // it.
        switch (info.taskClass)
        {
            case 1://规则少一点，接到哪个任务显示哪个
                {
                    // Every class-1 task is cleared from both dictionaries first, so afterwards
                    // CurTaskDic holds this task as the only class-1 entry.
                    RemoveGuildTaskByClass(1);//先清掉
                    // For target 2, unfinished progress gets lvLimit instead of OnGoing. Example:
                    // 3 of 5 gives lvLimit for target 2 and OnGoing for other targets; 5 of 5
                    // gives Completed for both.
                    if (info.target == 2)
                    {
                        if (process >= total_process)
                        {
                            taskInfo.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                        }
                        else
                        {
                            taskInfo.Data2TaskInfo(MiracleEnumType.TaskState.lvLimit);
                        }
                    }
                    else if (process >= total_process)
                    {
                        taskInfo.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                    }
                    else
                    {
                        taskInfo.Data2TaskInfo(MiracleEnumType.TaskState.OnGoing);
                    }
                    // Removing before Add replaces an existing entry, since Add would throw on a
                    // key already present.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(taskId))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.Remove(taskId);
                    }
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.Add(taskId, taskInfo);
                }
                break;
            // A class-2 task that matches HeroTask.curRewardTaskID goes to CurTaskDic as Completed
            // or OnGoing. Any other class-2 task is stored in AllTaskDic as NotReceiving.
            case 2://建设任务
                    //建设任务只显示最近一个任务
                if (taskId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID)
                {
                    if (process >= total_process)
                    {
                        taskInfo.Data2TaskInfo(MiracleEnumType.TaskState.Completed);
                    }
                    else
                    {
                        taskInfo.Data2TaskInfo(MiracleEnumType.TaskState.OnGoing);
                    }
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(taskId))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.Remove(taskId);
                    }
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.Add(taskId, taskInfo);
                    // A task moved into CurTaskDic is removed from AllTaskDic so it is never in
                    // both.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic.ContainsKey(taskId))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic.Remove(taskId);
                    }
                }
                else//不是的放到未接任务
                {
                    // The task is marked NotReceiving and replaces any earlier entry with the same
                    // id in AllTaskDic.
                    taskInfo.Data2TaskInfo(MiracleEnumType.TaskState.NotReceiving);
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic.ContainsKey(taskId))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic.Remove(taskId);
                    }
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic.Add(taskId, taskInfo);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Keys are collected first, then removed in a separate loop, because removing from a
    /// Dictionary while enumerating it throws.
    /// </summary>
    private void RemoveGuildTaskByClass(int taskType)
    {
        var removeList = new List<int>();
        foreach (var kvp in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic)
        {
            if (kvp.Value.taskClass == taskType)
            {
                removeList.Add(kvp.Key);
            }
        }
        foreach (var kvp in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic)
        {
            if (kvp.Value.taskClass == taskType)
            {
                removeList.Add(kvp.Key);
            }
        }
        // A key in both dictionaries is listed twice. Example: key 7 gives [7, 7]; the first pass
        // removes it from AllTaskDic, and the second finds it absent there and removes it from
        // CurTaskDic.
        for (int i = 0; i < removeList.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic.ContainsKey(removeList[i]))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.AllTaskDic.Remove(removeList[i]);
            }
            else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(removeList[i]))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.Remove(removeList[i]);
            }
        }
    }

    /// <summary>
    /// 公会建设任务通知 - taskid唯一返回
    /// </summary>
    /// <param name="msg"></param>
    private void AllenceTaskBuildTaskNtf(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            var ntf = Serializer.Deserialize<CmdGuildTaskBuildTaskNtf>(ms);
            // The task id is read before the lookup because it is needed on both branches and in
            // the final log.
            int taskId = ntf.buildTask.task.taskId;
            GuildTaskInfo taskInfo = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);

            bool isNewTaskGet = false;
            if (taskInfo != null)
            {

                int process = ntf.buildTask.task.curProcess;
                int total_process = ntf.buildTask.task.totalProcess;
                // Target 1 tasks count as finished. Example: total 10 and current 0 becomes 10,
                // which InitRoleAllienceMiracleTask marks Completed.
                if (taskInfo.target == 1)
                {
                    process = total_process;
                }

                InitRoleAllienceMiracleTask(taskId, process, total_process, ntf.buildTask.ring);

                // A task counts as newly received only with progress 0 and a ring other than 1.
                // Example: ring 3 at progress 0 gives true, ring 1 gives false. A target 1 task
                // with a positive total never qualifies.
                isNewTaskGet = (process == 0 && ntf.buildTask.ring != 1);//当前环是1就不弹任务通知 
                DebugUtil.Log("Allience Task " + taskId + " process  " + process + " total_process " + total_process+ " ring " + ntf.buildTask.ring);
            }
            else
            {
                // An id with no config clears all class-1 tasks instead of storing anything.
                DebugUtil.Log("RemoveGuildTaskByClass 1");
                RemoveGuildTaskByClass(1);
            }

            // The task list refresh is skipped when no task manager instance exists.
            if (null != MiracleTaskManager.Instance)
            {
                MiracleTaskManager.Instance.RefreshTasks(false);
            }
            // The auto-continue check runs only when the config exists and the task landed in
            // CurTaskDic. A class-2 task that is not the current reward task ends in the else
            // branch.
            if (taskInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(taskId))
            {
                DebugUtil.Log("Allience Task isNewTaskGet " + isNewTaskGet + "   cur ring " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].curRing + "   BuildingTaskMaxCount " + Singleton<MiracleAllienceData>.Instance.BuildingTaskMaxCount + "   state " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].state + "   hangtyep " + MiracleTaskMoveControl.Instance.hangType + "   taskClass " + MiracleTaskMoveControl.Instance.taskClass);
                // Auto-continue requires all of these: a new task, a ring at or below
                // BuildingTaskMaxCount, a state other than Completed, hang type taskType, task
                // class AllienceTask and no active hanging.
                if (isNewTaskGet && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].curRing <= Singleton<MiracleAllienceData>.Instance.BuildingTaskMaxCount && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].state != MiracleEnumType.TaskState.Completed &&
                    MiracleTaskMoveControl.Instance.hangType == MiracleEnumType.HangType.taskType && MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask && !MiracleHangerControl.Instance.IsHanging)
                {
                    MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.AllienceTask;
                    // ContinueNewTask is given the id of the task just stored in CurTaskDic.
                    MiracleTaskManager.Instance.ContinueNewTask(taskId);
                }
            }
            else
            {
                // This logs when the config is missing or when the task was not placed in
                // CurTaskDic.
                DebugUtil.Log("cant find guild task id " + taskId);
            }
        }
    }

    /// <summary>
    /// 跨天通知
    /// </summary>
    /// <param name="msg"></param>
    private void AllenceTaskDataNtf(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            // This message runs the same task update as AllenceTaskBuildTaskNtf but never computes
            // isNewTaskGet or auto-continues.
            CmdGuildTaskDataNtf ntf = Serializer.Deserialize<CmdGuildTaskDataNtf>(ms);
            int taskId = ntf.buildTask.task.taskId;

            GuildTaskInfo taskInfo = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);

            if (taskInfo != null)
            {
                int process = ntf.buildTask.task.curProcess;
                int total_process = ntf.buildTask.task.totalProcess;
                // Target 1 tasks are again forced to full progress so they are stored as
                // Completed.
                if (taskInfo.target == 1)
                {
                    process = total_process;
                }

                InitRoleAllienceMiracleTask(taskId, process, total_process, ntf.buildTask.ring);
                DebugUtil.Log("Allience Task " + taskId + " process  " + process + " total_process " + total_process + " ring " + ntf.buildTask.ring);
            }
            else
            {
                DebugUtil.Log("RemoveGuildTaskByClass 1");
                // An unknown task id clears the class-1 tasks, the same as in the build task
                // handler.
                RemoveGuildTaskByClass(1);
            }
            // Only a hero in an alliance sends the follow-up requests for guard, records, wear,
            // world rank, manor and city war data.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
            {
                //进入新的新任务也要发送公会卫士请求
                Singleton<MiracleAllienceData>.Instance.SendGuardHomeReq();
                Singleton<MiracleAllienceData>.Instance.GetAllenceBugRecord();
                Singleton<MiracleAllienceData>.Instance.SendAllienceWearReq();
                Singleton<MiracleAllienceData>.Instance.SendWorldRankNumReq();
                //发送庄园信息请求
                Singleton<MiracleAllienceData>.Instance.SendAllenceManor_DataReq();
                Singleton<MiracleAllienceData>.Instance.SendLuoLanCityWarInfoMsg();
            }

            // The task list is refreshed after the requests are sent, and only when a task manager
            // instance exists.
            if (null != MiracleTaskManager.Instance)
            {
                MiracleTaskManager.Instance.RefreshTasks(false);
            }
        }
    }
    #endregion
} //end of class
