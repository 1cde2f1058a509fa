/*
 * Builds a recycle panel that lists sellable bag items on three pages (regular equipment,
 * non-equipment items, angel equipment), lets the player mark items one at a time or by color,
 * shows the summed return value, and sends the marked bag positions to the server. items is a
 * snapshot of the hero's BagItemsDic values; itemlist holds the item widgets spawned for the
 * current page; positions holds the bag positions currently marked. Every change to the selection
 * goes through the RebackEquip/UnRebackEquip methods and is followed by CalItemPrice so the price
 * label matches positions. InitComponent must run before any UI field is touched, and
 * OpenReBackPanel calls it first. The panel also shows and toggles the server-side auto-recover
 * flag when the hero qualifies.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleUIRebackBag : MonoBehaviour
{
    /// <summary>
    /// Guards InitComponent so child lookups and handler registration happen only once, even though
    /// OpenReBackPanel calls it on every open.
    /// </summary>
    private bool init;
    GameObject m_close;
    GameObject m_confirm;
    UISprite m_CoinTypeSpr;
    UISprite m_CoinTypeSpr1;
    UILabel m_price;
    UILabel m_TotalLab;
    /// <summary>
    /// Page tabs; the tab index becomes m_curPage, so tab 0 is equipment, tab 1 materials and tab 2
    /// angel equipment.
    /// </summary>
    UIToggle[] m_toggletypes = new UIToggle[3];
    /// <summary>
    /// Color filter toggles; OnColorValueChange maps index 0..3 to White, Green, Star_1 and Star_2.
    /// </summary>
    UIToggle[] m_togglequlity = new UIToggle[4];
    /// <summary>
    /// Item widget prefab, loaded lazily by Show and reused for every later page build.
    /// </summary>
    GameObject m_itemasset;
    /// <summary>
    /// True while the prefab load is in flight, so repeated Show calls do not start a second load.
    /// </summary>
    bool m_itemassetLoading;
    ItemType m_pendingType;
    ItemColor m_pendingColor;
    /// <summary>
    /// Snapshot of bag items taken in OpenReBackPanel and TidyRecoverBag; ShowAllItemInReBag reads
    /// this list, not the live dictionary.
    /// </summary>
    List<MiracleItemInfo> items;
    private Transform m_parent1;
    private UIPanel m_scrollPanel1;
    private UIGrid m_grid1;
    UIScrollView m_scrollview1;
    Transform nodeparent;

    Transform m_parent2;
    UIGrid m_grid2;
    UIScrollView m_scrollview2;

    /// <summary>
    /// Widgets built for the current page; each widget's pos is the bag position used as the key
    /// into BagItemsDic.
    /// </summary>
    private List<MiracleUIItemInfo> itemlist = new List<MiracleUIItemInfo>();
    /// <summary>
    /// Marked bag positions; every add is preceded by an IndexOf check, so a position appears at
    /// most once.
    /// </summary>
    private List<UInt32> positions = new List<UInt32>();

    /// <summary>
    /// While on, color selection skips items in the hero's own occupation group and unmarks those
    /// already marked.
    /// </summary>
    UIToggle m_toggleOtherProfess;
    bool tips = true;

    private UILabel notCanSetAutoReback;         // 没有资格设置自动回收
    private GameObject setAutoReback;            // 设置自动回收

    int m_curPage = 0;//当前页面        0 --  装备页面        1 --  材料页面     2  天使装备界面

    /// <summary>
    /// Resolves every widget by a fixed child path and wires the click and change handlers; a path
    /// that is not found makes the following .gameObject or GetComponent call throw a
    /// NullReferenceException.
    /// </summary>
    public void InitComponent()
    {
        if (init)
            return;

        init = true;

        Transform tmpTrans = transform;

        m_close = tmpTrans.FindChild("Bg/BtnClose").gameObject;
        m_confirm = tmpTrans.FindChild("Bg/BtnDecompose").gameObject;
        m_CoinTypeSpr = tmpTrans.FindChild("Bg/Sprite/Coin").GetComponent<UISprite>();
        m_CoinTypeSpr1 = tmpTrans.FindChild("Bg/Sprite_Precent/Coin").GetComponent<UISprite>();
        m_price = tmpTrans.FindChild("Bg/Sprite/Label").GetComponent<UILabel>();
        m_TotalLab = tmpTrans.FindChild("Bg/Sprite_Precent/Label").GetComponent<UILabel>();
        m_parent1 = tmpTrans.FindChild("parent/ScrollView1/grid");
        m_scrollPanel1 = tmpTrans.FindChild("parent/ScrollView1").GetComponent<UIPanel>();
        m_grid1 = m_parent1.GetComponent<UIGrid>();
        m_scrollview1 = tmpTrans.FindChild("parent/ScrollView1").GetComponent<UIScrollView>();
        nodeparent = tmpTrans.FindChild("EquipmentNode");

        m_parent2 = tmpTrans.FindChild("parent/ScrollView2/grid");
        m_grid2 = m_parent2.GetComponent<UIGrid>();
        m_scrollview2 = tmpTrans.FindChild("parent/ScrollView2").GetComponent<UIScrollView>();

        for (int i = 0; i < 3; i++)
        {
            m_toggletypes[i] = tmpTrans.FindChild("Bg/BtnType" + (i + 1)).GetComponent<UIToggle>();
            // Tabs use a click listener, so OnTypeChange runs on every click, including a click on
            // the tab that is already on.
            UIEventListener.Get(m_toggletypes[i].gameObject).onClick = OnTypeChange;
        }
        for (int i = 0; i < 4; i++)
        {
            m_togglequlity[i] = tmpTrans.FindChild("EquipmentNode/BtnQualities" + (i + 1)).GetComponent<UIToggle>();
            // The delegate is bound by method name with the loop index as its one parameter, so
            // OnColorValueChange learns which toggle changed; the name string must match the
            // method.
            EventDelegate eventDelegate = new EventDelegate(this, "OnColorValueChange");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(i);

            m_togglequlity[i].onChange.Add(eventDelegate);
        }

        m_toggleOtherProfess = tmpTrans.FindChild("EquipmentNode/BtnQualities5").GetComponent<UIToggle>();

        EventDelegate eventDelegateOtherPro = new EventDelegate(this, "OnSelectOtherProfess");

        m_toggleOtherProfess.onChange.Add(eventDelegateOtherPro);

        UIEventListener.Get(m_close).onClick = Close;
        UIEventListener.Get(m_confirm).onClick = Confirm;

        notCanSetAutoReback = tmpTrans.FindChild("AutoReback/LabelTips01").GetComponent<UILabel>();
        setAutoReback = tmpTrans.FindChild("AutoReback/BtnReback").gameObject;
        UIEventListener.Get(setAutoReback).onClick = OnChangeAutoReback;
    }

    /// <summary>
    /// Requests the inverse of the current local auto-recover flag.
    /// </summary>
    public void OnChangeAutoReback(GameObject go)
    {
        SendRebackChangeReq(!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.isRebackEquip);
        // Sets the indicator to the inverted value right away, so it shows the requested state
        // before the local flag is read again.
        setAutoReback.transform.Find("Point").gameObject.SetActive(!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.isRebackEquip);
    }

    /// <summary>
    /// Serializes the requested on/off flag into an auto-recover request and sends it.
    /// </summary>
    public void SendRebackChangeReq(bool open)
    {
        CmdItemSetAutoRecoverFlagReq req = new CmdItemSetAutoRecoverFlagReq();
        req.bOpen = open;
        byte[] sendData = Message<ItemSetAutoRecoverFlagReq>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(sendData, true);
        DebugUtil.Log("SendMagicRnhanceChapterReq." + "open " + open);
    }

    /// <summary>
    /// Reacts to the other-profession toggle. Turned on, it unmarks every marked item whose bag
    /// entry belongs to the hero's own occupation group. Turned off, it re-runs each active color
    /// toggle, which marks every unmarked item of that color whatever its group. The price is
    /// recomputed in both cases.
    /// </summary>
    public void OnSelectOtherProfess()
    {
        if (m_toggleOtherProfess.value)
        {
            for (int i = 0; i < itemlist.Count; ++i)
            {
                // Only marked items are checked; unmarked ones need no change.
                if (positions.IndexOf((System.UInt32)itemlist[i].pos) != -1)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((UInt32)itemlist[i].pos))
                    {
                        MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(UInt32)itemlist[i].pos];
                        if (itemInfo != null)
                        {
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupationGroup(itemInfo.infoId))
                            {
                                itemlist[i].UpdateInRebackBagFlag(false);
                                positions.Remove((UInt32)itemlist[i].pos);
                            }
                        }
                        else
                        {
                            DebugUtil.LogError("item is not exits in bag");
                        }
                    }
                    else
                    {
                        DebugUtil.LogError("item is not exits in bag");
                    }
                }
            }
        }
        else
        {
            // The index to color mapping here must stay the same as in OnColorValueChange.
            for (int i = 0; i < m_togglequlity.Length; ++i)
            {
                if (m_togglequlity[i].value)
                {
                    switch (i)
                    {
                        case 0:
                            UpdateToggleState(m_togglequlity[i], ItemColor.ItemColor_White);
                            break;
                        case 1:
                            UpdateToggleState(m_togglequlity[i], ItemColor.ItemColor_Green);
                            break;
                        case 2:
                            UpdateToggleState(m_togglequlity[i], ItemColor.ItemColor_Star_1);
                            break;
                        case 3:
                            UpdateToggleState(m_togglequlity[i], ItemColor.ItemColor_Star_2);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        CalItemPrice();
    }

    /// <summary>
    /// Opens the panel on the equipment page with a fresh bag snapshot.
    /// </summary>
    public void OpenReBackPanel()
    {
        InitComponent();
        // Setting value from code does not raise the tab's click listener, so OnTypeChange is
        // called directly below.
        if (!m_toggletypes[0].value)
        {
            m_toggletypes[0].value = true;
        }

        // The snapshot has to be taken before OnTypeChange, because Show passes items on to
        // ShowAllItemInReBag.
        items = new List<MiracleItemInfo>(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values);

        OnTypeChange(m_toggletypes[0].gameObject);

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        // Brings the panel on screen; Close hides it by moving it to y 5000 instead of
        // deactivating it.
        transform.localPosition = new Vector3(0, 0, -185);

        UpdateRebackState();
    }

    /// <summary>
    /// The auto-recover button is shown only when the hero's VIP info has isReback == 1 and the
    /// hero level is at least the value parsed from const data entry 462. int.Parse throws if that
    /// entry is not an integer. Otherwise a hint is shown that is filled with a VIP id and that
    /// level.
    /// </summary>
    public void UpdateRebackState()
    {
        int canAutoRebackLevel = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(462).constdata);
        int heroLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
        bool canSetAutoReback = (Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.isReback == 1 && heroLevel >= canAutoRebackLevel);

        // 始终获取TVIP最小的VIP次数
        int vip = 0;
        // Takes the id of the first enumerated VIP privilege entry with isReback == 1; it stays 0
        // when none has it.
        foreach (KeyValuePair<int, VipPrivilegeInfo> info in InfoMgr<VipPrivilegeInfo>.Instance.InfoDic)
        {
            if (info.Value.isReback == 1)
            {
                vip = info.Value.id;
                break;
            }
        }

        if (canSetAutoReback == true)
        {
            notCanSetAutoReback.gameObject.SetActive(false);
            setAutoReback.gameObject.SetActive(true);

            bool isRebackEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.isRebackEquip;
            setAutoReback.transform.Find("Point").gameObject.SetActive(isRebackEquip);
        }
        else
        {
            notCanSetAutoReback.gameObject.SetActive(true);
            // Text 6919 is formatted with the VIP id and the required level as its two arguments.
            notCanSetAutoReback.text = Singleton<MiracleLanguageManager>.Instance.GetText(6919, vip, canAutoRebackLevel);
            setAutoReback.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Switches the page for the clicked tab: it clears the color toggles, records the page,
    /// reshapes the grid and rebuilds the widgets, then updates the currency sprite and the owned
    /// total.
    /// </summary>
    public void OnTypeChange(GameObject go)
    {
        ResetColorToggle();
        UIToggle toggle = go.GetComponent<UIToggle>();
        int typeindex = Array.IndexOf(m_toggletypes, toggle);

        // Any GameObject that is not one of the three tab toggles stops the method here, after the
        // color toggles were already cleared.
        if (typeindex == -1)
            return;

        m_curPage = typeindex;

        // The layout and content change only when the clicked tab's toggle is on.
        if (m_toggletypes[typeindex].value)
        {
            switch (typeindex)
            {
                case 0:
                    nodeparent.gameObject.SetActive(true);
                    // The equipment page uses 5 columns and a clip width of 520; the angel page
                    // uses 7 columns and a width of 1000. The clip x, y and height are kept.
                    m_grid1.maxPerLine = 5;
                    m_scrollPanel1.baseClipRegion = new Vector4(m_scrollPanel1.baseClipRegion.x, m_scrollPanel1.baseClipRegion.y, 520, m_scrollPanel1.baseClipRegion.w);
                    m_scrollview2.gameObject.SetActive(false);
                    m_scrollview1.gameObject.SetActive(true);
                    Show(ItemType.ItemType_Equip, ItemColor.ItemColor_White);
                    break;
                case 1:
                    nodeparent.gameObject.SetActive(false);
                    m_scrollview1.gameObject.SetActive(false);
                    m_scrollview2.gameObject.SetActive(true);
                    // ItemType_None sends ShowAllItemInReBag into its non-equipment branch, and
                    // ItemColor_None turns every color toggle off.
                    Show(ItemType.ItemType_None, ItemColor.ItemColor_None);
                    break;
                case 2:
                    nodeparent.gameObject.SetActive(false);
                    m_grid1.maxPerLine = 7;
                    m_scrollPanel1.baseClipRegion = new Vector4(m_scrollPanel1.baseClipRegion.x, m_scrollPanel1.baseClipRegion.y, 1000, m_scrollPanel1.baseClipRegion.w);
                    m_scrollview2.gameObject.SetActive(false);
                    m_scrollview1.gameObject.SetActive(true);
                    Show(ItemType.ItemType_Equip, ItemColor.ItemColor_White);
                    break;
                default:
                    break;
            }
        }

        if (m_curPage == 0 || m_curPage == 1)
        {
            m_CoinTypeSpr.spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem(typeindex == 0 ? 3 : 3);
        }
        else if (m_curPage == 2)
        {
            m_CoinTypeSpr.spriteName = "Currency_TearsOfAngel";
        }

        // The owned-total sprite always mirrors the price sprite.
        m_CoinTypeSpr1.spriteName = m_CoinTypeSpr.spriteName;

        UpdateTotalLab();
    }

    /// <summary>
    /// Destroys the widgets of both grids and rebuilds the current page. When the bag is empty
    /// nothing is rebuilt and itemlist and positions are left as they are.
    /// </summary>
    public void Show(ItemType type, ItemColor color)
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(m_parent1);
        Singleton<ToolHelper>.Instance.DestroyTransChilds(m_parent2);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Count > 0)
        {
            if (null == m_itemasset)
            {
                // The prefab loads once and asynchronously. The latest requested type and color are used
                // when the callback fills the grid, which may be after OnTypeChange has returned.
                m_pendingType = type;
                m_pendingColor = color;
                if (!m_itemassetLoading)
                {
                    // Only the first call starts the load; later calls made before it finishes
                    // only overwrite the pending type and color.
                    m_itemassetLoading = true;
                    MiracleResourceManager.Instance.LoadUIAssetBundle("UIItem", MiracleEnumType.TargetType.ASSET_UIITEM, typeof(GameObject),
                         (asset) =>
                        {
                            m_itemassetLoading = false;
                            m_itemasset = (GameObject)asset;
                            ShowAllItemInReBag(items, m_pendingType, m_pendingColor);
                        });
                }
            }
            else
            {
                ShowAllItemInReBag(items, type, color);
            }
        }
    }
    /// <summary>
    /// Called to refresh after recovery. It re-snapshots the bag, destroys only the widgets of
    /// marked positions, clears the marks, lays out both grids again and resets the price to 0. If
    /// InitComponent never ran, m_grid1 is null and only the old snapshot is cleared.
    /// </summary>
    public void TidyRecoverBag()
    {
        ///保存并获取所有物品，
        if (null != items)
        {
            items.Clear();
        }

        if (null != m_grid1)
        {
            items = new List<MiracleItemInfo>(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values);
            // Marked widgets are collected first, so the destroy loop below never changes itemlist
            // while walking it.
            List<MiracleUIItemInfo> prefabs = itemlist.FindAll(item => positions.IndexOf((UInt32)item.pos) != -1);
            while (prefabs.Count > 0)
            {
                GameObject go = prefabs[0].gameObject;
                Singleton<ToolHelper>.Instance.DestroyGameObject(go, true);
                prefabs.RemoveAt(0);
            }

            // Drops itemlist entries that are null or have pos -1, so later loops do not read
            // them.
            itemlist.RemoveAll(item => null == item || item.pos == -1);

            positions.Clear();
            m_grid1.Reposition();
            m_scrollview1.ResetPosition();
            m_grid2.Reposition();
            m_scrollview2.ResetPosition();
            m_price.text = "0";
            UpdateTotalLab();
        }
    }

    /// <summary>
    /// Pages 0 and 1 show the hero's coin and page 2 shows the bag count of item 114. Any other
    /// page value leaves the label unchanged.
    /// </summary>
    public void UpdateTotalLab()
    {
        if (m_curPage == 0)       // 装备
        {
            m_TotalLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin.ToString();
        }
        else if (m_curPage == 1)      // 材料
        {
            m_TotalLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin.ToString();
        }
        else if (m_curPage == 2)      // 天使装备
        {
            m_TotalLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(114).ToString();
        }
    }

    /// <summary>
    /// Rebuilds itemlist from the given items. Marks and price are cleared first, because the old
    /// widgets no longer match positions. Only items with a known ItemInfo and canSell != 0 are
    /// shown. In equipment mode, type 1 items go to grid 1 when their angle flag fits the page
    /// (page 0 needs isAngleEquip == 0, page 2 needs &gt; 0). In the other mode, every non-type-1
    /// item goes to grid 2.
    /// </summary>
    public void ShowAllItemInReBag(List<MiracleItemInfo> items, ItemType type, ItemColor color)
    {
        itemlist.Clear();
        positions.Clear();
        // positions was just cleared, so this sets the price label to the formatted value of 0.
        CalItemPrice();
        for (int i = 0; i < items.Count; ++i)
        {
            ItemInfo tempItem = InfoMgr<ItemInfo>.Instance.GetInfo(items[i].infoId);

            if (null != tempItem && tempItem.canSell != 0)
            {
                if (type == ItemType.ItemType_Equip)
                {
                    if (tempItem.type == 1)
                    {
                        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(tempItem.itemId);

                        // equipInfo is read without a null check, so every type 1 item needs an
                        // EquipBaseInfo entry.
                        if ((m_curPage == 0 && equipInfo.isAngleEquip == 0) || (m_curPage == 2 && equipInfo.isAngleEquip > 0))
                        {
                            GameObject tempObj = (GameObject)GameObject.Instantiate(m_itemasset);

                            tempObj.transform.parent = m_parent1;
                            tempObj.transform.localPosition = Vector3.zero;
                            tempObj.transform.localScale = Vector3.one;
                            tempObj.transform.localRotation = Quaternion.identity;
                            MiracleUIItemInfo itemInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemInfo>(tempObj);
                            itemInfo.SetItemInfo(items[i]);
                            itemInfo.m_gridType = MiracleEnumType.ItemGridType.Back;
                            itemlist.Add(itemInfo);
                        }
                    }
                }
                else
                {
                    if (tempItem.type != 1)
                    {
                        GameObject tempObj = (GameObject)GameObject.Instantiate(m_itemasset);

                        tempObj.transform.parent = m_parent2;
                        tempObj.transform.localPosition = Vector3.zero;
                        tempObj.transform.localScale = Vector3.one;
                        tempObj.transform.localRotation = Quaternion.identity;
                        MiracleUIItemInfo itemInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemInfo>(tempObj);
                        itemInfo.SetItemInfo(items[i]);
                        itemInfo.m_gridType = MiracleEnumType.ItemGridType.Back;
                        itemlist.Add(itemInfo);
                    }
                }
            }
        }

        // Only the grid that was filled is laid out again and scrolled back to its start.
        if (type == ItemType.ItemType_Equip)
        {
            m_grid1.Reposition();
            m_scrollview1.ResetPosition();
        }
        else
        {
            m_grid2.Reposition();
            m_scrollview2.ResetPosition();
        }



        // Toggle i is switched on only when i == (int)color - 1, so a color value of 1 lights
        // toggle 0 and a value of 4 lights toggle 3.
        if (color == ItemColor.ItemColor_None)
        {
            for (int i = 0; i < m_togglequlity.Length; i++)
            {
                m_togglequlity[i].value = false;
            }
        }
        else
        {
            for (int i = 0; i < m_togglequlity.Length; i++)
            {
                if ((int)color - 1 == i)
                {
                    m_togglequlity[i].value = true;
                }
                else
                {
                    m_togglequlity[i].value = false;
                }
            }
        }
    }

    /// <summary>
    /// Marks every unmarked widget whose item still exists in the bag and whose ItemInfo color
    /// equals itemColor. While the other-profession toggle is on, items in the hero's own
    /// occupation group are skipped. Widgets whose position is gone from the bag are logged and
    /// left unmarked.
    /// </summary>
    public void RebackEquipByType(ItemColor itemColor)
    {
        for (int i = 0; i < itemlist.Count; i++)
        {
            if (positions.IndexOf((UInt32)itemlist[i].pos) == -1)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((UInt32)itemlist[i].pos))
                {
                    MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(UInt32)itemlist[i].pos];
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);

                    if (m_toggleOtherProfess.value)
                    {

                        if (info.color == (int)itemColor && !Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupationGroup(item.infoId)
                            && info.color == (int)itemColor)
                        {
                            itemlist[i].UpdateInRebackBagFlag(true);
                            positions.Add((UInt32)itemlist[i].pos);
                        }
                    }
                    else
                    {
                        if (info.color == (int)itemColor)
                        {
                            itemlist[i].UpdateInRebackBagFlag(true);
                            positions.Add((UInt32)itemlist[i].pos);
                        }
                    }
                }
                else
                {
                    DebugUtil.LogError("item is not exits in bag");
                }
            }
        }
    }

    /// <summary>
    /// Marks the first widget at pos. Nothing happens if pos is already marked or no widget has
    /// that position. If the bag has no entry there, it only logs an error.
    /// </summary>
    public void RebackEquipByPos(UInt32 pos)
    {
        if (positions.IndexOf(pos) == -1)
        {
            for (int i = 0; i < itemlist.Count; i++)
            {
                if ((UInt32)pos == (UInt32)itemlist[i].pos)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((UInt32)itemlist[i].pos))
                    {
                        itemlist[i].UpdateInRebackBagFlag(true);
                        positions.Add((UInt32)itemlist[i].pos);
                    }
                    else
                    {
                        DebugUtil.LogError("item is not exits in bag " + pos);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Unmarks every marked widget of the given color. The occupation filter does not apply here,
    /// so every matching item is released.
    /// </summary>
    public void UnRebackEquipByType(ItemColor itemColor)
    {
        for (int i = 0; i < itemlist.Count; i++)
        {
            if (positions.IndexOf((UInt32)itemlist[i].pos) != -1)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((UInt32)itemlist[i].pos))
                {
                    MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(UInt32)itemlist[i].pos];
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
                    if (info.color == (int)itemColor)
                    {
                        itemlist[i].UpdateInRebackBagFlag(false);
                        positions.Remove((UInt32)itemlist[i].pos);
                    }
                }
                else
                {
                    DebugUtil.LogError("item is not exits in bag");
                }
            }
        }
    }
    /// <summary>
    /// Unmarks the first widget at pos; already unmarked positions and unknown positions are
    /// ignored.
    /// </summary>
    public void UnRebackEquipByPos(UInt32 pos)
    {
        if (positions.IndexOf(pos) != -1)
        {
            for (int i = 0; i < itemlist.Count; i++)
            {
                if ((UInt32)pos == (UInt32)itemlist[i].pos)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((UInt32)itemlist[i].pos))
                    {
                        itemlist[i].UpdateInRebackBagFlag(false);
                        positions.Remove((UInt32)itemlist[i].pos);
                    }
                    else
                    {
                        DebugUtil.LogError("item is not exits in bag " + pos);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Clears the page data and moves the panel off screen; the GameObject stays active.
    /// </summary>
    public void Close(GameObject go)
    {

        ResetRebackData();

        transform.localPosition = new Vector3(0, 5000, -185);
    }

    /// <summary>
    /// With nothing marked, it shows error text 5270. Otherwise it asks for a second confirmation
    /// only when the prompt has not been suppressed and a Star_2 item is marked.
    /// </summary>
    public void Confirm(GameObject go)
    {
        if (positions.Count > 0)
        {
            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIRebackBag") && HasRareItem())
            {
                SecondComfirm();
            }
            else
            {
                ConfrimRecover();
            }
        }
        else
        {
            string tip = Singleton<MiracleLanguageManager>.Instance.GetText(5270);
            MiracleUIManager.Instance.OpenErrorTips(tip, true);
        }
    }

    public void SecondComfirm()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) =>
        {
            string content = Singleton<MiracleLanguageManager>.Instance.GetText(517);
            // The key passed here is the same key that Confirm looks up in twiceTipsHashSet, so it
            // ties this box to that check.
            confirm.ShowBox(content, ConfrimRecover, null, true, "MiracleUIRebackBag");
        }
        );
    }

    public void NoticChange(bool tip)
    {
        tips = tip;
    }

    /// <summary>
    /// On the angel page, item ids and positions are copied now into locals that the closure
    /// captures, and they are sent only after the player accepts text 6803. The other pages send at
    /// once.
    /// </summary>
    public void ConfrimRecover()
    {
        if (m_curPage == 2)
        {
            List<ulong> itemID = new List<ulong>();
            List<uint> pos = new List<uint>();

            for (int i = 0; i < positions.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(positions[i]))
                {
                    MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[positions[i]];
                    itemID.Add(item.itemId);
                    pos.Add(positions[i]);
                }
            }

            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                string tip = Singleton<MiracleLanguageManager>.Instance.GetText(6803);
                box.ShowBox(tip, () =>
                {
                    OnCmdItemArchangelEquipRecoverReq(itemID, pos);
                });
            }
            );
        }
        else
        {
            OnCmdItemEquipRecoverReq();
        }
    }

    /// <summary>
    /// itemID and pos are parallel lists read at the same index. Each position is checked again at
    /// send time, so an item that left the bag while the box was open is skipped.
    /// </summary>
    public void OnCmdItemArchangelEquipRecoverReq(List<UInt64> itemID, List<UInt32> pos)
    {
        CmdItemArchangelEquipRecoverReq req = new CmdItemArchangelEquipRecoverReq();

        for (int i = 0; i < itemID.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(pos[i]))
            {
                MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[pos[i]];

                req.itemIds.Add(itemID[i]);
                req.poses.Add(pos[i]);
            }
        }
        byte[] sendData = Message<ItemArchangelEquipRecoverReqMessage>.Instance.GetData(req);

        Net.NetClient.Instance.SendData(sendData, true);
    }

    /// <summary>
    /// Sends the item id and position of every marked position that still exists in the bag, in
    /// marking order.
    /// </summary>
    public void OnCmdItemEquipRecoverReq()
    {
        CmdItemEquipRecoverReq req = new CmdItemEquipRecoverReq();

        for (int i = 0; i < positions.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(positions[i]))
            {
                MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[positions[i]];

                req.itemIds.Add(item.itemId);
                req.poses.Add(positions[i]);
            }
        }
        byte[] sendData = Message<ItemRebackMessage>.Instance.GetData(req);

        Net.NetClient.Instance.SendData(sendData, true);
    }

    /// <summary>
    /// Returns true if any marked item still in the bag has color Star_2. An empty selection
    /// returns false.
    /// </summary>
    public bool HasRareItem()
    {
        bool res = false;
        if (positions.Count > 0)
        {
            for (int i = 0; i < positions.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(positions[i]))
                {
                    MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[positions[i]];
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);

                    if (itemInfo.color == (int)ItemColor.ItemColor_Star_2)
                    {
                        res = true;
                    }
                }
            }
        }
        return res;
    }

    /// <summary>
    /// Turns off only the color toggles that are on.
    /// </summary>
    public void ResetColorToggle()
    {
        for (int i = 0; i < m_togglequlity.Length; i++)
        {
            if (m_togglequlity[i].value)
            {
                m_togglequlity[i].value = false;
            }
        }
    }


    /// <summary>
    /// Clears the widget list, the snapshot and the price, destroys grid 1's children and turns the
    /// color toggles off. It then switches the first tab back on.
    /// </summary>
    public void ResetRebackData()
    {
        itemlist.Clear();
        items.Clear();
        m_price.text = "0";
        UpdateTotalLab();
        Singleton<ToolHelper>.Instance.DestroyTransChilds(m_parent1);
        for (int i = 0; i < m_togglequlity.Length; i++)
        {
            if (m_togglequlity[i].value)
            {
                m_togglequlity[i].value = false;
            }
        }
        for (int i = 0; i < m_toggletypes.Length; i++)
        {
            m_toggletypes[0].value = true;
        }
    }

    /// <summary>
    /// idx is the loop index bound in InitComponent. Indices outside 0..3 change no marks, but the
    /// price is still recomputed.
    /// </summary>
    public void OnColorValueChange(int idx)
    {
        switch (idx)
        {
            case 0:
                UpdateToggleState(m_togglequlity[idx], ItemColor.ItemColor_White);
                break;
            case 1:
                UpdateToggleState(m_togglequlity[idx], ItemColor.ItemColor_Green);
                break;
            case 2:
                UpdateToggleState(m_togglequlity[idx], ItemColor.ItemColor_Star_1);
                break;
            case 3:
                UpdateToggleState(m_togglequlity[idx], ItemColor.ItemColor_Star_2);
                break;
        }

        CalItemPrice();
    }

    /// <summary>
    /// A toggle that is on marks every item of its color, and a toggle that is off releases them.
    /// </summary>
    public void UpdateToggleState(UIToggle toggle, ItemColor color)
    {
        if (toggle.value == true)
        {
            RebackEquipByType(color);
        }
        else
        {
            UnRebackEquipByType(color);
        }
    }

    /// <summary>
    /// Flips the mark of a single bag position and then updates the price.
    /// </summary>
    public void RebackOrRelease(UInt32 pos)
    {
        if (positions.IndexOf(pos) == -1)
        {
            RebackEquipByPos(pos);
        }
        else
        {
            UnRebackEquipByPos(pos);
        }

        CalItemPrice();
    }

    /// <summary>
    /// Sums the return value of the marked items still in the bag. Pages 0 and 1 use sellprice ×
    /// count, and page 2 uses the AngleEquipInfo recoverCount × count. For example, marks of 3
    /// items at 50 and 1 item at 20 give 170. The limit is checked after each addition: once the
    /// sum passes MaxCoin it is set to MaxCoin, shown, and the loop stops.
    /// </summary>
    public void CalItemPrice()
    {
        UInt32 price = 0;
        for (int i = 0; i < positions.Count; ++i)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(positions[i]))
            {
                MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[positions[i]];
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);

                if (m_curPage == 0)         // 装备
                {
                    price += (UInt32)info.sellprice * item.count;
                }
                else if (m_curPage == 1)         // 材料
                {
                    price += (UInt32)info.sellprice * item.count;
                }
                else if (m_curPage == 2)         // 天使装备
                {
                    AngleEquipInfo angleEquipInfo = InfoMgr<AngleEquipInfo>.Instance.GetInfo(item.infoId);
                    price += (UInt32)angleEquipInfo.recoverCount * item.count;
                }

                if (price > MiracleGameManager.Instance.MaxCoin)
                {
                    price = MiracleGameManager.Instance.MaxCoin;

                    // The amount is always formatted with ToolHelper's coinItemId, whichever page
                    // is active.
                    m_price.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, price);

                    return;
                }
            }
        }

        m_price.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, price);
    }
}
