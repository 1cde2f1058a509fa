/*
 * Drives a panel that lists the chapter items in the MeiLan bag for one chapter slot and lets the
 * player decompose them, tidy the bag, or unload the equipped chapter. OpenBagData is the entry
 * point: it wires child objects once through InitComponet and records the slot. It then calls
 * UpdateBagInfo, which clears selection state, resets the buttons, rebuilds the item list and
 * refreshes the equipped-chapter card. Item data live in the shared MiracleMeiLanData singleton,
 * whose startSelectPosRecover flag this panel toggles to swap the two decompose buttons. Quality
 * toggles fill selectDic, keyed by bag position, and its contents are sent for decomposition after
 * a confirm box. A separate wrap-content path pages BagItemsDic five positions per row.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MiracleUIMeiLanBackPack : MonoBehaviour
{
    public GameObject m_bagparent;
    public GameObject m_scrollview;
    /// <summary>
    /// Combined with maxCont, this gives 200 / 5 = 40 rows for the wrap content.
    /// </summary>
    private int rowCount = 5;//每行几个道具
    /// <summary>
    /// Total slot count used only by SortPackGridData to size the wrap-content index range.
    /// </summary>
    private int maxCont = 200;
    /// <summary>
    /// Assigned in InitComponet rather than at load, so it stays null until the panel is first
    /// opened.
    /// </summary>
    public static MiracleUIMeiLanBackPack Instance;//实例

    private List<MiracleUIMeiLanItemPage> m_pages = new List<MiracleUIMeiLanItemPage>();
    private List<MiracleItemInfo> items;//道具数据
    private uint lockCount = 10;//上锁个数

    /// <summary>
    /// Holds a row count, not an item count: SortPackGridData sets it to 40, and UpdateItemInfo
    /// fills only rows below it, so it fills none before that method runs.
    /// </summary>
    private int ownCount;//当前已获取装备数
    private GameObject m_packitem;
    public UIScrollView scrollView;
    private UIWrapContent m_wrapcontent;
    private UIPanel m_panel;
    /// <summary>
    /// Guards InitComponet so listeners and the particle load are set up only once per instance.
    /// </summary>
    private bool init = false;
    private bool isCreateBag = true;//是否生成背包 登录和阶层变化生成背包
    private GameObject m_HaveNoItemTips;//当前阶层没有道具的提示

    #region 新版MeiLan背包
    GameObject[] m_selectPosStr;    //选中位置标志
    /// <summary>
    /// Indexes 0, 1 and 2 map to item qualities 2, 3 and 4 in OnClickChooseSelect.
    /// </summary>
    bool[] selectStr = new bool[3];    //对应位置是否被选中
    List<MiracleUIMeiLanItemInfo> ItemList = new List<MiracleUIMeiLanItemInfo>();
    /// <summary>
    /// Keyed by bag position, so the same item added by two paths is stored once.
    /// </summary>
    public Dictionary<uint, MiracleItemInfo> selectDic = new Dictionary<uint, MiracleItemInfo>();   //选中道具，可分解
    GameObject chapterObj;  //镶嵌魔法章节
    UISprite m_IconSpr;
    UISprite m_IconBgSpr;
    UILabel nameLab;
    UILabel attrLab;
    GameObject noChapterObj;    //无魔法章节
    UIGrid gride;
    public int selectChapterPos;    //记录当前章节位置，便于角色选中刷新，仅在打开界面设置该值；

    /// <summary>
    /// Index 0 is the start-selection button shown outside selection mode; index 1 is the decompose
    /// button shown inside it.
    /// </summary>
    public GameObject[] m_BtnObjStr;    //分解前后按钮状态切换
    /// <summary>
    /// Shared by tidy and decompose, so either click blocks the other for 2 seconds.
    /// </summary>
    public float lastClickTime;
    #endregion


    #region 特定整理按钮
    public void InitComponet()
    {
        // Later calls return at once, which lets OpenBagData call this on every open.
        if (init)
            return;
        init = true;
        Instance = this;

        Transform m_transform = this.transform;

        m_HaveNoItemTips = m_transform.FindChild("Label_Tips").gameObject;

        #region 分解品质选择
        m_selectPosStr = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The toggle objects must be named "1", "2" and "3", because OnClickChooseSelect
            // parses the name back into an index.
            GameObject m_selectQuality = m_transform.Find("SelectQuality/" + (i + 1)).gameObject;
            m_selectPosStr[i] = m_selectQuality.transform.Find("Point").gameObject;
            UIEventListener.Get(m_selectQuality).onClick = OnClickChooseSelect;
        }
        #endregion

        #region 特定整理和分解
        GameObject m_BtnPacket_Close = m_transform.Find("BG/UI_Btn_Close").gameObject;
        UIEventListener.Get(m_BtnPacket_Close).onClick = OnClickClose;

        GameObject btn_Tidy = m_transform.Find("UI_Btn_Cancel").gameObject;
        UIEventListener.Get(btn_Tidy).onClick = OnClickTidy;

        m_BtnObjStr = new GameObject[2];
        m_BtnObjStr[0] = m_transform.Find("UI_Btn_OK").gameObject;
        m_BtnObjStr[1] = m_transform.Find("UI_Btn_Resolve").gameObject;
        UIEventListener.Get(m_BtnObjStr[0]).onClick = OnClickStartRecovery;
        UIEventListener.Get(m_BtnObjStr[1]).onClick = OnClickRecovery;

        // Skips the load when a "particle" child already exists, so the button never gets two
        // effects. The effect is attached only when the asynchronous callback runs.
        if (null == m_BtnObjStr[1].transform.Find("particle"))
        {
            UnityEngine.Object particle = null;
            MiracleResourceManager.Instance.LoadUIAssetBundle("effect", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate (UnityEngine.Object asset)
            {
                particle = asset;
                GameObject effect = GameObject.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
                effect.transform.parent = m_BtnObjStr[1].transform;
                effect.name = "particle";
                UISprite sprite_Effect = effect.GetComponent<UISprite>();
                sprite_Effect.depth = 6;
                // The atlas arrives in its own callback, independently of the size and layer
                // settings below.
                Singleton<MiracleAtlas>.Instance.GetUIAtlas("Liuguang", delegate (UIAtlas atlas)
                {
                    sprite_Effect.atlas = atlas;
                });
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localEulerAngles = Vector3.zero;
                effect.transform.GetComponent<UIWidget>().keepAspectRatio = UIWidget.AspectRatioSource.Free;
                effect.transform.GetComponent<UIWidget>().width = 160;
                effect.transform.GetComponent<UIWidget>().height = 55;
                // Layer 5 is Unity's built-in UI layer.
                effect.layer = 5;
            });
        }
        #endregion

        #region 章节镶嵌和替换（圣器显示和替换）
        GameObject btn_Remove = m_transform.Find("ChapterIn/ChapterMessage/UI_Btn_Close").gameObject;
        UIEventListener.Get(btn_Remove).onClick = OnClickRemoveChapter;
        chapterObj = m_transform.Find("ChapterIn/ChapterMessage").gameObject;
        m_IconSpr = m_transform.Find("ChapterIn/ChapterMessage/Icon").GetComponent<UISprite>();
        UIEventListener.Get(m_IconSpr.gameObject).onClick = OnClickOpenItem;
        // Adds a 64x64 collider when the icon lacks one, so that OnClickOpenItem can receive
        // clicks.
        if (null == m_IconSpr.GetComponent<BoxCollider>())
        {
            BoxCollider boxCollider = Singleton<ToolHelper>.Instance.GetComponentNeed<BoxCollider>(m_IconSpr.gameObject);
            boxCollider.size = new Vector3(64, 64, 0);
        }
        m_IconBgSpr = m_transform.Find("ChapterIn/ChapterMessage/Quality").GetComponent<UISprite>();
        nameLab = m_transform.Find("ChapterIn/ChapterMessage/Label_Name").GetComponent<UILabel>();
        attrLab = m_transform.Find("ChapterIn/ChapterMessage/Label_Info").GetComponent<UILabel>();

        noChapterObj = m_transform.Find("ChapterIn/ChapterFrame").gameObject;
        gride = m_transform.Find("Bag/ChapterList/Grid").GetComponent<UIGrid>();
        #endregion

    }

    //点击道具查看道具信息
    private void OnClickOpenItem(GameObject go)
    {
        Singleton<MiracleMeiLanData>.Instance.isSelectBagItem = false;
        // The icon's name is set to the chapter's item id in UpdateChapterInfo, so it must be
        // numeric here or int.Parse throws.
        int tempId = int.Parse(go.name);
        MiracleTaskMoveControl.Instance.ShowItemDetial(tempId, Vector3.zero, true);
    }
    /// <summary>
    /// 重新整理wrapcontent数据
    /// </summary>
    public void SortPackGridData()
    {
        int minIndex = 0;
        // With maxCont 200 and rowCount 5, this gives rows 0 through 39 and an ownCount of 40.
        int maxIndex = maxCont / rowCount - 1;
        ownCount = maxCont / rowCount;

        if (null != m_wrapcontent)
        {
            m_wrapcontent.minIndex = minIndex;
            m_wrapcontent.maxIndex = maxIndex;
            // Each time a row scrolls into view, NGUI calls UpdateItemInfo for it.
            m_wrapcontent.onInitializeItem = UpdateItemInfo;
            m_wrapcontent.enabled = true;
            m_wrapcontent.SortBasedOnScrollMovement();
            m_wrapcontent.WrapContent();

        }
    }

    //获取对应数量的的UBagItemPage显示
    public void UpdateItemInfo(GameObject go, int wrapIndex, int realIndex)
    {

        MiracleUIMeiLanItemPage itempage = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeiLanItemPage>(go);
        int idx = 0;
        // A negative realIndex falls back to wrapIndex; if that is also negative, the row is
        // clamped to 0 and the indexes are logged.
        if (realIndex < 0)
        {
            idx = wrapIndex;
        }
        else
        {
            idx = realIndex;
        }
        if (idx < 0)
        {
            idx = 0;
            Debug.LogError(wrapIndex + " " + realIndex);
        }
        if (idx < ownCount)
        {
            // Row 3 covers bag positions 15 to 19. Positions missing from BagItemsDic are passed
            // as null, so the page shows an empty slot.
            int startIdx = idx * rowCount;
            for (int i = 0; i < 5; i++)
            {
                uint pos = (uint)(startIdx + i);
                MiracleItemInfo item = null;
                if (Singleton<MiracleMeiLanData>.Instance.BagItemsDic.ContainsKey(pos))
                    item = Singleton<MiracleMeiLanData>.Instance.BagItemsDic[pos];
                itempage.SetItemInfo(item, idx, i);
                
            }
        }

    }
    //背包拖动时监听
    public void OnMove(UIPanel panel)
    {
        if (null != m_wrapcontent)
        {
            // Re-wraps the rows while the panel is dragged, so recycled rows get fresh data.
            m_wrapcontent.WrapContent();
        }
    }
    /// <summary>
    /// 替换章节，打开魔法分解面板
    /// </summary>
    /// <param name="chapterPos"></param>
    public void OpenBagData(int chapterPos)
    {
        // The panel registers itself on the data singleton first. selectChapterPos is then set
        // before UpdateBagInfo, because ShowItem and UpdateChapterInfo read it.
        Singleton<MiracleMeiLanData>.Instance.meiLanBackPack = this;
        InitComponet();
        this.selectChapterPos = chapterPos;
        UpdateBagInfo();
    }

    /// <summary>
    /// 刷新背包数据
    /// </summary>
    public void UpdateBagInfo()
    {
        // Clears every selection path (the dictionary, per-item flags, button mode and quality
        // toggles) before the list is rebuilt.
        selectDic.Clear();
        for (int i = 0; i < ItemList.Count; i++)
        {
            ItemList[i].UpdateSelectFlag(false);
        }
        ResetBtnState();
        ReSetChooseSelect();
        SubInitItem();
        UpdateChapterInfo();
    }

    //重置背包坐标
    public void ResetBagView()
    {
        if (null != scrollView)
        {
            // Needs m_panel and m_scrollview to be set whenever scrollView is non-null. X and
            // clipOffset are zeroed so the view starts at its left edge.
            scrollView.ResetPosition();
            Vector3 temp = m_scrollview.transform.localPosition;
            m_scrollview.transform.localPosition = new Vector3(0, temp.y, 0);
            m_panel.clipOffset = new Vector2(0, 0);
            scrollView.Scroll(0.01f);
        }
    }


    //信息关闭按钮监听
    public void ItemInfoClose(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    //更新背包道具
    public void UpdateBagItemEvt(object o, MiracleBagItemEvt evt) {
        // Each changed item is looked up by its bag position.
        for (int i = 0; i < evt.items.Count; ++i)
        {
            UpdateItemGrid(evt.items[i].pos);
        }

    }

    //更新背包道具信息
    public void UpdateItemGrid(uint position) {
        // Each page's row is scanned for the position. A missing entry or a nonzero count stops
        // that row. An entry with count 0 is removed from BagItemsDic; for example, position 17 is
        // checked only by the page whose realIdx is 3.
        for (int i = 0; i < m_pages.Count; ++i) {
            MiracleUIMeiLanItemPage itempage= m_pages[i];
           
            int idx = itempage.realIdx;
            int startIdx = idx * rowCount;
            for (int j = 0; j < 5; j++)
            {
                uint pos = (uint)(startIdx + j);
                if (pos == position)
                {
                    if (!Singleton<MiracleMeiLanData>.Instance.BagItemsDic.ContainsKey(pos))
                    {
                        break;
                    }
                    MiracleItemInfo info = Singleton<MiracleMeiLanData>.Instance.BagItemsDic[pos];
                    if (info.count != 0)
                    {
                        break;
                    }
                    else
                    {
                        Singleton<MiracleMeiLanData>.Instance.BagItemsDic.Remove(pos);
                    }
                }
            }

        }
    }


    public void OnEnable()
    {
        // Paired with OnDisable, so bag events are handled only while the panel is active.
        // OnClickClose deactivates the object, which unregisters it.
        MiracleEventCenter.Instance.Register<MiracleBagItemEvt>(UpdateBagItemEvt);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleBagItemEvt>(UpdateBagItemEvt);

    }
    #endregion


    #region MeiLan背包

    /// <summary>
    /// 点击关闭背包
    /// </summary>
    /// <param name="go"></param>
    public void OnClickClose(GameObject go)
    {
        // The chapter controller is notified before the panel hides itself.
        Singleton<MiracleMeiLanData>.Instance.meiLanControl.OnClickCloseChapterBagPack();
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击道具品质选择分解哪些道具
    /// </summary>
    public void OnClickChooseSelect(GameObject go)
    {
        // Clicking the object named "2" gives i = 1 and flips that toggle, which then maps to
        // quality 3 below.
        int i = int.Parse(go.name) - 1;
        selectStr[i] = !selectStr[i];

        // Selection mode stays on while any toggle remains set.
        bool tempBool = false;
        for (int j = 0; j < selectStr.Length; j++)
        {
            if (selectStr[j])
            {
                tempBool = true;
                break;
            }
        }
        Singleton<MiracleMeiLanData>.Instance.startSelectPosRecover = tempBool;
        UpdateBtnState();
        UpdateChooseSelect();

        int quality = 2;
        switch (i)
        {
            case 0:
                quality = 2;
                break;
            case 1:
                quality = 3;
                break;
            default:
                quality = 4;
                break;
        }
        // Only items of the clicked quality are added or removed, so items chosen by the other
        // toggles stay in selectDic.
        for (int j = 0; j < ItemList.Count; j++)
        {
            if (ItemList[j].item != null && ItemList[j].itemColor == quality)
            {
                if (selectStr[i])
                {
                    if (!selectDic.ContainsKey(ItemList[j].item.pos))
                    {
                        selectDic.Add(ItemList[j].item.pos, ItemList[j].item);
                    }
                }
                else
                {
                    if (selectDic.ContainsKey(ItemList[j].item.pos))
                    {
                        selectDic.Remove(ItemList[j].item.pos);
                    }
                }
                ItemList[j].UpdateSelectFlag(selectStr[i]);
            }
        }
    }
    /// <summary>
    /// 界面关闭显示
    /// </summary>
    void ControlGameShow(GameObject go, bool isShow)
    {
        // Calls SetActive only when the state differs, which avoids redundant enable or disable
        // calls.
        if (go.activeSelf != isShow)
            go.SetActive(isShow);
    }
    //更新选中状态
    public void UpdateChooseSelect()
    {
        for (int i = 0; i < m_selectPosStr.Length; i++)
        {
            ControlGameShow(m_selectPosStr[i], selectStr[i]);

        }
    }
    //设置选中状态
    public void ReSetChooseSelect()
    {
        selectStr[0] = false;
        selectStr[1] = false;
        selectStr[2] = false;
        UpdateChooseSelect();
    }

    /// <summary>
    /// 更新章节数据
    /// </summary>
    public void UpdateChapterInfo()
    {
        // Shows either the chapter card or the empty frame for the slot, never both.
        bool flag = Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(selectChapterPos);
        ControlGameShow(chapterObj, flag);
        ControlGameShow(noChapterObj, !flag);
        if (flag)
        {
            // Resolves the equipped chapter's item data from the slot's chapterid.
            ItemInfo chapterID = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleMeiLanData>.Instance.GetCurChapter(selectChapterPos).chapterid);
            m_IconSpr.spriteName = chapterID.icon;
            m_IconSpr.name = chapterID.itemId.ToString();
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(chapterID.color, m_IconBgSpr);
            nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(chapterID.nameID);
            nameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(chapterID.color);
            // Text 6846 is formatted with the attribute's name, read from surface text 1000 +
            // attrId, and with its value.
            attrLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6846,
                Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + chapterID.attrId),
                Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)chapterID.attrId, chapterID.attrval));
        }
    }

    /// <summary>
    /// 初始化背包道具列表
    /// </summary>
    public void SubInitItem()
    {
        // The first call loads the prefab asynchronously and runs ShowItem in the callback; later
        // calls use the cached prefab and run at once.
        if (m_packitem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("ChapterItem", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate (UnityEngine.Object asset)
            {
                m_packitem = asset as GameObject;
                ShowItem();
            });

        }
        else
            ShowItem();
    }

    /// <summary>
    /// 显示背包道具
    /// </summary>
    public void ShowItem()
    {
        // The chapter mapping is refreshed before chapterDic is read below. chapterDic is indexed
        // by the hero's occupation, then by slot.
        selectDic.Clear();

        Singleton<MiracleMeiLanData>.Instance.UpdateChapterDic();

        //可镶嵌
        List<MiracleItemInfo> tempList = new List<MiracleItemInfo>();
        //职业
        List<MiracleItemInfo> tempList1 = new List<MiracleItemInfo>();
        //其他
        List<MiracleItemInfo> tempList2 = new List<MiracleItemInfo>();
        //可镶嵌的魔法章节位置
        List<int> chapterPos = Singleton<MiracleMeiLanData>.Instance.chapterDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation][selectChapterPos];   //章节对应的章节id；
        foreach (var key in Singleton<MiracleMeiLanData>.Instance.BagItemsDic)
        {
            if (key.Value.count > 0)
            {
                // Integer division gives the chapter id, so infoId 12345 belongs to chapter 123.
                int chapterId = key.Value.infoId / 100;
                var chapterInfo = InfoMgr<MagicChapterInfo>.Instance.GetInfo(key.Value.infoId);


                // Items count as equippable only when their chapter belongs to this slot and the
                // current book level meets the item's MagicBookLvl.
                if (chapterPos.Contains(chapterId) && Singleton<MiracleMeiLanData>.Instance.GetCurBookLV >= chapterInfo.MagicBookLvl)
                {
                    // Equippable items are capped on their own. Other items are added only while
                    // the combined total stays under ItemMaxCount, so dictionary order decides
                    // which extras are dropped.
                    if (tempList.Count < Singleton<MiracleMeiLanData>.Instance.ItemMaxCount)
                        tempList.Add(key.Value);
                }
                else
                {
                    if (tempList.Count + tempList1.Count + tempList2.Count < Singleton<MiracleMeiLanData>.Instance.ItemMaxCount)
                    {
                        if (Singleton<MiracleMeiLanData>.Instance.IsMyOcc(key.Value.infoId))
                        {
                            tempList1.Add(key.Value);
                        }
                        else
                        {
                            tempList2.Add(key.Value);
                        }
                    }
                }
            }
        }

        // Each group is sorted by sortId, highest first. Groups are then joined in this order:
        // equippable, own occupation, then the rest.
        tempList.Sort((a, b) => b.sortId.CompareTo(a.sortId));
        tempList1.Sort((a, b) => b.sortId.CompareTo(a.sortId));
        tempList2.Sort((a, b) => b.sortId.CompareTo(a.sortId));
        tempList.AddRange(tempList1);
        tempList.AddRange(tempList2);
        //显示
        for (int i = 0; i < tempList.Count; i++)
        {
            // Existing rows are reused and reactivated before new ones are instantiated.
            if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
                ItemList[i].gameObject.SetActive(true);
            if (i < ItemList.Count)
            {
                ItemList[i].SetItemInfo(tempList[i]);
            }
            else
            {
                GameObject itemGo = MiracleResourceManager.Instance.Instantiate(m_packitem, "ChapterItem");
                if (null != gride)
                {
                    itemGo.transform.parent = gride.transform;
                    itemGo.transform.localScale = Vector3.one;
                    itemGo.name = tempList[i].infoId.ToString();
                    MiracleUIMeiLanItemInfo item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeiLanItemInfo>(itemGo);
                    item.SetItemInfo(tempList[i]);
                    ItemList.Add(item);
                }
                else
                {
                    // Without a grid, the new row has no parent, so it is destroyed and not added
                    // to ItemList.
                    GameObject.Destroy(itemGo);
                }
            }
        }

        // With 8 pooled rows and 5 items, rows 5 to 7 are cleared and hidden rather than
        // destroyed.
        int difCount = ItemList.Count - tempList.Count;
        if (difCount > 0)
        {
            for (int i = tempList.Count; i < tempList.Count + difCount; i++)
            {
                ItemList[i].SetItemInfo(null);
                ItemList[i].gameObject.SetActive(false);
            }
        }

        // The grid is repositioned after rows change, and the scroll view is then reset to the
        // top.
        gride.repositionNow = true;
        gride.Reposition();
        gride.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// 整理背包
    /// </summary>
    /// <param name="go"></param>
    public void OnClickTidy(GameObject go)
    {
        // Clicks within 2 seconds of the last tidy or decompose only show tip 5510.
        if ((Time.realtimeSinceStartup - lastClickTime) < 2.0f)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true, false);
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        DebugUtil.Log("OnClickTidy");
        ItemInfoClose(null);
        // Only sends the sort request; the list is not rebuilt here.
        Singleton<MiracleMeiLanData>.Instance.SendMagicBookSortChapterBag();
    }
    /// <summary>
    /// 重置按钮状态
    /// </summary>
    public void ResetBtnState()
    {
        // Leaves selection mode, which also swaps the buttons back.
        Singleton<MiracleMeiLanData>.Instance.startSelectPosRecover = false;
        UpdateBtnState();
    }

    /// <summary>
    /// 移除章节
    /// </summary>
    /// <param name="go"></param>
    public void OnClickRemoveChapter(GameObject go)
    {
        // The unload request is sent only when IsHaveEnoughItem passes; otherwise tip 6155 is
        // shown.
        if (Singleton<MiracleMeiLanData>.Instance.IsHaveEnoughItem())
        {
            Singleton<MiracleMeiLanData>.Instance.SendMagicBookUnloadChapter(selectChapterPos);
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6155));

        }
    }
    void UpdateBtnState()
    {
        // Exactly one of the two buttons is visible, chosen by the shared flag.
        ControlGameShow(m_BtnObjStr[0], !Singleton<MiracleMeiLanData>.Instance.startSelectPosRecover);
        ControlGameShow(m_BtnObjStr[1], Singleton<MiracleMeiLanData>.Instance.startSelectPosRecover);
    }
    public void OnClickStartRecovery(GameObject go)
    {
        // Enters selection mode without changing selectDic and shows hint 6848.
        Singleton<MiracleMeiLanData>.Instance.startSelectPosRecover = true;
        UpdateBtnState();
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6848));
    }
    public void OnClickRecovery(GameObject go)
    {
        // Uses the same 2-second throttle as OnClickTidy.
        if ((Time.realtimeSinceStartup - lastClickTime) < 2.0f)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true, false);
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        DebugUtil.Log("OnClickRecovery");
        ItemInfoClose(null);
        // An empty selection shows tip 6917 and leaves selection mode instead of opening the
        // confirm box.
        if (selectDic.Count == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6917));
            ResetBtnState();
            return;
        }
        int count = 0;
        int getMoney = 0;
        // Entries without MagicChapterInfo are skipped. For example, counts 3 and 2 with
        // DecomposingItemNum 5 and 10 give a count of 5 and getMoney of 15 + 20 = 35.
        foreach (var key in selectDic)
        {
            MagicChapterInfo chapterInfo = InfoMgr<MagicChapterInfo>.Instance.GetInfo(key.Value.infoId);
            if (chapterInfo != null)
            {
                count += (int)key.Value.count;
                getMoney += chapterInfo.DecomposingItemNum * (int)key.Value.count;
            }
        }
        // The confirm box routes to ConfirmRecovery or NoRecovery.
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox box)
        {
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(6154, count.ToString(), getMoney.ToString());
            box.ShowBox(str, ConfirmRecovery, NoRecovery, false);
        });


    }
    //确认分解发协议
    public void ConfirmRecovery()
    {
        // Sends the whole selectDic; it is not cleared here.
        if (selectDic.Count > 0)
        {
            Singleton<MiracleMeiLanData>.Instance.SendMagicBookChapterDecompose(selectDic);

        }
    }

    public void NoRecovery()
    {
        // Cancelling clears every selection path, as UpdateBagInfo does, but does not rebuild the
        // list.
        selectDic.Clear();
        for (int i = 0; i < ItemList.Count; i++)
        {
            ItemList[i].UpdateSelectFlag(false);
        }
        ResetBtnState();
        ReSetChooseSelect();
    }

    #endregion



}
