/*
 * Shows one reward row of a level-rank activity: the target level, the player's progress, a claim
 * button and up to four reward icons. Init caches the child widgets once. Show reads the player's
 * record for this row from the shared welfare data, picks a claimed, claimable or locked state,
 * then fills the icons for the player's class. The claim button closes any open item box and
 * passes the activity ID and reward index to the callback set by the owning page. Clicking an icon
 * opens an info box for that item.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleWelfareNeuServerOpenServerLevelRewardItem : MiracleWelfareNeuServerItemBase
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
    public override void Init()
    {
        if (m_isInit) return;

        Transform tf = transform;
        nameLabel = tf.FindChild("Label_Name").GetComponent<UILabel>();
        needSlider = tf.FindChild("ProcessFrame").GetComponent<UISlider>();
        curAndMaxLabel = tf.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        canGetLabel = tf.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        getButton = tf.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = getButton.GetComponent<BoxCollider>();
        buttonBgSprite = getButton.GetComponent<UISprite>();
        hasGetRewardObj = tf.FindChild("BG/GetMark").gameObject;
        // Collects the four slots Item01 to Item04 and hides them until SetRewardList fills them.
        // goodsListMaxCount then holds 4.
        for (int i = 1; i < 5; i++)
        {
            MiracleWelfareNSRechargerewardGoods goods = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(tf.FindChild("RewardItem/Item0" + i.ToString()).gameObject);
            if(goods.gameObject.activeSelf)
            {
                goods.gameObject.SetActive(false);
            }
            goodsList.Add(goods);
		}
        goodsListMaxCount = goodsList.Count;

        bgObj = tf.FindChild("BG").gameObject;

        UIEventListener.Get(getButton).onClick = ClickButton;
        UIEventListener.Get(bgObj).onClick = ClickNull;

        m_isInit = true;
    }

    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();
    private int goodsListMaxCount;

    private uint m_activityId;
    /// <summary>
    /// The target level for this row; m_totalNum holds the player's level.
    /// </summary>
    private int m_maxProgress;
    private uint m_index;
    private int m_totalNum;
    /// <summary>
    /// myRankNum and isGetTime only matter for rows with a rank requirement.
    /// </summary>
    public void Show(ActivityItems items, uint activityId, int index, int myRankNum = -1, bool isGetTime = false)
    {
        m_activityId = activityId;
        LevelRankEntry entry = items.levelRankEntry;
        RoleActivityItemsData roleData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // Without a record, an empty one is used, so the row reads as unclaimed with zero
        // progress.
        LevelRankItemData levelRankData = (roleData != null && roleData.levelRankData != null) ? roleData.levelRankData : new LevelRankItemData();

        m_maxProgress = (int)entry.roleLevel;
        // The server-sent index is used only when roleData has a levelRankData. Otherwise the
        // list position is used. This value is what a claim sends.
        m_index = (uint)((roleData == null ? false : roleData.levelRankData != null) ? (int)levelRankData.index : index);
        m_totalNum = (int)levelRankData.roleLevel;

        SetNameLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(entry.name));
        // takeTimes of 1 means claimed: the mark replaces the button, the button goes gray and
        // can't be pressed, and progress shows full.
        if(levelRankData.takeTimes == 1)
        {
            SetHadGetReward(true);
            buttonBoxCollider.enabled = false;
            UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
            buttonBgSprite.atlas = atlas;
            needSlider.value = 1f;
            curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
        }else
        {
            SetHadGetReward(false);
            // minRank 0 means no rank requirement, so only the level counts. With target 40 and
            // level 35, the row is locked, the slider is 0.875 and the label reads 35/40.
            if(entry.minRank == 0)
            {
                if (m_totalNum >= m_maxProgress)//可以领取
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                    buttonBoxCollider.enabled = true;
                    UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = atlas;
                    needSlider.value = 1f;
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
            }else
            {
                // Ranked rows need the claim window open, the level reached and the rank inside
                // minRank to maxRank. With range 1 to 3, rank 2, level 50 and target 40, the row
                // is claimable; rank 4 stays locked.
                if (isGetTime && m_totalNum >= m_maxProgress && myRankNum >= entry.minRank && myRankNum <= entry.maxRank)
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                    buttonBoxCollider.enabled = true;
                    UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = atlas;
                    needSlider.value = 1f;
                    curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
                }else
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                    buttonBoxCollider.enabled = false;
                    UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = atlas;
                    // Progress is clamped to the target: level 55 against 40 gives slider 1 and
                    // label 40/40.
                    needSlider.value = (m_totalNum > m_maxProgress) ? 1: ((float)m_totalNum / (float)m_maxProgress);
                    curAndMaxLabel.text = ((m_totalNum >= m_maxProgress) ? m_maxProgress : (int)m_totalNum).ToString() + "/" + m_maxProgress.ToString();
                }
            }
        }

        SetRewardList(entry.awardItems);
    }

    public void SetNameLabel(string nameText)
    {
        nameLabel.text = nameText;
    }

    //可领取的Label显示内容
    public void SetGetLabel(string text)
    {
        canGetLabel.text = text;
    }

    //设置是否已领取奖励
    public void SetHadGetReward(bool bState)
    {
        if(bState != hasGetRewardObj.activeSelf)
        {
            hasGetRewardObj.SetActive(bState);
        }

        if(!bState != getButton.activeSelf)
        {
            getButton.SetActive(!bState);
        }
    }


    /// <summary>
    /// Keeps the items whose job is 0 or below or matches the hero's occupation and that have item
    /// info. They fill the slots in order, up to four. For example, items A (job 0), B (another
    /// job) and C (job 0) put A in slot 0 and C in slot 1, and slots 2 and 3 are hidden.
    /// </summary>
    public void SetRewardList(List<ActivityItem> items)
    {
        int goodShowCount = 0;
        for (int i = 0, max = items.Count; i < max; i++)
        {
            ActivityItem actItem = items[i];
            if ((actItem.job <= 0) || (int)actItem.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)actItem.itemId);
                if (info != null && goodShowCount < goodsList.Count)
                {
                    MiracleWelfareNSRechargerewardGoods goods = goodsList[goodShowCount];
                    goods.Init();
                    goodShowCount++;
                    string countStr = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, actItem.itemNum);
                    goods.SetCountLabel(countStr);
                    goods.SetIconSprite(info);
                    // i is the position in the full item list, not the slot number, so filtered
                    // items leave gaps in these indices.
                    goods.SetIndexAndId(i, (int)actItem.itemId);
                    goods.SetCall(ClickGoodsItem);
                    goods.SetBgColor(info.color);
                    goods.gameObject.SetActive(true);
                    goods.SetItemInfo(info);
                }
            }
        }
        while(goodShowCount < goodsList.Count)
        {
            goodsList[goodShowCount].gameObject.SetActive(false);
            goodShowCount++;
        }
    }
    /// <summary>
    /// Closes any open box first. Type 1 items are looked up as equipment, and nothing opens if
    /// that lookup fails. Other types open the consumable info box.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        ClickNull(null);

        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (info == null) return;
        if (info.type == 1)
        {
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
            if (equip != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
                {
                    MiracleItemInfo temp = new MiracleItemInfo();
                    temp.Data2ItemData(equip);
                    m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(temp, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                });
            }
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Sends the activity ID and m_index, the index chosen in Show, to the callback. Nothing is
    /// sent while no callback is set.
    /// </summary>
    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        if(ClickCallback != null)
        {
            ClickCallback(new uint[]{m_activityId,m_index});
        }
    }
}
