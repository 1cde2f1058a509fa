/*
 * Drives a character's Unity Animator from gameplay flags, and maps animator states back to skill
 * data. Property setters push each flag to a hashed animator parameter. Setters that enter a show,
 * collect, hit, stun, death or skill state call ClearState first, which resets the other flags
 * through the same setters; some of them also stop the running skill. Init() finds the animator,
 * and Init(int) builds per-animator-id tables (state hash to skill, phase and hard normalized
 * time) or reuses them from the MiracleSkillLogic singleton; stateTypeToSkillInfoDic must be
 * filled before that call. GetCurrentSkillInfo reads those tables and sets the phase and state
 * info that autoMoveLeftTime and the offset getters use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MiracleAnimatorController : MonoBehaviour
{
    /// <summary>
    /// Target of every parameter write. When it is null, each setter still updates its field but
    /// skips the animator; Init() fills it from a tagged child if it is unset.
    /// </summary>
    public Animator animator;

    /// <summary>
    /// State type to its skills, filled before Init(int). Types with more than one skill become
    /// auto-combo chains, and types with one skill get a state for each AnimState value.
    /// </summary>
    protected Dictionary<StateTransType, List<SkillInfo>> stateTypeToSkillInfoDic;
    /// <summary>
    /// State name hash to the skill that owns that state. It is taken from MiracleSkillLogic per
    /// animator id, so every controller with the same id shares this dictionary.
    /// </summary>
    protected Dictionary<int, SkillInfo> stateHashToSkillInfoDic;
    /// <summary>
    /// State name hash to hard normalized time: 1 by default, or the clip's entry in
    /// AnimNameToAnimInfoDic when that entry is 0 or more.
    /// </summary>
    protected Dictionary<int, float> stateHashToHardNormalizedTime;
    /// <summary>
    /// State type to its ordered auto-combo chain; the skill at index i owns states PreState{i} and
    /// AtkState{i}.
    /// </summary>
    protected Dictionary<StateTransType, List<SkillInfo>> stateToAutoComboSkillsDic;

    /// <summary>
    /// State name hash to skill phase. It is always filled together with stateHashToSkillInfoDic,
    /// so GetCurrentSkillInfo indexes it without a ContainsKey check.
    /// </summary>
    protected Dictionary<int, MiracleEnumType.AnimState> stateHashToAnimState;
    //因为hitDown在特定状态（如死亡）可不能触发，记录一个 动画可播放结时间
    public float hitDownEndTime = 0;

    /// <summary>
    /// Time.time stamps for the start of the current skill's pre and attack phases. The offset
    /// getters subtract them from Time.time and clamp negative results to 0.
    /// </summary>
    protected float skillPreStartTime;
    protected float skillAtkStartTime;

    //攻击特效播放时间偏移
    protected Dictionary<SkillInfo, List<TimeOffsetAction>> skillToPreOffsetActionDic = new Dictionary<SkillInfo, List<TimeOffsetAction>>();
    /// <summary>
    /// Actions queued per skill with a time offset; each list is re-sorted on every add.
    /// ClearSkillAtkEffect empties the attack list only for skills whose effects can be broken.
    /// </summary>
    protected Dictionary<SkillInfo, List<TimeOffsetAction>> skillToAtkOffsetActionDic = new Dictionary<SkillInfo, List<TimeOffsetAction>>();

    protected MiracleEnumType.AnimState curAnimState = MiracleEnumType.AnimState.NONE;
    /// <summary>
    /// skillAnimState is the phase found by the last successful GetCurrentSkillInfo. A value of
    /// NONE or PreLoopState makes both attack-offset getters return 0.
    /// </summary>
    protected MiracleEnumType.AnimState skillAnimState = MiracleEnumType.AnimState.NONE;
    protected SkillInfo curSkill = null;
    /// <summary>
    /// skillInfo is the skill that autoMoveLeftTime, the offset getters and ClearSkillAtkEffect
    /// read or compare against.
    /// </summary>
    protected SkillInfo skillInfo = null;

    /// <summary>
    /// baseState is the current state, and nextState is the destination while isInTransaction is
    /// true. curStateInfo is whichever of the two GetCurrentSkillInfo matched last.
    /// </summary>
    protected AnimatorStateInfo baseState;
    protected AnimatorStateInfo nextState;
    protected AnimatorStateInfo curStateInfo;
    protected bool isInTransaction = false;

    public StateTransType curState = StateTransType.NONE;

    /// <summary>
    /// bae is the backing value of Show and is written to the animator's Show integer.
    /// </summary>
    protected int bae = 0;
    private bool mount = false;
    private bool collect = false;
    protected bool hasWing = false;
    protected float hitBackTime;

    protected bool hitBack = false;
    protected bool hitDownPre = false;
    protected bool hitDownLoop = false;
    protected bool hitDownEnd = false;
    protected bool dizzy = false;
    protected bool freeze = false;
    protected bool fixedbody = false;

    protected bool disableAttack = false;
    protected bool silient = false;

    protected bool deathStand = false;
    protected bool deathDown = false;
    protected bool relive = false;

    protected int skill = 0;
    /// <summary>
    /// Seconds of auto-move left in the current state. Skill times are in milliseconds, hence the
    /// factor of 0.001. Example: start 200, need 300, state length 1 s, normalizedTime 0.3; the
    /// window is 0.2 to 0.5, so the result is 0.5 - 0.3 = 0.2 s. Outside the window, with zero
    /// distance, or with no skill, the result is 0.
    /// </summary>
    public float autoMoveLeftTime { get { return (skillInfo != null && skillInfo.autoMoveDistance != 0
        && curStateInfo.normalizedTime >= skillInfo.autoMoveStartTime * 0.001f / curStateInfo.length
        && curStateInfo.normalizedTime <= (skillInfo.autoMoveStartTime + skillInfo.autoMoveNeedTime) * 0.001f / curStateInfo.length)
        ? (skillInfo.autoMoveStartTime + skillInfo.autoMoveNeedTime) * 0.001f - curStateInfo.normalizedTime * curStateInfo.length : 0f; } }

    /// <summary>
    /// Full-path state hashes, passed to Animator.Play to jump straight into a state.
    /// </summary>
    public static readonly int safe_IdelState = Animator.StringToHash("Base Layer.Safe_Idle");
    public static readonly int no_Wing_IdleState = Animator.StringToHash("Base Layer.No_Wing_Idle");
    public static readonly int wing_IdleState = Animator.StringToHash("Base Layer.Wing_Idle");
    public static readonly int no_Wing_WalkState = Animator.StringToHash("Base Layer.No_Wing_Walk");
    public static readonly int wing_WalkState = Animator.StringToHash("Base Layer.Wing_Walk");

    public static readonly int safe_ShowState1 = Animator.StringToHash("Base Layer.Safe_Show1");
    public static readonly int safe_ShowState2 = Animator.StringToHash("Base Layer.Safe_Show2");

    public static readonly int hitBackState = Animator.StringToHash("Base Layer.HitBack");
    public static readonly int hitDownPreState = Animator.StringToHash("Base Layer.HitDownPre");
    public static readonly int hitDownLoopState = Animator.StringToHash("Base Layer.HitDownLoop");
    public static readonly int hitDownEndState = Animator.StringToHash("Base Layer.HitDownEnd");
    public static readonly int dizzyState = Animator.StringToHash("Base Layer.Dizzy");

    public static readonly int deathStandState = Animator.StringToHash("Base Layer.Death_Stand");
    public static readonly int deathDownState = Animator.StringToHash("Base Layer.Death_Down");

    public static readonly int SwimState = Animator.StringToHash("Base Layer.Swim");

    public static readonly int mountIdleState = Animator.StringToHash("Base Layer.MountIdel");
    public static readonly int mountWalkState = Animator.StringToHash("Base Layer.MountWalk");

    /// <summary>
    /// Parameter hashes used with SetBool and SetInteger; only some are written in this class.
    /// </summary>
    public static readonly int showKey = Animator.StringToHash("Show");
    public static readonly int hasWingKey = Animator.StringToHash("HasWing");
    public static readonly int hitBackKey = Animator.StringToHash("HitBack");
    public static readonly int hitDownPreKey = Animator.StringToHash("HitDownPre");
    public static readonly int hitDownLoopKey = Animator.StringToHash("HitDownLoop");
    public static readonly int hitDownEndKey = Animator.StringToHash("HitDownEnd");
    public static readonly int dizzyKey = Animator.StringToHash("Dizzy");

    public static readonly int deathStandKey = Animator.StringToHash("DeathStand");
    public static readonly int deathDownKey = Animator.StringToHash("DeathDown");
    public static readonly int reliveKey = Animator.StringToHash("Relive");

    public static readonly int skillKey = Animator.StringToHash("Skill");
    public static readonly int safeKey = Animator.StringToHash("Safe");
    public static readonly int walkKey = Animator.StringToHash("Walk");
    public static readonly int attackKey = Animator.StringToHash("Attack");
    public static readonly int swimKey = Animator.StringToHash("Swim");
    public static readonly int getHitKey = Animator.StringToHash("GetHit");
    public static readonly int showIdelKey = Animator.StringToHash("ShowIdel");
    public static readonly int collectKey = Animator.StringToHash("Collect");

    public static readonly int mountKey = Animator.StringToHash("Mount");

    /// <summary>
    /// Despite its name, this hashes a Base Layer state path, like the state constants above.
    /// </summary>
    public static readonly int unChooseIdelKey = Animator.StringToHash("Base Layer.UnChooseIdel");


    public int Show
    {
        get { return bae; }
        set
        {
            // Changing to a nonzero value runs ClearState first, and ClearState itself sets Show
            // to 0. Going from 2 to 3 therefore writes 0 and then 3 to the animator. ClearState
            // only assigns reset values, which never call ClearState again, so there is no
            // recursion.
            if (bae != value)
            {
                if (value != 0)
                {
                    ClearState();
                }
                bae = value;
                if (animator != null)
                {
                    animator.SetInteger(showKey, bae);
                }
            }
        }
    }


    public bool Mount
    {
        get { return mount; }
        set
        {
            // Mounting does not reset other states; it only toggles the animator bool.
            if (mount != value)
            {
                mount = value;
                if (animator != null)
                {
                    animator.SetBool(mountKey, value);
                }
            }
        }
    }

    public bool Collect
    {
        get { return collect; }
        set
        {
            if (collect != value)
            {
                // Starting to collect clears hit, stun, skill and show states first. Stopping
                // collection clears nothing.
                if (value)
                {
                    ClearState();
                }
                collect = value;
                if (animator != null)
                {
                    animator.SetBool(collectKey, value);
                }
            }
        }
    }
    public bool HasWing
    {
        get { return hasWing; }
        set
        {
            if (hasWing != value)
            {
                if (value)
                {
                    ClearState();
                }
                hasWing = value;
            }
            // This part runs even when the value is unchanged, so setting the same value again
            // re-applies the animator side. While mounted, HasWingKey is not written, and the idle
            // state is played directly only when the value is true.
            if (Mount)
            {
                if (value && animator != null)
                {
                    animator.Play(wing_IdleState);//voFly后跟骑乘切换，没进入骑乘状态，此时在无翅膀状态上骑
                }
            }
            else
            {
                if (animator != null)
                {
                    if (MiracleGameManager.Instance.MapInfo != null)
                    {
                        // A map with isShieldWing other than 0 hides the wing in the animator
                        // while the hasWing field stays true; ResetWing re-applies this rule after
                        // a scene change.
                        animator.SetBool(hasWingKey, hasWing && MiracleGameManager.Instance.MapInfo.isShieldWing == 0);
                    }
                    else
                    {
                        animator.SetBool(hasWingKey, hasWing);
                    }
                }
            }
        }
    }

    /// <summary>
    /// hitBackTime is only stored here.
    /// </summary>
    public void SetHitBackTime(float time)
    {
        hitBackTime = time;
    }

    /// <summary>
    /// Values outside 0 to 1 are ignored, so 1.5 leaves the speed unchanged. Freeze writes
    /// animator.speed directly instead.
    /// </summary>
    protected void SetAnimatorSpeed(float speed)
    {
        if (speed >= 0f && speed <= 1f && animator != null)
        {
            animator.speed = speed;
        }
    }

    public bool HitBack
    {
        get { return hitBack; }
        set
        {
            if (hitBack != value)
            {
                // Entering hit-back also stops every coroutine on this component, which drops
                // pending WaitAndDo actions, in addition to interrupting the skill.
                if (value)
                {
                    ClearState();
                    InterruptSkill();
                    StopAllCoroutines();
                }
                hitBack = value;
                if (animator != null)
                {
                    animator.SetBool(hitBackKey, hitBack);
                    if (value)
                    {
                        // Play enters the state immediately instead of waiting for the bool-driven
                        // transition.
                        animator.Play(hitBackState);
                    }
                }
            }
        }
    }

    public virtual bool HitDownPre
    {
        get
        {
            return hitDownPre;
        }
        set
        {
            if (hitDownPre != value)
            {
                // Like HitBack, this interrupts the skill, but it leaves other coroutines running.
                if (value)
                {
                    ClearState();
                    InterruptSkill();
                }
                hitDownPre = value;
                if (animator != null)
                {
                    animator.SetBool(hitDownPreKey, hitDownPre);
                    if (value)
                    {
                        animator.Play(hitDownPreState);
                    }
                }
            }
        }
    }

    public virtual bool HitDownLoop
    {
        get
        {
            return hitDownLoop;
        }
        set
        {
            if (hitDownLoop != value)
            {
                // HitDownLoop and HitDownEnd only clear other states; they do not interrupt the
                // skill. Note that ClearState never resets HitDownLoop.
                if (value)
                {
                    ClearState();
                }
                hitDownLoop = value;
                if (animator != null)
                {
                    animator.SetBool(hitDownLoopKey, hitDownLoop);
                }
            }
        }
    }

    public virtual bool HitDownEnd
    {
        get
        {
            return hitDownEnd;
        }
        set
        {
            if (hitDownEnd != value)
            {
                if (value)
                {
                    ClearState();
                }
                hitDownEnd = value;
                if (animator != null)
                {
                    animator.SetBool(hitDownEndKey, hitDownEnd);
                }
            }
        }
    }

    public virtual bool Dizzy
    {
        get
        {
            return dizzy;
        }
        set
        {
            if (dizzy != value)
            {
                if (value)
                {
                    ClearState();
                    InterruptSkill();
                }
                dizzy = value;
                if (animator != null)
                {
                    animator.SetBool(dizzyKey, dizzy);
                }
            }
        }
    }

    public virtual bool Freeze
    {
        get
        {
            return freeze;
        }
        set
        {
            // A frozen animator has speed 0, and unfreezing always sets speed 1, even if a slower
            // speed was set before.
            if (freeze != value)
            {
                freeze = value;
                if (value)
                {
                    if (animator != null)
                    {
                        animator.speed = 0;
                    }
                }
                else
                {
                    if (animator != null)
                    {
                        animator.speed = 1;
                    }
                }
            }
        }
    }

    public virtual bool FixedBody
    {
        get { return fixedbody; }
        set
        {
            // FixedBody, DisableAttack and Silient are plain flags with no animator parameter;
            // other code reads them.
            if (fixedbody != value)
            {
                fixedbody = value;
            }
        }
    }

    public virtual bool DisableAttack
    {
        get { return disableAttack; }
        set { disableAttack = value; }
    }

    public virtual bool Silient
    {
        get { return silient; }
        set { silient = value; }
    }

    public virtual bool DeathStand
    {
        get { return deathStand; }
        set
        {
            if (deathStand != value)
            {
                // Death interrupts the skill and plays the death state on layer 0 at once.
                if (value)
                {
                    ClearState();
                    InterruptSkill();
                }
                deathStand = value;
                if (animator != null)
                {
                    animator.SetBool(deathStandKey, deathStand);
                    if (value)
                    {
                        animator.Play(deathStandState, 0);
                    }
                }
            }
        }
    }

    public virtual bool DeathDown
    {
        get { return deathDown; }
        set
        {
            if (deathDown != value)
            {
                // Unlike DeathStand, this clears only breakable attack effects; the skill
                // controller's coroutines keep running.
                if (value)
                {
                    ClearState();
                    ClearSkillAtkEffect();
                }
                deathDown = value;
                if (animator != null)
                {
                    animator.SetBool(deathDownKey, deathDown);
                    if (value)
                    {
                        animator.Play(deathDownState, 0);
                    }
                }
            }
        }
    }

    public virtual bool Relive
    {
        get { return relive; }
        set
        {
            if (relive != value)
            {
                // Reviving clears both death flags through their setters, then writes both
                // animator bools to false again. They end up false even if the fields were already
                // false while the animator still held true.
                if (value)
                {
                    ClearState();
                    DeathStand = false;
                    DeathDown = false;

                    if (animator != null)
                    {
                        animator.SetBool(deathStandKey, false);
                        animator.SetBool(deathDownKey, false);
                    }
                }
                relive = value;
                if (animator != null)
                {
                    animator.SetBool(reliveKey, relive);
                }
            }
        }
    }

    public virtual int Skill
    {
        get { return skill; }
        set
        {
            if (skill != value)
            {
                // Switching from one nonzero skill to another writes 0 first through ClearState.
                // For example, 3 to 5 sends 0 and then 5, so the animator sees the skill being
                // reset before the new value.
                if (value != 0)
                {
                    ClearState();
                }
                skill = value;
                if (animator != null)
                {
                    animator.SetInteger(skillKey, skill);
                }
            }
        }
    }

    /// <summary>
    /// Returns the character to a neutral state by assigning reset values through the setters, so
    /// each changed flag also reaches the animator. Mount, wing, HitDownLoop, death, DisableAttack
    /// and Silient are left as they are.
    /// </summary>
    protected void ClearState()
    {
        Show = 0;
        HitBack = false;
        SetAnimatorSpeed(1);
        HitDownPre = false;
        HitDownEnd = false;
        Dizzy = false;
        Relive = false;
        Skill = 0;
        Freeze = false;
        // The field is written directly, so an override of FixedBody is not called here.
        fixedbody = false;
        Collect = false;
    }

    private void Awake()
    {

        // Assumes the game manager exists at Awake. The wing bool is re-evaluated after each scene
        // change, because the new map may shield wings.
        MiracleGameManager.Instance.sceneChangedCallBack += ResetWing;
    }

    private void OnDestroy()
    {
        // The manager may already be destroyed during shutdown, so the null check guards the
        // unsubscribe.
        if (MiracleGameManager.Instance != null)
        {
            MiracleGameManager.Instance.sceneChangedCallBack -= ResetWing;
        }
    }

    /// <summary>
    /// Applies the same masking rule as the HasWing setter; it does nothing when no map is loaded
    /// or there is no animator.
    /// </summary>
    private void ResetWing()
    {
        if (MiracleGameManager.Instance.MapInfo != null && animator != null)
        {
            animator.SetBool(hasWingKey, hasWing && MiracleGameManager.Instance.MapInfo.isShieldWing == 0);
        }
    }

    /// <summary>
    /// Keeps an assigned animator. Otherwise it picks the first Animator, searching from this
    /// object down, whose object carries the PlayerAima tag; if none is found, animator stays null.
    /// </summary>
    protected void Init()
    {
        if (null == animator)
        {
            Animator[] animatorArray = transform.GetComponentsInChildren<Animator>();
            for (int i = 0; i < animatorArray.Length; i++)
            {
                Animator tmp = animatorArray[i];
                if (tmp.transform.CompareTag("PlayerAima"))
                {
                    animator = tmp;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// An id of 0 leaves every table null, so GetCurrentSkillInfo always returns null for this
    /// controller.
    /// </summary>
    protected void Init(int animatorId)
    {
        //英雄或宝宝和怪物
        if (animatorId == 0)
        {
            return;
        }
        // The combo dictionary is created once per id and shared. Only the controller that creates
        // it copies in the state types with more than one skill. Those lists are stored by
        // reference, so changes to them show up in every controller with that id.
        if (MiracleSkillLogic.Instance.prefessionStateToAutoComboSkillsDic.ContainsKey(animatorId))
        {
            this.stateToAutoComboSkillsDic = MiracleSkillLogic.Instance.prefessionStateToAutoComboSkillsDic[animatorId];
        }
        else
        {
            MiracleSkillLogic.Instance.prefessionStateToAutoComboSkillsDic.Add(animatorId, new Dictionary<StateTransType, List<SkillInfo>>(default(FastEnumIntEqualityComparer<StateTransType>)));
            this.stateToAutoComboSkillsDic = MiracleSkillLogic.Instance.prefessionStateToAutoComboSkillsDic[animatorId];

            foreach (KeyValuePair<StateTransType, List<SkillInfo>> pair in stateTypeToSkillInfoDic)
            {
                if (pair.Value.Count > 1 && !this.stateToAutoComboSkillsDic.ContainsKey(pair.Key))
                {
                    this.stateToAutoComboSkillsDic.Add(pair.Key, pair.Value);
                }
            }
        }
        // The three per-id hash tables are always created together. If one exists for this id, the
        // other two are assumed to exist and are reused without being rebuilt.
        if (MiracleSkillLogic.Instance.prefessionToStateHashToHardNormalizedTimeDic.ContainsKey(animatorId))
        {
            this.stateHashToHardNormalizedTime = MiracleSkillLogic.Instance.prefessionToStateHashToHardNormalizedTimeDic[animatorId];
            this.stateHashToSkillInfoDic = MiracleSkillLogic.Instance.prefessionToStateHashToSkillInfoDic[animatorId];
            this.stateHashToAnimState = MiracleSkillLogic.Instance.prefessionStateToStateHashToAnimStateDic[animatorId];
            return;
        }
        MiracleSkillLogic.Instance.prefessionToStateHashToHardNormalizedTimeDic.Add(animatorId, new Dictionary<int, float>());
        MiracleSkillLogic.Instance.prefessionToStateHashToSkillInfoDic.Add(animatorId, new Dictionary<int, SkillInfo>());
        MiracleSkillLogic.Instance.prefessionStateToStateHashToAnimStateDic.Add(animatorId, new Dictionary<int, MiracleEnumType.AnimState>());
        this.stateHashToHardNormalizedTime = MiracleSkillLogic.Instance.prefessionToStateHashToHardNormalizedTimeDic[animatorId];
        this.stateHashToSkillInfoDic = MiracleSkillLogic.Instance.prefessionToStateHashToSkillInfoDic[animatorId];
        this.stateHashToAnimState = MiracleSkillLogic.Instance.prefessionStateToStateHashToAnimStateDic[animatorId];

        // Single-skill state types that are not already part of a combo chain get one table entry
        // for each AnimState value, including NONE.
        foreach (List<SkillInfo> skillArray in stateTypeToSkillInfoDic.Values)
        {
            if (skillArray.Count == 1)
            {
                SkillInfo skillInfo = skillArray[0];
                bool flag = false;
                foreach (List<SkillInfo> array in stateToAutoComboSkillsDic.Values)
                {
                    if (array.Contains(skillInfo))
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    StateTransType stateTransType = skillInfo.animStateType;
                    float addNormalized = 1f;
                    bool isNormalized = true;
                    foreach (MiracleEnumType.AnimState animState in Enum.GetValues(typeof(MiracleEnumType.AnimState)))
                    {
                        // The state name is "<state type>.<phase>". For a type X and the PreState
                        // phase, the hashed name is "X.PreState".
                        int nameHash = Animator.StringToHash(stateTransType.ToString() + "." + animState.ToString());
                        stateHashToSkillInfoDic[nameHash] = skillInfo;
                        stateHashToAnimState[nameHash] = animState;
                        addNormalized = 1f;
                        isNormalized = true;
                        switch (animState)
                        {
                            case MiracleEnumType.AnimState.PreState:
                                // When a phase's clip name is set but is missing from
                                // AnimNameToAnimInfoDic, an error is logged and the default hard
                                // time of 1 is kept; a negative entry also keeps 1.
                                if (!string.IsNullOrEmpty(skillInfo.preName))
                                {
                                    if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.preName))
                                    {
                                        float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.preName];
                                        if (normalized >= 0)
                                        {
                                            addNormalized = normalized;
                                            isNormalized = false;
                                        }
                                    }
                                    else
                                    {
                                        DebugUtil.LogError("Can't find Anim name = " + skillInfo.preName);
                                    }
                                }
                                break;
                            case MiracleEnumType.AnimState.PreLoopState:
                                if (!string.IsNullOrEmpty(skillInfo.preLoopName))
                                {
                                    if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.preLoopName))
                                    {
                                        float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.preLoopName];
                                        if (normalized >= 0)
                                        {
                                            addNormalized = normalized;
                                            isNormalized = false;
                                        }
                                    }
                                    else
                                    {
                                        DebugUtil.LogError("Can't find Anim name = " + skillInfo.preLoopName);
                                    }
                                }
                                break;
                            case MiracleEnumType.AnimState.AtkState:
                                if (!string.IsNullOrEmpty(skillInfo.attackName))
                                {
                                    if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.attackName))
                                    {
                                        float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.attackName];
                                        if (normalized >= 0)
                                        {
                                            addNormalized = normalized;
                                            isNormalized = false;
                                        }
                                    }
                                    else
                                    {
                                        DebugUtil.LogError("Can't find Anim name = " + skillInfo.attackName);
                                    }
                                }
                                break;
                            case MiracleEnumType.AnimState.EndState:
                                if (!string.IsNullOrEmpty(skillInfo.endName))
                                {
                                    if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.endName))
                                    {
                                        float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.endName];
                                        if (normalized >= 0)
                                        {
                                            addNormalized = normalized;
                                            isNormalized = false;
                                        }
                                    }
                                    else
                                    {
                                        DebugUtil.LogError("Can't find Anim name = " + skillInfo.endName);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // Add throws if the same hash is produced twice, so each state type may
                        // reach this loop only once per id. The other two tables overwrite through
                        // the indexer instead.
                        stateHashToHardNormalizedTime.Add(nameHash, addNormalized);
                        addNormalized = isNormalized ? 1f : 0f;
                    }
                }
            }
        }

        // Each combo chain gets numbered pre and attack states for every skill. The counters rise
        // by one per skill, so both equal i. A three-skill chain of type X maps X.PreState0 to 2
        // and X.AtkState0 to 2, plus one shared X.EndState.
        foreach (List<SkillInfo> skillArray in stateToAutoComboSkillsDic.Values)
        {
            List<SkillInfo> skillList = skillArray;
            int preNum = 0;
            int atkNum = 0;
            for (int i = 0; i < skillList.Count; i++)
            {
                SkillInfo skillInfo = skillList[i];
                StateTransType stateTransType = skillInfo.animStateType;

                int preNameHash = Animator.StringToHash((stateTransType).ToString() + ".PreState" + (preNum++));
                stateHashToSkillInfoDic[preNameHash] = skillInfo;
                stateHashToAnimState[preNameHash] = MiracleEnumType.AnimState.PreState;

                int AtkNameHash = Animator.StringToHash((stateTransType).ToString() + ".AtkState" + (atkNum++));
                stateHashToSkillInfoDic[AtkNameHash] = skillInfo;
                stateHashToAnimState[AtkNameHash] = MiracleEnumType.AnimState.AtkState;

                // The shared end state belongs only to the last skill in the chain.
                int endNameHash = Animator.StringToHash((stateTransType).ToString() + ".EndState");
                if (i == skillList.Count - 1)
                {
                    stateHashToSkillInfoDic[endNameHash] = skillInfo;
                    stateHashToAnimState[endNameHash] = MiracleEnumType.AnimState.EndState;
                }

                foreach (MiracleEnumType.AnimState animState in Enum.GetValues(typeof(MiracleEnumType.AnimState)))
                {
                    float addNormalized = 1f;
                    bool isNormalized = true;
                    switch (animState)
                    {
                        case MiracleEnumType.AnimState.PreState:
                            if (!string.IsNullOrEmpty(skillInfo.preName))
                            {
                                if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.preName))
                                {
                                    float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.preName];
                                    if (normalized >= 0)
                                    {
                                        addNormalized = normalized;
                                        isNormalized = false;
                                    }
                                }
                                else
                                {
                                    DebugUtil.LogError("Can't find Anim name = " + skillInfo.preName);
                                }
                            }
                            break;
                        case MiracleEnumType.AnimState.PreLoopState:
                            if (!string.IsNullOrEmpty(skillInfo.preLoopName))
                            {
                                if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.preLoopName))
                                {
                                    float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.preLoopName];
                                    if (normalized >= 0)
                                    {
                                        addNormalized = normalized;
                                        isNormalized = false;
                                    }
                                }
                                else
                                {
                                    DebugUtil.LogError("Can't find Anim name = " + skillInfo.preLoopName);
                                }
                            }
                            break;
                        case MiracleEnumType.AnimState.AtkState:
                            if (!string.IsNullOrEmpty(skillInfo.attackName))
                            {
                                if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.attackName))
                                {
                                    float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.attackName];
                                    if (normalized >= 0)
                                    {
                                        addNormalized = normalized;
                                        isNormalized = false;
                                    }
                                }
                                else
                                {
                                    DebugUtil.LogError("Can't find Anim name = " + skillInfo.attackName);
                                }
                            }
                            break;
                        case MiracleEnumType.AnimState.EndState:
                            if (!string.IsNullOrEmpty(skillInfo.endName))
                            {
                                if (MiracleSkillLogic.Instance.AnimNameToAnimInfoDic.ContainsKey(skillInfo.endName))
                                {
                                    float normalized = MiracleSkillLogic.Instance.AnimNameToAnimInfoDic[skillInfo.endName];
                                    if (normalized >= 0)
                                    {
                                        addNormalized = normalized;
                                        isNormalized = false;
                                    }
                                }
                                else
                                {
                                    DebugUtil.LogError("Can't find Anim name = " + skillInfo.endName);
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    // The clip time is computed for every AnimState value, but it is stored only
                    // for the numbered pre and attack states and for the last skill's end state;
                    // the PreLoopState and NONE values are discarded.
                    if (animState == MiracleEnumType.AnimState.PreState)
                    {
                        stateHashToHardNormalizedTime.Add(preNameHash, addNormalized);
                    }
                    else if (i == skillList.Count - 1 && animState == MiracleEnumType.AnimState.EndState)
                    {
                        stateHashToHardNormalizedTime.Add(endNameHash, addNormalized);
                    }
                    else if (animState == MiracleEnumType.AnimState.AtkState)
                    {
                        stateHashToHardNormalizedTime.Add(AtkNameHash, addNormalized);
                    }
                    addNormalized = isNormalized ? 1f : 0f;
                }
            }
        }
    }

    /// <summary>
    /// Nothing is scheduled while the object is inactive. Pending actions are dropped by
    /// StopAllCoroutines in HitBack and OnDisable.
    /// </summary>
    public void WaitAndDo(float waitTime, Action action)
    {
        if (gameObject.activeSelf)
        {
            StartCoroutine(WaitAndDoAction(waitTime, action));
        }
    }

    /// <summary>
    /// Waits in scaled game time, so a paused time scale delays the action. A null action is
    /// skipped.
    /// </summary>
    private IEnumerator WaitAndDoAction(float waitTime, Action action)
    {
        yield return new WaitForSeconds(waitTime);
        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// Orders skills by skillId using its default CompareTo; there is a single shared instance.
    /// </summary>
    public class SkillInfoComparer : IComparer<SkillInfo>
    {
        public readonly static SkillInfoComparer Instance = new SkillInfoComparer();

        private SkillInfoComparer()
        { }

        public int Compare(SkillInfo x, SkillInfo y)
        {
            return x.skillId.CompareTo(y.skillId);
        }
    }

    /// <summary>
    /// Maps the animator's current state hash to its skill. As a side effect, it updates
    /// skillAnimState and curStateInfo for autoMoveLeftTime and the offset getters. It relies on
    /// baseState, nextState and isInTransaction being current when called.
    /// </summary>
    public SkillInfo GetCurrentSkillInfo()
    {
        if (stateHashToSkillInfoDic == null)
        {
            return null;
        }
        // During a transition, the destination state is preferred, so a skill appears as soon as
        // its state starts blending in. The source state is the fallback.
        if (isInTransaction)
        {
            SkillInfo nextSkillInfo = null;
            if (stateHashToSkillInfoDic.ContainsKey(nextState.nameHash))
            {
                nextSkillInfo = stateHashToSkillInfoDic[nextState.nameHash];
                skillAnimState = stateHashToAnimState[nextState.nameHash];
                curStateInfo = nextState;
            }
            // When neither hash is known, null is returned and skillAnimState and curStateInfo
            // keep their previous values.
            if (nextSkillInfo == null && stateHashToSkillInfoDic.ContainsKey(baseState.nameHash))
            {
                nextSkillInfo = stateHashToSkillInfoDic[baseState.nameHash];
                skillAnimState = stateHashToAnimState[baseState.nameHash];
                curStateInfo = baseState;
            }
            return nextSkillInfo;
        }
        else
        {
            if (stateHashToSkillInfoDic.ContainsKey(baseState.nameHash))
            {
                SkillInfo skillInfo = stateHashToSkillInfoDic[baseState.nameHash];
                skillAnimState = stateHashToAnimState[baseState.nameHash];
                curStateInfo = baseState;
                return skillInfo;
            }
            return null;
        }
    }

    /// <summary>
    /// Returns the elapsed seconds of the attack phase, clamped at 0. It returns 0 unless the skill
    /// given is the current one and the phase is neither NONE nor PreLoopState.
    /// </summary>
    public float GetSkillAtkOffsetTime(SkillInfo skill)
    {
        if (skill == this.skillInfo && skillAnimState != MiracleEnumType.AnimState.NONE && skillAnimState != MiracleEnumType.AnimState.PreLoopState)
        {
            float time = Time.time - skillAtkStartTime;
            if (time < 0)
            {
                return 0;
            }
            else
            {
                return time;
            }
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// The pet version matches on animation state type rather than on the skill object, and it
    /// returns 0 when there is no current skill.
    /// </summary>
    public float GetPetSkillAtkOffsetTime(PetSkillInfo petSkill)
    {
        if (skillInfo == null)
        {
            return 0;
        }
        if (skillInfo.animStateType == petSkill.AnimStateType && skillAnimState != MiracleEnumType.AnimState.NONE && skillAnimState != MiracleEnumType.AnimState.PreLoopState)
        {
            float time = Time.time - skillAtkStartTime;
            if (time < 0)
            {
                return 0;
            }
            else
            {
                return time;
            }
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Returns the elapsed seconds of the pre phase, clamped to the range 0 to pretime (pretime is
    /// in milliseconds). With pretime 500 and 0.8 s elapsed, the result is 0.5. The phase is not
    /// checked here.
    /// </summary>
    public float GetSkillPreOffsetTime(SkillInfo skill)
    {
        if (skill == this.skillInfo)
        {
            float time = Time.time - skillPreStartTime;
            if (time < 0)
            {
                return 0;
            }
            else if (time < skill.pretime * 0.001f)
            {
                return time;
            }
            else
            {
                //如果技能前置表现做了修改，队形airPush的时间偏移是根据前置的时间，故无需偏移
                return skill.pretime * 0.001f;
            }
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// A null skill is ignored. The list for a skill is created on first use, and every add
    /// re-sorts it with TimeOffsetActionComparer, so it stays in that order without a separate
    /// sort.
    /// </summary>
    public void AddSkillPreOffsetAction(SkillInfo skillInfo, float offset, Action action)
    {
        if (skillInfo == null)
        {
            return;
        }
        if (!skillToPreOffsetActionDic.ContainsKey(skillInfo))
        {
            skillToPreOffsetActionDic.Add(skillInfo, new List<TimeOffsetAction>());
        }
        skillToPreOffsetActionDic[skillInfo].Add(new TimeOffsetAction(offset, action));
        skillToPreOffsetActionDic[skillInfo].Sort(TimeOffsetActionComparer.Instance);
    }

    public void AddSkillAtkOffsetAction(SkillInfo skillInfo, float offset, Action action)
    {
        if (skillInfo == null)
        {
            return;
        }
        if (!skillToAtkOffsetActionDic.ContainsKey(skillInfo))
        {
            skillToAtkOffsetActionDic.Add(skillInfo, new List<TimeOffsetAction>());
        }
        skillToAtkOffsetActionDic[skillInfo].Add(new TimeOffsetAction(offset, action));
        skillToAtkOffsetActionDic[skillInfo].Sort(TimeOffsetActionComparer.Instance);
    }
    /// <summary>
    /// Stops the main-character skill controller's coroutines when that component sits on this
    /// object, then clears breakable attack effects. Other characters only get the effect clearing.
    /// </summary>
    public void InterruptSkill()
    {
        MiracleMainCharacterSkillController mmcsc = gameObject.GetComponent<MiracleMainCharacterSkillController>();
        if (mmcsc != null)
        {
            mmcsc.StopSkillCoroutines();
        }
        ClearSkillAtkEffect();
    }
    /// <summary>
    /// With no current skill, or with one whose effects cannot be broken, nothing is cleared and
    /// queued attack actions and particles keep playing.
    /// </summary>
    public void ClearSkillAtkEffect()
    {

        if (skillInfo == null)
        {
            return;
        }
        if (skillInfo.isEffectCanBeBreaked != 0)
        {
            if (skillToAtkOffsetActionDic.ContainsKey(skillInfo))
            {
                skillToAtkOffsetActionDic[skillInfo].Clear();
            }
            MiracleParticleController mcc = gameObject.GetComponent<MiracleParticleController>();
            if (mcc != null)
            {
                mcc.ClearParticles();
            }
        }
    }

    /// <summary>
    /// Hooks for model, weapon and wing swaps; they are empty here, so calling them on a base
    /// controller does nothing.
    /// </summary>
    public virtual void StartChangeToMonster(int input)
    {
    }
    public virtual void ChangeBack()
    {
    }
    public virtual void HideWeapon(bool isshow)
    {
    }
    public virtual void ChangeWeapon(string effect, int weaponPos)
    {
    }
    public virtual void ChangeWeaponBack()
    {
    }

    public virtual void ChangeModel(string modelpath, bool isChangeBack)
    {
    }

    public virtual void ChangeWing(string wingpath, string ReplaceWingAnim, bool isChangeBack)
    {
    }

    /// <summary>
    /// Disabling drops pending coroutines and restores normal animator speed. The freeze flag is
    /// left unchanged, so Freeze can still report true while the animator runs.
    /// </summary>
    protected void OnDisable()
    {
        StopAllCoroutines();
        SetAnimatorSpeed(1);
    }
}
