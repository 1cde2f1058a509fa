/*
 * Draws one row of the discounted-box list and reports purchase clicks to the owning panel. Init
 * caches child references, hides the reward template and wires the button and background events.
 * Show then stores the activity id, row index and price, fills the name, purchase count and
 * prices, and builds the reward icons through SetRewardList. ClickButton hands [activity id, row
 * index, cost, currency id] to ClickCallback, and ClickGoodsItem opens the info panel for a reward
 * icon. Reward icons are pooled: the pool grows as needed, and extra icons are hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleWelfareNeuServerCheapBoxItem : MiracleWelfareNeuServerItemBase
{

	#region 组件成员
	private GameObject bgObj;
	private UISprite itemSprite;
	private UILabel titleLabel;
	private UILabel timesLabel;
	private UILabel prePriceLabel;
	private UISprite preCostTypeSprite;
	private UILabel curPriceLabel;
	private UISprite curCostTypeSprite;
	private GameObject getMarkObj;
	private UIGrid grid;
	private MiracleWelfareNSRechargerewardGoods itemPrefab;
	private GameObject buttonObj;
	// 领取按钮
	#endregion
	#region 数据成员
	/// <summary>
	/// 数据状态
	/// </summary>
	private bool isInit = false;
	private List<MiracleWelfareNSRechargerewardGoods> itemList = new List<MiracleWelfareNSRechargerewardGoods>();
	/// <summary>
	/// Set by Show from the purchase count. ClickButton reads it to choose between the sold-out tip
	/// and the callback.
	/// </summary>
	private bool canBuy = true;
	/// <summary>
	/// m_activityId, m_index and m_cost are kept from Show, so ClickButton can build the request
	/// parameters without the source data.
	/// </summary>
	private uint m_activityId;
	private uint m_index;
	private uint m_cost;
	private CheapBoxEntry cheapBoxEntry;
	#endregion
	#region 初始化
	public override void Init()
	{
		if (isInit == true)
			return;
		var cached = this.transform;
		bgObj = cached.FindChild("BG").gameObject;
		buttonObj = cached.FindChild("BG/Btn_Recharge").gameObject;
		getMarkObj = cached.FindChild("BG/GetMark").gameObject;
		itemSprite = cached.FindChild("BG/Deco").GetComponent<UISprite>();
		titleLabel = cached.FindChild("Label_Name").GetComponent<UILabel>();
		timesLabel = cached.FindChild("Label_Times").GetComponent<UILabel>();
		prePriceLabel = cached.FindChild("BG/Label_Price").GetComponent<UILabel>();
		curPriceLabel = cached.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
		preCostTypeSprite = cached.FindChild("BG/Label_Price/Sprite02").GetComponent<UISprite>();
		curCostTypeSprite = cached.FindChild("BG/Btn_Recharge/Sprite").GetComponent<UISprite>();
		grid = cached.FindChild("RewardItem").GetComponent<UIGrid>();
		itemPrefab = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(cached.FindChild("RewardItem/Item01").gameObject);
		if (itemPrefab.gameObject.activeSelf == true)
		{
			itemPrefab.gameObject.SetActive(false);
		}
		// Clicks and drag starts on the background close any open item info box.
		UIEventListener.Get(buttonObj).onClick = ClickButton;
		UIEventListener.Get(bgObj).onClick = ClickNull;
		UIEventListener.Get(bgObj).onDragStart = ClickNull;
		isInit = true;
	}
	#endregion
	#region 展示函数
	public override void Show(ActivityItems items,uint activityId, int index)
	{
		this.m_activityId = activityId;
		this.m_index = (uint)index;
		cheapBoxEntry = items.cheapBoxEntry;
		// When the role has no saved data for this row, a new CheapBoxData is used, so buyTimes
		// starts from that object's default.
		var itemData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId,index);
		CheapBoxData cheapBoxData = itemData != null? itemData.cheapBoxData : new CheapBoxData();
		m_cost = cheapBoxEntry.currPrice;
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)cheapBoxEntry.item.itemId);
		itemSprite.spriteName = itemInfo.icon;
		titleLabel.text = System.Text.Encoding.UTF8.GetString(cheapBoxEntry.boxname);

		titleLabel.color = ToolHelper.Instance.GetRGBColor(itemInfo.color);
		// Shows purchases as buyTimes/maxNum through text 1231, for example "2/5".
		timesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1231, cheapBoxData.buyTimes + "/" + cheapBoxEntry.maxNum);
		timesLabel.color = Color.white;

		// Buying is allowed while buyTimes is below maxNum. At 2 of 5, the button and prices stay
		// visible; at 5 of 5, they are hidden and the mark shows.
		if (cheapBoxData.buyTimes < cheapBoxEntry.maxNum)
		{
			canBuy = true;
			prePriceLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1232, cheapBoxEntry.prePrice);
			curPriceLabel.text = m_cost.ToString();
			// The same currency icon goes on both the original price and the current price.
			SetPriceType(cheapBoxEntry.costItemId);
			// 设置领取按钮显隐状态
			SetGetRewardButtonActive(true);
		}
		else
		{
			canBuy = false;
			// 设置领取按钮显隐状态
			SetGetRewardButtonActive(false);
		}
		List<int> itemIds = new List<int>();
		List<int> itemNumbers = new List<int>();
		for (int i = 0, length = cheapBoxEntry.conItems.Count; i < length; i++)
		{
            ActivityItem tmpData = cheapBoxEntry.conItems[i];
            // Keeps rewards marked for any class (job zero or below) and rewards for the hero's
            // occupation. With entries for jobs 0, 1 and 2 and occupation 2, the first and third
            // are shown.
            if (tmpData.job <= 0 || (int)tmpData.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                itemIds.Add((int)tmpData.itemId);
                itemNumbers.Add((int)tmpData.itemNum);
            }
		}
		SetRewardList(itemIds, itemNumbers);
	}
	#endregion
	#region 领取按钮相关绘制
	/// <summary>
	/// 设置
	/// </summary>
	/// <param name="bState"></param>
	public void SetGetRewardButtonActive(bool bState)
	{
		// The mark is always the opposite of the button. The price labels follow the button, and
		// their currency icons hide with them because they are child objects.
		getMarkObj.SetActive(!bState);
		buttonObj.SetActive(bState);
		prePriceLabel.gameObject.SetActive(bState);
		curPriceLabel.gameObject.SetActive(bState);
	}
	// 设置货币类型
	/// <summary>
	/// 设置货币类型
	/// </summary>
	/// <param name="id"></param>
	public void SetPriceType(uint id)
	{
		// The currency id is cast directly to CurrencyType to pick the icon.
		var iconName = ToolHelper.Instance.GetCostIconNameByCurrencyType((CurrencyType)id);
		preCostTypeSprite.spriteName = iconName;
		curCostTypeSprite.spriteName = iconName;
	}
	#endregion

	#region 物品列表
	/// <summary>
	/// itemIds and itemCount are parallel lists, so itemCount needs at least as many entries as
	/// itemIds.
	/// </summary>
	public void SetRewardList(List<int> itemIds, List<int> itemCount)
	{
		// Clones only the icons the pool lacks; 2 pooled icons and 4 rewards makes two more.
		for (int i = itemList.Count, length = itemIds.Count; i < length; i++)
		{
			System.Object obj = UnityEngine.Object.Instantiate(itemPrefab);
			MiracleWelfareNSRechargerewardGoods tmpItem = (MiracleWelfareNSRechargerewardGoods)obj;
			tmpItem.transform.parent = grid.transform;
			tmpItem.transform.localPosition = Vector3.zero;
			tmpItem.transform.localScale = Vector3.one;
			tmpItem.Init();
			itemList.Add(tmpItem);
		}
		for (int i = 0, length = itemList.Count; i < length; i++)
		{
			MiracleWelfareNSRechargerewardGoods tmpItem = itemList[i];
			// Icons beyond the reward count are hidden instead of destroyed, so they can be reused
			// by a later Show.
			if (i < itemIds.Count)
			{
				// 物品信息
				ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemIds[i]);
				// 显示物品数量信息
				string resultCoins = ToolHelper.Instance.ComMaxCoinExp((int)EUnitType.EUT_NONE, itemCount[i]);
				tmpItem.SetCountLabel(resultCoins);
				// 设置物品Icon
				tmpItem.SetIconSprite(itemInfo);
				// 绑定数据
				tmpItem.SetIndexAndId(i, itemIds[i]);
				// 点击事件
				tmpItem.SetCall(ClickGoodsItem);
				// 设置物品品阶颜色
				tmpItem.SetBgColor(itemInfo.color);
				// 设置物品显示状态
				tmpItem.gameObject.SetActive(true);
				// 设置物品数据信息
				tmpItem.SetItemInfo(itemInfo);
			}
			else
			{
				tmpItem.gameObject.SetActive(false);
			}
		}
		// Lays the grid out again once the active icons are known.
		grid.repositionNow = true;
	}

    /// <summary>
    /// Fills icons the same way as the id/count overload. It reads the id and count from each
    /// ActivityItem and shows every entry, with no job filter.
    /// </summary>
    public void SetRewardList(List<ActivityItem> items)
    {
        for (int i = itemList.Count, length = items.Count; i < length; i++)
        {
            System.Object obj = UnityEngine.Object.Instantiate(itemPrefab);
            MiracleWelfareNSRechargerewardGoods tmpItem = (MiracleWelfareNSRechargerewardGoods)obj;
            tmpItem.transform.parent = grid.transform;
            tmpItem.transform.localPosition = Vector3.zero;
            tmpItem.transform.localScale = Vector3.one;
            tmpItem.Init();
            itemList.Add(tmpItem);
        }
        for (int i = 0, length = itemList.Count; i < length; i++)
        {
            MiracleWelfareNSRechargerewardGoods tmpItem = itemList[i];
            if (i < items.Count)
            {
                ActivityItem itemInfoData = items[i];

                // 物品信息
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)itemInfoData.itemId);
                // 显示物品数量信息
                string resultCoins = ToolHelper.Instance.ComMaxCoinExp((int)EUnitType.EUT_NONE, itemInfoData.itemNum);
                tmpItem.SetCountLabel(resultCoins);
                // 设置物品Icon
                tmpItem.SetIconSprite(itemInfo);
                // 绑定数据
                tmpItem.SetIndexAndId(i, (int)itemInfoData.itemId);
                // 点击事件
                tmpItem.SetCall(ClickGoodsItem);
                // 设置物品品阶颜色
                tmpItem.SetBgColor(itemInfo.color);
                // 设置物品显示状态
                tmpItem.gameObject.SetActive(true);
                // 设置物品数据信息
                tmpItem.SetItemInfo(itemInfo);
            }
            else
            {
                tmpItem.gameObject.SetActive(false);
            }
        }
        grid.repositionNow = true;
    }
	#endregion


	#region 物品点击回调
	/// <summary>
	/// 现在只有一个物品介绍面板不知道其他预制件中会有没有
	/// </summary>
	/// <param name="index"></param>
	/// <param name="id"></param>
	public void ClickGoodsItem(int index, int id)
	{
		// Closes any info box that is already open before a new one is opened.
		MiracleUIManager.Instance.CloseItemBox();
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
		if (itemInfo != null)
		{
			// Equipment with an EquipBaseInfo entry opens the equipment view, and other items open
			// the consumable view. Equipment with no such entry, or an id with no ItemInfo, opens
			// nothing.
			if (itemInfo.type == (int)ItemApperType.ITEM_APPER_EQUIP)
			{
				EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
				if (equip != null)
				{
					MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
					{
						MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
						miracleItemInfo.Data2ItemData(equip);
						m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(miracleItemInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
					});
					return;
				}
			}
			else
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
				{
					m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo,Vector3.zero);
				});
			}
		}
	}

	public void ClickNull(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}
	#endregion
	#region 购买按钮回调
	public void ClickButton(GameObject go)
	{
		// Closes any open info box before the purchase goes ahead.
		ClickNull(null);
		if (canBuy == false)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6240), true);
		}
		else
		{
			if (ClickCallback != null)
			{
				// The order matters: the owning panel's ClickCall reads [0] and [1] as request
				// ids, [2] as the cost and [3] as the currency id.
				uint[] paramArr = { this.m_activityId, this.m_index, this.m_cost, this.cheapBoxEntry.costItemId };
				ClickCallback(paramArr);
			}
		}
	}
	#endregion

}
