/*
 * Drives a horse-skin panel. Init looks up child widgets by path once and wires NGUI click and
 * drag handlers. SetData, OnBack, the two tab handlers and the refresh event then rebuild the list
 * through SetSkinItemsInfo. That method filters the skin table by channel and tab type, sorts
 * entries into activated, activatable and other buckets, binds them in that order onto a reused
 * pool of item views, picks one and calls its OnClick. The item calls back into ClickSkinItem,
 * which fills the title, model, attributes, time label and buttons. It also records _skinShowType
 * and _curUseItem, which ActiveBtnGo_Event acts on later. SetData and OnBack call Init first; the
 * other entry points rely on it having run, since the widget fields it fills are used without null
 * checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using enum2int;

public class MiracleUIHorseSkin : MonoBehaviour
{
    /// <summary>
    /// When true, the activation and equip attribute sections each show their own empty label; when
    /// false, one shared empty label shows only if both sections are empty.
    /// </summary>
    public bool ShowAllAttr = false;
    public UILabel SkinTitle;
    /// <summary>
    /// Render target for the skin model; its texture asset bundle is released by name whenever
    /// another view is selected and on destroy.
    /// </summary>
    private UITexture AvatarTexture;
    public UILabel SkinScore;

    public GameObject NormalSkinBright;
    public GameObject NormalSkinBtnTips;
    public GameObject ClassicsSkinBright;
    public GameObject ClassicsSkinBtnTips;

    public UIScrollView ScrollView;
    public UIGrid Grid;
    public MiracleUIHorseSkinItem PrefabItem;

    /// <summary>
    /// Init fills each array with four label pairs; SetAttrs packs non-zero attributes into them in
    /// order and hides the unused tail.
    /// </summary>
    public AttrUI[] ActiveAttrUIs;
    public AttrUI[] FightAttrUIs;
    public GameObject AttrNullGo;
    public GameObject AttrNullGo2;

    public UILabel TimeStateLab;
    public UILabel DesLab;

    public GameObject ActiveBtnGo;
    public GameObject FightBtnGo;
    /// <summary>
    /// Guards Init so child lookup and handler wiring happen once per component.
    /// </summary>
    private bool _init = false;
    #region 格式化数据

    /// <summary>
    /// The selected list view, not a skin id; views are reused by position, so after a rebuild this
    /// view can be bound to a different skin.
    /// </summary>
    private MiracleUIHorseSkinItem _curSelectItem;

    #endregion

    /// <summary>
    /// Tab type last built (1 or 2 from the tab buttons), reused by OnBack and by the refresh
    /// event.
    /// </summary>
    private int _curSkinType;
    //限时
    private TimeSpan ts;
    /// <summary>
    /// Written by ClickSkinItem only for skins with activeType 1; ActiveBtnGo_Event uses it to
    /// choose between opening the item-need box and sending the activation request.
    /// </summary>
    private SkinShowType _skinShowType = SkinShowType.NoActive_NoHave;
    /// <summary>
    /// Material item id for the item-need box: taken only from the first token of activeParms, and
    /// reset to 0 when any held material is found.
    /// </summary>
    private int _curUseItem;

    /// <summary>
    /// Pool of list views: index 0 is the template item already in the grid, the rest are clones
    /// added as needed and only ever hidden, never removed.
    /// </summary>
    private List<MiracleUIHorseSkinItem> skinItemList = new List<MiracleUIHorseSkinItem>();

    /// <summary>
    /// Passed to the model manager when the model is shown; true after OnBack until the next
    /// SetData.
    /// </summary>
    private bool _back = false;
    public void OnEnable()
    {
        // Rebuilds the list whenever a skin refresh event fires while the panel is enabled;
        // OnDisable removes the same handler.
        MiracleEventCenter.Instance.Register<MiracleRefreshHorseSkinEvent>(RefreshHorseSkinEvent);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleRefreshHorseSkinEvent>(RefreshHorseSkinEvent);
    }

    /// <summary>
    /// Opens the panel on a tab. A skinId of 0 or less shows the first tab with its first item. An
    /// id missing from the table falls back to NormalBtn_Event, which does nothing when that tab is
    /// already highlighted. Otherwise the skin's own tab opens with that skin selected.
    /// </summary>
    public void SetData(int skinId = 0)
    {
        Init();
        _back = false;
        if (skinId <= 0)
        {
            _curSelectItem = null;
            ClickMenuBtn(1);
            return;
        }
        HorseSkinInfo horseSkin;
        if (!InfoMgr<HorseSkinInfo>.Instance.InfoDic.TryGetValue(skinId, out horseSkin))
        {
            NormalBtn_Event(null);
            return;
        }
        ClickMenuBtn(horseSkin.skinType, skinId);
    }

    /// <summary>
    /// Rebuilds the current tab without a skin id, so the existing selected view is kept and the
    /// model is requested with the back flag set.
    /// </summary>
    public void OnBack()
    {
        Init();
        _back = true;
        SetSkinItemsInfo(_curSkinType);
    }
    #region 界面展示函数

    public void Init()
    {
        if (_init) return;
        _init = true;
        Transform transform = this.transform;

        SkinTitle = transform.Find("avatar/Name").GetComponent<UILabel>();
        AvatarTexture = transform.Find("avatar/AvatarTexture").GetComponent<UITexture>();
        SkinScore = transform.Find("avatar/Label/ScoreValue").GetComponent<UILabel>();

        UIEventListener.Get(transform.Find("bg/UIShelter").gameObject).onClick = CloseUIItem;
        UIEventListener.Get(AvatarTexture.gameObject).onDrag = DragAvatar;
        UIEventListener.Get(AvatarTexture.gameObject).onClick = CloseUIItem;
        if (null == AvatarTexture.mainTexture)
        {
            AvatarTexture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
        }
        UIEventListener.Get(transform.Find("Right/RightBtn/Btn01").gameObject).onClick = NormalBtn_Event;
        UIEventListener.Get(transform.Find("Right/RightBtn/Btn02").gameObject).onClick = ClassicsBtn_Event;

        NormalSkinBright = transform.Find("Right/RightBtn/Btn01/Bright").gameObject;
        NormalSkinBtnTips = transform.Find("Right/RightBtn/Btn01/Sprite").gameObject;
        ClassicsSkinBright = transform.Find("Right/RightBtn/Btn02/Bright").gameObject;
        ClassicsSkinBtnTips = transform.Find("Right/RightBtn/Btn02/Sprite").gameObject;

        ScrollView = transform.Find("Right/ItemList").GetComponent<UIScrollView>();
        Grid = transform.Find("Right/ItemList/Grid").GetComponent<UIGrid>();
        // The first grid child serves both as the clone template and as the first pooled view.
        PrefabItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseSkinItem>(transform.Find("Right/ItemList/Grid/SkinIcon01").gameObject);

        // Labels are found by name Label01 to Label04 under each attribute node; the array length
        // alone sets how many are looked up.
        ActiveAttrUIs = new AttrUI[4];
        for (int i = 0; i < ActiveAttrUIs.Length; i++)
        {
            ActiveAttrUIs[i] = new MiracleUIHorseSkin.AttrUI();
            ActiveAttrUIs[i].TitleLab = transform.Find("Right/Rroperty/ActivationNode/Label0" + (i + 1)).GetComponent<UILabel>();
            ActiveAttrUIs[i].AttrValueLab = transform.Find("Right/Rroperty/ActivationNode/Label0" + (i + 1) + "/Label").GetComponent<UILabel>();
        }

        FightAttrUIs = new AttrUI[4];
        for (int i = 0; i < FightAttrUIs.Length; i++)
        {
            FightAttrUIs[i] = new MiracleUIHorseSkin.AttrUI();
            FightAttrUIs[i].TitleLab = transform.Find("Right/Rroperty/FightNode/Label0" + (i + 1)).GetComponent<UILabel>();
            FightAttrUIs[i].AttrValueLab = transform.Find("Right/Rroperty/FightNode/Label0" + (i + 1) + "/Label").GetComponent<UILabel>();
        }
        AttrNullGo = transform.Find("Right/Rroperty/Label_Null").gameObject;
        AttrNullGo2 = transform.Find("Right/Rroperty/Label_Null2").gameObject;

        TimeStateLab = transform.Find("Right/Discribe/Label01").GetComponent<UILabel>();
        DesLab = transform.Find("Right/Discribe/Label_Describe").GetComponent<UILabel>();
        ActiveBtnGo = transform.Find("Right/UI_Btn/UI_Btn01").gameObject;
        UIEventListener.Get(ActiveBtnGo).onClick = ActiveBtnGo_Event;
        FightBtnGo = transform.Find("Right/UI_Btn/UI_Btn02").gameObject;
        UIEventListener.Get(FightBtnGo).onClick = FightBtnGo_Event;

        UIEventListener.Get(transform.Find("bg/BtnClose").gameObject).onClick = Close_Event;

    }
    /// <summary>
    /// 普通
    /// </summary>
    public void NormalBtn_Event(GameObject go)
    {
        // Returns when this tab is already highlighted, so repeated clicks do not rebuild the
        // list; clearing the selection makes the rebuilt list select its first item.
        if (NormalSkinBright.activeSelf) return;
        _curSelectItem = null;
        ClickMenuBtn(1);
    }

    /// <summary>
    /// 其他
    /// </summary>
    public void ClassicsBtn_Event(GameObject go)
    {
        if (ClassicsSkinBright.activeSelf) return;
        _curSelectItem = null;
        ClickMenuBtn(2);
    }

    public void ClickMenuBtn(int skinType, int skinId = 0)
    {
        // Only types 1 and 2 change the highlights; any other type leaves both as they were but
        // still builds the list.
        CloseItemBox();
        if (skinType == 1)
        {
            NormalSkinBright.SetActive(true);
            ClassicsSkinBright.SetActive(false);
        }
        else if (skinType == 2)
        {
            NormalSkinBright.SetActive(false);
            ClassicsSkinBright.SetActive(true);
        }
        SetSkinItemsInfo(skinType, skinId);
    }

    public void SetSkinItemsInfo(int skinType, int skinId = 0)
    {
        _curSkinType = skinType;
        Singleton<MiracleHorseSkinMessage>.Instance.ActivedFirstHorseSkinPrefs(skinType);
        SetMenuTips();

        // Entries go into buckets keyed 0 (local info exists), 1 (activeType 1 and a material is
        // held) and 2 (everything else). They are bound in key order, keeping table order within a
        // bucket.
        int item_index = 0;
        Dictionary<int, List<HorseSkinInfo>> skinSortDic = new Dictionary<int, List<HorseSkinInfo>>();


        foreach (HorseSkinInfo horseSkinInfo in InfoMgr<HorseSkinInfo>.Instance.InfoDic.Values)
        {
            // Entries with channelId above 0 appear only on that SDK channel; 0 or less shows on
            // every channel.
            if (horseSkinInfo.channelId > 0 && horseSkinInfo.channelId != (int)SDKController.Instance.ChannelID)
            {
                continue;
            }
            if (horseSkinInfo.skinType != skinType) continue;
            //优先加载和复用
            //第一个特殊处理，为了有一个父节点的基准
            if (skinItemList.Count == 0)
            {
                skinItemList.Add(PrefabItem);
            }
            else
            {
                if (item_index >= skinItemList.Count)
                {
                    MiracleUIHorseSkinItem itemTmp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseSkinItem>(NGUITools.AddChild(Grid.gameObject, PrefabItem.gameObject));
                    skinItemList.Add(itemTmp);
                }
            }
            item_index++;

            //根据状态分类排序
            HorseSkinLocalInfo horseSkinLocal = Singleton<MiracleHorseSkinMessage>.Instance.GetHorseSkinLocalInfo(horseSkinInfo.id);
            if (horseSkinLocal != null)
            {
                SaveSortSkinInfo(skinSortDic, 0, horseSkinInfo);  //已经激活
                continue;
            }
            if (horseSkinInfo.activeType == 1) //可以激活
            {
                // activeParms holds '#'-separated material item ids; the first token that parses
                // to a positive id the hero holds at least one of puts the skin in bucket 1.
                string[] materialIds = horseSkinInfo.activeParms.Split('#');
                bool isSave = false;
                if (materialIds.Length > 0)
                {
                    for (int i = 0; i < materialIds.Length; i++)
                    {
                        int itemid = 0;
                        if (Int32.TryParse(materialIds[i], out itemid) && itemid > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(itemid) > 0)
                        {
                            SaveSortSkinInfo(skinSortDic, 1, horseSkinInfo);  //可以激活
                            isSave = true;
                            break;
                        }
                    }
                }
                if (!isSave)
                {
                    SaveSortSkinInfo(skinSortDic, 2, horseSkinInfo);  //暂时没有激活道具
                }
                continue;
            }
            SaveSortSkinInfo(skinSortDic, 2, horseSkinInfo);  //其他
        }

        int item_count = 0;
        // Fills views in bucket order 0, 1, 2; item_count cannot pass the pool size, which the
        // loop above grew to at least the number of matching entries.
        for (int keyTmp = 0; keyTmp < 3; keyTmp++)
        {
            if (skinSortDic.ContainsKey(keyTmp))
            {
                for (int j = 0; j < skinSortDic[keyTmp].Count; j++)
                {
                    HorseSkinInfo horseSkinInfoSort = skinSortDic[keyTmp][j];
                    if (horseSkinInfoSort == null) continue;
                    if (item_count >= skinItemList.Count) continue;
                    MiracleUIHorseSkinItem item = skinItemList[item_count];
                    item_count++;

                    if (item == null) continue;

                    item.gameObject.SetActive(true);

                    item.SetData(this, horseSkinInfoSort, keyTmp);

                }
            }
        }
        // Views past this pass's entries are hidden rather than destroyed, so later passes can
        // reuse them.
        for (int i = item_count; i < skinItemList.Count; i++)
        {
            MiracleUIHorseSkinItem item = skinItemList[i];
            if (item == null) continue;
            item.gameObject.SetActive(false);
        }

        Grid.Reposition();
        ScrollView.ResetPosition();
        // Without a skin id an existing selection is kept, as a view, so it now shows whatever
        // skin sits in its slot; otherwise view 0, holding the first sorted entry, is chosen.
        if (skinId <= 0)
        {
            //默认选第一个
            if (_curSelectItem == null && skinItemList.Count > 0 && skinItemList[0] != null)
            {
                _curSelectItem = skinItemList[0];
            }
        }
        else
        {
            // The matching visible view becomes the selection; if none matches, the previous
            // selection stays.
            SelectHorseSkinItemById(skinId);
        }
        if (_curSelectItem != null)
        {
            // OnClick calls back into ClickSkinItem, which redraws the details and highlight for
            // the selection.
            _curSelectItem.OnClick();
        }
    }
    /// <summary>
    /// Appends to the bucket list for key, creating that list on first use.
    /// </summary>
    public void SaveSortSkinInfo(Dictionary<int, List<HorseSkinInfo>> skinSortDic, int key, HorseSkinInfo skinInfo)
    {
        List<HorseSkinInfo> valueList = null;
        if (!skinSortDic.TryGetValue(key, out valueList))
        {
            valueList = new List<HorseSkinInfo>();
            skinSortDic.Add(key, valueList);
        }
        valueList.Add(skinInfo);
    }

    /// <summary>
    /// 左侧具体的皮肤
    /// </summary>
    /// <param name="selectItem"></param>
    public void ClickSkinItem(MiracleUIHorseSkinItem selectItem)
    {
        // The avatar texture's asset bundle is released only when switching to another view, so
        // clicking the same item again keeps it.
        if (_curSelectItem != selectItem)
        {
            DestoryTexture(AvatarTexture);
        }
        if (_curSelectItem != null)
        {
            _curSelectItem.SelectItem(false);
        }
        _curSelectItem = selectItem;
        selectItem.SelectItem(true);

        // The activation button starts hidden and is only shown again inside the activeType 1
        // branch below.
        ActiveBtnGo.SetActive(false);
        if (_curSelectItem != null && _curSelectItem.SkinInfo != null)
        {
            SkinTitle.text = Singleton<MiracleLanguageManager>.Instance.GetText(_curSelectItem.SkinInfo.horseNameId);
            SkinTitle.color = Singleton<ToolHelper>.Instance.GetRGBColor(_curSelectItem.SkinInfo.quality);
            SkinScore.text = _curSelectItem.SkinInfo.score.ToString();

            //展示模型
            ShowHorseSkinModel();

            //设置属性
            SetAttrs(_curSelectItem.SkinInfo);

            //激活和限时需要显示时间
            TimeStateLab.gameObject.SetActive(true);
            HorseSkinLocalInfo horseSkinLocal = Singleton<MiracleHorseSkinMessage>.Instance.GetHorseSkinLocalInfo(_curSelectItem.SkinInfo.id);

            // The duration is treated as seconds below; 0 shows text 6837 unless an owned skin has
            // a non-zero deadline, which shows its remaining time.
            int itemExpire = Singleton<MiracleHorseSkinMessage>.Instance.GetItemTableValidTime(_curSelectItem.SkinInfo);
            if (itemExpire == 0)
            {
                if (horseSkinLocal == null || (horseSkinLocal != null && horseSkinLocal.DeadLine == 0))
                {
                    TimeStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6837); //永久
                }
                else
                {
                    ShowLeftTime(horseSkinLocal.DeadLine);
                }
            }
            else
            {
                if (horseSkinLocal != null)
                {
                    ShowLeftTime(horseSkinLocal.DeadLine);
                }
                else
                {
                    // Unowned timed skins show the item duration, e.g. 90000 seconds gives 1 day
                    // and (90000 - 86400) / 3600 = 1 hour; under a day only whole hours show, so
                    // 1800 seconds shows 0.
                    int itemday = itemExpire / 86400;
                    int itemhour = (itemExpire - itemday * 86400) / 3600;

                    if (itemday > 0)
                    {
                        TimeStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6839, itemday.ToString(), itemhour.ToString());
                    }
                    else
                    {
                        TimeStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6840, itemhour.ToString());
                    }
                }
            }

            DesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(_curSelectItem.SkinInfo.skinDes);

            // SetBtnState with false hides and grays the equip button until the skin is activated;
            // once active, it shows text 6824 when this skin is equipped, else 6823.
            if (horseSkinLocal == null)
            {
                SetBtnState(FightBtnGo, false, 6823); //装备//未激活外观时，装备按钮不能点
            }
            else
            {
                SetBtnState(FightBtnGo, true, _curSelectItem.SkinInfo.id == Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId ? 6824 : 6823); //卸下装备 : 装备
            }

            if (_curSelectItem.SkinInfo.activeType == 1)
            {
                // An activated skin with deadline 0 hides and grays the activation button and ends
                // the method before the material check.
                if (horseSkinLocal != null && horseSkinLocal.DeadLine == 0)
                {
                    SetBtnState(ActiveBtnGo, false, 6842); //永久外观
                    return;
                }

                // _curUseItem is written only when token 0 parses; a held material at any position
                // switches to the activate or renew state and clears _curUseItem.
                string[] materialIds = _curSelectItem.SkinInfo.activeParms.Split('#');
                if (materialIds.Length > 0)
                {
                    bool isShow = false;
                    for (int i = 0; i < materialIds.Length; i++)
                    {
                        int itemid = 0;
                        if (Int32.TryParse(materialIds[i], out itemid) && itemid > 0)
                        {
                            if (i == 0)
                            {
                                _curUseItem = itemid; //获取需要使用的道具
                            }
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(itemid) > 0)
                            {
                                if (horseSkinLocal == null)
                                {
                                    //激活骑宠外观
                                    SetBtnState(ActiveBtnGo, true, 6842);
                                    _skinShowType = SkinShowType.NoActive_Have;
                                }
                                else
                                {
                                    //骑宠外观续期
                                    SetBtnState(ActiveBtnGo, true, 6843);
                                    _skinShowType = SkinShowType.Active_Have;
                                }
                                _curUseItem = 0;
                                isShow = true;
                                break;
                            }
                        }
                    }
                    // With no material held, the button shows text 6841 only when _curUseItem's
                    // item has a shop link source; otherwise it stays hidden and _skinShowType
                    // keeps its earlier value.
                    if (!isShow)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(_curUseItem);
                        if (itemInfo == null || string.IsNullOrEmpty(itemInfo.shopLinkSource))
                        {
                            ActiveBtnGo.SetActive(false);
                            return;
                        }
                        if (horseSkinLocal == null)
                        {
                            _skinShowType = SkinShowType.NoActive_NoHave;
                        }
                        else
                        {
                            _skinShowType = SkinShowType.Active_NoHave;
                        }
                        //前往获取物品
                        SetBtnState(ActiveBtnGo, true, 6841);
                    }
                }
            }

        }
    }

    public void ActiveBtnGo_Event(GameObject go)
    {
        if (_curSelectItem == null || _curSelectItem.SkinInfo == null) return;
        // NoHave states open the item-need box for _curUseItem; Have states send the activation
        // request for the selected skin.
        switch (_skinShowType)
        {
            case SkinShowType.NoActive_NoHave:
            case SkinShowType.Active_NoHave:
                ItemInfo useItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(_curUseItem);
                if (useItemInfo != null)
                {
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(useItemInfo, MiracleEnumType.UIType.UIHorseSkin, null, false);
                }
                break;
            case SkinShowType.NoActive_Have:
            case SkinShowType.Active_Have:
                Singleton<MiracleHorseSkinMessage>.Instance.SendCmdHorseSkinActivateReq(_curSelectItem.SkinInfo);
                break;
        }
    }

    public void FightBtnGo_Event(GameObject go)
    {
        if (_curSelectItem == null || _curSelectItem.SkinInfo == null) return;
        // Clicking the button on the skin that is equipped sends id 0; on any other skin it sends
        // that skin's id.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId == _curSelectItem.SkinInfo.id)
        {
            Singleton<MiracleHorseSkinMessage>.Instance.SendCmdHorseSkinEquipReq(0);
        }
        else
        {
            Singleton<MiracleHorseSkinMessage>.Instance.SendCmdHorseSkinEquipReq(_curSelectItem.SkinInfo.id);
        }
    }

    public void Close_Event(GameObject go)
    {
        CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIHorseSkin);
    }

    /// <summary>
    /// 展示模型
    /// </summary>
    public void ShowHorseSkinModel()
    {
        if (_curSelectItem == null) return;
        // ShowTexture is handed over as the callback that makes the avatar widget visible; _back
        // is passed through unchanged.
        Miracle3DUIModelManager.Instance.CreateHorseSkin3DModel(_curSelectItem.SkinInfo, ShowTexture, _back);
    }

    public void DragAvatar(GameObject go, Vector2 v)
    {
        // Forwards the drag delta to the model manager and closes any open item box.
        Miracle3DUIModelManager.Instance.OnDrag(v);
        CloseItemBox();
    }

    public void CloseUIItem(GameObject go)
    {
        CloseItemBox();
    }

    public void CloseItemBox()
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void ShowTexture()
    {
        if (null != AvatarTexture && !AvatarTexture.gameObject.activeSelf)
        {
            AvatarTexture.gameObject.SetActive(true);
        }
    }

    public void SetAttrs(HorseSkinInfo skinInfo)
    {
        if (skinInfo == null) return;
        Singleton<MiracleHorseSkinMessage>.Instance.GetHorseSkinLocalInfo(skinInfo.id);

        int activeIndex = 0;
        // A pair fills the next free slot only when both id and value are non-zero, up to four.
        // attrValues is read with the same index, so it must be at least as long as attrIds. E.g.
        // ids {5, 0, 7} with values {10, 3, 0} fill one slot and hide slots 1 to 3.
        for (int i = 0; i < skinInfo.attrIds.Length; i++)
        {
            if (skinInfo.attrIds[i] != 0 && skinInfo.attrValues[i] != 0 && activeIndex < ActiveAttrUIs.Length)
            {
                ActiveAttrUIs[activeIndex].AttrId = skinInfo.attrIds[i];
                ActiveAttrUIs[activeIndex].AttrValue = skinInfo.attrValues[i];

                ActiveAttrUIs[activeIndex].TitleLab.gameObject.SetActive(true);
                // Titles use surface text id attrId + 1000, e.g. attribute 5 reads text 1005.
                ActiveAttrUIs[activeIndex].TitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(skinInfo.attrIds[i] + 1000);
                ActiveAttrUIs[activeIndex].AttrValueLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(ActiveAttrUIs[activeIndex].AttrId, ActiveAttrUIs[activeIndex].AttrValue);
                activeIndex++;
            }
        }
        for (int i = activeIndex; i < ActiveAttrUIs.Length; i++)
        {
            ActiveAttrUIs[i].TitleLab.gameObject.SetActive(false);
        }

        int fightIndex = 0;
        for (int i = 0; i < skinInfo.equipAttrIds.Length; i++)
        {
            if (skinInfo.equipAttrIds[i] != 0 && skinInfo.equipAttrValues[i] != 0 && fightIndex < FightAttrUIs.Length)
            {
                FightAttrUIs[fightIndex].AttrId = skinInfo.equipAttrIds[i];
                FightAttrUIs[fightIndex].AttrValue = skinInfo.equipAttrValues[i];

                FightAttrUIs[fightIndex].TitleLab.gameObject.SetActive(true);
                FightAttrUIs[fightIndex].TitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(skinInfo.equipAttrIds[i] + 1000);
                FightAttrUIs[fightIndex].AttrValueLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(FightAttrUIs[fightIndex].AttrId, FightAttrUIs[fightIndex].AttrValue);
                fightIndex++;
            }
        }
        for (int i = fightIndex; i < FightAttrUIs.Length; i++)
        {
            FightAttrUIs[i].TitleLab.gameObject.SetActive(false);
        }

        // A section's parent node is hidden when it received no entries.
        ActiveAttrUIs[0].TitleLab.transform.parent.gameObject.SetActive(activeIndex > 0);
        FightAttrUIs[0].TitleLab.transform.parent.gameObject.SetActive(fightIndex > 0);
        if (ShowAllAttr)
        {
            AttrNullGo.SetActive(activeIndex == 0);
            AttrNullGo2.SetActive(fightIndex == 0);
        }
        else
        {
            AttrNullGo2.SetActive(false);
            AttrNullGo.SetActive(activeIndex == 0 && fightIndex == 0);
        }
    }

    public void ShowLeftTime(uint endTime)
    {
        // Remaining seconds are deadline minus server time minus one, e.g. a gap of 93661 gives
        // 93660 seconds, shown as 1 day 2 hours 1 minute; zero or less hides the label.
        ts = new TimeSpan(0, 0, (int)(endTime - Singleton<MiracleTime>.Instance.CurServerTime) - 1);
        if (ts.TotalSeconds <= 0)
        {
            TimeStateLab.gameObject.SetActive(false);
            return;
        }
        if (ts.Days >= 1)
        {
            TimeStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6819, ts.Days, ts.Hours, ts.Minutes);
        }
        else
        {
            TimeStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6820, ts.Hours, ts.Minutes);
        }
    }
    #endregion

    public void RefreshHorseSkinEvent(System.Object o, MiracleRefreshHorseSkinEvent evt)
    {
        // Rebuilds the current tab and reselects the same skin by id, so the selection follows the
        // skin even when its view slot changes.
        SetSkinItemsInfo(_curSkinType, (_curSelectItem != null && _curSelectItem.SkinInfo != null) ? _curSelectItem.SkinInfo.id : 0);
        
    }
    public void SetBtnState(GameObject btn, bool isActive, int lan)
    {
        // isActive both shows or hides the button and picks the normal or gray atlas and label
        // colors; lan 0 or less keeps the current label text.
        btn.SetActive(isActive);
        UISprite btnBg = btn.GetComponent<UISprite>();
        UILabel lableLabel = btn.transform.Find("Label").GetComponent<UILabel>();
        if (lan > 0)
        {
            lableLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(lan);
        }
        if (isActive)
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btn, true);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(lableLabel);
            btnBg.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnBg.atlas);
        }
        else
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btn, false);
            btnBg.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnBg.atlas);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(lableLabel);
        }

    }

    public void SetMenuTips()
    {
        // Tab badges follow whether the message singleton reports an activatable skin for type 1
        // or type 2.
        NormalSkinBtnTips.SetActive(Singleton<MiracleHorseSkinMessage>.Instance.IsHaveCanActiveHorseSkin(1));
        ClassicsSkinBtnTips.SetActive(Singleton<MiracleHorseSkinMessage>.Instance.IsHaveCanActiveHorseSkin(2));
    }

    public void DestoryTexture(UITexture uiTexture)
    {
        // Releases by texture name only; the texture reference stays on the widget, which
        // OnDestroy clears afterwards.
        if (uiTexture != null && uiTexture.mainTexture != null)
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(uiTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
    }

    public void OnDestroy()
    {
        DestoryTexture(AvatarTexture);
        AvatarTexture.mainTexture = null;
    }

    public void SelectHorseSkinItemById(int id)
    {
        // Only visible views are searched, so this must run after the list is bound. The found
        // view becomes current without a highlight, which the caller's OnClick adds.
        if (skinItemList.Count == 0 || id <= 0) return;
        MiracleUIHorseSkinItem item = null;

        for (int i = 0; i < skinItemList.Count; i++)
        {
            MiracleUIHorseSkinItem itemTmp = skinItemList[i];
            if (itemTmp == null) continue;
            if (!itemTmp.gameObject.activeInHierarchy) continue;
            if (itemTmp.SkinInfo != null && itemTmp.SkinInfo.id == id)
            {
                item = itemTmp;
                break;
            }
        }

        if (item == null) return;
        if (_curSelectItem != null)
        {
            _curSelectItem.SelectItem(false);
        }
        _curSelectItem = item;
    }

    /// <summary>
    /// One label pair for an attribute slot, with the id and value last written into it.
    /// </summary>
    public class AttrUI
    {
        public int AttrId;
        public int AttrValue;
        public UILabel TitleLab;
        public UILabel AttrValueLab;
    }

    /// <summary>
    /// Activation button states: Active or NoActive tells whether the skin is activated, Have or
    /// NoHave whether a material is held.
    /// </summary>
    public enum SkinShowType
    {
        NoActive_NoHave = 0,
        Active_NoHave,
        NoActive_Have,
        Active_Have,
    }
}
