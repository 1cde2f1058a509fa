/*
 * Drives a two-mode window: a list of roles that can be robbed, and a settlement view with a
 * countdown. CreateRobInfo switches to list mode and builds one MiracleKDRobItem row per entry in
 * MiracleKDContool.RobRoleLists. ShowEnd switches to settlement mode and stores an absolute
 * deadline. Update then rewrites the remaining-time label each frame and calls EndClose once the
 * deadline passes. EndClose sends an instance-quit request and reopens the MiracleKDPanel.
 */
using UnityEngine;
using MiracleEnumType;
using System;
using Proto;

public class MiracleKDRob : MonoBehaviour
{
    GameObject BgPanel;
    GameObject RobPanel;
    GameObject EndPanel;
    GameObject animPanel;

    UIGrid m_Grid;
    UIScrollView m_ScrollView;

    GameObject btnClose;

    UILabel roblabel;
    UILabel lefttimelab;
    GameObject btnComfire;
    GameObject btnEndClose;
    bool isinit;

    /// <summary>
    /// Absolute server time at which the settlement view closes itself. It is set by ShowEnd and
    /// read each frame by Update.
    /// </summary>
    uint leftT = 0;
    public void Awake()
    {
        Init();
    }

    /// <summary>
    /// Callers such as CreateRobInfo and ShowEnd call Init first, so the panel references exist
    /// even when they run before Awake.
    /// </summary>
    public void Init()
    {
        if (isinit)
        {
            return;
        }
        isinit = true;
        Transform tf = this.transform;
        BgPanel = tf.Find("BGNode").gameObject;
        RobPanel = tf.Find("KunDumList").gameObject;
        EndPanel = tf.Find("KunDumSettlement").gameObject;
        animPanel = tf.Find("Anim").gameObject;

        m_ScrollView = tf.Find("KunDumList/List").GetComponent<UIScrollView>();
        m_Grid = tf.Find("KunDumList/List/Grid").GetComponent<UIGrid>();

        btnClose = tf.Find("BGNode/BtnClose").gameObject;

        roblabel = tf.Find("KunDumSettlement/DataNode/Label_FractionSettlement").GetComponent<UILabel>();
        lefttimelab = tf.Find("KunDumSettlement/DataNode/Label_LeaveTime").GetComponent<UILabel>();

        btnComfire = tf.Find("KunDumSettlement/DataNode/BtnDetermine").gameObject;
        btnEndClose = tf.Find("KunDumSettlement/DataNode/BtnClose").gameObject;
    }

    public void Start()
    {
        BindClickFun();
    }

    public void BindClickFun()
    {
        UIEventListener.Get(btnClose).onClick = Close;
        UIEventListener.Get(btnComfire).onClick = EndClose;
        UIEventListener.Get(btnEndClose).onClick = EndClose;
    }

    /// <summary>
    /// Only hides this window. The KD panel's buttons are reset only when that panel exists and is
    /// active.
    /// </summary>
    public void Close(GameObject go)
    {
        this.gameObject.SetActive(false);
        MiracleKDPanel mKD = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);
        if (mKD != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
        {
            mKD.ResetBtnHight();
        }
    }

    public void EndClose(GameObject go)
    {
        // The quit request is sent before the KD panel is reopened and this window is hidden.
        SendQuitCmd();
        MiracleUIManager.Instance.ShowPanel<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum,Vector3.zero,(kdpanel=>
        {
            kdpanel.Show(true);
            if (kdpanel.RobPanel != null && kdpanel.RobPanel.gameObject.activeSelf)
            {
                kdpanel.RobPanel.gameObject.SetActive(true);
            }
        }));
        EndPanel.SetActive(false);
        this.gameObject.SetActive(false);
    }


    public void SendQuitCmd()
    {
        CmdInstanceQuitReq msg = new CmdInstanceQuitReq();
        byte[] bytes = Message<QuitInstanceMessage>.Instance.GetData<CmdInstanceQuitReq>(msg);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    public void CreateRobInfo()
    {
        Init();
        SetShow(true);
        // Old rows are removed right away, while the new rows only appear in the asynchronous load
        // callback below.
        NGUITools.DestroyChildren(m_Grid.transform);

        GameObject data = null;
        MiracleResourceManager.Instance.LoadUIAssetBundle("DataNodeKDChallenge", TargetType.CELL, typeof(GameObject), (asset) =>
        {
            data = asset as GameObject;
            for (int i = 0; i < Singleton<MiracleKDContool>.Instance.RobRoleLists.Count; i++)
            {
                GameObject go = Instantiate(data as UnityEngine.Object) as GameObject;
                go.transform.parent = m_Grid.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                // Each row is named by its list index. SetData also receives i, while the row
                // itself ranks by data.rank.
                go.name = i.ToString();

                MiracleKDRobItem kdrobitem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleKDRobItem>(go);
                kdrobitem.SetData(Singleton<MiracleKDContool>.Instance.RobRoleLists[i], i);
            }

            // The grid is repositioned and the scroll view reset once, after all rows exist, so
            // the list starts laid out from its top.
            m_Grid.Reposition();
            m_ScrollView.ResetPosition();
        }
        );
    }
    public void ShowEnd(int score, uint lefttime, bool isboss, bool issuc)
    {
        Init();
        SetShow(false);

        // A deadline 30 seconds after a current server time of 1000 gives leftT = 1030.
        leftT = Singleton<MiracleTime>.Instance.CurServerTime + lefttime;

        // The boss case takes priority over issuc, and both format the score. The failure text 908
        // takes no score.
        if (isboss)
        {
            roblabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(906, score);
        }
        else if (issuc)
        {
            roblabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(907, score);
        }
        else 
        {
            roblabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(908);
        }
    }

    public void SetShow(bool isshow)
    {
        BgPanel.SetActive(isshow);
        RobPanel.SetActive(isshow);
        animPanel.SetActive(isshow);
        // The settlement panel is always the opposite of the list, background and animation
        // panels, so only one mode shows at a time.
        EndPanel.SetActive(!isshow);
    }
    
    public void Update()
    {
        if (this.gameObject.activeSelf && EndPanel.activeSelf)
        {
            // The label is written before the expiry check. EndClose does not read its argument,
            // so null is passed here.
            lefttimelab.text = Singleton<MiracleLanguageManager>.Instance.GetText(905, leftT - Singleton<MiracleTime>.Instance.CurServerTime);
            if (leftT <= Singleton<MiracleTime>.Instance.CurServerTime)
            {
                EndClose(null);
            }
        }
    }
}
