/*
 * Runs the transformer-ring panel: a ring list grouped as active, activatable or other, a left
 * side with the selected skin's score, 3D model and use button, and a right side showing one of
 * four views (intensify, star-up, skins, or one skill's detail). Init finds every widget by child
 * path, so it must run before any view method; SetData calls it, rebuilds the list and selects a
 * ring. The views share SelectRingId, SelectRingSkinId, _showRingUIIndex and the selected skill
 * fields. Handlers send requests through MiracleTransformerMessage, and role-level, item and
 * transformer events come back through RefreshData.
 */
#region

using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

/// <summary>
/// Init reassigns most of the public widget fields from fixed child paths the first time it runs,
/// so whatever the Inspector held for them is replaced.
/// </summary>
public class MiracleUITransformerRing : MonoBehaviour
{
    /// <summary>
    /// Each tab has a Bright object and a red-tip object. The Bright object that is currently shown
    /// also records which tab SkillBackBtn_Event returns to, because that handler checks
    /// activeInHierarchy on each Bright object in turn.
    /// </summary>
    public GameObject AttrMenuBtnBright;
    public GameObject AttrRedTipsGo;
    public GameObject UpStarMenuBtnBright;
    public GameObject UpStarRedTipsGo;
    public GameObject SoulMenuBtnBright;
    public GameObject SoulRedTipsGo;

    /// <summary>
    /// Parent of the ring buttons. SortRingBtn calls Reposition after it fills and reorders the
    /// buttons.
    /// </summary>
    public UIGrid Grid;
    /// <summary>
    /// Init sets its mainTexture from Miracle3DUIModelManager.FindTexture, and drags on it are
    /// passed to the model manager through DragAvatar.
    /// </summary>
    public UITexture texture;
    public UILabel FightScoreLab;
	/// <summary>
	/// Use/unuse button on the left side. ShowRingLeftInfo hides it for inactive rings,
	/// SetRingSkinUI hides it in the skin view, and SetAttrMenu and SetUpStarUI show it again.
	/// </summary>
	public GameObject TransformerBtn;
    public UILabel TransformerBtnLab;
    public GameObject SwitchChangeSlideGo;

    public GameObject AttrInfoGo;
    public UILabel RingNameLab;
    /// <summary>
    /// Three attribute rows in the intensify view. Init builds them, and SetIntensifyUI fills rows
    /// in order, then hides each row that is left over.
    /// </summary>
    public AttrUI[] AttrIntensifyUIs;
    public GameObject BsTips;
    public UILabel BsTipsNameLab;
    public UILabel BsTipsValueLab;
    public GameObject BsTipsUpGo;
    public UILabel BsTipsUpValueLab;
    /// <summary>
    /// Five icons for the skills listed on the ring. Clicking one opens ShowSkillInfo with
    /// isPassive false.
    /// </summary>
    public SkillBtnUI[] SkillBtnUIs;
    public GameObject BlessGo;
    public UILabel BlessExpLab;
    public UISlider BlessSlider;
    /// <summary>
    /// Three cost slots in the intensify view. For an active ring they hold the items the next
    /// level needs; for an inactive ring, slot 0 holds the activation item.
    /// </summary>
    public UseItem[] IntensifyRingItems;
    public UILabel CanIntensifyLab;
    public GameObject IntensifyBtnGo;
    public GameObject ExpGo;
    public GameObject IntensifyMaxLvGo;

    public GameObject BsSkillInfoGo;
    public UILabel SkillName;
    public UILabel SkillDesLab;
    public UILabel SkillEffectLab;
    public UILabel SkillNextEffectLab;
    /// <summary>
    /// Four cost slots in the skill detail view: one coin slot (Id 3, checked against the role's
    /// coin), then up to three items.
    /// </summary>
    public UseItem[] SkillUpUseItems;
    public UILabel SkillConditionLab;
    public GameObject SkillBackBtnGo;
    public GameObject SkillQuickUpBtnGo;
    public GameObject SkillUpBtnGo;

    public GameObject UpStarGo;
    public UILabel UpStarRingNameLab;
    public AttrUI[] StarAttrUIs;
    /// <summary>
    /// Ten star sprites. SetUpStarUI shows the first starLv of them.
    /// </summary>
    public GameObject[] StarGos;
    /// <summary>
    /// Four passive skill icons in the star-up view. Clicking one opens ShowSkillInfo with
    /// isPassive true.
    /// </summary>
    public SkillBtnUI[] PasSkillBtnUIs;
    public UILabel UpStarDesLab;
    /// <summary>
    /// Two cost slots for star-up. Slot 0 shows the main item as owned/needed; slot 1 shows only
    /// how many of the substitute item are owned.
    /// </summary>
    public UseItem[] UpStarItems;
    public GameObject UpStarBtnGo;
    public GameObject UsePropGo;
    public GameObject StarUpMaxGo;

    public GameObject RingSkinGo;
    public UILabel RingSkinNameLab;
    public UIGrid SkinGrid;
    public AttrUI[] RingSkinAttrUIs;
    public UILabel RingSkinDesLab;
    /// <summary>
    /// Single cost slot for activating or renewing a skin. ClickRingSkinUI fills it, and
    /// UseRingSkinGo_Event reads IsEnough from it.
    /// </summary>
    public UseItem SkinNeedItem;
    public UILabel SkinTimeLab;
    public GameObject UseRingSkinGo;
    public GameObject EquipRingSkinGo;

    /// <summary>
    /// Hidden template buttons found in Init. Each one also serves as the first pooled button, and
    /// every further button is a clone of it.
    /// </summary>
    private MiracleUITransformerRingBtn _uiTransformerRingBtn;
    private MiracleUITransformerSkinBtn _uiSkinBtn;
    /// <summary>
    /// Guards Init so that child lookups and click handlers are set up only once.
    /// </summary>
    private bool _init;

    /// <summary>
    /// True when the skill view was opened from the star-up passive list. It is forwarded to
    /// SendUpSkill and reused by RefreshSkillInfo.
    /// </summary>
    private bool _isPassive;
    public MiracleUITransformer UITransformer;

    /// <summary>
    /// Skill id and level shown in the skill detail view. Both are set in ShowSkillInfo and read by
    /// the upgrade handlers.
    /// </summary>
    private int _selectSkillId;
    private int _selectSkillLv;

    /// <summary>
    /// Which right-side view is showing: 1 intensify, 2 star-up, 3 skins, 4 skill detail. Zero
    /// means none has been chosen yet, and RefreshRingUI does nothing in that case.
    /// </summary>
    private int _showRingUIIndex;
    /// <summary>
    /// Ring shown on the right. Only SetAttrMenu assigns it, so SetUpStarUI and SetRingSkinUI rely
    /// on it having been set already.
    /// </summary>
    public int SelectRingId { get; private set; }
    /// <summary>
    /// Skin selected in the skin view. Only ClickRingSkinUI assigns it.
    /// </summary>
    public int SelectRingSkinId { get; private set; }

    /// <summary>
    /// Model name last handed to the 3D model manager. It lets CreateTransformerModel skip
    /// rebuilding the same model, and OnDisable clears it so the model is created again when the
    /// panel returns.
    /// </summary>
    private string _curCreateModelName;

