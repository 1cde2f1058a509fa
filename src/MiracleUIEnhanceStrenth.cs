/*
 * Drives the equipment-enhance panel for one body slot. SetStrenthInfo(pos) reads the slot's
 * BodyPositionData, the hero level and the config tables, then fills in the stars, the luck bar,
 * the material and coin costs, the base attributes and the auto-enhance target picker. The enhance
 * button runs StrenthEvt, which checks the level cap, a full step, missing materials or coin and
 * the drop warning before it sends a request to the server. Auto-enhance reuses StrenthEvt through
 * an Invoke timer, and each later SetStrenthInfo either schedules the next tick or stops.
 * StrenthEvt reads the flags that SetStrenthInfo computes (enoughItem, enoughGold, needItem,
 * needGold, isStepFull), so SetStrenthInfo must run for the current slot first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Proto;

public class MiracleUIEnhanceStrenth : MonoBehaviour
{
	public UILabel m_Title;

	public UILabel m_LabPrice;

	public UILabel m_LevUpTop;

	public UILabel m_LabLuck;

	public UISlider m_SprLuck;

	/// <summary>
	/// Thumb object of the luck slider; SetLuckData shows it only when the luck value is above
	/// zero.
	/// </summary>
	private GameObject m_SprLuckThumbObj;

	public UILabel m_LabStren;

	/// <summary>
	/// VIP blessing hint under the auto panel; RefershViplabel_BlessingVipTips chooses its text
	/// each time the panel is enabled.
	/// </summary>
	private UILabel VipTipLab;

    public UIGrid grid;

	public GameObject m_ItemsParent;

	public GameObject m_StrenthBtn;


	private UISprite m_StrenSpr;

	private GameObject m_StarParent;

	private GameObject m_RateFrame;

    private GameObject m_AutoEnhanceBtn;
	private GameObject m_AutoPanel;
	private GameObject m_AutoFlag;
	private GameObject m_AutoTicketBtn;

	private GameObject m_AutoSelectBtn;
    private UILabel m_AutoSelectLab;
    private UILabel m_AutoBtnLab;

    /// <summary>
    /// Five preset target entries. ConfirmLev and SetCurrShowLev both map index i to an offset of
    /// Length - i, so index 0 is +5 over the current level and index 4 is +1.
    /// </summary>
    private GameObject[] m_AutoLevGroup;
    private UILabel[] m_AutoLevLab;

    private GameObject m_AutoGroupGrid;

    private GameObject m_Liuguangtips;


    public GameObject AutoGroupGrid
    {
        get
        {
            return m_AutoGroupGrid;
        }
    }

    private UIGrid m_GroupGrid;
    public GameObject[] m_NeedItemBG;
	public UISprite[] stars;

	public UISprite[] m_NeedItem;

	public UISprite[] m_Qulity;

	public UISprite[] m_UpperSpr;

	public UILabel[] m_NeedLabs;


	public MiracleUIEquipBaseAttr[] m_BaseAttrs;

	/// <summary>
	/// Selected slot index; -1 means no slot, and StrenthEvt then does nothing.
	/// </summary>
	int m_position = -1;

	/// <summary>
	/// Reset to true by every SetStrenthInfo call; SetNedItem clears it when any required material
	/// is short.
	/// </summary>
	private bool enoughItem = true;

	/// <summary>
	/// Reset to true by every SetStrenthInfo call; SetNedItem clears it when the hero's coin is
	/// below the step's cost.
	/// </summary>
	private bool enoughGold = true;

	/// <summary>
	/// Added to each attribute type key to form the attKey that SetBaseAttrs passes to
	/// MiracleUIEquipBaseAttr.SetValue.
	/// </summary>
	private int baseId = 1000;

	/// <summary>
	/// Last short material that SetNedItem found; when several are short, the one latest in
	/// material order wins.
	/// </summary>
	private ItemInfo needItem;

	/// <summary>
	/// Coin shortfall, cost minus owned, passed to the exchange box by StrenthEvt.
	/// </summary>
	private int needGold;

    GameObject m_uppper;
    GameObject m_bottom;
    GameObject m_labelTip;

	private GameObject m_coin;

    private GameObject m_progress;

    private bool init=false;

	/// <summary>
	/// True when enhanceStep is a positive multiple of 5. In that case the enhance button sends a
	/// level-up request instead of an enhance request.
	/// </summary>
	private bool isStepFull = false;

    /// <summary>
    /// Seconds between auto-enhance ticks, read from const 282 in InitComponent.
    /// </summary>
    private float m_time;

    /// <summary>
    /// Realtime of the last accepted SendEnHanceMsg, used to throttle sends.
    /// </summary>
    private float m_sendtime;

	/// <summary>
	/// When true, a step that can drop a level first asks for confirmation; CancelWarn1 changes it.
	/// </summary>
	private bool warntips1 = true;

	/// <summary>
	/// VIP privilege entry used as the threshold for the blessing hint; InitComponent picks it.
	/// </summary>
	private VipPrivilegeInfo minVipInfo;

	private GameObject m_title02;
	private GameObject m_title03;

	public void Awake()
	{
		InitComponent();
	}

	/// <summary>
	/// The init flag makes this run once, so SetStrenthInfo and CancelAutoEnhanceEvt can call it
	/// safely whether or not Awake has already run.
	/// </summary>
	public void InitComponent()
	{
		if (init)
		{
			return;
		}
		init = true;
		Transform tran = transform;

		m_AutoEnhanceBtn = tran.FindChild("UI_StrenghBG/AutoBuy/UI_Btn").gameObject;
		m_AutoBtnLab = tran.FindChild("UI_StrenghBG/AutoBuy/UI_Btn/Lab_AutoStrengh").GetComponent<UILabel>();
		m_AutoPanel = tran.FindChild("UI_StrenghBG/AutoBuy").gameObject;
		m_AutoFlag = tran.FindChild("UI_StrenghBG/AutoBuy/Flag").gameObject;
		m_AutoTicketBtn = tran.FindChild("UI_StrenghBG/AutoBuy/AutoTicket").gameObject;
		m_AutoSelectBtn = tran.FindChild("UI_StrenghBG/AutoBuy/AutoLev").gameObject;
        m_AutoSelectLab = tran.FindChild("UI_StrenghBG/AutoBuy/AutoLev/Lab").GetComponent<UILabel>();
        m_AutoGroupGrid = tran.FindChild("UI_StrenghBG/AutoBuy/Group").gameObject;

        // Effect under the auto button that is shown while an auto tick is pending. Its render
        // queue is set to 3200 as a non-particle object.
        m_progress = tran.FindChild("UI_StrenghBG/AutoBuy/UI_Btn/Fx_zidongqianghua_01").gameObject;
        SetRenderQueue sq = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(m_progress);
        sq.isParticle = false;
        sq.SetQueue(3200);

        m_GroupGrid = m_AutoGroupGrid.GetComponent<UIGrid>();

        m_AutoLevGroup = new GameObject[5];
        m_AutoLevLab = new UILabel[5];
        // Each of the five children named "1lev" to "5lev" becomes a picker entry whose click goes
        // to ConfirmLev.
        for (int i = 0; i < m_AutoLevGroup.Length; i++)
        {
            m_AutoLevGroup[i] = tran.FindChild("UI_StrenghBG/AutoBuy/Group/" + (i + 1).ToString() + "lev").gameObject;
            m_AutoLevLab[i] = tran.FindChild("UI_StrenghBG/AutoBuy/Group/" + (i + 1).ToString() + "lev/Lab").GetComponent<UILabel>();
            UIEventListener.Get(m_AutoLevGroup[i]).onClick = ConfirmLev;
        }

		
		m_uppper = tran.FindChild("PlaceInfoFrame").gameObject;
		m_bottom= tran.FindChild("UI_StrenghBG").gameObject;
		m_labelTip = tran.FindChild("EnhanceTipLabel").gameObject;

		m_ItemsParent = tran.FindChild("UI_StrenghBG/ItemNeed").gameObject;

		m_StrenthBtn = tran.FindChild("UI_StrenghBG/UI_Btn01").gameObject;
		m_StrenSpr = m_StrenthBtn.GetComponent<UISprite>();
		m_StarParent = tran.FindChild("UI_StrenghBG/UI_Stars").gameObject;

		m_RateFrame = tran.FindChild("UI_StrenghBG/UI_RateFrame").gameObject;
		grid = tran.FindChild("PlaceInfoFrame/BasicProperty_BG/Grid").GetComponent<UIGrid>();
		Transform item03 = tran.FindChild("PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr03");
		m_Title = tran.FindChild("PlaceInfoFrame/BasicProperty_BG/Label").GetComponent<UILabel>();
		m_LabPrice = tran.FindChild("UI_StrenghBG/ItemNeed/UI_CoinFrame/Lab_Value").GetComponent<UILabel>();
		m_LevUpTop = tran.FindChild("Lab_StrenghMax").GetComponent<UILabel>();
		m_LabLuck = tran.FindChild("UI_StrenghBG/UI_RateFrame/Lab_Value").GetComponent<UILabel>();
		m_SprLuck = tran.FindChild("UI_StrenghBG/UI_RateFrame/UI_ProcessLine").GetComponent<UISlider>();
        m_SprLuckThumbObj = tran.FindChild("UI_StrenghBG/UI_RateFrame/UI_ProcessLine/Sprite").gameObject;
        m_LabStren = tran.FindChild("UI_StrenghBG/UI_Btn01/Lab_Strengh").GetComponent<UILabel>();
		VipTipLab = tran.FindChild("UI_StrenghBG/AutoBuy/Sprite/Label").GetComponent<UILabel>();

		m_title02 = tran.FindChild("UI_StrenghBG/Label02").gameObject;
		m_title03 = tran.FindChild("UI_StrenghBG/Label03").gameObject;

        m_Liuguangtips = tran.FindChild("PlaceInfoFrame/BasicProperty_BG/Label_tips").gameObject;

		// Cost slots 1 to 3 share the path pattern SpriteBG0n/Sprite0n, and the count label sits
		// under the icon.
		m_NeedLabs = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			m_NeedLabs[i] = tran.FindChild("UI_StrenghBG/ItemNeed/SpriteBG0" + (i + 1) + "/Sprite0" + (i + 1) + "/Count").GetComponent<UILabel>();
		}

		m_NeedItemBG = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			m_NeedItemBG[i] = tran.FindChild("UI_StrenghBG/ItemNeed/SpriteBG0" + (i + 1)).gameObject;
		}

		stars = new UISprite[5];
		for (int i = 0; i < 5; i++)
		{
			stars[i] = tran.FindChild("UI_StrenghBG/UI_Stars/" + (i + 1) + "/Sprite").GetComponent<UISprite>();
		}

		// Clicking a cost icon opens its purchase box; SetNedItem writes the material id into the
		// icon's name for OnClickSelectCostItem.
		m_NeedItem = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			m_NeedItem[i] = tran.FindChild("UI_StrenghBG/ItemNeed/SpriteBG0" + (i + 1) + "/Sprite0" + (i + 1)).GetComponent<UISprite>();
			UIEventListener.Get(m_NeedItem[i].gameObject).onClick = OnClickSelectCostItem;
		}

		m_Qulity = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			m_Qulity[i] = tran.FindChild("UI_StrenghBG/ItemNeed/SpriteBG0" + (i + 1) + "/UI_Quality").GetComponent<UISprite>();
		}
		m_UpperSpr = new UISprite[2];
		for (int i = 0; i < 2; i++)
		{
			m_UpperSpr[i] = tran.FindChild("PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr0" + (i + 1) + "/Up").GetComponent<UISprite>();
		}



		
		
		// Only two attribute rows, BaseAttr01 and BaseAttr02, are bound, so SetBaseAttrs shows at
		// most two attributes.
		m_BaseAttrs = new MiracleUIEquipBaseAttr[2];
		
		
		for (int i = 0; i < 2; i++)
		{
			
			Transform trans = tran.FindChild("PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr0" + (i + 1));
			m_BaseAttrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipBaseAttr>(trans.gameObject);
		}	
		
		
		m_coin = tran.FindChild("UI_StrenghBG/ItemNeed/UI_CoinFrame").gameObject;
		// Coin frame starts hidden. Clicking it shows the info box for item 3.
		m_coin.SetActive(false);
		UIEventListener.Get(m_coin).onClick = ShowItem;
		UIEventListener.Get(m_StrenthBtn).onClick = StrenthEvt;
		UIEventListener.Get(m_AutoEnhanceBtn).onClick = AutoEnhance;
		UIEventListener.Get(m_AutoTicketBtn).onClick = AutoTicket;
		UIEventListener.Get(m_AutoSelectBtn).onClick = AutoShowSelect;

		// Keeps the first entry met while enumerating the table whose equipstrengfailbessinitAdd
		// is positive. Once stored, the entry's value is positive, so the second branch never
		// replaces it.
		Dictionary<int, VipPrivilegeInfo> dic = InfoMgr<VipPrivilegeInfo>.Instance.InfoDic;
		foreach(KeyValuePair<int, VipPrivilegeInfo> pair in dic)
		{
			if(pair.Value.equipstrengfailbessinitAdd > 0)
			{
				if(minVipInfo == null)
				{
					minVipInfo = pair.Value;
				}
				else if(minVipInfo.equipstrengfailbessinitAdd == 0)
				{
					minVipInfo = pair.Value;
				}
			}
		}

        // The constant is stored in milliseconds; for example "500" becomes 0.5 seconds.
        m_time = int.Parse((InfoMgr<ConstData>.Instance.GetInfo(282)).constdata) * 0.001f;

	}

    private bool isAutoEnhance = false;
    /// <summary>
    /// The setter changes the auto button label only when the value actually changes: text 926
    /// while running, 925 when stopped.
    /// </summary>
    public bool IsAutoEnhance
    {
        get
        {
            return isAutoEnhance;
        }
        set
        {
            if (isAutoEnhance != value)
            {
                isAutoEnhance = value;
                if (value)
                {
                    m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(926);
                }
                else
                {

                    m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(925);
                }

            }
        }
    }

	/// <summary>
	/// Registration here is paired with the Unregister in OnDisable, so the handler is active only
	/// while the panel is shown.
	/// </summary>
	public void OnEnable()
	{
		RefershViplabel_BlessingVipTips();
		MiracleEventCenter.Instance.Register<MiracleAutoEnhanceEvt>(AutoEnhanceBodyEvt);
	}

    /// <summary>
    /// Hiding the panel stops any pending auto tick and turns the ticket flag off, so the panel
    /// always reopens in non-ticket mode.
    /// </summary>
    public void OnDisable()
    {
        CancelAutoEnhanceEvt();

        if (null != m_AutoFlag)
        {
            m_AutoFlag.SetActive(false);
        }

		MiracleEventCenter.Instance.Unregister<MiracleAutoEnhanceEvt>(AutoEnhanceBodyEvt);
    }
    /// <summary>
    /// On the auto-enhance event, auto mode stops and the player is offered a jump to the mall.
    /// </summary>
    public void AutoEnhanceBodyEvt(object O, MiracleAutoEnhanceEvt evt)
    {
        CancelAutoEnhanceEvt();
        GotoTicketChange();

    }

    /// <summary>
    /// Sets the auto target from the clicked entry's index. For example, at +7 with the third entry
    /// (index 2) clicked, the target becomes 5 - 2 + 7 = 10 and the label shows "+10".
    /// </summary>
    public void ConfirmLev(GameObject go)
    {
		
		BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)m_position];
		if (data != null)
		{
			m_AutoGroupGrid.SetActive(false);
			int index = Array.IndexOf(m_AutoLevGroup, go);
			Singleton<MiracleData>.Instance.Autoenhancelev = m_AutoLevGroup.Length - index + (int)data.enhancelvl;
			m_AutoSelectLab.text = "+" + Singleton<MiracleData>.Instance.Autoenhancelev;
			
			
		}
		
		
    }

    /// <summary>
    /// Nested callbacks: the prompt shows text 626, and on confirm it closes itself and opens the
    /// treasure mall on page 3.
    /// </summary>
    public void GotoTicketChange()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
             string content = Singleton<MiracleLanguageManager>.Instance.GetText(626);
            box.ShowBox(content, delegate()
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
                MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(
					MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate(MiracleShopManager shopmanger)
                {
                    shopmanger.ShowMainMail(3);
                });
            });
        });
    }

    /// <summary>
    /// A non-null go is a button click; null is the internal re-schedule from SetStrenthInfo. When
    /// stopped, this schedules the first tick, shows the effect, greys the enhance button and sets
    /// the flag. When running, a click cancels auto mode and a null call schedules the next tick.
    /// Cancelling before each Invoke keeps at most one tick pending.
    /// </summary>
    public void AutoEnhance(GameObject go)
	{
        if (m_AutoGroupGrid.activeSelf)
        {
            m_AutoGroupGrid.SetActive(false);
        }
        MiracleUIManager.Instance.CloseItemBox();
        if (!IsAutoEnhance)
        {
            if (IsInvoking("AutoEnhanceEvt"))
                CancelInvoke("AutoEnhanceEvt");
            Invoke("AutoEnhanceEvt", m_time);
            ShowProgress();
            m_StrenSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_StrenSpr.atlas);
            IsAutoEnhance = true;
        }else if(null!=go)//取消 加强
        {
            CancelAutoEnhanceEvt();			
        }else
        {
            if (IsInvoking("AutoEnhanceEvt"))
                CancelInvoke("AutoEnhanceEvt");
            Invoke("AutoEnhanceEvt", m_time);
            ShowProgress();
        }
			
 	}

    /// <summary>
    /// Does nothing when auto mode is off. The flag is cleared before SetCurrShowLev, because that
    /// method returns early while IsAutoEnhance is true and the picker would otherwise not be
    /// rebuilt. The button atlas is restored to normal and the effect is hidden.
    /// </summary>
    public void CancelAutoEnhanceEvt()
    {
        if (IsAutoEnhance)
        {
            InitComponent();
            IsAutoEnhance = false;
            if (IsInvoking("AutoEnhanceEvt"))
                CancelInvoke("AutoEnhanceEvt");
            m_StrenSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_StrenSpr.atlas);
            if (m_progress.activeSelf)
            {
                m_progress.SetActive(false);
            }

            //取消 自动加强
            if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole && Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey((uint)m_position))
            {
				BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)m_position];
				if (data != null)
                {
					SetCurrShowLev( (int)data.enhancelvl);
                }
            }


        }
    }

    /// <summary>
    /// Invoke target for auto ticks. Passing null tells StrenthEvt this is an auto tick, so it is
    /// not rejected as a click during auto mode.
    /// </summary>
    public void AutoEnhanceEvt()
	{
		StrenthEvt(null);
	}


    public void ShowProgress()
    {
        if (!m_progress.activeSelf)
        {
            m_progress.SetActive(true);
        }
    }

    public void HideProgress()
    {
        if (m_progress.activeSelf)
        {
            m_progress.SetActive(false);
        }
    }

	/// <summary>
	/// Toggles ticket mode. Any change of mode stops a running auto-enhance.
	/// </summary>
	public void AutoTicket(GameObject go)
	{
		if (null != m_AutoFlag)
		{
			m_AutoFlag.SetActive(!m_AutoFlag.activeSelf);
		}
        MiracleUIManager.Instance.CloseItemBox();

        CancelAutoEnhanceEvt();
	}

	/// <summary>
	/// Toggles the target picker, and also stops a running auto-enhance.
	/// </summary>
	public void AutoShowSelect(GameObject go)
	{
        MiracleUIManager.Instance.CloseItemBox();
		m_AutoGroupGrid.SetActive(!m_AutoGroupGrid.activeSelf);
        CancelAutoEnhanceEvt();
	}


    /// <summary>
    /// Rebuilds the target picker for the current level, and is skipped while auto mode runs. It
    /// only acts below the hero level's maxEnhanceLev.
    /// </summary>
    public void SetCurrShowLev(int curLev)
    {
        if (IsAutoEnhance)
        {
            return;
        }

        LevelInfo levelInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);

        if (curLev < levelInfo.maxEnhanceLev)
        {
            if (IsAutoEnhance)
            {
                m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(926);
            }
            else
            {
                m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(925);
            }

            // The stored target is raised to at least one level above the current one, so it
            // always asks for progress.
            if (Singleton<MiracleData>.Instance.Autoenhancelev < (curLev + 1))
            {
                Singleton<MiracleData>.Instance.Autoenhancelev = curLev + 1;
            }

            m_AutoSelectLab.text = "+" + Singleton<MiracleData>.Instance.Autoenhancelev;

            // Shows min(cap - current, 5) entries, counted from the end of the array. For example,
            // with cap 12 and current 9: open 3, count 3, startindex 2. Entries 0 and 1 are
            // hidden, entry 2 shows +12, entry 3 shows +11 and entry 4 shows +10.
            int open = (int)(levelInfo.maxEnhanceLev - curLev);
            int count = open > m_AutoLevLab.Length ? m_AutoLevLab.Length : open;
            int startindex = m_AutoLevLab.Length - count;



            for (int i = m_AutoLevLab.Length - 1; i >= 0; i--)
            {
                if (i < startindex)
                {
                    //隐藏
                    m_AutoLevGroup[i].SetActive(false);
                    continue;
                }
                m_AutoLevLab[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6084, (curLev + (m_AutoLevLab.Length - i)).ToString());

                m_AutoLevGroup[i].SetActive(true);
            }
            // The grid is repositioned now and again 0.2 seconds later through DelayReposition.
            m_GroupGrid.Reposition();
           
            Invoke("DelayReposition", 0.2f);
        }
         
    }
   
    public void DelayReposition()
    {
        m_GroupGrid.Reposition();
    }

	/// <summary>
	/// Ticket mode is on exactly when the flag object is active.
	/// </summary>
	public bool IsUseTicket()
	{
		return null != m_AutoFlag && m_AutoFlag.activeSelf;
	}

	public void ShowItem(GameObject go)
	{
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(3);
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
		{
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
		});
	}

	/// <summary>
	/// Asks the player-info panel's enhance view to redraw itself for the shown occupation and its
	/// own position. It is used as the callback after buying materials.
	/// </summary>
	public void RefreshEnhanceDetailInfo()
	{
		MiracleUIPlayerInfo uiRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
		if (null != uiRoot && null != uiRoot.m_enhanceInfo)
		{
			uiRoot.m_enhanceInfo.UpdateEnhanceDetailInfo(Singleton<MiracleHero>.Instance.showOccupation,
				uiRoot.m_enhanceInfo.M_Position);
		}
	}

	/// <summary>
	/// A null go means an auto tick. Checks run in this order: no slot; a click during auto mode;
	/// the hero-level cap; a full step; the auto target; ticket mode; materials; coin; the drop
	/// warning. Every branch that stops before sending also cancels auto mode.
	/// </summary>
	public void StrenthEvt(GameObject go)
	{
        if (-1 == m_position)
        {
            return;
        }

        if (null != go && IsAutoEnhance)
        {
            return;
        }
        MiracleUIManager.Instance.CloseItemBox();

        BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)m_position];
        LevelInfo levelinfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        if (data.enhancelvl >= levelinfo.maxEnhanceLev)
        {
            // At the cap, the tip shows the limit level for the next enhance level from
            // EnhanceLimitInfo, or text 90001701 when there is no such row.
            EnhanceLimitInfo enhanceInfo = InfoMgr<EnhanceLimitInfo>.Instance.GetInfo((int)(data.enhancelvl + 1));
            if (null != enhanceInfo)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5200, enhanceInfo.limitLev), true, false);
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001701), true, false);
            }
            CancelAutoEnhanceEvt();
            return;
        }


        // With all five stars filled, a level-up request is sent, but only if
        // CanUseUIInTransformation allows it; otherwise auto mode stops.
        if (isStepFull)
        {
			if (Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
			{
				SendEnhanceLevelUp();
			}
			else
			{
				CancelAutoEnhanceEvt();
			}
			return;
        }
		else
		{
            Action cb =null;            
            // The next step's id is level * 10 + step + 1; for example, level 3 step 2 gives 33.
            // When that row is missing, the code falls back to (level + 1) * 10, which is 40.
            EnhanceInfo nextInfo = InfoMgr<EnhanceInfo>.Instance.GetInfo((int)data.enhancelvl * 10 + (int)data.enhanceStep+1);
            if (nextInfo == null)
            {
                nextInfo = InfoMgr<EnhanceInfo>.Instance.GetInfo(((int)data.enhancelvl + 1) * 10);
            }


            
            if (IsAutoEnhance && EnhanceCompleteMax(data.enhancelvl))
            {
                CancelAutoEnhanceEvt();
                return;
            }
            else if (IsUseTicket())
			{
				SendEnHanceMsg();
			}
			else
			{
                if (!enoughItem)
                {
                    // The purchase box opens only when the missing material is not the step's
                    // protectId. Auto mode stops either way.
                    if (needItem.itemId != nextInfo.protectId)
                    {
                        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(needItem, MiracleEnumType.UIType.UIEquipEnhanceStrength, delegate()
                        {
                            RefreshEnhanceDetailInfo();
                        }, true);
                    }
                    CancelAutoEnhanceEvt();
                    return;
                }
                else if (!enoughGold)
                {
                    // The exchange box gets the coin shortfall. After exchanging, the callback
                    // refreshes the detail view for steps that can drop a level, then sends the
                    // enhance request.
                    cb = () =>
                    {
                        if (nextInfo.down != 0)
                        {
                            RefreshEnhanceDetailInfo();
                        }
                        SendEnHanceMsg();
                    };
                    Singleton<MiracleShopData>.Instance.OpenExChangeBox(needGold,1, cb, null);
                    CancelAutoEnhanceEvt();
                    return;
                }
                else if (warntips1 && nextInfo!=null&& nextInfo.down!=0)
                {
					string content = Singleton<MiracleLanguageManager>.Instance.GetText(518, nextInfo.down);
					MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox confirm) =>
					{
						confirm.ShowBox(content, () => YAction(), null, true, MiracleEnumType.UIType.UIEquipEnhanceStrength.ToString(),false);					
					});
                    CancelAutoEnhanceEvt();
                    return;
				}
				else
				{
					SendEnHanceMsg();					
				}
			}
		}

        // After an auto tick has sent, the effect is hidden; AutoEnhance(null) shows it again when
        // the next tick is scheduled.
        if (null == go)
        {
            HideProgress();
        }
	}

    /// <summary>
    /// Auto mode is finished when the level reaches the hero-level cap or the chosen Autoenhancelev
    /// target. For example, at level 10 with target 10, it returns true.
    /// </summary>
    public bool EnhanceCompleteMax(uint enhanceLev)
    {
        LevelInfo levelInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        if (enhanceLev >= levelInfo.maxEnhanceLev)
        {
            return true;
        }
        if (enhanceLev >= Singleton<MiracleData>.Instance.Autoenhancelev)
        {
            return true;
        }
        return false;
    }

	public void SendEnHanceMsg()
	{
        // Requests are dropped when less than MiracleData.Interval seconds have passed since the
        // last send. realtimeSinceStartup is not affected by timeScale.
        if (Time.realtimeSinceStartup - m_sendtime < Singleton<MiracleData>.Instance.Interval)
        {
            return;
        }
        m_sendtime = Time.realtimeSinceStartup;
		CmdEnhanceEnhanceReq req = new CmdEnhanceEnhanceReq();
		req.pos = (uint)m_position;
		req.useTicket = IsUseTicket();
		byte[] sendBytes = Message<EnhanceMessage>.Instance.GetData(req);
		Net.NetClient.Instance.SendData(sendBytes, true);
	}

	/// <summary>
	/// Level-up request for a full step; it does not use the send throttle.
	/// </summary>
	public void SendEnhanceLevelUp()
	{
		CmdEnhanceEnhanceLeveUpReq req = new CmdEnhanceEnhanceLeveUpReq();
		req.pos = (uint)m_position;
		byte[] sendBytes = Message<EnhanceLevelUpMessage>.Instance.GetData(req);
		Net.NetClient.Instance.SendData(sendBytes, true);
	}

	/// <summary>
	/// Stores the flag that decides whether StrenthEvt shows the drop warning; false stops it from
	/// appearing.
	/// </summary>
	public void CancelWarn1(bool w)
	{
		warntips1 = w;
	}

	/// <summary>
	/// Sends an enhance request for this slot without setting useTicket and without updating
	/// m_sendtime.
	/// </summary>
	public void YAction()
	{
		CmdEnhanceEnhanceReq req = new CmdEnhanceEnhanceReq();
		req.pos = (uint)m_position;
		byte[] sendBytes = Message<EnhanceMessage>.Instance.GetData(req);
		Net.NetClient.Instance.SendData(sendBytes, true);		
	}


	/// <summary>
	/// Returns the LevelInfo with the smallest id whose maxEnhanceLev is above the slot's current
	/// enhance level, or null when no row qualifies. The list is sorted by ascending id and its
	/// first element is taken.
	/// </summary>
	public LevelInfo NextEnhanceLev(BodyPositionData data, EquipBaseInfo equip)
	{			
		Dictionary<int, LevelInfo> infos = InfoMgr<LevelInfo>.Instance.InfoDic;
		List<LevelInfo> value = new List<LevelInfo>(infos.Values);
		List<LevelInfo> listInfo = value.FindAll(info => info.maxEnhanceLev > data.enhancelvl );
		if (listInfo.Count > 0)
		{
			//排序
			listInfo.Sort((LevelInfo temp1, LevelInfo temp2) =>
			{
				if (temp1.id < temp2.id)
				{
					return -1;
				}
				else if (temp1.id == temp2.id)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			});

			return listInfo[0];
		}
        return null;
	}

	/// <summary>
	/// The order of calls matters. SetNedItem shows the cost and auto controls. SetHasEnhanceAttr
	/// may then hide them again when the hero level is too low. IsStrenNewState replaces the cost
	/// view when the step is full. The final SetCurrShowLev rebuilds the picker.
	/// </summary>
	public void SetStrenthInfo(int pos)
	{
		InitComponent();

		enoughItem = true;
		enoughGold = true;
		m_position = pos;
        
        if (pos != -1)
        {
            m_uppper.SetActive(true);
            m_bottom.SetActive(true);
            m_labelTip.SetActive(false);

            BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)pos];
            LevelInfo lvlInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
			MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)pos];
            EnhanceInfo currInfo = InfoMgr<EnhanceInfo>.Instance.GetInfo((int)data.enhancelvl* 10 + (int)data.enhanceStep);
            EnhanceInfo nextInfo = InfoMgr<EnhanceInfo>.Instance.GetInfo((int)data.enhancelvl* 10 + (int)data.enhanceStep +1);
            if (nextInfo == null)
            {
                nextInfo = InfoMgr<EnhanceInfo>.Instance.GetInfo(((int)data.enhancelvl + 1) * 10);
            }
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.infoId);
            EnhanceExtInfo enhanceExtInfo = InfoMgr<EnhanceExtInfo>.Instance.GetInfo(equip.type);
			// Without an EnhanceExtInfo row for the equipment type, the method returns before any
			// display for this slot is updated.
			if (enhanceExtInfo == null)
			{
				return;
			}


            // For example, step 5 or step 10 gives true, while step 0 or step 3 gives false.
            isStepFull = data.enhanceStep > 0 && data.enhanceStep % 5 == 0;
            SetStrenLev((int)data.enhanceStep);
            SetLuckData((int)data.enhanceLucky);
            SetNedItem(nextInfo);			

            SetBaseAttrs(item.baseAttrs, currInfo, nextInfo, equip, pos);
            
			
            SetHasEnhanceAttr(data, enhanceExtInfo, equip);
            IsStrenNewState(data);
            SetCurrShowLev((int)data.enhancelvl);



            ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
            
           
            m_Title.color = Singleton<ToolHelper>.Instance.GetRGBColor(iteminfo.color);
            // The title joins the item name, "+level" when the level is above 0, and text 920 with
            // powerOnlvl when that is above 0.
            m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)iteminfo.nameID) + (data.enhancelvl > 0 ? ("+" + data.enhancelvl) : "")
                            + (data.powerOnlvl > 0 ? Singleton<MiracleLanguageManager>.Instance.GetText(920, data.powerOnlvl) : "");

            SetLabelTips(data, item.infoId);

            // Continues an auto run after the slot data is refreshed: it stops at the target,
            // otherwise it schedules the next tick.
            if(IsAutoEnhance)
	        {
                if(EnhanceCompleteMax(data.enhancelvl))
                {
                    CancelAutoEnhanceEvt();
                }
                else
                {
	                AutoEnhance(null);
                }               
	        }
        }
        else
        {
            // With no slot, only the tip label is shown.
            m_uppper.SetActive(false);
            m_bottom.SetActive(false);
            m_labelTip.SetActive(true); 
        }
        
        
    
		
	}

    /// <summary>
    /// With a model row, sufName[1] is the threshold level. Below it, text 1241 shows that level;
    /// at or above it, text 1242 shows sufName[2]. Without a row, the fixed values 4 and 7 play the
    /// same roles.
    /// </summary>
    public void SetLabelTips(BodyPositionData data,int itemId)
    {
        EnhanceEquipModelInfo info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(itemId);
        if (info != null)
        {
            string[] str = info.sufName;
            if (data.enhancelvl >= 0 && data.enhancelvl < int.Parse(str[1]))
            {
                m_Liuguangtips.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(1241, int.Parse(str[1]));
                return;
            }
            else if (data.enhancelvl >= int.Parse(str[1]))
            {
                m_Liuguangtips.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(1242, int.Parse(str[2]));
                return;
            }
        }
        else
        {
            if (data.enhancelvl >= 0 && data.enhancelvl < 4)
            {

                m_Liuguangtips.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(1241, 4);
            }
            else if (data.enhancelvl >= 4)
            {
                m_Liuguangtips.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(1242, 7);
            }
        }
    }

	/// <summary>
	/// Centres count cost slots 100 units apart around x = 0. An odd count of 3 (half 1) gives
	/// -100, 0, 100. An even count of 2 (half 1, with a 50 offset) gives -50, 50.
	/// </summary>
	public void ResetPosition(int count)
	{
		if (count <= 0)
		{
			return;
		}
		bool bSingle = count % 2 == 0;
		int half = count / 2;
		int dis = 100; 
		Vector3 pos = m_NeedItemBG[0].transform.localPosition;
		if (!bSingle)
		{
			for (int i = 0; i < count; i++)
			{
				m_NeedItemBG[i].transform.localPosition = new Vector3((i - half) * dis, pos.y, pos.z);
			}	
		}
		else
		{
			for (int i = 0; i < count ; i++)
			{
				m_NeedItemBG[i].transform.localPosition = new Vector3((i - half) * dis + dis * 0.5f, pos.y, pos.z);
			}	
		}
		
	}
	

	/// <summary>
	/// With a full step, the cost slots and the coin frame are hidden, the price becomes "0", text
	/// 742 names the next level, and the button shows text 623. Otherwise the button shows text
	/// 214.
	/// </summary>
	public void IsStrenNewState(BodyPositionData data)
	{
		string label = "";
		if (isStepFull)
		{
            label = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(623); ;
            for (int i = 0; i < m_NeedItemBG.Length; i++)
		    {
			    m_NeedItemBG[i].SetActive(false);
		   }
		    m_coin.SetActive(false);
			m_LevUpTop.text = Singleton<MiracleLanguageManager>.Instance.GetText(742, Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)data.enhancelvl + 1));
			if(!m_LevUpTop.transform.gameObject.activeSelf)
			{
				m_LevUpTop.transform.gameObject.SetActive(true);

			}
			m_LabPrice.text = "0";
		}
        else
        {
           label = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(214);
        }

        m_LabStren.text = label;
        
	}

	/// <summary>
	/// count is the number of transforms under p, including p itself, divided by 3. Active direct
	/// children are then laid out 100 units apart from startX. For example, count 4 gives startX =
	/// 50 - 200 = -150, and count 3 gives -100.
	/// </summary>
	public void Reposition(Transform p)
	{
		Transform[] trans = p.GetComponentsInChildren<Transform>();
		int count = trans.Length / 3;
		int startX = 0;
		if (count % 2 == 0)
		{
			startX = 50 - (count / 2) * 100;
		}
		else
		{
			startX = 0 - (count / 2) * 100;
		}
		int index = 0;
		for (int i = 0; i < p.childCount; i++)
		{
			Transform child = p.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				child.transform.localPosition = new Vector3(startX + 100 * index, child.transform.localPosition.y, 0);
				index++;
			}
		}
	}

	/// <summary>
	/// When the hero's level is below the id of the next LevelInfo that allows a higher enhance
	/// level, the cost, button, auto, rate and star groups are hidden. The required level then
	/// appears through text 512.
	/// </summary>
	public void SetHasEnhanceAttr(BodyPositionData data, EnhanceExtInfo enhanceExtInfo, EquipBaseInfo equip)
	{
        LevelInfo levelInfo = NextEnhanceLev(data, equip);
        if (levelInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.level < (uint)levelInfo.id)
        {
            m_ItemsParent.SetActive(false);
            m_LevUpTop.text = Singleton<MiracleLanguageManager>.Instance.GetText(512, Singleton<ToolHelper>.Instance.GetCurLvlShowName(levelInfo.id));			
            if (!m_LevUpTop.transform.gameObject.activeSelf)
            {
                m_LevUpTop.transform.gameObject.SetActive(true);
            }
            if (m_LabPrice.transform.parent.gameObject.activeSelf)
            {
                m_LabPrice.transform.parent.gameObject.SetActive(false);
            }
            if (m_StrenthBtn.activeSelf)
            {
                m_StrenthBtn.SetActive(false);
            }
            if (m_AutoPanel.activeSelf)
            {
                m_AutoPanel.SetActive(false);
            }
            if (m_AutoGroupGrid.activeSelf)
            {
                m_AutoGroupGrid.SetActive(false);
            }
            if (m_AutoSelectBtn.activeSelf)
            {
                m_AutoSelectBtn.SetActive(false);
            }
            if (m_RateFrame.gameObject.activeSelf)
            {
                m_RateFrame.SetActive(false);
            }
            if (m_StarParent.gameObject.activeSelf)
            {
                m_StarParent.SetActive(false);
            }
        }
        
        for (int i = enhanceExtInfo.level.Length - 1; i >= 0; i--)
		{
			if (data.enhancelvl >= enhanceExtInfo.level[i])
			{
				int type = enhanceExtInfo.attrType[i];
				int value = enhanceExtInfo.attrValue[i];
				return;
			}
        }
	}


	public void SetNextLevTips(BodyPositionData data, EnhanceExtInfo enhanceExtInfo)
	{
	}

	/// <summary>
	/// Picks the slot's column from the enhance row and converts it from units of 1/10000; for
	/// example, 2500 becomes 0.25. A position not listed keeps rate 1, which gives 0.0001.
	/// </summary>
	public float GetEnhanceRate(EnhanceInfo current, BodyPosition pos)
	{
		float rate = 1f;
		switch (pos)
		{
			case BodyPosition.BodyPosition_Head:
				rate = current.head;
				break;
			case BodyPosition.BodyPosition_Neck:
				rate = current.neck;
				break;
			case BodyPosition.BodyPosition_Armor:
				rate = current.armor;
				break;
			case BodyPosition.BodyPosition_WeaponLeft:
				rate = current.leftWeapon;
				break;
			case BodyPosition.BodyPosition_WeaponRight:
				rate = current.rightWeapon;
				break;
			case BodyPosition.BodyPosition_Hand:
				rate = current.hand;
				break;
			case BodyPosition.BodyPosition_RingLeft:
				rate = current.leftRing;
				break;
			case BodyPosition.BodyPosition_RingRight:
				rate = current.rightRing;
				break;
			case BodyPosition.BodyPosition_Leg:
				rate = current.leg;
				break;
			case BodyPosition.BodyPosition_Boot:
				rate = current.shoot;
				break;
		}
		return rate * 1f / 10000f;
	}


	/// <summary>
	/// Each shown attribute value is computed as ceil(base * (1 + addRate/10000) + tableValue *
	/// position * rate * 0.0001). The position multiplier is 2 when equip.position is 3, and 1
	/// otherwise. For example, base 100, addRate 500, table value 40, multiplier 1 and rate 0.5
	/// give ceil(105 + 0.002) = 106.
	/// </summary>
	public void SetBaseAttrs(Dictionary<uint, uint> baseAttrs, EnhanceInfo currInfo, EnhanceInfo nextInfo, EquipBaseInfo equip, int pos)
	{
		string attrStr = string.Empty;
		int currValue = 0;
		int attKey = baseId;
		int pAdd = 0;
		string valueStr = string.Empty;
		int item = 0;
		int totoalValue = 0;
		int position = equip.position == 3 ? 2 : 1;
		
		float curRate = 1f;
		float nextRate = 1f;
		if (currInfo != null)
		{
			curRate = GetEnhanceRate(currInfo, (BodyPosition)pos);
		}
		if (nextInfo != null)
		{
			nextRate = GetEnhanceRate(nextInfo, (BodyPosition)pos);
		}
		
		// At most two keys are read, because there are only two attribute rows. Keys follow the
		// dictionary's enumeration order.
		List<uint> keys = new List<uint>(baseAttrs.Keys);
		for (int i = 0; i < keys.Count && i < m_BaseAttrs.Length; i++)
		{
			attKey = (int)keys[i] + baseId;
			//当前装备属性
			if (currInfo != null)
			{
				item = Mathf.CeilToInt((float)(baseAttrs[keys[i]] * (1 + currInfo.addRate * 0.0001f)) + GetBaseValue(keys[i], currInfo) * position * curRate * 0.0001f);
			}
			else
			{
				item = (int)baseAttrs[keys[i]];
			}
			
			
			attrStr = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)keys[i], item);
			//下级装备附加增值
			if (nextInfo != null)
			{
				// The increase shown next to the up arrow is the next step's value minus the
				// current one.
				totoalValue = Mathf.CeilToInt((float)(baseAttrs[keys[i]] * (1 + nextInfo.addRate * 0.0001f)) + GetBaseValue(keys[i], nextInfo) * position * nextRate * 0.0001f)
					- item;
				
				valueStr = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)keys[i], totoalValue);
				if (!m_UpperSpr[i].gameObject.activeSelf)
				{
					m_UpperSpr[i].gameObject.SetActive(true);
				}
			}
			else
			{
				valueStr = "";
				m_UpperSpr[i].gameObject.SetActive(false);
			}


			
			
			
			m_BaseAttrs[i].SetValue(attKey, attrStr, valueStr);
			
			// Every filled row is activated first. pAdd then counts the keys that are one of 1,
			// 19, 22, 25, 28, 48 or 49.
			m_BaseAttrs[i].gameObject.SetActive(true);

            //策划要求只能显示 包括 生命 攻击 防御 命中 闪避  为了不修正物品属性表 直接 写死搪塞.
		if (keys[i] == 19)
		{
                pAdd ++;
            continue;
        }else			
		if (keys[i] == 22)
		{
                pAdd ++;
            continue;
        }else			
		if (keys[i] == 1)
		{
                pAdd ++;
            continue;
        }else			
		if (keys[i] == 25)
		{
                pAdd ++;
            continue;
        }else			
		if (keys[i] == 28)
		{
                pAdd ++;
            continue;
        }else			
		if (keys[i] == 48)
		{
                pAdd ++;
            continue;
        }else			
		if (keys[i] == 49)
		{
                pAdd ++;
            continue;
        }
		}

        // Rows are hidden by index from pAdd onward. For example, with keys 19 and 7, pAdd is 1
        // and row 1 is hidden. With keys 7 and 19, pAdd is also 1, and row 1 (key 19) is hidden
        // while row 0 (key 7) stays.
        for (int i = pAdd; i < m_BaseAttrs.Length; i++)
        {
            m_BaseAttrs[i].gameObject.SetActive(false);	
        }

		grid.Reposition();

	}

    /// <summary>
    /// For the seven listed attribute keys, returns the next row's column minus the current row's;
    /// any other key gives 0.
    /// </summary>
    public int GetAppendValue(uint key,EnhanceInfo curr, EnhanceInfo next)
    {
        switch (key)
        {
			case 1:
                return next.lifeup - curr.lifeup;

			case 19:
                return next.minattk - curr.minattk;

			case 22:
                return next.maxattk - curr.maxattk;

			case 25:
                return next.phydef - curr.phydef;

			case 28:
                return next.magdef - curr.magdef;

			case 48:
                return next.hitrate - curr.hitrate;

			case 49:
                return next.dodgerate - curr.dodgerate;
        }

        return 0;
    }

    /// <summary>
    /// Maps an attribute key to its flat column in the enhance row. Any other key gives 0, so that
    /// attribute only gets the addRate scaling.
    /// </summary>
    public int GetBaseValue(uint key, EnhanceInfo curr)
    {
        switch (key)
        {
			case 1:
                return curr.lifeup;
			case 19:
                return curr.minattk;
			case 22:
                return curr.maxattk;
			case 25:
                return curr.phydef;
			case 28:
                return curr.magdef;
			case 48:
                return curr.hitrate;
			case 49:
                return curr.dodgerate;
        }
        return 0;
    }
	


	/// <summary>
	/// Star i is shown when i &lt; lev; for example, lev 3 lights stars 0 to 2, and 5 or more
	/// lights all of them.
	/// </summary>
	public void SetStrenLev(int lev)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].gameObject.SetActive(i < lev);
		}
	}

	public void SetLuckData(int luckly)
	{
		// Luck is stored in units of 1/10000, and a positive VIP bonus acts as a floor. For
		// example, luck 1500 gives 0.15, a VIP value of 2000 raises it to 0.20, and the label
		// shows "20%".
		float rate = (float)luckly * 0.0001f;
		VipPrivilegeInfo vipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
		if(vipInfo != null)
		{
			if(vipInfo.equipstrengfailbessinitAdd > 0)
			{
				float temp = (float)vipInfo.equipstrengfailbessinitAdd / 10000.0f;
				if(rate < temp)
				{
					rate = temp;
				}
			}
		}

		m_SprLuck.value = rate;
		bool enabled = m_SprLuck.value > 0;
		if (m_SprLuckThumbObj.activeSelf != enabled)
		{
			m_SprLuckThumbObj.SetActive(enabled);
		}
		m_SprLuck.thumb.gameObject.SetActive(m_SprLuck.value != 0);
		m_LabLuck.text = Mathf.FloorToInt(rate * 100) + "%";
	}

	public void OnClickSelectCostItem(GameObject go)
	{
        // The object's name holds the material id that SetNedItem wrote, so this opens the
        // purchase box for that item.
        int id = int.Parse(go.name);
        
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIPlayerInfo, delegate()
        {
            RefreshEnhanceDetailInfo();
        }, false);
	}	
	

	/// <summary>
	/// Material slot i shows materialId[i] only when materialNum[i] is positive, as "owned/needed",
	/// in white or in the short colour. Any shortage clears enoughItem or enoughGold. For example,
	/// a cost of 5000 with 3200 coin gives needGold 1800. A null row means no further step: the
	/// panel then shows text 217 and hides costs, controls, rate and stars.
	/// </summary>
	public void SetNedItem(EnhanceInfo nextInfo)
	{
		if (nextInfo != null)
		{
            LevelInfo lvlInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);

			int count = 0;
			for (int i = 0; i < nextInfo.materialNum.Length; i++)
			{
				if (nextInfo.materialNum[i] > 0)
				{

					ItemInfo info =InfoMgr<ItemInfo>.Instance.GetInfo(nextInfo.materialId[i]);
					m_NeedItem[i].spriteName = info.icon;
					m_NeedItem[i].name = nextInfo.materialId[i].ToString();
					Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_Qulity[i]);
					int bagNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(nextInfo.materialId[i]);
					m_NeedLabs[i].text = bagNum.ToString() + "/" + nextInfo.materialNum[i];
					if (bagNum >= nextInfo.materialNum[i])
					{
						m_NeedLabs[i].color = Color.white;
					}
					else
					{
						enoughItem = false;
						needItem = info;
						m_NeedLabs[i].color = Singleton<ToolHelper>.Instance.unEnoughColor;
					}
					m_NeedItemBG[i].SetActive(true);
					count ++;
				}
				else
				{
					m_NeedItemBG[i].SetActive(false);
				}
			}

			m_LabPrice.text = nextInfo.coin.ToString();
			if (nextInfo.coin <= (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
			{
				m_LabPrice.color = Color.white;
			}
			else
			{
				enoughGold = false;
				needGold = (int)(nextInfo.coin - (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin);
				m_LabPrice.color = Singleton<ToolHelper>.Instance.unEnoughColor;
			}
			// The number of visible slots decides their centring in ResetPosition.
			ResetPosition(count);
			if(m_LevUpTop.transform.gameObject.activeSelf)
			{
				m_LevUpTop.transform.gameObject.SetActive(false);

			}
			
			if (!m_ItemsParent.activeSelf)
			{
				m_ItemsParent.SetActive(true);
			}
			if (!m_RateFrame.activeSelf)
			{
				m_RateFrame.SetActive(true);
			}
			if (!m_StarParent.activeSelf)
			{
				m_StarParent.SetActive(true);
			}
			if (!m_StrenthBtn.activeSelf)
			{
				m_StrenthBtn.SetActive(true);
			}
            if (!m_AutoPanel.activeSelf)
            {
                m_AutoPanel.SetActive(true);
            }
            if (!m_AutoSelectBtn.activeSelf)
            {
                m_AutoSelectBtn.SetActive(true);
            }
            if (m_AutoGroupGrid.activeSelf)
            {
                m_AutoGroupGrid.SetActive(false);
            }
            
            if(!m_title02.activeSelf)
            {
            	m_title02.SetActive(true);
            }

            if (!m_title03.activeSelf)
            {
                m_title03.SetActive(true);
            }
           
		}
		else
		{
            if (m_LabPrice.transform.parent.gameObject.activeSelf)
            {
                m_LabPrice.transform.parent.gameObject.SetActive(false);
            }
			m_LevUpTop.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(217);
			if (!m_LevUpTop.transform.gameObject.activeSelf)
			{
				m_LevUpTop.transform.gameObject.SetActive(true);
			}
            if (m_StrenthBtn.activeSelf)
            {
                m_StrenthBtn.SetActive(false);
            }
            if (m_AutoPanel.activeSelf)
            {
                m_AutoPanel.SetActive(false);
            }
            if(m_AutoGroupGrid.activeSelf)
            {
                m_AutoGroupGrid.SetActive(false);
            }
            if (m_AutoSelectBtn.activeSelf)
            {
                m_AutoSelectBtn.SetActive(false);
            }
			if (m_ItemsParent.activeSelf)
			{
				m_ItemsParent.SetActive(false);
			}
			if (m_RateFrame.activeSelf)
			{
				m_RateFrame.SetActive(false);
			}
			if (m_StarParent.activeSelf)
			{
				m_StarParent.SetActive(false);
			}
			
			if(m_title02.activeSelf)
			{
				m_title02.SetActive(false);
			}

            if (m_title03.activeSelf)
            {
                m_title03.SetActive(false);
            }
		}
	    
	}

    /// <summary>
    /// Loads the success effect asynchronously and places it at the parent of star i. It sets the
    /// effect and its direct children to layer 5, Unity's built-in UI layer. Its renderers' shared
    /// materials get render queue 3500, which changes every user of those materials. A
    /// MiracleEffectDestroyTime with destroyTime 2.5 is added.
    /// </summary>
    public void CreateStarParticle(int i)
    {
        GameObject ga;
        GameObject particle = null;
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_qianghua_zhuijia_jinglian/Fx_UI_qianghuachenggong", MiracleEnumType.TargetType.FX, typeof(GameObject), (UnityEngine.Object asset) =>
        {
            particle = asset as GameObject;
            if (particle != null)
            {
                ga = GameObject.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;

                ga.transform.parent = stars[i].transform.parent;
                ga.transform.localScale = Vector3.one;
                ga.transform.localPosition = Vector3.zero;

                ga.layer = 5;
                for (int j = 0; j < ga.transform.childCount; j++)
                {
                    ga.transform.GetChild(j).gameObject.layer = 5;
                }

                Renderer[] renderers = ga.transform.GetComponentsInChildren<Renderer>();
                if (renderers != null && renderers.Length > 0)
                {
                    for (int j = 0; j < renderers.Length; j++)
                    {
                        if (renderers[j].sharedMaterial != null)
                        {
							renderers[j].sharedMaterial.renderQueue = 3500;
                        }
                    }
                }

                MiracleEffectDestroyTime dt = ga.AddComponent<MiracleEffectDestroyTime>();
                if (dt != null)
                {
                    dt.destroyTime = 2.5f;
                }
            }      
        });
    }

    /// <summary>
    /// Same setup as CreateStarParticle, but it loads the failure effect.
    /// </summary>
    public void RemoveStarParticle(int i)
    {
        GameObject ga;
        GameObject particle = null;
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_qianghua_zhuijia_jinglian/Fx_UI_qianghuashibai", MiracleEnumType.TargetType.FX, typeof(GameObject), (UnityEngine.Object asset) =>
        {
            particle = asset as GameObject;
            if (particle != null)
            {
                ga = GameObject.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;

                ga.transform.parent = stars[i].transform.parent;
                ga.transform.localScale = Vector3.one;
                ga.transform.localPosition = Vector3.zero;

                ga.layer = 5;
                for (int j = 0; j < ga.transform.childCount; j++)
                {
                    ga.transform.GetChild(j).gameObject.layer = 5;
                }

                Renderer[] renderers = ga.transform.GetComponentsInChildren<Renderer>();
                if (renderers != null && renderers.Length > 0)
                {
                    for (int j = 0; j < renderers.Length; j++)
                    {
                        if (renderers[j].sharedMaterial != null)
                        {
							renderers[j].sharedMaterial.renderQueue = 3500;
                        }
                    }
                }

                MiracleEffectDestroyTime dt = ga.AddComponent<MiracleEffectDestroyTime>();
                if (dt != null)
                {
                    dt.destroyTime = 2.5f;
                }
            }
        });
    }

	/// <summary>
	/// Shows text 5225 when the hero's VIP id is at least the threshold entry's id, and text 5224
	/// when it is not or there is no VIP info.
	/// </summary>
	public void RefershViplabel_BlessingVipTips()
	{
		if(VipTipLab != null)
		{
			VipPrivilegeInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
			if(info != null && info.id >= minVipInfo.id)
			{
				VipTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5225);
			}
			else
			{
				VipTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5224);
			}
		}
	}
}
