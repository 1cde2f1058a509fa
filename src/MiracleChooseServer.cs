/*
 * Drives the server-selection screen. On enable, and then on a timer, it refills the network
 * client's server info from a local table, connects to a random entry and clears the lists. When
 * grouped data is in the global serverList, UpdateServerData turns each non-empty group into a
 * left-hand toggle. Switching a toggle on fills the ten right-hand slots through SelectServerArea.
 * Clicking a slot or the close button copies a server's address into the hero and network
 * singletons and opens the account panel. The slider and scrollbar are kept as inverted mirrors of
 * each other.
 */
using UnityEngine;


using Net;

using System.Collections;

using System.Collections.Generic;

public class MiracleChooseServer : MonoBehaviour
{

    /// <summary>
    /// The ten right-hand slot objects, children named 1 to 10 under RightGrid, filled in order by
    /// SelectServerArea; its Count caps how many servers of one group can be shown.
    /// </summary>
    public List<GameObject> client = new List<GameObject>();

    /// <summary>
    /// Toggle objects built for the non-empty groups by the last SubUpdateServerData, in group
    /// order; cleared at the start of each rebuild.
    /// </summary>
    public List<GameObject> server = new List<GameObject>();

    /// <summary>
    /// Server ids whose slots show the new badge.
    /// </summary>
    private HashSet<uint> newSvr;

    public HashSet<uint> NewSvr {

        // Created empty on first read, and again if null was assigned through the setter, so
        // readers never get null.
        get {

            if (newSvr == null)
            {

                newSvr = new HashSet<uint>();

            }

            return newSvr;

        }

        set {

            newSvr = value;

        }

    }

    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static MiracleChooseServer Instance;

    public GameObject prefab;

    public GameObject parent;

    UISlider m_slider;

    UIScrollBar m_scrollbar;

    UIScrollView m_scrollview;

    GameObject m_close;

    private bool init;

    private int togglegroup = 1;

    /// <summary>
    /// Group index of the last toggle switched on, -1 until then; SubUpdateServerData uses it to
    /// keep that group selected across rebuilds.
    /// </summary>
    private int currentSelectIdx = -1;

    /// <summary>
    /// Keyed by group index; cleared and refilled on each rebuild.
    /// </summary>
    private Dictionary<int, UIToggle> toggleDict = new Dictionary<int, UIToggle>();// 记录服务器的Toggle.

    /// <summary>
    /// Filled by UpdateServerData with the deactivated direct children of the grid, and drained by
    /// SubUpdateServerData before it instantiates new toggles.
    /// </summary>
    private Queue<Transform> togglePool = new Queue<Transform>();// 由于刷新服务器列表. 重用. 优化.

    /// <summary>
    /// Number of leading groups (recommended and recent) that are not numbered ranges; later group
    /// i is labelled with servers (i-2)*10+1 to (i-1)*10.
    /// </summary>
    private int fixedCount = 2;

    /// <summary>
    /// Read only in SDK mode once a start panel is cached; decides whether a rebuild reopens the
    /// account panel or only refreshes the start panel.
    /// </summary>
    private bool permitShowAccountPanel = true;

    MiracleUIStart start;

    public void Awake()
    {

        if (null == Instance) Instance = this;

        InitComponent();

        MiracleHero.Instance.isAppleTest = false;

    }

    /// <summary>
    /// 2016年9月21日 17点00分 优化服务器列表. 脚本加载, 加载预制体(大约需要2秒)
    /// </summary>
    public void InitComponent()
    {

        // Guard so the lookups and the slider, scrollbar and close handlers are wired once;
        // UpdateServerData calls this again and relies on it.
        if (init) return;

        init = true;

        // The prefab may arrive later through the callback, so UpdateServerData checks for null
        // again before building toggles.
        if (null == prefab)
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_ServerFrame", MiracleEnumType.TargetType.UIPanel, typeof(GameObject), (asset) =>
            {
                prefab = (GameObject)asset;
            });

        Transform tf = transform;

        parent = tf.FindChild("ServerList/UI_Left/LeftGrid").gameObject;

