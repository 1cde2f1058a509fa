/*
 * Caches the role page's child widgets and wires its clicks once, through Init; every public entry
 * calls Init first, so other panels may call in before Awake has run. While the page is enabled it
 * listens for the role-attribute event and redraws the header, point page, attribute page and the
 * title and point red dots. Stat points are staged locally in m_addPoints and shown as green
 * pluses; confirming sends them in one request and clears the staging, and the redraw after the
 * server's update shows the new totals. The attribute list and the title list reuse rows cloned
 * from hidden templates, growing the pool as needed and hiding the rows left over from an earlier,
 * longer fill.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Role page of the character panel (UIPlayerInfo/Charactor): name, level, occupation, guild and
/// power; the pages of stat points (0, UIPageType.Point), attributes (1) and point reset (2); the
/// honour rank (title 1, promoted with CmdAttrPromoteHonorReq) and the title list (title 2); links
/// to achievements, head portraits and the wardrobe (UIFashion); the rename box. m_points are the red dots of the title,
/// point and head buttons.
/// </summary>
public class MiracleUIRoleDataInfo : MonoBehaviour
{
    /// <summary>
    /// Although public, Init replaces this with a new three-element array: 0 is the title button's
    /// tip, 1 the point toggle's tip, 2 the head button's tip, so any value set from outside before
    /// Init is overwritten.
    /// </summary>
    public GameObject[] m_points;

    private UILabel m_nameLab;
    private UILabel m_levelLab;
    private UILabel m_occLab;
    private UILabel m_guildLab;
    private UILabel m_powerLab;
    private GameObject m_achBtn;
    private GameObject m_achTips;
    private GameObject m_titleBtn;
    private GameObject m_headBtn;
    private GameObject m_reNameBtn;
    private GameObject m_fashionBtn;
    private GameObject m_career;

    private GameObject[] m_pageToggles;
    private GameObject[] m_pages;

    private UILabel m_freePointLab;
    private UILabel[] m_statLabs;
    /// <summary>
    /// Points staged per stat, index i matching stat label i and sent as stre, dext, cons and inte
    /// in that order; nothing reaches the server until confirm, and confirm resets all four to
    /// zero.
    /// </summary>
    private uint[] m_addPoints = new uint[4];

    private UIGrid m_attrGrid;
    private GameObject m_attrTemplate;
    /// <summary>
    /// Pool of attribute rows; it grows in UpdateAttrPage and never shrinks, unused rows are only
    /// hidden.
    /// </summary>
    private List<MiracleUIHeroAttr> m_attrs = new List<MiracleUIHeroAttr>();
    private GameObject m_attrTips;
    private UILabel m_attrTipsLab;

    private GameObject m_title1;
    private UILabel m_honorLab;
    private UILabel m_honorNextLab;
    private GameObject m_promoteBtn;
    private GameObject m_title2;
    private UIGrid m_titleGrid;
    private GameObject m_titleTemplate;
    private List<MircaleUITitleItem> m_titleItems = new List<MircaleUITitleItem>();

    private GameObject m_reName;
    private UIInput m_reNameInput;

    private bool init = false;

    /// <summary>
    /// Safe to call any number of times: the init flag makes every call after the first return at
    /// once, which is why Awake, OnEnable and each public method can all call it.
    /// </summary>
    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        Transform lab = t.FindChild("Right/PlayerInfo_Main/CharactorInfo_BG/Lab");
        m_nameLab = lab.FindChild("Lab_Name").GetComponent<UILabel>();
        m_levelLab = lab.FindChild("Lab_Level").GetComponent<UILabel>();
        m_occLab = lab.FindChild("Lab_Occupation").GetComponent<UILabel>();
        m_guildLab = lab.FindChild("Lab_Guild").GetComponent<UILabel>();
        m_powerLab = lab.FindChild("Lab_Power").GetComponent<UILabel>();
        m_achBtn = lab.FindChild("Lab_AchievementSprite").gameObject;
        m_achTips = lab.FindChild("Lab_AchievementSprite/Tips").gameObject;
        m_career = lab.FindChild("Career").gameObject;

        Transform main = t.FindChild("Right/PlayerInfo_Main");
        m_titleBtn = main.FindChild("Btn_Title").gameObject;
        m_headBtn = main.FindChild("Btn_Head").gameObject;
        m_reNameBtn = main.FindChild("Btn_ReName").gameObject;
        m_fashionBtn = main.FindChild("Btn_Fashion").gameObject;

        m_pageToggles = new GameObject[3];
        m_pages = new GameObject[3];
        // Page i is found by pageNames[i] and its toggle by "Toggle" + i, so index 0, 1 and 2 mean
        // point, attribute and reset pages everywhere in this class.
        string[] pageNames = new string[] { "Point", "Attr", "Reset" };
        for (int i = 0; i < m_pages.Length; i++)
        {
            m_pageToggles[i] = t.FindChild("Left/Toggles/Toggle" + i).gameObject;
            m_pages[i] = t.FindChild("Left/Pages/" + pageNames[i]).gameObject;
        }
        m_points = new GameObject[3];
        m_points[0] = m_titleBtn.transform.FindChild("Tips").gameObject;
        m_points[1] = m_pageToggles[0].transform.FindChild("Tips").gameObject;
        m_points[2] = m_headBtn.transform.FindChild("Tips").gameObject;

        Transform point = m_pages[0].transform;
        m_freePointLab = point.FindChild("Lab_FreePoint").GetComponent<UILabel>();
        m_statLabs = new UILabel[4];
        for (int i = 0; i < m_statLabs.Length; i++)
        {
            m_statLabs[i] = point.FindChild("Stat" + i + "/Label").GetComponent<UILabel>();
            // A fresh local per pass gives each lambda its own index; capturing i would leave
            // every button seeing the loop's final value 4, past the end of m_addPoints.
            int index = i;
            UIEventListener.Get(point.FindChild("Stat" + i + "/Btn_Add").gameObject).onClick = go => AddPoint(index);
        }
        UIEventListener.Get(point.FindChild("Btn_Confirm").gameObject).onClick = OnClickAllocPoint;
        UIEventListener.Get(point.FindChild("Btn_Auto").gameObject).onClick = OnClickAutoPoint;
        UIEventListener.Get(m_pages[2].transform.FindChild("Btn_Reset").gameObject).onClick = OnClickResetPoint;

        m_attrGrid = m_pages[1].transform.FindChild("Grid").GetComponent<UIGrid>();
        m_attrTemplate = m_pages[1].transform.FindChild("Grid/Item").gameObject;
        // The template stays hidden so it never shows as a row; the rows cloned from it start
        // hidden too, which is why UpdateAttrPage activates each row it fills.
        m_attrTemplate.SetActive(false);
        m_attrTips = t.FindChild("AttrTips").gameObject;
        m_attrTipsLab = t.FindChild("AttrTips/Label").GetComponent<UILabel>();

        m_title1 = t.FindChild("Title1").gameObject;
        m_honorLab = t.FindChild("Title1/Lab_Honor").GetComponent<UILabel>();
        m_honorNextLab = t.FindChild("Title1/Lab_Next").GetComponent<UILabel>();
        m_promoteBtn = t.FindChild("Title1/Btn_Promote").gameObject;
        m_title2 = t.FindChild("Title2").gameObject;
        m_titleGrid = t.FindChild("Title2/Grid").GetComponent<UIGrid>();
        m_titleTemplate = t.FindChild("Title2/Grid/TitleItem").gameObject;
        m_titleTemplate.SetActive(false);

        m_reName = t.FindChild("ReName").gameObject;
        m_reNameInput = t.FindChild("ReName/Input").GetComponent<UIInput>();

        // The title, rename and tip boxes start closed; only their buttons open them.
        m_title1.SetActive(false);
        m_title2.SetActive(false);
        m_reName.SetActive(false);
        m_attrTips.SetActive(false);

        UIEventListener.Get(m_achBtn).onClick = ShowAchievementView;
        UIEventListener.Get(m_titleBtn).onClick = ShowTile1View;
        UIEventListener.Get(t.FindChild("Title1/Btn_Title2").gameObject).onClick = ShowTitle2View;
        UIEventListener.Get(t.FindChild("Title1/Btn_Close").gameObject).onClick = CloseTitleView;
        UIEventListener.Get(t.FindChild("Title2/Btn_Close").gameObject).onClick = CloseTitleView;
        UIEventListener.Get(m_promoteBtn).onClick = OnClickPromoteHonor;
        UIEventListener.Get(m_headBtn).onClick = OnClickHead;
        UIEventListener.Get(m_reNameBtn).onClick = ReName;
        UIEventListener.Get(m_fashionBtn).onClick = OnClickFashion;
        UIEventListener.Get(t.FindChild("ReName/Btn_Cancel").gameObject).onClick = ReNameCancel;
        for (int i = 0; i < m_pageToggles.Length; i++)
        {
            int index = i;
            UIEventListener.Get(m_pageToggles[i]).onClick = go => LinkClickToggleEvt(index);
        }
    }

    public void Awake()
    {
        Init();
    }

    public void OnEnable()
    {
        Init();
        UpdateRoleData();
        // Registered here and removed in OnDisable so the handler runs only while the page is
        // shown and is never added twice across repeated enables.
        MiracleEventCenter.Instance.Register<MiracleRoleTransInfoUpdata>(OnRoleAttr);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleRoleTransInfoUpdata>(OnRoleAttr);
    }

    // The role's base attributes came (free points after spending or a reset among them).
    void OnRoleAttr(object sender, MiracleRoleTransInfoUpdata evt)
    {
        UpdateRoleData();
    }

    public void OnBack()
    {
        Init();
        UpdateRoleData();
        HeadTipCheck();
        SetAchTips();
    }

    /// <summary>
    /// Redraws both the point and attribute pages whether or not they are visible; the head red dot
    /// is not touched here, only in HeadTipCheck.
    /// </summary>
    public void UpdateRoleData()
    {
        Init();
        MiracleHeroRole role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        // No online role yet means nothing to show, so the labels keep their previous text.
        if (null == role)
            return;
        m_nameLab.text = role.name;
        m_levelLab.text = role.level.ToString();
        SetOccBright();
        m_guildLab.text = string.IsNullOrEmpty(role.guildName) ? "" : role.guildName;
        m_powerLab.text = role.battlepoint.ToString();
        UpdatePointPage();
        UpdateAttrPage();
        // The title dot needs both an honour rank that can be promoted and the title function
        // being pushed; SetTitle1RedTips applies the same second condition.
        m_points[0].SetActive(role.CanUpgradeHonor() && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Title));
        m_points[1].SetActive(Singleton<ToolHelper>.Instance.IsHeroCanAddPoint());
    }

    /// <summary>
    /// Shows page 0 (points), 1 (attributes) or 2 (point reset).
    /// </summary>
    public void LinkClickToggleEvt(int page)
    {
        Init();
        for (int i = 0; i < m_pages.Length; i++)
        {
            m_pages[i].SetActive(i == page);
        }
        HideAttr();
        // Only pages 0 and 1 are refreshed on switch; the reset page shows no role data and just
        // holds its button.
        if (page == (int)MiracleEnumType.UIPageType.Point)
        {
            UpdatePointPage();
        }
        else if (page == 1)
        {
            UpdateAttrPage();
        }
    }

    // ---------------- points ----------------

    void UpdatePointPage()
    {
        MiracleHeroRole role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        // Role values in the same order as m_statLabs and m_addPoints.
        uint[] stats = new uint[] { role.stre, role.agile, role.phys, role.inte };
        uint added = 0;
        for (int i = 0; i < m_statLabs.Length; i++)
        {
            added += m_addPoints[i];
            // With a stat of 20 and 3 staged, the label reads "20[11BA74]+3[-]", the plus part
            // drawn in the NGUI colour tag; with none staged it is just "20".
            m_statLabs[i].text = m_addPoints[i] > 0 ? stats[i] + "[11BA74]+" + m_addPoints[i] + "[-]" : stats[i].ToString();
        }
        // Free points shown are the role's points minus those staged, e.g. 5 free with 2 staged
        // shows 3.
        m_freePointLab.text = (role.point - added).ToString();
    }

    void AddPoint(int index)
    {
        uint added = m_addPoints[0] + m_addPoints[1] + m_addPoints[2] + m_addPoints[3];
        // Stops staging once the staged total reaches the role's free points; with 3 free and 1
        // staged on each of three stats, further clicks do nothing.
        if (added >= Singleton<MiracleHero>.Instance.OnLineHeroRole.point)
            return;
        m_addPoints[index]++;
        UpdatePointPage();
    }

    void OnClickAllocPoint(GameObject go)
    {
        // Nothing staged means no request is sent.
        if (m_addPoints[0] + m_addPoints[1] + m_addPoints[2] + m_addPoints[3] == 0)
            return;
        Proto.CmdAttrAllocPointReq req = new Proto.CmdAttrAllocPointReq();
        req.stre = m_addPoints[0];
        req.dext = m_addPoints[1];
        req.cons = m_addPoints[2];
        req.inte = m_addPoints[3];
        byte[] data = Message<AttrAllocPointMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
        // Staging is cleared right after sending, without waiting for a reply; the next
        // UpdatePointPage shows the server's values without pluses.
        m_addPoints = new uint[4];
    }

    void OnClickAutoPoint(GameObject go)
    {
        Proto.CmdAttrAutoAssignPointsReq req = new Proto.CmdAttrAutoAssignPointsReq();
        req.isOpen = 1;
        byte[] data = Message<AttrAutoPointMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    void OnClickResetPoint(GameObject go)
    {
        Proto.CmdAttrResetPointReq req = new Proto.CmdAttrResetPointReq();
        byte[] data = Message<AttrClearPointMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    // ---------------- attributes ----------------

    void UpdateAttrPage()
    {
        // Sorting by ID fixes the row order no matter how the dictionary orders its values.
        List<HeroAttrInfo> infos = new List<HeroAttrInfo>(InfoMgr<HeroAttrInfo>.Instance.InfoDic.Values);
        infos.Sort((a, b) => a.ID.CompareTo(b.ID));
        int index = 0;
        for (int i = 0; i < infos.Count; i++)
        {
            // Title rows of the table are skipped and do not use up a row, so rows stay
            // contiguous; with IDs 1, 2 (title) and 3, rows 0 and 1 show IDs 1 and 3.
            if (infos[i].isTitle != 0)
                continue;
            // Clones new rows only when the pool is shorter than the number needed so far.
            while (m_attrs.Count <= index)
            {
                GameObject go = NGUITools.AddChild(m_attrGrid.gameObject, m_attrTemplate);
                go.name = "Attr" + m_attrs.Count;
                m_attrs.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHeroAttr>(go));
            }
            m_attrs[index].gameObject.SetActive(true);
            m_attrs[index].InitHeroAttr(infos[i], ShowAttrTips, null);
            index++;
        }
        // Hides rows left over from an earlier fill that used more of them.
        for (int i = index; i < m_attrs.Count; i++)
        {
            m_attrs[i].gameObject.SetActive(false);
        }
        // Repositions after all activation changes so the grid lays out only the visible rows.
        m_attrGrid.Reposition();
    }

    void ShowAttrTips(GameObject go)
    {
        // The click comes from a child of the attribute row, so the row component is looked up on
        // its parent; a click from anything else is ignored.
        MiracleUIHeroAttr attr = go.transform.parent.GetComponent<MiracleUIHeroAttr>();
        if (null == attr)
            return;
        m_attrTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attr.LanId) + " " + Singleton<ToolHelper>.Instance.GetAttrValue(attr.AttrId);
        m_attrTips.SetActive(true);
    }

    public void HideAttr()
    {
        Init();
        m_attrTips.SetActive(false);
    }

    // ---------------- occupation ----------------

    public void SetCareerState(bool state)
    {
        Init();
        m_career.SetActive(state);
    }

    /// <summary>
    /// The occupation label shows the current occupation's name.
    /// </summary>
    public void SetOccBright()
    {
        Init();
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        m_occLab.text = null == info ? "" : Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
    }

    // ---------------- titles ----------------

    public void ShowTile1View(GameObject go)
    {
        Init();
        m_title2.SetActive(false);
        m_title1.SetActive(true);
        UpdateTitle1Data();
    }

    void ShowTitle2View(GameObject go)
    {
        m_title1.SetActive(false);
        m_title2.SetActive(true);
        UpdateTitle2Data();
    }

    void CloseTitleView(GameObject go)
    {
        m_title1.SetActive(false);
        m_title2.SetActive(false);
    }

    /// <summary>
    /// Honour rank: the current rank and what the next one needs (power and honour experience).
    /// </summary>
    public void UpdateTitle1Data()
    {
        Init();
        MiracleHeroRole role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        HonorInfo curr = role.honor > 0 ? InfoMgr<HonorInfo>.Instance.GetInfo(role.honor) : null;
        // Honour 0 means no current rank, and the first rank to reach is then read from constant
        // 204's text, which int.Parse requires to be an integer or it throws.
        HonorInfo next = null != curr ? InfoMgr<HonorInfo>.Instance.GetInfo(curr.nextID) : InfoMgr<HonorInfo>.Instance.GetInfo(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(204).constdata));
        m_honorLab.text = null == curr ? "" : Singleton<MiracleLanguageManager>.Instance.GetText(curr.nameDesID);
        // For example, power 5000 against a required 6000 and honour 120 against 300 reads
        // "5000/6000  120/300".
        m_honorNextLab.text = null == next ? "" : role.battlepoint + "/" + next.power + "  " + role.honorexp + "/" + next.honorExp;
        // With no next rank found, for instance at the top rank, the promote button is hidden.
        m_promoteBtn.SetActive(null != next);
        SetTitle1RedTips(role.CanUpgradeHonor());
    }

    public void SetTitle1RedTips(bool show)
    {
        Init();
        m_points[0].SetActive(show && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Title));
    }

    void OnClickPromoteHonor(GameObject go)
    {
        // The request goes out only when the role reports the rank can be promoted; otherwise the
        // click does nothing.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.CanUpgradeHonor())
            return;
        Proto.CmdAttrPromoteHonorReq req = new Proto.CmdAttrPromoteHonorReq();
        byte[] data = Message<PromoteHonorMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Title list: one row per title the hero holds, the worn one marked.
    /// </summary>
    public void UpdateTitle2Data()
    {
        Init();
        MiracleHeroRole role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        int index = 0;
        // Entries that are null or have no table row are skipped without using up a row, so shown
        // rows stay contiguous.
        for (int i = 0; i < role.titleDataList.Count; i++)
        {
            Proto.TitleData data = role.titleDataList[i];
            TitleInfo info = null == data ? null : InfoMgr<TitleInfo>.Instance.GetInfo((int)data.id);
            if (null == info)
                continue;
            while (m_titleItems.Count <= index)
            {
                GameObject go = NGUITools.AddChild(m_titleGrid.gameObject, m_titleTemplate);
                go.name = "Title" + m_titleItems.Count;
                MircaleUITitleItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MircaleUITitleItem>(go);
                // Each row is initialised once, when it is created; reused rows are only refilled.
                item.Init();
                m_titleItems.Add(item);
            }
            MircaleUITitleItem row = m_titleItems[index];
            row.gameObject.SetActive(true);
            row.SetIndexAndId(index, info.id);
            row.SetTitleName(Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID));
            // A row is marked worn when its id equals the role's titleId; selection marks are
            // cleared on every refill.
            row.SetTitleIsWear(role.titleId == info.id);
            row.SetSelectSpriteActive(false);
            index++;
        }
        for (int i = index; i < m_titleItems.Count; i++)
        {
            m_titleItems[i].gameObject.SetActive(false);
        }
        m_titleGrid.Reposition();
    }

    // ---------------- achievements and head ----------------

    public void SetAchTips()
    {
        Init();
        m_achTips.SetActive(Singleton<ToolHelper>.Instance.IsCanGetAchievement());
    }

    public void ShowAchievementView(GameObject go)
    {
        // The panel is shown first, and the callback then sets it up through its own instance.
        MiracleUIManager.Instance.ShowPanel<MiracleUIAchievement>(MiracleEnumType.UIType.UIAchievement, Vector3.zero, (achview) =>
        {
            achview.CreateLeftBtn(null);
        });
    }

    /// <summary>
    /// The only places that update the head dot are here and OnBack, which calls this.
    /// </summary>
    public void HeadTipCheck()
    {
        Init();
        m_points[2].SetActive(Singleton<ToolHelper>.Instance.IsHeroHeadIconCanActive());
    }

    void OnClickHead(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIHeadPortrait>(MiracleEnumType.UIType.UIHeadPortrait, Vector3.zero, (head) =>
        {
            head.OpenUI();
        });
    }

    // The wardrobe: fashions and the charm (the charm dress counts in this page's red dot).
    void OnClickFashion(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIFashion>(MiracleEnumType.UIType.UIFashion, Vector3.zero, (fashion) =>
        {
            fashion.SetData(false);
        });
    }

    // ---------------- rename ----------------

    public void ReName(GameObject go)
    {
        Init();
        // The input is emptied each time the box opens, so no earlier attempt is left in it.
        m_reNameInput.value = "";
        m_reName.SetActive(true);
    }

    public void ReNameCancel(GameObject go)
    {
        Init();
        m_reName.SetActive(false);
    }

    /// <summary>
    /// Shows the role's current name in the header and closes the rename box.
    /// </summary>
    public void RefershReName()
    {
        Init();
        m_nameLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.name;
        m_reName.SetActive(false);
    }
}
