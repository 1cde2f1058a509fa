/*
 * Handles server notices and replies for currency, shields, head icons and skills. Each handler
 * deserializes a protobuf message from msg.data, writes the values into shared singleton state
 * (the online hero, MiracleData's per-id dictionaries, shield data, team info), and then refreshes
 * the UI through the UI manager, the event center or static callbacks. Because state is written
 * before the refresh, UI code that reads the singletons sees the new values. Skill-add notices
 * also place new skills into the skill bar and send the updated bar back to the server.
 * Skill-prepare notices drive attack animation, audio, particles, facing and camera quakes for
 * players and monsters.
 */
using UnityEngine;
using System;
using System.IO;
using Net;
using ProtoBuf;
using Proto;
using System.Collections.Generic;

public partial class MiracleGlobal : MonoBehaviour{

    /// <summary>
    /// Compares the incoming total with the stored one before overwriting it, so the tip shows only
    /// the gain. For example, a stored 100 and an incoming 130 show a tip with 30. A drop or an
    /// equal value shows no tip but is still stored.
    /// </summary>
    private void OnCmdAttrHorseCoinNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrHorseCoinNtf instance = Serializer.Deserialize<CmdAttrHorseCoinNtf>(stream);
            if(instance.HorseCoin > Singleton<MiracleHero>.Instance.OnLineHeroRole.horseCoin) {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6053, (instance.HorseCoin - Singleton<MiracleHero>.Instance.OnLineHeroRole.horseCoin)), true, true);
            }
            // The tip above reads the old value, so this assignment must stay after it.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.horseCoin = instance.HorseCoin;
            DebugUtil.Log("<color=yellow>get Horse Coin:" + instance.HorseCoin + "</color>");
        }
    }

    /// <summary>
    /// Updates the guild name of a known monster and rebuilds its HUD only when a HUD entry exists
    /// for that id. Unknown monster ids are ignored. The HUD branch indexes monstersModel directly,
    /// so it relies on monstersModel holding every id that monsterHud holds; the indexer throws
    /// otherwise.
    /// </summary>
    private void OnMonsterBelongGuildChangedNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrMonsterBelongGuildChangedNtf instance = Serializer.Deserialize<CmdAttrMonsterBelongGuildChangedNtf>(stream);
            DebugUtil.Log("<color=yellow>OnMonsterBelongGuildChangedNtf :" + instance.monsterId + "</color>");
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(instance.monsterId)) {
                // The raw bytes are converted to a string and stored on the monster record before
                // the HUD is rebuilt from that same record.
                Singleton<MiracleData>.Instance.monsters[instance.monsterId].belongGuildName = Singleton<ToolHelper>.Instance.ConvertByteToString(instance.belongGuildName);
                var monster = Singleton<MiracleData>.Instance.monsters[instance.monsterId];
                if (monster != null && Singleton<MiracleData>.Instance.monsterHud.ContainsKey(instance.monsterId)) {
                    MiracleHudInfo hudInfo = Singleton<MiracleData>.Instance.monstersModel[instance.monsterId].GetComponent<MiracleHudInfo>();
                    if ((null != hudInfo)) {
                        MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                        if (monsterInfo != null) {
                            // Rebuilding needs three things: a live model with a MiracleHudInfo
                            // component, a monster record, and a config row found by confId. If
                            // any is missing, the stored data still changes but the HUD keeps its
                            // old text.
                            MiracleGameManager.Instance.AddMonsterHud(monster, hudInfo, monsterInfo);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same compare-then-store pattern as the horse coin handler, with the gain passed as a string.
    /// The gained flag lets listeners play an effect only on an increase. For example, a stored 50
    /// and an incoming 80 show a tip with "30" and set PlayEffect to true. An incoming 40 shows no
    /// tip and sets PlayEffect to false.
    /// </summary>
    private void OnCmdAttrSoulNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrSoulNtf instance = Serializer.Deserialize<CmdAttrSoulNtf>(stream);
            bool gained = false;
            if(instance.soul > Singleton<MiracleHero>.Instance.OnLineHeroRole.soul) {
                gained = true;
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6439, (instance.soul - Singleton<MiracleHero>.Instance.OnLineHeroRole.soul).ToString()), true, false);
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.soul = instance.soul;
            // Published after the field is updated so that subscribers read the new soul value.
            MiracleEventCenter.Instance.Publish<MiracleRefreshSoulEvt>(null, new MiracleRefreshSoulEvt {
                PlayEffect = gained
            });
            // Runs on every soul notice, whether the value rose, fell or stayed the same.
            MiracleGameManager.Instance.GameUI.UpdateMonsterAltasPointState(1);
        }
    }

    /// <summary>
    /// Mirrors the guild-change handler but stores the camp. The HUD is rebuilt under the same
    /// conditions, and it relies on monstersModel in the same way.
    /// </summary>
    private void OnCmdMonsterCampNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrMonsterCampNtf instance = Serializer.Deserialize<CmdAttrMonsterCampNtf>(stream);
            DebugUtil.Log("OnCmdMonsterCampNtf " + instance.monsterId + " camp " + instance.camp);
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(instance.monsterId)) {
                Singleton<MiracleData>.Instance.monsters[instance.monsterId].camp = instance.camp;
                var monster = Singleton<MiracleData>.Instance.monsters[instance.monsterId];
                if (monster != null && Singleton<MiracleData>.Instance.monsterHud.ContainsKey(instance.monsterId)) {
                    MiracleHudInfo hudInfo = Singleton<MiracleData>.Instance.monstersModel[instance.monsterId].GetComponent<MiracleHudInfo>();
                    if ((null != hudInfo)) {
                        MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                        if (monsterInfo != null) {
                            MiracleGameManager.Instance.AddMonsterHud(monster, hudInfo, monsterInfo);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only stores the shield luck and level. Unlike the level-up reply below, it triggers no UI
    /// refresh here.
    /// </summary>
    private void OnShieldLevelUpNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrShieldDataNtf instance = Serializer.Deserialize<CmdAttrShieldDataNtf>(stream);
            Singleton<MiracleUIShieldData>.Instance.LuckValue = instance.luckyValue;
            Singleton<MiracleUIShieldData>.Instance.ShiledLevel = instance.shieldLevel;
        }
    }

    /// <summary>
    /// Stores the returned luck and level before touching the UI, so the refresh methods below read
    /// the server's values. The panel is refreshed whatever ret is, so a failed upgrade still shows
    /// the current numbers. Only ret == 0 plays the success feedback.
    /// </summary>
    private void OnShieldLevelUpRes(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrShieldLevelUpRes instance = Serializer.Deserialize<CmdAttrShieldLevelUpRes>(stream);
            Singleton<MiracleUIShieldData>.Instance.LuckValue = instance.luckyValue;
            Singleton<MiracleUIShieldData>.Instance.ShiledLevel = instance.shieldLevel;
            // The cost tip appears only for a positive ticket cost. A cost of zero shows nothing.
            if (instance.costTicket > 0) {
                string chatInfo = Singleton<MiracleLanguageManager>.Instance.GetText(20030, instance.costTicket);
                MiracleUIManager.Instance.OpenErrorTips(chatInfo, false);
            }
            // Every step of the chain is checked: the UI must be enabled, the root found, and the
            // shield panel present and active. If any step fails, the UI is left alone.
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo)) {
                var ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (ui != null && ui.m_EnergyShield != null && ui.m_EnergyShield.gameObject.activeSelf) {
                    ui.RefreshState();
                    ui.m_EnergyShield.SetRightInfo();
                    if (instance.ret == 0) {
                        ui.m_EnergyShield.UpgradeSuccess();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Routes by role id. The online hero updates the hero singleton and the head widget; any other
    /// role updates its entry in MiracleData.roles and its HP slider. In both branches a maxShield
    /// of 0 leaves the stored values untouched. A role not in the roles dictionary is ignored.
    /// </summary>
    private void OnRoleShieldNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrRoleShieldNtf instance = Serializer.Deserialize<CmdAttrRoleShieldNtf>(stream);
            if (instance.roleId == Singleton<MiracleHero>.Instance.onLineRoleID) {
                if (instance.maxShield > 0) {
                    // Both shield values are cast to int before storing.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxShield = (int)instance.maxShield;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.CurShield = (int)instance.curShield;
                    MiracleUIGameUI ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                    if (null != ui && null != ui.m_UIHead) {
                        ui.m_UIHead.SetShieldValue();
                    }
                }
            } else {
                MiracleNetRole nr = null;
                if (Singleton<MiracleData>.Instance.roles.TryGetValue(instance.roleId, out nr)) {
                    if (instance.maxShield > 0) {
                        nr.MaxShield = (int)instance.maxShield;
                        nr.CurShield = (int)instance.curShield;
                        // Refreshes the role's slider after both values are set, so it reads the
                        // new maximum and current shield together.
                        Singleton<MiracleData>.Instance.UIUpdateHpSlider(instance.roleId, 0);
                    }
                }
            }
        }
    }

    private void OnMonsterShieldNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrMonsterShieldNtf instance = Serializer.Deserialize<CmdAttrMonsterShieldNtf>(stream);
        }
    }

    private void OnRoleShieldChangedNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrRoleShieldChangedNtf instance = Serializer.Deserialize<CmdAttrRoleShieldChangedNtf>(stream);
            // Change notices carry only the current value. A role therefore needs an earlier full
            // shield notice with a positive maximum before its changes are shown.
            if (instance.roleId == Singleton<MiracleHero>.Instance.onLineRoleID) {
                // Each branch checks the MaxShield of the role it updates. While it is 0, changed
                // notices are not applied.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxShield > 0) {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.CurShield = (int)instance.curShield;
                    MiracleUIGameUI ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                    if (null != ui && null != ui.m_UIHead) {
                        ui.m_UIHead.SetShieldValue();
                    }
                }
            } else {
                MiracleNetRole nr = null;
                if (Singleton<MiracleData>.Instance.roles.TryGetValue(instance.roleId, out nr)) {
                    if (nr.MaxShield > 0) {
                        // The stored maximum is kept, and only the current value is replaced.
                        nr.CurShield = (int)instance.curShield;
                        Singleton<MiracleData>.Instance.UIUpdateHpSlider(instance.roleId, 0);
                    }
                }
            }
        }
    }

    private void OnMonsterShieldChangedNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrMonsterShieldChangedNtf instance = Serializer.Deserialize<CmdAttrMonsterShieldChangedNtf>(stream);
        }
    }

    /// <summary>
    /// Replaces the current icon id and assigns the active-icon list from the message, discarding
    /// whatever list was stored before.
    /// </summary>
    private void OnHeadIconDataNtf(NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrHeadIconDataNtf instance = Serializer.Deserialize<CmdAttrHeadIconDataNtf>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId = instance.currHeadIcon;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveHeadIcons = instance.headIconList;
        }
    }

    /// <summary>
    /// Adds the new icon to the active list only if it is absent, so duplicates never enter the
    /// list. The callback still fires when the icon was already present.
    /// </summary>
    public void OnCmdAttrHeadIconAddNtf(NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrHeadIconAddNtf instance = Serializer.Deserialize<CmdAttrHeadIconAddNtf>(stream);
            // This list is the one assigned by the head-icon data notice, so that notice must have
            // set it before any add notice arrives.
            if(false == Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveHeadIcons.Contains(instance.newHeadIcon)) {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveHeadIcons.Add(instance.newHeadIcon);
            }
            DebugUtil.Log(string.Format("<color=yellow>New Add HeadIconID:{0}</color>", instance.newHeadIcon));
            if (null != MiracleUIHeadPortrait.OnActiveHeadIconCallBack) {
                MiracleUIHeadPortrait.OnActiveHeadIconCallBack.Invoke(instance.newHeadIcon);
            }
        }
    }

    /// <summary>
    /// Updates the changed head icon in every place that caches it: nearby roles, the team leader
    /// and member lists, and the online hero. The team UI is then refreshed if it is open. A role
    /// can match more than one of these places, and each match is updated.
    /// </summary>
    public void OnCmdAttrHeadIconChangeNtf(NetMsg msg) {
        using(MemoryStream stream = new MemoryStream(msg.data)) {
            CmdAttrHeadIconChangeNtf instance = Serializer.Deserialize<CmdAttrHeadIconChangeNtf>(stream);
            // 九屏中的其他玩家
            for (int i = 0; i < Singleton<MiracleData>.Instance.roles.Count; i++) {
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(instance.roleId)) {
                    Singleton<MiracleData>.Instance.roles[instance.roleId].currHeadIconId = instance.currHeadIcon;
                    DebugUtil.Log("更新九屏玩家头像：" + instance.roleId + " headIconId：" + instance.currHeadIcon);
                    break;
                }
            }
            // 队伍中的玩家
            if(Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0) {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count; i++) {
                    if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i].roleId == instance.roleId) {
                        Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i].heaIconID = instance.currHeadIcon;
                        DebugUtil.Log("更新队长头像：" + instance.roleId + " headIconId：" + instance.currHeadIcon);
                        break;
                    }
                }
                if(Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0) {
                    for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++) {
                        if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId == instance.roleId) {
                            Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].heaIconID = instance.currHeadIcon;
                            DebugUtil.Log("更新队员头像：" + instance.roleId + " headIconId：" + instance.currHeadIcon);
                            break;
                        }
                    }
                }
            }
            // Matched by roleID on the hero itself rather than by onLineRoleID. Both callbacks run
            // only for the hero's own change.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == instance.roleId) {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId = instance.currHeadIcon;
                DebugUtil.Log(string.Format("<color=yellow>Change My HeadIconID:{0}</color>", instance.currHeadIcon));
                if (null != MiracleUIHeadPortrait.OnChangeHeadIconCallBack) {
                    MiracleUIHeadPortrait.OnChangeHeadIconCallBack.Invoke();
                }
                if(null != MiracleUIHead.OnHeadIconChangedCallBack) {
                    MiracleUIHead.OnHeadIconChangedCallBack.Invoke();
                }
            }
            // The team events are published only while UITeam02 is active, so they rebuild the
            // open view from the values updated above.
            if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITeam02)) {
                MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());
                MiracleEventCenter.Instance.Publish<MiracleTeamStatusNtfEvt>(null, new MiracleTeamStatusNtfEvt());
            }
        }
    }

    /// <summary>
    /// Processes each skill in the notice. A known skill only gets its new level. An unknown skill
    /// is created, its effects are preloaded, and it joins the auto-cast set unless the player has
    /// untoggled it. A skill not yet on the bar is then slotted and saved. After the loop, the hang
    /// skills are refreshed, auto-cast settings are saved once, and a bind event is published.
    /// </summary>
    void SkillAddNtfMsg(NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdSkillAddNtf data = Serializer.Deserialize<CmdSkillAddNtf>(stream);
            for (int i = 0, len = data.skill.Count; i < len; i++) {
                DtoSkill r = data.skill[i];
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey((int)r.skillId)) {
                    SkillData sd = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[(int)r.skillId];
                    sd.lev = r.skillLevel;
                } else {
                    SkillData new_s = new SkillData();
                    // Data2SkillData builds the stored SkillData from the network record. The new
                    // skill is added before its effects are preloaded from the config row.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Add((int)r.skillId, new_s.Data2SkillData(r));
                    SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo((int)r.skillId);
                    Singleton<ToolHelper>.Instance.PreloadSkillEffect(info);
                    // When the occupation already has an auto-cast set, the skill is added unless
                    // it is already there or is listed in unToggleSkillIds. A null set is left
                    // alone.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)) {
                        HashSet<int> skills = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                        if (skills != null && false == skills.Contains((int)r.skillId) && false == Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Contains((int)r.skillId)) {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation].Add((int)r.skillId);
                        }
                    } else {
                        // A new set is created only when the skill itself is not untoggled. An
                        // untoggled first skill therefore leaves the occupation with no set at
                        // all.
                        if(false == Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Contains((int)r.skillId)) {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, new HashSet<int>());
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation].Add((int)r.skillId);
                        }
                    }
                }
                //添加到技能列表中
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Contains((int)r.skillId)) {
                    // Looks for the first zero among at most the first four slots. If none is
                    // found, index stays 0 and slot 0 is overwritten. For example,
                    // [101,0,0,0,101,0,0,0] gives index 1, and [101,102,103,104] gives index 0.
                    // The assignment at index needs skillList to be non-empty.
                    int index = 0;
                    int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count > 4 ? 4 : Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count;
                    for (int j = 0; j < count; j++) {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[j] == 0) {
                            index = j;
                            break;
                        }
                    }
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[index] = (int)r.skillId;
                    // Every saved column gets the skill at the same index, so each column must
                    // have at least index+1 entries.
                    for (int j = 0; j < Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList.Count; j++) {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList[j].column[index] = (int)r.skillId;
                    }
                    // Mirrors the skill into the slot four positions later when the list is long
                    // enough. In the eight-slot example, index 1 also writes slot 5.
                    if (index + 4 < Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count) {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[index + 4] = (int)r.skillId;
                    }
                    // One save request is sent per newly slotted skill, carrying the whole
                    // skillList together with the current group and column index.
                    CmdSkillSaveColumnReq saveSkill = new CmdSkillSaveColumnReq();
                    for (int j = 0; j < Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count; j++) {
                        saveSkill.column.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[j]);
                    }
                    saveSkill.group = Singleton<MiracleHero>.Instance.OnLineHeroRole.group;
                    saveSkill.index = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnListIndex;
                    byte[] column = Message<SkillSaveColumnMessage>.Instance.GetData(saveSkill);
                    NetClient.Instance.SendData(column);
                }
            }
            // These run once after all skills are processed, not once per skill.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.RefreshHangSkills();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.SaveAutoCastSkills();
            MiracleEventCenter.Instance.Publish<MiracleSkillBindBtnEvent>(null, new MiracleSkillBindBtnEvent());
        }
    }

    /// <summary>
    /// A nonzero roleId means a player cast; the online hero's own id falls through with no effect
    /// here. A roleId of 0 means a monster cast, identified by monsterId. An unknown skill id
    /// returns before any lookup.
    /// </summary>
    void SkillPrepareNtfMsg(NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdSkillPrepareNtf data = Serializer.Deserialize<CmdSkillPrepareNtf>(stream);
            SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo((int)data.skillId);
            if (info == null) return;
            Transform role = null;
            if (data.roleId != 0) {
                if (data.roleId != Singleton<MiracleHero>.Instance.onLineRoleID) {
                    if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(data.roleId)) {
                        role = Singleton<MiracleData>.Instance.rolesModel[data.roleId];
                    } else {
                        // A missing model is only logged; role stays null and the visual steps are
                        // skipped.
                        DebugUtil.LogError("Can't find Role Id = " + data.roleId);
                    }
                    if (null != role) {
                        MiraclePlayerSkillController controller = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerSkillController>(role.gameObject);
                        if (null != controller) {
                            // The pre-cast audio plays only when a skill controller is found, and
                            // it plays after the attack starts.
                            controller.Attack((int)data.skillId);
                            MiracleAudioManager.Instance.PlaySkillAudio(info.preAudioId);
                        }
                        // The particle controller is looked up separately, so particles can play
                        // without a skill controller. Pre and attack particles for other players
                        // are suppressed while isShieldNetPlayer is set.
                        MiraclePlayerParticleController particleController = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerParticleController>(role.gameObject);
                        if (particleController != null) {
                            if (data.roleId != Singleton<MiracleHero>.Instance.onLineRoleID) {
                                if (!MiracleGameManager.Instance.isShieldNetPlayer) {
                                    particleController.InstantiateCharacterPreParticle(info);
                                }
                            }
                            if (data.roleId != Singleton<MiracleHero>.Instance.onLineRoleID) {
                                if (!MiracleGameManager.Instance.isShieldNetPlayer) {
                                    particleController.InstantiateCharacterAtkParticle(info);
                                }
                            } else {
                                if (info.triggerType == SkillTriggerType.SkillTriggerType_Buff) {
                                    particleController.InstantiateCharacterAtkParticle(info);
                                }
                            }
                        }
                    }
                }
            } else {
                //Monster释放技能
                if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(data.monsterId)) {
                    role = Singleton<MiracleData>.Instance.monstersModel[data.monsterId];
                    if (null != role) {
                        // quakeId and quakeDelayTime are parallel semicolon-separated lists paired
                        // by position. For example, "3;7" with "200;500" plays quake 3 after 0.2 s
                        // and quake 7 after 0.5 s, each only if in range. If the counts differ, an
                        // error is logged and no quake plays, but the attack still runs. An entry
                        // that fails to parse becomes 0 and is looked up as id 0.
                        string quakeID = info.quakeId;
                        if (!string.IsNullOrEmpty(quakeID)) {
                            string quakeDelayTime = info.quakeDelayTime;
                            string[] quakeIDArray = quakeID.Split(';');
                            string[] quakeDelayTimeArray = quakeDelayTime.Split(';');
                            if (quakeIDArray.Length != quakeDelayTimeArray.Length) {
                                DebugUtil.LogError("quake id 's count != quake delay time 's count!!!!");
                            } else {
                                for (int i = 0; i < quakeIDArray.Length; i++) {
                                    int tmpQuakeID = 0;
                                    int.TryParse(quakeIDArray[i], out tmpQuakeID);
                                    int tmpQuakeDelayTime = 0;
                                    int.TryParse(quakeDelayTimeArray[i], out tmpQuakeDelayTime);
                                    QuakeInfo quakeInfo = InfoMgr<QuakeInfo>.Instance.GetInfo(tmpQuakeID);
                                    if (quakeInfo != null) {

                                        switch (quakeInfo.target) {
                                            case Proto.AffectTargetType.AffectTargetType_All:
                                                // Range is scaled by 0.0001 and delay by 0.001. A
                                                // range of 50000 means 5 world units, and the
                                                // distance is measured from the caster to m_player.
                                                // Both listed target types use the same test, and
                                                // any other target type plays no quake.
                                                if (Vector3.Distance(role.position, MiracleGameManager.Instance.m_player.position) < quakeInfo.range * 0.0001f)
                                                {
                                                    MiracleCameraQuakeController.Instance.PlayCameraQuake(tmpQuakeDelayTime * 0.001f, tmpQuakeID);
                                                }
                                                break;
                                            case Proto.AffectTargetType.AffectTargetType_SelfAndEnemy:
                                                if (Vector3.Distance(role.position, MiracleGameManager.Instance.m_player.position) < quakeInfo.range * 0.0001f)
                                                {
                                                    MiracleCameraQuakeController.Instance.PlayCameraQuake(tmpQuakeDelayTime * 0.001f, tmpQuakeID);
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        MiracleMonsterSkillController controller = Singleton<ToolHelper>.Instance.GetComponent<MiracleMonsterSkillController>(role.gameObject);
                        if (null != controller) {
                            // Audio plays before the attack in the monster branch, the reverse of
                            // the player branch.
                            MiracleAudioManager.Instance.PlaySkillAudio(info.preAudioId);
                            controller.Attack((int)data.skillId);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays a monster's pre-cast: optional camera quakes, attack toward a target point, turning to
    /// face the target, and pre-cast particles. It returns early when the skill config is missing,
    /// monsterId is 0 or the target is null. An unknown monster id does nothing.
    /// </summary>
    void SkillMonsterPrepareNtfMsg(NetMsg msg) {
        using (MemoryStream stream = new MemoryStream(msg.data)) {
            CmdSkillMonsterPrepareNtf instance = Serializer.Deserialize<CmdSkillMonsterPrepareNtf>(stream);
            SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(instance.skillId);
            if (info == null) return;
            if (instance.monsterId == 0) {
                return;
            }
            if (instance.target == null) {
                return;
            }
            Transform role = null;
            Transform target = null;
            if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(instance.monsterId)) {
                role = Singleton<MiracleData>.Instance.monstersModel[instance.monsterId];
                if (null != role) {
                    // Same quake parsing, scaling and range rules as the monster branch of
                    // SkillPrepareNtfMsg.
                    string quakeID = info.quakeId;
                    if (!string.IsNullOrEmpty(quakeID)) {
                        string quakeDelayTime = info.quakeDelayTime;
                        string[] quakeIDArray = quakeID.Split(';');
                        string[] quakeDelayTimeArray = quakeDelayTime.Split(';');
                        if (quakeIDArray.Length != quakeDelayTimeArray.Length) {
                            DebugUtil.LogError("quake id 's count != quake delay time 's count!!!!");
                        } else {
                            for (int i = 0; i < quakeIDArray.Length; i++) {
                                int tmpQuakeID = 0;
                                int.TryParse(quakeIDArray[i], out tmpQuakeID);
                                int tmpQuakeDelayTime = 0;
                                int.TryParse(quakeDelayTimeArray[i], out tmpQuakeDelayTime);
                                QuakeInfo quakeInfo = InfoMgr<QuakeInfo>.Instance.GetInfo(tmpQuakeID);
                                if (quakeInfo != null) {

                                    switch (quakeInfo.target) {
                                        case Proto.AffectTargetType.AffectTargetType_All:
                                            if (Vector3.Distance(role.position, MiracleGameManager.Instance.m_player.position) < quakeInfo.range * 0.0001f)
                                            {
                                                MiracleCameraQuakeController.Instance.PlayCameraQuake(tmpQuakeDelayTime * 0.001f, tmpQuakeID);
                                            }
                                            break;
                                        case Proto.AffectTargetType.AffectTargetType_SelfAndEnemy:
                                            if (Vector3.Distance(role.position, MiracleGameManager.Instance.m_player.position) < quakeInfo.range * 0.0001f)
                                            {
                                                MiracleCameraQuakeController.Instance.PlayCameraQuake(tmpQuakeDelayTime * 0.001f, tmpQuakeID);
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                    }
                    MiracleMonsterSkillController controller = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterSkillController>(role.gameObject);
                    MiracleMonsterParticleController particleController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterParticleController>(role.gameObject);
                    if (null != controller) {
                        MiracleAudioManager.Instance.PlaySkillAudio(info.preAudioId);
                        // The server's target position is converted to client space and set as
                        // EndPos before Attack, so the attack starts with its end point already
                        // set.
                        var pos = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(instance.target.posX, instance.target.posY));
                        controller.EndPos = pos;
                        controller.Attack(instance.skillId);
                    }
                    //朝向技能释放目标
                    if (instance.target.roleId != 0) {
                        if (instance.target.roleId == Singleton<MiracleHero>.Instance.onLineRoleID) {
                            target = MiracleGameManager.Instance.m_player;
                            FightLookatTarget(role, target, info.isAutoTurn == 0 ? false : true);
                        } else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(instance.target.roleId)) {
                            target = Singleton<MiracleData>.Instance.rolesModel[instance.target.roleId];
                            FightLookatTarget(role, target, info.isAutoTurn == 0 ? false : true);
                        } else {
                            DebugUtil.LogError("Can't find Role Id = " + instance.target.roleId);
                        }
                    } else if (instance.target.monsterId != 0) {
                        if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(instance.target.monsterId)) {
                            target = Singleton<MiracleData>.Instance.monstersModel[instance.target.monsterId];
                            FightLookatTarget(role, target, info.isAutoTurn == 0 ? false : true);
                        } else {
                            DebugUtil.LogError("Can't find Monster Id = " + instance.target.monsterId);
                        }
                    } else {
                        // This branch leaves target null, as do the failed lookups above.
                        var pos = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(instance.target.posX, instance.target.posY));
                        FightLookatTarget(role, pos, true);
                    }

                    if (null != particleController) {
                        // The list holds the single resolved target, which is null in the position
                        // case or when a lookup failed.
                        List<Transform> targets = new List<Transform>();
                        targets.Add(target);
                        // Only during isInEvent04 does isShieldNetPlayer suppress the pre-cast
                        // particles. Otherwise they always spawn.
                        if (MiracleGameManager.Instance.isInEvent04) {
                            if (!MiracleGameManager.Instance.isShieldNetPlayer) {
                                particleController.InstantiateCharacterPreParticle(info, targets);
                            }
                        } else {
                            particleController.InstantiateCharacterPreParticle(info, targets);
                        }
                    }
                }
            }
        }
    }
}
