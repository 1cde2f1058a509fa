/*
 * Shows one recharge offer: its name, price texts, a claim or recharge button, and a grid of
 * reward icons. Show reads the offer's settings and the player's charge and take counts for this
 * activity and index. It picks the button state from those counts and fills the reward grid from a
 * pool of clones of a hidden template. The button passes the stored counts to the owning page
 * through ClickCallback. Clicking a reward opens an item info box, and clicking or dragging the
 * background closes it. Init must run before Show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNeuServerValueChargeItem : MiracleWelfareNeuServerItemBase
{
    private List<MiracleWelfareNSRechargerewardGoods> itemList = new List<MiracleWelfareNSRechargerewardGoods>();

    private GameObject bgObj;
    private UILabel titleLabel;
    private UILabel needCoinLabel;
    private UILabel cfgNeedCoinLabel;
    private GameObject getMarkObj;
    private UIGrid grid;
    private MiracleWelfareNSRechargerewardGoods itemPrefab;
    private GameObject buttonObj;
    private UILabel buttonLabel;

    private bool isInit = false;

    /// <summary>
    /// Values stored by Show and sent through ClickCallback when the button is clicked; they keep
    /// whatever the last Show set.
    /// </summary>
    private uint m_activityId;
    private uint m_index;
    private uint m_chargeId;

    private uint m_takeTimes;
    private uint m_chargeTimes;
    private uint m_maxTimes;

    public override void Init()
    {
        if (isInit)
        {
            return;
        }

        Transform transform = this.transform;

        bgObj = transform.FindChild("BG").gameObject;
        buttonObj = transform.FindChild("BG/Btn_Recharge").gameObject;
        buttonLabel = transform.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        MiracleSurfaceLanguage comp = transform.FindChild("BG/Btn_Recharge/Label").GetComponent<MiracleSurfaceLanguage>();
        if(comp!=null)
        {
            GameObject.Destroy(comp);
        }
        getMarkObj = transform.FindChild("BG/GetMark").gameObject;
        titleLabel = transform.FindChild("Label_Name").GetComponent<UILabel>();
        needCoinLabel = transform.FindChild("Label_CurrPrice").GetComponent<UILabel>();
        cfgNeedCoinLabel = transform.FindChild("Title_PrePrice/Label_PrePrice").GetComponent<UILabel>();
        grid = transform.FindChild("RewardItem").GetComponent<UIGrid>();
        itemPrefab = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(transform.FindChild("RewardItem/Item01").gameObject);
        if (itemPrefab.gameObject.activeSelf)
            itemPrefab.gameObject.SetActive(false);
        // A click or drag start on the background closes any open item box.
        UIEventListener.Get(this.buttonObj).onClick = this.ClickButton;
        UIEventListener.Get(this.bgObj).onClick = this.ClickNull;
        UIEventListener.Get(this.bgObj).onDragStart = this.ClickNull;
        isInit = true;
    }

    /// <summary>
    /// 展示方法
    /// </summary>
    /// <param name="items"></param>
    /// <param name="activityId"></param>
    /// <param name="index"></param>
    public override void Show(Proto.ActivityItems items, uint activityId, int index)
    {
        this.m_activityId = activityId;
        this.m_index = (uint)index;
        this.titleLabel.text = ToolHelper.Instance.ConvertByteToString(items.valueCharge.nameComment);
        this.needCoinLabel.text = ToolHelper.Instance.ConvertByteToString(items.valueCharge.comment);
        this.cfgNeedCoinLabel.text = ToolHelper.Instance.ConvertByteToString(items.valueCharge.prePriceComment);

        Proto.ValueChargeEntry valueChargeEntry = items.valueCharge;
        Proto.RoleActivityItemsData roleActivityItemsData = MiracleWelfareNeuServerData.Instance.GetRoleActivityItemData(activityId, index);
        // With no saved data for this activity and index, a new ValueChargeData is used, so the
        // offer is shown with that object's counts instead of failing.
        Proto.ValueChargeData valueChargeData = roleActivityItemsData != null ? roleActivityItemsData.valueChargeData : new Proto.ValueChargeData();
        m_chargeId = (uint)valueChargeEntry.chargeId;
        m_takeTimes = valueChargeData.takeTimes;
        m_maxTimes = valueChargeEntry.maxTakeTimes;
        m_chargeTimes = valueChargeData.chargeTimes;
        needCoinLabel.gameObject.SetActive(true);
        // Button state, e.g. with a maximum of 3: 1 taken and 2 charged shows the button with text
        // 5570 because a charge is unclaimed; 1 taken and 1 charged shows text 6406; 3 taken hides
        // the button and price and shows the claimed mark.
        if (valueChargeData.takeTimes < valueChargeEntry.maxTakeTimes)
        {
            this.SetGetRewardButtonActive(true);
            if (valueChargeData.chargeTimes <= valueChargeData.takeTimes)
            {
                buttonLabel.text = MiracleLanguageManager.Instance.GetText(6406);
            }
            else
            {
                buttonLabel.text = MiracleLanguageManager.Instance.GetText(5570);
            }
        }
        else
        {
            this.SetGetRewardButtonActive(false);
            needCoinLabel.gameObject.SetActive(false);
        }
        this.SetRewardList(items.valueCharge.awardItems);
    }
    /// <summary>
    /// 设置是否包含图标
    /// </summary>
    /// <param name="bState"></param>
    public void SetGetRewardButtonActive(bool bState)
    {
        // The claimed mark and the button are always set to opposite states.
        this.getMarkObj.SetActive(!bState);
        this.buttonObj.SetActive(bState);
    }

    /// <summary>
    /// 设置奖励list
    /// </summary>
    /// <param name="items"></param>
    public void SetRewardList(List<Proto.ActivityItem> items)
    {

        // Grows the reward pool only to the number of rewards; extra pooled entries are hidden in
        // the next loop.
        for (int i = this.itemList.Count, j = items.Count; i < j; ++i)
        {
            MiracleWelfareNSRechargerewardGoods comp = UnityEngine.Object.Instantiate(this.itemPrefab) as MiracleWelfareNSRechargerewardGoods;
            comp.transform.parent = this.grid.transform;
            comp.transform.localPosition = Vector3.zero;
            comp.transform.localScale = Vector3.one;
            comp.Init();
            this.itemList.Add(comp);
        }

        for (int i = 0, j = this.itemList.Count; i < j; ++i)
        {
            MiracleWelfareNSRechargerewardGoods goods = itemList[i];
            if (i < items.Count)
            {
                Proto.ActivityItem item = items[i];
                // A job of 0 shows the reward to every occupation; any other job shows it only
                // when it equals the online hero's occupation, and non-matching slots are hidden.
                if (item.job > 0 && (int)item.job != Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                {
                    goods.gameObject.SetActive(false);
                    continue;
                }
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
                string itemNum = ToolHelper.Instance.ComMaxCoinExp(3, item.itemNum);
                goods.SetCountLabel(itemNum);
                goods.SetIconSprite(itemInfo);
                // This index and item id are the values ClickGoodsItem receives when the icon is
                // clicked.
                goods.SetIndexAndId(i, (int)item.itemId);
                goods.SetCall(this.ClickGoodsItem);
                goods.SetBgColor(itemInfo.color);
                goods.gameObject.SetActive(true);
                goods.SetItemInfo(itemInfo);
            }
            else
            {
                goods.gameObject.SetActive(false);
            }
        }
        this.grid.repositionNow = true;
    }

    /// <summary>
    ///  点击奖励
    /// </summary>
    /// <param name="index"></param>
    /// <param name="id"></param>
    public void ClickGoodsItem(int index, int id)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (itemInfo != null)
        {
            // Type 1 items open the equipment view, built from the EquipBaseInfo with the same id,
            // and nothing opens when there is no such record; other types open the consumable
            // view. An unknown id opens nothing.
            if (itemInfo.type == 1)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
                    {

                        //发送显示command，告诉ui现在需要显示什么。
                        MiracleItemInfo mItem = new MiracleItemInfo();
                        mItem.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(mItem, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
                {
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                });
            }
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void ClickButton(GameObject go)
    {
        // Closes any open item box before acting on the click.
        this.ClickNull(null);
        // Clicks are ignored once takes reach the maximum; the array order must match the order
        // the page's ClickCall reads.
        if (this.ClickCallback != null && this.m_takeTimes < this.m_maxTimes)
        {
            this.ClickCallback(new uint[] { this.m_activityId, this.m_index, m_takeTimes, m_chargeTimes, m_chargeId });
        }
    }
}
