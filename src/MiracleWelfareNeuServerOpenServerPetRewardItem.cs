/*
 * Shows one reward row of the pet-score leaderboard. Show reads the reward tier and the player's
 * stored progress, decides whether the row is claimed, claimable or locked, and sets the button,
 * slider and progress text to match. Rewards for the player's job fill up to four icon slots.
 * Clicking the button closes any open item box and reports the activity id and claim index to the
 * registered callback. Clicking an icon opens the matching item or equipment info box.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using enum2int;

public class MiracleWelfareNeuServerOpenServerPetRewardItem : MiracleWelfareNeuServerItemBase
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

    /// <summary>
    /// Four fixed icon slots found by Init. SetRewardList fills them in order and hides the rest.
    /// </summary>
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();
    private int goodsListMaxCount;

    private uint m_activityId;
    /// <summary>
    /// Score needed for this tier, taken from entry.petScore.
    /// </summary>
    private int m_maxProgress;
    private uint m_index;
    /// <summary>
    /// The player's accumulated pet score from stored data, or 0 when there is none.
    /// </summary>
    private int m_totalNum;

    public override void Init()
    {
        if (m_isInit)
        {
            return;
        }
        Transform parent = transform;
        nameLabel = parent.FindChild("Label_Name").GetComponent<UILabel>();
        needSlider = parent.FindChild("ProcessFrame").GetComponent<UISlider>();
        curAndMaxLabel = parent.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        canGetLabel = parent.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        getButton = parent.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = getButton.GetComponent<BoxCollider>();
        buttonBgSprite = getButton.GetComponent<UISprite>();
        hasGetRewardObj = parent.FindChild("BG/GetMark").gameObject;
        // i runs from 1 to 4 and builds the child names Item01 to Item04. Each slot stays hidden
        // until SetRewardList fills it.
        for (int i = 1; i < 5; ++i)
        {
            MiracleWelfareNSRechargerewardGoods tempObj = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(parent.FindChild("RewardItem/Item0" + i.ToString()).gameObject);
            if (tempObj.gameObject.activeSelf)
            {
                tempObj.gameObject.SetActive(false);
            }
            goodsList.Add(tempObj);
        }
        goodsListMaxCount = goodsList.Count;
        bgObj = parent.FindChild("BG").gameObject;
        UIEventListener.Get(getButton).onClick = ClickButton;
        // Clicking the row background closes any open item info box.
        UIEventListener.Get(bgObj).onClick = ClickNull;
        m_isInit = true;
    }

    public void Show(ActivityItems items, uint activityId, int index, int myRankNum = -1,bool isGetTime = false)
    {
        m_activityId = activityId;
        PetScoreRankEntry entry = items.petScoreRankEntry;
        RoleActivityItemsData data = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // When stored data is missing, a new, empty PetScoreRankItemData is used so the checks
        // below read default values.
        PetScoreRankItemData itemData = data != null && data.petScoreRankData != null ? data.petScoreRankData : new PetScoreRankItemData();

        m_maxProgress = (int)entry.petScore;
        // The stored index is used only when both data and data.petScoreRankData exist. Otherwise
        // the display position is sent when claiming.
        m_index = (uint)(data != null && data.petScoreRankData != null ? (int)itemData.index : index);
        m_totalNum = (int)itemData.totalPetScore;
        SetNameLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(entry.name));
        // takeTimes of 1 means the reward is already claimed. The mark is shown, the button is
        // hidden and disabled, and progress is shown as full.
        if (itemData.takeTimes == 1)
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
            // minRank of 0 marks a tier open to any rank, which becomes claimable once the total
            // score reaches petScore. For example, 300 of 400 shows 0.75 and "300/400" with a grey
            // button.
            if (entry.minRank == 0)
            {
                //任意名次
                if (m_totalNum >= m_maxProgress)
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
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
            else
            {
                //资格赛
                if (isGetTime && m_totalNum >= m_maxProgress && myRankNum >= entry.minRank && myRankNum <= entry.maxRank)
                {
                    SetGetLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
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
                    // Progress is capped at the requirement, so 600 of 400 shows a full bar and
                    // "400/400".
                    needSlider.value = m_totalNum > m_maxProgress ? 1 : (float)m_totalNum / (float)m_maxProgress;
                    curAndMaxLabel.text = (m_totalNum >= m_maxProgress ? m_maxProgress.ToString() : m_totalNum.ToString()) + "/" + m_maxProgress.ToString();
                }
            }
        }
        SetRewardList(entry.awardItems);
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
    /// Shows the claimed mark and hides the button together, or does the reverse. SetActive is only
    /// called when the current state differs.
    /// </summary>
    public void SetHadGetReward(bool bState)
    {
        if (bState != hasGetRewardObj.activeSelf)
        {
            hasGetRewardObj.SetActive(bState);
        }
        if (bState == getButton.activeSelf)
        {
            getButton.SetActive(!bState);
        }
    }

    /// <summary>
    /// Fills slots only with items whose job is 0 or less, or matches the player's occupation, and
    /// that have an ItemInfo; it stops at four. realIndex counts filled slots, while i stays the
    /// position in the full list, which is what SetIndexAndId stores. For example, with jobs [2, 0,
    /// 1] and occupation 1, slot 0 gets item 1 and slot 1 gets item 2. The remaining slots are
    /// hidden.
    /// </summary>
    public void SetRewardList(List<ActivityItem> items)
    {
        int realIndex = 0;
        for (int i = 0, maxCount = items.Count; i < maxCount; ++i)
        {
            ActivityItem item = items[i];
            if (item.job <= 0 || item.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
                if (info != null && realIndex < goodsList.Count)
                {
                    MiracleWelfareNSRechargerewardGoods obj = goodsList[realIndex];
                    obj.Init();
                    realIndex++;
                    string num = Singleton<ToolHelper>.Instance.ComMaxCoinExp((int)MiraclePropertyEnum.GoldBind, item.itemNum);
                    obj.SetCountLabel(num);
                    obj.SetIconSprite(info);
                    obj.SetIndexAndId(i, (int)item.itemId);
                    obj.SetCall(ClickGoodsItem);
                    obj.SetBgColor(info.color);
                    obj.gameObject.SetActive(true);
                    obj.SetItemInfo(info);
                }
            }
        }
        for (; realIndex < goodsList.Count; realIndex++)
        {
            goodsList[realIndex].gameObject.SetActive(false);
        }
    }

    public void ClickGoodsItem(int index, int id)
    {
        // Closes any open box before opening a new one. Type 1 items are looked up as equipment
        // and shown in the equipment box, and nothing opens when no EquipBaseInfo exists. All
        // other types open the consumable box.
        ClickNull(null);
        {
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
            if (itemInfo != null)
            {
                if (itemInfo.type == 1)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                    if (equip != null)
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>((MiracleEnumType.UIType)enum2int.EnumFunction.ITEMINFOPANEL, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
                        {
                            MiracleItemInfo iteminfo = new MiracleItemInfo();
                            iteminfo.Data2ItemData(equip);//拷贝数据
                            m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(iteminfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);

                        });
                    }
                }
                else
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>((MiracleEnumType.UIType)enum2int.EnumFunction.ITEMINFOPANEL, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
                    {
                        m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                    });
                }
            }
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Sends {activityId, claim index} to the callback registered through SetCallBack; the
    /// leaderboard page registers ClickCall, which sends the take-award request.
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
