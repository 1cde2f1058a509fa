/*
 * Shows whether the privilege card is active and, while it is, counts down its remaining time once
 * per second; it also offers a buy button. The card counts as active while
 * cmdChargeCardDataNtf.privilegeCardBuyTime is later than the current server time.
 * SetPrivageCardState switches the status label and the repeating ShowLeftActiveTime timer on or
 * off. It is also exposed through the static OnPrivilegeCardCallBack so other code can switch it.
 * The countdown turns the card off by itself when time runs out.
 */
using System;
using System.Linq;
using UnityEngine;

public class MiraclePrivilegeCard : MonoBehaviour
{
    //购买按钮
    public GameObject btn_buy;

    //状态
    public UILabel lab_ActiveStatue;

    //剩余时间
    public GameObject lab_leftTine;

    //激活时间
    public UILabel lab_activeTime;

    /// <summary>
    /// isInit makes Init run only once, whether Awake or another caller reaches it first.
    /// </summary>
    private bool isInit;
    private Transform myTrans;
    public static Action<bool> OnPrivilegeCardCallBack;

    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        myTrans = base.transform;
        btn_buy = myTrans.FindChild("UI_Btn").gameObject;
        lab_ActiveStatue = myTrans.FindChild("LabelTips").GetComponent<UILabel>();
        lab_leftTine = myTrans.FindChild("LabelLeftTime").gameObject;
        lab_activeTime = myTrans.FindChild("LabelLeftTime/LabActiveTime").GetComponent<UILabel>();
        UIEventListener.Get(btn_buy).onClick = OnBtnBuyClick;
        // The static callback points at this instance, so a later instance's Init replaces it and
        // OnDestroy clears it.
        OnPrivilegeCardCallBack = SetPrivageCardState;
    }

    public void OnEnable()
    {
        if (Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > Singleton<MiracleTime>.Instance.CurServerTime)
        {
            // Calling CancelInvoke before InvokeRepeating keeps at most one countdown running when
            // OnEnable runs again, for example from OnBack.
            base.CancelInvoke("ShowLeftActiveTime");
            base.InvokeRepeating("ShowLeftActiveTime", 0f, 1f);
            SetPrivageCardState(true);
        }
        else
        {
            // When the card is not active, one direct call clears or zeroes the time label before
            // the state is set to inactive.
            ShowLeftActiveTime();
            SetPrivageCardState(false);
        }

        MiracleUIFunction.PrivilegeCardHasOpen = true;
        if (Singleton<MiracleUIPreferenceMessage>.Instance != null)
        {
            Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
        }

        //版本优化
        MiracleEventCenter.Instance.Publish<MiracleUIPerferenceEvt>(null, new MiracleUIPerferenceEvt());
    }

    /// <summary>
    /// Re-runs the whole enable path, including the timer restart and the preference refresh.
    /// </summary>
    public void OnBack()
    {
        OnEnable();
    }

    public void OnBtnBuyClick(GameObject go)
    {
        // A purchase is refused with text 6351 while a non-zero privilegeCardBuyTime is still
        // ahead of server time, that is, while the card is active.
        if (Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime != 0
            && (Singleton<MiracleTime>.Instance.CurServerTime < Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6351), true);
            return;
        }
        // The product is the first SDKController.ChargeDic entry with type 6, and its id is what
        // SendBuyRechargeShopItem receives.
        var query = from x in SDKController.Instance.ChargeDic where x.Value.type == 6 select x;
        RechargeInfo info = null;
        foreach (var kv in query)
        {
            info = kv.Value;
            break;
        }

        if (info == null)
        {
            DebugUtil.Log("info is null");
            return;
        }
        Singleton<MiracleShopData>.Instance.SendBuyRechargeShopItem(info.id);
    }

    /// <summary>
    /// 设置特权卡状态
    /// </summary>
    public void SetPrivageCardState(bool active = false)
    {
        DebugUtil.Log("MiracleShopData.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime:" + Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime
           + " MiracleTimeServer:" + Singleton<MiracleTime>.Instance.CurServerTime);
        if (active)
        {
            lab_ActiveStatue.color = Color.green;
            lab_ActiveStatue.text = Singleton<MiracleLanguageManager>.Instance.GetText(1228);
            lab_leftTine.SetActive(true);
            base.CancelInvoke("ShowLeftActiveTime");
            base.InvokeRepeating("ShowLeftActiveTime", 0f, 1f);
        }
        else
        {
            lab_ActiveStatue.color = Color.red;
            lab_ActiveStatue.text = Singleton<MiracleLanguageManager>.Instance.GetText(1227);
            lab_leftTine.SetActive(false);
            base.CancelInvoke("ShowLeftActiveTime");
        }
    }

    public void ShowLeftActiveTime()
    {
        // Both values are unsigned, so this difference is only used after the check below confirms
        // that privilegeCardBuyTime is not earlier than server time.
        uint leftSecends = Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime - Singleton<MiracleTime>.Instance.CurServerTime;
        if (Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime < Singleton<MiracleTime>.Instance.CurServerTime)
        {
            SetPrivageCardState(false);
            lab_activeTime.text = "";
            return;
        }

        TimeSpan diff = new TimeSpan(0, 0, (int)leftSecends);
        // Example: 90061 seconds left is 1 day, 1 hour and 1 minute, shown through text 911 as
        // days, hours and minutes. With less than a day but some hours left, the same text shows 0
        // days; with less than an hour left, text 987 shows minutes and seconds.
        if (diff.Days >= 1)
        {
            string beginTime = Singleton<MiracleLanguageManager>.Instance.GetText(911);

            lab_activeTime.text = string.Format(beginTime, diff.Days, diff.Hours, diff.Minutes);
        }
        else
        {
            // Reaching exactly zero switches the card off and refreshes the preference tips and
            // event, as OnEnable does.
            if (diff.TotalSeconds == 0)
            {
                SetPrivageCardState(false);
                lab_activeTime.text = "";
                if (Singleton<MiracleUIPreferenceMessage>.Instance != null)
                {
                    Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
                }

                //版本优化
                MiracleEventCenter.Instance.Publish<MiracleUIPerferenceEvt>(null, new MiracleUIPerferenceEvt());
            }
            else if (diff.Hours > 0)
            {
                string beginTime = Singleton<MiracleLanguageManager>.Instance.GetText(911);
                lab_activeTime.text = string.Format(beginTime, diff.Days, diff.Hours, diff.Minutes);
            }
            else
            {
                string beginTime = Singleton<MiracleLanguageManager>.Instance.GetText(987);

                lab_activeTime.text = string.Format(beginTime, diff.Minutes, diff.Seconds);
            }
        }
    }

    public void OnDestroy()
    {
        CancelInvoke("ShowLeftActiveTime");
        OnPrivilegeCardCallBack = null;
    }

    public void OnDisable()
    {
        // The countdown stops while the panel is hidden, and OnEnable restarts it if the card is
        // still active.
        CancelInvoke("ShowLeftActiveTime");
    }
}
