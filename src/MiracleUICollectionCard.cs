/*
 * Drives a paged collection-card screen inside the monster atlas view. Init binds scene nodes once
 * and builds one left-hand menu per card type from CollectionCardTable, plus a fixed set of card
 * slots. ClickColMenu and the arrow handlers pick a page, which SetColCardPage fills through
 * SetColCardInfo. The right panel switches between a score overview, a selected card's attributes,
 * skills and costs, and a skill detail view, and the SelectColCard setter chooses between the
 * first two. OnBack registers for item and card refresh events and OnMoveOut unregisters them;
 * both events end in Refresh. Card textures are loaded per slot from asset bundles and released by
 * texture name before every redraw or exit.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Call SetMain before Refresh or the arrow handlers run, because they call into the parent atlas
/// view.
/// </summary>
public class MiracleUICollectionCard : MonoBehaviour
{
    public GameObject LeftArrow;
    public GameObject LeftArrowTips;
    public GameObject RightArrow;
    public GameObject RightArrowTips;
    public UILabel PageLab;

    public GameObject CardCollectionGo;
    public UISprite UI_LVDeco;
    public UILabel LvDecoLab;
    public UILabel CardsScoreLab;
    /// <summary>
    /// Seven count labels filled by ShowCardsOverall: slot 0 holds the total card count and slots 1
    /// to 6 hold the per-type counts from GetColCardsTypeCounts, in order.
    /// </summary>
    UILabel[] CardsCountArray;

    public GameObject CardInfoGo;
    public UILabel TitleLab;
    /// <summary>
    /// One attribute row of the card detail panel. Init fills four of these from
    /// Lab_Attributes/1..4, and ShowCardAttr hides a row whose attrID is 0.
    /// </summary>
    public struct CardAttr
    {
        internal UILabel AttrTitleLab;
        internal UILabel CurAttrLab;
        internal UISprite AttrUpSprite;
        internal UILabel NextAddAttrLab;
    }
    CardAttr[] CardAttrArray;
    /// <summary>
    /// Three skill slots. Each keeps the SkillStrongInfo and next level it last showed, so its
    /// click handler can open the skill detail view for that slot.
    /// </summary>
    CardSkillInfo[] CardSkillInfoArray;
    public UILabel CardStateLab;
    /// <summary>
    /// Two cost slots: index 0 shows the main upgrade item with have/need counts, and index 1 shows
    /// the optional extra item with only the held count.
    /// </summary>
    CardItem[] CardItemArray;
    public GameObject UpCardLvBtn;
    public UILabel UpCardLvLab;
    public GameObject CardUpdateGo;
    public GameObject CardMaxLvGo;
    public class CardSkillInfo
    {
        internal GameObject CardSkillGo;
        internal UISprite CardSkillIcon;
        internal UILabel CardSkillLv;
        internal GameObject CardSkillUpArrow;

        internal SkillStrongInfo StrongInfo;
        /// <summary>
        /// Skill level on the next card row, or 0 when the card has no next row; SetSkillDes treats
        /// 0 as no next level.
        /// </summary>
        internal int NextStrongInfoLv;
    }
    public class CardItem
    {
        /// <summary>
        /// Item shown in this cost slot. The click handler reads it at click time, so it follows
        /// whatever ShowCardAttr last wrote.
        /// </summary>
        internal int ItemId;
        internal GameObject ItemGo;
        internal UISprite Quality;
        internal UISprite Icon;
        internal UILabel Count;
    }
    /// <summary>
    /// One left-hand menu entry per card type. ClickColMenu toggles Bright as the highlighted
    /// state, and SetMenuTips drives the MenuTips marker.
    /// </summary>
    public struct ColMenu
    {
        internal int Id;
        internal GameObject Bright;
        internal UILabel MenuNameLab;
        internal UILabel BrightMenuNameLab;
        internal GameObject MenuTips;
    }

    public GameObject CardSkillGo;
    public UILabel CardSkillTitleLab;
    public UILabel CardSkillDesLab;
    public UILabel CardSkillEffectLab;
    public UILabel CardSKillUpEffectLab;

    /// <summary>
    /// Maps each CardType to the ids of its quality-1 table rows, in table enumeration order.
    /// SetColCardPage walks these base ids to place cards, and the key set is also the list of
    /// valid menu ids.
    /// </summary>
    Dictionary<int, List<int>> _colActiveCardDic = new Dictionary<int, List<int>>();
    List<ColMenu> _colMenuList = new List<ColMenu>();

    /// <summary>
    /// Guards Init so node lookup, menu cloning and handler binding happen once; every public entry
    /// point calls Init first.
    /// </summary>
    bool _init;
    /// <summary>
    /// One entry per child of the middle grid; the array index is the on-page slot position.
    /// </summary>
    ColCard[] _colCardArray;
    int _pageCount;
    /// <summary>
    /// _curPage is 1-based and SetColCardPage clamps it to 1.._pageCount; 0 means no page has been
    /// chosen yet.
    /// </summary>
    int _curPage;
    /// <summary>
    /// Currently shown card type. Init defaults it to the first CardType met while enumerating the
    /// table, so 0 means no menu exists.
    /// </summary>
    int _selectMenuId;

    ColCard _selectColCard;
    /// <summary>
    /// Setting the same card again, or null, clears the selection and shows the overview. Any other
    /// card gets its select mark and the detail panel. The old mark is hidden first, so at most one
    /// mark is visible.
    /// </summary>
    ColCard SelectColCard
    {
        get { return _selectColCard; }
        set
        {
            if (_selectColCard != null)
            {
                _selectColCard.SelectMark.SetActive(false);
            }

            if (_selectColCard == value || value == null)
            {
                ShowCardsOverall();
                _selectColCard = null;
            }
            else
            {
                _selectColCard = value;
                _selectColCard.SelectMark.SetActive(true);

                ShowCardAttr();
            }
        }
    }

    /// <summary>
    /// Pending card to select once its slot is drawn. It holds a row id divided by 100 (123 for row
    /// 12301), and SetColCardInfo clears it after a match.
    /// </summary>
    int _selectColCardPerId;

    MiracleUIMonsterAltas _miracleUIMonsterAltas;
    /// <summary>
    /// Stores the parent atlas view, which Refresh and the arrow handlers call for tip updates and
    /// page-turn permission.
    /// </summary>
    public void SetMain(MiracleUIMonsterAltas miracleUIMonsterAltas)
    {
        _miracleUIMonsterAltas = miracleUIMonsterAltas;
    }

    /// <summary>
    /// Shows the panel and registers the two refresh events only when the panel was hidden, so a
    /// second call cannot register the handlers twice. A non-zero colCardPerId makes SetData jump
    /// to and select that card.
    /// </summary>
    public void OnBack(int colCardPerId = 0)
    {
        if (gameObject.activeSelf) { return; }

        gameObject.SetActive(true);

        MiracleEventCenter.Instance.Register<MiracleItemUpdateEvt>(RefreshItemEvt);
        MiracleEventCenter.Instance.Register<MiracleRefreshCollectionCardEvt>(RefreshCollectionCardEvt);

        SetData(colCardPerId);
    }

    /// <summary>
    /// Reverse of OnBack. Init runs first so _colCardArray exists even if the panel was never
    /// shown. Textures are released by their name, which SetColCardInfo set to the bundle key.
    /// Clearing the selection at the end also resets the right panel to the overview.
    /// </summary>
    public void OnMoveOut()
    {
        if (!gameObject.activeSelf) { return; }

        Init();

        gameObject.SetActive(false);

        MiracleEventCenter.Instance.Unregister<MiracleItemUpdateEvt>(RefreshItemEvt);
        MiracleEventCenter.Instance.Unregister<MiracleRefreshCollectionCardEvt>(RefreshCollectionCardEvt);

        for (int i = 0; i < _colCardArray.Length; i++)
        {
            if (_colCardArray[i].Texture_Card != null && _colCardArray[i].Texture_Card.mainTexture != null)
            {
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(_colCardArray[i].Texture_Card.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
                _colCardArray[i].Texture_Card.mainTexture = null;
            }
        }

        SelectColCard = null;
    }

    void RefreshItemEvt(object o, MiracleItemUpdateEvt e)
    {
        Refresh();
    }

    /// <summary>
    /// Refresh types 1 and 2 each play a particle effect at a fixed offset on this panel before the
    /// shared redraw; any other type only redraws.
    /// </summary>
    void RefreshCollectionCardEvt(object o, MiracleRefreshCollectionCardEvt e)
    {
        if (e.m_CardRefreshType == 1)
        {
            MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(71, this.transform, 5, 3900, 1.5f, new Vector3(345, -60, 0));
        }
        else if (e.m_CardRefreshType == 2)
        {
            MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(72, this.transform, 5, 3900, 1.5f, new Vector3(345, -60, 0));
        }

        Refresh();
    }


    /// <summary>
    /// Redraws after item or card changes without touching the page or the selection. Menu tips and
    /// the parent's tip are recomputed, the page's textures are released, and SetColCardPage
    /// refills the same slot objects. A selected card's IsActive and Enough are therefore updated
    /// before ShowCardAttr runs again.
    /// </summary>
    public void Refresh()
    {
        Init();
        SetMenuTips();
        _miracleUIMonsterAltas.UpdateCollectionCardTips();
        for (int i = 0; i < _colCardArray.Length; i++)
        {
            if (_colCardArray[i].Texture_Card != null && _colCardArray[i].Texture_Card.mainTexture != null)
            {
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(_colCardArray[i].Texture_Card.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
                _colCardArray[i].Texture_Card.mainTexture = null;
            }
        }
        SetColCardPage();
    }

    /// <summary>
    /// Re-applies the current menu with checkMenuId false, so it redraws even though the id is
    /// unchanged; nothing happens when no menu was created.
    /// </summary>
    public void SetData(int colCardPerId = 0)
    {
        Init();
        SetMenuTips();
        if (_selectMenuId > 0)
        {
            ClickColMenu(_selectMenuId, false, colCardPerId);
        }
    }

    /// <summary>
    /// Binds every widget by a fixed hierarchy path, so renaming a node in the prefab breaks the
    /// lookup here. Afterwards it builds the type menus and card slots. Handler lambdas capture
    /// variables declared inside each loop body, so each slot's handler sees its own object.
    /// </summary>
    public void Init()
    {
        if (_init) { return; }
        _init = true;

        var trans = this.transform;

        PageLab = trans.Find("Middle_CardList/Label_Paging").GetComponent<UILabel>();

        LeftArrow = trans.Find("Middle_CardList/Label_Paging/Arrow01").gameObject;
        UIEventListener.Get(LeftArrow).onClick = LeftArrow_Event;
        LeftArrowTips = trans.Find("Middle_CardList/Label_Paging/Arrow01/Tips").gameObject;
        RightArrow = trans.Find("Middle_CardList/Label_Paging/Arrow02").gameObject;
        UIEventListener.Get(RightArrow).onClick = RightArrow_Event;
        RightArrowTips = trans.Find("Middle_CardList/Label_Paging/Arrow02/Tips").gameObject;

        CardCollectionGo = trans.Find("Right_Info/CardCollection").gameObject;
        UI_LVDeco = trans.Find("Right_Info/CardCollection/UI_LVDeco").GetComponent<UISprite>();
        LvDecoLab = trans.Find("Right_Info/CardCollection/UI_LVDeco/Label").GetComponent<UILabel>();
        CardsScoreLab = trans.Find("Right_Info/CardCollection/Label02/Label").GetComponent<UILabel>();
        CardsCountArray = new UILabel[7];
        for (int i = 0; i < CardsCountArray.Length; i++)
        {
            CardsCountArray[i] = trans.Find("Right_Info/CardCollection/Lab_Attributes/" + (i + 1).ToString() + "/Label").GetComponent<UILabel>();
        }

        CardInfoGo = trans.Find("Right_Info/CardInfo").gameObject;
        TitleLab = trans.Find("Right_Info/CardInfo/TitleBG/Label").GetComponent<UILabel>();
        CardAttrArray = new CardAttr[4];
        for (int i = 0; i < CardAttrArray.Length; i++)
        {
            CardAttr cardAttr = new CardAttr();
            cardAttr.AttrTitleLab = trans.Find("Right_Info/CardInfo/Lab_Attributes/" + (i + 1).ToString()).GetComponent<UILabel>();
            cardAttr.CurAttrLab = trans.Find("Right_Info/CardInfo/Lab_Attributes/" + (i + 1).ToString() + "/AddObj/Label").GetComponent<UILabel>();
            cardAttr.AttrUpSprite = trans.Find("Right_Info/CardInfo/Lab_Attributes/" + (i + 1).ToString() + "/AddObj").GetComponent<UISprite>();
            cardAttr.NextAddAttrLab = trans.Find("Right_Info/CardInfo/Lab_Attributes/" + (i + 1).ToString() + "/Label").GetComponent<UILabel>();
            CardAttrArray[i] = cardAttr;
        }

        CardSkillInfoArray = new CardSkillInfo[3];
        for (int i = 0; i < CardSkillInfoArray.Length; i++)
        {
            CardSkillInfo cardSkillInfo = new CardSkillInfo();
            cardSkillInfo.CardSkillGo = trans.Find("Right_Info/CardInfo/SkillICON/" + (i + 1).ToString()).gameObject;
            cardSkillInfo.CardSkillIcon = trans.Find("Right_Info/CardInfo/SkillICON/" + (i + 1).ToString() + "/ICON").GetComponent<UISprite>();
            cardSkillInfo.CardSkillLv = trans.Find("Right_Info/CardInfo/SkillICON/" + (i + 1).ToString() + "/Label_Lv").GetComponent<UILabel>();
            cardSkillInfo.CardSkillUpArrow = trans.Find("Right_Info/CardInfo/SkillICON/" + (i + 1).ToString() + "/UpArrow").gameObject;
            // The lambda reads StrongInfo and NextStrongInfoLv at click time, so it shows the
            // values ShowCardAttr last stored in this slot.
            UIEventListener.Get(cardSkillInfo.CardSkillGo).onClick = (GameObject go) => { ShowCardSkillInfo(cardSkillInfo.StrongInfo, cardSkillInfo.NextStrongInfoLv); };
            CardSkillInfoArray[i] = cardSkillInfo;
        }
        CardStateLab = trans.Find("Right_Info/CardInfo/CardUpdate/LabelTitle").GetComponent<UILabel>();
        CardItemArray = new CardItem[2];
        for (int i = 0; i < CardItemArray.Length; i++)
        {
            CardItem cardItem = new CardItem();
            cardItem.ItemGo = trans.Find("Right_Info/CardInfo/CardUpdate/Cost" + (i + 1).ToString()).gameObject;
            cardItem.Quality = trans.Find("Right_Info/CardInfo/CardUpdate/Cost" + (i + 1).ToString() + "/Item01/Quality").GetComponent<UISprite>();
            cardItem.Icon = trans.Find("Right_Info/CardInfo/CardUpdate/Cost" + (i + 1).ToString() + "/Item01/Icon").GetComponent<UISprite>();
            cardItem.Count = trans.Find("Right_Info/CardInfo/CardUpdate/Cost" + (i + 1).ToString() + "/Item01/Label").GetComponent<UILabel>();
            UIEventListener.Get(trans.Find("Right_Info/CardInfo/CardUpdate/Cost" + (i + 1).ToString() + "/Item01").gameObject).onClick
                = (GameObject go) => { SetItemOnClick(cardItem.ItemId); };
            CardItemArray[i] = cardItem;
        }
        UpCardLvBtn = trans.Find("Right_Info/CardInfo/CardUpdate/Btn_Go").gameObject;
        UIEventListener.Get(UpCardLvBtn).onClick = UpCardLvBtn_Event;
        UpCardLvLab = trans.Find("Right_Info/CardInfo/CardUpdate/Btn_Go/Label").GetComponent<UILabel>();
        CardUpdateGo = trans.Find("Right_Info/CardInfo/CardUpdate").gameObject;
        CardMaxLvGo = trans.Find("Right_Info/CardInfo/Label03").gameObject;

        CardSkillGo = trans.Find("Right_Info/SkillInfo").gameObject;
        CardSkillTitleLab = trans.Find("Right_Info/SkillInfo/TitleBG/Label").GetComponent<UILabel>();
        CardSkillDesLab = trans.Find("Right_Info/SkillInfo/Label01/Label").GetComponent<UILabel>();
        CardSkillEffectLab = trans.Find("Right_Info/SkillInfo/Label02/Label").GetComponent<UILabel>();
        CardSKillUpEffectLab = trans.Find("Right_Info/SkillInfo/Label03/Label").GetComponent<UILabel>();
        // The skill view's back button returns to the card detail panel, not to the overview.
        UIEventListener.Get(trans.Find("Right_Info/SkillInfo/Btn_Back").gameObject).onClick = (GameObject go) =>
        {
            CardCollectionGo.SetActive(false);
            CardInfoGo.SetActive(true);
            CardSkillGo.SetActive(false);
        };

        // 创建左边菜单选项
        Dictionary<int, CollectionCardTable> collectionCardInfoDic = InfoMgr<CollectionCardTable>.Instance.InfoDic;
        Transform item = trans.Find("Left_PagingList/PagingPanel/Grid/Item");

        // Enumeration order of the table decides menu order and the default menu.
        foreach (KeyValuePair<int, CollectionCardTable> kv in collectionCardInfoDic)
        {
            CollectionCardTable collectionCardTable = kv.Value;
            if (collectionCardTable == null) { continue; }

            if (!_colActiveCardDic.ContainsKey(collectionCardTable.CardType))
            {
                Transform itemInstantiate = null;
                // The first type reuses the template Item node already in the grid; later types
                // clone it under the same parent.
                if (_colActiveCardDic.Count == 0)
                {
                    itemInstantiate = item;
                }
                else
                {
                    itemInstantiate = NGUITools.AddChild(item.parent.gameObject, item.gameObject).transform;
                }

                _colActiveCardDic.Add(collectionCardTable.CardType, new List<int>());
                ColMenu colMenu = new ColMenu();
                colMenu.Id = collectionCardTable.CardType;
                colMenu.Bright = itemInstantiate.Find("UI_Bright").gameObject;
                colMenu.BrightMenuNameLab = itemInstantiate.Find("UI_Bright/Label").GetComponent<UILabel>();
                colMenu.MenuNameLab = itemInstantiate.Find("Label").GetComponent<UILabel>();
                colMenu.MenuTips = itemInstantiate.Find("Tips").gameObject;
                colMenu.MenuNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(collectionCardTable.CardTypeName);
                colMenu.BrightMenuNameLab.text = colMenu.MenuNameLab.text;

                if (_selectMenuId == 0) { _selectMenuId = collectionCardTable.CardType; }

                UIEventListener.Get(itemInstantiate.gameObject).onClick = (GameObject go) => { ClickColMenu(collectionCardTable.CardType); };
                _colMenuList.Add(colMenu);
            }

            // Only quality-1 rows join the type's list, giving one list entry per quality-1 row.
            // SetColCardPage swaps in the row actually held for each entry.
            if (collectionCardTable.quality == 1)
            {
                _colActiveCardDic[collectionCardTable.CardType].Add(collectionCardTable.id);
            }
        }
        // Re-lays out the grid so cloned menu items do not overlap the template.
        trans.Find("Left_PagingList/PagingPanel/Grid").GetComponent<UIGrid>().Reposition();

        // 创建卡片列表
        Transform searchCardGridTrans = trans.Find("Middle_CardList/GameObject/Grid");
        // Slots are sized from the grid's child count, while the page maths elsewhere uses a
        // stride of 6.
        _colCardArray = new ColCard[searchCardGridTrans.childCount];
        for (int i = 0; i < searchCardGridTrans.childCount; i++)
        {
            Transform card = searchCardGridTrans.GetChild(i);
            if (card == null) { continue; }

            ColCard colCard = new ColCard();
            colCard.CardGo = card.gameObject;
            colCard.QualityFrame = card.GetComponent<UISprite>();
            colCard.Texture_Card = card.Find("Texture_Card").GetComponent<UITexture>();
            colCard.SelectMark = card.Find("SelectMark").gameObject;
            colCard.Label_Name = card.Find("Label_Name").GetComponent<UILabel>();
            colCard.Label_Score = card.Find("Label_Score").GetComponent<UILabel>();
            colCard.LockGo = card.Find("lock").gameObject;
            colCard.Label_ActivationMessage1 = card.Find("Label_ActivationMessage1").gameObject;
            colCard.Label_ActivationMessage2 = card.Find("Label_ActivationMessage2").gameObject;
            colCard.Label_UpgradeMessage = card.Find("Label_UpgradeMessage").gameObject;
            UIEventListener.Get(card.gameObject).onClick = (GameObject go) => { ClickColCard(colCard); };
            _colCardArray[i] = colCard;
        }
    }

    /// <summary>
    /// Shows each menu's tip when CanUpColCards reports a raisable card of that type. Ids of 0 or
    /// less are never queried, so their tips stay hidden.
    /// </summary>
    public void SetMenuTips()
    {
        for (int i = 0; i < _colMenuList.Count; i++)
        {
            bool tips = false;
            if (_colMenuList[i].Id > 0)
            {
                tips = Singleton<MiracleMonsterAltasMessage>.Instance.CanUpColCards(_colMenuList[i].Id, true);
            }
            _colMenuList[i].MenuTips.SetActive(tips);
        }
    }

    /// <summary>
    /// Switches to card type menuId and redraws. With checkMenuId true, a click on the current menu
    /// does nothing; SetData passes false to force a redraw. Ids with no menu are ignored.
    /// </summary>
    public void ClickColMenu(int menuId, bool checkMenuId = true, int cardPerId = 0)
    {
        if (checkMenuId && _selectMenuId == menuId) { return; }

        if (!_colActiveCardDic.ContainsKey(menuId)) { return; }

        // The page resets to 1 on a new menu or when no page was set. It is kept when the same
        // menu is re-applied, so returning to the panel keeps its place.
        if (_curPage == 0 || _selectMenuId != menuId)
        {
            _curPage = 1;
        }

        // Six cards per page: 13 base cards give ceil(13/6) = 3 pages.
        _pageCount = Mathf.CeilToInt((float)_colActiveCardDic[menuId].Count / 6);

        if (menuId == 0)
        {
            _colMenuList[0].Bright.SetActive(true);
        }

        // Highlights the new menu and unhighlights only the previously selected one; other entries
        // are left as they are.
        for (int i = 0; i < _colMenuList.Count; i++)
        {
            ColMenu colMenu = _colMenuList[i];
            if (colMenu.Id == menuId)
            {
                colMenu.Bright.SetActive(true);
            }
            else
            {
                if (_selectMenuId > 0 && colMenu.Id == _selectMenuId)
                {
                    colMenu.Bright.SetActive(false);
                }
            }
        }

        _selectMenuId = menuId;
        _selectColCardPerId = cardPerId;

        // Every base id in every type is divided by 100 and compared with the target, and the last
        // match wins. Its CardOrder gives the page: CardOrder 8 gives ceil(8/6) = 2.
        if (cardPerId != 0)
        {
            CollectionCardTable collectionCardTable = null;
            foreach (List<int> cardIdList in _colActiveCardDic.Values)
            {
                for (int i = 0; i < cardIdList.Count; i++)
                {
                    if (cardPerId == cardIdList[i] / 100)
                    {
                        collectionCardTable = InfoMgr<CollectionCardTable>.Instance.InfoDic[cardIdList[i]];
                    }
                }
            }

            if (collectionCardTable != null)
            {
                _curPage = Mathf.CeilToInt((float)collectionCardTable.CardOrder / 6);
            }
        }

        // Passing null skips the permission check and the page step, so this call only redraws the
        // chosen page.
        LeftArrow_Event(null);
    }

    /// <summary>
    /// A real click (go not null) asks the parent whether turning is allowed, then steps back one
    /// page. SetColCardPage clamps a page below 1 back to 1.
    /// </summary>
    public void LeftArrow_Event(GameObject go)
    {
        if (go != null)
        {
            if (!_miracleUIMonsterAltas.CanTurnMenuOrPage()) { return; }
        }

        if (go != null)
        {
            _curPage--;
        }
        ArrowEvent();
    }

    /// <summary>
    /// Asks the parent for permission first, then steps forward one page on a real click;
    /// SetColCardPage clamps the result to _pageCount.
    /// </summary>
    public void RightArrow_Event(GameObject go)
    {
        if (!_miracleUIMonsterAltas.CanTurnMenuOrPage()) { return; }

        if (go != null)
        {
            _curPage++;
        }
        ArrowEvent();
    }

    /// <summary>
    /// Clears the selection first, so the right panel falls back to the overview. It then releases
    /// the current page's textures before SetColCardPage loads the new ones.
    /// </summary>
    public void ArrowEvent()
    {
        SelectColCard = null;

        for (int i = 0; i < _colCardArray.Length; i++)
        {
            if (_colCardArray[i].Texture_Card != null && _colCardArray[i].Texture_Card.mainTexture != null)
            {
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(_colCardArray[i].Texture_Card.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
                _colCardArray[i].Texture_Card.mainTexture = null;
            }
        }

        SetColCardPage();
    }

    /// <summary>
    /// State of one on-page slot. SetColCardInfo caches IsActive, Enough and the two held counts,
    /// and ShowCardAttr reads them, so the detail panel does not query item counts itself.
    /// </summary>
    public class ColCard
    {
        internal int Id;
        internal bool IsActive;
        internal bool Enough;
        internal int HaveNeedItemCount;
        internal int HaveNeedConItemCount;
        internal GameObject CardGo;
        internal UISprite QualityFrame;
        internal UITexture Texture_Card;
        internal GameObject SelectMark;
        internal UILabel Label_Name;
        internal UILabel Label_Score;
        internal GameObject LockGo;
        internal GameObject Label_ActivationMessage1;
        internal GameObject Label_ActivationMessage2;
        internal GameObject Label_UpgradeMessage;
    }

    /// <summary>
    /// Clamps the page, sets the arrows and the "page/total" label, and hides all slots. It then
    /// places every base card of the selected type: cards on this page are drawn, and cards off the
    /// page only feed the arrow tip markers. It ends by redrawing the right panel for the current
    /// selection.
    /// </summary>
    public void SetColCardPage()
    {
        // On page 1 the right arrow shows only if more pages exist; on the last page only the left
        // arrow shows.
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

        PageLab.text = _curPage.ToString() + "/" + _pageCount.ToString();

        for (int i = 0; i < _colCardArray.Length; i++)
        {
            ColCard colCard = _colCardArray[i];
            if (colCard == null) { continue; }

            colCard.CardGo.SetActive(false);
        }

        bool leftTips = false;
        bool rightTips = false;

        LeftArrowTips.SetActive(false);
        RightArrowTips.SetActive(false);

        List<int> cardIdTableIdList = _colActiveCardDic[_selectMenuId];
        for (int i = 0; i < cardIdTableIdList.Count; i++)
        {
            int cardId;
            bool isActive = true;
            // IsExistCollectionCardInfo returns the row id to show for this base id. A result of 0
            // means none, so the card is drawn locked using its base row.
            cardId = Singleton<MiracleMonsterAltasMessage>.Instance.IsExistCollectionCardInfo(cardIdTableIdList[i]);
            if (cardId == 0)
            { isActive = false; cardId = cardIdTableIdList[i]; }

            if (InfoMgr<CollectionCardTable>.Instance.InfoDic.ContainsKey(cardId))
            {
                CollectionCardTable cardTable = InfoMgr<CollectionCardTable>.Instance.InfoDic[cardId];

                // Slot index is CardOrder - 1 minus 6 per earlier page: CardOrder 8 on page 2
                // gives 8 - 1 - 6 = 1, the second slot. Negative values belong to earlier pages,
                // and values at or past the slot count belong to later ones.
                int isInPage = cardTable.CardOrder - 1 - ((_curPage - 1) * 6);
                if (isInPage > -1 && isInPage < _colCardArray.Length)
                {
                    SetColCardInfo(cardTable, _colCardArray[isInPage], isActive);
                }
                else
                {
                    // Each arrow's tip is checked only until one card beyond it qualifies, which
                    // saves further cost checks for that side.
                    if (!leftTips && _curPage > 1 && isInPage < 0)
                    {
                        leftTips = IsCanActiveOrUpPage(cardTable, isActive);
                        if (leftTips)
                        {
                            LeftArrowTips.SetActive(true);
                        }
                    }
                    else if (!rightTips && _curPage < _pageCount && isInPage >= _colCardArray.Length)
                    {
                        rightTips = IsCanActiveOrUpPage(cardTable, isActive);
                        if (rightTips)
                        {
                            RightArrowTips.SetActive(true);
                        }
                    }
                }
            }
        }
        // SetColCardInfo may have just selected a pending card, so the selection is checked after
        // the loop.
        if (SelectColCard == null)
        {
            ShowCardsOverall();
        }
        else
        {
            ShowCardAttr();
        }
    }

    /// <summary>
    /// Fills one slot from a table row, starts an asynchronous texture load and picks which status
    /// label to show. The cost target is the row itself for a locked card and its UpCardId row for
    /// an active one. An active card with no such row has nothing left to gain, so all status
    /// labels are hidden.
    /// </summary>
    public void SetColCardInfo(CollectionCardTable cardTable, ColCard colCard, bool isActive)
    {
        colCard.CardGo.SetActive(true);
        colCard.Id = cardTable.id;
        colCard.QualityFrame.spriteName = "UI_CollectionCard_" + cardTable.quality.ToString();

        MiracleResourceManager.Instance.LoadAssetBundle(cardTable.CardIcon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (UnityEngine.Object asset) =>
        {
            Texture texture = (Texture)asset;
            if (texture != null)
            {
                // Naming the texture with the bundle key lets the release loops find the bundle
                // later from mainTexture.name.
                texture.name = cardTable.CardIcon;
                colCard.Texture_Card.mainTexture = texture;
                texture = null;
            }
            else if (texture == null)
            {
                DebugUtil.LogError("cant find npc icon in Resources/Texture " + cardTable.CardIcon);
            }
        });

        colCard.Label_Name.text = Singleton<MiracleLanguageManager>.Instance.GetText(cardTable.CardName);
        colCard.Label_Name.color = Singleton<ToolHelper>.Instance.GetRGBColor(cardTable.quality);
        colCard.Label_Score.text = Singleton<MiracleLanguageManager>.Instance.GetText(6056, cardTable.score.ToString());

        colCard.LockGo.SetActive(!isActive);
        colCard.IsActive = isActive;

        CollectionCardTable upCardTable = cardTable;
        if (isActive)
        {
            if (InfoMgr<CollectionCardTable>.Instance.InfoDic.ContainsKey(cardTable.UpCardId))
            {
                upCardTable = InfoMgr<CollectionCardTable>.Instance.InfoDic[cardTable.UpCardId];
            }
            else
            {
                upCardTable = null;
            }
        }

        // A pending jump target matches on id / 100, so any row whose id shares that hundreds
        // prefix matches. After the card is selected, the pending id is cleared.
        if (_selectColCardPerId != 0)
        {
            if (_selectColCardPerId == cardTable.id / 100)
            {
                SelectColCard = colCard;
                _selectColCardPerId = 0;
            }
        }

        if (upCardTable == null)
        {
            colCard.Label_ActivationMessage2.SetActive(false);
            colCard.Label_ActivationMessage1.SetActive(false);
            colCard.Label_UpgradeMessage.SetActive(false);
        }
        else
        {
            int haveCount;
            int haveConCount;
            // The held counts are cached on the slot for ShowCardAttr.
            bool enough = Singleton<MiracleMonsterAltasMessage>.Instance.NeedCardUpItemEnough(upCardTable, out haveCount, out haveConCount);

            // At most one of the three labels shows: locked and short of items, locked and ready
            // to activate, or active and ready to upgrade. An active card that is short of items
            // shows none.
            colCard.Label_ActivationMessage2.SetActive(!isActive && !enough);
            colCard.Label_ActivationMessage1.SetActive(isActive ? false : enough);
            colCard.Label_UpgradeMessage.SetActive(isActive ? enough : false);
            colCard.Enough = enough;
            colCard.HaveNeedItemCount = haveCount;
            colCard.HaveNeedConItemCount = haveConCount;
        }
    }

    /// <summary>
    /// Uses the same target choice as SetColCardInfo but touches no widget. It returns true when
    /// the locked card's own row, or the active card's next row, has enough items, and feeds the
    /// arrow tip markers.
    /// </summary>
    public bool IsCanActiveOrUpPage(CollectionCardTable cardTable, bool isActive)
    {
        CollectionCardTable upCardTable = cardTable;

        if (isActive)
        {
            if (InfoMgr<CollectionCardTable>.Instance.InfoDic.ContainsKey(cardTable.UpCardId))
            {
                upCardTable = InfoMgr<CollectionCardTable>.Instance.InfoDic[cardTable.UpCardId];
            }
            else
            {
                upCardTable = null;
            }
        }

        if (upCardTable == null)
        {
            return false;
        }
        else
        {
            int haveCount;
            int haveConCount;
            bool enough = Singleton<MiracleMonsterAltasMessage>.Instance.NeedCardUpItemEnough(upCardTable, out haveCount, out haveConCount);

            return enough;
        }
    }

    public void ClickColCard(ColCard colCard)
    {
        SelectColCard = colCard;
    }

    /// <summary>
    /// Overview panel: sums the per-type counts into a total and picks the collection level from
    /// totalScore. The current level is the highest-id row whose needScore is reached; the next is
    /// the lowest-id row still above it. For example, rows 1, 2, 3 needing 0, 100, 300 with a score
    /// of 150 give level 2 and "150/300". At the top level the label shows the current needScore.
    /// </summary>
    public void ShowCardsOverall()
    {
        CardCollectionGo.SetActive(true);
        CardInfoGo.SetActive(false);
        CardSkillGo.SetActive(false);

        int totalScore;
        int[] cardsQTypeCount = Singleton<MiracleMonsterAltasMessage>.Instance.GetColCardsTypeCounts(out totalScore);
        int allCount = 0;
        for (int i = 0; i < cardsQTypeCount.Length; i++)
        {
            allCount += cardsQTypeCount[i];
        }

        Dictionary<int, CollectionCardLevelTable> collectionCardLevelInfoDic = InfoMgr<CollectionCardLevelTable>.Instance.InfoDic;
        CollectionCardLevelTable collectionCardLevelTable = null;
        CollectionCardLevelTable nextCollectionCardLevelTable = null;
        foreach (KeyValuePair<int, CollectionCardLevelTable> kv in collectionCardLevelInfoDic)
        {
            CollectionCardLevelTable infoCollectionCard = kv.Value;

            if (infoCollectionCard.needScore <= totalScore)
            {
                if (collectionCardLevelTable == null || (collectionCardLevelTable != null && collectionCardLevelTable.id <= infoCollectionCard.id))
                {
                    collectionCardLevelTable = infoCollectionCard;
                }
            }
            if (infoCollectionCard.needScore > totalScore)
            {
                if (nextCollectionCardLevelTable == null || (nextCollectionCardLevelTable != null && nextCollectionCardLevelTable.id >= infoCollectionCard.id))
                {
                    nextCollectionCardLevelTable = infoCollectionCard;
                }
            }
        }
        // When no level row is reached, the method returns before writing the level and count
        // labels, and they keep their earlier text.
        if (collectionCardLevelTable == null) { return; }

        UI_LVDeco.spriteName = collectionCardLevelTable.icon;
        LvDecoLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(collectionCardLevelTable.lvName);
        LvDecoLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(collectionCardLevelTable.quality);
        CardsScoreLab.text = totalScore.ToString() + "/" + (nextCollectionCardLevelTable == null ? collectionCardLevelTable.needScore.ToString() : nextCollectionCardLevelTable.needScore.ToString());

        // Label 0 gets the total and label i gets count i - 1; labels beyond the returned counts
        // keep their old text.
        for (int i = 0; i < CardsCountArray.Length; i++)
        {
            if (i == 0)
            {
                CardsCountArray[i].text = allCount.ToString();
            }
            else if (i < cardsQTypeCount.Length + 1)
            {
                CardsCountArray[i].text = cardsQTypeCount[i - 1].ToString();
            }
        }
    }

    /// <summary>
    /// Detail panel for the selected slot. upCradTable is the row the next action would reach: the
    /// card's own row while locked, its UpCardId row while active, or null at max level. Null swaps
    /// the cost block for the max-level node.
    /// </summary>
    public void ShowCardAttr()
    {
        if (SelectColCard == null) { return; }
        CardCollectionGo.SetActive(false);
        CardInfoGo.SetActive(true);
        CardSkillGo.SetActive(false);

        CollectionCardTable collectionCardTable = InfoMgr<CollectionCardTable>.Instance.InfoDic[SelectColCard.Id];
        if (collectionCardTable == null) { return; }
        CollectionCardTable upCradTable = null;

        if (!SelectColCard.IsActive)
        {
            upCradTable = collectionCardTable;
        }
        else
        {
            if (collectionCardTable.UpCardId > 0)
            {
                upCradTable = InfoMgr<CollectionCardTable>.Instance.InfoDic[collectionCardTable.UpCardId];
            }
        }

        TitleLab.text = SelectColCard.Label_Name.text;
        TitleLab.color = SelectColCard.Label_Name.color;

        for (int i = 0; i < CardAttrArray.Length; i++)
        {
            CardAttr cardAttr = CardAttrArray[i];

            // attrID 0 marks an unused row; titles come from the surface text id attrID + 1000.
            if (collectionCardTable.attrID[i] == 0)
            {
                cardAttr.AttrTitleLab.gameObject.SetActive(false);
            }
            else
            {
                cardAttr.AttrTitleLab.gameObject.SetActive(true);
                cardAttr.AttrTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(collectionCardTable.attrID[i] + 1000);
                // A locked card shows only what activation grants. An active card shows its
                // current value plus the gain to the next row: 50 now and 80 next shows 50 and 30.
                if (!SelectColCard.IsActive)
                {
                    cardAttr.AttrUpSprite.enabled = false;
                    cardAttr.CurAttrLab.enabled = false;
                    cardAttr.NextAddAttrLab.enabled = true;
                    cardAttr.NextAddAttrLab.text = collectionCardTable.attrValue[i].ToString();
                }
                else
                {
                    cardAttr.CurAttrLab.text = collectionCardTable.attrValue[i].ToString();
                    cardAttr.CurAttrLab.enabled = true;

                    if (upCradTable == null)
                    {
                        cardAttr.AttrUpSprite.enabled = false;
                        cardAttr.NextAddAttrLab.enabled = false;
                    }
                    else
                    {
                        cardAttr.AttrUpSprite.enabled = true;
                        cardAttr.NextAddAttrLab.enabled = true;
                        cardAttr.NextAddAttrLab.text = (upCradTable.attrValue[i] - collectionCardTable.attrValue[i]).ToString();
                    }
                }
            }
        }
        for (int i = 0; i < CardSkillInfoArray.Length; i++)
        {
            CardSkillInfo cardSkillInfo = CardSkillInfoArray[i];
            // Each of the three skill slots is hidden when no passive skill info exists for its id
            // and level.
            SkillStrongInfo strongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(collectionCardTable.skillId[i], collectionCardTable.skillLv[i]);
            if (strongInfo == null)
            {
                cardSkillInfo.CardSkillGo.SetActive(false);
            }
            else
            {
                cardSkillInfo.CardSkillGo.SetActive(true);
                cardSkillInfo.CardSkillIcon.spriteName = strongInfo.skillIcon;
                cardSkillInfo.CardSkillLv.text = collectionCardTable.skillLv[i].ToString();
                // The up arrow needs an active card with enough items and a next row.
                cardSkillInfo.CardSkillUpArrow.SetActive(SelectColCard.IsActive && SelectColCard.Enough && upCradTable != null);
                cardSkillInfo.StrongInfo = strongInfo;
                if (upCradTable != null)
                {
                    cardSkillInfo.NextStrongInfoLv = upCradTable.skillLv[i];
                }
                else
                {
                    cardSkillInfo.NextStrongInfoLv = 0;
                }
            }
        }
        CardStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(SelectColCard.IsActive ? 6165 : 6164);

        if (upCradTable == null)
        {
            CardUpdateGo.SetActive(false);
            CardMaxLvGo.SetActive(true);
        }
        else
        {
            CardUpdateGo.SetActive(true);
            CardMaxLvGo.SetActive(false);

            // Cost slot 0 is the main item with have/need. Slot 1 shows the extra item only if it
            // exists in the item table, with just the held count. Both counts turn to
            // unEnoughColor when the card as a whole is short, not per item.
            for (int i = 0; i < CardItemArray.Length; i++)
            {
                CardItem cardItem = CardItemArray[i];
                ItemInfo itemInfo = null;
                if (i == 0)
                {
                    itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[upCradTable.needItem];
                    cardItem.Count.text = SelectColCard.HaveNeedItemCount.ToString() + "/" + upCradTable.needItemCount.ToString();
                    cardItem.ItemId = upCradTable.needItem;
                }
                else
                {
                    if (InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(upCradTable.needConItem))
                    {
                        itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[upCradTable.needConItem];

                        cardItem.Count.text = SelectColCard.HaveNeedConItemCount.ToString();
                        cardItem.ItemId = upCradTable.needConItem;
                    }
                }

                if (itemInfo == null)
                {
                    cardItem.ItemGo.SetActive(false);
                }
                else
                {
                    cardItem.ItemGo.SetActive(true);
                    cardItem.Count.color = SelectColCard.Enough ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                    cardItem.Icon.spriteName = itemInfo.icon;
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, cardItem.Quality);
                }
            }

            // Button text and grey state follow the locked/active state and Enough. SetBtnState
            // only changes the look; the click handler checks only that a card is selected.
            UpCardLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(SelectColCard.IsActive ? 31 : 1150);
            SetBtnState(UpCardLvBtn, SelectColCard.Enough);
        }
    }

    /// <summary>
    /// Swaps the right panel to the skill view; its back button restores the detail panel.
    /// </summary>
    public void ShowCardSkillInfo(SkillStrongInfo strongInfo, int nextStrongLv)
    {
        CardCollectionGo.SetActive(false);
        CardInfoGo.SetActive(false);
        CardSkillGo.SetActive(true);
        SetSkillDes(strongInfo, nextStrongLv);
    }



    /// <summary>
    /// Fills the skill view for strongInfo and, when nextStrongLv is above 0, for the row at that
    /// level. With an empty useParam, format arguments are a fixed pair: damage rate / 100 and
    /// added value. Otherwise they come from a selector list in useParam.
    /// </summary>
    public void SetSkillDes(SkillStrongInfo strongInfo, int nextStrongLv)
    {
        SkillStrongInfo nextStrongInfo = null;
        if (nextStrongLv > 0)
        {
            nextStrongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(strongInfo.skillId, nextStrongLv);
        }

        CardSkillTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.name);

        if (strongInfo.useParam == null || strongInfo.useParam == "")
        {
            object[] obj, nextObj;
            obj = new object[2];
            obj[0] = strongInfo.originalDamageRate / 100.0f;
            obj[1] = strongInfo.damageAddedValue;
            nextObj = new object[2];
            nextObj[0] = nextStrongInfo == null ? 0 : nextStrongInfo.originalDamageRate / 100.0f;
            nextObj[1] = nextStrongInfo == null ? 0 : nextStrongInfo.damageAddedValue;

            CardSkillDesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.Desc);
            CardSkillEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.curDesc, obj);
            // When the next level equals the current one, the next-effect row is hidden. With no
            // next info, the row shows fixed text id 545 instead.
            if (nextStrongInfo != null)
            {
                if (strongInfo.level == nextStrongLv)
                {
                    CardSKillUpEffectLab.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    CardSKillUpEffectLab.transform.parent.gameObject.SetActive(true);
                    CardSKillUpEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.nextDesc, nextObj);
                }
            }
            else
            {
                CardSKillUpEffectLab.transform.parent.gameObject.SetActive(true);
                CardSKillUpEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(545);
            }
        }
        else
        {
            // useParam is a semicolon-separated list of selectors 0 to 4, one per format argument:
            // 0 is the damage rate / 100, 1 is the added value, and 2 to 4 are param3 to param5 /
            // 10000. For "0;2" with rate 1500 and param3 2500, the arguments are 15 and 0.25.
            // int.Parse throws on a non-numeric entry, and a selector outside 0..4 leaves its
            // argument null.
            string[] ids;
            if (strongInfo.useParam.Contains(";"))
            {
                ids = strongInfo.useParam.Split(';');
            }
            else
            {
                ids = new string[1];
                ids[0] = strongInfo.useParam;
            }

            object[] values = new object[ids.Length];
            object[] nextValues = new object[ids.Length];


            for (int i = 0; i < ids.Length; i++)
            {
                switch (int.Parse(ids[i]))
                {
                    case 0:
                        values[i] = strongInfo.originalDamageRate / 100.0f;
                        nextValues[i] = nextStrongInfo == null ? 0 : nextStrongInfo.originalDamageRate / 100.0f;
                        break;
                    case 1:
                        values[i] = strongInfo.damageAddedValue;
                        nextValues[i] = nextStrongInfo == null ? 0 : nextStrongInfo.damageAddedValue;
                        break;
                    case 2:
                        values[i] = strongInfo.param3 / 10000.0f;
                        nextValues[i] = nextStrongInfo == null ? 0 : nextStrongInfo.param3 / 10000.0f;
                        break;
                    case 3:
                        values[i] = strongInfo.param4 / 10000.0f;
                        nextValues[i] = nextStrongInfo == null ? 0 : nextStrongInfo.param4 / 10000.0f;
                        break;
                    case 4:
                        values[i] = strongInfo.param5 / 10000.0f;
                        nextValues[i] = nextStrongInfo == null ? 0 : nextStrongInfo.param5 / 10000.0f;
                        break;
                }
            }

            CardSkillDesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.Desc);
            CardSkillEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.curDesc, values);
            if (nextStrongInfo != null)
            {
                if (strongInfo.level == nextStrongLv)
                {
                    CardSKillUpEffectLab.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    CardSKillUpEffectLab.transform.parent.gameObject.SetActive(true);
                    CardSKillUpEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.nextDesc, nextValues);
                }
            }
            else
            {
                CardSKillUpEffectLab.transform.parent.gameObject.SetActive(true);
                CardSKillUpEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(545);
            }
        }
    }

    /// <summary>
    /// The enabled state uses the normal atlas and label colours, the disabled state the grey ones.
    /// The button needs a child named Label with a UILabel.
    /// </summary>
    public void SetBtnState(GameObject btn, bool isActive)
    {
        UISprite btnNormal = btn.GetComponent<UISprite>();
        UILabel btnNormalLabel = btn.transform.Find("Label").GetComponent<UILabel>();

        if (isActive)
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btn, true);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btnNormalLabel);

            btnNormal.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnNormal.atlas);
        }
        else
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btn, false);
            btnNormal.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnNormal.atlas);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btnNormalLabel);
        }
    }

    /// <summary>
    /// Sends a level-up request with the selected card's current row id; nothing is sent without a
    /// selection.
    /// </summary>
    public void UpCardLvBtn_Event(GameObject go)
    {
        if (SelectColCard == null)
            return;

        Singleton<MiracleMonsterAltasMessage>.Instance.SendCollectionCardLevelUpReq((uint)SelectColCard.Id);
    }

    /// <summary>
    /// Opens the item need box for the clicked cost item, tagged with the monster atlas UI type.
    /// </summary>
    public void SetItemOnClick(int itemId)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UI_MonsterAltas, null, false);
    }
}
