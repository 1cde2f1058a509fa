/*
 * Moves a character toward target points that arrive over the network, turning it and walking the
 * animator while it travels. SynchroNetPlayerPosition records the target and the start point and
 * sets the move flag; each Update then calls StartMove, which steers toward the target and
 * advances along the character's own forward axis until the distance covered from the start
 * reaches the planned distance. MoveSpeed combines the base Speed from config with percentage and
 * flat bonuses read from the hero's or the role's data, and caches the result behind the change
 * flag. OnEnable loads the config values and enables the NavMeshAgent; OnDisable disables it and
 * stops movement and input.
 */
using UnityEngine;
using ProtoBuf;
using System;

public class MiracleNetPlayerSyncPosition : MonoBehaviour
{
    [HideInInspector]
    /// <summary>
    /// 角色最小移动间距
    /// </summary>
    public float minDistance = 0.05f;
    [HideInInspector]
    /// <summary>
    /// 攻击靠近目标距离
    /// </summary>
    public float targetdis = 0.25f;
    [HideInInspector]
    /// <summary>
    /// 角色纠正时的移动距离
    /// </summary>
    public float corDistance = 0.01f;
    [HideInInspector]
    /// <summary>
    /// 角色拾取时间间隔
    /// </summary>
    public float pickInterval = 2f;
    [HideInInspector]
    /// <summary>
    /// 角色的Id
    /// </summary>
    public ulong id;
    [HideInInspector]
    private float speed;

    private float newSpd1;
    private float newSpd2;
    private float newSpd;
    [HideInInspector]
    /// <summary>
    /// 角色的目标点
    /// </summary>
    private Vector2 nextpos = Vector2.zero;
    private Vector2 startPos = Vector2.zero;
    [HideInInspector]
    /// <summary>
    /// 本次移动距离
    /// </summary>
    public float distance;
    private bool move;

    private MiraclePlayerAnimatorController animController;
    private MiraclePlayerMoveController moveController;
    private MiraclePlayerJoystickController joyController;
    private MiracleUIGameUI m_GameUI;
    NavMeshAgent navgent;

    private float spedadd;
    private float factor;
    /// <summary>
    /// 目标改变动作
    /// </summary>
    public System.Action<Vector2> changeDestAct;
    /// <summary>
    /// 角色的目标点
    /// </summary>
    public Vector2 NextPos
    {
        get { return nextpos; }
        set
        {
            nextpos = value;
            if (changeDestAct != null)
                changeDestAct(nextpos);
        }
    }
    /// <summary>
    /// 单位速度
    /// </summary>
    public float Speed
    {
        get { return speed; }
        set
        {
            if (speed != value)
            {
                speed = value;
                change = true;
            }
        }
    }

    /// <summary>
    /// 角色的移动速度
    /// </summary>
    public float MoveSpeed
    {
        get 
        {
            if (id == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                if (factor != Singleton<MiracleHero>.Instance.OnLineHeroRole.moveSpeedPer)
                {
                    factor = Singleton<MiracleHero>.Instance.OnLineHeroRole.moveSpeedPer;
                    // Example: Speed 3 and moveSpeedPer 2000 give 3 * (1 + 0.2) = 3.6.
                    newSpd1 = Speed * (1 + factor * 0.0001f);
                    change = true;
                }
                if (spedadd != Singleton<MiracleHero>.Instance.OnLineHeroRole.moveSpeedAdd)
                {
                    spedadd = Singleton<MiracleHero>.Instance.OnLineHeroRole.moveSpeedAdd;
                    // Example: moveSpeedAdd 5000 adds a flat 0.5 to the speed.
                    newSpd2 = spedadd * 0.0001f;
                    change = true;
                }
            }
            else if (Singleton<MiracleData>.Instance.roles.ContainsKey(id))
            {
                if (factor != Singleton<MiracleData>.Instance.roles[id].moveSpeedPer)
                {
                    factor = Singleton<MiracleData>.Instance.roles[id].moveSpeedPer;
                    newSpd1 = Speed * (1 + factor * 0.0001f);
                    change = true;
                }
                if (spedadd != Singleton<MiracleData>.Instance.roles[id].moveSpeedAdd)
                {
                    spedadd = Singleton<MiracleData>.Instance.roles[id].moveSpeedAdd;
                    newSpd2 = spedadd * 0.0001f;
                    change = true;
                }
            }
            // The sum is rebuilt only when a bonus or Speed has changed since the last read.
            // Otherwise the cached value is returned.
            if (change)
            {
                change = false;
                // newSpd1 stays 0 until a non-zero percentage bonus has been seen, so in that case
                // the base Speed is used. With the examples above the result is 3.6 + 0.5 = 4.1.
                if (newSpd1 != 0f)
                    newSpd = newSpd1 + newSpd2;
                else
                    newSpd = Speed + newSpd2;
            }
            return newSpd;
        }
        private set
        {
            newSpd = value;
        }
    }

    void Awake()
    {
        navgent = this.GetComponent<NavMeshAgent>();
        if (null != navgent)
        {
            // Sets the agent radius to almost zero when an agent is present.
            navgent.radius = 0.00001f;
        }
    }

    void Start()
    {
        InitComponent();
    }

    private bool init;
    private void InitComponent()
    {
        if (init == false)
        {
            init = true;
            // The components are looked up only once. The init flag guards this because OnReset
            // can run before Start.
            animController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(this.transform.gameObject);
            joyController = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerJoystickController>(this.transform.gameObject);
            moveController = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerMoveController>(this.transform.gameObject);
        }
    }

    void OnEnable()
    {
        // The transform is cached here. SynchroNetPlayerPosition and StartMove rely on it, so they
        // need the component to have been enabled first.
        myTrans = transform;
        OnInit();
        SetNetBaseData();
    }

