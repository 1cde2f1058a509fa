/*
 * Drives one backpack slot in the market's sell view. RefreshSaleItem binds a MiracleItemInfo and
 * its ItemInfo to the slot's icon, quality frame, stars, count and two warning marks, and grays
 * the icon while the item's market cooldown (marketCDEnd) is still ahead of server time.
 * UpdateCanEquipTips and IsMyOccupationGroup compare the item's occupation, level and stat needs
 * with the online hero to choose which marks show. A click reaches SelectBtn, which hands the item
 * to the MiracleTradeData singleton and asks for a sale price once the cooldown has passed, or
 * shows a cooldown message otherwise. SelectBtn reads curInfo and Item, which only RefreshSaleItem
 * sets.
 */
using System;
using UnityEngine;
using Proto;

public class MiracleTradeSaleItem : MonoBehaviour {
    private bool haveInit = false;
    private UISprite itemSpr;
    private GameObject occCantTips;
    private GameObject powerCantTips;
    private UISprite itemBgSpr;
    private UISprite m_RuneLock;
    private UILabel itemCountLab;
    MiracleItemInfo curInfo;
    MiracleTradeSale m_Sale;
    ItemInfo Item;
    /// <summary>
    /// Whole days left on the market cooldown, clamped to the range 0 to MiracleTradeData.FrozeDay.
    /// </summary>
    private int frozeDay;
    /// <summary>
    /// Exactly three star objects, Star1 to Star3, filled by UpdateStarInfo from the item's
    /// starNum.
    /// </summary>
    private GameObject[] m_starsStr;
    public void RefreshSaleItem(MiracleItemInfo item, ItemInfo info, MiracleTradeSale sale)
    {
        // Looks up the child widgets by fixed paths under this slot and wires the click handler; a
        // missing child makes GetComponent or .gameObject throw here.
        if (haveInit == false)
        {
            Transform trans = transform;
            UIEventListener.Get(gameObject).onClick = SelectBtn;
            itemSpr = trans.Find("ICON").GetComponent<UISprite>();
            m_RuneLock = trans.Find("ICON/UI_RuneLock").GetComponent<UISprite>();
            itemBgSpr = trans.Find("Bg").GetComponent<UISprite>();
            itemCountLab = trans.Find("Count").GetComponent<UILabel>();

            occCantTips = trans.FindChild("ICON/ErrorMark02").gameObject;
            powerCantTips = trans.FindChild("ICON/ErrorMark01").gameObject;
            m_starsStr = new GameObject[3];
            m_starsStr[0] = trans.Find("Star/Star1").gameObject;
            m_starsStr[1] = trans.Find("Star/Star2").gameObject;
            m_starsStr[2] = trans.Find("Star/Star3").gameObject;
        }
        curInfo = item;
        m_Sale = sale;
        Item = info;
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, itemSpr);
        Singleton<ToolHelper>.Instance.SetRuneStep(info,m_RuneLock);
        // The pet lock overlay is optional in the prefab, so it is toggled only when present, and
        // shown only for atlasType 1.
        if(itemSpr.transform.FindChild("UI_PetLock") != null) {
            itemSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1 ? true : false);
        }
        itemSpr.spriteName = info.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, itemBgSpr, null);
        UpdateStarInfo(info.starNum);
        itemCountLab.text = item.count.ToString();
        UpdateCanEquipTips(info);

        // Counts whole days by dividing both timestamps by 86400 before subtracting, e.g. a
        // cooldown end of 259200 and a server time of 90000 give 3 - 1 = 2 days. Zero means no
        // cooldown.
        if (item.marketCDEnd != 0)
        {
            frozeDay = (int)(item.marketCDEnd / 86400 - Singleton<MiracleTime>.Instance.CurServerTime / 86400);
            if (frozeDay > Singleton<MiracleTradeData>.Instance.FrozeDay)
            {
                frozeDay = Singleton<MiracleTradeData>.Instance.FrozeDay;
            }
            else if (frozeDay != 0 && frozeDay < 0)
            {
                frozeDay = 0;
            }
        }
        else
        {
            frozeDay = 0;
        }

        // A cooldown end at or before the current server time counts as expired, so a zero
        // marketCDEnd always shows the normal atlas; otherwise the gray atlas marks the item as
        // not yet sellable.
        if (item.marketCDEnd <= Singleton<MiracleTime>.Instance.CurServerTime)
        {
            itemSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(itemSpr.atlas);
        }
        else
        {
            itemSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(itemSpr.atlas);
        }
    }
    /// <summary>
    /// Star i is on when i &lt; starNum, so starNum 2 lights Star1 and Star2; 0 or less hides all
    /// three, and above 3 shows all. SetActive runs only when the state changes.
    /// </summary>
    private void UpdateStarInfo(int starNum)
    {
        for (int i = 0; i < m_starsStr.Length; i++)
        {
            if (i < starNum)
            {
                if ( !m_starsStr[i].activeSelf)
                {
                    m_starsStr[i].SetActive(true);
                }
            }
            else
            {
                if (m_starsStr[i].activeSelf)
                {
                    m_starsStr[i].SetActive(false);
                }
            }
        }
    }
    public void UpdateCanEquipTips(ItemInfo info)
    {
        // Type 1 items get the detailed occupation and stat checks; every other type is judged
        // only by its occCanUse value below.
        if (info.type == 1)
        {
            // The occupation mark hides when the item is for the hero's own occupation or for any
            // occupation in the same group.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(info.itemId) || IsMyOccupationGroup(info.itemId))
            {
                occCantTips.SetActive(false);
            }
            else
            {
                occCantTips.SetActive(true);
            }
            // Level and stat requirements are compared only for the hero's own occupation; each
            // branch sets powerCantTips and returns.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(info.itemId))
            {
                EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(info.itemId);
                if (info.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    powerCantTips.SetActive(true);
                    return;
                }
                if (equipBaseInfo != null)
                {
                    // Any single requirement above the hero's value (intelligence, physique,
                    // agility or strength) shows the power mark.
                    if (equipBaseInfo.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte || equipBaseInfo.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys || equipBaseInfo.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile || equipBaseInfo.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
                    {
                        powerCantTips.SetActive(true);
                        return;
                    }
                    powerCantTips.SetActive(false);
                    return;
                }
                powerCantTips.SetActive(false);
                return;
            }
            else
            {
                // For an item outside the hero's own occupation the power mark is shown whether or
                // not the group matches.
                if (IsMyOccupationGroup(info.itemId))
                {
                    NGUITools.SetActive(powerCantTips, true);
                    return;
                }
                NGUITools.SetActive(powerCantTips, true);
                return;
            }
        }

        // An occupation mismatch shows both marks and skips the level check.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsOccCanUse(info.occCanUse))
        {
            NGUITools.SetActive(occCantTips, true);
            NGUITools.SetActive(powerCantTips, true);
            return;
        }

        if (info.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            NGUITools.SetActive(powerCantTips, true);
        }
        else
        {
            NGUITools.SetActive(powerCantTips, false);
        }
        NGUITools.SetActive(occCantTips, false);
    }

    /// <summary>
    /// Returns false when the item has no EquipBaseInfo, true when its occpu list is empty, meaning
    /// any occupation may use it, and otherwise true when some listed occupation shares the hero's
    /// occupation group.
    /// </summary>
    public bool IsMyOccupationGroup(int itemInfo)
    {
        EquipBaseInfo equipinfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo);
        if (equipinfo == null)
        {
            return false;
        }
        bool ret = false;
        if (string.IsNullOrEmpty(equipinfo.occpu))
        {
            ret = true;
        }
        else
        {
            // occpu holds '#'-separated occupation ids, e.g. "3#7" checks ids 3 and 7 in order and
            // stops at the first group match; int.Parse throws on a non-numeric entry.
            string[] OccupationList = equipinfo.occpu.Split('#');
            OccupationInfo myOccinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            for (int j = 0; j < OccupationList.Length; j++)
            {
                int info = int.Parse(OccupationList[j]);
                OccupationInfo otherOccinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(info);
                if(otherOccinfo.group == myOccinfo.group)
                {
                    ret = true;
                    break;
                }
            }
        }
        return ret;
    }
    public void SelectBtn(GameObject go)
    {
        DebugUtil.Log(Singleton<ToolHelper>.Instance.ConverToLocalTime(curInfo.marketCDEnd));
        // The same expiry rule as the gray atlas in RefreshSaleItem: a click starts a sale only
        // when the cooldown has ended.
        if (curInfo.marketCDEnd <= Singleton<MiracleTime>.Instance.CurServerTime)
        {
            // isSelectToSale true tells MiracleTradeData this is a new listing from the backpack,
            // not an edit of a listed entry.
            Singleton<MiracleTradeData>.Instance.opearteItem = curInfo;
            Singleton<MiracleTradeData>.Instance.isSelectToSale = true;
            int mainClass = 0;
            // Finds the MARKET_ITEM market entry whose marketInfoId equals this item's id; its id
            // becomes the main class, and it stays 0 when none matches.
            foreach (var info in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (info.Value.marketType == (int)Proto.MarketType.MARKET_ITEM)
                {
                    if (info.Value.marketInfoId == Item.itemId)
                    {
                        mainClass = info.Value.id;
                        break;
                    }
                }
            }
            // The main class is stored before the price request is sent, so the shared data
            // already holds it when the request goes out.
            Singleton<MiracleTradeData>.Instance.opearteItemMainClass = mainClass;
            Singleton<MiracleTradeData>.Instance.SendMarketSalePrice((uint)mainClass);
        }
        else
        {
            // Builds the refusal message from the item's canSell flag, bind state, cooldown end
            // and id.
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleTime>.Instance.ConverMarketCdTime(Item.canSell, curInfo.isBind, curInfo.marketCDEnd,Item.itemId));
        }
    }
}
