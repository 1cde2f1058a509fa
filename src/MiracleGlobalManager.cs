/*
 * Handles server notifications about character and monster attributes. Each handler wraps the
 * message bytes in a MemoryStream and reads one protobuf message with ProtoBuf's Serializer. It
 * then writes the new values into shared singleton state: the online hero's role in MiracleHero,
 * and the role and monster dictionaries in MiracleData. After that it refreshes the affected UI,
 * effects and HUD text, and publishes MiracleEventCenter events so other systems can react. Most
 * handlers first decide whether the id belongs to the local hero or to another tracked role or
 * monster. Stored values are written before the refresh calls, so those calls read the new data.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;

using Net;
using Proto;
using ProtoBuf;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour {

    #region 属性

    /// <summary>
    /// Applies a level notification. For the local hero it stores the level, raises level-related
    /// events, refreshes the UI and plays effects. For another known role it only stores the level
    /// and plays an upgrade particle on its model. Ids found in neither place are ignored.
    /// </summary>
    private void RoleLevelNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrRoleLevelNtf req = Serializer.Deserialize<CmdAttrRoleLevelNtf>(stream);

            if (req.roleId == Singleton<MiracleHero>.Instance.onLineRoleID) 
            {
                // Publishes the time event at most once: the break stops the scan at the first
                // entry whose lvMin is at or below the new level. For example, entries with lvMin
                // 30 and 50 and a new level of 40 publish once; a new level of 20 publishes
                // nothing.
                foreach (MiracleEventInfo minfo in InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values)
                {
                    if (minfo.lvMin <= req.level)
                    {
                        MiracleEventCenter.Instance.Publish<MiracleEventTimeEvt>(null, null);
                        break;
                    }
                }

                // The old level is kept so the later steps can tell whether the level really
                // changed and which thresholds were crossed. A repeated notification carrying the
                // same level still runs the general refresh steps.
                uint before = Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.level = req.level;
                // New-guide conditions are checked against the new level, which is passed as an
                // int.
                MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.Level, (int)req.level));
                
                if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
                {
                    MiracleGameManager.Instance.GameUI.m_EventTips.NewSplitTime();
                }

                // True only when the level actually moved; for example, before 10 and req.level
                // 11. Only then are the level timestamp, the equipment attributes for the hero's
                // occupation and the SDK role report refreshed.
                if(before != Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    //更新自己的等级装备
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.roleLevlTime = Singleton<MiracleTime>.Instance.CurServerTime;
                    Singleton<ToolHelper>.Instance.UpdateHeroEquipAttr(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);

                    SDKController.Instance.Unity2SDK_RoleInfo("0", null);
                }

                // UnityEngine.Object's bool conversion also treats a destroyed controller as
                // absent.
                if (OnLineControler.Instance)
                {
                    OnLineControler.Instance.ShowOlineMonsterList();
                }

                // The level-up text (text entry 748, filled with the display name of the new
                // level) and the particle effects only appear when a player object exists in the
                // scene.
                if (null != MiracleGameManager.Instance.m_player)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(748, Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)req.level)));
                    if (MiracleGameManager.Instance.m_player != null)
                    {
                        //播放粒子升级特效
                        MiracleGameManager.Instance.MainPlayerParticleController.InstantiateUpgradeParticle(1, MiracleGameManager.Instance.m_player, true);

                        if (MiracleUIManager.Instance != null)
                        {
                            MiracleUIManager.Instance.CreateLevelUpParticle();
                        }
                    }
                }

                // These events are published whether or not the level changed, so their listeners
                // must cope with repeated notifications.
                MiracleEventCenter.Instance.Publish<MiracleAimGuideLevelUpEvt>(null, new MiracleAimGuideLevelUpEvt());
                MiracleEventCenter.Instance.Publish<MiracleRoleLevelEvt>(null, new MiracleRoleLevelEvt());
                MiracleEventCenter.Instance.Publish<MiracleAimGuideEvt>(null, new MiracleAimGuideEvt());
                MiracleEventCenter.Instance.Publish<MiracleFunctionStartEvt>(null, new MiracleFunctionStartEvt());

                MiracleEventCenter.Instance.Publish<MiracleShopEvt>(null, new MiracleShopEvt());
                MiracleEventCenter.Instance.Publish<MiracleAwardEvt>(null, new MiracleAwardEvt());
                MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_LevelUp);

                // GameUI is checked before the player-info tip state and equipment-wear tips are
                // updated, because the level notification can arrive before the game UI exists.
                if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null)
                {
                    MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                    if(Singleton<MiracleUIPreferenceMessage>.Instance != null)
                    {
                        Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
                    }
                    MiracleGameManager.Instance.GameUI.m_EquipWearTips.LvUpChangeEquipState();
                }

                //刷新武器升级任务,飞升任务，特殊任务（进入地下城15级任务
                if(Singleton<MiracleHero>.Instance.OnLineHeroRole.level == (uint)102 
                   || Singleton<MiracleHero>.Instance.OnLineHeroRole.level == (uint)115
                   || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.IsHaveUnLockTask())
                {
                    // A task refresh runs only when the new level is exactly 102 or 115, or when
                    // the hero's task data reports an unlockable task.
                    if (null != MiracleTaskManager.Instance)
                    {
                        MiracleTaskManager.Instance.RefreshTasks(false);
                    }
                }

                // UpdateParterRedPoint is a delegate field, so it is null-checked before it is
                // invoked.
                if(MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.UpdateParterRedPoint != null)
                {
                    MiracleGameManager.Instance.GameUI.UpdateParterRedPoint();
                }

                if(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CollectionCard))
                {
                    MiracleGameManager.Instance.GameUI.UpdateMonsterAltasPointState(3);
                }

                // The threshold is read from const entry 375 and parsed as an int; int.Parse
                // throws if that entry is not an integer.
                int level = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata);
                // This fires only on the notification that crosses the threshold. With a threshold
                // of 20, going from 19 to 20 moves the unsent sessions into SessionList once.
                // Later level-ups have before >= 20, so level > before fails and nothing moves
                // again.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= level && level > before)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.SessionList.AddRange(Singleton<MiracleHero>.Instance.OnLineHeroRole.UnSendSessionList);
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.UnSendSessionList.Clear();
                }
                // Collects the distinct runeGridLevel values from the rune grid table, so that a
                // level which unlocks rune grids can be recognised.
                Dictionary<int, RuneGridInfo> runeDic = InfoMgr<RuneGridInfo>.Instance.InfoDic;
                {
                    List<int> levelList = new List<int>();
                    foreach (KeyValuePair<int, RuneGridInfo> kvp in runeDic)
                    {
                        if (!levelList.Contains(kvp.Value.runeGridLevel))
                        {
                            levelList.Add(kvp.Value.runeGridLevel);
                        }
                    }

                    for (int i = 0; i < levelList.Count; i++)
                    {
                        // The rune UI is refreshed only if it is alive and active in the hierarchy
                        // and the new level equals one of the grid levels; the break keeps it to a
                        // single refresh.
                        if (levelList[i] == req.level && MiracleUIRuneControler.Instance && MiracleUIRuneControler.Instance.gameObject.activeInHierarchy)
                        {
                            MiracleUIRuneControler.Instance.RefreshRuneItemData();
                            break;
                        }
                    }

                    // While hanging is active, a log line built from text entry 1341, the current
                    // hang time and the new level is appended to the hanger's record list.
                    if (MiracleHangerControl.Instance.IsHanging)
                    {
                        string _recordRtext = Singleton<MiracleLanguageManager>.Instance.GetText(1341, MiracleHangerControl.Instance.CurTime(), Singleton<MiracleHero>.Instance.OnLineHeroRole.level.ToString());
                        MiracleHangerControl.Instance.AddRecordList(_recordRtext);
                    }

                    // Exact equality means the settings event fires only on the level-up that
                    // lands on NeedFunctionPushLv, not on later levels.
                    if (MiracleHangerControl.Instance.NeedFunctionPushLv == Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        MiracleEventCenter.Instance.Publish<MiracleSettingActive>(null, null);
                    }
                }
            }
            //其他玩家或者宠物的升级特效
            else if (Singleton<MiracleData>.Instance.roles.ContainsKey(req.roleId)) 
            {
                // Another player's or pet's level is stored first; the particle then plays only if
                // that role has a model whose GameObject is currently active.
                Singleton<MiracleData>.Instance.roles[req.roleId].level = req.level;
                if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(req.roleId) && Singleton<MiracleData>.Instance.rolesModel[req.roleId].gameObject.activeSelf)
                {
                    Singleton<ToolHelper>.Instance.GetComponent<MiracleParticleController>(Singleton<MiracleData>.Instance.rolesModel[req.roleId].gameObject).InstantiateUpgradeParticle(1, Singleton<MiracleData>.Instance.rolesModel[req.roleId], true);
                }
            }
        }


    }

    /// <summary>
    /// Copies the base attribute block into the local hero and derives bossFlag from bit value 32
    /// of attr.flag. bossFlag is true when that bit is clear; for example, flag 33 has the bit set
    /// and gives false, while flag 1 gives true. Listeners are then told through
    /// MiracleRoleTransInfoUpdata.
    /// </summary>
    private void RoleBaseAttrNtfMsg(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrBaseNtf req = Serializer.Deserialize<CmdAttrBaseNtf>(stream);

            //公共属性存储
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Data2MiracleRole(req.attr);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.bossFlag = ((req.attr.flag & 32u) == 0);

            DebugUtil.Log("<color=yellow>MiracleHero.Instance.OnLineHeroRole.bossFlag</color>:" + Singleton<MiracleHero>.Instance.OnLineHeroRole.bossFlag);
            MiracleEventCenter.Instance.Publish<MiracleRoleTransInfoUpdata>(null, new MiracleRoleTransInfoUpdata());
        }
    }

    /// <summary>
    /// Applies the combat attribute block to the local hero. It shows a power-change popup, toggles
    /// the low-HP breathing effect and refreshes the head info and player-info panel. It returns at
    /// once if no hero role exists yet.
    /// </summary>
    private void RolePKAttrNtfMsg(NetMsg msg)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return;
        }

        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrPkNtf req = Serializer.Deserialize<CmdAttrPkNtf>(stream);

            // The power difference is taken against the stored battlepoint before req.attr is
            // copied in. islegit records that the power changed so the attribute panel can be
            // refreshed later. No popup is shown before isEnterGame is set.
            bool islegit = false;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame && Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint != req.attr.power)
            {
                islegit = true;
                MiracleUIManager.Instance.OpenPowerBattleAdd(req.attr.power - Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint);
            }

            //公共属性存储
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Data2MiracleRole(req.attr);

            // HP is expressed as a fraction of max HP through float division. For example, CurHp
            // 150 and MaxHp 1000 give 0.15, which starts the breathing effect if it is below
            // BloodBreathValue. If MaxHp is 0 the result is infinity or NaN, both comparisons fail
            // and the effect is stopped.
            float curHp = Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp / (float)Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp;
            if (curHp > 0 && curHp < Singleton<MiracleData>.Instance.BloodBreathValue && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                // BloodBreath passes its target to the callback, which may receive null, so each
                // branch checks x before it starts or stops the effect.
                MiracleGameManager.Instance.BloodBreath((x) =>
                {
                    if (x != null)
                    {
                        x.PlayBreathing();
                    }
                });
            }
            else
            {
                MiracleGameManager.Instance.BloodBreath((x) =>
                {
                    if (x != null)
                    {
                        x.StopPlayBreathing();
                    }
                });
            }

            // The head-info event is only built when something is subscribed to it.
            if (MiracleEventCenter.Instance.ContainsHandlers(typeof(MiracleUpdateHeadInfo)))
            {
                MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo(true));
            }

            // Point and attribute events are only published while the player-info panel is open.
            // The point event fires when the message's allBasePoint differs from the stored point;
            // the attribute event fires when power changed.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
            {
                if (req.attr.allBasePoint - Singleton<MiracleHero>.Instance.OnLineHeroRole.point != 0)
                {
                    MiracleEventCenter.Instance.Publish<MiracleRolePointInfo>(null, new MiracleRolePointInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.point));
                }
                if (islegit)
                {
                    MiracleEventCenter.Instance.Publish<MiracleRoleAttr>(null, new MiracleRoleAttr());
                }
            }
        }
    }

    /// <summary>
    /// Applies an HP change to a role. It stores the new current HP, refreshes the HP sliders for
    /// roles other than the local hero, and shows floating numbers for damage-over-time or healing
    /// buffs and for direct heals on the local hero.
    /// </summary>
    private void RoleHpChangedNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrRoleHpChangedNtf req = Serializer.Deserialize<CmdAttrRoleHpChangedNtf>(stream);

            // Stored before any slider refresh so the sliders read the new HP.
            Singleton<MiracleData>.Instance.SetCurPlayerHP(req.roleId, req.curHp);

            //更新ui中的目标血量
            if (req.roleId != Singleton<MiracleHero>.Instance.onLineRoleID && MiracleGameManager.Instance.m_player != null)
            {
                MiracleMainCharacterSkillController mainCharacterSkillController = MiracleGameManager.Instance.MainCharacterSkillController;
                if (mainCharacterSkillController != null && mainCharacterSkillController.Target != null && req.roleId == mainCharacterSkillController.Target.id)
                {
                    MiracleGameManager.Instance.GameUI.m_UIRoleHead.SetHpSliderValue(req.roleId, 0);
                }
                Singleton<MiracleData>.Instance.UIUpdateHpSlider(req.roleId, 0);
            }

            //回血或者持续回血
            if(req.buffId > 0)
            {
                //更新ui中的目标血量
                if (req.roleId != Singleton<MiracleHero>.Instance.onLineRoleID && MiracleGameManager.Instance.m_player != null)
                {
                    MiracleMainCharacterSkillController mainCharacterSkillController = MiracleGameManager.Instance.MainCharacterSkillController;
                    if (mainCharacterSkillController != null && mainCharacterSkillController.Target != null && req.roleId == mainCharacterSkillController.Target.id)
                    {
                        Singleton<MiracleData>.Instance.UIUpdateHpSlider(req.roleId, 0);
                    }
                }

                BuffInfo bInfo = InfoMgr<BuffInfo>.Instance.GetInfo((int)req.buffId);
                if (bInfo != null && bInfo.dotNumberType > 0)
                {
                    switch (bInfo.dotNumberType)
                    {
                        case 1:
                            HUDText htDot;
                            // HUD text is only shown for roles that have a HUD entry and a HUDText
                            // component on it.
                            if (Singleton<MiracleData>.Instance.playerHud.ContainsKey(req.roleId))
                            {
                                htDot = Singleton<MiracleData>.Instance.playerHud[req.roleId].GetComponent<HUDText>();
                                if (null != htDot)
                                {
                                    htDot.Add("rs " + req.changedHp, Color.white, 0, HUDRoot.DemageFontType.dot);
                                }
                            }
                            break;
                        case 2:
                            HUDText htZiDong;

                            if (Singleton<MiracleData>.Instance.playerHud.ContainsKey(req.roleId))
                            {
                                htZiDong = Singleton<MiracleData>.Instance.playerHud[req.roleId].GetComponent<HUDText>();
                                if (null != htZiDong)
                                {
                                    htZiDong.Add("zd " + req.changedHp, Color.white, 0, HUDRoot.DemageFontType.dot);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            //直接回血
            if (req.headTips && req.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID && req.changedHp > 0)
            {
                HUDText htZhiJie;
                if (Singleton<MiracleData>.Instance.playerHud.ContainsKey(req.roleId))
                {
                    htZhiJie = Singleton<MiracleData>.Instance.playerHud[req.roleId].GetComponent<HUDText>();

                    if (null != htZhiJie)
                    {
                        htZhiJie.Add("+" + req.changedHp, Color.white, 0, HUDRoot.DemageFontType.green);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Handles a power notification for the local hero. It shows the gain or loss popup once the
    /// hero has entered the game, then stores the new value and refreshes the head displays.
    /// </summary>
    private void PowerNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrPowerNtf req = Serializer.Deserialize<CmdAttrPowerNtf>(stream);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                // The difference must be computed before battlepoint is overwritten on the next
                // line. For example, stored 5000 and req.power 5300 show +300.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame && Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint != req.power)
                {
                    MiracleUIManager.Instance.OpenPowerBattleAdd(req.power - Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint);
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint = (uint)req.power;

                //战斗力 所有角色模型的头顶显示、其他玩家的工会称号和军锐阵营称号
                MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo());
            }
        }
    }

    /// <summary>
    /// Stores both current and max HP for the role id in the message, with no UI refresh.
    /// </summary>
    private void RoleHpNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrRoleHpNtf req = Serializer.Deserialize<CmdAttrRoleHpNtf>(stream);

            //公共属性存储
            Singleton<MiracleData>.Instance.SetPlayerHp(req.roleId, req.curHp, req.maxHp);
        }
    }

    /// <summary>
    /// The MP values are always stored under the local hero's id.
    /// </summary>
    private void RoleMpNtf(NetMsg msg)
    {

        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrRoleMpNtf req = Serializer.Deserialize<CmdAttrRoleMpNtf>(stream);

            //公共属性存储
            Singleton<MiracleData>.Instance.SetPlayerMP(Singleton<MiracleHero>.Instance.onLineRoleID, req.curMp, req.maxMp);


        }
    }

    /// <summary>
    /// Applies an HP change to a monster. It stores HP and refreshes its slider, then either runs
    /// the death path or shows a damage-over-time number. Unknown monster ids end the handler at
    /// once.
    /// </summary>
    private void MonsterHpChangedNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrMonsterHpChangedNtf req = Serializer.Deserialize<CmdAttrMonsterHpChangedNtf>(stream);

            if (!Singleton<MiracleData>.Instance.monsters.ContainsKey(req.monsterId)) {
                return;
            }

            // HP is stored before the slider refresh and before isMonsterDie is read, so both see
            // the new value.
            Singleton<MiracleData>.Instance.SetCurMonsterHp(req.monsterId, req.curHp);
            Singleton<MiracleData>.Instance.UIUpdateHpSlider(req.monsterId, 0);

            //怪物死亡的处理
            MiracleMonster info = Singleton<MiracleData>.Instance.monsters[req.monsterId];
            if (info != null)
            {
                // On death the skill controller on the monster's model plays its death, and the
                // name HUD is hidden. The model is looked up in monstersModel with the same id.
                if (info.isMonsterDie)
                {
                    Transform target = Singleton<MiracleData>.Instance.monstersModel[req.monsterId];
                    MiracleMonsterSkillController controller = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterSkillController>(target.gameObject);
                    controller.Die(0, info.confId);

                    //死亡删除怪物名称
                    MiracleHudInfo m_TargetHudInfo = target.GetComponent<MiracleHudInfo>();
                    m_TargetHudInfo.mIsVisible = false;
                }

                //持续减血
                else if (req.buffId > 0)
                {

                    BuffInfo bInfo = InfoMgr<BuffInfo>.Instance.GetInfo((int)req.buffId);
                    if (bInfo != null && bInfo.dotNumberType > 0)
                    {
                        switch (bInfo.dotNumberType)
                        {
                            case 1:
                                HUDText htRS;
                                if (Singleton<MiracleData>.Instance.monsterHud.ContainsKey(req.monsterId))
                                {
                                    htRS = Singleton<MiracleData>.Instance.monsterHud[req.monsterId].GetComponent<HUDText>();
                                    if (null != htRS)
                                    {
                                        htRS.Add("rs " + req.changedHp, Color.white, 0, HUDRoot.DemageFontType.dot);
                                    }
                                }
                                break;
                            case 2:
                                HUDText ht;

                                if (Singleton<MiracleData>.Instance.monsterHud.ContainsKey(req.monsterId))
                                {
                                    ht = Singleton<MiracleData>.Instance.monsterHud[req.monsterId].GetComponent<HUDText>();
                                    if (null != ht)
                                    {
                                        ht.Add("zd " + req.changedHp, Color.white, 0, HUDRoot.DemageFontType.dot);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Updates only the max HP of a tracked monster, looked up in monsters by the message's
    /// monsterId; unknown ids are ignored.
    /// </summary>
    private void MonsterHpNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrMonsterHpNtf req = Serializer.Deserialize<CmdAttrMonsterHpNtf>(stream);

            //公共属性存储
            uint monsterConfId = req.monsterId;
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monsterConfId))
            {
                MiracleMonster info = Singleton<MiracleData>.Instance.monsters[monsterConfId];
                info.MaxHp = (int)req.maxHp;
            }
        }
    }

    /// <summary>
    /// Applies a guild change. Another tracked role gets its guild id and name, and its guild job
    /// is reset to 0. For the local hero, the guild id and name are set and, while it is in a
    /// guild, its own member entry is updated too. The head info for the id is refreshed in every
    /// case.
    /// </summary>
    private void GuildChangeNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrRoleGuildNtf req = Serializer.Deserialize<CmdAttrRoleGuildNtf>(stream);

            //更改玩家的城镇数据
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(req.roleId))
            {
                Singleton<MiracleData>.Instance.roles[req.roleId].guildId = req.guildUid;
                Singleton<MiracleData>.Instance.roles[req.roleId].guildName = Singleton<ToolHelper>.Instance.ConvertByteToString(req.guildName);
                Singleton<MiracleData>.Instance.roles[req.roleId].guildJob = 0;
            }
            else if (req.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                if(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    GuildMemberInfo memberInfo = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(want => want.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);

                    if (memberInfo != null)
                    {
                        memberInfo.name = req.guildName;
                    }
                }

                Singleton<MiracleHero>.Instance.OnLineHeroRole.guildId = req.guildUid;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.guildName = Singleton<ToolHelper>.Instance.ConvertByteToString(req.guildName);
            }
            //更改头顶信息
            MiracleGameManager.Instance.UpdateHudInfo(req.roleId);

        }
    }

    /// <summary>
    /// Stores the server's select-disable flag on a tracked monster; ids not in monsters are
    /// ignored.
    /// </summary>
    private void ChangeMonsterSelectNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrMonsterDisableSelectNtf req = Serializer.Deserialize<CmdAttrMonsterDisableSelectNtf>(stream);

            //公共属性存储
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(req.monsterId))
            {
                MiracleMonster info = Singleton<MiracleData>.Instance.monsters[req.monsterId];
                info.isDisSelect = req.disableSelect;
            }
        }
    }

    /// <summary>
    /// Applies an occupation grade upgrade. The local hero gets the new grade, the transfer
    /// handling, guide and tip refreshes. Another tracked role gets its grade and equipment slots
    /// updated and its model rebuilt.
    /// </summary>
    private void AttrOccupationUpgradeNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrOccupationUpgradeNtf req = Serializer.Deserialize<CmdAttrOccupationUpgradeNtf>(stream);

            if (req.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                // The grade is stored before OnMiracleTransferOccupation and the guide event, so
                // both see the new grade.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade = (int)req.grade;
                OnMiracleTransferOccupation(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe = false;

                MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.CommitTranfer, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade));
                MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
                {
                    MiracleUIPlayerInfo uIplayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                    if (uIplayerInfo != null)
                    {
                        uIplayerInfo.RefreshPlayerTipState();
                        MiracleUIRoleDataInfo _roleData = uIplayerInfo.m_RoleData;
                        _roleData.HeadTipCheck();
                    }
                }
            }
            else if (Singleton<MiracleData>.Instance.roles.ContainsKey(req.roleId))
            {
                MiracleNetRole role = Singleton<MiracleData>.Instance.roles[req.roleId];
                role.occupationGrade = (int)req.grade;

                //装备数据更新
                for (int i = 0; i < role.mapRoleBodyEquips.Count; i++)
                {
                    uint pos = role.mapRoleBodyEquips[i].pos;
                    int index = req.pos.IndexOf(pos);
                    if (index != -1)
                    {
                        uint infoId = req.infoId[index];
                        role.mapRoleBodyEquips[i].infoId = (int)infoId;
                    }
                    else
                    {
                        role.mapRoleBodyEquips[i].infoId = 0;
                    }
                }
                // The net player is rebuilt after the equipment ids are rewritten, so the new
                // model shows the new gear.
                MiracleGameManager.Instance.CreateNetPlayer(role);
            }
        }
    }

    /// <summary>
    /// Stores the server level on the hero, if one exists, and notifies team status listeners. Data
    /// for the lucky-round panel is reloaded only when that panel is open.
    /// </summary>
    private void OnCmdAttrServerLevelNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrServerLevelNtf req = Serializer.Deserialize<CmdAttrServerLevelNtf>(stream);

            if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel = req.level;

                MiracleEventCenter.Instance.Publish<MiracleTeamStatusNtfEvt>(null, new MiracleTeamStatusNtfEvt());
                if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILuckyRound))
                {
                    Singleton<MiracleUILuckyRoundData>.Instance.ReadActivityCommentOldData();
                }
            }
        }
    }

    /// <summary>
    /// Records the boss ownership flag globally, then shows or clears the busy label in the owning
    /// role's HUD. The local hero uses the main player HUD; other roles use the HUD on their model,
    /// if one is tracked.
    /// </summary>
    private void OnCmdAttrBossBelongFlagUpdateNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrBossBelongFlagUpdateNtf req = Serializer.Deserialize<CmdAttrBossBelongFlagUpdateNtf>(stream);
            Transform target = null;
            // Set for every notification, whichever role it names.
            Singleton<MiracleData>.Instance.CurrentBoosBelongState = req.bossBelongFlag;

            //设置自己Boss的归属忙碌状态
            if (req.roleId == Singleton<MiracleHero>.Instance.onLineRoleID && MiracleGameManager.Instance.MainPlayerHudInfo != null)
            {
                // The label is text entry 1117 when the flag is set and an empty string when it is
                // cleared. SetBoosBelong receives the flag as well.
                string busyState = "";
                if (req.bossBelongFlag)
                {
                    busyState = Singleton<MiracleLanguageManager>.Instance.GetText(1117);
                }
                MiracleGameManager.Instance.SetBoosBelong(Singleton<MiracleHero>.Instance.onLineRoleID, busyState, req.bossBelongFlag, MiracleGameManager.Instance.MainPlayerHudInfo);
            }
            //设置别人的Boss归属忙碌状态
            else if (Singleton<MiracleData>.Instance.rolesModel.TryGetValue(req.roleId, out target))
            {
                MiracleHudInfo m_HudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(target.gameObject);
                if (m_HudInfo != null)
                {
                    string busyState = "";
                    if (req.bossBelongFlag)
                    {
                        busyState = Singleton<MiracleLanguageManager>.Instance.GetText(1117);
                    }
                    MiracleGameManager.Instance.SetBoosBelong(req.roleId, busyState, req.bossBelongFlag, m_HudInfo);
                }
            }
        }
    }

    /// <summary>
    /// Stores honor experience. A gain is announced as a notice chat message and a tip, and the
    /// player-info tips and title panel are refreshed.
    /// </summary>
    private void OnCmdAttrHonorExpNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrHonorExpNtf req = Serializer.Deserialize<CmdAttrHonorExpNtf>(stream);
            // The gain is computed before honorexp is overwritten. For example, stored 100 and new
            // 130 give 30, which is shown through text entry 5175. A gain of zero or a loss still
            // stores the value but posts no notice.
            int addValue = (int)req.HonorExp - Singleton<MiracleHero>.Instance.OnLineHeroRole.honorexp;
            if (addValue > 0)
            {
                int id = 5175;
                string msgStr = Singleton<MiracleLanguageManager>.Instance.GetText(id, addValue);
                MiracleMessage msgTemp = new MiracleMessage();
                msgTemp.downStr = msgStr;
                msgTemp.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, msgStr, null,Singleton<MiracleChatManager>.Instance.messageselect,0,0);
                // The notice goes into both the notice list and the all-chat list. m_changeType is
                // set before the message event is published, so listeners see the notice channel.
                Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(msgTemp);
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(msgTemp);
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                MiracleUIManager.Instance.OpenErrorTips(msgStr);
            }

            Singleton<MiracleHero>.Instance.OnLineHeroRole.honorexp = (int)req.HonorExp;

            MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
            MiracleUIPlayerInfo _PlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (_PlayerInfo != null)
            {
                _PlayerInfo.RefreshPlayerTipState();
                MiracleUIRoleDataInfo _RoleInfo = _PlayerInfo.m_RoleData;
                // The title data is only refreshed while the role-data view is active; its red dot
                // follows CanUpgradeHonor.
                if (_RoleInfo != null && _RoleInfo.gameObject.activeSelf)
                {
                    _RoleInfo.SetTitle1RedTips(Singleton<MiracleHero>.Instance.OnLineHeroRole.CanUpgradeHonor());
                    _RoleInfo.UpdateTitle1Data();
                }
            }
        }
    }

    /// <summary>
    /// Stores the hero's score, then calls the turntable exchange callback, if one is set, after
    /// the stream is closed.
    /// </summary>
    private void OnCmdAttrScoreNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdAttrScoreNtf req = Serializer.Deserialize<CmdAttrScoreNtf>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.score = (int)req.score;
            DebugUtil.Log("<color=yellow>get score:" + req.score + "</color>");
        }
        if (MiracleTurntableExchange.OnScoreChanged != null)
        {
            MiracleTurntableExchange.OnScoreChanged();
        }
    }

    #endregion
}
