/*
 * Drives a monster card collection panel built on NGUI. The left menu has one entry for each
 * distinct MapID found in the MonsterGuideInfo table. The middle area pages through that map's
 * cards six at a time. The right area shows either the whole group's level and rewards or the
 * selected card's upgrade details, and a soul eater sub-panel lists the soul items the player
 * holds. OnBack activates the panel, registers three event handlers and calls SetData, which runs
 * Init once and then starts from the first menu; a menu choice flows through SetCardsUI and
 * SetMonsterPage to ShowCardUI for each card slot. The CurSelectCard setter switches the right
 * area between card and group content, and OnMoveOut undoes the registration and despawns the
 * spawned models.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

/// <summary>
/// Expects SetMainUI to be called before OnBack, because RefreshItemEvt runs inside OnBack and
/// dereferences the parent panel.
/// </summary>
public class MiracleUIMonsterAltasCard : MonoBehaviour {

    #region UI

    // 背景
    [HideInInspector]
    public UIPanel AtlasPanel;

    /// <summary>
    /// Init reassigns these public references by finding fixed child paths, so any values set in
    /// the inspector are replaced on the first SetData.
    /// </summary>
    public UIGrid MenuGrid;
    public MiracleUIMonsterAltasMenu MenuPrefab;

    // 怪物列表
    public GameObject LeftArrow;
    public GameObject RightArrow;
    public UILabel PageLab;
    public UILabel RightTitle;
    public UILabel SoulNumLab;
    public GameObject SoulEater;
    public UILabel SoulNum02Lab;
    public GameObject HaveSoulTips;


    public GameObject Lab_AwardGo;
    public UILabel Lab_Award;
    public UILabel AwardNumLab;
    public UISprite AwardQulitySprite;
    public UISprite AwardIconSprite;

    // 强化
    public GameObject Strengthen;
    public UILabel Str_StateTitleLab;
    public UILabel Str_ConditionLab;
    public UILabel Str_KillNumLab;
    public UISprite Str_NumSprite;
    /// <summary>
    /// Holds one attribute row: the name label sits on the row root, the value label on its "Label"
    /// child, and the increase label inside "AddObj". It is a struct, so Init fills a local copy
    /// and then stores it into the array as a whole.
    /// </summary>
    public struct AttrStyleUI
    {
        internal UILabel attrNameLab;
        internal UILabel attrValueLab;
        internal GameObject AddObj;
        internal UILabel attrUpValueLab;
    }
    /// <summary>
    /// Its length is taken from the child count of the Strengthen attribute container, so adding
    /// rows in the scene adds slots without a code change.
    /// </summary>
    AttrStyleUI[] str_attrStyleUIs;
    public UILabel Str_UpLvLab;
    public UILabel Str_BtnLab;
    public GameObject Str_ActiveOrUpCardBtn;

    // 图鉴
    public GameObject AltasInfo;
    public UILabel Altas_Lv;
    public UILabel Altas_StateLab;
    public UILabel Altas_StateContentLab;
    public UILabel Altas_StateNumLab;
    /// <summary>
    /// Sized the same way from the AltasInfo attribute container; ShowCardGroupContent fills it
    /// from the front and hides the rest.
    /// </summary>
    AttrStyleUI[] altas_attrStyleUIs;

    /// <summary>
    /// Has one entry for each distinct MapID, in the order Init collected them.
    /// </summary>
    MiracleUIMonsterAltasMenu[] UIMonsterAltasMenus;
    /// <summary>
    /// Has a fixed six slots, which is one page; SetMonsterPage maps table entries onto these slots
    /// by ModelOrder.
    /// </summary>
    MonsterCardInfo[] MonsterCardInfos;
    /// <summary>
    /// Binds one on-screen card slot to whichever MonsterGuideInfo entry is currently shown in it;
    /// slots are reused across pages and maps.
    /// </summary>
    public class MonsterCardInfo
    {
        #region UI
        internal GameObject MonsterCardGo;
        internal UILabel TitleNameLab;
        internal UILabel LvLab;
        internal GameObject SelectMark;
        internal UILabel NumLab;
        internal UISprite Update_Line;
        internal UISprite Activation_Line;
        internal GameObject Lock;
        internal GameObject Label_ActivationMessage;
        internal GameObject Label_UpgradeMessage;
        #endregion

        /// <summary>
        /// Holds the MonsterGuideInfo id last shown in this slot, written by ShowCardUI.
        /// </summary>
        internal int m_CardID;
        /// <summary>
        /// Holds the level taken from server data, where 0 means the card is not yet activated;
        /// ActiveOrUpCardEvt reads it to choose the button text.
        /// </summary>
        internal int m_CardLv;

    }
    #endregion

    /// <summary> 是否初始化 只需做一次 </summary>
    bool _init = false;
    /// <summary> 页数 </summary>
    int _pageCount = 0;
    /// <summary> 当前页数 </summary>
    int _curPage = 0;
    /// <summary> 当前选择图鉴ID </summary>
    int _curSelectMapID = 0;
    /// <summary>
    /// Holds the award item currently shown in the group panel, so the award icon's click handler
    /// can open the matching item box.
    /// </summary>
    int _cardGroupItemId = 0;
    /// <summary> 当前选择的卡牌 </summary>
    MonsterCardInfo _curSelectCard;
    /// <summary>
    /// The setter works as a toggle. Setting null, or the card that is already selected, shows the
    /// group content for _curSelectMapID and clears the selection. Any other card gets its mark
    /// shown and its strengthen content drawn.
    /// </summary>
    public MonsterCardInfo CurSelectCard
    {
        get
        {
            return _curSelectCard;
        }
        set
        {
            // The old mark is hidden first in every case, so at most one card is marked.
            if (_curSelectCard != null)
            {
                _curSelectCard.SelectMark.SetActive(false);
            }
            if (_curSelectCard == value || value == null)
            {
                // This must run before the field is cleared; it reads only _curSelectMapID, so
                // callers have to set that field before assigning null.
                ShowCardGroupContent(_curSelectMapID);
                _curSelectCard = null;
            }
            else
            {
                _curSelectCard = value;
                _curSelectCard.SelectMark.SetActive(true);
                ShowSelectCardContent(_curSelectCard.m_CardID);
            }
        }
    }

    /// <summary>
    /// Holds the owning panel. It is used for the page-turn gate and for the tab tip updates.
    /// </summary>
    MiracleUIMonsterAltas _miracleUIMonsterAltas;

    public void SetMainUI(MiracleUIMonsterAltas miracleUIMonsterAltas)
    {
        _miracleUIMonsterAltas = miracleUIMonsterAltas;
    }

    /// <summary>
    /// Without isFirst, the call returns when the panel is already active, so the handlers are not
    /// registered a second time. The order matters: handlers are registered before SetData draws
    /// the panel, and RefreshItemEvt is then called directly with null arguments, which it ignores,
    /// to set the soul item counts and tips.
    /// </summary>
    public void OnBack(bool isFirst = false)
    {
        if (!isFirst && gameObject.activeSelf) return;
        gameObject.SetActive(true);

        MiracleEventCenter.Instance.Register<MiracleRefreshMonsterAltasEvt>(RefreshUIEvt);
        MiracleEventCenter.Instance.Register<MiracleItemUpdateEvt>(RefreshItemEvt);
        MiracleEventCenter.Instance.Register<MiracleRefreshSoulEvt>(RefreshSoulEvt);

        SetData();

        RefreshItemEvt(null, null);
    }

    /// <summary>
    /// Mirrors OnBack. It unregisters the same three handlers and resets _curSelectMapID to 0, so
    /// SetCardsUI's same-map guard does not block the first menu the next time the panel opens.
    /// </summary>
    public void OnMoveOut()
    {
        if (!gameObject.activeSelf) return;
        gameObject.SetActive(false);

        MiracleEventCenter.Instance.Unregister<MiracleRefreshMonsterAltasEvt>(RefreshUIEvt);
        MiracleEventCenter.Instance.Unregister<MiracleItemUpdateEvt>(RefreshItemEvt);
        MiracleEventCenter.Instance.Unregister<MiracleRefreshSoulEvt>(RefreshSoulEvt);

        _curSelectMapID = 0;
        // Passes true here, while page changes in SetMonsterPage pass false to the same call.
        MiracleUISpawnPool.Instance.DespawnerAtlasMonsterAll(true);
    }

    /// <summary>
    /// Refresh type 1 plays one particle effect and type 2 plays another; any other value only
    /// redraws. SetMonsterPage(false, false) keeps the current selection and the spawned models,
    /// and redraws the card texts and the right area.
    /// </summary>
    void RefreshUIEvt(object o, MiracleRefreshMonsterAltasEvt e)
    {
        //弹激活特效
        if (e.m_CardRefreshType == 1)
        {
            MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(31, transform, 5, 3900, 1.5f, new Vector3(345, -60, 0));
        }
        //弹升级特效
        else if (e.m_CardRefreshType == 2)
        {
            MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(32, transform, 5, 3900, 1.5f, new Vector3(345, -60, 0));
        }
        RefreshMenu();
        SetMonsterPage(false, false);
    }

    /// <summary>
    /// Recounts the soul items, then asks the parent panel to update tip 1.
    /// </summary>
    void RefreshItemEvt(object o, MiracleItemUpdateEvt e)
    {
        UpdateSoulItems();
        _miracleUIMonsterAltas.UpdateMonsterAltasTips(1);
    }

    /// <summary>
    /// Plays an effect only when the event asks for one. It then copies the hero's soul total into
    /// both soul labels, the main one and the one in the soul eater panel, and redraws the menus.
    /// </summary>
    void RefreshSoulEvt(object o, MiracleRefreshSoulEvt e)
    {
        if (e.PlayEffect)
        {
            MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(63, transform, 5, 3500, 1.5f, Vector3.zero);
        }
        SoulNumLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.soul.ToString();
        SoulNum02Lab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.soul.ToString();
        RefreshMenu();
    }

    /// <summary>
    /// Safe to call again, because Init returns after its first run. The soul labels are refreshed
    /// on every call.
    /// </summary>
    public void SetData()
    {
        Init();

        SoulNumLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.soul.ToString();
        SoulNum02Lab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.soul.ToString();

        // Invokes the first menu's click handler so that a group is chosen when the panel opens;
        // this is skipped when the table produced no map ids.
        if (UIMonsterAltasMenus != null && UIMonsterAltasMenus.Length > 0)
        {
            UIMonsterAltasMenus[0].MenuClick_Event(null);
        }
    }



    /// <summary>
    /// Runs once per component, guarded by _init. Every reference comes from a fixed child path, so
    /// renaming or moving a child in the scene makes the matching Find return null.
    /// </summary>
    public void Init() {
        if (_init) return;
        _init = true;
        Transform trans = transform;
        // The panel is taken from the parent rather than from this object; it is later handed to
        // the spawn pool along with each card model.
        AtlasPanel = trans.parent.GetComponent<UIPanel>();

        // 初始化左边菜单列表
        MenuGrid = trans.Find("Left_PagingList/PagingPanel/Grid").GetComponent<UIGrid>();
        // Reuses the existing Grid/Item child as the template for the menu entries.
        MenuPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMonsterAltasMenu>(trans.Find("Left_PagingList/PagingPanel/Grid/Item").gameObject);

        // 初始化图鉴列表
        LeftArrow = trans.Find("Middle_MonsterList/Label_Paging/Arrow01").gameObject;
        UIEventListener.Get(LeftArrow).onClick = LeftArrow_Event;
        RightArrow = trans.Find("Middle_MonsterList/Label_Paging/Arrow02").gameObject;
        UIEventListener.Get(RightArrow).onClick = RightArrow_Event;
        PageLab = trans.Find("Middle_MonsterList/Label_Paging").GetComponent<UILabel>();

        // 获取图鉴ID列表
        List<int> mapList = new List<int>();
        // Collects distinct MapIDs in dictionary iteration order, using a linear search to skip
        // repeats. For example, entries with MapID 5, 5 and 7 give [5, 7].
        Dictionary<int, MonsterGuideInfo> tmpDita = InfoMgr<MonsterGuideInfo>.Instance.InfoDic;
        foreach (KeyValuePair<int, MonsterGuideInfo> kvp in tmpDita)
        {
            MonsterGuideInfo info = kvp.Value;
            if (info != null)
            {
                bool have = false;
                for (int j = 0; j < mapList.Count; j++)
                {
                    if (mapList[j] == info.MapID)
                    {
                        have = true;
                        break;
                    }
                }

                if (!have)
                {
                    mapList.Add(info.MapID);
                }
            }
        }
        // Creates one menu for each collected map and binds each menu to the map id at its index.
        UIMonsterAltasMenus = Singleton<ToolHelper>.Instance.CreateGridMenuList<MiracleUIMonsterAltasMenu>(MenuGrid, MenuPrefab, mapList.Count, (MiracleUIMonsterAltasMenu menu, int index) =>
        {
            if (index < mapList.Count)
            {
                menu.SetMenuData(this, mapList[index]);
            }
        });

        // 图鉴卡牌
        MonsterCardInfos = new MonsterCardInfo[6];
        for (int i = 0; i < MonsterCardInfos.Length; i++)
        {
            MonsterCardInfos[i] = SetMonsterCardInfo(trans.Find("Middle_MonsterList/GameObject/Grid/List0" + (i + 1)));
        }
        RightTitle = trans.Find("Right_Info/RightTitleBG/Label").GetComponent<UILabel>();
        SoulNumLab = trans.Find("Bottom_CommonInfo/SoulFrame/Label").GetComponent<UILabel>();
        UIEventListener.Get(trans.Find("Bottom_CommonInfo/Btn").gameObject).onClick = SoulBtnEvt;
        SoulEater = trans.Find("SoulEater").gameObject;
        SoulNum02Lab = trans.Find("SoulEater/BG/Texture/Label_Soul/Label").GetComponent<UILabel>();
        // The close button also closes any item box opened from a soul row.
        UIEventListener.Get(trans.Find("SoulEater/BG/Btn_Closed").gameObject).onClick = CloseExchangeBtnEvt;

        // 强化
        Strengthen = trans.Find("Right_Info/Strengthen").gameObject;
        Str_StateTitleLab = trans.Find("Right_Info/Strengthen/Label01").GetComponent<UILabel>();
        Str_ConditionLab = trans.Find("Right_Info/Strengthen/Label_Condition").GetComponent<UILabel>();
        Str_KillNumLab = trans.Find("Right_Info/Strengthen/Label_Condition/Label_Num").GetComponent<UILabel>();
        Str_NumSprite = trans.Find("Right_Info/Strengthen/Label_Condition/Frame/Line").GetComponent<UISprite>();
        Transform tmpTrans = trans.Find("Right_Info/Strengthen/Lab_Attributes");
        // Each child of Lab_Attributes becomes one row. Every child must have "Label", "AddObj"
        // and "AddObj/Label" under it, or the Find chain fails.
        str_attrStyleUIs = new AttrStyleUI[tmpTrans.childCount];
        for (int i = 0; i < tmpTrans.childCount; i++)
        {
            Transform item = tmpTrans.GetChild(i);
            AttrStyleUI ItemUI = new AttrStyleUI();
            ItemUI.attrNameLab = item.GetComponent<UILabel>();
            ItemUI.attrValueLab = item.Find("Label").GetComponent<UILabel>();
            ItemUI.AddObj = item.Find("AddObj").gameObject;
            ItemUI.attrUpValueLab = item.Find("AddObj/Label").GetComponent<UILabel>();
            str_attrStyleUIs[i] = ItemUI;
        }
        Str_UpLvLab = trans.Find("Right_Info/Strengthen/Label03").GetComponent<UILabel>();
        Str_ActiveOrUpCardBtn = trans.Find("Right_Info/Strengthen/Btn").gameObject;
        UIEventListener.Get(Str_ActiveOrUpCardBtn).onClick = ActiveOrUpCardEvt;
        Str_BtnLab = trans.Find("Right_Info/Strengthen/Btn/Label").GetComponent<UILabel>();
        HaveSoulTips = trans.Find("Bottom_CommonInfo/Btn/Tips").gameObject;

        // 图鉴
        Lab_AwardGo = trans.Find("Right_Info/AltasInfo/Lab_Award").gameObject;
        Lab_Award = trans.Find("Right_Info/AltasInfo/Lab_Award/Label").GetComponent<UILabel>();
        AwardNumLab = trans.Find("Right_Info/AltasInfo/Lab_Award/Item01/Label").GetComponent<UILabel>();
        AwardQulitySprite = trans.Find("Right_Info/AltasInfo/Lab_Award/Item01/Quality").GetComponent<UISprite>();
        AwardIconSprite = trans.Find("Right_Info/AltasInfo/Lab_Award/Item01/Icon").GetComponent<UISprite>();
        UIEventListener.Get(trans.Find("Right_Info/AltasInfo/Lab_Award/Item01").gameObject).onClick = delegate(GameObject go)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(_cardGroupItemId);
            if (info == null) return;
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UI_MonsterAltas);
        };
        AltasInfo = trans.Find("Right_Info/AltasInfo").gameObject;
        Altas_Lv = trans.Find("Right_Info/AltasInfo/UI_LVDeco/Label").GetComponent<UILabel>();
        Altas_StateLab = trans.Find("Right_Info/AltasInfo/Label01").GetComponent<UILabel>();
        Altas_StateContentLab = trans.Find("Right_Info/AltasInfo/Label03").GetComponent<UILabel>();
        Altas_StateNumLab = trans.Find("Right_Info/AltasInfo/Label03/Label").GetComponent<UILabel>();
        tmpTrans = trans.Find("Right_Info/AltasInfo/Lab_Attributes");
        altas_attrStyleUIs = new AttrStyleUI[tmpTrans.childCount];
        for (int i = 0; i < tmpTrans.childCount; i++)
        {
            Transform item = tmpTrans.GetChild(i);
            AttrStyleUI ItemUI = new AttrStyleUI();
            ItemUI.attrNameLab = item.GetComponent<UILabel>();
            ItemUI.attrValueLab = item.Find("Label").GetComponent<UILabel>();
            ItemUI.AddObj = item.Find("AddObj").gameObject;
            ItemUI.attrUpValueLab = item.Find("AddObj/Label").GetComponent<UILabel>();
            altas_attrStyleUIs[i] = ItemUI;
        }

        // 吞噬魔魂
        UIGrid grid = trans.Find("SoulEater/BG/Material/Grid").GetComponent<UIGrid>();
        GameObject itemGo = trans.Find("SoulEater/BG/Material/Grid/Item01").gameObject;
        SetSoulItemUI(itemGo.transform);
        List<ItemInfo> infos = Singleton<MiracleMonsterAltasMessage>.Instance.GetSoulItemList();
        if (infos.Count > 0)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                ItemInfo info = infos[i];
                SoulItemUI soulUI;
                if (i == 0)
                {
                    soulUI = _soulItemUIs[0];
                }
                else
                {
                    GameObject tmpGo = NGUITools.AddChild(grid.gameObject, itemGo);
                    soulUI = SetSoulItemUI(tmpGo.transform);
                }
                soulUI.m_SoulItemId = info.itemId;
                ulong num = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(info.itemId);
                soulUI.m_NumLab.text = num.ToString();
                // A count of zero is shown in the shared shortage colour.
                soulUI.m_NumLab.color = num > 0 ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                soulUI.m_IconSprite.spriteName = info.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, soulUI.m_QulitySprite);

                // Only switches the tip on. Switching it off is left to UpdateSoulItems, which
                // OnBack triggers straight after SetData.
                if (num > 0)
                {
                    HaveSoulTips.SetActive(true);
                }
            }
        }
        else
        {
            itemGo.SetActive(false);
        }
        // Clicking the shelter behind the soul eater closes any open item box.
        UIEventListener.Get(trans.Find("SoulEater/Shelter").gameObject).onClick = delegate(GameObject go)
        {
            MiracleUIManager.Instance.CloseItemBox();
        };
    }

    /// <summary>
    /// Filled only by SetSoulItemUI, in the same order as the list returned by GetSoulItemList.
    /// </summary>
    List<SoulItemUI> _soulItemUIs = new List<SoulItemUI>();
    public class SoulItemUI
    {
        internal UILabel m_NumLab;
        internal UISprite m_QulitySprite;
        internal UISprite m_IconSprite;

        internal int m_SoulItemId;
    }
    /// <summary>
    /// Rereads the count for each registered row. The tip is shown only if at least one row has a
    /// count above zero, so it also turns off once every soul item is used up.
    /// </summary>
    public void UpdateSoulItems()
    {
        bool have = false;
        for (int i = 0; i < _soulItemUIs.Count; i++)
        {
            SoulItemUI itemUI = _soulItemUIs[i];
            if (itemUI != null)
            {
                ulong num = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(itemUI.m_SoulItemId);
                itemUI.m_NumLab.text = num.ToString();
                itemUI.m_NumLab.color = num > 0 ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                if (num > 0)
                {
                    have = true;
                }
            }
        }
        HaveSoulTips.SetActive(have);
    }
    /// <summary>
    /// Wires up one soul row and adds it to _soulItemUIs. Each call adds a new entry, so it should
    /// be called once per row. The click looks the item up in the backpack when clicked, not when
    /// wired, so it follows the current counts.
    /// </summary>
    public SoulItemUI SetSoulItemUI(Transform prefab)
    {
        SoulItemUI soulUI = new SoulItemUI();
        soulUI.m_QulitySprite = prefab.Find("Quality").GetComponent<UISprite>();
        soulUI.m_IconSprite = prefab.Find("ICON").GetComponent<UISprite>();
        soulUI.m_NumLab = prefab.Find("Label").GetComponent<UILabel>();
        UIEventListener.Get(prefab.gameObject).onClick = delegate(GameObject go)
        {
            List<MiracleItemInfo> info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemsListByID(soulUI.m_SoulItemId);
            // When the player holds the item, opens the item info panel with its consume box
            // closed and the use-more box set to the first backpack stack and that stack's count;
            // otherwise opens the box that shows where to get the item.
            if (info.Count > 0)
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(soulUI.m_SoulItemId);
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
                {
                    m_BoxInfo.consumInfoBox.Close();
                    m_BoxInfo.useMoreBox.ShowUseMoreBox(info[0], itemInfo, (int)info[0].count);
                });
            }
            else
            {
                SetItemOnClick(soulUI.m_SoulItemId);
            }
        };
        _soulItemUIs.Add(soulUI);
        return soulUI;
    }
    /// <summary>
    /// Passes the table row for itemId straight to the shop data's item-need box.
    /// </summary>
    public void SetItemOnClick(int itemId)
    {
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UI_MonsterAltas);
    }

    #region 怪物列表

    /// <summary>
    /// The click closure captures this slot's info object, so clicking the slot goes through the
    /// CurSelectCard toggle. Clicking the selected card a second time returns the right area to the
    /// group view.
    /// </summary>
    public MonsterCardInfo SetMonsterCardInfo(Transform cardTrans)
    {
        MonsterCardInfo info = new MonsterCardInfo();
        info.MonsterCardGo = cardTrans.gameObject;
        UIEventListener.Get(info.MonsterCardGo).onClick = delegate(GameObject go) {
            CurSelectCard = info;
        };
        info.TitleNameLab = cardTrans.Find("Label_Name").GetComponent<UILabel>();
        info.LvLab = cardTrans.Find("Label_Lv").GetComponent<UILabel>();
        info.SelectMark = cardTrans.Find("SelectMark").gameObject;
        info.NumLab = cardTrans.Find("GrowingUp/Label").GetComponent<UILabel>();
        info.Update_Line = cardTrans.Find("GrowingUp/Update_Line").GetComponent<UISprite>();
        info.Activation_Line = cardTrans.Find("GrowingUp/Activation_Line").GetComponent<UISprite>();
        info.Lock = cardTrans.Find("lock").gameObject;
        info.Label_ActivationMessage = cardTrans.Find("Label_ActivationMessage").gameObject;
        info.Label_UpgradeMessage = cardTrans.Find("Label_UpgradeMessage").gameObject;
        return info;
    }

    /// <summary> UIMonsterAltasMenu点击刷新怪物列表 </summary>
    public void SetCardsUI(MiracleUIMonsterAltasMenu brightMenu)
    {
        // Clicking the map that is already open does nothing. Because OnMoveOut resets
        // _curSelectMapID to 0, the guard is skipped on the first selection after the panel
        // reopens.
        if (_curSelectMapID > 0 && _curSelectMapID == brightMenu.m_MapId) return;

        if (!_miracleUIMonsterAltas.CanTurnMenuOrPage())
        {
            return;
        }

        // The map id is stored before the selection is cleared, because the CurSelectCard setter
        // draws group content for _curSelectMapID.
        _curSelectMapID = brightMenu.m_MapId;
        CurSelectCard = null;
        // 隐藏图鉴卡牌
        for (int i = 0; i < MonsterCardInfos.Length; i++)
        {
            MonsterCardInfos[i].MonsterCardGo.SetActive(false);
        }

        // 处理菜单亮暗状态 
        for (int i = 0; i < UIMonsterAltasMenus.Length; i++)
        {
            MiracleUIMonsterAltasMenu listMenu = UIMonsterAltasMenus[i];
            if(listMenu == null)continue;
            listMenu.Bright.SetActive(brightMenu == listMenu);
        }

        // 处理图鉴怪物列表
        _curPage = 1;

        _pageCount = 0;
        Dictionary<int, MonsterGuideInfo> tmpDita = InfoMgr<MonsterGuideInfo>.Instance.InfoDic;
        foreach (KeyValuePair<int, MonsterGuideInfo> kvp in tmpDita)
        {
            MonsterGuideInfo info = kvp.Value;
            if (info != null && info.MapID == brightMenu.m_MapId)
            {
                _pageCount++;
            }
        }
        _pageCount = Mathf.CeilToInt(_pageCount / 6f);

        // The null sender skips the page-turn gate. _curPage drops from 1 to 0, and SetMonsterPage
        // clamps it back to 1, so this draws page 1 and cancels the selection.
        LeftArrow_Event(null);
    }

    /// <summary>
    /// A real click needs the parent's permission to turn pages; the internal call from SetCardsUI
    /// passes null and bypasses it.
    /// </summary>
    public void LeftArrow_Event(GameObject go)
    {
        if (go != null && !_miracleUIMonsterAltas.CanTurnMenuOrPage())
        {
            return;
        }
        _curPage--;
        SetMonsterPage(true);
    }

    /// <summary>
    /// Always checks the gate, since this handler is only reached from the arrow click.
    /// </summary>
    public void RightArrow_Event(GameObject go)
    {
        if (!_miracleUIMonsterAltas.CanTurnMenuOrPage())
        {
            return;
        }
        _curPage++;
        SetMonsterPage(true);
    }

    /// <summary>
    /// Clamps _curPage into range and sets the arrows. For example, with 3 pages a value of 4
    /// becomes 3, with the left arrow shown and the right hidden. With 0 pages the first branch
    /// sets page 1 and the label reads "1/0".
    /// </summary>
    public void SetMonsterPage(bool cancelSelectCard, bool refreshModel = true)
    {
        // 回收模型
        if (cancelSelectCard)
        {
            MiracleUISpawnPool.Instance.DespawnerAtlasMonsterAll(false);
        }
        // 箭头
        if (_curPage <= 1)
        {
            _curPage = 1;
            LeftArrow.SetActive(false);
            RightArrow.SetActive(_pageCount > 1);
        }
        else if (_curPage >= _pageCount)
        {
            _curPage = _pageCount;
            LeftArrow.SetActive(true);
            RightArrow.SetActive(false);
        }
        else
        {
            LeftArrow.SetActive(true);
            RightArrow.SetActive(true);
        }

        // 设置怪物列表
        PageLab.text = _curPage.ToString() + "/" + _pageCount.ToString();
        // Every slot is hidden first, so slots with no entry on this page stay hidden.
        for (int i = 0; i < MonsterCardInfos.Length; i++)
        {
            MonsterCardInfos[i].MonsterCardGo.SetActive(false);
        }
        Dictionary<int, MonsterGuideInfo> tmpDita = InfoMgr<MonsterGuideInfo>.Instance.InfoDic;
        foreach (KeyValuePair<int, MonsterGuideInfo> kvp in tmpDita)
        {
            MonsterGuideInfo info = kvp.Value;
            if (info != null && info.MapID == _curSelectMapID)
            {
                // The slot comes from ModelOrder, which is 1-based. For example, ModelOrder 8 on
                // page 2 gives 8 - 1 - 6 = 1, the second slot. Entries that land outside 0 to 5
                // belong to other pages and are skipped.
                int i = info.ModelOrder - 1 - (_curPage - 1) * 6;
                if (i > -1 && i < MonsterCardInfos.Length)
                {
                    ShowCardUI(info, MonsterCardInfos[i], i, refreshModel);
                }
            }
        }

        // 取消选择卡牌并 显示卡牌组内容
        if (cancelSelectCard)
        {
            CurSelectCard = null;
        }
        else
        {
            if (CurSelectCard != null)
            {
                ShowSelectCardContent(CurSelectCard.m_CardID);
            }
        }
    }
    /// <summary> 用怪物列表上的一张卡牌显示某id怪物内容 </summary>
    public void ShowCardUI(MonsterGuideInfo dataInfo, MonsterCardInfo cardInfo, int index, bool refreshModel)
    {
        cardInfo.MonsterCardGo.SetActive(true);
        cardInfo.m_CardID = dataInfo.id;

        int curLv = 0;
        uint curValue = 0;
        MonsterDataInfo tmpInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetMonsterMapInfo(dataInfo.MapID, dataInfo.id);
        if (tmpInfo != null)
        {
            curLv = (int)tmpInfo.level;
            curValue = tmpInfo.killnum;
        }

        if (refreshModel)
        {
            MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(dataInfo.ModelID);
            if (info != null)
            {
                cardInfo.MonsterCardGo.transform.TransformPoint(new Vector3(0, dataInfo.yDis, 0));
                // The table scale is multiplied by 0.0001, so a ModelScale of 10000 gives a scale
                // of 1.0. The slot's index is passed as well, so each model is tied to its slot.
                MiracleUISpawnPool.Instance.SpawnerUIMonsterAtlas(info, index, cardInfo.MonsterCardGo.transform.position, dataInfo.yDis, dataInfo.ModelScale * 0.0001f, dataInfo.ModelRotation, cardInfo.MonsterCardGo, AtlasPanel);
            }
        }

        cardInfo.TitleNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(dataInfo.MonsterLan);
        cardInfo.m_CardLv = curLv;
        MonsterGuideLvInfo curGuideInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetTableMonsterGuideLvInfo(dataInfo.id, curLv + 1);
        // 已经满级时
        if (curGuideInfo == null)
        {
            cardInfo.Lock.SetActive(false);
            cardInfo.Label_ActivationMessage.SetActive(false);
            cardInfo.Label_UpgradeMessage.SetActive(false);
            cardInfo.LvLab.enabled = true;
            cardInfo.LvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, curLv.ToString());
            cardInfo.Update_Line.gameObject.SetActive(false);
            cardInfo.Activation_Line.gameObject.SetActive(false);
            cardInfo.NumLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1235);
        }
        else
        {
            // Shows kills against the next level's requirement, for example "3/10".
            cardInfo.NumLab.text = curValue.ToString() + "/" + curGuideInfo.NeedNum;
            // 是否激活
            if (curLv > 0)
            {
                cardInfo.Lock.SetActive(false);
                cardInfo.Label_ActivationMessage.SetActive(false);
                // The upgrade hint appears only on an activated card whose kills have reached the
                // requirement; an unactivated card shows the activation hint under the same
                // condition.
                cardInfo.Label_UpgradeMessage.SetActive(curValue >= curGuideInfo.NeedNum);
                cardInfo.LvLab.enabled = true;
                cardInfo.LvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, curLv.ToString());
            }
            else
            {
                cardInfo.Lock.SetActive(true);
                cardInfo.Label_UpgradeMessage.SetActive(false);
                cardInfo.Label_ActivationMessage.SetActive(curValue >= curGuideInfo.NeedNum);
                cardInfo.LvLab.enabled = false;
            }
            // 显示进度条
            if (curValue < curGuideInfo.NeedNum)
            {
                cardInfo.Update_Line.gameObject.SetActive(false);
                cardInfo.Activation_Line.gameObject.SetActive(true);
                SetCardLineUI(cardInfo.Activation_Line, curValue, curGuideInfo.NeedNum, 156);
            }
            else
            {
                cardInfo.Update_Line.gameObject.SetActive(true);
                cardInfo.Activation_Line.gameObject.SetActive(false);
                SetCardLineUI(cardInfo.Update_Line, curValue, curGuideInfo.NeedNum, 156);
            }

        }
    }
    /// <summary>
    /// Sets the fill ratio. Zero values give an empty bar instead of dividing by zero; for example,
    /// 3 and 10 give 0.3, and any num at or above sum gives 1.
    /// </summary>
    public void SetCardLineUI(UISprite sprite, float num, float sum)
    {
        if (num == 0 || sum == 0)
        {
            sprite.fillAmount = 0;
        }
        else if (num >= sum)
        {
            sprite.fillAmount = 1;
        }
        else
        {
            sprite.fillAmount = num / sum;
        }
    }
    /// <summary>
    /// Sets the width instead of the fill. A zero num or sum hides the sprite; ShowCardUI activates
    /// the chosen bar just before calling, so a bar hidden here reappears on the next draw.
    /// </summary>
    public void SetCardLineUI(UISprite sprite, float num, float sum, int maxWidth)
    {
        if (num == 0 || sum == 0)
        {
            sprite.gameObject.SetActive(false);
        }
        else if (num >= sum)
        {
            sprite.width = maxWidth;
        }
        else
        {
            sprite.width = (int)(num / sum * maxWidth);
        }
    }
    #endregion

    /// <summary>
    /// Sets the button text from the card's level and sends the level-up request for the selected
    /// card's id; nothing is sent when no card is selected.
    /// </summary>
    public void ActiveOrUpCardEvt(GameObject go)
    {
        if (CurSelectCard == null) return;
        if (CurSelectCard.m_CardLv > 0)
        {
            Str_BtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1152);
        }
        else
        {
            Str_BtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1150);
        }
        Singleton<MiracleMonsterAltasMessage>.Instance.SendMonsterPokedexLevelUpReq((uint)CurSelectCard.m_CardID);
    }

    #region Strengthen or Altas
    /// <summary> 显示选择的怪物卡牌内容 </summary>
    public void ShowSelectCardContent(int monsterCardID)
    {
        Strengthen.SetActive(true);
        AltasInfo.SetActive(false);

        MonsterGuideInfo monsterInfo = InfoMgr<MonsterGuideInfo>.Instance.GetInfo(monsterCardID);
        if (monsterInfo == null)return;

        int curLv = 0;
        uint curValue = 0;
        MonsterDataInfo tmpInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetMonsterMapInfo(monsterInfo.id);
        if (tmpInfo != null)
        {
            curLv = (int)tmpInfo.level;
            curValue = tmpInfo.killnum;
        }

        RightTitle.text = Singleton<MiracleLanguageManager>.Instance.GetText(monsterInfo.MonsterLan);
        Str_StateTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(curLv > 0 ? 1151 : 1149);
        // Looks up the row for the next level; a null row means max level, which switches the
        // texts below to the finished state.
        MonsterGuideLvInfo tableInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetTableMonsterGuideLvInfo(monsterInfo.id, curLv+1);

        // 强化描述
        if (tableInfo != null)
        {
            BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo((int)monsterInfo.MapID);
            // Builds the condition text from the map name, or an empty string when there is no map
            // row, and from the monster name. RightTitle is set just above so that its text can be
            // reused here.
            Str_ConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1212, bigMapInfo == null ? string.Empty : Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID), RightTitle.text);
            Str_KillNumLab.enabled = true;
            Str_KillNumLab.text = curValue.ToString() + "/" + tableInfo.NeedNum;
            SetCardLineUI(Str_NumSprite, curValue, tableInfo.NeedNum);
            Str_UpLvLab.enabled = true;
        }
        else
        {
            Str_ConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1234);
            Str_KillNumLab.enabled = false;
            Str_NumSprite.fillAmount = 1;
            Str_UpLvLab.enabled = false;
        }
        // 属性
        MonsterGuideLvInfo awardInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetTableMonsterGuideLvInfo(monsterInfo.id, curLv);
        if (awardInfo != null || tableInfo != null)
        {
            int count = 0, cur, next;

            if (count < str_attrStyleUIs.Length)
            {
                cur = awardInfo == null ? 0 : awardInfo.minAtk;
                next = tableInfo == null ? 0 : tableInfo.minAtk;
                if (cur > 0 || next > 0)
                {
                    SetAttrStyleUI(str_attrStyleUIs, count, cur, next, 1019);
                    count++;
                }
            }
            if (count < str_attrStyleUIs.Length)
            {
                cur = awardInfo == null ? 0 : awardInfo.maxAtk;
                next = tableInfo == null ? 0 : tableInfo.maxAtk;
                if (cur > 0 || next > 0)
                {
                    SetAttrStyleUI(str_attrStyleUIs, count, cur, next, 1022);
                    count++;
                }
            }
            if (count < str_attrStyleUIs.Length)
            {
                cur = awardInfo == null ? 0 : awardInfo.phyDef;
                next = tableInfo == null ? 0 : tableInfo.phyDef;
                if (cur > 0 || next > 0)
                {
                    SetAttrStyleUI(str_attrStyleUIs, count, cur, next, 1025);
                    count++;
                }
            }
            if (count < str_attrStyleUIs.Length)
            {
                cur = awardInfo == null ? 0 : awardInfo.magDef;
                next = tableInfo == null ? 0 : tableInfo.magDef;
                if (cur > 0 || next > 0)
                {
                    SetAttrStyleUI(str_attrStyleUIs, count, cur, next, 1028);
                    count++;
                }
            }
            if (count < str_attrStyleUIs.Length)
            {
                cur = awardInfo == null ? 0 : awardInfo.hp;
                next = tableInfo == null ? 0 : tableInfo.hp;
                if (cur > 0 || next > 0)
                {
                    SetAttrStyleUI(str_attrStyleUIs, count, cur, next, 1003);
                    count++;
                }
            }
            if (count < str_attrStyleUIs.Length)
            {
                cur = awardInfo == null ? 0 : awardInfo.hit;
                next = tableInfo == null ? 0 : tableInfo.hit;
                if (cur > 0 || next > 0)
                {
                    SetAttrStyleUI(str_attrStyleUIs, count, cur, next, 1048);
                    count++;
                }
            }
            if (count < str_attrStyleUIs.Length)
            {
                cur = awardInfo == null ? 0 : awardInfo.dodge;
                next = tableInfo == null ? 0 : tableInfo.dodge;
                if (cur > 0 || next > 0)
                {
                    SetAttrStyleUI(str_attrStyleUIs, count, cur, next, 1049);
                    count++;
                }
            }
            // Hides the rows left over from a card with more attributes.
            for (int i = count; i < str_attrStyleUIs.Length;i++ )
            {
                str_attrStyleUIs[i].attrNameLab.gameObject.SetActive(false);
            }

        }

        // 激活或升级按钮
        bool btnIsActive = false;
        int needSoulValue = 0;
        if (tableInfo != null)
        {
            if (curValue < tableInfo.NeedNum)
            {
                needSoulValue = (int)(tableInfo.NeedNum - curValue) * monsterInfo.SoulValue;
            }
            if (curValue >= tableInfo.NeedNum || Singleton<MiracleHero>.Instance.OnLineHeroRole.soul >= needSoulValue)
            {
                btnIsActive = true;
            }
        }
        // Changes only the button's look; the click handler stays wired either way.
        SetBtnState(Str_ActiveOrUpCardBtn, btnIsActive);
        if (curLv > 0)
        {
            Str_BtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1152);
            Str_UpLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1211, needSoulValue);
        }
        else
        {
            Str_BtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1150);
            Str_UpLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1210, needSoulValue);
        }
    }
    /// <summary> 显示选择卡牌组内容 </summary>
    public void ShowCardGroupContent(int mapID)
    {
        Strengthen.SetActive(false);
        AltasInfo.SetActive(true);

        int curLv = 0;
        MapDataInfo tmpInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetMapDataInfo((int)mapID);
        if (tmpInfo != null)
        {
            curLv = (int)tmpInfo.level;
        }
        Altas_Lv.text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, curLv.ToString());
        Altas_StateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(curLv > 0 ? 1151 : 1149);
        MonsterGuideGroupInfo tableInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetTableMonsterGuideGroupInfo((int)mapID, curLv);
        MonsterGuideGroupInfo nextInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetTableMonsterGuideGroupInfo((int)mapID, curLv + 1);

        // 激励描述
        BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo((int)mapID);
        if (bigMapInfo != null)
        {
            RightTitle.text = Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID);
            if (nextInfo == null)
            {
                Altas_StateNumLab.enabled = false;
                Altas_StateContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1234);
            }
            else
            {
                if (curLv > 0)
                {
                    Altas_StateContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1209, Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID), (curLv + 1).ToString());
                }
                else
                {
                    Altas_StateContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1208, Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID));
                }
            }
        }

        if (tableInfo != null || nextInfo != null)
        {
            //  属性
            int length, count = 0, cur, next;
            // The attribute list follows whichever row exists, reading the current row first. The
            // text id is attrID plus 1000, so attrID 3 becomes text id 1003.
            length = tableInfo == null ? nextInfo.attrID.Length : tableInfo.attrID.Length;

            for (int i = 0; i < length; i++)
            {
                if (count >= altas_attrStyleUIs.Length) break;
                cur = tableInfo == null ? 0 : tableInfo.attrValue[i];
                next = nextInfo == null ? 0 : nextInfo.attrValue[i];
                if (cur <= 0 && next <= 0) continue;
                SetAttrStyleUI(altas_attrStyleUIs, count, cur, next, (tableInfo == null ? nextInfo.attrID[i] : tableInfo.attrID[i]) + 1000);
                count++;
            }
            for (int i = count; i < altas_attrStyleUIs.Length; i++)
            {
                altas_attrStyleUIs[i].attrNameLab.gameObject.SetActive(false);
            }

            // 奖励
            Lab_AwardGo.SetActive(false);
            if (nextInfo != null)
            {
                // Counts this map's cards that have reached the level the next group level
                // requires, and shows that count against the number required.
                int enoughCardNum = Singleton<MiracleMonsterAltasMessage>.Instance.EnoughLvMonsterCardCount((uint)mapID, (uint)nextInfo.NeedCardLv);
                Altas_StateNumLab.enabled = true;
                Altas_StateNumLab.text = enoughCardNum.ToString() + "/" + nextInfo.NeedCardNum;

                MonsterGuideGroupInfo groupInfo = nextInfo;
                while (groupInfo != null)
                {
                    if (groupInfo.AwardItem > 0 && groupInfo.AwardItemNum > 0)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[groupInfo.AwardItem];
                        if (itemInfo != null)
                        {
                            Lab_AwardGo.SetActive(true);
                            Lab_Award.text = Singleton<MiracleLanguageManager>.Instance.GetText(1243, RightTitle.text, groupInfo.CardGroupLv);
                            AwardNumLab.text = groupInfo.AwardItemNum.ToString();
                            AwardIconSprite.spriteName = itemInfo.icon;
                            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, AwardQulitySprite);
                            // Remembered so that a click on the award icon opens the box for this
                            // same item.
                            _cardGroupItemId = groupInfo.AwardItem;
                            break;
                        }
                    }
                    else
                    {
                        groupInfo = Singleton<MiracleMonsterAltasMessage>.Instance.GetTableMonsterGuideGroupInfo(mapID, groupInfo.CardGroupLv + 1);
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Shows the row, its current value and the increase to the next level. For example, current 20
    /// and next 35 show "15". A next value of 0, as at max level, hides the increase object.
    /// </summary>
    public void SetAttrStyleUI(AttrStyleUI[] attrs, int index, int curValue, int nextValue, int lanId)
    {
        attrs[index].attrNameLab.gameObject.SetActive(true);
        attrs[index].attrNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(lanId);
        attrs[index].attrValueLab.text = curValue.ToString();
        if (nextValue == 0)
        {
            attrs[index].AddObj.SetActive(false);
        }
        else
        {
            attrs[index].AddObj.SetActive(true);
            attrs[index].attrUpValueLab.text = (nextValue - curValue).ToString();
        }
    }

    /// <summary>
    /// Swaps the button's atlas and its label colours between the normal and the gray variants.
    /// </summary>
    public void SetBtnState(GameObject btn, bool isActive)
    {
        UISprite btnBG = btn.GetComponent<UISprite>();
        UILabel btnLabel = btn.transform.Find("Label").GetComponent<UILabel>();
        if (isActive)
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btn, true);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btnLabel);
            btnBG.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnBG.atlas);
        }
        else
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btn);
            btnBG.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnBG.atlas);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btnLabel);
        } 
    }

    /// <summary>
    /// Opens the soul eater sub-panel; the row counts shown there are kept current by
    /// RefreshItemEvt.
    /// </summary>
    public void SoulBtnEvt(GameObject go)
    {
        SoulEater.SetActive(true);
    }

    public void CloseExchangeBtnEvt(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        SoulEater.SetActive(false);
    }

    /// <summary>
    /// Rebinds every menu to its own map id so that it redraws its state, then asks the parent
    /// panel to update tip 2; RefreshItemEvt updates tip 1 instead.
    /// </summary>
    public void RefreshMenu()
    {
        for (int i = 0; i < UIMonsterAltasMenus.Length; i++)
        {
            MiracleUIMonsterAltasMenu listMenu = UIMonsterAltasMenus[i];
            if (listMenu == null) continue;
            listMenu.SetMenuData(this, listMenu.m_MapId);
        }

        _miracleUIMonsterAltas.UpdateMonsterAltasTips(2);
    }
}
