/*
 * Drives a monster's Animator through flag properties whose setters write the matching animator
 * parameter only when the value changes. Several setters call ClearState first, so that only one
 * action flag stays on. Awake and Init find the Animator, and InitAniId picks the skill table from
 * the GameObject's name. Each Update caches layer 0's current and next state, clears one-shot
 * flags when the animator returns to idle or walk, drives skill auto-move and fires queued
 * time-offset actions. MiracleMonsterSyncPosition reads IsCanMove and Walk, and Dizzy calls its
 * OnReset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiracleMonsterAnimatorController : MiracleAnimatorController {

	private static int getHitState = Animator.StringToHash("Base Layer.GetHit");
	private static int ShowIdelState = Animator.StringToHash("Base Layer.ShowIdel");
	private MiracleMonsterSyncPosition syncPos;

	private MiracleMonsterSkillController skillController;
	private bool walk = false;
	/// <summary>
	/// Turning walk on clears the other action flags; if the animator is in ShowIdel, it jumps
	/// straight to the walk state. Turning walk off only writes the parameter.
	/// </summary>
	public bool Walk{
		get{ 
			return walk;
		}
		set{
			if(walk != value) {
				if(value){
					ClearState();
					if(animator!= null && animator.GetCurrentAnimatorStateInfo(0).nameHash == ShowIdelState){
						animator.Play(no_Wing_WalkState);
					}
				}
				walk = value;
				if(animator!=null){
					animator.SetBool(walkKey, walk);
				}
			}
		}
	}

	private bool getHit = false;

	/// <summary>
	/// A true request restarts the GetHit clip at 0 whenever the cached state is GetHit, even if
	/// the flag is already set, so repeated hits replay. A change to true re-reads the state and is
	/// dropped unless the animator sits, outside any transition, in an idle or safe-show state.
	/// False is always applied.
	/// </summary>
	public bool GetHit {
		get {
			return getHit;
		}
		set { 
			if(value && baseState.nameHash == getHitState && animator != null){
				animator.Play(getHitState, 0, 0);
			}
			if(getHit != value) {
				if(value && animator!=null){
					if(baseState.nameHash == getHitState){
						animator.Play(getHitState, 0, 0);
					}
					baseState = animator.GetCurrentAnimatorStateInfo(0);
                    nextState = animator.GetNextAnimatorStateInfo(0);
                    bool isInTransaction = animator.IsInTransition(0);
                    if (baseState.nameHash != no_Wing_IdleState && baseState.nameHash != wing_IdleState 
						&& baseState.nameHash != safe_ShowState1 && baseState.nameHash != safe_ShowState2) {
                        return;
                    }
                    else if (isInTransaction) {
                        return;
                    }
                }
                getHit = value;
                if (animator != null) {
                    animator.SetBool(getHitKey, getHit);
                }
            }
        }
    }

	/// <summary>
	/// A nonzero skill clears the action flags before the skill integer is written; setting 0 only
	/// writes the parameter.
	/// </summary>
	public override int Skill {
		get {
			return skill;
		}
		set {
			if(skill != value) {
				if(value != 0){
					ClearState();
					GetHit = false;
				}
				skill = value;
				if(animator != null){
					animator.SetInteger(skillKey, skill);
				}
			}
		}
	}

	/// <summary>
	/// Entering dizzy clears the action flags and resets the position sync, which stops its
	/// movement and turns walking off.
	/// </summary>
	public override bool Dizzy {
		get {
			return dizzy;
		}
		set {
			if(dizzy != value) {
				if(value){
					ClearState();
					if(syncPos != null){
						syncPos.OnReset();
					}
				}
				dizzy = value;
				if(animator != null){
					animator.SetBool(dizzyKey, dizzy);
				}
			}
		}
	}

	/// <summary>
	/// Freezing sets the animator speed to 0 and returns. Unfreezing clears the skill, forces the
	/// wingless idle state and restores speed 1. The flag changes even with no animator.
	/// </summary>
	public override bool Freeze {
		get {
			return freeze;
		}
		set {
			if(freeze != value) {
				freeze = value;
				if(animator != null){
					if(value){
						animator.speed = 0;
						return;
					}
					Skill = 0;
					animator.Play(no_Wing_IdleState);
					animator.speed = 1;
				}
			}
		}
	}

	private bool showidel = false;

	/// <summary>
	/// Turning this on plays ShowIdel at once; Update turns it off again when the animator blends
	/// from ShowIdel into idle or walk.
	/// </summary>
	public bool ShowIdel{
		get{
			return showidel;
		}
		set{
			if(showidel != value){
				if(value){
					ClearState();
					if(animator!= null){
						animator.Play(ShowIdelState);
					}
				}
				showidel = value;
				if(animator!=null){
					animator.SetBool(showIdelKey, showidel);
				}
			}
		}
	}

	private void Awake() {
		if(null == animator) { 
			animator = transform.GetComponentInChildren<Animator>();
			if(animator == null){
				animator = transform.GetComponent<Animator>();
			}
		}
		skillController = GetComponent<MiracleMonsterSkillController>();
		if(syncPos == null){
			syncPos = transform.GetComponentInChildren<MiracleMonsterSyncPosition>();
		}
	}

	void Start () {
		if (null == animator) {
			Init();
		}
		if (animator == null) {
			return;
		}
		InitAniId();
	}
	void Init(){
		animator = transform.GetComponentInChildren<Animator>();
		if(animator == null){
			animator = transform.GetComponent<Animator>();
		}
		if(syncPos == null){
			syncPos = transform.GetComponentInChildren<MiracleMonsterSyncPosition>();
		}
	}
	/// <summary>
	/// Example names: "AniId205" uses table 205 if PrefessionToSkillInfoDic has that key, and
	/// otherwise returns before Init and the plane lookup. "AniIdX" fails to parse, so 101 is used
	/// and no table is assigned. "12345" is read as a monster id, and its MonsterInfo.animatorId is
	/// used if known, else 101. Any failed lookup or other name logs an error and calls Init(0).
	/// </summary>
	public void InitAniId(){
		if(animator == null){
			Init();
		}
		if(animator != null){
			animator.logWarnings = false;
			animator.Play(no_Wing_IdleState);
		}
		int aniID = 0;
		uint monsterId = 0;
		if (transform.name.StartsWith("AniId")) {
			string prefession = transform.name.Substring("AniId".Length);
			if (int.TryParse (prefession, out aniID)) {
				if(!Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic.ContainsKey(aniID)){
					return;
				}
				stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic [(int)aniID];
			} else {
				aniID = 101;
			}
		} else if(uint.TryParse(transform.name, out monsterId)){
			if(Singleton<MiracleData>.Instance.monsters.ContainsKey(monsterId)){
				int confId = Singleton<MiracleData>.Instance.monsters[monsterId].confId;
				MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(confId);
				if(info != null){
					if(Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic.ContainsKey(info.animatorId)){
						aniID = info.animatorId;
						stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic [aniID];
					}else{
						aniID = 101;
						stateTypeToSkillInfoDic = Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic [aniID];
					}
				}else{
					DebugUtil.LogError("Can't find Monster Info ,monsterCfgId = " + confId);
				}
			}else{
				DebugUtil.LogError("Can't Find monster ,MonsterId = " + monsterId);
			}
		}
		else {
			DebugUtil.LogError("Can't get Player prefession ID!!,transfrom name = " + transform.name);
		}
		Init(aniID);
		// Caches the renderer of a child named Plane under the first child; the head-color methods
		// act on this renderer.
		if (transform.childCount > 0) {
			planeTrans = transform.GetChild (0).FindChild("Plane");
			if (planeTrans != null) {
				planeMeshRender = planeTrans.GetComponent<MeshRenderer> ();
			} else {
				planeMeshRender = null;
			}
		}
	}
	/// <summary>
	/// This never requests the born animation. After OnDisable the animator is null, so
	/// ResetAnimState only clears flags.
	/// </summary>
	void OnEnable(){
		ResetAnimState (false);
	}
	/// <summary>
	/// A dead monster gets the lying or standing death flag according to IsDown. A living one goes
	/// through IsPlayBorn. A non-numeric name or an unknown id plays idle.
	/// </summary>
	public void ResetAnimState(bool iscreate = true){
		ClearState ();
		if(animator != null){
			animator.logWarnings = false;
		}
		DeathStand = false;
		DeathDown = false;
		if(animator == null){
			return;
		}
		uint monsterId = 0;
		if(uint.TryParse(transform.name, out monsterId)){
			if(Singleton<MiracleData>.Instance.monsters.ContainsKey(monsterId)){
				if(Singleton<MiracleData>.Instance.monsters[monsterId].isMonsterDie){
					if (IsDown()){
						DeathDown = true;
					}else{
						DeathStand = true;
					}
				}else{
					IsPlayBorn(Singleton<MiracleData>.Instance.monsters[monsterId].confId,iscreate);
				}
			}else{
				animator.Play(no_Wing_IdleState);
			}
		}else{
			animator.Play(no_Wing_IdleState);
		}
	}
	/// <summary>
	/// Receives the confId from ResetAnimState. Born plays only when iscreate is set and isBornAnim
	/// is 1, with the effect added when isBornAnimPartic is 1; every other case plays idle.
	/// </summary>
	void IsPlayBorn(int monsterId,bool iscreate){
		MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
		if(info != null){
			if(iscreate && info.isBornAnim == 1){
                    animator.Play ("Born");
					if (info.isBornAnimPartic == 1) {
						skillController.particleController.PlayBornEffect(monsterId);
					}
			} else {
				animator.Play(no_Wing_IdleState);
			}
		} else {
			animator.Play(no_Wing_IdleState);
		}
	}
	/// <summary>
	/// Runs the onDisableAct hook, drops the animator so Update and the setters skip it, and
	/// restores the head material if SetHeadColor changed it.
	/// </summary>
	void OnDisable() {
		base.OnDisable();
		if(onDisableAct != null){
			onDisableAct();
		}
		animator = null;
		if (hasChangeHeadColor) {
			CancelSetHeadColor ();
		}
	}
	#region HeadColor
	public System.Action onDisableAct = null;

	public Transform planeTrans;
	MeshRenderer planeMeshRender;
	
	/// <summary>
	/// 设置角色头顶名字背景颜色
	/// </summary>
	/// <param name="headColor">颜色</param>
	public void SetHeadColorNew(Color headColor){
		// Uses the material MiracleData returns for this color and the current material, then
		// shows the plane; with no plane, nothing happens.
		if (planeMeshRender != null) {
			planeMeshRender.sharedMaterial = Singleton<MiracleData>.Instance.GetMonsterHeadMaterial(headColor,planeMeshRender.sharedMaterial);
			SetHeadMeshActive(true);
		}
	}
	public void SetHeadMeshActive(bool isShow){
		if (planeMeshRender != null && planeMeshRender.gameObject.activeSelf != isShow) {
            planeMeshRender.gameObject.SetActive(isShow);
		}
	}

	bool hasChangeHeadColor = false;

    /// <summary>
    /// A pending change is cancelled first, so each SetHeadMaterial call is paired with a
    /// CancelSetHeadMaterial call. The hasChangeHeadColor flag tells OnDisable whether a restore is
    /// due.
    /// </summary>
    public void SetHeadColor(Color headColor) {
		Hashtable hashtable = new Hashtable ();
		hashtable.Add ("_Color",headColor);
		if (hasChangeHeadColor) {
			CancelSetHeadColor();
		}
		MiracleMaterialController.SetHeadMaterial (planeMeshRender, hashtable);
		hasChangeHeadColor = true;
	}
	/// <summary>
	/// 取消设置，将材质球恢复成设置前材质球
	/// </summary>
	public void CancelSetHeadColor() {
		MiracleMaterialController.CancelSetHeadMaterial (planeMeshRender);
		hasChangeHeadColor = false;
	}
	#endregion
	protected void Update() {
		if (animator == null) {
			return;
		}
        // The setters, IsCanMove and IsInHardOn read these cached states.
        baseState = animator.GetCurrentAnimatorStateInfo(0);
        nextState = animator.GetNextAnimatorStateInfo(0);
        isInTransaction = animator.IsInTransition(0);
        skillInfo = GetCurrentSkillInfo();
        if (isInTransaction) {
            if (nextState .nameHash == safe_IdelState 
                || nextState.nameHash == no_Wing_IdleState || nextState.nameHash == wing_IdleState
                || nextState.nameHash == no_Wing_WalkState) {
                if (baseState.nameHash == getHitState) {
                    GetHit = false;
                }
                else if (baseState.nameHash == hitBackState) {
                    HitBack = false;
                }
                else if (baseState.nameHash == hitDownEndState) {
                    HitDownEnd = false;
                }
                if (skillInfo != null) {
                        // Jump1 to Jump8 map to skills 1 to 8. For a Jump3 skill, 3 - 1 + 1 = 3,
                        // so Skill 3 is reset to 0 once the jump blends back to idle or walk.
                        StateTransType anistatetype = skillInfo.animStateType;
                        if ((int)anistatetype >= (int)StateTransType.Jump1
                                           && (int)anistatetype <= (int)StateTransType.Jump8) {
                            if (((int)anistatetype - (int)StateTransType.Jump1 + 1) == Skill) {
                                Skill = 0;
                            }
                        }
                }
            }
        }
        if (isInTransaction) {
            if (nextState.nameHash == no_Wing_IdleState || nextState.nameHash == no_Wing_WalkState) {
                if (baseState.nameHash == ShowIdelState) {
                    ShowIdel = false;
                }
            }
        }
        // A new skill state starts its pre phase and stamps the time. Entering the attack phase
        // later stamps skillAtkStartTime, which the attack offset actions measure from.
        if (curSkill != skillInfo) {
            curSkill = skillInfo;
            if (curSkill != null) {
                skillPreStartTime = Time.time;
                curAnimState = MiracleEnumType.AnimState.PreState;
            }
        }
        if (skillInfo != null) {
            if (curAnimState != skillAnimState) {
                curAnimState = skillAnimState;
                if(curAnimState == MiracleEnumType.AnimState.AtkState){
                    skillAtkStartTime = Time.time;
                }
            }
            // Millisecond settings become normalized time. Example: start 200, need 300 on a 1 s
            // clip moves between 0.2 and 0.5. At 0.35 the position is (0.35 - 0.2) / 0.3 = 0.5 of
            // the way from StartPos to EndPos, with their x and y taken as world x and z. Past 0.5
            // the monster snaps to EndPos and setPos is cleared.
            if(skillInfo.autoMoveDistance!=0  && skillAnimState == MiracleEnumType.AnimState.AtkState && skillController != null)
            {
                if(curStateInfo.normalizedTime >= skillInfo.autoMoveStartTime * 0.001f/curStateInfo.length 
                    && curStateInfo.normalizedTime <= (skillInfo.autoMoveStartTime+skillInfo.autoMoveNeedTime)*0.001f/curStateInfo.length && skillController.setPos)
                {
                    transform.position = new Vector3(skillController.StartPos.x,transform.position.y,skillController.StartPos.y) 
						+ new Vector3(skillController.EndPos.x-skillController.StartPos.x,0,skillController.EndPos.y - skillController.StartPos.y)*(curStateInfo.normalizedTime*curStateInfo.length - skillInfo.autoMoveStartTime*0.001f)/(skillInfo.autoMoveNeedTime*0.001f);
                }else if(curStateInfo.normalizedTime > (skillInfo.autoMoveStartTime+skillInfo.autoMoveNeedTime)*0.001f/curStateInfo.length)
                {
                    skillController.setPos = false;
                    transform.position =  new Vector3(skillController.EndPos.x,transform.position.y,skillController.EndPos.y);
				}
            }
            // Only each list's last entry is checked, so at most one action fires per phase per
            // frame. It fires only inside its phase, once its offset in seconds has passed, and is
            // then removed.
            if (skillToPreOffsetActionDic.ContainsKey(skillInfo)) {
                List<TimeOffsetAction> timeOffsetActionList = skillToPreOffsetActionDic[skillInfo];
                if (timeOffsetActionList.Count > 0) {
                    TimeOffsetAction timeOffsetAction = timeOffsetActionList[timeOffsetActionList.Count - 1];
                    if (timeOffsetAction.timeOffset <= (Time.time - skillPreStartTime)&& curAnimState == MiracleEnumType.AnimState.PreState) {
                        timeOffsetAction.action();
                        timeOffsetActionList.Remove(timeOffsetAction);
                    }
                }
            }
            if (skillToAtkOffsetActionDic.ContainsKey(skillInfo)) {
                List<TimeOffsetAction> timeOffsetActionList = skillToAtkOffsetActionDic[skillInfo];
                if (timeOffsetActionList.Count > 0) {
                    TimeOffsetAction timeOffsetAction = timeOffsetActionList[timeOffsetActionList.Count - 1];
                    if (timeOffsetAction.timeOffset <= (Time.time - skillAtkStartTime) && curAnimState == MiracleEnumType.AnimState.AtkState) {
                        timeOffsetAction.action();
                        timeOffsetActionList.Remove(timeOffsetAction);
                    }
                }
            }
        }
	}
	public bool IsDown() {
		if (animator == null) {
			if(HitDownLoop || HitDownPre)
			{
				return true;
			}
		} else {
			baseState = animator.GetCurrentAnimatorStateInfo(0);
			if(baseState.nameHash == hitDownLoopState || baseState.nameHash == hitDownPreState){
				return true;
			}else{
				return false;
			}
		}
		return false;
	}
	protected void ClearState() {
		base .ClearState();
		GetHit = false;
		ShowIdel = false;
	}
	public void ClearAction(){
		ClearState ();
		DeathDown = false;
		DeathStand = false;
		Walk = false;
	}
	/// <summary>
	/// Reads the cached baseState. A movable skill allows movement only in the attack phase of a
	/// mapped state, or in an unmapped state. A jump skill blocks movement, and any other skill
	/// allows it once the monster is out of hard-on. With no skill, freeze, dizzy, fixedbody and
	/// the hit-back or hit-down states block it.
	/// </summary>
	public bool IsCanMove() {
		if (skillInfo != null) {
            if (skillInfo.isCanMove != 0) {
				if(stateHashToAnimState.ContainsKey(baseState.nameHash)){
					MiracleEnumType.AnimState animState = stateHashToAnimState[baseState.nameHash];
					if(animState != MiracleEnumType.AnimState.AtkState){
						return false;
					}
				}
                return true;
            } else if ((int)skillInfo.animStateType >= (int)StateTransType.Jump1
                           && (int)skillInfo.animStateType <= (int)StateTransType.Jump8) {
                return false;
            } else{
                return !IsInHardOn();
            }
        } else if (Freeze || Dizzy || fixedbody  || baseState.nameHash == hitBackState || baseState.nameHash == hitDownPreState
            || baseState.nameHash == hitDownLoopState || baseState.nameHash == hitDownEndState) {
            return false;
        } else {
            return true;
        }
	}
	/// <summary>
	/// Checks the current state, or the next state during a transition. A skill state stays hard
	/// until its hard fraction: with a fraction of 0.6, a normalizedTime of 1.3 wraps to 0.3 and is
	/// hard, while 0.7 is not.
	/// </summary>
	public bool IsInHardOn() {
        if (!isInTransaction) {
            if (Freeze || baseState.nameHash == hitBackState || baseState.nameHash == hitDownPreState
                   || baseState.nameHash == hitDownLoopState || baseState.nameHash == hitDownEndState) {
                return true;
            }
            else if (stateHashToSkillInfoDic != null && stateHashToSkillInfoDic.ContainsKey(baseState.nameHash)) {
                SkillInfo skillInfo = stateHashToSkillInfoDic[baseState.nameHash];
                if (skillInfo != null) {
                    float hardNormalizedTime = stateHashToHardNormalizedTime[baseState.nameHash];
                    float hardTime = Mathf.Repeat(baseState.normalizedTime, 1);
                    if (hardTime < hardNormalizedTime) {
                        return true;
                    } else {
                        return false;
                    }
                }
            }
        }
        else {
            if (Freeze || nextState.nameHash == hitBackState || nextState.nameHash == hitDownPreState
                  || nextState.nameHash == hitDownLoopState || nextState.nameHash == hitDownEndState) {
                return true;
            }
            else if (stateHashToSkillInfoDic != null && stateHashToSkillInfoDic.ContainsKey(nextState.nameHash)) {
                SkillInfo skillInfo = stateHashToSkillInfoDic[nextState.nameHash];
                if (skillInfo != null) {
                    float hardNormalizedTime = stateHashToHardNormalizedTime[nextState.nameHash];
                    float hardTime = Mathf.Repeat(nextState.normalizedTime, 1);
                    if (hardTime < hardNormalizedTime) {
                        return true;
                    } else {
                        return false;
                    }
                }
            }
        }
		return false;
	}
    /// <summary>
    /// Only Death_Stand is handled; it sets the lying or standing death flag according to IsDown.
    /// </summary>
    public void StaticStateChange(StateTransType state) {
        switch (state) {
            case StateTransType.Death_Stand:
                if (IsDown())
                {
                    DeathDown = true;
                }
                else
                {
                    DeathStand = true;
                }
                return;
        }
    }
}
