/*
 * Shows one pet's details in an NGUI panel: name, level, step, score, growth stars, qualification,
 * attributes and a skill grid. The data comes from one of three sources: the player's own PetData,
 * another role's OtherRolePetData, or a dictionary of string rows. InitCompoment finds every
 * widget by hierarchy path once, and both ShowPetData overloads call it again so they still work
 * before Awake has run. Each fill method sets curpetdata and curOtherPetData to mark which source
 * is on screen, and the skill press and click handlers read those fields, falling back to
 * skillids, to decide what to pass to the skill info panel. The ShowPetData overloads move the
 * panel to the given x/y at z -160, and OnDisable puts z back to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleUIPetPreview : MonoBehaviour
{
    public GameObject m_BgClose;
    public Transform Pet;

    public UILabel m_PetName;
    public UILabel m_PetLevel;
    public UISprite m_StepNum;
    public UILabel m_PetScore;
    public UISprite m_PetQualification;
    public UISprite m_PetIcon;

    public UILabel str;
    public UILabel dex;
    public UILabel phy;
    public UILabel inte;

    public UILabel basestr;
    public UILabel basedex;
    public UILabel basephy;
    public UILabel baseinte;

    public GameObject bgColider;
    public GameObject m_PetSkillInfo;
    public UISprite quality;
    /// <summary>
    /// Set only by the PetData overload of ShowPetData and cleared by the other two fill methods;
    /// the skill handlers check it before curOtherPetData.
    /// </summary>
    public PetData curpetdata = null;
    /// <summary>
    /// Set only by the OtherRolePetData overload of ShowPetData; when both fields are null the
    /// handlers fall back to skillids.
    /// </summary>
    public OtherRolePetData curOtherPetData = null;

    /// <summary>
    /// Holds the five growth star objects found in InitCompoment; every star loop below indexes up
    /// to five entries.
    /// </summary>
    public List<GameObject> starObjs = new List<GameObject>();
    /// <summary>
    /// Skill ids in slot order, read by the handlers only when neither data field is set. PetClick
    /// and SetPetData clear it, while the ShowPetData overloads only append to it.
    /// </summary>
    public List<int> skillids = new List<int>();

    #region 技能图标
    /// <summary>
    /// These three lists run in parallel, so the same index refers to the same skill slot in each.
    /// </summary>
    List<GameObject> m_SkillObj = new List<GameObject>();
    List<UISprite> m_SkillIcon = new List<UISprite>();
    List<UISprite> m_SkillGift = new List<UISprite>();
    #endregion

    UITexture m_tex;
    bool isInit = false;

    public UIGrid grid_Skill;

    Transform myTrans;

    public void Awake()
    {
        InitCompoment();
    }

    public void InitCompoment()
    {
        // The guard matters because the star and skill lists are appended to; a second pass would
        // add every entry twice and shift the star and slot indices.
        if (isInit)
            return;

        isInit = true;
        myTrans = transform;
        m_BgClose = myTrans.Find("UI_MainBG/BgClose").gameObject;
        bgColider = myTrans.Find("UI_ChildBG").gameObject;

        m_PetName = myTrans.Find("UI_ChildBG/PetInfo01/NameFrame/Label").GetComponent<UILabel>();
        m_PetScore = myTrans.Find("UI_ChildBG/PetInfo01/Label_Score/Label").GetComponent<UILabel>();
        m_PetLevel = myTrans.Find("UI_ChildBG/PetInfo01/Label_Level/Label").GetComponent<UILabel>();
        m_StepNum = myTrans.Find("UI_ChildBG/PetInfo01/Sprite_StarsNum").GetComponent<UISprite>();

        // Stars are looked up as Star01 to Star05, using 1-based names for the 0-based loop index.
        for (int i = 0; i < 5; i++)
        {
            starObjs.Add(myTrans.FindChild("UI_ChildBG/PetInfo01/Label_Growth/Star0" + (i + 1)).gameObject);
        }

        m_PetQualification = myTrans.Find("UI_ChildBG/PetInfo01/UI_PetQualification").GetComponent<UISprite>();
        m_PetIcon = myTrans.Find("UI_ChildBG/PetInfo01/PetFrame/Sprite").GetComponent<UISprite>();

        str = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Power/Label").GetComponent<UILabel>();
        dex = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Agility/Label").GetComponent<UILabel>();
        phy = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Physical/Label").GetComponent<UILabel>();
        inte = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Intelligence/Label").GetComponent<UILabel>();

        basestr = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_PowerLineBG/Label0").GetComponent<UILabel>();
        basedex = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_AgilityLineBG/Label0").GetComponent<UILabel>();
        basephy = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_PhysicalLineBG/Label0").GetComponent<UILabel>();
        baseinte = myTrans.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_IntelligenceLineBG/Label0").GetComponent<UILabel>();

        quality = myTrans.Find("UI_ChildBG/PetInfo01/PetFrame/Color").GetComponent<UISprite>();
        grid_Skill = myTrans.FindChild("UI_ChildBG/PetInfo03/ScrollView/Grid").GetComponent<UIGrid>();


        m_PetSkillInfo = myTrans.Find("SkillInfo").gameObject;
        // The skill info panel starts hidden, and only the skill handlers show it.
        m_PetSkillInfo.SetActive(false);
        m_tex = myTrans.FindChild("UI_MainBG/TitleBG").GetComponent<UITexture>();

        // Creates one slot per child of the grid, looked up by a 1-based name; for example, the
        // third child is found as UI_Skill03 together with its SkillIcon and UI_Gift.
        for (int i = 0; i < grid_Skill.transform.childCount; i++)
        {
            m_SkillObj.Add(myTrans.FindChild("UI_ChildBG/PetInfo03/ScrollView/Grid/UI_Skill0" + (i + 1)).gameObject);
            m_SkillIcon.Add(myTrans.FindChild("UI_ChildBG/PetInfo03/ScrollView/Grid/UI_Skill0" + (i + 1) + "/SkillIcon").GetComponent<UISprite>());
            m_SkillGift.Add(myTrans.FindChild("UI_ChildBG/PetInfo03/ScrollView/Grid/UI_Skill0" + (i + 1) + "/UI_Gift").GetComponent<UISprite>());
        }
    }

    public void Start()
    {
        // Handlers are attached in Start rather than InitCompoment, so they rely on the slots
        // having been collected by then.
        UIEventListener.Get(m_BgClose.gameObject).onClick = Close;
        // Clicking the child background hides the skill info panel.
        UIEventListener.Get(bgColider).onClick = CloseSkillInfo;

        for (int i = 0; i < m_SkillObj.Count; i++)
        {
            UIEventListener.Get(m_SkillObj[i]).onClick = OnPetSkillClick;
        }
    }

    public void OnDisable()
    {
        // Undoes the z offset of -160 that the ShowPetData overloads apply, keeping the current
        // x/y.
        myTrans.localPosition = new Vector3(myTrans.localPosition.x, myTrans.localPosition.y, 0);
    }

    /// <summary>
    /// Activates the Pet object and empties skillids.
    /// </summary>
    public void PetClick(Dictionary<int, List<string>> datas, int petid)
    {
        Pet.gameObject.SetActive(true);
        skillids.Clear();
    }

    /// <summary>
    /// Maps quality values 1 to 4 to an NGUI color tag prefix; any other value returns an empty
    /// string. For example, GetColor(3) returns "[901ED8]".
    /// </summary>
    public string GetColor(int i)
    {
        string str = "";
        switch (i)
        {
            case 1:

                str = "[E5C997]";
                break;
            case 2:
                str = "[49A202]";
                break;
            case 3:
                str = "[901ED8]";
                break;
            case 4:
                str = "[A66331]";
                break;
        }
        return str;
    }

    // 显示宠物数据
    public void ShowPetData(int petId, Vector3 v, PetData petDataInfo = null)
    {
        // Makes sure the widgets are found even if this runs before Awake.
        InitCompoment();

        PetData newPetData = null;
        Dictionary<int, PetSkillInfo> mskillDic = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> mpskillDic = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        // By default the pet shown is the hero's pet whose infoId equals OnBattlePetId. Either
        // such a pet must exist or petDataInfo must be passed, because pdata is dereferenced
        // below.
        foreach (PetData pd in Singleton<MiracleHero>.Instance.OnLineHeroRole.petList)
        {
            if (pd.infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
            {
                newPetData = pd;
                break;
            }
        }

        curOtherPetData = null;
        // An explicit petDataInfo overrides the on-battle pet.
        if (petDataInfo != null)
            newPetData = petDataInfo;

        // Marks the own-pet source, so the handlers read skills from curpetdata.currPotential.
        curpetdata = newPetData;

        PetData pdata = newPetData;
        PetInfo pifo = InfoMgr<PetInfo>.Instance.GetInfo((int)pdata.infoId);
        // When the config entry is missing, every widget keeps what the previous display set.
        if (pifo == null)
            return;

        m_PetIcon.spriteName = pifo.icon;
        // An empty decoded name falls back to the localized config name.
        m_PetName.text = Singleton<ToolHelper>.Instance.ConvertByteToString(pdata.name) == "" ? Singleton<MiracleLanguageManager>.Instance.GetText(pifo.nameId) : Singleton<ToolHelper>.Instance.ConvertByteToString(pdata.name);
		// The name is wrapped in the quality color tag, and "[-]" closes it.
		m_PetName.text = Singleton<ToolHelper>.Instance.GetPetHexColor((int)pdata.currPotential.color) + m_PetName.text + "[-]";

        m_PetLevel.text = pdata.level.ToString();
        Singleton<ToolHelper>.Instance.SetPetStep(m_StepNum, pdata.step);

        m_PetScore.text = pdata.power.ToString();
        str.text = pdata.stre.ToString();
        dex.text = pdata.dext.ToString();
        phy.text = pdata.cons.ToString();
        inte.text = pdata.inte.ToString();

        // The growth rate is stored scaled by 10000, so 9000 becomes 0.9 and gives 3 stars. Each
        // step is matched within 0.01; a value such as 8200 (0.82) matches no step and shows zero
        // stars.
        float value = pdata.currPotential.growRate * 0.0001f;
        int starNum = 0;
        if (Mathf.Abs(value - 0.8f) < 0.01f)
        {
            starNum = 1;
        }
        else if (Mathf.Abs(value - 0.85f) < 0.01f)
        {
            starNum = 2;
        }
        else if (Mathf.Abs(value - 0.9f) < 0.01f)
        {
            starNum = 3;
        }
        else if (Mathf.Abs(value - 0.95f) < 0.01f)
        {
            starNum = 4;
        }
        else if (Mathf.Abs(value - 1f) < 0.01f)
        {
            starNum = 5;
        }
        // Shows the first starNum stars and hides the rest of the five.
        for (int i = 0; i < starNum; i++)
        {
            starObjs[i].SetActive(true);
        }
        for (int i = starNum; i < 5; i++)
        {
            starObjs[i].SetActive(false);
        }

        // Qualification sprites exist only for colors 1 to 4; any other value keeps the previous
        // sprite.
        switch ((int)pdata.currPotential.color)
        {
            case 1:
                m_PetQualification.spriteName = "PetQualification_Common";
                break;
            case 2:
                m_PetQualification.spriteName = "PetQualification_Excellent";
                break;
            case 3:
                m_PetQualification.spriteName = "PetQualification_Myth";
                break;
            case 4:
                m_PetQualification.spriteName = "PetQualification_Epic";
                break;
        }


        // 初始六围
        int co = 0;
        int ste = 0;
        int dext = 0;
        int intel = 0;

        // Adds the per-step bonuses for steps 0 to step-1, so each stepAdd array needs at least
        // step entries. For example, with step 2 the base strength shown is streRate +
        // stepAddSte[0] + stepAddSte[1].
        for (int i = 0; i < pdata.step; i++)
        {
            co += pifo.stepAddCons[i];
            ste += pifo.stepAddSte[i];
            dext += pifo.stepAddDext[i];
            intel += pifo.stepAddInte[i];
        }

        basestr.text = (pdata.currPotential.streRate + ste).ToString();
        basedex.text = (pdata.currPotential.dextRate + dext).ToString();
        basephy.text = (pdata.currPotential.consRate + co).ToString();
        baseinte.text = (pdata.currPotential.inteRate + intel).ToString();

        // Color 1 hides the quality frame and leaves the title background as it was; every other
        // color tints the frame and sets the title background.
        if (pdata.currPotential.color == 1)
        {
            quality.enabled = false;
        }
        else
        {
            quality.enabled = true;
            quality.color = Singleton<ToolHelper>.Instance.GetPetRGBColor((int)pdata.currPotential.color);
            Singleton<ToolHelper>.Instance.SetPetQualityTitleBg(m_tex, (int)pdata.currPotential.color);
        }

        // Hides every slot first, so slots past the pet's skill count stay hidden.
        for (int i = m_SkillObj.Count - 1; i >= 0; i--)
        {
            m_SkillObj[i].SetActive(false);
        }

        // 排序 主动技能在前
        pdata.currPotential.skills.Sort((a, b) =>
        {
            return b.CompareTo(a);
        });

        // 设置技能图标
        for (int i = 0; i < pdata.currPotential.skills.Count; i++)
        {
            // Skills beyond the number of slots are not shown.
            if (i >= m_SkillObj.Count)
                break;

            int skillid = (int)pdata.currPotential.skills[i];
            skillids.Add(skillid);

            m_SkillObj[i].SetActive(true);
            // Child 0 of a slot is the empty-slot marker and is hidden for real skills.
            m_SkillObj[i].transform.GetChild(0).gameObject.SetActive(false);
            m_SkillObj[i].SetActive(true);
            m_SkillIcon[i].enabled = true;
            m_SkillGift[i].enabled = true;
            UILabel type = m_SkillGift[i].transform.GetChild(0).GetComponent<UILabel>();
            // An id of 0 is an empty slot: the marker is shown, and the icon, gift badge and type
            // label are cleared.
            if (skillid == 0)
            {
                m_SkillObj[i].SetActive(true);
                m_SkillIcon[i].enabled = false;
                m_SkillObj[i].transform.GetChild(0).gameObject.SetActive(true);
                m_SkillGift[i].gameObject.SetActive(false);
                type.text = "";
                type.MarkAsChanged();
                continue;
            }

            m_SkillGift[i].gameObject.SetActive(true);

            // An active skill gets text 5452. A passive skill gets 5452 for type 1 or 5453 for
            // type 2, and any other passive type keeps the label's previous text.
            if (mskillDic.ContainsKey(skillid))
            {
                type.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                type.MarkAsChanged();
            }
            else if (mpskillDic.ContainsKey(skillid))
            {
                if (mpskillDic[skillid].skillType == 1)
                {
                    type.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                }
                else if (mpskillDic[skillid].skillType == 2)
                {
                    type.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                }
                type.MarkAsChanged();
            }
            else
            {
                // An id found in neither table hides the badge.
                m_SkillGift[i].gameObject.SetActive(false);
                type.text = "";
                type.MarkAsChanged();
            }

            // The icon is looked up in the active table first, then the passive one; if neither
            // has it, the slot keeps its previous sprite.
            PetSkillInfo info = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillid);
            if (info != null)
            {
                m_SkillIcon[i].spriteName = info.skillIcon;
                continue;
            }
            PetPassiveSkillInfo pStrinfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillid);
            if (pStrinfo != null)
            {
                m_SkillIcon[i].spriteName = pStrinfo.skillIcon;
            }
        }

        // Re-lays out the grid after the slots' active states have changed.
        grid_Skill.Reposition();

        myTrans.localPosition = new Vector3(v.x, v.y, -160);
    }

    public void ShowPetData(OtherRolePetData petData, Vector3 v)
    {
        InitCompoment();

        Dictionary<int, PetSkillInfo> mskillDic = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> mpskillDic = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        curpetdata = null;
        // Marks the other-role source, so the handlers read skills from curOtherPetData.
        curOtherPetData = petData;

        PetInfo pifo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);

        if (pifo == null)
            return;

        #region 圣兽
        // The badge starts shown only for skills equal to one of the nonzero giftSkill ids. The
        // skill loop below re-shows it for every nonzero skill, so what this pass leaves in effect
        // is a hidden badge on slots with id 0.
        if (pifo != null)
        {
            for (int i = 0; i < petData.skills.Count; ++i)
            {
                if (i >= m_SkillGift.Count)
                    break;

                m_SkillGift[i].gameObject.SetActive(false);
                if ((pifo.giftSkill1 != 0 && pifo.giftSkill1 == petData.skills[i])
                    || (pifo.giftSkill2 != 0 && pifo.giftSkill2 == petData.skills[i])
                    || (pifo.giftSkill3 != 0 && pifo.giftSkill3 == petData.skills[i]))
                {
                    m_SkillGift[i].gameObject.SetActive(true);
                }
            }
        }
        #endregion


        m_PetIcon.spriteName = pifo.icon;

        m_PetName.text = Singleton<ToolHelper>.Instance.ConvertByteToString(petData.name) == "" ? Singleton<MiracleLanguageManager>.Instance.GetText(pifo.nameId) : Singleton<ToolHelper>.Instance.ConvertByteToString(petData.name);
		m_PetName.text = Singleton<ToolHelper>.Instance.GetPetHexColor((int)petData.color) + m_PetName.text + "[-]";
        m_PetLevel.text = petData.level.ToString();
        m_PetScore.text = petData.power.ToString();
        quality.enabled = true;
        // Unlike the PetData overload, the frame stays enabled and is colored even for color 1.
        Singleton<ToolHelper>.Instance.SetPetQulityColor((int)petData.color, quality);
        Singleton<ToolHelper>.Instance.SetPetQualityTitleBg(m_tex, (int)petData.color);
        Singleton<ToolHelper>.Instance.SetPetStep(m_StepNum, petData.step);

        // Uses the same growth-to-star mapping as the other overload; for example, 10000 becomes
        // 1.0 and gives 5 stars.
        float value = petData.growRate * 0.0001f;
        int starNum = 0;
        if (Mathf.Abs(value - 0.8f) < 0.01f)
        {
            starNum = 1;
        }
        else if (Mathf.Abs(value - 0.85f) < 0.01f)
        {
            starNum = 2;
        }
        else if (Mathf.Abs(value - 0.9f) < 0.01f)
        {
            starNum = 3;
        }
        else if (Mathf.Abs(value - 0.95f) < 0.01f)
        {
            starNum = 4;
        }
        else if (Mathf.Abs(value - 1f) < 0.01f)
        {
            starNum = 5;
        }
        for (int i = 0; i < starNum; i++)
        {
            starObjs[i].SetActive(true);
        }
        for (int i = starNum; i < 5; i++)
        {
            starObjs[i].SetActive(false);
        }

        switch ((int)petData.color)
        {
            case 1:
                m_PetQualification.spriteName = "PetQualification_Common";
                break;
            case 2:
                m_PetQualification.spriteName = "PetQualification_Excellent";
                break;
            case 3:
                m_PetQualification.spriteName = "PetQualification_Myth";
                break;
            case 4:
                m_PetQualification.spriteName = "PetQualification_Epic";
                break;
        }

        str.text = petData.stre.ToString();
        dex.text = petData.dext.ToString();
        phy.text = petData.cons.ToString();
        inte.text = petData.inte.ToString();

        // The rates are shown as sent, with no step bonuses added.
        basestr.text = petData.streRate.ToString();
        basedex.text = petData.dextRate.ToString();
        basephy.text = petData.consRate.ToString();
        baseinte.text = petData.inteRate.ToString();

        for (int i = m_SkillObj.Count - 1; i >= 0; i--)
        {
            m_SkillObj[i].SetActive(false);
        }

        // 排序 主动技能在前
        petData.skills.Sort((a, b) =>
        {
            return b.CompareTo(a);
        });

        // 设置技能图标
        int realSkill = 0;
        for (int i = 0; i < petData.skills.Count; i++)
        {
            if (i >= m_SkillObj.Count)
                break;

            uint skillid = petData.skills[i];
            skillids.Add((int)skillid);

            m_SkillObj[i].SetActive(true);
            m_SkillObj[i].transform.GetChild(0).gameObject.SetActive(false);
            m_SkillObj[i].SetActive(true);
            m_SkillIcon[i].enabled = true;
            UILabel type = m_SkillGift[i].transform.GetChild(0).GetComponent<UILabel>();

            realSkill++;

            if (skillid == 0)
            {
                m_SkillObj[i].SetActive(false);

                if (realSkill <= petData.gridNum)
                {
                    m_SkillObj[i].transform.GetChild(0).gameObject.SetActive(true);
                    m_SkillObj[i].SetActive(true);
                    m_SkillIcon[i].enabled = false;
                    type.text = "";
                    type.MarkAsChanged();
                }
                continue;
            }

            // Every nonzero skill shows its badge here, including ones that match no gift skill.
            m_SkillGift[i].gameObject.SetActive(true);

            // An active skill sets the icon and text 5452 and skips the passive lookup; an id in
            // neither table keeps the old icon and label text.
            PetSkillInfo info = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)skillid);
            if (info != null)
            {
                m_SkillIcon[i].spriteName = info.skillIcon;
                type.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                type.MarkAsChanged();
                continue;
            }

            PetPassiveSkillInfo pStrinfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)skillid);
            if (pStrinfo != null)
            {
                m_SkillIcon[i].spriteName = pStrinfo.skillIcon;
                if (pStrinfo.skillType == 1)
                {
                    type.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                }
                else if (mpskillDic[(int)skillid].skillType == 2)
                {
                    type.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                }
                else
                {
                    m_SkillGift[i].gameObject.SetActive(true);
                    type.text = "";
                }
                type.MarkAsChanged();
            }
        }

        grid_Skill.Reposition();

        myTrans.localPosition = new Vector3(v.x, v.y, -160);
    }

    /// <summary>
    /// Fills the panel from string rows. Row 0 holds level, score, growth rate, color, name and
    /// step at indices 0 to 5. Row 1 holds the four attributes, row 2 the four base values, and the
    /// optional row 3 the skill ids. Rows 0 to 2 must exist, and their numeric cells must parse as
    /// integers.
    /// </summary>
    public void SetPetData(Dictionary<int, List<string>> datas, int petid)
    {
        curpetdata = null;
        curOtherPetData = null;
        // petid must name a PetInfo entry, because its icon and name id are read directly.
        PetInfo pIifo = InfoMgr<PetInfo>.Instance.GetInfo(petid);
        m_PetIcon.spriteName = pIifo.icon;

        // An empty name cell falls back to the localized config name.
        string name = datas[0][4] == "" ? Singleton<MiracleLanguageManager>.Instance.GetText(pIifo.nameId) : datas[0][4];
        // The color tag is chosen by CombineHexColor from the whole dictionary rather than from a
        // single value here.
        m_PetName.text = Singleton<ToolHelper>.Instance.CombineHexColor(datas, name);
        m_PetLevel.text = datas[0][0];
        Singleton<ToolHelper>.Instance.SetPetStep(m_StepNum, uint.Parse(datas[0][5]));
        m_PetScore.text = datas[0][1];

        // The growth cell uses the same 10000 scale, so "9500" gives 0.95 and 4 stars.
        float value = int.Parse(datas[0][2]) * 0.0001f;
        int starNum = 0;
        if (Mathf.Abs(value - 0.8f) < 0.01f)
        {
            starNum = 1;
        }
        else if (Mathf.Abs(value - 0.85f) < 0.01f)
        {
            starNum = 2;
        }
        else if (Mathf.Abs(value - 0.9f) < 0.01f)
        {
            starNum = 3;
        }
        else if (Mathf.Abs(value - 0.95f) < 0.01f)
        {
            starNum = 4;
        }
        else if (Mathf.Abs(value - 1f) < 0.01f)
        {
            starNum = 5;
        }
        for (int i = 0; i < starNum; i++)
        {
            starObjs[i].SetActive(true);
        }
        for (int i = starNum; i < 5; i++)
        {
            starObjs[i].SetActive(false);
        }

        switch (int.Parse(datas[0][3]))
        {
            case 1:
                m_PetQualification.spriteName = "PetQualification_Common";
                break;
            case 2:
                m_PetQualification.spriteName = "PetQualification_Excellent";
                break;
            case 3:
                m_PetQualification.spriteName = "PetQualification_Myth";
                break;
            case 4:
                m_PetQualification.spriteName = "PetQualification_Epic";
                break;
        }

        str.text = datas[1][0];
        dex.text = datas[1][1];
        phy.text = datas[1][2];
        inte.text = datas[1][3];

        basestr.text = datas[2][0];
        basedex.text = datas[2][1];
        basephy.text = datas[2][2];
        baseinte.text = datas[2][3];

        // Without row 3, the skill slots keep whatever the previous display left.
        if (!datas.ContainsKey(3))
            return;

        for (int i = m_SkillObj.Count - 1; i >= 0; i--)
        {
            m_SkillObj[i].SetActive(false);
        }

        // Resetting here keeps skillids aligned with the slots, which the handlers index by slot.
        skillids.Clear();
        int skillCount = 0;
        // Row 3 is shown in its given order with no sort. Each entry uses the slot at the same
        // index, so the row must not have more entries than there are slots.
        for (int i = 0; i < datas[3].Count; i++)
        {
            int skillid = int.Parse(datas[3][i]);
            skillids.Add(skillid);
            m_SkillObj[i].SetActive(true);
            skillCount++;
            // Here an id of 0 hides the slot entirely, with no empty marker.
            if (skillid == 0)
            {
                m_SkillObj[i].SetActive(false);
                continue;
            }

            PetSkillInfo info = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillid);
            if (info != null)
            {
                m_SkillIcon[i].spriteName = info.skillIcon;
                continue;
            }
            PetPassiveSkillInfo pStrinfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillid);
            if (pStrinfo != null)
            {
                m_SkillIcon[i].spriteName = pStrinfo.skillIcon;
            }
        }

        grid_Skill.Reposition();
    }

    // 技能点击
    public void OnPetSkillClick(GameObject go = null)
    {
        // The slot index is valid for the skill lists because the fill methods place skills in
        // slot order.
        int index = m_SkillObj.IndexOf(go);
        MiracleUIPetSkillInfo info = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetSkillInfo>(m_PetSkillInfo);

        // For the own pet, a null potential does nothing, an empty slot hides the panel, and a
        // real skill shows it.
        if (curpetdata != null)
        {
            if (curpetdata.currPotential == null)
            {
                return;
            }
            else
            {
                if (curpetdata.currPotential.skills[index] == 0)
                {
                    m_PetSkillInfo.SetActive(false);
                    return;
                }
                else
                {
                    m_PetSkillInfo.SetActive(true);
                    info.SetPetSkillInfo((int)curpetdata.currPotential.skills[index], curpetdata);
                }
            }
        }
        else if (curOtherPetData != null)
        {
            // For another role's pet, an empty slot only logs and leaves the panel as it was.
            if (curOtherPetData.skills[index] == 0)
            {
                DebugUtil.Log("Skill Grid is null，no skill data");
                return;
            }
            else
            {
                m_PetSkillInfo.SetActive(true);
                info.SetPetSkillInfo((int)curOtherPetData.skills[index], curOtherPetData, true);
            }
        }
        else
        {
            // For the string-row source, both SetPetSkillInfo overloads are called with the stored
            // id, and the panel's active state is not changed here.
            if (skillids.Count > 0)
            {
                info.SetPetSkillInfo(skillids[index], (PetData)null);
                info.SetPetSkillInfo(skillids[index]);
            }
        }
    }


    // 消除物品信息界面
    public void CloseItemDetial(GameObject go = null)
    {
        // Closes the item info UI only when the UI manager reports it active and returns its root.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo ui_iteminfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != ui_iteminfo)
            {
                ui_iteminfo.Close();
            }
        }
    }


    // 长按显示技能描述
    public void OpenPetSkillInfo(GameObject go, bool ispress)
    {
        // A press shows skill info, choosing the source in the same order as OnPetSkillClick; a
        // release hides the panel whatever the source.
        if (ispress)
        {
            int index = m_SkillObj.IndexOf(go);
            MiracleUIPetSkillInfo info = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetSkillInfo>(m_PetSkillInfo);

            if (curpetdata != null)
            {
                if (curpetdata.currPotential.skills[index] == 0)
                {
                    return;
                }
                else
                {
                    m_PetSkillInfo.SetActive(true);
                    info.SetPetSkillInfo((int)curpetdata.currPotential.skills[index], curpetdata);
                }
            }
            else if (curOtherPetData != null)
            {
                if (curOtherPetData.skills[index] == 0)
                {
                    DebugUtil.Log("Skill Grid is null，no skill data");
                    return;
                }
                else
                {
                    m_PetSkillInfo.SetActive(true);
                    info.SetPetSkillInfo((int)curOtherPetData.skills[index], curOtherPetData, true);
                }
            }
            else
            {
                if (skillids.Count > 0)
                {
                    info.SetPetSkillInfo(skillids[index], (PetData)null);
                    info.SetPetSkillInfo(skillids[index]);
                }
            }
        }
        else
        {
            m_PetSkillInfo.SetActive(false);
        }
    }

    public void CloseSkillInfo(GameObject go = null)
    {
        m_PetSkillInfo.SetActive(false);
    }

    public void Close(GameObject go = null)
    {
        // Deactivating the panel also triggers OnDisable, which resets z to 0.
        if (gameObject.activeSelf)
            gameObject.SetActive(false);
    }
}
