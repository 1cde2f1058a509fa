/*
 * Drives one reward-tier row of the recharge ranking list. Init binds the child widgets and four
 * reward slots once. Show then combines the tier definition with the player's per-tier data to
 * choose a claimed, claimable or locked look, sets the progress bar, and fills the reward slots.
 * Clicking the enabled button closes any item box and passes [activity id, tier index] to the
 * inherited ClickCallback set by the owning page. Clicking a reward slot opens an equipment or
 * consumable info box.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleWelfareNeuServerOpenServerRechargelRewardItem : MiracleWelfareNeuServerItemBase
{
    /// <summary>
    /// 标题.
    /// </summary>
    private UILabel nameLabel;

    /// <summary>
    /// 需求.
    /// </summary>
    private UISlider needSlider;

    /// <summary>
    /// 当前值和最大值.
    /// </summary>
    private UILabel curAndMaxLabel;

    /// <summary>
    /// 充值.
    /// </summary>
    private UILabel canGetLabel;

    /// <summary>
    /// 充值按钮.
    /// </summary>
    private GameObject getButton;

    /// <summary>
    /// 按钮碰撞盒.
    /// </summary>
    private BoxCollider buttonBoxCollider;

    /// <summary>
    /// 按钮背景精灵.
    /// </summary>
    private UISprite buttonBgSprite;

    /// <summary>
    /// 获得奖励物体.
    /// </summary>
    private GameObject hasGetRewardObj;

    /// <summary>
    /// 奖品列表.
    /// </summary>
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();

    /// <summary>
    /// GoodsList中共拥有的Goods物体数量.也是最大数量.
    /// </summary>
    private int goodsListMaxCount;

    /// <summary>
    /// 背景物体.
    /// </summary>
    private GameObject bgObj;


    /// <summary>
    /// Activity id and claim index stored by Show and sent by ClickButton.
    /// </summary>
    private uint m_activityId;

    /// <summary>
    /// Charge amount the tier requires; the denominator of the progress bar.
    /// </summary>
    private int m_maxProgress;
    private uint m_index;
    /// <summary>
    /// The player's charged amount for this tier, from the per-tier data, or from a new empty
    /// WorldChargeRankItemData when there is none.
    /// </summary>
    private int m_totalNum;
    public override void Init()
    {
        if (m_isInit)
            return;

        Transform transform = this.transform;
        nameLabel = transform.FindChild("Label_Name").GetComponent<UILabel>();
        needSlider = transform.FindChild("ProcessFrame").GetComponent<UISlider>();
        curAndMaxLabel = transform.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        canGetLabel = transform.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        getButton = transform.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = getButton.GetComponent<BoxCollider>();
        buttonBgSprite = getButton.GetComponent<UISprite>();
        hasGetRewardObj = transform.FindChild("BG/GetMark").gameObject;
        // Slots Item01 to Item04 are collected hidden, so at most four rewards can be shown per
        // row.
        for (int i = 1; i < 5; i++)
        {
            MiracleWelfareNSRechargerewardGoods goods = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(transform.FindChild("RewardItem/Item0" + i.ToString()).gameObject);
            if (goods.gameObject.activeSelf)
            {
                goods.gameObject.SetActive(false);
            }
            goodsList.Add(goods);
        }
        goodsListMaxCount = goodsList.Count;
        bgObj = transform.FindChild("BG").gameObject;

        UIEventListener.Get(getButton).onClick = ClickButton;
        UIEventListener.Get(bgObj).onClick = ClickNull;

        m_isInit = true;
    }

    /// <summary>
    /// 展示物体.
    /// </summary>
    public void Show(ActivityItems items , uint activityId , int index , int myRankNum = -1 ,bool isGetTime = false)
    {
        m_activityId = activityId;
        WorldChargeRankEntry roleActivityItems = items.worldChargeRankEntry;
        RoleActivityItemsData roleActivityItemData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // When the player has no data for this tier, a new empty WorldChargeRankItemData is used
        // so the reads below still work.
        WorldChargeRankItemData subData = roleActivityItemData != null && roleActivityItemData.worldChargeRankData != null ? roleActivityItemData.worldChargeRankData : new WorldChargeRankItemData();
        
        m_maxProgress = (int)roleActivityItems.chargeValue;
        // The server's tier index is used only when worldChargeRankData is set; otherwise the row
        // position is what gets sent when claiming.
        m_index = (uint)(roleActivityItemData != null && roleActivityItemData.worldChargeRankData != null ? (int)subData.index : index);
        m_totalNum = (int)subData.chargeValue;
        SetNameLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(roleActivityItems.name));
        
        // A takeTimes of 1 marks the tier as claimed: the done mark replaces the button, the
        // button is greyed and made unclickable, and progress shows full.
        if (subData.takeTimes == 1)
        {
            SetHadGetReward(true);
            buttonBoxCollider.enabled = false;
            UIAtlas tmpAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
            buttonBgSprite.atlas = tmpAtlas;
            needSlider.value = 1f;
            curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
        }
        else
        {
            SetHadGetReward(false);
            // A minRank of 0 makes this a plain charge tier, claimable once the total reaches the
            // requirement. For example, 500 of 1000 gives slider 0.5 and "500/1000", with a grey,
            // disabled button.
            if (roleActivityItems.minRank == 0)
            {
                if (m_totalNum >= m_maxProgress)
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                    buttonBoxCollider.enabled = true;
                    UIAtlas tmpAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = tmpAtlas;
                    needSlider.value = 1f;
                    curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
                }
                else
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                    buttonBoxCollider.enabled = false;
                    UIAtlas tmpAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = tmpAtlas;
                    needSlider.value = (float)m_totalNum / (float)m_maxProgress;
                    curAndMaxLabel.text = m_totalNum.ToString() + "/" + m_maxProgress.ToString();
                }
            }
            else if (isGetTime && m_totalNum >= m_maxProgress && myRankNum >= roleActivityItems.minRank && myRankNum <= roleActivityItems.maxRank)
            {
                SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                buttonBoxCollider.enabled = true;
                UIAtlas tmpAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                buttonBgSprite.atlas = tmpAtlas;
                needSlider.value = 1f;
                curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
            }
            else
            {
                SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                buttonBoxCollider.enabled = false;
                UIAtlas tmpAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                buttonBgSprite.atlas = tmpAtlas;
                // Locked progress is clamped: 1500 of 1000 shows slider 1 and "1000/1000".
                needSlider.value = m_totalNum > m_maxProgress ? 1f : (float)m_totalNum / (float)m_maxProgress;
                curAndMaxLabel.text = (m_totalNum >= m_maxProgress ? m_maxProgress : m_totalNum).ToString() + "/" + m_maxProgress.ToString();
            }
        }
        
        SetRewardList(roleActivityItems.awardItems);
    }

    /// <summary>
    /// 设置名字.
    /// </summary>
    public void SetNameLabel(string nameText)
    {
        nameLabel.text = nameText;
    }

    /// <summary>
    /// 设置获得标签.
    /// </summary>
    public void SetGetLabel(string text)
    {
        canGetLabel.text = text;
    }

    /// <summary>
    /// 设置是否领取奖励.
    /// </summary>
    public void SetHadGetReward(bool bState)
    {
        // The done mark and the button are always in opposite states, and each is toggled only
        // when its state differs.
        if (bState != hasGetRewardObj.activeSelf)
        {
            hasGetRewardObj.SetActive(bState);
        }
        if (!bState != getButton.activeSelf)
        {
            getButton.SetActive(!bState);
        }
    }

    /// <summary>
    /// 设置奖励信息.
    /// </summary>
    public void SetRewardList(List<ActivityItem> items)
    {
        int j = 0;
        for (int i = 0, count = items.Count; i < count; i++)
        {
            ActivityItem tmpData = items[i];
            // A job of 0 or less means the reward is for every class; otherwise it must match the
            // online hero's occupation.
            if (tmpData.job <= 0 || (int)tmpData.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                ItemInfo tmpItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)tmpData.itemId);
                // j counts only the slots filled so far, while i keeps the reward's position in
                // the source list for SetIndexAndId. For example, of five rewards with one for
                // another class, four slots are filled.
                if (tmpItemInfo != null && j < goodsList.Count)
                {
                    MiracleWelfareNSRechargerewardGoods goodsTmp = goodsList[j];
                    goodsTmp.Init();
                    j++;
                    string countStr = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, tmpData.itemNum);

                    goodsTmp.SetCountLabel(countStr);
                    goodsTmp.SetIconSprite(tmpItemInfo);
                    goodsTmp.SetIndexAndId(i, (int)tmpData.itemId);
                    goodsTmp.SetCall(ClickGoodsItem);
                    goodsTmp.SetBgColor(tmpItemInfo.color);
                    goodsTmp.gameObject.SetActive(true);
                    goodsTmp.SetItemInfo(tmpItemInfo);
                }
            }
        }

        // Hides the slots left over from a previous tier that had more matching rewards.
        for (; j < goodsList.Count; j++)
        {
            goodsList[j].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 点击物品.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        // Any open item box is closed first, so only one info box is shown at a time; unknown ids
        // stop after this.
        ClickNull(null);
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (item != null)
        {
            // Equipment is shown from its EquipBaseInfo with the hero's occupation, and other
            // items use the consumable box.
            if (item.type == (int)MiracleEnumType.ITEM_TYPE.EQUIP)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, m_BoxInfo =>
                    {
                        MiracleItemInfo itemData = new MiracleItemInfo();
                        itemData.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(itemData,
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, m_BoxInfo =>
                {
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(item, Vector3.zero);
                });
            }
        }
    }

    public void ClickNull(GameObject go)
    {
        // Bound to clicks on the row background, so tapping the row outside a slot closes an open
        // item box.
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        if (ClickCallback != null)
        {
            // The owning page's ClickCall turns this pair into a claim request.
            ClickCallback(new uint[]{m_activityId , m_index});
        }
    }
}
