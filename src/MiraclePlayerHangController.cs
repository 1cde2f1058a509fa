/*
 * Runs the local character's automatic hang (auto-battle) loop: it picks a target, turns a NavMesh
 * path into a queue of waypoints, walks that queue while reporting positions to the server, and
 * casts skills once the target is in range. Update is the hub and branches on sameMapHangType:
 * Point hunts around center, Chase pursues a role chosen through SetChaseKillTarget or the
 * targetId setter, and ChaseBack walks back to center. CalculatePath fills the shared points
 * queue, and the MOVE and CORNER states consume it, while isEnterAtkArea hands control to
 * AutoAttack. When hanging is off, Update can instead drive a one-off trip started by GoToTarget.
 * Start reads its components from myTrans, which OnEnable sets, so the component must have been
 * enabled before Start, StartHang or GoToTarget runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;
using ProtoBuf;
using System.IO;
using Net;

/// <summary>
/// Expects to sit on the player object together with the skill, animator, position-sync and move
/// components that Start fetches from the same transform.
/// </summary>
public class MiraclePlayerHangController : MonoBehaviour {
	/// <summary>
	/// These four sibling components are cached once in Start; Update fetches animatorController
	/// again if it is still null.
	/// </summary>
	private MiracleMainCharacterSkillController skillController= null;
	private MiraclePlayerAnimatorController animatorController = null;
	private MiracleNetPlayerSyncPosition sync = null;
	private MiraclePlayerMoveController moveController = null;
	/// <summary>
	/// Hang center on the XZ plane. StartHang, UpdateHang and UpdateHangModel set it to the current
	/// position, StopHang zeroes it, and it is both the leash point for the chaseDis checks and the
	/// destination of ChaseBack.
	/// </summary>
	private Vector3 center=Vector3.zero;
	/// <summary>
	/// Waypoints from the last successful CalculatePath. The front item is the corner being walked
	/// to, each arrival dequeues it, and any new path clears the queue first.
	/// </summary>
	private Queue<Vector3> points = new Queue<Vector3>();
	//传送时的半径
	private float rotateAround = 40 ;
	//到达当前点的距离
	private float distance = 0.01f;
    /// <summary>
    /// Movement state machine. WAIT and NONE let Update plan a new path, MOVE walks toward
    /// points.Peek(), and CORNER turns to face the next corner before walking again.
    /// </summary>
    public MiracleEnumType.PlayerMoveState state = MiracleEnumType.PlayerMoveState.NONE;
    /// <summary>
    /// When true, Update calls AutoAttack instead of moving. It is set when the last waypoint is
    /// reached or when CalculatePath finds the target already within skill range.
    /// </summary>
    public bool isEnterAtkArea = false;
    /// <summary>
    /// Zero means no target. A non-zero id is looked up in the role dictionaries when isRole is
    /// true; otherwise it is cast to uint and looked up in the monster dictionaries.
    /// </summary>
    private ulong m_targetId = 0;
    //技能
    private List<SkillInfo> useSkills = new List<SkillInfo>();

    //普通攻击ICON名称
    private string baseSkill = "UI_Skill_Btn01";
    /// <summary>
    /// curSkill is the skill picked for the next cast and hasCast records that it was fired. A new
    /// skill is picked only when curSkill is null, or when it was cast and the animator is neither
    /// in the hard state nor on the horse.
    /// </summary>
    public CastSkill castSkill = new CastSkill();
    /// <summary>
    /// Point from the last search-point reply. hasnewtarget marks it as not yet used, and StartMove
    /// consumes it once in copy maps.
    /// </summary>
    private Vector3 newpoint = Vector3.zero;
    private bool hasnewtarget=false;
    //挂机区域半径
    private float detectarea;
    /// <summary>
    /// Time of the last search-point request, so that RequestNextPoint sends at most one request
    /// every two seconds.
    /// </summary>
    private float lastRequestNextPointTime = 0f;
    
    /// <summary>
    /// Assigning a new value can be redirected to a pending chase role. If chaseTargetId is set and
    /// that role still has a model within chaseDis, the chase role becomes the target instead, the
    /// mode switches to Chase and the attack mode is changed. If the role is farther away, the
    /// given value is stored and the chase stays pending. If the role has no model, the pending
    /// chase is dropped. Assigning the current value again skips all of this.
    /// </summary>
    public ulong targetId
    {
        get
        {
            return m_targetId;
        }
        set
        {
            if (value != m_targetId)
            {//当前目标不是主动切换的
                if (chaseTargetId != 0)
                {
                    if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(chaseTargetId))
                    {
                        Transform chaseRole = Singleton<MiracleData>.Instance.rolesModel[chaseTargetId];
                        // Horizontal distance only: both points are projected onto XZ. For
                        // example, with chaseDis 15, a role at (10, y, 0) seen from the origin is
                        // 10 away, so the chase takes over.
                        if (Vector2.Distance(new Vector2(chaseRole.position.x, chaseRole.position.z), new Vector2(myTrans.position.x, myTrans.position.z)) < chaseDis)
                        {
                            m_targetId = chaseTargetId;
                            isRole = true;
                            chaseTargetId = 0;
                            state = MiracleEnumType.PlayerMoveState.NONE;
                            sameMapHangType = SameMapHangType.SameMapHangType_Chase;
                            ChangeAttackMode();
                            return;
                        }
                        else
                        {
                            // chaseTargetId is kept, so a later assignment retries the chase once
                            // the role comes within range.
                            m_targetId = value;
                            return;
                        }
                    }
                    else
                    {
                        chaseTargetId = 0;
                    }
                }
            }
            m_targetId = value;
        }
    }

    /// <summary>
    /// Limits dismount requests in the monster branch of AutoAttack to one per second.
    /// </summary>
    private float lastRequestMountTime = 0f;

    /// <summary>
    /// Role queued by SetChaseKillTarget while another target was active. The targetId setter
    /// consumes it on the next change of target.
    /// </summary>
    public ulong chaseTargetId = 0;

    /// <summary>
    /// Selects whether targetId indexes the role dictionaries (true) or the monster dictionaries
    /// (false). It must be kept in step with every assignment of targetId.
    /// </summary>
    public bool isRole = false;
    /// <summary>
    /// lastCastTime limits AutoAttack to one run every 0.05 s. lastFindTime limits re-planning:
    /// every 0.5 s in Point mode, every 2 s in Chase and ChaseBack, and every 1.5 s when
    /// MoveToTransTarget loses a monster. Setting it to 0 makes the next check run at once.
    /// </summary>
    private float lastCastTime = 0f;
    private float lastFindTime = 0f;
    //锁定区域
    private float radius = 0f;

    //角色是否初始化
    private bool isInit = false;

    //挂机区域判断距离
    private float horsedis = 0.1f;

    /// <summary>
    /// Read in Start from ConstData 338 times 0.0001. It is the largest distance at which a role
    /// can be chased and also the leash distance from center that triggers ChaseBack.
    /// </summary>
    private float chaseDis = 0.1f;

    /// <summary>
    /// Realtime deadline after which Update restores oldAttackType; zero means no restore is
    /// pending. changeAttackModeLastTime is the length of that window, ConstData 339 times 0.001,
    /// and it stays 10 until Start runs.
    /// </summary>
    public float changeAttackModeEndTime = 0f;
    private float changeAttackModeLastTime = 10f;
    public AttackType oldAttackType;

    /// <summary>
    /// Cached transform, set in OnEnable. Start and most methods read through it.
    /// </summary>
    private Transform myTrans;

    /// <summary>
    /// Chooses which Update branch runs: Point (default hunting), Chase or ChaseBack. StopHang and
    /// Clear reset it to Point.
    /// </summary>
    private SameMapHangType m_SameMapHangType = SameMapHangType.SameMapHangType_Point;
    private SameMapHangType sameMapHangType
    {
        get
        {
            return m_SameMapHangType;
        }
        set
        {
           m_SameMapHangType = value;
        }
    }
    
    /// <summary>
    /// Config values are stored as scaled integers, for example constdata "150000" times 0.0001
    /// gives a chaseDis of 15. int.Parse throws if a constdata string is not an integer, which
    /// would leave isInit true with later fields unset.
    /// </summary>
    void Start()
    {
        if (!isInit)
        {
            isInit = true;
            skillController = myTrans.GetComponent<MiracleMainCharacterSkillController>();
            animatorController = myTrans.GetComponent<MiraclePlayerAnimatorController>();
            sync = myTrans.GetComponent<MiracleNetPlayerSyncPosition>();
            moveController = myTrans.GetComponent<MiraclePlayerMoveController>();
            distance = sync.corDistance;
            detectarea = InfoMgr<ConfigData>.Instance.GetInfo(1).detectarea * 0.0001f;
            horsedis = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(187).constdata) * 0.0001f;
            chaseDis = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(338).constdata) * 0.0001f;
            changeAttackModeLastTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(339).constdata) * 0.001f;
        }

    }

    /// <summary>
    /// The handlers stay registered only while the component is enabled. StopHang disables it, so
    /// search-point replies and hang events arriving after that are not handled until the component
    /// is enabled again.
    /// </summary>
    void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleUpdateHang>(UpdateHang);
        MiracleEventCenter.Instance.Register<MiracleUpdateHangModel>(UpdateHangModel);
        EventDispatcher.Instance.AddEventListener((int)CmdInstance.CmdInstance_SearchPointNtf, SearchPointNtf);
        // Set here rather than in Start because Unity calls OnEnable before Start, and Start reads
        // its components through myTrans.
        myTrans = transform;
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleUpdateHang>(UpdateHang);
        MiracleEventCenter.Instance.Unregister<MiracleUpdateHangModel>(UpdateHangModel);
        EventDispatcher.Instance.RemoveEventListener((int)CmdInstance.CmdInstance_SearchPointNtf, SearchPointNtf);
    }

    /// <summary>
    /// Only the enter flag matters: it re-centers the hang area on the current position, both in
    /// copy maps and on the same map.
    /// </summary>
    private void UpdateHang(object o, MiracleUpdateHang evt)
    {
        //中心点变更,无论副本还是同场景
        if (evt.enter)
        {
            center = myTrans.position;
        }
    }

    /// <summary>
    /// Resets target, path and skill choice while leaving hanging switched on, so the next Update
    /// re-plans from the new center. hasCast = true forces a fresh skill pick. chaseTargetId is not
    /// cleared here, so assigning 0 to targetId can still be redirected to a pending chase role.
    /// </summary>
    private void UpdateHangModel(object o, MiracleUpdateHangModel evt)
    {
        lastCastTime = 0f;
        lastFindTime = 0f;
        isRole = false;
        targetId = 0;
        points.Clear();
        isEnterAtkArea = false;
        center = myTrans.position;
        castSkill.curSkill = null;
        castSkill.hasCast = true;
        // StopMove sends the stop position only if the character was in MOVE or CORNER.
        StopMove();
    }

    /// <summary>
    /// Handles the server's answer to RequestNextPoint. Each point is converted to client
    /// coordinates, the list is sorted by XZ distance from the player, and the nearest point
    /// becomes newpoint at height 0. For example, from the origin, points (3,4) and (1,1) are 5 and
    /// about 1.41 away, so (1,1) is chosen. An empty list leaves everything unchanged.
    /// </summary>
    private void SearchPointNtf(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            CmdInstanceSearchPointNtf ntf = Serializer.Deserialize<CmdInstanceSearchPointNtf>(stream);
            List<Vector2> posList = new List<Vector2>();
            if (ntf.point.Count > 0)
            {
                for (int i = 0; i < ntf.point.Count; i++)
                {
                    Vector2 pos = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(ntf.point[i].x, ntf.point[i].y));
                    posList.Add(pos);
                }
            }
            Vector2 posv = new Vector2(myTrans.position.x, myTrans.position.z);
            posList.Sort((Vector2 v1, Vector2 v2) => { return Vector2.Distance(v1, posv).CompareTo(Vector2.Distance(v2, posv)); });
            if (posList.Count > 0)
            {
                newpoint = new Vector3(posList[0].x, 0, posList[0].y);
                hasnewtarget = true;
                // StartMove reads newpoint only when there is no target, the hang area is
                // unlimited and the hero is in a copy map; otherwise the point stays flagged for
                // later.
                StartMove();
            }
            
        }
    }

    //设置追杀目标
    public void SetChaseKillTarget(ulong roleId)
    {
        if (sameMapHangType != SameMapHangType.SameMapHangType_Point)
        {
            changeAttackModeEndTime = Time.realtimeSinceStartup + changeAttackModeLastTime;
            return;
        }
        if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleId) && Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
        {
            Transform chaseRole = Singleton<MiracleData>.Instance.rolesModel[roleId];
            if (Vector2.Distance(new Vector2(chaseRole.position.x, chaseRole.position.z), new Vector2(myTrans.position.x, myTrans.position.z)) < chaseDis)
            {
                if (targetId == 0)
                {
                    // The mode and state are set before targetId so that Update's Chase branch
                    // starts planning on its next frame with state NONE.
                    sameMapHangType = SameMapHangType.SameMapHangType_Chase;
                    state = MiracleEnumType.PlayerMoveState.NONE;
                    targetId = roleId;
                    isRole = true;

                    ChangeAttackMode();
                }
                else
                {
                    chaseTargetId = roleId;
                }

            }
        }
    }

    /// <summary>
    /// Saves the current attack mode and opens a window of changeAttackModeLastTime seconds. Peace
    /// mode is switched to Self so the chased role can be hit; any other mode is sent again
    /// unchanged. Update sends oldAttackType back once the window ends.
    /// </summary>
    private void ChangeAttackMode()
    {
        oldAttackType = MiracleGameManager.Instance.AttackTypeMode;
        changeAttackModeEndTime = Time.realtimeSinceStartup + changeAttackModeLastTime;
        if (MiracleGameManager.Instance.AttackTypeMode == AttackType.AttackType_Peace)
        {
            SetChangeModeToServer(AttackType.AttackType_Self);
        }
        else
        {
            SetChangeModeToServer(oldAttackType);
        }
    }

    /// <summary>
    /// The zero check makes the restore happen at most once per window, whether Update or StopHang
    /// calls it first.
    /// </summary>
    private void ChangeAttackModeBack()
    {
        if (changeAttackModeEndTime != 0)
        {
            SetChangeModeToServer(oldAttackType);
            changeAttackModeEndTime = 0;
        }
    }

    private void SetChangeModeToServer(AttackType attackType)
    {
        CmdPKChangePKTypeReq req = new CmdPKChangePKTypeReq();
        // The enum is sent as its integer value in the request's uint field.
        req.type = (uint)(int)attackType;
        var data = Message<PKMessage>.Instance.GetData<CmdPKChangePKTypeReq>(req);
        NetClient.Instance.SendData(data,true);
    }

    /// <summary>
    /// 强制杀死目标
    /// </summary>
    public void ForceKillTarget(ulong id,bool isPlayer=false)
    {
        if (isPlayer)
        {
            if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(id))
            {
                targetId = id;
                isRole = true;
                state = MiracleEnumType.PlayerMoveState.NONE;
            }
        }
        else
        {
            if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)id))
            {
                targetId = id;
                state = MiracleEnumType.PlayerMoveState.NONE;
            }
        }
    }

    private void StopDothing()
    {
        // Update runs GotoTargetPoint only while this flag is true, so clearing it ends any
        // GoToTarget trip.
        Singleton<MiraclePlayerAutoDothing>.Instance.FindPath = false;
    }

    /// <summary>
    /// 停止挂机
    /// </summary>
    public void StopHang(){

        ChangeAttackModeBack();

        // Priority set 1 is installed here, while StartHang installs the current map's
        // attackPriorityId.
        Singleton<MiracleSkillLogic>.Instance.InitMapAttackPriority(1);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
        }
        lastCastTime = 0f;
        lastFindTime = 0f;
        isRole = false;
        // chaseTargetId is zeroed before targetId so the targetId setter cannot redirect the reset
        // to a pending chase role.
        chaseTargetId = 0;
        targetId = 0;
        sameMapHangType = SameMapHangType.SameMapHangType_Point;
        points.Clear();
        isEnterAtkArea = false;
        center = Vector3.zero;
        hasnewtarget = false;
        castSkill.curSkill = null;
        castSkill.hasCast = true;
        StopDothing();
        StopMove();
        this.enabled = false;
    }

	/// <summary>
	/// Same reset as StopHang, except that hanging stays on, the center and attack mode are kept
	/// and the component stays enabled.
	/// </summary>
	public void Clear(){
		lastCastTime = 0f;
		lastFindTime = 0f;
		isRole = false;
		chaseTargetId = 0;
		targetId = 0;
        sameMapHangType = SameMapHangType.SameMapHangType_Point;
        points.Clear();
        isEnterAtkArea = false;
        castSkill.curSkill = null;
        castSkill.hasCast = true;
        hasnewtarget = false;
        StopDothing();
        StopMove();
    }

    /// <summary>
    /// Rebuilds useSkills from the online hero's skill ids; ids without a SkillInfo are skipped.
    /// Transform skills, with animStateType from TRANSFORM_1 to TRANSFORM_8, are added only if the
    /// hero's auto-cast setting for its occupation lists them or the server reports the hero as
    /// transformed. All other skills are always added. Must run before GetBattleSkill can return
    /// anything; StartHang calls it.
    /// </summary>
    public void SortCurrentSkills(){
        useSkills.Clear();
        foreach(int skillid in Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys){
            SkillInfo s = InfoMgr<SkillInfo>.Instance.GetInfo(skillid);
            if (s != null)
            {//技能不为空
                //变身技能需要变身
                if ((int)s.animStateType >= (int)Proto.E_ANIM_STATE_TYPE.E_ANIM_STATE_TYPE_TRANSFORM_1 &&
                    (int)s.animStateType <= (int)Proto.E_ANIM_STATE_TYPE.E_ANIM_STATE_TYPE_TRANSFORM_8)
                {
                    //判断本地挂机设置
                    HashSet<int> skills = null;
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
                    {
                        skills = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                    }
                    if(skills!=null && skills.Contains(s.skillId))
                    {
                        useSkills.Add(s);
                    }//变身是否在变身状态
                    else if (Singleton<MiracleTransformerMessage>.Instance.m_IsServerTransformerIng)
                    {
                        useSkills.Add(s);
                    }
                }
                else
                {//普攻技能与buff技能
                    useSkills.Add(s);
                }
            }
        }
        // Ascending order by priority; for example, priorities 3, 1, 2 become 1, 2, 3. How that
        // order is used is decided inside GetCanCastSkillInfo.
        useSkills.Sort((SkillInfo s1, SkillInfo s2) => { return s1.priority.CompareTo(s2.priority); });
    }

    /// <summary>
	/// 计算中心点周围能到达的一个坐标点
	/// </summary>
	private void CalculatePath (Vector3 target)
    {
        NavMeshPath path = new NavMeshPath();
		target = Singleton<ToolHelper>.Instance.NavMeshHitPosition(target);
        if (NavMesh.CalculatePath(myTrans.position, target, 255, path))
        {
            // While hanging, a skill is picked before the range test because the test uses that
            // skill's distance.
            if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
            {
                //下一个技能变为null
                if (castSkill.curSkill == null || (castSkill.hasCast && !animatorController.IsInHardOn() && !animatorController.IsHorseOn()) )
                {
					castSkill.curSkill = GetBattleSkill();
					castSkill.hasCast = false;
                }
            }
            if (targetId != 0)
            {
                if (isRole)
                {
                    if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(targetId))
                    {
                        
						Transform target2 = Singleton<MiracleData>.Instance.rolesModel[targetId];
                        Vector2 v0 = new Vector2(myTrans.position.x, myTrans.position.z);
                        Vector2 v1 = new Vector2(target2.position.x, target2.position.z);
						// Skill distance is stored scaled: 30000 times 0.0001 gives 3 units.
						// Returning here keeps the old points queue, and AutoAttack clears it.
						if (castSkill.curSkill != null && Vector2.Distance(v0, v1) < castSkill.curSkill.distance * 0.0001f) {
							isEnterAtkArea = true;
							return;
						}
                    }
                    else
                    {
                        // The target's model is gone, so the target is dropped. The next planning
                        // pass in Update searches for a new one.
                        isRole = false;
                        targetId = 0;
                        return;
                    }
                }
                else
                {
                    if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)targetId))
                    {
                        Transform target1 = Singleton<MiracleData>.Instance.monstersModel[(uint)targetId];
                        
                        Vector2 v0 = new Vector2(myTrans.position.x, myTrans.position.z);
                        Vector2 v1 = new Vector2(target1.position.x, target1.position.z);
						if (castSkill.curSkill != null && Vector2.Distance(v0, v1) < castSkill.curSkill.distance * 0.0001f) {
							isEnterAtkArea = true;
							return;
						}
                    }
                    else
                    {
                        isRole = false;
                        targetId = 0;
                        return;
                    }
                }
            }
            points.Clear();
            bool isBreakPath = false;
            // This local shadows the center field: the corner limit below is measured from the
            // current position, not from the hang center.
            Vector2 center = new Vector2(myTrans.position.x, myTrans.position.z);
            // Corners are kept without a limit when the hang area is unlimited, when a chase or
            // return is running, or when not hanging at all.
            if (((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea == 0 || sameMapHangType != SameMapHangType.SameMapHangType_Point || !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang))
            {
                for (int i = 0; i < path.corners.Length; i++)
                {
                    Vector2 corner = new Vector2(path.corners[i].x, path.corners[i].z);
                    points.Enqueue(path.corners[i]);
                }
            }
            else
            {
                for (int i = 0; i < path.corners.Length; i++)
                {
                    Vector2 corner = new Vector2(path.corners[i].x, path.corners[i].z);
                    // A single corner farther than radius from the current position rejects the
                    // whole path. For example, with radius 10 and corners at 3 and 12 units, the
                    // second corner sets isBreakPath, the queue is emptied and the target is
                    // dropped.
                    if (Vector2.Distance(center, corner) > radius)
                    {
                        isBreakPath = true;
                        break;
                    }
                    else
                    {
                        points.Enqueue(path.corners[i]);
                    }
                }
            }
            if (isBreakPath)
            {
                points.Clear();
                isRole = false;
                targetId = 0;
            }
            else
            {
                // The walk animation is not switched on during the hard state; Update sets it
                // again once movement runs.
                state = MiracleEnumType.PlayerMoveState.MOVE;
                if (!animatorController.IsInHardOn()) {
                    animatorController.Walk = true;
                }
            }
        }
    }
    /// <summary>
    /// Delegates to the skill controller with the sorted useSkills list; null means no skill can be
    /// cast now.
    /// </summary>
    private SkillInfo GetBattleSkill()
    {
        return skillController.GetCanCastSkillInfo(useSkills);
    }

    /// <summary>
    /// Used when no target exists, the hang area is unlimited and the hero is outside copy maps. It
    /// sorts the current map's monster spawn list in place by XZ distance from the player and
    /// returns the nearest spawn point at height 0. An empty list returns the player's own
    /// position, which StartMove treats as already arrived. It also sets state to WAIT.
    /// </summary>
    private  Vector3 FindNearestMonsterArea()
    {
        state = MiracleEnumType.PlayerMoveState.WAIT;
        MapInfo mapInfo = InfoMgr<MapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
        if (mapInfo.monsDatas.Count > 0)
        {
            mapInfo.monsDatas.Sort((MonsData d1, MonsData d2) => {
                Vector2 v0 = new Vector2(myTrans.position.x, myTrans.position.z);
                Vector2 v1 = new Vector2(d1.pox, d1.poy);
                Vector2 v2 = new Vector2(d2.pox, d2.poy);
                if (Vector2.Distance(v0, v1) > Vector2.Distance(v0, v2))
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            });
            return new Vector3(mapInfo.monsDatas[0].pox, 0, mapInfo.monsDatas[0].poy);
        }
        return myTrans.position;
    }

    //一次只选取一个目标
    private ulong FindNearestTarget()
    {
        if (skillController == null)
        {//技能控制器为空
            return 0;
        }
        // Any search leaves attack state, so AutoAttack does not run again until a new approach
        // finishes.
        isEnterAtkArea = false;
        //优先级：选中的自己玩家->选中的其他玩家->选中的精英->选中的boss->选中的怪物
        targetLists.Clear();
        AttackTarget selectedTarget = skillController.Target;
        
        //查找玩家目标
        if (MiracleGameManager.Instance.AttackTypeMode != AttackType.AttackType_Peace)
        {
            foreach (var target in Singleton<MiracleData>.Instance.rolesModel)
            {
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(target.Key) && Singleton<MiracleData>.Instance.roles[target.Key].CurHp > 0)
                {
                    MiracleNetRole role = Singleton<MiracleData>.Instance.roles[target.Key];
                    if (Singleton<MiracleSkillLogic>.Instance.IsCanAttack(role))
                    {
                        int pri = Singleton<MiracleSkillLogic>.Instance.netPlayerPriority;
                        if (selectedTarget != null && selectedTarget.isRole && selectedTarget.id == target.Key)
                        {
                            pri = Singleton<MiracleSkillLogic>.Instance.selectedNetPlayerPriority;
                        }
                        AttackTarget at = new AttackTarget();
                        at.id = target.Key;
                        at.isRole = true;
                        at.priority = pri;
                        at.targetTrans = target.Value;
                        at.skillTargetType = MiracleEnumType.SkillTargetType.Player;
                        targetLists.Add(at);
                    }
                }
            }
        }
        //查找怪物目标
        if (Singleton<MiracleData>.Instance.monsters.Count > 0)
        {
            
            foreach (var target in Singleton<MiracleData>.Instance.monstersModel)
            {
                int pri = Singleton<MiracleSkillLogic>.Instance.monsterPriority;
                if (Singleton<MiracleData>.Instance.monsters.ContainsKey(target.Key) && Singleton<MiracleData>.Instance.monsters[target.Key].CurHp > 0)
                {
                    MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[target.Key];
                    if (monster != null)
                    {
                        // Monsters are excluded when flagged god, when on the hero's own camp in
                        // Camp mode, when owned by the hero, when their owner is a role that
                        // IsCanAttack rejects, or when unselectable, including disableAvoid while
                        // hanging.
                        if (monster.god)
                        {
                            //神圣目标
                            continue;
                        }
                        else if (MiracleGameManager.Instance.AttackTypeMode == AttackType.AttackType_Camp && Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == monster.camp)
                        {
                            //阵营目标
                            continue;
                        }

                        if (monster.mercenaryOwner != null)
                        {
                            if (monster.mercenaryOwner.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                            {
                                continue;//自己的宠物不攻击
                            }else if(Singleton<MiracleData>.Instance.roles.ContainsKey(monster.mercenaryOwner.roleId)){
                                MiracleNetRole role = Singleton<MiracleData>.Instance.roles[monster.mercenaryOwner.roleId];
                                if (!Singleton<MiracleSkillLogic>.Instance.IsCanAttack(role))
                                {
                                    continue;//非攻击对象宠物不攻击
                                }
                            }
                        }
                        
                        MonsterInfo minfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                        if (minfo != null)
                        {
                            if (monster.isDisSelect || minfo.isCannotSelect != 0 || Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang && minfo.disableAvoid!=0)
                            {
                                //不可选择或者挂机不可选择目标
                                continue;
                            }
                            // Monster type sets the priority: 2 elite, 3 or 6 boss, 8 mercenary,
                            // anything else monster. The currently selected monster uses the
                            // selected variant of each priority. If no MonsterInfo is found, the
                            // monster is still added with monsterPriority.
                            if (selectedTarget != null && !selectedTarget.isRole && selectedTarget.id == target.Key)
                            {
                                if (minfo.type == 2)
                                {
                                    pri = Singleton<MiracleSkillLogic>.Instance.selectedElitePriority;
                                }
                                else if (minfo.type == 3 || minfo.type == 6)
                                {
                                    pri = Singleton<MiracleSkillLogic>.Instance.selectedBossPriority;
                                }
                                else if (minfo.type == 8)
                                {
                                    pri = Singleton<MiracleSkillLogic>.Instance.selectedMercenaryPriority;
                                }
                                else
                                {
                                    pri = Singleton<MiracleSkillLogic>.Instance.selectedMonsterPriority;
                                }
                            }
                            else
                            {
                                if (minfo.type == 2)
                                {
                                    pri = Singleton<MiracleSkillLogic>.Instance.elitePriority;
                                }
                                else if (minfo.type == 3 || minfo.type == 6)
                                {
                                    pri = Singleton<MiracleSkillLogic>.Instance.bossPriority;
                                }
                                else if (minfo.type == 8)
                                {//宠物找主人优先级最低
                                    pri = Singleton<MiracleSkillLogic>.Instance.mercenaryPriority;
                                }
                                else
                                {
                                    pri = Singleton<MiracleSkillLogic>.Instance.monsterPriority;
                                }
                            }

                        }
                    }
                    {
                        AttackTarget at = new AttackTarget();
                        at.id = target.Key;
                        at.isRole = false;
                        at.priority = pri;
                        at.targetTrans = target.Value;
                        at.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                        targetLists.Add(at);
                    }

                }
            }
        }
        // The comparer is a shared singleton, so the player position must be stored before each
        // sort; otherwise ties would be broken by distance from a stale position.
        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.m_player != null)
        {
            AttackTargetComparer.Instance.mainCharacterPos = new Vector2(MiracleGameManager.Instance.m_player.position.x, MiracleGameManager.Instance.m_player.position.z);
        }
        targetLists.Sort(AttackTargetComparer.Instance);

        ulong retid = 0;
        NavMeshHit hit;
        // Walks the sorted list in order. NavMesh.Raycast returns true when the straight line is
        // blocked. A blocked role is skipped; a blocked monster whose isObstuct is 0 is remembered
        // in retid and still goes through the area checks below.
        for (int i = 0; i < targetLists.Count; i++)
        {//循环能攻击的对象列表
            if (targetLists[i].targetTrans == null)
            {
                continue;
            }
            if (NavMesh.Raycast(myTrans.position, targetLists[i].targetTrans.position, out hit, 255))
            {//不可见目标不选择
                if (targetLists[i].isRole)
                {
                    continue;
                }
                else
                {
                    uint cid = (uint)targetLists[i].id;
                    if (Singleton<MiracleData>.Instance.monsters.ContainsKey(cid))
                    {
                        MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[cid];
                        if (monster != null)
                        {
                            MonsterInfo minfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                            if (minfo.isObstuct == 0)
                            {
                                retid = targetLists[i].id;
                                isRole = targetLists[i].isRole;
                            }
                        }
                    }
                }
            }
            //同场景挂机范围限制
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea == 0)
            {
                isRole = targetLists[i].isRole;
                return targetLists[i].id;
            }
            else if (Proto.HangArea.HangArea_SameScreen == Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea)
            {
                var trans = targetLists[i].targetTrans;
                Vector2 pos2 = new Vector2(trans.position.x,trans.position.z);
                Vector2 cen2 = new Vector2(center.x,center.z);
                if (Vector2.Distance(pos2, cen2) <= radius)
                {
                    isRole = targetLists[i].isRole;
                    return targetLists[i].id;
                }
            }
        }
        // Reached when no candidate passed; isRole is reset so that a zero targetId never points
        // at the role tables.
        if (retid == 0)
        {
            isRole = false;
        }
        return retid;
    }

    /// <summary>
    /// Reused by every FindNearestTarget call and cleared at its start.
    /// </summary>
    private List<AttackTarget> targetLists = new List<AttackTarget>();
    
    /// <summary>
    /// Marks the hero as hanging and installs the map's attack priorities. The hang session is set
    /// up, and the component enabled, only when IsHangTemp is also set; with IsHangTemp off, only
    /// IsHang changes. State WAIT makes Update's Point branch look for a target on its next check.
    /// A held joystick is released so it does not fight the auto movement.
    /// </summary>
    public void StartHang()
    {
        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.MapInfo != null)
        {
            Singleton<MiracleSkillLogic>.Instance.InitMapAttackPriority(MiracleGameManager.Instance.MapInfo.attackPriorityId);
        }
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = true;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHangTemp)
        {
            // Start is called directly because the component may not have run it yet; its isInit
            // guard makes repeated calls harmless.
            Start();
            moveController.Stop();

            SortCurrentSkills();

            this.enabled = true;
            MiracleGameManager.Instance.Startmovetime = Time.realtimeSinceStartup;
            center = myTrans.position;
            // ConstData 12 divided by 10000 gives the hang radius, for example 80000 gives 8
            // units. center is captured on the same frame, so the radius is measured from where
            // hanging began.
            radius = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(12).constdata) / 10000f;
            state = MiracleEnumType.PlayerMoveState.WAIT;

        }
        if (MiracleGameManager.Instance.IsUseJoyStick && MiracleGameManager.Instance.GameUI.m_UIJoyArea.joystick.bool_InJoy)
        {
            MiracleGameManager.Instance.GameUI.m_UIJoyArea.joystick.OnPress(false);
        }
    }

    /// <summary>
    /// Chooses where to walk when there is no target. In copy maps with an unlimited area it uses
    /// the server's search point if one is waiting; otherwise it requests one and stays put until
    /// the reply arrives. Outside copy maps it heads for the nearest monster spawn. Within 0.3
    /// units it simply waits. With a SameScreen area it only walks back to center after leaving
    /// radius. A current target is handed to MoveToTransTarget.
    /// </summary>
    private void StartMove()
    {
        if (targetId == 0)
        {//无目标
            if ((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea == 0)
            {//不限制区域
                Vector3 pos = myTrans.position;
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsInCopyMap)
                {

                    if (hasnewtarget)
                    {
                        hasnewtarget = false;
                        pos = newpoint;
                    }
                    else
                    {
                        // pos stays at the current position, so the 0.3 check below sets WAIT; the
                        // reply handler calls StartMove again with the new point.
                        RequestNextPoint();
                    }
                }
                else
                {
                    pos = FindNearestMonsterArea();
                }
                if (Singleton<ToolHelper>.Instance.CalculateDistance(pos, myTrans.position) < 0.3f)
                {
                    state = MiracleEnumType.PlayerMoveState.WAIT;
                }
                else
                {
                    CalculatePath(pos);
                }
            }
            else if (Proto.HangArea.HangArea_SameScreen == Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea)
            {//本场景限制
                Vector2 pos2 = new Vector2(myTrans.position.x, myTrans.position.z);
                Vector2 cen2 = new Vector2(center.x, center.z);
                if (Vector2.Distance(pos2, cen2) > radius)
                {
                    CalculatePath(center);
                }
            }
        }
        else
        {//有挂机目标
            MoveToTransTarget();
        }
    }

    /// <summary>
    /// Re-paths toward the current target's live position. A role is followed only while alive. A
    /// dead monster triggers an immediate new search and StartMove. A missing monster triggers a
    /// search at most every 1.5 s.
    /// </summary>
    private void MoveToTransTarget()
    {//目标可移动的路径导航
        if (isRole)
        {
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(targetId))
            {
                MiracleNetRole role = Singleton<MiracleData>.Instance.roles[targetId];
                if (role.CurHp > 0)
                {
                    Transform target2 = Singleton<MiracleData>.Instance.rolesModel[targetId];                    
                    Vector3 targetPos = target2.position;
                    CalculatePath(targetPos);
                }
            }
        }
        else
        {
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)targetId))
            {
                MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[(uint)targetId];
                if (monster.CurHp > 0)
                {
                    Transform target1 = Singleton<MiracleData>.Instance.monstersModel[(uint)targetId];
                    Vector3 targetPos = target1.position;
                    MonsterInfo minfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                    // For monsters marked with isObstuct 1, the destination is moved to the
                    // nearest NavMesh point within 10 units; if none is found, the raw position is
                    // used, and CalculatePath snaps it again.
                    if (minfo.isObstuct == 1)
                    {
                        NavMeshHit hit;
                        if(NavMesh.SamplePosition(targetPos, out hit, 10f, 255))
                        {
                            targetPos = hit.position;
                        }
                        
                    }
                    CalculatePath(targetPos);
                }
                else
                {
                    targetId = FindNearestTarget();
                    StartMove();
                }
            }
            else
            {
                if (Time.realtimeSinceStartup - lastFindTime > 1.5f)
                {
                    lastFindTime = Time.realtimeSinceStartup;
                    targetId = FindNearestTarget();
                    StartMove();
                }
            }
        }
    }

    /// <summary>
    /// Does nothing in WAIT or NONE, so repeated calls send only one stop. Otherwise it stops
    /// walking and sends the current XZ position as the final move target.
    /// </summary>
    private void StopMove()
    {
        if (this.state == MiracleEnumType.PlayerMoveState.WAIT || this.state == MiracleEnumType.PlayerMoveState.NONE)
        {//等待与无状态 不发送
            return;
        }
        state = MiracleEnumType.PlayerMoveState.WAIT;
        animatorController.Walk = false;
        
		//同步停止挂机位置信息到server
		//停止挂机，同步位置信息到服务器
		sync.NextPos = new Vector2 (this.transform.position.x,this.transform.position.z);
		SynchroPositionToServer (sync.NextPos);
    }

    //挂机同步间隔
    private float interval = 0f;

    /// <summary>
    /// Sends at most one move report every 0.3 s. It measures the unsigned angle between the facing
    /// and the direction to the point, builds a local offset (sin, 0, cos) of length
    /// sync.targetdis, and reports that point in world space. For example, when facing the point
    /// the angle is 0, so the report is targetdis straight ahead. On the last leg, once within
    /// distance of the end point, the exact end point is sent instead.
    /// </summary>
    private void SynchroPosition(Vector3 point,bool last=false)
    {//0.3s同步一次
        if(Time.realtimeSinceStartup - interval >= 0.3f)
        {
            interval = Time.realtimeSinceStartup;
            Vector3 direction = point - transform.position;
            float rotation = Vector3.Angle(direction, transform.forward);
            Vector3 localdir = new Vector3(Mathf.Sin(rotation * Mathf.Deg2Rad), 0, Mathf.Cos(rotation * Mathf.Deg2Rad));
            var temp = transform.TransformPoint(localdir.normalized * sync.targetdis);
            sync.NextPos = new Vector2(temp.x, temp.z);
            if (last && Vector2.Distance(new Vector2(point.x, point.z), new Vector2(transform.position.x, transform.position.z)) < distance)
            {
                sync.NextPos = new Vector2(point.x, point.z);
            }
            SynchroPositionToServer(sync.NextPos);
        }
    }

    /// <summary>
    /// Converts the client XZ position to server coordinates and sends it as the requested
    /// destination. StopMove and SynchroPosition both report through here.
    /// </summary>
    private void SynchroPositionToServer(Vector2 c)
    {
        //挂机同步距离
        Vector2 clientReq = Singleton<ToolHelper>.Instance.Client2ServerLocation(c);
        CmdMapRoleMoveReq req = new CmdMapRoleMoveReq();
        req.clientdstPosX = clientReq.x;
        req.clientdstPosY = clientReq.y;
        byte[] data = Message<RoleMoveMessage>.Instance.GetData<CmdMapRoleMoveReq>(req);
        NetClient.Instance.SendData(data,true);
    }
    
    private void StartMove(Transform trans)
    {
        isEnterAtkArea = false;
        // Uses full 3D distance, unlike most checks in this class, which use XZ only. Within
        // distance, the character faces the target and is put into attack state without moving.
        if (Vector3.Distance(trans.position, myTrans.position) <= distance)
        {
            myTrans.LookAt(trans);
            isEnterAtkArea = true;
        }
        else
        {
            if (!animatorController.IsCanMove())
            {
                StartMove(trans);
            }
            else
            {
                CalculatePath(trans.position);
            }
        }
    }

    /// <summary>
    /// Turns the source to face the target on the horizontal plane only. The zero check avoids
    /// setting a zero forward vector when both stand on the same XZ point.
    /// </summary>
    private void FightLookatTarget(Transform source, Transform target, bool turn)
    {

        if (turn && null != source && null != target)
        {
            Vector2 tareget2 = new Vector2(target.position.x, target.position.z);
            Vector2 source2 = new Vector2(source.position.x, source.position.z);
            Vector2 look2 = tareget2 - source2;
            if (look2 != Vector2.zero)
            {
                source.forward = new Vector3(look2.x, 0, look2.y);
            }
        }
    }

    /// <summary>
    /// Runs at most every 0.05 s, only while alive and in attack state. It clears any queued path
    /// and enters WAIT, then checks that the target still exists and is alive. It picks a skill if
    /// needed, dismounts first, and if the target has moved beyond autoSkillDistance it leaves
    /// attack state and re-approaches through StartMove. Otherwise it casts either the normal
    /// attack or the chosen skill.
    /// </summary>
    private void AutoAttack()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {//本人死亡时不能进行攻击
            return;
        }
        if (!isEnterAtkArea)
        {//进入了攻击范围
            return;
        }
        if (Time.realtimeSinceStartup - lastCastTime < 0.05f)
        {
            return;
        }
        lastCastTime = Time.realtimeSinceStartup;
        points.Clear();
        state = MiracleEnumType.PlayerMoveState.WAIT;
        if (isRole)
        {//查找攻击对象

            if (Singleton<MiracleData>.Instance.roles.ContainsKey(targetId))
            {
                MiracleNetRole role = Singleton<MiracleData>.Instance.roles[targetId];
                if (role != null)
                {
                    if (role.isHeroDie)
                    {
                        isEnterAtkArea = false;
                        return;
                    }

                    // A new skill is picked only once the previous one was cast and the animator
                    // is free; otherwise the pending skill is kept and tried again.
                    if (castSkill.curSkill == null || (castSkill.hasCast && !animatorController.IsInHardOn() && !animatorController.IsHorseOn()))
                    {
                        castSkill.curSkill = GetBattleSkill();
                        castSkill.hasCast = false;
                    }

                    if (castSkill.curSkill != null) {
                        // While mounted, a dismount is requested and the cast waits for a later
                        // call. This role branch has no one-second throttle, unlike the monster
                        // branch.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount) {

                            MiracleGameManager.Instance.OnMount (false);
                            return;
                        }
                        Transform target2 = Singleton<MiracleData>.Instance.rolesModel[targetId];
                        Vector2 v0 = new Vector2(this.transform.position.x, this.transform.position.z);
                        Vector2 v1 = new Vector2(target2.position.x, target2.position.z);
                        // autoSkillDistance uses the same 0.0001 scaling; for example 25000 means
                        // the target must stay within 2.5 units.
                        if (Vector2.Distance(v0, v1) > castSkill.curSkill.autoSkillDistance * 0.0001f)
                        {
                            isEnterAtkArea = false;
                            //转移攻击线程
                            StartMove();
                            return;
                        }
                        if (null == skillController)
                        {
                            skillController = MiracleGameManager.Instance.MainCharacterSkillController;
                        }
                        if (castSkill.curSkill.icon.Equals(baseSkill, StringComparison.Ordinal))
                        {
                            skillController.CastNormalAttack();
                            castSkill.hasCast = true;
                        }
                        else
                        {
                            if (skillController != null)
                            {
                                //目标判断
                                if (skillController.Target == null || skillController.Target.id != targetId)
                                {
                                    AttackTarget t = new AttackTarget();
                                    t.id = targetId;
                                    t.isRole = true;
                                    t.priority = Singleton<MiracleSkillLogic>.Instance.netPlayerPriority;
                                    t.targetTrans = target2;
                                    t.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                                    skillController.Target = t;
                                }
                            }
                            FightLookatTarget(myTrans, target2, true);
                            //释放技能
                            if (MiracleGameManager.Instance.IsUseJoyStick)
                            {
                                var skillui = MiracleGameManager.Instance.GameUI.m_UISkill;

                                //位置判断
                                var list = skillui.skillBtns;
                                // The button is found by skill id. If no button matches, the first
                                // button is used, so this path needs at least one skill button.
                                // Outside joystick mode, hasCast is not set in this branch, so the
                                // same skill stays pending.
                                var btn = list.Find((GameObject temp) =>
                                {
                                    MiracleUISkillBtnInfo info = temp.GetComponent<MiracleUISkillBtnInfo>();
                                    return info.skillID == castSkill.curSkill.skillId;
                                });

                                if(btn == null)
                                {
                                    btn = skillui.skillBtns[0];
                                }
                                skillui.TriggerSkill(btn);
                                castSkill.hasCast = true;
                            }
                        }
                    }
                }
            }
            else
            {
                isEnterAtkArea = false;
                return;
            }
        }
        else
        {
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)targetId))
            {
                MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[(uint)targetId];
                if (monster != null)
                {
                    MonsterInfo minfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                    if (minfo != null)
                    {
                        // A type 8 target is dropped so that the next FindNearestTarget, which
                        // gives type 8 the mercenary priority, can choose again.
                        if (minfo.type == 8)
                        {//攻击目标是宠物自动寻找主人
                            isEnterAtkArea = false;
                            isRole = false;
                            targetId = 0;
                            return;
                        }
                    }
                }
                if (monster.isMonsterDie)
                {
                    isEnterAtkArea = false;
                    return;
                }

                if (castSkill.curSkill == null || (castSkill.hasCast && !animatorController.IsInHardOn() && !animatorController.IsHorseOn()))
                {
                    castSkill.curSkill = GetBattleSkill();
					castSkill.hasCast = false;
                }

                if (castSkill.curSkill != null)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
                    {
						// Dismount requests are limited to one per second while the cast waits.
						if (Time.realtimeSinceStartup - lastRequestMountTime > 1) {
							lastRequestMountTime = Time.realtimeSinceStartup;
							MiracleGameManager.Instance.OnMount (false);
						}
                        return;
                    }
                    Transform monsterTranstrans2 = Singleton<MiracleData>.Instance.monstersModel[(uint)targetId];
                    Vector2 v0 = new Vector2(this.transform.position.x, this.transform.position.z);
                    Vector2 v1 = new Vector2(monsterTranstrans2.transform.position.x, monsterTranstrans2.transform.position.z);
                    if (Vector2.Distance(v0, v1) > castSkill.curSkill.autoSkillDistance * 0.0001f)
                    {
                        isEnterAtkArea = false;
                        //转移攻击线程
                        StartMove();
                        return;
                    }
                    if (null == skillController)
                    {
                        skillController = MiracleGameManager.Instance.MainCharacterSkillController;
                    }
                    if (castSkill.curSkill.icon.Equals(baseSkill, StringComparison.Ordinal))
                    {
                        skillController.CastNormalAttack();
						castSkill.hasCast = true;
                    }
                    else
                    {
                        if (skillController != null)
                        {
                            //目标判断
                            if (skillController.Target == null || skillController.Target.id != targetId)
                            {
                                AttackTarget t = new AttackTarget();
                                t.id = targetId;
                                t.isRole = false;
                                t.priority = Singleton<MiracleSkillLogic>.Instance.monsterPriority;

                                t.targetTrans = monsterTranstrans2;
                                t.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                                skillController.Target = t;
                            }
                        }
                        FightLookatTarget(myTrans, monsterTranstrans2, true);
                        //释放技能
                        if (MiracleGameManager.Instance.IsUseJoyStick)
                        {
                            var skillui = MiracleGameManager.Instance.GameUI.m_UISkill;

                            //位置判断
                            var list = skillui.skillBtns;
                            var btn = list.Find((GameObject temp) =>
                            {
                                MiracleUISkillBtnInfo info = temp.GetComponent<MiracleUISkillBtnInfo>();
                                return info.skillID == castSkill.curSkill.skillId;
                            });
                            if (btn == null)
                            {
                                btn = skillui.skillBtns[0];
                            }

                            skillui.TriggerSkill(btn);
							castSkill.hasCast = true;
                        }
                    }
                }
            }
            else
            {
                isEnterAtkArea = false;
            }
        }
    }

    /// <summary>
    /// Switches to returning to center. lastFindTime = 0 lets the ChaseBack branch path to center
    /// on its very next frame instead of waiting two seconds.
    /// </summary>
    private void ChangeHangTypeToChaseBack()
    {
        sameMapHangType = SameMapHangType.SameMapHangType_ChaseBack;
        state = MiracleEnumType.PlayerMoveState.WAIT;
        lastFindTime = 0;
    }
    
    /// <summary>
    /// Per-frame driver. Nothing runs while the hero is dead or the animator is in the hard state.
    /// While hanging it restores the attack mode when its window ends, then either attacks or
    /// advances the current same-map mode. While not hanging it clears target state, and it runs
    /// the GoToTarget walk while FindPath is set.
    /// </summary>
    void Update()
    {
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
		{//本人死亡时不能进行移动
			return;
		}
        // The null check fetches the animator and still lets this frame continue; the hard-state
        // check applies from the next frame on.
        if (null == animatorController) {
			animatorController = myTrans.GetComponent<MiraclePlayerAnimatorController>();

		}
		else if(animatorController.IsInHardOn())
		{
			return;
		}

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {//挂机
            // The zero check keeps the restore from firing when no attack-mode change is pending.
            if ((Time.realtimeSinceStartup > changeAttackModeEndTime) && changeAttackModeEndTime != 0)
            {
                ChangeAttackModeBack();
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHangTemp)
            {//临时挂机
                if (isEnterAtkArea)
                {
                    AutoAttack();

                }else{
                    // Point mode, re-checked every 0.5 s. With a SameScreen area, drifting farther
                    // than chaseDis from center starts ChaseBack. When idle, it re-paths to a live
                    // target or searches for a new one. While moving with a target, it refreshes
                    // the path so it follows the target's motion.
                    if (sameMapHangType == SameMapHangType.SameMapHangType_Point)
                    {//同一场景移动
                        if (Time.realtimeSinceStartup - lastFindTime > 0.5f)
                        {//0.5秒查找一次
                            lastFindTime = Time.realtimeSinceStartup;
                            //判断是不是距离挂机点超过距离 
                            if ((Proto.HangArea.HangArea_SameScreen == Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea))
                            {
                                if (Vector2.Distance(new Vector2(myTrans.position.x, myTrans.position.z), new Vector2(center.x, center.z)) > chaseDis)
                                {
                                    ChangeHangTypeToChaseBack();
                                    return;
                                }
                            }
                            if (state == MiracleEnumType.PlayerMoveState.WAIT || this.state == MiracleEnumType.PlayerMoveState.NONE)
                            {//等待或则无状态时
                                if (isRole)
                                {
                                    if (Singleton<MiracleData>.Instance.roles.ContainsKey(targetId))
                                    {
                                        MiracleNetRole role = Singleton<MiracleData>.Instance.roles[targetId];
                                        if (role.CurHp > 0)
                                        {
                                            Transform target2 = Singleton<MiracleData>.Instance.rolesModel[targetId];
                                            CalculatePath(target2.position);
                                        }
                                        else
                                        {
                                            isEnterAtkArea = false;
                                            targetId = FindNearestTarget();
                                            StartMove();
                                        }

                                    }
                                    else
                                    {
                                        targetId = FindNearestTarget();
                                        StartMove();
                                    }
                                }
                                else
                                {
                                    if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)targetId))
                                    {
                                        MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[(uint)targetId];
                                        if (monster.CurHp > 0)
                                        {
                                            Transform target1 = Singleton<MiracleData>.Instance.monstersModel[(uint)targetId];
                                            CalculatePath(target1.position);
                                        }
                                        else
                                        {
                                            isEnterAtkArea = false;
                                            targetId = FindNearestTarget();
                                            StartMove();
                                        }
                                    }
                                    else
                                    {
                                        targetId = FindNearestTarget();
                                        StartMove();
                                    }
                                }
                            }
                            if (state == MiracleEnumType.PlayerMoveState.MOVE && animatorController.IsCanMove() && targetId != 0)
                            {//对象移动
                                MoveToTransTarget();
                            }
                        }
                        // Per-frame walking toward the front waypoint; the same pattern repeats in
                        // the Chase, ChaseBack and GoToTarget branches.
                        if (state == MiracleEnumType.PlayerMoveState.MOVE && animatorController.IsCanMove())
                        {
                            if (points.Count == 0)
                            {
                                state = MiracleEnumType.PlayerMoveState.WAIT;
                                return;
                            }
                            Vector3 p = points.Peek();
                            //攻击普通状态判定的距离是不一样的
                            float nadis = distance;
                            // On the last waypoint with a skill chosen, arrival uses the skill
                            // range instead of distance, so the walk ends at casting range. For
                            // example, a skill distance of 20000 stops 2 units short of the final
                            // corner.
                            if (castSkill.curSkill != null)
                            {
                                if (points.Count == 1)
                                {
                                    nadis = castSkill.curSkill.distance * 0.0001f;
                                }
                            }
                            if (Singleton<ToolHelper>.Instance.CalculateDistance(p, myTrans.position) <= nadis)
                            {
                                // startpoint is reset on every arrival because SameDirector
                                // measures progress along the current leg from there.
                                points.Dequeue();
                                startpoint = myTrans.position;
                                if (points.Count > 0)
                                {
                                    state = MiracleEnumType.PlayerMoveState.CORNER;
                                }
                                else
                                {
                                    StopMove();
                                    isEnterAtkArea = true;
                                }
                            }
                            else
                            {
                                animatorController.Walk = true;
                                SynchroPosition(p, points.Count == 1);
                                // SameDirector is false once the character has passed p. In that
                                // case it does not walk back but turns toward the next corner, or
                                // stops and attacks if none is left.
                                if (SameDirector(startpoint, p))
                                {
                                    if ((p - startpoint) != Vector3.zero)
                                    {
                                        myTrans.forward = p - startpoint;
                                    }
                                    // Translate in local space along the forward just set, so each
                                    // frame moves MoveSpeed times deltaTime toward p.
                                    myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                                    MiracleGameManager.Instance.StartMount();
                                }
                                else
                                {
                                    //回归原地
                                    if (points.Count > 0)
                                    {
                                        state = MiracleEnumType.PlayerMoveState.CORNER;
                                    }
                                    else
                                    {
                                        StopMove();
                                        isEnterAtkArea = true;
                                    }
                                }
                                MiracleGameManager.Instance.DetectItem();
                            }
                        }
                        else if (state == MiracleEnumType.PlayerMoveState.CORNER)
                        {
                            // Turns instantly to face the next corner. q1 is the current yaw and
                            // q2 the target yaw; rotateOn picks the shorter direction and dis the
                            // shorter angle. For example, q1 350 and q2 10 give a difference of
                            // 340, so the turn is about up by 360 - 340 = 20, ending at 10. q1 30
                            // and q2 10 give a turn of 20 about down.
                            Vector3 nextp = myTrans.position;
                            if (points.Count > 0)
                            {
                                nextp = points.Peek();
                            }
                            Vector3 director = new Vector3(nextp.x, 0, nextp.z) - new Vector3(myTrans.position.x, 0, myTrans.position.z);
                            if (director != Vector3.zero)
                            {
                                Quaternion turn = Quaternion.LookRotation(director);
                                Vector3 rotateOn = Vector3.up;
                                float q1 = myTrans.rotation.eulerAngles.y;
                                float q2 = turn.eulerAngles.y;
                                if (q1 - q2 > 0)
                                {
                                    if (q1 - q2 < 180)
                                    {
                                        rotateOn = Vector3.down;
                                    }
                                }
                                else
                                {
                                    if (q1 - q2 < -180)
                                    {
                                        rotateOn = Vector3.down;
                                    }
                                }
                                float dis = Mathf.Abs(q1 - q2);
                                dis = dis > 180 ? 360 - dis : dis;
                                myTrans.RotateAround(myTrans.position, rotateOn, dis);
                                // The state returns to MOVE right after the turn, so the next
                                // frame continues through the MOVE branch.
                                state = MiracleEnumType.PlayerMoveState.MOVE;
                                if (!animatorController.IsCanMove())
                                {
                                    return;
                                }
                                if (SameDirector(startpoint, nextp))
                                {
                                    // Within corDistance of the corner, the character only stops
                                    // the walk animation and waits for the MOVE branch to register
                                    // the arrival.
                                    if (Singleton<ToolHelper>.Instance.CalculateDistance(nextp, myTrans.position) > sync.corDistance)
                                    {
                                        SynchroPosition(nextp, points.Count == 1);
                                        animatorController.Walk = true;
                                        myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                                        MiracleGameManager.Instance.StartMount();
                                        MiracleGameManager.Instance.DetectItem();
                                    }
                                    else
                                    {
                                        animatorController.Walk = false;
                                    }
                                }
                                else
                                {
                                    // The corner already lies behind the character, so it is
                                    // dropped without being walked to.
                                    points.Dequeue();
                                    startpoint = myTrans.position;
                                }
                            }
                            else
                            {
                                state = MiracleEnumType.PlayerMoveState.MOVE;
                            }
                        }
                    }
                    else if (sameMapHangType == SameMapHangType.SameMapHangType_Chase)
                    {
                        if (Singleton<MiracleData>.Instance.roles.ContainsKey(targetId))
                        {
                            MiracleNetRole role = Singleton<MiracleData>.Instance.roles[targetId];
                            if (role == null || role.CurHp <= 0 || role.isHeroSafe)
                            {
                                //死亡和进入安全区直接开始返回原来中心点
                                if (Vector2.Distance(new Vector2(myTrans.position.x, myTrans.position.z), new Vector2(center.x, center.z)) > chaseDis)
                                {
                                    ChangeHangTypeToChaseBack();
                                }
                                else
                                {
                                    sameMapHangType = SameMapHangType.SameMapHangType_Point;
                                }
                                
                                targetId = 0;
                                isRole = false;
                                return;
                            }
                        }
                        else
                        {
                            if (Vector2.Distance(new Vector2(myTrans.position.x, myTrans.position.z), new Vector2(center.x, center.z)) > chaseDis)
                            {
                                ChangeHangTypeToChaseBack();
                            }
                            else
                            {
                                sameMapHangType = SameMapHangType.SameMapHangType_Point;
                            }

                            targetId = 0;
                            isRole = false;
                            return;
                        }

                        if (Time.realtimeSinceStartup - lastFindTime > 2f)
                        {//2秒查找一次

                            lastFindTime = Time.realtimeSinceStartup;
                            // Leash check: leaving chaseDis of center ends the chase even while
                            // the role is still alive.
                            if (Vector2.Distance(new Vector2(myTrans.position.x, myTrans.position.z), new Vector2(center.x, center.z)) > chaseDis)
                            {
                                ChangeHangTypeToChaseBack();
                                targetId = 0;
                                isRole = false;
                                return;
                            }
                            if (state == MiracleEnumType.PlayerMoveState.WAIT || this.state == MiracleEnumType.PlayerMoveState.NONE)
                            {//等待或则无状态时
                                if (Singleton<MiracleData>.Instance.roles.ContainsKey(targetId))
                                {
                                    MiracleNetRole role = Singleton<MiracleData>.Instance.roles[targetId];
                                    if (role.CurHp > 0)
                                    {
                                        Transform target2 = Singleton<MiracleData>.Instance.rolesModel[targetId];
                                        CalculatePath(target2.position);
                                    }
                                    else
                                    {
                                        isEnterAtkArea = false;
                                        targetId = FindNearestTarget();
                                        sameMapHangType = SameMapHangType.SameMapHangType_Point;
                                        StartMove();
                                    }

                                }
                                else
                                {
                                    targetId = FindNearestTarget();
                                    sameMapHangType = SameMapHangType.SameMapHangType_Point;
                                    StartMove();
                                }

                            }
                        }
                        // Same waypoint walking as Point mode, except that item detection is not
                        // run in this MOVE step.
                        if (state == MiracleEnumType.PlayerMoveState.MOVE && animatorController.IsCanMove())
                        {

                            if (points.Count == 0)
                            {
                                state = MiracleEnumType.PlayerMoveState.WAIT;
                                return;
                            }
                            Vector3 p = points.Peek();
                            //攻击普通状态判定的距离是不一样的
                            float nadis = distance;
                            if (castSkill.curSkill != null)
                            {
                                if (points.Count == 1)
                                {
                                    nadis = castSkill.curSkill.distance * 0.0001f;
                                }
                            }
                            if (Singleton<ToolHelper>.Instance.CalculateDistance(p, myTrans.position) <= nadis)
                            {
                                points.Dequeue();
                                startpoint = myTrans.position;
                                if (points.Count > 0)
                                {
                                    state = MiracleEnumType.PlayerMoveState.CORNER;
                                }
                                else
                                {
                                    StopMove();
                                    isEnterAtkArea = true;
                                }
                            }
                            else
                            {
                                animatorController.Walk = true;
                                SynchroPosition(p, points.Count == 1);
                                if (SameDirector(startpoint, p))
                                {
                                    if ((p - startpoint) != Vector3.zero)
                                    {
                                        myTrans.forward = p - startpoint;
                                    }
                                    myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                                    MiracleGameManager.Instance.StartMount();
                                }
                                else
                                {
                                    //回归原地
                                    if (points.Count > 0)
                                    {
                                        state = MiracleEnumType.PlayerMoveState.CORNER;
                                    }
                                    else
                                    {
                                        StopMove();
                                        isEnterAtkArea = true;
                                    }
                                }
                            }
                        }
                        else if (state == MiracleEnumType.PlayerMoveState.CORNER)
                        {
                            Vector3 nextp = myTrans.position;
                            if (points.Count > 0)
                            {
                                nextp = points.Peek();
                            }
                            Vector3 director = new Vector3(nextp.x, 0, nextp.z) - new Vector3(myTrans.position.x, 0, myTrans.position.z);
                            if (director != Vector3.zero)
                            {
                                Quaternion turn = Quaternion.LookRotation(director);
                                Vector3 rotateOn = Vector3.up;
                                float q1 = myTrans.rotation.eulerAngles.y;
                                float q2 = turn.eulerAngles.y;
                                if (q1 - q2 > 0)
                                {
                                    if (q1 - q2 < 180)
                                    {
                                        rotateOn = Vector3.down;
                                    }
                                }
                                else
                                {
                                    if (q1 - q2 < -180)
                                    {
                                        rotateOn = Vector3.down;
                                    }
                                }
                                float dis = Mathf.Abs(q1 - q2);
                                dis = dis > 180 ? 360 - dis : dis;
                                myTrans.RotateAround(myTrans.position, rotateOn, dis);
                                state = MiracleEnumType.PlayerMoveState.MOVE;
                                if (!animatorController.IsCanMove())
                                {
                                    return;
                                }
                                if (SameDirector(startpoint, nextp))
                                {
                                    if (Singleton<ToolHelper>.Instance.CalculateDistance(nextp, myTrans.position) > sync.corDistance)
                                    {
                                        SynchroPosition(nextp, points.Count == 1);
                                        animatorController.Walk = true;
                                        myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                                        MiracleGameManager.Instance.StartMount();
                                    }
                                    else
                                    {
                                        animatorController.Walk = false;
                                    }
                                }
                                else
                                {
                                    points.Dequeue();
                                    startpoint = myTrans.position;
                                }
                            }
                            else
                            {
                                state = MiracleEnumType.PlayerMoveState.MOVE;
                            }
                        }
                    }else if (sameMapHangType == SameMapHangType.SameMapHangType_ChaseBack)
                    {
                        targetId = 0;
                        isRole = false;
                        if (Time.realtimeSinceStartup - lastFindTime > 2f)
                        {//2秒查找一次
                            lastFindTime = Time.realtimeSinceStartup;
                            if (state == MiracleEnumType.PlayerMoveState.WAIT || this.state == MiracleEnumType.PlayerMoveState.NONE)
                            {//等待或则无状态时
                                CalculatePath(center);
                            }
                        }
                        if (state == MiracleEnumType.PlayerMoveState.MOVE && animatorController.IsCanMove())
                        {

                            if (points.Count == 0)
                            {
                                state = MiracleEnumType.PlayerMoveState.WAIT;
                                sameMapHangType = SameMapHangType.SameMapHangType_Point;
                                return;
                            }
                            Vector3 p = points.Peek();
                            float nadis = distance;
                            if (Singleton<ToolHelper>.Instance.CalculateDistance(p, myTrans.position) <= nadis)
                            {
                                points.Dequeue();
                                startpoint = myTrans.position;
                                if (points.Count > 0)
                                {
                                    state = MiracleEnumType.PlayerMoveState.CORNER;
                                }
                                else
                                {
                                    StopMove();
                                    state = MiracleEnumType.PlayerMoveState.WAIT;
                                    sameMapHangType = SameMapHangType.SameMapHangType_Point;
                                    isEnterAtkArea = false;
                                }
                            }
                            else
                            {
                                animatorController.Walk = true;
                                SynchroPosition(p, points.Count == 1);
                                if (SameDirector(startpoint, p))
                                {
                                    if ((p - startpoint) != Vector3.zero)
                                    {
                                        myTrans.forward = p - startpoint;
                                    }
                                    myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                                    MiracleGameManager.Instance.StartMount();
                                }
                                else
                                {
                                    //回归原地
                                    if (points.Count > 0)
                                    {
                                        state = MiracleEnumType.PlayerMoveState.CORNER;
                                    }
                                    else
                                    {
                                        StopMove();
                                        state = MiracleEnumType.PlayerMoveState.WAIT;
                                        sameMapHangType = SameMapHangType.SameMapHangType_Point;
                                        isEnterAtkArea = false;
                                    }
                                }
                            }
                        }
                        else if (state == MiracleEnumType.PlayerMoveState.CORNER)
                        {
                            Vector3 nextp = myTrans.position;
                            if (points.Count > 0)
                            {
                                nextp = points.Peek();
                            }
                            Vector3 director = new Vector3(nextp.x, 0, nextp.z) - new Vector3(myTrans.position.x, 0, myTrans.position.z);
                            if (director != Vector3.zero)
                            {
                                Quaternion turn = Quaternion.LookRotation(director);
                                Vector3 rotateOn = Vector3.up;
                                float q1 = myTrans.rotation.eulerAngles.y;
                                float q2 = turn.eulerAngles.y;
                                if (q1 - q2 > 0)
                                {
                                    if (q1 - q2 < 180)
                                    {
                                        rotateOn = Vector3.down;
                                    }
                                }
                                else
                                {
                                    if (q1 - q2 < -180)
                                    {
                                        rotateOn = Vector3.down;
                                    }
                                }
                                float dis = Mathf.Abs(q1 - q2);
                                dis = dis > 180 ? 360 - dis : dis;
                                myTrans.RotateAround(myTrans.position, rotateOn, dis);
                                state = MiracleEnumType.PlayerMoveState.MOVE;
                                if (!animatorController.IsCanMove())
                                {
                                    return;
                                }
                                if (SameDirector(startpoint, nextp))
                                {
                                    if (Singleton<ToolHelper>.Instance.CalculateDistance(nextp, myTrans.position) > sync.corDistance)
                                    {
                                        SynchroPosition(nextp, points.Count == 1);
                                        animatorController.Walk = true;
                                        myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                                        MiracleGameManager.Instance.StartMount();
                                        MiracleGameManager.Instance.DetectItem();
                                    }
                                    else
                                    {
                                        animatorController.Walk = false;
                                    }
                                }
                                else
                                {
                                    points.Dequeue();
                                    startpoint = myTrans.position;
                                }
                            }
                            else
                            {
                                state = MiracleEnumType.PlayerMoveState.MOVE;
                            }
                        }
                    }
                }
            }
            else
            {//不挂机清除数据
                isEnterAtkArea = false;
                isRole = false;
                targetId = 0;
                state = MiracleEnumType.PlayerMoveState.WAIT;
                if (points.Count > 0)
                {
                    points.Clear();
                }
            }
        }else if (Singleton<MiraclePlayerAutoDothing>.Instance.FindPath)
        {
            GotoTargetPoint();
        }
    }

    /// <summary>
    /// Callback from GoToTarget, called with the final waypoint when the trip ends.
    /// </summary>
    private Action<Vector3> DoThing;

    /// <summary>
    /// Starts a one-off trip to target. StopHang runs first, so IsHang is off and CalculatePath
    /// neither picks a skill nor limits corners by radius. StopHang also disables the component and
    /// clears FindPath, so the component is re-enabled here, while FindPath must be set elsewhere
    /// for Update to drive the walk.
    /// </summary>
    public void GoToTarget(Vector3 target,Action<Vector3> action)
    {//前往目标
        Start();
        this.DoThing = action;
        this.StopHang();
        CalculatePath(target);
        if (!this.enabled)
        {
            this.enabled = true;
        }
    }

    /// <summary>
    /// 前往挂机点
    /// </summary>
    private void GotoTargetPoint()
    {
        if (state == MiracleEnumType.PlayerMoveState.MOVE && animatorController.IsCanMove())
        {
            if (points.Count == 0)
            {
                state = MiracleEnumType.PlayerMoveState.WAIT;
                return;
            }
            Vector3 p = points.Peek();
            float nadis = horsedis;
            if (Singleton<ToolHelper>.Instance.CalculateDistance(p, myTrans.position) <= nadis)
            {
                Vector3 t= points.Dequeue();
                startpoint = myTrans.position;
                if (points.Count > 0)
                {
                    state = MiracleEnumType.PlayerMoveState.CORNER;
                }
                else
                {
                    StopMove();
                    if(DoThing!=null)
                        DoThing(t);
                }
            }
            else
            {
                animatorController.Walk = true;
                SynchroPosition(p, points.Count == 1);
                if (SameDirector(startpoint, p))
                {
                    myTrans.forward = p - startpoint;
                    myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                    MiracleGameManager.Instance.StartMount();
                }
                else
                {
                    //回归原地
                    if (points.Count > 0)
                    {
                        state = MiracleEnumType.PlayerMoveState.CORNER;
                    }
                    else
                    {
                        StopMove();
                        isEnterAtkArea = true;
                    }
                }
                MiracleGameManager.Instance.DetectItem();
            }
        }
        else if (state == MiracleEnumType.PlayerMoveState.CORNER)
        {
            Vector3 nextp = transform.position;
            if (points.Count > 0)
            {
                nextp = points.Peek();
            }
            Vector3 director = new Vector3(nextp.x, 0, nextp.z) - new Vector3(myTrans.position.x, 0, myTrans.position.z);
            if (director != Vector3.zero)
            {
                Quaternion turn = Quaternion.LookRotation(director);
                Vector3 rotateOn = Vector3.up;
                float q1 = myTrans.rotation.eulerAngles.y;
                float q2 = turn.eulerAngles.y;
                if (q1 - q2 > 0)
                {
                    if (q1 - q2 < 180)
                    {
                        rotateOn = Vector3.down;
                    }
                }
                else
                {
                    if (q1 - q2 < -180)
                    {
                        rotateOn = Vector3.down;
                    }
                }
                float dis = Mathf.Abs(q1 - q2);
                dis = dis > 180 ? 360 - dis : dis;
                myTrans.RotateAround(myTrans.position, rotateOn, dis);
                state = MiracleEnumType.PlayerMoveState.MOVE;
                if (!animatorController.IsCanMove())
                {
                    return;
                }
                if (SameDirector(startpoint, nextp))
                {
                    if (Singleton<ToolHelper>.Instance.CalculateDistance(nextp, myTrans.position) > sync.corDistance)
                    {
                        SynchroPosition(nextp, points.Count == 1);
                        animatorController.Walk = true;
                        myTrans.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                        MiracleGameManager.Instance.StartMount();
                        MiracleGameManager.Instance.DetectItem();
                    }
                    else
                    {
                        animatorController.Walk = false;
                    }
                }
                else
                {
                    points.Dequeue();
                    startpoint = myTrans.position;
                }
            }
            else
            {
                state = MiracleEnumType.PlayerMoveState.MOVE;
            }
        }
    }

    /// <summary>
    /// Where the current leg began; it is reset each time a waypoint is reached or skipped.
    /// </summary>
    private Vector3 startpoint = Vector3.zero;
    //方向判定
    private bool SameDirector(Vector3 start, Vector3 end)
    {
        Vector2 s2 = new Vector2(myTrans.position.x, myTrans.position.z) - new Vector2(start.x, start.z);
        Vector2 e2 = new Vector2(end.x, end.z) - new Vector2(myTrans.position.x, myTrans.position.z);
        return Vector2.Dot(e2.normalized, s2.normalized) >= 0;
    }

    /// <summary>
    /// Sends an empty search-point request at most every 2 s; the answer arrives through
    /// SearchPointNtf.
    /// </summary>
    private void RequestNextPoint()
    {
        if(Time.realtimeSinceStartup - lastRequestNextPointTime > 2)
        {
            CmdInstanceSearchPointReq req = new CmdInstanceSearchPointReq();
            var data = Message<RoleSearchPointMessage>.Instance.GetData<CmdInstanceSearchPointReq>(req);
            NetClient.Instance.SendData(data, true);
            lastRequestNextPointTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Orders attack candidates: higher priority first, then smaller squared distance to
    /// mainCharacterPos (same order as plain distance, without the square root), with null entries
    /// last.
    /// </summary>
    private class AttackTargetComparer : IComparer<AttackTarget>
    {
        public static readonly AttackTargetComparer Instance = new AttackTargetComparer();

        /// <summary>
        /// Must be set before each sort; FindNearestTarget sets it from the main player's XZ
        /// position.
        /// </summary>
        public Vector2 mainCharacterPos = new Vector2(0, 0);

        private AttackTargetComparer()
        {
        }

        /// <summary>
        /// Example: priorities 5 and 3 return -1, so 5 comes first. With equal priorities and
        /// squared distances 4 and 9, the nearer one comes first. Ties compare targetTrans
        /// positions, so both transforms must be set.
        /// </summary>
        public int Compare(AttackTarget x, AttackTarget y)
        {
            if (x != null && y != null)
            {
                if (x.priority > y.priority)
                {
                    return -1;
                }
                if (y.priority > x.priority)
                {
                    return 1;
                }
                Vector2 xPos = new Vector2(x.targetTrans.position.x, x.targetTrans.position.z);
                Vector2 yPos = new Vector2(y.targetTrans.position.x, y.targetTrans.position.z);
                return Vector2.SqrMagnitude(mainCharacterPos - xPos).CompareTo(Vector2.SqrMagnitude(mainCharacterPos - yPos));
            }
            else
            {
                if (x != null && y == null)
                {
                    return -1;
                }
                if (x == null && y != null)
                {
                    return 1;
                }
            }
            return 0;
        }
    }
}
