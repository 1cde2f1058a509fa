/*
 * Moves the hero from joystick events and picks targets from mouse clicks. ControlModel,
 * subscribed while enabled, turns each stick angle and run ratio into StartMove, which rotates and
 * translates the hero and feeds a predicted point to the position sync component. At most once
 * every 0.3 seconds of real time, that point is snapped to the nav mesh and sent to the server.
 * When the stick is released, StopMove sends one last target and sets continueMove, so Update
 * keeps walking toward it until it is reached or passed. LateUpdate handles a left-click release
 * by raycasting for players and monsters and making the hit one the skill target.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;

//主角摇杆控制
public class MiraclePlayerJoystickController : MonoBehaviour
{
    /// <summary>
    /// Hero position when StopMove began the trailing move; SameDirector measures overshoot against
    /// it.
    /// </summary>
    private Vector3 startpoint = Vector3.zero;
    /// <summary>
    /// True while Update should keep walking toward sync.NextPos after the stick is released;
    /// StartMove and Stop clear it.
    /// </summary>
    private bool continueMove;

    private float distance;
    private MiracleNetPlayerSyncPosition sync;
    /// <summary>
    /// Set in Start from config scaled by 0.0001, e.g. a configured 50000 gives 5.
    /// </summary>
    private float detectarea; //距离遇敌距离 探测距离

    private MiraclePlayerAnimatorController animator;
    private MiracleMainCharacterSkillController skillController;
    private MiraclePlayerHangController hangController;
    /// <summary>
    /// When true, TransformRotate eases toward the stick angle by Time.deltaTime * rotateSpeed each
    /// call instead of snapping to it.
    /// </summary>
    public bool isrotatespeedchange;
    public float rotateSpeed;
    /// <summary>
    /// Remembers that this component took the global joystick lock, so it releases that lock itself
    /// once moving is allowed again.
    /// </summary>
    bool tempLockstick = false;


    void Start()
    {
        animator = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(gameObject);
        sync = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(gameObject);
        hangController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerHangController>(gameObject);
        skillController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMainCharacterSkillController>(gameObject);
        // Seeds the sync target with the hero's ground-plane position (x, z), so the target starts
        // where the hero stands.
        sync.NextPos = new Vector2(transform.position.x, transform.position.z);
        detectarea = InfoMgr<ConfigData>.Instance.GetInfo(1).detectarea * 0.0001f;
    }
    private Transform myTrans;
    /// <summary>
    /// The transform is cached before subscribing because ControlModel works through myTrans;
    /// OnDisable unsubscribes, so a disabled hero receives no stick events.
    /// </summary>
    void OnEnable()
    {
        myTrans = this.transform;
        MiracleJoystick.EventMoveController += ControlModel;
    }
    void OnDisable()
    {
        MiracleJoystick.EventMoveController -= ControlModel;
    }

    /// <summary>
    /// Called per joystick event with a stick angle in degrees and a run ratio; input is ignored
    /// while the hero is dead or no animator was found.
    /// </summary>
    private void ControlModel(float fl_angle, float fl_runRatio)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie || animator == null)
        {
            return;
        }
        bool animbaseok = animator.IsCanMove();
        SkillInfo skill = animator.GetCurrentSkillInfo();
        // During a skill with nonzero isCanTurn while the animator forbids moving, the speed is
        // forced to 0 so the hero can only turn, and the global lock is taken just once.
        if (skill != null && skill.isCanTurn != 0 && !animbaseok)
        {
            fl_runRatio = 0;
            //当前正在使用技能不能移动置速度为0
            if (!MiracleGameManager.Instance.lockjoystick)//只做一次锁住
            {
                tempLockstick = true;
                MiracleGameManager.Instance.lockjoystick = true;
            }
        }
        if (fl_runRatio > 0)
        {
            // A pushed stick with movement allowed walks at full speed whatever the ratio's size,
            // after releasing any lock this component took, and then asks the game manager to
            // mount.
            if (animbaseok)
            {
                if (tempLockstick)
                {
                    tempLockstick = false;
                    MiracleGameManager.Instance.lockjoystick = false;
                }
                StartMove(Vector3.forward, 1, fl_angle);  //走时的角度
                MiracleGameManager.Instance.StartMount(); //坐骑
                return;
            }
        }
        else
        {
            if (fl_runRatio == 0 && !animbaseok)
            {
                // A zero ratio with movement blocked still calls StartMove, which then turns the
                // hero and syncs its current spot without translating.
                StartMove(Vector3.forward, 0, fl_angle);
                return;
            }
        }
        // Reached with movement allowed only when the ratio is not positive, i.e. the stick is
        // released; a walking hero is then handed to StopMove for the trailing move.
        if (animbaseok)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                Stop();
                animator.Walk = false;
                return;
            }

            if (animator.Walk)
            {
                StopMove();
            }
        }
    }
    public void Stop()
    {
        continueMove = false;
    }
    /// <summary>
    /// Sets the hero's yaw to vy_angle, first shifting the current yaw by 360 so the gap lies
    /// within ±180 and Lerp takes the short way; e.g. current 350 and target 10 become -10 and 10.
    /// </summary>
    public void TransformRotate(float vy_angle)
    {
        float rotateangle = 0;
        float a = myTrans.rotation.eulerAngles.y;
        if (a - vy_angle > 180)//-180 到 180旋转  360在这里已经拉回360内
        {
            a = a - 360;
        }
        else if (a - vy_angle < -180)
        {
            a = a + 360;
        }
        if (isrotatespeedchange)//转向速度变化
        {
            rotateangle = Mathf.Lerp(a, vy_angle, Time.deltaTime * rotateSpeed);
        }
        else
        {
            rotateangle = vy_angle;
        }
        myTrans.rotation = Quaternion.Euler(rotateangle * Vector3.up);
    }
    /// <summary>
    /// Adds the global Rotate offset to the stick angle, lifts a negative angle by 360, and takes
    /// it relative to the current yaw in [0, 360) so targetDir is local; e.g. stick 30, offset 0,
    /// yaw 90 gives p = 300.
    /// </summary>
    private void StartMove(Vector3 dir, float fl_runRatio, float fl_angle)
    {
        fl_angle += MiracleGameManager.Instance.Rotate;
        // Active stick input cancels any trailing move started by StopMove.
        continueMove = false;
        float tempangle = fl_angle;
        if (fl_angle < 0)
        {
            tempangle = fl_angle + 360;
        }
        float p = tempangle - myTrans.eulerAngles.y;  //正反判断
        if (p >= 360)
        {
            p -= 360;
        }
        else if (p < 0)
        {
            p += 360;
        }
        float angle = p * Mathf.Deg2Rad;

        Vector3 targetDir = new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle));//按角度走
        // The predicted point lies targetdis ahead in the stick direction (ratio 0 gives the
        // current spot) and is turned into world space before the rotation below, so it uses the
        // old facing that p was computed against.
        SynchroPosition(dir, myTrans.TransformPoint(targetDir.normalized * sync.targetdis * fl_runRatio));
        TransformRotate(tempangle);//改变玩家角度 和方向
        // The step follows local forward after rotating; with easing on, the travel direction can
        // lag behind the predicted point.
        myTrans.Translate(dir * sync.MoveSpeed * Time.deltaTime * fl_runRatio);

        // The walk animation is not started while IsInHardOn reports the stiff state.
        if (!animator.IsInHardOn())//硬直
        {
            animator.Walk = true;
        }


        // Item detection runs on every stick-driven move, including zero-ratio turns.
        MiracleGameManager.Instance.DetectItem();//检测物品
    }

    private void SynchroPosition(Vector3 dir, Vector3 position)
    {
        // NextPos is updated on every call, but nav-mesh snapping and the server request are
        // limited to one per 0.3 s of real time, tracked in interval.
        sync.NextPos = new Vector2(position.x, position.z);


        if (Time.realtimeSinceStartup - interval >= 0.3f)
        {
            CalculatePath();//更新目标点

            interval = Time.realtimeSinceStartup;

            SynchroPositionToServer(sync.NextPos);//检查位置访问服务器

        }


    }

    private void SynchroPositionToServer(Vector2 c)
    {

        // The client ground point is converted to server coordinates before being put into the
        // move request.
        Vector2 nextPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(c);
        CmdMapRoleMoveReq req = new CmdMapRoleMoveReq();
        req.clientdstPosX = nextPos.x;
        req.clientdstPosY = nextPos.y;
        byte[] dataBytes = Message<RoleMoveMessage>.Instance.GetData<CmdMapRoleMoveReq>(req);
        Net.NetClient.Instance.SendData(dataBytes, true);
    }
    /// <summary>
    /// Replaces NextPos with the nav-mesh end point only when the path is one straight segment (two
    /// corners); a bent path or a failed query sets NextPos to the hero's own position. Area mask
    /// 255 allows the first eight nav-mesh areas.
    /// </summary>
    private void CalculatePath() //直接计算出方向
    {


        NavMeshPath path = new NavMeshPath();
        if (NavMesh.CalculatePath(myTrans.position, new Vector3(sync.NextPos.x, myTrans.position.y, sync.NextPos.y), 255, path))//计算出合理的方向点
        {

            if (path.corners.Length == 2)
            {
                Vector3 finalpoint = path.corners[path.corners.Length - 1];
                sync.NextPos = new Vector2(finalpoint.x, finalpoint.z);

            }
            else
            {
                sync.NextPos = new Vector2(myTrans.position.x, myTrans.position.z);
            }
        }
        else
        {
            sync.NextPos = new Vector2(myTrans.position.x, myTrans.position.z);

        }

    }
    /// <summary>
    /// Recomputes the target on every call, but only the first call after a move sends it and
    /// records startpoint, because continueMove stays true until MoveToTarget, StartMove or Stop
    /// clears it.
    /// </summary>
    public void StopMove()
    {

        CalculatePath();
        if (!continueMove)
        {
            continueMove = true;
            SynchroPositionToServer(sync.NextPos);
            startpoint = myTrans.position;
        }
    }
    /// <summary>
    /// True while the hero still heads the same way from start toward end; a non-positive dot
    /// product of start→hero and hero→end means end has been passed.
    /// </summary>
    private bool SameDirector(Vector3 start, Vector3 end)
    {
        Vector2 dirStoC = new Vector2(myTrans.position.x, myTrans.position.z) - new Vector2(start.x, start.z);
        Vector2 dirCtoE = new Vector2(end.x, end.z) - new Vector2(myTrans.position.x, myTrans.position.z);
        return (Vector2.Dot(dirCtoE.normalized, dirStoC.normalized) > 0);
    }
    /// <summary>
    /// dir is the forward Update read before this call re-aims, so the step uses the previous
    /// facing. Stops within minDistance * 0.1 on the ground plane, e.g. minDistance 5 stops at 0.5
    /// units, or when SameDirector reports overshoot.
    /// </summary>
    private void MoveToTarget(Vector3 dir, float fl_runRatio)
    {
        Vector3 v = new Vector3(sync.NextPos.x, myTrans.position.y, sync.NextPos.y) - myTrans.position;
        if (v != Vector3.zero)
        {
            myTrans.forward = v;
            myTrans.position = myTrans.position + dir * sync.MoveSpeed * fl_runRatio * Time.deltaTime;//移动
        }
        distance = Vector2.SqrMagnitude(new Vector2(myTrans.position.x, myTrans.position.z) - sync.NextPos);
        continueMove = (distance > sync.minDistance * sync.minDistance * 0.01f);

        if (continueMove)
        {

            if (!SameDirector(startpoint, new Vector3(sync.NextPos.x, myTrans.position.y, sync.NextPos.y)))
            {
                continueMove = false;
                animator.Walk = false;
            }
        }
        else
        {
            animator.Walk = false;
        }
    }
    /// <summary>
    /// Real-time stamp of the last throttled sync; starting at 0 lets the first sync run once 0.3 s
    /// have passed since startup.
    /// </summary>
    private float interval = 0;
    private void Update()
    {
        if (continueMove)
        {

            MoveToTarget(myTrans.forward, 1);
        }
    }
    void LateUpdate()
    {
        // On a left-button release, clicks over UI or inside the joystick area are ignored, then a
        // ray of up to 100 units is cast against the NetPlayer and Monster layers.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            if (null == MiracleJoyArea.Instance)
            {
                return;
            }
            if (UICamera.Raycast(Input.mousePosition))
            {
                return;
            }
            if (MiracleJoyArea.Instance.PtInControl(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
            {
                return;
            }
            if (null == Camera.main)
            {
                return;
            }
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hitInfo;
            LayerMask layerMask = (1 << LayerMask.NameToLayer("NetPlayer")) | (1 << LayerMask.NameToLayer("Monster"));
            bool isCollider = Physics.Raycast(ray, out hitInfo, 100, layerMask);
            if (isCollider)
            {
                int layer = hitInfo.collider.gameObject.layer;
                Transform selectTransform = hitInfo.collider.gameObject.transform;
                if (layer == LayerMask.NameToLayer("NetPlayer"))
                {
                    // The hit transform is matched against each player model to find its role id;
                    // null or dead roles are skipped, and the first live match becomes a
                    // priority-3 player target.
                    foreach (KeyValuePair<ulong, Transform> curr in Singleton<MiracleData>.Instance.rolesModel)
                    {
                        Transform modelTransform = curr.Value;
                        if (modelTransform == selectTransform)
                        {
                            MiracleNetRole netrole = Singleton<MiracleData>.Instance.roles[curr.Key];
                            if (netrole == null || netrole.isHeroDie)
                            {
                                continue;
                            }
                            AttackTarget target = new AttackTarget();//实体对象
                            target.id = curr.Key;
                            target.isRole = true;
                            target.priority = 3;
                            target.skillTargetType = MiracleEnumType.SkillTargetType.Player;
                            target.targetTrans = selectTransform;
                            skillController.Target = target;
                            // The head display is filled only when the map allows interaction
                            // popups (isPopInteraction == 1).
                            if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.MapInfo && MiracleGameManager.Instance.MapInfo.isPopInteraction == 1)
                            {
                                MiracleNetRole role;
                                if (Singleton<MiracleData>.Instance.roles.TryGetValue(target.id, out role))
                                {
                                    MiracleGameManager.Instance.GameUI.m_PlayerHeadShow.SetData(role.roleID, role.currHeadIconId);
                                }
                            }
                            break;
                        }
                    }
                }
                else if (layer == LayerMask.NameToLayer("Monster"))
                {
                    // Matching monsters are skipped when null, dead, of the hero's camp in camp
                    // attack mode, without config, illusion bosses, flagged unselectable, or
                    // marked isDisSelect.
                    foreach (KeyValuePair<uint, Transform> curr in Singleton<MiracleData>.Instance.monstersModel)
                    {
                        Transform modelTransform = curr.Value;
                        if (modelTransform == selectTransform)
                        {
                            MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[curr.Key];
                            if (monster == null)
                            {
                                continue;
                            }
                            if (monster.isMonsterDie)
                            {
                                continue;
                            }
                            if (MiracleGameManager.Instance.AttackTypeMode == AttackType.AttackType_Camp && Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == monster.camp)
                            {
                                continue;
                            }
                            int monsterid = monster.confId;
                            MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterid);
                            if (info == null || info.type == (int)MonsterType.MonsterType_IllusionBoss || info.isCannotSelect != 0)
                            {
                                continue;
                            }
                            int type = info.type;
                            if (!monster.isDisSelect)
                            {
                                AttackTarget target = new AttackTarget();//实体对象
                                target.id = curr.Key;
                                target.isRole = false;
                                target.priority = 1;
                                // Bosses and elites get priority 2; every other type stays at 1 as
                                // a Normal target.
                                switch ((MonsterType)type)
                                {
                                    case MonsterType.MonsterType_Boss:
                                        target.skillTargetType = MiracleEnumType.SkillTargetType.Boss;
                                        target.priority = 2;
                                        break;
                                    case MonsterType.MonsterType_Jingying:
                                        target.skillTargetType = MiracleEnumType.SkillTargetType.Elite;
                                        target.priority = 2;
                                        break;
                                    case MonsterType.MonsterType_Monster:
                                        target.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                                        break;
                                    default:
                                        target.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                                        break;
                                }
                                target.targetTrans = selectTransform;
                                skillController.Target = target;
                                // In temporary hang mode a manual pick also tells the hang
                                // controller to go after this monster.
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHangTemp)//挂机手动点击打怪需要重置
                                {
                                    hangController.ForceKillTarget(curr.Key, false);
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
