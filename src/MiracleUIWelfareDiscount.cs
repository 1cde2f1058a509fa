/*
 * Runs a welfare window with two tabs, a first recharge page and a daily gift page, plus red-dot
 * tips on their tab buttons. Init finds the references and wires the toggle handlers once; Awake,
 * Show and FirstChargeLabelState all call it. Each time the window is enabled it asks the server
 * for daily gift data and subscribes to a first-charge event and three static actions that other
 * code invokes to update the tips; OnDisable removes the same handlers. Switching tabs hides the
 * page stored in m_select and shows the new one.
 */
using System;
using System.Collections.Generic;
using Net;
using Proto;
using UnityEngine;

public class MiracleUIWelfareDiscount : MonoBehaviour
{
    public MiracleFistRechargeMian m_fist;   //首冲界面

    public MiracleUIDailyGift m_dailyGift;   //每日超值界面

    public GameObject m_FirstTips;
    public GameObject m_DailyGiftTips;

    public List<GameObject> btn_Change = new List<GameObject>();   //页签按钮

    public GameObject m_close;   //关闭按钮

    public Transform table;    //页签按钮父物体，用于添加事件

    public GameObject m_select;  //上一个资源的存储

    /// <summary>
    /// These actions are static and shared by all instances; an instance handles them only while it
    /// is enabled.
    /// </summary>
    public static Action OnReachargChanged;

    bool isInit = false;

    private GameObject bgColider;

    public static Action OnFirstChargeCallBack;  //首冲回调

    public static Action OnDailyGiftPanelOpen;  //打开每日超值的回调

    Transform trans;

    public void Init()
    {
        if (isInit)
            return;
        isInit = true;
        trans = transform;
        
        m_fist = trans.FindChild("UIFirstBlood").gameObject.GetComponent<MiracleFistRechargeMian>();
        m_dailyGift = ToolHelper.Instance.GetComponent<MiracleUIDailyGift>( trans.FindChild("UIDailyGift").gameObject);

        m_close = trans.FindChild("UIWelfare_MainBG/BtnClose").gameObject;

        bgColider = trans.FindChild("UIWelfare_MainBG/UIShelter").gameObject;
        UIEventListener.Get(bgColider).onClick = OnBgClick;

        UIEventListener.Get(m_close).onClick = OnClose;

        table = trans.FindChild("PagingBtn/Table");
        m_FirstTips = table.FindChild("BtnNum01_Dark/Sprite").gameObject;
        m_DailyGiftTips = table.FindChild("BtnNum02_Dark/Sprite").gameObject;
        btn_Change.Clear();
        for (int i = 0; i < table.transform.childCount; i++)
        {
            // Button names come from the index, so i = 1 gives "BtnNum02_Dark".
            btn_Change.Add(trans.FindChild("PagingBtn/Table/BtnNum0" + (i + 1) + "_Dark").gameObject);
        }

        for (int i = 0; i < btn_Change.Count; i++)
        {
            var eventTrigger = btn_Change[i].GetComponent<UIToggle>();

            // The handler is bound by the method name "SelectState" with the tab index as its
            // argument, so toggling tab i calls SelectState(i).
            var eventDelegate = new EventDelegate(this, "SelectState");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(i);
            eventTrigger.onChange.Add(eventDelegate);
        }

        m_fist.gameObject.SetActive(true);

        // The first recharge page is the default, and it is stored as m_select so the first tab
        // switch hides it.
        m_select = m_fist.gameObject;
    }

    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        //有首充红点显示
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.firstRechargeFlag)
        {
            // When the flag is set, the tip on the daily gift tab is shown. The flag is then
            // cleared so the tip is shown once.
            m_DailyGiftTips.SetActive(true);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.firstRechargeFlag = false;
        }
    }

    public void OnEnable()
    {
        // The request is sent on every enable, not only the first one.
        SendVipBuyRecordReq();
        MiracleEventCenter.Instance.Register<MiracleFirstChargeEvt>(UpdateFirstInfo);
        OnReachargChanged += FirstChargeLabelState;
        OnFirstChargeCallBack += OnFirstChargeCallBackFun;
        OnDailyGiftPanelOpen += OnDailyGiftPanelOpenCallBack;
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleFirstChargeEvt>(UpdateFirstInfo);
        OnReachargChanged -= FirstChargeLabelState;
        OnFirstChargeCallBack -= OnFirstChargeCallBackFun;
        OnDailyGiftPanelOpen -= OnDailyGiftPanelOpenCallBack;
    }

    public void UpdateFirstInfo(object o, MiracleFirstChargeEvt evt)
    {
        // The first-charge tip shows only when the reward has not been received and changeNum is
        // above 0.
        if (!Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo.isReceiveFist && Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo.changeNum > 0)
        {
            m_FirstTips.gameObject.SetActive(true);
        }
        else
        {
            m_FirstTips.gameObject.SetActive(false);
        }
    }

    public void FirstChargeLabelState()
    {
        Init();
    }

    public void Show()
    {
        Init();

        // Unlike UpdateFirstInfo, this check uses the shop's total recharge count instead of
        // changeNum.
        if(Singleton<MiracleShopData>.Instance.TotalRechargeCount > 0 && !Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo.isReceiveFist)
        {
            m_FirstTips.gameObject.SetActive(true);
        }
        else
        {
            m_FirstTips.gameObject.SetActive(false);
        }           
    }

    public void SelectState(int idx)
    {
        //关闭物品Tips窗口
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
        // onChange also fires for the toggle that turns off, so only the toggle that turns on
        // switches pages. Indexes other than 0 and 1 do nothing.
        if (UIToggle.current.value)
        {
            switch (idx)
            {
                case 0:
                    // The previous page must be hidden before m_select is replaced, or two pages
                    // would stay visible.
                    SetLastSelectState(false);
                    m_select = m_fist.gameObject;
                    m_fist.gameObject.SetActive(true);
                    break;
                case 1:
                    SetLastSelectState(false);
                    m_select = m_dailyGift.gameObject;
                    m_dailyGift.gameObject.SetActive(true);
                    break;
            }    
        }
    }

    public void SetLastSelectState(bool flag)
    {
        if (null != m_select)
            NGUITools.SetActive(m_select, flag);
    }

    public void OnBgClick(GameObject go)
    {
        //关闭物品Tips窗口
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            boxInfo.Close(null);
        }
    }

    /// <summary>
    /// The default null lets code call this directly as well as through the click listener.
    /// </summary>
    public void OnClose(GameObject go = null)
    {
        //关闭物品Tips窗口
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            boxInfo.Close(null);
        }

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWelfare_Discount);
    }

    public void OnDailyGiftPanelOpenCallBack()
    {
        m_DailyGiftTips.gameObject.SetActive(false);
        // Opening the daily gift page also clears its tab tip and the first-open flag on
        // ExpFlowManager.
        ExpFlowManager.Instance.isFirstOpen = false;
    }

    public void OnFirstChargeCallBackFun()
    {
        m_DailyGiftTips.SetActive(true);
        Singleton<MiracleHero>.Instance.OnLineHeroRole.firstRechargeFlag = false; 
    }

    #region 发送获取每日超值信息的请求
    public void SendVipBuyRecordReq()
    {
        CmdVipDailyGiftDataReq message = new CmdVipDailyGiftDataReq();

        // The empty request is packed with command 6406 and then sent.
        byte[] sendData = BaseMessage.Instance.GetData<CmdVipDailyGiftDataReq>(message, 6406);
        NetClient.Instance.SendData(sendData, true);
    }
    #endregion
}
