/*
 * Shows one row of an exchange offer: the cost items with the player's backpack counts, plus
 * markers between them, an equal marker, the reward items filtered by job, and an exchange button.
 * Init caches the child objects once and hides the template cost item and the two markers. Show
 * reads the entry and the role's saved exchange data, then calls SetItems before SetButton;
 * SetItems recomputes m_isEnough, which SetButton reads, so the order matters. Pressing the button
 * closes any item popup and passes the activity id and row index to ClickCallback.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNeuServerExchangeItem : MiracleWelfareNeuServerItemBase
{
    /// <summary>
    /// The background object; a click or drag start on it closes the item popup through ClickNull.
    /// </summary>
    private GameObject nullObj;

    /// <summary>
    /// Pool of cloned plus markers kept across calls; SetItems activates only as many as it needs
    /// and hides the rest.
    /// </summary>
    private List<GameObject> plusSpriteList = new List<GameObject>();

    private GameObject plusSprite;

    private GameObject equalSprite;

    private UITable goodsTable;

    /// <summary>
    /// Hidden template that SetItems clones for each item slot; it is never shown itself.
    /// </summary>
    private MiracleWelfareNSRechargerewardGoods rewardGoods;

    /// <summary>
    /// Pool of item slots that only grows; slots beyond the current entry's cost and reward count
    /// are hidden.
    /// </summary>
    private List<MiracleWelfareNSRechargerewardGoods> rewardGoodList = new List<MiracleWelfareNSRechargerewardGoods>();

    private UILabel timesLabel;

    private UISprite buttonSprite;

    private UILabel buttonLabel;

    private BoxCollider buttonCollider;

    private GameObject getMarkObj;

    private uint m_activityId;

    private uint m_index;

    /// <summary>
    /// True only when the backpack holds at least the required count of every cost item; SetItems
    /// sets it and SetButton reads it.
    /// </summary>
    private bool m_isEnough = true;

    /// <summary>
    /// The m_isInit guard keeps the click listeners from being attached twice when Init is called
    /// again.
    /// </summary>
    public override void Init()
    {
        if (this.m_isInit)
        {
            return;
        }
        Transform trans = base.transform;
        this.nullObj = trans.FindChild("BG").gameObject;
        this.goodsTable = trans.FindChild("RewardItem").GetComponent<UITable>();
        this.plusSprite = trans.FindChild("RewardItem/PlusMark01").gameObject;
        // The templates start hidden, so only clones and markers that SetItems turns on are
        // visible.
        if (this.plusSprite.activeSelf)
        {
            this.plusSprite.SetActive(false);
        }
        this.equalSprite = trans.FindChild("RewardItem/PlusMark02").gameObject;
        if (this.equalSprite.activeSelf)
        {
            this.equalSprite.SetActive(false);
        }
        this.rewardGoods = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(trans.FindChild("RewardItem/Item01").gameObject);
        if (this.rewardGoods.gameObject.activeSelf)
        {
            this.rewardGoods.gameObject.SetActive(false);
        }
        this.timesLabel = trans.FindChild("BG/Label_Times").GetComponent<UILabel>();
        this.buttonSprite = trans.FindChild("BG/Btn_Recharge").GetComponent<UISprite>();
        this.buttonLabel = trans.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        this.buttonCollider = this.buttonSprite.transform.GetComponent<BoxCollider>();
        this.getMarkObj = trans.FindChild("BG/GetMark").gameObject;
        UIEventListener.Get(this.buttonSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.GetExchange);
        UIEventListener.Get(this.nullObj).onClick = new UIEventListener.VoidDelegate(this.ClickNull);
        UIEventListener.Get(this.nullObj).onDragStart = new UIEventListener.VoidDelegate(this.ClickNull);
        this.m_isInit = true;
    }

    public override void Show(ActivityItems items, uint activityId, int index)
    {
        ExChangeEntry exchangeEntry = items.exchangeEntry;
        RoleActivityItemsData roleActivityItemData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // With no saved role data a fresh ExchangeData is used, so the exchange count starts at
        // that type's default.
        ExchangeData exchangeData = (roleActivityItemData != null) ? roleActivityItemData.exchangeData : new ExchangeData();
        this.m_activityId = activityId;
        this.m_index = (uint)index;
        // SetItems has to run first because it recomputes m_isEnough, which SetButton then
        // applies.
        this.SetItems(exchangeEntry.sourceItemId, exchangeEntry.sourceItemNum, exchangeEntry.destItemId, exchangeEntry.destItemNum, exchangeEntry.jobs);
        this.SetButton(exchangeEntry, exchangeData);
    }

    /// <summary>
    /// SetButton has three states: maxCount 0 hides the count, button and mark; a count below
    /// maxCount shows "done/max" with the button; a count at or above maxCount shows only the got
    /// mark.
    /// </summary>
    public void SetButton(ExChangeEntry exchangeEntry, ExchangeData exchangeData)
    {
        // The collider follows m_isEnough in every branch, so a hidden button still keeps this
        // setting.
        this.buttonCollider.enabled = this.m_isEnough;
        if (exchangeEntry.maxCount > 0u)
        {
            if (exchangeData.echangeTimes < exchangeEntry.maxCount)
            {
                // Example: 2 exchanges done of a maximum of 5 gives "2/5".
                this.timesLabel.text = exchangeData.echangeTimes.ToString() + "/" + exchangeEntry.maxCount.ToString();
                this.buttonLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6403, new object[0]);
                // The atlas swap only changes the look; the collider above already decides whether
                // the button can be clicked.
                if (this.m_isEnough)
                {
                    this.buttonSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.buttonSprite.atlas);
                }
                else
                {
                    this.buttonSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.buttonSprite.atlas);
                }
                this.buttonSprite.gameObject.SetActive(true);
                this.timesLabel.gameObject.SetActive(true);
                this.getMarkObj.SetActive(false);
            }
            else
            {
                this.timesLabel.gameObject.SetActive(false);
                this.buttonSprite.gameObject.SetActive(false);
                this.getMarkObj.SetActive(true);
            }
        }
        else
        {
            this.timesLabel.gameObject.SetActive(false);
            this.buttonSprite.gameObject.SetActive(false);
            this.getMarkObj.SetActive(false);
            this.timesLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Lays out the slots in order: the costs at indices 0 to n-1, a plus marker after each cost
    /// except the last, then the equal marker, then the rewards. The names "Item_100j_0",
    /// "Item_100j_1", "Item_200" and "Item_210j" keep that order when compared as strings.
    /// </summary>
    public void SetItems(List<uint> sourceItemId, List<uint> sourceItemNum, List<uint> destItemId, List<uint> destItemNum, List<uint> jobs)
    {
        this.m_isEnough = true;
        int i = this.rewardGoodList.Count;
        int slotCount = sourceItemId.Count + destItemId.Count;
        // Grows the pool to one slot per cost plus one per reward. Example: 2 costs, 1 reward and
        // 1 pooled slot means 2 new clones.
        while (i < slotCount)
        {
            MiracleWelfareNSRechargerewardGoods newGoods = UnityEngine.Object.Instantiate(this.rewardGoods) as MiracleWelfareNSRechargerewardGoods;
            newGoods.Init();
            newGoods.transform.parent = this.goodsTable.transform;
            newGoods.transform.localPosition = Vector3.zero;
            newGoods.transform.localScale = Vector3.one;
            this.rewardGoodList.Add(newGoods);
            i++;
        }
        // Counts the plus markers shown in this call, so the markers past this count can be hidden
        // afterwards.
        int plusUsed = 0;
        ItemInfo itemInfo = null;
        int j = 0;
        int count = this.rewardGoodList.Count;
        while (j < count)
        {
            MiracleWelfareNSRechargerewardGoods goods = this.rewardGoodList[j];
            if (j < sourceItemId.Count)
            {
                itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)sourceItemId[j]);
                goods.SetIndexAndId(j, itemInfo.itemId);
                goods.SetCall(new Action<int, int>(this.ClickGoods));
                string countText = "";
                int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId);
                // Both sides are widened to long, so a uint requirement above int.MaxValue is
                // still compared correctly.
                if ((long)itemCountByID < (long)((ulong)sourceItemNum[j]))
                {
                    this.m_isEnough = false;
                    // The NGUI colour tags "[FF0000]" and "[-]" show a short count in red, for
                    // example 3/5.
                    countText = "[FF0000]" + itemCountByID.ToString() + "/" + sourceItemNum[j].ToString() + "[-]";
                }
                else
                {
                    countText = itemCountByID.ToString() + "/" + sourceItemNum[j].ToString();
                }
                goods.SetCountLabel(countText);
                goods.SetBgColor(itemInfo.color);
                goods.SetIconSprite(itemInfo);
                goods.gameObject.name = "Item_100" + j.ToString() + "_0";
                goods.gameObject.SetActive(true);
                goods.SetItemInfo(itemInfo);
                // A plus marker follows every cost except the last, so 3 costs use 2 markers.
                if (j < sourceItemId.Count - 1)
                {
                    // A new marker is cloned only when the pool has run out; otherwise a marker
                    // from an earlier call is reused.
                    if (plusUsed >= this.plusSpriteList.Count)
                    {
                        GameObject newPlus = UnityEngine.Object.Instantiate(this.plusSprite) as GameObject;
                        newPlus.transform.parent = this.goodsTable.transform;
                        newPlus.transform.localPosition = Vector3.zero;
                        newPlus.transform.localScale = Vector3.one;
                        this.plusSpriteList.Add(newPlus);
                    }
                    this.plusSpriteList[plusUsed].name = "Item_100" + j.ToString() + "_1";
                    this.plusSpriteList[plusUsed].SetActive(true);
                    plusUsed++;
                }
            }
            else if (j == sourceItemId.Count)
            {
                this.equalSprite.name = "Item_200";
                this.equalSprite.SetActive(true);
                // A job of 0 means any job; a nonzero job that differs from the player's
                // occupation hides this reward slot.
                if (0 < jobs.Count && jobs[0] != 0u && (int)jobs[0] != Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                {
                    goods.gameObject.SetActive(false);
                }
                else
                {
                    itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)destItemId[0]);
                    goods.SetIndexAndId(j, itemInfo.itemId);
                    goods.SetCall(new Action<int, int>(this.ClickGoods));
                    goods.SetCountLabel(destItemNum[0].ToString());
                    goods.SetBgColor(itemInfo.color);
                    goods.SetIconSprite(itemInfo);
                    goods.gameObject.name = "Item_210" + j.ToString();
                    goods.gameObject.SetActive(true);
                    goods.SetItemInfo(itemInfo);
                }
            }
            else if (j < sourceItemId.Count + destItemId.Count)
            {
                // rewardIndex is the reward index, j minus the cost count. With 2 costs, 3 rewards and j
                // = 4: 3 - (5 - 4) = 2.
                int rewardIndex = destItemId.Count - (sourceItemId.Count + destItemId.Count - j);
                // Uses the same job filter as the first reward, but indexed by reward position; if
                // jobs has no entry for this position, the reward is shown.
                if (rewardIndex < jobs.Count && jobs[rewardIndex] != 0u && (int)jobs[rewardIndex] != Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                {
                    goods.gameObject.SetActive(false);
                }
                else
                {
                    itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)destItemId[rewardIndex]);
                    goods.SetIndexAndId(j, itemInfo.itemId);
                    goods.SetCall(new Action<int, int>(this.ClickGoods));
                    goods.SetCountLabel(destItemNum[rewardIndex].ToString());
                    goods.SetBgColor(itemInfo.color);
                    goods.SetIconSprite(itemInfo);
                    goods.gameObject.name = "Item_210" + j.ToString();
                    goods.gameObject.SetActive(true);
                    goods.SetItemInfo(itemInfo);
                }
            }
            else
            {
                // Slots left over from an earlier entry with more items are hidden.
                goods.gameObject.SetActive(false);
            }
            j++;
        }
        int k = plusUsed;
        int plusCount = this.plusSpriteList.Count;
        while (k < plusCount)
        {
            this.plusSpriteList[k].SetActive(false);
            k++;
        }
        // Asks the UITable to lay its children out again, since slots and markers were turned on
        // or off.
        this.goodsTable.repositionNow = true;
    }

    /// <summary>
    /// Opens the item popup for the clicked id. Type 1 items show equipment details for the
    /// player's occupation, and all other items show consumable details. If no info is found, it
    /// does nothing.
    /// </summary>
    public void ClickGoods(int index, int id)
    {
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (info == null)
        {
            return;
        }
        if (info.type == 1)
        {
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
            if (equip == null)
            {
                return;
            }
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
            {
                MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
                miracleItemInfo.Data2ItemData(equip);
                m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(miracleItemInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            });
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            // The popup object may be inactive, so it is turned on before its contents are filled.
            if (!m_BoxInfo.gameObject.activeInHierarchy)
            {
                m_BoxInfo.gameObject.SetActive(true);
            }
            m_BoxInfo.ShowItemCloseOthers();
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Closes any open item popup before handing this row's activity id and index to the owner.
    /// </summary>
    public void GetExchange(GameObject go)
    {
        this.ClickNull(null);
        if (this.ClickCallback != null)
        {
            this.ClickCallback(new uint[]
            {
                this.m_activityId,
                this.m_index
            });
        }
    }
}
