/*
 * Drives a horse-equipment panel with two modes. SetData shows the overview: the equipment slots,
 * the step-up attributes, and an Enhance button that is greyed unless the horse's level and star
 * meet the next step and every slot is active. ClickHorseEquipPos shows slot mode: the chosen
 * slot's compound attributes, its cost items and a Compound button. Init binds child widgets once
 * into BaseAttrs, HorseUseItemUIs and HorseEquipUIs. SetData must run before any slot click
 * because it stores the horse manager. Button handlers check owned item counts and then send
 * activation or step-up requests, while event handlers refresh cost counts or reload the selected
 * slot.
 */
using UnityEngine;

public class MiracleUIHorseEquipInfo : MonoBehaviour
{
    public GameObject CompoundBtn;
    public GameObject EnhanceBtn;
    public UILabel TipsLab;
    public UILabel AttrTitleLab;
    public GameObject SepUpOverLab;
    /// <summary>
    /// Four attribute rows, bound in Init from Base/baseAttr/attr1 to attr4, that the horse manager
    /// fills in either mode.
    /// </summary>
    MiracleUIHorseAttr[] BaseAttrs;

    /// <summary>
    /// Three cost-item widgets. SetItemIcons fills them in order and hides the unused ones.
    /// </summary>
    HorseUseItemUI[] HorseUseItemUIs;
    /// <summary>
    /// One entry per equipment slot, indexed by slot number, which matches the horseEquipType in
    /// the table. ShowHorseEuqipItems stops at this array's length.
    /// </summary>
    HorseEquipUI[] HorseEquipUIs;

    public void OnEnable()
    {
        // Init runs before registering so the handlers always find the widget arrays built.
        // Handlers are removed on disable, so they run only while the panel is enabled.
        Init();
        MiracleEventCenter.Instance.Register<MiracleRoleTransInfoUpdata>(UpdateHeroCurrency);
        MiracleEventCenter.Instance.Register<MiracleUpdateCurrentHorseAdvRefItem>(UpdateCurrentHorseItemRef);
    }

    public void OnDisable()
    {

        MiracleEventCenter.Instance.Unregister<MiracleRoleTransInfoUpdata>(UpdateHeroCurrency);
        MiracleEventCenter.Instance.Unregister<MiracleUpdateCurrentHorseAdvRefItem>(UpdateCurrentHorseItemRef);
    }

