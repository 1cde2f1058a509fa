/*
 * Renders one reward tier row: a name, a progress bar of the player's total against the tier's
 * gemLevel, up to four reward icons and a claim button. Init finds the widgets once and must run
 * before Show. Show combines the tier config with the player's per-tier data from
 * MiracleWelfareNeuServerData to choose a claimed, claimable or locked state. The activity id and
 * index it stores are what ClickButton hands to the owner's callback.
 */
using System.Collections.Generic;
using UnityEngine;


public class MiracleWelfareNeuServerOpenServerGemRewardItem : MiracleWelfareNeuServerItemBase
{
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();
    private UILabel nameLabel;
    private UISlider needSlider;
    private UILabel curAndMaxLabel;
    private UILabel canGetLabel;
    private GameObject getButton;
    private BoxCollider buttonBoxCollider;
    private UISprite buttonBgSprite;
    private GameObject hasGetRewardObj;
    private GameObject bgObj;
    private int goodsListMaxCount;
    private uint m_activityId;
    private int m_maxProgress;
    private uint m_index;
    private int m_totalNum;
    public override void Init()
    {
        if (m_isInit)
        {
            return;
        }

        Transform transform = this.transform;
        nameLabel = transform.FindChild("Label_Name").GetComponent<UILabel>();
        needSlider = transform.FindChild("ProcessFrame").GetComponent<UISlider>();
        curAndMaxLabel = transform.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        canGetLabel = transform.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        getButton = transform.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = getButton.GetComponent<BoxCollider>();
        buttonBgSprite = getButton.GetComponent<UISprite>();
        hasGetRewardObj = transform.FindChild("BG/GetMark").gameObject;
        // Slots Item01 to Item04 are collected in order and hidden; SetRewardList fills them from
        // the front.
        for (int i = 1; i < 5; i++)
        {
            var good = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(
                transform.FindChild("RewardItem/Item0" + i.ToString()).gameObject);
            if (good.gameObject.activeSelf)
            {
                //初始关闭预设的显示对象
                good.gameObject.SetActive(false);
            }
            goodsList.Add(good);
        }
        goodsListMaxCount = goodsList.Count;
        bgObj = transform.FindChild("BG").gameObject;
        UIEventListener.Get(getButton).onClick = ClickButton;
        // Clicks on the row background close any open item box through ClickNull.
        UIEventListener.Get(bgObj).onClick = ClickNull;
        m_isInit = true;
    }

	public void Show(Proto.ActivityItems items, uint activityId, int index,int myRankNum = -1, bool isGetTime = false)
    {
        m_activityId = activityId;
        Proto.EquipGemRankEntry data = items.equipGemRankEntry;

        Proto.RoleActivityItemsData roleActivityItemsData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // Missing role data is replaced by an empty EquipGemRankItemData, so totalLevel and
        // takeTimes take their defaults.
        Proto.EquipGemRankItemData equipGemRankData = roleActivityItemsData != null && roleActivityItemsData.equipGemRankData != null ? roleActivityItemsData.equipGemRankData : new Proto.EquipGemRankItemData();
        m_maxProgress = (int)data.gemLevel;
        // The claim request sends m_index. The server-side index is used only when both role data
        // and its equipGemRankData exist; otherwise the tier's list position is used.
        m_index = roleActivityItemsData != null && roleActivityItemsData.equipGemRankData != null ? (uint)equipGemRankData.index : (uint)index;
        m_totalNum = (int)equipGemRankData.totalLevel;

        SetNameLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(data.name));

