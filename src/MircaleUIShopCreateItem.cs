/*
 * Builds the coin-shop item list. Init loads the ShopItem prefab asynchronously, and OpenCarryShop
 * either uses the loaded prefab or waits for a new load before SubOpenCarryShop rebuilds the grid.
 * Rows are kept in shopItemDic by shop entry id, and clicking one highlights it and opens the item
 * info panel. Instance is set by the first Awake only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MircaleUIShopCreateItem : MonoBehaviour
{
    public static MircaleUIShopCreateItem Instance;
    public GameObject UIitem;
    public UIGrid grid;
    public Dictionary<int, MiracleUIShopItem>  shopItemDic = new Dictionary<int, MiracleUIShopItem>(); 

    /// <summary>
    /// Guards Init so the grid lookup and first prefab load run once.
    /// </summary>
    private bool init = false;

    public void Awake()
    {
        if (null == Instance)
        {
            Instance = this;
        }

        Init();
    }


    public void Init()
    {
        if (init) return;

        
        init = true;

        grid = transform.FindChild("CoinShop/Item").GetComponent<UIGrid>();

        MiracleResourceManager.Instance.LoadUIAssetBundle("ShopItem", MiracleEnumType.TargetType.CELL, typeof(GameObject),
            delegate(UnityEngine.Object asset)
            {
                UIitem = asset as GameObject;
            });
    }

    /// <summary>
    /// callBack runs only after the rows exist, either immediately or inside the load callback.
    /// </summary>
    public void OpenCarryShop(Action callBack = null)
    {
        Init();
        if (null != UIitem)
        {
            SubOpenCarryShop();
            if (callBack != null) callBack();
        }
        else
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("ShopItem", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                delegate(UnityEngine.Object asset)
                {
                    UIitem = asset as GameObject;
                    SubOpenCarryShop();
                    if (callBack != null) callBack();
                });
        }
    }
    public void SubOpenCarryShop()
    {

        // Old rows are destroyed and the dictionary cleared together, so it only holds the current
        // rows.
        Singleton<ToolHelper>.Instance.DestroyTransChilds(grid.transform);

        shopItemDic.Clear();

        int i = 0;


        foreach (ShopItenInfo shopItem in InfoMgr<ShopItenInfo>.Instance.InfoDic.Values)
        {

            // Only entries of shop 1 whose occupation group matches the player's are listed.
            if (shopItem.shopID == 1 && Singleton<MiracleShopData>.Instance.isSameOccupationGroup(shopItem.occupationGroup))
            {
                var goNewItem = MiracleResourceManager.Instance.Instantiate(UIitem, "ShopItem");
                MiracleUIShopItem newItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIShopItem>(goNewItem);
                newItem.transform.parent = grid.transform;
                newItem.transform.localScale = Vector3.one;
                // The y offset of -5 per row is provisional; grid.Reposition below lays the rows
                // out afterwards.
                newItem.transform.localPosition = Vector3.zero + new Vector3(0, -5 * i, 0);
                i++;

                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(shopItem.itemID);
                // With itemNameid 0, both name and icon come from the item info; otherwise only
                // the name is replaced and the icon keeps the prefab's sprite.
                if (shopItem.itemNameid == 0)
                {
                    newItem.itemName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID);
                    newItem.icon.spriteName = item.icon;
                }
                else
                    newItem.itemName.text = Singleton<MiracleLanguageManager>.Instance.GetText(shopItem.itemNameid);
                newItem.itemPrice.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, shopItem.priceMin);
                newItem.id = shopItem.id;

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, newItem.Sprite_Quality);
                // Add throws if two listed entries share an id.
                shopItemDic.Add(shopItem.id, newItem);
                UIEventListener.Get(newItem.gameObject).onClick = ShowBright;

            }


        }


        grid.Reposition();
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears the highlight on every row, marks the clicked one, and closes any open info box
    /// before opening a fresh one offset to x = 280.
    /// </summary>
    public void ShowBright(GameObject go)
    {
        foreach (MiracleUIShopItem item in shopItemDic.Values)
        {
            shopItemDic[item.id].UI_Bright.gameObject.SetActive(false);
        }
        MiracleUIShopItem uiItem = go.GetComponent<MiracleUIShopItem>();
        uiItem.UI_Bright.gameObject.SetActive(true);
        var boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != boxInfo)
        {
            boxInfo.Close();
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
            delegate(MiracleUIItemBoxInfo itemBoxInfo)
            {
                itemBoxInfo.shopItemBox.ShowItemInfo(uiItem.id, new Vector3(280, 0, 0), CurrencyType.CurrencyType_Coin);
            });



    }






}
