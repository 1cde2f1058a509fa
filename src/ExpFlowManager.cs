/*
 * Shows queued floating "exp+", "gold+" and "score+" labels one after another, and also polls an
 * activity request and drives the player toward a target point. FlowNumMsg builds an entry,
 * reusing one from unUsedExpQueue when it can, and queues it in ExpQueue. It starts the
 * ShowExpByOrder coroutine only while isStart is false. The coroutine hands entries to CreateLabel
 * only after the label asset has loaded and spawnpool exists. CreateLabel spawns a pooled label
 * and plays its tweens. When the scale tween finishes, an iTween shrink calls OnComplete, which
 * resets the label and despawns it. Awake sends one activity request, and Start schedules a
 * repeating 30-second request while server time lies inside refluxCommont's window.
 */
using Net;
using PathologicalGames;
using Proto;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class ExpFlowManager : MonoBehaviour
{
    #region
    /// <summary>
    /// Set in Awake only when still null, so the first instance wins; OnDestroy sets it back to
    /// null.
    /// </summary>
    public static ExpFlowManager Instance;

    public GameObject ExpPool;

    /// <summary>
    /// End offset of the rise, set in InitCompoment as (0, upSpeed * upTime, 0).
    /// </summary>
    private Vector3 targetPos;

    public bool isFirstOpen = true;
    private SpawnPool spawnpool;

    /// <summary>
    /// These defaults hold only until InitCompoment replaces all four from the config table.
    /// </summary>
    private float stayTime = 0.8f;

    private float upSpeed = 80;

    private float upTime = 1.5f;

    private float intervalTime = 1f;

    private TweenPosition tweenPosition;
    private TweenAlpha tweenAlpha;
    private TweenScale tweenScale;

    /// <summary>
    /// Entries waiting to be shown; ShowExpByOrder drains it, and OnDisable clears it.
    /// </summary>
    private Queue<ExpClass> ExpQueue = new Queue<ExpClass>();

    /// <summary>
    /// Entries whose text is already on a label; FlowNumMsg takes from here before allocating a new
    /// ExpClass.
    /// </summary>
    private Queue<ExpClass> unUsedExpQueue = new Queue<ExpClass>();

    /// <summary>
    /// True while a ShowExpByOrder coroutine is running, so FlowNumMsg never starts a second one.
    /// </summary>
    private bool isStart;
    private bool isInit;
    GameObject Explabel;
    /// <summary>
    /// Shared scratch text rebuilt on every FlowNumMsg call.
    /// </summary>
    string msg = "";
    private MsgType msgType;
    #endregion
    UIFont ExpFont;
    UIFont GoldFont;

    public class ExpClass
    {
        public MsgType type;
        public string expStr;
        public ulong value;
    }

    public void Awake()
    {

        if (Instance == null)
        {
            Instance = this;

        }
        if (!isInit)
        {
            InitCompoment();

            isInit = true;
        }
        //经验条并不知道位置改变原因~~! 此解决方案 
        transform.localPosition = new Vector3(290, -250, 0);


        //连接服务器，数据请求
        Singleton<MiracleWelfareNeuServerData>.Instance.OnCmdActivityRefluxDataReq();
    }

    public void Start()
    {
        Singleton<MiracleWelfareNeuServerData>.Instance.IsSomeOneHaveReward(2);
        // After 3 seconds, DelayRequestReCallData decides whether the 30-second polling starts.
        DeleyInvokeFuncation("DelayRequestReCallData", 3);
    }

    public void DeleyInvokeFuncation(string funName, float delayTime)
    {
        // Cancelling first means a repeated call restarts the timer instead of leaving two pending
        // calls.
        CancelInvoke(funName);
        Invoke(funName, delayTime);
    }

    public void DelayRequestReCallData()
    {
        if (Singleton<MiracleWelfareNeuServerData>.Instance.refluxCommont != null)
        {
            // Both bounds are strict, so polling starts only when server time is strictly between
            // begin and end; otherwise nothing repeats.
            if (Singleton<MiracleWelfareNeuServerData>.Instance.refluxCommont.begin < Singleton<MiracleTime>.Instance.CurServerTime
                && Singleton<MiracleWelfareNeuServerData>.Instance.refluxCommont.end > Singleton<MiracleTime>.Instance.CurServerTime)
            {
                CancelInvoke("OnCmdActivityRefluxDataReq");
                // Runs once at once and then every 30 s; the CancelInvoke above stops a second
                // repeating schedule from stacking.
                InvokeRepeating("OnCmdActivityRefluxDataReq", 0, 30);
            }
        }
    }

    public void OnEnable()
    {
        // Unity stops coroutines when the object is disabled, so clearing the flag lets the next
        // FlowNumMsg start a fresh one.
        isStart = false;
    }

    /// <summary>
    /// 根据配置表初始化变量
    /// </summary>
    public void InitCompoment()
    {
        ExpPool = gameObject;
        if (!ExpPool.GetComponent<UIPanel>())
        {
            ExpPool.AddComponent<UIPanel>().depth = 0;
        }
        // Loads asynchronously; spawnpool stays null until this callback builds the pool, and
        // queued entries wait until then.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UILabelExp", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
        {
            Explabel = (GameObject)asset;
            CreateExpPool("ExpMsg", Explabel.transform);
        });
        Singleton<MiracleAtlas>.Instance.GetUIFont("AtkArtExp", (font) =>
        {
            ExpFont = font;
        });
        Singleton<MiracleAtlas>.Instance.GetUIFont("AtkArtGold", (font) =>
        {
            GoldFont = font;
        });

        // Each config value is divided by 1000, so a stored 800 becomes 0.8. float.Parse throws if
        // the text is not a number.
        stayTime = (float.Parse(InfoMgr<ConstData>.Instance.GetInfo(132).constdata) / 1000);
        upSpeed = (float.Parse(InfoMgr<ConstData>.Instance.GetInfo(133).constdata) / 1000);
        upTime = (float.Parse(InfoMgr<ConstData>.Instance.GetInfo(134).constdata) / 1000);
        intervalTime = (float.Parse(InfoMgr<ConstData>.Instance.GetInfo(135).constdata) / 1000);
        // For example, upSpeed 80 and upTime 1.5 give a rise of 120 units.
        targetPos = new Vector3(0, upSpeed * upTime, 0);
    }

    /// <summary>
    /// 刷新信息
    /// </summary>
    public void FlowNumMsg(MsgType type, uint addNum, uint rate=1)
    {
        // A zero amount queues nothing.
        if (addNum == 0) return;
        ExpClass expClass;
        if (unUsedExpQueue.Count > 0)
        {
            expClass = unUsedExpQueue.Dequeue();
        }
        else
        {
            expClass = new ExpClass();
        }
        if (addNum != expClass.value)
        {
            expClass.value = addNum;
        }
        // addNum is already nonzero here. Integer division splits the amount, so 300 at rate 3
        // reads "100*3", and 301 at rate 3 also reads "100*3".
        if (rate != 1 && addNum > 0)
        {
            msg = ((addNum / rate).ToString() + "*" + rate.ToString());
        }
        else
        {
            msg = addNum.ToString();
        }
        expClass.type = type;
        // For None, a reused entry keeps its previous text and a new entry keeps a null text.
        switch (type)
        {
            case MsgType.Exp:
                expClass.expStr = "exp+" + msg;
                break;
            case MsgType.Gold:
                expClass.expStr = "gold+" + msg;
                break;case MsgType.Score:
                expClass.expStr = "score+" + msg;
                break;
            case MsgType.None:
                break;
            default:
                break;
        }
        ExpQueue.Enqueue(expClass);
        // The flag is set right after starting, so later calls only enqueue.
        if (!isStart)
        {
            StartCoroutine(ShowExpByOrder(intervalTime));
            isStart = true;
        }
    }

    /// <summary>
    /// 创建对象池
    /// </summary>
    /// <param name="poolName"></param>
    /// <param name="spawTrans"></param>
    public void CreateExpPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans) return;
        Singleton<ToolHelper>.Instance.GetComponentNeed<UILabelExp>(spawTrans.gameObject);

        // A pool with the same name is reused rather than created again.
        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            spawnpool = PoolManager.Pools.Create(poolName, gameObject);
            spawnpool.group.parent = transform;
            spawnpool.group.position = new Vector3(295, -250, 0);
            spawnpool.group.rotation = Quaternion.identity;
            spawnpool.transform.localScale = Vector3.one;
        }
        else
        {
            spawnpool = PoolManager.Pools[poolName];
        }

        // No instances are preloaded. Despawned instances beyond one are culled after a 5-second
        // delay, three per pass.
        PrefabPool prefab = new PrefabPool(spawTrans);
        prefab.preloadAmount = 0;
        prefab.cullDespawned = true;
        prefab.cullAbove = 1;
        prefab.cullDelay = 5;
        prefab.cullMaxPerPass = 3;

        spawnpool.CreatePrefabPool(prefab);
    }

    /// <summary>
    /// 显示多个经验
    /// </summary>
    /// <returns></returns>
    public IEnumerator ShowExpByOrder(float interval)
    {
        while (true)
        {
            // With an empty queue the loop ends and clears isStart, so the next FlowNumMsg
            // restarts it.
            if (ExpQueue.Count == 0)
            {
                isStart = false;
                break;
            }
            // Entries stay queued until the label asset has loaded and the pool exists.
            if (ExpQueue.Count > 0 && spawnpool != null)
            {
                // The gap shrinks as the backlog grows. With intervalTime 1, four entries give
                // 0.25 s, and ten give 0.1, which is raised to 0.2. While the pool is missing, the
                // passed interval is used unchanged.
                interval = Mathf.Max(0.2f, intervalTime / ExpQueue.Count);
                CreateLabel(ExpQueue.Dequeue());
            }
            yield return new WaitForSeconds(interval);
        }
    }

    /// <summary>
    /// 创建对象
    /// </summary>
    /// <param name="expClass"></param>
    public void CreateLabel(ExpClass expClass)
    {
        GameObject LabMsg = spawnpool.Spawn("UILabelExp").gameObject;
        if (LabMsg == null) return;

        UILabelExp UiExp = Singleton<ToolHelper>.Instance.GetComponentNeed<UILabelExp>(LabMsg);
        if (UiExp == null) return;

        LabMsg.transform.parent = ExpPool.transform;
        // The label starts at zero scale and position, then tweenScale plays from one.
        LabMsg.transform.localScale = new Vector3(0, 0, 0);
        LabMsg.transform.localPosition = new Vector3(0, 0, 0);
        // Score shares the gold font, and None keeps whatever font the pooled label already had.
        if (expClass.type == MsgType.Exp)
        {
            UiExp.expLabel.bitmapFont = ExpFont;
        }else if (expClass.type == MsgType.Gold)
        {
            UiExp.expLabel.bitmapFont = GoldFont;
        }
        else if (expClass.type == MsgType.Score)
        {
            UiExp.expLabel.bitmapFont = GoldFont;
        }
        UiExp.expLabel.text = expClass.expStr;

        tweenAlpha = UiExp.expTweenAlpha;
        tweenPosition = UiExp.expTweenPosition;
        tweenScale = UiExp.expTweenScale;

        tweenPosition.from = LabMsg.transform.localPosition;
        tweenPosition.to = targetPos;
        // All three tweens hold for stayTime, then run for upTime.
        tweenPosition.delay = stayTime;
        tweenPosition.duration = upTime;

        tweenAlpha.delay = stayTime;
        tweenAlpha.duration = upTime;

        tweenScale.from = Vector3.one;
        tweenScale.delay = stayTime;
        tweenScale.duration = upTime;

        tweenPosition.PlayForward();
        tweenAlpha.PlayForward();
        tweenScale.PlayForward();

        // The entry is returned for reuse as soon as its text has been copied onto the label.
        unUsedExpQueue.Enqueue(expClass);
        // When the scale tween ends, iTween shrinks the label to zero in 0.1 s and then calls
        // OnComplete on this object with the label.
        tweenScale.AddOnFinished(delegate             {

            iTween.ScaleTo(LabMsg, iTween.Hash("scale", new Vector3(0, 0, 0), "islocal", true, "time", 0.1f, "oncomplete", "OnComplete", "oncompletetarget", gameObject, "oncompleteparams", LabMsg));
        });    }

    /// <summary>
    /// Clearing onFinished matters because CreateLabel adds a handler on every spawn; otherwise
    /// handlers would stack on reused labels.
    /// </summary>
    public void OnComplete(GameObject obj)
    {
        iTween.Stop(obj);
        var ui_Exp = obj.GetComponent<UILabelExp>();
        if (ui_Exp != null)
        {
            ui_Exp.expTweenAlpha.ResetToBeginning();
            ui_Exp.expTweenPosition.ResetToBeginning();
            ui_Exp.expTweenScale.ResetToBeginning();
            ui_Exp.expTweenScale.onFinished.Clear();
        }
        if (obj != null && obj.transform != null)
        {
            spawnpool.Despawn(obj.transform);
        }
    }

    public void OnDisable()
    {
        // Pending entries are dropped and every spawned label is despawned; OnEnable clears
        // isStart again.
        isStart = true;
        ExpQueue.Clear();
        if (null != spawnpool)
        {
            spawnpool.DespawnAll();
        }
    }

    public string targetPosition;
    public bool isStartFindMonster;
    public int monsterMapId;
    public bool HasGetHawllow;
    /// <summary>
    /// 找到怪物
    /// </summary>

    public void FindMonster()
    {
        if (string.IsNullOrEmpty(targetPosition))
        {
            return;
        }
        // Expects "x#y" text: "125#340" becomes (12.5, 34.0) before Server2ClientLocation converts
        // it for monsterMapId.
        string[] split = targetPosition.Split('#');

        Vector2 vec = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(int.Parse(split[0]) * 0.1f, int.Parse(split[1]) * 0.1f), monsterMapId);

        // Toggles the hero's IsHang setting each time this runs.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang;
        var hang = MiracleGameManager.Instance.MainPlayerHangController;
        MiraclePlayerJoystickController jotstick = null;
        if (null == pointMove)
        {
            pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        if (null == jotstick)
        {
            jotstick = MiracleGameManager.Instance.MainPlayerJoystickController;
        }

        // In joystick mode, the joystick controller is switched off and the point-move controller
        // on, so FindTargetPos can drive the movement.
        if (MiracleGameManager.Instance.IsUseJoyStick)
        {
            jotstick.enabled = false;
            pointMove.enabled = true;
        }

        pointMove.FindTargetPos(new Vector3(vec.x, 0, vec.y), false, false);

        // Cleared after one use, so a second call returns early until a new target is set.
        targetPosition = "";
        isStartFindMonster = false;
    }

    public void OnDestroy()
    {
        // Resets shared static and flag state along with Instance.
        MiracleUIReportManager.lastReportStamp = 0;
        discountFlagIsShow = false;
        turntableFlagIsShow =false;
        HasGetHawllow = false;
        Instance= null;
    }

    /// <summary>
    /// //每经验数据请求  /每30秒
    /// </summary>
    public void OnCmdActivityRefluxDataReq()
    {
        

        CmdActivityRefluxDataReq requst = new CmdActivityRefluxDataReq();
        // Serialises the empty request under message id 6522 before sending it.
        byte[] bytes = BaseMessage.Instance.GetData<CmdActivityRefluxDataReq>(requst, 6522);
        NetClient.Instance.SendData(bytes);
    }

    public enum MsgType : byte
    {
        None = 0,
        Exp = 1,
        Gold = 2,
        Score=3,
    }
    public bool discountFlagIsShow;
    public bool turntableFlagIsShow;

    public MiraclePlayerMoveController pointMove;
}
