using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiraclePlayerAnimatorController : MiracleAnimatorController
{
    /// <summary>
    /// The first child Animator (inactive ones included) whose name contains "wing", found by
    /// InitWingAnim; ChangeWing can replace it with a loaded wing's Animator. It receives the walk
    /// and attack parameters alongside the main animator.
    /// </summary>
    private Animator wingAnimator;

    private MiraclePlayerParticleController particleController;

    /// <summary>
    /// Set in Start only when this object is the main player; Update uses it to turn the player
    /// toward the current skill target.
    /// </summary>
    private MiracleMainCharacterSkillController mainCharSkillController;

    /// <summary>
    /// Fetched for the main player in InitAnimId and disabled there; Update enables it only while a
    /// skill with isJoyStickEffectTurn == 1 is playing.
    /// </summary>
    private MiracleReverseRotate reverseRotate;

    /// <summary>
    /// Supplies the network id that InitBones, InitAnimId and ChangeToMonster use to look up this
    /// character's occupation.
    /// </summary>
    private MiracleNetPlayerSyncPosition sync;

    /// <summary>
    /// Filled lazily in IsCanMove from the game manager's main-player hang controller, whichever
    /// player this component sits on.
    /// </summary>
    private MiraclePlayerHangController playerhang;

    /// <summary>
    /// Occupation row whose baseEquips entries are used as bone child names: index 2 back left, 5
    /// back right, 7 wing, 8 hand left and 9 hand right, as the lookups below show.
    /// </summary>
    private OccupationInfo info;

    public Transform backWeaponLeftPoint;
    public Transform backWeaponRightPoint;
    public Transform handWeaponLeftPoint;
    public Transform handWeaponRightPoint;
    /// <summary>
    /// Holds the human model's transform while a monster form is active and is cleared by
    /// ChangeBack; while it is set and differs from the animator's transform, ResetWeaponPos does
    /// nothing.
    /// </summary>
    public Transform originalTrans;
    /// <summary>
    /// The monster model instantiated by ChangeToMonster under this transform; ChangeBack destroys
    /// it.
    /// </summary>
    public Transform changeToTrans;
    public Transform backModel;

    /// <summary>
    /// ClearState sets lastTime and nextSkillID when it cancels an attack whose first skill chains
    /// on: lastTime is the realtimeSinceStartup deadline of the combo window. Example: cleared at
    /// 12.0 s with ComboLastTime 800 gives lastTime 12.8 and nextSkillID from that skill.
    /// </summary>
    public float lastTime;
    public int nextSkillID;
    /// <summary>
    /// Set on every Attack change, including the reset to 0, in realtimeSinceStartup seconds.
    /// </summary>
    public float lastAttackTime;
    /// <summary>
    /// Invoked by the Safe setter with the new value after the field and the wing speed are updated
    /// and before the animator parameter is written.
    /// </summary>
    public System.Action<bool> safeChangedAct;

    private MiraclePlayerSkillController skillController;
    private MiraclePlayerHorseController horseController;

    /// <summary>
    /// internalTime is how long, in seconds, the safe idle must run before Update plays a random
    /// show; it is drawn between the min and max values in Start and again after each show, and
    /// idleTime accumulates toward it.
    /// </summary>
    private float internalTime;
    private float minInternalTime;
    private float maxInternamTime;
    private float idleTime;

    /// <summary>
    /// True from the moment HitDownPre turns on until HitDownEnd turns off; while it is set,
    /// leaving Freeze does not force an idle state, so the knock-down animation keeps playing.
    /// </summary>
    public bool isInHitDownLogic;
    /// <summary>
    /// Records that SetHeadColor applied a material so it is cancelled before the next colour and
    /// in OnDisable.
    /// </summary>
    private bool hasChangeHeadColor;

    private bool safe;
    private bool walk;
    /// <summary>
    /// 1-based index of the requested Atk1..Atk5 state; 0 means no attack request.
    /// </summary>
    private int attack;
    private bool swim;

    /// <summary>
    /// Base-layer state seen at the last detected state change in Update; comparing its hash with
    /// the current one finds the frame on which a new state begins.
    /// </summary>
    private AnimatorStateInfo lastStateInfo;

    public bool Safe
    {
        get { return safe; }
        set
        {
            // Entering safe mode first clears combat state so an attack request is not left
            // pending in the animator.
            if (safe != value)
            {
                if (value)
                    ClearState();
                safe = value;
                if (wingAnimator != null)
                {
                    WingSpeed();
                }
                if (safeChangedAct != null)
                    safeChangedAct(value);
                if (animator != null)
                    animator.SetBool(safeKey, safe);
                // The expression parses as (Swim && !Safe && Walk) || Safe: weapons go on the back
                // in safe mode or when swimming and moving outside safe mode, otherwise into the
                // hands. Example: Safe false, Swim true, Walk true gives true (back); the same
                // with Walk false gives false (hands).
                ResetWeaponPos(Swim && !Safe && Walk || Safe);
            }
        }
    }

    public bool Walk
    {
        get
        {
            return walk;
        }

        set
        {
            if (walk != value)
            {
                // Starting to walk is refused while an attack or skill request is pending; the
                // setter then returns before storing the value, so walk stays false and the horse
                // sync below is skipped too.
                if (value)
                {
                    if (canSetWalk())
                    {
                        ClearState();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // On stopping, an idle state is played directly instead of waiting for the
                    // walk parameter's transition: safe idle in safe mode, or the no-wing idle
                    // when there is no wing, no swimming and no hard (uninterruptible) state; when
                    // mounted nothing is played.
                    if (!Mount)
                    {
                        if (Safe)
                        {
                            if (animator != null)
                                animator.Play(safe_IdelState);
                        }
                        else if (!HasWing && !Swim && !IsInHardOn())
                        {
                            if (animator != null)
                                animator.Play(no_Wing_IdleState);
                        }
                    }
                }
                walk = value;
                if (animator != null)
                    animator.SetBool(walkKey, walk);
                // The wing animator mirrors walking, and WingSpeed recalculates its playback speed
                // for the new walk state.
                if (wingAnimator != null)
                {
                    wingAnimator.SetBool(walkKey, walk);
                    WingSpeed();
                }
                ResetWeaponPos(Swim && !Safe && Walk || Safe );
            }
            // Runs on every assignment, changed or not, while mounted, so the horse's walk flag is
            // pushed into line with the rider's stored value.
            if (Mount && null != horseController && null != horseController.animator && horseController.Walk != value)
                horseController.Walk = walk;
        }
    }

    public int Attack
    {
        get { return attack; }
        set
        {
            if (attack != value)
            {
                // Starting an attack clears state before the new value is stored. ClearState
                // itself assigns Attack = 0, so changing 2 to 3 first re-enters this setter with 0
                // (recording any combo window for attack 2) and then stores 3.
                if (value != 0)
                {
                    ClearState();
                    // Walking is stopped after the clear, so the Walk setter's canSetWalk check is
                    // not involved on this path.
                    Walk = false;
                }
                attack = value;
                lastAttackTime = Time.realtimeSinceStartup;
                if (animator != null)
                    animator.SetInteger(attackKey, attack);
                if (wingAnimator != null)
                    wingAnimator.SetInteger(attackKey, attack);
            }
        }
    }

    public bool Swim
    {
        get { return swim; }
        set
        {
            if (swim != value)
            {
                if (value)
                    ClearState();
                swim = value;
                if (animator != null)
                    animator.SetBool(swimKey, swim);
                ResetWeaponPos(Swim && !Safe && Walk || Safe);
            }
        }
    }

    public override int Skill
    {
        get
        {
            return skill;
        }
        set
        {
            if (skill != value)
            {
                // Same pattern as Attack: a new skill request clears state and stops walking
                // before the index is stored and written to the animator.
                if (value != 0)
                {
                    ClearState();
                    Walk = false;
                }
                skill = value;
                if (animator != null)
                    animator.SetInteger(skillKey, skill);
                if (wingAnimator != null)
                    wingAnimator.SetInteger(attackKey, skill);
            }
        }
    }

    public override bool Dizzy
    {
        get { return dizzy; }
        set
        {
            if (dizzy != value)
            {
                // Being stunned stops walking and interrupts any running skill before the dizzy
                // parameter is set.
                if (value)
                {
                    ClearState();
                    Walk = false;
                    InterruptSkill();
                }
                dizzy = value;
                if (animator != null)
                    animator.SetBool(dizzyKey, dizzy);
            }
        }
    }

    public override bool Freeze
    {
        get
        {
            return freeze;
        }
        set
        {
            if (freeze != value)
            {      
                // The field is stored before the branches so anything called below already sees
                // the new freeze value.
                freeze = value;
                if (value)
                {
                    // Despawer clears the character's particles, and animator speed 0 holds the
                    // current pose; Update skips its speed reset while Freeze is true, so the pose
                    // stays held.
                    Despawer();

					if (animator != null)
						animator.speed = 0f;
				}
                else
                {
                    // On thaw, pending skill and attack requests are dropped and an idle state is
                    // played so the character does not resume a stale action, unless a hit-down
                    // sequence is running, in which case its animations continue; speed returns to
                    // 1 in both cases.
                    Skill = 0;
                    Attack = 0;
                    if (animator != null)
                    {
                        if (!isInHitDownLogic)
                        {
                            if (hasWing)
                                animator.Play(wing_IdleState);
                            else
                                animator.Play(no_Wing_IdleState);
                        }
                        animator.speed = 1f;
                    }
                }
            }
        }
    }

    public override bool DeathStand
    {
        get { return deathStand; }
        set
        {
            if (deathStand != value)
            {
                // Entering the standing death clears state and interrupts the skill; the state is
                // then played immediately on layer 0 rather than waiting for a transition.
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
                        animator.Play(deathStandState, 0);
                }
            }
        }
    }

    public override bool DeathDown
    {
        get { return deathDown; }
        set
        {
            if (deathDown != value)
            {
                // Falling dead clears state and removes skill attack effects before the down-death
                // state is played immediately on layer 0.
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
                        animator.Play(deathDownState, 0);
                }
            }
        }
    }

    public override bool HitDownPre
    {
        get { return hitDownPre; }
        set
        {
            if (hitDownPre != value)
            {
                // Starting a knock-down marks isInHitDownLogic, which the Freeze setter checks;
                // the pre state is not played over an active death state so a death pose is kept.
                if (value)
                {
                    ClearState();
                    InterruptSkill();
                    isInHitDownLogic = true;
                }
                hitDownPre = value;
                if (animator != null)
                {
                    animator.SetBool(hitDownPreKey, hitDownPre);
                    if (value)
                    {
                        if (!DeathStand && !DeathDown)
                            animator.Play(hitDownPreState);
                    }
                }
            }
        }
    }

    public override bool HitDownLoop
    {
        get { return hitDownLoop; }
        set
        {
            if (hitDownLoop != value)
            {
                if (value)
                    ClearState();
                hitDownLoop = value;
                if (animator != null)
                {
                    animator.SetBool(hitDownLoopKey, hitDownLoop);
                }
            }
        }
    }

    public override bool HitDownEnd
    {
        get { return hitDownEnd; }
        set
        {
            if (hitDownEnd != value)
            {
                if (value)
                    ClearState();
                // Turning the end phase on stops walking; turning it off ends the hit-down
                // sequence. Update turns it off as soon as the end state becomes current.
                if (value)
                    this.Walk = false;
                else
                    isInHitDownLogic = false;
                hitDownEnd = value;
                if (animator != null)
                {
                    animator.SetBool(hitDownEndKey, hitDownEnd);
                }
            }
        }
    }

    /// <summary>
    /// With an animator the check reads the parameters actually set on it; without one it falls
    /// back to the stored Attack and Skill values.
    /// </summary>
    private bool canSetWalk()
    {
		if (animator == null)
		{
			if (Attack != 0 || Skill != 0)
				return false;
			return true;
		}
		if (animator.GetInteger(attackKey) != 0 || animator.GetInteger(skillKey) != 0)
            return false;
        return true;
    }

    /// <summary>
    /// Runs the inherited Init only while animator is null, so repeated calls are cheap; if the
    /// base cannot find an animator, the avatar checks and wing lookup are skipped.
    /// </summary>
    public void Init()
    {
        if (null == animator)
        {
            base.Init();
            if (animator == null)
                return;
			animator.logWarnings = false;
			// A missing or invalid avatar is only logged; initialisation continues with the wing
			// search.
			if (animator.avatar == null)
			{
				DebugUtil.LogError("Animator 's Avatar is nil!!! , Animator = " + animator.name);
            }
            else if (!animator.avatar.isValid)
			{
				DebugUtil.LogError("Animator 's Avatar is not valid!!! , Animator = " + animator.name);
            }

			InitWingAnim();
        }
    }

	/// <summary>
	/// Stops at the first match; the name match is case-sensitive. The wing's starting speed is
	/// captured in Speed, which WingSpeed multiplies into later speed values.
	/// </summary>
	public void InitWingAnim()
	{
		if (wingAnimator == null)
		{
			Animator[] animatorList = this.transform.GetComponentsInChildren<Animator>(true);
			foreach (Animator an in animatorList)
			{
				if (an.name.Contains("wing"))
				{
					wingAnimator = an;
					if (wingAnimator != null)
					{
						Speed = wingAnimator.speed;
						wingAnimator.logWarnings = false;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Resolves the bone points used for weapon moves. Occupation comes from the online hero when
	/// the sync id matches the online role, else from the roles table, else stays 0; if no
	/// occupation row exists the method returns and the points keep their previous values.
	/// </summary>
	private void InitBones()
    {
        if (null == animator) return;

        if(sync == null)
        {
            sync = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(gameObject);
        }

        int occupation = 0;
        if(sync.id == Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            occupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        }
        else if(Singleton<MiracleData>.Instance.roles.ContainsKey(sync.id))
        {
            occupation = Singleton<MiracleData>.Instance.roles[sync.id].occupation;
        }
        info = InfoMgr<OccupationInfo>.Instance.GetInfo(occupation);
        if (info == null) return;

        
        // Each point is looked up only while still null, so values set in the Inspector or earlier
        // are kept; ChangeToMonster, ChangeBack and ChangeWeapon reassign the hand points directly
        // instead.
        if (null == backWeaponLeftPoint)
            backWeaponLeftPoint = animator.transform.FindChild(info.baseEquips[2]);

        if (null == backWeaponRightPoint)
            backWeaponRightPoint = animator.transform.FindChild(info.baseEquips[5]);

        if (null == handWeaponLeftPoint)
            handWeaponLeftPoint = animator.transform.FindChild(info.baseEquips[8]);

        if (null == handWeaponRightPoint)
            handWeaponRightPoint = animator.transform.FindChild(info.baseEquips[9]);

        if (null == backModel)
            backModel = this.animator.transform;

        // animTransModel records the default model so ChangeModel and WaitReplace can switch back
        // to it.
        if (null == animTransModel && animator!=null)
            animTransModel = this.animator.transform;

        if (null == anmTransWing && wingAnimator != null)
            anmTransWing = this.animator.transform.FindChild(info.baseEquips[7]);
    }
    /// <summary>
    /// Which hand slots the last ChangeWeapon replaced: -1 none yet, 0 both, 1 left, 2 right;
    /// ChangeWeaponBack reads it.
    /// </summary>
    private int changeWeaponPos = -1;
    /// <summary>
    /// InitAnimId runs before the first state is chosen so the animator and skill tables exist;
    /// swimming starts in the wing idle state.
    /// </summary>
    private void Start()
    {
        InitAnimId();
        if (animator != null)
        {
            if (Safe)
                animator.Play(safe_IdelState);
            else if (HasWing || Swim)
                animator.Play(wing_IdleState);
            else
                animator.Play(no_Wing_IdleState);
        }
        // Config values are divided by 1000 because internalTime is compared with a sum of
        // Time.deltaTime seconds. Example: entries "5000" and "10000" give an interval drawn
        // between 5 and 10 seconds. float.Parse throws if the text is not a number.
        minInternalTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(144).constdata) / 1000;
        maxInternamTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(145).constdata) / 1000;
        internalTime = Random.Range(minInternalTime, maxInternamTime);
        if (this.transform == MiracleGameManager.Instance.m_player)
        {
            mainCharSkillController = MiracleGameManager.Instance.MainCharacterSkillController;
        }
        // Starts with no idle show queued.
        this.Show = 0;
    }

    private float scale = 10000;
    /// <summary>
    /// Base wing playback speed, copied from the wing animator in InitWingAnim.
    /// </summary>
    float Speed = 1f;

    /// <summary>
    /// Reused buffer: children are collected first and reparented afterwards, because reparenting
    /// inside a loop over childCount would shift the indexes and skip children.
    /// </summary>
    List<Transform> transList = new List<Transform>();

    /// <summary>
    /// Where the weapons were last placed or found, back (true) or hands (false);
    /// SetParticlesActive uses it to choose which bones to touch.
    /// </summary>
    private bool isLastPosBack = true;

    /// <summary>
    /// InitBones runs first so the points exist. The real position is then read from the hierarchy:
    /// back when both back points hold children, hands when both hand points do, with hands winning
    /// if both are filled; if that already matches the request, nothing moves.
    /// </summary>
    public void ResetWeaponPos(bool isWeaponOnBack)
    {
        InitBones();

        if(backWeaponLeftPoint != null && backWeaponRightPoint != null &&backWeaponLeftPoint.childCount > 0 && backWeaponRightPoint.childCount > 0)
        {
            isLastPosBack = true;
        }

        if (handWeaponLeftPoint != null && handWeaponRightPoint != null && handWeaponLeftPoint.childCount > 0 && handWeaponRightPoint.childCount > 0)
        {
            isLastPosBack = false;
        }

        if (isLastPosBack == isWeaponOnBack || animator == null)
            return;

        // While a monster form is active the animator belongs to the monster, so the human weapons
        // are left where they are.
        if (this.originalTrans != null)
        {
            if (this.animator.transform != this.originalTrans)
            {
                return;
            }
        }

        if (Mount)
            return;

        // The new position is recorded before moving; every child of the source point is moved to
        // the matching point with zero local position and rotation while its scale is kept.
        isLastPosBack = isWeaponOnBack;

        if (isWeaponOnBack)
        {
            if (handWeaponLeftPoint != null && handWeaponLeftPoint.childCount > 0)
            {
                transList.Clear();
                for (int i = 0; i < handWeaponLeftPoint.childCount; i++)
                {
                    Transform fxWeapon = handWeaponLeftPoint.GetChild(i);
                    if (fxWeapon != null)
                    {
                        transList.Add(fxWeapon);
                    }
                }

                for (int i =0; i < transList.Count; i ++)
                {
                    Transform fxWeapon = transList[i];
                    fxWeapon.parent = backWeaponLeftPoint;
                    fxWeapon.localPosition = Vector3.zero;
                    fxWeapon.localEulerAngles = Vector3.zero;
                }
            } 
            if (handWeaponRightPoint != null && handWeaponRightPoint.childCount > 0)
            {
                transList.Clear();
                for (int i = 0; i < handWeaponRightPoint.childCount; i++)
                {
                    Transform fxWeapon = handWeaponRightPoint.GetChild(i);
                    if (fxWeapon != null)
                    {
                        transList.Add(fxWeapon);
                    }
                }

                for (int i = 0; i < transList.Count; i++)
                {
                    Transform fxWeapon = transList[i];
                    fxWeapon.parent = backWeaponRightPoint;
                    fxWeapon.localPosition = Vector3.zero;
                    fxWeapon.localEulerAngles = Vector3.zero;
                }
            } 
        }
        else
        {
            if (backWeaponLeftPoint != null && backWeaponLeftPoint.childCount > 0)
            {
                transList.Clear();
                for (int i = 0; i < backWeaponLeftPoint.childCount; i++)
                {
                    Transform fxWeapon = backWeaponLeftPoint.GetChild(i);
                    if (fxWeapon != null)
                    {
                        transList.Add(fxWeapon);
                    }
                }

                for (int i = 0; i < transList.Count; i++)
                {
                    Transform fxWeapon = transList[i];
                    fxWeapon.parent = handWeaponLeftPoint;
                    fxWeapon.localPosition = Vector3.zero;
                    fxWeapon.localEulerAngles = Vector3.zero;
                }
            }
            if (backWeaponRightPoint != null && backWeaponRightPoint.childCount > 0)
            {
                transList.Clear();
                for (int i = 0; i < backWeaponRightPoint.childCount; i++)
                {
                    Transform fxWeapon = backWeaponRightPoint.GetChild(i);
                    if (fxWeapon != null)
                    {
                        transList.Add(fxWeapon);
                    }
                }

                for (int i = 0; i < transList.Count; i++)
                {
                    Transform fxWeapon = transList[i];
                    fxWeapon.parent = handWeaponRightPoint;
                    fxWeapon.localPosition = Vector3.zero;
                    fxWeapon.localEulerAngles = Vector3.zero;
                }
            }
        }
    }

    /// <summary>
    /// Only the pair of points where weapons currently sit (per isLastPosBack) is touched, plus the
    /// wing particles. Deactivating each ParticleSystem's GameObject hides everything under that
    /// object, not only the emission; inactive systems are included so they can be turned back on.
    /// </summary>
    public void SetParticlesActive(bool active)
    {

        if (isLastPosBack)
        {
            if (backWeaponLeftPoint != null && backWeaponLeftPoint.childCount > 0)
            {
                ParticleSystem[] lefts = backWeaponLeftPoint.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem p in lefts)
                {
                    p.gameObject.SetActive(active);
                }
            }
            if (backWeaponRightPoint != null && backWeaponRightPoint.childCount > 0)
            {
                ParticleSystem[] rights = backWeaponRightPoint.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem p in rights)
                {
                    p.gameObject.SetActive(active);
                }
            } 
        }
        else
        {
            if (handWeaponLeftPoint != null && handWeaponLeftPoint.childCount > 0)
            {
                ParticleSystem[] lefts = handWeaponLeftPoint.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem p in lefts)
                {
                    p.gameObject.SetActive(active);
                }
            }
            if (handWeaponRightPoint != null && handWeaponRightPoint.childCount > 0)
            {
                ParticleSystem[] rights = handWeaponRightPoint.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem p in rights)
                {
                    p.gameObject.SetActive(active);
                }
            } 
        }

        if (anmTransWing != null && anmTransWing.childCount > 0)
        {
            ParticleSystem[] particalList = anmTransWing.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem p in particalList)
            {
                p.gameObject.SetActive(active);
            }
        }

    }

    /// <summary>
    /// With an animator the current base-layer state decides, and baseState is refreshed as a side
    /// effect; without one the stored flags are used.
    /// </summary>
    public bool IsDown()
    {
        if (animator == null)
        {
            if (HitDownLoop || HitDownPre)
                return true;
        }
        else
        {
            baseState = animator.GetCurrentAnimatorStateInfo(0);

            if (baseState.nameHash == hitDownLoopState || baseState.nameHash == hitDownPreState)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Reads the baseState cached by Update or IsDown, so the answer is as of the last refresh.
    /// </summary>
    public bool IsHorseOn()
    {
        return baseState.nameHash == mountIdleState || baseState.nameHash == mountWalkState;
    }

    /// <summary>
    /// Returns true for freeze, stun, hit-end and every hit state. Otherwise, if the relevant state
    /// is a skill state, the character is locked until its wrapped normalized time reaches that
    /// state's threshold. Example: threshold 0.6 and normalizedTime 1.3 wrap to 0.3, so the state
    /// is hard.
    /// </summary>
    public bool IsInHardOn()
    {
        if (stateHashToSkillInfoDic == null)
            return false;
        if (Freeze || Dizzy || HitDownEnd || baseState.nameHash == hitBackState || baseState.nameHash == hitDownPreState
            || baseState.nameHash == hitDownLoopState || baseState.nameHash == hitDownEndState)
            return true;
        // During a transition the target state is the one about to play, so it is tested instead
        // of the one fading out.
        if (!isInTransaction)
        {
            if (stateHashToSkillInfoDic.ContainsKey(baseState.nameHash))
            {
                SkillInfo info = stateHashToSkillInfoDic[baseState.nameHash];
                if (info != null)
                {
                    // Indexed without a ContainsKey check, so every hash in
                    // stateHashToSkillInfoDic must also be in stateHashToHardNormalizedTime or
                    // this throws KeyNotFoundException.
                    float hardNormalizedTime = stateHashToHardNormalizedTime[baseState.nameHash];
                    float normalizedTime = Mathf.Repeat(baseState.normalizedTime, 1f);

                    if (normalizedTime < hardNormalizedTime)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        else
        {
            if (stateHashToSkillInfoDic.ContainsKey(nextState.nameHash))
            {
                SkillInfo info = stateHashToSkillInfoDic[nextState.nameHash];
                if (info != null)
                {
                    float hardNormalizedTime = stateHashToHardNormalizedTime[nextState.nameHash];
                    float normalizedTime = Mathf.Repeat(nextState.normalizedTime, 1f);

                    if (normalizedTime < hardNormalizedTime)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        
        return false;
    }


    public bool isCanAttackAnim()
    {
        // 被击打不能释放技能
        if (Freeze || Dizzy || nextState.nameHash == hitBackState || nextState.nameHash == hitDownPreState
            || nextState.nameHash == hitDownLoopState || nextState.nameHash == hitDownEndState)
            return false;
        
        return true;
    }

    public bool IsCanMove()
    {
        if(null == playerhang)
        {
            playerhang = MiracleGameManager.Instance.MainPlayerHangController;
        }


        // Freeze, stun, a fixed body and every hit state stop movement; with no skill playing,
        // movement is allowed.
        if (Freeze || Dizzy || fixedbody || baseState.nameHash == hitBackState || baseState.nameHash == hitDownPreState
            || baseState.nameHash == hitDownLoopState || baseState.nameHash == hitDownEndState)
            return false;
        if (skillInfo != null)
        {
            // In auto-hang mode, while the hang controller is moving toward a target it has not
            // reached and is about to cast a different skill, movement is allowed so the approach
            // is not blocked by the current skill.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang && 
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHangTemp &&
                    playerhang.state == MiracleEnumType.PlayerMoveState.MOVE && 
                    playerhang.castSkill.curSkill != null && skillInfo != playerhang.castSkill.curSkill 
                    && playerhang.targetId != 0 && !playerhang.isEnterAtkArea
                )
            {
                return true;
            }

            // For skills flagged as movable, only their AtkState phase allows moving; states
            // without a phase entry allow it as well. Other skills allow moving once the hard
            // window has passed.
            if (skillInfo.isCanMove != 0)
			{
				if (stateHashToAnimState.ContainsKey(baseState.nameHash))
				{
					MiracleEnumType.AnimState animState = stateHashToAnimState[baseState.nameHash];
					if (animState != MiracleEnumType.AnimState.AtkState)
						return false;
				}
				return true;
            }

            return !IsInHardOn();
        }

        return true;
    }

    public void DeathClear()
    {
        Walk = false;
    }

    /// <summary>
    /// Maps the skill's animation state to the 1-based request index. Example: Atk3 sets Attack = 3
    /// and Skill2 sets Skill = 2. Skill-range states whose trigger type is SkillTriggerType_Skill
    /// are not requested here, and nothing happens without an animator.
    /// </summary>
    public void NormalAtk(int skillID)
    {
        if (null == animator)
        {
            return;
        }
        SkillInfo info =  InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        if(info != null)
        {
            if(info.animStateType >= StateTransType.Atk1 && info.animStateType <= StateTransType.Atk5)
            {
                Attack = (int)info.animStateType - (int)StateTransType.Atk1 + 1;
            }
            else if (info.animStateType >= StateTransType.Skill1 && info.animStateType <= StateTransType.Skill8 && info.triggerType != SkillTriggerType.SkillTriggerType_Skill)
            {
               Skill = (int)info.animStateType -(int)StateTransType.Skill1 + 1; 
            }
        }
    }

    private void Update()
    {
        if (animator == null)
            return;

        // Base-layer current state, transition target and transition flag are cached once per
        // frame; IsInHardOn, IsCanMove and the other checks read these cached values.
        baseState = animator.GetCurrentAnimatorStateInfo(0);
        nextState = animator.GetNextAnimatorStateInfo(0);
        isInTransaction = animator.IsInTransition(0);
        skillInfo = GetCurrentSkillInfo();

        // During a transition the weapon placement is re-evaluated every frame so weapons follow
        // the state being entered.
        if (isInTransaction)
            ResetWeaponPos(Swim && !Safe && Walk || Safe);

        // Detects the first frame of a new base-layer state. Speed goes back to 1 unless frozen,
        // which undoes a hit-back speed change.
        if (lastStateInfo.nameHash != baseState.nameHash)
        {
            if (animator.speed != 1f && !Freeze)
                SetAnimatorSpeed(1f);
            lastStateInfo = baseState;

            int skillIndex = 0;
            if (skillInfo != null)
            {
                curState = skillInfo.animStateType;
                // Index of the playing skill state relative to Skill1. Example: Skill3 gives 3.
                // With no skill playing it stays 0, so the idle and walk checks below only clear
                // Skill when it is already 0.
                skillIndex = (int)curState - (int)StateTransType.Skill1 + 1;
                // Skills not triggered by the role have their request cleared as soon as their
                // state begins.
                if (skillInfo.triggerType != SkillTriggerType.SkillTriggerType_Role)
                    Skill = 0;
            }

            if (baseState.nameHash == no_Wing_IdleState)
            {
                if (Skill == skillIndex)
                    Skill = 0;
                curState = StateTransType.No_Wing_Idle;
            }
            else if (baseState.nameHash == no_Wing_WalkState)
            {
                if (Skill == skillIndex)
                    Skill = 0;
                curState = StateTransType.No_Wing_Walk;
            }
            else if (baseState.nameHash == wing_IdleState)
            {
                if (Skill == skillIndex)
                    Skill = 0;
                curState = StateTransType.Wing_Idle;
            }
            else if (baseState.nameHash == wing_WalkState)
            {
                if (Skill == skillIndex)
                    Skill = 0;
                curState = StateTransType.Wing_Walk;
            }
            else if (baseState.nameHash == SwimState)
            {
                if (Skill == skillIndex)
                    Skill = 0;
                curState = StateTransType.Swim;
            }
        }

        // Once the requested attack or skill animation is playing, its request is cleared so the
        // animator does not start it again. Example: Attack 2 with Atk2 playing resets Attack to
        // 0. The main player also keeps facing the skill target.
        if (skillInfo != null)
        {
            StateTransType stateType = skillInfo.animStateType;
            if (stateType >= StateTransType.Atk1 && stateType <= StateTransType.Atk5)
            {
                if ((int)stateType - (int)StateTransType.Atk1 + 1 == Attack)
                    Attack = 0;
            }
            else if (stateType >= StateTransType.Skill1 && stateType <= StateTransType.Skill8 && (int)stateType - (int)StateTransType.Skill1 + 1 == Skill)
            {
                Skill = 0;
            }

            if (mainCharSkillController != null && mainCharSkillController.Target != null)
                mainCharSkillController.FightLookatTarget(MiracleGameManager.Instance.m_player, mainCharSkillController.Target.targetTrans);
        }

        // Hit-back playback is scaled to last hitBackTime seconds. Example: a 0.8 s clip with
        // hitBackTime 0.4 plays at speed 2. HitBack is cleared so the hit does not repeat.
        if (baseState.nameHash == hitBackState)
        {
            if (hitBackTime != 0f)
                SetAnimatorSpeed(baseState.length / hitBackTime);
            HitBack = false;
        }

        // Entering the end state clears the flag, which also ends isInHitDownLogic.
        if (baseState.nameHash == hitDownEndState)
            HitDownEnd = false;

        // A new skill (or none) starts the pre phase clock used by the pre actions below, and
        // enables joystick-driven turning only for skills that ask for it.
        if (curSkill != skillInfo)
        {
            curSkill = skillInfo;
            if (curSkill != null)
            {
                skillPreStartTime = Time.time;
                curAnimState = MiracleEnumType.AnimState.PreState;
                if (reverseRotate != null)
                    reverseRotate.enabled = curSkill.isJoyStickEffectTurn == 1;
            }
            else if (reverseRotate != null)
            {
                reverseRotate.enabled = false;
            }
        }

        if (skillInfo != null)
        {
            // Follows the phase reported by skillAnimState; entering the attack phase starts the
            // clock used by the attack actions.
            if (curAnimState != skillAnimState)
            {
                curAnimState = skillAnimState;
                if (curAnimState == MiracleEnumType.AnimState.AtkState)
                    skillAtkStartTime = Time.time;
            }

            // Auto-move times are in milliseconds and converted by 0.001;
            // curStateInfo.normalizedTime * length is seconds into the state. Example: start 100,
            // need 300, a 1 s clip at normalizedTime 0.25 gives (0.25 - 0.1) / 0.3 = 0.5, so the
            // character sits halfway from StartPos to EndPos.
            if (skillInfo.autoMoveDistance != 0 && skillAnimState == MiracleEnumType.AnimState.AtkState && skillController != null)
            {
                float length = curStateInfo.length;
                float startTime = skillInfo.autoMoveStartTime * 0.001f;
                float needTime = skillInfo.autoMoveNeedTime * 0.001f;
                float endTime = (skillInfo.autoMoveStartTime + skillInfo.autoMoveNeedTime) * 0.001f;

                if (curStateInfo.normalizedTime >= startTime / length && curStateInfo.normalizedTime <= endTime / length && skillController.setPos)
                {
                    // StartPos and EndPos carry ground-plane x and y, which map onto world x and
                    // z; height is kept from the current position.
                    Vector3 startPos = new Vector3(skillController.StartPos.x, transform.position.y, skillController.StartPos.y);
                    Vector3 offset = new Vector3(skillController.EndPos.x - skillController.StartPos.x, 0f, skillController.EndPos.y - skillController.StartPos.y);
                    transform.position = startPos + offset * (curStateInfo.normalizedTime * length - startTime) / needTime;
                }
                else if (curStateInfo.normalizedTime > endTime / length && skillController.setPos)
                {
                    skillController.setPos = false;
                    transform.position = new Vector3(skillController.EndPos.x, transform.position.y, skillController.EndPos.y);
                }
            }

            // Only the last action in the list is tested each frame, with a one-frame lookahead
            // via Time.deltaTime, so at most one pre action fires per frame. Fired actions are
            // removed, which consumes the list.
            if (skillToPreOffsetActionDic.ContainsKey(skillInfo))
            {
                List<TimeOffsetAction> preActions = skillToPreOffsetActionDic[skillInfo];
                if (preActions.Count > 0)
                {
                    TimeOffsetAction lastAction = preActions[preActions.Count - 1];
                    if (lastAction.timeOffset <= Time.time - skillPreStartTime + Time.deltaTime && curAnimState == MiracleEnumType.AnimState.PreState)
                    {
                        lastAction.action();
                        preActions.Remove(lastAction);
                    }
                }
            }

            // Same consumption rule for attack-phase actions, timed from the start of the attack
            // phase.
            if (skillToAtkOffsetActionDic.ContainsKey(skillInfo))
            {
                List<TimeOffsetAction> atkActions = skillToAtkOffsetActionDic[skillInfo];
                if (atkActions.Count > 0)
                {
                    TimeOffsetAction lastAction = atkActions[atkActions.Count - 1];
                    if (lastAction.timeOffset <= Time.time - skillAtkStartTime + Time.deltaTime && curAnimState == MiracleEnumType.AnimState.AtkState)
                    {
                        lastAction.action();
                        atkActions.Remove(lastAction);
                    }
                }
            }
        }

        // While dead, state is cleared every frame so no attack request survives.
        if (DeathDown || DeathStand)
            ClearState();

        if (isInTransaction)
        {
            if (nextState.nameHash != safe_ShowState1 || nextState.nameHash != safe_ShowState2)
                Show = 0;
        }

        // In safe idle with no show playing, idle time accumulates; when it reaches the interval,
        // Show becomes 1 or 2 (integer Random.Range excludes the upper bound) and a new interval
        // is drawn. An interval of 0 disables shows.
        if (Show == 0 && baseState.nameHash == safe_IdelState)
        {
            idleTime += Time.deltaTime;
            if (idleTime >= internalTime && internalTime != 0f)
            {
                Show = Random.Range(1, 3);
                idleTime = 0f;
                internalTime = Random.Range(minInternalTime, maxInternamTime);
            }
        }
    }

    /// <summary>
    /// After the inherited clear, a pending attack opens a combo window: the attack index maps back
    /// to its state (Attack 2 gives Atk2), and the first skill for that state in this occupation's
    /// table supplies the follow-up id and window length. Attack is then reset through the setter,
    /// which updates the animator and lastAttackTime.
    /// </summary>
    private void ClearState()
    {
        base.ClearState();
        if (Attack != 0)
        {
            StateTransType atkState = (StateTransType)(Attack - 1 + (int)StateTransType.Atk1);
            List<SkillInfo> skillList = null;
            if (stateTypeToSkillInfoDic != null)
                stateTypeToSkillInfoDic.TryGetValue(atkState, out skillList);
            if (skillList != null && skillList.Count > 0)
            {
                SkillInfo firstSkill = skillList[0];
                if (firstSkill != null && firstSkill.nextSkillID != 0)
                {
                    lastTime = Time.realtimeSinceStartup + firstSkill.ComboLastTime * 0.001f;
                    nextSkillID = firstSkill.nextSkillID;
                }
            }
        }
        Attack = 0;
    }

    /// <summary>
    /// modelBack is the temporary model loaded by ChangeModel and destroyed by WaitReplace;
    /// particle_left and particle_right are the particle children moved between models; wingBack is
    /// the loaded replacement wing.
    /// </summary>
    private Transform modelBack;
    private Transform particle_left;
    private Transform particle_right;
    private Transform wingBack;

    /// <summary>
    /// safe is forced false first so the Safe setter sees a change and runs its full path (clear,
    /// wing speed, callback, parameter, weapons to back) even if the character was already safe.
    /// </summary>
    public void PlaySafeIdle()
    {
        Init();
        safe = false;
        ClearState();
        Safe = true;
        if (animator != null)
            animator.Play(safe_IdelState);
    }

    /// <summary>
    /// Collects the helper components and picks this occupation's skill table. The main player uses
    /// the online hero's occupation; others use the sync id, searched in the roles table, then the
    /// hero's list data, then the preview table.
    /// </summary>
    public void InitAnimId()
    {
        if (animator == null)
        {
            Init();
        }

        int occupation = 0;
        if (particleController == null)
        {
            particleController = transform.GetComponentInChildren<MiraclePlayerParticleController>();
        }
        if (skillController == null)
            skillController = GetComponent<MiraclePlayerSkillController>();
        if(null == horseController)
        {
            horseController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerHorseController>(gameObject);
        }
        if (this.transform == MiracleGameManager.Instance.m_player)
        {
            occupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            if (Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic.ContainsKey(occupation))
            {
                stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic[occupation];
            }

            if (null == reverseRotate && animator != null)
            {
                reverseRotate = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleReverseRotate>(animator.gameObject);
                reverseRotate.enabled = false;
            }
        }
        else
        {
            if (sync == null)
                sync = this.transform.GetComponent<MiracleNetPlayerSyncPosition>();

            ulong id = sync.id;

            if (Singleton<MiracleData>.Instance.roles.ContainsKey(id))
            {
                occupation = Singleton<MiracleData>.Instance.roles[id].occupation;

                // These lookups index PrefessionToSkillInfoDic without a ContainsKey check, unlike
                // the main-player path, so an occupation missing from it throws.
                stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic[occupation];
            }
            else if(Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(id))
            {
                occupation = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[id].occupation;

                stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic[occupation];
            }
            else if(Singleton<MiracleData>.Instance.netRolesPreview.ContainsKey(id))
            {
                occupation = Singleton<MiracleData>.Instance.netRolesPreview[id].attr.occupation;

                stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic[occupation];
            }
        }

        // Occupation stays 0 when no source matched.
        Init(occupation);


        // The "Plane" child under the first child carries the head plane whose material the
        // head-colour methods change.
        if (transform.childCount > 0)
        {
            planeTrans = transform.GetChild(0).FindChild("Plane");
            if (planeTrans != null)
                planeMeshRender = planeTrans.GetComponent<MeshRenderer>();
        }
    }

    public void InitTransformerAnimId(bool isBsToPlayer, int bsId = 0, Animator bsAnimator = null)
    { 
        // Returning to the player only happens when the current animator's name is flagged as a
        // transformer; the animator is dropped so InitAnimId fetches the player's own through
        // Init. Otherwise the given animator is used, with the occupation taken from the
        // transformer row's actionstate.
        if (isBsToPlayer)
        {
            if (Singleton<MiracleTransformerMessage>.Instance.IsTransformerFuncFlag(animator.name))
            {
                animator = null;
                InitAnimId();
            }
        }
        else
        {
            TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(bsId);
            if (info == null)
            {
                return;
            }
            animator = bsAnimator;
            int occupation = info.actionstate;
            if (Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic.ContainsKey(occupation))
            {
                stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic[occupation];
            }
            Init(occupation);
        }
    }

    /// <summary>
    /// Stops pending coroutines such as WaitReplace, clears safe and swim without their setters (so
    /// no callbacks or animator writes), reverts a monster form and the head colour, and drops
    /// animator so the next enable re-fetches it.
    /// </summary>
    void OnDisable()
    {
		StopAllCoroutines();
		safe = false;
        swim = false;
        ChangeBack();
        if (hasChangeHeadColor)
            CanelSetHeadColor();
        animator = null;
    }

    void OnEnable()
    {        
		ResetAnimState();
    }

    /// <summary>
    /// Order matters: Init provides the animator, InitBones needs it, InitAnimId loads the skill
    /// tables, then state is cleared and an idle is played. Safe mode returns before
    /// ResetWeaponPos, so weapons are not pulled into the hands.
    /// </summary>
    public void ResetAnimState()
    {
		Init();
		if (animator == null)
            return;
		InitBones();
		InitAnimId();
		ClearState();
		DeathStand = false;
		DeathDown = false;
		if (Safe)
		{
			animator.Play(safe_IdelState);
			return;
		}
		ResetWeaponPos(false);
        if (HasWing)
        {
            animator.Play(wing_IdleState);
            return;
        }
        animator.Play(no_Wing_IdleState);
    }

    /// <summary>
    /// Replaces the shared material with one MiracleData provides for this colour.
    /// </summary>
    public void SetHeadColorNew(Color headColor)
    {
        if(planeMeshRender != null)
        {
            planeMeshRender.sharedMaterial = Singleton<MiracleData>.Instance.GetHeroHeadMaterial(headColor, planeMeshRender.sharedMaterial);
        }
    }

    /// <summary>
    /// Any earlier colour is cancelled first so only one head material change is active.
    /// </summary>
    public void SetHeadColor(Color headColor)
    {
        Hashtable data = new Hashtable();
        data.Add("_Color", headColor);

        if (hasChangeHeadColor)
            CanelSetHeadColor();
        MiracleMaterialController.SetHeadMaterial(planeMeshRender, data);
        hasChangeHeadColor = true;
    }

    public void CanelSetHeadColor()
    {
        MiracleMaterialController.CancelSetHeadMaterial(planeMeshRender);
        hasChangeHeadColor = false;
    }

    public override void StartChangeToMonster(int input)
    {
        StartCoroutine(ChangeToMonster(input));
    }
    private bool hasChangeToMonster = false;
    /// <summary>
    /// hasChangeToMonster is set before the asynchronous load so a second call is ignored until
    /// ChangeBack. Other players' head planes turn red.
    /// </summary>
    IEnumerator ChangeToMonster(int input)
    {
        if (animator == null)
            yield break;
        if (hasChangeToMonster)
            yield break;
        hasChangeToMonster = true;
        originalTrans = animator.transform;

        if(this.transform != MiracleGameManager.Instance.m_player && this.planeTrans != null)
        {
            SetHeadColorNew(Color.red);
        }

        string path = "";
        MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(input);
        if (monsterInfo == null)
            yield break;
        path = monsterInfo.avatar;
        MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.Monster, typeof(GameObject),
            delegate(Object asset)
            {
                // The first child of the loaded asset that has an Animator is cloned; reusing the
                // current controller keeps the same parameters and states.
                Transform trans = null;
                Transform t = (asset as GameObject).transform;
                for (int i = 0; i < t.childCount; i++)
                {
                    if (t.GetChild(i).GetComponent<Animator>() != null)
                    {
                        trans = t.GetChild(i);
                        break;
                    }
                }
                changeToTrans = Instantiate(trans, Vector3.zero, Quaternion.identity) as Transform;
                changeToTrans.parent = this.transform;
                changeToTrans.localPosition = Vector3.zero;
                changeToTrans.localScale = Vector3.one;
                changeToTrans.localRotation = Quaternion.identity;
                changeToTrans.GetComponent<Animator>().runtimeAnimatorController = animator.runtimeAnimatorController;
                animator = changeToTrans.GetComponent<Animator>();

                if (sync == null)
                    sync = this.transform.GetComponent<MiracleNetPlayerSyncPosition>();
                int occupation = 0;
                if (sync.id == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    occupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
                }
                else if (Singleton<MiracleData>.Instance.roles.ContainsKey(sync.id))
                {
                    occupation = Singleton<MiracleData>.Instance.roles[sync.id].occupation;
                }
                info = InfoMgr<OccupationInfo>.Instance.GetInfo(occupation);
                // Only the hand points move to the monster's bones; the human model is hidden
                // after the swap.
                handWeaponLeftPoint = animator.transform.FindChild(info.baseEquips[8]);
                handWeaponRightPoint = animator.transform.FindChild(info.baseEquips[9]);
                originalTrans.gameObject.SetActive(false);
            });
    }

    /// <summary>
    /// Needs both an active monster form and an animator. Other players' head planes get scale 1.1
    /// and their material reset, the human model is reactivated and its animator and hand bones
    /// restored, and the monster clone is destroyed.
    /// </summary>
    public override void ChangeBack()
    {
        if (originalTrans == null)
            return;

		if (this.animator == null)
			return;

		if (this.transform != MiracleGameManager.Instance.m_player && this.planeTrans != null)
		{
			planeTrans.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			MiracleMaterialController.CancelSetHeadMaterial(planeMeshRender);
		}

		hasChangeToMonster = false;

		originalTrans.gameObject.SetActive(true);
		animator = originalTrans.GetComponent<Animator>();
		handWeaponLeftPoint = animator.transform.FindChild(info.baseEquips[8]);
		handWeaponRightPoint = animator.transform.FindChild(info.baseEquips[9]);
		if (changeToTrans != null)
		{
			Destroy(changeToTrans.gameObject);
			changeToTrans = null;
		}
		originalTrans = null;
    }

    /// <summary>
    /// Toggles the hand bone objects themselves, which hides or shows everything attached to them.
    /// </summary>
    public override void HideWeapon(bool isshow)
    {
		if (this.animator == null)
		{ 
			return;
		}
		handWeaponLeftPoint = animator.transform.FindChild(info.baseEquips[8]);
		handWeaponRightPoint = animator.transform.FindChild(info.baseEquips[9]);
		handWeaponLeftPoint.gameObject.SetActive(isshow);
        handWeaponRightPoint.gameObject.SetActive(isshow);
    }

    /// <summary>
    /// Head plane found by InitAnimId; its MeshRenderer is what the head-colour methods change.
    /// </summary>
    public Transform planeTrans;

    private MeshRenderer planeMeshRender;

    /// <summary>
    /// Original weapons hidden by ChangeLeftWeapon and ChangeRightWeapon, kept so the back methods
    /// can show them again.
    /// </summary>
    private Transform leftWeaponTrans;
    private Transform rightWeaponTrans;
    /// <summary>
    /// Only the first child is remembered and hidden; the loaded effect weapon is then attached at
    /// zero local position and rotation with unit scale.
    /// </summary>
    private void ChangeLeftWeapon(Object fxWeapon)
    {
        Transform fxWeaponTrans;
        if (handWeaponLeftPoint != null && handWeaponLeftPoint.childCount > 0)
        {
            fxWeaponTrans = handWeaponLeftPoint.GetChild(0);
            if (fxWeaponTrans != null)
            {
                leftWeaponTrans = fxWeaponTrans;
                leftWeaponTrans.gameObject.SetActive(false);
            }
        }
        GameObject fxWeaponObj = Instantiate(fxWeapon, Vector3.zero, Quaternion.identity) as GameObject;
        fxWeaponObj.transform.parent = handWeaponLeftPoint;
        fxWeaponObj.transform.localPosition = Vector3.zero;
        fxWeaponObj.transform.localEulerAngles = Vector3.zero;
        fxWeaponObj.transform.localScale = Vector3.one;
    }

    private void ChangeRightWeapon(Object fxWeapon)
    {
        Transform fxWeaponTrans;
        if (handWeaponRightPoint != null && handWeaponRightPoint.childCount > 0)
        {
            fxWeaponTrans = handWeaponRightPoint.GetChild(0);
            if (fxWeaponTrans != null)
            {
                rightWeaponTrans = fxWeaponTrans;
                rightWeaponTrans.gameObject.SetActive(false);
            }
        }
        GameObject fxWeaponObj = Instantiate(fxWeapon, Vector3.zero, Quaternion.identity) as GameObject;
        fxWeaponObj.transform.parent = handWeaponRightPoint;
        fxWeaponObj.transform.localPosition = Vector3.zero;
        fxWeaponObj.transform.localEulerAngles = Vector3.zero;
        fxWeaponObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Hand points are re-read from the current animator's bones before loading so the effect
    /// attaches to the model in use, including a monster form.
    /// </summary>
    public override void ChangeWeapon(string effect,int weaponPos)
    {
        if (this.animator == null)
        {
            return;
        }
        Object fxWeapon = null;
        handWeaponLeftPoint = animator.transform.FindChild(info.baseEquips[8]);
        handWeaponRightPoint = animator.transform.FindChild(info.baseEquips[9]);
        MiracleResourceManager.Instance.LoadAssetBundle(effect, MiracleEnumType.TargetType.FX, typeof(GameObject),
            delegate(Object asset)
            {
                fxWeapon = asset;
                if (null != fxWeapon)
                {
                    // The script is added to the loaded asset before instantiation, so the clones
                    // made below carry it.
                    Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(
                        (GameObject)fxWeapon);
                }

                // Stored before the switch, so a weaponPos outside 0 to 2 is recorded while
                // changing nothing.
                changeWeaponPos = weaponPos;

                switch (weaponPos)
                {
                    //全部修改
                    case 0:
                        {
                            ChangeLeftWeapon(fxWeapon);
                            ChangeRightWeapon(fxWeapon);
                        }
                        break;
                    //左手修改
                    case 1:
                        {
                            ChangeLeftWeapon(fxWeapon);
                        }
                        break;
                    //右手修改
                    case 2:
                        {
                            ChangeRightWeapon(fxWeapon);
                        }
                        break;
                    default:
                        break;
                }
                
            });
    }

    /// <summary>
    /// Destroys every active child, which are the effect weapons because the original is inactive,
    /// then shows the original again. Destroy takes effect at the end of the frame, so the loop's
    /// indexes stay valid.
    /// </summary>
    private void ChangeLeftHandWeaponBack()
    {
        if (leftWeaponTrans != null && handWeaponLeftPoint.childCount > 0)
        {
            for (int i = 0; i < handWeaponLeftPoint.childCount; i++)
            {
                Transform childTrans = handWeaponLeftPoint.GetChild(i);
                if (childTrans.gameObject.activeSelf)
                {
                    Destroy(childTrans.gameObject);
                }
            }
            leftWeaponTrans.gameObject.SetActive(true);
            leftWeaponTrans = null;
        }
    }

    private void ChangeRightHandWeaponBack()
    {
        if (rightWeaponTrans != null && handWeaponRightPoint.childCount > 0)
        {
            for (int i = 0; i < handWeaponRightPoint.childCount; i++)
            {
                Transform childTrans = handWeaponRightPoint.GetChild(i);
                if (childTrans.gameObject.activeSelf)
                {
                    Destroy(childTrans.gameObject);
                }
            }
            rightWeaponTrans.gameObject.SetActive(true);
            rightWeaponTrans = null;
        }
    }

    /// <summary>
    /// Back variants are used in safe mode, when ResetWeaponPos has moved the weapons onto the back
    /// bones; they share the remembered originals with the hand variants.
    /// </summary>
    private void ChangeLeftBackWeaponBack()
    {
        if (leftWeaponTrans != null && backWeaponLeftPoint.childCount > 0)
        {
            for (int i = 0; i < backWeaponLeftPoint.childCount; i++)
            {
                Transform childTrans = backWeaponLeftPoint.GetChild(i);
                if (childTrans.gameObject.activeSelf)
                {
                    Destroy(childTrans.gameObject);
                }
            }
            leftWeaponTrans.gameObject.SetActive(true);
            leftWeaponTrans = null;
        }
    }
    
    private void ChangeRightBackWeaponBack()
    {
        if (rightWeaponTrans != null && backWeaponRightPoint.childCount > 0)
        {
            for (int i = 0; i < backWeaponRightPoint.childCount; i++)
            {
                Transform childTrans = backWeaponRightPoint.GetChild(i);
                if (childTrans.gameObject.activeSelf)
                {
                    Destroy(childTrans.gameObject);
                }
            }
            rightWeaponTrans.gameObject.SetActive(true);
            rightWeaponTrans = null;
        }
    }

    /// <summary>
    /// Undoes the last ChangeWeapon, choosing hand or back bones by Safe to match where the weapons
    /// sit.
    /// </summary>
    public override void ChangeWeaponBack()
    {
        if (changeWeaponPos != -1)
        {
            switch (changeWeaponPos)
            {
                //全部修改
                case 0:
                    {
                        if (!Safe)
                        {
                            ChangeLeftHandWeaponBack();
                            ChangeRightHandWeaponBack();
                        }
                        else
                        {
                            ChangeLeftBackWeaponBack();
                            ChangeRightBackWeaponBack();
                        }
                    }
                    break;
                //左手修改
                case 1:
                    {
                        if (!Safe)
                        {
                            ChangeLeftHandWeaponBack();
                        }
                        else
                        {
                            ChangeLeftBackWeaponBack();
                        }
                    }
                    break;
                //右手修改
                case 2:
                    {
                        if (!Safe)
                        {
                            ChangeRightHandWeaponBack();
                        }
                        else
                        {
                            ChangeRightBackWeaponBack();
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Polls every 0.1 s while an attack, skill or hard state is active, and leaves early once an
    /// idle state is current; baseState is refreshed by Update.
    /// </summary>
    IEnumerator WaitReplace()
    {
		while (Skill != 0 || Attack != 0 || IsInHardOn())
		{
			yield return new WaitForSeconds(0.1f);
		    if (baseState.nameHash == wing_IdleState || baseState.nameHash == no_Wing_IdleState)
		        break;
		}


        // On the temporary model, child 0 of each hand bone is the weapon and child 1 the
        // particle; they are captured and the temporary model is hidden.
        if (modelBack != null)
        {
            if (modelBack.FindChild(info.baseEquips[8]).childCount > 0)
            {
                leftWeaponTrans_model = modelBack.FindChild(info.baseEquips[8]).GetChild(0);
            }
            if (modelBack.FindChild(info.baseEquips[9]).childCount > 0)
            {
                rightWeaponTrans_model = modelBack.FindChild(info.baseEquips[9]).GetChild(0);
            }

            if (modelBack.FindChild(info.baseEquips[8]).childCount > 1)
            {
                particle_left = modelBack.FindChild(info.baseEquips[8]).GetChild(1);
            }
            if (modelBack.FindChild(info.baseEquips[9]).childCount > 1)
            {
                particle_right = modelBack.FindChild(info.baseEquips[9]).GetChild(1);
            }
            modelBack.gameObject.SetActive(false);
        }


        // The weapons, wing and particles move back onto the default model, which becomes the
        // animator again before the temporary model is destroyed and the parameters are replayed.
        if (!animTransModel.gameObject.activeSelf)
        {
            WeaponPosSet(animTransModel);

            animTransModel.gameObject.SetActive(true);

            animator = animTransModel.GetComponent<Animator>();

            Destroy(modelBack.gameObject);

            ResetAnim();
        }
    }

    /// <summary>
    /// The default model transform, recorded by InitBones; leftWeaponTrans_model and
    /// rightWeaponTrans_model hold the weapons carried between models.
    /// </summary>
    public Transform animTransModel;
    public Transform leftWeaponTrans_model;
    public Transform rightWeaponTrans_model;

    /// <summary>
    /// Restoring runs through WaitReplace. Otherwise weapons (child 0) and particles (child 1) are
    /// captured from the default model's hand bones before the new model loads.
    /// </summary>
    public override void ChangeModel(string modelpath,bool isChangeBack)
    {
          if (isChangeBack)
          {
              StartCoroutine(WaitReplace());
            return;
          }
        if(animTransModel.FindChild(info.baseEquips[8]).childCount > 0)
        {
            leftWeaponTrans_model = animTransModel.FindChild(info.baseEquips[8]).GetChild(0);
        }
        if (animTransModel.FindChild(info.baseEquips[9]).childCount > 0)
        {
            rightWeaponTrans_model = animTransModel.FindChild(info.baseEquips[9]).GetChild(0);
        }

        if (animTransModel.FindChild(info.baseEquips[8]).childCount > 1)
        {
            particle_left = animTransModel.FindChild(info.baseEquips[8]).GetChild(1);
        }
        if (animTransModel.FindChild(info.baseEquips[9]).childCount > 1)
        {
            particle_right = animTransModel.FindChild(info.baseEquips[9]).GetChild(1);
        }

        MiracleResourceManager.Instance.LoadAssetBundle(modelpath, MiracleEnumType.TargetType.Player, typeof(GameObject),
            delegate(Object asset)
            {
                GameObject model = Instantiate(asset) as GameObject;
                modelBack = model.transform;
                if (modelBack != null)
                {
                    modelBack.parent = transform;
                    // The new model takes the old one's local position, and its root bone's
                    // rotation is copied from the current model.
                    modelBack.localPosition = animator.transform.localPosition;
                    modelBack.localEulerAngles = Vector3.zero;
                    modelBack.GetChild(0).localRotation = animator.transform.GetChild(0).localRotation;

                    WeaponPosSet(modelBack);

                    // The current controller is reused, the new model's Animator becomes animator,
                    // and the default model is hidden rather than destroyed so WaitReplace can
                    // return to it.
                    modelBack.GetComponent<Animator>().runtimeAnimatorController = animator.runtimeAnimatorController;
                    animator = modelBack.GetComponent<Animator>();

                    animTransModel.gameObject.SetActive(false);
                    
                    ResetAnim();
                }
            });
    }

    /// <summary>
    /// A freshly assigned Animator starts from its defaults, so every flag is pushed again. The
    /// setters skip unchanged values, so Attack and Skill are also written directly to make sure
    /// the new animator gets 0.
    /// </summary>
    private void ResetAnim()
    {
        animator.SetBool(safeKey, Safe);
        animator.SetBool(hasWingKey, HasWing);
        animator.SetBool(swimKey, Swim);
        Attack = 0;
        animator.SetInteger(attackKey, Attack);
        Skill = 0;
        animator.SetInteger(skillKey, Skill);
        if (Safe)
            animator.Play(safe_IdelState);
        else
        {
            ResetWeaponPos(false);
            if (HasWing)
                animator.Play(wing_IdleState);
            else
                animator.Play(no_Wing_IdleState);
        }
        animator.SetBool(walkKey, Walk);
    }

    /// <summary>
    /// Reparents the wing under bone entry 7 and the weapons and particles under entries 8 and 9 of
    /// the target model, each with zero local position and rotation and unit scale; particles are
    /// also reactivated.
    /// </summary>
    void WeaponPosSet(Transform trans)
    {
        if (wingAnimator != null)
        {
            wingAnimator.transform.parent = trans.FindChild(info.baseEquips[7]);
            wingAnimator.transform.localPosition = Vector3.zero;
            wingAnimator.transform.localEulerAngles = Vector3.zero;
            wingAnimator.transform.localScale = Vector3.one;
        }

        if (leftWeaponTrans_model != null)
        {
            leftWeaponTrans_model.parent = trans.FindChild(info.baseEquips[8]);
            leftWeaponTrans_model.localPosition = Vector3.zero;
            leftWeaponTrans_model.localEulerAngles = Vector3.zero;
            leftWeaponTrans_model.localScale = Vector3.one;
        }
        if (rightWeaponTrans_model != null)
        {
            rightWeaponTrans_model.parent = trans.FindChild(info.baseEquips[9]);
            rightWeaponTrans_model.localPosition = Vector3.zero;
            rightWeaponTrans_model.localEulerAngles = Vector3.zero;
            rightWeaponTrans_model.localScale = Vector3.one;
        }

        if (particle_left != null)
        {
            particle_left.parent = trans.FindChild(info.baseEquips[8]);
            particle_left.localPosition = Vector3.zero;
            particle_left.localEulerAngles = Vector3.zero;
            particle_left.localScale = Vector3.one;
            particle_left.gameObject.SetActive(true);
        }
        if (particle_right != null)
        {
            particle_right.parent = trans.FindChild(info.baseEquips[9]);
            particle_right.localPosition = Vector3.zero;
            particle_right.localEulerAngles = Vector3.zero;
            particle_right.localScale = Vector3.one;
            particle_right.gameObject.SetActive(true);
        }
    }

    public Transform anmTransWing;

    /// <summary>
    /// Needs a wing animator. Restoring reactivates the original wing, makes it the wing animator
    /// again, reattaches it to the default model's wing bone and destroys the loaded wing.
    /// </summary>
    public override void ChangeWing(string wingpath, string ReplaceWingAnim, bool isChangeBack = false)
    {
        if (wingAnimator == null)
            return;
        if (isChangeBack)
        {
            if (anmTransWing != null)
            {
                if (!anmTransWing.gameObject.activeSelf)
                    anmTransWing.gameObject.SetActive(true);
                wingAnimator = anmTransWing.GetComponent<Animator>();
                if (wingAnimator != null)
                {
                    wingAnimator.transform.parent = animTransModel.FindChild(info.baseEquips[7]);
                    wingAnimator.transform.localPosition = Vector3.zero;
                    wingAnimator.transform.localEulerAngles = Vector3.zero;
                    wingAnimator.transform.localScale = Vector3.one;
                }
            }
            if (wingBack != null)
                Destroy(wingBack.gameObject);
            return;
        }

        MiracleResourceManager.Instance.LoadAssetBundle(wingpath, MiracleEnumType.TargetType.Wing, typeof(GameObject),
            delegate(Object asset)
            {
                GameObject wing = Instantiate(asset) as GameObject;
                wingBack = wing.transform;

                if (wingBack != null)
                {
                    // The first swap records the current wing as anmTransWing so it can be
                    // restored later; the loaded wing takes its parent and the original is hidden.
                    if (anmTransWing == null)
                        anmTransWing = wingAnimator.transform;
                    wingBack.parent = anmTransWing.parent;
                    wingBack.transform.localPosition = Vector3.zero;
                    wingBack.transform.localEulerAngles = Vector3.zero;
                    wingBack.transform.localScale = Vector3.one;
                    anmTransWing.gameObject.SetActive(false);
                    // With a separate controller path the controller is assigned in a nested load
                    // callback, so the new wing animator can run without a controller until that
                    // load finishes; otherwise the current wing's controller is copied.
                    if (ReplaceWingAnim != "")
                    {
                        MiracleResourceManager.Instance.LoadAssetBundle(ReplaceWingAnim, MiracleEnumType.TargetType.AnimatorController, typeof(RuntimeAnimatorController),
                            delegate(Object asset2)
                            {
                                wingBack.GetComponent<Animator>().runtimeAnimatorController = asset2 as RuntimeAnimatorController;
                            });
                    }
                    else
                    {
                        wingBack.GetComponent<Animator>().runtimeAnimatorController = wingAnimator.runtimeAnimatorController;
                    }
                    wingAnimator = wingBack.GetComponent<Animator>();
                }
            });
    }

    /// <summary>
    /// Changes wing speed only while walking: in safe mode the speed is flyspeed / 10000 * Speed
    /// (flyspeed 15000 with Speed 1 gives 1.5), outside safe mode it is Speed. When not walking,
    /// the speed is left as it was.
    /// </summary>
    private void WingSpeed()
    {
        if (wingAnimator == null)
            return;

        if (Walk)
        {
            if (Safe)
            {
                if(Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrentWingInfo != null)
                {
                    wingAnimator.speed = Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrentWingInfo.flyspeed / 10000.0f * Speed;
                }
                    
            }
            else
                wingAnimator.speed = Speed;
        }
    }

    /// <summary>
    /// True while walking, requesting an attack or skill, in hang mode, or while a skill animation
    /// is playing.
    /// </summary>
    public bool ISAfk()
    {
        return Walk || (Skill != 0) || (Attack != 0) || (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang) || GetCurrentSkillInfo() != null;
    }


    /// <summary>
    /// Clearing on destroy records any combo window for a pending attack.
    /// </summary>
    void OnDestroy()
    {
        ClearState();
    }

    /// <summary>
    /// Looks up MiracleParticleController on this object and clears its particles; this is separate
    /// from the particleController field.
    /// </summary>
    void Despawer()
    {
        MiracleParticleController particleController = gameObject.GetComponent<MiracleParticleController>();

        if (particleController != null)
        {
            particleController.ClearParticles();
        }
    }

}
