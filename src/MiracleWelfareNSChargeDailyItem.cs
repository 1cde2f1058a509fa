/*
 * Renders one row of a daily recharge reward list and reports claim clicks. Init caches the child
 * widgets and five reward slots once. Show reads the configured entry and the player's progress,
 * sets the name, progress bar, button state and reward icons, and stores the charge totals in
 * fields. ClickButton later reuses those stored totals to decide whether a claim is possible, then
 * passes the activity id, row index and that flag to ClickCallback. Clicking a reward slot opens
 * an item info panel, and clicking the background closes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNSChargeDailyItem : MiracleWelfareNeuServerItemBase
{
    private UILabel nameLabel;

    private UILabel rechargeTotalLabel;

    private UISlider needChargeSlider;

    private UILabel chargeCurAndMaxLabel;

    private UILabel chargeOrGoToChargeLabel;

    private GameObject chargeOrGoToChargeButton;

    private BoxCollider buttonBoxCollider;

    private UISprite buttonBgSprite;

    private GameObject hasGetRewardObj;

    /// <summary>
    /// Five slots, filled by Init from RewardItem/Item01 to Item05; SetRewardList writes into them
    /// in order and hides the rest.
    /// </summary>
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();

    private GameObject bgObj;

    private int goodsListMaxCount;

    /// <summary>
    /// The fields from here down are written by Show and read by ClickButton, so Show must run
    /// before a button click gives meaningful values.
    /// </summary>
    private uint m_activityId;

    private uint m_index;

    private uint m_maxProgress;

    private uint m_totalCharge;

    private uint m_totalGetTimes;

    public override void Init()
    {
        // Guard so repeated Init calls do not append the five slots to goodsList a second time.
        if (m_isInit)
        {
            return;
        }
        Transform transform = base.transform;
        nameLabel = transform.FindChild("Label_Name").GetComponent<UILabel>();
        rechargeTotalLabel = transform.FindChild("Label_Ach").GetComponent<UILabel>();
        needChargeSlider = transform.FindChild("ProcessFrame").GetComponent<UISlider>();
        chargeCurAndMaxLabel = transform.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        chargeOrGoToChargeLabel = transform.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        chargeOrGoToChargeButton = transform.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = chargeOrGoToChargeButton.GetComponent<BoxCollider>();
        buttonBgSprite = chargeOrGoToChargeButton.GetComponent<UISprite>();
        hasGetRewardObj = transform.FindChild("BG/GetMark").gameObject;
        // i runs from 1 to 5, building the child names Item01 to Item05; every slot starts hidden
        // until SetRewardList fills it.
        for (int i = 1; i < 6; i++)
        {
            MiracleWelfareNSRechargerewardGoods componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(transform.FindChild("RewardItem/Item0" + i).gameObject);
            if (componentNeed.gameObject.activeSelf)
            {
                componentNeed.gameObject.SetActive(false);
            }
            goodsList.Add(componentNeed);
        }
        goodsListMaxCount = goodsList.Count;
        bgObj = transform.FindChild("BG").gameObject;
        // Button clicks go to ClickButton; clicks anywhere on BG only close an open item box.
        UIEventListener.Get(chargeOrGoToChargeButton).onClick = ClickButton;
        UIEventListener.Get(bgObj).onClick = ClickNull;
        m_isInit = true;
    }

    public override void Show(Proto.ActivityItems items, uint activityId, int index)
    {
        m_activityId = activityId;
        Proto.ChargeDailyEntry chargeDailyEntry = items.chargeDailyEntry;
        Proto.RoleActivityItemsData roleActivityItemData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // When the player has no record, a freshly constructed ChargeDailyData stands in, so the
        // row shows that object's default totals and take count.
        Proto.ChargeDailyData chargeDailyData = ((roleActivityItemData != null && roleActivityItemData.chargeDaylyEntry != null) ? roleActivityItemData.chargeDaylyEntry : new Proto.ChargeDailyData());
        m_totalCharge = chargeDailyData.totalCharge;
        m_totalGetTimes = chargeDailyData.takeTimes;
        // The row index comes from the player record when one exists, otherwise from the position
        // passed in.
        m_index = ((roleActivityItemData != null && roleActivityItemData.chargeDaylyEntry != null) ? chargeDailyData.index : ((uint)index));
        string s = Singleton<ToolHelper>.Instance.ConvertByteToString(chargeDailyEntry.name);
        // The configured name holds a title and an optional counter format joined by "|*|";
        // rewriting that to '#' lets a single-character Split separate them.
        string[] nameParts = s.Replace("|*|", "#").Split('#');
        // When the entry allows zero claims, the button, progress bar and name keep whatever an
        // earlier Show set; only the target label and rewards below are refreshed.
        if (chargeDailyEntry.takeTimes > 0)
        {
            buttonBoxCollider.enabled = true;
            // Claims remain while the player's take count is below the entry's limit.
            if (chargeDailyEntry.takeTimes > chargeDailyData.takeTimes)
            {
                // Progress toward the next claim is the total charge minus what earlier claims
                // used (takeTimes × maxProgress). Example: maxProgress 100, one claim taken,
                // totalCharge 250 gives 150, which is at least 100, so the button is enabled in
                // the normal atlas and the bar is full.
                if (chargeDailyEntry.maxProgress <= chargeDailyData.totalCharge - chargeDailyData.takeTimes * chargeDailyEntry.maxProgress)
                {
                    SetChargeOrGoToChargeLabel(Singleton<MiracleLanguageManager>.Instance.GetText(960));
                    UIAtlas atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = atlas;
                    needChargeSlider.value = 1f;
                    chargeCurAndMaxLabel.text = chargeDailyEntry.maxProgress + "/" + chargeDailyEntry.maxProgress;
                }
                else
                {
                    // Not enough yet: the button is disabled and grayed, and the bar shows the
                    // partial amount, e.g. totalCharge 130 with one claim of 100 gives 30/100 and
                    // a slider value of 0.3.
                    SetChargeOrGoToChargeLabel(Singleton<MiracleLanguageManager>.Instance.GetText(5570));
                    buttonBoxCollider.enabled = false;
                    UIAtlas atlas2 = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                    buttonBgSprite.atlas = atlas2;
                    needChargeSlider.value = (float)(chargeDailyData.totalCharge - chargeDailyData.takeTimes * chargeDailyEntry.maxProgress) / (float)chargeDailyEntry.maxProgress;
                    chargeCurAndMaxLabel.text = (chargeDailyData.totalCharge - chargeDailyData.takeTimes * chargeDailyEntry.maxProgress) + "/" + chargeDailyEntry.maxProgress;
                }
                SetHadGetReward(false);
            }
            else
            {
                // Every allowed claim is taken: the claimed mark replaces the button and the bar
                // is drawn full.
                SetHadGetReward(true);
                buttonBoxCollider.enabled = false;
                UIAtlas atlas3 = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
                buttonBgSprite.atlas = atlas3;
                needChargeSlider.value = 1f;
                chargeCurAndMaxLabel.text = chargeDailyEntry.maxProgress + "/" + chargeDailyEntry.maxProgress;
            }
            // With more than one allowed claim, the second name part is used as a format string,
            // with the taken count and the limit as arguments; this needs the separator to be
            // present in the name.
            if (chargeDailyEntry.takeTimes > 1)
            {
                string nameText = nameParts[0] + "    " + string.Format(nameParts[1], chargeDailyData.takeTimes, chargeDailyEntry.takeTimes);
                SetNameLabel(nameText);
            }
            else
            {
                SetNameLabel(nameParts[0]);
            }
        }
        // Stored for ClickButton even when the entry allows zero claims.
        m_maxProgress = chargeDailyEntry.maxProgress;
        SetRechargeTotalLabel(chargeDailyEntry.maxProgress.ToString());
        SetRewardList(chargeDailyEntry.awardItems);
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
    /// Exactly one of the claimed mark and the button is shown; SetActive is called only when the
    /// current state differs.
    /// </summary>
    public void SetHadGetReward(bool bState)
    {
        if (bState != hasGetRewardObj.activeSelf)
        {
            hasGetRewardObj.SetActive(bState);
        }
        if (!bState != chargeOrGoToChargeButton.activeSelf)
        {
            chargeOrGoToChargeButton.SetActive(!bState);
        }
    }

    /// <summary>
    /// Fills slots in order with items whose job is not above zero (any class) or matches the
    /// online hero's occupation and that have an ItemInfo record. Unknown items are skipped without
    /// using a slot, and unused slots are hidden. More than five matching items would run past the
    /// slot list.
    /// </summary>
    public void SetRewardList(List<Proto.ActivityItem> items)
    {
        int slot = 0;
        int i = 0;
        for (int count = items.Count; i < count; i++)
        {
            Proto.ActivityItem activityItem = items[i];
            if (activityItem.job <= 0 || (int)activityItem.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)activityItem.itemId);
                if (info != null)
                {
                    MiracleWelfareNSRechargerewardGoods miracleWelfareNSRechargerewardGoods = goodsList[slot];
                    miracleWelfareNSRechargerewardGoods.Init();
                    slot++;
                    string countLabel = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, activityItem.itemNum);
                    miracleWelfareNSRechargerewardGoods.SetCountLabel(countLabel);
                    miracleWelfareNSRechargerewardGoods.SetIconSprite(info);
                    // Passes i, the position in the full award list rather than the slot number,
                    // so the click callback receives the list index.
                    miracleWelfareNSRechargerewardGoods.SetIndexAndId(i, (int)activityItem.itemId);
                    miracleWelfareNSRechargerewardGoods.SetCall(ClickGoodsItem);
                    miracleWelfareNSRechargerewardGoods.SetBgColor(info.color);
                    miracleWelfareNSRechargerewardGoods.gameObject.SetActive(true);
                    miracleWelfareNSRechargerewardGoods.SetItemInfo(info);
                }
            }
        }
        while (slot < goodsList.Count)
        {
            goodsList[slot].gameObject.SetActive(false);
            slot++;
        }
    }

    /// <summary>
    /// Closes any open item box first. Equipment (type 1) that has an EquipBaseInfo record opens
    /// the equipment view for the hero's occupation, type 1 without such a record opens nothing,
    /// and every other type opens the consumable view.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        ClickNull(null);
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (info == null)
        {
            return;
        }
        if (info.type == 1)
        {
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
            if (equip != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
                {
                    MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
                    miracleItemInfo.Data2ItemData(equip);
                    m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(miracleItemInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                });
            }
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
            {
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
            });
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// The flag is 1 when the stored totals cover another claim and 0 otherwise. Example:
    /// m_totalCharge 250, one claim taken, m_maxProgress 100 gives 150, which is at least 100, so
    /// the flag is 1.
    /// </summary>
    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        uint num = 0u;
        if (m_totalCharge - m_totalGetTimes * m_maxProgress >= m_maxProgress)
        {
            num = 1u;
        }
        // ClickCallback comes from the base class; nothing is sent when it is unset.
        if (ClickCallback != null)
        {
            ClickCallback(new uint[3] { m_activityId, m_index, num });
        }
    }
}
