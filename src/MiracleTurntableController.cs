/*
 * Drives a three-tab panel (treasure draw, warehouse, exchange) by finding its child widgets,
 * wiring their clicks and keeping exactly one page visible at a time. Awake sends a temp bag list
 * request and registers TempBagListRes with EventDispatcher, and the response refills the shared
 * MiracleUILotto.TempItemBag list and refreshes the red-dot tips. The static actions
 * UpdateTempBagTips and OnClickExchange let other code refresh those tips or jump to the exchange
 * page. InitComponent must run before OnEnable, OpenPanel or UpdateTips, because those read the
 * fields it fills.
 */
using UnityEngine;
using Proto;
using Net;
using System.IO;
using ProtoBuf;
using System;
using System.Collections.Generic;

public class MiracleTurntableController : MonoBehaviour
{
    public Transform m_BtnTreasure;//寻宝
    public GameObject TreasureTips;
    public Transform m_BtnWareHouse;//仓库
    public GameObject WareHouseTips;
    public Transform m_BtnExchange;//兑换
    public GameObject ExchangeTips;
    public GameObject m_BtnClose;
    public GameObject m_UIShelter;
    public GameObject LottoPanel;
    public GameObject WareHousePanel;
    public GameObject ExchangePanel;

    private Transform myTrans;
    /// <summary>
    /// Guards InitComponent, which both Awake and OpenPanel call, so listeners and delegates are
    /// added only once.
    /// </summary>
    private bool isInit = false;

    private MiracleUILotto miracleUILotto;

    private GameObject btn_lastSelectobj;
    public static Action UpdateTempBagTips;
    public static Action OnClickExchange;

    public void Awake()
    {
        TurntableTempBagListReq();
        InitComponent();
        // OnDestroy sets OnClickExchange to null, which drops every subscriber, not only this one.
        OnClickExchange += ShowExchangePanel;
    }

    public void InitComponent()
    {
        if (isInit)
            return;
        isInit = true;
        myTrans = transform;
        // All lookups use fixed child paths, so renaming a child in the prefab makes the
        // .gameObject access throw here.
        m_BtnClose = myTrans.FindChild("MainBG/BtnClose").gameObject;

        m_BtnTreasure = myTrans.FindChild("PagingBtn/BtnNum01_Dark");
        TreasureTips = m_BtnTreasure.FindChild("Tips").gameObject;


        m_BtnWareHouse = myTrans.FindChild("PagingBtn/BtnNum02_Dark");
        WareHouseTips = m_BtnWareHouse.FindChild("Tips").gameObject;

        m_BtnExchange = myTrans.FindChild("PagingBtn/BtnNum03_Dark");
        ExchangeTips = m_BtnExchange.FindChild("Tips").gameObject;

        m_UIShelter = myTrans.FindChild("MainBG/UIShelter").gameObject;
        LottoPanel = myTrans.FindChild("Lotto").gameObject;
        WareHousePanel = myTrans.FindChild("WareHouse").gameObject;
        ExchangePanel = myTrans.FindChild("Exchange").gameObject;

        // The three tabs share one handler, which tells them apart by comparing the sender with
        // each button.
        UIEventListener.Get(m_BtnTreasure.gameObject).onClick = OnPageBtnClick;
        UIEventListener.Get(m_BtnWareHouse.gameObject).onClick = OnPageBtnClick;
        UIEventListener.Get(m_BtnExchange.gameObject).onClick = OnPageBtnClick;
        UIEventListener.Get(m_BtnClose).onClick = ClosePanel;
        UIEventListener.Get(m_UIShelter).onClick = OnBgClick;

        miracleUILotto = ToolHelper.Instance.GetComponentNeed<MiracleUILotto>(myTrans.FindChild("Lotto").gameObject);

        // The handler is added here and removed in OnDestroy, so a destroyed panel no longer
        // receives temp bag responses.
        EventDispatcher.Instance.AddEventListener((int)CmdItem.CmdItem_TempBagListRes, TempBagListRes);
        UpdateTempBagTips += UpdateTips;
    }

    public void OnEnable()
    {
        // Each time the panel is shown it asks for fresh turntable info and shop 100 data. Shop
        // 100 is also the shopID that the exchange page filters on.
        miracleUILotto.TurntableInfoReq();
        WareHouseTips.SetActive(MiracleUILotto.TempItemBag.Count > 0);
        UpdateTips();

        if (MiracleShopData.Instance != null)
        {
            MiracleShopData.Instance.SendShopsInfoMsg(100);
        }

    }

