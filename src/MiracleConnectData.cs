/*
 * Runs one right-hand server slot. BindData copies a server record into public fields, labels the
 * slot and sets its badges. A click sends the slot up the hierarchy to ConnectServer, which reads
 * those fields, so BindData must have run before the slot is clicked.
 */
using UnityEngine;


using WorldSvr;



public class MiracleConnectData : MonoBehaviour
{
	
    public UISprite sprite_hot;

    public GameObject sprite_new;

    public UILabel label_name;

    [HideInInspector]
    public uint svrid;

    [HideInInspector]
    public string ip;

    [HideInInspector]
    public int port;

    [HideInInspector]
    public string serName;

    /// <summary>
    /// 2016年7月28日 10点58分 服务器尚未开放时间 0表示开放. (服务器这样做的目的更快改造检查.)
    /// </summary>
    [HideInInspector]
    public uint openTime;

    // 绑定
    [HideInInspector]
    public UISprite m_myserver;

    // 开发包不需要.
    [HideInInspector]
    public uint svrFlag;

    // 2016年7月28日 11点05分 苹果审核服务器标识.
    [HideInInspector]
    public bool isAppleTest;

    [HideInInspector]
    public uint createState;

    // 2016年7月28日 11点05分 推荐服标识.
    [HideInInspector]
    public uint recommendState;

    bool init;

    /// <summary>
    /// Looks up the child widgets by path; BindData calls it first on every bind.
    /// </summary>
    void InitComponent()
    {

        if (init) return;

        var tf = transform;

        sprite_hot = tf.FindChild("UI_Mark_Smooth").GetComponent<UISprite>();

        sprite_new = tf.FindChild("Label").gameObject;

        label_name = tf.FindChild("Lab_ServerNum").GetComponent<UILabel>();

        m_myserver = tf.FindChild("Label_MyServer").GetComponent<UISprite>();

    }

    internal void BindData(MiracleIpPortData miracleIpPortData)
    {
        
        InitComponent();
        
        svrid = miracleIpPortData.svrid;

        ip = miracleIpPortData.ip;

        port = miracleIpPortData.port;

        serName = miracleIpPortData.name;

        openTime = miracleIpPortData.OpenTime;

        svrFlag = miracleIpPortData.svrFlag;

        isAppleTest = miracleIpPortData.isAppleTest;

        createState = miracleIpPortData.createState;
        
        recommendState = miracleIpPortData.recommendState;
        
        label_name.text = miracleIpPortData.name;

        // Badge priority: the recent server shows UI_MyServer_01, otherwise a recommended one
        // shows UI_MyServer_02, otherwise the badge is hidden.
        if (svrid == MiracleHero.Instance.recentNO)
        {

            NGUITools.SetActive(m_myserver.gameObject, true);
            m_myserver.spriteName = "UI_MyServer_01";

        }
        else
        {
            if (recommendState > 0)
            {
                NGUITools.SetActive(m_myserver.gameObject, true);
                m_myserver.spriteName = "UI_MyServer_02";

            }
            else
            {
                NGUITools.SetActive(m_myserver.gameObject, false);
            }

        }
        NGUITools.SetActive(sprite_new, miracleIpPortData.isNew);

        var svrstate = "UI_ServerSmooth_01";

        // svrFlag picks the status sprite: 1 full, 2 busy, 3 or any unlisted value smooth, 4 and 5
        // down.
        switch (miracleIpPortData.svrFlag)
        {

            case 1:

                svrstate = "UI_ServerFull_01";

                break;

            case 2:

                svrstate = "UI_ServerBusy_01";

                break;

            case 3:

                svrstate = "UI_ServerSmooth_01";

                break;

            case 4:

            case 5:

                svrstate = "UI_ServerDown_01";

                break;

        }

        sprite_hot.spriteName = svrstate;

    }

    // 进入游戏
    private void OnClick()
    {
        // NGUI calls OnClick on the clicked object; the message climbs to the MiracleChooseServer
        // ancestor, which receives this slot.
        SendMessageUpwards("ConnectServer", this);
    }

}
