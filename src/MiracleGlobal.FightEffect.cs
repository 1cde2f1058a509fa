/*
 * Turns one server skill-fight notification into client presentation. For each target entry, and
 * for each effect record inside it, the target's transform is found: the local main player,
 * another player or a monster. Damage numbers, buffs, hit particles, audio, hit flashes, forced
 * moves and animator flags are then scheduled on it. Server millisecond values are scaled by 0.001
 * into seconds, moved back by how far the attacker's own animation has already run, and moved
 * forward by a per-target delay. The attacker offset and the teleport delay list are built once,
 * before the loops. Nothing here blocks: all work is queued through WaitAndDo timers, iTween
 * tweens and coroutines.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System.Linq;
using System;

public partial class MiracleGlobal : MonoBehaviour
{
    #region 战斗部分
    /// <summary>
    /// 战斗相关
    /// </summary>
    /// <param name="ntf"></param>
    private void FightEffect(Transform sourceTrans, CmdSkillFightNtf ntf, MiracleEnumType.ActorEnum soureType)
    {
        // Without an attacker transform the whole notification is dropped. No damage number, buff,
        // summon coroutine or monster HP update happens for any target, because all of them sit
        // below this return.
        if (sourceTrans == null)
        {
            return;
        }

        // Declared once for the whole call and reassigned for each effect record. The delayed
        // closures below capture it and check it for null when they fire.
        Transform magTargetTrans = null;

        bool isSummonSourceTrans = false; //召唤物是否是攻击者
        // True when the notification's monsterId has a summon model. Every facing step below is
        // skipped in that case, so a target hit by a summon does not turn toward it.
        isSummonSourceTrans = Singleton<MiracleData>.Instance.summonsModel.ContainsKey(ntf.monsterId);

        // Each entry pairs one target (type, id, current HP) with a list of effect records. The
        // records are presented in list order.
        List<DtoSkillTargetEffect> targetsEffect = ntf.targetEffect;

        // Skill config for the notified skill id. Its pretime, hit audio id, miss-effect flag and
        // hurt type steer the presentation below.
        SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo((int)ntf.skillId);
        // The attacker's animator controller reports how long its attack and preparation phases
        // have already played. When the component is missing, the offset below stays 0 and server
        // show times are used as sent.
        MiracleAnimatorController srcCtr = sourceTrans.GetComponent<MiracleAnimatorController>();
        
        //特效表现以及伤害\增益\减益\击飞等等表现/逻辑部分
        //特效路程时间初始化
        float fSourceActOffsetTime = 0.0f;
        if (srcCtr != null)
        {
            float fSourceAtkOffsetTime = srcCtr.GetSkillAtkOffsetTime(info);//源动画播放了多久
            float fSourcePreOffsetTime = srcCtr.GetSkillPreOffsetTime(info); //准备阶段播放了多久
            // pretime is in the server's millisecond unit, so it is scaled by 0.001. Below the
            // threshold, the offset subtracts the configured preparation time and adds the
            // preparation time actually played. Example: attack played 0.5 s, pretime 200,
            // preparation played 0.1 s gives 0.5 - 0.2 + 0.1 = 0.4 s. At the threshold or above,
            // only the attack-phase time counts.
            if (info.pretime < 300)
            {
                fSourceActOffsetTime = fSourceAtkOffsetTime - info.pretime * 0.001f + fSourcePreOffsetTime;
            }
            else
            {
                fSourceActOffsetTime = fSourceAtkOffsetTime;
            }
        }

        // Logic config for the same skill. Only its teleportDelay string is read here: a
        // semicolon-separated list of integer millisecond delays for shown teleports.
        SkillLogic skillLogic = InfoMgr<SkillLogic>.Instance.GetInfo(info.skillId);
        // Index into the teleport delay list. It advances once per teleport effect with showModel
        // set, across all targets of this notification. The n-th shown teleport therefore takes
        // the n-th delay, and any teleport beyond the list's length starts with no delay.
        int teleportDelayIndex = 0;
        if (!string.IsNullOrEmpty(skillLogic.teleportDelay))
        {
            // teleportDelay is a field kept between calls. It is cleared only inside this branch,
            // so when the skill's string is empty the list is left as it was.
            teleportDelay.Clear();
            // Example: "100;250" becomes [0.1, 0.25] seconds, and a single value such as "150"
            // becomes [0.15]. int.Parse throws on any piece that is not an integer, including the
            // empty piece a trailing semicolon would produce.
            if (skillLogic.teleportDelay.Contains(";"))
            {
                string[] delaySplit = skillLogic.teleportDelay.Split(';');
                for (int i = 0; i < delaySplit.Length; i++)
                {
                    teleportDelay.Add(int.Parse(delaySplit[i]) * 0.001f);
                }
            }
            else
            {
                teleportDelay.Add(int.Parse(skillLogic.teleportDelay) * 0.001f);
            }
        }

        // The outer loop walks targets; the inner loop walks that target's effect records. A
        // record may carry several sub-effects at once, each null when absent. Every present
        // sub-effect is handled for the same target, in the order of the blocks below.
        for (int i = 0; i < targetsEffect.Count; i++)
        {
            List<DtoSkillEffect> effects = targetsEffect[i].effect;
            for (int j = 0; j < effects.Count; j++)
            {
                DtoSkillEffect effect = effects[j];
                //伤害效果
                DtoSkillMagDmgEffect magDmgEffect = effect.magDmgEffect;
                DtoSkillPhyDmgEffect phyDmgEffect = effect.phyDmgEffect;
                //增益效果
                DtoSkillAddBuffEffect addBuffEffect = effect.addBuffEffect;
                //减益效果
                DtoSkillDelBuffEffect delBuffEffect = effect.delBuffEffect;
                //击退效果
                DtoSkillHitBackEffect hitBackEffect = effect.hitBackEffect;
                //击倒效果
                DtoSkillHitDownEffect hitDownEffect = effect.hitDownEffect;
                //召唤效果
                DtoSkillSummonEffect summonEffect = effect.summonEffect;
                //向前冲锋/翻滚
                DtoSkillChargeEffect chargeEffect = effect.chargeEffect;
                //向前突进包括[写轮眼]
                DtoSkillDraftEffect draftEffect = effect.draftEffect;
                //向下突进包括[写轮眼]
                DtoSkillDownDraftEffect downDraftEffect = effect.downDraftEffect;
                //击飞效果
                DtoSkillHitFlyEffect hitFlyEffect = effect.hitFlyEffect;
                //飞向最近目标效果
                DtoSkillForwardFlyEffect forwardFlyEffect = effect.forwardFlyEffect;
                //不可破防击退效果(战士技能)
                DtoSkillHitBackOutMapEffect hitBackOutMapEffect = effect.hitBackOutMapEffect;
                //传送效果包括闪现
                DtoSkillTeleportEffect teleportEffect = effect.teleportEffect;
                //击退可穿墙无阻挡效果(凯特技能-止之词)
                DtoSkillHitBackNoBreakEffect hitBackNBEffect = effect.hitBackNoBreakEffect;
                // Shield damage that carries a shield amount but no health damage. Below it shows
                // the shield number and the shield hit effect.
                DtoSkillShieldDmgEffect shieldDmgEffect = effect.shieldDmgEffect;

                //召唤单独处理。。在auto final 表现上。。可能是注水了的原因，目标位置第一帧就直接刷新了。会显得突兀，瞬间移动的感觉
                if (summonEffect != null)
                {
                    // Summons start before the target is resolved. They therefore run for every
                    // record that carries one, even when the target id matches no known transform
                    // or the target type is unknown. They are tied to the attacker's roleId.
                    StartCoroutine(SummonEffect(summonEffect, ntf.roleId, info));
                }
                
                // Reset for each record, so a transform found for an earlier record is not reused
                // when this record's target id is unknown.
                magTargetTrans = null;
                // Target type 1 is a player. It is matched against the local online role id first,
                // then against rolesModel for other players. Any other id leaves the transform
                // null, and the whole record is skipped for presentation.
                if (targetsEffect[i].target.targetType == 1)//角色
                {
                    MiracleEnumType.ActorEnum targetActorType = MiracleEnumType.ActorEnum.None;
                    Role roleMsg = null;
                    if (targetsEffect[i].target.targetId == Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        targetActorType = MiracleEnumType.ActorEnum.MainRole;
                        // The local player's transform comes from the game manager. Its hero role
                        // data is kept in roleMsg for choosing the shield effect type later.
                        magTargetTrans = MiracleGameManager.Instance.m_player;
                        roleMsg = Singleton<MiracleHero>.Instance.OnLineHeroRole;
                    }
                    else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(targetsEffect[i].target.targetId))
                    {
                        targetActorType = MiracleEnumType.ActorEnum.OtherRole;
                        // For other players the transform comes from rolesModel and the role data
                        // from roles. TryGetValue leaves roleMsg null when roles has no entry, and
                        // GetShieldEffectType then receives that null as it is.
                        magTargetTrans = Singleton<MiracleData>.Instance.rolesModel[targetsEffect[i].target.targetId];
                        MiracleNetRole netRole = null;
                        Singleton<MiracleData>.Instance.roles.TryGetValue(targetsEffect[i].target.targetId, out netRole);
                        roleMsg = netRole;
                    }
                    // A null transform here means the id matched neither lookup, or the stored
                    // transform is gone. Nothing below runs for this record in that case.
                    if (magTargetTrans != null)
                    {
                        // Per-target delay from MiracleSkillLogic, which depends on the skill, the
                        // attacker and the target. It is added to every damage, knock, charge,
                        // draft and fly start time for this target. It is not added to buff times,
                        // teleports or the no-block knock-back.
                        float magDelayTime = Singleton<MiracleSkillLogic>.Instance.GetSkillDelayTime(info, sourceTrans, magTargetTrans);
                        //伤害表现（飘字、扣血）逻辑

                        //角色伤害信息处理
                        if (magDmgEffect != null || phyDmgEffect != null || shieldDmgEffect != null)
                        {
                            
                            // One Damage record is built per effect record. fromID is the roleId
                            // when the attacker is a player, otherwise the monsterId; e.g. roleId
                            // 0 with monsterId 57 gives fromID 57.
                            Damage dmg = new Damage();
                            uint dmgShield = 0;
                            dmg.targetID = targetsEffect[i].target.targetId;
                            dmg.fromID = ntf.roleId == 0 ? ntf.monsterId : ntf.roleId;
                            // masterId is copied only when the server marked it as present. The
                            // monster branch below never sets it.
                            if(ntf.masterIdSpecified)
                            {
                                dmg.masterID = ntf.masterId;
                            }
                            
                            // A summon attacker (roleId 0 and a summon entry for monsterId) whose
                            // config owner type is Pet flags the damage as pet damage. A missing
                            // summon config leaves the flag false.
                            if ((ntf.roleId == 0) && (Singleton<MiracleData>.Instance.summons.ContainsKey(ntf.monsterId)))
                            {
                              MiracleSummon summon = Singleton<MiracleData>.Instance.summons[ntf.monsterId];
                              SummonInfo summonInfo = InfoMgr<SummonInfo>.Instance.GetInfo(summon.confId);
                              if ((summonInfo != null) && (summonInfo.ownertype == (int)MiracleEnumType.SummonOwnerType.Pet))
                                  dmg.isPetDamage = true;
                            }

                            // Magic, physical and shield are applied in that order, and each
                            // overwrites the fields set before it. When several arrive together
                            // the last present one wins: magic 120 plus physical 80 in one record
                            // shows 80. Magic and physical records of type Invalid are skipped.
                            if (magDmgEffect != null && magDmgEffect.dmgType != (uint)SkillDmgType.SkillDmgType_Invalid)
                            {
                                dmgShield = magDmgEffect.shieldDmg;
                                dmg.dmg = magDmgEffect.dmg;
                                dmg.dmgType = (SkillDmgType)magDmgEffect.dmgType;
                                // Every start time follows the same shape. Example: showTime 600,
                                // attacker offset 0.4 s and target delay 0.2 s give 0.6 - 0.4 +
                                // 0.2 = 0.4 s from now. A large attacker offset can push it to
                                // zero or below.
                                dmg.showTime = magDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            }
                            if (phyDmgEffect != null && phyDmgEffect.dmgType != (uint)SkillDmgType.SkillDmgType_Invalid)
                            {
                                dmgShield = phyDmgEffect.shieldDmg;
                                dmg.dmg = phyDmgEffect.dmg;
                                dmg.dmgType = (SkillDmgType)phyDmgEffect.dmgType;
                                dmg.showTime = phyDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            }
                            if (shieldDmgEffect != null)
                            {
                                // A shield record zeroes the health amount and forces the Normal
                                // type. It therefore replaces any magic or physical number from
                                // the same record.
                                dmgShield = shieldDmgEffect.shieldDmg;
                                dmg.dmg = 0;
                                dmg.dmgType = SkillDmgType.SkillDmgType_Normal;
                                dmg.showTime = shieldDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            }
                            // When another player (roleId > 0, so never a monster) hits the local
                            // player while IsHangTemp is on, the auto-play controller is told to
                            // chase that attacker.
                            if (dmg.targetID == Singleton<MiracleHero>.Instance.onLineRoleID && ntf.roleId > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHangTemp)
                            {
                                MiracleGameManager.Instance.MainPlayerHangController.SetChaseKillTarget(ntf.roleId);
                            }
                            // Sends the record to the player damage display together with the
                            // shield amount from the last applied damage kind.
                            DmgPlayerEffect(dmg, dmgShield);
                        }

                        //角色BUFF逻辑处理
                        MiracleBuffController bc = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(magTargetTrans.gameObject);
                        // The game-manager buff bookkeeping sits inside this check too. A target
                        // without a buff controller therefore gets neither the visual buff nor the
                        // manager update.
                        if (bc != null)
                        {
                            //增益效果
                            if (addBuffEffect != null)
                            {
                                // The buff is registered with the game manager right away, under
                                // the actor kind and id. It is shown on the model only after
                                // showTime seconds. Buff timing uses the raw server time, without
                                // the attacker offset or the target delay.
                                CBuffData buff = new CBuffData(addBuffEffect);
                                if (MiracleGameManager.Instance != null)
                                {
                                    if (targetActorType != MiracleEnumType.ActorEnum.None)
                                    {
                                        MiracleGameManager.Instance.BuffAddMsg(targetActorType, targetsEffect[i].target.targetId, buff);
                                    }
                                }
                                bc.AddBuff(addBuffEffect.showTime * 0.001f, buff);
                            }
                            //减益效果
                            if (delBuffEffect != null)
                            {
                                if (MiracleGameManager.Instance != null)
                                {
                                    if (targetActorType != MiracleEnumType.ActorEnum.None)
                                    {
                                        // Removal is keyed by the buff instance id. The manager
                                        // entry goes now; the model's visual goes after showTime
                                        // seconds.
                                        MiracleGameManager.Instance.RemoveBuff(targetActorType, targetsEffect[i].target.targetId, delBuffEffect.insId);
                                    }
                                }
                                bc.RemoveBuff(delBuffEffect.showTime * 0.001f, delBuffEffect.insId);
                            }
                        }
                        //增加粒子
                        MiraclePlayerParticleController pc = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerParticleController>(magTargetTrans.gameObject);
                        // Hit particles depend on the quality setting. The local player's setting
                        // decides for every target, not the target's own.
                        if (pc != null)
                        {
                            if (phyDmgEffect != null || magDmgEffect != null || shieldDmgEffect != null)
                            {
                                // isHit starts true, so a quality value outside 0 to 2 shows every
                                // hit effect. At quality 0 only hits on the local player show.
                                bool isHit = true;
                                switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality)
                                {
                                    case 0: //高品质情况下
                                        isHit = (magTargetTrans == MiracleGameManager.Instance.m_player || targetActorType == MiracleEnumType.ActorEnum.MainRole);
                                        break;
                                    case 1://中品质
                                        // At quality 1 a monster attacker shows hit effects only
                                        // on the local player. Any other attacker shows them
                                        // unless isShieldNetPlayer hides net players.
                                        if (soureType == MiracleEnumType.ActorEnum.Monster)
                                        {
                                            if (magTargetTrans == MiracleGameManager.Instance.m_player || targetActorType == MiracleEnumType.ActorEnum.MainRole)
                                            {
                                                isHit = true;
                                            }
                                            else
                                            {
                                                isHit = false;
                                            }
                                        }
                                        else
                                        {
                                            isHit = !MiracleGameManager.Instance.isShieldNetPlayer;
                                        }
                                        break;
                                    case 2://低品质
                                        // At quality 2 hits on the local player always show. Hits
                                        // on other players show unless net players are hidden. The
                                        // remaining case depends on isInEvent04: inside it the
                                        // hiding flag applies, outside it everything shows.
                                        if (magTargetTrans == MiracleGameManager.Instance.m_player || targetActorType == MiracleEnumType.ActorEnum.MainRole)
                                        {
                                            isHit = true;
                                        }
                                        else if (targetActorType == MiracleEnumType.ActorEnum.OtherRole)
                                        {
                                            isHit = !MiracleGameManager.Instance.isShieldNetPlayer;
                                        }
                                        else
                                        {
                                            if (MiracleGameManager.Instance.isInEvent04)
                                            {
                                                isHit = !MiracleGameManager.Instance.isShieldNetPlayer;
                                            }
                                            else
                                            {
                                                isHit = true;
                                            }
                                        }
                                        break;
                                }

                                // Only one damage kind makes particles per record: physical first,
                                // else magic, else shield. This is a different order from the
                                // damage-number precedence above. With isHit false, the physical
                                // and magic branches are passed over and the shield branch
                                // rechecks isHit itself.
                                if (phyDmgEffect != null && isHit != false)
                                {
                                    float time = phyDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                                    // The generic skill hit effect plays for nonzero damage, or
                                    // for a Miss when the skill sets isHitEffectPlayWhenMiss. A
                                    // zero-damage Miss with the flag off plays nothing.
                                    if (phyDmgEffect.dmg != 0 || (phyDmgEffect.dmgType == (uint)SkillDmgType.SkillDmgType_Miss && info.isHitEffectPlayWhenMiss != 0))
                                    {
                                        pc.AddHitEffect(info, time);
                                    }
                                    // A separate shield effect is added when shield damage is
                                    // positive and the map shows damage numbers.
                                    // GetShieldEffectType picks its kind from the role data and
                                    // the amount, and it uses the same start time as the hit.
                                    if (phyDmgEffect.shieldDmg > 0)
                                    {
                                        if (MiracleGameManager.Instance.MapInfo.isShowDamageNumber != 0)
                                        {
                                            int effectType = GetShieldEffectType(roleMsg, (int)phyDmgEffect.shieldDmg);                                         
                                            pc.AddHitEffect(time, effectType);
                                        }
                                    }
                                }
                                else if (magDmgEffect != null && isHit != false)
                                {
                                    float time = magDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                                    if (magDmgEffect.dmg != 0 || (magDmgEffect.dmgType == (uint)SkillDmgType.SkillDmgType_Miss && info.isHitEffectPlayWhenMiss != 0))
                                    {
                                        pc.AddHitEffect(info, time);
                                    }
                                    if (magDmgEffect.shieldDmg > 0)
                                    {
                                        if (MiracleGameManager.Instance.MapInfo.isShowDamageNumber != 0)
                                        {
                                            int effectType = GetShieldEffectType(roleMsg, (int)magDmgEffect.shieldDmg);
                                            pc.AddHitEffect(time, effectType);
                                        }
                                    }
                                }
                                else if (shieldDmgEffect != null)
                                {
                                    // Shield-only records need isHit and the damage-number map
                                    // setting, and they skip a zero shield amount.
                                    if (isHit && MiracleGameManager.Instance.MapInfo.isShowDamageNumber != 0 && shieldDmgEffect.shieldDmg != 0)
                                    {
                                        int effecType = GetShieldEffectType(roleMsg, (int)shieldDmgEffect.shieldDmg);
                                        pc.AddHitEffect(shieldDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime, effecType);
                                    }
                                }
                                //命中声音
                                MiracleAudioManager.Instance.PlaySkillAudio(info.hitAudioId);
                            }
                        }

                        //动画表现逻辑
                        MiraclePlayerAnimatorController animController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(magTargetTrans.gameObject);
                        //击退特效逻辑
                        if (hitBackEffect != null)
                        {
                            // Server positions are 2D (x, y). Server2ClientLocation turns them
                            // into world x and z, and the target keeps its current height.
                            Vector2 vInServerPos = new Vector2(hitBackEffect.posx, hitBackEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float backTime = hitBackEffect.moveTime * 0.001f;
                            float backDelay = hitBackEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            // The tween eases out over moveTime after the computed delay. When it
                            // finishes, iTween sends OncompleteSync to the target object.
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", backTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeOutQuart, "delay", backDelay,
                                "oncomplete", "OncompleteSync", "oncompletetarget", magTargetTrans.gameObject));
                            if (animController != null)
                            {
                                // When the knock-back starts, the target turns toward the attacker
                                // (not for summon attackers). The animator is then put into
                                // HitBack for exactly the tween's duration, keeping motion and
                                // pose in step.
                                animController.WaitAndDo(backDelay, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && magTargetTrans != null && sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans, true);
                                        }
                                        animController.HitBack = true;
                                        animController.SetHitBackTime(backTime);
                                    }
                                });
                            }
                        }
                        //击倒特效逻辑
                        if (hitDownEffect != null)
                        {
                            // Knock-down tweens the target with an ease-in-out curve over
                            // moveTime. hardTime only decides when the get-up flag fires, not the
                            // tween length.
                            Vector2 vInServerPos = new Vector2(hitDownEffect.posx, hitDownEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float downTime = hitDownEffect.moveTime * 0.001f;
                            float hitDownStayTime = hitDownEffect.hardTime * 0.001f;
                            float downDelay = hitDownEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", downTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", downDelay,
                                "oncomplete", "OncompleteSync", "oncompletetarget", magTargetTrans.gameObject));
                            if (animController != null)
                            {
                                animController.WaitAndDo(downDelay, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && magTargetTrans != null && sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans, true);
                                        }
                                        // At the move's start the animator gets HitDownPre. The
                                        // get-up is scheduled separately below.
                                        animController.HitDownPre = true;
                                    }
                                });
                                // The get-up is scheduled so its end animation finishes at
                                // downDelay + hardTime. Example: 0.2 + 1.5 - 0.5 hitDownEndTime =
                                // 1.2 s. Here the value is passed to WaitAndDo without clamping.
                                float delayTime = downDelay + hitDownStayTime - animController.hitDownEndTime;
                                // HitDownEnd is set only if the target has not died, is not dizzy
                                // or knocked back, and its animator still reports
                                // isInHitDownLogic. A state entered in between is left alone.
                                animController.WaitAndDo(delayTime, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && 
                                        !animController.DeathStand && 
                                        !animController.DeathDown &&
                                        !animController.Dizzy &&
                                        !animController.HitBack &&
                                        animController.isInHitDownLogic)
                                    {
                                        animController.HitDownEnd = true;
                                    }
                                });
                            }
                        }
                        //向前蓄力
                        if (chargeEffect != null && sourceTrans != null)
                        {
                            Vector2 vInServerPos = new Vector2(chargeEffect.posx, chargeEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            //判断一下召唤方向是否同方向。如果不在同方向就不强制位移
                            float allDistance = (vInClientPos - new Vector2(sourceTrans.position.x, sourceTrans.position.z)).magnitude;
                            float nowDistance = Vector2.Dot(vInClientPos - new Vector2(sourceTrans.position.x, sourceTrans.position.z), new Vector2(magTargetTrans.position.x, magTargetTrans.position.z) - new Vector2(sourceTrans.position.x, sourceTrans.position.z)) / allDistance;
                            
                            // moveTime is scaled by the fraction of the distance still to cover.
                            // Example: destination 10 away, target 4 along, moveTime 500 gives 0.5
                            // * 6 / 10 = 0.3 s. Abs keeps the duration positive when the target
                            // stands beyond the destination.
                            float forwardTime = Mathf.Abs(chargeEffect.moveTime * 0.001f * (allDistance - nowDistance) / allDistance);
                            float forwardDelay = chargeEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            // A start time already in the past is clamped to 0, so the tween
                            // starts at once rather than with a negative delay.
                            if (forwardDelay < 0)
                            {
                                forwardDelay = 0;
                            }
                            if (srcCtr != null)
                            {
                                float temp = srcCtr.autoMoveLeftTime;
                                // A nonzero autoMoveLeftTime on the attacker's controller replaces
                                // the computed duration outright.
                                if (temp != 0)
                                {
                                    forwardTime = temp;
                                }
                            }
                            
                            // Linear ease, so the pull moves at constant speed toward the
                            // destination.
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", forwardTime,
                                "space", Space.World, "easetype", iTween.EaseType.linear, "delay", forwardDelay,
                                "oncomplete", "OncompleteSync", "oncompletetarget", magTargetTrans.gameObject));
                            if (animController != null)
                            {
                                // At the pull's start the target faces the attacker and is put
                                // into HitBack for the same duration the tween uses.
                                animController.WaitAndDo(forwardDelay, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && magTargetTrans != null && sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans, true);
                                        }
                                        animController.HitBack = true;
                                        animController.SetHitBackTime(forwardTime);
                                    }
                                });
                            }
                        }
                        //向前突进
                        if (draftEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(draftEffect.posx, draftEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            // Forward draft only tweens the target to the server point with an
                            // ease-in-out curve. It sets no animator state and sends no completion
                            // message.
                            float forwardTime = draftEffect.moveTime * 0.001f;
                            float forwardDelay = draftEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", forwardTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", forwardDelay));
                        }
                        //向下突进
                        if (downDraftEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(downDraftEffect.posx, downDraftEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float downTime = downDraftEffect.moveTime * 0.001f;
                            // hitDownStayTime is computed exactly like the other start delays, and
                            // it is passed as the tween delay. No animator state is touched here.
                            float hitDownStayTime = downDraftEffect.showTime * 0.001f -
                                                    fSourceActOffsetTime + magDelayTime;
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", downTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", hitDownStayTime));
                        }
                        //击飞效果
                        if (hitFlyEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(hitFlyEffect.posx, hitFlyEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            // Height is scaled by 0.0001 while times use 0.001; e.g. a height of
                            // 15000 becomes 1.5 units.
                            float height = hitFlyEffect.height * 0.0001f;
                            float flyTime = hitFlyEffect.flyTime * 0.001f;
                            float flyDelay = hitFlyEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            float hardTime = hitFlyEffect.hartTime * 0.001f;
                            // The fly controller gets the landing point, height, hover time and
                            // delay, and Fly() runs the arc itself. No iTween move is issued for a
                            // knock-up.
                            MiracleFlyEffect magFlyController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleFlyEffect>(magTargetTrans.gameObject);
                            if (magFlyController != null)
                            {
                                magFlyController.height = height;
                                magFlyController.pos = vInClientPos;
                                magFlyController.hoverTime = flyTime;
                                magFlyController.delay = flyDelay;
                                magFlyController.Fly();
                            }
                            if (animController != null)
                            {
                                // At the fly's start the target faces the attacker (not for summon
                                // attackers) and the animator gets HitDownPre.
                                animController.WaitAndDo(flyDelay, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && magTargetTrans != null && sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans);
                                        }
                                        animController.HitDownPre = true;
                                    }
                                });
                                // The get-up timing matches the knock-down, with hartTime as the
                                // down duration.
                                float delayTime = flyDelay + hardTime - animController.hitDownEndTime;
                                //放置时间比击飞的动作时间更短
                                if (delayTime < 0)
                                {
                                    delayTime = 0;
                                    DebugUtil.LogError("hitDownEndTime  = " + delayTime.ToString() + " is minus than zero");
                                }
                                // Same guard as the knock-down: no get-up while dead, dizzy,
                                // knocked back or outside the hit-down logic.
                                animController.WaitAndDo(delayTime, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && 
                                        !animController.DeathStand && 
                                        !animController.DeathDown &&
                                        !animController.Dizzy &&
                                        !animController.HitBack &&
                                        animController.isInHitDownLogic)
                                    {
                                        animController.HitDownEnd = true;
                                    }
                                });
                            }
                        }
                        //飞向最近目标效果
                        if (forwardFlyEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(forwardFlyEffect.posx, forwardFlyEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float height = forwardFlyEffect.height * 0.0001f;
                            float flyTime = forwardFlyEffect.flyTime * 0.001f;
                            float flyDelay = forwardFlyEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            float hardTime = forwardFlyEffect.hartTime * 0.001f;
                            MiracleFlyEffect magFlyController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleFlyEffect>(magTargetTrans.gameObject);
                            if (magFlyController != null)
                            {
                                magFlyController.height = height;
                                magFlyController.pos = vInClientPos;
                                magFlyController.hoverTime = flyTime;
                                magFlyController.delay = flyDelay;
                                magFlyController.Fly();
                            }
                            if (animController != null)
                            {
                                // Fly toward the nearest target is scheduled exactly like a
                                // knock-up. The one difference is the get-up check below, which
                                // does not require isInHitDownLogic.
                                animController.WaitAndDo(flyDelay, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && magTargetTrans != null && sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans);
                                        }
                                        animController.HitDownPre = true;
                                    }
                                });
                                float delayTime = flyDelay + hardTime - animController.hitDownEndTime;
                                //放置时间比击飞的动作时间更短
                                if (delayTime < 0)
                                {
                                    delayTime = 0;
                                    DebugUtil.LogError("hitDownEndTime  = " + delayTime.ToString() + " is minus than zero");
                                }
                                animController.WaitAndDo(delayTime, delegate()
                                {
                                    if (animController != null && 
                                        !animController.DeathStand && 
                                        !animController.DeathDown &&
                                        !animController.Dizzy &&
                                        !animController.HitBack)
                                    {
                                        animController.HitDownEnd = true;
                                    }
                                });
                            }
                        }
                        //不可破防击退效果
                        if (hitBackOutMapEffect != null)
                        {
                            // The NavMeshAgent is disabled only on objects that also carry a
                            // CapsuleCollider, so the tween can move the target beyond the
                            // navmesh.
                            CapsuleCollider hitBackOutCollider = magTargetTrans.GetComponent<CapsuleCollider>();
                            if (hitBackOutCollider != null)
                            {
                                NavMeshAgent hitBackOutAgent = magTargetTrans.GetComponent<NavMeshAgent>();
                                if (hitBackOutAgent != null)
                                {
                                    hitBackOutAgent.enabled = false;
                                }
                            }
                            Vector2 vInServerPos = new Vector2(hitBackOutMapEffect.posx, hitBackOutMapEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float moveTime = hitBackOutMapEffect.moveTime * 0.001f;
                            float moveDelay = hitBackOutMapEffect.showTime * 0.001f - fSourceActOffsetTime +
                                              magDelayTime;
                            // MoveAdd takes its offset from the target's position at this moment,
                            // not at the delayed start. Any move in the meantime shifts where the
                            // target ends up.
                            iTween.MoveAdd(magTargetTrans.gameObject, iTween.Hash("x", vInClientPos.x - magTargetTrans.position.x,
                                "z", vInClientPos.y - magTargetTrans.position.z, "time", moveTime, "space", Space.World,
                                "easetype", iTween.EaseType.easeOutQuart, "delay", moveDelay,
                                "oncomplete", "OncompleteSync", "oncompletetarget", magTargetTrans.gameObject));

                            if (animController != null)
                            {
                                // At the move's start the target faces the attacker. This step
                                // sets no animator flag.
                                animController.WaitAndDo(moveDelay, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (animController != null && magTargetTrans != null && sourceTrans != null && !isSummonSourceTrans)
                                    {
                                        FightLookatTarget(magTargetTrans, sourceTrans, true);
                                    }
                                });
                                // When the move ends, the agent is turned back on, again only with
                                // a CapsuleCollider present. A target that died in the meantime
                                // keeps the agent disabled.
                                animController.WaitAndDo(moveDelay + moveTime, delegate()
                                {
                                    if (animController != null && magTargetTrans != null && sourceTrans != null &&
                                        !animController.DeathDown && !animController.DeathStand)
                                    {
                                        //恢复原来的NavMeshAgent
                                        CapsuleCollider restoreCollider = magTargetTrans.GetComponent<CapsuleCollider>();
                                        if (restoreCollider != null)
                                        {
                                            NavMeshAgent restoreAgent = magTargetTrans.GetComponent<NavMeshAgent>();
                                            if (restoreAgent != null)
                                            {
                                                restoreAgent.enabled = true;
                                            }
                                        }
                                    }
                                });
                            }
                        }
                        //传送效果
                        if (teleportEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(teleportEffect.posx, teleportEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            // lastTime is the teleport duration in seconds.
                            float teleportTime = teleportEffect.lastTime * 0.001f;
                            if (teleportEffect.showModel)
                            {
                                // With showModel set, the target visibly slides to the point. Its
                                // start delay comes from the skill's teleportDelay list in order.
                                // Example: [0.1, 0.25] gives the first three teleports 0.1, 0.25
                                // and 0 seconds.
                                iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                    new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", teleportTime,
                                    "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo,
                                    "delay", teleportDelay.Count > teleportDelayIndex ? teleportDelay[teleportDelayIndex] : 0f));
                                
                                teleportDelayIndex++;
                                if (animController != null)
                                {
                                    // Scheduled with zero delay. Here the attacker is turned
                                    // toward the target, the reverse argument order from the hit
                                    // branches.
                                    animController.WaitAndDo(0, delegate()
                                    {
                                        //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                        if (animController != null && magTargetTrans != null && sourceTrans != null)
                                        {
                                            if (!isSummonSourceTrans)
                                            {
                                                FightLookatTarget(sourceTrans, magTargetTrans);
                                            }
                                        }
                                    });
                                }
                            }
                            else
                            {
                                // Without showModel the jump is handed to the TeleportEffect
                                // coroutine with the same target, point and duration.
                                StartCoroutine(TeleportEffect(magTargetTrans, vInClientPos, teleportTime));
                            }
                        }
                        //击退可穿墙无阻碍效果
                        if (hitBackNBEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(hitBackNBEffect.posx, hitBackNBEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float moveTime = hitBackNBEffect.moveTime * 0.001f;
                            // HitBack is set immediately, and only when the animator's Skill is 0
                            // and the server sets backAct.
                            if (animController.Skill == 0 && hitBackNBEffect.backAct)
                            {
                                animController.HitBack = true;
                            }
                            // No-block knock-back ignores the attacker offset and the target
                            // delay: its delay is the raw showTime in seconds, or 0 when showTime
                            // is 0. No completion message or facing follows.
                            float moveDelay = hitBackNBEffect.showTime > 0 ? (hitBackNBEffect.showTime * 0.001f) : 0.0f;
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", moveTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", moveDelay));
                        }
                    }
                }
                else if (targetsEffect[i].target.targetType == 2)//怪物
                {
                    // Target type 2 is a monster, looked up by uint id in monstersModel. An
                    // unknown id leaves the transform null and skips the record.
                    if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)targetsEffect[i].target.targetId))
                    {
                        magTargetTrans = Singleton<MiracleData>.Instance.monstersModel[(uint)targetsEffect[i].target.targetId];
                    }
                    if (magTargetTrans != null)
                    {
                        // The server's current HP is stored before any presentation. It is
                        // recorded even for records with no damage effect.
                        Singleton<MiracleData>.Instance.SetCurMonsterHp((uint)targetsEffect[i].target.targetId,
                            targetsEffect[i].target.curHp);
                        //伤害表现（飘字、掉血）逻辑
                        float magDelayTime = Singleton<MiracleSkillLogic>.Instance.GetSkillDelayTime(info, sourceTrans,
                            magTargetTrans);
                        // Skinned renderers are collected once per record, and the hit flash swaps
                        // and restores their materials. The delayed closures keep this array.
                        SkinnedMeshRenderer[] meshRender =
                            magTargetTrans.GetComponentsInChildren<SkinnedMeshRenderer>();
                        // These three use GetComponent rather than the player branch's
                        // GetComponentNeed, and any of them may be null.
                        MiracleMonsterAnimatorController monsterAnimatorController =
                            Singleton<ToolHelper>.Instance
                                .GetComponent<MiracleMonsterAnimatorController>(magTargetTrans.gameObject);
                        MiracleMonsterParticleController monsterParticleController =
                            Singleton<ToolHelper>.Instance
                                .GetComponent<MiracleMonsterParticleController>(magTargetTrans.gameObject);
                        MiracleMonsterSyncPosition monsterSyncPosition =
                            Singleton<ToolHelper>.Instance
                                .GetComponent<MiracleMonsterSyncPosition>(magTargetTrans.gameObject);

                        if (magDmgEffect != null || phyDmgEffect != null || shieldDmgEffect != null)
                        {
                            // Unlike the player branch, this Damage record never receives a
                            // masterID.
                            Damage dmg = new Damage();
                            dmg.targetID = targetsEffect[i].target.targetId;
                            dmg.fromID = ntf.roleId == 0 ? ntf.monsterId : ntf.roleId;

                            uint shieldDmg = 0;

                            if ((ntf.roleId == 0) && (Singleton<MiracleData>.Instance.summons.ContainsKey(ntf.monsterId)))
                            {
                              MiracleSummon summon = Singleton<MiracleData>.Instance.summons[ntf.monsterId];
                              SummonInfo summonInfo = InfoMgr<SummonInfo>.Instance.GetInfo(summon.confId);
                              if ((summonInfo != null) && (summonInfo.ownertype == (int)MiracleEnumType.SummonOwnerType.Pet))
                                  dmg.isPetDamage = true;
                            }

                            //不同的伤害类型动画机制不一样，表现也不一样
                            if (phyDmgEffect != null && phyDmgEffect.dmgType != (int)SkillDmgType.SkillDmgType_Cure &&
                                phyDmgEffect.dmgType != (int)SkillDmgType.SkillDmgType_Invalid)
                            {
                                shieldDmg = phyDmgEffect.shieldDmg;
                                dmg.dmg = phyDmgEffect.dmg;
                                dmg.showTime = phyDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                                dmg.dmgType = (SkillDmgType)phyDmgEffect.dmgType;
                            }

                            if (magDmgEffect != null && magDmgEffect.dmgType != (int)SkillDmgType.SkillDmgType_Cure &&
                                magDmgEffect.dmgType != (int)SkillDmgType.SkillDmgType_Invalid)
                            {
                                shieldDmg = magDmgEffect.shieldDmg;
                                dmg.dmg = magDmgEffect.dmg;
                                dmg.showTime = magDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                                dmg.dmgType = (SkillDmgType)magDmgEffect.dmgType;
                            }

                            // A shield record overwrites only the shield amount and show time. It
                            // keeps the health number and type of any physical or magic record
                            // before it.
                            if (shieldDmgEffect != null)
                            {
                                shieldDmg = shieldDmgEffect.shieldDmg;
                                dmg.showTime = shieldDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            }
                            // Lock-range skills show no damage number or HP display on monsters.
                            // Hit audio below still plays for them.
                            if (info.hurtType != SkillAttackRangeType.SkillAttackRangeType_Lock)
                            {
                                //伤害表现逻辑
                                if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)targetsEffect[i].target
                                    .targetId))
                                {
                                    MiracleMonster m =
                                        Singleton<MiracleData>.Instance.monsters[
                                            (uint)targetsEffect[i].target.targetId];
                                    MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(m.confId);
                                    // Only monsters whose config type is 1 get the delayed HP
                                    // display. It receives the damage cast to int and the same
                                    // show time as the number.
                                    if (monsterInfo.type == 1)
                                    {
                                        StartCoroutine(
                                            DelayShowMonsterHp((uint) targetsEffect[i].target.targetId,
                                                (int) dmg.dmg, dmg.showTime));
                                    }
                                }

                                // Sends the record and its shield amount to the monster damage
                                // display.
                                DmgMonsterEffect(dmg, shieldDmg);
                            }
                            //命中声音
                            MiracleAudioManager.Instance.PlaySkillAudio(info.hitAudioId);
                        }

                        //增益减益显示逻辑
                        MiracleBuffController bc =
                            Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(
                                magTargetTrans.gameObject);
                        if (bc != null)
                        {
                            //增益效果
                            if (addBuffEffect != null)
                            {
                                // Same buff handling as for players, but the actor kind is always
                                // Monster and the manager is told whenever it exists.
                                CBuffData buff = new CBuffData(addBuffEffect);
                                if (MiracleGameManager.Instance != null)
                                {
                                    MiracleGameManager.Instance.BuffAddMsg(
                                        MiracleEnumType.ActorEnum.Monster, targetsEffect[i].target.targetId, buff);
                                }
                                bc.AddBuff(addBuffEffect.showTime * 0.001f, buff);
                            }

                            //减益效果
                            if (delBuffEffect != null)
                            {
                                if (MiracleGameManager.Instance != null)
                                {
                                    MiracleGameManager.Instance.RemoveBuff(
                                        MiracleEnumType.ActorEnum.Monster, targetsEffect[i].target.targetId,
                                        delBuffEffect.insId);
                                }
                                bc.RemoveBuff(delBuffEffect.showTime * 0.001f, delBuffEffect.insId);
                            }
                        }

                        //怪物粒子特效显示
                        if (monsterParticleController != null)
                        {
                            // Monster particles also pick one damage kind per record: physical
                            // first, else magic, else shield.
                            if (phyDmgEffect != null)
                            {
                                float phyStartTime = phyDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                                bool isEffect = true;
                                // Quality 0 and 1 both show particles only when the local player
                                // is the target or the attacker. Quality 2 shows always outside
                                // isInEvent04, and inside it takes isShieldNetPlayer as it is. Any
                                // other value leaves isEffect true.
                                switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality)
                                {
                                    case 0: //高品质情况下
                                        isEffect = (magTargetTrans == MiracleGameManager.Instance.m_player || sourceTrans == MiracleGameManager.Instance.m_player);
                                        break;
                                    case 1://中品质
                                        isEffect = (magTargetTrans == MiracleGameManager.Instance.m_player || sourceTrans == MiracleGameManager.Instance.m_player);
                                        break;
                                    case 2://低品质
                                        if (MiracleGameManager.Instance.isInEvent04)
                                        {
                                            isEffect = MiracleGameManager.Instance.isShieldNetPlayer;
                                        }
                                        else
                                        {
                                            isEffect = true;
                                        }
                                        break;
                                }
                                // Nonzero damage plays the hit effect for a hit, or for a Miss
                                // with the skill's flag. A zero-damage Miss plays only with the
                                // flag. Both paths need isEffect.
                                if (phyDmgEffect.dmg != 0 && isEffect != false)
                                {
                                    if (phyDmgEffect.dmgType != (uint) SkillDmgType.SkillDmgType_Miss)
                                    {
                                        monsterParticleController.AddHitEffect(info, phyStartTime);
                                    }
                                    else if (info.isHitEffectPlayWhenMiss != 0)
                                    {
                                        monsterParticleController.AddHitEffect(info, phyStartTime);
                                    }
                                }
                                else if (phyDmgEffect.dmg == 0 && phyDmgEffect.dmgType == (uint) SkillDmgType.SkillDmgType_Miss && info.isHitEffectPlayWhenMiss != 0)
                                {
                                    if (isEffect)
                                    {
                                        monsterParticleController.AddHitEffect(info, phyStartTime);
                                    }
                                }

                                // The animator reaction runs regardless of isEffect. At hit time
                                // the monster faces the attacker (not for summon attackers), takes
                                // GetHit from backAct unless it was a Miss, and flashes.
                                if (monsterAnimatorController != null)
                                {
                                    monsterAnimatorController.WaitAndDo(phyStartTime, delegate()
                                    {
                                        Action setDisableEffectDelegate = null;
                                        if (monsterAnimatorController != null && magTargetTrans != null &&
                                            sourceTrans != null)
                                        {
                                            if (!isSummonSourceTrans)
                                            {
                                                FightLookatTarget(magTargetTrans, sourceTrans);
                                            }

                                            if (phyDmgEffect.dmgType != (int) SkillDmgType.SkillDmgType_Miss)
                                            {
                                                monsterAnimatorController.GetHit = phyDmgEffect.backAct;
                                            }

                                            // shaderParams is a field shared by every flash, so
                                            // _StartTime is overwritten with the time since level
                                            // load on each hit. It is set only when the key
                                            // already exists.
                                            if (shaderParams.ContainsKey("_StartTime"))
                                            {
                                                shaderParams["_StartTime"] = Time.timeSinceLevelLoad;
                                                
                                            }
                                            // The FixColor material goes on the collected
                                            // renderers now. It is cancelled after highLightTime,
                                            // counted from this moment.
                                            MiracleMaterialController.SetLightMaterial(meshRender, MiracleMaterialController.MaterialType.FixColor, shaderParams);
                                         

                                            monsterAnimatorController.WaitAndDo(highLightTime, delegate()
                                            {
                                                MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                                monsterAnimatorController.onDisableAct = null;
                                            });
                                            // The same cancel is stored in onDisableAct, so the
                                            // flash can also be undone through the controller. The
                                            // timer above clears that hook once it has run.
                                            setDisableEffectDelegate = delegate()
                                            {
                                                MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                            };
                                            monsterAnimatorController.onDisableAct =
                                                setDisableEffectDelegate;
                                        }
                                    });
                                }
                                
                                //处理护盾显示
                                if (phyDmgEffect.shieldDmg > 0)
                                {
                                    if (MiracleGameManager.Instance.MapInfo.isShowDamageNumber != 0)
                                    {
                                        // Monster shield effects use the GetShieldEffectType
                                        // overload that takes the monster id instead of role data.
                                        int effectType = GetShieldEffectType((uint)targetsEffect[i].target.targetId, (int)phyDmgEffect.shieldDmg);
                                        monsterParticleController.AddHitEffect(phyDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime, effectType);
                                    }
                                }
                            }
                            else if (magDmgEffect != null)
                            {
                                float magStartTime = magDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                                bool isEffect = true;
                                switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality)
                                {
                                    case 0: //高品质情况下
                                        isEffect = (magTargetTrans == MiracleGameManager.Instance.m_player || sourceTrans == MiracleGameManager.Instance.m_player);
                                        break;
                                    case 1://中品质
                                        isEffect = (magTargetTrans == MiracleGameManager.Instance.m_player || sourceTrans == MiracleGameManager.Instance.m_player);
                                        break;
                                    case 2://低品质
                                        if (MiracleGameManager.Instance.isInEvent04)
                                        {
                                            isEffect = MiracleGameManager.Instance.isShieldNetPlayer;
                                        }
                                        else
                                        {
                                            isEffect = true;
                                        }
                                        break;
                                }
                                if (magDmgEffect.dmg != 0 && isEffect != false)
                                {
                                    if (magDmgEffect.dmgType != (uint) SkillDmgType.SkillDmgType_Miss)
                                    {
                                        monsterParticleController.AddHitEffect(info, magStartTime);
                                    }
                                    else if (info.isHitEffectPlayWhenMiss != 0)
                                    {
                                        monsterParticleController.AddHitEffect(info, magStartTime);
                                    }
                                }
                                else if (magDmgEffect.dmgType == (uint) SkillDmgType.SkillDmgType_Miss && info.isHitEffectPlayWhenMiss != 0)
                                {
                                    if (isEffect)
                                    {
                                        monsterParticleController.AddHitEffect(info, magStartTime);
                                    }
                                }

                                if (monsterAnimatorController != null)
                                {
                                    // Magic hits get the same reaction and flash, except the
                                    // monster does not turn and the attacker transform is not
                                    // checked.
                                    monsterAnimatorController.WaitAndDo(magStartTime, delegate()
                                    {
                                        Action setDisableEffectDelegate = null;
                                        if (monsterAnimatorController != null && magTargetTrans != null)
                                        {
                                            if (magDmgEffect.dmgType != (int) SkillDmgType.SkillDmgType_Miss)
                                            {
                                                monsterAnimatorController.GetHit = magDmgEffect.backAct;
                                            }

                                            if (shaderParams.ContainsKey("_StartTime"))
                                            {
                                                shaderParams["_StartTime"] = Time.timeSinceLevelLoad;
                                            }
                                            MiracleMaterialController.SetLightMaterial(meshRender, MiracleMaterialController.MaterialType.FixColor, shaderParams);

                                            monsterAnimatorController.WaitAndDo(highLightTime, delegate()
                                            {
                                                MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                                monsterAnimatorController.onDisableAct = null;
                                            });
                                            setDisableEffectDelegate = delegate()
                                            {
                                                MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                            };
                                            monsterAnimatorController.onDisableAct =
                                                setDisableEffectDelegate;
                                        }
                                    });
                                }
                                
                                //处理护盾显示
                                if (magDmgEffect.shieldDmg > 0)
                                {
                                    if (MiracleGameManager.Instance.MapInfo.isShowDamageNumber != 0)
                                    {
                                        int effectType = GetShieldEffectType((uint)targetsEffect[i].target.targetId, (int)magDmgEffect.shieldDmg);
                                        monsterParticleController.AddHitEffect(magDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime, effectType);
                                    }
                                }
                            }
                            else if (shieldDmgEffect != null)
                            {
                                if (MiracleGameManager.Instance.MapInfo.isShowDamageNumber != 0)
                                {
                                    int effectType = GetShieldEffectType((uint)targetsEffect[i].target.targetId, (int)shieldDmgEffect.shieldDmg);
                                    monsterParticleController.AddHitEffect(shieldDmgEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime, effectType);
                                }
                            }
                        }

                        //击退特效逻辑
                        if (hitBackEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(hitBackEffect.posx, hitBackEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float backTime = hitBackEffect.moveTime * 0.001f;
                            float backDelay = hitBackEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            // OnReset on the position sync runs before each forced monster move,
                            // at call time rather than at the move's delayed start.
                            if (monsterSyncPosition != null)
                            {
                                monsterSyncPosition.OnReset();
                            }
                            
                            // Monsters use an ease-in-out curve where players use ease-out. When
                            // the move finishes, the monster object receives OnCompleteSync.
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", backTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", backDelay,
                                "oncomplete", "OnCompleteSync", "oncompletetarget", magTargetTrans.gameObject));

                            if (monsterAnimatorController != null)
                            {
                                monsterAnimatorController.WaitAndDo(backDelay, delegate()
                                {
                                    Action setDisableEffectDelegate = null;
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null && magTargetTrans != null &&
                                        sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans);
                                        }

                                        // HitBack takes backAct as sent, true or false. The flash
                                        // then follows the same set-and-cancel steps as a damage
                                        // hit.
                                        monsterAnimatorController.HitBack = hitBackEffect.backAct;
                                        if (shaderParams.ContainsKey("_StartTime"))
                                        {
                                            shaderParams["_StartTime"] = Time.timeSinceLevelLoad;
                                        }
                                        MiracleMaterialController.SetLightMaterial(meshRender, MiracleMaterialController.MaterialType.FixColor, shaderParams);


                                        monsterAnimatorController.WaitAndDo(highLightTime, delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                            monsterAnimatorController.onDisableAct = null;
                                        });
                                        setDisableEffectDelegate = delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                        };
                                        monsterAnimatorController.onDisableAct = setDisableEffectDelegate;
                                    }
                                });
                            }
                        }

                        //击倒特效逻辑
                        if (hitDownEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(hitDownEffect.posx, hitDownEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float downTime = hitDownEffect.moveTime * 0.001f;
                            // hardTime decides when the get-up fires, as in the player branch.
                            float hitDownStayTime = hitDownEffect.hardTime * 0.001f;
                            float downDelay = hitDownEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            if (monsterSyncPosition != null)
                            {
                                monsterSyncPosition.OnReset();
                            }
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", downTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", downDelay,
                                "oncomplete", "OnCompleteSync", "oncompletetarget", magTargetTrans.gameObject));
                            if (monsterAnimatorController != null)
                            {
                                monsterAnimatorController.WaitAndDo(downDelay, delegate()
                                {
                                    Action setDisableEffectDelegate = null;
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null && magTargetTrans != null &&
                                        sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans);
                                        }

                                        // At the knock-down's start the monster faces the
                                        // attacker, gets HitDownPre and flashes.
                                        monsterAnimatorController.HitDownPre = true;
                                        if (shaderParams.ContainsKey("_StartTime"))
                                        {
                                            shaderParams["_StartTime"] = Time.timeSinceLevelLoad;
                                        }
                                        MiracleMaterialController.SetLightMaterial(meshRender, MiracleMaterialController.MaterialType.FixColor, shaderParams);


                                        monsterAnimatorController.WaitAndDo(highLightTime, delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                            monsterAnimatorController.onDisableAct = null;
                                        });
                                        setDisableEffectDelegate = delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                        };
                                        monsterAnimatorController.onDisableAct = setDisableEffectDelegate;
                                    }
                                });
                            }

                            if (monsterAnimatorController != null)
                            {
                                float delayTime = downDelay + hitDownStayTime -
                                                  monsterAnimatorController.hitDownEndTime;
                                // Unlike the player knock-down, a negative get-up delay is clamped
                                // to 0 and logged.
                                if (delayTime < 0)
                                {
                                    delayTime = 0;
                                    DebugUtil.LogError("hitDownEndTime  = " + delayTime.ToString() +
                                                       " is minus than zero");
                                }
                                // The monster get-up guard checks death, dizziness and knock-back,
                                // but not isInHitDownLogic.
                                monsterAnimatorController.WaitAndDo(delayTime, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null &&
                                        !monsterAnimatorController.DeathStand &&
                                        !monsterAnimatorController.DeathDown &&
                                        !monsterAnimatorController.Dizzy &&
                                        !monsterAnimatorController.HitBack)
                                    {
                                        monsterAnimatorController.HitDownEnd = true;
                                    }
                                });
                            }
                        }
                        //向前蓄力
                        if (chargeEffect != null && sourceTrans != null)
                        {
                            // The monster charge line starts at the attacker's skill controller
                            // StartPos when that component exists, otherwise at the attacker's
                            // current position.
                            MiraclePlayerSkillController magSkillController =
                                sourceTrans.GetComponent<MiraclePlayerSkillController>();
                            Vector2 startPos = new Vector2(sourceTrans.position.x, sourceTrans.position.z);
                            if (magSkillController != null)
                            {
                                startPos = magSkillController.StartPos;
                            }
                            Vector2 clientPos = new Vector2(chargeEffect.posx, chargeEffect.posy);
                            Vector2 centerPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(clientPos);
                            float allDistance = (centerPos - startPos).magnitude;
                            Vector2 monsterPos = new Vector2(magTargetTrans.position.x, magTargetTrans.position.z) - startPos;
                            Vector2 summonPos = new Vector2(sourceTrans.forward.x, sourceTrans.forward.z);
                            // nowDistance projects the monster's offset on the attacker's facing,
                            // not on the line to the destination, and takes its absolute value.
                            float nowDistance = Mathf.Abs(Vector2.Dot(monsterPos, summonPos.normalized));
                            
                            // Example: destination 8 away, monster 2 ahead, moveTime 400 gives 0.4
                            // * 6 / 8 = 0.3 s. No Abs is applied to the duration itself here.
                            float forwardTime = chargeEffect.moveTime * 0.001f * (allDistance - nowDistance) / allDistance;
                            float forwardDelay = chargeEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            if (forwardDelay < 0)
                            {
                                forwardDelay = 0;
                            }
                            
                            if (monsterSyncPosition != null)
                            {
                                monsterSyncPosition.OnReset();
                            }

                            // As for players, a nonzero autoMoveLeftTime replaces the computed
                            // duration.
                            if (srcCtr != null)
                            {
                                float temp = srcCtr.autoMoveLeftTime;
                                if (temp != 0)
                                {
                                    forwardTime = temp;
                                }
                            }
                            
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(centerPos.x, magTargetTrans.position.y, centerPos.y), "time", forwardTime,
                                "space", Space.World, "easetype", iTween.EaseType.linear, "delay", forwardDelay,
                                "oncomplete", "OnCompleteSync", "oncompletetarget", magTargetTrans.gameObject));
                            if (monsterAnimatorController != null)
                            {
                                // At the pull's start the monster faces the attacker and enters
                                // HitBack for the same duration as the tween.
                                monsterAnimatorController.WaitAndDo(forwardDelay, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null && magTargetTrans != null &&
                                        sourceTrans != null)
                                    {
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans, true);
                                        }

                                        monsterAnimatorController.HitBack = true;
                                        monsterAnimatorController.SetHitBackTime(forwardTime);
                                    }
                                });
                            }
                        }
                        //向前突进逻辑
                        if (draftEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(draftEffect.posx, draftEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            // Forward draft on monsters resets position sync first, then tweens
                            // with no animator change or completion message.
                            float forwardTime = draftEffect.moveTime * 0.001f;
                            float forwardDelay = draftEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;

                            if (monsterSyncPosition != null)
                            {
                                monsterSyncPosition.OnReset();
                            }
                            
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", forwardTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", forwardDelay));
   
                        }
                        //向下突进逻辑
                        if (downDraftEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(downDraftEffect.posx, downDraftEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float downTime = downDraftEffect.moveTime * 0.001f;
                            // As in the player branch, this value is the tween start delay
                            // computed from showTime.
                            float hitDownStayTime = downDraftEffect.showTime * 0.001f -
                                                    fSourceActOffsetTime + magDelayTime;
                            
                            if (monsterSyncPosition != null)
                            {
                                monsterSyncPosition.OnReset();
                            }
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", downTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", hitDownStayTime));

                        }
                        //击飞效果
                        if (hitFlyEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(hitFlyEffect.posx, hitFlyEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float height = hitFlyEffect.height * 0.0001f;
                            float flyTime = hitFlyEffect.flyTime * 0.001f;
                            float flyDelay = hitFlyEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            float hardTime = hitFlyEffect.hartTime * 0.001f;
                            // The fly controller is fetched, and added to the object when missing,
                            // before being configured as in the player branch.
                            MiracleFlyEffect magFlyController = magTargetTrans.GetComponent<MiracleFlyEffect>();
                            if (magFlyController == null)
                            {
                                magFlyController = magTargetTrans.gameObject.AddComponent<MiracleFlyEffect>();
                            }
                            if (magFlyController != null)
                            {
                                magFlyController.height = height;
                                magFlyController.pos = vInClientPos;
                                magFlyController.hoverTime = flyTime;
                                magFlyController.delay = flyDelay;
                                magFlyController.Fly();
                            }
                            if (monsterAnimatorController != null)
                            {
                                monsterAnimatorController.WaitAndDo(flyDelay, delegate()
                                {
                                    Action setDisableEffectDelegate = null;
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null && magTargetTrans != null &&
                                        sourceTrans != null)
                                    {
                                        // For knock-ups, position sync is reset inside the start
                                        // timer, when the fly begins, not before scheduling.
                                        if (monsterSyncPosition != null)
                                        {
                                            monsterSyncPosition.OnReset();
                                        }
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans);
                                        }

                                        monsterAnimatorController.HitDownPre = true;
                                        if (shaderParams.ContainsKey("_StartTime"))
                                        {
                                            shaderParams["_StartTime"] = Time.timeSinceLevelLoad;
                                        }
                                        MiracleMaterialController.SetLightMaterial(meshRender, MiracleMaterialController.MaterialType.FixColor, shaderParams);


                                        monsterAnimatorController.WaitAndDo(highLightTime, delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                            monsterAnimatorController.onDisableAct = null;
                                        });
                                        setDisableEffectDelegate = delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                        };
                                        monsterAnimatorController.onDisableAct = setDisableEffectDelegate;
                                    }
                                });
                                // The get-up is timed from hartTime. A negative result is clamped
                                // to 0 and logged.
                                float delayTime = flyDelay + hardTime -
                                                  monsterAnimatorController.hitDownEndTime;
                                //放置时间比击飞的动作时间更短
                                if (delayTime < 0)
                                {
                                    delayTime = 0;
                                    DebugUtil.LogError("hitDownEndTime  = " + delayTime.ToString() +
                                                       " is minus than zero");
                                }

                                monsterAnimatorController.WaitAndDo(delayTime, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null &&
                                        !monsterAnimatorController.DeathStand &&
                                        !monsterAnimatorController.DeathDown &&
                                        !monsterAnimatorController.Dizzy &&
                                        !monsterAnimatorController.HitBack)
                                    {
                                        monsterAnimatorController.HitDownEnd = true;
                                    }
                                });
                            }
                        }

                        //飞向最近目标效果
                        if (forwardFlyEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(forwardFlyEffect.posx, forwardFlyEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float height = forwardFlyEffect.height * 0.0001f;
                            float flyTime = forwardFlyEffect.flyTime * 0.001f;
                            float flyDelay = forwardFlyEffect.showTime * 0.001f - fSourceActOffsetTime + magDelayTime;
                            float hardTime = forwardFlyEffect.hartTime * 0.001f;
                            // Fly toward the nearest target matches the monster knock-up,
                            // including the reset, flash and get-up guard.
                            MiracleFlyEffect magFlyController =
                                Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleFlyEffect>(
                                    magTargetTrans.gameObject);
                            if (magFlyController != null)
                            {
                                magFlyController.height = height;
                                magFlyController.pos = vInClientPos;
                                magFlyController.hoverTime = flyTime;
                                magFlyController.delay = flyDelay;
                                magFlyController.Fly();
                            }
                            if (monsterAnimatorController != null)
                            {
                                monsterAnimatorController.WaitAndDo(flyDelay, delegate()
                                {
                                    Action setDisableEffectDelegate = null;
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null && magTargetTrans != null &&
                                        sourceTrans != null)
                                    {
                                        if (monsterSyncPosition != null)
                                        {
                                            monsterSyncPosition.OnReset();
                                        }
                                        if (!isSummonSourceTrans)
                                        {
                                            FightLookatTarget(magTargetTrans, sourceTrans);
                                        }

                                        monsterAnimatorController.HitDownPre = true;
                                        if (shaderParams.ContainsKey("_StartTime"))
                                        {
                                            shaderParams["_StartTime"] = Time.timeSinceLevelLoad;
                                        }
                                        MiracleMaterialController.SetLightMaterial(meshRender, MiracleMaterialController.MaterialType.FixColor, shaderParams);


                                        monsterAnimatorController.WaitAndDo(highLightTime, delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                            monsterAnimatorController.onDisableAct = null;
                                        });
                                        setDisableEffectDelegate = delegate()
                                        {
                                            MiracleMaterialController.CancelSetLightMaterial(meshRender);
                                        };
                                        monsterAnimatorController.onDisableAct = setDisableEffectDelegate;
                                    }
                                });
                                float delayTime = flyDelay + hardTime -
                                                  monsterAnimatorController.hitDownEndTime;
                                //放置时间比击飞的动作时间更短
                                if (delayTime < 0)
                                {
                                    delayTime = 0;
                                    DebugUtil.LogError("hitDownEndTime  = " + delayTime.ToString() +
                                                       " is minus than zero");
                                }

                                monsterAnimatorController.WaitAndDo(delayTime, delegate()
                                {
                                    //避免转身导致的在主逻辑玩家脚下播位移，这里重新设置了转向
                                    if (monsterAnimatorController != null &&
                                        !monsterAnimatorController.DeathStand &&
                                        !monsterAnimatorController.DeathDown &&
                                        !monsterAnimatorController.Dizzy &&
                                        !monsterAnimatorController.HitBack)
                                    {
                                        monsterAnimatorController.HitDownEnd = true;
                                    }
                                });
                            }
                        }
                        //击退可穿墙无阻碍效果
                        if (hitBackNBEffect != null)
                        {
                            Vector2 vInServerPos = new Vector2(hitBackNBEffect.posx, hitBackNBEffect.posy);
                            Vector2 vInClientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(vInServerPos);
                            float moveTime = hitBackNBEffect.moveTime * 0.001f;
                            // As for players, HitBack is set immediately only when Skill is 0 and
                            // backAct is set. The delay is the raw showTime, with no completion
                            // message.
                            if (monsterAnimatorController.Skill == 0 && hitBackNBEffect.backAct)
                            {
                                monsterAnimatorController.HitBack = true;
                            }
                            float moveDelay = hitBackNBEffect.showTime > 0 ? (hitBackNBEffect.showTime * 0.001f) : 0.0f;
                            iTween.MoveTo(magTargetTrans.gameObject, iTween.Hash("position",
                                new Vector3(vInClientPos.x, magTargetTrans.position.y, vInClientPos.y), "time", moveTime,
                                "space", Space.World, "easetype", iTween.EaseType.easeInOutExpo, "delay", moveDelay));
                        }
                    }
                }
                else
                {
                    // Any target type other than 1 or 2 is logged and its effects are ignored. A
                    // summon in the record has already been started above.
                    DebugUtil.LogError("Target Type = " + targetsEffect[i].target.targetType.ToString());
                }
            }
        }
    }
    #endregion
}
