/*
 * Moves the local player along NavMesh paths and turns it toward each waypoint, reporting
 * positions to the server as it goes. A destination reaches target in one of three ways: a ground
 * click in MouseEvent, SetTargetPos or FindTargetPos. StartMove then fills the points queue with
 * path corners and sets the MOVE state. Each frame Update walks forward (MOVE) or turns while
 * walking (CORNER), dequeuing corners that are reached, and SynchroPosition sends throttled
 * position requests. When the queue runs out, StopMove or the CORNER branch ends the walk and
 * notifies the task, Pandora and hang logic. The cached references must be loaded by InitParam
 * before use; Start does this, and most public entry points call it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

/// <summary>
/// 玩家移动、朝向控制类
/// </summary>
public class MiraclePlayerMoveController : MonoBehaviour
{  	
	//玩家路径点队列
	private Queue<Vector3> points = new Queue<Vector3>();

	//当前目标坐标
	private Vector3 target = Vector3.zero;

	//转身速度
	public float minimumTimeToReachTarget = 0.15f;

	//玩家移动的起点
	private Vector3 startpoint = Vector3.zero;

	//主相机
	private Camera mainCamera;

	/// <summary>
	/// Returns the same queue instance Update consumes, so callers that modify it change the live
	/// route.
	/// </summary>
	public Queue<Vector3> MovePoints { get { return points; } }

	public Vector3 Target { get { return target; } }
	
	//玩家移动状态
	private MiracleEnumType.PlayerMoveState state;

	//鼠标点击位置向量
	private Vector3 targetPos = Vector3.zero;

	//玩家动画控制器
	private MiraclePlayerAnimatorController animator;

	//技能等级数据
	private MiracleMainCharacterSkillController skillController;

	/// <summary>
	/// Supplies the distance thresholds and move speed used here, and holds NextPos, the position
	/// sent to the server.
	/// </summary>
	private MiracleNetPlayerSyncPosition sync;

	private MiraclePlayerHangController hangController;

	//开始拖动摄像机（怪物地图）

	private bool isDown = false;
	/// <summary>
	/// Screen position of the press, compared on release to reject drags.
	/// </summary>
	private Vector2 startPos;
	bool init = false;
	float detectarea;

	private void Start()
	{
		InitParam();
	}

	/// <summary>
	/// Caches the references once, guarded by init, so repeated calls are cheap and public entry
	/// points can call it even if Start has not run yet.
	/// </summary>
	private void InitParam()
	{
		if (!init)
		{
			mainCamera = UnityEngine.Camera.main;
			animator = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerAnimatorController>(gameObject);
			skillController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMainCharacterSkillController>(gameObject);
			sync = Singleton<ToolHelper>.Instance.GetComponent<MiracleNetPlayerSyncPosition>(gameObject);
			hangController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerHangController>(gameObject);
			// The config value is scaled by 0.0001, so a stored 5000 becomes 0.5.
			detectarea = InfoMgr<ConfigData>.Instance.GetInfo(1).detectarea * 0.0001f;
			init = true;
		}
	}

	/// <summary>
	/// Builds a NavMesh path from the current position to target using area mask 255, the first
	/// eight areas, and on success replaces the queue with its corners.
	/// </summary>
	public void StartMove()
	{
		InitParam();

        NavMeshPath path = new NavMeshPath();

		if (NavMesh.CalculatePath(transform.position, target, 255, path))
		{
            // The old route is discarded first, so a new destination never continues leftover
            // corners.
            points.Clear();

            // The first corner is the start position itself, so Update normally dequeues it at
            // once and switches to CORNER to face the next corner.
            for (int i = 0; i < path.corners.Length; i++)
			{
                points.Enqueue(path.corners[i]);
            }

           startpoint = transform.position;

            state = MiracleEnumType.PlayerMoveState.MOVE;

            // The start time is recorded only when Walk goes from false to true, so calling
            // StartMove again during a walk keeps the original start time.
            if (!animator.IsInHardOn())
            {
                //原来仅onlinehosen关闭时stop里先触发上个状态移动时间停止 现在在stop外新增个判断为上个状态非walk触发再启动
                if (animator.Walk == false)
                {
                    MiracleGameManager.Instance.Startmovetime = Time.realtimeSinceStartup;
                }
                animator.Walk = true;
            }
		}
		else
		{
            // On failure the queue and state are left as they were, so a walk already in progress
            // keeps following its old corners.
            DebugUtil.LogError("cant not find way path");

            if ((MiracleTaskMoveControl.Instance.TaskPathFinding) && (MiracleTaskMoveControl.Instance.taskID > 0))
            {
                DebugUtil.LogError("ContinueNewTask find way path " + MiracleTaskMoveControl.Instance.taskID);
                // Invoke finds the method by name, so this string must match DelayTaskMove
                // exactly; the retry fires 0.5 seconds later.
                Invoke("DelayTaskMove", 0.5f);
            }
		}
	}
    /// <summary>
    /// Reads taskID when it fires, not when it was scheduled, so a task that changes in between is
    /// the one continued.
    /// </summary>
    void DelayTaskMove()
    {
        MiracleTaskManager.Instance.ContinueNewTask(MiracleTaskMoveControl.Instance.taskID);
    }

	//客户端->服务器 移动同步 当前坐标->下一个路点坐标
	private void SynchroPosition(Vector3 point,bool last = false)
	{
        // Sends at most once every 0.3 seconds of real time, which timeScale does not affect;
        // because interval starts at 0, the first call always sends.
        if (Time.realtimeSinceStartup - interval >= 0.3f)
        {
                interval = Time.realtimeSinceStartup;

                Vector3 dirPoint= point - transform.position;
	
                // Vector3.Angle is unsigned (0 to 180), so the sine is never negative and the
                // local direction always lies on the player's forward-right half.
                float ang = Vector3.Angle( dirPoint, transform.forward);
                // Worked example: a point straight ahead gives 0° and a local direction of
                // (0,0,1); a point at 90° gives (1,0,0). The result is scaled to targetdis and
                // turned into a world position by TransformPoint.
                Vector3 localdir = new Vector3(Mathf.Sin(ang * Mathf.Deg2Rad), 0, Mathf.Cos(ang * Mathf.Deg2Rad));
                Vector3 worldDir = transform.TransformPoint(localdir.normalized * sync.targetdis);
                //request parameters
                sync.NextPos = new Vector2(worldDir.x, worldDir.z);
                // On the final leg, if the end point is closer than targetdis, the exact end point
                // is sent so the reported position does not pass it. With targetdis 2 and 1.2
                // units left, the point itself is sent.
                if (last && Vector2.Distance(new Vector2(point.x, point.z), new Vector2(transform.position.x, transform.position.z)) < sync.targetdis)
                {
                    sync.NextPos = new Vector2(point.x, point.z);
                }
                SynchroPositionToServer(sync.NextPos);
        }
	}

    /// <summary>
    /// Converts client x/z into server coordinates, puts them in a move request, serializes it and
    /// hands the bytes to the network client.
    /// </summary>
    private void SynchroPositionToServer(Vector2 c)
    { 
        Vector2 coordinate = Singleton<ToolHelper>.Instance.Client2ServerLocation(c);

        CmdMapRoleMoveReq roleMovePosition = new CmdMapRoleMoveReq();

        roleMovePosition.clientdstPosX = coordinate.x;
        roleMovePosition.clientdstPosY = coordinate.y;

        byte[] array = Message<RoleMoveMessage>.Instance.GetData(roleMovePosition);
        Net.NetClient.Instance.SendData(array, true);
    }

     //将StopMove逻辑单独放出来便于外部调用
	public void StopMove(bool isspecialpandora = false)
	{
		// Calling it while idle does nothing, so the final position is not re-sent and the task
		// and Pandora handlers are not notified twice.
		if ((state == MiracleEnumType.PlayerMoveState.WAIT) || (state == MiracleEnumType.PlayerMoveState.NULL)) return;

		state = MiracleEnumType.PlayerMoveState.WAIT;
		
		animator.Walk = false;
		
		// The current position is sent as the destination so the server's copy of the player stops
		// where the client stopped.
		sync.NextPos = new Vector2(transform.position.x, transform.position.z);

        SynchroPositionToServer(sync.NextPos);

        OpenTaskPanel();
        OpenPandoraPanel(isspecialpandora);
		
		// The queue is cleared last, after the arrival handlers have run.
		points.Clear();
	}


	//关闭逻辑的时候触发的内容
    private void OpenTaskPanel()
    {
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            if (Vector3.Distance(transform.position, target) < 0.3f)
            {
                MiracleTaskMoveControl.Instance.StopTaskMove(true);    
            }
            else
            {
                MiracleTaskMoveControl.Instance.StopTaskMove(false);
            }
        }

        if ((MiracleGameManager.Instance.IsUseJoyStick))
        {
            // A disabled component gets no Update or LateUpdate, so in joystick mode clicks and
            // path walking stop until something turns it back on.
            if (this.enabled == true)
            {
                this.enabled = false;
            }

        }
        else
        {
            if (this.enabled == false)
            {
                this.enabled = true;
            }
        }
        // If the player was walking to find monsters, that flag ends, the target text is cleared,
        // and hanging starts with the attack-area flag already set.
        if (ExpFlowManager.Instance != null
            && Singleton<MiracleHero>.Instance.OnLineHeroRole.isStartFindMonster)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isStartFindMonster = false;
            ExpFlowManager.Instance.targetPosition = "";
            MiraclePlayerHangController hangController = MiracleGameManager.Instance.MainPlayerHangController;
            if (hangController != null)
            {
                hangController.isEnterAtkArea = true;
                hangController.StartHang();
            }

            MiracleGameManager.Instance.GameUI.UpdateHungText();
        }
    }

    //关闭逻辑的时候触发的内容
    private void OpenPandoraPanel(bool isspecialpandora)
    {
        if (MiraclePandoraControlManager.Instance.PandoraPathFinding)
        {
            if (Vector3.Distance(transform.position, target) < 0.3f)
            {
                MiraclePandoraControlManager.Instance.StopPandoraMove(true, isspecialpandora);
            }
            else
            {
                MiraclePandoraControlManager.Instance.StopPandoraMove(false, isspecialpandora);
            }
        }
    }

	void OnDisable()
	{
	}
	
    private void OnDestory()
    {
        if (MiracleGameManager.Instance.bloodBreathing != null)
        {
            MiracleGameManager.Instance.bloodBreathing.StopPlayBreathing();
        }
    }


	
	//站立
	public void Stop()
	{
        points.Clear();

        if ((state == MiracleEnumType.PlayerMoveState.WAIT) || (state == MiracleEnumType.PlayerMoveState.NULL)) return;

        state = MiracleEnumType.PlayerMoveState.WAIT;

        animator.Walk = false;
	}

	//地面点击，来自其他控件方法的调用
	public void SetTargetPos(AttackTarget atkTarget)
	{
		if (atkTarget == null) return;
		// This check runs before InitParam, so before the first initialization this overload
		// ignores every call.
		if (null == animator) return;
		if (!animator.IsCanMove()) return;

		InitParam();

		//如果点击到同样的目标上，什么都不做 
		if (Singleton<ToolHelper>.Instance.CalculateDistance(target, atkTarget.targetTrans.position) <= sync.corDistance) return;

        target = atkTarget.targetTrans.position;
        
        StartMove();
	}

	//主要的方法  客户端传入目的地坐标，只传递位置进来
	public void SetTargetPos(Vector3 targetPos, bool isPandora = false,bool isspecialpandora = false)
	{
        NavMeshHit navMeshHit;
        // Snaps the point to the nearest NavMesh position within 5 units; if none is found the raw
        // point is kept, and StartMove's path search may then fail.
        if (NavMesh.SamplePosition(targetPos, out navMeshHit, 5.0f, 255))
            target = navMeshHit.position;
        else
            target = targetPos;

		InitParam();
		
		//判断距离是不是很近小于minDistance
		if (Singleton<ToolHelper>.Instance.CalculateDistance(target, transform.position) > sync.minDistance)
		{
			StartMove();
		}
		else
		{
			//关闭自动寻路和任务寻路的时候调用的是这个
			if (!isPandora)
			{
				OpenTaskPanel();
			}
			else
			{
				 OpenPandoraPanel(isspecialpandora);
			}
		}
	}

    /// <summary>
    /// Same snapping and distance test as SetTargetPos, but when already close it does nothing at
    /// all and triggers no arrival handler.
    /// </summary>
    public void FindTargetPos(Vector3 targetPos, bool isPandora = false, bool isspecialpandora = false)
    {
        NavMeshHit navMeshHit;
        if (NavMesh.SamplePosition(targetPos, out navMeshHit, 5.0f, 255))
            target = navMeshHit.position;
        else
            target = targetPos;

        InitParam();

        //判断距离是不是很近小于minDistance
        if (Singleton<ToolHelper>.Instance.CalculateDistance(target, transform.position) > sync.minDistance)
        {
            StartMove();
        }
    }

	//判断pointB是不是在向量AB的方向上
    bool SameDirector(Vector3 start,Vector3 end)
	{
        Vector2 vectorAB = new Vector2(transform.position.x, transform.position.z) - new Vector2(start.x, start.z);
        float d = Vector2.Dot((new Vector2(end.x, end.z) - new Vector2(transform.position.x ,transform.position.z)).normalized, vectorAB.normalized);
		return d >= 0;
	}
	
	/// <summary>
	/// Input runs in LateUpdate, after this frame's Update movement step.
	/// </summary>
	private void LateUpdate()
	{
		MouseEvent();
	}

    /// <summary>
    /// The press decides whether the release counts as a click; the release then selects a player,
    /// monster or NPC, or walks to the clicked ground.
    /// </summary>
    private void MouseEvent()
	{
		//NGUI对象拖拽，模拟移动端事件    
		if (Input.GetKeyDown(KeyCode.Mouse0))//左击
		{
            // When the pointer is over the UI, only an NPC tag or the NpcHero layer arms the
            // click; other UI presses leave isDown untouched.
            if (UICamera.Raycast(Input.mousePosition))
            {
                if (UICamera.lastHit.collider.gameObject.CompareTag("Npc"))
                {
                    if (MiracleTaskMoveControl.Instance.TaskPathFinding)
					{
						 MiracleTaskMoveControl.Instance.StopTaskMove(false);
					}

                    isDown = true;
                    startPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }
                if (UICamera.lastHit.collider.gameObject.layer == LayerMask.NameToLayer("NpcHero"))
                {
                    if (MiracleTaskMoveControl.Instance.TaskPathFinding)
					{
						 MiracleTaskMoveControl.Instance.StopTaskMove(false);
					}

                    isDown = true;
                    startPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }
			}
            else
            {
                // A press in the world cancels any task or Pandora walk. In joystick mode the
                // press is dropped while either is running, and otherwise it stops the player and
                // turns this component off.
                if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
                {   
                    MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
                }

                if (MiracleTaskMoveControl.Instance.TaskPathFinding)
				{ 
					if (!(MiracleGameManager.Instance.IsUseJoyStick))
					{
						MiracleTaskMoveControl.Instance.StopTaskMove(false);
					}
					else
					{
					    return;
					}
				}
                else if (MiraclePandoraControlManager.Instance.PandoraPathFinding)
				{ 
					if (!(MiracleGameManager.Instance.IsUseJoyStick))
					{
						MiraclePandoraControlManager.Instance.StopPandoraMove(false, false);
					}
					else
					{
					    return;
					}
				}
                else if(MiracleGameManager.Instance.IsUseJoyStick)
                {
                    Stop();
                    this.enabled = false;
                    return;
                }

                isDown = true;
                startPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            }
        }

        //根据拖动的方式确定地图怪物浏览
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            if (!isDown)
            {
                return;
            }

            //数值回归
            isDown = false;
            Vector2 endPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            //移动距离大于一定长度  
            if ((endPos - startPos).magnitude >= 50)
            {
                return;
            }

            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The ray tests only the other-player, NPC and monster layers, up to 100 units.
            LayerMask mask = 1 << LayerMask.NameToLayer("NetPlayer")
                                | 1 << LayerMask.NameToLayer("NpcHero")
                                | 1 << LayerMask.NameToLayer("Monster");
			
            bool isCollider = Physics.Raycast(ray, out hit, 100, mask);
            if (isCollider)
            {
                int hitLayer = hit.collider.gameObject.layer; //只有是NpcHero才让UICamera.Raycast不return 别的UICamera.Raycast不需要解锁

                // Hits on anything but NpcHero are dropped when the UI is also under the pointer;
                // NpcHero hits go on even then.
                if (hitLayer != LayerMask.NameToLayer("NpcHero") && UICamera.Raycast(Input.mousePosition))
                    return;

                Transform trans = hit.collider.gameObject.transform;

                //选中目标  
                if (hitLayer == LayerMask.NameToLayer("NetPlayer"))
                {
                    // Finds the role whose model is the hit transform by a linear search; if no
                    // living match is found, control falls through to the ground-move code below.
                    foreach (KeyValuePair<ulong, Transform> r in Singleton<MiracleData>.Instance.rolesModel)
                    {
                        if (r.Value == trans)
                        {
                            MiracleNetRole role = Singleton<MiracleData>.Instance.roles[r.Key];
                            if (role != null && !role.isHeroDie)
                            {
                                AttackTarget atkTarget = new AttackTarget();
                                atkTarget.id = r.Key;
                                atkTarget.isRole = true;
                                // Priorities used here: other players 3, bosses and elites 2,
                                // other monsters and NPCs 1.
                                atkTarget.priority = 3;
                                atkTarget.skillTargetType = MiracleEnumType.SkillTargetType.Player;
                                atkTarget.targetTrans = trans;
                                skillController.Target = atkTarget;
                                return;
                            }
                        }
                    }
                }
                else if (hitLayer == LayerMask.NameToLayer("Monster"))
                {
                    foreach (KeyValuePair<uint, Transform> m in Singleton<MiracleData>.Instance.monstersModel)
                    {
                        if (m.Value == trans)
                        {
                            MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[m.Key];
                            if (monster != null && !monster.isMonsterDie)
                            {
                                int confid = monster.confId;
                                MonsterInfo mInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(confid);
                                // Unselectable monsters are skipped with continue, so the search
                                // goes on and may end in a ground move.
                                if ((mInfo == null) || (mInfo.type == (int)MonsterType.MonsterType_SHABI) || (mInfo.isCannotSelect != 0)) continue;
                                int type = mInfo.type;
                                if (monster.isDisSelect) continue;
                                AttackTarget atkTarget = new AttackTarget();
                                atkTarget.id = m.Key;
                                atkTarget.isRole = false;
                                atkTarget.priority = 1;
                                switch (type)
                                {
                                case (int)MonsterType.MonsterType_Boss:
                                    atkTarget.skillTargetType = MiracleEnumType.SkillTargetType.Boss;
                                    atkTarget.priority = 2;
                                    break;
                                case (int)MonsterType.MonsterType_Jingying:
                                    atkTarget.skillTargetType = MiracleEnumType.SkillTargetType.Elite;
                                    atkTarget.priority = 2;
                                    break;
                                case (int)MonsterType.MonsterType_Monster:
                                    atkTarget.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                                    break;
                                default:
                                    atkTarget.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                                    break;
                                }
                                atkTarget.targetTrans = trans;
                                skillController.Target = atkTarget;
                                //挂机怪物列表删减
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHangTemp)
                                {
                                    hangController.ForceKillTarget(m.Key, false);
                                }
                                return;
                            }
                        }
                    }
                }
                else if (hitLayer == LayerMask.NameToLayer("NpcHero"))
                {
                    foreach (KeyValuePair<uint, Transform> k in Singleton<MiracleData>.Instance.npcsModel)
                    {
						// NPC colliders sit on a child, so the parent transform is matched. The
						// NPC is selected and walked to only when the player is outside the
						// parent's sphere radius.
						if (k.Value == trans.parent)
						{
							SphereCollider sc = trans.parent.GetComponent<SphereCollider>();
							if (sc != null)
							{
								float dis1 = Singleton<ToolHelper>.Instance.CalculateDistance(MiracleGameManager.Instance.m_player.position, trans.parent.position);
								if (dis1 > sc.radius)
								{
									AttackTarget atkTarget = new AttackTarget();
									atkTarget.id = k.Key;
									atkTarget.isRole = false;
									atkTarget.priority = 1;
									atkTarget.skillTargetType = MiracleEnumType.SkillTargetType.Npc;
									atkTarget.targetTrans = trans.parent;
									skillController.Target = atkTarget;
									SetTargetPos(atkTarget);
								}
							}
						}
                    }
                    // An NpcHero hit always returns, so it never becomes a ground move, even with
                    // no match.
                    return;
                }
            }//if iscollider

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie) return;
            SkillInfo skillInfo = animator.GetCurrentSkillInfo();

            // While the player cannot move, and the current skill does not allow turning, a
            // terrain click only changes a red selection to yellow and may update hanging. The
            // click always ends here.
            if (!animator.IsCanMove())
            {
                if (skillInfo == null || skillInfo != null && skillInfo.isCanTurn == 0)
                {
                    //转向
                    if (null == mainCamera) mainCamera = UnityEngine.Camera.main;
                    if (null == mainCamera) return;
                    Ray mousePointRay = mainCamera.ScreenPointToRay(Input.mousePosition);
                    LayerMask mask2 = 1 << LayerMask.NameToLayer("Terrain");
                    
                    if (Physics.Raycast(mousePointRay, out hit, 255f, mask2) && skillController.TargetType == SelectTargetType.Target_Red)
                    {
                        skillController.TargetType = SelectTargetType.Target_Yellow;
                        //判断如果开启了挂机，检测是否进入挂机
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                        {
                            ContinueHang();
                        }
                    }
                    //没有点中地面，输入无效
                    return;
                }
            }

            // While the on-screen joystick is held, a click stops the walk.
            if (null != MiracleJoyArea.Instance && MiracleJoyArea.Instance.joystick.bool_InJoy)
            {
                StopMove();
                return;
            }

            if (null == mainCamera) mainCamera = UnityEngine.Camera.main;
            if (null == mainCamera) return;
            Ray mainraycast = mainCamera.ScreenPointToRay(Input.mousePosition);
            LayerMask mask1 = 1 << LayerMask.NameToLayer("Terrain");
            RaycastHit hit1;
            if (Physics.Raycast(mainraycast, out hit1, 255f, mask1))
            {
                //技能需要设置方向的时候，点了其他地方（设置方向的按钮），就触发设置方向
                if (!animator.IsCanMove() && (skillInfo != null && skillInfo.isCanTurn != 0))
                {
                    targetPos = hit1.point;
                    state = MiracleEnumType.PlayerMoveState.CORNER;
                }
                else
                {
                    if (skillController.TargetType == SelectTargetType.Target_Red)
                        skillController.TargetType = SelectTargetType.Target_Yellow;

                    target = hit1.point;
                    //原地不动移到距离判断不为原地不动处理
                    if (Vector3.Distance(target, transform.position) <= sync.minDistance) return;

                    NavMeshHit navMeshHit;
                    if (NavMesh.SamplePosition(target, out navMeshHit, 5.0f, 255))
                        target = navMeshHit.position;

                    // Hanging and automatic finding are cancelled before the new walk starts.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.ExitHang();
                    Singleton<MiraclePlayerAutoDothing>.Instance.FindPath = false;//先取消寻怪 再取消巡逻
                    StartMove();
                    //取消攻击模式
                    MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                    if (gameUI != null)
                    {
                        gameUI.m_UIHead.m_AtkModeObj.SetActive(false);
                    }

                    // The click effect is placed at the target field as read when the load
                    // callback runs, and is destroyed 0.5 seconds after it appears.
                    UnityEngine.Object clickFx = null;
                    MiracleResourceManager.Instance.LoadAssetBundle("Buff/Fx_shubiao_01", MiracleEnumType.TargetType.FX, typeof(GameObject),
                    asset =>
                    {
                        clickFx = asset;
                        if (null != clickFx)
                        {
                            UnityEngine.Object go = UnityEngine.Object.Instantiate(clickFx, target, Quaternion.identity);
                            Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(go as GameObject);
                            UnityEngine.Object.Destroy(go, 0.5f);
                        }

                    });
                }
            }
            else
                DebugUtil.Log("can't move ");
        }
    }
	//添加选中特效
	private void AddTargetEffect(Transform target,SelectTargetType selctTargetType = SelectTargetType.Target_Red)
	{
		if (target == null) return;
		
		UnityEngine.Object particle = null;
		
		switch (selctTargetType)
		{
        case SelectTargetType.Target_Red:
            MiracleResourceManager.Instance.LoadAssetBundle("Buff/Fx_xuanzhong_01", MiracleEnumType.TargetType.FX, typeof(GameObject), asset =>
            {
                particle = asset;
                CreateTargetParticle(particle, target);
            });
            break;
        case SelectTargetType.Target_Yellow:
            MiracleResourceManager.Instance.LoadAssetBundle("Buff/Fx_xuanzhong_02", MiracleEnumType.TargetType.FX, typeof(GameObject), asset =>
            {
                particle = asset;
                CreateTargetParticle(particle, target);
            });
            break;
		}
	}
	
	/// <summary>
	/// Parents the effect to the target with zero local position and rotation and unit scale, then
	/// registers it with the target's MiracleRemoveOnDisable, adding that component when absent.
	/// </summary>
	private void CreateTargetParticle(UnityEngine.Object prefab, Transform target)
	{
		var go = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(go);
		go.transform.parent = target;
		
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		MiracleRemoveOnDisable rod = target.gameObject.GetComponent<MiracleRemoveOnDisable>();
		
		if(rod==null)
    		rod = target.gameObject.AddComponent<MiracleRemoveOnDisable>();
    	
    	if(rod!=null)
    		rod.AddDestroyGA(go);
	}
	
	/// <summary>
	/// Puts the single terrain point under the pointer in the queue and enters CORNER, so the
	/// player turns and walks straight there without NavMesh routing; mainCamera must already be
	/// cached by InitParam.
	/// </summary>
	public void SetLongPressTarget()
	{
		if (!animator.IsCanMove()) return;
		Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		LayerMask mask = 1 << LayerMask.NameToLayer("Terrain");
		
        if (Physics.Raycast(ray, out hit, 255f, mask))
        {
            points.Clear();
            points.Enqueue(hit.point);
            state = MiracleEnumType.PlayerMoveState.CORNER;
        }
	}

	//判断是不是要进入挂机
	private void ContinueHang()
	{
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe)
			{
				//挂机标记取消
	            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
	            //更新挂机按钮图标
	            MiracleGameManager.Instance.GameUI.UpdateHungText();
	            
	            if (null != MiracleGameManager.Instance.m_player)
	            {
	                MiraclePlayerHangController hangController = MiracleGameManager.Instance.MainPlayerHangController;
	                hangController.StopHang();
	            }
			}
			else
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnterHang();
			}
        }
	}
    /// <summary>
    /// Real time of the last position send, read by SynchroPosition for its 0.3-second throttle.
    /// </summary>
    private float interval = 0.0f;

	private void Update()
	{
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie) return;
        if (state == MiracleEnumType.PlayerMoveState.WAIT) return;

		// MOVE only advances while the animator allows movement; otherwise the player stays in
		// MOVE and does nothing until it can move again.
		if (state == MiracleEnumType.PlayerMoveState.MOVE && animator.IsCanMove())
		{
			//移动状态

			if (points.Count == 0)
			{
				//没有可用点，置为等待状态
				state = MiracleEnumType.PlayerMoveState.WAIT;
				return;
			}
			
			//有点，获取第一个未走过的点
			Vector3 corner = points.Peek();
            bool isCollider = false;
            // The final point must be reached within minDistance, while intermediate corners only
            // need corDistance.
            if (points.Count == 1)
            {
                isCollider = Singleton<ToolHelper>.Instance.CalculateDistance(corner, transform.position) <= sync.minDistance;
            }
            else
            {
                isCollider = Singleton<ToolHelper>.Instance.CalculateDistance(corner, transform.position) <= sync.corDistance;
            }
			if (isCollider)
			{
				//将当前的点从队列中弹掉
				points.Dequeue();
				
				startpoint = transform.position;
				
				if (points.Count > 0)
				{
					// After an intermediate corner the state becomes CORNER so the player turns
					// toward the next corner before walking straight again.
					state = MiracleEnumType.PlayerMoveState.CORNER; //还有下一个点，调整方向，等状态稳定的情况下再播动画
					
					//判断当前位置是不是NAV的终点
					if ((points.Count == 1) && (SameDirector(transform.TransformPoint(Vector3.forward), corner)))
					{
						//路点向量
                        Vector3 cornerVector = new Vector3(corner.x , 0, corner.z) - new Vector3(transform.position.x, 0, transform.position.z);
						if (cornerVector != Vector3.zero)
						{
							//调整方向
							transform.rotation = Quaternion.LookRotation(cornerVector);
						}
					}
				}
				else
				{
					//最后一个点
                    ContinueHang();
                    // The final point was reached, so the hang state is checked and the walk
                    // stopped with the current Pandora special flag.
                    StopMove(MiraclePandoraControlManager.Instance.isspecial);
                }
			}
			else
			{
				//走
				if (animator.IsCanMove())
				{
					animator.Walk = true;
					SynchroPosition(corner, points.Count==1);

					// Movement is always along the current facing, so direction comes only from
					// the CORNER turning; speed is MoveSpeed times frame time.
					transform.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                    MiracleGameManager.Instance.StartMount();
                    //周围检测是否有物品道具
                    MiracleGameManager.Instance.DetectItem();
                }
			}
		}
        else if (state == MiracleEnumType.PlayerMoveState.CORNER)
		{
			//转身状态
			Vector3 corner = transform.position;
            // An empty queue here means the turn-walk finished without StopMove, so arrival is
            // handled inline and no final position is sent to the server.
            if (points.Count > 0)
            {
                corner = points.Peek();
            }
            else
            {
                ContinueHang();
                
                OpenTaskPanel();

                OpenPandoraPanel(MiraclePandoraControlManager.Instance.isspecial);

                animator.Walk = false;

                state = MiracleEnumType.PlayerMoveState.WAIT;

                //停止移动后方向转换到目标指定方向
                if (!animator.IsCanMove())
                {
                    SkillInfo si = animator.GetCurrentSkillInfo();
                    if (si != null && si.isCanTurn != 0)
                    {
                        corner = targetPos;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            
            //修正2个方向-座標匹配但仍可轉向
            Vector3 cornerVector = new Vector3(corner.x, 0, corner.z) - new Vector3(transform.position.x, 0, transform.position.z);
            if (cornerVector != Vector3.zero)
            {
                var rotation = Quaternion.LookRotation(cornerVector);
                // Lerp covers a fraction of the remaining angle each frame; with RotateSpeed 10 at
                // 60 fps that is about one sixth, so the turn slows as it nears the target. The
                // fraction is clamped at 1.
                transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * Singleton<MiracleHero>.Instance.OnLineHeroRole.RotateSpeed);
            	
                // While a turnable skill is cast, the player only rotates and stays in CORNER.
                if (!animator.IsCanMove()) 
                {
                    SkillInfo si = animator.GetCurrentSkillInfo();
                    if (si != null && si.isCanTurn != 0)
                    {
                        state = MiracleEnumType.PlayerMoveState.CORNER;
                        return;
                    }
                }
                //没锁定攻击目标 -1的时候或者最后一个点 无攻击技能锁定 判断锁定后无法触发移动
                if (animator.IsCanMove())
                {
                     animator.Walk = true;
                     SynchroPosition(corner, points.Count == 1);
                     transform.Translate(Vector3.forward * sync.MoveSpeed * Time.deltaTime);
                     MiracleGameManager.Instance.StartMount();
                     //周围检测是否有物品道具
                     MiracleGameManager.Instance.DetectItem();

					// If the corner has not been passed yet, it is dequeued once within 0.1 ×
					// corDistance, or within 15 × corDistance for the final point of a task walk.
					// With corDistance 0.3 those are 0.03 and 4.5.
					if (SameDirector(startpoint, corner))
					{
						if(points.Count==1&& MiracleTaskMoveControl.Instance.TaskPathFinding)//当到达任务寻路的的目的地将不足0.3扩大到角色半径5轨迹完全消除 
						{
							if (Singleton<ToolHelper>.Instance.CalculateDistance(corner, transform.position) <= sync.corDistance*15)
							{
								points.Dequeue();
							}
						}
						else
						{ 
							if (Singleton<ToolHelper>.Instance.CalculateDistance(corner, transform.position) <= sync.corDistance*0.1f)
							{
								points.Dequeue();
								startpoint = transform.position;
							}

						}
					}
					//解决鼠标点击物体其角度出现其他方向
					else
					{
						// The corner is counted as passed, and dequeued, once it is no farther
						// from startpoint than the player is.
						if ( Singleton<ToolHelper>.Instance.CalculateDistance(corner, startpoint) <= Singleton<ToolHelper>.Instance.CalculateDistance(startpoint, transform.position)) 
						{
							points.Dequeue();	
							startpoint = transform.position;
						}
					}
                }
            }
            else
            {
                // Standing exactly on the corner in x/z makes the direction zero, so the state
                // goes back to MOVE, whose distance test will dequeue it.
                state = MiracleEnumType.PlayerMoveState.MOVE;
            }
        }
    }
}
