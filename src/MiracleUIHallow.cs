/*
 * Drives the hallow strengthening panel: it shows level, experience, score and per-attribute
 * values from the HolyVesselAttrInfo tables for the online hero's HallowLevel and HallowExp.
 * MiracleUIHallow resolves its child widgets once in Init and then redraws through SetData
 * whenever MiracleEventCenter raises an info-update event. It plays effects when it receives a
 * success event. Its three MiracleUIHallowExp slots show the experience items listed in const
 * entry 447. Clicking a slot either opens a purchase box or opens a use box sized to the
 * experience still needed. MiracleUIHallowItem renders one bag item with stars, binding mark and
 * occupation or requirement warnings, and toggles its selection on a short press.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Empty marker types; each serves only as a type key for MiracleEventCenter registration, so
/// handlers are chosen by event type and carry no payload.
/// </summary>
public class MiracleHallowInfoUpdataEvt
{
	public MiracleHallowInfoUpdataEvt()
	{
	}
}
public class MiracleHallowInfoGetEvt
{
	public MiracleHallowInfoGetEvt()
	{
	}
}
public class MiracleHallowSucEvt
{
	public MiracleHallowSucEvt()
	{
	}
}
public class MiracleMeiLanBookSucEvt
{
	public MiracleMeiLanBookSucEvt()
	{
	}
}

public class MiracleUIHallow : MonoBehaviour
{
	private UILabel ExpLab;
	private UILabel LevelLab;
	private UITexture m_SprPer;
	private GameObject particle;
	private GameObject particle_tunshi;
	private GameObject particle_lvlup;
	/// <summary>
	/// Set by outside code before a success event; SetParticleFun reads it to pick the level-up
	/// effect over the swallow effect and then clears it.
	/// </summary>
	public bool Lvlup = false;
	private GameObject CloseBtn;
	private UILabel score;

	private GameObject UIshelter;

	private List<UILabel> attrname = new List<UILabel>();
	private List<UILabel> attrvalue = new List<UILabel>();
	private List<GameObject> addattrvalueobj = new List<GameObject>();
	private List<UILabel> addattrvaluee = new List<UILabel>();
	private List<GameObject> selectobj = new List<GameObject>();
	/// <summary>
	/// Attribute type ids parsed from const entry 384, index-aligned with the attribute label rows
	/// and with HolyVesselAttrInfo.attrVal.
	/// </summary>
	private List<int> AttrType = new List<int>();
	public List<GameObject> UIItems = new List<GameObject>();
	bool isinit = false;
	public  void Awake()
	{
	}
	/// <summary>
	/// Handlers are registered only while the panel is enabled and are removed in OnDisable, so
	/// each enable/disable cycle adds and removes one pair and a hidden panel receives no redraws.
	/// </summary>
	public  void OnEnable()
	{
		MiracleEventCenter.Instance.Register<MiracleHallowInfoUpdataEvt>(UpdataInfo);
		MiracleEventCenter.Instance.Register<MiracleHallowSucEvt>(SucInfo);
	}
	public void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleHallowInfoUpdataEvt>(UpdataInfo);
		MiracleEventCenter.Instance.Unregister<MiracleHallowSucEvt>(SucInfo);
	}

	public void UpdataInfo(object O, MiracleHallowInfoUpdataEvt evt)
	{
		SetData();
	}

	public void SucInfo(object O, MiracleHallowSucEvt evt)
	{
		SetParticleFun();
	}

	/// <summary>
	/// Cancelling both pending timers first means a second success event restarts the 2 s and 1.5 s
	/// countdowns instead of letting an earlier timer cut the new effect short.
	/// </summary>
	public void SetParticleFun()
	{

		CancelInvoke("SetParticle");
		CancelInvoke("SetTunshiPariticle");
		particle.SetActive(true);
		if(Lvlup)
		{
			// Turning an already-active effect off before turning it on makes Unity run its enable
			// again, so the effect replays from the start.
			if(particle_lvlup.activeSelf)
			{
				particle_lvlup.SetActive(false);
			}
			particle_lvlup.SetActive(true);
			// The flag is consumed here, so the next success event plays the swallow effect unless
			// Lvlup is set again.
			Lvlup = false;
		}
		else
		{
			if(particle_tunshi.activeSelf)
			{
				particle_tunshi.SetActive(false);
			}
			particle_tunshi.SetActive(true);
		}
		
		// The base glow stays on for 2 seconds, while whichever burst played is hidden earlier,
		// after 1.5 seconds, by SetTunshiPariticle.
		Invoke("SetParticle", 2);

		Invoke("SetTunshiPariticle", 1.5f);

	}
	public void SetParticle()
	{
		particle.SetActive(false);
	}
	public void SetTunshiPariticle()
	{
		if(particle_tunshi.activeSelf)
		{
			particle_tunshi.SetActive(false);
		}      
		if(particle_lvlup.activeSelf)
		{
			particle_lvlup.SetActive(false);
		} 
	}
	/// <summary>
	/// Guarded by isinit so SetData can call it on every redraw; the child lookups, click bindings
	/// and AttrType parse run once per component.
	/// </summary>
	public  void Init()
	{
        if (isinit)
        {
            return;
        }
        isinit = true;
		ExpLab = transform.Find("HallowStrengthen/Left/TextureBG/Label_Progress").GetComponent<UILabel>();
        LevelLab = transform.Find("HallowStrengthen/Left/TextureBG/Label_Lv").GetComponent<UILabel>();
        m_SprPer = transform.Find("HallowStrengthen/Left/TextureBG/Deco/per").GetComponent<UITexture>();
        particle = transform.Find("HallowStrengthen/Left/TextureBG/Fx_UI_shengqi").gameObject;
        particle.SetActive(false);
        particle_tunshi = transform.Find("HallowStrengthen/Left/TextureBG/Fx_UI_tunshichenggong").gameObject;
        particle_tunshi.SetActive(false);
        SetRenderQueue particle_tunshiCmp = particle_tunshi.GetComponent<SetRenderQueue>();
        if (particle_tunshiCmp == null)
        {
            particle_tunshiCmp = particle_tunshi.AddComponent<SetRenderQueue>();
        }
        // Both bursts get render queue 3500 through SetRenderQueue, a component added only when
        // the object lacks one.
        particle_tunshiCmp.SetQueue(3500);

        particle_lvlup = transform.Find("HallowStrengthen/Left/TextureBG/Fx_UI_zuoqishengji").gameObject;
        particle_lvlup.SetActive(false);
        SetRenderQueue particle_lvlupCmp = particle_lvlup.GetComponent<SetRenderQueue>();
        if (particle_lvlupCmp == null)
        {
            particle_lvlupCmp = particle_lvlup.AddComponent<SetRenderQueue>();
        }
        particle_lvlupCmp.SetQueue(3500);
        UIshelter = transform.FindChild("UIShelter").gameObject;
        UIEventListener.Get(UIshelter).onClick = CloseItemInfo;
        // Rows under Lab are expected to be named "1", "2", … up to the child count; row i fills
        // index i of all four label/object lists, keeping them aligned.
        for (int i = 0; i < transform.Find("HallowStrengthen/Right/Lab").childCount; i++)
        {			
            attrname.Add(transform.Find("HallowStrengthen/Right/Lab/" + (i + 1)).GetComponent<UILabel>());
            attrvalue.Add(transform.Find("HallowStrengthen/Right/Lab/" + (i + 1) + "/Label").GetComponent<UILabel>());
            addattrvalueobj.Add(transform.Find("HallowStrengthen/Right/Lab/" + (i + 1) + "/AddObj").gameObject);
            addattrvaluee.Add(transform.Find("HallowStrengthen/Right/Lab/" + (i + 1) + "/AddObj/Label").GetComponent<UILabel>());
        }
        // Slots are looked up as UIItem01 to UIItem03; OnHallowExpItemClick relies on exactly
        // these names to map a click to a pool index.
        for (int i = 1; i < 4; i++)
        {
            UIItems.Add(transform.FindChild("HallowStrengthen/Right/Exp/UIItem0" + i).gameObject);
        }
        for (int i = 0; i < UIItems.Count; i++)
        {
            UIEventListener.Get(UIItems[i]).onClick = OnHallowExpItemClick;
        }
        score = transform.FindChild("HallowStrengthen/Left/TextureBG/TopDeco01/Num_Score").transform.GetComponent<UILabel>();
        score.text = "";
        SetExpItemState();
        CloseBtn = transform.Find("Mall_MainBG/BtnClose").gameObject;
        UIEventListener.Get(CloseBtn).onClick = CloseBtnClick;
        AttrType.Clear();
        // The const string is a '#'-separated list of integers; a non-numeric entry would make
        // int.Parse throw and leave Init half done with isinit already true.
        string[] attrandrate = InfoMgr<ConstData>.Instance.GetInfo(384).constdata.Split('#');
        for (int i = 0; i < attrandrate.Length; i++)
        {
            AttrType.Add(int.Parse(attrandrate[i]));
        }
    }

    /// <summary>
    /// 关闭物品详情
    /// </summary>
    public void CloseItemInfo(GameObject go)
    {
        MiracleUIItemBoxInfo item = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != item)
            item.Close();
    }

    /// <summary>
    /// Slot i shows pool entry i for i = 0, 1, 2; any slot beyond the third gets no item.
    /// </summary>
    public void SetExpItemState()
    {
        for (int i = 0; i < UIItems.Count; i++)
        {
            MiracleUIHallowExp HallowExp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHallowExp>(UIItems[i]);
            string[] HallowItemPool = InfoMgr<ConstData>.Instance.GetInfo(447).constdata.Split('#');
            {
                if (i == 0)
                {
                    HallowExp.SetHallowExpInfo(int.Parse(HallowItemPool[0]));
                }
                else if (i == 1)
                {
                    HallowExp.SetHallowExpInfo(int.Parse(HallowItemPool[1]));
                }
                else if (i == 2)
                {
                    HallowExp.SetHallowExpInfo(int.Parse(HallowItemPool[2]));
                }
            }
        }
    }

    public void OnHallowExpItemClick(GameObject go)
    {
        // Fallback item id, used only when the clicked object's name matches none of the three
        // slot names.
        int itemId = 2085;
        string[] HallowItemPool = InfoMgr<ConstData>.Instance.GetInfo(447).constdata.Split('#');
        if (go.name == "UIItem01")
        {
            itemId = int.Parse(HallowItemPool[0]);
            SetItemSelect(0);
        }
        else if (go.name == "UIItem02")
        {
            itemId = int.Parse(HallowItemPool[1]);
            SetItemSelect(1);
        }
        else if (go.name == "UIItem03")
        {
            itemId = int.Parse(HallowItemPool[2]);
            SetItemSelect(2);
        }
        ItemInfo m_ItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        int Addvalue = int.Parse(m_ItemInfo.useParamStr);
        int sumcount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
        // With none in the backpack, any open item popup is closed and the purchase prompt for
        // this item opens instead of the use box.
        if (sumcount == 0)
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                MiracleUIItemBoxInfo Iteminfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                Iteminfo.Close();
            }
            if (m_ItemInfo != null)
            {
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(m_ItemInfo, MiracleEnumType.UIType.UIHallow, null);
            }
            return;
        }
        else
        {
            int lvl = Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel;
            HolyVesselAttrInfo nextinfo = InfoMgr<HolyVesselAttrInfo>.Instance.GetInfo(lvl + 1);
            // With no table row for the next level the hallow is at its cap, so an error tip is
            // shown and no item box opens.
            if (nextinfo == null)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6789));
                return;
            }
            int needexp = 0;
            // The last table entry is taken as the maximum level; the remaining experience to
            // reach it is its needExp minus the current level's needExp minus the current
            // HallowExp (at level 0 there is no current row to subtract).
            HolyVesselAttrInfo maxInfo = InfoMgr<HolyVesselAttrInfo>.Instance.InfoDic.Values.LastOrDefault();
			if(lvl == 0)
			{
				needexp = maxInfo.needExp - Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp;
			}
			else
			{
				needexp = maxInfo.needExp - InfoMgr<HolyVesselAttrInfo>.Instance.InfoDic[lvl].needExp - Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp;
			}
            int maxcount = m_ItemInfo.maxCount;
            int needNum = 0;
            // Items needed is remaining exp divided by the item's gain, plus one. Example: 650
            // remaining, 100 per item gives 650 / 100 + 1 = 7. That is then capped at maxCount
            // when the stack exceeds it, otherwise at the owned count, e.g. owning 5 gives min(7,
            // 5) = 5.
            needNum = needexp / Addvalue + 1;
            if (sumcount > maxcount)
            {
                needNum = needNum > maxcount ? maxcount : needNum;
            }
            else
            {
                needNum = sumcount > needNum ? needNum : sumcount;
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                MiracleUIItemBoxInfo Iteminfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                if (Iteminfo != null)
                {
                    Iteminfo.Close();
                }
            }
            // The box opens asynchronously; the callback reloads the item by id and pre-fills the
            // use box with the quantity computed above.
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo,Vector3.zero, (m_BoxInfo) =>
            {
                ItemInfo curitempool = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                if (curitempool != null)
                {
                    m_BoxInfo.useMoreBox.ShowUseHallowExpItem(curitempool, needNum);
                }
            });
        }
    }

    /// <summary>
    /// Highlights only the slot at index and clears the rest; if a slot lacks the
    /// MiracleUIHallowExp component the loop stops there and later slots keep their old state.
    /// </summary>
    public void SetItemSelect(int index)
    {
        for (int i = 0; i < UIItems.Count; i++)
        {
            MiracleUIHallowExp HallowExp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHallowExp>(UIItems[i]);
            if (HallowExp == null)
            {
                return;
            }
            if (i == index)
            {
                HallowExp.SetSetlect(true);
            }
            else
            {
                HallowExp.SetSetlect(false);
            }
        }
    }

    public void CloseBtnClick(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIHallow);
    }

    /// <summary>
    /// Full redraw: ensures Init ran, refreshes the item slots, then fills labels, progress bar and
    /// attribute rows from the current and next level rows.
    /// </summary>
    public void SetData()
    {
        Init();
        SetExpItemState();
        HolyVesselAttrInfo curinfo = InfoMgr<HolyVesselAttrInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel);
        HolyVesselAttrInfo nextinfo = InfoMgr<HolyVesselAttrInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel + 1);
        if (curinfo != null)
        {
            SetHallowScore(curinfo);
        }
        LevelLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel.ToString();
        // At max level (no next row) the label shows text 5605 and the bar is pinned full.
        // Otherwise it shows HallowExp over the next level's EveryLvlExp, e.g. 30/120, and the
        // shader _Amount becomes 30 / 120 = 0.25.
        ExpLab.text = nextinfo == null ? Singleton<MiracleLanguageManager>.Instance.GetText(5605) : Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp.ToString() + "/" + nextinfo.EveryLvlExp.ToString();
        if (null != m_SprPer)
        {
            m_SprPer.enabled = false;
            m_SprPer.material.SetFloat("_Amount", nextinfo == null ? 1.0f : 1.0f * Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp / nextinfo.EveryLvlExp);
            m_SprPer.enabled = true;
        }
        // Bounded by the shorter of the label rows and AttrType, so extra rows or extra configured
        // types are simply not drawn.
        for (int i = 0; i < Mathf.Min(attrname.Count, AttrType.Count); i++)
        {
            attrname[i].gameObject.SetActive(true);
            // Attribute names come from surface text id type + 1000, e.g. type 3 uses text 1003.
            attrname[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(AttrType[i] + 1000);
            int value1 = curinfo == null ? 0 : curinfo.attrVal[i];
            attrvalue[i].text = value1.ToString();
            addattrvalueobj[i].gameObject.SetActive(nextinfo != null);
            if (nextinfo != null)
            {
                int value = nextinfo.attrVal[i] - value1;
                // A row whose value does not change at the next level is hidden entirely; only
                // positive gains show the "+" label, so a decrease hides that label but keeps the
                // row visible.
                attrname[i].gameObject.SetActive(value != 0);
                if (value > 0)
                {
                    addattrvaluee[i].text = value.ToString();
                    addattrvaluee[i].gameObject.SetActive(true);
                }
                else
                {
                    addattrvaluee[i].gameObject.SetActive(false);
                }
            }
        }
        // Also refreshes the hallow indicator on the main game UI when that UI exists.
        if (MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.UpdateHallowPointState();
        }
	}

	public void SetHallowScore(HolyVesselAttrInfo curinfo)
	{
		score.text = curinfo.Score.ToString();
	}
}

public class MiracleUIHallowExp : MonoBehaviour
{
	private UILabel m_num;
	private UISprite m_icon;
	private UISprite m_qulity;
	private GameObject m_add;
	private GameObject select;
	public GameObject spr_redPoint;
	private bool init = false;
	private int id;
	/// <summary>
	/// Resolves the slot's child widgets once, guarded by init, so every public method can call it
	/// first.
	/// </summary>
	public void Init()
	{
		if(init)
		{
			return;
		}
		init = true;
		Transform tran = transform;
		m_num = tran.FindChild("num").GetComponent<UILabel>();
		m_icon = tran.FindChild("Icon").GetComponent<UISprite>();
		m_qulity = tran.FindChild("qulity").GetComponent<UISprite>();
		select = tran.FindChild("select").gameObject;
		m_add = tran.FindChild("add").gameObject;
		spr_redPoint = tran.FindChild("redPoint").gameObject;
	}

	/// <summary>
	/// Shows the item in colour with its count and no "add" marker when owned, or greyed with the
	/// "add" marker when not. The red point appears only when the item is owned and a next hallow
	/// level exists. If the item id is unknown, only id is stored and the widgets keep their
	/// previous look.
	/// </summary>
	public void SetHallowExpInfo(int itemid)
	{
		Init();
		id = itemid;
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
		if(info == null)
		{
			return;
		}
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info,m_icon,0);
		m_icon.spriteName = info.icon;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_qulity);
		int sumcount = 0;
		// With no online hero role the count stays 0, so the slot renders as not owned.
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
		{
			sumcount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemid);
		}
		if(sumcount > 0)
		{
			m_num.text = sumcount.ToString();
			m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_icon.atlas);
            if (m_add.activeSelf)
            {
                m_add.SetActive(false);
            }
            HolyVesselAttrInfo nextInfo = InfoMgr<HolyVesselAttrInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel + 1);
            spr_redPoint.SetActive(nextInfo != null);
        }
		else
		{
			m_num.text = "";
			m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_icon.atlas);
            if (!m_add.activeSelf)
            {
                m_add.SetActive(true);
            }
            spr_redPoint.SetActive(false);
        }
		m_icon.MarkAsChanged();
		m_num.MarkAsChanged();
    }

    /// <summary>
    /// Init is called here as well because selection may be set before any item info has been
    /// assigned.
    /// </summary>
    public void SetSetlect(bool flag)
    {
        Init();
        select.SetActive(flag);
    }

}

public class MiracleUIHallowItem : MonoBehaviour
{
    private UISprite icon;
    private UISprite quality;
    private GameObject select;
    private GameObject error1;
    private GameObject error2;
    private GameObject banding;
    private MiracleUIHallow uiHallow;
    private MiracleItemInfo Iteminfo;
    bool isinit = false;
    public ItemInfo curItemInfo;
    public bool isSelect = false;
    public uint Pos;
    public ulong uid;
    private List<GameObject> statrlists = new List<GameObject>();
    /// <summary>
    /// Caches child widgets and the three star objects, and binds press handling on the icon; runs
    /// once per component.
    /// </summary>
    private void Init()
    {
        if (isinit)
        {
            return;
        }
        isinit = true;
        icon = transform.Find("ICON").GetComponent<UISprite>();
        quality = transform.Find("UI_Quality").GetComponent<UISprite>();
        select = transform.Find("SelectMask").gameObject;
        select.SetActive(false);
        error1 = transform.Find("Error01").gameObject;
        error2 = transform.Find("Error02").gameObject;
        banding = transform.Find("UI_BindingMark").gameObject;
        for (int i = 1; i <= 3; i++)
        {
            statrlists.Add(transform.Find("Star/Star0" + i).gameObject);
        }
        UIEventListener.Get(icon.gameObject).onPress = ShowDetial;
    }
    /// <summary>
    /// A press schedules the detail popup after 0.5 s. Releasing cancels it, so a short tap never
    /// shows details. On release, if the item popup is open (for example after a long press) it is
    /// closed instead of toggling selection; otherwise the item's selection flips.
    /// </summary>
    private void ShowDetial(GameObject go, bool ispress)
    {
        if (ispress)
        {
            Invoke("ShowRecoverDetail", 0.5f);
            return;
        }
        CancelInvoke("ShowRecoverDetail");
        MiracleUIItemBoxInfo Iteminfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != Iteminfo)
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                Iteminfo.Close();
                return;
            }
        }
        SelectClick();
    }
    private void ShowRecoverDetail()
    {
        ShowRecoverEquipDetails(Iteminfo);
    }
    public void SelectClick()
    {
        // isSelect mirrors the mask's active state after the toggle, so both stay in step.
        select.SetActive(!select.activeSelf);
        isSelect = select.activeSelf;
    }
    /// <summary>
    /// Copies position and unique id from the bag item, then draws icon, binding mark, quality and
    /// stars. The first starNum of the three stars are shown and the rest hidden, so starNum is
    /// expected to be 0–3.
    /// </summary>
    public void SetData(MiracleItemInfo iteminfo, MiracleUIHallow Hallow)
    {
        Init();
        uiHallow = Hallow;
        Iteminfo = iteminfo;
        ItemInfo curitempool = InfoMgr<ItemInfo>.Instance.GetInfo(iteminfo.infoId);
        curItemInfo = curitempool;
        Pos = iteminfo.pos;
        uid = iteminfo.itemId;
        icon.spriteName = curitempool.icon;
        banding.SetActive(iteminfo.isBind);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(curitempool.color, quality, null);
        for (int i = 0; i < curitempool.starNum; i++)
        {
            statrlists[i].SetActive(true);
        }
        for (int i = curitempool.starNum; i < 3; i++)
        {
            statrlists[i].SetActive(false);
        }
        // error1 marks an item of another occupation group; error2 marks an item this hero cannot
        // use now. For the hero's own occupation, error2 is set when the use level exceeds the
        // hero level or any intelligence, physique, agility or strength requirement exceeds the
        // hero's stat. Otherwise both flags reflect the group check.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(curitempool.itemId))
        {
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(curitempool.itemId);
            error1.SetActive(false);
            if (curitempool.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                error2.SetActive(true);
                return;
            }
            if (equip != null)
            {
                if (equip.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte || equip.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys || equip.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile || equip.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
                {
                    error2.SetActive(true);
                    return;
                }
                error2.SetActive(false);
                return;
            }
            error2.SetActive(false);
        }
        else
        {
            if (IsMyOccupationGroup(curitempool))
            {
                error1.SetActive(false);
                error2.SetActive(true);
                return;
            }
            error2.SetActive(true);
            error1.SetActive(true);
        }
    }

    /// <summary>
    /// An empty occupation list counts as usable by every group. Otherwise the '#'-separated
    /// occupation ids are checked in order, and the first whose group equals the hero's occupation
    /// group returns true.
    /// </summary>
    private bool IsMyOccupationGroup(ItemInfo itemInfo)
    {
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.itemId);
        bool curIsGroup = false;
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            curIsGroup = true;
        }
        else
        {
            string[] occs = equipInfo.occpu.Split('#');
            OccupationInfo curInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            for (int k = 0; k < occs.Length; k++)
            {
                int id = int.Parse(occs[k]);
                OccupationInfo equipOcc = InfoMgr<OccupationInfo>.Instance.GetInfo(id);
                if (equipOcc.group == curInfo.group)
                {
                    curIsGroup = true;
                    break;
                }
            }
        }
        return curIsGroup;
    }

    /// <summary>
    /// Opens the item popup asynchronously and shows this bag equipment against the hero's
    /// occupation once the panel is ready.
    /// </summary>
    private void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, itemInfo, true, false, false, null);
        });
    }
}
