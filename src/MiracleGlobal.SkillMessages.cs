/*
 * Handles the server's skill messages for the online hero. Each handler deserializes a protobuf
 * payload from NetMsg.data and updates shared state on the hero role: the skills dictionary, the
 * saved skill columns (skillColumnList), the 1-based active column number (skillColumnListIndex),
 * the active skillList and group. The full list notification rebuilds all of this state, and may
 * build and send a default layout. The save, replace and save-all responses then each change one
 * column or the column list, refresh the player-info UI when it is open, and may publish a
 * skill-button event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Net;
using System.IO;
using ProtoBuf;
using Proto;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the hero's skills and active column from a full notification. It also seeds
    /// per-occupation auto-cast settings the first time an occupation is seen.
    /// </summary>
    private void SkillListNtfMsg(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var rev = Serializer.Deserialize<CmdSkillListNtf>(ms);
            // The dictionary is cleared first, so the ContainsKey branch below is only reached
            // when the payload repeats a skill id; the later entry's level then wins.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Clear();
            for (int i = 0; i < rev.skill.Count; i++)
            {
                var dtoSkill = rev.skill[i];
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey((int)dtoSkill.skillId))
                {
                    SkillData skillData = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[(int)dtoSkill.skillId];
                    skillData.lev = dtoSkill.skillLevel;
                }
                else
                {
                    SkillData skillData = new SkillData();
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Add((int)dtoSkill.skillId, skillData.Data2SkillData(dtoSkill));
                }
                // InitSkillInfo runs once per received skill, and effects are preloaded for every
                // skill in the payload.
                Singleton<MiracleSkillLogic>.Instance.InitSkillInfo();
                var skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo((int)dtoSkill.skillId);
                Singleton<ToolHelper>.Instance.PreloadSkillEffect(skillInfo, true);
            }

            if (MiracleGameManager.Instance.m_player != null)
            {
                var skillController = MiracleGameManager.Instance.m_player.GetComponent<MiracleMainCharacterSkillController>();
                if (skillController != null)
                {
                    skillController.InitBaseAttackSkill();
                }
            }

            // The column list is taken as received. Column i is active when i == index - 1; for
            // example, index 2 selects rev.info[1]. If the index is 0 or past the end, no column
            // matches, skillList stays empty and group is left unchanged.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList = rev.info;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnListIndex = rev.index;
            DebugUtil.LogError("skillColumnList.count===>>>" + rev.info.Count + " skillColumnListIndex " + rev.index);

            // Becomes true as soon as the active column holds any nonzero id. A column of only
            // zeros therefore counts as empty, just like a missing column.
            bool isNeedSave = false;

            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Clear();
            for (int i = 0; i < rev.info.Count; i++)
            {
                if (i == rev.index - 1)
                {
                    for (int j = 0; j < rev.info[i].column.Count; j++)
                    {
                        int skillId = rev.info[i].column[j];
                        if (skillId != 0)
                        {
                            isNeedSave = true;
                        }

                        Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Add(skillId);
                    }

                    Singleton<MiracleHero>.Instance.OnLineHeroRole.group = rev.info[i].group;
                    break;
                }
            }

            if (!isNeedSave)
            { //如果当前技能列表为空，则需要进行一次默认的部署
                int fillIndex = 0;
                for (int i = 0; i < rev.skill.Count; i++)
                {
                    int skillId = (int)rev.skill[i].skillId;
                    SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillId);
                    // Only skills with a known SkillInfo, an animStateType from 36 to 43 inclusive
                    // and a role trigger type qualify for the default layout.
                    if (skillInfo != null && (int)skillInfo.animStateType >= 36 && (int)skillInfo.animStateType <= 43 && skillInfo.triggerType == SkillTriggerType.SkillTriggerType_Role)
                    {
                        // Slots are overwritten in place starting at 0, and skills are appended
                        // only when the list is shorter. For example, a column [0,0,0,0,0,0] with
                        // five qualifying skills gets its first four slots filled and keeps zeros
                        // in slots 4 and 5.
                        if (fillIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count)
                        {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[fillIndex] = skillId;
                        }
                        else
                        {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Add(skillId);
                        }
                        fillIndex += 1;
                        // Stops after four qualifying skills; fewer are used when fewer qualify.
                        if (fillIndex == 4)
                        {
                            break;
                        }
                    }
                }

                var req = new CmdSkillSaveAllColumnReq();
                // The request carries one column with group 0 holding the whole skillList,
                // including any zero slots left over from the server column.
                var cell = new columnInfo();
                cell.group = 0;
                string skillListLog = "";
                for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count; i++)
                {
                    cell.column.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[i]);
                    skillListLog += Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[i] + " - ";
                }
                DebugUtil.Log("send SkillSaveAllColumnMessage===>>>" + skillListLog);
                // The same columnInfo object is added three times, so three identical columns are
                // sent.
                req.skill.Add(cell);
                req.skill.Add(cell);
                req.skill.Add(cell);
                var sendData = Message<SkillSaveAllColumnMessage>.Instance.GetData(req);
                NetClient.Instance.SendData(sendData, true);

                // The active column is set to 1 locally right after sending. skillColumnList
                // itself changes only when SkillSaveAllColumnRes arrives.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnListIndex = 1;
            }

            MiracleUIPlayerInfo curUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (curUIRoot != null)
            {
                curUIRoot.m_SkillControl.ResetSkillConfigInfo();
                curUIRoot.m_SkillControl.ShowSkillControl(true, false);
            }

            // 动态加载技能捷键信息
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
            {
                // The set is created only when the occupation has no entry yet. Later
                // notifications for that occupation do not add newly learned skills here.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, new HashSet<int>());

                for (int i = 0; i < rev.skill.Count; i++)
                {
                    // Every received skill starts enabled for auto-cast unless its id is in
                    // unToggleSkillIds.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Contains((int)rev.skill[i].skillId) == false)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation].Add((int)rev.skill[i].skillId);
                    }
                }

                // The auto-cast sets are refreshed and then saved, after the new set is filled.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.RefreshHangSkills();
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.SaveAutoCastSkills();
            }

            // 技能按钮界面
            MiracleEventCenter.Instance.Publish<MiracleSkillBindBtnEvent>(null, new MiracleSkillBindBtnEvent());

        }
    }
    
    
    /// <summary>
    /// Applies a level-up result to a known skill. A skill id not in the dictionary is only logged
    /// and not added.
    /// </summary>
    private void SkillLevelUpResMsg(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var rev = Serializer.Deserialize<CmdSkillLevelUpRes>(ms);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey((int)rev.skill.skillId))
            {
                SkillData skillData = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[(int)rev.skill.skillId];
                int curSkillLev = skillData.lev;
                // Feedback is given only when the level actually changed. A response carrying the
                // same level still refreshes the left skill list below.
                bool isChange = curSkillLev != rev.skill.skillLevel ? true : false;
                skillData.lev = rev.skill.skillLevel;

                if (isChange)
                {
                    // The tip text comes from the language table by a fixed id.
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5099), true, false);
                }

                MiracleUIPlayerInfo curUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (curUIRoot != null)
                {
                    if (isChange)
                    {
                        // The shown level is updated only when the UI is currently showing this
                        // skill. The upgrade particle is played for the skill id in any case.
                        if (curUIRoot.m_SkillControl.curSkillID == (int)rev.skill.skillId)
                        {
                            curUIRoot.m_SkillControl.curSkillLevel = (int)rev.skill.skillLevel;
                        }
                        curUIRoot.m_SkillControl.SkillUpgradeParticle((int)rev.skill.skillId);
                    }
                    curUIRoot.m_SkillControl.RefreshLeftSkillItemList(false, null);
                }
            }
            else
            {
                DebugUtil.LogError("Can't find skill ID = " + rev.skill.skillId + " in Online HeroRole Skills");
            }
        }
    }
    
    /// <summary>
    /// Sets a known skill's level with no UI refresh or event. Unknown ids are logged and ignored.
    /// </summary>
    private void SkillUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var rev = Serializer.Deserialize<CmdSkillUpdateNtf>(ms);
            DtoSkill dtoSkill = rev.skill;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey((int)dtoSkill.skillId))
            {
                SkillData skillData = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[(int)dtoSkill.skillId];
                skillData.lev = dtoSkill.skillLevel;
            }
            else
            {
                DebugUtil.LogError("Can't find skill ID = " + dtoSkill.skillId + " in Online HeroRole Skills");
            }
        }
    }

    /// <summary>
    /// Applies the server's result of saving one column, identified by its 1-based rev.index.
    /// </summary>
    private void SkillSaveColumnResMsg(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var rev = Serializer.Deserialize<CmdSkillSaveColumnRes>(ms);

            bool reSetSkillList = false;
            // skillList is rebuilt only when the saved column is the active one. Saving any other
            // column leaves skillList and the button bindings unchanged.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnListIndex == rev.index)
            {
                reSetSkillList = true;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Clear();
            }

            // The stored column is always a new cell with group 0. The response's group goes to
            // the hero's group field instead.
            var cell = new columnInfo();
            cell.group = 0;
            for (int i = 0; i < rev.column.Count; i++)
            {
                DebugUtil.Log("SkillSaveColumnResMsg reSetSkillList " + reSetSkillList + " index " + rev.index + " skillid " + rev.column[i]);
                cell.column.Add(rev.column[i]);
                if (reSetSkillList)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Add(rev.column[i]);
                }
            }

            // The column at index - 1 is replaced, so rev.index 3 writes skillColumnList[2].
            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList[rev.index - 1] = cell;

            Singleton<MiracleHero>.Instance.OnLineHeroRole.group = rev.group;

            MiracleUIPlayerInfo curUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (curUIRoot != null)
            {
                // When indexbtn is 1 the menu is updated; otherwise the skill config is reset and
                // shown again.
                if (curUIRoot.m_SkillControl.indexbtn == 1)
                {
                    curUIRoot.m_SkillControl.UpdateSkillMenu();
                }
                else
                {
                    curUIRoot.m_SkillControl.ResetSkillConfigInfo();
                    curUIRoot.m_SkillControl.ShowSkillControl(false, false);
                }
            }

            if (reSetSkillList)
            {
                // 技能按钮界面
                MiracleEventCenter.Instance.Publish<MiracleSkillBindBtnEvent>(null, new MiracleSkillBindBtnEvent());
            }

            // The flag is cleared before the replace config is sent with the saved index. A later
            // save therefore does not send it again unless the flag is set again.
            if (MiracleFightSettingData.Instance.NeedReplaceSkill)
            {
                MiracleFightSettingData.Instance.NeedReplaceSkill = false;
                MiracleFightSettingData.Instance.SendReplaceConfigToServer(rev.index);
            }
        }
    }

    /// <summary>
    /// Switches the active column to rev.index and copies the stored column into skillList.
    /// </summary>
    private void SkillReplaceColumnRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var rev = Serializer.Deserialize<CmdSkillReplaceColumnRes>(ms);
            // The index is set before the column is read. If the stored entry at index - 1 is
            // null, the index still changes but skillList keeps its previous ids.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnListIndex = rev.index;

            var cell = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList[rev.index - 1];
            if (cell != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Clear();
                for (int i = 0; i < cell.column.Count; i++)
                {
                    DebugUtil.Log("SkillSaveColumnResMsg index " + rev.index + " skill id " + cell.column[i]);
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Add(cell.column[i]);
                }
            }

            MiracleUIPlayerInfo curUIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (curUIRoot != null)
            {
                // Unlike the save response, the replace response always updates the menu and
                // always publishes the button event.
                curUIRoot.m_SkillControl.UpdateSkillMenu();
            }

            // 技能按钮界面
            MiracleEventCenter.Instance.Publish<MiracleSkillBindBtnEvent>(null, new MiracleSkillBindBtnEvent());
        }
    }

    /// <summary>
    /// Replaces the whole column list with the server's copy. skillList, the active index and the
    /// UI are left unchanged, which matches the default save sent from SkillListNtfMsg.
    /// </summary>
    private void SkillSaveAllColumnRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var rev = Serializer.Deserialize<CmdSkillSaveAllColumnRes>(ms);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList = rev.skill;
        }
    }
}
