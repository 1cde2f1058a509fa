/*
 * Runs the local hero's combat on the client: it tracks one selected AttackTarget, shows a
 * coloured selection ring and head panel for it, and sends skill requests to the server. Update
 * runs every frame, but most of its checks run only on every fifth frame: auto-use of the recovery
 * item, auto normal attack, NPC interaction on arrival, and walking toward a target for a manual
 * skill. Normal attacks chain through shared state: CastNormalAttack sets hasCommand and
 * nextSkillId, and Update later sends that skill once the animator allows it. Work scheduled for
 * later (the attack after a long windup, camera quake, radial blur and auto-combo steps) goes into
 * delaySkillActionList, which CheackDelayAction drains at the end of Update. StopSkillCoroutines
 * resets that shared state on death, on disable and on level load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System;


public class MiracleMainCharacterSkillController : MiraclePlayerSkillController
{
    /// <summary>
    /// Windup threshold in milliseconds. A skill whose pretime is above it sends a prepare request
    /// first, and its attack request goes out pretime later through the delay list. A skill at or
    /// below it sends the attack at once and spawns its attack particles right away.
    /// </summary>
    int skillPreTime = 300;                  //技能前摇时间

    /// <summary>
    /// Cooldown in seconds for the automatic recovery item, read from const entry 6 as
    /// milliseconds; for example "10000" gives 10 s. int.Parse throws while the object is being
    /// built if the entry is not an integer string.
    /// </summary>
    float cdTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(6).constdata) / 1000f;//10_23回气丹最笑回覆时间
    /// <summary>
    /// Last real-time cast moment per skill-bar slot, read at slot index + 1 by the cooldown
    /// checks. A value of 0 means the slot has never been cast, and the checks treat that as ready.
    /// </summary>
    public float[] skillCastLastTime = new float[5]; //记录上次技能使用时间

    /// <summary>
    /// Pending timed callbacks, each stored as (due time in Time.time seconds, (id, callback)); the
    /// callback receives the id. Entries are not kept in order and are scanned in full every frame.
    /// </summary>
    private List<KeyValuePair<float, KeyValuePair<int, Action<int>>>> delaySkillActionList = new List<KeyValuePair<float, KeyValuePair<int, Action<int>>>>();

    /// <summary>
    /// Smallest angle between the hero's facing and a candidate target, found during
    /// GetAttackTarget; it is reset to 360 for each priority key.
    /// </summary>
    private float minAngle = float.MaxValue;   //自动攻击最小角度
    /// <summary>
    /// The normal-attack skill that Update will send once hasCommand is set and the animator is
    /// free.
    /// </summary>
    private int nextSkillId;                 //下一个技能ID
    /// <summary>
    /// The last normal-attack link queued by CastNormalAttack; it stops the same link from being
    /// queued twice in a row.
    /// </summary>
    private int curSkillId;                  //当前技能ID
    /// <summary>
    /// Set by CastNormalAttack and consumed by Update when the next link of the attack chain may
    /// start.
    /// </summary>
    bool hasCommand = false;                 //是否拥有指令
    /// <summary>
    /// Real time before which CastNormalAttack accepts no new command; Update sets it to now plus
    /// the skill's ignoreTime.
    /// </summary>
    float hasCommandTime = 0.0f;             //指令起效时间

    /// <summary>
    /// Manually chosen skill. While it is set, Update walks toward a red target until the target is
    /// within that skill's autoSkillDistance, and the auto normal attack does not run. Selecting a
    /// new target clears it.
    /// </summary>
    public SkillInfo curSkill = null;        //当前手动技能
    //当前场景UI
    protected MiracleUIGameUI gameUI;
    /// <summary>
    /// Fetched lazily from the game manager. If the manager has no UI yet this stays null and the
    /// lookup is retried on the next access.
    /// </summary>
    private MiracleUIGameUI GameUI
    {
        get
        {
            if (gameUI == null)
            {
                gameUI = MiracleGameManager.Instance.GameUI;
            }
            return gameUI;
        }
    }
    //攻击目标
    private AttackTarget target;
    /// <summary>
    /// Assigning this property does more than store the value: it clears and redraws the selection
    /// ring, updates the head panel, picks the ring colour and decides whether auto normal attack
    /// runs.
    /// </summary>
    public AttackTarget Target
    {
        get { return target; }
        set
        {
            // Clearing the target sends a hanging hero (no joystick, hang enabled) back into hang
            // mode and drops the ring, auto attack and manual skill. TargetType is set while the
            // old target is still stored, but the Target_Null branch of its setter only removes
            // the ring.
            if (value == null)
            {
                if (!MiracleGameManager.Instance.IsUseJoyStick&& Singleton<MiracleHero>.Instance.OnLineHeroRole!=null&& Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnterHang();
                }
                RemoveTargetEffect();
                TargetType = SelectTargetType.Target_Null;
                target = null;
                isAutoNormalAtk = false;
                curSkill = null;
            }
            else if (target != value)
            {
                RemoveTargetEffect();
                // True when the new object names the same entity as the current one (same id and
                // kind), which means the player was selected again. Selecting the same attackable
                // player twice without the joystick turns the ring from yellow to red, and
                // selecting the same non-attackable player twice walks the hero to them.
                bool isUpdate = target != null && value.id == target.id && value.isRole == target.isRole;
                // The target is stored before any TargetType assignment below, because the
                // TargetType setter reads Target to place the ring and update the head panel.
                target = value;
                curSkill = null;
                //根据不同目标类型进行不同操作
                switch (value.skillTargetType)
                {
                    // For Boss, auto attack is set after the TargetType setter has run, so it ends
                    // up on even in joystick mode. For Elite, the setter runs last and its
                    // joystick check decides.
                    case MiracleEnumType.SkillTargetType.Boss:
                        TargetType = SelectTargetType.Target_Red;
                        isAutoNormalAtk = true;
                        break;
                    case MiracleEnumType.SkillTargetType.Elite:
                        isAutoNormalAtk = true;
                        TargetType = SelectTargetType.Target_Red;
                        break;
                    // No auto-attack flag is set here; the TargetType setter below turns it on
                    // only when the joystick is not in use.
                    case MiracleEnumType.SkillTargetType.Normal:
                        if (GameUI != null)
                        {
                            GameUI.m_UIRoleHead.HideAll();
                        }
                        TargetType = SelectTargetType.Target_Red;
                        break;
                    case MiracleEnumType.SkillTargetType.Npc:
                        TargetType = SelectTargetType.Target_Null;
                        break;
                    case MiracleEnumType.SkillTargetType.Player:
                        if (GameUI != null)
                        {
                            GameUI.m_UIRoleHead.SetPlayerHeadInfo(value.id, 0, false, 0);
                        }
                        // If the role is not in the roles table, TargetType is not assigned in
                        // this case, so no ring is added and targetType keeps its earlier value.
                        if (Singleton<MiracleData>.Instance.roles.ContainsKey(value.id))
                        {
                            MiracleNetRole role = Singleton<MiracleData>.Instance.roles[value.id];
                            if (role != null)
                            {
                                if (Singleton<MiracleSkillLogic>.Instance.IsCanAttack(role))
                                {
                                    // The first selection of an attackable player gives a yellow
                                    // ring, which turns auto attack off in the TargetType setter.
                                    // Only a repeat selection without the joystick gives red and
                                    // starts attacking.
                                    if (isUpdate && !MiracleGameManager.Instance.IsUseJoyStick)
                                    {
                                        TargetType = SelectTargetType.Target_Red;
                                    }
                                    else
                                    {
                                        TargetType = SelectTargetType.Target_Yellow;
                                    }
                                }
                                else
                                {
                                    // Roles that may not be attacked get a green ring. A repeat
                                    // selection without the joystick only moves the hero toward
                                    // them.
                                    TargetType = SelectTargetType.Target_Green;
                                    if (isUpdate && !MiracleGameManager.Instance.IsUseJoyStick)
                                    {
                                        moveController.SetTargetPos(target);
                                    }
                                }
                            }
                        }
                        break;
                }
                // The monster head panel also covers Npc targets here, because this test excludes
                // only Player.
                if (GameUI != null && value.skillTargetType!= MiracleEnumType.SkillTargetType.Player)
                {
                    GameUI.m_UIRoleHead.SetMonsterHeadInfo((uint)(value.id), 0);
                }

                if (GameUI != null && value.skillTargetType == MiracleEnumType.SkillTargetType.Player)
                {

                    // If the player carries a ChangeToMonster buff, the head panel is redrawn with
                    // that buff's id. When several such buffs exist, the last one in the list
                    // decides.
                    MiracleBuffController mbc = value.targetTrans.GetComponent<MiracleBuffController>();
                    if(mbc != null)
                    {
                        for (int i = 0; i < mbc.buffInstInfos.Count; i++)
                        {
                            BuffInstInfo buffInstInfo = mbc.buffInstInfos[i];
                            if(buffInstInfo!=null&& buffInstInfo.buffInfo != null&&buffInstInfo.buffInfo.buffEffectType== BuffEffectType.BuffEffectType_ChangeToMonster)
                            {
                                GameUI.m_UIRoleHead.SetPlayerHeadInfo(value.id, 0, true, buffInstInfo.buffInfo.id);
                            }
                        }
                    }

                }
            }
        }
    }

    //选择目标类型
    private SelectTargetType targetType;
    /// <summary>
    /// Assigning this property decides auto attack from the colour and draws the matching ring on
    /// the current Target, so Target must be stored before this is assigned.
    /// </summary>
    public SelectTargetType TargetType
    {
        get { return targetType; }
        set
        {
            // The old ring is removed before each change, so at most one selection effect is
            // tracked in selectTargetEffect.
            RemoveTargetEffect();
            targetType = value;
            if (targetType == SelectTargetType.Target_Null)
            {
                RemoveTargetEffect();
            }
            else
            {
                // With no target there is nothing to draw, and isAutoNormalAtk is left unchanged
                // on this path.
                if (Target == null)
                {
                    return;
                }
                // Only a red ring in tap-to-move mode keeps auto normal attack running. Yellow,
                // green, or any colour while the joystick is used turns it off.
                if (targetType == SelectTargetType.Target_Red && !MiracleGameManager.Instance.IsUseJoyStick)
                {
                    isAutoNormalAtk = true;
                }
                else
                {
                    isAutoNormalAtk = false;
                }
                // The ring is loaded asynchronously, so it appears only once the asset callback
                // runs.
                AddTargetEffect(target, targetType);
                if (Target.skillTargetType == MiracleEnumType.SkillTargetType.Player)
                {
                    if (GameUI != null)
                    {
                        MiracleBuffController mbc = Target.targetTrans.GetComponent<MiracleBuffController>();
                        if (mbc != null)
                        {
                            // The first ChangeToMonster buff found decides the head panel, and the
                            // return skips the plain player head below.
                            foreach (var item in mbc.buffInstInfos)
                            {
                                if(item.buffInfo!=null&& item.buffInfo.buffEffectType == BuffEffectType.BuffEffectType_ChangeToMonster)
                                {
                                    GameUI.m_UIRoleHead.SetPlayerHeadInfo(Target.id, 0, true, item.buffInfo.id);
                                    return;
                                }
                            }
                        }
                        GameUI.m_UIRoleHead.SetPlayerHeadInfo(Target.id, 0, false, 0);
                    }
                }
                else if (Target.skillTargetType != MiracleEnumType.SkillTargetType.Npc)
                {
                    if (GameUI != null && Target.skillTargetType != MiracleEnumType.SkillTargetType.Player)
                    {
                        GameUI.m_UIRoleHead.SetMonsterHeadInfo((uint)(Target.id), 0);
                    }
                }
            }
        }
    }


    //-------------------------------------------------------------------------------------------------
    void Start()
    {
        //获取技能组中攻击一的技能ID
        System.Collections.Generic.Dictionary<int, SkillData>.KeyCollection keysColl = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys;
        // The keys are copied into a list so they can be read by index.
        List<int> skillId = new List<int>(keysColl);
        // Scans all owned skills and keeps the last one, in dictionary key order, that has an icon
        // and plays Attack1. If none matches, baseAttackSkillId keeps its previous value, and a
        // value of 0 makes IsTargetInAttackRange return false.
        for (int i = 0; i < skillId.Count; i++)
        {
            SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(skillId[i]);
            if (info != null && !string.IsNullOrEmpty(info.icon) && info !=null && info.animStateType == StateTransType.Attack1)
            {
                this.baseAttackSkillId = info.skillId;
            }
        }
        if (MiracleGameManager.Instance != null) {
            // Registers ChangeJoyStick so the manager can clear the target when the control mode
            // changes. This replaces any callback stored there before.
            MiracleGameManager.Instance.changeJoyStickCallBack = ChangeJoyStick;
        }
    }

    /// <summary>
    /// Does nothing while the hero is missing or dead. Command handling and the delay list also run
    /// only after these checks pass.
    /// </summary>
    void Update()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {
            return;
        }
        // The checks in this block run every fifth frame. The normal-attack command handling and
        // CheackDelayAction below run every frame unless this block returns early.
        if (Time.frameCount % 5 == 0)
        {
            //自动回气丹
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.autoRecover)
            {
                if (MiracleGameManager.Instance.canUseEmergency)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsEmergencyItemEnough())
                    {
                        // A lastRecovertime of 0 means the item has never been used, so the first
                        // use skips the cooldown.
                        if (Time.realtimeSinceStartup - Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime >= cdTime || Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime == 0)
                        {
                            // recoverBlood is a percentage of MaxHp. For example, recoverBlood 30
                            // with MaxHp 1000 gives a threshold of 300, so the request is sent
                            // while CurHp is below 300.
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp < Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood * 0.01f * Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp)
                            {
                                CmdMedicineFirstAidReq medicineFirstAidReq = new CmdMedicineFirstAidReq();
                                byte[] data = Message<MedicineData>.Instance.GetData(medicineFirstAidReq);
                                Net.NetClient.Instance.SendData(data);
                            }
                        }
                    }
                }
            }
            // Auto attack waits until the hero is out of a hard-control state and has no manual
            // skill. A pending skillCallBack takes priority and is consumed once, in place of a
            // normal attack.
            if (isAutoNormalAtk && !animatorController.IsInHardOn() && curSkill == null)
            {
                if (skillCallBack != null)
                {
                    skillCallBack();
                    skillCallBack = null;
                }
                else
                {
                    AutoNormalAttack();
                }
            }

            if (Target != null)
            {
                // When the target has died it is cleared. A hanging hero in a safe state then
                // leaves hang mode and stops the hang controller, and otherwise re-enters hang to
                // look for a new target.
                if (!IsTargetAlive(Target))
                {
                    Target = null;
                    isAutoNormalAtk = false;
                    if (!MiracleGameManager.Instance.IsUseJoyStick && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe)
                        {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
                            MiracleGameManager.Instance.GameUI.UpdateHungText();
                            if (null != MiracleGameManager.Instance.m_player)
                            {
                                MiraclePlayerHangController hang = MiracleGameManager.Instance.MainPlayerHangController;
                                hang.StopHang();
                            }
                        }
                        else
                        {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnterHang();
                        }
                    }
                    // This return also skips command handling and CheackDelayAction for this
                    // frame.
                    return;
                }
                // For NPC targets, once the hero is within 75% of the NPC's sphere collider radius
                // (radius 4 gives 3 units), the NPC's click handler is invoked as if tapped, and
                // the target is cleared.
                if (Target.skillTargetType == MiracleEnumType.SkillTargetType.Npc)
                {
                    SphereCollider sphereCollider = Target.targetTrans.GetComponent<SphereCollider>();
                    if (sphereCollider != null)
                    {
                        if (Singleton<ToolHelper>.Instance.CalculateDistance(MiracleGameManager.Instance.m_player.position, Target.targetTrans.position) < sphereCollider.radius * 0.75f)
                        {
                            UIEventListener uiEventListener = Target.targetTrans.GetComponentInChildren<UIEventListener>();
                            if (uiEventListener != null)
                            {
                                uiEventListener.onClick.Invoke(uiEventListener.gameObject);
                                Target = null;
                            }
                        }
                    }
                }
            }
            else
            {
                // Every fifth frame with no target returns here, so that frame also skips command
                // handling and the delay list.
                return;
            }
            // Chasing for a manual skill happens only in tap-to-move mode with a red target.
            if (Target != null && Target.targetTrans != null && curSkill != null && !MiracleGameManager.Instance.IsUseJoyStick && TargetType == SelectTargetType.Target_Red)
            {
                Vector2 playerpos = new Vector2(transform.position.x, transform.position.z);
                Vector2 targetpos = new Vector2(Target.targetTrans.transform.position.x, Target.targetTrans.transform.position.z);
                // autoSkillDistance is stored in ten-thousandths of a unit, so 30000 means 3
                // units, measured on the XZ plane.
                if (Vector2.Distance(playerpos, targetpos) > curSkill.autoSkillDistance * 0.0001f && animatorController.IsCanMove())
                {
                    // The hero is sent to a new destination only when the target has moved more
                    // than 0.1 from the stored one. Otherwise movement is restarted only if the
                    // path has run out.
                    if (Vector3.Distance(moveController.Target, Target.targetTrans.position) > 0.1f)
                    {
                        moveController.SetTargetPos(Target.targetTrans.position, false, false);
                    }
                    else
                    {
                        if (moveController.MovePoints.Count == 0)
                        {
                            moveController.StartMove();
                        }
                    }
                    return;
                }
                else
                {
                    //主角施法时
                    FightLookatTarget(this.transform, Target.targetTrans);
                }
            }
        }
        // A queued normal attack starts only when the hero is free of hard control and not playing
        // a skill animation.
        if (hasCommand && !animatorController.IsInHardOn() && animatorController.Skill == 0)
        {
            // A mounted hero is dismounted first. hasCommand stays set, so the attack is tried
            // again on a later frame.
            if (animatorController.IsHorseOn() && Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
            {
                MiracleGameManager.Instance.OnMount(false);
                return;
            }
            //普通攻击
            SkillInfo nextSkillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(nextSkillId);
            if (nextSkillInfo == null)
            {
                return;
            }
            StateTransType nextSkillState = nextSkillInfo.animStateType;
            StateTransType curState = animatorController.curState;
            // Accepts only the next link of the chain (Attack1→2→3→4→5) or a restart at Attack1.
            // Any other pair waits until the animator's lastTime passes and then drops the
            // command.
            if ((nextSkillState == StateTransType.Attack2 && curState == StateTransType.Attack1)
                || (nextSkillState == StateTransType.Attack3 && curState == StateTransType.Attack2)
                || (nextSkillState == StateTransType.Attack4 && curState == StateTransType.Attack3)
                || (nextSkillState == StateTransType.Attack5 && curState == StateTransType.Attack4)
                || (nextSkillState == StateTransType.Attack1))
            {
                moveController.Stop();
                joystickController.Stop();
                animatorController.Walk = false;

                // ignoreTime is in milliseconds; for example 200 blocks new commands from
                // CastNormalAttack for 0.2 s.
                hasCommandTime = Time.realtimeSinceStartup + nextSkillInfo.ignoreTime * 0.001f;

                hasCommand = false;

                // In joystick mode, or with no target, facing is chosen by SkillAutoTurn;
                // otherwise the hero faces the current target.
                if (MiracleGameManager.Instance.IsUseJoyStick)
                {
                    SkillAutoTurn(nextSkillInfo);
                }
                else if (Target == null)
                {
                    SkillAutoTurn(nextSkillInfo);
                }
                else
                {
                    FightLookatTarget(MiracleGameManager.Instance.m_player, Target.targetTrans);
                }
                // Example: pretime 600 is above 300, so the prepare request goes now and
                // SendSkillAtkMsg sends the attack 0.6 s later.
                if (nextSkillInfo.pretime > skillPreTime)
                {
                    CmdSkillPrepareReq prepareReq = new CmdSkillPrepareReq();
                    prepareReq.skillId = (uint)nextSkillInfo.skillId;
                    byte[] data = Message<SkillPrepareMessage>.Instance.GetData(prepareReq);
                    Net.NetClient.Instance.SendData(data);
                    float delay = nextSkillInfo.pretime * 0.001f;
                    int id = nextSkillInfo.skillId;
                    Action<int> action = (x) =>
                    {
                        SendSkillAtkMsg(x);
                    };
                    AddDelayActionToList(delay, id, action);
                }
                else
                {
                    // hasCommand is already false at this point, so dismounting here drops this
                    // attack instead of retrying it.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
                    {
                        MiracleGameManager.Instance.OnMount(false);
                        return;
                    }
                    CmdSkillFightReq skillReq = new CmdSkillFightReq();
                    skillReq.skillId = (uint)nextSkillInfo.skillId;
                    // FilterAttackTarget fills the request's target list from this skill and the
                    // current Target.
                    Singleton<MiracleSkillLogic>.Instance.FilterAttackTarget(nextSkillInfo.skillId, ref skillReq, Target, 0);
                    byte[] data = Message<SkillAtkMessage>.Instance.GetData(skillReq);
                    Net.NetClient.Instance.SendData(data);

                    MiracleAudioManager.Instance.PlaySkillAudio(nextSkillInfo.audioId, 0);

                    particleController.InstantiateCharacterAtkParticle(nextSkillInfo, GetTargetList(skillReq, nextSkillInfo));
                }
                // Sets the animator's attack index from the state's numeric value: a value of 31
                // gives 1 and 35 gives 5.
                animatorController.Attack = (int)nextSkillInfo.animStateType - 31 + 1;
                CastQuakeEffect(nextSkillInfo);
                CastRadialEffect(nextSkillInfo);
                Singleton<MiracleSkillLogic>.Instance.UpdatePolygon(transform, nextSkillInfo);
                // After sending, the chain continues: a pending callback runs first, otherwise
                // AutoNormalAttack may queue the next link.
                if (skillCallBack != null)
                {
                    skillCallBack();
                    skillCallBack = null;
                }
                else
                {
                    AutoNormalAttack();
                }
            }
            else if (animatorController.lastTime < Time.realtimeSinceStartup)
            {
                hasCommand = false;
            }
        }

        // Runs any delayed action whose due time has been reached.
        CheackDelayAction();
    }
    /// <summary>
    /// CastNormalAttack and CastSkill set isStopMove so that movement started elsewhere during the
    /// same frame is stopped again after all Update calls. The flag is cleared after one use.
    /// </summary>
    public void LateUpdate()
    {
        if (isStopMove)
        {
            moveController.Stop();
            joystickController.Stop();
            isStopMove = false;
        }
    }
    /// <summary>
    /// Clears the target, plays the lying or standing death animation to match the current pose,
    /// and drops pending skill work.
    /// </summary>
    public override void Die()
    {
        Target = null;
        if (animatorController.IsDown())
        {
            animatorController.DeathDown = true;
        }
        else
        {
            animatorController.DeathStand = true;
        }
        StopSkillCoroutines();
    }
    /// <summary>
    /// Standing death that also sinks the body, through DeadEffect.
    /// </summary>
    public override void Die01()
    {
        Target = null;
        animatorController.DeathStand = true;
        StopSkillCoroutines();
        DeadEffect();
        DebugUtil.LogWarning("MainCharacter Die01~~~");
    }
    /// <summary>
    /// Standing death with the rise-and-fall motion of DeadEffect01.
    /// </summary>
    public override void Die02()
    {
        Target = null;
        animatorController.DeathStand = true;
        StopSkillCoroutines();
        DeadEffect01();
        DebugUtil.LogWarning("MainCharacter Die02~~~");
    }

    /// <summary>
    /// Runs only when the hero has a CapsuleCollider. The NavMeshAgent is disabled so it does not
    /// hold the body on the mesh while iTween lowers it by 0.84 over 0.5 s.
    /// </summary>
    public void DeadEffect()
    {
        CapsuleCollider capsuleCollider = transform.GetComponent<CapsuleCollider>();
        if (capsuleCollider != null)
        {
            NavMeshAgent meshAgent = transform.GetComponent<NavMeshAgent>();
            if (meshAgent != null)
            {
                meshAgent.enabled = false;
            }
            Vector3 pos = transform.position - Vector3.up * 0.84f;
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", pos, "time", 0.5f, "space", Space.World, "easetype", iTween.EaseType.linear));
        }
    }

    public void DeadEffect01()
    {
        CapsuleCollider capsuleCollider = transform.GetComponent<CapsuleCollider>();
        if (capsuleCollider != null)
        {
            NavMeshAgent meshAgent = transform.GetComponent<NavMeshAgent>();
            if (meshAgent != null)
            {
                meshAgent.enabled = false;
            }
            // With total 1.8 s and up 0.4 s, the body rises 0.3 over 0.4 s and then drops 1.14
            // over 1.4 s, ending 0.84 lower, the same as DeadEffect.
            PlayerFallDown(transform.gameObject, 1.8f, 0.4f);
        }
        animatorController.DeathStand = true;
    }
    public void PlayerFallDown(GameObject go, float totalTime, float upTime = 0f)
    {
        this.StartCoroutine(FallDown(go, totalTime, upTime));
    }
    /// <summary>
    /// Moves by per-frame fractions of each height, so the totals are reached only roughly, because
    /// the last frame can overshoot totalTime. With upTime 0 the test curTime &lt; upTime never
    /// passes, so the whole time is spent descending.
    /// </summary>
    IEnumerator FallDown(GameObject go, float totalTime, float upTime = 0.4f)
    {
        float curTime = 0.0f;
        //fly up  time 0.4s  use the 0.3f height 
        //down use the 1.14f height time 1.4s
        while (curTime < totalTime)
        {
            curTime += Time.deltaTime;
            if (curTime < upTime)
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + Time.deltaTime / upTime * 0.3f, go.transform.position.z);
            }
            else
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - Time.deltaTime / (totalTime - upTime) * 1.14f, go.transform.position.z);
            }
            yield return null;
        }
    }
    /// <summary>
    /// Zeroing every slot makes every skill count as never cast, so the cooldown checks treat all
    /// of them as ready.
    /// </summary>
    public void RefreshSkillCastTime()
    {
        for (int i = 0; i < skillCastLastTime.Length; i++)
        {
            skillCastLastTime[i] = (float)0;
        }
    }
    /// <summary>
    /// Clears pending skill work, cancels any pending Invoke of Die01, and zeroes the cast times,
    /// like RefreshSkillCastTime.
    /// </summary>
    void OnDiable()
    {
        StopSkillCoroutines();
        CancelInvoke("Die01");
        for (int i = 0; i < skillCastLastTime.Length; i++)
        {
            skillCastLastTime[i] = 0;
        }
    }

    #region 技能发送延迟执行

    /// <summary>
    /// 添加延迟处理操作
    /// </summary>
    /// <param name="delay">延迟时间</param>
    /// <param name="id">技能id</param>
    /// <param name="act">事件</param>
    void AddDelayActionToList(float delay, int id, Action<int> act)
    {
        // Due times use Time.time, which follows timeScale, while cooldowns elsewhere use
        // realtimeSinceStartup.
        float dealTime = Time.time + delay;
        if (delay == 0)
        {
            if (act != null)
            {
                act(id);
            }
        }
        delaySkillActionList.Add(new KeyValuePair<float, KeyValuePair<int, Action<int>>>(dealTime, new KeyValuePair<int, Action<int>>(id, act)));
    }

    /// <summary>
    /// 清空所有等待发送的数据
    /// </summary>
    void ClearAllDelayActionList()
    {
        delaySkillActionList.Clear();
    }

    /// <summary>
    /// 检查时间并处理操作
    /// </summary>
    void CheackDelayAction()
    {
        // Iterates backwards so that removing entry i does not shift entries not yet visited.
        // Entries added by a callback land beyond i and wait for the next call.
        float curTime = Time.time;
        for (int i = delaySkillActionList.Count - 1; i >= 0; i--)
        {
            // Example: an entry added at Time.time 10.0 with a 0.5 delay is due at 10.5 and runs
            // on the first check at or after that time.
            if (curTime >= delaySkillActionList[i].Key)
            {
                KeyValuePair<float, KeyValuePair<int, Action<int>>> kvp = delaySkillActionList[i];
                KeyValuePair<int, Action<int>> dealaInfo = kvp.Value;
                if (dealaInfo.Value != null)
                {
                    KeyValuePair<float, KeyValuePair<int, Action<int>>> deal = delaySkillActionList[i];
                    KeyValuePair<int, Action<int>> action = deal.Value;
                    // The callback receives the id stored with it: a skill id for attack messages,
                    // or a quake or radial id for effects.
                    action.Value(delaySkillActionList[i].Value.Key);
                }
                delaySkillActionList.Remove(delaySkillActionList[i]);
            }
        }
    }
    #endregion
    #region 自动技能攻击
    /// <summary>
    /// 自动普通攻击
    /// </summary>
    public void AutoNormalAttack()
    {
        // Called every fifth frame from Update and after each normal attack. It either queues the
        // next attack when in range or walks toward the target.
        if (!isAutoNormalAtk)
        {
            return;
        }
        if (Target == null)
        {
            isAutoNormalAtk = false;
            return;
        }
        else
        {
            // A dead target is cleared here so the next frame does not keep chasing it.
            if (!IsTargetAlive(Target))
            {
                Target = null;
                isAutoNormalAtk = false;
                return;
            }

            // A monster of configured type 8 keeps the selection, but no attack or movement is
            // started.
            if (IsTargetIsMercenary())
            {
                return;
            }

            if (IsTargetInAttackRange())
            {
                CastNormalAttack();
            }
            else
            {
                moveController.SetTargetPos(Target);
            }
        }
    }

    //判断目标是否为佣兵
    private bool IsTargetIsMercenary()
    {
        // Roles always return false. For monsters, the result is true only when the monster is
        // known, has config, and its config type equals 8.
        if (Target == null || Target.isRole == true)
        {
            return false;
        }
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)Target.id))
        {
            MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[(uint)Target.id];
            if (monster != null)
            {
                MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                if (info != null)
                {
                    if (info.type == 8)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    private bool IsTargetInAttackRange()
    {
        // A baseAttackSkillId of 0 means Start found no Attack1 skill, so nothing is ever in
        // range.
        if (this.baseAttackSkillId == 0)
        {
            return false;
        }

        SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(this.baseAttackSkillId);
        // Uses full 3D distance, unlike the XZ distance in Update. For example, autoSkillDistance
        // 20000 requires the target to be strictly under 2 units away.
        if (info != null && Target != null && Target.targetTrans != null && Vector3.Distance(MiracleGameManager.Instance.m_player.position, Target.targetTrans.position) < info.autoSkillDistance * 0.0001f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 主角使用普通攻击
    /// </summary>
    public void CastNormalAttack()
    {
        // Returns early when skills are locked or attacks are disabled, without stopping movement.
        if (!this.isAllowCastSkill || animatorController.DisableAttack)
        {
            return;
        }
        moveController.Stop();
        joystickController.Stop();
        // Stops movement now and again in LateUpdate, so a path set during this frame does not
        // carry the hero out of range.
        isStopMove = true;
        // A new link is queued only when none is pending, the ignoreTime window has ended, and no
        // skill animation is playing.
        if (!hasCommand && Time.realtimeSinceStartup > hasCommandTime && animatorController.Skill == 0)
        {
            SkillInfo skill = animatorController.GetCurrentSkillInfo();
            if (skill != null)
            {

                // While a normal attack plays, its nextSkillID is queued, or the chain restarts at
                // the base attack when nextSkillID is 0. The curSkillId check prevents queuing
                // again for the same playing link.
                if (skill.animStateType >= StateTransType.Attack1 && skill.animStateType <= StateTransType.Attack5)
                {
                    if (skill.nextSkillID != 0 && curSkillId != skill.skillId)
                    {
                        curSkillId = skill.skillId;
                        nextSkillId = skill.nextSkillID;
                        hasCommand = true;
                    }
                    else if (skill.nextSkillID == 0 && curSkillId != skill.skillId)
                    {
                        curSkillId = skill.skillId;

                        nextSkillId = baseAttackSkillId;
                        hasCommand = true;
                    }
                }
            }
            else
            {
                // With no skill playing but the combo window (animator lastTime) still open, the
                // animator's next link is queued. Once the window has closed, the chain restarts
                // from the base attack unless Attack is 1.
                if (animatorController.lastTime > Time.realtimeSinceStartup)
                {
                    nextSkillId = animatorController.nextSkillID;
                    hasCommand = true;
                }
                else
                {
                    if (animatorController.Attack != 1)
                    {
                        nextSkillId = baseAttackSkillId;
                        hasCommand = true;
                        curSkillId = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取可释放技能
    /// </summary>
    /// <param name="skillInfos"></param>
    /// <returns></returns>
    public SkillInfo GetCanCastSkillInfo(List<SkillInfo> skillInfos)
    {
        // The last entry is the fallback result, so the list must not be empty; an empty list
        // throws here.
        SkillInfo result = skillInfos[skillInfos.Count - 1];
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {
            result = skillInfos[skillInfos.Count - 1];
        }
        else if (animatorController.IsInHardOn()||animatorController.IsHorseOn() || !this.isAllowCastSkill || animatorController.DisableAttack)
        {
            result = skillInfos[skillInfos.Count - 1];
        }
        else
        {
            for (int i = 0; i < skillInfos.Count; i++)
            {
                SkillInfo skillInfo = skillInfos[i];
                if (skillInfo != null)
                {
                    // Normal-attack entries are returned at once, without silence, cooldown or
                    // mana checks.
                    if (skillInfo.animStateType >= StateTransType.Attack1 && skillInfo.animStateType <= StateTransType.Attack5)
                    {
                        return skillInfo;
                    }

                    //技能沉默？
                    if (!animatorController.Silient)
                    {
                        // coldtime is in milliseconds; for example 8000 gives 8 s. The hero's
                        // clear flag removes the cooldown entirely.
                        float skillCoolTime = skillInfo.coldtime * 0.001f;

                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.clear)
                            skillCoolTime = 0;

                        List<int> SkillList = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList;
                        // An empty skill bar is filled from the owned-skill keys, skipping the
                        // first key, before slots are looked up.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count == 0)
                        {
                            Dictionary<int, SkillData>.KeyCollection keysColl = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys;
                            List<int> skillId = new List<int>(keysColl);
                            for (int k = 1; k < skillId.Count; k++)
                            {
                                Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Add(skillId[k]);
                            }
                        }
                        int group = Singleton<MiracleHero>.Instance.OnLineHeroRole.group;
                        int skillGroup = 0;
                        // Group 0 uses bar slots 0–3 and any other group uses slots 4–7.
                        if (group == 0)
                        {
                            skillGroup = 0;
                        }
                        else
                        {
                            skillGroup = 4;
                        }

                        int index = -1;
                        // Limits the search to at most four slots that actually exist. For
                        // example, with 6 bar entries and group 1, count is min(max(6−4,0),4) = 2,
                        // so slots 4 and 5 are checked.
                        int count = Math.Min(Math.Max(SkillList.Count - skillGroup, 0), 4);
                        for (int j = 0; j < count; j++)
                        {
                            int skillId = SkillList[j + skillGroup];
                            if (skillId == skillInfo.skillId)
                            {
                                index = j;
                                break;
                            }
                        }
                        // A skill missing from the active bar is skipped, unless it is the last
                        // entry, in which case the fallback is returned directly.
                        if (index == -1)
                        {
                            if (i == skillInfos.Count - 1)
                            {
                                return skillInfos[skillInfos.Count - 1];
                            }
                        }
                        else
                        {
                            // Slot j maps to skillCastLastTime[j + 1]. A skill is ready when its
                            // cooldown has passed or it was never cast, and current mana must be
                            // strictly greater than the cost.
                            float skillCastTime = skillCastLastTime[index + 1];
                            if (Time.realtimeSinceStartup - skillCastTime >= skillCoolTime || skillCastTime == 0)
                            {
                                if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.curMp > skillInfo.costMana)
                                {
                                    return skillInfo;
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    //是否可以释放
    public bool CanCastSkill(SkillInfo skillInfo)
    {
        // Uses the same rules as GetCanCastSkillInfo but for a single skill, returning false in
        // place of a fallback.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {
            return false;
        }
        if (animatorController.IsInHardOn())
        {
            return false;
        }
        if (animatorController.IsHorseOn())
        {
            return false;
        }
        if (!this.isAllowCastSkill || animatorController.DisableAttack)
        {
            return false;
        }
        if(skillInfo == null)
        {
            return false;
        }
        // Normal attacks pass once the general checks are met, even while silenced.
        if (skillInfo.animStateType >= StateTransType.Attack1 && skillInfo.animStateType <= StateTransType.Attack5)
        {
                return true;
        }

        //技能沉默？
        if (!animatorController.Silient)
        {
            float skillCoolTime = skillInfo.coldtime * 0.001f;

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.clear)
                skillCoolTime = 0;

            List<int> SkillList = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count == 0)
            {
                Dictionary<int, SkillData>.KeyCollection keysColl = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys;
                List<int> skillId = new List<int>(keysColl);
                for (int k = 1; k < skillId.Count; k++)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Add(skillId[k]);
                }
            }
            int group = Singleton<MiracleHero>.Instance.OnLineHeroRole.group;
            int skillGroup = 0;
            if (group == 0)
            {
                skillGroup = 0;
            }
            else
            {
                skillGroup = 4;
            }

            int index = -1;
            int count = Math.Min(Math.Max(SkillList.Count - skillGroup, 0), 4);
            for (int j = 0; j < count; j++)
            {
                int skillId = SkillList[j + skillGroup];
                if (skillId == skillInfo.skillId)
                {
                    index = j;
                    break;
                }
            }
            // A skill that is not in the active group's four slots cannot be cast.
            if (index == -1)
            {
                return false;
            }
            else
            {
                float skillCastTime = skillCastLastTime[index + 1];
                if (Time.realtimeSinceStartup - skillCastTime >= skillCoolTime || skillCastTime == 0)
                {
                    if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.curMp > skillInfo.costMana)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 释放技能
    /// </summary>
    /// <param name="skill">Skill info.</param>
    public void CastSkill(SkillInfo skill)
    {
        // Only the DisableAttack flag is checked here; callers are expected to have used
        // CanCastSkill.
        if (animatorController.DisableAttack)
        {
            return;
        }
        float distance = 0;
        moveController.Stop();
        joystickController.Stop();
        isStopMove = true;
        // Casting a skill drops any queued normal-attack link.
        hasCommand = false;
        if (MiracleGameManager.Instance.IsUseJoyStick)
        {
            SkillAutoTurn(skill);
        }
        else if (Target == null)
        {
            SkillAutoTurn(skill);
        }
        else
        {
            FightLookatTarget(MiracleGameManager.Instance.m_player, Target.targetTrans);
        }
        // Dash skills compute EndPos, where the hero is expected to stop, from autoMoveDistance in
        // ten-thousandths of a unit (50000 gives 5 units) along the chosen direction. None leaves
        // the destination at the current position.
        if (skill.autoMoveDistance > 0)
        {
            StartPos = new Vector2(transform.position.x, transform.position.z);
            float distanceTemp = skill.autoMoveDistance * 0.0001f;
            Vector3 movePosition = transform.position;
            switch (skill.moveDirection)
            {
                case SkillMoveDirectionType.SkillMoveDirectionType_None:
                    movePosition = transform.position;
                    break;
                case SkillMoveDirectionType.SkillMoveDirectionType_Forward:
                    movePosition = transform.position + transform.forward * distanceTemp;
                    break;
                case SkillMoveDirectionType.SkillMoveDirectionType_Back:
                    movePosition = transform.position - transform.forward * distanceTemp;
                    break;
                case SkillMoveDirectionType.SkillMoveDirectionType_Left:
                    movePosition = transform.position - transform.right * distanceTemp;
                    break;
                case SkillMoveDirectionType.SkillMoveDirectionType_Right:
                    movePosition = transform.position + transform.right * distanceTemp;
                    break;
            }
            NavMeshHit hit;
            // NavMesh.Raycast returns true when a navmesh edge blocks the line before
            // movePosition. EndPos is then clipped to the hit point, and distance holds the
            // shortfall; for example, 5 units requested with the edge at 3 gives 2.
            if (NavMesh.Raycast(transform.position, movePosition, out hit, 255))
            {
                EndPos = new Vector2(hit.position.x, hit.position.z);

                distance = distanceTemp - hit.distance;
                RaycastHit ray;
                if (Physics.Linecast(transform.position, movePosition, out ray, 1 << LayerMask.NameToLayer("Obstacle")))
                {
                    Vector3 rVector3 = hit.position - transform.position;
                    // 这里为什么会出现一个主角的Y轴和预目标的对比差，经测试发现 检测ray是比hit返回目标近，就出现了这个问题，目前不知道为什么要用Ray检测
                    Vector3 tarVector3 = ray.point - transform.position;

                    // When an Obstacle-layer collider is nearer than the navmesh edge, the nearer
                    // obstacle point is used instead.
                    if (rVector3.sqrMagnitude > tarVector3.sqrMagnitude)
                    {
                        EndPos = new Vector2(ray.point.x, ray.point.z);
                        distance = distanceTemp - ray.distance;
                    }
                }
            }
            else
            {
                RaycastHit hit1;
                if (Physics.Linecast(transform.position, movePosition, out hit1, 1 << LayerMask.NameToLayer("Obstacle")))
                {
                    EndPos = new Vector2(hit1.point.x, hit1.point.z);
                    distance = distanceTemp - hit1.distance;
                }
                else
                {
                    EndPos = new Vector2(movePosition.x, movePosition.z);
                }
            }
            // A pet, if present, is sent toward the dash end point.
            MiraclePlayerPetController petController = this.transform.GetComponent<MiraclePlayerPetController>();
            if (petController != null)
            {
                petController.ChangePetDest(EndPos);
            }
        }
        CmdSkillFightReq skillReq = new CmdSkillFightReq();
        // On this branch skillReq stays empty, so GetTargetList below finds no targets, and the
        // real request is built later by SendSkillAtkMsg.
        if (skill.pretime > skillPreTime)
        {
            CmdSkillPrepareReq prepareReq = new CmdSkillPrepareReq();
            prepareReq.skillId = (uint)skill.skillId;
            byte[] data = Message<SkillPrepareMessage>.Instance.GetData(prepareReq);
            Net.NetClient.Instance.SendData(data);
            float delay = skill.pretime * 0.001f;
            int id = skill.skillId;
            Action<int> action = (x) =>
            {
                SendSkillAtkMsg(x);
            };
            AddDelayActionToList(delay, id, action);
        }
        else
        {
            CmdSkillFightReq skillReq1 = new CmdSkillFightReq();
            skillReq1.skillId = (uint)skill.skillId;
            // A non-zero distance passes the clipped dash shortfall to FilterAttackTarget.
            if (distance != 0)
            {
                Singleton<MiracleSkillLogic>.Instance.FilterAttackTarget(skill.skillId, ref skillReq1, Target, distance);
            }
            else
            {
                Singleton<MiracleSkillLogic>.Instance.FilterAttackTarget(skill.skillId, ref skillReq1, Target, 0);
            }
            //冲刺
            if (skill.autoMoveDistance > 0)
            {
                // EndPos holds client XZ coordinates and is converted to server coordinates for
                // the request.
                Vector2 end = new Vector2(EndPos.x, EndPos.y);
                Vector2 endPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(end);
                skillReq1.fPosX = endPos.x;
                skillReq1.fPosY = endPos.y;
            }
            if (skill.isTriggerSummon == 1)
            {
                // Summons use the hero's yaw and a point triggerOffset ahead of the hero
                // (ten-thousandths of a unit), converted to server coordinates.
                skillReq1.summonAngle = MiracleGameManager.Instance.m_player.transform.eulerAngles.y;
                var distanceTemp = skill.triggerOffset * 0.0001f;
                Vector3 movePosition = MiracleGameManager.Instance.m_player.transform.TransformPoint(Vector3.forward * distanceTemp);
                Vector2 end = new Vector2(movePosition.x, movePosition.z);
                Vector2 endPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(end);
                skillReq1.summonPosX = endPos.x;
                skillReq1.summonPosY = endPos.y;

            }
            byte[] data = Message<SkillAtkMessage>.Instance.GetData(skillReq1);
            Net.NetClient.Instance.SendData(data);
            // The hit sound is passed the skill's pretime, while the windup sound below is passed
            // zero.
            MiracleAudioManager.Instance.PlaySkillAudio(skill.audioId, skill.pretime);
            skillReq = skillReq1;
        }

        curSkill = null;
        MiracleAudioManager.Instance.PlaySkillAudio(skill.preAudioId, 0);
        Singleton<MiracleSkillLogic>.Instance.UpdatePolygon(transform, skill);
        // Auto-combo steps are scheduled up front with cumulative delays. For example, with this
        // skill at pretime 200 and attcktime 500, the next step runs at 0.7 s; if that step has
        // pretime 100 and attcktime 400, the third runs at 1.2 s. Scheduling stops at the first
        // step with id 0, no config, or isAutoCombo 0.
        if (skill.triggerType == SkillTriggerType.SkillTriggerType_Role && skill.nextSkillID != 0 && skill.isAutoCombo != 0)
        {
            int nextSkillID = skill.nextSkillID;
            SkillInfo nextSkill = InfoMgr<SkillInfo>.Instance.GetInfo(nextSkillID);
            float delay = (skill.pretime + skill.attcktime) * 0.001f;
            Action<int> action;
            while (nextSkillID != 0 && nextSkill != null && nextSkill.isAutoCombo != 0)
            {
                action = (x) =>
                {
                    SendSkillMsg(x);
                };
                AddDelayActionToList(delay, nextSkillID, action);
                delay += (nextSkill.pretime + nextSkill.attcktime) * 0.001f;
                nextSkillID = nextSkill.nextSkillID;
                nextSkill = InfoMgr<SkillInfo>.Instance.GetInfo(nextSkillID);
            }
        }
        // The target list comes from skillReq, which holds targets only when the attack was sent
        // immediately.
        List<Transform> targetlist = GetTargetList(skillReq, skill);
        particleController.InstantiateCharacterPreParticle(skill, targetlist);
        // For long-windup skills, attack particles are spawned later by SendSkillAtkMsg instead.
        if (skill.pretime <= skillPreTime)
        {
            particleController.InstantiateCharacterAtkParticle(skill,targetlist);
        }
        GenertateShadow(skill);
        // Skill-triggered skills play no cast animation. For the others, the index is the state's
        // numeric value minus 35, so 36 gives 1.
        if (skill.animStateType >= StateTransType.Skill1 && skill.animStateType <= StateTransType.Skill8 && skill.triggerType != SkillTriggerType.SkillTriggerType_Skill)
        {
            animatorController.Skill = (int)skill.animStateType - 36 + 1;
            if (skill.weaponPos != 0)
            {
                this.StartCoroutine(WaitWeaponPos(skill));
            }
        }
        CastQuakeEffect(skill);
        CastRadialEffect(skill);
        skillCallBack = null;
        // Records when the last manual skill was cast.
        MiracleGameManager.Instance.StopSkillTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// weaponPos and weaponPoslastTime are in milliseconds; for example 300 waits 0.3 s. The weapon
    /// is moved and then restored according to the current safe, swim and walk states.
    /// </summary>
    IEnumerator WaitWeaponPos(SkillInfo skillInfo)
    {
        yield return new WaitForSeconds((float)skillInfo.weaponPos / 1000);
        animatorController.ResetWeaponPos(true);
        if (skillInfo.weaponPoslastTime != 0)
        {
            yield return new WaitForSeconds((float)skillInfo.weaponPoslastTime / 1000);
            animatorController.ResetWeaponPos((animatorController.Swim && !animatorController.Safe && animatorController.Walk) || animatorController.Safe);
        }
    }
    /// <summary>
    /// 施法转向目标
    /// </summary>
    public void SkillAutoTurn(SkillInfo skill)
    {
        // Chooses whom the hero should face before a skill and may change Target on the way.
        if (skill == null)
        {
            return;
        }
        // With auto-turn on, the current target is kept only while it is alive, inside the skill's
        // range and still has a transform.
        if (skill.isAutoTurn > 0)
        {
            if (!IsTargetAlive(Target))
            {
                Target = null;
            }
            if (Target != null)
            {
                if (!Singleton<MiracleSkillLogic>.Instance.IsTargetInSkillRange(skill, transform.position, Target.targetTrans.position))
                {
                    Target = null;
                }
            }

            if (Target != null && Target.targetTrans == null)
            {
                Target = null;
            }

            if (target != null)
            {
                // A candidate from GetAttackTarget replaces the current target when its priority
                // is equal or higher.
                AttackTarget newTarget = GetAttackTarget(skill);
                if (newTarget != null && newTarget.priority >= Target.priority)
                {
                    Target = newTarget;
                }
                // An autoTurnAngle of 360 or more means a full circle, so only the radius is
                // checked. Otherwise the target must also lie within the sector.
                if (skill.autoTurnAngle >= 360)
                {
                    if (TargetInCircleArea(skill, target.targetTrans.position))
                    {
                        FightLookatTarget(MiracleGameManager.Instance.m_player, target.targetTrans);
                        return;
                    }
                }
                else if (TargetInSectorArea(skill, target.targetTrans.position))
                {
                    FightLookatTarget(MiracleGameManager.Instance.m_player, target.targetTrans);
                    return;
                }
                // A kept target outside the turn area stays selected, but the hero does not turn.
                if (target != null)
                {
                    return;
                }
            }
            // With no target left, the best candidate within the turn area is selected and faced.
            if (Target == null)
            {
                Target = GetAttackTarget(skill);
            }
            if (Target != null)
            {
                FightLookatTarget(MiracleGameManager.Instance.m_player, target.targetTrans);
                return;
            }
        }
        else
        {
            // With auto-turn off, a target is picked but the hero is not turned.
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AttackTarget>> targets = Singleton<MiracleSkillLogic>.Instance.GetSkillAttackTargetsDic(skill, Target);
            AttackTarget newTarget = null;
            for (int i = 1; i < 10; i++)
            {
                if (targets.ContainsKey(i))
                {
                    List<AttackTarget> targetList = targets[i];
                    // maxDistance restarts for each key, so the result is the nearest in-range
                    // target from the highest key, from 1 to 9, that has one.
                    float maxDistance = float.MaxValue;
                    for (int j = 0; j < targetList.Count; j++)
                    {
                        AttackTarget target = targetList[j];
                        if (Singleton<MiracleSkillLogic>.Instance.IsTargetInSkillRange(skill, transform.position, target.targetTrans.position))
                        {
                            float dist = Vector3.SqrMagnitude(transform.position - target.targetTrans.position);
                            if (dist < maxDistance)
                            {
                                maxDistance = dist;
                                newTarget = target;
                            }
                        }
                    }
                }
            }
            if (newTarget != null)
            {
                Target = newTarget;
            }
        }
    }

    /// <summary>
    /// True only when the current target is alive and either auto attack is on or a manual skill is
    /// chosen.
    /// </summary>
    public bool IsTargetCanCastSkill()
    {
        return IsTargetAlive(Target) && (isAutoNormalAtk || curSkill != null);
    }

    //自动攻击目标是否活着
    private bool IsTargetAlive(AttackTarget target)
    {
        // The null checks read the Target property while the rest reads the parameter; every call
        // here passes Target.
        if (Target == null || Target.targetTrans == null)
        {
            return false;
        }

        // Roles and monsters count as alive only while they are known and have CurHp above 0.
        // Known NPC models always count as alive, and any other id does not.
        if (target.isRole)
        {
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(target.id))
            {
                if (Singleton<MiracleData>.Instance.roles[target.id].CurHp <= 0)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)target.id))
            {
                if (Singleton<MiracleData>.Instance.monsters[(uint)target.id].CurHp <= 0)
                {
                    return false;
                }
                return true;
            }
            else if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey((uint)target.id))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }


    /// <summary>
    /// 获取最近目标
    /// </summary>
    /// <param name="skill">当前技能信息</param>
    /// <returns></returns>
    public AttackTarget GetTheNearestAttackTarget(SkillInfo skill)
    {
        // Finds the single nearest valid target by 3D distance among players and monsters, or
        // returns null when there is none.
        if (skill == null)
        {
            return null;
        }
        float distance = float.MaxValue;
        AttackTarget attackTarget = null;

        // attType bit 4 allows players, but only outside peace mode and only those IsCanAttack
        // accepts. Players get priority 3.
        if ((skill.attType & 4) != 0 && MiracleGameManager.Instance.AttackTypeMode != AttackType.AttackType_Peace)
        {
            foreach (KeyValuePair<ulong, Transform> kvp in Singleton<MiracleData>.Instance.rolesModel)
            {
                if (null == kvp.Value)
                {
                    continue;
                }
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(kvp.Key) && Singleton<MiracleData>.Instance.roles[kvp.Key].CurHp > 0)
                {
                    MiracleNetRole role = Singleton<MiracleData>.Instance.roles[kvp.Key];
                    if (Singleton<MiracleSkillLogic>.Instance.IsCanAttack(role))
                    {
                        int priority = 3;
                        float dist = Vector3.Distance(kvp.Value.position, MiracleGameManager.Instance.m_player.position);
                        if (dist < distance)
                        {
                            distance = dist;
                            attackTarget = new AttackTarget() { id = kvp.Key, isRole = true, priority = priority, targetTrans = kvp.Value, skillTargetType = MiracleEnumType.SkillTargetType.Player };
                        }
                    }
                }

            }
        }

        // attType bit 8 allows monsters with CurHp above 0 that are not marked unselectable in
        // config or at runtime. Monsters get priority 1.
        if ((skill.attType & 8) != 0)
        {
            foreach (KeyValuePair<uint, Transform> kvp in Singleton<MiracleData>.Instance.monstersModel)
            {
                if (null == kvp.Value)
                {
                    continue;
                }
                if (Singleton<MiracleData>.Instance.monsters.ContainsKey(kvp.Key) && Singleton<MiracleData>.Instance.monsters[kvp.Key].CurHp > 0)
                {
                    MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[kvp.Key];
                    if (monster != null)
                    {
                        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                        if ((info != null && info.isCannotSelect != 0) || monster.isDisSelect)
                        {
                            continue;
                        }
                    }
                    int priority = 1;
                    if (kvp.Value == null)
                    {
                        DebugUtil.LogError("Monster Tranform is null, monster id = " + kvp.Key);
                        return attackTarget;
                    }
                    if (MiracleGameManager.Instance == null || MiracleGameManager.Instance.m_player == null)
                    {
                        DebugUtil.LogError("Instance or player is null");
                        return attackTarget;
                    }
                    float dist = Vector3.Distance(kvp.Value.position, MiracleGameManager.Instance.m_player.position);
                    // distance is shared across both loops, so a monster replaces a player only
                    // when it is strictly nearer.
                    if (dist < distance)
                    {
                        distance = dist;
                        attackTarget = new AttackTarget() { id = kvp.Key, isRole = false, priority = priority, targetTrans = kvp.Value, skillTargetType = MiracleEnumType.SkillTargetType.Normal };
                    }
                }
            }
        }
        return attackTarget;
    }
    /// <summary>
    /// 获取自动攻击目标
    /// </summary>
    AttackTarget GetAttackTarget(SkillInfo skill)
    {
        try
        {
            AttackTarget newTarget = null;

            // Candidates come grouped by key; the scan runs keys 1 to 9 in order.
            Dictionary<int, List<AttackTarget>> targets = Singleton<MiracleSkillLogic>.Instance.GetSkillAttackTargetsDic(skill, Target);

            minAngle = 360;
            // In both branches the candidate with the smallest facing angle on the XZ plane wins.
            // minAngle resets for each key, so the result comes from the highest key that has a
            // candidate inside the turn area.
            if (skill.autoTurnAngle >= 360)
            {
                for (int i = 1; i < 10; i++)
                {
                    if (targets.ContainsKey(i))
                    {
                        minAngle = 360;
                        List<AttackTarget> targetList = targets[i];
                        for (int j = 0; j < targetList.Count; j++)
                        {
                            AttackTarget target = targetList[j];
                            if (target != null && null != target.targetTrans && TargetInCircleArea(skill, target.targetTrans.position))
                            {
                                Vector3 tarV3 = target.targetTrans.position - MiracleGameManager.Instance.m_player.position;
                                Vector3 mpV3 = MiracleGameManager.Instance.m_player.TransformDirection(Vector3.forward);
                                float angle = Vector2.Angle(new Vector2(tarV3.x, tarV3.z), new Vector2(mpV3.x, mpV3.z));
                                if (angle < minAngle)
                                {
                                    minAngle = angle;
                                    newTarget = target;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 1; i < 10; i++)
                {
                    if (targets.ContainsKey(i))
                    {
                        minAngle = 360;
                        List<AttackTarget> targetList = targets[i];
                        for (int j = 0; j < targetList.Count; j++)
                        {
                            AttackTarget target = targetList[j];
                            if (target != null && null != target.targetTrans && TargetInSectorArea(skill, target.targetTrans.position))
                            {
                                Vector3 tarV3 = target.targetTrans.position - MiracleGameManager.Instance.m_player.position;
                                Vector3 mpV3 = MiracleGameManager.Instance.m_player.TransformDirection(Vector3.forward);
                                float angle = Vector2.Angle(new Vector2(tarV3.x, tarV3.z), new Vector2(mpV3.x, mpV3.z));
                                if (angle < minAngle)
                                {
                                    minAngle = angle;
                                    newTarget = target;
                                }
                            }
                        }
                    }
                }
            }

            return newTarget;
        }
        catch (Exception e)
        {
            // Any exception during the search is logged and null is returned.
            Debug.LogError(e.Message);
        }
        return null;
    }
    //目标是否在圆形区域内
    bool TargetInCircleArea(SkillInfo skill, Vector3 target)
    {
        Vector3 playerV3 = MiracleGameManager.Instance.m_player.position;
        // autoTurnRadius is divided by scale, which comes from the base class, and the distance
        // check includes the boundary and ignores height.
        if (Vector2.Distance(new Vector2(playerV3.x, playerV3.z), new Vector2(target.x, target.z)) <= (skill.autoTurnRadius / scale))
        {
            return true;
        }
        return false;
    }
    //目标是否在扇形区域内
    bool TargetInSectorArea(SkillInfo skill, Vector3 target)
    {
        Vector3 playerV3 = MiracleGameManager.Instance.m_player.position;
        Transform playerTran = MiracleGameManager.Instance.m_player;
        if (Vector2.Distance(new Vector2(playerV3.x, playerV3.z), new Vector2(target.x, target.z)) <= (skill.autoTurnRadius / scale))
        {
            Vector3 tarV3 = target - playerV3;
            Vector3 mpV3 = playerTran.TransformDirection(Vector3.forward);
            // The sector is centred on the hero's facing. For example, autoTurnAngle 120 accepts
            // targets up to 60° to either side.
            return Vector2.Angle(new Vector2(tarV3.x, tarV3.z), new Vector2(mpV3.x, mpV3.z)) <= skill.autoTurnAngle * 0.5f;
        }
        return false;
    }
    /// <summary>
    /// 目标在扇形范围内转向
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    public void FightLookatTarget(Transform source, Transform target)
    {
        // LookAt aims at the target's pivot, so a height difference tilts the hero as well.
        if (null != source && null != target)
        {
            source.LookAt(target);
        }
    }
    void CastQuakeEffect(SkillInfo skill)
    {
        string quakeID = skill.quakeId;
        if (string.IsNullOrEmpty(quakeID))
        {
            return;
        }
        string quakeDelayTime = skill.quakeDelayTime;

        // Ids and delays are ';'-separated parallel lists that must have equal counts. For
        // example, "11;12" with "0;300" plays quake 11 at once and quake 12 after 0.3 s.
        string[] quakeIDs = quakeID.Split(new char[] { ';' });
        string[] quakeDealyTimes = quakeDelayTime.Split(new char[] { ';' });

        if (quakeIDs.Length != quakeDealyTimes.Length)
        {
            DebugUtil.LogError("quake id 's count != quake delay time 's count!!!!");
            return;
        }

        for (int i = 0; i < quakeIDs.Length; i++)
        {
            int id = 0;
            // An entry that does not parse becomes 0, for both the id and the delay.
            int.TryParse(quakeIDs[i], out id);
            int delayTime = 0;
            int.TryParse(quakeDealyTimes[i], out delayTime);
            QuakeInfo quake = InfoMgr<QuakeInfo>.Instance.GetInfo(id);
            if (quake != null)
            {
                // Only quakes aimed at self, self and enemy, or all shake this client's camera;
                // other target types are ignored.
                switch (quake.target)
                {
                    case AffectTargetType.AffectTargetType_Self:
                    case AffectTargetType.AffectTargetType_SelfAndEnemy:
                    case AffectTargetType.AffectTargetType_All:
                        AddDelayActionToList(delayTime * 0.001f, id, (x) =>
                       {
                           MiracleCameraQuakeController.Instance.PlayCameraQuake(x);
                       });
                        break;
                    default:
                        break;
                }

            }
        }
    }
    /// <summary>
    /// 径向模糊
    /// </summary>
    /// <param name="skill"></param>
    void CastRadialEffect(SkillInfo skill)
    {
        // A radialId of 0 means no blur. startTime is in milliseconds and is turned into a
        // delay-list entry.
        if (skill.radialId != 0)
        {
            RadialInfo radialInfo = InfoMgr<RadialInfo>.Instance.GetInfo(skill.radialId);
            if (radialInfo != null)
            {
                //径向发送模糊
                AddDelayActionToList(radialInfo.startTime * 0.001f, skill.radialId, (x) =>
                 {
                     RadialBlur.Instance.PlayRadialBlur(x);
                 });
            }
        }
    }
    /// <summary>
    /// 发送技能攻击消息
    /// </summary>
    /// <param name="skillId"></param>
    void SendSkillAtkMsg(int skillId)
    {
        // Sends the delayed attack for a long-windup skill, unless the hero has died meanwhile. It
        // uses Target and EndPos as they are at send time, not at cast time.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {
            SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillId);
            CmdSkillFightReq skillReq = new CmdSkillFightReq();
            skillReq.skillId = (uint)skillInfo.skillId;
            Singleton<MiracleSkillLogic>.Instance.FilterAttackTarget(skillInfo.skillId, ref skillReq, Target, 0);
            //冲刺
            if (skillInfo.autoMoveDistance > 0)
            {
                Vector2 end = new Vector2(EndPos.x, EndPos.y);
                Vector2 endPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(end);
                skillReq.fPosX = endPos.x;
                skillReq.fPosY = endPos.y;
            }
            if (skillInfo.isTriggerSummon == 1)
            {
                skillReq.summonAngle = MiracleGameManager.Instance.m_player.transform.eulerAngles.y;
                var distanceTemp = skillInfo.triggerOffset * 0.0001f;
                Vector3 movePosition = MiracleGameManager.Instance.m_player.transform.TransformPoint(Vector3.forward * distanceTemp);
                Vector2 end = new Vector2(movePosition.x, movePosition.z);
                Vector2 endPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(end);
                skillReq.summonPosX = endPos.x;
                skillReq.summonPosY = endPos.y;

            }
            byte[] data = Message<SkillAtkMessage>.Instance.GetData(skillReq);
            Net.NetClient.Instance.SendData(data);
            particleController.InstantiateCharacterAtkParticle(skillInfo, GetTargetList(skillReq, skillInfo));
            MiracleAudioManager.Instance.PlaySkillAudio(skillInfo.audioId, 0);
        }
    }
    /// <summary>
    /// Runs one auto-combo step: it faces, computes any dash end point and sends or schedules that
    /// step's request, like CastSkill, but without stopping movement or setting the cast animation.
    /// </summary>
    void SendSkillMsg(int skillId)
    {
        {
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                float distance = 0;
                SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillId);
                if (MiracleGameManager.Instance.IsUseJoyStick)
                {
                    SkillAutoTurn(skillInfo);
                }
                else if (Target == null)
                {
                    SkillAutoTurn(skillInfo);
                }
                else
                {
                    FightLookatTarget(MiracleGameManager.Instance.m_player, Target.targetTrans);
                }
                // The dash end point is computed in the same way as in CastSkill: the target spot
                // is clipped to the nearer of the navmesh edge and any Obstacle-layer hit.
                if (skillInfo.autoMoveDistance > 0)
                {
                    StartPos = new Vector2(transform.position.x, transform.position.z);
                    float distanceTemp = skillInfo.autoMoveDistance * 0.0001f;
                    Vector3 movePosition = transform.position;
                    switch (skillInfo.moveDirection)
                    {
                        case SkillMoveDirectionType.SkillMoveDirectionType_None:
                            movePosition = transform.position;
                            break;
                        case SkillMoveDirectionType.SkillMoveDirectionType_Forward:
                            movePosition = transform.position + transform.forward * distanceTemp;
                            break;
                        case SkillMoveDirectionType.SkillMoveDirectionType_Back:
                            movePosition = transform.position - transform.forward * distanceTemp;
                            break;
                        case SkillMoveDirectionType.SkillMoveDirectionType_Left:
                            movePosition = transform.position - transform.right * distanceTemp;
                            break;
                        case SkillMoveDirectionType.SkillMoveDirectionType_Right:
                            movePosition = transform.position + transform.right * distanceTemp;
                            break;
                    }
                    NavMeshHit hit;
                    if (NavMesh.Raycast(transform.position, movePosition, out hit, 255))
                    {
                        EndPos = new Vector2(hit.position.x, hit.position.z);

                        distance = distanceTemp - hit.distance;
                        RaycastHit ray;
                        if (Physics.Linecast(transform.position, movePosition, out ray, 1 << LayerMask.NameToLayer("Obstacle")))
                        {
                            Vector3 rVector3 = hit.position - transform.position;
                            // 这里为什么会出现一个主角的Y轴和预目标的对比差，经测试发现 检测ray是比hit返回目标近，就出现了这个问题，目前不知道为什么要用Ray检测
                            Vector3 tarVector3 = ray.point - transform.position;

                            if (rVector3.sqrMagnitude > tarVector3.sqrMagnitude)
                            {
                                EndPos = new Vector2(ray.point.x, ray.point.z);
                                distance = distanceTemp - ray.distance;
                            }
                        }
                    }
                    else
                    {
                        RaycastHit hit1;
                        if (Physics.Linecast(transform.position, movePosition, out hit1, 1 << LayerMask.NameToLayer("Obstacle")))
                        {
                            EndPos = new Vector2(hit1.point.x, hit1.point.z);
                            distance = distanceTemp - hit1.distance;
                        }
                        else
                        {
                            EndPos = new Vector2(movePosition.x, movePosition.z);
                        }
                    }
                }
                CmdSkillFightReq skillReq = new CmdSkillFightReq();
                if (skillInfo.pretime > skillPreTime)
                {
                    CmdSkillPrepareReq prepareReq = new CmdSkillPrepareReq();
                    prepareReq.skillId = (uint)skillInfo.skillId;
                    byte[] data = Message<SkillPrepareMessage>.Instance.GetData(prepareReq);
                    Net.NetClient.Instance.SendData(data);
                    float delay = skillInfo.pretime * 0.001f;
                    int id = skillInfo.skillId;
                    Action<int> action = (x) =>
                    {
                        SendSkillAtkMsg(x);
                    };
                    AddDelayActionToList(delay, id, action);
                }
                else
                {
                    skillReq.skillId = (uint)skillInfo.skillId;
                    //冲刺
                    if (skillInfo.autoMoveDistance > 0)
                    {
                        Vector2 end = new Vector2(EndPos.x, EndPos.y);
                        Vector2 endPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(end);
                        skillReq.fPosX = endPos.x;
                        skillReq.fPosY = endPos.y;
                    }
                    if (skillInfo.isTriggerSummon == 1)
                    {
                        skillReq.summonAngle = MiracleGameManager.Instance.m_player.transform.eulerAngles.y;
                        var distanceTemp = skillInfo.triggerOffset * 0.0001f;
                        Vector3 movePosition = MiracleGameManager.Instance.m_player.transform.TransformPoint(Vector3.forward * distanceTemp);
                        Vector2 end = new Vector2(movePosition.x, movePosition.z);
                        Vector2 endPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(end);
                        skillReq.summonPosX = endPos.x;
                        skillReq.summonPosY = endPos.y;

                    }
                    if (distance != 0)
                    {
                        Singleton<MiracleSkillLogic>.Instance.FilterAttackTarget(skillInfo.skillId, ref skillReq, Target, distance);
                    }
                    else
                    {
                        Singleton<MiracleSkillLogic>.Instance.FilterAttackTarget(skillInfo.skillId, ref skillReq, Target, 0);
                    }
                    byte[] data = Message<SkillAtkMessage>.Instance.GetData(skillReq);
                    Net.NetClient.Instance.SendData(data);
                    // StopSkillTime is updated only when the attack is sent immediately.
                    MiracleGameManager.Instance.StopSkillTime = Time.realtimeSinceStartup;
                    MiracleAudioManager.Instance.PlaySkillAudio(skillInfo.audioId, 0);
                }
                List<Transform> targetlist = GetTargetList(skillReq, skillInfo);
                particleController.InstantiateCharacterPreParticle(skillInfo, targetlist);
                if (skillInfo.pretime <= skillPreTime)
                {
                    particleController.InstantiateCharacterAtkParticle(skillInfo, targetlist);
                }
                CastQuakeEffect(skillInfo);
                CastRadialEffect(skillInfo);
                GenertateShadow(skillInfo);
                // A step that itself starts an auto combo schedules its own followers. Here the
                // delays add only attcktime: for example, 400 and then 300 give steps at 0.4 s and
                // 0.7 s.
                if (skillInfo.triggerType == SkillTriggerType.SkillTriggerType_Role && skillInfo.nextSkillID != 0 && skillInfo.isAutoCombo != 0)
                {
                    int nextSkillID = skillInfo.nextSkillID;
                    SkillInfo skill = InfoMgr<SkillInfo>.Instance.GetInfo(nextSkillID);
                    float delay = (skillInfo.attcktime) * 0.001f;
                    Action<int> action;
                    while (nextSkillID != 0 && skill != null && skill.isAutoCombo != 0)
                    {
                        action = (x) =>
                        {
                            SendSkillMsg(x);
                        };
                        AddDelayActionToList(delay, nextSkillID, action);
                        delay += (skill.attcktime) * 0.001f;

                        nextSkillID = skill.nextSkillID;
                        skill = InfoMgr<SkillInfo>.Instance.GetInfo(nextSkillID);
                    }
                }

            }
        }
    }

    /// <summary>
    /// 添加目标选择效果
    /// </summary>
    /// <param name="target"></param>
    /// <param name="selctTargetType"></param>
    public void AddTargetEffect(AttackTarget target, SelectTargetType selctTargetType = SelectTargetType.Target_Red)
    {
        // Chooses the ring prefab by colour: red, yellow or green; Target_Null loads nothing.
        // Loading is asynchronous, so the ring attaches to whatever target is current when the
        // asset arrives.
        if (target == null)
        {
            return;
        }

        UnityEngine.Object particle = null;
        switch (selctTargetType)
        {
            case SelectTargetType.Target_Red:
                {
                    //加载红圈
                    MiracleResourceManager.Instance.LoadAssetBundle("Buff/Fx_xuanzhong_01", MiracleEnumType.TargetType.Transient, typeof(GameObject), (UnityEngine.Object asset) =>
                    {
                        particle = asset;
                        CreateTargetParticle((GameObject)particle);
                    });

                }
                break;
            case SelectTargetType.Target_Yellow:
                {
                    //加载黄圈
                    MiracleResourceManager.Instance.LoadAssetBundle("Buff/Fx_xuanzhong_02", MiracleEnumType.TargetType.Transient, typeof(GameObject), (UnityEngine.Object asset) =>
                    {
                        particle = asset;
                        CreateTargetParticle((GameObject)particle);
                    });
                }
                break;
            case SelectTargetType.Target_Green:
                {
                    //加载绿圈
                    MiracleResourceManager.Instance.LoadAssetBundle("Buff/Fx_xuanzhong_03", MiracleEnumType.TargetType.Transient, typeof(GameObject), (UnityEngine.Object asset) =>
                    {
                        particle = asset;
                        CreateTargetParticle((GameObject)particle);
                    });
                }
                break;
        }
    }

    private void CreateTargetParticle(GameObject prefab)
    {
        // The instance is created before the target check and destroyed at once if the target has
        // gone.
        GameObject ga = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(ga);
        if (target == null || target.targetTrans == null)
        {
            UnityEngine.Object.Destroy(ga);
            return;
        }
        // The ring is parented to the target with a zero local offset, rotation and unit scale, so
        // it follows the target.
        ga.transform.parent = target.targetTrans;
        ga.transform.localPosition = Vector3.zero;
        ga.transform.localEulerAngles = Vector3.zero;
        ga.transform.localScale = Vector3.one;
        selectTargetEffect = ga;
        // The target's MiracleRemoveOnDisable component, added if missing, is handed the ring so
        // it can be removed together with the target.
        MiracleRemoveOnDisable setDisable = target.targetTrans.gameObject.GetComponent<MiracleRemoveOnDisable>();
        if (setDisable == null)
        {
            setDisable = target.targetTrans.gameObject.AddComponent<MiracleRemoveOnDisable>();
        }
        if (setDisable != null)
        {
            setDisable.AddDestroyGA(ga);
        }
    }
    /// <summary>
    /// 移除目标选择效果
    /// </summary>
    public void RemoveTargetEffect()
    {
        // The head panel is hidden on every call, even when there is no ring to destroy.
        if (GameUI != null)
        {
            GameUI.m_UIRoleHead.HideAll();
        }
        if (selectTargetEffect == null)
        {
            return;
        }
        UnityEngine.Object.Destroy(selectTargetEffect);
        selectTargetEffect = null;
    }

    /// <summary>
    /// 手操作时，取消技能显示
    /// </summary>
    public void ChangeJoyStick()
    {
        // Called through the manager's changeJoyStick callback; it drops the selection and stops
        // auto attack.
        Target = null;
        isAutoNormalAtk = false;
    }
    /// <summary>
    /// 场景卸载时停止协程
    /// </summary>
    public void StopSkillCoroutines()
    {
        // Clears the delay list and the chaining state. Coroutines started with StartCoroutine,
        // such as WaitWeaponPos or FallDown, are not stopped here.
        ClearAllDelayActionList();
        skillCallBack = null;
        nextSkillId = 0;
        curSkillId = 0;
        hasCommand = false;
        setPos = false;
    }

    /// <summary>
    /// 切换场景停止特效生成
    /// </summary>
    void OnLevelWasLoaded()
    {
        // Unity calls this after a scene loads, so skill work scheduled in the old scene does not
        // run in the new one.
        StopSkillCoroutines();
    }

    /// <summary>
    /// One list reused for every call, so a returned list is overwritten by the next GetTargetList
    /// call.
    /// </summary>
    private List<Transform> targetslist = new List<Transform>();

    private List<Transform> GetTargetList(CmdSkillFightReq req, SkillInfo skill)
    {
        if (skill == null)
        {
            return null;
        }

        // Target transforms are built only for skills listed in skillEffectIsLinksSet; for all
        // other skills particles receive null.
        if (!Singleton<MiracleSkillLogic>.Instance.skillEffectIsLinksSet.Contains(skill.skillId))
        {
            return null;
        }

        targetslist.Clear();
        Transform target = null;
        //拿出所有的攻击目标
        for (int i = 0; i < req.target.Count; i++)
        {
            DtoSkillTarget dtttarget = req.target[i];
            if (dtttarget != null)
            {
                // targetType 1 means a role, which resolves to the hero's own transform when the
                // id matches the online role. targetType 2 means a monster.
                if (dtttarget.targetType == 1)
                {
                    if (dtttarget.targetId == Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        target = MiracleGameManager.Instance.m_player;
                    }
                    else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(dtttarget.targetId))
                    {
                        target = Singleton<MiracleData>.Instance.rolesModel[dtttarget.targetId];
                    }
                }
                else if (dtttarget.targetType == 2)
                {
                    if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)dtttarget.targetId))
                    {
                        target = Singleton<MiracleData>.Instance.monstersModel[(uint)dtttarget.targetId];
                    }
                }
                targetslist.Add(target);
            }
        }
        return targetslist;
    }
    //用于邀请函界面做技能测试
    public void InitBaseAttackSkill()
    {
        // Runs Start again, which recomputes baseAttackSkillId from the current skills and
        // re-registers the joystick callback.
        Start();
    }
    #endregion
}