    bool _init = false;
    MiracleUIHorseManager _miracleUIHorseManager;
    /// <summary>
    /// Selected slot index, or -1 in overview mode. It is sent as equipPos in the activation
    /// request.
    /// </summary>
    int _equipPosIndex;
    /// <summary>
    /// The clicked Frame_02 object. Clicking that same object again returns to overview, as handled
    /// in ClickHorseEquipPos.
    /// </summary>
    GameObject _selectEquipGo;
    /// <summary>
    /// Item-info popup opened from a slot icon. Item clicks and the two buttons close it first.
    /// </summary>
    MiralceUIMountsEquipInfo _mountsEquipInfo;
    public void SetData(MiracleUIHorseManager miracleUIHorseManager)
    {
        Init();
        // Clearing the selection means the next click on any slot enters slot mode instead of
        // toggling back.
        _equipPosIndex = -1;
        _selectEquipGo = null;
        CompoundBtn.SetActive(false);
        EnhanceBtn.SetActive(true);
        AttrTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5684);
        _miracleUIHorseManager = miracleUIHorseManager;
        SetEquipSelectedState(-1);
        ShowHorseEuqipItems();
        // Enhance gating runs only when the horse has slots. Otherwise the button and tip keep
        // their previous state.
        if (_miracleUIHorseManager.m_currentHeroHorse.equipPosActives != null && _miracleUIHorseManager.m_currentHeroHorse.equipPosActives.Count > 0)
        {
            bool canActive = true;
            // Finds the step-up row for this horse type and the next step (equipStep + 1), and
            // checks only the first match. If the horse's level or star is below that row's
            // requirement, Enhance is blocked and the tip shows the required star and level.
            var ie = InfoMgr<HorseEquipStepUp>.Instance.InfoDic.GetEnumerator();
            while (ie.MoveNext())
            {
                HorseEquipStepUp equipStepUp = ie.Current.Value;
                if (equipStepUp.horseType == _miracleUIHorseManager.m_currentHeroHorse.horseType && equipStepUp.equipOrder == _miracleUIHorseManager.m_currentHeroHorse.equipStep + 1)
                {
                    if (_miracleUIHorseManager.m_currentHeroHorse.level < equipStepUp.horseLevel || _miracleUIHorseManager.m_currentHeroHorse.star < equipStepUp.horseStar)
                    {
                        canActive = false;
                        TipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1138, equipStepUp.horseStar.ToString(), equipStepUp.horseLevel.ToString());
                    }
                    break;
                }
            }
            // Any inactive slot also blocks Enhance and overwrites the tip. When both checks fail,
            // this tip is the one shown.
            for (int i = 0; i < _miracleUIHorseManager.m_currentHeroHorse.equipPosActives.Count; i++)
            {
                if (!_miracleUIHorseManager.m_currentHeroHorse.equipPosActives[i])
                {
                    canActive = false;
                    TipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5616);
                    break;
                }
            }
            // The tip is shown only when Enhance is blocked. The button is greyed by SetBtnState,
            // not hidden, so its click handler stays attached.
            TipsLab.gameObject.SetActive(!canActive);
            SetBtnState(EnhanceBtn, canActive);
        }
        // The callback gets true when no further step-up exists. In that case the max-step label
        // replaces the Enhance button, the tip and all cost items.
        _miracleUIHorseManager.UpdateHorseEquipSetUpAttr(BaseAttrs, delegate(bool nextStepUpIsNull)
        {
            if (nextStepUpIsNull)
            {
                SepUpOverLab.SetActive(true);
                EnhanceBtn.SetActive(false);
                TipsLab.gameObject.SetActive(false);
                for (int i = 0; i < HorseUseItemUIs.Length; i++)
                {
                    HorseUseItemUIs[i].m_ItemUIGO.SetActive(false);
                }
            }
            else
            {
                SepUpOverLab.SetActive(false);
            }
        });
    }

    public void Init()
    {
        if (_init) return;
        _init = true;
        Transform trans = transform;
        // These path lookups require the prefab to contain each child; a missing path makes the
        // chained member access throw.
        CompoundBtn = trans.Find("EquipCompound/Btn_Compound").gameObject;
        UIEventListener.Get(CompoundBtn).onClick = CompoundClickEvent;
        EnhanceBtn = trans.Find("EquipCompound/Btn_Enhance").gameObject;
        UIEventListener.Get(EnhanceBtn).onClick = EnhanceClickEvent;
        TipsLab = trans.Find("Base/baseAttr/Label_tips").GetComponent<UILabel>();
        AttrTitleLab = trans.Find("Base/Label").GetComponent<UILabel>();
        SepUpOverLab = trans.Find("Base/baseAttr/SepUpOverLab").gameObject;
        SepUpOverLab.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(1139);

        BaseAttrs = new MiracleUIHorseAttr[4];
        for (int i = 0; i < BaseAttrs.Length; i++)
        {
            BaseAttrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseAttr>(trans.FindChild("Base/baseAttr/attr" + (i + 1)).gameObject);
        }

        HorseUseItemUIs = new HorseUseItemUI[3];
        for (int i = 0; i < HorseUseItemUIs.Length; i++)
        {
            // Children UIItem01 to UIItem03 map to indexes 0 to 2.
            SetHorseUseItemUI(trans.Find("EquipCompound/UIItem0" + (i + 1)), i);
        }

        HorseEquipUIs = new HorseEquipUI[3];
        for (int i = 0; i < HorseEquipUIs.Length; i++)
        {
            SetHorseEquipUI(trans.Find("Equip/Equip0" + (i + 1)), i);
        }
    }

    public void SetHorseEquipUI(Transform equipUI, int index)
    {
        HorseEquipUI horseEquipUI = new HorseEquipUI();
        // Clicking the icon opens the item-info popup for the equipment shown in the slot, placed
        // at x = -168. An id of 0 means nothing is shown, so the click is ignored.
        UIEventListener.Get(equipUI.Find("Frame_01").gameObject).onClick = delegate(GameObject go)
        {
            if (horseEquipUI.m_HorseEquipId == 0) return;
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
            delegate(MiracleUIItemBoxInfo m_BoxInfo)
            {
                _mountsEquipInfo = m_BoxInfo.m_MountsEquipInfo;
                _mountsEquipInfo.transform.localPosition = new Vector3(-168, 0);
                m_BoxInfo.m_MountsEquipInfo.SetData(horseEquipUI.m_HorseEquipId);
            });
        };
        horseEquipUI.m_QualitySprite = equipUI.Find("Frame_01/Quality").GetComponent<UISprite>();
        horseEquipUI.m_IconSprite = equipUI.Find("Frame_01/ICON").GetComponent<UISprite>();
        horseEquipUI.m_Mask = equipUI.Find("Frame_01/Mask").gameObject;
        horseEquipUI.m_ClickHorseEquip = equipUI.Find("Frame_02").gameObject;
        horseEquipUI.m_EquipSelected = equipUI.Find("Frame_02/Selecet").gameObject;
        horseEquipUI.m_Arrow = equipUI.Find("Arrow").gameObject;
        horseEquipUI.m_NoActiveLab = equipUI.Find("Label_Tips01").GetComponent<UILabel>();
        horseEquipUI.m_NoActiveLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        horseEquipUI.m_Compounded = equipUI.Find("Label_Tips02").gameObject;
        horseEquipUI.m_UnSelectLab = equipUI.Find("Frame_02/UnSelecet").gameObject;
        horseEquipUI.m_NextQualitySprite = equipUI.Find("Frame_02/Quality").GetComponent<UISprite>();
        horseEquipUI.m_NextIconSprite = equipUI.Find("Frame_02/ICON").GetComponent<UISprite>();

        // Frame_02, the next-equipment frame, selects this slot. The captured index identifies
        // which slot was clicked.
        UIEventListener.Get(equipUI.Find("Frame_02").gameObject).onClick = delegate(GameObject go)
        {
            ClickHorseEquipPos(go, index);
        };
        HorseEquipUIs[index] = horseEquipUI;
    }

    public void ClickHorseEquipPos(GameObject go, int index, bool check = true)
    {
        // Clicking the already-selected frame while check is true, or passing null, reloads
        // overview through SetData. With check false, the same object refreshes slot mode instead
        // of toggling. UpdateCurrentHorseItemRef relies on this.
        if ((check && _selectEquipGo == go) || go == null)
        {
            SetData(_miracleUIHorseManager);
        }
        else
        {
            _selectEquipGo = go;
            CompoundBtn.SetActive(true);
            EnhanceBtn.SetActive(false);
            _equipPosIndex = index;

            AttrTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5683);
            TipsLab.gameObject.SetActive(false);

            SetEquipSelectedState(index);
            ShowHorseEquipItemDetail(index);

        }
    }

    public void SetHorseUseItemUI(Transform itemUI, int index)
    {
        HorseUseItemUI horseUseItemUI = new HorseUseItemUI();
        horseUseItemUI.m_ItemUIGO = itemUI.gameObject;
        // The closure captures the widget object, so the click reads m_ItemId as it is at click
        // time rather than when the handler was bound.
        UIEventListener.Get(horseUseItemUI.m_ItemUIGO).onClick = delegate(GameObject go)
        {
            if(_mountsEquipInfo != null)
            {
                _mountsEquipInfo.Close();
            }
            SetItemOnClick(horseUseItemUI.m_ItemId);
        };
        horseUseItemUI.m_NumLab = itemUI.Find("num").GetComponent<UILabel>();
        horseUseItemUI.m_QulitySprite = itemUI.Find("qulity").GetComponent<UISprite>();
        horseUseItemUI.m_IconSprite = itemUI.Find("Icon").GetComponent<UISprite>();
        HorseUseItemUIs[index] = horseUseItemUI;
    }

    public void CompoundClickEvent(GameObject go)
    {
        if(_mountsEquipInfo != null)
        {
            _mountsEquipInfo.Close();
        }

        for (int i = 0; i < HorseUseItemUIs.Length; i++)
        {
            // Only visible cost items are checked. The first one the player lacks opens the
            // shortage box, and no request is sent.
            if (HorseUseItemUIs[i].m_ItemUIGO.activeInHierarchy && !HorseUseItemUIs[i].m_NumEnoughFlag)
            {
                Singleton<MiracleAllShopData>.Instance.OpenItemNumNotEnoughBox(HorseUseItemUIs[i].m_ItemId, HorseUseItemUIs[i].m_NeedItemNum, MiracleEnumType.UIType.UIPet, null);
                return;
            }
        }
        OnCmdHorseEquipPosActiveReq(_equipPosIndex);
    }
    public void OnCmdHorseEquipPosActiveReq(int _equipPosIndex)
    {
        Proto.CmdHorseEquipPosActiveReq _horseEquipPosActiveReq = new Proto.CmdHorseEquipPosActiveReq();

        _horseEquipPosActiveReq.horseId = _miracleUIHorseManager.m_currentHeroHorse.id;
        // Takes the selected slot index. The Compound button is shown only after
        // ClickHorseEquipPos stores an index.
        _horseEquipPosActiveReq.equipPos = (uint)_equipPosIndex;

        byte[] sendMsg = BaseMessage.Instance.GetData<Proto.CmdHorseEquipPosActiveReq>(
                _horseEquipPosActiveReq, (int)Proto.EManagerCommand.Cmd_HorseEquipPosActiveReq);

        Net.NetClient.Instance.SendData(sendMsg);
    }

    public void EnhanceClickEvent(GameObject go)
    {
        if (_mountsEquipInfo != null)
        {
            _mountsEquipInfo.Close();
        }
        for (int i = 0; i < HorseUseItemUIs.Length; i++)
        {
            if (HorseUseItemUIs[i].m_ItemUIGO.activeInHierarchy && !HorseUseItemUIs[i].m_NumEnoughFlag)
            {
                // Unlike Compound, Enhance passes the shortage box a callback that sends the
                // step-up request.
                Singleton<MiracleAllShopData>.Instance.OpenItemNumNotEnoughBox(
                    HorseUseItemUIs[i].m_ItemId, HorseUseItemUIs[i].m_NeedItemNum, MiracleEnumType.UIType.UIPet, null, true, () =>
                    {
                        SendHorseEquipStepUpReq();
                    });
                return;
            }
        }
        SendHorseEquipStepUpReq();
    }

    public void SendHorseEquipStepUpReq()
    {

        Proto.CmdHorseEquipStepUpReq _horseEquipStepUpReq = new Proto.CmdHorseEquipStepUpReq();
        // Only the horse id is sent; the request carries no step or slot.
        _horseEquipStepUpReq.horseId = _miracleUIHorseManager.m_currentHeroHorse.id;

        byte[] sendMsg = BaseMessage.Instance.GetData<Proto.CmdHorseEquipStepUpReq>(
                _horseEquipStepUpReq, (int)Proto.EManagerCommand.Cmd_HorseEquipStepUpReq);

        Net.NetClient.Instance.SendData(sendMsg);
    }

    public void ShowHorseEuqipItems()
    {
        if (_miracleUIHorseManager.m_currentHeroHorse.equipPosActives == null) {
            return;
        }

        // For each slot, the current equipment is the row with equipOrder equipStep - 1 and the
        // next is the row with equipOrder equipStep, both for this horse type and slot. For
        // example, equipStep 2 gives current order 1 and next order 2.
        for (int pIndex = 0; pIndex < _miracleUIHorseManager.m_currentHeroHorse.equipPosActives.Count; pIndex++)
        {
            if (pIndex >= HorseEquipUIs.Length)
                return;
            HorseEquipUI horseEquipUI = HorseEquipUIs[pIndex];
            // The id is reset so a slot that ends up showing no equipment ignores icon clicks.
            horseEquipUI.m_HorseEquipId = 0;
            HorseEquipInfo currentHorseEquipInfo = null;
            HorseEquipInfo nextHorseEquipInfo = null;

            var ie = InfoMgr<HorseEquipInfo>.Instance.InfoDic.GetEnumerator();
            while (ie.MoveNext())
            {
                HorseEquipInfo item = ie.Current.Value;
                if (item.horseType == _miracleUIHorseManager.m_currentHeroHorse.horseType && item.horseEquipType == pIndex)
                {
                    if (item.equipOrder == _miracleUIHorseManager.m_currentHeroHorse.equipStep - 1)
                    {
                        currentHorseEquipInfo = item;
                    }
                    else if (item.equipOrder == _miracleUIHorseManager.m_currentHeroHorse.equipStep)
                    {
                        nextHorseEquipInfo = item;
                    }
                }
            }

            // An active slot that has a next row shows that equipment as already compounded, with
            // no selectable frame.
            if (_miracleUIHorseManager.m_currentHeroHorse.equipPosActives[pIndex] && nextHorseEquipInfo != null)
            {
                horseEquipUI.m_IconSprite.gameObject.SetActive(true);
                horseEquipUI.m_QualitySprite.gameObject.SetActive(true);
                horseEquipUI.m_Mask.SetActive(false);
                horseEquipUI.m_Arrow.SetActive(false);
                horseEquipUI.m_NoActiveLab.gameObject.SetActive(false);
                horseEquipUI.m_Compounded.SetActive(true);
                horseEquipUI.m_ClickHorseEquip.SetActive(false);

                horseEquipUI.m_IconSprite.spriteName = nextHorseEquipInfo.horseEquipIcon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(nextHorseEquipInfo.horseEquipQuality, horseEquipUI.m_QualitySprite);
                horseEquipUI.m_HorseEquipId = nextHorseEquipInfo.id;
            }
            else if (!_miracleUIHorseManager.m_currentHeroHorse.equipPosActives[pIndex])
            {
                if (nextHorseEquipInfo != null)
                {
                    // The slot is locked if either star or level falls short. For example, star 3
                    // against a required 4 locks it even when the level is enough. The tip label
                    // then shows the required star and level.
                    if (_miracleUIHorseManager.m_currentHeroHorse.star < nextHorseEquipInfo.horseStar || _miracleUIHorseManager.m_currentHeroHorse.level < nextHorseEquipInfo.horseLevel)
                    {
                        // With no current equipment, a locked slot shows only the mask; otherwise
                        // it shows the current equipment's icon.
                        if (currentHorseEquipInfo == null)
                        {
                            horseEquipUI.m_IconSprite.gameObject.SetActive(false);
                            horseEquipUI.m_QualitySprite.gameObject.SetActive(false);
                            horseEquipUI.m_Mask.SetActive(true);
                            horseEquipUI.m_Arrow.SetActive(false);
                            horseEquipUI.m_NoActiveLab.gameObject.SetActive(true);
                            horseEquipUI.m_Compounded.SetActive(false);
                            horseEquipUI.m_ClickHorseEquip.SetActive(false);
                        }
                        else
                        {
                            horseEquipUI.m_IconSprite.gameObject.SetActive(true);
                            horseEquipUI.m_QualitySprite.gameObject.SetActive(true);
                            horseEquipUI.m_Mask.SetActive(false);
                            horseEquipUI.m_Arrow.SetActive(false);
                            horseEquipUI.m_NoActiveLab.gameObject.SetActive(true);
                            horseEquipUI.m_Compounded.SetActive(false);
                            horseEquipUI.m_ClickHorseEquip.SetActive(false);

                            horseEquipUI.m_IconSprite.spriteName = currentHorseEquipInfo.horseEquipIcon;
                            Singleton<ToolHelper>.Instance.SetItemStaticQulity(currentHorseEquipInfo.horseEquipQuality, horseEquipUI.m_QualitySprite);
                            horseEquipUI.m_HorseEquipId = currentHorseEquipInfo.id;
                        }
                        horseEquipUI.m_NoActiveLab.text = 
                            Singleton<MiracleLanguageManager>.Instance.GetText(1130, nextHorseEquipInfo.horseStar.ToString(), nextHorseEquipInfo.horseLevel.ToString());
                    }
                    else
                    {
                        // When requirements are met, the arrow and the selectable Frame_02 appear,
                        // and Frame_02 previews the next equipment.
                        horseEquipUI.m_Mask.SetActive(false);
                        horseEquipUI.m_Arrow.SetActive(true);
                        horseEquipUI.m_NoActiveLab.gameObject.SetActive(false);
                        horseEquipUI.m_Compounded.SetActive(false);
                        horseEquipUI.m_ClickHorseEquip.SetActive(true);
                        if (currentHorseEquipInfo == null)
                        {
                            horseEquipUI.m_IconSprite.gameObject.SetActive(false);
                            horseEquipUI.m_QualitySprite.gameObject.SetActive(false);
                        }
                        else
                        {
                            horseEquipUI.m_IconSprite.gameObject.SetActive(true);
                            horseEquipUI.m_QualitySprite.gameObject.SetActive(true);
                            horseEquipUI.m_IconSprite.spriteName = currentHorseEquipInfo.horseEquipIcon;
                            Singleton<ToolHelper>.Instance.SetItemStaticQulity(currentHorseEquipInfo.horseEquipQuality, horseEquipUI.m_QualitySprite);
                            horseEquipUI.m_HorseEquipId = currentHorseEquipInfo.id;
                        }
                        horseEquipUI.m_NextIconSprite.spriteName = nextHorseEquipInfo.horseEquipIcon;
                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(nextHorseEquipInfo.horseEquipQuality, horseEquipUI.m_NextQualitySprite);
                    }
                }
                else if (currentHorseEquipInfo != null)
                {
                    // An inactive slot with no next row but a current row shows the current
                    // equipment as compounded. An active slot with no next row matches no branch
                    // and keeps its previous widget state.
                    horseEquipUI.m_IconSprite.gameObject.SetActive(true);
                    horseEquipUI.m_QualitySprite.gameObject.SetActive(true);
                    horseEquipUI.m_Mask.SetActive(false);
                    horseEquipUI.m_Arrow.SetActive(false);
                    horseEquipUI.m_NoActiveLab.gameObject.SetActive(false);
                    horseEquipUI.m_Compounded.SetActive(true);
                    horseEquipUI.m_ClickHorseEquip.SetActive(false);
                    horseEquipUI.m_IconSprite.spriteName = currentHorseEquipInfo.horseEquipIcon;
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(currentHorseEquipInfo.horseEquipQuality, horseEquipUI.m_QualitySprite);
                    horseEquipUI.m_HorseEquipId = currentHorseEquipInfo.id;
                }
            }
        }
    }

    public void ShowHorseEquipItemDetail(int horseEquipType)
    {
        // The manager fills the attribute rows for this slot. Cost items come from the first row
        // matching the horse type, the current equipStep and this slot. If no row matches, the
        // cost widgets keep their previous content.
        _miracleUIHorseManager.UpdateHorseEquipCompoundAttr(BaseAttrs, horseEquipType);
        var ie = InfoMgr<HorseEquipInfo>.Instance.InfoDic.GetEnumerator();
        while (ie.MoveNext())
        {
            HorseEquipInfo item = ie.Current.Value;
            if (item.horseType == _miracleUIHorseManager.m_currentHeroHorse.horseType &&
                         item.equipOrder == _miracleUIHorseManager.m_currentHeroHorse.equipStep && item.horseEquipType == horseEquipType)
            {
                SetItemIcons(item.costItemID, item.costItemNum);
                break;
            }
        }

    }


    public void SetItemIcons(int[] costItemIDs, int[] costItemNums)
    {
        // index counts only filled widgets, so costs with a zero id or zero count leave no gaps.
        // For example, ids {5,0,7} with counts {1,1,2} fill widgets 0 and 1 and hide widget 2.
        // costItemNums must be at least as long as costItemIDs.
        int index = 0;
        for (int i = 0; i < costItemIDs.Length; i++)
        {
            if (costItemIDs[i] > 0 && costItemNums[i] > 0)
            {
                SetItemIcon(costItemIDs[i], costItemNums[i], index);
                index += 1;
            }
        }

        for (int i = index; i < HorseUseItemUIs.Length; i++)
        {
            HorseUseItemUIs[i].m_ItemUIGO.SetActive(false);
            // Clearing the id keeps hidden widgets from matching anything later.
            HorseUseItemUIs[i].m_ItemId = 0;
        }
    }

    public void SetItemIcon(int itemId, int num, int index)
    {
        // A zero id returns without touching the widget.
        if (itemId == 0)
            return;
        ItemInfo itemInfo;
        itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[itemId];
        // Costs beyond the three widgets are not shown.
        if (itemInfo == null || index >= HorseUseItemUIs.Length)
        {
            if (index < HorseUseItemUIs.Length)
                HorseUseItemUIs[index].m_ItemUIGO.SetActive(false);
            return;
        }

        HorseUseItemUI horseUseItemUI = HorseUseItemUIs[index];
        horseUseItemUI.m_ItemUIGO.SetActive(true);

        ulong ownCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(itemInfo.itemId);
        ulong requestCount = (ulong)num;

        // Items of type 4 show only the required amount; other items show the owned and required
        // amounts through a formatted text.
        horseUseItemUI.m_NumLab.text = itemInfo.type == 4 ? Singleton<MiracleAllienceData>.Instance.CoinCount(requestCount) :
                         Singleton<MiracleLanguageManager>.Instance.GetText(100, Singleton<MiracleAllienceData>.Instance.CoinCount(ownCount), Singleton<MiracleAllienceData>.Instance.CoinCount(requestCount));

        // The colour and m_NumEnoughFlag use the same comparison, and the button handlers read the
        // flag. For example, owning 30 of a required 50 gives the shortage colour and a false
        // flag.
        horseUseItemUI.m_NumLab.color = ownCount >= requestCount ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        horseUseItemUI.m_IconSprite.spriteName = itemInfo.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, horseUseItemUI.m_QulitySprite);

        horseUseItemUI.m_ItemId = itemId;
        horseUseItemUI.m_NumEnoughFlag = ownCount >= requestCount;
        horseUseItemUI.m_NeedItemNum = num;
    }

    public void SetEquipSelectedState(int index)
    {
        // An index of -1, as used in overview mode, deselects every slot.
        for (int i = 0; i < HorseEquipUIs.Length; i++)
        {
            if (i == index)
            {
                HorseEquipUIs[i].m_EquipSelected.SetActive(true);
                HorseEquipUIs[i].m_UnSelectLab.SetActive(false);
            }
            else
            {
                HorseEquipUIs[i].m_EquipSelected.SetActive(false);
                HorseEquipUIs[i].m_UnSelectLab.SetActive(true);
            }
        }
    }

    public void SetBtnState(GameObject btn, bool isActive)
    {
        // The button must carry a UISprite and a Label child. When active, the normal atlas and
        // colours are restored; when inactive, they are swapped for gray.
        UISprite temUISprite = btn.GetComponent<UISprite>();
        UILabel temUILabel = btn.transform.Find("Label").GetComponent<UILabel>();
        if (isActive)
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btn, true);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(temUILabel);
            temUISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(temUISprite.atlas);
        }
        else
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btn, false);
            temUISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(temUISprite.atlas);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(temUILabel);
        }
    }

    public void SetItemOnClick(int itemId)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPet, null, false);
    }

    public void UpdateHeroCurrency(object o, MiracleRoleTransInfoUpdata evt)
    {
        // Re-runs SetItemIcon on each visible widget with its stored id and count, so owned
        // amounts, colours and enough-flags follow currency changes.
        for (int i = 0; i < HorseUseItemUIs.Length; i++)
        {
            HorseUseItemUI temp = HorseUseItemUIs[i];
            if (temp != null && temp.m_ItemUIGO.activeSelf)
            {
                SetItemIcon(temp.m_ItemId, temp.m_NeedItemNum, i);
            }
        }
    }

    public void UpdateCurrentHorseItemRef(object o, MiracleUpdateCurrentHorseAdvRefItem evt)
    {
        // Runs only while the panel is in the hierarchy. check is false so the current slot is
        // redrawn. With no slot selected, _selectEquipGo is null and the call falls back to
        // overview.
        if (gameObject.activeInHierarchy)
        {
            ClickHorseEquipPos(_selectEquipGo, _equipPosIndex, false);
        }
    }

    /// <summary>
    /// Widgets for one slot. m_HorseEquipId is the equipment shown in Frame_01, or 0 when none is
    /// shown.
    /// </summary>
    public class HorseEquipUI
    {
        internal UISprite m_QualitySprite;
        internal UISprite m_IconSprite;
        internal GameObject m_Mask;
        internal GameObject m_ClickHorseEquip;
        internal GameObject m_EquipSelected;
        internal GameObject m_Arrow;
        internal UILabel m_NoActiveLab;
        internal GameObject m_Compounded;
        internal GameObject m_UnSelectLab;
        internal UISprite m_NextQualitySprite;
        internal UISprite m_NextIconSprite;
        internal int m_HorseEquipId;
    }

    /// <summary>
    /// One cost widget, holding the last item id, the required count, and whether the owned amount
    /// covers it.
    /// </summary>
    public class HorseUseItemUI
    {
        internal GameObject m_ItemUIGO;
        internal UILabel m_NumLab;
        internal UISprite m_QulitySprite;
        internal UISprite m_IconSprite;
        internal int m_ItemId;
        internal int m_NeedItemNum;
        internal bool m_NumEnoughFlag;
    }
}
