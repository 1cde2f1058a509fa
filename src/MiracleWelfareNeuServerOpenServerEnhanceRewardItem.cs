/*
 * Shows one reward tier row of the enhancement ranking page. Init caches the row's children and
 * its four goods slots. Show then combines the tier's config with the role's progress from
 * MiracleWelfareNeuServerData to set the progress bar and to choose between a claimed mark, an
 * enabled button and a greyed button. SetRewardList fills the slots with the items this role's job
 * may receive. Clicking the button passes the activity id and award index to ClickCallback, and
 * clicking a slot opens an item info box.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using enum2int;
using Newtonsoft.Json;

public class MiracleWelfareNeuServerOpenServerEnhanceRewardItem : MiracleWelfareNeuServerItemBase
{
    private UILabel nameLabel;
    private UISlider needSlider;
    private UILabel curAndMaxLabel;
    private UILabel canGetLabel;
    private GameObject getButton;
    private BoxCollider buttonBoxCollider;
    private UISprite buttonBgSprite;
    private GameObject hasGetRewardObj;

    private GameObject bgObj;

    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();
    private int goodsListMaxCount;

    private uint m_activityId;
    private int m_maxProgress;
    private int m_needLevel;
    private uint m_index;
    private int m_totalNum;

    /// <summary>
    /// Guarded by m_isInit so the parent can call it before every Show. The loop picks up the four
    /// slots Item01 to Item04 and hides them until SetRewardList fills them.
    /// </summary>
    public override void Init()
    {
        if (m_isInit == true)
            return;
        Transform trans = transform;
        nameLabel = trans.FindChild("Label_Name").GetComponent<UILabel>();
        needSlider = trans.FindChild("ProcessFrame").GetComponent<UISlider>();
        curAndMaxLabel = trans.FindChild("ProcessFrame/Label").GetComponent<UILabel>();

        canGetLabel = trans.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        getButton = trans.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = getButton.GetComponent<BoxCollider>();
        buttonBgSprite = getButton.GetComponent<UISprite>();
        hasGetRewardObj = trans.FindChild("BG/GetMark").gameObject;

        for (int i = 1; i < 5; i++)
        {
            MiracleWelfareNSRechargerewardGoods goods = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(trans.FindChild("RewardItem/Item0" + i.ToString()).gameObject);
            if (goods.gameObject.activeSelf)
                goods.gameObject.SetActive(false);                                           //预设物品组件禁用
            goodsList.Add(goods);
        }
        goodsListMaxCount = goodsList.Count;

        bgObj = trans.FindChild("BG").gameObject;
        UIEventListener.Get(getButton).onClick = ClickButton;
        UIEventListener.Get(bgObj).onClick = ClickNull;

        m_isInit = true;
    }

    public void Show(ActivityItems items, uint activityId,int index,int myRankNum=-1, bool isGetTime = false)
    {
        m_activityId = activityId;
        EquipEnhanceRankEntry data = items.equipEnhanceRankEntry;
        RoleActivityItemsData r_itemsData = MiracleWelfareNeuServerData.Instance.GetRoleActivityItemData(activityId, index);

        // When there is no role data, an empty instance stands in so the fields read below need no
        // null checks.
        EquipEnhanceRankItemData r_EqDate = r_itemsData!=null && r_itemsData.equipEnhanceRankData!=null? r_itemsData.equipEnhanceRankData: new EquipEnhanceRankItemData() ;

        m_maxProgress = (int)data.level;
        // The server-side index is used only when both the role data and its equipEnhanceRankData
        // exist. Otherwise the tier's list position is sent as the award index.
        m_index =(uint) ((r_itemsData != null && r_itemsData.equipEnhanceRankData != null) ? (int)r_EqDate.index : index);
        // totalStar is divided by 1000 with integer division: 25500 becomes 25, which is compared
        // with the tier's level.
        m_totalNum = (int)(r_EqDate.totalStar / 1000);
        SetNameLabel(ToolHelper.Instance.ConvertByteToString(data.name));

        // A take count of 1 means the tier has been claimed: the claimed mark replaces the button
        // and the bar is shown full.
        if (r_EqDate.takeTimes == 1)
        {
            SetHadGetReward(true);
            buttonBoxCollider.enabled = false;
            UIAtlas getAtlas = ToolHelper.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
            buttonBgSprite.atlas = getAtlas;
            needSlider.value = 1f;
            curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
        }
        else
        {
            SetHadGetReward(false);
            // A tier with minRank 0 is not tied to a rank and only needs the progress to reach the
            // level. In its locked branch the progress is below the level, so the bar needs no
            // cap.
            if (data.minRank == 0)
            { 
                if (m_totalNum >= m_maxProgress)                                                               //可以领奖
                {
                    SetGetLabel(MiracleLanguageManager.Instance.GetText(5570));
                    buttonBoxCollider.enabled = true;
                    UIAtlas getAtlas = ToolHelper.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = getAtlas;
                    needSlider.value = 1f;
                    curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
                }
                else
                {                                                                                      //不可领奖
                    SetGetLabel(MiracleLanguageManager.Instance.GetText(5570));
                    buttonBoxCollider.enabled = false;
                    UIAtlas getAtlas = ToolHelper.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = getAtlas;
                    needSlider.value = (float)m_totalNum / m_maxProgress;
                    curAndMaxLabel.text = m_totalNum + "/" + m_maxProgress.ToString();
                }
            }
            else
            {
                // A ranked tier needs every condition at once: the reward phase has started,
                // progress has reached the level, and the own rank is within minRank to maxRank
                // inclusive. For example, rank 2 with progress 30 meets a tier of ranks 1 to 3 at
                // level 25 only once isGetTime is true.
                if (isGetTime&&m_totalNum >= m_maxProgress &&myRankNum>=data.minRank&&myRankNum<= data.maxRank)
                {
                    SetGetLabel(MiracleLanguageManager.Instance.GetText(5570));
                    buttonBoxCollider.enabled = true;
                    UIAtlas getAtlas = ToolHelper.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = getAtlas;
                    needSlider.value = 1f;
                    curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
                }
                else
                {
                    SetGetLabel(MiracleLanguageManager.Instance.GetText(5570));
                    buttonBoxCollider.enabled = false;
                    UIAtlas getAtlas = ToolHelper.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = getAtlas;
                    // Progress above the level is capped so the bar never passes full and the
                    // label never shows more than the maximum.
                    needSlider.value = m_totalNum > m_maxProgress ? 1f : (float)m_totalNum / m_maxProgress;
                    curAndMaxLabel.text = (m_totalNum >= m_maxProgress ? m_maxProgress.ToString() : m_totalNum.ToString()) + "/" + m_maxProgress.ToString();
                }

            }
        }
        SetRewardList(data.awardItems);
    }

    public void SetNameLabel(string nameText)
    {
        nameLabel.text = nameText;
    }

    public void SetGetLabel(string text)
    {
        canGetLabel.text = text;
    }

    /// <summary>
    /// Shows the claimed mark and the button as opposites, calling SetActive only when the state
    /// changes.
    /// </summary>
    public void SetHadGetReward(bool bState)
    {
        if (bState != hasGetRewardObj.activeSelf)
            hasGetRewardObj.SetActive(bState);
        if (!bState != getButton.activeSelf)
            getButton.SetActive(!bState);
    }

    /// <summary>
    /// idx counts the slots that have been filled. Items for another job or with no item info are
    /// skipped, items after the fourth filled slot are dropped, and the unused slots are hidden
    /// afterwards.
    /// </summary>
    public void SetRewardList(List<ActivityItem> items)
    {
        int idx = 0;
        for (int i = 0, length = items.Count; i < length; i++)
        {
            ActivityItem item = items[i];
            if (item.job <= 0 || (int)item.job == MiracleHero.Instance.OnLineHeroRole.occupation)       //等于 0 表示任意职业可领(与物品表无职业对应)，职业限制
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
                if (itemInfo != null && idx < goodsList.Count)
                {
                    MiracleWelfareNSRechargerewardGoods goods = goodsList[idx];
                    goods.Init();
                    idx += 1;

                    string itemCount = ToolHelper.Instance.ComMaxCoinExp(3, item.itemNum);
                    goods.SetCountLabel(itemCount);                                              //数量处理为万/亿单位的字符串
                    goods.SetIconSprite(itemInfo);
                    // i is the item's position in the full award list, not the slot number, so it
                    // can differ from idx when items are skipped.
                    goods.SetIndexAndId(i, (int)item.itemId);
                    goods.SetCall(ClickGoodsItem);
                    goods.SetBgColor(itemInfo.color);
                    goods.gameObject.SetActive(true);
                    goods.SetItemInfo(itemInfo);
                }
            }
        }
        for (; idx < goodsList.Count; idx++)
        {
            goodsList[idx].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Any open item box is closed first so that only one is shown. An item of type 1 opens the
    /// equipment view, and does nothing when it has no equipment info. Any other type opens the
    /// consumable view.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        ClickNull(null);
        ItemInfo tmpInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (tmpInfo == null)
            return;

        if (tmpInfo.type == 1)
        {
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
            if (equip != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
                {
                    MiracleItemInfo data = new MiracleItemInfo();
                    data.Data2ItemData(equip);
                    m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(data, MiracleHero.Instance.OnLineHeroRole.occupation);
                });
            }
        }
        else
        {

            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
            {
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(tmpInfo, Vector3.zero);
            });
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// The callback is set by the parent list and turns the pair into an award request; without a
    /// callback the click only closes the item box.
    /// </summary>
    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        if (ClickCallback != null)
        {
            ClickCallback(new uint[] { m_activityId, m_index });
        }
    }
}
