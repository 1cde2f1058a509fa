/*
 * Drives the mount tab from the online role's horse list. Init finds every child once and builds
 * the fixed widgets: four attribute rows, one experience button per id in const 203, four skill
 * slots and three advance cost slots. InitHorseInfo builds the list, chooses a horse and shows the
 * attribute page. Choosing a horse runs RefreshCurrent, which fills the name, level, attributes,
 * experience buttons, skills and advance cost of m_currentHeroHorse. While enabled, four horse
 * events call OnBack, which finds the chosen horse again by id, rebuilds the list and redraws the
 * page last shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mount tab of the pet panel (UIPet/Ride). The left list holds the hero's horses
/// (MiracleUIHorseScollItem); the chosen one is m_currentHeroHorse. The right side has three pages
/// chosen by their buttons (ChangeAttrPanel): attributes (level attributes, experience items and
/// skills), advance (star and what the next star costs) and equipment (MiracleUIHorseEquipInfo,
/// which reads its attribute rows from here). The ride button makes the chosen horse the current
/// one (CmdHorseSetCurrHorseReq). The horse replies' events refresh the tab.
/// </summary>
public class MiracleUIHorseManager : MonoBehaviour
{
    /// <summary>
    /// Public so the equipment page can read the chosen horse. It is null when the role has no
    /// horses, which hides the ride button and keeps the equipment page closed.
    /// </summary>
    public MiracleHeroHorse.HeroHorse m_currentHeroHorse;
    public GameObject m_attrBtn;
    public GameObject m_advaBtn;
    public GameObject m_equipBtn;

    private GameObject m_attrPanel;
    private GameObject m_advancePanel;
    private MiracleUIHorseEquipInfo m_equipInfo;

    private UIGrid m_grid;
    private GameObject m_itemTemplate;
    /// <summary>
    /// Rows are cloned from the template when needed and reused; rows past the current horse count
    /// are hidden, not destroyed.
    /// </summary>
    private List<MiracleUIHorseScollItem> m_items = new List<MiracleUIHorseScollItem>();

    private UILabel m_nameLab;
    private UILabel m_levelLab;
    private UILabel m_starLab;
    private GameObject m_rideBtn;

    private MiracleUIHorseAttr[] m_attrs;
    private List<MiracleUIHorseExp> m_exps = new List<MiracleUIHorseExp>();
    /// <summary>
    /// Parallel to m_exps: entry i is the item id that experience button i uses.
    /// </summary>
    private List<int> m_expItemIds = new List<int>();
    private MiracleUIHorseSkill[] m_skills;
    private MiracleUIHorseSkillDetail m_skillDetail;

    private MiracleUIHorseItem[] m_advanceItems;
    private UILabel m_advanceStarLab;

    /// <summary>
    /// The page button last chosen, so OnBack can redraw the same page after a reply.
    /// </summary>
    private GameObject m_curPageBtn;
    private bool init = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_grid = t.FindChild("HorseList/Grid").GetComponent<UIGrid>();
        m_itemTemplate = t.FindChild("HorseList/Grid/HorseItem").gameObject;
        m_itemTemplate.SetActive(false);

        m_nameLab = t.FindChild("Info/Name").GetComponent<UILabel>();
        m_levelLab = t.FindChild("Info/Level").GetComponent<UILabel>();
        m_starLab = t.FindChild("Info/Star").GetComponent<UILabel>();
        m_rideBtn = t.FindChild("Info/Btn_Ride").gameObject;
        // The skin button opens the skin panel (UIHorseSkin) on the skin the role rides with.
        UIEventListener.Get(t.FindChild("Info/Btn_Skin").gameObject).onClick = OnClickSkin;

        m_attrBtn = t.FindChild("PageBtns/Btn_Attr").gameObject;
        m_advaBtn = t.FindChild("PageBtns/Btn_Advance").gameObject;
        m_equipBtn = t.FindChild("PageBtns/Btn_Equip").gameObject;
        m_attrPanel = t.FindChild("Attr").gameObject;
        m_advancePanel = t.FindChild("Advance").gameObject;
        m_equipInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseEquipInfo>(t.FindChild("Equip").gameObject);

        m_attrs = new MiracleUIHorseAttr[4];
        for (int i = 0; i < m_attrs.Length; i++)
        {
            m_attrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseAttr>(t.FindChild("Attr/baseAttr/attr" + (i + 1)).gameObject);
        }
        // Const 203 lists the experience items, '#'-separated.
        string[] expIds = InfoMgr<ConstData>.Instance.GetInfo(203).constdata.Split('#');
        // The number of ids in const 203 decides how many children are looked up, so the prefab
        // needs exp1 to expN for N ids.
        for (int i = 0; i < expIds.Length; i++)
        {
            int itemId = int.Parse(expIds[i]);
            MiracleUIHorseExp exp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseExp>(t.FindChild("Attr/Exp/exp" + (i + 1)).gameObject);
            m_exps.Add(exp);
            m_expItemIds.Add(itemId);
            // itemId is declared inside the loop, so each handler captures its own id, not a
            // shared variable.
            UIEventListener.Get(exp.gameObject).onClick = go => OnClickExp(itemId);
        }
        m_skills = new MiracleUIHorseSkill[4];
        for (int i = 0; i < m_skills.Length; i++)
        {
            m_skills[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseSkill>(t.FindChild("Attr/Skills/skill" + (i + 1)).gameObject);
        }
        m_skillDetail = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseSkillDetail>(t.FindChild("Attr/SkillDetail").gameObject);

        m_advanceItems = new MiracleUIHorseItem[3];
        for (int i = 0; i < m_advanceItems.Length; i++)
        {
            m_advanceItems[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseItem>(t.FindChild("Advance/Item" + (i + 1)).gameObject);
        }
        m_advanceStarLab = t.FindChild("Advance/Star").GetComponent<UILabel>();

        UIEventListener.Get(m_attrBtn).onClick = ChangeAttrPanel;
        UIEventListener.Get(m_advaBtn).onClick = ChangeAttrPanel;
        UIEventListener.Get(m_equipBtn).onClick = ChangeAttrPanel;
        UIEventListener.Get(m_rideBtn).onClick = OnClickRide;
        // The attribute page is the default until a page button is clicked.
        m_curPageBtn = m_attrBtn;
    }

    public void Awake()
    {
        Init();
    }

    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleUpdateCurrentHorseAttr>(OnHorseAttr);
        MiracleEventCenter.Instance.Register<MiracleUpdateCurrentHorseAdvance>(OnHorseAdvance);
        MiracleEventCenter.Instance.Register<MiracleCurrentHorseLevelUp>(OnHorseLevelUp);
        MiracleEventCenter.Instance.Register<MiracleRefreshHorseEquip>(OnHorseEquip);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleUpdateCurrentHorseAttr>(OnHorseAttr);
        MiracleEventCenter.Instance.Unregister<MiracleUpdateCurrentHorseAdvance>(OnHorseAdvance);
        MiracleEventCenter.Instance.Unregister<MiracleCurrentHorseLevelUp>(OnHorseLevelUp);
        MiracleEventCenter.Instance.Unregister<MiracleRefreshHorseEquip>(OnHorseEquip);
        // Leaving the tab closes any item box and the skill detail, so neither stays open over the
        // next panel.
        CloseItemBox();
    }

    void OnClickSkin(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIHorseSkin>(MiracleEnumType.UIType.UIHorseSkin, Vector3.zero,
            (MiracleUIHorseSkin skin) => { skin.SetData(Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId); });
    }

    /// <summary>
    /// Every horse reply event refreshes the whole tab the same way.
    /// </summary>
    void OnHorseAttr(object o, MiracleUpdateCurrentHorseAttr evt) { OnBack(); }
    void OnHorseAdvance(object o, MiracleUpdateCurrentHorseAdvance evt) { OnBack(); }
    void OnHorseLevelUp(object o, MiracleCurrentHorseLevelUp evt) { OnBack(); }
    void OnHorseEquip(object o, MiracleRefreshHorseEquip evt) { OnBack(); }

    /// <summary>
    /// Builds the horse list and chooses the first horse of the given type (HorseInfo.types), or
    /// the first horse. idx is the pet panel's page (the mount page).
    /// </summary>
    public void InitHorseInfo(int idx, int type)
    {
        Init();
        List<MiracleHeroHorse.HeroHorse> horses = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList;
        // The list is built before the choice. It marks rows against the previous choice, and
        // SelectHorse then marks the new one.
        RefreshList();
        MiracleHeroHorse.HeroHorse select = horses.Find(x =>
        {
            HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo(x.infoId);
            return null != info && info.types == type;
        });
        // If no horse has the wanted type, the first horse in the list is chosen. An empty list
        // leaves the choice null, and RefreshCurrent then blanks the info.
        if (null == select && horses.Count > 0)
        {
            select = horses[0];
        }
        SelectHorse(select);
        // Opening the tab always starts on the attribute page, whatever page was last shown.
        ChangeAttrPanel(m_attrBtn);
    }

    void RefreshList()
    {
        List<MiracleHeroHorse.HeroHorse> horses = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList;
        for (int i = 0; i < horses.Count; i++)
        {
            // Grows the pool just far enough to reach index i, naming the rows Horse0, Horse1 and
            // so on in creation order.
            while (m_items.Count <= i)
            {
                GameObject go = NGUITools.AddChild(m_grid.gameObject, m_itemTemplate);
                go.name = "Horse" + m_items.Count;
                MiracleUIHorseScollItem created = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseScollItem>(go);
                UIEventListener.Get(go).onClick = OnClickHorseItem;
                m_items.Add(created);
            }
            MiracleUIHorseScollItem item = m_items[i];
            item.gameObject.SetActive(true);
            item.SetHorseInfo(horses[i], null);
            item.SetPointState(Singleton<ToolHelper>.Instance.IsHorseCanUp(horses[i]));
            item.SetSelect(horses[i] == m_currentHeroHorse);
        }
        for (int i = horses.Count; i < m_items.Count; i++)
        {
            m_items[i].gameObject.SetActive(false);
        }
        m_grid.Reposition();
    }

    void OnClickHorseItem(GameObject go)
    {
        MiracleUIHorseScollItem item = go.GetComponent<MiracleUIHorseScollItem>();
        if (null != item)
        {
            // The row carries its horse in horseData, so the click reads the horse from the row
            // rather than from an index.
            SelectHorse(item.horseData);
        }
    }

    void SelectHorse(MiracleHeroHorse.HeroHorse horse)
    {
        m_currentHeroHorse = horse;
        for (int i = 0; i < m_items.Count; i++)
        {
            // Hidden rows are never marked, even if they still hold a horse from an earlier,
            // longer list.
            m_items[i].SetSelect(m_items[i].gameObject.activeSelf && m_items[i].horseData == horse);
        }
        RefreshCurrent();
    }

    /// <summary>
    /// Refreshes the list and the chosen horse (the replies have changed its data).
    /// </summary>
    public void OnBack()
    {
        Init();
        if (null != m_currentHeroHorse)
        {
            // The list may hold a new object for the chosen horse, so it is found again by id.
            MiracleHeroHorse.HeroHorse fresh = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Find(x => x.id == m_currentHeroHorse.id);
            if (null != fresh)
            {
                m_currentHeroHorse = fresh;
            }
        }
        RefreshList();
        RefreshCurrent();
        // Redraws the page last shown, while InitHorseInfo always resets to the attribute page.
        ChangeAttrPanel(m_curPageBtn);
    }

    void RefreshCurrent()
    {
        MiracleHeroHorse.HeroHorse horse = m_currentHeroHorse;
        // A horse whose info id has no HorseInfo row is shown as if no horse were chosen.
        HorseInfo info = null == horse ? null : InfoMgr<HorseInfo>.Instance.GetInfo(horse.infoId);
        if (null == info)
        {
            m_nameLab.text = "";
            m_levelLab.text = "";
            m_starLab.text = "";
            m_rideBtn.SetActive(false);
            return;
        }
        m_nameLab.text = Singleton<ToolHelper>.Instance.GetHexColor(info.color) + Singleton<ToolHelper>.Instance.GetHorseName(horse.infoId) + "[-]";
        m_levelLab.text = "Lv." + horse.level;
        m_starLab.text = horse.star.ToString();
        // The ride button shows only for an unlocked horse that is not already the role's current
        // horse.
        m_rideBtn.SetActive(!horse.islock && Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId != horse.id);

        // The rows take entries 0, 1, 3 and 4 of the returned array, so it must have at least five
        // entries.
        int[] values = MiracleUIMountInfo.GetHorseAttrs(info, (int)horse.level);
        m_attrs[0].SetAttrValue(333, values[0]);
        m_attrs[1].SetAttrValue(334, values[1]);
        m_attrs[2].SetAttrValue(335, values[3]);
        m_attrs[3].SetAttrValue(336, values[4]);

        for (int i = 0; i < m_exps.Count; i++)
        {
            m_exps[i].SetHorseExpInfo(m_expItemIds[i], (uint)horse.level);
        }

        // Any open skill detail is hidden because it may describe the previous horse's skill.
        m_skillDetail.HideSkillInfo();
        for (int i = 0; i < m_skills.Length; i++)
        {
            // A slot shows only when skillIcon has a non-empty icon at that index. With two icons,
            // slots 3 and 4 are hidden.
            bool has = null != info.skillIcon && i < info.skillIcon.Length && !string.IsNullOrEmpty(info.skillIcon[i]);
            m_skills[i].gameObject.SetActive(has);
            if (has)
            {
                m_skills[i].SetHorseSkillInfo(info, i, (name, desc, icon, quality) =>
                {
                    m_skillDetail.ShowDetail(name, desc, icon, quality);
                });
            }
        }

        // Star 3 with maxrank 5 shows "3/5".
        m_advanceStarLab.text = horse.star + "/" + info.maxrank;
        HorseAdvance advance = InfoMgr<HorseAdvance>.Instance.GetInfo(horse.infoId);
        for (int i = 0; i < m_advanceItems.Length; i++)
        {
            // A cost slot is hidden when there is no advance row, at max star, past the end of
            // costItemID, or for a zero id. costItemNum is read at the same index.
            bool has = null != advance && (int)horse.star < info.maxrank && i < advance.costItemID.Length && advance.costItemID[i] > 0;
            m_advanceItems[i].gameObject.SetActive(has);
            if (has)
            {
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(advance.costItemID[i]);
                int owned = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(advance.costItemID[i]);
                // Needing 5 with 3 owned shows the slot in red; owning 5 or more shows it in
                // white.
                m_advanceItems[i].SetItemInfo(item, advance.costItemNum[i], owned >= advance.costItemNum[i] ? Color.white : Color.red);
            }
        }
    }

    /// <summary>
    /// Shows the page of the given button: m_attrBtn, m_advaBtn or m_equipBtn.
    /// </summary>
    public void ChangeAttrPanel(GameObject btn)
    {
        Init();
        if (null == btn)
        {
            // A null button falls back to the attribute page.
            btn = m_attrBtn;
        }
        m_curPageBtn = btn;
        CloseItemBox();
        m_attrPanel.SetActive(btn == m_attrBtn);
        m_advancePanel.SetActive(btn == m_advaBtn);
        // The equipment page needs a chosen horse; without one, the equip button leaves all three
        // pages hidden.
        bool equip = btn == m_equipBtn && null != m_currentHeroHorse;
        m_equipInfo.gameObject.SetActive(equip);
        if (equip)
        {
            // The equipment page receives this manager, and reads the chosen horse and the
            // attribute rows through it.
            m_equipInfo.SetData(this);
        }
    }

    void OnClickExp(int itemId)
    {
        if (null == m_currentHeroHorse)
            return;
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
        // With none of the item owned, the item-need box opens instead of the use box.
        if (count <= 0)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UIPet);
            return;
        }
        // The id is read before the panel opens, so the callback uses the horse that was chosen at
        // click time.
        uint horseId = (uint)m_currentHeroHorse.id;
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (box) =>
        {
            box.useMoreBox.ShowUseMoreNotInBackPack(item, count, horseId);
        });
    }

    void OnClickRide(GameObject go)
    {
        // Locked horses can't be ridden. The tab is refreshed by the reply's events, not by this
        // click.
        if (null == m_currentHeroHorse || m_currentHeroHorse.islock)
            return;
        Proto.CmdHorseSetCurrHorseReq req = new Proto.CmdHorseSetCurrHorseReq();
        req.id = (uint)m_currentHeroHorse.id;
        byte[] data = Message<HorseMessage>.Instance.GetData<Proto.CmdHorseSetCurrHorseReq>(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void CloseItemBox()
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (null != m_skillDetail)
        {
            m_skillDetail.HideSkillInfo();
        }
    }

    /// <summary>
    /// Equipment step-up rows: the rates of the current step (HorseEquipStepUp for the horse type at
    /// equipStep) and the gain of the next one. The callback hears whether there is no next step.
    /// </summary>
    public void UpdateHorseEquipSetUpAttr(MiracleUIHorseAttr[] attrs, Action<bool> nextStepUpIsNull)
    {
        HorseEquipStepUp curr = null;
        HorseEquipStepUp next = null;
        // The row at equipStep is the current step, and the row at equipStep + 1 is the next. If
        // several rows share a step, the last one enumerated wins.
        foreach (HorseEquipStepUp row in InfoMgr<HorseEquipStepUp>.Instance.InfoDic.Values)
        {
            if (row.horseType != m_currentHeroHorse.horseType)
                continue;
            if (row.equipOrder == m_currentHeroHorse.equipStep)
                curr = row;
            else if (row.equipOrder == m_currentHeroHorse.equipStep + 1)
                next = row;
        }
        // Without a current row, all four values are 0. Without a next row, nextValues is the same
        // array as currValues, so every gain is 0.
        int[] currValues = null == curr ? new int[4] : new int[] { curr.hpMaxRate, curr.minAtkRate, curr.PhyDefRate, curr.MagDefRate };
        int[] nextValues = null == next ? currValues : new int[] { next.hpMaxRate, next.minAtkRate, next.PhyDefRate, next.MagDefRate };
        SetEquipAttrs(attrs, currValues, nextValues, null != next);
        if (null != nextStepUpIsNull)
        {
            // Receives true when no row exists for the next step.
            nextStepUpIsNull(null == next);
        }
    }

    /// <summary>
    /// Equipment piece rows: the attributes of the slot's next piece (HorseEquipInfo for the horse
    /// type, equipStep and slot), per 10000 like the equipment box.
    /// </summary>
    public void UpdateHorseEquipCompoundAttr(MiracleUIHorseAttr[] attrs, int horseEquipType)
    {
        HorseEquipInfo piece = null;
        // The first row the dictionary yields for this type, step and slot is used.
        foreach (HorseEquipInfo row in InfoMgr<HorseEquipInfo>.Instance.InfoDic.Values)
        {
            if (row.horseType == m_currentHeroHorse.horseType && row.equipOrder == m_currentHeroHorse.equipStep && row.horseEquipType == horseEquipType)
            {
                piece = row;
                break;
            }
        }
        // The table values are scaled down by 10000 and floored; for example, an hpMax of 1234567
        // shows as 123.
        int[] values = null == piece ? new int[4] : new int[]
        {
            Mathf.FloorToInt(piece.hpMax * 0.0001f), Mathf.FloorToInt(piece.minAtk * 0.0001f),
            Mathf.FloorToInt(piece.PhyDef * 0.0001f), Mathf.FloorToInt(piece.MagDef * 0.0001f)
        };
        // The same array is passed twice with gains off, so piece rows only show values.
        SetEquipAttrs(attrs, values, values, false);
    }

    void SetEquipAttrs(MiracleUIHorseAttr[] attrs, int[] values, int[] nextValues, bool showGain)
    {
        // Text ids 333..336 name life, attack, physical and magic defence.
        for (int i = 0; i < attrs.Length && i < values.Length; i++)
        {
            attrs[i].gameObject.SetActive(true);
            int gain = nextValues[i] - values[i];
            // The last argument is true only when gains are asked for and the gain is positive;
            // the gain itself is passed either way.
            attrs[i].SetAttrValue(333 + i, values[i], gain, showGain && gain > 0);
        }
    }
}
