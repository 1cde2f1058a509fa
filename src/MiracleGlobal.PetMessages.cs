/*
 * Handles the server's pet messages. Each handler reads the NetMsg payload as a protobuf command.
 * It writes the result into the online hero's pet list, fight groups or battle pet id. Most
 * handlers then redraw the pet panel only when the UI manager returns one, and they find a pet by
 * comparing infoId with the id carried in the message. PetFightNtf drives one pet attack: it
 * resolves the attacker and targets to scene transforms, pushes new HP values, and starts the
 * attack animation and particle. It then hands the per-target effects to PetFightEffect, either at
 * once or through the particle controller's hit callback. PetFightEffect turns each target entry
 * into timed damage numbers, buffs, hit effects, heals, summons and coin pop-ups.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Proto;
using Net;
using ProtoBuf;


public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// 宠物技能状态改变
    /// </summary>
    private void PetSkillGridUpdateNtf(NetMsg msg)
    {
        // The payload bytes are wrapped in a stream that is disposed at the end of the block, and
        // the stream is read as the command type this handler expects.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetSkillGridUpdateNtf ret = Serializer.Deserialize<CmdPetSkillGridUpdateNtf>(stream);
            //更新技能位个数
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                // Finds the pet by infoId and stops at the first match. A petId with no match
                // changes no data, but the panel check below still runs.
                if (ret.petId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].gridNum = ret.gridNum;
                    // Skills are replaced rather than merged: the list is cleared and refilled in
                    // the message's order, so a message with no skills leaves the pet with none.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].skills.Clear();
                    for (int j = 0; j < ret.skills.Count; j++)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].skills.Add(ret.skills[j]);
                    }
                    break;
                }
            }
            // GetUIRoot may return null when the pet UI does not exist; in that case only the data
            // above is updated.
            MiracleUIPet petPanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            if (petPanel != null)
            {
                PetData curSelectPet = petPanel.petControler.GetCurrentSelectedPetData();
                // The panel is redrawn only when the changed pet is the one currently selected in
                // the pet controller.
                if (curSelectPet != null && curSelectPet.infoId == ret.petId)
                {
                    petPanel.petControler.RefreshPanel(true);
                }
            }

        }
    }

    /// <summary>
    /// 宠物添加宠物协议
    /// </summary>
    private void PetAddPetNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetAddPetNtf ret = Serializer.Deserialize<CmdPetAddPetNtf>(stream);
            // A message without a pet is ignored entirely, including the fight-group setup and the
            // score callback below.
            if (ret.pet != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Add(ret.pet);
                // Adding a pet while the dictionary is empty creates the three fight groups keyed
                // 0, 1 and 2, each with an empty list. When any group already exists, nothing is
                // added here; SetPetGroup can add further keys.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Count == 0)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Add(0, new List<uint>());
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Add(1, new List<uint>());
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Add(2, new List<uint>());
                }
                var petPanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
                if (petPanel != null)
                {
                    // This call passes false and the new pet's id, while the other handlers call
                    // RefreshPanel(true) with no id.
                    petPanel.petControler.RefreshPanel(false, ret.pet.infoId);
                    if (null != MiracleGameManager.Instance.GameUI)
                    {
                        // GameUI may be null, so the red point update is guarded. It runs only
                        // when the pet panel exists.
                        MiracleGameManager.Instance.GameUI.UpdateParterRedPoint();
                    }
                    petPanel.CheckPetCanActive();

                    petPanel.petControler.UpdataStepUpTips();
                }
                //打战力协议
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet) && MiracleUIPetControler.OnPetTotalScoreNtf != null)
                    MiracleUIPetControler.OnPetTotalScoreNtf();
            }
        }
    }

    /// <summary>
    /// 宠物改名处理回包
    /// </summary>
    private void PetChangeNameRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetChangeNameRes ret = Serializer.Deserialize<CmdPetChangeNameRes>(stream);
            // Linear search by infoId. The name is stored as received; ApplyRefinePetRes later
            // reads this field through ConvertByteToString.
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == ret.id)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].name = ret.name;
                    // The panel refresh sits inside the match, so a rename for an unknown id
                    // refreshes nothing.
                    var petPanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
                    if (petPanel != null)
                    {
                        petPanel.petControler.RefreshPanel(true);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 宠物删除宠物回包
    /// </summary>
    private void PetRemovePetRes(NetMsg msg)
    {
    }

    /// <summary>
    /// 宠物升级
    /// </summary>
    private void PetUpdateLevelNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetUpdateLevelNtf ret = Serializer.Deserialize<CmdPetUpdateLevelNtf>(stream);
            // Writes exp and level of the first matching pet. The UI checks below run even when no
            // pet matched.
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == ret.id)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].exp = ret.exp;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].level = ret.level;
                    break;
                }
            }
            var petPanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            // Both a panel object and an active pet UI are required before anything is redrawn.
            if (petPanel != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet))
            {
                // While the spirit panel is opening, the handler returns without redrawing; the
                // data update above has already been applied.
                if (SpiritManager.Instance && SpiritManager.Instance.ElfPanelOpening)
                {
                    return;
                }
                 var currPet = petPanel.petControler.GetCurrentSelectedPetData();


                if (currPet != null && petPanel != null && petPanel.petControler != null && petPanel.petControler.petBreakThrough != null && petPanel.petControler.petBreakThrough.gameObject != null)
                {
                    // An active breakthrough view also stops the redraw, so that view is left as
                    // it is.
                    if (petPanel.petControler.petBreakThrough.gameObject.activeInHierarchy)
                    {
                        return;
                    }

                    // Refreshes the panel and reopens page lastPanelIndex only when three things
                    // hold: that index is 0, the controller object is active in the hierarchy, and
                    // the selected pet is the one that levelled. Otherwise the handler only logs.
                    if (petPanel.petControler.gameObject.activeInHierarchy && petPanel.petControler.lastPanelIndex == 0 && currPet.infoId == ret.id)
                    {
                        petPanel.petControler.RefreshPanel(true);
                        petPanel.petControler.ShowPetPage(petPanel.petControler.lastPanelIndex);
                    }
                    else
                    {
                        DebugUtil.Log("select is not current,UI");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 宠物学习技能
    /// </summary>
    private void PetLearnNewSkillRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetLearnNewSkillRes ret = Serializer.Deserialize<CmdPetLearnNewSkillRes>(stream);
            MiracleUIManager.Instance.OpenSysTips(Singleton<MiracleLanguageManager>.Instance.GetText(5025), 1);
        }
    }

    /// <summary>
    /// 宠物资质保存
    /// </summary>
    private void PetSavePotential(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetSavePotentialRes ret = Serializer.Deserialize<CmdPetSavePotentialRes>(stream);
            // The panel is used without a null check. This response therefore expects the pet UI
            // to exist and to have a selected pet.
            MiracleUIPet petpanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);

            // The saved potential from the server goes onto the currently selected pet, not onto a
            // pet looked up by id. SetSaveData then redraws from it.
            petpanel.petControler.GetCurrentSelectedPetData().savePotential = ret.savePoteantial;
            petpanel.petControler.petQualificationPanel.SetSaveData();
        }
    }

    /// <summary>
    /// 宠物回复当前属性
    /// </summary>
    private void PetRestorePotential(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetRestorePotentialRes ret = Serializer.Deserialize<CmdPetRestorePotentialRes>(stream);
            MiracleUIPet petpanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);

            // Restoring copies savePotential into currPotential on the client; the response fields
            // are not read. Like the save handler, it needs the pet panel and a selected pet.
            petpanel.petControler.GetCurrentSelectedPetData().currPotential = petpanel.petControler.GetCurrentSelectedPetData().savePotential;
            petpanel.petControler.petQualificationPanel.SetSaveData();
        }
    }

    /// <summary>
    /// 战斗协议
    /// </summary>
    private void PetFightNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetFightNtf ret = Serializer.Deserialize<CmdPetFightNtf>(stream);
            Transform sourceTrans = null;
            // The skill config is fetched once. _skillInfo is used below for the bullet check and
            // the effect id list, so the skill id must exist in the config.
            PetSkillInfo _skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)ret.skillId);


            // The attacker is the local player's transform when the owner is the online role,
            // otherwise the role model registered under that id. An unknown owner leaves
            // sourceTrans null and ends the handler with no effect.
            if (ret.owenerId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                sourceTrans = MiracleGameManager.Instance.m_player;
            }
            else
            {
                if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(ret.owenerId))
                {
                    sourceTrans = Singleton<MiracleData>.Instance.rolesModel[ret.owenerId];
                }
            }

            if (sourceTrans == null)
            {
                return;
            }

            Transform targetTrans = null;


            // An empty target list is logged as an error and nothing is played.
            if (ret.targetEffect.Count > 0)
            {
                for (int i = 0; i < ret.targetEffect.Count; i++)
                {
                    // A null target returns from the whole handler, not just this entry, so later
                    // targets are not processed and no attack plays.
                    PetSkillTarget target = ret.targetEffect[i].target;

                    //空目标不处理
                    if (target == null)
                        return;

                    // Type 1 targets are roles, found either as the local player or in rolesModel.
                    // Type 2 targets are monsters in monstersModel, keyed by the id cast to uint.
                    // Other types resolve nothing.
                    if (target.targetType == 1)
                    {
                        if (target.targetId == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            targetTrans = MiracleGameManager.Instance.m_player;
                        }
                        else
                        {
                            if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(target.targetId))
                            {
                                targetTrans = Singleton<MiracleData>.Instance.rolesModel[target.targetId];
                            }
                        }
                    }
                    else if (target.targetType == 2)
                    {
                        if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)target.targetId))
                        {
                            targetTrans = Singleton<MiracleData>.Instance.monstersModel[(uint)target.targetId];
                        }
                    }
                    // targetTrans keeps its value from the previous entry when this lookup finds
                    // nothing, so the list may repeat a transform or hold null. One entry is added
                    // per processed target.
                    _petTargetList.Add(targetTrans);

                    //怪物更新血量
                    if (target.targetType == 2)
                    {
                        // HP is written only for monsters present in the monsters table.
                        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)target.targetId))
                        {
                            var monster = Singleton<MiracleData>.Instance.monsters[(uint)target.targetId];//怪物实例
                            Singleton<MiracleData>.Instance.SetCurMonsterHp((uint)target.targetId, target.curHp);
                            MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);

                            // monsterInfo is read without a null check, so the monster's confId
                            // must exist in the config. The head info refresh is skipped for
                            // config type 1.
                            if (monsterInfo.type != 1)
                            {
                                if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UIRoleHead != null)
                                {
                                    MiracleGameManager.Instance.GameUI.m_UIRoleHead.UpdateMonsterHeadInfo((uint)target.targetId, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any target type other than 2, not only type 1, has its HP written as a
                        // player under its id.
                        Singleton<MiracleData>.Instance.SetCurPlayerHP((ulong)target.targetId, target.curHp);
                    }
                }
            }
            else
            {
                DebugUtil.LogError("Pet TargetEffect is empty , Skill Id =" + ret.skillId.ToString());
                return;
            }

            // Only the first collected target is used for facing and for a bullet. The list is
            // cleared after use.
            if (_petTargetList.Count >0)
            {
                targetTrans = _petTargetList[0];
                _petTargetList.Clear();
            }

            //转向目标，播放攻击动作
            MiraclePlayerPetController petctrl = sourceTrans.GetComponent<MiraclePlayerPetController>();
            if (petctrl != null)
            {
                // The attack animation is given the first target, which may be null when that
                // target did not resolve.
                petctrl.Attack((int)ret.skillId, targetTrans);
            }

            //攻击特效
            if (petctrl != null && petctrl.pet != null)
            {
                // The particle controller is looked up on the pet object held by the pet
                // controller, not on the owner's transform.
                MiracleMonsterParticleController petm = petctrl.pet.GetComponent<MiracleMonsterParticleController>();
                if (petm != null)
                {
                    // When no hit callback is set yet, the callback is installed and
                    // PetFightEffect also runs immediately for this message. When one is already
                    // set, the callback is only replaced. The new callback captures this
                    // sourceTrans and applies whatever notification it is invoked with.
                    if (petm.petEffectHitCallBack == null)
                    {
                        petm.petEffectHitCallBack = (x) => { PetFightEffect(sourceTrans, x); };
                        PetFightEffect(sourceTrans, ret);
                    }
                    else
                    {
                        petm.petEffectHitCallBack = (x) => { PetFightEffect(sourceTrans, x); };
                    }

                    // petNtf is stored on the particle controller. A target transform is handed
                    // over only for bullet skills (isBullet nonzero); other skills get null.
                    petm.petNtf = ret;
                    if (_skillInfo.isBullet != 0)
                    {
                        petm.target = targetTrans;
                    }
                    else
                    {
                        petm.target = null;
                    }
                    // The particle is spawned using the first entry's target data.
                    petm.InstantiatePetAtkParticle(_skillInfo, ret.targetEffect[0].target);
                }
            }

            //计算是否在攻击命中时播放效果,非子弹特效必须在原地播放
            bool playOntime = true;
            // Decides whether the effects are applied now. For example, a skillEffectId with two
            // ids separated by ';' is split into both, and parts that fail to parse give 0 and are
            // skipped. If any listed effect config has a nonzero effectFlySpeed, playOntime
            // becomes false and the effects are left to the hit callback.
            if (!string.IsNullOrEmpty(_skillInfo.skillEffectId))
            {
                string[] temp = _skillInfo.skillEffectId.Split(';');
                for (int j = 0; j < temp.Length; j++)
                {
                    Int32 skillEffectInfoId = 0;
                    Int32.TryParse(temp[j], out skillEffectInfoId);

                    if (skillEffectInfoId != 0)
                    {
                        SkillEffectInfo effectInfo = InfoMgr<SkillEffectInfo>.Instance.GetInfo(skillEffectInfoId);
                        if (effectInfo != null && effectInfo.effectFlySpeed != 0)
                        {
                            playOntime = false;
                        }
                    }
                }
            }
            // For non-flying effects PetFightEffect runs here. This is in addition to any
            // immediate call made when the hit callback was first installed.
            if (playOntime)
            {
                PetFightEffect(sourceTrans, ret);
            }
        }
    }

    /// <summary>
    /// Applies one fight notification to every target entry. Each effect is timed from the entry's
    /// showTime in milliseconds, converted to seconds. Damage and hit times are shifted by the
    /// pet's attack offset and a per-target delay.
    /// </summary>
    private void PetFightEffect(Transform sourceTrans, CmdPetFightNtf ntf)
    {
        if (sourceTrans == null)
        {
            return;
        }
        // offsetTime stays 0 when the source has no pet controller. petDelayTime below is also 0
        // in that case.
        float offsetTime = 0;

        PetSkillInfo _skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)ntf.skillId);
        
        Transform targetTrans = null;

        List<PetSkillTargetEffect> targets = ntf.targetEffect;

        MiraclePlayerPetController petctrl = sourceTrans.GetComponent<MiraclePlayerPetController>();
        if (petctrl != null)
        {
            offsetTime = petctrl.GetPetSkillAtkOffsetTime(_skillInfo);
        }


        for (int i = 0; i < targets.Count; i++)
        {
            PetSkillTargetEffect targetEffect = targets[i];
            PetSkillTarget target = targetEffect.target;
            // Reset for each entry, so a target that cannot be resolved skips all of its effects
            // below.
            targetTrans = null;

            PetSkillAddBuffEffect buffAdd = targetEffect.addBuffEffect;
            PetSkillRemoveBuffEffect buffRemove = targetEffect.removeBuffEffect;
            PetSkillPhyEffect phy = targetEffect.phyEffect;
            PetSkillMagEffect mag = targetEffect.magEffect;
            PetSkillHealEffect healEffect = targetEffect.healEffect;
            PetSkillSummonEffect summonEffect = targetEffect.summonEffect;
            PetSkillLootCointEffect lootCointEffect = targetEffect.lootCointEffect;

            // Summons start before the target type check, so they run for any target type,
            // including one that does not resolve.
            if (summonEffect != null)
            {
                StartCoroutine(SummonEffect(summonEffect, ntf.owenerId));
            }

            if (target.targetType == 1)
            {
                // actorType records which role table matched and is passed with the buff add and
                // remove messages.
                MiracleEnumType.ActorEnum actorType = MiracleEnumType.ActorEnum.None;

                if (target.targetId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    actorType = MiracleEnumType.ActorEnum.MainRole;
                    targetTrans = MiracleGameManager.Instance.m_player;
                }
                else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(target.targetId))
                {
                    actorType = MiracleEnumType.ActorEnum.OtherRole;
                    targetTrans = Singleton<MiracleData>.Instance.rolesModel[target.targetId];
                }

                if (targetTrans != null)
                {
                    // petDelayTime comes from MiracleSkillLogic for the current pet animator,
                    // skill, pet and target. It is added to every damage and hit time in this
                    // branch.
                    float petDelayTime = petctrl != null ? Singleton<MiracleSkillLogic>.Instance.GetPetSkillDelayTime(petctrl.curPetAnimatorId, _skillInfo, petctrl.pet, targetTrans) : 0;
                    if (mag != null || phy != null)
                    {
                        Damage playerDamage = new Damage();
                        playerDamage.targetID = target.targetId;
                        playerDamage.fromID = ntf.owenerId;
                        // isPetDamage is set only when the owner is the online role.
                        if (playerDamage.fromID == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            playerDamage.isPetDamage = true;
                        }

						// When both effects are present, the physical values assigned next replace
						// the magic ones, so one Damage carries the physical number. Example:
						// phy.showTime 500 ms, offsetTime 0.2 s and petDelayTime 0.1 s give 0.5 -
						// 0.2 + 0.1 = 0.4 s.
						if (mag != null)
                        {
                            playerDamage.dmg = mag.dmg;
                            playerDamage.dmgType = SkillDmgType.SkillDmgType_Normal;
                            playerDamage.showTime = ((float)mag.showTime * 0.001f) - offsetTime + petDelayTime;
                        }
                        if (phy != null)
                        {
                            playerDamage.dmg = phy.dmg;
                            playerDamage.dmgType = SkillDmgType.SkillDmgType_Normal;
                            playerDamage.showTime = ((float)phy.showTime * 0.001f ) - offsetTime + petDelayTime;
                        }

                        DmgPlayerEffect(playerDamage, 0);
                    }

                    // Buffs need a MiracleBuffController on the target. The game manager is told
                    // first so head buff icons update, then the controller gets the change with
                    // showTime converted to seconds.
                    MiracleBuffController buffController = targetTrans.GetComponent<MiracleBuffController>();
                    if (buffController != null)
                    {
                        if (buffAdd != null)
                        {
                            //加buff时 讲buff数据传入通知客户端刷新角色头顶buff状态
                            CBuffData _buffData = new CBuffData(buffAdd);
                            if (MiracleGameManager.Instance != null && actorType != MiracleEnumType.ActorEnum.None)
                            {
                                MiracleGameManager.Instance.BuffAddMsg(actorType, target.targetId, _buffData);
                            }
                            buffController.AddBuff((float)buffAdd.showTime * 0.001f, _buffData);
                        }
                        if (buffRemove != null)
                        {
                            if (MiracleGameManager.Instance != null && actorType != MiracleEnumType.ActorEnum.None)
                            {
                                MiracleGameManager.Instance.RemoveBuff(actorType, target.targetId, buffRemove.insId);
                            }
                            buffController.RemoveBuff((float)buffRemove.showTime * 0.001f, buffRemove.insId);
                        }
                    }

                    MiracleParticleController particleController = targetTrans.GetComponent<MiracleParticleController>();
                    if (particleController != null)
                    {
                        //播放攻击特效
                        if (sourceTrans == MiracleGameManager.Instance.m_player || targetTrans == MiracleGameManager.Instance.m_player)
                        {
                            if (phy != null)
                            {
                                particleController.AddHitEffect(_skillInfo, ((float)phy.showTime * 0.001f) - offsetTime + petDelayTime);
                            }
                            if (mag != null)
                            {
                                particleController.AddHitEffect(_skillInfo, ((float)mag.showTime * 0.001f ) - offsetTime + petDelayTime);
                            }
                        }
                    }

                    if (healEffect != null)
                    {
                        Damage dmg = new Damage();
                        dmg.targetID = target.targetId;
                        dmg.fromID =Singleton<MiracleHero>.Instance.onLineRoleID;
                        dmg.isPetDamage = true;
                        dmg.dmg = healEffect.hp;
                        dmg.dmgType = SkillDmgType.SkillDmgType_Blood;
                        // Heal timing uses mag.showTime when a magic effect exists, otherwise the
                        // heal's own time, with no offset or delay. Example: no magic effect and
                        // healEffect.showTime 300 give 0.3 s. In this branch fromID is always the
                        // online role.
                        dmg.showTime = (float)(mag != null ? mag.showTime : healEffect.showTime) * 0.001f;
                        DmgPlayerEffect(dmg, 0);
                    }

                    // Coins appear after showTime seconds through DelayShowCoin, keyed by the
                    // target id.
                    if (lootCointEffect != null)
                    {
                        //显示获得金币
                        StartCoroutine(DelayShowCoin((int)lootCointEffect.coinNum, ((float)lootCointEffect.showTime * 0.001f), target.targetId));
                    }
                }
            }
            else if (target.targetType == 2)
            {
                // Monster lookups cast the target id to uint, matching the keys of monstersModel
                // and monsters.
                if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)target.targetId))
                {
                    targetTrans = Singleton<MiracleData>.Instance.monstersModel[(uint)target.targetId];
                }
                if (targetTrans != null)
                {
                    float petDelayTime = petctrl != null ? Singleton<MiracleSkillLogic>.Instance.GetPetSkillDelayTime(petctrl.curPetAnimatorId, _skillInfo, petctrl.pet, targetTrans) : 0;
                    if (mag != null || phy != null)
                    {
                        Damage monsterDmg = new Damage();
                        monsterDmg.targetID = target.targetId;
                        monsterDmg.fromID = ntf.owenerId;
                        if (monsterDmg.fromID == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            monsterDmg.isPetDamage = true;
                        }
                        // Assignment order is reversed from the role branch. Magic is assigned
                        // last, so with both effects present the monster Damage carries the magic
                        // values.
                        if (phy != null)
                        {
                            monsterDmg.dmg = phy.dmg;
                            monsterDmg.showTime = ((float)phy.showTime * 0.001f) - offsetTime + petDelayTime;
                            monsterDmg.dmgType = SkillDmgType.SkillDmgType_Normal;
                        }
                        if (mag != null)
                        {
                            monsterDmg.dmg = mag.dmg;
                            monsterDmg.showTime = ((float)mag.showTime * 0.001f) - offsetTime + petDelayTime;
                            monsterDmg.dmgType = SkillDmgType.SkillDmgType_Normal;
                        }

                        //判断当前怪物类型
                        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)targets[i].target.targetId))
                        {
                            // Type 1 monsters also get their HP display through
                            // DelayShowMonsterHp, using the damage's showTime. Every resolved
                            // monster still passes the damage to DmgMonsterEffect afterwards.
                            var monster = Singleton<MiracleData>.Instance.monsters[(uint)targets[i].target.targetId];
                            MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                            if (monsterInfo.type == 1) //城镇npc 头顶不头 不显示伤害
                            {
                                StartCoroutine(DelayShowMonsterHp((uint)targets[i].target.targetId, (int)monsterDmg.dmg, monsterDmg.showTime));
                            }
                        }

                        DmgMonsterEffect(monsterDmg, 0);
                    }

                    // Monster buff messages always use ActorEnum.Monster, with no actorType check
                    // as in the role branch.
                    MiracleBuffController monsterBuff = targetTrans.GetComponent<MiracleBuffController>();
                    if (monsterBuff != null)
                    {
                        if (buffAdd != null)
                        {
                            CBuffData _buffData = new CBuffData(buffAdd);
                            if (MiracleGameManager.Instance != null)
                            {
                                MiracleGameManager.Instance.BuffAddMsg(MiracleEnumType.ActorEnum.Monster, targets[i].target.targetId, _buffData);
                            }
                            monsterBuff.AddBuff((float)buffAdd.showTime * 0.001f, _buffData);
                        }
                        if (buffRemove != null)
                        {
                            if (MiracleGameManager.Instance != null)
                            {
                                MiracleGameManager.Instance.RemoveBuff(MiracleEnumType.ActorEnum.Monster, targets[i].target.targetId, buffRemove.insId);
                            }
                            monsterBuff.RemoveBuff((float)buffRemove.showTime * 0.001f, buffRemove.insId);
                        }
                    }

                    //播放攻击特效
                    MiracleParticleController particleController =
                        targetTrans.GetComponent<MiracleParticleController>();
                    if (particleController != null)
                    {
                        // Same rule as for roles: hit effects only when the local player is the
                        // source or the target.
                        if (targetTrans == MiracleGameManager.Instance.m_player || sourceTrans == MiracleGameManager.Instance.m_player)
                        {
                            if (phy != null)
                            {
                                particleController.AddHitEffect(_skillInfo, ((float)phy.showTime * 0.001f) - offsetTime + petDelayTime);
                            }
                            if (mag != null)
                            {
                                particleController.AddHitEffect(_skillInfo, ((float)mag.showTime * 0.001f) - offsetTime + petDelayTime);
                            }
                        }
                    }

                    // Heals on a monster target are built like role heals and also go through
                    // DmgPlayerEffect with the blood type.
                    if (healEffect != null)
                    {
                        Damage dmg = new Damage();
                        dmg.targetID = target.targetId;
                        dmg.isPetDamage = true;
                        dmg.fromID =Singleton<MiracleHero>.Instance.onLineRoleID;
                        dmg.dmg = healEffect.hp;
                        dmg.dmgType = SkillDmgType.SkillDmgType_Blood;
                        dmg.showTime = (float)(mag != null ? mag.showTime : healEffect.showTime) * 0.001f;
                        DmgPlayerEffect(dmg, 0);
                    }

                    if (lootCointEffect != null)
                    {
                        StartCoroutine(DelayShowCoin((int)lootCointEffect.coinNum, ((float)lootCointEffect.showTime * 0.001f), target.targetId));
                    }
                }
            }
        }

    }

    /// <summary>
    /// 宠物技能预览
    /// </summary>
    private void PetShowPre(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetLookupRes ret = Serializer.Deserialize<CmdPetLookupRes>(stream);
            // The preview panel is shown first. The pet is opened in the show callback through the
            // static MiracleUIPreview.Instance rather than the preview argument.
            MiracleUIManager.Instance.ShowPanel<MiracleUIPreview>(MiracleEnumType.UIType.UIPreview, Vector3.zero,
                   delegate (MiracleUIPreview preview)
                   {
                       MiracleUIPreview.Instance.OpenPet(ret.pet);

                   });
        }
    }

    private void PetRefinePetRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetRefinePetRes ret = Serializer.Deserialize<CmdPetRefinePetRes>(stream);
            // Logs the refine roll. Nothing is stored in the pet list here; the pet's
            // currPotential is written only in ApplyRefinePetRes.
            DebugUtil.Log(
          string.Format(
              "<color=yellow>洗练结果res: id:{0}  petIdSpecified:{1}  color:{2}  streRate:{3}  dextRate:{4}   consRate:{5}   inteRate:{6}  inteRate:{7} skills:{8} power;{9}</color>",
              ret.petId, ret.petIdSpecified, ret.refinePotential.color, ret.refinePotential.streRate, ret.refinePotential.dextRate, ret.refinePotential.consRate,
              ret.refinePotential.inteRate, ret.refinePotential.growRate, ret.refinePotential.skills.Count, ret.power));
            for (int i = 0; i < ret.refinePotential.skills.Count; i++)
            {
                DebugUtil.Log("洗得技能:" + ret.refinePotential.skills[i]);
            }
            MiracleUIPet petpanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            // The qualification panel displays the rolled result. Like the save handler, this
            // needs the pet UI to exist.
            petpanel.petControler.petQualificationPanel.RefreshPetProperty(ret);
        }
    }

    //应用洗练结果
    private void ApplyRefinePetRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetApplyRefineRes ret = Serializer.Deserialize<CmdPetApplyRefineRes>(stream);
            // Only use == 1 applies the refine; any other value leaves pet data and UI untouched.
            if (ret.use == 1)
            {
                DebugUtil.Log(
               string.Format(
                   "<color=yellow>CmdPetApplyRefineRes: id:{0}  petIdSpecified:{1}  use:{2}  stre:{3}  dext:{4}   cons:{5}   inte:{6} color:{7} </color>",
                   ret.petId, ret.petIdSpecified, ret.use, ret.currPotential.streRate, ret.currPotential.dextRate, ret.currPotential.consRate,
                   ret.currPotential.inteRate, ret.currPotential.color));

                //应用洗练结果
                for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
                {
                    // Each pet with a matching infoId gets the new potential; the loop has no
                    // break.
                    if (ret.petId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
                    {
                        // The potential is assigned as a whole. The loop below then writes each
                        // skill id by index into currPotential.skills.
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].currPotential = ret.currPotential;
                        for (int j = 0; j < ret.currPotential.skills.Count; j++)
                        {
                            DebugUtil.Log("<color=yellow>refine get new skillid:" + ret.currPotential.skills[j] + "</color>");
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].currPotential.skills[j] = ret.currPotential.skills[j];
                        }
                    }
                }

                MiracleUIPet petpanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
                // UpdateAddScore receives the whole response, and the panel is used without a null
                // check.
                petpanel.petControler.petQualificationPanel.UpdateAddScore(ret);

                //备战宠物应用洗练通知刷新HUD
                MiraclePlayerPetController m_pet =Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerPetController>(MiracleGameManager.Instance.m_player.gameObject);
                // The HUD name is rebuilt only when the player has a pet controller and the
                // refined pet is the one on battle.
                if (m_pet != null && ret.petId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    MiracleHudInfo m_hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(m_pet.pet.gameObject);

                    // The name and colour come from the pet selected in the panel. An empty stored
                    // name falls back to the localized config name from PetInfo.nameId.
                    string petName = Singleton<ToolHelper>.Instance.ConvertByteToString(petpanel.petControler.GetCurrentSelectedPetData().name);
                    if (petName == "")
                    {
                        PetData tempdata = petpanel.petControler.GetCurrentSelectedPetData();
                        if (tempdata != null)
                        {
                            PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)tempdata.infoId);
                            if (info != null)
                            {
                                petName = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
                            }
                        }
                    }

                    // The colour prefix is looked up from currPotential.color as a string. bg, the
                    // name and "[-]" form the single NAME line, and SetBaseOffsetY is applied
                    // after the text is set.
                    var bg = MiracleUIManager.Instance.GetNetPetBg(petpanel.petControler.GetCurrentSelectedPetData().currPotential.color.ToString());
                    m_hudInfo.SetHudText(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, new[] { bg + petName + "[-]" },

                        MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.Pet);

                    m_hudInfo.SetBaseOffsetY(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, MiracleEnumType.TargetType.Pet);
                }
            }

        }
    }

    /// <summary>
    /// Waits delaytime seconds of scaled game time, then starts ShowCoin as a separate coroutine.
    /// </summary>
    IEnumerator DelayShowCoin(int coincount, float delaytime, ulong key)
    {
        yield return new WaitForSeconds(delaytime);

        StartCoroutine(ShowCoin(coincount, key));
    }
    /// <summary>
    /// Stores the server's group contents, makes that group current and sets the battle pet to its
    /// first pet. It then refreshes the panel and fires the group callback.
    /// </summary>
    private void SetPetGroup(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPetSetGroupRes ret = Serializer.Deserialize<CmdPetSetGroupRes>(stream);
            // currGroup is set from the response whether or not the group already exists. An
            // unknown index is added as a new key below.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup = ret.groupIndex;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.ContainsKey(ret.groupIndex))
            {
                // The group is replaced, not merged, keeping the server's order; index 0 decides
                // the battle pet.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[ret.groupIndex].Clear();
                Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[ret.groupIndex].AddRange(ret.petIds);
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Add(ret.groupIndex, new List<uint>());
                Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[ret.groupIndex].AddRange(ret.petIds);
            }


            // The first pet of the group becomes the battle pet; an empty group leaves 0, no pet out.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId = ret.petIds.Count > 0 ? Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[ret.groupIndex][0] : 0;

            MiracleUIPet petpanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            //备 战宠物在切换组时刷新备战宠物
            if (petpanel != null)
            {
                petpanel.petControler.RefreshPanel(true);
            }

            // After the panel refresh, compares the battle pet with the first pet of the group and
            // resets it from currGroup when they differ.
            if (ret.petIds.Count > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[ret.groupIndex][0])
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId = Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup][0];
            }

            // The group callback fires only when the pet UI is active and a listener is
            // registered.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet) && MiracleUIPetCombination.OnPetGroupCallBack != null)
                MiracleUIPetCombination.OnPetGroupCallBack();
        }

    }

}
