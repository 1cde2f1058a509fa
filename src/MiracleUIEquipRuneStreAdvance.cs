/*
 * Drives a Unity panel for upgrading a rune item: the player picks a target rune from a bag list,
 * two material items fill the other slots, and a confirm button plays an effect and then sends a
 * step-up request. Init caches child widgets once, ShowMenu resets the selection, and every
 * selection change runs the same refresh trio of UpdateCancleBtn, UpdateItemDataInfo and
 * UpdateItemList. The three selection fields are the shared state that every refresh, click
 * handler and SendMsg read. Slot index 0 is the target, shown in MaterialFrame01, and indexes 1
 * and 2 are materials in MaterialFrame02 and MaterialFrame03. NewEquipFrame previews the item
 * named by the target's RuneInfo.stepUpId. The canOperate flag on the parent strength manager
 * locks all clicks between confirming and RefineSuc.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

/// <summary>
/// 功能:符文界面强化界面
/// </summary> 
public class MiracleUIEquipRuneStreAdvance : MonoBehaviour
{
    #region  界面组件定义
    /// <summary>
    /// Grid that the list cells are parented under; its parent must carry the UIScrollView that
    /// UpdateItemList resets.
    /// </summary>
    private UIGrid                                  itemTransParent;        //列表
    private GameObject                              itemPre;                //物品cell
    private UISprite                                newItemBgSpr;           //新装备边框
    private UISprite                                newItemIconSpr;         //升阶后的道具图标
    private GameObject                              newEquipObj;            //升阶后装备
    /// <summary>
    /// Indexed by slot: 0 is the target, and 1 and 2 are the two materials, matching
    /// MaterialFrame01 to MaterialFrame03.
    /// </summary>
    private UISprite[]                              itemIconSpr;            //前三个道具图标
    /// <summary>
    /// Stars of the target slot (MaterialFrame01); m_starsStr1 and m_starsStr2 below belong to the
    /// two material slots and m_starsStr3 to the preview frame.
    /// </summary>
    private GameObject[] m_starsStr;          //底部的升阶星星
    private GameObject[] m_starsStr1;          //底部的升阶星星
    private GameObject[] m_starsStr2;          //底部的升阶星星
    private GameObject[] m_starsStr3;          //底部的升阶星星
    private UISprite[] itemColorSpr; //物品颜色品质显示
    private UISprite[] itemMarcketCdSpr; //上架时间
    private UISprite[] itemBindSpr; //是否绑定
    /// <summary>
    /// Null means the slot is empty; UpdateItemDataInfo, UpdateCancleBtn and UpdateMarckCdTimeObj
    /// all branch on these three fields.
    /// </summary>
    public MiracleItemInfo                          selectItem;             //升阶目标
    /// <summary>
    /// May reference the same object as selectItem when the target stack holds two or more items
    /// (see GetSelectData).
    /// </summary>
    public MiracleItemInfo                          selectSacrificeItem1;   //素材1
    public MiracleItemInfo                          selectSacrificeItem2;   //素材2
    /// <summary>
    /// Pool of list cells reused by index across refreshes; cells beyond the current data count are
    /// hidden, never destroyed.
    /// </summary>
    private List<MiracleUIEquipStreRuneItem>        ItemList = new List<MiracleUIEquipStreRuneItem>();
    [HideInInspector]
    public List<int>                                refineList = new List<int>();               //可用道具id
    private GameObject[]                            cancaleSelectObjStr;    //取消选择按钮s
    /// <summary>
    /// When true, the confirm button is hidden for a selected target and a confirm click only shows
    /// text 90001704.
    /// </summary>
    private bool                                    upperTop;               //是否10阶      
    private GameObject                              tipsNotSacrificeObj;    //没有素材tips
    private GameObject                              confirmAdvanceBtn;      //确认升阶按钮
    private GameObject                              haveMarkCdTipsObj;      //提示宝石在市场冷却中
    private GameObject                              markCdObj;              //市场冷却时间
    private GameObject                              occCantTips;            //职业不可升阶tips
    private GameObject                              powerCantTips;          //战力不足tips
    /// <summary>
    /// Owner two levels up; its canOperate flag is checked by every click handler here.
    /// </summary>
    private MiracleUIEquipItemStrengthManager       streManager;
    private GameObject                              m_infoTipsObj;
    private GameObject                              m_infoTipsObj1;
    private GameObject                              m_infoTipsObj2;
    #endregion
    #region  Init and RefreshUI
    /// <summary>
    /// Guards Init so repeated ShowMenu calls do not re-find children or stack extra listeners.
    /// </summary>
    private bool hasInit = false;
    #region 初始化
    public void Init()
    {
        if (hasInit) return;
        Transform tf = this.transform;
        // Find returns null for a missing path, so the following .gameObject or GetComponent call
        // would throw if the prefab layout changes.
        itemTransParent                     = tf.Find("ItemList/Grid").gameObject.GetComponent<UIGrid>();
        newEquipObj                         = tf.Find("NewEquipFrame").gameObject;
        markCdObj                           = tf.Find("NewEquipFrame/TimeLock").gameObject;
        occCantTips                         = tf.FindChild("NewEquipFrame/UI_Quality/Tips02").gameObject;
        powerCantTips                       = tf.FindChild("NewEquipFrame/UI_Quality/Tips01").gameObject;
        newItemBgSpr                        = tf.Find("NewEquipFrame/UI_Quality")       .GetComponent<UISprite>();
        newItemIconSpr                      = tf.Find("NewEquipFrame/EquiplIcon")       .GetComponent<UISprite>();
        // The preview icon shares this handler with the three slot icons; the handler tells them
        // apart by the parent's name.
        UIEventListener.Get(newItemIconSpr.gameObject).onClick = OnClickShowItemDetial;//显示物品Detail
        int num                             = 3;
        itemIconSpr                         = new UISprite[num];
        itemColorSpr                        = new UISprite[num];
        itemMarcketCdSpr                    = new UISprite[num];
        itemBindSpr                         = new UISprite[num];
        for (int i = 0; i < num; i++)
        {
            // Loop index i maps to the child "MaterialFrame0" + (i+1), e.g. i = 2 gives
            // MaterialFrame03.
            itemIconSpr[i]                  = (tf.Find("MaterialFrame0" + (i + 1).ToString() + "/MaterialIcon")).GetComponent<UISprite>();
            itemColorSpr[i] = (tf.Find("MaterialFrame0" + (i + 1).ToString() + "/UI_Quality")).GetComponent<UISprite>();
            itemMarcketCdSpr[i] = (tf.Find("MaterialFrame0" + (i + 1).ToString() + "/TimeLock")).GetComponent<UISprite>();
            // The GameObjects are switched on once here; afterwards visibility is driven through
            // the sprite's enabled flag by ControlSprShow.
            itemMarcketCdSpr[i].gameObject.SetActive(true);
            itemBindSpr[i] = (tf.Find("MaterialFrame0" + (i + 1).ToString() + "/UI_BindingMark")).GetComponent<UISprite>();
            itemBindSpr[i].gameObject.SetActive(true);
            UIEventListener.Get(itemIconSpr[i].gameObject).onClick = OnClickShowItemDetial;//显示物品Detail
        }
        m_starsStr3                 = new GameObject[3];
        m_starsStr3[0]              = tf.Find("NewEquipFrame/Star/Star01").gameObject;
        m_starsStr3[1]              = tf.Find("NewEquipFrame/Star/Star02").gameObject;
        m_starsStr3[2]              = tf.Find("NewEquipFrame/Star/Star03").gameObject;

        m_starsStr              = new GameObject[3];
        m_starsStr[0]           = tf.Find("MaterialFrame01/Star/Star01").gameObject;
        m_starsStr[1]           = tf.Find("MaterialFrame01/Star/Star02").gameObject;
        m_starsStr[2]           = tf.Find("MaterialFrame01/Star/Star03").gameObject;

        m_starsStr1              = new GameObject[3];
        m_starsStr1[0]           = tf.Find("MaterialFrame02/Star/Star01").gameObject;
        m_starsStr1[1]           = tf.Find("MaterialFrame02/Star/Star02").gameObject;
        m_starsStr1[2]           = tf.Find("MaterialFrame02/Star/Star03").gameObject;

        m_starsStr2              = new GameObject[3];
        m_starsStr2[0]           = tf.Find("MaterialFrame03/Star/Star01").gameObject;
        m_starsStr2[1]           = tf.Find("MaterialFrame03/Star/Star02").gameObject;
        m_starsStr2[2]           = tf.Find("MaterialFrame03/Star/Star03").gameObject;

        tipsNotSacrificeObj         = tf.Find("UnEngoughTipsLab").gameObject;
        cancaleSelectObjStr         = new GameObject[num];
        for (int i = 0; i < num; i++)
        {
            cancaleSelectObjStr[i]  = tf.Find("MaterialFrame0" + (i + 1).ToString() + "/UI_DeleteBtn").gameObject;
            UIEventListener.Get(cancaleSelectObjStr[i]).onClick = OnClickCancleSelect;//取消选择按钮
            // Cancel buttons start hidden and are shown only by UpdateCancleBtn once their slot
            // holds an item.
            cancaleSelectObjStr[i].SetActive(false);
        }
        confirmAdvanceBtn           = tf.Find("UI_Btn01").gameObject;
        UIEventListener.Get(confirmAdvanceBtn).onClick = OnClickConfirmOperate;   

        haveMarkCdTipsObj           = tf.Find("NewEquipFrame/Label_Tips02").gameObject;
        // Fetched from the grandparent transform, so this panel must sit exactly two levels under
        // the strength manager.
        streManager                 = tf.parent.parent.GetComponent<MiracleUIEquipItemStrengthManager>();

        hasInit = true;

    }
    #endregion
    /// <summary>
    /// 更新星星信息
    /// </summary>
    /// <param name="stars"></param>
    /// <param name="starNum"></param>
    public void UpdateStarInfo(GameObject[] stars,int starNum)
    {
            // Activates the first starNum objects and deactivates the rest, calling SetActive only
            // when the state differs; e.g. three stars with starNum 2 leaves Star01 and Star02 on
            // and Star03 off, while 0 hides all of them and any value of 3 or more shows all
            // three.
            for (int i = 0; i < stars.Length; i++)
            {
                if (i < starNum)
                {
                    if (!stars[i].activeSelf)
                    {
                        stars[i].SetActive(true);
                    }
                }
                else
                {
                    if (stars[i].activeSelf)
                    {
                        stars[i].SetActive(false);
                    }
                }
            }
    }
    #region 显示界面菜单
    /// <summary>
    /// 显示界面菜单
    /// </summary>
    public void ShowMenu()
    {
        // Init must run first because all later calls use the cached widgets.
        Init();
        selectItem                  = null;
        selectSacrificeItem1        = null;
        selectSacrificeItem2        = null;
        // The list is rebuilt before the slot display so cells do not keep a selected mark from a
        // previous session.
        UpdateItemList();               //物品列表
        UpdateItemDataInfo();           //升阶界面层
    }
    #endregion
    /// <summary>
    /// 控制sprite 显示隐藏
    /// </summary>
    /// <param name="spr"></param>
    /// <param name="isShow"></param>
    public void ControlSprShow(UISprite spr,bool isShow)
    {
        // Writes enabled only when it differs from the requested state.
        if (isShow != spr.enabled)
        {
            spr.enabled = isShow;
        }
    }

    /// <summary>
    /// 点击隐藏Tips
    /// </summary>
    /// <param name="go"></param>
    public void OnClickHidenTips(GameObject go)
    {
    }
    #region 更新物品数据信息
    /// <summary>
    /// 更新物品信息
    /// </summary>
    public void UpdateItemDataInfo()
    {
        // Material slot 1: empty hides icon, quality frame, time lock and bind mark and clears its
        // stars; filled looks up ItemInfo by infoId for stars, color and icon.
        if (selectSacrificeItem1 == null)
        {
            ControlSprShow(itemIconSpr[1],false);
            ControlSprShow(itemColorSpr[1], false);
            ControlSprShow(itemMarcketCdSpr[1], false);
            ControlSprShow(itemBindSpr[1], false);
            UpdateStarInfo(m_starsStr1,0);
        }
        else
        {
            ControlSprShow(itemIconSpr[1],true);
            ControlSprShow(itemColorSpr[1], true);
            ItemInfo itemInfo           = InfoMgr<ItemInfo>.Instance.GetInfo(selectSacrificeItem1.infoId);
            UpdateStarInfo(m_starsStr1,itemInfo.starNum);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, itemColorSpr[1], null);
            itemIconSpr[1].spriteName   = itemInfo.icon;
            // The time lock shows while MiracleTime reports the item's marketCDEnd as still
            // pending; the bind mark follows isBind.
            ControlSprShow(itemMarcketCdSpr[1], Singleton<MiracleTime>.Instance.IsHaveMarcketTime(selectSacrificeItem1.marketCDEnd));
            ControlSprShow(itemBindSpr[1], selectSacrificeItem1.isBind);
        }

        // Material slot 2 repeats the same steps for selectSacrificeItem2 on index 2 and
        // m_starsStr2.
        if (selectSacrificeItem2 == null)
        {
            ControlSprShow(itemIconSpr[2],false);
            ControlSprShow(itemColorSpr[2], false);
            ControlSprShow(itemMarcketCdSpr[2], false);
            ControlSprShow(itemBindSpr[2], false);
            UpdateStarInfo(m_starsStr2,0);
        }
        else
        {
            ControlSprShow(itemIconSpr[2],true);
            ControlSprShow(itemColorSpr[2], true);
            ItemInfo itemInfo           = InfoMgr<ItemInfo>.Instance.GetInfo(selectSacrificeItem2.infoId);
            UpdateStarInfo(m_starsStr2,itemInfo.starNum);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, itemColorSpr[2], null);
            itemIconSpr[2].spriteName   = itemInfo.icon;
            ControlSprShow(itemMarcketCdSpr[2], Singleton<MiracleTime>.Instance.IsHaveMarcketTime(selectSacrificeItem2.marketCDEnd));
            ControlSprShow(itemBindSpr[2], selectSacrificeItem2.isBind);
        }
        
        // With no target, the preview frame is hidden and the confirm button is forced visible, so
        // a click reaches OnClickConfirmOperate and shows the "nothing selected" tips.
        if (selectItem == null)
        {
            ControlSprShow(itemIconSpr[0],false);
            ControlSprShow(itemColorSpr[0], false);
            ControlSprShow(itemMarcketCdSpr[0], false);
            ControlSprShow(itemBindSpr[0], false);
            UpdateStarInfo(m_starsStr,0);
            UpdateStarInfo(m_starsStr3,0);

            if (!confirmAdvanceBtn.activeSelf)  confirmAdvanceBtn.SetActive(true);
            if (newEquipObj.activeSelf)         newEquipObj.SetActive(false);
        }
        else
        {
            if (!newEquipObj.activeSelf) newEquipObj.SetActive(true);
            ControlSprShow(itemIconSpr[0],true);
            ControlSprShow(itemColorSpr[0], true);
            ControlSprShow(itemBindSpr[0], selectItem.isBind);
            ControlSprShow(itemMarcketCdSpr[0], Singleton<MiracleTime>.Instance.IsHaveMarcketTime(selectItem.marketCDEnd));
            ItemInfo itemInfo                               = InfoMgr<ItemInfo>.Instance.GetInfo(selectItem.infoId);
            UpdateStarInfo(m_starsStr,itemInfo.starNum);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, itemColorSpr[0], null);
            itemIconSpr[0].spriteName                       = itemInfo.icon;
            // The preview needs a RuneInfo for the target's infoId and an ItemInfo for its
            // stepUpId; the list filter in UpdateItemList only offers items with a RuneInfo and a
            // stepUpId above zero.
            RuneInfo runeInfo                               = InfoMgr<RuneInfo>.Instance.GetInfo(selectItem.infoId);
            ItemInfo newItemInfo                            = InfoMgr<ItemInfo>.Instance.GetInfo(runeInfo.stepUpId);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(newItemInfo.color, newItemBgSpr, null);
            UpdateStarInfo(m_starsStr3,newItemInfo.starNum);
            newItemIconSpr.spriteName                       = newItemInfo.icon;
            // Both failure tips under the preview quality frame are reset to hidden each time a
            // target is shown.
            confirmAdvanceBtn.SetActive(!upperTop);
            powerCantTips.SetActive(false);
            occCantTips.SetActive(false);

        }
        // These follow-ups read the same three selection fields, so they run after the slots are
        // drawn.
        UpdateMarckCdTimeObj();
        UpdateCancleBtn();
        UpdateLightParticle();
    }
    #endregion
    /// <summary>
    /// 更新上架时间
    /// </summary>
    public void UpdateMarckCdTimeObj()
    {
        // True if any selected item's marketCDEnd is later than CurServerTime; each check is
        // skipped once an earlier slot has already set it.
        bool haveMarckCd = false;
        bool isBind = false;
        if (selectSacrificeItem1 != null)
        {
            haveMarckCd = selectSacrificeItem1.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime;
            DebugUtil.Log("selectSacrificeItem1 haveMarckCd"+ haveMarckCd);
            if (selectSacrificeItem1.isBind) isBind = true;
        }
       
        if (selectSacrificeItem2 != null)
        {
            if (!haveMarckCd)
            {
                haveMarckCd = selectSacrificeItem2.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime;
                DebugUtil.Log("selectSacrificeItem2 haveMarckCd" + haveMarckCd);
            }
            if (!isBind && selectSacrificeItem2.isBind) isBind = true;
        }

        if (selectItem != null)
        {
            if (!haveMarckCd)
            {
                haveMarckCd = selectItem.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime;
                DebugUtil.Log("haveMarckCd" + haveMarckCd);
            }
            if (!isBind && selectItem.isBind) isBind = true;
        }

        // The panel-level warning label and the preview's time lock are toggled together from the
        // one flag.
        haveMarkCdTipsObj.gameObject.SetActive(haveMarckCd);
        markCdObj.SetActive(haveMarckCd);
    }

    #region 更新物品列表
    /// <summary>
    /// 更新物品列表
    /// </summary>
    public void UpdateItemList()
    {
        // Candidates are built fresh from the bag on each call, so counts and items reflect the
        // current backpack.
        List<MiracleItemInfo> ItemData = new List<MiracleItemInfo>();
        int itemType = 11;
        int itemColor = 4;
        foreach (MiracleItemInfo data in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
        {
            ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(data.infoId);
            // Keeps only items whose ItemInfo.type equals 11 and whose color is at least 4, and
            // then only those whose RuneInfo exists with a stepUpId above zero, so every listed
            // item has an upgrade result.
            if (tempItemInfo.type == itemType && tempItemInfo.color >= itemColor)
            {
                RuneInfo info                                   = InfoMgr<RuneInfo>.Instance.GetInfo(data.infoId);
                if (info != null && info.stepUpId > 0)
                {
                    // Copies the static sortId onto the bag entry before SotrItemList orders the
                    // list.
                    data.sortId                                 = tempItemInfo.sortId;
                    ItemData.Add(data);
                }
            }
        }
        Singleton<MiracleTradeData>.Instance.SotrItemList(ref ItemData);

        // An empty result shows the "no material" label; a non-empty one hides it.
        if (ItemData.Count == 0)
        {
            if (!tipsNotSacrificeObj.activeSelf)
            {
                tipsNotSacrificeObj.SetActive(true);
            }
        }
        else
        {
            if (tipsNotSacrificeObj.activeSelf)
            {
                tipsNotSacrificeObj.SetActive(false);
            }
        }

        // The cell prefab loads asynchronously, so the cells update in this callback and ItemData
        // is captured by the lambda.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_EquipEnhanceStreRuneItem", MiracleEnumType.TargetType.CELL, typeof(GameObject),
            asset =>
            {
                itemPre = (GameObject)asset;
                MiracleUIEquipStreRuneItem temp;
                for (int i = 0; i < ItemData.Count; i++)
                {
                    bool isSelect = false;
                    // A cell is marked selected if its itemId matches the target or either
                    // material slot.
                    if((selectItem != null && selectItem.itemId == ItemData[i].itemId) ||
                       (selectSacrificeItem1 != null && selectSacrificeItem1.itemId == ItemData[i].itemId) ||
                       (selectSacrificeItem2 != null && selectSacrificeItem2.itemId == ItemData[i].itemId))
                    {
                        isSelect = true;
                    }
                    
                    // Cells with index below the pool size are re-activated and re-initialised
                    // with the new data; only indexes past the pool create new instances.
                    if (ItemList.Count > i)
                    {
                        if (!ItemList[i].gameObject.activeSelf)
                        {
                            ItemList[i].gameObject.SetActive(true);
                        }
                    }
                    if (i < ItemList.Count)
                    {
                        // Each cell receives GetSelectData as its click callback, which is how a
                        // list click becomes a target selection.
                        ItemList[i].InitItem(ItemData[i],GetSelectData,2, isSelect);
                        {
                            ItemList[i].gameObject.name = i.ToString();
                        }
                    }
                    else
                    {
                        // New cells are parented to the grid and scaled to one, then named by
                        // index like the reused ones.
                        GameObject cellpre                          = MiracleResourceManager.Instance.Instantiate(itemPre, "UI_EquipEnhanceStreRuneItem");
                        cellpre.transform.parent                    = itemTransParent.transform;
                        cellpre.transform.localScale                = Vector3.one;
                        cellpre.name                                = i.ToString();
                        temp                                        = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipStreRuneItem>(cellpre);
                        temp.InitItem(ItemData[i], GetSelectData, 2,isSelect);
                        ItemList.Add(temp);
                    }
                }
                // Surplus pooled cells are hidden; e.g. a pool of 8 with 5 items hides cells 5 to
                // 7.
                int more                                            = ItemList.Count - ItemData.Count;
                if (more > 0)
                {
                    for (int i = ItemData.Count; i < ItemData.Count + more; i++)
                    {
                        ItemList[i].gameObject.SetActive(false);
                    }
                }
                // The grid and scroll view are reset only when no target is selected, so picking
                // or changing materials leaves the scroll position as it was.
                if (selectItem == null)
                {
                    itemTransParent.repositionNow                   = true;
                    itemTransParent.Reposition();
                    itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
                }
            });
    }
    #endregion
    #region 点击获取物品
    /// <summary>
    /// 点击获取物品
    /// </summary>

    public void GetSelectData(MiracleItemInfo select)
    {   
        // Ignored while the upgrade effect is playing.
        if (!streManager.canOperate)
        {
            return;
        }
        bool is_use                                         = false;
        if (is_use)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6926), true, false);
        }
        else
        {
            // Choosing a target always clears both material slots before refilling them
            // automatically.
            this.selectItem                                 = select;
            selectSacrificeItem1                            = null;
            selectSacrificeItem2                            = null;
            List<MiracleItemInfo> can_select                = new List<MiracleItemInfo>();
            RuneInfo info                                   = InfoMgr<RuneInfo>.Instance.GetInfo(selectItem.infoId);
            refineList.Clear();
            // stepUpCostId is a '#'-separated list of item info ids; empty pieces, such as one
            // left by a trailing '#', are skipped, and a non-numeric piece makes int.Parse throw.
            string[] arr                                    = info.stepUpCostId.Split('#');
            for (int i = 0; i < arr.Length; i++)
            {
                if (!string.IsNullOrEmpty(arr[i]))
                {
                    refineList.Add(int.Parse(arr[i]));
                }
            }
            // Every bag entry whose infoId is a listed cost becomes a candidate material.
            foreach (MiracleItemInfo data in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
            {
                if (refineList.Contains(data.infoId))
                {
                    can_select.Add(data);
                }
            }
            // A target stack can supply its own materials: a count of 3 or more fills both slots
            // with the target itself and lowers the target cell's count twice; a count of 2 fills
            // slot 1 and removes the target from the candidates; any other count only removes it.
            if (selectItem.count >= 3)
            {
                selectSacrificeItem1                        = selectItem;
                selectSacrificeItem2                        = selectItem;
                UpdateItemDateInfo(selectItem.itemId, false);
                UpdateItemDateInfo(selectItem.itemId, false);
            }
            else if (selectItem.count == 2)
            {
                selectSacrificeItem1                        = selectItem;
                UpdateItemDateInfo(selectItem.itemId, false);
                can_select.Remove(selectItem);
            }
            else
            {
                can_select.Remove(selectItem);
            }
            if (can_select.Count > 0)
            {
                // Candidates are sorted by score ascending, so the lowest-scored stacks are used
                // first.
                can_select.Sort((MiracleItemInfo itemA, MiracleItemInfo itemB) => { return (int)(itemA.score - itemB.score); });
                // A stack with a count of 1 is removed once used, so slot 2 takes the next
                // candidate; a larger stack stays at index 0 and can fill slot 2 as well, with its
                // cell count lowered each time. For example, with A (count 1, score 10) and B
                // (count 5, score 20), slot 1 gets A and slot 2 gets B.
                if (selectSacrificeItem1 == null && can_select[0].count >= 1)
                {
                    selectSacrificeItem1                    = can_select[0];
                    if (can_select[0].count == 1)
                    {
                        can_select.Remove(selectSacrificeItem1);
                    }
                    else
                    {
                        UpdateItemDateInfo(can_select[0].itemId, false);
                    }
                }
                if (selectSacrificeItem2 == null && can_select.Count > 0 && can_select[0].count >= 1)
                {
                    selectSacrificeItem2                    = can_select[0];
                    if (can_select[0].count == 1)
                    {
                        can_select.Remove(selectSacrificeItem2);
                    }
                    else
                    {
                        UpdateItemDateInfo(can_select[0].itemId, false);
                    }
                }
               
            }
            // The same refresh order used elsewhere: cancel buttons, slot display, then list.
            UpdateCancleBtn();
            UpdateItemDataInfo();
            UpdateItemList();
        }
    }
    #endregion
    /// <summary>
    /// 更新道具数据
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="isAdd"></param>
    public void UpdateItemDateInfo(ulong itemId, bool isAdd)
    {
        // Only the first cell with this itemId is updated; isAdd is passed to that cell's
        // UpdateCount.
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].itemInfo != null && ItemList[i].itemInfo.itemId == itemId)
            {
                ItemList[i].UpdateCount(isAdd);
                return;
            }
        }
    }
    /// <summary>
    /// 点击取消选择按钮
    /// </summary>
    public void OnClickCancleSelect(GameObject go)
    {
        if (!streManager.canOperate)
        {
            DebugUtil.Log("特效播放中 不让操作");
            return;
        }
        bool cancleNormal = true;
        bool add1 = true;
        // The button's parent name picks the slot: MaterialFrame02 clears material 1,
        // MaterialFrame03 clears material 2, and any other parent clears the target together with
        // both materials. Comparison ignores case.
        if (go.transform.parent.name.Equals("MaterialFrame02", System.StringComparison.CurrentCultureIgnoreCase))
        {
            cancleNormal = false;
        }
        else if (go.transform.parent.name.Equals("MaterialFrame03", System.StringComparison.CurrentCultureIgnoreCase))
        {
            cancleNormal = false;
            add1 = false;
        }
        //普通
        if (cancleNormal)
        {
            selectItem                              = null;
            selectSacrificeItem1                    = null;
            selectSacrificeItem2                    = null;
        }
        else
        {
            if (add1)
            {
                selectSacrificeItem1                = null;
            }
            else
            {
                selectSacrificeItem2                = null;
            }
        }
        
        UpdateItemDataInfo();
        UpdateItemList();
    }
    /// <summary>
    /// 点击确认升阶按钮
    /// </summary>
    public void OnClickConfirmOperate(GameObject go)
    {
        // The checks run in order: operation lock, no target, upperTop, missing material 1,
        // missing material 2, bind prompt, cooldown prompt, then the upgrade itself.
        if (!streManager.canOperate)
        {
            DebugUtil.Log("特效播放中 不让操作");
            return;
        }
        if (selectItem != null)
        {
            if (upperTop)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001704), true, false);
            }else if (selectSacrificeItem1 == null)
            {
                // refineList[0] is the first cost id parsed when the target was chosen; the
                // item-need box for it gets a callback that opens the synthesis UI.
                ItemInfo itemInfo                               = InfoMgr<ItemInfo>.Instance.GetInfo(refineList[0]);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIEquipEnhanceStrength, () =>{
                    MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UISynthesis);
                },true);
            }else if (selectSacrificeItem2 == null)
            {
                ItemInfo itemInfo                               = InfoMgr<ItemInfo>.Instance.GetInfo(refineList[0]);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIEquipEnhanceStrength, () => {
                    MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UISynthesis);
                }, true);
            }
            else
            {
                //是否绑定
                if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIEquipStreRuneAdvance_1"))
                {
                    if (selectItem.isBind || (selectSacrificeItem1 != null && selectSacrificeItem1.isBind) || (selectSacrificeItem2 != null && selectSacrificeItem2.isBind))
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox box) => {
                            string showText = Singleton<MiracleLanguageManager>.Instance.GetText(6927);
                            box.ShowBox(showText, ShowParticalDelySendMsg, null, true, "MiracleUIEquipStreRuneAdvance_1");
                        });
                        return;
                    }
                }
                //cd
                if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIEquipStreRuneAdvance_2"))
                {
                    // CDTime becomes the smallest marketCDEnd of the three items, and the prompt
                    // appears only when even that value is after CurServerTime.
                    uint CDTime                                 = selectItem.marketCDEnd;
                    if (CDTime > selectSacrificeItem1.marketCDEnd)
                        CDTime = selectSacrificeItem1.marketCDEnd;
                    if (CDTime > selectSacrificeItem2.marketCDEnd)
                        CDTime = selectSacrificeItem2.marketCDEnd;

                    if (CDTime > Singleton<MiracleTime>.Instance.CurServerTime)
                    {
                        int lastTime                            = (int)streManager.GetLastMarketCDTime(CDTime);
                        // The remaining value is integer-divided by 86400 and a quotient of 0 is
                        // raised to 1; e.g. 200000 gives 2, and 3000 gives 1.
                        lastTime                                = lastTime / 86400 == 0 ? 1 : lastTime / 86400;
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox box) => {
                            string showText = Singleton<MiracleLanguageManager>.Instance.GetText(6928, lastTime.ToString());
                            box.ShowBox(showText, ShowParticalDelySendMsg, null, true, "MiracleUIEquipStreRuneAdvance_2");
                        });
                        return;
                    }
                }
                ShowParticalDelySendMsg();
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6940), true, false);
        }
    }

    /// <summary>
    /// 播粒子后发送协议
    /// </summary>
    public void ShowParticalDelySendMsg()
    {
        // Locking canOperate makes every click handler here return early until RefineSuc unlocks
        // it, so the slots cannot be changed from this panel during the delay.
        streManager.canOperate = false;
        CreateParticle();
        // SendMsg runs by name through MonoBehaviour.Invoke two seconds later, matching the
        // two-second destroyTime given to the effect.
        Invoke("SendMsg", 2f);  //延迟2秒发送
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    public void SendMsg()
    {
        DebugUtil.Log("SendMsg ============");
        // Reads pos and itemId of all three slots at send time, so all three must still be
        // non-null when the invoke fires.
        CmdRuneStepUpReq msg                                = new CmdRuneStepUpReq();
        msg.itemId                                          = selectItem.itemId;
        msg.pos                                             = selectItem.pos;
        msg.costPos1                                        = selectSacrificeItem1.pos;
        msg.costItemId1                                     = selectSacrificeItem1.itemId;
        msg.costPos2                                        = selectSacrificeItem2.pos;
        msg.costItemId2                                     = selectSacrificeItem2.itemId;
        // The command is converted to bytes by the RuneStepUpReq message helper and handed to the
        // network client.
        byte[] bt                                           = Message<RuneStepUpReq>.Instance.GetData(msg);
        NetClient.Instance.SendData(bt,true);
    }
    /// <summary>
    /// 更新取消按钮状态
    /// </summary>
    public void UpdateCancleBtn()
    {
        // Each cancel button is shown exactly when its slot holds an item; index 0 belongs to the
        // target slot.
        if (selectItem == null)
        {
            if (cancaleSelectObjStr[0].activeSelf)
            {
                cancaleSelectObjStr[0].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[0].activeSelf)
            {
                cancaleSelectObjStr[0].SetActive(true);
            }
        }
        if (selectSacrificeItem1 == null)
        {
            if (cancaleSelectObjStr[1].activeSelf)
            {
                cancaleSelectObjStr[1].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[1].activeSelf)
            {
                cancaleSelectObjStr[1].SetActive(true);
            }
        }
        if (selectSacrificeItem2 == null)
        {
            if (cancaleSelectObjStr[2].activeSelf)
            {
                cancaleSelectObjStr[2].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[2].activeSelf)
            {
                cancaleSelectObjStr[2].SetActive(true);
            }
        }

    }
    /// <summary>
    /// 更新按钮亮光特效
    /// </summary>
    public void UpdateLightParticle()
    {
        if (selectItem != null)
        {

        }
    }
    /// <summary>
    /// 精炼成功了
    /// </summary>
    public void RefineSuc()
    {
        // Unlocks input, then clears all three slots and redraws, so the list reflects the bag
        // after the step-up.
        streManager.canOperate = true;
        ClearAllSelect();
        UpdateItemDataInfo();
        UpdateItemList();
    }
    /// <summary>
    /// 清空选择
    /// </summary>
    public void ClearAllSelect()
    {
        selectItem                  = null;
        selectSacrificeItem1        = null;
        selectSacrificeItem2        = null;
    }


    #region 点击显示物品Detaill
    /// <summary>
    /// 点击显示物品详情
    /// </summary>
    /// <param name="go"></param>
    public void OnClickShowItemDetial(GameObject go)
    {
        if (!streManager.canOperate)
        {
            return;
        }
        if (selectItem != null)
        {
            // A click on the preview icon shows details for the stepUpId item, but only if that id
            // has an ItemInfo.
            if (go.transform.parent.name.Equals("NewEquipFrame", System.StringComparison.CurrentCultureIgnoreCase))
            {
                RuneInfo info = InfoMgr<RuneInfo>.Instance.GetInfo(selectItem.infoId);
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.stepUpId);
                if (itemInfo != null)
                {
                    MiracleTaskMoveControl.Instance.ShowItemDetial(info.stepUpId, Vector3.zero, true);
                }
                return;
            }
            MiracleItemInfo targetItemData = null;
            // Slot icons map by parent name to target, material 1 or material 2; empty slots and
            // clicks made with no target selected show nothing.
            if (go.transform.parent.name.Equals("MaterialFrame01", System.StringComparison.CurrentCultureIgnoreCase))
            {
                targetItemData = selectItem;
            }
            else if (go.transform.parent.name.Equals("MaterialFrame02", System.StringComparison.CurrentCultureIgnoreCase))
            {
                if (selectSacrificeItem1 != null)
                {
                    targetItemData = selectSacrificeItem1;
                }
            }
            else if (go.transform.parent.name.Equals("MaterialFrame03", System.StringComparison.CurrentCultureIgnoreCase))
            {
                if (selectSacrificeItem2 != null)
                {
                    targetItemData = selectSacrificeItem2;
                }
            }
            if (targetItemData != null)
            {
                MiracleTaskMoveControl.Instance.ShowItemDetial(targetItemData.infoId, Vector3.zero, true);
            }
        }
    }
    #endregion
    /// <summary>
    /// 生成粒子
    /// </summary>
    public void CreateParticle()
    {
        // The effect loads asynchronously; if the asset comes back null, nothing is created.
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_hecheng/Fx_UI_hecheng", MiracleEnumType.TargetType.FX, typeof(GameObject),
          asset =>
          {
              GameObject prefabresc = (GameObject)asset;
              if (prefabresc != null)
              {
                  GameObject particle_eff = Instantiate(prefabresc, Vector3.zero, Quaternion.identity) as GameObject;
                  particle_eff.transform.parent = this.transform;
                  particle_eff.transform.localScale = Vector3.one;
                  // Placed under this panel at a fixed local offset with unit scale.
                  particle_eff.transform.localPosition = new Vector3(-77, -38, 0);
                  particle_eff.name = "BuildParticle";
                  particle_eff.layer = 5;
                  // Layer 5 is set on the root and its direct children only; deeper descendants
                  // keep their own layer.
                  for(int i = 0; i < particle_eff.transform.childCount; i++)
                  {
                      particle_eff.transform.GetChild(i).gameObject.layer = 5;
                  }
                  Renderer[] rends = particle_eff.transform.GetComponentsInChildren<Renderer>();
                  if (rends != null && rends.Length > 0)
                  {
                      // Writing sharedMaterial.renderQueue changes the material asset itself, so
                      // every renderer that uses the same material is affected.
                      for (int j = 0; j < rends.Length; j++)
                      {
                          if (rends[j].sharedMaterial != null)
                              rends[j].sharedMaterial.renderQueue = 3500;
                      }
                  }

                  // The added component removes the effect after destroyTime, set here to 2.
                  MiracleEffectDestroyTime eff = particle_eff.AddComponent<MiracleEffectDestroyTime>();
                  if (eff != null)
                  {
                      eff.destroyTime = 2;
                  }
              }
          });
    }
    #endregion
}
