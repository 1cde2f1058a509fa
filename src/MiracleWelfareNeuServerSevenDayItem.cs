/*
 * Renders one entry of the login reward list and lets the player claim it. Init caches the child
 * widgets and click handlers once. Show then reads the entry and the role's stored progress from
 * MiracleWelfareNeuServerData, and sets the name, the mark or button state, and the reward slots.
 * Show does not call Init, so Init has to run first or the cached fields are still null. Slot
 * clicks open an item box; claim and background clicks close any open one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One day of the seven-day login activity: the day's text, up to five reward slots, and the claim
/// button once the hero has logged in on enough days (LoginData.loginDays against the entry's day),
/// or the claimed mark when it is taken. The claim goes through the page's callback with
/// [activity id, index].
/// </summary>
public class MiracleWelfareNeuServerSevenDayItem : MiracleWelfareNeuServerItemBase
{
    private UILabel nameLabel;
    private GameObject getButton;
    private BoxCollider buttonBoxCollider;
    private UISprite buttonBgSprite;
    private GameObject hasGetRewardObj;
    private GameObject bgObj;
    /// <summary>
    /// Five reward slots, Item01 to Item05 in order. Init adds them and SetRewardList fills them
    /// from index 0.
    /// </summary>
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();

    /// <summary>
    /// Kept by Show so that ClickButton can pass the activity id and index to the callback.
    /// </summary>
    private uint m_activityId;
    private uint m_index;

    public override void Init()
    {
        // The guard matters because Init appends to goodsList; running it twice would double the
        // slot list.
        if (m_isInit)
        {
            return;
        }
        Transform transform = base.transform;
        nameLabel = transform.FindChild("Label_Name").GetComponent<UILabel>();
        getButton = transform.FindChild("BG/Btn_Get").gameObject;
        buttonBoxCollider = getButton.GetComponent<BoxCollider>();
        buttonBgSprite = getButton.GetComponent<UISprite>();
        hasGetRewardObj = transform.FindChild("BG/GetMark").gameObject;
        // i runs from 1 to 5, giving paths "RewardItem/Item01" to "RewardItem/Item05".
        for (int i = 1; i < 6; i++)
        {
            MiracleWelfareNSRechargerewardGoods goods = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(transform.FindChild("RewardItem/Item0" + i).gameObject);
            // Slots start hidden, and only SetRewardList turns on the ones it fills.
            if (goods.gameObject.activeSelf)
            {
                goods.gameObject.SetActive(false);
            }
            goodsList.Add(goods);
        }
        bgObj = transform.FindChild("BG").gameObject;
        UIEventListener.Get(getButton).onClick = ClickButton;
        // A click on the background only closes an open item box.
        UIEventListener.Get(bgObj).onClick = ClickNull;
        m_isInit = true;
    }

    public override void Show(Proto.ActivityItems items, uint activityId, int index)
    {
        m_activityId = activityId;
        m_index = (uint)index;
        Proto.LoginEntry loginEntry = items.loginEntry;
        Proto.RoleActivityItemsData roleData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // With no stored record for this entry, a new LoginData is used, so the checks below never
        // read a null.
        Proto.LoginData loginData = (roleData != null && roleData.loginData != null) ? roleData.loginData : new Proto.LoginData();

        nameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(loginEntry.comment);
        bool taken = loginData.takeTimes > 0;
        // The entry is claimable only if it is not taken and enough days are logged. For example,
        // with loginDays 3 and day 5 the button shows but stays disabled; with loginDays 5 it is
        // enabled.
        bool canTake = !taken && loginData.loginDays >= loginEntry.day;
        // A taken entry hides the button and shows the claimed mark.
        SetHadGetReward(taken);
        if (null != buttonBoxCollider)
        {
            buttonBoxCollider.enabled = canTake;
        }
        if (null != buttonBgSprite && null != buttonBgSprite.atlas)
        {
            // The atlas swap grays the button whenever its collider is off, so that it looks
            // disabled.
            buttonBgSprite.atlas = canTake ? Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas) : Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
        }
        SetRewardList(loginEntry.awardItems);
    }

    public void SetHadGetReward(bool bState)
    {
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
    /// Items for any class (job 0) or the hero's class fill the slots in order; the rest hide.
    /// </summary>
    public void SetRewardList(List<Proto.ActivityItem> items)
    {
        // num counts the filled slots, apart from i, because skipped items take no slot.
        int num = 0;
        // The loop stops once every slot is used, so rewards past the fifth match are not shown.
        for (int i = 0; i < items.Count && num < goodsList.Count; i++)
        {
            Proto.ActivityItem activityItem = items[i];
            // Take a hero of occupation 2 and items with job 0, 3 and 2. The first item fills slot
            // 0, the second is skipped, and the third fills slot 1.
            if (activityItem.job <= 0 || (int)activityItem.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)activityItem.itemId);
                // Items with no table entry are skipped and leave no gap.
                if (info != null)
                {
                    MiracleWelfareNSRechargerewardGoods goods = goodsList[num];
                    goods.Init();
                    num++;
                    goods.SetCountLabel(Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, activityItem.itemNum));
                    goods.SetIconSprite(info);
                    // This passes i, the item's position in the reward list, and not the slot
                    // number.
                    goods.SetIndexAndId(i, (int)activityItem.itemId);
                    goods.SetCall(ClickGoodsItem);
                    goods.SetBgColor(info.color);
                    goods.gameObject.SetActive(true);
                    goods.SetItemInfo(info);
                }
            }
        }
        // Slots left on from an earlier Show are hidden here.
        while (num < goodsList.Count)
        {
            goodsList[num].gameObject.SetActive(false);
            num++;
        }
    }

    public void ClickGoodsItem(int index, int id)
    {
        // Any open item box is closed before a new one opens.
        ClickNull(null);
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (info == null)
        {
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }

    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        if (ClickCallback != null)
        {
            // The callback gets the activity id and the index that Show was given.
            ClickCallback(new uint[] { m_activityId, m_index });
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
}
