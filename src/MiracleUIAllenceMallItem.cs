/*
 * Displays one alliance shop entry: its icon, name, price, quality frame and remaining purchasable
 * count, with a sold-out label when none are left. InitItem binds the cell to a ShopItenInfo and
 * can be called again on a pooled cell, since child lookups are cached after the first call.
 * UpdateItemCount recomputes the remaining count after a purchase, and a click hands the entry and
 * its highlight sprite to the controller's callback.
 */
using Proto;
using System;
using UnityEngine;

public class MiracleUIAllenceMallItem : MonoBehaviour
{
    private UILabel nameLab = null;
    private UILabel priceLab = null;
    private UILabel soldOutLab = null;
    private UILabel countLab = null;
    private UISprite itemSpr = null;
    private UISprite m_qulity = null;
    private UISprite curBgSpr = null;
    private ShopItenInfo shopItem;
    /// <summary>
    /// Remaining purchasable count, numlim minus the amount bought and clamped at 0.
    /// </summary>
    private int maxCount = 1;
    private Action<ShopItenInfo, UISprite> getShopItem;
    public ShopItenInfo ShopItem { get { return shopItem; } }

    public void InitItem(ShopItenInfo shopInfo, Action<ShopItenInfo, UISprite> dataAction = null)
    {
        Transform keyTrans = this.transform;
        // Each child lookup runs only while its field is still null, so a reused cell skips the
        // searches.
        if (null == this.nameLab)
        {
            this.nameLab = keyTrans.Find("Label_Name").GetComponent<UILabel>();
        }
        if (null == this.priceLab)
        {
            this.priceLab = keyTrans.Find("Label_CurrencyNum").GetComponent<UILabel>();
        }
        if (null == countLab)
        {
            countLab = keyTrans.Find("Label_Count").GetComponent<UILabel>();
        }
        if (null == this.soldOutLab)
        {
            this.soldOutLab = keyTrans.Find("Label_SoldOut").GetComponent<UILabel>();
        }
        if (null == this.itemSpr)
        {
            this.itemSpr = keyTrans.Find("UI_ItemICON").GetComponent<UISprite>();
        }
        if (null == curBgSpr)
        {
            curBgSpr = keyTrans.Find("BGBright").gameObject.GetComponent<UISprite>();
            // The highlight starts hidden; the controller turns it on when this cell is selected.
            curBgSpr.enabled = false;
        }
        if (null == m_qulity)
        {
            m_qulity = keyTrans.Find("UI_Item_Rank").gameObject.GetComponent<UISprite>();
        }
        // A null callback keeps the one set earlier, so refilling a cell without a callback still
        // lets it be selected.
        if (null != dataAction)
        {
            this.getShopItem = dataAction;
        }
        shopItem = shopInfo;
        maxCount = shopInfo.numlim - Singleton<MiracleAllienceData>.Instance.GetAllenceShopBuyCount(shopItem.id);
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(shopItem.itemID);
        this.itemSpr.spriteName = info.icon;
        this.nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
        this.priceLab.text = shopItem.priceMin.ToString();
        // A negative or zero remainder is clamped to 0, the sold-out label is shown and the count
        // label is left blank.
        if (maxCount <= 0)
        {
            this.soldOutLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_MsgBox_SoldOut);
            maxCount = 0;
            this.soldOutLab.gameObject.SetActive(true);
        }
        else
        {
            this.soldOutLab.gameObject.SetActive(false);
        }
        this.countLab.text = maxCount == 0 ? string.Empty : maxCount.ToString();
        // Plain assignment replaces any earlier handler, so reinitialising never stacks click
        // calls.
        UIEventListener.Get(this.gameObject).onClick = SelectThis;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.m_qulity);
    }

    /// <summary>
    /// Repeats InitItem's count logic against the current purchase records, without rebinding data.
    /// </summary>
    public void UpdateItemCount()
    {
        maxCount = shopItem.numlim - Singleton<MiracleAllienceData>.Instance.GetAllenceShopBuyCount(shopItem.id);
        if (maxCount <= 0)
        {
            this.soldOutLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_MsgBox_SoldOut);
            maxCount = 0;
            this.soldOutLab.gameObject.SetActive(true);
        }
        else
        {
            this.soldOutLab.gameObject.SetActive(false);
        }
        this.countLab.text = maxCount == 0 ? string.Empty : maxCount.ToString();
    }

    public void SelectThis(GameObject go)
    {
        // Passes this cell's own highlight so the controller can toggle it.
        this.getShopItem(this.shopItem, this.curBgSpr);
    }
}
