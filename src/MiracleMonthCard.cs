/*
 * Shows the month card and lifetime card panels. Each card shows either a buy node with its price
 * or, once bought, a claim node with its daily reward, a red point and a grey or normal claim
 * button. Ownership, claim state and remaining days come from MiracleShopData, reward rows come
 * from the RechargeCardInfo table, and prices come from SDKController.ChargeDic. Awake looks up
 * every widget once, and each enable redraws both cards and subscribes to charge-card data
 * notifications, which redraw them again. Clicks only send requests and do not touch the view
 * themselves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleMonthCard : MonoBehaviour
{
    #region 设置月卡

    private GameObject go_BuyMonthCardNode;         //购买月卡空节点
    private GameObject go_GetMonthCardNode;         //领取月卡空节点
    private UILabel label_mBuyBtn;                  //月卡购买按钮文本
    private UILabel label_mGetNum;                  //可领天数
    private UISprite sprite_mGetItemIcon;           //领取物品图标
    private UILabel label_mGetDay;                  //当天是第几天
    private GameObject go_mRedPoint;                //月卡领取红点
    private UISprite sprite_mGetBtn;                //领取按钮资源

    #endregion

    #region 设置终生卡

    private GameObject go_BuyLifetimeCardNode;      //购买终生卡空节点
    private GameObject go_GetLifetimeCardNode;      //领取终生卡空节点
    private UILabel label_lBuyBtn;                  //终生卡购买按钮文本
    private UILabel label_lGetNum;                  //可领天数
    private UISprite sprite_lGetItemIcon;           //领取物品图标
    private GameObject go_lRedPoint;                //终生卡领取红点
    private UISprite sprite_lGetBtn;                //领取按钮资源

    #endregion

    #region 生命周期

    public void Awake()
    {
        OnParseComponent();
    }

    public void Start()
    {
    }

    public void OnDestroy()
    {
    }

    public void OnEnable()
    {
        // The redraw comes before subscribing, so the panel shows current data even if no
        // notification arrives while it is open.
        RefreshView();
        OnRegisterEvent();
    }

    public void OnDisable()
    {
        // Unsubscribing on disable keeps a hidden panel from redrawing, and since Unity disables a
        // component before destroying it, the event center stops calling it.
        OnUnregisterEvent();
    }

    #endregion

    #region OnParseComponent

    /// <summary>
    /// Every path is fixed to the prefab layout; Transform.Find returns null for a missing child,
    /// so a renamed node throws here in Awake.
    /// </summary>
    public void OnParseComponent()
    {
        go_BuyMonthCardNode = transform.Find("List/Grid/MonthCard/Buy").gameObject;
        go_GetMonthCardNode = transform.Find("List/Grid/MonthCard/Get").gameObject;
        label_mBuyBtn = transform.Find("List/Grid/MonthCard/Buy/Btn_BuyMonthCard/Label").GetComponent<UILabel>();
        label_mGetNum = transform.Find("List/Grid/MonthCard/Get/Label_GetTips01/Label_Num").GetComponent<UILabel>();
        sprite_mGetItemIcon = transform.Find("List/Grid/MonthCard/Get/Label_GetTips01/Sprite").GetComponent<UISprite>();
        label_mGetDay = transform.Find("List/Grid/MonthCard/Get/Label_GetTips02").GetComponent<UILabel>();
        go_mRedPoint = transform.Find("List/Grid/MonthCard/Get/Sprite").gameObject;
        sprite_mGetBtn = transform.Find("List/Grid/MonthCard/Get/Btn_GetMonthCard").GetComponent<UISprite>();

        go_BuyLifetimeCardNode = transform.Find("List/Grid/LifetimeCard/Buy").gameObject;
        go_GetLifetimeCardNode = transform.Find("List/Grid/LifetimeCard/Get").gameObject;
        label_lBuyBtn = transform.Find("List/Grid/LifetimeCard/Buy/Btn_BuyLifetimeCard/Label").GetComponent<UILabel>();
        label_lGetNum = transform.Find("List/Grid/LifetimeCard/Get/Label_GetTips01/Label_Num").GetComponent<UILabel>();
        sprite_lGetItemIcon = transform.Find("List/Grid/LifetimeCard/Get/Label_GetTips01/Sprite").GetComponent<UISprite>();
        go_lRedPoint = transform.Find("List/Grid/LifetimeCard/Get/Sprite").gameObject;
        sprite_lGetBtn = transform.Find("List/Grid/LifetimeCard/Get/Btn_GetLifetimeCard").GetComponent<UISprite>();

        // Both buy buttons share OnClick_Buy and both claim buttons share OnClick_Get, and those
        // handlers tell the two cards apart by GameObject name.
        UIEventListener.Get(transform.Find("List/Grid/MonthCard/Buy/Btn_BuyMonthCard").gameObject).onClick = OnClick_Buy;
        UIEventListener.Get(sprite_mGetBtn.gameObject).onClick = OnClick_Get;
        UIEventListener.Get(transform.Find("List/Grid/LifetimeCard/Buy/Btn_BuyLifetimeCard").gameObject).onClick = OnClick_Buy;
        UIEventListener.Get(sprite_lGetBtn.gameObject).onClick = OnClick_Get;
    }

    #endregion

    #region 注册/注销事件

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleChargeCardDataEvt>(OnChargeCardDataEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleChargeCardDataEvt>(OnChargeCardDataEvt);
    }

    #region 响应事件

    /// <summary>
    /// 充值卡数据通知
    /// </summary>
    public void OnChargeCardDataEvt(object o, MiracleChargeCardDataEvt evt)
    {
        RefreshView();
    }

    #endregion

    #endregion


    #region 回调函数

    public void OnClick_Buy(GameObject go)
    {
        // The cases must match the button names used in OnParseComponent; a click from any other
        // name matches no case and sends nothing.
        switch (go.name)
        {
            case "Btn_BuyMonthCard":
                Singleton<MiracleShopData>.Instance.SendCmdChargeBuyCardReq(MiracleShopData.ChargeCardType.MonthCard);      //购买月卡
                break;
            case "Btn_BuyLifetimeCard":
                Singleton<MiracleShopData>.Instance.SendCmdChargeBuyCardReq(MiracleShopData.ChargeCardType.LifetimeCard);   //购买终生卡
                break;
        }
    }

    public void OnClick_Get(GameObject go)
    {
        // This uses the same name dispatch as OnClick_Buy, here for the claim buttons.
        switch (go.name)
        {
            case "Btn_GetMonthCard":   
                Singleton<MiracleShopData>.Instance.SendCmdChargeTakeCardAwardReq(MiracleShopData.ChargeCardType.MonthCard);      //领取月卡
                break;
            case "Btn_GetLifetimeCard":  
                Singleton<MiracleShopData>.Instance.SendCmdChargeTakeCardAwardReq(MiracleShopData.ChargeCardType.LifetimeCard);   //领取终生卡
                break;
        }
       
    }
    #endregion

    #region 刷新界面

    public void RefreshView()
    {
        SetMonthCardView();                 //设置月卡
        SetLifetimeCardView();              //设置终生卡
    }

    /// <summary>
    /// 填充月卡界面数据
    /// </summary>
    public void SetMonthCardView()
    {
        // Exactly one of the buy and claim nodes is shown, chosen by whether the month card is
        // owned.
        bool hasBuyMonthCard = Singleton<MiracleShopData>.Instance.IsBuyChargeCard(MiracleShopData.ChargeCardType.MonthCard, false); //已购买月卡

        go_BuyMonthCardNode.SetActive(!hasBuyMonthCard);
        go_GetMonthCardNode.SetActive(hasBuyMonthCard);
        if (hasBuyMonthCard)
        {
            bool isReceove = Singleton<MiracleShopData>.Instance.IsReceoveChargeCard(MiracleShopData.ChargeCardType.MonthCard);
            // A card that is already claimed gets the grey atlas and label colour and loses its
            // red point. An unclaimed one gets the normal atlas back, so the button switches
            // correctly whichever way a notification changes the state.
            if (isReceove)
            {
                sprite_mGetBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite_mGetBtn.atlas);
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(sprite_mGetBtn.gameObject, false);
            }
            else
            {
                sprite_mGetBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite_mGetBtn.atlas);
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(sprite_mGetBtn.gameObject, true);
            }

            go_mRedPoint.SetActive(!isReceove);
            // Text 1126 is filled with the days left on the card.
            label_mGetDay.text = Singleton<MiracleLanguageManager>.Instance.GetText(1126, new object[] { Singleton<MiracleShopData>.Instance.SurplusDayByMonthCard() });
            int dayIndex = Singleton<MiracleShopData>.Instance.ExperienceDayByMonthCard();
            // The reward row is the RechargeCardInfo entry with type 2 whose dayIndex equals the
            // current card day from ExperienceDayByMonthCard; the loop keeps only the first match
            // in dictionary order.
            var query = from x in InfoMgr<RechargeCardInfo>.Instance.InfoDic where x.Value.type == 2 && x.Value.dayIndex == dayIndex select x;
            RechargeCardInfo info = null;
            foreach (var kv in query)
            {
                info = kv.Value;
                break;
            }
            // With no matching row, the count shows 0 and the icon is blanked before returning.
            if (info == null)
            {
                label_mGetNum.text = "0";
                sprite_mGetItemIcon.spriteName = string.Empty;
                return;
            }
            label_mGetNum.text = info.itemNum.ToString();
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.itemId);
            // An item id missing from the ItemInfo table clears the icon but leaves the count
            // already shown.
            if (itemInfo == null)
            {
                sprite_mGetItemIcon.spriteName = null;
                return;
            }
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, sprite_mGetItemIcon, IconLoadType.boardPath);
            sprite_mGetItemIcon.spriteName = itemInfo.icon;
        }
        else
        {
            // When the card is not owned, the price comes from the first SDKController.ChargeDic
            // entry with type 3 and is shown through text 1128, or 0 if no such entry exists.
            var query = from x in SDKController.Instance.ChargeDic where x.Value.type == 3 select x;
            RechargeInfo info = null;
            foreach (var kv in query)
            {
                info = kv.Value;
                break;
            }
            label_mBuyBtn.text = Singleton<MiracleLanguageManager>.Instance.GetText(1128, new object[] { info == null ? "0" : info.otherShowCost });
        }
    }

    /// <summary>
    /// 填充终生卡界面数据
    /// </summary>
    public void SetLifetimeCardView()
    {
        // This follows the same flow as SetMonthCardView but for the lifetime card, and it has no
        // day label. Its reward row is fixed at dayIndex 0 of RechargeCardInfo type 3 rather than
        // looked up per day.
        bool hasBuyLifetimeCard = Singleton<MiracleShopData>.Instance.IsBuyChargeCard(MiracleShopData.ChargeCardType.LifetimeCard, false);      //已购买终生卡
        go_BuyLifetimeCardNode.SetActive(!hasBuyLifetimeCard);
        go_GetLifetimeCardNode.SetActive(hasBuyLifetimeCard);
        if (hasBuyLifetimeCard)
        {
            bool isReceove = Singleton<MiracleShopData>.Instance.IsReceoveChargeCard(MiracleShopData.ChargeCardType.LifetimeCard);
            if (isReceove)
            {
                sprite_lGetBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite_lGetBtn.atlas);
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(sprite_lGetBtn.gameObject, false);
            }
            else
            {
                sprite_lGetBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite_lGetBtn.atlas);
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(sprite_lGetBtn.gameObject, true);
            }

            go_lRedPoint.SetActive(!isReceove);
            var query = from x in InfoMgr<RechargeCardInfo>.Instance.InfoDic where x.Value.type == 3 && x.Value.dayIndex == 0 select x;
            RechargeCardInfo info = null;
            foreach (var kv in query)
            {
                info = kv.Value;
                break;
            }
            if (info == null)
            {
                label_lGetNum.text = "0";
                sprite_lGetItemIcon.spriteName = string.Empty;
                return;
            }
            label_lGetNum.text = info.itemNum.ToString();
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.itemId);
            // A missing item clears the icon to an empty string, while the count stays as set
            // above.
            if (itemInfo == null)
            {
                sprite_lGetItemIcon.spriteName = itemInfo == null ? string.Empty : itemInfo.icon;
                return;
            }
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, sprite_lGetItemIcon, IconLoadType.boardPath);
            sprite_lGetItemIcon.spriteName = itemInfo.icon;
        }
        else
        {
            // The lifetime price uses the first ChargeDic entry with type 5 and the same text 1128
            // as the month card.
            var query = from x in SDKController.Instance.ChargeDic where x.Value.type == 5 select x;
            RechargeInfo info = null;
            foreach (var kv in query)
            {
                info = kv.Value;
                break;
            }
            label_lBuyBtn.text = Singleton<MiracleLanguageManager>.Instance.GetText(1128, new object[] { info == null ? "0" : info.otherShowCost });
        }
    }

    #endregion
}