        // A takeTimes of 1 marks a claimed tier: the button is hidden and the mark shown, the bar
        // is full and the label reads max/max.
        if (equipGemRankData.takeTimes == 1)
        {
            SetHadGetReward(true);
            buttonBoxCollider.enabled = false;
            UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
            buttonBgSprite.atlas = atlas;
            needSlider.value = 1;
            curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
        }
        else
        {
            SetHadGetReward(false);
            // A minRank of 0 means no rank condition: the tier is claimable as soon as totalLevel
            // reaches gemLevel, without checking the claim period.
            if (data.minRank == 0)
            {
                if (m_totalNum >= m_maxProgress)
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));//领取
                    buttonBoxCollider.enabled = true;
                    UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = atlas;
                    needSlider.value = 1;
                    curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
                }
                else
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                    buttonBoxCollider.enabled = false;
                    UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = atlas;
                    needSlider.value = (float)m_totalNum / (float)m_maxProgress;
                    curAndMaxLabel.text = m_totalNum.ToString() + "/" + m_maxProgress.ToString();
                }
            }
            else if (isGetTime && m_totalNum >= m_maxProgress && myRankNum >= data.minRank && myRankNum <= data.maxRank)
            {
                SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));//领取
                buttonBoxCollider.enabled = true;
                UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                buttonBgSprite.atlas = atlas;
                needSlider.value = 1;
                curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
            }
            else
            {
                SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                buttonBoxCollider.enabled = false;
                UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                buttonBgSprite.atlas = atlas;
                // Progress is capped at the tier maximum, so a total of 60 against 50 shows a full
                // bar and 50/50 even while locked.
                needSlider.value = m_totalNum > m_maxProgress ? 1 : (float)m_totalNum / (float)m_maxProgress;
                curAndMaxLabel.text = (m_totalNum >= m_maxProgress ? m_maxProgress.ToString() : m_totalNum.ToString()) + "/" + m_maxProgress.ToString();
            }
        }
        // Rewards are refreshed in every state, including claimed.
        SetRewardList(data.awardItems);
    }

    #region 界面显示设置
    /// <summary>
    /// 设置名字
    /// </summary>
    public void SetNameLabel(string nameText)
    {
        nameLabel.text = nameText;
    }
    /// <summary>
    /// 设置按钮文字
    /// </summary>
    public void SetGetLabel(string text)
    {
        canGetLabel.text = text;
    }
    /// <summary>
    /// 设置是否已领取
    /// </summary>
    public void SetHadGetReward(bool bState)
    {
        // The claimed mark and the claim button are kept opposite, and SetActive is called only
        // when a state actually changes.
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
    /// 设置奖励列表
    /// </summary>
    public void SetRewardList(List<Proto.ActivityItem> items)
    {
        int receiveItemNumberCount = 0;
        // An award is kept when its job is 0 or below or matches the online hero's occupation and
        // item info exists for it, up to the slot count. SetIndexAndId gets the award's position
        // in the full list, not its slot.
        for (int i = 0, length = items.Count; i < length; i++)
        {
            Proto.ActivityItem item = items[i];
            if (item.job <= 0 || (int)item.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                var data = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
                if (data != null && receiveItemNumberCount < goodsList.Count)
                {
                    MiracleWelfareNSRechargerewardGoods good = goodsList[receiveItemNumberCount];
                    good.Init();
                    receiveItemNumberCount++;
                    string numStr = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, item.itemNum);
                    good.SetCountLabel(numStr);
                    good.SetIconSprite(data);
                    good.SetIndexAndId(i, (int)item.itemId);
                    good.SetCall(ClickGoodsItem);
                    good.SetBgColor(data.color);
                    good.gameObject.SetActive(true);
                    good.SetItemInfo(data);
                }
            }
        }
        // Hides every slot after the last one filled, so rewards left over from an earlier Show do
        // not remain visible.
        for (; receiveItemNumberCount < goodsList.Count; receiveItemNumberCount++)
        {
            goodsList[receiveItemNumberCount].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 点击奖励
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        // Closes any open item box before opening the new one.
        ClickNull(null);
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (itemInfo != null)
        {
            // Type 1 items are shown from their equipment data and the hero's occupation, and
            // nothing opens if no equipment entry exists; other types use the consumable info box.
            if (itemInfo.type == 1)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.MiracleUIItemBoxManager, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
                    {
                        MiracleItemInfo tInfo = new MiracleItemInfo();
                        tInfo.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(tInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.MiracleUIItemBoxManager, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
                {
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                });
            }
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        // ClickCallback is inherited; the board registers its ClickCall through SetCallBack, which
        // reads this array as activity id then index.
        if (ClickCallback != null)
        {
            ClickCallback(new uint[] { m_activityId, m_index });
        }
    }
    #endregion
}
