/*
 * Drives an NGUI pet panel that shows the selected pet's potential: a quality sprite, stars
 * derived from growRate, four attribute values with proportional bars, and skill icons. It also
 * runs a refine sub-view, SaveView111, that sets the current potential on the left against a
 * server refine result on the right. Awake and InitComponent resolve widgets by child path and
 * build a toggle list of pets, and Start wires the clicks and two static callbacks. Reset sends a
 * refine request, RefreshPetProperty(res) caches each reply per pet id and draws the deltas, and
 * Save sends an apply request. The static selectRefinePetId, lastRefineData, petRefineData and
 * newRefineScore are the shared state, and InitComponent must run before any refresh touches a
 * widget.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WellFired;
using System.Collections;
using System.Linq;
public class MiracleUIPetQualificationPanel : MonoBehaviour
{
    private const int sprWidth = 192;//进度条固定图片的宽度
    /// <summary>
    /// Full length in pixels of every attribute bar. A bar's width is (value + step bonus) *
    /// LineWidth / (maximum + step bonus) in integer arithmetic. A pet at 75 of 115 gets 75 * 186 /
    /// 115 = 121 pixels, and a pet at its maximum gets exactly 186.
    /// </summary>
    private const int LineWidth = 186;//进度条总宽度
    
    [HideInInspector]
    public MiracleUIPetControler uiPet;
    /// <summary>
    /// Holds the infoId of the pet chosen in the refine view and is static, so every instance
    /// shares it. 999 marks that nothing is chosen: RefreshPetProperty() skips the lookup for that
    /// value. ShowPetItemList sets it from the main panel's selection, and OnToggleChangeCallBack
    /// sets it from the clicked list item.
    /// </summary>
    public static uint selectRefinePetId = 999;

    /// <summary>
    /// Item count needed for one refine, and below it the count held. Both are set by
    /// SetNeedItemNum or OnResetStoneGet from the pet table and the backpack. OnClickResetBtn
    /// compares them before sending anything, so they must be refreshed whenever the selected pet
    /// or the backpack changes.
    /// </summary>
    int requireItemNum;
    int hasItemNum;

    #region 文本框
    /// <summary>
    /// The five star objects of the main panel, rebuilt by InitComponent. A star shows when its
    /// UISprite component is enabled, not when its GameObject is active.
    /// </summary>
    public List<GameObject> starObjs = new List<GameObject>();
    public List<Transform> UISkillIconList = new List<Transform>();
    public List<MiracleUIPetItem> petItemList = new List<MiracleUIPetItem>();
    /// <summary>
    /// Set by the first InitComponent call so that later calls return at once. Several public
    /// refresh methods call InitComponent themselves, which lets them run before Awake has wired
    /// anything.
    /// </summary>
    private bool isInit = false;
    public GameObject parentBtnRefine;
    public UILabel phyAttr;
    public UILabel powerAttr;
    public UILabel agilityAttr;
    public UILabel inteAttr;
    public UISprite spr_phyAttr;
    public UISprite spr_powerAttr;
    public UISprite spr_agilityAttr;
    public UISprite spr_inteAttr;
    public UILabel power;
    public UILabel agility;
    public UILabel physic;
    public UILabel inteligence;
    public UISprite iconRelifeStone;
    public GameObject skillGrid;
    public UISprite powerBg;
    public UISprite powerBgCur;
    public UISprite agilityBg;
    public UISprite agilityBgCur;
    public UISprite phyBg;
    public UISprite phyBgCur;
    public UISprite initeBg;
    public UISprite initeBgCur;
    #endregion

    public void Awake()
    {
        // InitComponent runs first because ShowPetItemList needs Grid. When prb_petItem is not
        // assigned in the inspector, the prefab is loaded asynchronously and the list is built
        // inside the callback, so petItemList stays empty until the load completes. Otherwise the
        // list is built at once.
        InitComponent();
        if (prb_petItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PetItem", MiracleEnumType.TargetType.PET, typeof(GameObject), asset =>
            {
                prb_petItem = asset as GameObject;
                ShowPetItemList();
            });
        }
        else
        {
            ShowPetItemList();
        }
    }

    public void InitComponent()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // Every lookup below uses a fixed child path or child index. If a node in the prefab is
        // renamed or moved, FindChild returns null and the chained .gameObject or GetComponent
        // call throws. Main-panel widgets are resolved first, then those of the refine sub-view.
        Transform root = transform;
        parentBtnRefine = root.FindChild("UI_ResetBG/UI_ResetBtn").gameObject;
        power = root.FindChild("Property/UI_PowerLineBG/Label").GetComponent<UILabel>();
        powerBg = root.FindChild("Property/UI_PowerLineBG/Sprite").GetComponent<UISprite>();
        powerBgCur = root.FindChild("Property/UI_PowerLineBG/Sprite/Deco").GetComponent<UISprite>();
        powerAttr = root.FindChild("Property/Label_Power/Label").GetComponent<UILabel>();
        agility = root.FindChild("Property/UI_AgilityLineBG/Label").GetComponent<UILabel>();
        agilityBg = root.FindChild("Property/UI_AgilityLineBG/Sprite").GetComponent<UISprite>();
        agilityBgCur = root.FindChild("Property/UI_AgilityLineBG/Sprite/Deco").GetComponent<UISprite>();
        agilityAttr = root.FindChild("Property/Label_Agility/Label").GetComponent<UILabel>();
        physic = root.FindChild("Property/UI_PhysicalLineBG/Label").GetComponent<UILabel>();
        phyBg = root.FindChild("Property/UI_PhysicalLineBG/Sprite").GetComponent<UISprite>();
        phyBgCur = root.FindChild("Property/UI_PhysicalLineBG/Sprite/Deco").GetComponent<UISprite>();
        phyAttr = root.FindChild("Property/Label_Physical/Label").GetComponent<UILabel>();
        spr_phyAttr = root.FindChild("Property/Label_Physical/Sprite").GetComponent<UISprite>();
        spr_powerAttr = root.FindChild("Property/Label_Power/Sprite").GetComponent<UISprite>();
        spr_agilityAttr = root.FindChild("Property/Label_Agility/Sprite").GetComponent<UISprite>();
        spr_inteAttr = root.FindChild("Property/Label_Intelligence/Sprite").GetComponent<UISprite>();
        inteligence = root.FindChild("Property/UI_IntelligenceLineBG/Label").GetComponent<UILabel>();
        initeBg = root.FindChild("Property/UI_IntelligenceLineBG/Sprite").GetComponent<UISprite>();
        initeBgCur = root.FindChild("Property/UI_IntelligenceLineBG/Sprite/Deco").GetComponent<UISprite>();
        inteAttr = root.FindChild("Property/Label_Intelligence/Label").GetComponent<UILabel>();
        skillGrid = root.FindChild("SkillAttr/scrollview/Grid").gameObject;
        for (int i = 0; i < 4; i++)
        {
            // Slots are named UI_SkillIconFrame01 to 04. The refresh methods later overwrite these
            // GameObject names with skill ids, and OnSkillIconTip parses the name back, so the
            // name carries the slot's data.
            UISkillIconList.Add(root.FindChild("SkillAttr/scrollview/Grid/UI_SkillIconFrame0" + (i + 1)));
            UIEventListener.Get(UISkillIconList[i].gameObject).onClick = OnSkillIconTip;
        }
        SaveView111 = root.Find("SAVEQualification").gameObject;
        btn_close = SaveView111.transform.FindChild("BG/Btn_Closed").gameObject;
        btn_Save = SaveView111.transform.FindChild("Btn_Save").gameObject;
        btn_Reset = SaveView111.transform.FindChild("Btn_Reset").gameObject;
        petQuality1 = SaveView111.transform.FindChild("UI_PetQualifition01").GetComponent<UISprite>();
        startRoot = SaveView111.transform.FindChild("UI_GrowUPBG01").gameObject;
        for (int i = 1; i <= 5; i++)
        {
            SaveViewStars.Add(startRoot.transform.FindChild("UI_Star0" + i.ToString()).gameObject);
        }
        UI_ResetBg = SaveView111.transform.FindChild("UI_ResetBG").gameObject;
        // These two widgets are reached by index. Child 0 of UI_ResetBg holds the item icon as its
        // child 0 and the quality frame as its child 1. Start wires that same child 0 as the click
        // target for OnItemClick.
        qualitySprite = UI_ResetBg.transform.GetChild(0).GetChild(1).GetComponent<UISprite>();
        needItem = UI_ResetBg.transform.FindChild("Num_Item").GetComponent<UILabel>();
        itemName = UI_ResetBg.transform.FindChild("Item_Name").GetComponent<UILabel>();
        iconRelifeStone = UI_ResetBg.transform.GetChild(0).GetChild(0).gameObject.GetComponent<UISprite>();
        lab_score = SaveView111.transform.FindChild("Lab01/Num_Score").GetComponent<UILabel>();
        lab_power = SaveView111.transform.FindChild("Lab01/Num_Power").GetComponent<UILabel>();
        lab_agility = SaveView111.transform.FindChild("Lab01/Num_Agility").GetComponent<UILabel>();
        lab_phy = SaveView111.transform.FindChild("Lab01/Num_Physical").GetComponent<UILabel>();
        lab_inte = SaveView111.transform.FindChild("Lab01/Num_Intelligence").GetComponent<UILabel>();
        phyLine = SaveView111.transform.FindChild("Lab01/UI_PhysicalLineBG/Sprite").GetComponent<UISprite>();
        conLine = SaveView111.transform.FindChild("Lab01/UI_PowerLineBG/Sprite").GetComponent<UISprite>();
        dexLine = SaveView111.transform.FindChild("Lab01/UI_AgilityLineBG/Sprite").GetComponent<UISprite>();
        inteLine = SaveView111.transform.FindChild("Lab01/UI_IntelligenceLineBG/Sprite").GetComponent<UISprite>();
        for (int i = 0; i < 4; i++)
        {
            UISkillIconListLeft.Add(SaveView111.transform.FindChild("BG/SkillAttr01/scrollview/Grid/UI_SkillIconFrame0" + (i + 1).ToString()));
            UIEventListener.Get(UISkillIconListLeft[i].gameObject).onClick = OnRefineSkillIconTip;
        }
        // startRoot is reused: it first points at the left star row UI_GrowUPBG01, then at the
        // right row UI_GrowUPBG02, and keeps that last value after init.
        startRoot = SaveView111.transform.FindChild("UI_GrowUPBG02").gameObject;
        for (int i = 1; i <= 5; i++)
        {
            SaveViewRightStars.Add(startRoot.transform.FindChild("UI_Star0" + i.ToString()).gameObject);
        }
        lab2_score = SaveView111.transform.FindChild("Lab02/Num_Score").GetComponent<UILabel>();
        lab2_addScore = SaveView111.transform.FindChild("Lab02/AddNum_Score").GetComponent<UILabel>();
        lab2_power = SaveView111.transform.FindChild("Lab02/Num_Power").GetComponent<UILabel>();
        lab2_addPower = SaveView111.transform.FindChild("Lab02/AddNum_Power").GetComponent<UILabel>();
        lab2_agility = SaveView111.transform.FindChild("Lab02/Num_Agility").GetComponent<UILabel>();
        lab2_addAgility = SaveView111.transform.FindChild("Lab02/AddNum_Agility").GetComponent<UILabel>();
        lab2_phy = SaveView111.transform.FindChild("Lab02/Num_Physical").GetComponent<UILabel>();
        lab2_addPhy = SaveView111.transform.FindChild("Lab02/AddNum_Physical").GetComponent<UILabel>();
        lab2_inte = SaveView111.transform.FindChild("Lab02/Num_Intelligence").GetComponent<UILabel>();
        lab2_addInte = SaveView111.transform.FindChild("Lab02/AddNum_Intelligence").GetComponent<UILabel>();
        phyLine02 = SaveView111.transform.FindChild("Lab02/UI_PhysicalLineBG/Sprite").GetComponent<UISprite>();
        powerLine02 = SaveView111.transform.FindChild("Lab02/UI_PowerLineBG/Sprite").GetComponent<UISprite>();
        agilityLine02 = SaveView111.transform.FindChild("Lab02/UI_AgilityLineBG/Sprite").GetComponent<UISprite>();
        inteLine02 = SaveView111.transform.FindChild("Lab02/UI_IntelligenceLineBG/Sprite").GetComponent<UISprite>();
        for (int i = 0; i < 4; i++)
        {
            UISkillIconListRight.Add(SaveView111.transform.FindChild("BG/SkillAttr02/scrollview/Grid/UI_SkillIconFrame0" + (i + 1).ToString()));
            UIEventListener.Get(UISkillIconListRight[i].gameObject).onClick = OnRefineSkillIconTip;
        }
        petQuality2 = SaveView111.transform.FindChild("UI_PetQualifition02").GetComponent<UISprite>();
        // Each delta label's first child is its arrow sprite. SetPetPropertyDelt switches the
        // sprite between the up and down arrow names and shows or hides the arrow object together
        // with its label.
        ScoreArrowSprite = lab2_addScore.transform.GetChild(0).gameObject.GetComponent<UISprite>();
        PowerArrowSprite = lab2_addPower.transform.GetChild(0).gameObject.GetComponent<UISprite>();
        AgilityArrowSprite = lab2_addAgility.transform.GetChild(0).gameObject.GetComponent<UISprite>();
        PhyArrowSprite = lab2_addPhy.transform.GetChild(0).gameObject.GetComponent<UISprite>();
        InteArrowSprite = lab2_addInte.transform.GetChild(0).gameObject.GetComponent<UISprite>();
        Grid = SaveView111.transform.FindChild("PetList/Scroll View/Grid");
        // Cleared before filling so that starObjs ends with exactly the five main-panel stars,
        // replacing whatever was set in the inspector.
        starObjs.Clear();
        for (int i = 0; i < 5; i++)
        {
            starObjs.Add(root.FindChild("UI_GrowUPBG/UI_Star0" + (i + 1).ToString()).gameObject);
        }
        UI_TipsArrowUP = SaveView111.transform.FindChild("PetList/UI_TipsArrowUP").gameObject;
        UI_TipsArrowDown = SaveView111.transform.FindChild("PetList/UI_TipsArrowDown").gameObject;
    }

    public void Start()
    {
        // Handlers are attached here rather than in InitComponent, so clicks only respond once
        // Start has run. The two static callbacks gain this instance's handlers here and lose them
        // in OnDestroy; without that removal, a destroyed panel would still be called.
        UIEventListener.Get(parentBtnRefine).onClick = OpenSaveView;

        UIEventListener.Get(btn_close).onClick = OnCloseClick;

        // A click on the sub-view's BG node goes to OnSaveBGClick, which closes any open item tip.
        UIEventListener.Get(SaveView111.transform.Find("BG").gameObject).onClick = OnSaveBGClick;

        UIEventListener.Get(btn_Reset).onClick = OnResetClick;

        UIEventListener.Get(btn_Save).onClick = OnSaveClick;
        UIEventListener.Get(UI_ResetBg.transform.GetChild(0).gameObject).onClick = this.OnItemClick;
        OnStepUpCallback += this.UpdatePetStep;
        OnResetStoneGetCallBack += OnResetStoneGet;
    }
    /// <summary>
    /// Maps an item color grade to a tint for the refine item's quality frame: 1 gives white, 2
    /// green and 4 the color (230/255, 0, 1). Any grade outside the cases returns the opaque black
    /// the variable starts with.
    /// </summary>
    public Color GetColor(int i)
    {
        Color resColor = new Color(0f, 0f, 0f, 1f);
        switch (i)
        {
            case 1:
                resColor = Color.white;
                break;
            case 2:
                resColor = Color.green;
                break;
            case 3:
                resColor = new Color(0f, 0f, 0f, 1f);
                break;
            case 4:
                resColor = new Color(230 / 255f, 0, 1f, 1);
                break;
        }
        return resColor;
    }
    /// <summary>
    /// Turns a potential color grade from 1 to 4 into the name of its quality sprite. Any other
    /// grade gives an empty name, which leaves the sprite without an image.
    /// </summary>
    public string GetQuality(uint color)
    {
        string resColor = "";
        switch (color)
        {
            case 1:
                
                resColor = "PetQualification_Common";
                break;
            case 2:
                resColor = "PetQualification_Excellent";
                break;
            case 3:
                resColor = "PetQualification_Myth";
                break;
            case 4:
                resColor = "PetQualification_Epic";
                break;
        }
        return resColor;
    }
    /// <summary>
    /// 初始设置天赋属性
    /// </summary>
    public void InitialData0()
    {
        // Fills the main panel straight from the main controller's selection. growRate is stored
        // scaled by 10000, so 9000 becomes 0.9 and GetStartNum gives three stars. These attribute
        // labels show the raw rates, without the step bonus and maximum that RefreshPetProperty
        // adds. When the refine view is open, it is also refreshed from selectRefinePetId.
        Proto.PetData petData = uiPet.GetCurrentSelectedPetData();
        //天赋颜色
        petQuality1.spriteName = GetQuality(petData.currPotential.color);
        //天赋星级
        float growRate_now = petData.currPotential.growRate * 0.0001f;
        int startNum = GetStartNum(growRate_now);
        // Enables the first startNum stars and disables the rest. GetStartNum returns 0 to 5, so
        // both loops stay inside the five-element list.
        for (int i = 0; i < startNum; i++)
        {
            starObjs[i].GetComponent<UISprite>().enabled = true;
        }
        for (int i = startNum; i < 5; i++)
        {
            starObjs[i].GetComponent<UISprite>().enabled = false;
        }
        //宠物属性
        power.text = petData.currPotential.streRate.ToString();
        agility.text = petData.currPotential.dextRate.ToString();
        physic.text = petData.currPotential.consRate.ToString();
        inteligence.text = petData.currPotential.inteRate.ToString();
        RefreshOriginSkillData0(petData);
        if (SaveView111.gameObject.activeInHierarchy)
        {
            RefreshSelectPetData();
        }

    }



    /// <summary>
    /// 初始保存时左侧面板软表格技能列表数据初始化
    /// </summary>
    public void InitialSaveLeftData()
    {
        // Rebuilds the refine view's left column for the main panel's selected pet: quality,
        // score, value/maximum labels and bars. Each step already reached adds its per-step bonus
        // to both the value and the maximum. With streRate 60, str 100, step 2 and stepAddSte {5,
        // 10}, strAdd is 15, the label reads "75/115" and the bar is 121 pixels wide.
        Proto.PetData petData = uiPet.GetCurrentSelectedPetData();
        PetInfo petInfo = null;
        petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
        petQuality1.spriteName = GetQuality(petData.currPotential.color);
        petQuality1.MarkAsChanged();
        lab_score.text = petData.power.ToString();
        int physAdd = 0;
        int dexAdd = 0;
        int strAdd = 0;
        int inteAdd = 0;
        // Sums the bonuses of steps 0 to step-1. Each stepAdd array in the pet table must have at
        // least step entries, or the index throws.
        for (int i = 0; i < petData.step; i++)
        {
            strAdd += petInfo.stepAddSte[i];
            dexAdd += petInfo.stepAddDext[i];
            physAdd += petInfo.stepAddCons[i];
            inteAdd += petInfo.stepAddInte[i];
        }
        lab_power.text = string.Format("{0}/{1}", petData.currPotential.streRate + strAdd, petInfo.str + strAdd);
        lab_agility.text = string.Format("{0}/{1}", petData.currPotential.dextRate + dexAdd, petInfo.dex + dexAdd);
        lab_phy.text = string.Format("{0}/{1}", petData.currPotential.consRate + physAdd, petInfo.phy + physAdd);
        lab_inte.text = string.Format("{0}/{1}", petData.currPotential.inteRate + inteAdd, petInfo.inte + inteAdd);
        // A zero raw rate hides the bar instead of drawing it at zero width. The test ignores the
        // step bonus, so a pet with rate 0 but a nonzero bonus still shows no bar.
        if (petData.currPotential.consRate == 0)
        {
            phyLine.enabled = false;
        }
        else
        {
            phyLine.enabled = true;
            phyLine.width = (int)((petData.currPotential.consRate + physAdd) * LineWidth / (petInfo.phy + physAdd));
            phyLine.MarkAsChanged();
        }
        if (petData.currPotential.streRate == 0)
        {
            conLine.enabled = false;
        }
        else
        {
            conLine.enabled = true;
            conLine.width = (int)((petData.currPotential.streRate + strAdd) * LineWidth / (petInfo.str + strAdd));
            conLine.MarkAsChanged();
        }
        if (petData.currPotential.dextRate == 0)
        {
            dexLine.enabled = false;
        }
        else
        {
            dexLine.enabled = true;
            dexLine.width = (int)((petData.currPotential.dextRate + dexAdd) * LineWidth / (petInfo.dex + dexAdd));
            dexLine.MarkAsChanged();
        }
        if (petData.currPotential.inteRate == 0)
        {
            inteLine.enabled = false;
        }
        else
        {
            inteLine.enabled = true;
            inteLine.width = (int)((petData.currPotential.inteRate + inteAdd) * LineWidth / (petInfo.inte + inteAdd));
            inteLine.MarkAsChanged();
        }
        // A null lastRefineData means no refine result is pending, so every label, bar, star and
        // arrow in the right column is blanked. Otherwise only the deltas are redrawn, through
        // SetPetPropertyDelt.
        if (lastRefineData == null)
        {
            petQuality2.gameObject.SetActive(false);
            ShowNewQualification(false);
            for (int i = 0; i < 5; i++)
            {
                SaveViewRightStars[i].GetComponent<UISprite>().enabled = false;
            }
            lab2_score.text = "";
            lab2_addScore.text = "";
            lab2_phy.text = "";
            lab2_addPhy.text = "";
            lab2_power.text = "";
            lab2_addPower.text = "";
            lab2_agility.text = "";
            lab2_addAgility.text = "";
            lab2_inte.text = "";
            lab2_addInte.text = "";
            phyLine02.enabled = false;
            powerLine02.enabled = false;
            agilityLine02.enabled = false;
            inteLine02.enabled = false;
            ScoreArrowSprite.enabled = false;
            PowerArrowSprite.enabled = false;
            AgilityArrowSprite.enabled = false;
            PhyArrowSprite.enabled = false;
            InteArrowSprite.enabled = false;
        }
        else
        {
            SetPetPropertyDelt(lastRefineData, petData);

        }

    }

    public void SetPetPropertyDelt(Proto.CmdPetRefinePetRes petData, Proto.PetData lastpetData)
    {
        // The first argument is the server refine result and the second is the pet's present data.
        // Each delta is refine minus current, cast to int: refine 70 against current 64 shows "6"
        // with the up arrow, and 61 against 64 shows "3" with the down arrow. Equal values hide
        // both the label and the arrow. The power difference is also stored in newRefineScore,
        // which decides whether saving or resetting asks for confirmation.
        InitComponent();
        if (petData == null)
        {
            DebugUtil.Log("petData is null");
            return;
        }
        int add = (int)(petData.refinePotential.streRate - lastpetData.currPotential.streRate);
        bool hasAdd = add == 0 ? false : true;

        lab2_addPower.text = add == 0 ? "" : Mathf.Abs(add).ToString(); ;
        PowerArrowSprite.spriteName = add < 0 ? "UI_EquipDownArrow" : "UI_EquipUpArrow";
        PowerArrowSprite.gameObject.SetActive(hasAdd);
        lab2_addPower.gameObject.SetActive(hasAdd);

        add = (int)(petData.refinePotential.dextRate - lastpetData.currPotential.dextRate);
        hasAdd = add == 0 ? false : true;
        lab2_addAgility.text = add == 0 ? "" : Mathf.Abs(add).ToString(); ;
        AgilityArrowSprite.spriteName = add < 0 ? "UI_EquipDownArrow" : "UI_EquipUpArrow";
        AgilityArrowSprite.gameObject.SetActive(hasAdd);
        lab2_addAgility.gameObject.SetActive(hasAdd);

        add = (int)(petData.refinePotential.consRate - lastpetData.currPotential.consRate);
        hasAdd = add == 0 ? false : true;
        lab2_addPhy.text = add == 0 ? "" : Mathf.Abs(add).ToString(); ;
        PhyArrowSprite.spriteName = add < 0 ? "UI_EquipDownArrow" : "UI_EquipUpArrow";
        PhyArrowSprite.gameObject.SetActive(hasAdd);
        lab2_addPhy.gameObject.SetActive(hasAdd);

        add = (int)(petData.refinePotential.inteRate - lastpetData.currPotential.inteRate);
        hasAdd = add == 0 ? false : true;
        lab2_addInte.text = add == 0 ? "" : Mathf.Abs(add).ToString();
        InteArrowSprite.spriteName = add < 0 ? "UI_EquipDownArrow" : "UI_EquipUpArrow";
        InteArrowSprite.gameObject.SetActive(hasAdd);
        lab2_addInte.gameObject.SetActive(hasAdd);

        // The clearing paths disable these sprite components, so they are re-enabled here. From
        // this point, an arrow's visibility depends only on the active state of its GameObject,
        // set above.
        ScoreArrowSprite.enabled=true;
        PowerArrowSprite.enabled = true;
        AgilityArrowSprite.enabled = true;
        PhyArrowSprite.enabled = true;
        InteArrowSprite.enabled = true;
        newRefineScore = (int)(petData.power - lastpetData.power);
        add = (int)(petData.power - lastpetData.power);
        hasAdd = Mathf.Abs(add) == 0 ? false : true;
        lab2_addScore.text = Mathf.Abs(add) == 0 ? "" : Mathf.Abs(add).ToString();
        ScoreArrowSprite.spriteName = add < 0 ? "UI_EquipDownArrow" : "UI_EquipUpArrow";
        ScoreArrowSprite.gameObject.SetActive(hasAdd);
        lab2_addScore.gameObject.SetActive(hasAdd);
        // The right quality sprite takes the refined color grade. Whether it is visible is decided
        // separately by ShowNewQualification.
        petQuality2.spriteName = GetQuality(petData.refinePotential.color);


    }

    /// <summary>
    /// Passing true activates the five delta labels and the right quality sprite; false deactivates
    /// them. When ResetArrowState is set, every arrow takes the up-arrow sprite and the right
    /// quality sprite falls back to PetQualification_Common. Inside that branch the ternaries
    /// always pick the up arrow.
    /// </summary>
    public void ShowNewQualification(bool hide, bool ResetArrowState = false)
    {
        lab2_addScore.gameObject.SetActive(hide);
        lab2_addPower.gameObject.SetActive(hide);
        lab2_addAgility.gameObject.SetActive(hide);
        lab2_addPhy.gameObject.SetActive(hide);
        lab2_addInte.gameObject.SetActive(hide);
        petQuality2.gameObject.SetActive(hide);
        if (ResetArrowState)
        {
            ScoreArrowSprite.spriteName = ResetArrowState ? "UI_EquipUpArrow" : "UI_EquipDownArrow";
            PowerArrowSprite.spriteName = ResetArrowState ? "UI_EquipUpArrow" : "UI_EquipDownArrow";
            AgilityArrowSprite.spriteName = ResetArrowState ? "UI_EquipUpArrow" : "UI_EquipDownArrow";
            PhyArrowSprite.spriteName = ResetArrowState ? "UI_EquipUpArrow" : "UI_EquipDownArrow";
            InteArrowSprite.spriteName = ResetArrowState ? "UI_EquipUpArrow" : "UI_EquipDownArrow";
            petQuality2.spriteName = "PetQualification_Common";
        }

    }

    public void OpenSaveView(GameObject go)
    {
        // A curSelectPetIndex past the end of petList means the chosen slot has no owned pet, so
        // the view stays closed and only a log line is written.
        if (MiracleUIPetControler.curSelectPetIndex >= Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
        {
            DebugUtil.Log("该宠物尚未激活");
            return;
        }

        // Five or more pets show both scroll hint arrows. Fewer pets hide them, because the whole
        // list then fits without scrolling.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count >= 5)
        {
            UI_TipsArrowUP.SetActive(true);
            UI_TipsArrowDown.SetActive(true);

        }
        else
        {
            UI_TipsArrowUP.SetActive(false);
            UI_TipsArrowDown.SetActive(false);
        }

        // The existing list is kept only if its infoIds match petList in both count and order. Any
        // difference destroys Grid's children and rebuilds the list, because later code addresses
        // petItemList and petList by the same index.
        if (petItemList.Count > 0)
        {
            //先判断顺序是否有变化
            bool isNew = false;
            List<int> idList = new List<int>();
            for (int i = 0; i < petItemList.Count; i++)
            {
                idList.Add(petItemList[i].petInfoid);
            }
            if (idList.Count != Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
            {
                Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid);
                ShowPetItemList();
            }
            else
            {
                for (int i = 0; i < idList.Count; i++)
                {
                    if (idList[i] != Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
                    {
                        isNew = true;
                    }
                }
                if (isNew)
                {
                    DebugUtil.Log("<color=red>组合顺序不同，列表需要刷新</color>");
                    Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid);
                    ShowPetItemList();
                }
                else
                {
                    DebugUtil.Log("<color=green>组合顺序完全相同</color>");
                }
            }

        }

        Proto.PetData petData = null;

        // On the first opening after a close, the pet comes from the main panel. Later openings
        // keep the pet picked in this view through selectRefinePetId, and OnCloseClick sets
        // isFirst back to true.
        if (isFirst)
        {
            petData = uiPet.GetCurrentSelectedPetData();
            isFirst = false;
        }
        else
        {
            petData = GetSelectPetPetdata();
        }

        RefreshLeftSkillData(petData);
        uint growRate = petData.currPotential.growRate;

        // A cached, non-null refine result for this pet becomes lastRefineData, and its growRate
        // replaces the current one for the left stars. The stars are drawn after
        // RefreshLeftSkillData, so this value overrides the one that method set.
        if (petRefineData.ContainsKey(petData.infoId) == true)
        {
            if (petRefineData[petData.infoId] !=null)
            {
                lastRefineData = petRefineData[petData.infoId];
                growRate = lastRefineData.refinePotential.growRate;
            }
            else
            {
                lastRefineData = null;
            }
        }
        else
        {
            lastRefineData = null;
        }
        // The view is activated before the columns are filled, so any later check of
        // activeInHierarchy during this call sees it as open.
        SaveView111.SetActive(true);
        float growRate_now = growRate * 0.0001f; 
        int startNum = GetStartNum(growRate_now);
        lastStarNum = startNum;
        for (int i = 0; i < startNum; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = true;
        }
        for (int i = startNum; i < 5; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = false;
        }
        PetInfo petinfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
        InitialSaveLeftData();
        if (lastRefineData != null)
        {
            ShowNewQualification(true);
        }
        else
        {
            ShowNewQualification(false);
        }
        RefreshRightAlreadyRefineData(lastRefineData);
        // Marks each list item as on battle, as assist (in the current fight group but not the
        // battle pet), or as neither. Index i is used for both petItemList and petList, which
        // holds because the list was built from petList in the same order.
        for (int i = 0; i < petItemList.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    petItemList[i].onBattleObj.SetActive(true);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(true);
                      }
            }
            else
            {
                petItemList[i].onBattleObj.SetActive(false);
                petItemList[i].spr_Assist.gameObject.SetActive(false);

            }
        }
        // Turns on the toggle of the pet being shown. Its onChange list carries
        // OnToggleChangeCallBack, so the columns can be redrawn once more for that pet.
        for (int i = 0; i < petItemList.Count; i++)
        {
            if (petData.infoId == petItemList[i].petInfoid)
            {
                petItemList[i].petItemToggle.value = true;
                break;
            }
        }

    }


    public void CreateStarParticle(int i, bool success = true)
    {
        // Loads the success or failure effect asynchronously and parents it under the first child
        // of star i, so i must be 0 to 4 and that star must have a child. Layer 5 is set on the
        // root and its direct children only. renderQueue 3500 is written to sharedMaterial, which
        // changes the material for every renderer that shares it. The instance is destroyed after
        // 1.25 seconds.
        String path = "Fx_UI_qianghuachenggong";
        if (!success)
        {
            path = "Fx_UI_qianghuashibai";
        }
        GameObject particle = null;
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_qianghua_zhuijia_jinglian/" + path, MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
        {
            particle = asset as GameObject;
            GameObject ga = (GameObject)GameObject.Instantiate(particle, Vector3.zero, Quaternion.identity);
            ga.transform.parent = SaveViewStars[i].transform.GetChild(0);
            ga.transform.localScale = Vector3.one;
            ga.transform.localPosition = Vector3.zero;
            ga.layer = 5;
            for (int j = 0; j < ga.transform.childCount; j++)
            {
                ga.transform.GetChild(j).gameObject.layer = 5;
            }
            Renderer[] renderers = ga.transform.GetComponentsInChildren<Renderer>();
            if (renderers != null && renderers.Length > 0)
                for (int j = 0; j < renderers.Length; j++)
                {
                    if (renderers[j].sharedMaterial != null)
                    {
                        renderers[j].sharedMaterial.renderQueue = 3500;
                    }
                }

            Destroy(ga, 1.25f);
        });
    }

    /// <summary>
    /// 点击升级道具
    /// </summary>
    public void OnItemClick(GameObject go)
    {
        // Opens the item-need box for item 2010 from the item table, and does nothing if the table
        // has no such row. The callback passed in does nothing.
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(2010);
        if (info != null)
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIPet, delegate { return; }, true);
    }
    public void CloseItemInfo(GameObject go)
    {
        // Closes the item tip only when the UI manager reports it active, so calling this with
        // nothing open has no effect.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo iteminfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            iteminfo.Close(null);
        }

    }
    /// <summary>
    /// 关闭保存
    /// </summary>
    public void OnCloseClick(GameObject go)
    {
        // Closing hides the sub-view and puts the item tip panel back on render queue 4000 in
        // StartAt mode. It also sets isFirst, so the next opening starts from the main panel's
        // selection again.
        CloseItemInfo(null);
        SaveView111.SetActive(false);
        //保存界面的tip层级恢复
        var itemInfoUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (itemInfoUI != null)
        {
            itemInfoUI.GetComponent<UIPanel>().startingRenderQueue = 4000;
            itemInfoUI.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        }
        isFirst = true;
    }
    /// <summary>
    /// A click on the sub-view background closes an open item tip. Before closing, its render queue
    /// is restored to the same 4000 StartAt setting used when the view closes.
    /// </summary>
    public void OnSaveBGClick(GameObject go)
    {
        //保存界面的tip层级恢复
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            var itemInfoUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (itemInfoUI != null)
            {
                itemInfoUI.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                itemInfoUI.GetComponent<UIPanel>().startingRenderQueue = 4000;
                itemInfoUI.Close(null);
            }
        }
    }


    public void OnSaveClick(GameObject go)
    {
        // Saving needs a pending refine result. A power change of zero or more saves at once; a
        // loss first shows confirmation text 835 and saves only on accept. The immediate path sets
        // the pet's cache entry to null but keeps the key, while the confirmed path also removes
        // it. Either way, later lookups treat the pet as having nothing pending.
        if (lastRefineData == null)
        {
            DebugUtil.Log("No Pet RefineData!!!");
            return;
        }
        if (lastRefineData != null)
        {
            if (newRefineScore >= 0)
            {
                SendSaveCmd();
                ShowNewQualification(false);
                petRefineData[selectRefinePetId] = null;
            }
            else if (newRefineScore < 0)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIBlackCover, Vector3.zero, (MiracleConfirmBox confirm) =>
                {
                    string contentStr = Singleton<MiracleLanguageManager>.Instance.GetText(835);
                    confirm.ShowBox(contentStr, delegate ()
                    {
                        SendSaveCmd();
                        ShowNewQualification(false);
                        petRefineData[selectRefinePetId] = null;

                        petRefineData.Remove(selectRefinePetId);
                    }, delegate () { return; }, false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true);
                });
            }
        }
    }

    public void SendSaveCmd()
    {
        // The right-hand star count becomes the current one, and the local savePotential points at
        // currPotential. The apply request goes out for selectRefinePetId. lastRefineData and
        // newRefineScore are then cleared, so a second click finds nothing to save; the view stays
        // open.
        lastStarNum = newStarNum;
        Proto.PetData selectPet = GetSelectPetPetdata();
        if (selectPet != null)
        {
            selectPet.savePotential = selectPet.currPotential;
        }
        ApplyRefineCmd(selectRefinePetId);
        lastRefineData = null;
        SaveView111.SetActive(true);
        newRefineScore = 0;
    }

    public void OnResetClick(GameObject go)
    {
        OnClickResetBtn(go);
    }
    public void SetSaveData()
    {
        // Redraws only the left stars from the main panel's pet and records that count in
        // lastStarNum. Returns early when the main panel has no pet.
        Proto.PetData petData = uiPet.GetCurrentSelectedPetData();
        if (petData == null) return;
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
        float growRate_now = petData.currPotential.growRate * 0.0001f;
        int startNum = GetStartNum(growRate_now);
        lastStarNum = startNum;
        for (int i = 0; i < startNum; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = true;
        }
        for (int i = startNum; i < 5; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = false;
        }
        Proto.PetPotential savePotential = petData.savePotential;
    }

    //计算当前星级
    private int GetStartNum(float growRate_now)
    {
        // Star count from growRate / 10000. Each level is a window of ±0.01 around 0.80, 0.85,
        // 0.90, 0.95 and 1.00, giving 1 to 5 stars, and the windows never overlap because they sit
        // 0.05 apart. Any other value gives 0 stars: 8700 becomes 0.87, which is 0.02 from 0.85.
        int result = 0;
        if (Mathf.Abs(growRate_now - 0.80f) < 0.010f)
        {
            result = 1;
        }
        else if (Mathf.Abs(growRate_now - 0.85f) < 0.010f)
        {
            result = 2;
        }
        else if (Mathf.Abs(growRate_now - 0.90f) < 0.010f)
        {
            result = 3;
        }
        else if (Mathf.Abs(growRate_now - 0.95f) < 0.010f)
        {
            result = 4;
        }
        else if (Mathf.Abs(growRate_now - 1.00f) < 0.010f)
        {
            result = 5;
        }
        return result;
        
    }
    /// <summary>
    /// 刷新左侧面板数据
    /// </summary>
    public void RefreshPetProperty()
    {
        // Uses the pet chosen in the refine view when one is set, but the main panel's selection
        // overrides it whenever the sub-view is hidden. With no pet it returns before touching any
        // widget. Labels show value/maximum with step bonuses, bars use the LineWidth formula, and
        // a zero raw rate hides its bar.
        Proto.PetData petPotentialData = null;
        if (selectRefinePetId != 999)
        {
            petPotentialData = GetSelectPetPetdata();
        }
        if (!SaveView111.gameObject.activeInHierarchy)
        {
            petPotentialData = uiPet.GetCurrentSelectedPetData();
        }
        if (petPotentialData == null)
        {
            return;
        }
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petPotentialData.infoId);
        InitComponent();

        petQuality1.spriteName = GetQuality(petPotentialData.currPotential.color);

        //天性星级
        float growRate_now = petPotentialData.currPotential.growRate * 0.0001f;
        int startNum = GetStartNum(growRate_now);
        for (int i = 0; i < startNum; i++)
        {
            starObjs[i].GetComponent<UISprite>().enabled = true;
        }
        for (int i = startNum; i < 5; i++)
        {
            starObjs[i].GetComponent<UISprite>().enabled = false;
        }

        //素质
        int physAdd = 0;
        int dexAdd = 0;
        int strAdd = 0;
        int inteAdd = 0;
        for (int i = 0; i < petPotentialData.step; i++)
        {
            strAdd += petInfo.stepAddSte[i];
            physAdd += petInfo.stepAddCons[i];
            dexAdd += petInfo.stepAddDext[i];
            inteAdd += petInfo.stepAddInte[i];
        }
        power.text = string.Format("{0}/{1}", petPotentialData.currPotential.streRate + strAdd, petInfo.str + strAdd);
        agility.text = string.Format("{0}/{1}", petPotentialData.currPotential.dextRate + dexAdd, petInfo.dex + dexAdd);
        physic.text = string.Format("{0}/{1}", petPotentialData.currPotential.consRate + physAdd, petInfo.phy + physAdd);
        inteligence.text = string.Format("{0}/{1}", petPotentialData.currPotential.inteRate + inteAdd, petInfo.inte + inteAdd);

        if (petPotentialData.currPotential.streRate == 0)
        {
            powerBg.enabled = false;
        }
        else
        {
            powerBg.enabled = true;
            powerBg.width = (int)((petPotentialData.currPotential.streRate + strAdd) * LineWidth / (petInfo.str + strAdd));
            powerBg.MarkAsChanged();
        }
        if (petPotentialData.currPotential.dextRate == 0)
        {
            agilityBg.enabled = false;
        }
        else
        {
            agilityBg.enabled = true;
            agilityBg.width = (int)((petPotentialData.currPotential.dextRate + dexAdd) * LineWidth / (petInfo.dex + dexAdd));
            agilityBg.MarkAsChanged();
        }
        
        if (petPotentialData.currPotential.consRate == 0)
        {
            phyBg.enabled = false;
        }
        else
        {
            phyBg.enabled = true;
            phyBg.width = (int)((petPotentialData.currPotential.consRate + physAdd) * LineWidth / (petInfo.phy + physAdd));
            phyBg.MarkAsChanged();
        }

        if (petPotentialData.currPotential.inteRate == 0)
        {
            initeBg.enabled = false;
        }
        else
        {
            initeBg.enabled = true;
            initeBg.width = (int)((petPotentialData.currPotential.inteRate + inteAdd) * LineWidth / (petInfo.inte + inteAdd));
            initeBg.MarkAsChanged();
        }
        //主属性
        SetPetMainAttr(petInfo);
        //天赋技能
        RefreshOriginSkillData0(petPotentialData);
        //修炼
        if (SaveView111.gameObject.activeInHierarchy)
        {
            RefreshSelectPetData();
        }
    }

    public void SetPetMainAttr(PetInfo petInfo)
    {
        // mainAttrType 1 to 4 marks power, agility, physical or intelligence with Pet_Aptitude2
        // and gives the other three Pet_Aptitude1. Any other type leaves all four sprites
        // unchanged.
        switch (petInfo.mainAttrType)
        {
            case 1: spr_phyAttr.spriteName = "Pet_Aptitude1";
                spr_powerAttr.spriteName = "Pet_Aptitude2"; spr_agilityAttr.spriteName = "Pet_Aptitude1";
                spr_inteAttr.spriteName = "Pet_Aptitude1";
                break;
            case 2: spr_phyAttr.spriteName = "Pet_Aptitude1";
                spr_powerAttr.spriteName = "Pet_Aptitude1"; spr_agilityAttr.spriteName = "Pet_Aptitude2";
                spr_inteAttr.spriteName = "Pet_Aptitude1";
                break;
            case 3: spr_phyAttr.spriteName = "Pet_Aptitude2";
                spr_powerAttr.spriteName = "Pet_Aptitude1"; spr_agilityAttr.spriteName = "Pet_Aptitude1";
                spr_inteAttr.spriteName = "Pet_Aptitude1";
                break;
            case 4: spr_phyAttr.spriteName = "Pet_Aptitude1";
                spr_powerAttr.spriteName = "Pet_Aptitude1"; spr_agilityAttr.spriteName = "Pet_Aptitude1";
                spr_inteAttr.spriteName = "Pet_Aptitude2";
                break;
        }
    }



    #region 刷新软表格
    /// <summary>
    /// 刷新左侧面板软表格数据
    /// </summary>
    public void RefreshOriginSkillData0(Proto.PetData petData)
    {
        // Fills the main panel's skill slots. A zero entry in currPotential.skills means the slot
        // is not learned: it is hidden when the pet table has no skill at that index, and
        // otherwise the table's skill is shown greyed with a locked label. A nonzero entry is
        // drawn from the normal atlas. Icons come from the active-skill table first and the
        // passive table second, and a passive skill's skillType 1 or 2 picks its caption.
        InitComponent();
        Dictionary<int, PetSkillInfo> petSkillInfoDic = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> passiveSkillInfoDic = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
        int count = 0;
        for (int i = 0; i < petData.currPotential.skills.Count; i++)
        {
            if (petData.currPotential.skills[i] == 0)
            {
                //学习技能id为0
                if (petInfo.skill[i] == 0)
                {
                    UISkillIconList[i].gameObject.SetActive(false);
                }
                else
                {
                    // count tallies the visible slots and is used below to centre the grid.
                    count++;
                    UISkillIconList[i].gameObject.SetActive(true);
                    var sprite = UISkillIconList[i].GetChild(0).GetComponent<UISprite>();
                    sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
                    var lockLabel = UISkillIconList[i].GetChild(1).GetComponent<UILabel>();
                    lockLabel.gameObject.SetActive(true);
                    lockLabel.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;//"【[00ffff][未开启][-]】"
                    lockLabel.MarkAsChanged();
                    var frameLabel = UISkillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>();
                    if (petSkillInfoDic.ContainsKey((int)petInfo.skill[i]))
                    {
                        UISkillIconList[i].name = petInfo.skill[i].ToString();
                        sprite.GetComponent<UISprite>().enabled = true;
                        sprite.GetComponent<UISprite>().spriteName = petSkillInfoDic[petInfo.skill[i]].skillIcon;
                        frameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                    }
                    else if (passiveSkillInfoDic.ContainsKey((int)petInfo.skill[i]))
                    {
                        UISkillIconList[i].name = petInfo.skill[i].ToString();
                        sprite.enabled = true;
                        sprite.spriteName = passiveSkillInfoDic[petInfo.skill[i]].skillIcon;
                        if (passiveSkillInfoDic[petInfo.skill[i]].skillType == 1)
                        {
                            frameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                        }
                        else if (passiveSkillInfoDic[petInfo.skill[i]].skillType == 2)
                        {
                            frameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;//"协战"
                        }
                    }
                    else
                    {
                        DebugUtil.Log("skillId not exists petInfo or petPassiveinfo");
                        UISkillIconList[i].name = "0";
                        sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.GetComponent<UISprite>().atlas);
                    }
                    sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
                    sprite.MarkAsChanged();
                    sprite.MakePixelPerfect();
                }

            }
            else
            {
                //已学会
                count++;
                UISkillIconList[i].gameObject.SetActive(true);
                var sprite = UISkillIconList[i].GetChild(0).GetComponent<UISprite>();
                var lockLabel = UISkillIconList[i].GetChild(1).GetComponent<UILabel>();
                sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite.atlas);
                lockLabel.gameObject.SetActive(false);
                lockLabel.MarkAsChanged();
                if (petSkillInfoDic.ContainsKey((int)petData.currPotential.skills[i]))
                {
                    UISkillIconList[i].name = petData.currPotential.skills[i].ToString();
                    sprite.enabled = true;
                    sprite.spriteName = petSkillInfoDic[(int)petData.currPotential.skills[i]].skillIcon;
                    UISkillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                }
                else
                {
                    UISkillIconList[i].name = petData.currPotential.skills[i].ToString();
                    sprite.enabled = true;
                    // A learned id must exist in one of the two tables; this passive lookup uses
                    // the dictionary indexer, which throws KeyNotFoundException for an unknown id.
                    sprite.spriteName = passiveSkillInfoDic[(int)petData.currPotential.skills[i]].skillIcon;
                    if (passiveSkillInfoDic[(int)petData.currPotential.skills[i]].skillType == 1)
                    {
                        UISkillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                    }
                    else if (passiveSkillInfoDic[(int)petData.currPotential.skills[i]].skillType == 2)
                    {
                        UISkillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;//"协战"
                    }
                    else
                    {
                        DebugUtil.Log("技能类型表格数据错误：既不是出战也不是协战技能");
                    }

                }
                sprite.MarkAsChanged();
                sprite.MakePixelPerfect();
            }
            // Shifts the grid 47 pixels right for each slot not shown, keeping the visible icons
            // centred; three visible slots give an offset of 47. The offset is set on every pass,
            // so the value after the last slot is the one that stays.
            skillGrid.transform.localPosition = new Vector3((4 - count) * 47, 0, 0);
        }
    }
    #endregion
    #region 显示petItem列表
    public void ShowPetItemList()
    {
        // Only the list is cleared, not Grid's children. Callers that rebuild, such as
        // OpenSaveView, destroy the old items first.
        petItemList.Clear();
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            // Creates one item per owned pet, named after its infoId. petItemList[i] refers to
            // this petItem only while every AddChild succeeds; a skipped item would shift the
            // indexes used below.
            GameObject gameObj = NGUITools.AddChild(Grid.gameObject, prb_petItem);
            if (gameObj != null)
            {
                MiracleUIPetItem petItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetItem>(gameObj);
                petItem.gameObject.name = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId.ToString();
                petItem.InitCompnent();
                // Toggle group 11 makes the items mutually exclusive, so turning one on turns the
                // previous one off.
                petItem.GetComponent<UIToggle>().group=11;
                petItem.SetPetListItem(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i]);
                petItemList.Add(petItem);
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        petItemList[i].onBattleObj.SetActive(true);
                        petItemList[i].spr_Assist.gameObject.SetActive(false);
                    }
                    else
                    {
                        petItemList[i].onBattleObj.SetActive(false);
                        petItemList[i].spr_Assist.gameObject.SetActive(true); 
                    }
                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }
                if (petItem != null)
                {
                    // EventDelegate binds OnToggleChangeCallBack by method name, with the item's
                    // name (the pet infoId as text) as its single argument. Renaming that method
                    // breaks the binding without a compile error.
                    EventDelegate del = new EventDelegate(this, "OnToggleChangeCallBack");
                    del.parameters[0] = new EventDelegate.Parameter(gameObj.transform.name);
                    petItem.petItemToggle.onChange.Add(del);
                }
                // Step 0 clears the star sprite, and steps 1 to 5 pick Mounts_Star01 to
                // Mounts_Star05. Any other step leaves the sprite as the prefab set it.
                switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].step)
                {
                    case 0: petItemList[i].SpriteStars.spriteName = ""; break;
                    case 1: petItemList[i].SpriteStars.spriteName = "Mounts_Star01"; break;
                    case 2: petItemList[i].SpriteStars.spriteName = "Mounts_Star02"; break;
                    case 3: petItemList[i].SpriteStars.spriteName = "Mounts_Star03"; break;
                    case 4: petItemList[i].SpriteStars.spriteName = "Mounts_Star04"; break;
                    case 5: petItemList[i].SpriteStars.spriteName = "Mounts_Star05"; break;
                    default: break;
                }

            }
        }
        // The view's selection starts as the main panel's pet. Repositioning the grid lays out the
        // items just added.
        selectRefinePetId = uiPet.GetCurrentSelectedPetData().infoId;
        Grid.GetComponent<UIGrid>().Reposition();
    }

    #endregion

    /// <summary>
    /// 更改宠物列表顺序会触发上方的资质 技能 修炼 数据插入 包括左侧和右侧的面板
    /// </summary>
    /// <param name="petData"></param>
    public void RefreshQualityData(Proto.PetData petData)
    {
        // Redraws the left column for the given pet and the right column from whatever
        // lastRefineData holds. OnToggleChangeCallBack and UpdateAddScore call
        // RefreshLeftSkillData first, which loads lastRefineData for this same pet. Ends by
        // updating the refine item cost label.
        Proto.PetData pet = petData;
        PetInfo petInfo = null;
        petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)pet.infoId);
        petQuality1.spriteName = GetQuality(pet.currPotential.color);
        petQuality1.MarkAsChanged();
        lab_score.text = pet.power.ToString();
        int physAdd = 0; int dexAdd = 0; int strAdd = 0; int inteAdd = 0;
        for (int i = 0; i < pet.step; i++)
        {
            strAdd += petInfo.stepAddSte[i];
            dexAdd += petInfo.stepAddDext[i];
            physAdd += petInfo.stepAddCons[i];
            inteAdd += petInfo.stepAddInte[i];
        }

        lab_power.text = string.Format("{0}/{1}", pet.currPotential.streRate + strAdd, petInfo.str + strAdd);
        lab_agility.text = string.Format("{0}/{1}", pet.currPotential.dextRate + dexAdd, petInfo.dex + dexAdd);
        lab_phy.text = string.Format("{0}/{1}", pet.currPotential.consRate + physAdd, petInfo.phy + physAdd);
        lab_inte.text = string.Format("{0}/{1}", pet.currPotential.inteRate + inteAdd, petInfo.inte + inteAdd);
        if (pet.currPotential.consRate == 0)
        {
            phyLine.enabled = false;
        }
        else
        {
            phyLine.enabled = true;
            phyLine.width = (int)((pet.currPotential.consRate + physAdd) * LineWidth / (petInfo.phy + physAdd));
            phyLine.MarkAsChanged();
        }
        if (pet.currPotential.streRate == 0)
        {
            conLine.enabled = false;
        }
        else
        {
            conLine.enabled = true;
            conLine.width = (int)((pet.currPotential.streRate + strAdd) * LineWidth / (petInfo.str + strAdd));
            conLine.MarkAsChanged();
        }
        if (pet.currPotential.dextRate == 0)
        {
            dexLine.enabled = false;
        }
        else
        {
            dexLine.enabled = true;
            dexLine.width = (int)((pet.currPotential.dextRate + dexAdd) * LineWidth / (petInfo.dex + dexAdd));
            dexLine.MarkAsChanged();
        }
        if (pet.currPotential.inteRate == 0)
        {
            inteLine.enabled = false;
        }
        else
        {
            inteLine.enabled = true;
            inteLine.width = (int)((pet.currPotential.inteRate + inteAdd) * LineWidth / (petInfo.inte + inteAdd));
            inteLine.MarkAsChanged();
        }
        phyLine.MakePixelPerfect();
        conLine.MakePixelPerfect();
        dexLine.MakePixelPerfect();
        inteLine.MakePixelPerfect();
        if (lastRefineData == null)
        {
            petQuality2.gameObject.SetActive(false);
            ShowNewQualification(false);
            for (int i = 0; i < 5; i++)
            {
                SaveViewRightStars[i].GetComponent<UISprite>().enabled = false;
            }
            lab2_score.text = "";
            lab2_addScore.text = "";
            lab2_phy.text = "";
            lab2_addPhy.text = "";
            lab2_power.text = "";
            lab2_addPower.text = "";
            lab2_agility.text = "";
            lab2_addAgility.text = "";
            lab2_inte.text = "";
            lab2_addInte.text = "";
            phyLine02.enabled = false;
            powerLine02.enabled = false;
            agilityLine02.enabled = false;
            inteLine02.enabled = false;
            ScoreArrowSprite.enabled = false;
            PowerArrowSprite.enabled = false;
            AgilityArrowSprite.enabled = false;
            PhyArrowSprite.enabled = false;
            InteArrowSprite.enabled = false;

        }
        else
        {
            SetPetPropertyDelt(lastRefineData, pet);
        }
        SetNeedItemNum(petInfo, needItem);
    }
    /// <summary>
    /// ToggleChane
    /// </summary>
    /// <param name="index"></param>
    public void OnToggleChangeCallBack(string index)
    {
        // UIToggle.current is the toggle raising the event, and only the one being switched on
        // acts, so the previous item switching off in group 11 is ignored. index is the item's
        // name, a pet infoId, so int.Parse succeeds. selectRefinePetId is updated before the
        // search, so an id not in petList changes the selection but not the columns.
        if (UIToggle.current.value)
        {
            int id = int.Parse(index);
            selectRefinePetId = (uint)id;
            Proto.PetData petData = null;
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (id == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
                {
                    petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
                    break;
                }
            }
            if (petData == null)
            {
                return;
            }
            DebugUtil.Log("select:" + selectRefinePetId);
            RefreshLeftSkillData(petData);
            RefreshQualityData(petData);
        }
    }
    public Proto.PetData GetSelectPetPetdata()
    {
        // Linear search of petList for selectRefinePetId; returns null when no owned pet has that
        // id.
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            if (selectRefinePetId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
            {
                return Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
            }
        }
        return null;
    }

    public void RefreshLeftSkillData(Proto.PetData petData)
    {
        // Draws the refine view's left column (quality, stars, skills, labels) for petData. It
        // then loads this pet's cached refine result into lastRefineData and redraws or clears the
        // right column. Because it rewrites the shared lastRefineData, switching pets never shows
        // another pet's result. It also refreshes the item cost.
        DebugUtil.Log("<color=red>petData.currPotential.color:</color>" + petData.currPotential.color);
        petQuality1.spriteName = GetQuality(petData.currPotential.color);
        petQuality1.MarkAsChanged();
        //天赋星级
        float growRate_now = petData.currPotential.growRate * 0.0001f;
        int startNum = GetStartNum(growRate_now);
        // lastStarNum tracks the left star count drawn here.
        lastStarNum = startNum;
        for (int i = 0; i < startNum; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = true;
        }
        for (int i = startNum; i < 5; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = false;
        }

        Dictionary<int, PetSkillInfo> petSkillInfoDic = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> passiveSkillInfoDic = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
        for (int i = 0; i < petData.currPotential.skills.Count; i++)
        {
            // Follows the same slot rules as RefreshOriginSkillData0. Locked slots are named with
            // the table's skill id, so the tip still opens for them; an id found in neither table
            // names the slot "0".
            if (petData.currPotential.skills[i] == 0)
            {
                if (petInfo.skill[i] == 0)
                {
                    DebugUtil.Log("skillinfo  id is zero");
                    UISkillIconListLeft[i].gameObject.SetActive(false);
                }
                else
                {
                    UISkillIconListLeft[i].gameObject.SetActive(true);
                    UISkillIconListLeft[i].name = petInfo.skill[i].ToString();
                    var sprite = UISkillIconListLeft[i].GetChild(0).GetComponent<UISprite>();
                    sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
                    var frameLabel = UISkillIconListLeft[i].GetChild(1).GetComponent<UILabel>();
                    var nameLabel = UISkillIconListLeft[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>();
                    if (petSkillInfoDic.ContainsKey((int)petInfo.skill[i]))
                    {
                        UISkillIconListLeft[i].name = petInfo.skill[i].ToString();
                        sprite.spriteName = petSkillInfoDic[(int)petInfo.skill[i]].skillIcon;
                        sprite.MarkAsChanged();
                        sprite.MakePixelPerfect();
                        nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                        nameLabel.MarkAsChanged();
                        frameLabel.gameObject.SetActive(true);
                        frameLabel.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;//"未解锁"
                        frameLabel.enabled = true;
                        frameLabel.MarkAsChanged();
                    }
                    else if (passiveSkillInfoDic.ContainsKey((int)petInfo.skill[i]))
                    {
                        sprite.spriteName = passiveSkillInfoDic[(int)petInfo.skill[i]].skillIcon;
                        sprite.MarkAsChanged();
                        sprite.MakePixelPerfect();
                        if (passiveSkillInfoDic[(int)petInfo.skill[i]].skillType == 1)
                        {
                            nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                        }
                        else if (passiveSkillInfoDic[(int)petInfo.skill[i]].skillType == 2)
                        {
                            nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;//"协战"
                        }
                        nameLabel.MarkAsChanged();
                        frameLabel.gameObject.SetActive(true);
                        frameLabel.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;//"未解锁"
                        frameLabel.enabled = true;
                        frameLabel.MarkAsChanged();
                    }
                    else
                    {
                        DebugUtil.Log("skillId not exists petInfo or petPassiveinfo");
                        UISkillIconListLeft[i].name = "0";
                        frameLabel.gameObject.SetActive(false);
                        nameLabel.text = "";
                        nameLabel.MarkAsChanged();
                    }

                }
            }
            else
            {
                DebugUtil.Log("洗练左侧：" + (int)petData.currPotential.skills[i]);
                UISkillIconListLeft[i].gameObject.SetActive(true);

                var sprite = UISkillIconListLeft[i].GetChild(0).GetComponent<UISprite>();
                var nameLabel = UISkillIconListLeft[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>();
                var frameLabel = UISkillIconListLeft[i].GetChild(1).GetComponent<UILabel>();
                frameLabel.text = "";
                frameLabel.MarkAsChanged();
                frameLabel.gameObject.SetActive(false);
                if (petSkillInfoDic.ContainsKey((int)petData.currPotential.skills[i]))
                {
                    UISkillIconListLeft[i].name = petData.currPotential.skills[i].ToString();
                    sprite.enabled = true;
                    sprite.spriteName = petSkillInfoDic[(int)petData.currPotential.skills[i]].skillIcon;
                    nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                }
                else
                {
                    UISkillIconListLeft[i].name = petData.currPotential.skills[i].ToString();
                    sprite.enabled = true;
                    sprite.spriteName = passiveSkillInfoDic[(int)petData.currPotential.skills[i]].skillIcon;
                    sprite.MarkAsChanged();
                    sprite.MakePixelPerfect();
                    if (passiveSkillInfoDic[(int)petData.currPotential.skills[i]].skillType == 1)
                    {
                        nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                    }
                    else if (passiveSkillInfoDic[(int)petData.currPotential.skills[i]].skillType == 2)
                    {
                        nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;//"协战"
                    }
                    else
                    {
                        DebugUtil.Log("技能类型表格数据错误：既不是出战也不是协战技能");
                    }
                }
                // Learned slots are switched back to the normal atlas, because a slot greyed for
                // an earlier pet keeps that atlas otherwise.
                sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite.atlas);
                frameLabel.gameObject.SetActive(false);
                frameLabel.text = "";
            }
        }
        petQuality1.spriteName = GetQuality(petData.currPotential.color);
        lab_score.text = petData.power.ToString();
        int physAdd = 0; int dexAdd = 0; int strAdd = 0; int inteAdd = 0;
        for (int i = 0; i < petData.step; i++)
        {
            dexAdd += petInfo.stepAddDext[i];
            physAdd += petInfo.stepAddCons[i];
            inteAdd += petInfo.stepAddInte[i];
            strAdd += petInfo.stepAddSte[i];
        }
        lab_power.text = string.Format("{0}/{1}", petData.currPotential.streRate + strAdd, petInfo.str + strAdd);
        lab_agility.text = string.Format("{0}/{1}", petData.currPotential.dextRate + dexAdd, petInfo.dex + dexAdd);
        lab_phy.text = string.Format("{0}/{1}", petData.currPotential.consRate + physAdd, petInfo.phy + physAdd);
        lab_inte.text = string.Format("{0}/{1}", petData.currPotential.inteRate + inteAdd, petInfo.inte + inteAdd);
        // A missing key and a null value both mean nothing is pending for this pet.
        if (petRefineData.ContainsKey(petData.infoId) == true)
        {
            if (petRefineData[petData.infoId] != null)
            {
                lastRefineData = petRefineData[petData.infoId];
            }
            else
            {
                lastRefineData = null;
            }
        }
        else
        {
            lastRefineData = null;
        }
        if (lastRefineData == null)
        {
            petQuality2.gameObject.SetActive(false);
            ShowNewQualification(false);
            RefreshRightSkillData();
        }
        else
        {
            RefreshRightAlreadyRefineData(lastRefineData);
            RefreshRightSkillData(lastRefineData);
        }

        if (petInfo != null)
        {
            SetNeedItemNum(petInfo, needItem);
        }

    }
    /// <summary>
    /// 刷新已选中宠物
    /// </summary> 
    public void RefreshSelectPetData()
    {
        // Finds the selected pet again, redraws the view for it and re-syncs the list toggles.
        // Returns without changes when the selection matches no owned pet.
        Proto.PetData petData = null;
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            if (selectRefinePetId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
            {
                UnityEngine.Debug.Log("selectRefinePetId:" + selectRefinePetId);
                petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
                break;
            }
        }
        if (petData == null)
        {
            return;
        }
        RefreshLeftSkillData(petData);
        
        ResetSelectState();
    }

    /// <summary>
    /// 保存页面宠物需要更新选中
    /// </summary>
    public void ResetSelectState()
    {
        // Turns on only the item whose petInfoid equals selectRefinePetId. Passing true as the
        // second argument lets each toggle notify its listeners, so OnToggleChangeCallBack runs
        // again for the item switched on.
        for (int i = 0; i < petItemList.Count; i++)
        {
            if (petItemList[i].petInfoid == selectRefinePetId)
            {
                petItemList[i].petItemToggle.Set(true, true);

            }
            else
            {
                petItemList[i].petItemToggle.Set(false, true);
            }
        }
    }

    /// <summary>
    /// 刷新右侧已经洗练的数据
    /// </summary>
    /// <param name="refineDate"></param>
    public void RefreshRightAlreadyRefineData(Proto.CmdPetRefinePetRes refineDate = null)
    {
        // With null, the right skill slots are emptied and named "0", which makes the tip handlers
        // hide the tip instead of opening it. With any non-null argument only its presence
        // matters: the data comes from petRefineData for selectRefinePetId, and deltas are drawn
        // against the selected pet. If that id has no entry, nothing changes.
        Dictionary<int, PetSkillInfo> petSkillInfoDic = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> passiveSkillInfoDic = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        if (refineDate == null)
        {
            for (int i = 0; i < UISkillIconListRight.Count; i++)
            {
                UISkillIconListRight[i].name = "0";
                UISkillIconListRight[i].GetChild(0).GetComponent<UISprite>().spriteName = "";
                UISkillIconListRight[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = "";
                UISkillIconListRight[i].GetChild(1).GetComponent<UILabel>().text = "";
                UISkillIconListRight[i].GetChild(1).GetComponent<UILabel>().MarkAsChanged();
            }
            return;
        }
        else
        {
            foreach (KeyValuePair<uint, Proto.CmdPetRefinePetRes> item in petRefineData)
            {
                if (selectRefinePetId == item.Key)
                {
                    lastRefineData = item.Value;
                    SetPetPropertyDelt(lastRefineData, GetSelectPetPetdata());
                    break;
                }
            }
        }

    }


    /// <summary>
    /// 刷新右侧面板软表格技能列表数据
    /// </summary>
    public void RefreshRightSkillData(Proto.CmdPetRefinePetRes res = null)
    {
        // Null blanks the right column's values, bars, stars and skill slots. Otherwise res.petId
        // must belong to an owned pet, because its step is read to add the same per-step bonuses
        // as the left column. The right star count is stored in newStarNum for the next save.
        if (res == null)
        {
            lab2_score.text = "";
            lab2_addScore.gameObject.SetActive(false);
            lab2_power.text = "";
            lab2_addPower.gameObject.SetActive(false);
            lab2_agility.text = "";
            lab2_addAgility.gameObject.SetActive(false);
            lab2_phy.text = "";
            lab2_addPhy.gameObject.SetActive(false);
            lab2_inte.text = "";
            lab2_addInte.gameObject.SetActive(false);
            powerLine02.enabled = false;
            agilityLine02.enabled = false;
            phyLine02.enabled = false;
            inteLine02.enabled = false;
            for (int i = 0; i < 5; i++)
            {
                SaveViewRightStars[i].GetComponent<UISprite>().enabled = false;
            }
            for (int i = 0; i < UISkillIconListRight.Count; i++)
            {
                UISkillIconListRight[i].name = "0";
                UISkillIconListRight[i].GetChild(0).GetComponent<UISprite>().spriteName = "";
                UISkillIconListRight[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = "";
                UISkillIconListRight[i].GetChild(1).GetComponent<UILabel>().text = "";
                UISkillIconListRight[i].GetChild(1).GetComponent<UILabel>().MarkAsChanged();
            }

            return;
        }
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)res.petId);
        lab2_score.text = res.power.ToString();
        Proto.PetData petData = null;
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            if (res.petId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
            {
                petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
                break;
            }
        }
        int physAdd = 0; int dexAdd = 0; int strAdd = 0; int inteAdd = 0;
        for (int i = 0; i < petData.step; i++)
        {
            strAdd += petInfo.stepAddSte[i];
            dexAdd += petInfo.stepAddDext[i];
            physAdd += petInfo.stepAddCons[i];
            inteAdd += petInfo.stepAddInte[i];
        }
        lab2_power.text = string.Format("{0}/{1}", res.refinePotential.streRate + strAdd, strAdd + petInfo.str);
        lab2_agility.text = string.Format("{0}/{1}", res.refinePotential.dextRate + dexAdd, dexAdd + petInfo.dex);
        lab2_phy.text = string.Format("{0}/{1}", res.refinePotential.consRate + physAdd, physAdd + petInfo.phy);
        lab2_inte.text = string.Format("{0}/{1}", res.refinePotential.inteRate + inteAdd, inteAdd + petInfo.inte);
        lab2_addScore.gameObject.SetActive(true);
        lab2_addPower.gameObject.SetActive(true);
        lab2_addAgility.gameObject.SetActive(true);
        lab2_addPhy.gameObject.SetActive(true);
        //右侧星级刷新
        float growRate_now = res.refinePotential.growRate * 0.0001f;
        int startNum = GetStartNum(growRate_now);
        newStarNum = startNum;
        for (int i = 0; i < startNum; i++)
        {
            SaveViewRightStars[i].GetComponent<UISprite>().enabled = true;
        }
        for (int i = startNum; i < 5; i++)
        {
            SaveViewRightStars[i].GetComponent<UISprite>().enabled = false;
        }

        // The bars are re-enabled because the clearing paths disable them. Unlike the left column,
        // they are drawn even when a rate is 0.
        if (phyLine02.enabled == false)
        {
            phyLine02.enabled = true;
        }
        if (powerLine02.enabled == false)
        {
            powerLine02.enabled = true;
        }
        if (agilityLine02.enabled == false)
        {
            agilityLine02.enabled = true;
        }
        if (inteLine02.enabled == false)
        {
            inteLine02.enabled = true;
        }         

        powerLine02.width = (int)((res.refinePotential.streRate + strAdd) * LineWidth / (strAdd + petInfo.str));
        agilityLine02.width = (int)((res.refinePotential.dextRate + dexAdd) * LineWidth / (dexAdd + petInfo.dex));
        phyLine02.width = (int)((res.refinePotential.consRate + physAdd) * LineWidth / (physAdd + petInfo.phy));
        inteLine02.width = (int)((res.refinePotential.inteRate + inteAdd) * LineWidth / (inteAdd + petInfo.inte));
        powerLine02.MakePixelPerfect();
        agilityLine02.MakePixelPerfect();
        phyLine02.MakePixelPerfect();
        inteLine02.MakePixelPerfect();

        Dictionary<int, PetSkillInfo> petSkillInfoDic = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> passiveSkillInfoDic = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;
        for (int i = 0; i < res.refinePotential.skills.Count; i++)
        {            
            var frameLabel = UISkillIconListRight[i].GetChild(1).GetComponent<UILabel>();
            var sprite = UISkillIconListRight[i].GetChild(0).GetComponent<UISprite>();
            var nameLabel = UISkillIconListRight[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>();
            // Unlearned slots show the table's skill greyed with a locked caption. Learned ones
            // switch back to the normal atlas, restoring any slot greyed for an earlier result.
            if (res.refinePotential.skills[i] == 0)//技能id为0
            {
                if (petInfo.skill[i] == 0)//技能未开放
                {
                    UISkillIconListRight[i].gameObject.SetActive(false);
                }
                else//未学习 显示图标和出战、协战类型
                {
                    UISkillIconListRight[i].gameObject.SetActive(true);
                    DebugUtil.Log("新洗练未学习的本地技能：" + petInfo.skill[i]);
                    UISkillIconListRight[i].name = petInfo.skill[i].ToString();
                    if (petSkillInfoDic.ContainsKey((int)petInfo.skill[i]))//出战技能
                    {
                        UISkillIconListRight[i].name = petInfo.skill[i].ToString();
                        sprite.spriteName = petSkillInfoDic[(int)petInfo.skill[i]].skillIcon;
                        nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                        nameLabel.MarkAsChanged();
                        frameLabel.gameObject.SetActive(true);
                        frameLabel.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;//"未解锁"
                        frameLabel.MarkAsChanged();
                        sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
                        sprite.MarkAsChanged();
                        sprite.MakePixelPerfect();
                    }
                    else if (passiveSkillInfoDic.ContainsKey((int)petInfo.skill[i]))//协战技能
                    {
                        UISkillIconListRight[i].name = petInfo.skill[i].ToString();
                        sprite.spriteName = passiveSkillInfoDic[(int)petInfo.skill[i]].skillIcon;
                        if (passiveSkillInfoDic[(int)petInfo.skill[i]].skillType == 1)
                        {
                            nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                        }
                        else if (passiveSkillInfoDic[(int)petInfo.skill[i]].skillType == 2)
                        {
                            nameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;//"协战"
                        }
                        nameLabel.MarkAsChanged();
                        frameLabel.gameObject.SetActive(true);
                        frameLabel.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;//"未解锁"
                        frameLabel.MarkAsChanged();
                        sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
                        sprite.MarkAsChanged();
                        sprite.MakePixelPerfect();
                    }
                    else
                    {
                        DebugUtil.Log("skillId not exists petInfo or petPassiveinfo");
                        UISkillIconListRight[i].name = "0";
                        nameLabel.text = "";
                        nameLabel.MarkAsChanged();
                    }
                }
            }
            else//已经学习
            {
                UISkillIconListRight[i].gameObject.SetActive(true);
                UISkillIconListRight[i].name = res.refinePotential.skills[i].ToString();
                frameLabel.gameObject.SetActive(false);
                frameLabel.text = "";
                frameLabel.MarkAsChanged();
                var lockSprite = UISkillIconListRight[i].GetChild(0).GetComponent<UISprite>();
                lockSprite.enabled = true;
                nameLabel.text = "";
                nameLabel.MarkAsChanged();
                if (petSkillInfoDic.ContainsKey((int)res.refinePotential.skills[i]))//出战技能
                {
                    lockSprite.spriteName = petSkillInfoDic[(int)res.refinePotential.skills[i]].skillIcon;
                    UISkillIconListRight[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                    lockSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(lockSprite.atlas);
                    lockSprite.MarkAsChanged();
                    lockSprite.MakePixelPerfect();
                }
                else
                {
                    // As in the other skill lists, a learned id missing from the active-skill
                    // table must be in the passive one, or this indexer throws.
                    lockSprite.spriteName = passiveSkillInfoDic[(int)res.refinePotential.skills[i]].skillIcon;
                    lockSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(lockSprite.atlas);
                    lockSprite.MarkAsChanged();
                    lockSprite.MakePixelPerfect();
                    if (passiveSkillInfoDic[(int)res.refinePotential.skills[i]].skillType == 1)
                    {
                        UISkillIconListRight[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;//"出战"
                    }
                    else if (passiveSkillInfoDic[(int)res.refinePotential.skills[i]].skillType == 2)
                    {
                        UISkillIconListRight[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;//"协战"
                    }
                    else
                    {
                        DebugUtil.Log("技能类型表格数据错误：既不是出战也不是协战技能");
                    }
                }

            }
        }
        // The refine item cost shown below the columns is updated for the result's pet.
        PetInfo petInfoHas = InfoMgr<PetInfo>.Instance.GetInfo((int)res.petId);
        SetNeedItemNum(petInfoHas, needItem);
    }

    public IEnumerator SmothAdd(int targetWidth)
    {

        // Animates powerBg from width 0 up to targetWidth, with its Deco child moved to the bar's
        // end each step. Speed starts at 120 pixels per second, drops by 40 per second and is
        // clamped to 20–120. With 0.02-second frames the first step adds 2.4 pixels and speed
        // falls to 119.2. Width is rounded up with CeilToInt, and the loop ends once the
        // accumulated value reaches the target.
        float tmpValue = 0;
        float speed = 120;

        while (tmpValue < targetWidth)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            tmpValue += Time.deltaTime * speed;
            speed -= Time.deltaTime * 40f;
            speed = Mathf.Clamp(speed, 20, 120);
            powerBg.width = Mathf.CeilToInt(tmpValue);
            powerBgCur.transform.localPosition = new Vector3(powerBg.width, 0, 0);
            if (tmpValue >= targetWidth)
            {
                base.StopCoroutine("SmothAdd");
            }
        }
    }

    public void SetNeedItemNum(PetInfo petInfo, UILabel label)
    {
        // Reads the refine item id and count from the pet table and the held count from the
        // backpack, then tints the frame and sets the icon. A short count is wrapped in an NGUI
        // color tag, so 2 held of 5 needed reads "[FF0000]2[-]/5", while enough reads like "5/5".
        // With a null petInfo, the label repeats the counts from the previous call.
        if (petInfo != null)
        {
            hasItemNum = 0;
            int specialItemID = petInfo.resetItemId;
            requireItemNum = petInfo.resetItemNum;
            hasItemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(specialItemID);
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(specialItemID);
            if (itemInfo != null)
            {
                qualitySprite.color=GetColor(itemInfo.color);
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, iconRelifeStone);
                iconRelifeStone.spriteName = itemInfo.icon;
            }
            itemName.text = Singleton<ToolHelper>.Instance.CombineHexColor(itemInfo.color, InfoMgr<LanguageInfo>.Instance.GetInfo(itemInfo.nameID).cn);
            itemName.MarkAsChanged();
        }
        if (hasItemNum < requireItemNum)
        {
            label.text = "[FF0000]" + hasItemNum.ToString() + "[-]" + "/" + requireItemNum.ToString();
        }
        else
        {
            label.text = hasItemNum.ToString() + "/" + requireItemNum;
        }
        label.MarkAsChanged();
    }
    #region 事件的
    /// <summary>
    /// 当神魂被获得时，更新神魂数量
    /// </summary>
    public void OnResetStoneGet()
    {
        // Handler for OnResetStoneGetCallBack. InitComponent runs before the active check so the
        // widgets exist even if the call arrives before Awake, and an inactive panel returns. It
        // needs a selected pet, because infoId is read from GetSelectPetPetdata with no null test.
        // Counting matches SetNeedItemNum, but it writes needItem directly and leaves the item
        // name unchanged.
        InitComponent();
        if (!gameObject.activeInHierarchy) return;
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)GetSelectPetPetdata().infoId);
        if (petInfo != null)
        {
            int specialItemID = petInfo.resetItemId;
            requireItemNum = petInfo.resetItemNum;
            hasItemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(specialItemID);
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(specialItemID);
            if (itemInfo != null)
            {
                qualitySprite.color=GetColor(itemInfo.color);
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, iconRelifeStone);
                iconRelifeStone.spriteName = itemInfo.icon;
            }
            if (hasItemNum < requireItemNum)
            {
                needItem.text = "[FF0000]" + hasItemNum.ToString() + "[-]" + "/" + requireItemNum.ToString();
            }
            else
            {
                needItem.text = hasItemNum.ToString() + "/" + requireItemNum;
            }
            needItem.MarkAsChanged();
        }
    }

    #endregion

    #region 
    /// <summary>
    /// 宠物洗练服务器返回值
    /// </summary>
    /// <param name="res"></param>
    public void RefreshPetProperty(Proto.CmdPetRefinePetRes res)
    {
        // Handles a refine reply. The result replaces any earlier one for that pet in
        // petRefineData and becomes lastRefineData, so each pet keeps only its newest unsaved
        // result. The right column, item icon and stars are redrawn, lastStarNum takes the new
        // count, and the deltas are shown. Labels are then rewritten using the step of the pet in
        // selectRefinePetId, so the reply should belong to the selected pet.
        InitComponent();
        if (petRefineData.ContainsKey(res.petId) == false)
        {
            petRefineData.Add(res.petId, res);
        }
        else
        {
            petRefineData[res.petId] = res;
        }
        lastRefineData = res;
        Proto.PetPotential refinePotential = res.refinePotential;
        petQuality2.spriteName = GetQuality(refinePotential.color);
        PetInfo petInfo = null;
        petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)res.petId);
        if (petInfo != null)
        {
            int specialItemID = petInfo.resetItemId;
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(specialItemID);
            if (itemInfo != null)
            {
                qualitySprite.color=GetColor(itemInfo.color);
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, iconRelifeStone);
                iconRelifeStone.spriteName = itemInfo.icon;
            }
        }

        RefreshRightSkillData(res);
        lastStarNum = newStarNum;
        ShowNewQualification(true);

        Proto.PetData petData = GetSelectPetPetdata();
        if (refinePotential != null)
        {
            DebugUtil.Log("洗练差异对比");
            lab2_score.text = res.power.ToString();

            int physAdd = 0; int dexAdd = 0; int strAdd = 0; int inteAdd = 0;
            for (int i = 0; i < petData.step; i++)
            {
                physAdd += petInfo.stepAddCons[i];
                strAdd += petInfo.stepAddSte[i];
                dexAdd += petInfo.stepAddDext[i];
                inteAdd += petInfo.stepAddInte[i];
            }
            lab2_power.text = string.Format("{0}/{1}", res.refinePotential.streRate + strAdd, petInfo.str + strAdd);
            lab2_agility.text = string.Format("{0}/{1}", res.refinePotential.dextRate + dexAdd, petInfo.dex + dexAdd);
            lab2_phy.text = string.Format("{0}/{1}", res.refinePotential.consRate + physAdd, petInfo.phy + physAdd);
            lab2_inte.text = string.Format("{0}/{1}", res.refinePotential.inteRate + inteAdd, petInfo.inte + inteAdd);
            // Runs last so that newRefineScore reflects this reply before any save or reset click
            // reads it.
            SetPetPropertyDelt(res, petData);
        }
    }

    public void UpdateAddScore(Proto.CmdPetApplyRefineRes res)
    {
        // Handles an apply reply. The right column is emptied, then the pet is looked up in
        // petList and the left column and score are redrawn from it. The cache entry is removed
        // under selectRefinePetId rather than res.petId, so the two should match. An unknown pet
        // returns after the right column has been cleared.
        RefreshRightSkillData();
        Proto.PetData petData = null;
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            if (res.petId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
            {
                petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
                break;
            }
        }
        if (petData == null)
        {
            return;
        }
        RefreshLeftSkillData(petData);
        RefreshQualityData(petData);
        lab_score.text = petData.power+"";
        petRefineData[selectRefinePetId] = null;
        petRefineData.Remove(selectRefinePetId);
        DebugUtil.Log("替换,列表不用刷新");
    }



    #endregion

    #region ##########click#########

    /// <summary>
    /// 重置按钮点击
    /// </summary>
    public void OnClickResetBtn(GameObject go)
    {
        // Clicks less than 0.5 seconds apart, measured with Time.realtimeSinceStartup (unaffected
        // by Time.timeScale), are dropped. When items are short, the need box opens instead,
        // provided the pet's table row is found. A pending result for this pet with a positive
        // power gain first asks with text 836: accepting drops the cache entry and applies that
        // result, while declining only zeroes newRefineScore. Otherwise a new refine request is
        // sent, and the reply replaces any pending result.
        if (Time.realtimeSinceStartup - lastClickTime >= 0.5f)
        {
            lastClickTime = Time.realtimeSinceStartup;
            Proto.PetData petData = GetSelectPetPetdata();
            if (petData == null) return;
            //判断道具是否足够
            if (hasItemNum < requireItemNum)
            {
                PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
                if (petInfo != null)
                {
                    int specialItemID = petInfo.resetItemId;
                    ItemInfo itemInfo1 = InfoMgr<ItemInfo>.Instance.GetInfo(specialItemID);
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo1, MiracleEnumType.UIType.UIPet, delegate { return; }, true);
                    return;
                }
            }
            if (lastRefineData != null && lastRefineData.petId == petData.infoId)
            {
                DebugUtil.Log("洗练资质差值：" + newRefineScore);
                if (newRefineScore > 0)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIBlackCover, Vector3.zero, (MiracleConfirmBox confirm) =>
                    {
                        string contentStr = Singleton<MiracleLanguageManager>.Instance.GetText(836);
                        confirm.ShowBox(contentStr, delegate ()
                        {
                            petRefineData[selectRefinePetId] = null;
                            petRefineData.Remove(selectRefinePetId);
                            ApplyRefine();
                            ShowNewQualification(false);

                        }
                        , delegate () {
                            newRefineScore = 0;
                        }, false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true);
                    });
                }
                else
                {
                    sendMsg(selectRefinePetId);
                }
            }
            else
            {
                sendMsg(selectRefinePetId);
            }
        }
        else
        {
            DebugUtil.Log("<color>Petrefine is too fast return</color>");
        }
    }



    public void sendMsg(uint selectRefinePetId)
    {
        // Serialises a refine request for the given pet and sends it. The parameter hides the
        // static field of the same name, so the id must be passed explicitly.
        Proto.CmdPetRefinePetReq req = new Proto.CmdPetRefinePetReq();
        req.petId = selectRefinePetId;
        byte[] data = Message<PetRefinePetMessage>.Instance.GetData<Proto.CmdPetRefinePetReq>(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void ShowOriginalStarNum()
    {
        // Redraws the left stars from the main panel pet's current growRate and leaves lastStarNum
        // unchanged.
        float growRate_now = uiPet.GetCurrentSelectedPetData().currPotential.growRate * 0.0001f;
        int startNum = GetStartNum(growRate_now);
        for (int i = 0; i < startNum; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = true;
        }
        for (int i = startNum; i < 5; i++)
        {
            SaveViewStars[i].GetComponent<UISprite>().enabled = false;
        }
    }

    /// <summary>
    /// 确认洗练
    /// </summary>
    public void ApplyRefine()
    {
        // Works like SendSaveCmd, except that savePotential is set on the main panel's pet rather
        // than the view's selected pet, and lastStarNum is not updated.
        uiPet.GetCurrentSelectedPetData().savePotential = uiPet.GetCurrentSelectedPetData().currPotential;
        ApplyRefineCmd(selectRefinePetId);
        lastRefineData = null;
        SaveView111.SetActive(true);
        newRefineScore = 0;
    }
    public void ApplyRefineCmd(uint selectRefinePetId)
    {
        // Builds an apply request for the given pet; this panel always sends use = 1.
        Proto.CmdPetApplyRefineReq req = new Proto.CmdPetApplyRefineReq();
        req.petId = selectRefinePetId;
        req.use = 1;
        byte[] data = Message<PetApplyRefine>.Instance.GetData<Proto.CmdPetApplyRefineReq>(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// 技能icon点击
    /// </summary>
    public void OnSkillIconTip(GameObject go)
    {
        // The slot's name carries the skill id, and "0" hides the tip. Otherwise the name is
        // parsed, and a nonzero id shows the tip with only the qualification collider active. The
        // id is tried in the active-skill table first and then the passive one, each using a
        // different SetPetSkillInfo overload. A non-numeric name parses to 0, and both lookups
        // then run for id 0.
        if (go.name == "0")
        {
            uiPet.petSkillInfo.gameObject.SetActive(false);
            return;
        }
        else
        {
            int skillId = 0;
            int.TryParse(go.name, out skillId);
            if (skillId != 0)
            {
                uiPet.petSkillInfo.gameObject.SetActive(true);
                uiPet.petSkillInfo.propertyBgColider.SetActive(false);
                uiPet.petSkillInfo.qualificationBgColider.SetActive(true);
                uiPet.petSkillInfo.refineBgColider.SetActive(false);
                uiPet.petSkillInfo.combinationBgColider.SetActive(false);
            }
            PetSkillInfo petSkillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillId);
            if (petSkillInfo != null)
            {
                uiPet.petSkillInfo.SetPetSkillInfo(skillId, null);
                return;
            }
            PetPassiveSkillInfo petPassiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillId);
            if (petPassiveSkillInfo != null)
            {
                uiPet.petSkillInfo.gameObject.SetActive(true);
                uiPet.petSkillInfo.SetPetSkillInfo(skillId);
            }
        }
    }
    public void OnRefineSkillIconTip(GameObject go)
    {
        // Same flow as OnSkillIconTip for the refine view's slots, except that any item tip is
        // closed first and the refine collider is the one left active.
        CloseItemInfo(null);
        if (go.name == "0")
        {
            uiPet.petSkillInfo.gameObject.SetActive(false);
            return;
        }
        else
        {
            int skillId = 0;
            int.TryParse(go.name, out skillId);
            if (skillId != 0)
            {
                uiPet.petSkillInfo.gameObject.SetActive(true);
                uiPet.petSkillInfo.propertyBgColider.SetActive(false);
                uiPet.petSkillInfo.qualificationBgColider.SetActive(false);
                uiPet.petSkillInfo.refineBgColider.SetActive(true);
                uiPet.petSkillInfo.combinationBgColider.SetActive(false);
            }
            PetSkillInfo petSkillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillId);
            if (petSkillInfo != null)
            {
                uiPet.petSkillInfo.SetPetSkillInfo(skillId, null);
                return;
            }
            PetPassiveSkillInfo petPassiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillId);
            if (petPassiveSkillInfo != null)
            {
                uiPet.petSkillInfo.gameObject.SetActive(true);
                uiPet.petSkillInfo.SetPetSkillInfo(skillId);

            }
        }
    }

    #endregion
    #region 进阶增加星星
    public void OnDestroy()
    {
        // Removes the handlers added in Start. The delegates are static and outlive this object,
        // so a panel still subscribed would be called after destruction.
        OnStepUpCallback -= this.UpdatePetStep;
        OnResetStoneGetCallBack -= OnResetStoneGet;
    }
    public void UpdatePetStep(uint petInfoId)
    {
        // Finds the list item for the pet that stepped up and redraws its step stars. The step is
        // read from petList at the same index, so the list and petList must be in the same order;
        // OpenSaveView keeps them aligned by rebuilding.
        for (int i = 0; i < petItemList.Count; i++)
        {
            if (petInfoId == petItemList[i].petInfoid)
            {
                switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].step)
                {
                    case 0: petItemList[i].SpriteStars.spriteName = ""; break;
                    case 1: petItemList[i].SpriteStars.spriteName = "Mounts_Star01"; break;
                    case 2: petItemList[i].SpriteStars.spriteName = "Mounts_Star02"; break;
                    case 3: petItemList[i].SpriteStars.spriteName = "Mounts_Star03"; break;
                    case 4: petItemList[i].SpriteStars.spriteName = "Mounts_Star04"; break;
                    case 5: petItemList[i].SpriteStars.spriteName = "Mounts_Star05"; break;
                    default: break;
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Static hooks: the first receives the infoId of a pet whose step changed, and the second
    /// signals that the refine item was obtained. This class never invokes them; it subscribes in
    /// Start and unsubscribes in OnDestroy.
    /// </summary>
    public static System.Action<uint> OnStepUpCallback = null;//进阶事件更新星星
    public static System.Action OnResetStoneGetCallBack = null;//当重组石被获得时，调用更新重组石的方法 
    #region  references
    /// <summary>
    /// Root of the refine sub-view. Its activeInHierarchy decides which pet RefreshPetProperty()
    /// reads and whether InitialData0 and RefreshPetProperty also redraw the view.
    /// </summary>
    public GameObject SaveView111;
    public GameObject btn_close;
    public GameObject startRoot;
    public GameObject UI_ResetBg;
    public UILabel  lab_score;//left
    public UILabel  lab_power;//left
    public UILabel  lab_agility;//left
    public UILabel  lab_phy;//left
    public UILabel  lab_inte;//left
    public UISprite phyLine;//left
    public UISprite conLine;//left
    public UISprite dexLine;//left
    public UISprite inteLine;//left

    public UILabel  lab2_score;//right
    public UILabel  lab2_addScore;
    public UILabel lab2_power;
    public UILabel lab2_addPower;
    public UILabel lab2_agility;
    public UILabel lab2_addAgility;
    public UILabel lab2_phy;//phy
    public UILabel lab2_addPhy;//phy
    public UILabel lab2_inte;
    public UILabel lab2_addInte;

    public GameObject btn_Save;
    public GameObject btn_Reset;
    public UISprite petQuality1;
    public UISprite petQuality2;

    public UISprite phyLine02;
    public UISprite powerLine02;
    public UISprite agilityLine02;
    public UISprite inteLine02;
    public GameObject UI_TipsArrowUP;
    public GameObject UI_TipsArrowDown;

    public Transform Grid;


    #endregion

    public List<GameObject> SaveViewStars = new List<GameObject>();
    public List<Transform> UISkillIconListLeft = new List<Transform>();
    public List<GameObject> SaveViewRightStars = new List<GameObject>();
    public List<Transform> UISkillIconListRight = new List<Transform>();
    UISprite qualitySprite;
    UILabel itemName;
    UILabel needItem;
    /// <summary>
    /// Power of the pending result minus the pet's current power. SetPetPropertyDelt sets it and a
    /// save or apply zeroes it; a positive value prompts on reset and a negative one prompts on
    /// save.
    /// </summary>
    int newRefineScore;
    /// <summary>
    /// Starts as an empty response object rather than null. OpenSaveView and RefreshLeftSkillData
    /// reset it from petRefineData, after which null means no pending result.
    /// </summary>
    private Proto.CmdPetRefinePetRes lastRefineData=new Proto.CmdPetRefinePetRes();
    /// <summary>
    /// Pending refine results keyed by pet infoId, one per pet, so switching pets keeps each pet's
    /// unsaved result. A missing key and a null value both count as none.
    /// </summary>
    private Dictionary<uint, Proto.CmdPetRefinePetRes> petRefineData = new Dictionary<uint, Proto.CmdPetRefinePetRes>();

    #region 变量
    /// <summary>
    /// Real time of the last reset click that was accepted, used for the 0.5-second throttle.
    /// </summary>
    float lastClickTime = 0;
    /// <summary>
    /// lastStarNum holds the left, current star count, and newStarNum the right, refined count from
    /// RefreshRightSkillData. Saving copies newStarNum into lastStarNum.
    /// </summary>
    int lastStarNum;
    int newStarNum;

    UISprite ScoreArrowSprite;
    UISprite PowerArrowSprite;
    UISprite AgilityArrowSprite;
    UISprite PhyArrowSprite;
    UISprite InteArrowSprite;
    /// <summary>
    /// Pet list item prefab. When it is left empty in the inspector, Awake loads UI_PetItem before
    /// building the list.
    /// </summary>
    public GameObject prb_petItem;
    /// <summary>
    /// True until the sub-view has opened once since the last close; it chooses between the main
    /// panel's pet and selectRefinePetId.
    /// </summary>
    bool isFirst = true;

    #endregion
}
