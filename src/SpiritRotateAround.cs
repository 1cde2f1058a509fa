/*
 * Keeps a companion object near a player character and removes it when its active time runs out.
 * It either walks up to the player and idles, or orbits the player, depending on the configured
 * move style. Start reads the equipped id's remaining time and config row, sets the radius and
 * speed, places the object beside the player, and caches the player's movement, animation and sync
 * components. Update then runs one follow routine per frame. Setting RoleTransformed pauses this
 * until a coroutine rebinds to a new player. Idle and Run toggle the walk flag on the animator
 * throughout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpiritRotateAround : MiracleAnimatorController {
    /// <summary>
    /// Only the first Awake assigns this, and OnDestroy clears it only when it still points to this
    /// object.
    /// </summary>
    public static SpiritRotateAround Instance;
    public bool direction;
    private bool _rotateTowardPlayer;
    public bool _rotate_its_center = false;//物体跟随玩家围绕自己的中心,如果勾选中心点,那么物体围绕自身中心点转动
    public Transform player;
    private MiraclePlayerMoveController playerMoveController;
    private MiraclePlayerAnimatorController playerAnimator;
    private MiracleNetPlayerSyncPosition sync;
    private float distanceLength;

    public MiracleMonsterAnimatorController spriteAnimator;
    public float findPlayerTimer;
    private bool roleTransformed;

    public enum MoveStyle : byte {
        IdleAndRun,
        CircleAndRun,
        RetangleAndRun
    }

    /// <summary>
    /// Start overwrites this with the scaled config parameter in every move style. It is the
    /// distance within which the object stops chasing and instead idles or orbits.
    /// </summary>
    public float _radius_length = 0.2f;//half length 
    public float _angle_speed = 0.7f;
    private float OffsetX = 0.0f;
    private float OffsetY = 0.0f;

    //更新旋转法相对于玩家的位置
    private Vector3 sprite2Person = Vector3.zero;//玩家到法相的向量
    private Vector3 moveDirection = Vector3.zero;//法相运动的方向

    private int pointIndex = 0;//矩形运动的下一个点索引
    public Animator animator;
    private MoveStyle moveStyle;
    private Vector3 unitVector = new Vector3(); //单位向量
    private Vector3 disatnceVector = new Vector3(); //距离向量
    private float distance = 0.1f;
    private Vector3 targetPostion = new Vector3();
    public string spriteName;
    private Vector3 offset = Vector3.zero;
    public float moveSpeed = 1f;
    private float parameter1;
    private float parameter2;
    private float parameter3;
    private float rentangle_length = 1f;
    private float rentangle_wideth = 1f;
    /// <summary>
    /// GetNextPoint consumes this from the front, while RectangleMove passes the whole list to
    /// iTween.
    /// </summary>
    public List<Vector3> paths = new List<Vector3>();//每个法相所有在矩形移动的路径点

    private float rotateSpeed = 5f;

    /// <summary>
    /// Assigning any value, true or false, starts GetNewPlayer. While the flag is true, Update
    /// returns early, and the coroutine clears the flag after one second.
    /// </summary>
    public bool RoleTransformed {
        get { return roleTransformed; }
        set {
            roleTransformed = value;
            StartCoroutine(GetNewPlayer());
        }
    }

    public void Awake() {
        if (Instance == null)
            Instance = this;
    }

    private float TimeToPlayer;
    public void Start() {
        //时间到就销毁
        uint timeLeft = 0;
        // timeLeft stays 0 when nothing is equipped or the id has no cached end time, so the
        // expiry callback is scheduled with zero delay.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0) {
            //有缓存数据就用缓存,没有就用默认的
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId)) {
                // Remaining seconds are the stored end time minus the current server time; for
                // example, 1000 - 940 gives a 60-second delay.
                timeLeft = Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] - Singleton<MiracleTime>.Instance.CurServerTime;
            } else {
                timeLeft = 0;
            }
        }
        // Any pending expiry call is cancelled before scheduling, so only one is queued.
        CancelInvoke("ActiveTimeEndCallBack");
        Invoke("ActiveTimeEndCallBack", timeLeft);

        SpiritInfo spiritinfo = InfoMgr<SpiritInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId);
        // Config values are stored scaled by 10000, so a stored 2500 becomes 0.25.
        parameter1 = spiritinfo.parameter1 * 0.0001f;
        parameter2 = spiritinfo.parameter2 * 0.0001f;
        parameter3 = spiritinfo.parameter3 * 0.0001f;
        moveStyle = (MoveStyle)spiritinfo.moveStyle;
        _rotateTowardPlayer = spiritinfo.towardsPlayer == 1 ? true : false;//围绕玩家旋转时,法相是否朝向玩家
        OffsetX = rentangle_length * 0.5f;
        OffsetY = rentangle_wideth * 0.5f;

        // All three styles assign the same two fields, so the radius and speed come from
        // parameter1 and parameter2 whatever the style.
        switch (moveStyle) {
            case MoveStyle.IdleAndRun:
                _radius_length = parameter1;
                moveSpeed = parameter2;
                break;
            case MoveStyle.CircleAndRun:
                _radius_length = parameter1;
                moveSpeed = parameter2;
                break;
            case MoveStyle.RetangleAndRun:
                _radius_length = parameter1;
                moveSpeed = parameter2;
                break;
        }

        if (_rotate_its_center) {
            player = transform;//物体围绕自身中心点旋转
        } else {
            if (transform != null) {
                // The player is taken to be the first child of this object's parent, so the
                // hierarchy must place it there.
                player = transform.parent.GetChild(0); //玩家自身
                player.transform.GetChild(0); //玩家自身的右手挂点
            }
            // The object starts one radius away along local x, so the first distance check lands
            // at the radius boundary.
            transform.localPosition = player.transform.localPosition + new Vector3(-_radius_length, 0, 0);//放在自身的右边
        }
        //球到人物的向量方向
        sprite2Person = new Vector3(player.transform.localPosition.x - transform.localPosition.x, 0, player.transform.localPosition.z - transform.localPosition.z);
        // Rotating (x,0,z) to (-z,0,x) turns the vector 90 degrees about the vertical axis, so
        // (1,0,0) becomes (0,0,1), a tangent to the circle around the player.
        moveDirection = new Vector3(-sprite2Person.z, 0, sprite2Person.x);
        // The null checks keep components that were already assigned and look them up on the
        // player only when missing.
        if (null == playerMoveController) {
            playerMoveController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerMoveController>(player.gameObject);
        }
        if (null == playerAnimator) {
            playerAnimator = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(player.gameObject);
        }
        if (null == sync) {
            sync = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(player.gameObject);
        }

        if (null == spriteAnimator) {
            spriteAnimator = GetComponent<MiracleMonsterAnimatorController>();
        }
        // spriteAnimator must exist on this object or be assigned, because its animator is read
        // here without a check.
        animator = spriteAnimator.animator;

        animator.SetBool(walkKey, true);
    }

    /// <summary>
    /// After one second this binds to the parent's second child and refetches its movement and
    /// animation components; the sync component from Start is kept. It then re-places the object at
    /// the radius and clears roleTransformed so Update resumes.
    /// </summary>
    public IEnumerator GetNewPlayer() {
        yield return new WaitForSeconds(1f);
        //NewPosition
        player = transform.parent.GetChild(1);
        playerMoveController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerMoveController>(player.gameObject);
        playerAnimator = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(player.gameObject);
        transform.localPosition = player.transform.localPosition + new Vector3(-_radius_length, 0, 0);//放在自身的右边
                                                                                                      //球到人物的向量方向
        sprite2Person = new Vector3(player.transform.localPosition.x - transform.localPosition.x, 0, player.transform.localPosition.z - transform.localPosition.z);
        moveDirection = new Vector3(-sprite2Person.z, 0, sprite2Person.x);
        roleTransformed = false;
        StopCoroutine("GetNewPlayer");
    }
    /// <summary>
    /// Within the radius the object idles. Otherwise it runs, faces the player and closes a
    /// fraction of the gap each frame. For example, distance 4 at sync speed 2 gives TimeToPlayer
    /// 2, and at deltaTime 0.02 that closes 4% per frame. Larger gaps close faster, and Lerp clamps
    /// the fraction at 1.
    /// </summary>
    public void IdleAndRun() {
        if (player != null) {
            distance = Vector3.Distance(transform.position, player.position);
            if (distance <= _radius_length) {
                Idle();
            } else if (distance > _radius_length) {
                TimeToPlayer = distance / sync.MoveSpeed;
                Run();
                if (distance > _radius_length) {
                    transform.LookAt(player);
                    transform.localPosition = Vector3.Lerp(transform.localPosition, player.transform.localPosition, TimeToPlayer * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Same chase as IdleAndRun, but within the radius it orbits instead of idling, and the walk
    /// flag is set every frame.
    /// </summary>
    public void CircleAndRunNew() {
        Run();
        if (player != null) {
            distance = Vector3.Distance(transform.position, player.position);
            if (distance <= _radius_length) {

                CircleMove();
            } else if (distance > _radius_length) {
                TimeToPlayer = distance / sync.MoveSpeed;
                if (distance > _radius_length) {
                    transform.LookAt(player);
                    if (distance <= _radius_length) {
                        return;
                    }
                    transform.localPosition = Vector3.Lerp(transform.localPosition, player.transform.localPosition, TimeToPlayer * Time.deltaTime);
                }
            }
        }

    }
    /// <summary>
    /// While the player has queued move points or is walking and can move, this steps straight
    /// toward the player at the sync speed and blends rotation halfway toward the player's.
    /// Otherwise it orbits.
    /// </summary>
    public void CircleAndRun() {
        if (playerMoveController.MovePoints.Count > 0 || playerAnimator.Walk) {
            if (playerAnimator.IsCanMove()) {
                if (Vector3.Distance(transform.position, player.position) > _radius_length) {
                    transform.position = Vector3.MoveTowards(transform.position, player.position, sync.MoveSpeed * Time.deltaTime);
                    transform.localRotation = Quaternion.Lerp(transform.localRotation, player.localRotation, 0.5f);
                }
            }
            Run();
        } else {
            CircleMove();
        }
    }
    /// <summary>
    /// If the player reference is lost, it falls back to the game manager's player and clears the
    /// transform flag.
    /// </summary>
    public void Update() {

        if (player == null) {
            player = MiracleGameManager.Instance.m_player;
            roleTransformed = false;
        }
        if (player == null)
            return;
        if (roleTransformed)//变身了,角色就消失了
            return;
        // Only these two styles have a per-frame routine here.
        if (moveStyle == MoveStyle.IdleAndRun) {
            IdleAndRun();
        } else if (moveStyle == MoveStyle.CircleAndRun) {
            CircleAndRunNew();
        }
    }

    public void Move() {

    }
    //绕玩家旋转
    public void CircleMove() {
        sprite2Person = new Vector3(player.transform.localPosition.x - transform.localPosition.x, 0, player.transform.localPosition.z - transform.localPosition.z);
        moveDirection = new Vector3(-sprite2Person.z, 0, sprite2Person.x);

        Quaternion newQuaternion = Quaternion.LookRotation(moveDirection.normalized);
        Vector3 rotateDirection = Vector3.up;

        transform.RotateAround(player.transform.position, rotateDirection, 40 * Time.deltaTime);
        if (_rotateTowardPlayer) {
            transform.LookAt(player);
        } else {
            // moveDirection is computed from positions before this frame's rotation.
            transform.localRotation = Quaternion.LookRotation(moveDirection);
        }
    }
    /// <summary>
    /// Hands the whole path list to iTween for linear movement at moveSpeed, oriented along the
    /// path. The coroutine finishes after yielding once.
    /// </summary>
    public IEnumerator RectangleMove() {
        if (player != null) {
            Run();
            Hashtable ht = new Hashtable();
            ht.Add("path", paths);
            ht.Add("easeType", iTween.EaseType.linear);
            ht.Add("speed", moveSpeed);
            ht.Add("movetopath", true);
            ht.Add("orienttopath", true);
            iTween.MoveTo(gameObject, ht);
            foreach (Vector3 point in paths) {
                Debug.Log(point);
            }
        }

        yield return 0;
    }
    /// <summary>
    /// Pops the front point. With an empty list the previous target stays.
    /// </summary>
    public void GetNextPoint() {
        if (paths.Count > 0) {
            targetPostion = paths[0];
            paths.RemoveAt(0);
        }
    }
    public void StartRentanglePath() {
        // The next point is taken only after the current one is reached.
        bool isEnd = MoveToTarget(targetPostion);
        if (isEnd) {
            GetNextPoint();
        }
    }

    /// <summary>
    /// Arrival is any distance under 1 unit. Otherwise the object turns toward the point by a
    /// rotateSpeed-scaled blend and moves 0.1 units per second in world space; the threshold keeps
    /// LookRotation from getting a zero vector.
    /// </summary>
    public bool MoveToTarget(Vector3 point) {
        float distance = Vector3.Distance(transform.position, point);
        if (distance < 1.0f) {
            return true;
        }
        var rotate = Quaternion.LookRotation(point - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, rotate, rotateSpeed * Time.deltaTime);
        Vector3 dis = (point - transform.position).normalized;
        transform.Translate(dis * 0.1f * Time.deltaTime, Space.World);
        return false;
    }
    public void Idle() {
        if (animator == null)
            return;
        animator.SetBool(walkKey, false);
    }
    public void Run() {
        if (animator == null)
            return;
        animator.SetBool(walkKey, true);
    }

    /// <summary>
    /// Cancels any pending repeat in case this is called directly. It then clears the equipped id
    /// and active flag, shows the panel effect if that panel is open, and destroys the object.
    /// </summary>
    public void ActiveTimeEndCallBack() {
        CancelInvoke("ActiveTimeEndCallBack");
        //是否使用情况 和 选定情况是两个概念
        Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId = 0;
        if (MiracleOfflineRewardPanel.Instance != null)
            MiracleOfflineRewardPanel.Instance.ShowSpriteEffect();
        Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveSprite = false;
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public void OnDestroy() {
        if (Instance == this)
            Instance = null;
    }
}
