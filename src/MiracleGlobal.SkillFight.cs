/*
 * Handles a server skill-cast notification on the client. It deserializes the message and decides
 * whether hit effects must wait for a flying projectile. It then walks the struck targets to
 * update monster and player HP and show damage numbers. Next it finds the caster (local hero,
 * other role, monster, summon or bullet) and drives its turning, camera shake, movement, attack
 * animation, audio and particles. It ends with FightEffect, which runs now or later from a
 * particle controller's hit callback. The shared targetlists field carries this message's target
 * transforms to the particle controllers, and two GetShieldEffectType overloads classify shield
 * changes.
 */
using UnityEngine;
using WellFired;
using Newtonsoft.Json;
using ProtoBuf;
using System.IO;
using Proto;
using Net;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Works in a fixed order: the flying-effect check first, then target HP and damage, then
    /// caster lookup and visuals, then FightEffect. targetTrans and sourceType are filled by
    /// earlier stages and read by later ones, so moving a stage changes which target and actor type
    /// the visuals use.
    /// </summary>
    private void SkillFightNtfMsg(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Nothing is processed while the local player transform is missing; later stages read
            // m_player.position for camera-shake distance.
            if (null == MiracleGameManager.Instance.m_player)
                return;

            CmdSkillFightNtf ntf = Serializer.Deserialize<CmdSkillFightNtf>(ms);

            // This config record is read throughout the method: hurt type, pretime, turn and move
            // flags, quake ids and audio ids.
            SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo((int)ntf.skillId);

            // Stays true unless a pre-effect or attack effect of this skill has a nonzero
            // effectFlySpeed. A flying effect means the hit effect should come from a particle
            // controller callback when the projectile lands, not at the end of this method.
            bool isNeedPlayEffectWhenFinished = true;
            int[] effectIds;

            // Entries with id 0 are padding and are skipped; an effect id with no config record
            // does not clear the flag.
            if (Singleton<MiracleSkillLogic>.Instance.skillPreEffectsIdsDic.TryGetValue(skillInfo.skillId, out effectIds))
            {
                for (int i = 0; i < effectIds.Length; i++)
                {
                    int effectId = effectIds[i];
                    if (effectId == 0)
                        continue;
                    SkillEffectInfo info = InfoMgr<SkillEffectInfo>.Instance.GetInfo(effectId);
                    if (info != null && info.effectFlySpeed != 0)
                    {
                        isNeedPlayEffectWhenFinished = false;
                    }
                }
            }

            // The attack-effect list is scanned only if no pre-effect already cleared the flag,
            // because one flying effect is enough.
            if (isNeedPlayEffectWhenFinished && Singleton<MiracleSkillLogic>.Instance.skillAtkEffectsIdsDic.TryGetValue(skillInfo.skillId, out effectIds))
            {
                for (int i = 0; i < effectIds.Length; i++)
                {
                    int effectId = effectIds[i];
                    if (effectId == 0)
                        continue;
                    SkillEffectInfo info = InfoMgr<SkillEffectInfo>.Instance.GetInfo(effectId);
                    if (info != null && info.effectFlySpeed != 0)
                    {
                        isNeedPlayEffectWhenFinished = false;
                    }
                }
            }

            Transform trans = null;
            // Server coordinates are converted to client space once. The result is the caster's
            // dash end point and the pet's new destination for skills with autoMoveDistance.
            Vector2 selfEndPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(ntf.fPosX, ntf.fPosY));

            Transform targetTrans = null;
            MiracleEnumType.ActorEnum sourceType = MiracleEnumType.ActorEnum.None;
            bool isComplexParticle = false;

            // targetlists is an instance field shared with the particle controllers. Clearing it
            // here keeps targets from an earlier notification out of this skill's particles.
            targetlists.Clear();

            int targetNum = ntf.targetEffect.Count;
            for (int i = 0; i < targetNum; i++)
            {
                DtoSkillTarget target = ntf.targetEffect[i].target;
                if (null != target)
                {
                    if (target.targetType == 1)//伤害的目标是玩家
                    {
                        // A hit on the local hero records Startmovetime when the notification is
                        // handled.
                        if (target.targetId == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            //打自己
                            targetTrans = MiracleGameManager.Instance.m_player;
                            MiracleGameManager.Instance.Startmovetime = Time.realtimeSinceStartup;
                        }
                        else
                        {
                            // Other roles and monsters are resolved through separate model
                            // dictionaries; monsters are keyed by uint, hence the cast.
                            if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(target.targetId))
                            {
                                targetTrans = Singleton<MiracleData>.Instance.rolesModel[target.targetId];
                            }
                        }
                    }
                    else if (target.targetType == 2)//目标是怪物
                    {
                        if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)target.targetId))
                        {
                            targetTrans = Singleton<MiracleData>.Instance.monstersModel[(uint)target.targetId];
                        }
                    }

                    // Appended for every non-null target entry, whether or not a model was found
                    // for that id in this pass.
                    targetlists.Add(targetTrans);
                    //设置受击对象的血量
                    if (target.targetType == 2 && skillInfo.hurtType != SkillAttackRangeType.SkillAttackRangeType_Lock)
                    {
                        uint tId = (uint)target.targetId;
                        // HP and damage are applied only for monsters present in the data
                        // dictionary, not merely in the model dictionary.
                        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)target.targetId))
                        {
                            if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Lock)
                            {
                                //如果是受击类型是单体时则立即更新怪物的血条
                                Singleton<MiracleData>.Instance.SetCurMonsterHp((uint)target.targetId, target.curHp);
                            }
                            else
                            {
                                //专门判断非单一攻击击中的怪物的血条
                                Singleton<MiracleData>.Instance.SetCurMonsterHp(tId, target.curHp);
                                // Monsters whose config type is not 1 also refresh their head info
                                // in the role-head UI, if that UI exists.
                                MiracleMonster m = Singleton<MiracleData>.Instance.monsters[tId];
                                MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(m.confId);
                                if (monsterInfo.type != 1)
                                {
                                    if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UIRoleHead != null)
                                    {
                                        MiracleGameManager.Instance.GameUI.m_UIRoleHead.UpdateMonsterHeadInfo(tId, 0);
                                    }
                                }
                            }

                            // Damage numbers come from each struck monster's own entry,
                            // targetEffect[i].effect[0]. An empty effect list on that entry
                            // throws here.
                            DtoSkillMagDmgEffect magEffect = ntf.targetEffect[i].effect[0].magDmgEffect;
                            DtoSkillPhyDmgEffect phyEffect = ntf.targetEffect[i].effect[0].phyDmgEffect;
                            Damage dmg = new Damage();
                            uint sheildHurt = 0;

                            // Magic damage wins when both effects are present. showTime is scaled
                            // by 0.001, so a showTime of 500 becomes 0.5f.
                            if (null != magEffect)
                            {
                                dmg.dmg = magEffect.dmg;
                                dmg.dmgType = (SkillDmgType)(int)magEffect.dmgType;
                                dmg.showTime = (float)magEffect.showTime * 0.001f;
                                sheildHurt = magEffect.shieldDmg;
                            }
                            else if (null != phyEffect)
                            {
                                dmg.dmg = phyEffect.dmg;
                                dmg.dmgType = (SkillDmgType)(int)phyEffect.dmgType;
                                dmg.showTime = (float)phyEffect.showTime * 0.001f;
                                sheildHurt = phyEffect.shieldDmg;
                            }

                            // roleId takes precedence over monsterId as the damage source. If both
                            // are 0, fromID keeps the Damage default.
                            if (ntf.roleId != 0)
                            {
                                dmg.fromID = ntf.roleId;
                            }
                            else if (ntf.monsterId != 0)
                            {
                                dmg.fromID = ntf.monsterId;
                            }
                            dmg.targetID = target.targetId;

                            // On the area path, only positive damage produces a floating number;
                            // zero damage updates HP silently.
                            if (dmg.dmg > 0)
                            {
                                Singleton<MiracleData>.Instance.UIPhyDamageHP(dmg, sheildHurt);
                            }
                        }
                    }
                    //设置锁定类型攻击的数值
                    else if (target.targetType == 2 && skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Lock)
                    {
                        // Lock skills always read the first target entry's first effect, whatever
                        // index i is. With one locked target, that is the same entry the loop is
                        // on.
                        DtoSkillMagDmgEffect magEffect = ntf.targetEffect[0].effect[0].magDmgEffect;
                        DtoSkillPhyDmgEffect phyEffect = ntf.targetEffect[0].effect[0].phyDmgEffect;
                        Damage dmg = new Damage();
                        uint sheildHurt = 0;

                        if (null != magEffect)
                        {
                            dmg.dmg = magEffect.dmg;
                            dmg.dmgType = (SkillDmgType)(int)magEffect.dmgType;
                            dmg.showTime = (float)magEffect.showTime * 0.001f;
                            sheildHurt = magEffect.shieldDmg;
                        }
                        else if (null != phyEffect)
                        {
                            dmg.dmg = phyEffect.dmg;
                            dmg.dmgType = (SkillDmgType)(int)phyEffect.dmgType;
                            dmg.showTime = (float)phyEffect.showTime * 0.001f;
                            sheildHurt = phyEffect.shieldDmg;
                        }

                        if (ntf.roleId != 0)
                        {
                            dmg.fromID = ntf.roleId;
                        }
                        else if (ntf.monsterId != 0)
                        {
                            dmg.fromID = ntf.monsterId;
                        }
                        dmg.targetID = target.targetId;
                        // HP is written before the number is shown, so the UI call sees the
                        // server's post-hit value.
                        Singleton<MiracleData>.Instance.SetCurMonsterHp((uint)target.targetId, target.curHp);

                        // Unlike the area path, this path shows the number even when dmg is 0. It
                        // then passes the target id and a delay: the magic showTime in seconds, or
                        // 0 when only physical damage was sent.
                        Singleton<MiracleData>.Instance.UIPhyDamageHP(dmg, sheildHurt);
                        // 计算时间是否结束
                        JugeDamageObjIsDie(target.targetId, (null != magEffect ? (float)magEffect.showTime * 0.001f : 0f));
                    }
                    else
                    {
                        // Any target that is not a monster (for example a player, type 1) only has
                        // its HP set; no damage number is raised here.
                        Singleton<MiracleData>.Instance.SetCurPlayerHP(target.targetId, target.curHp);
                    }
                }
            }

            // The first listed target becomes the facing target and the lock target for particles.
            // For example, with targets [A, B], the caster turns toward A.
            if (targetlists.Count > 0)
            {
                targetTrans = targetlists[0];
            }

            // Caster is a role: either the local hero or another player's model.
            if (ntf.roleId != 0)
            {
                if (ntf.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    sourceType = MiracleEnumType.ActorEnum.MainRole;
                    trans = MiracleGameManager.Instance.m_player;
                    // StopSkillTime is stamped only when the local hero is the caster.
                    MiracleGameManager.Instance.StopSkillTime = Time.realtimeSinceStartup;
                }
                else
                {
                    if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(ntf.roleId))
                    {
                        trans = Singleton<MiracleData>.Instance.rolesModel[ntf.roleId];
                        sourceType = MiracleEnumType.ActorEnum.OtherRole;
                    }
                    else
                    {
                        // With no model for a remote role, trans stays null. All role visuals are
                        // skipped, and FightEffect at the end receives a null transform.
                        DebugUtil.LogError("Can't find Role Id = " + ntf.roleId.ToString());
                    }
                }

                if (trans != null)
                {
                    // Turning is only pushed to remote roles through their sync component. The
                    // server direction (dirX, dirY) maps to the x/z plane with y = 0.
                    if ((skillInfo.isCanTurn != 0) && ntf.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        MiracleNetPlayerSyncPosition syncPosition = trans.GetComponent<MiracleNetPlayerSyncPosition>();
                        if (null != syncPosition)
                        {
                            syncPosition.setForward = true;
                            syncPosition.newForward = new Vector3(ntf.dirX, 0, ntf.dirY);
                        }
                    }

                    // Camera shake needs a quake id on the skill plus both the id list and the
                    // delay list cached for this skill.
                    if (string.IsNullOrEmpty(skillInfo.quakeId) == false
                        && Singleton<MiracleSkillLogic>.Instance.skillQuakeIdsDic.ContainsKey(skillInfo.skillId)
                        && Singleton<MiracleSkillLogic>.Instance.skillQuakeDelayTimesDic.ContainsKey(skillInfo.skillId))
                    {
                        int[] skillQuakeList = Singleton<MiracleSkillLogic>.Instance.skillQuakeIdsDic[skillInfo.skillId];
                        float[] skillQuakeTimeList = Singleton<MiracleSkillLogic>.Instance.skillQuakeDelayTimesDic[skillInfo.skillId];
                        // The two arrays are read in parallel by index, so the delay array must be
                        // at least as long as the id array.
                        for (int i = 0; i < skillQuakeList.Length; i++)
                        {
                            {
                                int quackId = skillQuakeList[i];
                                float delay = skillQuakeTimeList[i];
                                QuakeInfo tempQuakeInfo = InfoMgr<QuakeInfo>.Instance.GetInfo(quackId);
                                // Shakes from role skills play only for other roles' casts; the
                                // local hero's own casts never shake the camera here.
                                if (tempQuakeInfo != null && ntf.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                                {
                                    // Config range is scaled by 0.0001 and squared so it can be
                                    // compared with a squared distance without a square root. A
                                    // range of 50000 gives 5 units, so the test is distance² < 25.
                                    float tempQuakeRange = tempQuakeInfo.range * 0.0001f;
                                    float tempRange = tempQuakeRange * tempQuakeRange;
                                    switch (tempQuakeInfo.target)
                                    {
                                        case AffectTargetType.AffectTargetType_All:
                                            // Both target types use the same rule: the shake plays
                                            // only if the local player is within range of the
                                            // caster.
                                            if (Vector3.SqrMagnitude(trans.position - MiracleGameManager.Instance.m_player.position) < tempRange)
                                                MiracleCameraQuakeController.Instance.PlayCameraQuake(delay, quackId);
                                            break;
                                        case AffectTargetType.AffectTargetType_SelfAndEnemy:
                                            if (Vector3.SqrMagnitude(trans.position - MiracleGameManager.Instance.m_player.position) < tempRange)
                                                MiracleCameraQuakeController.Instance.PlayCameraQuake(delay, quackId);
                                            break;
                                    }

                                }
                            }
                        }
                    }

                    MiraclePlayerSkillController skillController = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerSkillController>(trans.gameObject);
                    // Skills flagged as non-moving halt the caster's network position
                    // interpolation for the cast.
                    if (skillInfo.isCanMove == 0)
                    {
                        MiracleNetPlayerSyncPosition ins = Singleton<ToolHelper>.Instance.GetComponent<MiracleNetPlayerSyncPosition>(trans.gameObject);
                        ins.Stop();
                    }

                    // Remote casters turn toward the first target, instantly or not depending on
                    // isAutoTurn. The local hero's facing is not changed here.
                    if (ntf.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        FightLookatTarget(trans, targetTrans, (skillInfo.isAutoTurn != 0));
                    }

                    if (null != skillController)
                    {
                        // Dash setup for remote casters only: the pet follows to the end point,
                        // and the controller receives start and end positions in x/z.
                        if (ntf.roleId != Singleton<MiracleHero>.Instance.onLineRoleID && skillInfo != null && skillInfo.autoMoveDistance > 0)
                        {
                            MiraclePlayerPetController petController = skillController.transform.GetComponent<MiraclePlayerPetController>();
                            if (petController != null)
                                petController.ChangePetDest(selfEndPos);

                            skillController.StartPos = new Vector2(skillController.transform.position.x, skillController.transform.position.z);
                            skillController.EndPos = selfEndPos;

                            // Only Forward and Back change facing. Left, Right and None keep the
                            // current direction.
                            switch (skillInfo.moveDirection)
                            {
                                case SkillMoveDirectionType.SkillMoveDirectionType_None:
                                    break;
                                case SkillMoveDirectionType.SkillMoveDirectionType_Left:
                                    break;
                                case SkillMoveDirectionType.SkillMoveDirectionType_Right:
                                    break;
                                case SkillMoveDirectionType.SkillMoveDirectionType_Forward:
                                    FightLookatTarget(skillController.transform, skillController.EndPos, true);
                                    break;
                                case SkillMoveDirectionType.SkillMoveDirectionType_Back:
                                    // Back faces the point mirrored through the start: 2·Start −
                                    // End. For Start (0,0) and End (2,0), the caster faces (−2,0),
                                    // away from its move.
                                    FightLookatTarget(skillController.transform, -(skillController.EndPos - skillController.StartPos) + skillController.StartPos, true);
                                    break;
                            }
                        }
                        // The attack animation starts for every caster that has a skill
                        // controller, the local hero included.
                        skillController.Attack((int)ntf.skillId);
                        if (ntf.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            // Shadow and skill audio are produced only for remote casters.
                            skillController.GenertateShadow(skillInfo);
                            MiracleAudioManager.Instance.PlaySkillAudio(skillInfo.preAudioId);
                            MiracleAudioManager.Instance.PlaySkillAudio(skillInfo.audioId);
                        }
                        else
                        {
                            // When the local hero's cast struck at least one target, the main pet
                            // is allowed to attack.
                            if (ntf.roleId == Singleton<MiracleHero>.Instance.onLineRoleID && ntf.targetEffect.Count > 0)
                            {
                                MiraclePlayerPetController petController = MiracleGameManager.Instance.MainPlayerPetController;
                                if (petController != null)
                                    petController.IsCanAttack = true;
                            }
                        }
                    }

                    MiraclePlayerParticleController petCtrl = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerParticleController>(trans.gameObject);
                    if (null != petCtrl)
                    {
                        // The particle controller receives the whole notification; a target
                        // transform is given only for lock skills, and other skills get null.
                        petCtrl.ntf = ntf;
                        if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Lock)
                        {
                            petCtrl.target = targetTrans;
                        }
                        else
                        {
                            petCtrl.target = null;
                        }
                        // The callback captures trans and sourceType, so the controller can run
                        // FightEffect for this caster when its effect hits.
                        petCtrl.effectHitCallBack = x =>
                        {
                            FightEffect(trans, x, sourceType);
                        };

                        // Full particles play for remote casters, or for the local hero's
                        // buff-triggered skills, and only while the total effect count is under
                        // the map limit. Setting isComplexParticle hands the hit effect to the
                        // controller.
                        if ((ntf.roleId != Singleton<MiracleHero>.Instance.onLineRoleID || skillInfo.triggerType == SkillTriggerType.SkillTriggerType_Buff) && MiracleGameManager.Instance.TotalEffectNum < MiracleGameManager.Instance.mapLimitEffectNum)
                           {
                            isComplexParticle = true;
                            // The pre-particle is skipped when pretime is 300 or more. Both
                            // particle kinds are suppressed while net players are shielded, though
                            // the flag is still set.
                            if (skillInfo.pretime < 300 && !MiracleGameManager.Instance.isShieldNetPlayer)
                            {
                                petCtrl.InstantiateCharacterPreParticle(skillInfo, targetlists);
                            }
                            if (!MiracleGameManager.Instance.isShieldNetPlayer)
                            {
                                petCtrl.InstantiateCharacterAtkParticle(skillInfo, targetlists);
                            }

                            // The skill's effect end time (now plus its cached delay) is queued in
                            // the manager's list when a delay is known.
                            if (Singleton<MiracleSkillLogic>.Instance.skillDelayTimesDic.ContainsKey(skillInfo.skillId))
                            {
                                float delayTime = Singleton<MiracleSkillLogic>.Instance.skillDelayTimesDic[skillInfo.skillId];
                                MiracleGameManager.Instance.otherRoleSkillEffectEndTime.Add(Time.realtimeSinceStartup + delayTime);
                            }
                        }
                    }
                }
            }
            else if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(ntf.monsterId))
            {
                // Caster is a monster. Its branch differs from the role branch: the shake has no
                // local-hero exclusion but requires pretime < 300.
                trans = Singleton<MiracleData>.Instance.monstersModel[ntf.monsterId];
                sourceType = MiracleEnumType.ActorEnum.Monster;

                if (trans != null && string.IsNullOrEmpty(skillInfo.quakeId) == false && skillInfo.pretime < 300
                    && Singleton<MiracleSkillLogic>.Instance.skillQuakeIdsDic.ContainsKey(skillInfo.skillId)
                    && Singleton<MiracleSkillLogic>.Instance.skillQuakeDelayTimesDic.ContainsKey(skillInfo.skillId))
                {
                    int[] skillQuakeList = Singleton<MiracleSkillLogic>.Instance.skillQuakeIdsDic[skillInfo.skillId];
                    float[] skillQuakeTimeList = Singleton<MiracleSkillLogic>.Instance.skillQuakeDelayTimesDic[skillInfo.skillId];
                    for (int i = 0; i < skillQuakeList.Length; i++)
                    {
                        int quackId = skillQuakeList[i];
                        float delay = skillQuakeTimeList[i];
                        QuakeInfo tempQuakeInfo = InfoMgr<QuakeInfo>.Instance.GetInfo(quackId);
                        if (tempQuakeInfo != null)
                        {
                            float tempQuakeRange = tempQuakeInfo.range * 0.0001f;
                            float tempRange = tempQuakeRange * tempQuakeRange;
                            switch (tempQuakeInfo.target)
                            {
                                case AffectTargetType.AffectTargetType_All:
                                    if (Vector3.SqrMagnitude(trans.position - MiracleGameManager.Instance.m_player.position) < tempRange)
                                    {
                                        MiracleCameraQuakeController.Instance.PlayCameraQuake(delay, quackId);
                                    }
                                    break;
                                case AffectTargetType.AffectTargetType_SelfAndEnemy:
                                    if (Vector3.SqrMagnitude(trans.position - MiracleGameManager.Instance.m_player.position) < tempRange)
                                    {
                                        MiracleCameraQuakeController.Instance.PlayCameraQuake(delay, quackId);
                                    }
                                    break;
                            }
                        }
                    }
                }

                // The model entry exists but holds null. The error log adds the config id when the
                // monster data is known, and sourceType falls back to None.
                if (trans == null)
                {
                    DebugUtil.LogError("Can't find monster id = " + ntf.monsterId.ToString());
                    if (Singleton<MiracleData>.Instance.monsters.ContainsKey(ntf.monsterId))
                    {
                        sourceType = MiracleEnumType.ActorEnum.None;
                        MiracleMonster m = Singleton<MiracleData>.Instance.monsters[ntf.monsterId];
                        if (m != null)
                        {
                            DebugUtil.LogError("Monster Info Id = " + m.confId.ToString());
                        }
                    }
                }

                // The monster skill controller receives the dash end point when autoMoveDistance
                // is positive, then starts the attack. Pre-audio and skill audio always play for
                // monsters.
                MiracleMonsterSkillController ctrl = trans == null ? null : Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterSkillController>(trans.gameObject);

                if (null != ctrl && skillInfo != null)
                {
                    if (skillInfo.autoMoveDistance > 0)
                    {
                        ctrl.StartPos = new Vector2(ctrl.transform.position.x, ctrl.transform.position.z);
                        ctrl.EndPos = selfEndPos;
                    }
                    ctrl.Attack((int)ntf.skillId);
                    MiracleAudioManager.Instance.PlaySkillAudio(skillInfo.preAudioId);

                    MiracleAudioManager.Instance.PlaySkillAudio(skillInfo.audioId);
                }

                MiracleMonsterParticleController monster = trans == null ? null : Singleton<ToolHelper>.Instance.GetComponent<MiracleMonsterParticleController>(trans.gameObject);
                if (null != monster)
                {
                    // A particle controller always takes over particles for monsters. Its hit
                    // callback is set only when a flying effect was found; otherwise FightEffect
                    // fires at the end of this method.
                    isComplexParticle = true;
                    if (!isNeedPlayEffectWhenFinished)
                    {
                        monster.effectHitCallBack = x =>
                        {
                            FightEffect(trans, x, sourceType);
                        };
                    }

                    monster.ntf = ntf;
                    // As for roles, only lock skills give the particle controller a target
                    // transform.
                    if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Lock)
                    {
                        monster.target = targetTrans;
                    }
                    else
                    {
                        monster.target = null;
                    }

                    // Pre-particles need pretime < 300. While isInEvent04 is set, the attack
                    // particle is created in this block instead, and only when net players are not
                    // shielded.
                    if (skillInfo.pretime < 300)
                    {
                        if (MiracleGameManager.Instance.isInEvent04)
                        {
                            if (!MiracleGameManager.Instance.isShieldNetPlayer)
                            {
                                monster.InstantiateCharacterAtkParticle(skillInfo, targetlists);
                            }
                        }
                        else
                        {
                            monster.InstantiateCharacterPreParticle(skillInfo, targetlists);
                        }
                    }
                    // In event 04, attack particles depend on the shield flag; outside it, they
                    // are always created.
                    if (MiracleGameManager.Instance.isInEvent04)
                    {
                        if (!MiracleGameManager.Instance.isShieldNetPlayer)
                        {
                            monster.InstantiateCharacterAtkParticle(skillInfo, targetlists);
                        }
                    }
                    else
                    {
                        monster.InstantiateCharacterAtkParticle(skillInfo, targetlists);
                    }
                }

                //再次转向targettrans
                if (targetTrans != null && trans != null && trans != targetTrans && skillInfo.pretime < 300)
                {
                    // The monster turns toward the first target again after the particles are set
                    // up, if the target is a different transform and pretime < 300.
                    FightLookatTarget(trans, targetTrans, (skillInfo.isAutoTurn != 0));
                }
            }
            else if (Singleton<MiracleData>.Instance.summonsModel.ContainsKey(ntf.monsterId))
            {
                // Summons and bullets are only located. With sourceType left at None, FightEffect
                // at the end is their only visual.
                trans = Singleton<MiracleData>.Instance.summonsModel[ntf.monsterId];
            }
            else if (Singleton<MiracleData>.Instance.bulletModel.ContainsKey(ntf.monsterId))
            {
                trans = Singleton<MiracleData>.Instance.bulletModel[ntf.monsterId];
            }

            // FightEffect runs now unless a particle controller took over and a flying effect will
            // trigger it through the hit callback. For example, a flying monster skill waits for
            // the callback, and a summon's skill runs here.
            if (isNeedPlayEffectWhenFinished || !isComplexParticle)
            {
                FightEffect(trans, ntf, sourceType);
            }
        }
    }
    /// <summary>
    /// 返回血条变化类型
    /// </summary>
    /// <param name="role"></param>
    /// <param name="dmg"></param>
    /// <returns>0：不变   1：减少   2：降到0</returns>
    int GetShieldEffectType(Role role, int dmg)
    {
        // Role overload: 1 if the shield survives the hit. 2 only when CurShield is already 0 or
        // less. 0 otherwise, including when the hit would exhaust a positive shield. For example,
        // CurShield 100 and dmg 30 give 1, CurShield 20 and dmg 30 give 0, and CurShield 0 gives
        // 2. A null role, no max shield or non-positive dmg also gives 0.
        int ret = 0;
        if (role != null && role.MaxShield > 0 && dmg > 0)
        {
            if (role.CurShield - dmg > 0)
            {
                ret = 1;
            }
            else
            {
                if (role.CurShield <= 0)
                {
                    ret = 2;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Monster overload looked up by id. It returns 0 for unknown ids, no max shield or
    /// non-positive dmg, 1 if the shield stays above zero after the hit, and 2 otherwise. For
    /// example, CurShield 20 and dmg 30 give 2.
    /// </summary>
    int GetShieldEffectType(uint id, int dmg)
    {
        MiracleMonster monster = null;
        int ret = 0;
        if (Singleton<MiracleData>.Instance.monsters.TryGetValue(id, out monster))
        {
            if (monster.MaxShield > 0)
            {
                if (dmg > 0)
                {
                    if (monster.CurShield - dmg > 0)
                    {
                        ret = 1;
                    }
                    else
                    {
                        if (monster.CurShield - dmg <= 0)
                        {
                            ret = 2;
                        }
                    }
                }
            }

        }
        return ret;
    }
}
