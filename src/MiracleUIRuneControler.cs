/*
 * Runs the rune-grid panel: it binds its child widgets by fixed paths once, shows one item per
 * hero rune cell, totals score and level, sums the attribute bonuses of activated cells, and shows
 * and checks the materials for the next rune level. A click on a cell stores its sibling index in
 * curSelectGrid and, by the item's RuneState, switches between the enhance, select and activation
 * panels. The level-up button checks the materials against the backpack and the tcystal balance
 * before it sends an enhance request. Item popups go through the UIItemInfo UI slot, and particle
 * effects reuse one cached prefab.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleUIRuneControler : MonoBehaviour
{

    /// <summary>
    /// OnRuneItemClick reads these values from runeItems[i].runeState. None has no case there, so
    /// clicking such a cell only updates the selection index and the highlight.
    /// </summary>
    public enum RuneState : byte
    { 
        None=00,
        Active=01,
        CanActive=02,
        DisActive =03,
    }

    #region 静态引用
    /// <summary>
    /// Awake assigns this, so when more than one controller wakes, the last one to wake is the one
    /// Instance returns.
    /// </summary>
    private static MiracleUIRuneControler _instance = null;

    public static MiracleUIRuneControler Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    #endregion

    #region 组件
    /// <summary>
    /// 符文格子组
    /// </summary>
    public Transform m_Rune_Group;

    /// <summary>
    /// 总得分
    /// </summary>
    public UILabel lab_totalScore;

    /// <summary>
    ///激活格子界面
    /// </summary>
    public GameObject m_RuneActivePanel;

    /// <summary>
    /// 符文强化
    /// </summary>
    public GameObject m_runeHancePanel;

    /// <summary>
    /// 符文选择
    /// </summary>
    public GameObject m_RuneSelectPanel;

    /// <summary>
    /// 符文帮助
    /// </summary>
    public GameObject m_RuneHelpPanel;

    /// <summary>
    /// 符文总等级
    /// </summary>
    public UILabel m_totalLevel;

    /// <summary>
    /// 基础属性生命
    /// </summary>
    public UILabel m_propertyHp;
    public UILabel m_propertyHpValue;

    /// <summary>
    /// 基础属性最小攻击
    /// </summary>
    public UILabel m_minAttack;
    public UILabel m_minAtkValue;

    /// <summary>
    /// 物防
    /// </summary>
    public UILabel m_phyDef;
    public UILabel m_phyDefValue;

    /// <summary>
    /// 基础属性最大攻击
    /// </summary>
    public UILabel m_maxAttack;
    public UILabel m_maxAtkValue;

    /// <summary>
    /// 魔防
    /// </summary>
    public UILabel m_magicDef;
    public UILabel m_magicDefValue;

    /// <summary>
    /// 盾
    /// </summary>
    public UILabel m_shielt;
    public UILabel m_shieltValue;

    /// <summary>
    /// 基础属性无加成文本提示
    /// </summary>
    public GameObject lab_Tips01;
    /// <summary>
    /// 辅助属性无加成文本提示
    /// </summary>
    public GameObject lab_Tips02;

    /// <summary>
    /// Filled by InitComponment from Property01/Lab01..Lab06. Index i pairs a name label with its
    /// value label, and the length of 6 caps how many basic bonuses can be shown.
    /// </summary>
    public UILabel[] basicAttrLab = new UILabel[6];
    public UILabel[] basicAttrValue = new UILabel[6];

    /// <summary>
    ///辅助属性框
    /// </summary>
    public GameObject propertySkill;
    public UILabel lab01_attr = null;
    public UILabel lab01_value = null;
    public UILabel lab02_attr = null;
    public UILabel lab02_value = null;
    public UILabel lab03_attr = null;
    public UILabel lab03_value = null;
    public UILabel lab04_attr = null;
    public UILabel lab04_value = null;
    public UILabel lab05_attr = null;
    public UILabel lab05_value = null;

    /// <summary>
    /// Filled from Property02/Lab01..Lab05. These five pairs cap how many auxiliary bonuses are
    /// shown.
    /// </summary>
    public UILabel[] skillAttrLab = new UILabel[5];
    public UILabel[] skillAtrrValue = new UILabel[5];

    /// <summary>
    /// 升级的材料表以”|“，”#“间隔,格式：物品ID#数量,没有多个品质配置时，默认色换
    /// </summary>
    public GameObject NeedItem = null;
    public GameObject NeedItem1 = null;
    public UILabel num1 = null;
    public UISprite quality1 = null;
    public UISprite icon1 = null;
    public GameObject NeedItem2 = null;
    public UILabel num2 = null;
    public UISprite quality2 = null;
    public UISprite icon2 = null;

    /// <summary>
    /// 升级按钮
    /// </summary>
    public GameObject btn_help = null;
    public GameObject btn_LevelUp = null;
    public GameObject btnlvlUptips = null;

    public Transform effectRoot;
    #endregion


    /// <summary>
    /// Cached transform, used as the root for every FindChild path in InitComponment.
    /// </summary>
    private Transform myTrans = null;
    /// <summary>
    /// Guards InitComponment. Rebinding a second time would register the click listeners again and
    /// append every rune item to runeItems a second time.
    /// </summary>
    public bool isInit = false;


    //符文item管理
    public List<MiracleUIRuneItem> runeItems = new List<MiracleUIRuneItem>();

    /// <summary>
    /// Script on the select panel; OnRuneItemClick gives it the grid index of an active cell.
    /// </summary>
    private MiracleUIRuneMosoic miracleUIRuneMosoic = null;
    /// <summary>
    /// Script on the activation panel; its SetData runs each time that panel is opened from a
    /// click.
    /// </summary>
    private MiracleUIRuneActive miracleUIRuneActive = null;

    /// <summary>
    /// -1 means no cell is selected, both at start and after OnDisable. LastClickRuneRefresh and
    /// MosoicEffect use it as an index, so they need a click first.
    /// </summary>
    public int curSelectGrid = -1;


    /// <summary>
    /// 基础属性属性加成字典(第一个int是属性Id,第二个是加成值)
    /// </summary>
    public Dictionary<int, int> attrAddDic = new Dictionary<int, int>();
    /// <summary>
    /// 辅助属性属性加成字典(第一个int是属性Id,第二个是加成值)
    /// </summary>
    public Dictionary<int, int> attrSkillAddDic = new Dictionary<int, int>();

    /// <summary>
    /// Type of the last item clicked in OnItemClick. It lets a switch between equipment and other
    /// item kinds close the open popup first. Until the first click it holds ItemType's default
    /// value.
    /// </summary>
    private ItemType lastType;  //上一选中的物品类型
    /// <summary>
    /// Last loaded effect prefab, kept together with particlePath so that CreatParticle can skip
    /// reloading the same path.
    /// </summary>
    private GameObject particle = null;
    private string particlePath = null;

    /// <summary>
    /// Binding happens in Awake, so other scripts that reach the controller through Instance after
    /// that find the widget fields already set.
    /// </summary>
    public void Awake()
    {
        _instance = this;
        InitComponment();
    }

    /// <summary>
    /// 组装组件
    /// </summary>
    public void InitComponment()
    {
        // Every public entry point calls this, so only the first call binds anything.
        if (isInit)
        {
            return;
        }

        isInit = true;
        myTrans = transform;

        // Each path must match the prefab hierarchy. FindChild returns null for a missing child,
        // and the chained GetComponent or .gameObject then throws.
        lab_totalScore = myTrans.FindChild("InterFace_Left/TopDeco01/Num_Score").GetComponent<UILabel>();

        m_runeHancePanel = myTrans.FindChild("InterFace_Right/RuneEhance").gameObject;

        m_RuneSelectPanel = myTrans.FindChild("InterFace_Right/RuneSelect").gameObject;
        // The select panel's script is kept for ShowRuneGridData when an active cell is clicked.
        miracleUIRuneMosoic = ToolHelper.Instance.GetComponentNeed<MiracleUIRuneMosoic>(m_RuneSelectPanel.gameObject);

        m_RuneActivePanel = myTrans.FindChild("InterFace_Right/RuneActivePanel").gameObject;
        miracleUIRuneActive = ToolHelper.Instance.GetComponentNeed<MiracleUIRuneActive>(m_RuneActivePanel.gameObject);

        m_RuneHelpPanel = myTrans.FindChild("InterFace_Right/RuneHelpPanel").gameObject;
        ToolHelper.Instance.GetComponentNeed<MiracleUIRuneHelp>(m_RuneHelpPanel);

        m_totalLevel = myTrans.FindChild("InterFace_Right/RuneEhance/Label01").GetComponent<UILabel>();

        m_Rune_Group = myTrans.FindChild("InterFace_Left/Rune_Group");

        // Each child of Rune_Group becomes a click target. runeItems[i] is added in sibling order,
        // and that order is how a click's sibling index maps back to runeCellInfo[i].
        for (int i = 0; i < m_Rune_Group.childCount; i++)
        {
            GameObject item = m_Rune_Group.GetChild(i).gameObject;
            UIEventListener.Get(item).onClick = OnRuneItemClick;
            runeItems.Add(ToolHelper.Instance.GetComponentNeed<MiracleUIRuneItem>(item));
        }

        // The six Lab0N rows under Property01 fill slots 0..5 of basicAttrLab and basicAttrValue,
        // in that order.
        m_propertyHp = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab01/Attr").GetComponent<UILabel>();
        m_propertyHpValue = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab01/Label").GetComponent<UILabel>();
        basicAttrLab[0] = m_propertyHp;
        basicAttrValue[0] = m_propertyHpValue;


        m_minAttack = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab02/Attr").GetComponent<UILabel>();
        m_minAtkValue = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab02/Label").GetComponent<UILabel>();
        basicAttrLab[1] = m_minAttack;
        basicAttrValue[1] = m_minAtkValue;

        m_phyDef = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab03/Attr").GetComponent<UILabel>();
        m_phyDefValue = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab03/Label").GetComponent<UILabel>();
        basicAttrLab[2] = m_phyDef;
        basicAttrValue[2] = m_phyDefValue;

        m_maxAttack = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab04/Attr").GetComponent<UILabel>();
        m_maxAtkValue = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab04/Label").GetComponent<UILabel>();
        basicAttrLab[3] = m_maxAttack;
        basicAttrValue[3] = m_maxAtkValue;

        m_magicDef = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab05/Attr").GetComponent<UILabel>();
        m_magicDefValue = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab05/Label").GetComponent<UILabel>();
        basicAttrLab[4] = m_magicDef;
        basicAttrValue[4] = m_magicDefValue;

        m_shielt = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab06/Attr").GetComponent<UILabel>();
        m_shieltValue = myTrans.FindChild("InterFace_Right/RuneEhance/Property01/Lab06/Label").GetComponent<UILabel>();
        basicAttrLab[5] = m_shielt;
        basicAttrValue[5] = m_shieltValue;

        // Property02 holds the auxiliary rows. Its five Lab0N pairs fill the skillAttrLab and
        // skillAtrrValue slots 0..4.
        propertySkill = myTrans.FindChild("InterFace_Right/RuneEhance/Property02").gameObject;
        lab01_attr = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab01/Attr").GetComponent<UILabel>();
        lab01_value = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab01/Label").GetComponent<UILabel>();
        skillAttrLab[0] = lab01_attr;
        skillAtrrValue[0] = lab01_value;

        lab02_attr = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab02/Attr").GetComponent<UILabel>();
        lab02_value = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab02/Label").GetComponent<UILabel>();
        skillAttrLab[1] = lab02_attr;
        skillAtrrValue[1] = lab02_value;

        lab03_attr = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab03/Attr").GetComponent<UILabel>();
        lab03_value = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab03/Label").GetComponent<UILabel>();
        skillAttrLab[2] = lab03_attr;
        skillAtrrValue[2] = lab03_value;

        lab04_attr = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab04/Attr").GetComponent<UILabel>();
        lab04_value = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab04/Label").GetComponent<UILabel>();
        skillAttrLab[3] = lab04_attr;
        skillAtrrValue[3] = lab04_value;

        lab05_attr = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab05/Attr").GetComponent<UILabel>();
        lab05_value = myTrans.FindChild("InterFace_Right/RuneEhance/Property02/Lab05/Label").GetComponent<UILabel>();
        skillAttrLab[4] = lab05_attr;
        skillAtrrValue[4] = lab05_value;

        lab_Tips01 = myTrans.FindChild("InterFace_Right/RuneEhance/LabelTip01").gameObject;
        lab_Tips02 = myTrans.FindChild("InterFace_Right/RuneEhance/LabelTip02").gameObject;

        NeedItem = myTrans.FindChild("InterFace_Right/RuneEhance/NeedItem").gameObject;

        // The two material slots; each provides a count label, a quality frame and an icon sprite.
        NeedItem1 = myTrans.FindChild("InterFace_Right/RuneEhance/NeedItem/UI_RuneItem1").gameObject;
        NeedItem2 = myTrans.FindChild("InterFace_Right/RuneEhance/NeedItem/UI_RuneItem2").gameObject;

        num1 = NeedItem1.transform.FindChild("lab_Num").GetComponent<UILabel>();
        quality1 = NeedItem1.transform.FindChild("UI_QualityMark").GetComponent<UISprite>();
        icon1 = NeedItem1.transform.FindChild("UI_ICON").GetComponent<UISprite>();
        num2 = NeedItem2.transform.FindChild("lab_Num").GetComponent<UILabel>();
        quality2 = NeedItem2.transform.FindChild("UI_QualityMark").GetComponent<UISprite>();
        icon2 = NeedItem2.transform.FindChild("UI_ICON").GetComponent<UISprite>();

        btn_help = myTrans.FindChild("InterFace_Right/RuneEhance/Btn_Help").gameObject;
        btn_LevelUp = myTrans.FindChild("InterFace_Right/RuneEhance/UI_Btn").gameObject;

        // Child marker under the level-up button. OnRuneOpen and RefreshLevelUpTips toggle it from
        // ToolHelper's can-level-up check.
        btnlvlUptips = myTrans.FindChild("InterFace_Right/RuneEhance/UI_Btn/Tips").gameObject;

        effectRoot = myTrans.FindChild("InterFace_Right");

        UIEventListener.Get(btn_help).onClick = OnBtnHelpClick;
        UIEventListener.Get(btn_LevelUp).onClick = OnBtnLevelUpClick;

        // Both material slots share one handler, which parses the clicked object's name as an item
        // id. RefreshLevelMaterial renames each slot to its item id.
        UIEventListener.Get(NeedItem1).onClick = OnItemClick;
        UIEventListener.Get(NeedItem2).onClick = OnItemClick;
    }

    /// <summary>
    /// 符文界面打开
    /// </summary>
    public void OnRuneOpen()
    {
        // The order matters: widgets are bound first, then the items get their cell data, then
        // RuneOverView fills the score, bonuses and materials. The enhance panel is shown in place
        // of the select panel.
        UnityEngine.Debug.Log(string.Format(string.Format("<color=red>符文界面打开</color>")));
        InitComponment();
        RefreshRuneItemData();
        RuneOverView();
        btnlvlUptips.SetActive(ToolHelper.Instance.IsHeroRuneGridCanLevelUp());
        m_runeHancePanel.SetActive(true);
        m_RuneSelectPanel.SetActive(false);
    }

    /// <summary>
    /// 刷新全局符文信息
    /// </summary>
    public void RuneOverView()
    {
        // The score and level are refreshed whether or not any cell is active. When none is
        // active, only the material group is hidden, and the bonus labels keep their previous
        // text.
        GetTotalScore();
        //检查是否有激活格子
        if (HasActiveRuneGridCheck())
        {
            //读取第一个格子信息
            Proto.RuneCell info = MiracleHero.Instance.OnLineHeroRole.runeCellInfo[0];
            // Only cell 0 is null-checked. The materials shown are for the shared next rune level
            // from ToolHelper, not for cell 0's level.
            if (info != null)
            {
                var runeInfo = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(ToolHelper.Instance.GetNextRuneLevel());
                RefreshLevelMaterial(runeInfo);
            }
            else
            {
                DebugUtil.Log("格子尚未激活");
            }
            // Both bonus lists are rebuilt only when at least one cell is activated.
            CalulateRuneBasicAttrAdd();
            CalculateRuneSkillAttrAdd();
        }
        else
        {
            DebugUtil.Log("符文格子未激活");
            // A null row makes RefreshLevelMaterial hide the whole NeedItem group.
            RefreshLevelMaterial(null);
            return;
        }
    }

    /// <summary>
    /// 检查是否有激活的符文格子
    /// </summary>
    /// <returns></returns>
    public bool HasActiveRuneGridCheck()
    {
        // Stops at the first activated cell; an empty cell list gives false.
        bool hasActive = false;
        for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.runeCellInfo.Count; i++)
        {
            if (MiracleHero.Instance.OnLineHeroRole.runeCellInfo[i].activated)
            {
                hasActive = true;
                break;
            }
        }
        return hasActive;
    }

    /// <summary>
    /// 计算符文基础属性加成
    /// </summary>
    public void CalulateRuneBasicAttrAdd()
    {
        // Binds widgets first, so the label arrays are filled even if this runs before the panel
        // is opened.
        InitComponment();
        for (int i = 0; i < basicAttrLab.Length; i++)
        {
            basicAttrLab[i].text = string.Empty;
            basicAttrValue[i].text = string.Empty;
        }
        // Cleared on each call, so repeated refreshes do not add on top of the old totals.
        attrAddDic.Clear();
        int runeId = 0;
        RuneInfo runeInfo = null;
        RuneLevelUpInfo runeLvUpInfo = null;
        float addPercent = 0;
        foreach (var cell in MiracleHero.Instance.OnLineHeroRole.runeCellInfo)
        {
            if (cell.activated)
            {
                runeId = cell.runeInfoId;
                runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(runeId);
                runeLvUpInfo = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(cell.level);
                if (runeLvUpInfo != null)
                {
                    // attrAddPercent is in units of 1/10000. For example, 2500 gives 0.25, so a
                    // base addAttr of 100 becomes FloorToInt(100 * 1.25) = 125.
                    addPercent = runeLvUpInfo.attrAddPercent * 0.0001f;
                }
                if (runeInfo != null)
                {
                    for (int i = 0; i < runeInfo.addAttr.Length; i++)
                    {
                        // addAttr, basicAttrType and addAttrId are read as parallel arrays at
                        // index i. Type 0 marks a basic attribute, and an attribute id of 0 is
                        // skipped.
                        if (runeInfo.basicAttrType[i] == 0 && runeInfo.addAttrId[i] != 0)
                        {
                            // The same attribute id from several cells is summed, and each term is
                            // floored before it is added. For example, two cells giving 10.5 each
                            // add up to 10 + 10 = 20.
                            if (!attrAddDic.ContainsKey(runeInfo.addAttrId[i]))
                            {
                                attrAddDic.Add(runeInfo.addAttrId[i],
                                    Mathf.FloorToInt(runeInfo.addAttr[i] * (1 + addPercent)));
                            }
                            else
                            {
                                attrAddDic[runeInfo.addAttrId[i]] += Mathf.FloorToInt(runeInfo.addAttr[i] * (1 + addPercent));
                            }
                        }
                    }
                }
            }
        }

        // Counts the label slots already used; the display order follows the dictionary's
        // enumeration.
        int lab = 0;
        foreach (var item in attrAddDic)
        {
            // Ids of 0 and totals of 0 take no slot.
            if (item.Key == 0 || item.Value == 0)
            {
                continue;
            }
            // Stops after all six slots are filled. Returning here also leaves lab_Tips01 in
            // whatever state it had.
            if (lab >= basicAttrLab.Length)
            {
                return;
            }
            // The display name is looked up at id 1000 plus the attribute id, so attribute 3 reads
            // entry 1003. An attribute without a text entry is skipped and takes no slot.
            var surfaceText = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(1000 + item.Key);
            if (surfaceText != null)
            {
                basicAttrLab[lab].text = surfaceText.cn;
                basicAttrValue[lab].text = item.Value.ToString();
                DebugUtil.Log(string.Format("<color=yellow>attr:{0} value:{1}</color>",
                    surfaceText.cn, item.Value.ToString()));
                lab++;

            }
        }
        // The tip is shown only when no bonus was collected. Entries that are all zero or have no
        // text leave the tip hidden and the labels blank.
        if (attrAddDic.Count == 0)
        {
            lab_Tips01.SetActive(true);
        }
        else
        {
            lab_Tips01.SetActive(false);
        }
    }

    /// <summary>
    /// 计算符文技能属性加成
    /// </summary>
    public void CalculateRuneSkillAttrAdd()
    {
        // Same computation as the basic bonuses, but for type 1 entries, written into
        // attrSkillAddDic and the five auxiliary slots. The loop here runs over
        // basicAttrType.Length.
        InitComponment();
        for (int i = 0; i < skillAttrLab.Length; i++)
        {
            skillAttrLab[i].text = string.Empty;
            skillAtrrValue[i].text = string.Empty;
        }

        int runeId = 0;
        RuneInfo runeInfo = null;
        RuneLevelUpInfo runeLvUpInfo = null;
        float addPercent = 0;
        attrSkillAddDic.Clear();
        foreach (var cell in MiracleHero.Instance.OnLineHeroRole.runeCellInfo)
        {
            if (cell.activated)
            {
                runeId = cell.runeInfoId;
                runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(runeId);
                runeLvUpInfo = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(cell.level);
                if (runeLvUpInfo != null)
                {
                    addPercent = runeLvUpInfo.attrAddPercent * 0.0001f;
                }
                if (runeInfo != null)
                {
                    for (int i = 0; i < runeInfo.basicAttrType.Length; i++)
                    {
                        // Unlike the basic pass, id 0 is not filtered here. Such an entry is only
                        // skipped at display time, but it still counts toward
                        // attrSkillAddDic.Count, which hides lab_Tips02.
                        if (runeInfo.basicAttrType[i] == 1)
                        {
                            DebugUtil.Log("runeID:" + runeId + " " + runeInfo.basicAttrType[i] + " " + runeInfo.addAttrId[i]);
                            // The same summing as the basic pass: per-cell floored values added
                            // per attribute id. For example, a cell with attrAddPercent 1000 turns
                            // 50 into 55.
                            if (!attrSkillAddDic.ContainsKey(runeInfo.addAttrId[i]))
                            {
                                attrSkillAddDic.Add(runeInfo.addAttrId[i],
                                    Mathf.FloorToInt(runeInfo.addAttr[i] * (1 + addPercent)));
                            }
                            else
                            {
                                attrSkillAddDic[runeInfo.addAttrId[i]] += Mathf.FloorToInt(runeInfo.addAttr[i] * (1 + addPercent));
                            }
                        }
                    }
                }
            }
        }
        // Display slots for auxiliary bonuses, capped at skillAttrLab.Length (5).
        int lab = 0;
        foreach (var item in attrSkillAddDic)
        {
            if (item.Key == 0 || item.Value == 0)
            {
                continue;
            }
            // Stops after five entries, and the lab_Tips02 update below is then skipped.
            if (lab >= skillAttrLab.Length)
            {
                return;
            }
            // The same 1000 + attribute id text lookup as the basic list.
            var surfaceText = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(1000 + item.Key);
            if (surfaceText != null)
            {
                skillAttrLab[lab].text = surfaceText.cn;
                skillAtrrValue[lab].text = item.Value.ToString();
                DebugUtil.Log(string.Format("<color=yellow>attr:{0} value:{1}</color>",
                    surfaceText.cn, item.Value.ToString()));
                lab++;
            }
        }

        // The auxiliary tip follows the same rule: shown only for an empty dictionary.
        if (attrSkillAddDic.Count == 0)
        {
            lab_Tips02.SetActive(true);
        }
        else
        {
            lab_Tips02.SetActive(false);
        }

    }

    /// <summary>
    /// 刷新符文Item数据
    /// </summary>
    public void RefreshRuneItemData()
    {
        // An open item popup is closed first, so it does not stay over stale data.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            Close();
        }
        // runeItems[i] is paired with runeCellInfo[i], so Rune_Group needs at least as many
        // children as the hero has cells.
        for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.runeCellInfo.Count; i++)
        {
            runeItems[i].SetData(MiracleHero.Instance.OnLineHeroRole.runeCellInfo[i], i);
        }
        // The total score and level are recomputed after each data refresh.
        GetTotalScore();
    }

    /// <summary>
    /// 刷新当前选中item的界面内容
    /// </summary>
    public void LastClickRuneRefresh()
    {
        // Replays the click on the stored grid. curSelectGrid must be a valid child index, not the
        // -1 left by OnDisable.
        OnRuneItemClick(m_Rune_Group.GetChild(curSelectGrid).gameObject);
    }

    /// <summary>
    /// 点击符文格子
    /// </summary>
    /// <param name="go"></param>
    public void OnRuneItemClick(GameObject go)
    {
        // The sibling index is the shared key into runeItems, runeCellInfo and Rune_Group.
        Debug.Log(go.name);
        curSelectGrid = go.transform.GetSiblingIndex();
        // Each item updates its highlight from the clicked object before any panel changes.
        ResetSelectEffect(go);
        // RuneGridInfo ids are one-based, so grid 0 reads entry 1.
        var info = InfoMgr<RuneGridInfo>.Instance.GetInfo((curSelectGrid + 1));
        //激活状态
        switch (runeItems[curSelectGrid].runeState)
        {
            case RuneState.Active:
                {
                    var level = MiracleHero.Instance.OnLineHeroRole.runeCellInfo[curSelectGrid].level;
                    // For an active cell, the level-up row is found by scanning every row for
                    // level == next rune level. Its materials are shown, then the view switches
                    // from the enhance panel to the select panel for this grid.
                    var runeInfo = InfoMgr<RuneLevelUpInfo>.Instance.InfoDic.Values.Where(s => s.level == ToolHelper.Instance.GetNextRuneLevel()).FirstOrDefault();
                    RefreshLevelMaterial(runeInfo);
                    m_runeHancePanel.SetActive(false);
                    m_RuneSelectPanel.SetActive(true);
                    miracleUIRuneMosoic.ShowRuneGridData(curSelectGrid);
                }
                return;
            //可激活
            case RuneState.CanActive:
                {
                    // A cell that can be activated opens the activation panel only when its grid
                    // row names an activation material. The enhance and select panels are left as
                    // they were.
                    if (info != null && !string.IsNullOrEmpty(info.activeMaterial))
                    {
                        Debug.Log("材料可激活");
                        m_RuneActivePanel.gameObject.SetActive(true);
                        miracleUIRuneActive.SetData();
                    }
                }
                break;
            //不可激活
            case RuneState.DisActive:
                {
                    // A locked cell switches back to the enhance panel. The activation panel opens
                    // only if a material is configured and the hero level is at least
                    // runeGridLevel.
                    DebugUtil.Log("未激活");
                    m_runeHancePanel.SetActive(true);
                    m_RuneSelectPanel.SetActive(false);
                    if (info != null && !string.IsNullOrEmpty(info.activeMaterial))
                    {
                        if (MiracleHero.Instance.OnLineHeroRole.level >= info.runeGridLevel)
                        {
                            m_RuneActivePanel.gameObject.SetActive(true);
                            miracleUIRuneActive.SetData();
                        }
                        else
                        {
                            // Text 6221 is formatted with the required grid level.
                            MiracleUIManager.Instance.OpenErrorTips(string.Format(MiracleLanguageManager.Instance.GetText(6221), info.runeGridLevel), true, false);
                            DebugUtil.Log("等级不够，暂时不可开启");
                        }
                    }
                    else
                    {
                        // With no activation material configured, the activation panel is hidden.
                        m_RuneActivePanel.gameObject.SetActive(false);
                    }
                }
                break;
        }
    }

    public void ResetSelectEffect(GameObject go)
    {
        // Every item receives the clicked object, so each can set its own highlight; OnDisable
        // passes null here.
        for (int j = 0; j < runeItems.Count; j++)
        {
            runeItems[j].ReSetSelect(go);
        }
    }

    /// <summary>
    /// 计算当前符文的目标评分
    /// </summary>
    public void GetTotalScore()
    {
        // Counts every non-null cell, activated or not. The levels are summed, and each cell adds
        // FloorToInt(score * (1 + attrAddPercent / 10000)). For example, score 200 with 1500 gives
        // 230.
        int score = 0, level = 0;
        Proto.RuneCell cell = null;
        for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.runeCellInfo.Count; i++)
        {
            cell = MiracleHero.Instance.OnLineHeroRole.runeCellInfo[i];
            if (cell != null)
            {
                level += cell.level;
                var upInfo = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(cell.level);
                var info = InfoMgr<RuneInfo>.Instance.GetInfo(cell.runeInfoId);
                if (info != null)
                {
                    float addPercent = 1;
                    if (upInfo != null)
                    {
                        addPercent += upInfo.attrAddPercent * 0.0001f;
                    }
                    score += Mathf.FloorToInt(info.score * addPercent);
                }
            }
        }
        lab_totalScore.text = score.ToString();

        // The summed level is written through text 6219 as a format string.
        m_totalLevel.text = string.Format(MiracleLanguageManager.Instance.GetText(6219), level);
    }

    private void OnBtnLevelUpClick(GameObject go)
    {
        DebugUtil.Log(string.Format("<color=red>{0} 符文格子升级请求,当前选中{1}号符文格子</color>", go.name, Instance.curSelectGrid));
        // Uses the row for the shared next rune level, not the selected grid. A missing row or too
        // few materials shows text 90000302; otherwise the request is sent.
        var upInfo = InfoMgr<RuneLevelUpInfo>.Instance.InfoDic.Values.Where(s => s.level == ToolHelper.Instance.GetNextRuneLevel()).FirstOrDefault();
        if (upInfo != null && CheckMateialEnough(upInfo))
        {
            OnRuneLevelUpReq();
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90000302), true, false);
        }
    }

    /// <summary>
    /// 检查材料是否足够
    /// </summary>
    /// <returns></returns>
    public bool CheckMateialEnough(RuneLevelUpInfo info)
    {
        // needMaterial takes the form "id#count|id#count". The first entry is checked against the
        // backpack count of its id. The second entry is checked against tcystal, whatever its id.
        // Example: "101#5|102#100" with 6 of item 101 and a tcystal of 80 gives false.
        bool isEnough = false;
        bool isEnough1 = false;
        bool isEnough2 = false;
        var materialStr = info.needMaterial.Split('|');
        if (materialStr.Length > 0)
        {
            // Each entry needs both an id and a count: int.Parse throws on non-numeric text, and a
            // missing count throws on item[1]. An id missing from ItemInfo counts as not enough.
            var item = materialStr[0].Split('#');
            if (item.Length > 0)
            {
                var iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(item[0]));
                if (iteminfo != null)
                {
                    int ownCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(item[0]));
                    int needCount = int.Parse(item[1]);

                    if (ownCount >= needCount)
                    {
                        isEnough1 = true;
                    }
                } 
            }
        }

        if (materialStr.Length > 1)
        {
            var item2 = materialStr[1].Split('#');
            if (item2.Length > 0)
            {
                var iteminfo2 = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(item2[0]));
                if (iteminfo2 != null)
                {
                    uint ownCount = MiracleHero.Instance.OnLineHeroRole.tcystal;
                    int needCount = int.Parse(item2[1]);
                    if (ownCount >= needCount)
                    {
                        isEnough2 = true;
                    }
                }
            }
        }

        // With a single entry, only the first check decides; with two entries, both must pass.
        if (materialStr.Length > 1)
        {
            isEnough = isEnough1 && isEnough2;
        }
        else
        {
            isEnough = isEnough1;
        }
        return isEnough;
    }

    /// <summary>
    /// 发送符文升级请求
    /// </summary>
    public void OnRuneLevelUpReq()
    {
        // No fields are set on the message. It is built with message id 8804 and sent through
        // NetClient.
        Proto.CmdRuneEnhanceReq msg = new Proto.CmdRuneEnhanceReq();
        var bytes = BaseMessage.Instance.GetData<Proto.CmdRuneEnhanceReq>(msg, 8804);
        Net.NetClient.instance.SendData(bytes, true);
    }

    /// <summary>
    /// 符文帮助
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnHelpClick(GameObject go)
    {
        Debug.Log("Help");
        // An open item popup is closed before the help panel is shown over this view.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            Close();
        }
        m_RuneHelpPanel.SetActive(true);
    }

    /// <summary>
    /// 刷新等级升级所需材料
    /// </summary>
    /// <param name="info"></param>
    public void RefreshLevelMaterial(RuneLevelUpInfo info)
    {
        // A null row hides the whole material group. Otherwise both slots are hidden first, so a
        // one-entry string leaves slot 2 hidden.
        if (info != null)
        {
            NeedItem1.SetActive(false);
            NeedItem2.SetActive(false);
            // An empty needMaterial leaves both slots hidden and does not change NeedItem's own
            // active state.
            if (!string.IsNullOrEmpty(info.needMaterial))
            {
                NeedItem.SetActive(true);
                var materialStr = info.needMaterial.Split('|');
                if (materialStr.Length > 0)
                {
                    if (materialStr.Length > 0)
                    {
                        NeedItem1.SetActive(true);
                        var item = materialStr[0].Split('#');
                        if (item.Length > 0)
                        {
                            var iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(item[0]));
                            if (iteminfo != null)
                            {
                                // The slot is renamed to the item id because OnItemClick parses
                                // that name.
                                NeedItem1.name = iteminfo.itemId.ToString();
                                icon1.spriteName = iteminfo.icon;
                                ToolHelper.Instance.SetItemStaticQulity(iteminfo.color, quality1, null);
                                // Slot 1 compares against the backpack count. The text reads
                                // "own/need", for example "3/5", and is colored unEnoughColor when
                                // short.
                                int ownCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(item[0]));
                                int needCount = int.Parse(item[1]);

                                if (ownCount >= needCount)
                                {
                                    num1.color = Color.white;
                                }
                                else
                                {
                                    num1.color = ToolHelper.Instance.unEnoughColor;
                                }
                                num1.text = string.Format("{0}/{1}", ownCount, item[1]);
                            }
                        }

                    }

                    if (materialStr.Length > 1)
                    {
                        var item2 = materialStr[1].Split('#');
                        if (item2.Length > 0)
                        {
                            NeedItem2.SetActive(true);
                            var iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(item2[0]));
                            if (iteminfo != null)
                            {
                                NeedItem2.name = iteminfo.itemId.ToString();
                                icon2.spriteName = iteminfo.icon;
                                ToolHelper.Instance.SetItemStaticQulity(iteminfo.color, quality2, null);

                                // Slot 2 always shows the tcystal balance as its owned count,
                                // which matches CheckMateialEnough.
                                uint ownCount = MiracleHero.Instance.OnLineHeroRole.tcystal;
                                int needCount = int.Parse(item2[1]);
                                if (ownCount >= needCount)
                                {
                                    num2.color = Color.white;
                                }
                                else
                                {
                                    num2.color = ToolHelper.Instance.unEnoughColor;
                                }
                                num2.text = string.Format("{0}/{1}", ownCount, item2[1]);
                            }
                        }
                    }
                    // With hideInactive set, the grid repositions only the visible slots, so a
                    // single slot is packed into place.
                    NeedItem.GetComponent<UIGrid>().hideInactive = true;
                    NeedItem.GetComponent<UIGrid>().Reposition();
                    return;
                }
            }
        }
        else
        {
            NeedItem.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新符文格子信息
    /// </summary>
    public void RefreshRuneGridData()
    {
        //计算加成
        CalulateRuneBasicAttrAdd();
        // Recomputes both bonus lists. When no row exists for the next level, the material display
        // keeps its old content, whereas RuneOverView hides it in that case.
        CalculateRuneSkillAttrAdd();

        //刷新下个符文格子的升级信息
        var info = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(ToolHelper.Instance.GetNextRuneLevel());
        if (info != null)
        {
            Instance.RefreshLevelMaterial(info);
        }
    }

    public void OnDisable()
    {
        // Leaving the panel clears every highlight and the stored selection.
        ResetSelectEffect(null);
        curSelectGrid = -1;
    }

    #region 界面跳转
    /// <summary>
    /// 点击升级材料
    /// </summary>
    /// <param name="go"></param>
    public void OnItemClick(GameObject go)
    {
        // The slot's name must already be an item id set by RefreshLevelMaterial; int.Parse throws
        // on any other name.
        int id = int.Parse(go.name);
        var info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        OnItemClick(info);
    }

    public void OnItemClick(ItemInfo info)
    {
        if (info != null)
        {

            // The open popup is closed before anything else. Item types not listed below end with
            // that popup closed and nothing new shown.
            Close();
            switch ((ItemType)info.type)
            {
                case ItemType.ItemType_Equip:
                    if (lastType != ItemType.ItemType_Equip)
                    {
                        Close();
                    }
                    ShowSpecialItem(info);
                    break;
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                    if (lastType == ItemType.ItemType_Equip)
                    {
                        Close();
                    }
                    ShowItemDetails(info);
                    break;
            }
            // Recorded for every non-null item, including types that open nothing.
            lastType = (ItemType)info.type;
        }
    }

    public void ShowSpecialItem(ItemInfo info)
    {
        // Opens the item popup offset 400 to the left. Its callback builds a display item from the
        // static tables. EquipAttrInfo is keyed by position * 100 + color, so position 3 with
        // color 4 reads 304. Extra attributes use the hero level.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400, 0, 0),
                delegate (MiracleUIItemBoxInfo m_BoxInfo)
                {
                    MiracleItemInfo itemInfo = new MiracleItemInfo();
                    itemInfo.infoId = info.itemId;
                    var equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
                    if (equipBase != null)
                    {
                        var equipAttr = InfoMgr<EquipAttrInfo>.Instance.GetInfo(equipBase.position * 100 + info.color);
                        itemInfo.baseAttrs = ToolHelper.Instance.GetEquipBaseAttr(equipBase);
                        if (equipAttr != null)
                        {
                            itemInfo.extAttrs = ToolHelper.Instance.GetEquipExtAttr(equipAttr,
                                MiracleHero.Instance.OnLineHeroRole.level);
                            itemInfo.luckAttrs = ToolHelper.Instance.GetEquipLucklyAttr(equipAttr);
                        }
                        itemInfo.score = (uint)equipBase.score;
                    }
                    m_BoxInfo.equipItemBox.ShowStoreEquipInfo(
                              MiracleHero.Instance.showOccupation,
                                itemInfo, MiracleEnumType.WareHouseType.None);

                });
    }

    public void ShowItemDetails(ItemInfo itemInfo)
    {
        // The popup's callback opens the shop's need-item box for this item. That box's callback
        // re-reads the next-level row and refreshes the material counts.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0),
                delegate (MiracleUIItemBoxInfo m_BoxInfo)
                {
                    DebugUtil.Log("材料不足，前往购买");
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo,
                                MiracleEnumType.UIType.UIPlayerInfo, delegate ()
                                {
                                    var info = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(ToolHelper.Instance.GetNextRuneLevel());
                                    RefreshLevelMaterial(info);
                                }, true);
                });
    }

    public void CloseItemDetial(GameObject go = null)
    {
        // Closes the popup only when the UIItemInfo UI is active and its root component is found.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != boxInfo)
            {
                boxInfo.Close(null);
            }
        }
    }

    public void Close()
    {
        // Single exit used by the refresh, help and item-click paths to dismiss the item popup.
        CloseItemDetial(null);
    }

    /// <summary>
    /// 点击回收的装备
    /// </summary>
    public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        // Shows a given item instance in the equipment box through the bag view, with the extra
        // flag set to true.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
            delegate (MiracleUIItemBoxInfo m_BoxInfo)

            {
                m_BoxInfo.equipItemBox.ShowBagEquipInfo(MiracleHero.Instance.showOccupation, itemInfo, true);
            });
    }

    /// <summary>
    /// 回收的消耗品
    /// </summary>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate (MiracleUIItemBoxInfo m_BoxInfo)
        {
            // The base row is looked up from the instance's infoId and passed on as it is.
            ItemInfo baseInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(baseInfo, Vector3.zero);
        });
    }
    #endregion
    #region 粒子相关

    /// <summary>
    /// 镶嵌特效
    /// </summary>
    public void MosoicEffect()
    {
        // Attached to the selected grid's item with a 2-second delay, so curSelectGrid must be a
        // valid index.
        CreatParticle("UI_effect/Fx_UI_fuwen/Fx_UI_fuwen_xiangqian", runeItems[curSelectGrid].gameObject.transform, Vector3.zero, 2);
    }

    /// <summary>
    /// 升级特效
    /// </summary>
    /// <param name="pos"></param>
    public void LevelUpEffect(uint pos)
    {
        // pos indexes runeItems directly after the cast to int.
        CreatParticle("UI_effect/Fx_UI_fuwen/Fx_UI_fuwen_shengji", runeItems[(int)pos].gameObject.transform, Vector3.zero, 2);
    }

    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
    {
        // The last prefab loaded is cached in particle with its path and reused while the same
        // path is passed; a different path loads its own prefab.
        // While a load is still pending, another call also starts a load, and the last
        // callback to run overwrites the cache.
        if (particle == null || particlePath != path)
        {
            // The callback stores the asset and the path before testing for null. A failed load
            // therefore leaves particle null, and the next call with the same path loads again.
            MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.Illustrations, typeof(GameObject),
                delegate (UnityEngine.Object asset)
                {
                    particle = (GameObject)asset;
                    particlePath = path;
                    if (particle != null)
                    {
                        CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
                    }
                });
        }
        else
        {
            // A cache hit instantiates synchronously, without going through the loader.
            CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
        }
    }

    public void CreateParticle(Transform parent, Vector3 pos, bool needDestroy, float delyDestoryTime)
    {
        // Needs particle to be loaded. Assigning parent keeps the world pose, so the scale and
        // local position are set afterward to place the effect relative to the parent.
        GameObject effect = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
        effect.transform.parent = parent;
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = pos;
        effect.name = "Particle";
        // Layer 5 is Unity's built-in UI layer. Only the root and its direct children are moved to
        // it; deeper descendants keep their layers.
        effect.layer = 5;
        int i = 0;
        for (i = 0; i < effect.transform.childCount; ++i)
        {
            effect.transform.GetChild(i).gameObject.layer = 5;
        }
        var comps = effect.transform.GetComponentsInChildren<Renderer>();
        if (comps != null && comps.Length > 0)
        {
            for (int j = 0; j < comps.Length; j++)
            {
                if (comps[j].sharedMaterial != null)
                {
                    // sharedMaterial changes the material asset itself, so every renderer using
                    // that material gets queue 3500. That is above Unity's Transparent queue
                    // (3000) and below Overlay (4000).
                    comps[j].sharedMaterial.renderQueue = 3500;
                }
            }
        }
        if (needDestroy)
        {
            // The delay is handed to the added component only when needDestroy is true; otherwise
            // no such component is added.
            MiracleEffectDestroyTime effectTime = effect.AddComponent<MiracleEffectDestroyTime>();
            if (effectTime != null)
            {
                effectTime.destroyTime = delyDestoryTime;
            }
        }
    }
    #endregion

    /// <summary>
    /// 刷新升级提示
    /// </summary>
    public void RefreshLevelUpTips()
    {
        // Binds the widgets first, so the marker can be toggled even before the panel has been
        // opened.
        InitComponment();
        btnlvlUptips.SetActive(ToolHelper.Instance.IsHeroRuneGridCanLevelUp());
    }
}