    void OnInit()
    {
        if (null != navgent)
        {
            navgent.enabled = true;
        }
    }

    public void OnReset()
    {
        InitComponent();
        if (move)
        {
            animController.Walk = false;
            move = false;
        }

        if (null != navgent)
        {
            navgent.enabled = false;
        }
    }

    void OnDisable()
    {
        if (null != navgent)
        {
            navgent.enabled = false;
        }

        Stop();
        // Only objects on the Player layer also stop the joystick and move controllers and release
        // the on-screen joystick press.
        if (this.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            if (null != joyController)
                joyController.Stop();
            if (null != moveController)
                moveController.Stop();

            if (m_GameUI == null && MiracleGameManager.Instance != null)
                m_GameUI = MiracleGameManager.Instance.GameUI;
            if (m_GameUI != null && m_GameUI.m_UIJoyArea != null && m_GameUI.m_UIJoyArea.joystick != null)
            {
                m_GameUI.m_UIJoyArea.joystick.OnPress(false);
            }
        }
    }


    private void OncompleteSync()
    {
        // Writes the field rather than NextPos, so changeDestAct is not raised. The target becomes
        // the current XZ position.
        nextpos = new Vector2(this.transform.position.x, this.transform.position.z);
    }

    /// <summary>
    /// 设置网络游戏的数据
    /// </summary>
    private void SetNetBaseData()
    {
        ConfigData configData = InfoMgr<ConfigData>.Instance.GetInfo(1);
        ConstData constData = InfoMgr<ConstData>.Instance.GetInfo(208);
        // Table values are stored as integers and scaled down, for example 30000 * 0.0001 = 3.
        // Going through the Speed property sets the change flag.
        Speed = int.Parse(constData.constdata) * 0.0001f;
        minDistance = configData.minDis * 0.00005f;
        targetdis = configData.targetDis * 0.0001f;
        corDistance = configData.corDis * 0.0001f;
        pickInterval = configData.picktimeinterval * 0.001f;

        // Clears the cached bonus parts, so MoveSpeed falls back to plain Speed until a bonus
        // change is seen again.
        newSpd1 = 0;
        newSpd2 = 0;
    }

    /// <summary>
    /// 停止角色移动
    /// </summary>
    public void Stop()
    {
        if (null != animController)
            animController.Walk = false;
        move = false;
    }
    /// <summary>
    /// 同步网络上玩家的方位
    /// </summary>
    public void SynchroNetPlayerPosition(Vector2 v)
    {
        // Setting the property raises changeDestAct with the new target.
        NextPos = new Vector2(v.x, v.y);
        move = true;
        startPos = new Vector2(myTrans.position.x, myTrans.position.z);
        distance = Vector2.Distance(nextpos, startPos);
        // Movement only starts when the target is farther than minDistance from the current XZ
        // position. Shorter hops just stop the walk animation.
        move = distance > minDistance;
        if (move == false)
            animController.Walk = false;
    }

    public Vector3 newForward = Vector3.zero;
    public bool setForward = false;

    void Update()
    {
        if (setForward)
        {
            // Rotation is lerped each frame at the hero's RotateSpeed. The flag clears only once
            // forward exactly equals newForward.
            if (newForward != myTrans.forward)
            {
                Quaternion r = Quaternion.LookRotation(newForward);
                myTrans.rotation = Quaternion.Lerp(myTrans.rotation, r, Time.deltaTime * Singleton<MiracleHero>.Instance.OnLineHeroRole.RotateSpeed);
            }
            else
                setForward = false;
        }

        if (move)
        {
            // Vector3.forward with Translate moves along the object's local forward axis, so the
            // direction of travel comes from the rotation set in StartMove.
            StartMove(Vector3.forward);
        }
    }

    private Transform myTrans;
    bool change;

    /// <summary>
    /// 开始移动
    /// </summary>
    private void StartMove(Vector3 dir)
    {
        Vector3 v = new Vector3(nextpos.x, transform.position.y, nextpos.y);
        float disSqr = Vector2.SqrMagnitude(new Vector2(myTrans.position.x - nextpos.x, myTrans.position.z - nextpos.y));
        // 0.09 is 0.3 squared. Within 0.3 units the character heads straight at the target without
        // a nav mesh check.
        if (disSqr > 0.09f)
        {
            NavMeshHit hit;
            // Area mask 255 covers the first eight nav mesh areas. If the straight line is
            // blocked, the character aims at the second corner of a computed path, which is the
            // first turn after its own position.
            bool blocked = NavMesh.Raycast(myTrans.position, v, out hit, 255);
            if (blocked)
            {
                NavMeshPath nmp = new NavMeshPath();
                if (NavMesh.CalculatePath(myTrans.position, v, 255, nmp))
                {
                    if (nmp.corners.Length > 1)
                    {
                        v = nmp.corners[1];
                    }
                }
            }
        }

        Vector3 forward = v - myTrans.position;
        // Forward is blended quickly toward the aim point rather than snapped.
        myTrans.forward = Vector3.Lerp(myTrans.forward, forward, Time.deltaTime * 45f);
        myTrans.Translate(dir * MoveSpeed * Time.deltaTime);

        // Movement continues while the distance covered from startPos is still shorter than the
        // planned start-to-target distance. Example: from (0,0) to (3,4) it stops once 5 units
        // have been covered, even if it has drifted off the straight line.
        move = Vector2.SqrMagnitude(nextpos - startPos) > Vector2.SqrMagnitude(new Vector2(myTrans.position.x, myTrans.position.z) - startPos);
        animController.Walk = move;
    }
}
