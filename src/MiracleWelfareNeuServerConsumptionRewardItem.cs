/*
 * Shows one tier of a repeatable consumption rebate: a title, the per-claim target, progress
 * toward the next claim, up to five reward slots and a claim button. Progress is counted per
 * cycle, as total consumption minus what earlier claims used up (takeTimes times maxProgress), so
 * a tier can be claimed again each time another full maxProgress is consumed, up to its takeTimes
 * limit. Show saves the totals that ClickButton needs, and ClickButton hands [activityId, index,
 * resetReward] to the panel's callback, which sends the request. Init must run before Show, since
 * Show does not call it.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiracleWelfareNeuServerConsumptionRewardItem : MiracleWelfareNeuServerItemBase
{
    private UILabel nameLabel;
    private UILabel rechargeTotalLabel;

    private UISlider needChargeSlider;

    private UILabel chargeCurAndMaxLabel;
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();
    private UILabel chargeOrGoToChargeLabel;
    private GameObject chargeOrGoToChargeButton;
    private BoxCollider buttonBoxCollider;
    private UISprite buttonBgSprite;
    private GameObject hasGetRewardObj;
    private GameObject bgObj;

    /// <summary>
    /// Equals the number of slots found in Init, five, and caps how many rewards a row can show.
    /// </summary>
    private int goodsListMaxCount;

    private uint m_activityId;
    private uint m_index;
    /// <summary>
    /// These three are saved by Show so ClickButton can recompute whether the current cycle is
    /// complete.
    /// </summary>
    private uint m_maxProgress;
    private uint m_totalCharge;
    private uint m_totalGetTimes;

    public override void Init()
    {
        if (m_isInit)
        {
            return;
        }

        Transform mTransform = transform;

        nameLabel = mTransform.FindChild("Label_Name").GetComponent<UILabel>();
        rechargeTotalLabel = mTransform.FindChild("Label_Ach").GetComponent<UILabel>();
        needChargeSlider = mTransform.FindChild("ProcessFrame").GetComponent<UISlider>();

        chargeCurAndMaxLabel = mTransform.FindChild("ProcessFrame/Label").GetComponent<UILabel>();

        chargeOrGoToChargeLabel = mTransform.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        chargeOrGoToChargeButton = mTransform.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = chargeOrGoToChargeButton.GetComponent<BoxCollider>();
        buttonBgSprite = chargeOrGoToChargeButton.GetComponent<UISprite>();
        hasGetRewardObj = mTransform.FindChild("BG/GetMark").gameObject;


        // Reads the five fixed slots RewardItem/Item01 to Item05, which stay hidden until
        // SetRewardList fills them.
        for (int i = 1; i < 6; i++)
        {
            MiracleWelfareNSRechargerewardGoods prefab = 
                Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(mTransform.FindChild("RewardItem/Item0" + i).gameObject);
            if (prefab.gameObject.activeSelf)
            {
                prefab.gameObject.SetActive(false);
            }

            goodsList.Add(prefab);
        }
        goodsListMaxCount = goodsList.Count;
        bgObj = mTransform.FindChild("BG").gameObject;
        // The background also takes clicks, so tapping the row closes an open item box.
        UIEventListener.Get(chargeOrGoToChargeButton).onClick = ClickButton;
        UIEventListener.Get(bgObj).onClick = ClickNull;

        m_isInit = true;
    }

    public override void Show(ActivityItems items, uint activityId,int index)
    {
        m_activityId = activityId;
        
        ConsumeRebatesEntry itemData = items.consumeRebatesEntry;
        RoleActivityItemsData roleItemsData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        ConsumeRebatesData backTicketData = (roleItemsData != null && roleItemsData.consumeRebatesData != null ? roleItemsData.consumeRebatesData : new ConsumeRebatesData());

        m_totalCharge = backTicketData.totalConsume;
        m_totalGetTimes = backTicketData.takeTimes;

        // The server's own index is used when consume-rebate data exists; otherwise the row
        // position is used.
        if (roleItemsData != null)
        {
            if (roleItemsData.consumeRebatesData != null)
            {
                m_index = backTicketData.index;
            }
            else
            {
                m_index = (uint)index;
            }
        }
        else
        {
            m_index = (uint)index;
        }

        string newN = Singleton<ToolHelper>.Instance.ConvertByteToString(itemData.name);
        // The name holds two parts split by "|*|": a title, and a format string that is filled
        // below with the claimed count and the claim limit. Tiers with more than one claim need
        // both parts.
        string[] name = newN.Replace("|*|", "#").Split('#');

        // Tiers with takeTimes 0 skip this whole block, leaving the button, progress and title as
        // they were on the reused row.
        if (itemData.takeTimes > 0)
        {
            buttonBoxCollider.enabled = true;

            // Claims remain while the player's takeTimes is below the tier limit. Current-cycle
            // progress is totalConsume - takeTimes * maxProgress, computed in uint, so
            // totalConsume is expected to be at least takeTimes * maxProgress. Example:
            // maxProgress 100, totalConsume 250 and takeTimes 1 give 150, so a claim is ready.
            if (itemData.takeTimes > backTicketData.takeTimes)
            {

                

                //充值档
                if ( itemData.maxProgress  <= (backTicketData.totalConsume - backTicketData.takeTimes * itemData.maxProgress) )
                {

                    SetChargeOrGoToChargeLabel(Singleton<MiracleLanguageManager>.Instance.GetText(960));//领取
                    // The claimable state restores the normal atlas and keeps the collider enabled
                    // above.
                    var tctemp = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = tctemp;
                    needChargeSlider.value = 1;
                    chargeCurAndMaxLabel.text = itemData.maxProgress + "/" + itemData.maxProgress;
                }
                else
                {

                    SetChargeOrGoToChargeLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));//去充值
                    // The button stays visible but is made unclickable and grey. Example:
                    // totalConsume 130, takeTimes 1 and maxProgress 100 give 30, a slider of 0.3
                    // and "30/100".
                    buttonBoxCollider.enabled = false;
                    var tctemp = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = tctemp;
                    needChargeSlider.value = (float)(backTicketData.totalConsume - backTicketData.takeTimes * itemData.maxProgress) / itemData.maxProgress;
                   
                    chargeCurAndMaxLabel.text = (backTicketData.totalConsume - backTicketData.takeTimes * itemData.maxProgress) + "/" + itemData.maxProgress;
                }

                SetHadGetReward(false);
            }
            else
            {
                //隐藏充值按钮，显示已领取
                SetHadGetReward(true);
                // With every claim used, the taken mark replaces the button and progress shows as
                // full.
                buttonBoxCollider.enabled = false;
                var tctemp = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                buttonBgSprite.atlas = tctemp;
                needChargeSlider.value = 1;
                chargeCurAndMaxLabel.text = itemData.maxProgress + "/" + itemData.maxProgress;
            }

            //可多次领取时显示领取次数
            if (itemData.takeTimes > 1)
            {
                // Example: title "A" with format "({0}/{1})" and 1 taken of 3 gives "A    (1/3)".
                string titleName = name[0] + "    " + string.Format(name[1], backTicketData.takeTimes, itemData.takeTimes);
                SetNameLabel(titleName);
            }
            else
            {
                SetNameLabel(name[0]);
            }

        }
        // Set outside the takeTimes check so ClickButton has the target even when that block was
        // skipped.
        m_maxProgress = itemData.maxProgress;
        SetRechargeTotalLabel(itemData.maxProgress.ToString());



        SetRewardList(itemData.awardItems);
    }

    public void SetNameLabel(string nameText)
    {
        nameLabel.text = nameText;
    }

    public void SetRechargeTotalLabel(string total)
    {
        rechargeTotalLabel.text = total;
    }

    public void SetChargeOrGoToChargeLabel(string text)
    {
        chargeOrGoToChargeLabel.text = text;
    }

    /// <summary>
    /// The mark and the button are always shown opposite to each other; SetActive is only called
    /// when the state changes.
    /// </summary>
    public void SetHadGetReward(bool bState)
    {
        if (bState != hasGetRewardObj.activeSelf)
        {
            hasGetRewardObj.SetActive(bState);
        }

        if (!bState != this.chargeOrGoToChargeButton.activeSelf)
        {
            this.chargeOrGoToChargeButton.SetActive(!bState);
        }
    }

    /// <summary>
    /// Fills slots in order with rewards whose job is 0 or below or matches the online hero's
    /// occupation, skips ids unknown to ItemInfo, and stops at the slot count. Example: seven
    /// rewards, one of them for another job, leave six, and only the first five are shown.
    /// </summary>
    public void SetRewardList(List<ActivityItem> items)
    {
        //服务器回来的item的数量和ItemInfo可能不同，需要遍历
        int realItemsMaxCount = 0;
        for (int i = 0, j = items.Count; i < j; i++)
        {
            if (realItemsMaxCount >= goodsListMaxCount)
            {
                break;
            }

            ActivityItem item = items[i];

            //如果是对应的职业物品，进行显示初始化，否则则略过
            if (item.job <= 0 || item.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
                if (info != null)
                {
                    MiracleWelfareNSRechargerewardGoods good = goodsList[realItemsMaxCount];
                    good.Init();
                    realItemsMaxCount++;
                    string count = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, item.itemNum);

                    good.SetCountLabel(count);
                    good.SetIconSprite(info);
                    // The index is the position in the server list, not the slot, so it can skip
                    // numbers.
                    good.SetIndexAndId(i, (int)item.itemId);

                    good.SetCall(ClickGoodsItem);
                    good.SetBgColor(info.color);
                    good.gameObject.SetActive(true);
                    good.SetItemInfo(info);
                }
            }  
        }

        //隐藏剩余的物品
        for (int i = realItemsMaxCount; i < goodsList.Count; i++)
        {
            // Slots left filled from an earlier Show with more rewards are hidden here.
            goodsList[i].gameObject.SetActive(false);
        }
        
    }

    public void ClickGoodsItem(int index, int id)
    {
        // Closes any open item box before showing another. Type 1 ids are shown as equipment for
        // the hero's occupation, other types as consumables, and unknown ids do nothing.
        ClickNull(null);

        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);

        if (info != null)
        {
            if (info.type == 1)
            {
                //类型不定，对数据进行重新初始化,转调
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo,Vector3.zero,(m_BoxInfo) =>
                    {
                        MiracleItemInfo equipInfo = new MiracleItemInfo();
                        equipInfo.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(equipInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                    
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo,Vector3.zero,(m_BoxInfo) =>
                {
                    
                     m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info,Vector3.zero);
                });
                
            }
        }

    }

    //不通过子面板进行界面关闭的操作
    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    //按钮的回调，发出回调接口,领取奖励或按钮周期内根据按钮状态进行“请求”
    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        uint resetReward = 0;
        // resetReward is 1 only when the current cycle is complete, and the panel's ClickCall
        // sends a request only then. Example: totalCharge 250, 1 claim and maxProgress 100 give
        // 150, which is at least 100, so the value is 1.
        if (m_totalCharge - m_totalGetTimes * m_maxProgress >=  m_maxProgress)
        {
            resetReward = 1;
        }
        // The callback is set by the owning panel through SetCallBack; without it, a click only
        // closes the item box.
        if (ClickCallback != null)
        {
            ClickCallback(new uint[] { m_activityId, m_index, resetReward });
        }
        
    }
}