        m_close = tf.FindChild("BackGround/UI_MainBG_Texture/BackGround/BtnClose").gameObject;

        client.Clear();

        // The right grid must have children named 1 to 10; a missing one makes gameObject throw on
        // the null lookup.
        for (int i = 0; i < 10; ++i)
        {

            client.Add(tf.FindChild("ServerList/UI_Right/RightGrid/" + (i + 1).ToString()).gameObject);

        }

        m_scrollview = tf.FindChild("ServerList/UI_Left").GetComponent<UIScrollView>();

        m_slider = tf.FindChild("ServerList/VerticalSlider").GetComponent<UISlider>();

        m_scrollbar = tf.FindChild("ServerList/VerticalScrollBar").GetComponent<UIScrollBar>();

        m_slider.onChange.Add(new EventDelegate(SliderChange));

        m_scrollbar.onChange.Add(new EventDelegate(ScrollChange));

        UIEventListener.Get(m_close).onClick = Close;

        MiracleUIManager.Instance.DeteteGameUI();

    }

    /// <summary>
    /// 2016年9月21日 17点18分 游客登录账号成功后, 这些服务器可以打开. 
    /// </summary>
    public void PermitShowAccountPanel()
    {

        permitShowAccountPanel = true;

    }

    /// <summary>
    /// 2016年9月21日 17点18分  游客登录账号成功后, 这些服务器不在打开. (因为账号系统是用服务器端来绑定的)
    /// </summary>
    public void ForbidShowAccountPanel()
    {

        permitShowAccountPanel = false;

    }

    public void SliderChange()
    {

        // Example: slider 0.25 sets the scrollbar to 0.75, and ScrollChange then writes 1 - 0.75 =
        // 0.25 back to the slider.
        m_scrollbar.value = 1 - m_slider.value;

    }

    public void ScrollChange()
    {

        m_slider.value = 1 - m_scrollbar.value;

    }

    public void OnEnable()
    {

        // Cancelling first keeps repeated enables from stacking several repeating invocations.
        CancelInvoke("ConnectAimServer");

        ConnectAimServer();

        // Constant 455 gives the refresh period in seconds; int.Parse throws if it is not a whole
        // number.
        int interval = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(455).constdata);

        InvokeRepeating("ConnectAimServer", interval, interval);

    }

    public void ConnectAimServer()
    {

        // Each pass starts from an empty left grid and hidden slots.
        server.Clear();

        Singleton<ToolHelper>.Instance.DestroyTransChilds(parent.transform);

        for (int i = 0; i < client.Count; ++i)
        {

            NGUITools.SetActive(client[i], false);

        }

        CreateSimulationData();

        if (0 != NetClient.Instance.info.Count)
        {

            // Random.Range with int arguments excludes the upper bound, so rand is always a valid
            // index into info.
            int rand = Random.Range(0, NetClient.Instance.info.Count);

            NetClient.Instance.ConnectAimServer(rand);
        }
        

        MiracleUIManager.Instance.OpenServerFlower();

    }

    /// <summary>
    /// 获取模拟数据
    /// </summary>
    public void CreateSimulationData()
    {
        // Both lists are cleared before the early return, so a missing table leaves them empty.
        MiracleGlobal.Instance.serverList.Clear();
        NetClient.Instance.info.Clear();

        if (InfoMgr<ClientServerInfo>.Instance.InfoDic == null)
            return;

        foreach (var item in InfoMgr<ClientServerInfo>.Instance.InfoDic.Values)
        {
            NetClient.Instance.info.Add(item);
        }
    }

    public void AddAddress(WorldSvr.ServerData server, ref List<MiracleIpPortData> address)
    {
        // Copies one WorldSvr record into a new MiracleIpPortData and appends it. Name and address
        // arrive as bytes and are converted to strings, and the port is cast to int.
        MiracleIpPortData ipportdata = new MiracleIpPortData();

        ipportdata.svrid = server.svrId;
        ipportdata.name = Singleton<ToolHelper>.Instance.ConvertByteToString(server.svrName);
        ipportdata.ip = Singleton<ToolHelper>.Instance.ConvertByteToString(server.svrAddr);
        ipportdata.port = (int)server.svrPort;
        ipportdata.OpenTime = server.openTime;
        ipportdata.svrFlag = server.svrFlag;
        ipportdata.isAppleTest = server.isAppleTest;
        ipportdata.createState = server.createState;
        ipportdata.recommendState = server.recommendState;
        address.Add(ipportdata);
    }

    /// <summary>
    /// 2016年7月13日 19点57分 更新服务器底层的接口
    /// </summary>
    public void UpdateServerData()
    {

        InitComponent();

        MiracleUIManager.Instance.CloseFlower();

        server.Clear();

        // If the prefab is not loaded yet, the rebuild waits for the load callback; otherwise the
        // current toggles are recycled first.
        if (prefab == null)
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_ServerFrame", MiracleEnumType.TargetType.UIPanel, typeof(GameObject), (asset) =>
            {
                prefab = (GameObject)asset;

                SubUpdateServerData();
            });
        else
        {
            // With true, GetComponentsInChildren returns the parent and every descendant, inactive
            // ones included. The filter keeps only direct children, which are the group toggles.
            Transform[] childs = parent.transform.GetComponentsInChildren<Transform>(true);

            // 防止出现登录的服务器没有Toggle元素, 因此把它添加到下拉列表里面,防止登录出错.
            foreach (var tog in childs)
            {
                if (tog != parent.transform && tog.parent == parent.transform)
                {
                    tog.gameObject.SetActive(false);
                    togglePool.Enqueue(tog);
                }
            }

            SubUpdateServerData();
        }
    }

    public void SubUpdateServerData()
    {


        // Becomes true once a toggle is marked to start active, so only the first qualifying group
        // gets that mark.
        bool haveChangeServer = false;

        // Slider position applied after layout: 1 when group 0 or 1 is marked, 0 when a numbered
        // group is.
        float controlerValue = 0.0f;

        #region Lg.
        string serveServer = Singleton<MiracleLanguageManager>.Instance.GetText(6113);
        //"服";
        #endregion

        toggleDict.Clear();

        // Count is re-read on every pass, so groups appended below when a group is split are
        // visited in this same loop.
        for (int i = 0; i < MiracleGlobal.Instance.serverList.Count; ++i)
        {

            // Empty groups get no toggle and no toggleDict entry, so group indexes and toggle
            // positions can differ.
            if (0 != MiracleGlobal.Instance.serverList[i].Count)
            {

                if (0 == i)
                {

                    for (int j = 0; j < MiracleGlobal.Instance.serverList[i].Count; ++j)
                    {

                        // Swaps the recent server to the front of the recommended group; only the
                        // first match is moved.
                        if (MiracleGlobal.Instance.serverList[i][j].svrid == MiracleHero.Instance.recentNO)
                        {

                            MiracleIpPortData tmp = MiracleGlobal.Instance.serverList[i][j];

                            MiracleGlobal.Instance.serverList[i][j] = MiracleGlobal.Instance.serverList[i][0];

                            MiracleGlobal.Instance.serverList[i][0] = tmp;

                            break;

                        }

                    }

                }

                // Pooled toggles are reused before new ones are instantiated from the prefab under
                // the grid.
                Transform reuseToggle = null;

                if (togglePool.Count > 0)
                {
                    reuseToggle = togglePool.Dequeue();
                }

                GameObject go = null;

                if (reuseToggle == null)
                {

                    go = NGUITools.AddChild(parent, prefab);

                }
                else
                {
                    go = reuseToggle.gameObject;
                }

                go.SetActive(true);

                // Named after the group index.
                go.name = i.ToString();

                server.Add(go);

                UIToggle uitoggle = go.GetComponent<UIToggle>();// 添加事件, 标记当前按钮.

                EventDelegate ed = new EventDelegate(this, "SelectServerArea");

                ed.parameters[0] = new EventDelegate.Parameter(i);

                // Remove runs before Add so that a reused toggle does not keep a duplicate handler
                // when the delegates compare equal.
                uitoggle.onChange.Remove(ed);

                uitoggle.onChange.Add(ed);

                // Keys are loop indexes, so Add cannot meet a duplicate after the Clear above.
                toggleDict.Add(i, uitoggle);// 缓存Toggle光效
               
                Transform sp = go.transform.FindChild("Sprite");

                if (sp != null)
                {

                    sp.gameObject.SetActive(false);

                    for (int j=0; j< MiracleGlobal.Instance.serverList[i].Count && j < 10 ;++j)
                    {
                        sp.gameObject.SetActive(false);
                    }
                }

                UILabel[] labs = go.GetComponentsInChildren<UILabel>();

                // A toggle with fewer than two labels gets no text and no start-active mark.
                if (labs.Length >= 2)
                {

                    if (0 == i)
                    {
                        labs[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1);//"推荐";

                        labs[1].text = labs[0].text;


                        if (!haveChangeServer)
                        {

                            uitoggle.startsActive = true;

                            haveChangeServer = true;

                            controlerValue = 1.0f;

                        }

                    }
                    else
                        if (1 == i)
                        {

                        labs[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(2);//"最近";

                        labs[1].text = labs[0].text;


                        // The recent group is marked only when the recommended group is empty.
                        if (0 == MiracleGlobal.Instance.serverList[0].Count)
                        {

                            if (!haveChangeServer)
                            {

                                uitoggle.startsActive = true;

                                haveChangeServer = true;

                                controlerValue = 1.0f;

                            }

                        }
                    }
                    else
                    {
                       
                        // A numbered group keeps at most ten servers. Entries from index 10 on
                        // move to a new group appended at the end, which this loop reaches later.
                        // Example: 23 servers leave 10 here and append 13, which is then split
                        // into 10 and 3.
                        if (10 < MiracleGlobal.Instance.serverList[i].Count)
                        {
                            List<MiracleIpPortData> tempData = new List<MiracleIpPortData>();

                            for (int j = 10; j < MiracleGlobal.Instance.serverList[i].Count; ++j)
                            {
                                tempData.Add(MiracleGlobal.Instance.serverList[i][j]);
                            }

                            MiracleGlobal.Instance.serverList.Add(tempData);

                            MiracleGlobal.Instance.serverList[i].RemoveRange(10, MiracleGlobal.Instance.serverList[i].Count - 10);

                        }
                        else {
                            // Only a group with at most ten servers is marked here; a group that
                            // was just split is not.
                            if (!haveChangeServer)
                            {
                                uitoggle.startsActive = true;

                                haveChangeServer = true;

                                controlerValue = 0.0f;
                            }
                        }

                        // Example: i = 3 passes 11 and 20 to text 3, followed by the server
                        // suffix.
                        labs[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(3, (i - fixedCount) * 10 + 1 ,(i - fixedCount + 1) * 10) + serveServer;

                        labs[1].text = labs[0].text;

                    }

                }

            }
        }

        UIGrid grid = parent.GetComponent<UIGrid>();

        // The count includes pooled toggles that were not reused and stayed inactive.
        int num = grid.transform.childCount;

        int index = 0; int over = 1;

        // index is overwritten below, so only over matters: 0 when group 0 has servers, else 1.
        if (0 < MiracleGlobal.Instance.serverList[0].Count)
        {
            index = 1;
            over = 0;
        }

        index = num - 1;

        // Moves the last child into each position in turn. Traced with children A, B, C, D: over 0
        // gives A, D, C, B, keeping the first and reversing the rest; over 1 gives D, C, B, A.
        for (; index >= 1 - over; --index)
        {

            grid.transform.GetChild(num - 1).SetSiblingIndex(num - index - over);

        }

        grid.repositionNow = true;

        grid.Reposition();

        m_scrollview.ResetPosition();

        // The slider is set only when the list can scroll; its change handler then pushes 1 -
        // value to the scrollbar.
        if (m_scrollview.shouldMoveVertically)
        {
            m_slider.value = controlerValue;
        }

        // After a selection has been made, the previous group's toggle becomes the only one marked
        // to start active, overriding the choice above. It is skipped if that group index has no
        // toggle now.
        if(currentSelectIdx > -1)
        {

            foreach (UIToggle item in toggleDict.Values)
            {

                item.startsActive = false;

            }

            UIToggle t;
            if (toggleDict.TryGetValue(currentSelectIdx, out t))
            {
                t.startsActive = true;
            }


        }
        if (SDKController.Instance.UseSDKModle)
        {
            // On the first rebuild the start panel is not cached yet. The server number is set to
            // the default id when there is no recent one, otherwise to the recent id, and the
            // account panel opens and caches its start component.
            if (start == null)
            {


                if (MiracleHero.Instance.recentNO <= 0)
                {

                    MiracleHero.Instance.serverNO = MiracleHero.Instance.defaultSvrId;

                }
                else
                {

                    MiracleHero.Instance.serverNO = MiracleHero.Instance.recentNO;

                }


                MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, Vector3.zero, (accountMana) =>
                {

                    accountMana.UpdateState(MiracleEnumType.AccountUIPanel.Start);

                    start = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIStart>(accountMana.m_startPanel);

                    start.SetDataInfo();

                });
            }
            else
            {

                // The account panel is only considered when none of the server, character or
                // create-character screens is active.
                if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIChooseServer) &&
                    !MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIChooseCharactor) &&
                    !MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICreateNewCharactor))
                {

                    if (permitShowAccountPanel)
                    {

                        /// 我记得本意是绑定账号的操作.
                        MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, Vector3.zero, (accountMana) =>
                        {

                            // The callback checks the same screens again and hides the account
                            // panel if one of them is now active.
                            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIChooseServer) ||
                                MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIChooseCharactor) ||
                                MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICreateNewCharactor))
                            {

                                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAccountState);

                                return;

                            }

                            accountMana.UpdateState(MiracleEnumType.AccountUIPanel.Start);

                            start = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIStart>(accountMana.m_startPanel);

                            start.SetDataInfo();

                        });

                    }
                    else
                    {

                        start.SetDataInfo();

                    }

                }
                else
                {

                    // With a choosing screen active, only the cached start panel's data is
                    // refreshed.
                    start.SetDataInfo();

                }

            }

        }


    }

    public void SelectServerArea(int idx)
    {

        // UIToggle.current is the toggle raising the event; switching a toggle off also calls here
        // and is ignored.
        if (UIToggle.current.value)
        {
            currentSelectIdx = idx;

            // idx is a group index into serverList, the same value the toggle was named with.
            List<MiracleIpPortData> data = MiracleGlobal.Instance.serverList[idx];

            // Slots fill in order, and servers past client.Count are not shown. Only groups 0 and
            // 1 can reach that, since later groups are split at ten.
            for (int i = 0; i < data.Count; ++i)
            {

                if (i < client.Count)
                {

                    NGUITools.SetActive(client[i], true);

                    MiracleConnectData cd = client[i].GetComponent<MiracleConnectData>();

                    // isNew is written onto the shared data record before it is bound.
                    data[i].isNew = NewSvr.Contains(data[i].svrid);
                    cd.BindData(data[i]);




                }

            }

            // Hides the slots left over when the group has fewer servers than slots.
            for (int i = data.Count; i < client.Count; ++i)
            {

                NGUITools.SetActive(client[i], false);

            }

        }

    }

    /// <summary>
    /// Reached from a slot's OnClick through SendMessageUpwards, since the slots live under this
    /// object.
    /// </summary>
    public void ConnectServer(MiracleConnectData data)
    {

        MiracleHero.Instance.serverNO = data.svrid;

        MiracleHero.Instance.serverName = data.serName;

        NetClient.Instance.ip = data.ip;

        NetClient.Instance.port = data.port;

        NetClient.Instance.Opentime = data.openTime;

        NetClient.Instance.svrFlag = data.svrFlag;

        MiracleHero.Instance.isAppleTest = data.isAppleTest;

        MiracleHero.Instance.createState = data.createState;



        DebugUtil.Log(string.Format("<color=yellow>MiracleHero.Instance.isAppleTest:{0}</color>",MiracleHero.Instance.isAppleTest));


        if(SDKController.Instance.UseSDKModle)
        {
            // In SDK mode the panel stays active but is moved 5000 units up, out of view;
            // otherwise it is hidden.
            transform.localPosition = new Vector3(0f, 5000f, 0f);
        }
        else
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIChooseServer);
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, Vector3.zero, (manager) =>
        {
            manager.transform.localPosition = Vector3.zero;
            manager.UpdateState(MiracleEnumType.AccountUIPanel.Start);
            MiracleUIStart start = manager.m_startPanel.GetComponent<MiracleUIStart>();
            start.SetDataInfo();


            SDKController.Instance.Unity2Java_SDKBreakPoint((int)SDKController.SDKUploadEvent.LOGIN_DEVCHOOSE);
           
        });

    }

    /// <summary>
    /// Copies fewer fields than the slot overload: svrFlag, isAppleTest and createState keep their
    /// previous values.
    /// </summary>
    public void ConnectServer(MiracleIpPortData data) {

        MiracleHero.Instance.serverNO = data.svrid;

        MiracleHero.Instance.serverName = data.name;

        NetClient.Instance.ip = data.ip;

        NetClient.Instance.port = data.port;

        NetClient.Instance.Opentime = data.OpenTime;

        ShowAccountPanel();

    }

    public void ShowAccountPanel()
    {

        if (SDKController.Instance.UseSDKModle)
        {
            transform.localPosition = new Vector3(0f, 5000f, 0f);
        }
        else
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIChooseServer);
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, Vector3.zero, (manager) =>
        {
            manager.transform.localPosition = Vector3.zero;
            manager.UpdateState(MiracleEnumType.AccountUIPanel.Start);
            MiracleUIStart start = manager.m_startPanel.GetComponent<MiracleUIStart>();
            start.SetDataInfo();
            SDKController.Instance.Unity2Java_SDKBreakPoint((int)SDKController.SDKUploadEvent.LOGIN_DEVCHOOSE);
        });

    }

    public void Close(GameObject go)
    {

        // forbid is true when there are no groups, or when groups 0, 1 and 2 hold no servers
        // together. A non-empty list must have at least three groups, or the indexing throws.
        bool forbid = !(MiracleGlobal.Instance.serverList.Count > 0 && 0 < MiracleGlobal.Instance.serverList[0].Count +
                        MiracleGlobal.Instance.serverList[1].Count + MiracleGlobal.Instance.serverList[2].Count);
        if (forbid)
        {
            ShowAccountPanel();
        }
        else
        {
            // Groups are searched in order and the first match is connected, ending the loop; with
            // no match nothing happens.
            for (int i = 0; i < MiracleGlobal.Instance.serverList.Count; ++i)
            {

                List<MiracleIpPortData> data = MiracleGlobal.Instance.serverList[i];


                // With no server chosen yet, the target is the default id when there is no recent
                // one, else the recent id; otherwise it is the chosen server.
                if (0 == MiracleHero.Instance.serverNO)
                {

                    if (MiracleHero.Instance.recentNO <= 0)
                    {

                        MiracleIpPortData addr = data.Find((data1) =>
                        {

                            return data1.svrid == MiracleHero.Instance.defaultSvrId;

                        });

                        if (null != addr)
                        {

                            ConnectServer(addr);

                            break;

                        }

                    }
                    else
                    {

                        MiracleIpPortData addr = data.Find((data1) =>
                        {

                            return data1.svrid == MiracleHero.Instance.recentNO;

                        });

                        if (null != addr)
                        {

                            ConnectServer(addr);

                            break;

                        }

                    }

                }
                else
                {

                    MiracleIpPortData addr = data.Find((data1) =>
                    {

                        return data1.svrid == MiracleHero.Instance.serverNO;

                    });

                    if (null != addr)
                    {

                        ConnectServer(addr);

                        break;

                    }

                }

            }
        }
        

    }

}
