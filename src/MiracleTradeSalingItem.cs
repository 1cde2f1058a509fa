/*
 * Drives one row in the list of entries the player already has on the market. RefreshSaleItem
 * fills name, icon, quality, price, count, stars, warning marks and a time-out marker from a
 * MarketEntry, or blanks the row when given null. The row keeps the entry in opareatItem;
 * ShowPublickCdTime and Update1 read it to show or hide the public-display lock and its
 * hours-and-minutes countdown, and SelectBtn reads it to hand the entry to MiracleTradeData and
 * request a price for re-listing. Requirement marks come from UpdateCanEquipTips and
 * IsMyOccupationGroup, which compare item data with the online hero.
 */
using UnityEngine;
using Proto;


public class MiracleTradeSalingItem : MonoBehaviour
{

    UISprite itemSpr;
    UISprite m_RuneLock;
    private GameObject occCantTips;
    private GameObject powerCantTips;
    UILabel itemNameLab;
    UILabel itemPriceLab;
    UILabel itemCountLab;
    bool haveInit = false;
    /// <summary>
    /// The entry shown by this row, or null for an empty row; set at the end of each successful
    /// RefreshSaleItem.
    /// </summary>
    MarketEntry opareatItem = null;
    MiracleTradeSale m_Sale;

    GameObject timeOutSpr;
    UISprite colorSpr;
    UILabel publicCDLab;
    GameObject cDTimeTipsObj;
    private GameObject[] m_starsStr;
    /// <summary>
    /// 已经上架的物品
    /// </summary>
    /// <param name="item"></param>
    public void RefreshSaleItem(MarketEntry item, MiracleTradeSale Sale)
    {
        // Child widgets are looked up once per component and kept; haveInit flips to true at the
        // end of this block.
        if (haveInit == false)
        {
            Transform trans = transform;
            itemSpr = trans.Find("ICON").GetComponent<UISprite>();
            m_RuneLock = trans.Find("ICON/UI_RuneLock").GetComponent<UISprite>();
            colorSpr = trans.Find("UI_Item_Rank").GetComponent<UISprite>();
            itemNameLab = trans.Find("Label_Name").GetComponent<UILabel>();
            itemPriceLab = trans.Find("UI_Priceframe/Label_Price").GetComponent<UILabel>();
            itemCountLab = trans.Find("Label_Count").GetComponent<UILabel>();
            publicCDLab = trans.Find("CD_Time").GetComponent<UILabel>();
            timeOutSpr = trans.Find("TimeOut").gameObject;
            cDTimeTipsObj = trans.Find("Lock").gameObject;

            occCantTips = trans.FindChild("ICON/ErrorMark02").gameObject;
            powerCantTips = trans.FindChild("ICON/ErrorMark01").gameObject;
            UIEventListener.Get(gameObject).onClick = SelectBtn;
            m_starsStr = new GameObject[3];
            m_starsStr[0] = trans.Find("Star/Star1").gameObject;
            m_starsStr[1] = trans.Find("Star/Star2").gameObject;
            m_starsStr[2] = trans.Find("Star/Star3").gameObject;
            haveInit = true;
        }
        if (item != null)
        {
            // Only entries carrying an item get icon, name, quality, marks and stars; other
            // entries keep whatever those widgets last showed and still get price and count.
            if (item.item != null)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.item.infoId);
                // An item id with no ItemInfo hides the whole row and returns before opareatItem
                // is replaced, so the row keeps its previous entry.
                if (info == null)
                {
                    DebugUtil.LogError("info error");
                    this.gameObject.SetActive(false);
                    return;
                }
                itemSpr.enabled = true;
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, itemSpr);
                Singleton<ToolHelper>.Instance.SetRuneStep(info, m_RuneLock);
                if (itemSpr.transform.FindChild("UI_PetLock") != null)
                {
                    // The pet lock overlay is optional in the prefab and is shown only for
                    // atlasType 1.
                    itemSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1 ? true : false);
                }
                itemSpr.spriteName = info.icon;
                itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
                itemNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, colorSpr, null);
                UpdateCanEquipTips(info);
                UpdateStarInfo(info.starNum);
            }
            itemPriceLab.text = item.price.ToString();
            itemCountLab.text = item.count.ToString();
            m_Sale = Sale;
            DebugUtil.Log(item.id.ToString() + " " + item.cyantie.ToString() + "    " + item.count.ToString());

            // The time-out marker depends on when the entry was listed and on its market class, as
            // judged by MiracleTradeData.
            timeOutSpr.SetActive(Singleton<MiracleTradeData>.Instance.IsHaveTimeOut(item.onSaleTime, item.marketClass));
        }
        else
        {
            // A null entry blanks the row: icon hidden and name, price and count cleared.
            if (itemSpr.enabled)
            {
                itemSpr.enabled = false;
            }
            itemNameLab.text = string.Empty;
            itemPriceLab.text = string.Empty;
            itemCountLab.text = string.Empty;
            m_Sale = null;
        }
        // opareatItem must be assigned before ShowPublickCdTime, which reads it to decide whether
        // the lock shows.
        opareatItem = item;
        ShowPublickCdTime();
    }
    /// <summary>
    /// Star i is on when i &lt; starNum, so starNum 3 lights all three and 0 lights none; SetActive
    /// runs only on a change.
    /// </summary>
    private void UpdateStarInfo(int starNum)
    {
        for (int i = 0; i < m_starsStr.Length; i++)
        {
            if (i < starNum)
            {
                if (!m_starsStr[i].activeSelf)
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
        // For type 1 items the power mark follows the level and the four stat requirements
        // together, and the occupation mark follows own-occupation or same-group membership; both
        // are set, then the method returns.
        if (info.type == 1)
        {
            EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(info.itemId);
            if (info.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level || equipBaseInfo.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte || equipBaseInfo.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys || equipBaseInfo.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile || equipBaseInfo.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)//等级,力量不够
            {
                powerCantTips.SetActive(true);
            }
            else
            {
                powerCantTips.SetActive(false);
            }
            if(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(info.itemId) || IsMyOccupationGroup(info.itemId))
            {
                occCantTips.SetActive(false);
            }
            else
            {
                occCantTips.SetActive(true);
            }
            return;
        }

        // Types other than 1 are judged only by occCanUse, and both marks show or hide together.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsOccCanUse(info.occCanUse)) //职业不匹配
        {
            NGUITools.SetActive(occCantTips, true);
            NGUITools.SetActive(powerCantTips, true);
        }
        else
        {
            NGUITools.SetActive(occCantTips, false);
            NGUITools.SetActive(powerCantTips, false);
        }
    }

    /// <summary>
    /// Returns true when occpu is empty, meaning any occupation, or when one of its '#'-separated
    /// occupation ids shares the hero's occupation group, stopping at the first match; e.g. "2#5"
    /// checks ids 2 and 5.
    /// </summary>
    public bool IsMyOccupationGroup(int itemInfo)
    {
        EquipBaseInfo equipinfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo);
        bool ret = false;
        if (string.IsNullOrEmpty(equipinfo.occpu))
        {
            ret = true;
        }
        else
        {
            string[] OccupationList = equipinfo.occpu.Split('#');
            OccupationInfo myOccinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            for (int j = 0; j < OccupationList.Length; j++)
            {
                int info = int.Parse(OccupationList[j]);
                OccupationInfo otherOccinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(info);
                if (otherOccinfo.group == myOccinfo.group)
                {
                    ret = true;
                    break;
                }
            }
        }
        return ret;
    }
    /// <summary>
    /// Shows the lock when the entry's market class needs a public display period and time remains;
    /// a zero remainder clears the label and hides the lock. This method never writes the countdown
    /// text; Update1 does.
    /// </summary>
    public void ShowPublickCdTime()
    {
        if (opareatItem != null && Singleton<MiracleTradeData>.Instance.NeedToShowPublicTime(opareatItem.marketClass))
        {
            // GetMarketItemLeftTime returns seconds left from the entry's listing time; the
            // unsigned result means it is never negative.
            uint cdTime = Singleton<MiracleTradeData>.Instance.GetMarketItemLeftTime(opareatItem.onSaleTime);
            if (cdTime == 0)
            {
                publicCDLab.text = string.Empty;
                cDTimeTipsObj.SetActive(false);
            }
            else
            {
                cDTimeTipsObj.SetActive(true);
            }
        }
        else
        {
            publicCDLab.text = string.Empty;
            cDTimeTipsObj.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the countdown at most about once a second: it runs only on every fifth frame and
    /// only when at least one real second has passed since lastRefreshTime.
    /// </summary>
    void Update1()
    {
        if (Time.frameCount % 5 != 0 || Time.realtimeSinceStartup - lastRefreshTime < 1) return;
        lastRefreshTime = Time.realtimeSinceStartup;

        if (Singleton<MiracleTradeData>.Instance.NeedToShowPublicTime(opareatItem.marketClass))
        {
            uint cdTime = Singleton<MiracleTradeData>.Instance.GetMarketItemLeftTime(opareatItem.onSaleTime);
            if(cdTime > 0)
            {
                // Adding 59 before integer division rounds the minutes up, e.g. 3661 s becomes
                // 3720 s, so h = 1 and m = 2, shown as "02"; without it 30 s left would read 0 h
                // 00 m.
                cdTime = cdTime+59;//防止有59秒
                uint h = cdTime / 3600;
                uint m = (cdTime % 3600) / 60;
                string minus = m.ToString();
                if(m < 10) minus = "0" + minus;
                // Text 780 is filled with the hours and the two-digit minutes.
                publicCDLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(780, h + "", minus +"");
                if(cDTimeTipsObj.activeInHierarchy == false)
                {
                    cDTimeTipsObj.SetActive(true);
                }
            }
            else
            {
                // Each widget is written only when its state differs, to avoid needless UI updates
                // on every refresh.
                if (publicCDLab.text != string.Empty)
                {
                    publicCDLab.text = string.Empty;
                }
                if (cDTimeTipsObj.activeInHierarchy == true)
                {
                    cDTimeTipsObj.SetActive(false);
                }
            }
            
        }
        else
        {
            if (publicCDLab.text != string.Empty)
            {
                publicCDLab.text = string.Empty;
            }
            if (cDTimeTipsObj.activeInHierarchy == true)
            {
                cDTimeTipsObj.SetActive(false);
            }  
        }
    }

    /// <summary>
    /// Real time of the last countdown refresh; Update1 uses it for its one-second throttle.
    /// </summary>
    float lastRefreshTime = 0;
    public void SelectBtn(GameObject go)
    {
        // Empty rows and entries without an item ignore clicks.
        if (opareatItem == null)
            return;
        if (opareatItem.item != null)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(opareatItem.item.infoId);
            // Both branches do the same work: find the MARKET_ITEM market entry matching the item
            // id, store the listed entry and its main class (0 when none matches) in
            // MiracleTradeData, and request a sale price.
            if (info.type == (int)ItemType.IngoreItem)
            {
                int mainClass = 0;
                float freePrice = 0;
                foreach (var info1 in InfoMgr<MarketInfo>.Instance.InfoDic)
                {
                    if (info1.Value.marketType == (int)Proto.MarketType.MARKET_ITEM)
                    {
                        if (info1.Value.marketInfoId == info.itemId)
                        {
                            mainClass = info1.Value.id;
                            freePrice = info1.Value.freePrice;
                            break;
                        }
                    }
                }

                // isSelectToSale false marks this as an edit of an entry already listed rather
                // than a new sale from the backpack.
                Singleton<MiracleTradeData>.Instance.isSelectToSale = false;
                Singleton<MiracleTradeData>.Instance.opearteEntyItem = opareatItem;
                Singleton<MiracleTradeData>.Instance.opearteItemMainClass = mainClass;
                Singleton<MiracleTradeData>.Instance.SendMarketSalePrice((uint)mainClass);
            }
            else
            {
                int mainClass = 0;
                float freePrice = 0;
                foreach (var info1 in InfoMgr<MarketInfo>.Instance.InfoDic)
                {
                    if (info1.Value.marketType == (int)Proto.MarketType.MARKET_ITEM)
                    {
                        if (info1.Value.marketInfoId == info.itemId)
                        {
                            mainClass = info1.Value.id;
                            freePrice = info1.Value.freePrice;
                            break;
                        }
                    }
                }
                Singleton<MiracleTradeData>.Instance.isSelectToSale = false;
                Singleton<MiracleTradeData>.Instance.opearteEntyItem = opareatItem;
                Singleton<MiracleTradeData>.Instance.opearteItemMainClass = mainClass;
                Singleton<MiracleTradeData>.Instance.SendMarketSalePrice((uint)mainClass);         
            }
        }           
    }
    
}
