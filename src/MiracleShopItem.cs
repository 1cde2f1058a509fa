/*
 * Fills one Unity shop cell from config tables and works out how many of its item can still be
 * bought. Three InitItem overloads cover normal shop rows, black-market rows, and rune
 * black-market rows. Each one caches its child widgets on the first call, looks up the
 * ShopItenInfo and ItemInfo rows, and then sets the icon, name, price, currency sprite, stock
 * count and sold-out or discount labels. Whichever shop arguments are passed in are kept as
 * owners, and SelectThis hands a click to the first non-null owner. maxCount, set during init,
 * goes to that owner's detail view and is exposed through MaxCount.
 */
using System;
using Proto;
using UnityEngine; 
/// <summary>
/// 商店物品
/// </summary>
public class MiracleShopItem : MonoBehaviour 
{
    /// <summary>
    /// Set by every InitItem; the black-market overloads look it up with blackShopItem.id, so it
    /// also holds the config row behind a black-market entry.
    /// </summary>
    [HideInInspector]
    public ShopItenInfo normalShopItem;//普通物品,配置表
    [HideInInspector]
    public BlackShopItem blackShopItem;//黑市物品，后台配置表

    UILabel nameLab;
    UILabel priceLab;
    UILabel soldOutLab;
    GameObject discountObj;
    GameObject limiteObj;
    UILabel countLab;
    UISprite itemSpr;
    UISprite itemBgSpr;
    UISprite moneySpr;
    UILabel needLvLab;

    /// <summary>
    /// Each init overwrites this, except when the normal init returns early on a missing ItemInfo;
    /// in that case it keeps its previous value, or the starting 1.
    /// </summary>
    private int maxCount = 1;//最大可卖量
    public int MaxCount { get { return maxCount; } }

    /// <summary>
    /// The owner fields are only assigned when a non-null shop is passed and are never cleared, so
    /// a reused cell keeps an earlier owner; SelectThis checks main before blackMain and runeMain.
    /// </summary>
    MiracleNormalShop main;
    MiracleBlackShop blackMain;
    MiracleRuneShop runeMain;
    /// <summary>
    /// Filled only by the normal-item init, with the children Star01 to Star03; SetEquipStar reads
    /// it.
    /// </summary>
    GameObject[] m_stars = new GameObject[3];

    /// <summary>
    /// Selection mark; the normal init fetches it once and hides it, while the black-market inits
    /// fetch it again on every call and show it for the item the owning shop wants to buy.
    /// </summary>
    UISprite curBgSpr;