    public void OpenPanel()
    {
        DebugUtil.Log("Open lotto Panel");
        // OpenPanel always starts on the treasure tab and ticks its toggle to match.
        btn_lastSelectobj = m_BtnTreasure.gameObject;
        m_BtnTreasure.GetComponent<UIToggle>().Set(true);
        InitComponent();
        if (btn_lastSelectobj == null)
            OnPageBtnClick(m_BtnTreasure.gameObject);
        else
            OnPageBtnClick(btn_lastSelectobj);
    }

    public void TurntableTempBagListReq()
    {
        CmdItemTempBagListReq data = new CmdItemTempBagListReq();
        byte[] sendData = Message<TurntableTempBagListMessage>.Instance.GetData<CmdItemTempBagListReq>(data);
        NetClient.Instance.SendData(sendData, true);
    }
    /// <summary>
    /// Deserializes the protobuf body and replaces the contents of the shared list in place, so
    /// code holding a reference to TempItemBag sees the new items.
    /// </summary>
    public void TempBagListRes(NetMsg msg)
    {
        using (var ms = new MemoryStream(msg.data))
        {
            CmdItemTempBagListRes res = ProtoBuf.Serializer.Deserialize<CmdItemTempBagListRes>(ms);
            MiracleUILotto.TempItemBag.Clear();
            MiracleUILotto.TempItemBag.AddRange(res.TempBag);
            UpdateTips();
            // The static action may have no subscribers, so it is null-checked before being
            // invoked.
            if (MiracleUIFunction.OnLottoRedPointChanged != null)
            {
                MiracleUIFunction.OnLottoRedPointChanged();
            }

        }

    }

    /// <summary>
    /// The warehouse dot shows while the temp bag holds any items, and the treasure dot shows while
    /// the hero has free draws left.
    /// </summary>
    public void UpdateTips()
    {
        WareHouseTips.SetActive(MiracleUILotto.TempItemBag.Count > 0);
        TreasureTips.SetActive(MiracleHero.Instance.OnLineHeroRole.freeTimes > 0);
    }

    public void OnPageBtnClick(GameObject go)
    {
        // Any open item info popup is dismissed before switching pages. A sender that matches no
        // tab changes no page but is still recorded as the last selection.
        CloseItem();
        if (go == m_BtnTreasure.gameObject)
        {
            ShowPagePanel(LottoPanel);
        }
        else if (go == m_BtnWareHouse.gameObject)
        {
            ShowPagePanel(WareHousePanel);
        }
        else if (go == m_BtnExchange.gameObject)
        {
            m_BtnExchange.GetComponent<UIToggle>().Set(true);
            ShowPagePanel(ExchangePanel);
        }

        btn_lastSelectobj = go;
    }

    public void ShowPagePanel(GameObject panel)
    {
        // Passing an object other than the three panels hides all of them.
        LottoPanel.SetActive(LottoPanel == panel);
        WareHousePanel.SetActive(WareHousePanel == panel);
        ExchangePanel.SetActive(ExchangePanel == panel);
    }

    public void ShowExchangePanel()
    {
        m_BtnExchange.GetComponent<UIToggle>().Set(true);
        ShowPagePanel(ExchangePanel);
    }

    /// <summary>
    /// 点击遮罩层
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnBgClick(GameObject go)
    {
        CloseItem();
    }
    public void ClosePanel(GameObject go)
    {
        // UIShopType is set to 2 here, in OnDestroy and in OnMoveOut.
        MiracleShopData.Instance.UIShopType = 2;
        CloseItem(go);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UILotto);
    }

    public void CloseItem(GameObject go = null)
    {
        // Acts only while the item info UI is active. It closes the box, then turns its m_Close
        // object back on.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != boxInfo)
            {
                boxInfo.Close();
                boxInfo.m_Close.SetActive(true);
            }
        }
    }

    public void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener((int)CmdItem.CmdItem_TempBagListRes, TempBagListRes);
        UpdateTempBagTips -= UpdateTips;
        OnClickExchange = null;
        MiracleShopData.Instance.UIShopType = 2;
    }

    public void OnMoveOut()
    {
        MiracleShopData.Instance.UIShopType = 2;

    }

}
