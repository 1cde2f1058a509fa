/*
 * Draws one row of a new-server recharge ranking with its reward strip. Init looks up the child
 * widgets once, guarded by m_isInit, and hides the arrows and all six reward slots; Show and
 * ShowRoleInfo both call it first, so either may come first. Show fills the reward slots from the
 * entry's awards and puts the scrollbar at its start. ShowRoleInfo writes the player name and the
 * one-based rank, and writes the recharge total only when SetShowTotalRecharge(true) ran
 * beforehand. With more than three rewards the arrows appear; arrow clicks tween the scrollbar,
 * and OnScrollBarChanged switches the arrows by position.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System;
using System.Text;

public class MiracleNeuServerRechargeRankItem : MiracleWelfareNeuServerItemBase
{
    UILabel roleNameLabel; //玩家名字固定显示这个
    UILabel roleRechargeTotalNum;//充值钱数
    UILabel roleRechargeTotalNumPre;
    UILabel roleRechargeRank;//玩家排名

    UIScrollView rewardScrollView;
    GameObject leftArrow;
    GameObject rightArrow;
    /// <summary>
    /// Reward slots Item01 to Item06 in child order; SetRewardList fills them from the front and
    /// hides the rest.
    /// </summary>
    List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();
    int goodsListMaxCount;

    UIPanel scrollPanel;
    UIGrid itemTransParent;
    /// <summary>
    /// Set by SetRewardList; while false, OnScrollBarChanged leaves the arrows as they are.
    /// </summary>
    bool showArrow = false;

    public UIScrollBar scrollbar;//滚动条

    /// <summary>
    /// Read by ShowRoleInfo while the row is drawn, so SetShowTotalRecharge must run before it to
    /// take effect.
    /// </summary>
    bool isShowDetail = false;
    public override void Init()
    {
        if (m_isInit)
            return;

        Transform trans = transform;
        roleNameLabel = trans.FindChild("Label_Name").GetComponent<UILabel>();
        roleRechargeRank = trans.FindChild("Label_Rank").GetComponent<UILabel>();
        roleRechargeTotalNum = trans.FindChild("Label_Ach").GetComponent<UILabel>();
        roleRechargeTotalNumPre = trans.FindChild("Label").GetComponent<UILabel>();

        rewardScrollView = trans.FindChild("RewardList").GetComponent<UIScrollView>();
        leftArrow = trans.FindChild("Arrow1").gameObject;
        rightArrow = trans.FindChild("Arrow2").gameObject;
        scrollPanel = trans.Find("RewardList").GetComponent<UIPanel>();
        itemTransParent = trans.Find("RewardList/RewardItem").GetComponent<UIGrid>();
        // The scrollbar comes from the grid object and becomes the scroll view's horizontal bar,
        // so dragging the list and the arrow tweens move one shared value.
        scrollbar = Singleton<ToolHelper>.Instance.GetComponentNeed<UIScrollBar>(itemTransParent.gameObject);
        scrollPanel.GetComponent<UIScrollView>().horizontalScrollBar = scrollbar;
        scrollbar.onChange.Add(new EventDelegate(OnScrollBarChanged));

        UIEventListener.Get(leftArrow).onClick = OnLeftArrowClick;
        UIEventListener.Get(rightArrow).onClick = OnRightArrowClick;
        leftArrow.SetActive(false);
        rightArrow.SetActive(false);
        roleRechargeTotalNumPre.gameObject.SetActive(false);
        // Placeholder name shown until ShowRoleInfo sets a real one.
        roleNameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6860);//神秘玩家

        roleRechargeTotalNum.text = "";
        // i runs from 1 to 6, building the child names Item01 to Item06.
        for (int i = 1; i < 7; i++)
        {
            var go = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(
                trans.FindChild("RewardList/RewardItem/Item0" + i.ToString()).gameObject);
            if (go.gameObject.activeSelf)
            {
                go.gameObject.SetActive(false);
            }
            goodsList.Add(go);
        }
        goodsListMaxCount = goodsList.Count;
        m_isInit = true;
    }

    public void SetShowTotalRecharge(bool isShowTotalRecharge)
    {
        isShowDetail = isShowTotalRecharge;
    }

    public override void Show(ActivityItems items, uint activityId, int index)
    {
        Init();
        ChargeRankEntry entry = items.chargeRankEntry;
        SetRewardList(entry.awardItems);
        // Puts the strip back at its start position.
        OnUpdateValue(0);
    }

    internal void ShowRoleInfo(Proto.ChargeRankItem item, int i)
    {
        Init();
        // The name arrives as raw bytes and is decoded as UTF-8.
        SetNameLabel(Encoding.UTF8.GetString(item.name));
        // Turned on here, but SetRechargeTotalLabel hides it again when the total is left empty.
        roleRechargeTotalNumPre.gameObject.SetActive(true);
        // The rank is one-based: index 0 displays as "1".
        SetRechargeRankLabel(i + 1 + "");
        //根据服务器需求 此处隐藏充值总金额
        if (isShowDetail)
        {
           SetRechargeTotalLabel(item.chargeValue.ToString());
        }
        else {
            SetRechargeTotalLabel("");
        }
        
    }

    /// <summary>
    /// 设置名字
    /// </summary>
    /// <param name="nameText"></param>
    public void SetNameLabel(string nameText)
    {
        roleNameLabel.text = nameText;
    }

    /// <summary>
    /// 设置充值总额
    /// </summary>
    /// <param name="total"></param>
    public void SetRechargeTotalLabel(string total)
    {
        // A null or empty total also hides the prefix label; a nonempty one leaves the prefix as
        // it was and does not turn it on.
        if (total == null || total == "")
        {
            roleRechargeTotalNumPre.gameObject.SetActive(false);
        }
        roleRechargeTotalNum.text = total;
    }

    /// <summary>
    /// 设置排名
    /// </summary>
    /// <param name="rank"></param>
    public void SetRechargeRankLabel(string rank)
    {
        roleRechargeRank.text = rank;
    }

    public void OnRightArrowClick(GameObject go)
    {
        float[] values = new float[2];
        // values is {0, 1}, so the right arrow tweens to 1, the far end.
        values[1] = 1;
        float[] target = values;
        var current = scrollbar.value;
        // For 0.8 seconds, iTween calls OnUpdateValue by name on this object each frame with the
        // eased value.
        iTween.ValueTo(gameObject, iTween.Hash("from", current, "to", target[1], "time", 0.8f, "easeType", iTween.EaseType.easeOutSine, "onupdate", "OnUpdateValue"));
    }
    public void OnLeftArrowClick(GameObject go)
    {
        float[] values = new float[2];
        values[1] = 1;
        float[] target = values;
        var current = scrollbar.value;
        // target[0] keeps its default of 0, so the left arrow tweens back to the start.
        iTween.ValueTo(gameObject, iTween.Hash("from", current, "to", target[0], "time", 0.8f, "easeType", iTween.EaseType.easeOutSine, "onupdate", "OnUpdateValue"));
    }
    public void OnUpdateValue(float value)
    {
        scrollbar.value = value;
    }

    public void OnScrollBarChanged()
    {
        if (!showArrow)
        {
            return;
        }
        // Near the start only the right arrow shows, in the middle both show, and near the end
        // only the left one shows.
        if (scrollbar.value < 0.03)
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(true);
        }
        else if (scrollbar.value > 0.03 && scrollbar.value < 0.97)
        {
            leftArrow.SetActive(true);
            rightArrow.SetActive(true);
        }
        else if (scrollbar.value > 0.97)
        {
            leftArrow.SetActive(true);
            rightArrow.SetActive(false);
        }
    }

    /// <summary>
    /// 设置物品列表
    /// </summary>
    /// <param name="items"></param>
    public void SetRewardList(List<ActivityItem> items)
    {
        int itemIndex = 0;
        for (int i = 0, max = items.Count; i < max; ++i)
        {
            var itemData = items[i];
            // An item with job 0 is shown to everyone; a nonzero job must match the online hero's
            // occupation, or the item is skipped.
            if (itemData.job > 0 && (int)itemData.job != Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                continue;
            }

            var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)itemData.itemId);
            // Items missing from the item table are skipped and take no slot.
            if (itemInfo == null) { continue; }

            // itemIndex counts only the shown items, so slots stay packed: if items 0 and 2 pass
            // and item 1 is filtered out, they fill slots 0 and 1.
            var goods = goodsList[itemIndex];
            goods.Init();
            itemIndex++;
            var num = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, itemData.itemNum);
            goods.SetCountLabel(num);
            goods.SetIconSprite(itemInfo);
            // The slot gets the award's position i in the source list, not its slot number.
            goods.SetIndexAndId(i, (int)itemData.itemId);
            goods.SetCall(ClickGoodsItem);
            goods.SetBgColor(itemInfo.color);
            goods.gameObject.SetActive(true);
            goods.SetItemInfo(itemInfo);
        }
        // With three items or fewer there are no arrows; from four up the strip starts at the left
        // end, so only the right arrow shows.
        if (itemIndex > 3)//超过3个道具就显示箭头
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(true);
            showArrow = true;
        }
        else
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(false);
            showArrow = false;
        }
        // Hides slots left over from an earlier, longer list.
        while (itemIndex < goodsList.Count)
        {
            goodsList[itemIndex].gameObject.SetActive(false);
            itemIndex++;
        }
    }

    public void ClickGoodsItem(int index, int id)
    {
        // Closes any open item box before opening another.
        ClickNull(null);
        var ItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (ItemInfo != null)
        {
            // Type 1 opens the equipment view, built from the EquipBaseInfo record with the same
            // id; if there is no such record nothing opens, because the method returns either way.
            if (ItemInfo.type == 1) //物品类型 等于1为装备
            {
                var equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>((MiracleEnumType.UIType)15, Vector3.zero,
                    (MiracleUIItemBoxInfo m_BoxInfo) =>
                    {
                        var item = new MiracleItemInfo();
                        item.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(item, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
                return;
            }
            // Other types open the same panel with the consumable info box.
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>((MiracleEnumType.UIType)15, Vector3.zero, 
                (MiracleUIItemBoxInfo m_BoxInfo) =>
                {
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(ItemInfo, Vector3.zero);
                });
        }
    }
    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
    public void ClickButton(GameObject go)
    {
        ClickNull(null);
    }
}
