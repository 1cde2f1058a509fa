/*
 * Draws one discount-shop row and reports clicks on it. Init caches the widgets once and binds
 * both the row and its icon to the same handler. Show picks the first load entry whose job is 0 or
 * the hero's occupation. It then fills icon, quality, price, discount, remaining count and stars,
 * and keeps the values the click will send. OnClickBuyButton hands these to the callback as a
 * six-value array in a fixed order.
 */
using UnityEngine;

public class MiracleWelfareNeuServerDiscountItem : MiracleWelfareNeuServerItemBase
{
    protected UISprite iconSprite;
    protected UILabel nameLabel;
    protected UISprite costIconSprite;
    protected UILabel costLabel;
    protected UILabel discountLabel;
    protected UILabel countLabel;
    protected UILabel itemCount;
    protected UISprite qualitySprite;


    protected uint m_activityId;
    protected uint m_index;
    protected uint m_buyCount;
    protected uint m_curPrice;
    protected uint m_priceType;
    protected uint m_infoId;

    /// <summary>
    /// Star markers star1 to star3 under the icon background; Show turns on as many as the item's
    /// star count.
    /// </summary>
    protected GameObject[] startArray = new GameObject[3];
    public override void Init()
    {
        if (m_isInit) return;
        var T_Trans = transform;
        UIEventListener.Get(gameObject).onClick = OnClickBuyButton;
        iconSprite = T_Trans.FindChild("ICONBG/ICON").GetComponent<UISprite>();
        UIEventListener.Get(iconSprite.gameObject).onClick = OnClickBuyButton;
		nameLabel = T_Trans.FindChild ("Label_Name").GetComponent<UILabel> ();
		costIconSprite = T_Trans.FindChild ("CoinIcon").GetComponent<UISprite> ();
		costLabel = T_Trans.FindChild ("Label_Price").GetComponent<UILabel> ();
		discountLabel = T_Trans.FindChild ("ICONBG/DiscountBG/Label").GetComponent<UILabel> ();
		countLabel = T_Trans.FindChild ("Label_Count").GetComponent<UILabel> ();
        itemCount = T_Trans.FindChild("ICONBG/ICON_Count").GetComponent<UILabel>();
        qualitySprite = T_Trans.FindChild("ICONBG/UI_Quality").GetComponent<UISprite>();
        for (int i = 0; i < startArray.Length; i++) {
            startArray[i] = base.transform.FindChild("ICONBG/star" + (i+1)).gameObject;
        }

        m_isInit = true;
    }
    public override void Show(Proto.ActivityItems items, uint activityId,int index)
    {
        m_activityId = activityId;
        Proto.SaleStoreEntry saleStoreEntry = items.saleStoreEntry;
        Proto.ActivityItem currActivityItem = null;
        for(int i = 0; i < saleStoreEntry.loadItems.Count; i++)
        {
            Proto.ActivityItem item = saleStoreEntry.loadItems[i];
            if (item.job == 0)
            {
                currActivityItem = item;
                break;
            }
            else if (item.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                currActivityItem = item;
                break;
            }
        }
        if (currActivityItem == null)
        {
            Debug.LogError("该活动界面有问题");
            return;
        }
        m_infoId = currActivityItem.itemId;
        var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)m_infoId);
        
        SetBgColor(itemInfo.color);

        m_priceType = saleStoreEntry.costItemId;
        SetPriceIcon(Singleton<ToolHelper>.Instance.GetCostIconNameByCurrencyType((CurrencyType)(int)m_priceType));

        m_curPrice = saleStoreEntry.currPrice;
        // Discount in tenths, rounded with halves going down: 45 of 100 gives 4.5 − 0.5 = 4.0,
        // ceiling 4; 46 of 100 gives 4.1, ceiling 5.
        var dis = (int)Mathf.Ceil(((float)m_curPrice / (float)saleStoreEntry.prePrice) * 10f - 0.5f);
        string formatNumber = Singleton<ToolHelper>.Instance.Format(dis);
        var dicscount = Singleton<MiracleLanguageManager>.Instance.GetText(5388,formatNumber);
        SetDisLabel(dicscount);
        SetPriceLabel(saleStoreEntry.currPrice.ToString());
        SetIconSprite(itemInfo);
        // When role data for this activity and row is present, it changes both the remaining count
        // and the index sent on purchase.
        Proto.RoleActivityItemsData roleActItemData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        
        // Remaining count is the entry's maxNum when there is no role data, otherwise maxNum minus
        // the role data's maxNum, e.g. 5 − 2 = 3.
        m_buyCount = roleActItemData == null || roleActItemData.saleStoreEntry == null ? saleStoreEntry.maxNum : (saleStoreEntry.maxNum - roleActItemData.saleStoreEntry.maxNum);
        // The index sent on purchase is the role data's index when present, otherwise the row
        // position.
        m_index = (uint)(roleActItemData == null || roleActItemData.saleStoreEntry == null ? index : (int)roleActItemData.saleStoreEntry.index);
        SetNameLabel(Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID));
        itemCount.text = currActivityItem.itemNum.ToString();
        // A positive remaining count is shown with its number; zero shows a different fixed text,
        // and the parent then refuses to open the buy box.
        if (m_buyCount > 0)
            SetCountLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5913,m_buyCount));
        else
            SetCountLabel(Singleton<MiracleLanguageManager>.Instance.GetText(822));
        for (int i = 0; i < startArray.Length; i++) {
            // E.g. starNum 2 turns on star1 and star2 and hides star3.
            startArray[i].SetActive(i < itemInfo.starNum);
        }
    }
    public void SetBgColor(int color)
    {
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(color, qualitySprite);
    }
    public void SetNameLabel(string nameStr)
    {
        nameLabel.text = nameStr;
    }
    public void SetCountLabel(string count)
    {
        countLabel.text = count;
    }
    public void SetDisLabel(string dis)
    {
        discountLabel.text = dis;
    }
    public void SetPriceIcon(string iconName)
    {
        costIconSprite.spriteName = iconName;
    }
    public void SetPriceLabel(string price)
    {
        costLabel.text = price;
    }

    public void SetIconSprite(ItemInfo iteminfo)
    {
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(iteminfo, iconSprite, 0);
        // The pet-lock marker exists only on some icons; it is shown when the item's atlas type is
        // 1.
        if (iconSprite.transform.FindChild("UI_PetLock") != null)
        {
            iconSprite.transform.FindChild("UI_PetLock").gameObject.SetActive(iteminfo.atlasType == 1 ? true : false);
        }
        iconSprite.spriteName = iteminfo.icon;
    }
    public void OnClickBuyButton(GameObject go)
    {
        if (ClickCallback != null)
        {
            // The parent's ClickCall reads these six values by position, so their order must not
            // change.
            ClickCallback(new uint[] { m_activityId, m_index, m_buyCount, m_curPrice, m_priceType, m_infoId});
        }
    }
}