    public UISprite m_RuneLock;
    Transform myTrans;
    /// <summary>
    /// Normal shop entry: the level/rank requirement, purchase limit and stars are only handled
    /// here.
    /// </summary>
    public void InitItem(ShopItenInfo info, MiracleNormalShop shop = null, MiracleBlackShop balckShop = null)
    {
        myTrans = transform;
        if (null != shop)
        {
            main = shop;
        }

        if (null != balckShop)
        {
            blackMain = balckShop;
        }        
        // nameLab stays null only until the first init, so the path lookups run once per cell and
        // later calls reuse the cached widgets.
        if (null == nameLab)
        {
            nameLab = myTrans.Find("Label_Name").GetComponent<UILabel>();        
            priceLab = myTrans.Find("Label_Price").GetComponent<UILabel>();       
            countLab = myTrans.Find("IconBG/Label_Count").GetComponent<UILabel>(); 
            soldOutLab = myTrans.Find("Label_SoldOut").GetComponent<UILabel>();   
            itemSpr = myTrans.Find("IconBG/UI_ItemICON").GetComponent<UISprite>();  
            m_RuneLock = myTrans.Find("IconBG/UI_ItemICON/UI_RuneLock").GetComponent<UISprite>(); 
            moneySpr = myTrans.Find("Sprite").GetComponent<UISprite>();      
            itemBgSpr = myTrans.Find("IconBG/UI_Item_Rank").GetComponent<UISprite>(); 
            discountObj = myTrans.Find("Label_DisCount").gameObject;    
            limiteObj = myTrans.Find("Label_Limited").gameObject; 
            needLvLab = myTrans.Find("Label_Lv").GetComponent<UILabel>();
          
            for (int i = 0; i < 3; i++)
            {
                m_stars[i] = myTrans.FindChild("Star0" + (i + 1)).gameObject;
            }
        }
             
        // Normal entries never show a discount, so the tag is hidden on every init in case the
        // cell showed one before.
        discountObj.SetActive(false);
        normalShopItem = info;
        // Naming the object after the shop row id, e.g. row 1005 becomes "1005", makes each cell
        // unique under its parent.
        gameObject.name = normalShopItem.id.ToString();

        ItemInfo itemConfig = InfoMgr<ItemInfo>.Instance.GetInfo(normalShopItem.itemID);
        if (itemConfig == null)
        {
            DebugUtil.LogError("ItemInfo表中没有itemID ：" + normalShopItem.itemID.ToString());
            // Returning here leaves the widgets and click handlers from any earlier init in place.
            return;
        }
     
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemConfig, itemSpr, 0);
        //是否显示符文锁
        Singleton<ToolHelper>.Instance.SetRuneStep(itemConfig, m_RuneLock);
        // The pet lock child is optional; when it exists it is shown only for items whose
        // atlasType is 1.
        if (itemSpr.transform.FindChild("UI_PetLock") != null)
        {
            itemSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(itemConfig.atlasType == 1 ? true : false);
        }
        itemSpr.spriteName = itemConfig.icon;
      
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemConfig.color, itemBgSpr);
        int lv = 0;       
        // The requirement label is chosen in order. The ladder rank comes first, if the
        // highLadderMin row exists and the player's elo is below its ScoreLowerLimit. Next comes
        // the level, when levelMin is above the hero's level. Otherwise the label is cleared. With
        // levelMin 30 and hero level 25 the label shows level 30; at hero level 30 it is empty.
        HighLadderInfo rankData = InfoMgr<HighLadderInfo>.Instance.GetInfo(normalShopItem.highLadderMin);
        if (rankData != null && rankData.ScoreLowerLimit > Singleton<MiracleHighLadderData>.Instance.eloMatchInfo.elovalue)
        {     
            UpdateGradeLvLab(rankData.RankDesc);
        }
        else if (normalShopItem.levelMin > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            lv = normalShopItem.levelMin;
            UpdateLvLab(lv);
        }
        else
        {
            UpdateLvLab(0);
        }
        
        nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemConfig.nameID);

        // Normal entries pick the currency icon by shop ID, while black-market entries pick it by
        // the row's coinType.
        moneySpr.spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByShop(info.shopID);
        // For a price range the upper bound is shown; priceMin 100 and priceMax 150 display 150.
        if (info.priceMin == info.priceMax)
        {
            priceLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId,info.priceMin);            
        }
        else
        {
            priceLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, info.priceMax);     
        }
        
        var limitFlag = false;
        // A numlim of 0 means no purchase limit, and stock then falls back to the item's own
        // maxCount with no count text.
        if (info.numlim != 0)
        {
            // Remaining stock is the limit minus the bought count held in MiracleShopData, clamped
            // at zero. With numlim 5 and 3 bought the count reads "2" and the limited tag shows;
            // with 6 bought, -1 clamps to 0 and text 822 appears as sold out.
            maxCount = info.numlim - Singleton<MiracleShopData>.Instance.GetNumLimItemCount(normalShopItem.id);
            maxCount = maxCount <= 0 ? 0 : maxCount;
          
            if (maxCount == 0)
            {
                //数量用完
                soldOutLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(822);
                soldOutLab.gameObject.SetActive(true);
            }
            else
            {
                limitFlag = true;
                soldOutLab.gameObject.SetActive(false);
            }
    
            countLab.text = maxCount == 0 ? string.Empty : maxCount.ToString();
        }
        else
        {
            soldOutLab.gameObject.SetActive(false);
            maxCount = itemConfig.maxCount;           
            countLab.text = string.Empty;
        }

        // The limited tag only appears when a limit exists and stock remains.
        limiteObj.SetActive(limitFlag);

        if (null == curBgSpr)
        {
            curBgSpr = (transform.Find("UI_SelectMark")).gameObject.GetComponent<UISprite>();
            curBgSpr.enabled = false;
        }
       
        // Assigning onClick replaces any earlier handler, so calling init again does not stack
        // callbacks.
        UIEventListener.Get(gameObject).onClick = SelectThis;
        UIEventListener.Get(itemSpr.gameObject).onClick = OnIconClick;
        SetEquipStar(itemConfig.starNum);
    }

    /// <summary>
    /// Any lv above zero formats text 5598 with the level's display name, and zero or below clears
    /// the label. The null check matters because the black-market inits never look up needLvLab.
    /// </summary>
    public void UpdateLvLab(int lv)
    {
        if (null != needLvLab)
        {
            if (lv > 0)
            {
                needLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5598, Singleton<ToolHelper>.Instance.GetCurLvlShowName(lv));
            }
            else
            {
                needLvLab.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Formats text 6524 with the localized rank description; needLvLab must already be cached or
    /// nothing happens.
    /// </summary>
    public void UpdateGradeLvLab(int gradeDescId)
    {
        if (null != needLvLab)
        {            
            needLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6524, new object[] { Singleton<MiracleLanguageManager>.Instance.GetText(gradeDescId) });
        }
    }

    /// <summary>
    /// Black-market entry: price and stock come from the BlackShopItem row, while icon, name and
    /// currency come from the matching ShopItenInfo and ItemInfo rows.
    /// </summary>
    public void InitItem(BlackShopItem info, MiracleNormalShop shop = null, MiracleBlackShop balckShop = null)
    {
        myTrans = transform;
        if (null != shop)
        {
            main = shop;
        }

        if (null != balckShop)
        {
            blackMain = balckShop;
        }
        if (null == nameLab)
        {
            nameLab = myTrans.Find("Label_Name").GetComponent<UILabel>();
            priceLab = myTrans.Find("Label_Price").GetComponent<UILabel>();
            countLab = myTrans.Find("IconBG/Label_Count").GetComponent<UILabel>();
            soldOutLab = myTrans.Find("Label_SoldOut").GetComponent<UILabel>();
            itemSpr = myTrans.Find("IconBG/UI_ItemICON").GetComponent<UISprite>();
            m_RuneLock = myTrans.Find("IconBG/UI_ItemICON/UI_RuneLock").GetComponent<UISprite>(); 
            moneySpr = myTrans.Find("Sprite").GetComponent<UISprite>();
            itemBgSpr = myTrans.Find("IconBG/UI_Item_Rank").GetComponent<UISprite>();
            discountObj = myTrans.Find("Label_DisCount").gameObject;
        }

        blackShopItem = info;

        gameObject.name = blackShopItem.id.ToString();
        // A black-market id with no ShopItenInfo row hides the whole cell instead of showing a
        // half-filled one.
        normalShopItem = InfoMgr<ShopItenInfo>.Instance.GetInfo(blackShopItem.id);
        if (normalShopItem == null)
        {
            Debug.LogError("cant find " + blackShopItem.id);
            gameObject.SetActive(false);
            return;
        }

        ItemInfo itemConfig = InfoMgr<ItemInfo>.Instance.GetInfo(normalShopItem.itemID);

        if (itemConfig == null)
        {
            DebugUtil.LogError(blackShopItem.id + "error cant find id" + normalShopItem.itemID);
            return;
        }

        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemConfig, itemSpr, 0);
        //是否显示符文锁
        Singleton<ToolHelper>.Instance.SetRuneStep(itemConfig, m_RuneLock);
        if (itemSpr.transform.FindChild("UI_PetLock") != null)
        {
            itemSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(itemConfig.atlasType == 1 ? true : false);
        }
        itemSpr.spriteName = itemConfig.icon;

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemConfig.color, itemBgSpr);

        nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemConfig.nameID);

        moneySpr.spriteName=Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem(normalShopItem.coinType);
        priceLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId,blackShopItem.price);

        // Stock is the server row's count; zero or negative marks the item sold out and is clamped
        // to 0 for the detail view.
        maxCount = blackShopItem.count;

        if (maxCount <= 0)
        {
            //数量用完
            soldOutLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(822);
            maxCount = 0;
            soldOutLab.gameObject.SetActive(true);
            discountObj.SetActive(false);
        }
        else
        {
            soldOutLab.gameObject.SetActive(false);
            //能打折
            if (blackShopItem.price <normalShopItem.priceRate)
            {
                var c = Mathf.FloorToInt((1 - 1f * blackShopItem.price / normalShopItem.priceRate) * 100);
                discountObj.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(6943, c);
                discountObj.SetActive(true);
            }
            else
            {
                discountObj.SetActive(false);
            }
        }

        countLab.text = maxCount == 0 ? string.Empty : maxCount.ToString();

        // The mark is lit when the owning shop's WantBuyItem equals this cell's normalShopItem
        // under ==, so the selection survives a refresh.
        curBgSpr = (transform.Find("UI_SelectMark")).gameObject.GetComponent<UISprite>();
        if (null != balckShop && balckShop.WantBuyItem != null && balckShop.WantBuyItem == normalShopItem)
        {
            curBgSpr.enabled = true;
        }
        else
        {
            curBgSpr.enabled = false;
        }

        // Only the whole cell gets a click handler here; the icon click for item details is bound
        // only by the normal init.
        UIEventListener.Get(gameObject).onClick = SelectThis;
        UpdateLvLab(0);
    }

    //黑市符文专用
    public void InitItem(BlackShopItem info, MiracleNormalShop shop = null, MiracleRuneShop balckShop = null)
    {
        // Rune black-market variant: it matches the black-market init but registers runeMain as
        // the owner and shows the discount as a rating out of ten.
        myTrans = transform;
        if (null != shop)
        {
            main = shop;
        }

        if (null != balckShop)
        {
            runeMain = balckShop;
        }
        if (null == nameLab)
        {
            nameLab = myTrans.Find("Label_Name").GetComponent<UILabel>();
            priceLab = myTrans.Find("Label_Price").GetComponent<UILabel>();
            countLab = myTrans.Find("IconBG/Label_Count").GetComponent<UILabel>();
            soldOutLab = myTrans.Find("Label_SoldOut").GetComponent<UILabel>();
            itemSpr = myTrans.Find("IconBG/UI_ItemICON").GetComponent<UISprite>();
            m_RuneLock = myTrans.Find("IconBG/UI_ItemICON/UI_RuneLock").GetComponent<UISprite>(); 
            moneySpr = myTrans.Find("Sprite").GetComponent<UISprite>();
            itemBgSpr = myTrans.Find("IconBG/UI_Item_Rank").GetComponent<UISprite>();
            discountObj = myTrans.Find("Label_DisCount").gameObject;
        }

        blackShopItem = info;

        gameObject.name = blackShopItem.id.ToString();
        normalShopItem = InfoMgr<ShopItenInfo>.Instance.GetInfo(blackShopItem.id);
        if (normalShopItem == null)
        {
            Debug.LogError("cant find " + blackShopItem.id);
            gameObject.SetActive(false);
            return;
        }

        ItemInfo itemConfig = InfoMgr<ItemInfo>.Instance.GetInfo(normalShopItem.itemID);

        if (itemConfig == null)
        {
            DebugUtil.LogError(blackShopItem.id + "error cant find id" + normalShopItem.itemID);
            return;
        }

        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemConfig, itemSpr, 0);
        //是否显示符文锁
        Singleton<ToolHelper>.Instance.SetRuneStep(itemConfig, m_RuneLock);
        if (itemSpr.transform.FindChild("UI_PetLock") != null)
        {
            itemSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(itemConfig.atlasType == 1 ? true : false);
        }
        itemSpr.spriteName = itemConfig.icon;

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemConfig.color, itemBgSpr);

        nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemConfig.nameID);

        moneySpr.spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem(normalShopItem.coinType);
        priceLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId,blackShopItem.price);

        maxCount = blackShopItem.count;

        if (maxCount <= 0)
        {
            //数量用完
            soldOutLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(822);
            maxCount = 0;
            soldOutLab.gameObject.SetActive(true);
            discountObj.SetActive(false);
        }
        else
        {
            soldOutLab.gameObject.SetActive(false);
            //能打折
            
            if (blackShopItem.price < normalShopItem.priceRate)
            {
                // c is the price as tenths of priceRate; price 73 with priceRate 100 gives 7.3,
                // and price 5 with rate 10 gives 5, which shows as "5".
                var c = (blackShopItem.price * 1f / normalShopItem.priceRate)*10;
                var cc = c.ToString();
                // Any nonzero fourth character rounds the value up by 0.1 and keeps three
                // characters. For example, price 2 with rate 3 gives "6.666667", which becomes
                // 6.7.
                if(cc.Length>3 && int.Parse(cc.Substring(3,1))>0)
                {
                    cc = (float.Parse(cc.Substring(0,3)) + 0.1f).ToString();
                }
                if (cc.Length>3)
                {
                    cc = cc.Substring(0,3);
                }
                // Rounding up can reach "10" (price 999 with rate 1000 gives 9.99, then 10), and
                // in that case the label is not updated or shown.
                if (!cc.Equals("10", StringComparison.Ordinal))
                {
                    discountObj.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(6943, cc);
                    discountObj.SetActive(true);

                }
            }
            else
            {
                discountObj.SetActive(false);
            }
        }

        countLab.text = maxCount == 0 ? string.Empty : maxCount.ToString();

        curBgSpr = (transform.Find("UI_SelectMark")).gameObject.GetComponent<UISprite>();
        if (null != balckShop && balckShop.WantBuyItem != null && balckShop.WantBuyItem == normalShopItem)
        {
            curBgSpr.enabled = true;
        }
        else
        {
            curBgSpr.enabled = false;
        }

        UIEventListener.Get(gameObject).onClick = SelectThis;
        UpdateLvLab(0);
    }

    /// <summary>
    /// Any open item popup is closed first. The click then goes to the first owner set: the normal
    /// shop gets the config row, and the black or rune shop gets both rows. With no owner set,
    /// nothing happens.
    /// </summary>
    public void SelectThis(GameObject go)
    {
        CloseItemDetail();
        if (null != main)
        {
            main.ShowItemDetail(normalShopItem, maxCount, curBgSpr);
        }
        else if (null != blackMain)
        {
            //普通黑市商品
            blackMain.ShowItemDetail(blackShopItem, maxCount, curBgSpr, normalShopItem);
        }
        else if (null != runeMain)
        {
            runeMain.ShowItemDetail(blackShopItem, maxCount, curBgSpr, normalShopItem);
        }
    }

    /// <summary>
    /// The detail popup only opens when the item's showDetail is nonzero and the current shop type
    /// is BIGTALENTSHOP or ONCEAWEEKBTLHONOR; in every other case any open popup is closed instead.
    /// </summary>
    public void OnIconClick(GameObject go)
    {
        int itemId = normalShopItem.itemID;
        ItemInfo itemConfig = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        if (itemConfig.showDetail == 0 || (Singleton<MiracleShopData>.Instance.UIShopType != (int)Proto.ProtoShopType.BIGTALENTSHOP
            && Singleton<MiracleShopData>.Instance.UIShopType != (int)Proto.ProtoShopType.ONCEAWEEKBTLHONOR))
        {
            CloseItemDetail();
            return;
        }
        
        // The panel opens at the origin, and the info box is placed 300 units to the right once
        // the panel is ready.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemConfig, new Vector3(300f, 0, 0));
        });
    }


    public void CloseItemDetail(GameObject go = null)
    {
        // The popup is closed only when its root exists and is active, so calling this with
        // nothing open does nothing.
        MiracleUIItemBoxInfo itemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (itemBoxInfo != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            itemBoxInfo.Close();
        }
    }

    /*增加星星*/
    public void SetEquipStar(int num)
    {
        // All three stars are hidden before the first num are shown; num 2 lights Star01 and
        // Star02, and num 0 leaves all hidden.
        for (int i = 0; i < m_stars.Length; i++)
        {
            m_stars[i].SetActive(false);
        }
        for (int i = 0; i < num; i++)
        {
            m_stars[i].SetActive(true);
        }
    }
}