    /// <summary>
    /// Subscribes to the three events that trigger RefreshData. OnDisable removes the same
    /// handlers.
    /// </summary>
    void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Register<MiracleItemUpdateEvt>(RefreshItemEvt);
        MiracleEventCenter.Instance.Register<MiracleRefreshTransformerUIEvt>(RefreshTransformerEvt);
    }

    /// <summary>
    /// Unsubscribes the handlers, then destroys both 3D models and resets the cached model name, so
    /// the next CreateTransformerModel call does not take its early return.
    /// </summary>
    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Unregister<MiracleItemUpdateEvt>(RefreshItemEvt);
        MiracleEventCenter.Instance.Unregister<MiracleRefreshTransformerUIEvt>(RefreshTransformerEvt);

        Miracle3DUIModelManager.Instance.DelTransformer3DModel();
		Miracle3DUIModelManager.Instance.Destroy3DModel ();
		_curCreateModelName = null;
    }

    /// <summary>
    /// Repeats the OnEnable subscription. OnMoveOut repeats OnDisable, including destroying the
    /// models.
    /// </summary>
    private void OnBack()
    {
        OnEnable();
    }

    private void OnMoveOut()
    {
        OnDisable();
    }

    /// <summary>
    /// A role level change can change the level gates and red tips, so the whole panel is rebuilt.
    /// </summary>
    private void OnRoleLevelEvt(object o, MiracleRoleLevelEvt e)
    {
        RefreshData();
    }

    private void RefreshItemEvt(object o, MiracleItemUpdateEvt e)
    {
        RefreshData();
    }

    /// <summary>
    /// Pools of ring and skin buttons. They only grow; buttons that are not needed are hidden
    /// rather than destroyed.
    /// </summary>
    private List<MiracleUITransformerRingBtn> _ringBtnList = new List<MiracleUITransformerRingBtn>();
    private List<MiracleUITransformerSkinBtn> _skinBtnList = new List<MiracleUITransformerSkinBtn>();

    /// <summary>
    /// Plays a particle that depends on the refresh type, then rebuilds the panel. All five cases
    /// pass the same arguments except the first one. RefreshData runs even when e is null or the
    /// type matches no case.
    /// </summary>
    private void RefreshTransformerEvt(object o, MiracleRefreshTransformerUIEvt e)
    {
        if (e != null)
        {
            switch (e.m_RefreshType)
            {
                case MiracleRefreshTransformerUIEvt.RefreshType.RefreshUIAttr:
                    MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(100, transform, 5, 3900, 1, new Vector3(-30f, -60f, 0.0f));
                    break;
                case MiracleRefreshTransformerUIEvt.RefreshType.RefreshUISkill:
                    MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(101, transform, 5, 3900, 1, new Vector3(-30f, -60f, 0.0f));
                    break;
                case MiracleRefreshTransformerUIEvt.RefreshType.RefreshUIStar:
                    MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(102, transform, 5, 3900, 1, new Vector3(-30f, -60f, 0.0f));
                    break;
                case MiracleRefreshTransformerUIEvt.RefreshType.RefreshUISPill:
                    MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(103, transform, 5, 3900, 1, new Vector3(-30f, -60f, 0.0f));
                    break;
                case MiracleRefreshTransformerUIEvt.RefreshType.RefreshUIChangeShape:
                    MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(104, transform, 5, 3900, 1, new Vector3(-30f, -60f, 0.0f));
                    break;
            }
        }
        RefreshData();
    }

    /// <summary>
    /// Updates the transformer point state on the game UI when that UI exists, then re-runs SetData
    /// with the current ring so that the list order and the current view both reflect new data.
    /// </summary>
    public void RefreshData()
    {
        if (MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.UpdateTransformerPointState();
        }
        SetData(UITransformer, SelectRingId);
    }

    /// <summary>
    /// Opens the panel from a link. A plain ring link selects the ring; an up-star link also opens
    /// the star-up view; a skin link resolves the skin's ring first. Both extra views open only
    /// when the ring is active.
    /// </summary>
    public void Link(MiracleUITransformer uiTransformer, ItemLinKType type, int param)
    {
	    TransformerRingData ringData;
		TransformerRingSkinInfo info;

        switch (type)
        {
            case ItemLinKType.Link_Transformer:
                SetData(uiTransformer, param);
                break;
            case ItemLinKType.Link_TransformerUpStar:
                SetData(uiTransformer, param);
                ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(param);
                if(ringData != null && ringData.RingActive)
                    SetUpStarUI(param);
                break;
            case ItemLinKType.Link_TransformerSkin:
                // A skin id missing from the skin table is logged, and the panel falls back to
                // SetData with ring id 0, which selects the first ring button.
                info = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(param);
                if (info == null)
                {
                    DebugUtil.LogError("TransformerRingSkinInfo表中没有皮肤Id ：" + param);
                    SetData(uiTransformer);
                    return;
                }
                SetData(uiTransformer, info.ringId);
                ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(info.ringId);
                if (ringData != null && ringData.RingActive)
                    SetRingSkinUI(SelectRingId, param);
                break;
        }
    }

    /// <summary>
    /// Wires every widget under this transform by hierarchy path and sets up click handlers. Every
    /// path except the condition label is dereferenced directly, so a renamed child stops Init with
    /// an exception.
    /// </summary>
    public void Init()
    {
        if (_init)
        {
            return;
        }
        _init = true;

        Transform container = transform;
        UIEventListener.Get(container.Find("InterFace_Right/PagingBtn/BtnProperty_Dark").gameObject).onClick =
            AttrMenuBtn_Event;
        AttrMenuBtnBright = container.Find("InterFace_Right/PagingBtn/BtnProperty_Dark/BtnProperty_Bright").gameObject;
        AttrRedTipsGo = container.Find("InterFace_Right/PagingBtn/BtnProperty_Dark/Tips").gameObject;

        UIEventListener.Get(container.Find("InterFace_Right/PagingBtn/BtnRisingStar_Dark").gameObject).onClick =
            UpStarMenuBtn_Event;
        UpStarMenuBtnBright =
            container.Find("InterFace_Right/PagingBtn/BtnRisingStar_Dark/BtnRisingStar_Bright").gameObject;
        UpStarRedTipsGo = container.Find("InterFace_Right/PagingBtn/BtnRisingStar_Dark/Tips").gameObject;

        UIEventListener.Get(container.Find("InterFace_Right/PagingBtn/BtnAdditional_Dark").gameObject).onClick =
            SoulMenuBtn_Event;
        SoulMenuBtnBright =
            container.Find("InterFace_Right/PagingBtn/BtnAdditional_Dark/BtnAdditional_Bright").gameObject;
        SoulRedTipsGo = container.Find("InterFace_Right/PagingBtn/BtnAdditional_Dark/Tips").gameObject;

        Grid = container.Find("ChangeList/Scroll View/Grid").GetComponent<UIGrid>();
        texture = container.FindChild("InterFace_Left/FighTing/FighTingTexture").GetComponent<UITexture>();
        // The avatar texture comes from the 3D model manager once; later model changes only go
        // through CreateTransformerModel.
        texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
        UIEventListener.Get(texture.gameObject).onDrag = DragAvatar;
        FightScoreLab = container.FindChild("InterFace_Left/FighTing/UI_FighTingBG/Label_FighTingNum").GetComponent<UILabel>();
        TransformerBtn = container.FindChild("InterFace_Left/Sprite_Change").gameObject;
        UIEventListener.Get(TransformerBtn).onClick = TransformerBtn_Event;
        TransformerBtnLab = container.FindChild("InterFace_Left/Sprite_Change/Label").GetComponent<UILabel>();
        SwitchChangeSlideGo = container.FindChild("InterFace_Left/Label_Change/Switch_Change/UI_Slide").gameObject;
        UIEventListener.Get(container.FindChild("InterFace_Left/Label_Change/Switch_Change").gameObject).onClick = SwitchChange_Event;

        // The template stays hidden until SortRingBtn activates it as the first pooled button.
        _uiTransformerRingBtn = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransformerRingBtn>(container.Find("ChangeList/Scroll View/Grid/UIChangeIcon").gameObject);
		_uiTransformerRingBtn.gameObject.SetActive(false);
        AttrInfoGo = container.Find("InterFace_Right/Panel_Property").gameObject;
        RingNameLab = container.Find("InterFace_Right/Panel_Property/RightTitleBG/Label_CharactorName").GetComponent<UILabel>();

        // Row i uses children numbered i+1, for example attr1/Label_attrName1 for i = 0.
        AttrIntensifyUIs = new AttrUI[3];
        for (int i = 0; i < AttrIntensifyUIs.Length; i++)
        {
            var ui = new AttrUI();
            ui.AttrLab = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/attr" + (i + 1) + "/Label_attrName" + (i + 1)).GetComponent<UILabel>();
            ui.AttrValLab = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/attr" + (i + 1) + "/Label_attrNum" + (i + 1)).GetComponent<UILabel>();
            ui.UpAttrGo = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/attr" + (i + 1) + "/Sprite_Promote" + (i + 1)).gameObject;
            ui.UpAttrValLab = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/attr" + (i + 1) + "/Sprite_Promote" + (i + 1) + "/Label_Promote" + (i + 1)).GetComponent<UILabel>();
            AttrIntensifyUIs[i] = ui;
        }
        BsTips = container.Find("InterFace_Right/Panel_Property/SkillAttr/Tips").gameObject;
        BsTipsNameLab = container.Find("InterFace_Right/Panel_Property/SkillAttr/Tips/Label_Tips").GetComponent<UILabel>();
        BsTipsValueLab = container.Find("InterFace_Right/Panel_Property/SkillAttr/Tips/Label_Num").GetComponent<UILabel>();
        BsTipsUpGo = container.Find("InterFace_Right/Panel_Property/SkillAttr/Tips/Sprite_Promote").gameObject;
        BsTipsUpValueLab = container.Find("InterFace_Right/Panel_Property/SkillAttr/Tips/Sprite_Promote/Label_PromoteNum").GetComponent<UILabel>();
        SkillBtnUIs = new SkillBtnUI[5];
        for (int i = 0; i < SkillBtnUIs.Length; i++)
        {
            var ui = new SkillBtnUI();
            ui.Icon = container.Find("InterFace_Right/Panel_Property/SkillAttr/UI_SkillIconFrame0" + (i + 1)).GetComponent<UISprite>();
            ui.LvLab = container.Find("InterFace_Right/Panel_Property/SkillAttr/UI_SkillIconFrame0" + (i + 1) + "/Label0" + (i + 1)).GetComponent<UILabel>();
            ui.RedTips = container.Find("InterFace_Right/Panel_Property/SkillAttr/UI_SkillIconFrame0" + (i + 1) + "/Spoint_RedDot" + (i + 1)).gameObject;
            // ui is declared inside the loop body, so each lambda captures its own SkillBtnUI. It
            // reads StrongInfo and IsActived at click time, after SetIntensifyUI has filled them.
            UIEventListener.Get(ui.Icon.gameObject).onClick =
                (go) => { ShowSkillInfo(ui.StrongInfo, ui.IsActived, false); };
            SkillBtnUIs[i] = ui;
        }
        BlessGo = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/BlessLab").gameObject;
        BlessExpLab = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/BlessLab/Exp").GetComponent<UILabel>();
        BlessSlider = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/BlessLab/ExpLine").GetComponent<UISlider>();
        IntensifyRingItems = new UseItem[3];
        for (int i = 0; i < IntensifyRingItems.Length; i++)
        {
            var ui = new UseItem();
            ui.ItemGo = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/UIItem0" + (i + 1)).gameObject;
            // ClickItem can run before Icon and Num are assigned because its handler reads Id only
            // when clicked.
            ui.ClickItem(this);
            ui.Icon = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/UIItem0" + (i + 1) + "/Icon").GetComponent<UISprite>();
            ui.Num = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/UIItem0" + (i + 1) + "/num").GetComponent<UILabel>();
            ui.Qulity = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/UIItem0" + (i + 1) + "/qulity").GetComponent<UISprite>();
            IntensifyRingItems[i] = ui;
        }
        CanIntensifyLab = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/Lev").GetComponent<UILabel>();
        IntensifyBtnGo = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp/Btn_Streng").gameObject;
        UIEventListener.Get(IntensifyBtnGo).onClick = IntensifyBtnGo_Event;
        ExpGo = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/Exp").gameObject;
        IntensifyMaxLvGo = container.Find("InterFace_Right/Panel_Property/ActivationPropertyBG02/IntensityMaxLvLab").gameObject;

        BsSkillInfoGo = container.Find("InterFace_Right/Panel_Property4").gameObject;
        SkillName = container.Find("InterFace_Right/Panel_Property4/BG1/Label").GetComponent<UILabel>();
        SkillDesLab = container.Find("InterFace_Right/Panel_Property4/Grid/Tips1/Label_TipsContent1").GetComponent<UILabel>();
        SkillEffectLab = container.Find("InterFace_Right/Panel_Property4/Grid/Tips2/Label_TipsContent2").GetComponent<UILabel>();
        SkillNextEffectLab = container.Find("InterFace_Right/Panel_Property4/Grid/Tips3/Label_TipsContent3").GetComponent<UILabel>();
        SkillUpUseItems = new UseItem[4];
        for (int i = 0; i < SkillUpUseItems.Length; i++)
        {
            var ui = new UseItem();
            ui.ItemGo = container.Find("InterFace_Right/Panel_Property4/Grid/UIItem0" + (i + 1)).gameObject;
            ui.Icon = container.Find("InterFace_Right/Panel_Property4/Grid/UIItem0" + (i + 1) + "/Icon").GetComponent<UISprite>();
            ui.Num = container.Find("InterFace_Right/Panel_Property4/Grid/UIItem0" + (i + 1) + "/Label").GetComponent<UILabel>();
            ui.Qulity = container.Find("InterFace_Right/Panel_Property4/Grid/UIItem0" + (i + 1) + "/qulity").GetComponent<UISprite>();
            ui.ClickItem(this);
            SkillUpUseItems[i] = ui;
        }
        // The condition label is optional. Code that uses SkillConditionLab checks it for null.
        Transform kc = container.Find("InterFace_Right/Panel_Property4/Condition");
        if (kc != null)
        {
            SkillConditionLab = kc.GetComponent<UILabel>();
        }
        SkillBackBtnGo = container.Find("InterFace_Right/Panel_Property4/Btn/UI_Btn1").gameObject;
        UIEventListener.Get(SkillBackBtnGo).onClick = SkillBackBtn_Event;
        SkillQuickUpBtnGo = container.Find("InterFace_Right/Panel_Property4/Btn/UI_Btn2").gameObject;
        UIEventListener.Get(SkillQuickUpBtnGo).onClick = SkillQuickUpBtn_Event;
        SkillUpBtnGo = container.Find("InterFace_Right/Panel_Property4/Btn/UI_Btn3").gameObject;
        UIEventListener.Get(SkillUpBtnGo).onClick = SkillUpBtn_Event;

        UpStarGo = container.Find("InterFace_Right/Panel_Property2").gameObject;
        UpStarRingNameLab = container.Find("InterFace_Right/Panel_Property2/RightTitleBG/Label_CharactorName").GetComponent<UILabel>();
        StarAttrUIs = new AttrUI[3];
        for (int i = 0; i < StarAttrUIs.Length; i++)
        {
            var ui = new AttrUI();
            ui.AttrLab = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/attr" + (i + 1) + "/Label_attrName" + (i + 1)).GetComponent<UILabel>();
            ui.AttrValLab = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/attr" + (i + 1) + "/Label_attrNum" + (i + 1)).GetComponent<UILabel>();
            ui.UpAttrGo = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/attr" + (i + 1) + "/Sprite_Promote" + (i + 1)).gameObject;
            ui.UpAttrValLab = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/attr" + (i + 1) + "/Sprite_Promote" + (i + 1) + "/Label_Promote" + (i + 1)).GetComponent<UILabel>();
            StarAttrUIs[i] = ui;
        }
        StarGos = new GameObject[10];
        for (int i = 0; i < StarGos.Length; i++)
        {
            StarGos[i] = container.Find("InterFace_Right/Panel_Property2/SkillAttr/UI_Stars/" + (i + 1) + "/Sprite").gameObject;
        }
        PasSkillBtnUIs = new SkillBtnUI[4];
        for (int i = 0; i < PasSkillBtnUIs.Length; i++)
        {
            var ui = new SkillBtnUI();
            ui.Icon = container.Find("InterFace_Right/Panel_Property2/SkillAttr/scrollview/Grid/UI_SkillIconFrame0" + (i + 1) + "/Sprite").GetComponent<UISprite>();
            ui.LockGo = container.Find("InterFace_Right/Panel_Property2/SkillAttr/scrollview/Grid/UI_SkillIconFrame0" + (i + 1) + "/NoStudy").gameObject;
            ui.LvLab = container.Find("InterFace_Right/Panel_Property2/SkillAttr/scrollview/Grid/UI_SkillIconFrame0" + (i + 1) + "/UI_NameBG/Label").GetComponent<UILabel>();
            ui.RedTips = container.Find("InterFace_Right/Panel_Property2/SkillAttr/scrollview/Grid/UI_SkillIconFrame0" + (i + 1) + "/Spoint_RedDot").gameObject;
            // The click handler is on the icon's parent frame, not the sprite itself. It opens the
            // skill view with isPassive true.
            UIEventListener.Get(ui.Icon.transform.parent.gameObject).onClick =
                (go) => { ShowSkillInfo(ui.StrongInfo, ui.IsActived, true); };
            PasSkillBtnUIs[i] = ui;
        }
        UpStarDesLab = container.Find("InterFace_Right/Panel_Property2/SkillAttr/Tips/5_Tips").GetComponent<UILabel>();
        UpStarItems = new UseItem[2];
        for (int i = 0; i < UpStarItems.Length; i++)
        {
            var ui = new UseItem();
            ui.ItemGo = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/UseProp/UIItem0" + (i + 1)).gameObject;
            ui.Icon = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/UseProp/UIItem0" + (i + 1) + "/Icon").GetComponent<UISprite>();
            ui.Num = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/UseProp/UIItem0" + (i + 1) + "/num").GetComponent<UILabel>();
            ui.Qulity = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/UseProp/UIItem0" + (i + 1) + "/qulity").GetComponent<UISprite>();
            ui.ClickItem(this);
            UpStarItems[i] = ui;
        }
        UpStarBtnGo = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/UseProp/Btn_RisingStar").gameObject;
        UIEventListener.Get(UpStarBtnGo).onClick = UpStarBtnGo_Event;
        UsePropGo = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/UseProp").gameObject;
        StarUpMaxGo = container.Find("InterFace_Right/Panel_Property2/ActivationPropertyBG02/StarUpMaxLab").gameObject;

        RingSkinGo = container.Find("InterFace_Right/Panel_Property3").gameObject;
        RingSkinNameLab = container.Find("InterFace_Right/Panel_Property3/RightTitleBG/Label_CharactorName").GetComponent<UILabel>();
        SkinGrid = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/scrollview/Grid").GetComponent<UIGrid>();
        RingSkinAttrUIs = new AttrUI[3];
        for (int i = 0; i < RingSkinAttrUIs.Length; i++)
        {
            var ui = new AttrUI();
            ui.AttrLab = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/attr" + (i + 1) + "/Label_attrName").GetComponent<UILabel>();
            ui.AttrValLab = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/attr" + (i + 1) + "/Label_attrNum").GetComponent<UILabel>();
            RingSkinAttrUIs[i] = ui;
        }
        RingSkinDesLab = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/Label_Tipe").GetComponent<UILabel>();
        SkinNeedItem = new UseItem();
        SkinNeedItem.ItemGo = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/UIItem01").gameObject;
        SkinNeedItem.Icon = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/UIItem01/Icon").GetComponent<UISprite>();
        SkinNeedItem.Num = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/UIItem01/num").GetComponent<UILabel>();
        SkinNeedItem.Qulity = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/UIItem01/qulity").GetComponent<UISprite>();
        SkinNeedItem.ClickItem(this);
        SkinTimeLab = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/UIItem01/TimeLab").GetComponent<UILabel>();
        UseRingSkinGo = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/Btn_Additional").gameObject;
        UIEventListener.Get(UseRingSkinGo).onClick = UseRingSkinGo_Event;
        EquipRingSkinGo = container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/UseProp/Btn_Equip").gameObject;
        UIEventListener.Get(EquipRingSkinGo).onClick = EquipRingSkinGo_Event;
        // The skin template is hidden here and is reused by SetRingSkinUI as its first pooled
        // button.
        _uiSkinBtn = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransformerSkinBtn>(container.Find("InterFace_Right/Panel_Property3/ActivationPropertyBG02/scrollview/Grid/UISkinIcon").gameObject);
		_uiSkinBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Redraws whichever view _showRingUIIndex names, using the stored selection. View 4 redraws
    /// through RefreshSkillInfo so that the skill's current level is read again.
    /// </summary>
    public void RefreshRingUI()
    {
        if (_showRingUIIndex == 1)
        {
            SetAttrMenu(SelectRingId);
        }
        else if (_showRingUIIndex == 2)
        {
            SetUpStarUI(SelectRingId);
        }
        else if (_showRingUIIndex == 3)
        {
            SetRingSkinUI(SelectRingId, SelectRingSkinId);
        }
        else if (_showRingUIIndex == 4)
        {
            RefreshSkillInfo(_selectSkillId);
        }
    }

    /// <summary>
    /// Entry point for showing the panel. It stores the owner, runs Init, sets the owner's red tip
    /// and the auto-switch slider, rebuilds the ring list, then selects ringId. With the default
    /// ringId of 0, the first button in sorted order is selected.
    /// </summary>
    public void SetData(MiracleUITransformer uiTransformer, int ringId = 0)
    {
        UITransformer = uiTransformer;
        Init();

        UITransformer.RedTipsGo.SetActive(Singleton<MiracleTransformerMessage>.Instance.CanUpAnyRings());
        SwitchChangeSlideGo.SetActive(Singleton<MiracleTransformerMessage>.Instance.IsAutoTransformer());

        SortRingBtn();
        ClickTransformerRing(ringId);
    }

    /// <summary>
    /// Rebuilds the ring list from every TransformerInfo. It reuses or clones one button per entry,
    /// groups the rings into buckets 0 (active), 1 (can activate) and 2 (other), sorts each bucket
    /// by sortID, and assigns ring ids to the buttons in bucket order. For example, A active with
    /// sortID 5, B activatable with sortID 1 and C active with sortID 2 end up in the order C, A,
    /// B.
    /// </summary>
    public void SortRingBtn()
    {
        Dictionary<int, List<TransformerInfo>> ringBts = new Dictionary<int, List<TransformerInfo>>();
        var transformerInfos = InfoMgr<TransformerInfo>.Instance.InfoDic;
        int index = 0;

        foreach (var item in transformerInfos.Values)
        {
            if (item != null)
            {
                MiracleUITransformerRingBtn ringBtn = null;
                // Buttons already in the pool are reused first. Past the end of the pool, the
                // first button is the template itself and later ones are clones added under Grid.
                if (index < _ringBtnList.Count)
                {
                    ringBtn = _ringBtnList[index];
                    index++;
                }
                else
                {
                    if (index == 0)
                    {
                        ringBtn = _uiTransformerRingBtn;
                    }
                    else
                    {
                        ringBtn = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransformerRingBtn>(NGUITools.AddChild(Grid.gameObject, _uiTransformerRingBtn.gameObject));
                    }
                    // When GetComponentNeed returns null, the entry gets no button and no bucket
                    // slot, and index does not advance.
                    if (ringBtn == null)
                        continue;
                    _ringBtnList.Add(ringBtn);
                    index++;
                }
                var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(item.id);

                if (ringData != null && ringData.RingActive)
                {
                    List<TransformerInfo> tList = null;
                    if (!ringBts.ContainsKey(0))
                    {
                        tList = new List<TransformerInfo>();
                        ringBts.Add(0, tList);
                    }
                    else
                        tList = ringBts[0];
                    tList.Add(item);
                }
                else if (Singleton<MiracleTransformerMessage>.Instance.CanActiveRing(item.id))
                {
                    List<TransformerInfo> tList = null;
                    if (!ringBts.ContainsKey(1))
                    {
                        tList = new List<TransformerInfo>();
                        ringBts.Add(1, tList);
                    }
                    else
                        tList = ringBts[1];
                    tList.Add(item);
                }
                else
                {
                    List<TransformerInfo> tList = null;
                    if (!ringBts.ContainsKey(2))
                    {
                        tList = new List<TransformerInfo>();
                        ringBts.Add(2, tList);
                    }
                    else
                        tList = ringBts[2];
                    tList.Add(item);
                }

                ringBtn.gameObject.SetActive(true);
            }
        }

        // Buttons beyond the number of rings shown now are hidden, so the pool never shrinks.
        for (int i = index; i < _ringBtnList.Count; i++)
        {
            _ringBtnList[i].gameObject.SetActive(false);
        }

        int ringIndex = 0;
        // Buckets are walked in key order 0, 1, 2. The bucket number goes to the button's SetData
        // as its state.
        for (int i = 0; i < 3; i++)
        {
            if (ringBts.ContainsKey(i))
            {
                var tList = ringBts[i];
                if (tList.Count > 1)
                {
                    tList.Sort(SortTransformerInfoCompare);
                }
                for (int j = 0; j < tList.Count; j++)
                {
                    // Bucket assignment stops when the pool runs out, so the number of rings
                    // listed is capped by the number of buttons created above.
                    if (ringIndex < _ringBtnList.Count)
                    {
                        _ringBtnList[ringIndex].SetData(this, tList[j].id, i);
                        ringIndex++;
                    }
                }
            }
        }
        Grid.Reposition();
    }

    /// <summary>
    /// Ascending order by sortID, with ties left as equal.
    /// </summary>
    private int SortTransformerInfoCompare(TransformerInfo a, TransformerInfo b)
    {
        if (a.sortID > b.sortID)
        {
            return 1;
        }
        else if (a.sortID == b.sortID)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Toggles the selected ring. If it is the ring in use, an unuse request is sent; otherwise a
    /// use request is sent for SelectRingId. Three checks come first: the owner's click timing,
    /// whether the UI may be used during transformation, and whether data exists for the ring.
    /// </summary>
    public void TransformerBtn_Event(GameObject go)
    {
        if (!UITransformer.AllowClickBtnInTime())
        {
            return;
        }
        if (!Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
        {
            return;
        }
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(SelectRingId);
        if (ringData == null)
        {
            return;
        }
        if (Singleton<MiracleTransformerMessage>.Instance.UseRingId == SelectRingId)
        {
            Singleton<MiracleTransformerMessage>.Instance.SendUnuseRingSkin();
        }
        else
        {
            Singleton<MiracleTransformerMessage>.Instance.SendUseRingSkin(SelectRingId);
        }
    }

    /// <summary>
    /// Selects a ring by simulating its button click. Ring id 0 picks the first pooled button,
    /// which SortRingBtn has set to the first ring in bucket order. Otherwise every button with a
    /// matching RingId is clicked, since the loop does not stop at the first match.
    /// </summary>
    public void ClickTransformerRing(int ringId)
    {
        if (_ringBtnList.Count == 0)
        {
            return;
        }
        if(ringId == 0)
        {
            _ringBtnList[0].ClickBtn_Event(null);
            return;
        }
        for (int i = 0; i < _ringBtnList.Count; i++)
        {
            var ring = _ringBtnList[i];
            if (ring == null)
            {
                continue;
            }
            if(ring.RingId == ringId)
            {
                ring.ClickBtn_Event(null);
            }
        }
    }

    public void DragAvatar(GameObject go, Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);
    }

    /// <summary>
    /// Switches a button between normal and gray looks by swapping its label colours and its sprite
    /// atlas. grayBox only affects the gray case. The button must have a child named Label.
    /// </summary>
    public void SetBtnState(GameObject btn, bool isActive, bool grayBox = false)
    {
        UISprite bg = btn.GetComponent<UISprite>();
        UILabel lab = btn.transform.Find("Label").GetComponent<UILabel>();
        if (isActive)
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btn, true);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(lab);
            bg.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(bg.atlas);
        }
        else
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btn, grayBox);
            bg.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(bg.atlas);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(lab);
        }
    }

    /// <summary>
    /// Handler shared by every UseItem slot. It opens the item source box for the clicked item id.
    /// </summary>
    public void SetItemOnClick(int itemId)
    {
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UI_MonsterAltas);
    }

	/// <summary>
	/// Refreshes the left side for a skin: score and button text first, then the 3D model.
	/// </summary>
	public void RefreshRingLeft(int ringSkinId)
	{
		ShowRingLeftInfo (ringSkinId);
		CreateTransformerModel (ringSkinId);
	}

	/// <summary>
	/// The score starts from the skin's own score. For an active ring, it adds the intensify score
	/// and the star score, each found by the key RingId*1000 + level. For example, ring 12 at
	/// intensify level 5 and star 3 uses the keys 12005 and 12003. Missing rows add nothing.
	/// </summary>
	public void ShowRingLeftInfo(int skinId)
	{
		TransformerRingSkinInfo skinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(skinId);

		int score = skinInfo.score;
		var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(skinInfo.ringId);
		if (ringData != null && ringData.RingActive)
		{
            TransformerRingIntensifyInfo intensifyInfo = null;
            if (InfoMgr<TransformerRingIntensifyInfo>.Instance.InfoDic.TryGetValue(ringData.RingId * 1000 + ringData.IntensifyLv, out intensifyInfo))
            {
                score += intensifyInfo.score;
            }
            TransformerRingUpStarInfo upStarInfo = null;
            if (InfoMgr<TransformerRingUpStarInfo>.Instance.InfoDic.TryGetValue(ringData.RingId * 1000 + ringData.StarLv, out upStarInfo))
            {
                score += upStarInfo.score;
            }
		}

		FightScoreLab.text = score.ToString();
		// The button shows one text when this skin is the one in use and another text otherwise.
		// Only in the second case does it get hidden for a ring that is not active.
		if(Singleton<MiracleTransformerMessage>.Instance.UseRingSkinId == skinId)
		{
			TransformerBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1249);
		}
		else
		{
			TransformerBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1248);
			if(ringData == null || !ringData.RingActive)
			{
				TransformerBtn.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Builds the 3D model for a skin unless the skin's model name matches the one built last. Two
	/// skins that share a model therefore do not rebuild it.
	/// </summary>
	public void CreateTransformerModel(int skinId)
	{
		TransformerRingSkinInfo skinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(skinId);
		if (skinInfo.model == _curCreateModelName)
		{
			return;
		}
		_curCreateModelName = skinInfo.model;
		Miracle3DUIModelManager.Instance.CreateTransformer3DModel (skinId, null);
	}

	//自动切换戒指
	public void SwitchChange_Event(GameObject go)
	{
		bool isActive = Singleton<MiracleTransformerMessage>.Instance.IsAutoTransformer();
		SwitchChangeSlideGo.SetActive(!isActive);
		Singleton<MiracleTransformerMessage>.Instance.SaveAutoTransformerConfig(!isActive);	
	}

	//属性界面
    public void AttrMenuBtn_Event(GameObject go)
    {
        if (AttrInfoGo.activeInHierarchy)
        {
            return;
        }
        _showRingUIIndex = 1;
        ClickRingMenuBtn(null, SelectRingId);
    }

	//升级戒指
    public void IntensifyBtnGo_Event(GameObject go)
    {
        for (int i = 0; i < IntensifyRingItems.Length; i++)
        {
            if (IntensifyRingItems[i].ItemGo.activeInHierarchy && IntensifyRingItems[i].IsEnough == false)
            {
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(IntensifyRingItems[i].Id);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UITransformer, null, true);
                return;
            }
        }
        
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(SelectRingId);
        if (ringData == null || !ringData.RingActive)
        {
            Singleton<MiracleTransformerMessage>.Instance.SendActiveRing(SelectRingId);
        }
        else
        {
            Singleton<MiracleTransformerMessage>.Instance.SendUpIntensify(SelectRingId);
        }
    }

	//打开ring详情界面和数据
    public void ClickRingMenuBtn(MiracleUITransformerRingBtn btn, int ringId, int ringSkinId = 0)
    {
		if (ringSkinId == 0) {
			var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(ringId);
			if (ringData != null && ringData.EquipSkinId > 0) {
				ringSkinId = ringData.EquipSkinId;
			} else {
				TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
				ringSkinId = info.defaultSkinId;
			}
		}
			
		for (int i = 0; i < _ringBtnList.Count; i++)
		{
			if (_ringBtnList[i] != null)
			{
				_ringBtnList[i].SelectGo.SetActive(_ringBtnList[i].RingId == ringId);	
			}
		}

		if(btn != null)
		{
			AttrRedTipsGo.SetActive(btn.CanUpIntensifyFlag);
			UpStarRedTipsGo.SetActive(btn.CanUpStarFlag);
			SoulRedTipsGo.SetActive(btn.CanUpSkinFlag);	
		}
        // Reselecting the current ring keeps the current view. A different ring always starts on
        // the intensify view through SetAttrMenu, which also updates SelectRingId.
        if (SelectRingId == ringId)
        {
            RefreshRingUI();
        }
        else
        {
            SetAttrMenu(ringId);
        }
        // In the skin view the left side follows the clicked skin through ClickRingSkinUI, so it
        // is not reset to the equipped skin here.
        if(_showRingUIIndex != 3)
        {
			RefreshRingLeft(ringSkinId);
        }
    }

    /// <summary>
    /// Shows the intensify view for ringId and makes it the selected ring. The title gets a
    /// "+level" suffix once the ring is intensified; for example, a name and level 3 give "name+3".
    /// A ring with no data or level 0 is shown as a preview of level 1, with no skills or blessing.
    /// </summary>
    public void SetAttrMenu(int ringId)
    {
        AttrInfoGo.SetActive(true);
        AttrMenuBtnBright.SetActive(true);
        BsSkillInfoGo.SetActive(false);

        UpStarMenuBtnBright.SetActive(false);
        UpStarGo.SetActive(false);
        SoulMenuBtnBright.SetActive(false);
        RingSkinGo.SetActive(false);

        _showRingUIIndex = 1;
        SelectRingId = ringId;

        TransformerInfo ringInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(ringId);
        RingNameLab.text = ringData == null || ringData.IntensifyLv == 0 ? Singleton<MiracleLanguageManager>.Instance.GetText(ringInfo.NameID) : Singleton<MiracleLanguageManager>.Instance.GetText(ringInfo.NameID) + "+" + ringData.IntensifyLv;

        if (ringData == null || ringData.IntensifyLv == 0)
        {
            SetIntensifyUI(ringId, 1, false, null, 0);
        }
        else
        {
            // The use button is shown again only for intensified rings. For the preview case,
            // ShowRingLeftInfo decides whether it is visible.
            TransformerBtn.SetActive(true);
            SetIntensifyUI(ringData.RingId, ringData.IntensifyLv, true, ringData.SkillInfoDic, ringData.BlessVal);
        }
    }

	//升级的UI
    public void SetIntensifyUI(int ringId, int intensifyLv, bool isActive, Dictionary<int, int> skillDic, int blessVal)
    {
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(ringId);
        TransformerInfo ringInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);

        var intensiyInfoDic = InfoMgr<TransformerRingIntensifyInfo>.Instance.InfoDic;
        TransformerRingIntensifyInfo curIntensifyInfo = null;
        TransformerRingIntensifyInfo nextIntensifyInfo = null;
        // Scans every intensify row for this ring. The early break applies only to the inactive
        // case, where the next level is not needed separately.
        foreach (var item in intensiyInfoDic.Values)
        {
            if (item == null)
                continue;
            if(item.ringId == ringId && item.level == intensifyLv)
            {
                curIntensifyInfo = item;
                if (!isActive)
                {
                    nextIntensifyInfo = curIntensifyInfo;
                    break;
                }
            }
            else if (item.ringId == ringId && item.level == intensifyLv + 1)
            {
                nextIntensifyInfo = item;
            }
        }

        int index = 0;
        if (curIntensifyInfo != null)
        {
            for (int i = 0; i < curIntensifyInfo.attrIds.Length; i++)
            {
                // Only attribute ids above zero get a row, and only up to the three rows.
                // Next-level values are read at the same index i, so the current and next rows
                // must list their attributes in the same order.
                if (curIntensifyInfo.attrIds[i] > 0 && index < AttrIntensifyUIs.Length)
                {
                    AttrIntensifyUIs[index].AttrLab.transform.parent.gameObject.SetActive(true);
                    AttrIntensifyUIs[index].AttrLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(curIntensifyInfo.attrIds[i] + 1000);
                    int attrValue = curIntensifyInfo.attrVals[i];

                    int starLv = 0;
                    int skinId = 0;
                    // The shown value includes bonuses from the ring's star row and its skin for
                    // the same attribute id. An inactive ring is shown as star 1 with its default
                    // skin.
                    if (ringData != null && ringData.RingActive)
                    {
                        starLv = ringData.StarLv;
                        skinId = ringData.EquipSkinId;
                    }
                    else
                    {
                        starLv = 1;
                        skinId = ringInfo.defaultSkinId;
                    }
                    if (starLv > 0 && skinId > 0)
                    {
                        TransformerRingUpStarInfo upStarInfo = null;
                        // The star row key is ringId*1000 + starLv. For example, ring 7 at star 2
                        // looks up 7002.
                        if (InfoMgr<TransformerRingUpStarInfo>.Instance.InfoDic.TryGetValue(ringId * 1000 + starLv, out upStarInfo))
                        {
                            for (int j = 0; j < upStarInfo.attrIds.Length; j++)
                            {
                                if (upStarInfo.attrIds[j] == curIntensifyInfo.attrIds[i])
                                {
                                    attrValue += upStarInfo.attrVals[j];
                                }
                            }
                        }

                        TransformerRingSkinInfo skinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(skinId);
                        if (skinInfo != null)
                        {
                            for (int j = 0; j < skinInfo.attrIds.Length ; j++)
                            {
                                if (skinInfo.attrIds[j] == curIntensifyInfo.attrIds[i])
                                {
                                    attrValue += skinInfo.attrVals[j];
                                }
                            }
                        }
                    }

                    AttrIntensifyUIs[index].AttrValLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(curIntensifyInfo.attrIds[i], attrValue);
                    // The gain marker appears only for an active ring with a higher next-level
                    // value. It shows the difference; for example, 120 now and 150 next shows 30.
                    if (isActive == true && nextIntensifyInfo != null && nextIntensifyInfo.attrVals[i] > curIntensifyInfo.attrVals[i])
                    {
                        AttrIntensifyUIs[index].UpAttrGo.SetActive(true);
                        AttrIntensifyUIs[index].UpAttrValLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(nextIntensifyInfo.attrIds[i], nextIntensifyInfo.attrVals[i] - curIntensifyInfo.attrVals[i]);
                    }
                    else
                    {
                        AttrIntensifyUIs[index].UpAttrGo.SetActive(false);
                    }
                    index++;
                }
            }
            for (int i = index; i < AttrIntensifyUIs.Length; i++)
            {
                AttrIntensifyUIs[i].AttrLab.transform.parent.gameObject.SetActive(false);
            }
            // The breakthrough tip needs both an id and a value above zero. Its gain is shown the
            // same way as the attribute gains.
            if (curIntensifyInfo.upAttrIds > 0 && curIntensifyInfo.upAttrVals > 0)
            {
                BsTips.SetActive(true);
                BsTipsNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(curIntensifyInfo.upAttrIds + 1000);
                BsTipsValueLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(curIntensifyInfo.upAttrIds, curIntensifyInfo.upAttrVals);
                if (isActive == true && nextIntensifyInfo != null && nextIntensifyInfo.upAttrVals > curIntensifyInfo.upAttrVals)
                {
                    BsTipsUpGo.SetActive(true);
                    BsTipsUpValueLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(nextIntensifyInfo.upAttrIds, nextIntensifyInfo.upAttrVals - curIntensifyInfo.upAttrVals);
                }
                else
                {
                    BsTipsUpGo.SetActive(false);
                }
            }
            else
            {
                BsTips.SetActive(false);
            }
        }

        if (ringInfo != null)
        {
            int index2 = 0;
            for (int i = 0; i < ringInfo.skills.Length; i++)
            {
                if (ringInfo.skills[i] > 0 && index2 < SkillBtnUIs.Length)
                {
                    int skillLv = 0;
                    // Skills present in skillDic are shown as learned, with their level and an
                    // upgrade red tip. Other skills show level 1 info with no level label and no
                    // tip. When isActive is false, skillDic is null, so every skill takes the
                    // unlearned path.
                    if (skillDic != null && skillDic.TryGetValue(ringInfo.skills[i], out skillLv))
                    {
                        SkillBtnUIs[index2].IsActived = isActive;
                        SkillBtnUIs[index2].RedTips.SetActive(
                            Singleton<MiracleTransformerMessage>.Instance.CanUpSkill(ringId, ringInfo.skills[i]));
                        SkillBtnUIs[index2].LvLab.transform.gameObject.SetActive(true);
                        SkillBtnUIs[index2].LvLab.text = skillLv.ToString();
                    }
                    else
                    {
                        SkillBtnUIs[index2].IsActived = false;
                        SkillBtnUIs[index2].RedTips.SetActive(false);
                        skillLv = 1;
                        SkillBtnUIs[index2].LvLab.transform.gameObject.SetActive(false);
                    }
                    SkillBtnUIs[index2].Icon.transform.gameObject.SetActive(true);

                    // The level-1 or learned-level info is stored on the button so that its click
                    // handler can open ShowSkillInfo without another lookup.
                    var strongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(ringInfo.skills[i], skillLv);
                    SkillBtnUIs[index2].StrongInfo = strongInfo;
                    SkillBtnUIs[index2].Icon.spriteName = strongInfo.skillIcon;
                    index2++;
                }
            }

            for (int i = index2; i < SkillBtnUIs.Length; i++)
            {
                SkillBtnUIs[i].Icon.transform.gameObject.SetActive(false);
            }
        }

        if (isActive)
        {
            BlessGo.SetActive(true);
            // blessVal is scaled by 0.0001, so 10000 fills the bar. For example, 4500 gives a
            // slider value of 0.45 and the label "45%".
            BlessSlider.value = blessVal * 0.0001f;
            BlessExpLab.text = ((int)(BlessSlider.value*100)).ToString() + "%";    
        }
        else
        {
            BlessGo.SetActive(false);
        }

        int index3 = 0;
        // An active ring lists the positive item requirements of the next level, up to three
        // slots. Each slot records IsEnough for IntensifyBtnGo_Event and turns its count red when
        // the item is short.
        if (isActive && nextIntensifyInfo != null)
        {
            for (int i = 0; i < nextIntensifyInfo.needItemIds.Length; i++)
            {
                if (nextIntensifyInfo.needItemIds[i] > 0 && nextIntensifyInfo.needItemNums[i] > 0 && index3 < IntensifyRingItems.Length)
                {
                    ItemInfo item = InfoMgr<ItemInfo>.Instance.InfoDic[nextIntensifyInfo.needItemIds[i]];
                    if (item != null)
                    {
                        IntensifyRingItems[index3].ItemGo.SetActive(true);
                        IntensifyRingItems[index3].Id = nextIntensifyInfo.needItemIds[i];
                        int curNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextIntensifyInfo.needItemIds[i]);
                        IntensifyRingItems[index3].Num.text = curNum + "/" + nextIntensifyInfo.needItemNums[i];
                        IntensifyRingItems[index3].IsEnough = curNum >= nextIntensifyInfo.needItemNums[i];
                        IntensifyRingItems[index3].Num.color = IntensifyRingItems[index3].IsEnough
                            ? Color.white
                            : Singleton<ToolHelper>.Instance.unEnoughColor;
                        IntensifyRingItems[index3].Icon.spriteName = item.icon;
                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, IntensifyRingItems[index3].Qulity);
                        index3++;
                    }
                }
            }
        }
        else if (!isActive && ringInfo != null)
        {
            ItemInfo item = InfoMgr<ItemInfo>.Instance.InfoDic[ringInfo.ActiveItemId];
            if (item != null)
            {
                IntensifyRingItems[index3].ItemGo.SetActive(true);
                IntensifyRingItems[index3].Id = ringInfo.ActiveItemId;
                int curNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(ringInfo.ActiveItemId);
                IntensifyRingItems[index3].Num.text = curNum + "/" + ringInfo.ActiveItemNum;
                IntensifyRingItems[index3].IsEnough = curNum >= ringInfo.ActiveItemNum;
                IntensifyRingItems[index3].Num.color = IntensifyRingItems[index3].IsEnough ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                IntensifyRingItems[index3].Icon.spriteName = item.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, IntensifyRingItems[index3].Qulity);
                index3++;
            }
        }
        for (int i = index3; i < IntensifyRingItems.Length; i++)
        {
            IntensifyRingItems[i].ItemGo.SetActive(false);
        }

        // When the next level needs a higher role level, the requirement text appears and the
        // button is grayed. The click handler does not read this gray state itself.
        if (nextIntensifyInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.level < nextIntensifyInfo.needRoleLv)
        {
            CanIntensifyLab.transform.gameObject.SetActive(true);
            CanIntensifyLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6284, Singleton<ToolHelper>.Instance.GetCurLvlShowName(nextIntensifyInfo.needRoleLv));
            SetBtnState(IntensifyBtnGo, false);
        }
        else
        {
            CanIntensifyLab.transform.gameObject.SetActive(false);
            SetBtnState(IntensifyBtnGo, true);
        }
        // The button label depends on whether the ring is already active.
        if (isActive)
        {
            IntensifyBtnGo.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(23);
        }
        else
        {
            IntensifyBtnGo.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(1150);
        }
        // With no next-level row, the ring is at max intensify level, so the cost area is hidden
        // and the max label is shown instead.
        if (nextIntensifyInfo == null)
        {
            ExpGo.SetActive(false);
            IntensifyMaxLvGo.SetActive(true);
        }
        else
        {
            ExpGo.SetActive(true);
            IntensifyMaxLvGo.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws the skill view for skillId at the level the ring has now. A skill the ring lacks is
    /// shown as unlearned level 1. Nothing happens if the ring has no data or no skill dictionary.
    /// </summary>
    public void RefreshSkillInfo(int skillId)
    {
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(SelectRingId);
        if (ringData == null || ringData.SkillInfoDic == null)
        {
            return;
        }
        bool isActived = true;
        int level = 0;
        if (!ringData.SkillInfoDic.TryGetValue(skillId, out level))
        {
            isActived = false;
            level = 1;
        }
        
        var info = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(skillId, level);
        if (info == null)
        {
            return;
        }
        ShowSkillInfo(info, isActived, _isPassive);
    }

    /// <summary>
    /// Shows one skill's detail view. It stores the skill and level for the upgrade buttons, fills
    /// the description, the current and next effect, the costs of the next step and any unmet
    /// condition, and enables the upgrade buttons only when the skill is learned and has a next
    /// level.
    /// </summary>
    public void ShowSkillInfo(SkillStrongInfo strongInfo, bool isActived, bool isPassive)
    {
        AttrInfoGo.SetActive(false);
        BsSkillInfoGo.SetActive(true);
        UpStarGo.SetActive(false);
        RingSkinGo.SetActive(false);

        _isPassive = isPassive;

        _selectSkillId = strongInfo.skillId;
        _selectSkillLv = strongInfo.level;
        _showRingUIIndex = 4;

        SkillStrongInfo nextStrongInfo = null;
        // For a learned skill, the next step is level+1. For an unlearned one the same info stands
        // in as the next step, so the costs below show its full totals instead of a difference.
        if (isActived)
        {
            nextStrongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(strongInfo.skillId, strongInfo.level + 1);
        }
        else
        {
            nextStrongInfo = strongInfo;
        }

        SkillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.name);

        object[] curValue;
        object[] nextValue;
        // With no useParam, the format arguments are the damage rate divided by 100 and the added
        // damage. For example, a rate of 150 becomes 1.5.
        if (strongInfo.useParam == null || strongInfo.useParam == "")
        {
            curValue = new object[] { (float)(strongInfo.originalDamageRate) / 100, strongInfo.damageAddedValue };
            nextValue = new object[] { nextStrongInfo == null ? 0 : (float)(nextStrongInfo.originalDamageRate) / 100, nextStrongInfo == null ? 0 : nextStrongInfo.damageAddedValue };
        }
        else
        {
            string[] vs;
            // useParam lists parameter indexes separated by ';'. For example, "0;2" gives the
            // arguments rate/100 and param3/10000, in that order. Each entry must parse as an int.
            // Indexes outside 0 to 4 leave that argument null.
            if (strongInfo.useParam.Contains(";"))
            {
                vs = strongInfo.useParam.Split(';');
            }
            else
            {
                vs = new string[] { strongInfo.useParam };
            }
            curValue = new object[vs.Length];
            nextValue = new object[vs.Length];
            for (int i = 0; i < vs.Length; i++)
            {
                int paramIndex = int.Parse(vs[i]);
                switch (paramIndex)
                {
                    case 0:
                        curValue[i] = (float)(strongInfo.originalDamageRate)/100;
                        nextValue[i] = (float)(nextStrongInfo == null ? 0 : nextStrongInfo.originalDamageRate)/100;
                        break;
                    case 1:
                        curValue[i] = strongInfo.damageAddedValue;
                        nextValue[i] = (nextStrongInfo == null ? 0 : nextStrongInfo.damageAddedValue);
                        break;
                    case 2:
                        curValue[i] = (float)(strongInfo.param3)/10000;
                        nextValue[i] = (float)(nextStrongInfo == null ? 0 : nextStrongInfo.param3)/10000;
                        break;
                    case 3:
                        curValue[i] = (float)(strongInfo.param4) / 10000;
                        nextValue[i] = (float)(nextStrongInfo == null ? 0 : nextStrongInfo.param4) / 10000;
                        break;
                    case 4:
                        curValue[i] = (float)(strongInfo.param5) / 10000;
                        nextValue[i] = (float)(nextStrongInfo == null ? 0 : nextStrongInfo.param5) / 10000;
                        break;
                }
            }
        }

        SkillDesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.Desc);
        SkillEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.curDesc, curValue);
        // The next-effect section is hidden for an unlearned skill. When there is no next level at
        // all, it shows a fixed text instead.
        if (nextStrongInfo != null)
        {
            if (isActived)
            {
                SkillNextEffectLab.transform.parent.gameObject.SetActive(true);
                SkillNextEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(strongInfo.nextDesc, nextValue);
            }
            else
            {
                SkillNextEffectLab.transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            SkillNextEffectLab.transform.parent.gameObject.SetActive(true);
            SkillNextEffectLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(545);
        }

        int index = 0;
        if (nextStrongInfo != null)
        {
            // Costs are differences of the running totals between the next and current level. For
            // example, goldall 2000 next and 1200 now gives 800. For an unlearned skill the full
            // total is used.
            ulong goldCost = (ulong)(nextStrongInfo == strongInfo ? strongInfo.goldall : nextStrongInfo.goldall - strongInfo.goldall);
            if (nextStrongInfo.goldall > 0 && index < SkillUpUseItems.Length && goldCost > 0)
            {
                // The coin slot uses item id 3 for its icon, quality and source box, and compares
                // the cost against the role's coin.
                SkillUpUseItems[index].Id = 3;
                SkillUpUseItems[index].Num.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3,goldCost);
                SkillUpUseItems[index].IsEnough = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= goldCost;
                index++;
            }
            // Each of the three item costs takes a slot only when its item id and amount are
            // positive, so the slots are packed with no gaps.
            int needCount = nextStrongInfo == strongInfo ? strongInfo.itemcountall : nextStrongInfo.itemcountall - strongInfo.itemcountall;
            if (nextStrongInfo.itemid > 0 && needCount > 0 && index < SkillUpUseItems.Length)
            {
                SkillUpUseItems[index].Id = nextStrongInfo.itemid;
                int curNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStrongInfo.itemid);
                SkillUpUseItems[index].Num.text = curNum + "/" + needCount;
                SkillUpUseItems[index].IsEnough = curNum >= needCount;
                index++;
            }
            needCount = nextStrongInfo == strongInfo ? strongInfo.itemcountall2 : nextStrongInfo.itemcountall2 - strongInfo.itemcountall2;
            if (nextStrongInfo.itemid2 > 0 && needCount > 0 && index < SkillUpUseItems.Length)
            {
                SkillUpUseItems[index].Id = nextStrongInfo.itemid2;
                int curNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStrongInfo.itemid2);
                SkillUpUseItems[index].Num.text = curNum + "/" + needCount;
                SkillUpUseItems[index].IsEnough = curNum >= needCount;
                index++;
            }
            needCount = nextStrongInfo == strongInfo ? strongInfo.itemcountall3 : nextStrongInfo.itemcountall3 - strongInfo.itemcountall3;
            if (nextStrongInfo.itemid3 > 0 && needCount > 0 && index < SkillUpUseItems.Length)
            {
                SkillUpUseItems[index].Id = nextStrongInfo.itemid3;
                int curNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStrongInfo.itemid3);
                SkillUpUseItems[index].Num.text = curNum + "/" + needCount;
                SkillUpUseItems[index].IsEnough = curNum >= needCount;
                index++;
            }
        }
        // Slots filled above get their icon, quality and shortage colour here; the rest are
        // hidden.
        for (int i = 0; i < SkillUpUseItems.Length; i++)
        {
            if (i < index)
            {
                SkillUpUseItems[i].ItemGo.SetActive(true);
                ItemInfo item = InfoMgr<ItemInfo>.Instance.InfoDic[SkillUpUseItems[i].Id];
                if (item != null)
                {
                    SkillUpUseItems[i].Num.color = SkillUpUseItems[i].IsEnough ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                    SkillUpUseItems[i].Icon.spriteName = item.icon;
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, SkillUpUseItems[i].Qulity);
                }
            }
            else
            {
                SkillUpUseItems[i].ItemGo.SetActive(false);
            } 
        }

        // The condition line shows the unmet requirement of the next step. Type 0 is role level,
        // type 1 is ring intensify level, and type 2 is ring star level. It stays hidden when the
        // requirement is met.
        if (SkillConditionLab != null)
        {
            SkillConditionLab.gameObject.SetActive(false);
            if (nextStrongInfo != null)
            {
                switch (nextStrongInfo.conditionType)
                {
                    case 0:
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < (int)nextStrongInfo.condition)
                        {
                            SkillConditionLab.gameObject.SetActive(true);
                            SkillConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6284, nextStrongInfo.condition.ToString());
                        }
                        break;
                    case 1:
                        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(SelectRingId);
                        if (ringData != null && ringData.IntensifyLv < (int)nextStrongInfo.condition)
                        {
                            TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(SelectRingId);
                            if (info == null)
                            {
                                break;
                            }
                            SkillConditionLab.gameObject.SetActive(true);
                            SkillConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6436, Singleton<MiracleLanguageManager>.Instance.GetText(info.NameID), nextStrongInfo.condition.ToString());
                        }
                        break;
                    case 2:
                        ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(SelectRingId);
                        if (ringData != null && ringData.StarLv < (int)nextStrongInfo.condition)
                        {
                            TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(SelectRingId);
                            if (info == null)
                            {
                                break;
                            }
                            SkillConditionLab.gameObject.SetActive(true);
                            SkillConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6437, Singleton<MiracleLanguageManager>.Instance.GetText(info.NameID), nextStrongInfo.condition.ToString());
                        }
                        break;
                }
            }
        }

        bool canUp = nextStrongInfo == null ? false : isActived;
        SetBtnState(SkillQuickUpBtnGo,canUp);
        SetBtnState(SkillUpBtnGo, canUp);
    }

    /// <summary>
    /// Returns from the skill view to the tab whose Bright object is showing, because ShowSkillInfo
    /// hides the panels but leaves the tab highlight in place.
    /// </summary>
    public void SkillBackBtn_Event(GameObject go)
    {
        if (AttrMenuBtnBright.activeInHierarchy)
        {
            SetAttrMenu(SelectRingId);
        }
        else if (UpStarMenuBtnBright.activeInHierarchy)
        {
            SetUpStarUI(SelectRingId);
        }
        else if (SoulMenuBtnBright.activeInHierarchy)
        {
            SetRingSkinUI(SelectRingId, SelectRingSkinId);
        }
    }

    /// <summary>
    /// Upgrades as many levels as the owned coin and first item allow. A short cost slot opens its
    /// source box first. Then the next-step condition is checked, with an error tip.
    /// </summary>
    public void SkillQuickUpBtn_Event(GameObject go)
    {
        for (int i = 0; i < SkillUpUseItems.Length; i++)
        {
            if (SkillUpUseItems[i].ItemGo.activeInHierarchy && SkillUpUseItems[i].IsEnough == false)
            {
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(SkillUpUseItems[i].Id);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UITransformer, null, true);
                return;
            }
        }
        if (!SkillUpCondition(SelectRingId, _selectSkillId, _selectSkillLv))
        {
            return;
        }

        // The info is looked up at the current level, so its totals are what GetAutoSkillLevel
        // adds to the owned amounts.
        var nextInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(_selectSkillId, _selectSkillLv);
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(nextInfo.itemid);
        Singleton<MiracleTransformerMessage>.Instance.SendUpSkill(SelectRingId, _selectSkillId, _selectSkillLv, GetAutoSkillLevel(nextInfo, itemInfo), _isPassive);
    }

    /// <summary>
    /// Upgrades the selected skill by one level after the same shortage and condition checks as the
    /// quick upgrade.
    /// </summary>
    public void SkillUpBtn_Event(GameObject go)
    {
        for (int i = 0; i < SkillUpUseItems.Length; i++)
        {
            if (SkillUpUseItems[i].ItemGo.activeInHierarchy && SkillUpUseItems[i].IsEnough == false)
            {
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(SkillUpUseItems[i].Id);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UITransformer, null, true);
                return;
            }
        }
        if (!SkillUpCondition(SelectRingId, _selectSkillId, _selectSkillLv))
        {
            return;
        }

        Singleton<MiracleTransformerMessage>.Instance.SendUpSkill(SelectRingId, _selectSkillId, _selectSkillLv, _selectSkillLv + 1, _isPassive);
    }

    /// <summary>
    /// Looks up the next level's info and checks its condition. When no next level exists, it
    /// returns false without a tip.
    /// </summary>
    public bool SkillUpCondition(int ringId, int curSkillId, int curSkillLv, bool tips = true)
    {
        var nextStrongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(curSkillId, curSkillLv + 1);
        if (nextStrongInfo == null)
        {
            return false;
        }
        return SkillUpCondition(ringId, nextStrongInfo, tips);
    }

    /// <summary>
    /// Checks the unlock condition of a skill level: role level, ring intensify level or ring star
    /// level, chosen by conditionType. When tips is true, it shows the matching error text. An
    /// unknown type, or missing ring data for types 1 and 2, returns false.
    /// </summary>
    public bool SkillUpCondition(int ringId, SkillStrongInfo nextStrongInfo, bool tips = true)
    {
        if (nextStrongInfo == null)
        {
            return false;
        }
        switch (nextStrongInfo.conditionType)
        {
            case 0:
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < (int)nextStrongInfo.condition)
                {
                    if (tips)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6284, nextStrongInfo.condition.ToString()));
                    }
                    return false;
                }
                break;
            case 1:
                var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(ringId);
                if (ringData == null)
                {
                    return false;
                }
                if (ringData != null && ringData.IntensifyLv < (int)nextStrongInfo.condition)
                {
                    TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
                    if (info == null)
                    {
                        return false;
                    }
                    if (tips)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6436, Singleton<MiracleLanguageManager>.Instance.GetText(info.NameID), nextStrongInfo.condition.ToString()));
                    }
                    
                    return false;
                }
                break;
            case 2:
                ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(ringId);
                if (ringData == null)
                {
                    return false;
                }
                if (ringData != null && ringData.StarLv < (int)nextStrongInfo.condition)
                {
                    TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
                    if (info == null)
                    {
                        return false;
                    }
                    if (tips)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6437, Singleton<MiracleLanguageManager>.Instance.GetText(info.NameID), nextStrongInfo.condition.ToString()));
                    }
                    
                    return false;
                }
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Finds the level to request for a quick upgrade. Without item info it requests one level.
    /// Otherwise it collects every level row of the selected skill and, scanning from the last
    /// collected row backwards, returns the first one whose coin and first-item totals fit within
    /// the owned amounts plus what the current level already totals, and whose condition is met. It
    /// returns 0 if none fits.
    /// </summary>
    public int GetAutoSkillLevel(SkillStrongInfo stronginfo, ItemInfo itemInfo)
    {
        if (itemInfo == null)
        {
            return stronginfo.level + 1;
        }

        List<SkillStrongInfo> stronginfoLists = new List<SkillStrongInfo>();
        foreach (SkillStrongInfo info in InfoMgr<SkillStrongInfo>.Instance.InfoDic.Values)
        {
            if (info.skillId == _selectSkillId)
            {
                stronginfoLists.Add(info);
            }
        }
        for (int i = stronginfoLists.Count - 1; i >= 0; i--)
        {
            // Budget example: 1000 coin owned plus a current goldall of 500 makes 1500, so a row
            // with goldall 1400 fits on coin. Items are counted the same way from the backpack.
            if ((ulong)((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin + stronginfo.goldall) >= (ulong)stronginfoLists[i].goldall && Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId) + stronginfo.itemcountall >= stronginfoLists[i].itemcountall && SkillUpCondition(SelectRingId, stronginfoLists[i], false))
            {
                return stronginfoLists[i].level;
            }
        }
        return 0;
    }
    
    /// <summary>
    /// Opens the star-up view for an active ring. An inactive ring gets an error tip instead. The
    /// left side switches to the equipped skin when there is one.
    /// </summary>
    public void UpStarMenuBtn_Event(GameObject go)
    {
        if (UpStarMenuBtnBright.activeInHierarchy)
        {
            return;
        }

        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(SelectRingId);
        if (ringData == null || !ringData.RingActive)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(424));
            return;
        }
		if (ringData.EquipSkinId > 0)
		{
			RefreshRingLeft (ringData.EquipSkinId);
		}
        SetUpStarUI(SelectRingId);
    }

    /// <summary>
    /// Sends the star-up request unless a visible cost slot is short. Both slots share one IsEnough
    /// value set by SetUpStarUI, so the source box opens for slot 0 when either item is short.
    /// </summary>
    public void UpStarBtnGo_Event(GameObject go)
    {
        for (int i = 0; i < UpStarItems.Length; i++)
        {
            if (UpStarItems[i].ItemGo.activeInHierarchy && UpStarItems[i].IsEnough == false)
            {
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(UpStarItems[i].Id);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UITransformer, null, true);
                return;
            }
        }
        Singleton<MiracleTransformerMessage>.Instance.SendUpStar(SelectRingId);
    }

    /// <summary>
    /// Shows the star-up view. It finds the star rows for the current and next star, shows
    /// attributes with their gains, the star sprites, the passive skills opened at this star, a
    /// hint for the next star that opens a skill, and the star-up costs, or the max state when
    /// there is no next star.
    /// </summary>
    public void SetUpStarUI(int ringId)
    {
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(ringId);

        AttrInfoGo.SetActive(false);
        AttrMenuBtnBright.SetActive(false);
        BsSkillInfoGo.SetActive(false);

        UpStarGo.SetActive(true);
        UpStarMenuBtnBright.SetActive(true);
        SoulMenuBtnBright.SetActive(false);
        RingSkinGo.SetActive(false);
        TransformerBtn.SetActive(true);

        _showRingUIIndex = 2;

        TransformerInfo ringInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
        UpStarRingNameLab.text = ringData == null || ringData.IntensifyLv == 0 ? Singleton<MiracleLanguageManager>.Instance.GetText(ringInfo.NameID) : Singleton<MiracleLanguageManager>.Instance.GetText(ringInfo.NameID) + "+" + ringData.IntensifyLv;

        bool isActive = false;
        int starLv = 1;
        // A ring with no stars is previewed at star 1, and then the current and next rows are the
        // same row.
        if (ringData != null && ringData.StarLv > 0)
        {
            isActive = true;
            starLv = ringData.StarLv;
        }

        var upStarInfoDict = InfoMgr<TransformerRingUpStarInfo>.Instance.InfoDic;
        TransformerRingUpStarInfo curUpStarInfo = null;
        TransformerRingUpStarInfo nextUpStarInfo = null;

        foreach (var item in upStarInfoDict.Values)
        {
            if(item.ringId == ringId)
            {
                if (item.starNum == starLv)
                {
                    curUpStarInfo = item;
                    if (!isActive)
                    {
                        nextUpStarInfo = curUpStarInfo;
                        break;
                    }
                }
                else if (item.starNum == starLv + 1)
                {
                    nextUpStarInfo = item;
                }
            }
        }

        int index = 0;
        if (curUpStarInfo != null)
        {
            for (int i = 0; i < curUpStarInfo.attrIds.Length; i++)
            {
                if (curUpStarInfo.attrIds[i] > 0 && index < StarAttrUIs.Length)
                {
                    StarAttrUIs[index].AttrLab.transform.parent.gameObject.SetActive(true);
                    StarAttrUIs[index].AttrLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(curUpStarInfo.attrIds[i] + 1000);
                    int attrValue = curUpStarInfo.attrVals[i];

                    // For an active ring, the shown value adds the intensify row (RingId*1000 +
                    // IntensifyLv) and the equipped skin's value for the same attribute id.
                    if (ringData != null && ringData.RingActive)
                    {
                        TransformerRingIntensifyInfo intensifyInfo = null;
                        if (InfoMgr<TransformerRingIntensifyInfo>.Instance.InfoDic.TryGetValue(ringData.RingId * 1000 + ringData.IntensifyLv, out intensifyInfo))
                        {
                            for (int j = 0; j < intensifyInfo.attrIds.Length; j++)
                            {
                                if (intensifyInfo.attrIds[j] == curUpStarInfo.attrIds[i])
                                {
                                    attrValue += intensifyInfo.attrVals[j];
                                }
                            }
                        }

                        TransformerRingSkinInfo skinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(ringData.EquipSkinId);
                        if (skinInfo != null)
                        {
                            for (int j = 0; j < skinInfo.attrIds.Length; j++)
                            {
                                if (skinInfo.attrIds[j] == curUpStarInfo.attrIds[i])
                                {
                                    attrValue += skinInfo.attrVals[j];
                                }
                            }
                        }
                    }

                    StarAttrUIs[index].AttrValLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(curUpStarInfo.attrIds[i], attrValue);
                    if (isActive == true && nextUpStarInfo != null && nextUpStarInfo.attrVals[i] > curUpStarInfo.attrVals[i])
                    {
                        StarAttrUIs[index].UpAttrGo.SetActive(true);
                        StarAttrUIs[index].UpAttrValLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(nextUpStarInfo.attrIds[i], nextUpStarInfo.attrVals[i] - curUpStarInfo.attrVals[i]);
                    }
                    else
                    {
                        StarAttrUIs[index].UpAttrGo.SetActive(false);
                    }
                    index++;
                }
            }
            for (int i = index; i < StarAttrUIs.Length; i++)
            {
                StarAttrUIs[i].AttrLab.transform.parent.gameObject.SetActive(false);
            }

            for (int i = 0; i < StarGos.Length; i++)
            {
                StarGos[i].SetActive(i < starLv);
            }

            index = 0;
            int skillStarLv = 0;
            // Passive icons are filled only when the ring has a skill dictionary; otherwise all
            // four are hidden. skillStarLv counts the passive skills already learned.
            if (ringData != null && ringData.SkillInfoDic != null)
            {
                for (int i = 0; i < curUpStarInfo.openPassivitySkills.Length; i++)
                {
                    if (curUpStarInfo.openPassivitySkills[i] > 0 && index < PasSkillBtnUIs.Length)
                    {
                        PasSkillBtnUIs[index].Icon.transform.parent.gameObject.SetActive(true);
                        int skillLv = 0;
                        // A learned passive skill shows its level and an upgrade red tip. An
                        // unlearned one shows the lock and its level 1 info.
                        if (ringData.SkillInfoDic.TryGetValue(curUpStarInfo.openPassivitySkills[i], out skillLv))
                        {
                            PasSkillBtnUIs[index].LockGo.SetActive(false);
                            PasSkillBtnUIs[index].IsActived = true;
                            PasSkillBtnUIs[index].LvLab.gameObject.SetActive(true);
                            PasSkillBtnUIs[index].LvLab.text = skillLv.ToString();
                            PasSkillBtnUIs[index].RedTips.SetActive(Singleton<MiracleTransformerMessage>.Instance.CanUpSkill(ringId, curUpStarInfo.openPassivitySkills[i], ringData));
                            skillStarLv++;
                        }
                        else
                        {
                            skillLv = 1;
                            PasSkillBtnUIs[index].IsActived = false;
                            PasSkillBtnUIs[index].LockGo.SetActive(true);
                            PasSkillBtnUIs[index].LvLab.gameObject.SetActive(false);
                            PasSkillBtnUIs[index].RedTips.SetActive(false);
                        }
                        var strongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(curUpStarInfo.openPassivitySkills[i], skillLv);

                        PasSkillBtnUIs[index].StrongInfo = strongInfo;
                        PasSkillBtnUIs[index].Icon.spriteName = strongInfo.skillIcon;
                        index++;
                    }
                }
            }
            for (int i = index; i < PasSkillBtnUIs.Length; i++)
            {
                PasSkillBtnUIs[i].Icon.transform.parent.gameObject.SetActive(false);
            }

            TransformerRingUpStarInfo showNextUpStarInfo = null;
            int showNextItemIndex = 0;
            if (nextUpStarInfo != null)
            {
                // Finds a star row above the current star whose count of open skills (a positive
                // id and an isOpenSkills flag of 1) is more than the learned count. The first such
                // row in table order is used, and its count picks the skill named in the hint.
                foreach (var item in upStarInfoDict.Values)
                {
                    if (item.ringId == ringId && item.openPassivitySkills.Length > 0)
                    {
                        showNextItemIndex = 0;
                        for (int i = 0; i < item.openPassivitySkills.Length; i++)
                        {
                            if (item.openPassivitySkills[i] > 0 && item.isOpenSkills[i] == 1)
                            {
                                showNextItemIndex++;
                            }
                        }
                        if (showNextItemIndex > skillStarLv)
                        {
                            if (curUpStarInfo.starNum < item.starNum)
                            {
                                showNextUpStarInfo = item;
                                break;
                            }
                        }
                    }
                }
            }
            // The hint names the last newly counted skill at its level 1, together with the star
            // number that opens it.
            if (showNextUpStarInfo != null && showNextItemIndex > 0 && showNextUpStarInfo.openPassivitySkills[showNextItemIndex - 1] > 0)
            {
                UpStarDesLab.gameObject.SetActive(true);
                SkillStrongInfo info = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(showNextUpStarInfo.openPassivitySkills[showNextItemIndex - 1], 1);
                UpStarDesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1250, showNextUpStarInfo.starNum.ToString(), Singleton<MiracleLanguageManager>.Instance.GetText(info.name));
            }
            else
            {
                UpStarDesLab.gameObject.SetActive(false);
            }

            bool canUpStar = false;
            if (nextUpStarInfo != null)
            {
                int needItem1Num = SetUpStarUseItem(0, nextUpStarInfo.needItemIds,nextUpStarInfo.needItemNums);
                int needItem2Num = SetUpStarUseItem(1, nextUpStarInfo.needComItemIds,nextUpStarInfo.needComItemNums);
                // needItem1Num is the owned count of the main item, so haveItem2Num is the
                // shortfall. The substitute covers it at a rate of needComItemNums/10000 per
                // missing item. For example, needing 10 and owning 7 leaves a shortfall of 3; at a
                // rate of 20000, that needs 6 substitutes owned.
                int haveItem2Num = nextUpStarInfo.needItemNums - needItem1Num;
                if(haveItem2Num <= 0)
                    canUpStar = true;
                else
                    canUpStar = (haveItem2Num * nextUpStarInfo.needComItemNums * 0.0001f <= needItem2Num);

                // Both slots get the same IsEnough value and colour, because the shortfall rule
                // above judges them together.
                for (int i = 0; i < UpStarItems.Length; i++)
                {
                    UpStarItems[i].IsEnough = canUpStar;
                    UpStarItems[i].Num.color = canUpStar ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                }
            }
            if (nextUpStarInfo == null)
            {
                UsePropGo.SetActive(false);
                StarUpMaxGo.SetActive(true);
            }
            else
            {
                UsePropGo.SetActive(true);
                StarUpMaxGo.SetActive(false); 
            }
        }
    }

    /// <summary>
    /// Fills one star-up slot and returns the owned count, or 0 when itemId is not positive or has
    /// no item row. Slot 0 shows owned/needed; slot 1 shows only the owned count.
    /// </summary>
    public int SetUpStarUseItem(int index, int itemId,int needItemNum = 0)
    {
        int curNum = 0;
        if (itemId > 0)
        {
            ItemInfo item = InfoMgr<ItemInfo>.Instance.InfoDic[itemId];
            if (item == null)
                return 0;
            UpStarItems[index].ItemGo.SetActive(true);
            UpStarItems[index].Id = itemId;
            curNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(itemId);
            UpStarItems[index].Num.text = index == 0 ? curNum + "/" + needItemNum : curNum.ToString();
            UpStarItems[index].Icon.spriteName = item.icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, UpStarItems[index].Qulity);
        }
        else
        {
            UpStarItems[index].ItemGo.SetActive(false);
        }
        return curNum;
    }

    /// <summary>
    /// Opens the skin view for an active ring, with the equipped skin preselected. An inactive ring
    /// gets an error tip.
    /// </summary>
    public void SoulMenuBtn_Event(GameObject go)
    {
        if (RingSkinGo.activeInHierarchy)
        {
            return;
        }
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(SelectRingId);
        if (ringData == null || !ringData.RingActive)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(424));
            return;
        }
        SetRingSkinUI(SelectRingId, 0);
    }

    /// <summary>
    /// Activates or renews the selected skin. A short cost item opens its source box, which takes
    /// priority over the click-timing check.
    /// </summary>
    public void UseRingSkinGo_Event(GameObject go)
    {
        if (SkinNeedItem.ItemGo.activeInHierarchy && SkinNeedItem.IsEnough == false)
        {
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(SkinNeedItem.Id);
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UITransformer, null, true);
            return;
        }
        if (!UITransformer.AllowClickBtnInTime())
        {
            return;
        }
        Singleton<MiracleTransformerMessage>.Instance.SendActivedRingSkin(SelectRingId, SelectRingSkinId);
    }

    /// <summary>
    /// Equips the selected skin after the click-timing check and the check that the UI may be used
    /// during transformation. The button's gray state from ClickRingSkinUI is not read here.
    /// </summary>
    public void EquipRingSkinGo_Event(GameObject go)
    {
        if (!UITransformer.AllowClickBtnInTime())
        {
            return;
        }
        if (!Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
        {
            return;
        }
        Singleton<MiracleTransformerMessage>.Instance.SendEquipRingSkin(SelectRingId, SelectRingSkinId);
    }

    /// <summary>
    /// Shows the skin view for ringId. It lists that ring's skins in three groups (0 activated, 1
    /// can be activated, 2 other), then clicks a button to select a skin: selectSkinId if it is
    /// listed, else the equipped skin, else the first button.
    /// </summary>
    public void SetRingSkinUI(int ringId, int selectSkinId)
    {
        AttrInfoGo.SetActive(false);
        AttrMenuBtnBright.SetActive(false);
        BsSkillInfoGo.SetActive(false);

        UpStarGo.SetActive(false);
        UpStarMenuBtnBright.SetActive(false);
        SoulMenuBtnBright.SetActive(true);
        RingSkinGo.SetActive(true);
        TransformerBtn.SetActive(false);

        _showRingUIIndex = 3;

        var skinInfoDic = InfoMgr<TransformerRingSkinInfo>.Instance.InfoDic;
        Dictionary<int, List<TransformerRingSkinInfo>> skinDic = new Dictionary<int, List<TransformerRingSkinInfo>>();
        int index = 0;
        // Buttons are pooled the same way as the ring list: reuse, then the template, then clones
        // under SkinGrid.
        foreach (var item in skinInfoDic.Values)
        {
            if (item == null)
                continue;
            if (item.ringId == ringId)
            {
                MiracleUITransformerSkinBtn ui = null;
                if (index < _skinBtnList.Count)
                {
                    ui = _skinBtnList[index];
                    index++;
                }
                else
                {
                    if (index == 0)
                    {
                        ui = _uiSkinBtn;
                    }
                    else
                    {
                        ui = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransformerSkinBtn>(NGUITools.AddChild(SkinGrid.gameObject, _uiSkinBtn.gameObject));
                    }
                    if (ui == null)
                        continue;
                    _skinBtnList.Add(ui);
                    index++;
                }
                var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(item.ringId);
                // A skin is in group 0 when it appears in the ring's activated list, whether or
                // not it has expired. Otherwise CanUpSkin decides between groups 1 and 2.
                int type = 2;
                if (ringData != null && ringData.ActivedSkinList != null)
                {
                    for (int i = 0; i < ringData.ActivedSkinList.Count; i++)
                    {
                        if (ringData.ActivedSkinList[i] != null && ringData.ActivedSkinList[i].SkinId == item.skinId)
                        {
                            type = 0;
                            break;
                        }
                    }
                }
                if (type == 2 && Singleton<MiracleTransformerMessage>.Instance.CanUpSkin(item))
                {
                    type = 1;
                }

                List<TransformerRingSkinInfo> tList = null;
                if (!skinDic.ContainsKey(type))
                {
                    tList = new List<TransformerRingSkinInfo>();
                    skinDic.Add(type, tList);
                }
                else
                    tList = skinDic[type];
                tList.Add(item);

                ui.gameObject.SetActive(true);
            }
        }
        for (int i = index; i < _skinBtnList.Count; i++)
        {
            _skinBtnList[i].gameObject.SetActive(false);
        }

        var ringData1 = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(ringId);

        int skinIndex = 0;
        int indexOfId = -1;
        int indexOfEquip = 0;

        // Groups are assigned to buttons in key order, and each button gets its group number.
        // Within a group, skins keep table order, since nothing sorts them.
        for (int i = 0; i < 3; i++)
        {
            if (skinDic.ContainsKey(i))
            {
                var tList = skinDic[i];
                for (int j = 0; j < tList.Count; j++)
                {
                    if (skinIndex < _skinBtnList.Count)
                    {
                        _skinBtnList[skinIndex].SetData(this, tList[j].skinId, i);
                        // The equipped skin is remembered only when it is not also the requested
                        // one. A requested skin overrides it below.
                        if (selectSkinId > 0 && selectSkinId == tList[j].skinId)
                        {
                            indexOfId = skinIndex;
                        }
                        else if (ringData1.EquipSkinId > 0 && ringData1.EquipSkinId == tList[j].skinId)
                        {
                            indexOfEquip = skinIndex;
                        }
                        skinIndex++;
                    }
                }
            }
        }
        SkinGrid.Reposition();

        if (indexOfId >= 0)
            indexOfEquip = indexOfId;
        // When no match is found, indexOfEquip stays 0, so the first button is clicked.
        if (_skinBtnList.Count > 0 && indexOfEquip < _skinBtnList.Count)
            _skinBtnList[indexOfEquip].ClickBtn_Event(null);
    }

    /// <summary>
    /// Shows one skin's details. It refreshes the left side when the skin changes, moves the
    /// highlight, lists the skin's positive attributes, and works out whether the skin is active,
    /// its cost and time, and the state of the use and equip buttons.
    /// </summary>
    public void ClickRingSkinUI(int ringSkinId)
    {
        if (ringSkinId != SelectRingSkinId)
        {
            RefreshRingLeft(ringSkinId);
        }

        TransformerRingSkinInfo skinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(ringSkinId);
        if (skinInfo == null)
        {
            return;
        }
        TransformerInfo ringInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(skinInfo.ringId);
        if (ringInfo == null)
        {
            return;
        }
        var ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(skinInfo.ringId);

        // Set after the left-side check above, so that check compares against the previously
        // selected skin.
        SelectRingSkinId = ringSkinId;
        for (int i = 0; i < _skinBtnList.Count; i++)
        {
            _skinBtnList[i].SelectGo.SetActive(_skinBtnList[i].SkinId == ringSkinId);
        }

        RingSkinNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(ringInfo.NameID);
        int index = 0;
        for (int i = 0; i < skinInfo.attrIds.Length; i++)
        {
            if (skinInfo.attrIds[i] > 0 && skinInfo.attrVals[i] > 0 && index < RingSkinAttrUIs.Length)
            {
                RingSkinAttrUIs[index].AttrLab.transform.parent.gameObject.SetActive(true);
                RingSkinAttrUIs[index].AttrLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(skinInfo.attrIds[i] + 1000);
                int attrValue = skinInfo.attrVals[i];

                RingSkinAttrUIs[index].AttrValLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(skinInfo.attrIds[i], attrValue);
                index++;
            }
        }
        for (int i = index; i < RingSkinAttrUIs.Length; i++)
        {
            RingSkinAttrUIs[i].AttrLab.transform.parent.gameObject.SetActive(false);
        }

        RingSkinDesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(skinInfo.skinDes);

        bool isActive = false;
        long endTime = 0;
        if (ringData != null)
        {
            for (int i = 0; i < ringData.ActivedSkinList.Count; i++)
            {
                if (ringData.ActivedSkinList[i].SkinId == ringSkinId)
                {
                    // A DeadLine of -1 counts as active with no end. Otherwise the skin is active
                    // until the server time reaches DeadLine. Only a positive DeadLine is kept as
                    // an end time to show.
                    if (ringData.ActivedSkinList[i].DeadLine == -1
                        || Singleton<MiracleTime>.Instance.CurServerTime < ringData.ActivedSkinList[i].DeadLine)
                    {
                        isActive = true;
                    }
                    if (ringData.ActivedSkinList[i].DeadLine > 0)
                    {
                        endTime = ringData.ActivedSkinList[i].DeadLine;
                    }
                    break;
                }
            }
        }
        // The cost item is shown when activeParms holds an item id and an amount, activeType is
        // not 0, and the skin is either not active or timed. This lets timed skins be renewed.
        if (skinInfo.activeParms.Length > 1 && skinInfo.activeType != 0 && (!isActive || skinInfo.time > 0))
        {
            int itemId = skinInfo.activeParms[0];
            ItemInfo item = null;
            if (!InfoMgr<ItemInfo>.Instance.InfoDic.TryGetValue(itemId, out item))
            {
                DebugUtil.Log("<color=yellow>变身戒指界面错误　： 道具表ItemInfo中没有道具 Id : " + itemId + "</color>");
            }
            if (item != null)
            {
                SkinNeedItem.ItemGo.SetActive(true);
                SkinNeedItem.Id = itemId;
                int curNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(SkinNeedItem.Id);
                SkinNeedItem.IsEnough = curNum >= skinInfo.activeParms[1];
                SkinNeedItem.Num.text = curNum + "/" + skinInfo.activeParms[1];
                SkinNeedItem.Num.color = SkinNeedItem.IsEnough ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                SkinNeedItem.Icon.spriteName = item.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, SkinNeedItem.Qulity);
            }
            else
            {
                SkinNeedItem.ItemGo.SetActive(false);
            }
        }
        else
        {
            SkinNeedItem.ItemGo.SetActive(false);
        }
        // An active timed skin shows its remaining time. Otherwise a timed skin's length is
        // formatted but the label stays hidden. For example, a time of 200000 seconds gives day 2
        // and hour (200000 - 172800) / 3600 = 7.
        if (endTime > 0)
        {
            SkinTimeLab.gameObject.SetActive(true);
            ShowLeftTime((uint)endTime);
        }
        else if (skinInfo.time > 0)
        {
            SkinTimeLab.gameObject.SetActive(false);
            int day = skinInfo.time / 86400;
            int hour = (skinInfo.time - day * 86400) / 3600;
            if (day > 0)
            {
                SkinTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6839, day.ToString(), hour.ToString());
            }
            else
            {
                SkinTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6840, hour.ToString());
            }
        }
        else
        {
            SkinTimeLab.gameObject.SetActive(false);
        }
        Vector3 v3 = EquipRingSkinGo.transform.localPosition;
        // The use button appears when the skin is not active or is a timed skin that can be
        // renewed. The equip button then sits at x=82 beside it, and at x=0 when alone.
        if (!isActive || (skinInfo.activeType != 0 && skinInfo.time > 0))
        {
            UseRingSkinGo.SetActive(true);
            EquipRingSkinGo.transform.localPosition = new Vector3(82, v3.y, v3.z);
        }
        else
        {
            UseRingSkinGo.SetActive(false);
            EquipRingSkinGo.transform.localPosition = new Vector3(0, v3.y, v3.z);
        }

        bool canEquip = false;
        if (ringData != null)
        {
            for (int i = 0; i < ringData.ActivedSkinList.Count; i++)
            {
                // Equipping is allowed only for an activated, unexpired skin that is not already
                // equipped. The result only changes the button's look.
                if (ringData.EquipSkinId != ringSkinId && ringData.ActivedSkinList[i].SkinId == ringSkinId)
                {
                    if (ringData.ActivedSkinList[i].DeadLine == -1
                    || Singleton<MiracleTime>.Instance.CurServerTime < ringData.ActivedSkinList[i].DeadLine)
                    {
                        canEquip = true;
                        break;
                    }
                }
            }
        }

        SetBtnState(EquipRingSkinGo, canEquip);
    }

    /// <summary>
    /// Shows the remaining time until endTime, one second less than the exact difference. Zero or
    /// less hides the label. For example, 90061 seconds left becomes 90060, which is 1 day, 1 hour
    /// and 1 minute.
    /// </summary>
    public void ShowLeftTime(uint endTime)
    {
        ts = new TimeSpan(0, 0, (int)(endTime - Singleton<MiracleTime>.Instance.CurServerTime) - 1);
        if(ts.TotalSeconds <= 0)
        {
            SkinTimeLab.gameObject.SetActive(false);
            return;
        }
        // Times of one day or more use a text with days, hours and minutes; shorter times use
        // hours and minutes only.
        if (ts.Days >= 1)
        {
            SkinTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6819, ts.Days, ts.Hours, ts.Minutes);
        }
        else
        {
            SkinTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6820, ts.Hours, ts.Minutes);
        }
    }
    /// <summary>
    /// Holds the last computed remaining time. It is only used inside ShowLeftTime.
    /// </summary>
    TimeSpan ts;

    /// <summary>
    /// One attribute row: name, value, and an optional gain marker with its value. Skin rows only
    /// set the name and value labels.
    /// </summary>
    public struct AttrUI
    {
        public UILabel AttrLab;
        public UILabel AttrValLab;
        public GameObject UpAttrGo;
	    public UILabel UpAttrValLab;
    }

    /// <summary>
    /// One skill icon. StrongInfo and IsActived are written by the view methods and read by the
    /// click lambdas set up in Init.
    /// </summary>
    public class SkillBtnUI
    {
        public UISprite Icon;
        public UILabel LvLab;
        public GameObject LockGo;
        public GameObject RedTips;
        public SkillStrongInfo StrongInfo;
        public bool IsActived;
    }

    /// <summary>
    /// One cost slot. Id and IsEnough are written on each redraw and read by the click and upgrade
    /// handlers.
    /// </summary>
    public class UseItem
    {
        /// <summary>
        /// Must run after ItemGo is set. The handler reads Id when the slot is clicked, so later
        /// changes to Id take effect without re-registering.
        /// </summary>
        public void ClickItem(MiracleUITransformerRing ring)
        {
            UIEventListener.Get(this.ItemGo).onClick = go => { ring.SetItemOnClick(this.Id); };
        }

        public int Id;
        public GameObject ItemGo;
        public UILabel Num;
        public UISprite Qulity;
        public UISprite Icon;
        public bool IsEnough;
    }
}
