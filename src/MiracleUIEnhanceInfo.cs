/*
 * Drives an equipment enhancement panel with four pages, each backed by one sub-panel
 * (m_EnhanceStren, m_EnhanceAppend, m_mosaic, m_reAttr), twelve body-slot icons, four set-bonus
 * buttons and a spinning 3D model for the selected slot. InitComponent looks up every child object
 * by path once, and most public entry points call it first so they also work before the object is
 * enabled. Two fields hold the shared state: lastIdx is the current page (0 to 3) and m_position
 * is the selected slot (-1 for none). The ShowBodyItemInfo overloads use that state to show the
 * matching sub-panel and refresh slot labels, stars, quality colours and markers, and can respawn
 * the equipment models. OnEnable registers event handlers and OnDisable resets the state through
 * Close and unregisters them; Update spins the selected model while rotate is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class MiracleUIEnhanceInfo : MonoBehaviour
{
	/// <summary>
	/// Sub-panels for the four pages, in lastIdx order: 0 is m_EnhanceStren, 1 is m_EnhanceAppend,
	/// 2 is m_mosaic and 3 is m_reAttr.
	/// </summary>
	public MiracleUIEnhanceStrenth m_EnhanceStren;
	public MiracleUIEnhanceAppend m_EnhanceAppend;
	public MiracleUIMosaic m_mosaic;
	public MiracleUIReAttr m_reAttr;

    /// <summary>
    /// Set-bonus buttons, filled by InitComponent in the order UI_Addition_01 to UI_Addition_04, so
    /// index 0 is button 01; the label and highlight lists below use the same indexes.
    /// </summary>
    public List<UISprite> BtnObj = new List<UISprite>();
    public List<UILabel> BtnObjlab = new List<UILabel>();
    public List<UILabel> BtnObjlab_bright = new List<UILabel>();
    public List<UISprite> LightBtnobj = new List<UISprite>();

	/// <summary>
	/// Page button arrays, four entries each and indexed like lastIdx; m_brights holds each
	/// button's highlight and m_PageTips its tip marker.
	/// </summary>
	private GameObject[] m_BtnPages;
	private UISprite[] m_btnSprs;
	private UILabel[] m_btnLabs;
	private GameObject[] m_brights;
    private GameObject[] m_PageTips;
    /// <summary>
    /// -1 means no slot is selected; SetSelectState ignores any position outside the mask array, so
    /// -1 is harmless there.
    /// </summary>
    private int m_position = -1;

	/// <summary>
	/// Per-slot arrays of length twelve, indexed by body position 0 to 11; each m_stars entry stays
	/// null when that icon has no "star" child.
	/// </summary>
	public UILabel[] m_LabItemValues;
	public GameObject[] m_SprItemIcons;
	public GameObject[] m_SprItemMasks;
	public UISprite[] m_SprItemColors;
	private GameObject[][] m_stars;

	/// <summary>
	/// Holds only ten entries, so slots 10 and 11 have no marker; every use guards with i &lt;
	/// m_gemUp.Length.
	/// </summary>
	public GameObject[] m_gemUp;

	private UITexture m_Texture;

    public GameObject AttrButeShowObj;
	/// <summary>
	/// Rotation of the currently selected model, captured when it is selected, so RotateModel can
	/// put it back before another model is chosen.
	/// </summary>
	private Quaternion initrotate = Quaternion.identity;

	/// <summary>
	/// Current page index 0 to 3; it starts at 0 and Close resets it to 0.
	/// </summary>
	private int lastIdx;
	private bool init;
	private GameObject m_shelter;
	
	public int M_Position {
		get { return m_position; }
		set { m_position = value;}
	}
	/// <summary>
	/// Runs only once, guarded by init, because the arrays it builds are also read by Start, Close
	/// and the refresh methods. Every looked-up path, including MainBG/UIShelter on the parent, has
	/// to exist in the hierarchy.
	/// </summary>
	public void InitComponent()
	{
		if (init) {
			return;		
		}
		init = true;
		Transform mf = transform;
        m_shelter = mf.parent.FindChild("MainBG/UIShelter").gameObject;
		m_EnhanceStren = ToolHelper.Instance.GetComponentNeed<MiracleUIEnhanceStrenth>(mf.FindChild("UIEnhance").gameObject);
		m_EnhanceAppend = ToolHelper.Instance.AddComponent<MiracleUIEnhanceAppend>(mf.FindChild("UIAppend").gameObject);
		m_mosaic = ToolHelper.Instance.AddComponent<MiracleUIMosaic>(mf.FindChild("UIMosaic").gameObject);
		m_reAttr = ToolHelper.Instance.AddComponent<MiracleUIReAttr>(mf.FindChild("UIRegeneration").gameObject);
		
		m_Texture = mf.FindChild ("UI_Left/UI_EquipmentPanel_BG").GetComponent<UITexture> ();
		
		m_LabItemValues = new UILabel[12];
		m_SprItemIcons = new GameObject[12];
		m_SprItemMasks = new GameObject[12];
		m_SprItemColors = new UISprite[12];
		m_stars = new GameObject[12][];
		m_gemUp = new GameObject[10];
		// Slot names are two-digit: indexes 0 to 8 use the zero-padded prefix, so i = 8 gives
		// "UI_Icon_09", while 9 to 11 use the plain prefix, so i = 9 gives "UI_Icon_10".
		for(int i = 0; i < 12; i++)
		{
			
			if(i < 9)
			{
				m_LabItemValues[i] = mf.FindChild("UI_Left/Equip/UI_Icon_0" + (i + 1).ToString() + "/UI_Lab").GetComponent<UILabel>(); 
				m_SprItemIcons[i] = mf.FindChild("UI_Left/Equip/UI_Icon_0" + (i + 1).ToString()).gameObject;
				m_SprItemMasks[i] = mf.FindChild("UI_Left/Equip/UI_Icon_0" + (i + 1).ToString() + "/UI_Selected_Mark").gameObject;
				m_SprItemColors[i] = mf.FindChild("UI_Left/Color/Sprite0" + (i + 1).ToString()).GetComponent<UISprite>();
				
				
				m_gemUp[i] = mf.FindChild("UI_Left/Equip/UI_Icon_0" + (i+1).ToString() + "/UI_Gem").gameObject;
				
			}
			else
			{
				m_LabItemValues[i] = mf.FindChild("UI_Left/Equip/UI_Icon_" + (i + 1).ToString() + "/UI_Lab").GetComponent<UILabel>(); 
				m_SprItemIcons[i] = mf.FindChild("UI_Left/Equip/UI_Icon_" + (i + 1).ToString()).gameObject;
				m_SprItemMasks[i] = mf.FindChild("UI_Left/Equip/UI_Icon_" + (i + 1).ToString() + "/UI_Selected_Mark").gameObject;
				m_SprItemColors[i] = mf.FindChild("UI_Left/Color/Sprite" + (i + 1).ToString()).GetComponent<UISprite>();
				
				// With ten marker entries, i = 9 still gets "UI_Icon_10/UI_Gem", while i = 10 and
				// 11 are skipped.
				if(i < m_gemUp.Length)
				{
					m_gemUp[i] = mf.FindChild("UI_Left/Equip/UI_Icon_" + (i+1).ToString() + "/UI_Gem").gameObject;
				}
			}
			// A slot that has a "star" child gets exactly three star objects, star1 to star3,
			// which SetEquipStar switches on and off.
			Transform child = m_SprItemIcons[i].transform.FindChild("star");
			if(null != child)
			{
				m_stars[i] = new GameObject[3];
				for(int k = 0; k < 3; k++)
				{
					m_stars[i][k] = child.FindChild("star" + (k+1).ToString()).gameObject;
				}
			}
		}

        // The loop builds the names "UI_Addition_01" to "UI_Addition_04", the same names
        // ShowAttrBute switches on.
        for(int i=1;i<=4;i++)
        {
            BtnObj.Add(mf.FindChild("UI_Left/AdditionEffect/UI_Addition_0"+i).GetComponent<UISprite>());
            BtnObjlab.Add(mf.FindChild("UI_Left/AdditionEffect/UI_Addition_0"+i+"/Label").GetComponent<UILabel>());
            LightBtnobj.Add(mf.FindChild("UI_Left/AdditionEffect/UI_Addition_0"+i+"/UI_Bright").GetComponent<UISprite>());
            BtnObjlab_bright.Add(mf.FindChild("UI_Left/AdditionEffect/UI_Addition_0"+i+"/UI_Bright/Label").GetComponent<UILabel>());
        }
        AttrButeShowObj = mf.FindChild("UI_Left/SetAttributes").gameObject;
        // The attribute popup gets panel depth 9 and starting render queue 3500, the same queue
        // CreateParticle gives the particle materials. The popup starts hidden.
        UIPanel bute = ToolHelper.Instance.GetComponentNeed<UIPanel>(AttrButeShowObj);
        bute.depth = 9;
        bute.startingRenderQueue = 3500;
        AttrButeShowObj.SetActive(false);

		// Page buttons are named "BtnNum01_Dark" to "BtnNum04_Dark"; their highlight and tip
		// children start hidden.
		m_BtnPages = new GameObject[4];
		m_btnSprs = new UISprite[4];
		m_btnLabs = new UILabel[4];
		m_brights = new GameObject[4];
        m_PageTips = new GameObject[4];
		for(int i = 0; i < 4; i++)
		{
			m_BtnPages[i] = mf.FindChild("PagingBtn/BtnNum0" + (1 + i).ToString() + "_Dark").gameObject;
			m_brights[i] = mf.FindChild("PagingBtn/BtnNum0" + (1 + i).ToString() + "_Dark/Bright").gameObject;
			m_btnSprs[i] = m_BtnPages[i].GetComponent<UISprite>();
			m_btnLabs[i] = m_BtnPages[i].transform.FindChild("Label").GetComponent<UILabel>();
			
			m_brights[i].SetActive(false);
            m_PageTips[i] = mf.FindChild("PagingBtn/BtnNum0" + (1 + i).ToString() + "_Dark/Tips").gameObject;
            m_PageTips[i].SetActive(false);
		}
        // Spin rate for Update, in degrees per second, parsed as an integer from config entry 130;
        // for example, 90 gives a quarter turn each second.
        speed = Int32.Parse(InfoMgr<ConstData>.Instance.GetInfo(130).constdata);
	}

	/// <summary>
	/// Greys or enables each page button from its function-push state; page 0's look follows
	/// StrengthAll, while ClickPageEvt gates that page on Strength.
	/// </summary>
	public void SetBtnState()
	{
		bool state1 = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll);
		bool state2 = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO);
		bool state3 = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Inlay);
        bool state4 = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ReAttr);
		ToolHelper.Instance.UpdateBtnState(state1, m_btnSprs[0], m_btnLabs[0]);
		ToolHelper.Instance.UpdateBtnState(state2, m_btnSprs[1], m_btnLabs[1]);
		ToolHelper.Instance.UpdateBtnState(state3, m_btnSprs[2], m_btnLabs[2]);
        ToolHelper.Instance.UpdateBtnState(state4, m_btnSprs[3], m_btnLabs[3]);
	}

	/// <summary>
	/// InitComponent must run first because the calls after it read the arrays it builds. Both
	/// handlers registered here are removed again in OnDisable.
	/// </summary>
	public void OnEnable()
	{
		InitComponent();
		MiracleEventCenter.Instance.Register<MiracleBodyItemEvt>(UpdateBodyItemEvt);
        ShowParticleForAttrbute();
		SetBtnState();
        MiracleEventCenter.Instance.Register<MiracleOpenGemRuleInfo>(OpenGemRuleInfo);
	}

    /// <summary>
    /// Receiving the gem rule event only closes the set-bonus popup.
    /// </summary>
    public void OpenGemRuleInfo(object ob, MiracleOpenGemRuleInfo evt)
    {
        CloseAttrButeShowObj();
    }

	/// <summary>
	/// Unity calls Start after the first OnEnable, so InitComponent has already filled the arrays.
	/// The shelter handler is added with +=, while the page, slot and bonus handlers are assigned
	/// with =, which replaces any earlier delegate.
	/// </summary>
	public void Start()
	{
        UIEventListener.Get(m_shelter).onClick += ClickbgEvt;
		for(int i = 0; i < m_BtnPages.Length; i++)
		{
			UIEventListener.Get(m_BtnPages[i].gameObject).onClick = ClickPageEvt;
		}
		for(int i = 0; i < m_SprItemIcons.Length; i++)
		{
			UIEventListener.Get(m_SprItemIcons[i].gameObject).onClick = ItemChangeClick;
		}
        for (int i = 0; i < 4; i++)
        {
            UIEventListener.Get(BtnObj[i].gameObject).onClick = ShowAttrBute;
        }
    // Loads the panel background asynchronously. Before assigning the new texture, the old one is
    // destroyed with DestroyImmediate, with asset destruction allowed, so the replaced texture
    // does not linger.
    MiracleResourceManager.Instance.LoadAssetBundle("ui_equipmentpanel", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
    {
        Texture instanceIcon = asset as Texture;
        if (instanceIcon != null)
        {
            if(null != m_Texture.mainTexture)
            {
                GameObject.DestroyImmediate(m_Texture.mainTexture, true);
                m_Texture.mainTexture = null;
            }
             m_Texture.mainTexture = instanceIcon;
             instanceIcon = null;
         }
         else
         {
             Debug.LogError("cant find instanceIcon in Resources/Texture  UI_EquipmentPanel");
         }
    
    });
	}
    /// <summary>
    /// Hides all four tips and then shows each page whose ToolHelper check reports something can be
    /// done; tip index follows page order (strength, append, mosaic, reattr). The player info UI is
    /// then asked to refresh its own tip, if it exists.
    /// </summary>
    public void RefreshPageTipsState()
    {
        for (int i = 0; i < m_PageTips.Length; i++)
        {
            m_PageTips[i].SetActive(false);
        }
        if(ToolHelper.Instance.IsCanStrengthEquipment())
        {
            m_PageTips[0].SetActive(true);
        }
        if(ToolHelper.Instance.IsCanAppendEquipment())
        {
            m_PageTips[1].SetActive(true);
        }
        if(ToolHelper.Instance.IsCanMosaicEquipment())
        {
            m_PageTips[2].SetActive(true);
        }
        if(ToolHelper.Instance.IsCanReAttrEquipment())
        {
            m_PageTips[3].SetActive(true);
        }

        MiracleUIPlayerInfo mMiracleUIPlayerInfo =  MiracleUIManager.Instance. GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
        if(null != mMiracleUIPlayerInfo)
        {
            mMiracleUIPlayerInfo.RefreshEnchanceTipState();
        }
    }

	/// <summary>
	/// Null-checked because the mosaic component may not be set yet.
	/// </summary>
	public void HideMosicSelectState()
	{
		if(null != m_mosaic)
		{
			m_mosaic.HideSelectEffect();
		}
	}
	
	/// <summary>
	/// Shows the first num stars of a slot and hides the rest; for example, num = 2 turns on star1
	/// and star2 and hides star3, num = 0 hides all three, and any num of 3 or more shows all.
	/// Slots without stars are skipped.
	/// </summary>
	public void SetEquipStar(int idx,int num)
	{
		if(idx < m_stars.Length && m_stars[idx] != null)
		{
			for(int i = 0; i < m_stars[idx].Length; i++)
			{
				if(i < num)
				{
					m_stars[idx][i].SetActive(true);
				}
				else
				{
					m_stars[idx][i].SetActive(false);
				}
			}
		}
	}

    /// <summary>
    /// Hides the popup and all four bonus highlights, but only when the popup is open.
    /// </summary>
    public void CloseAttrButeShowObj()
    {
        if (AttrButeShowObj.activeSelf)
        {
            AttrButeShowObj.SetActive(false);
            for (int i = 0; i < 4; i++)
            {
                LightBtnobj[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// A click on the shelter background dismisses every overlay: the mosaic selection, the item
    /// box, the bonus popup and the auto-group grids of the strength and append panels when they
    /// exist and are shown.
    /// </summary>
    public void ClickbgEvt(GameObject go)
    {
        HideMosicSelectState();
        MiracleUIManager.Instance.CloseItemBox();
        CloseAttrButeShowObj();
        if (m_EnhanceStren.AutoGroupGrid && m_EnhanceStren.AutoGroupGrid.activeSelf)
        {
            m_EnhanceStren.AutoGroupGrid.SetActive(false);
        }
        if (m_EnhanceAppend.AutoGroupGrid && m_EnhanceAppend.AutoGroupGrid.activeSelf)
        {
            m_EnhanceAppend.AutoGroupGrid.SetActive(false);
        }
    }

	/// <summary>
	/// An out-of-range index passes null. ItemChangeClick then only clears the current slot mark
	/// and leaves m_position unchanged.
	/// </summary>
	public void BodyPosClick(int idx)
	{
		if (idx >= 0 && idx < m_SprItemIcons.Length)
		{
			ItemChangeClick(m_SprItemIcons[idx]);
		}
		else
		{
			ItemChangeClick(null);
		}
	}
	
	/// <summary>
	/// Resolves the clicked icon first by reference, then by name. The name loop does not break, so
	/// the last matching name wins.
	/// </summary>
	public void ItemChangeClick(GameObject go)
	{
		HideMosicSelectState();
		MiracleUIManager.Instance.CloseItemBox();
		SetSelectState(false,m_position);
		int idx = Array.IndexOf(m_SprItemIcons, go);
		if(idx == -1 && null != go)
		{
			for(int i = 0; i < m_SprItemIcons.Length; i++)
			{
				if(m_SprItemIcons[i].transform.name == go.name)
				{
					idx = i;
				}
			}
		}
		// Only a resolved slot cancels auto-enhance, refreshes the current page for that slot and
		// starts spinning its model.
		if (idx != -1) 
		{
			CancelAutoEnhance();
			UpdateEnhanceDetailInfo(MiracleHero.Instance.showOccupation,idx);
			RotateModel(true, idx);
		}
	}

	/// <summary>
	/// Stops any running auto-enhance and auto-append, so a slot change does not keep working on
	/// the previous slot.
	/// </summary>
	public void CancelAutoEnhance()
	{
		if(null != m_EnhanceStren)
		{
			m_EnhanceStren.CancelAutoEnhanceEvt();
		}
		if(null != m_EnhanceAppend)
		{
			m_EnhanceAppend.CancelAutoAppendEvt();
		}
	}

	/// <summary>
	/// Acts only when the shown occupation has equipment in slot pos; otherwise nothing changes. It
	/// moves the selection mark, shows the sub-panel for lastIdx and passes it the slot, but leaves
	/// the page, slot icons and models alone.
	/// </summary>
	public void UpdateEnhanceDetailInfo(int occp, int pos)
	{
		InitComponent();
		if(MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)pos))
		{
			SetSelectState(false,m_position);
			m_position = pos;
			SetSelectState(true,pos);
			
			// On page 0 the strength panel is activated before SetStrenthInfo runs, and the other
			// three panels are hidden afterwards; each branch below follows the same pattern for
			// its own panel.
			if(lastIdx == 0)
			{
				if(!m_EnhanceStren.gameObject.activeSelf)
				{
					m_EnhanceStren.gameObject.SetActive(true);
				}
					
				m_EnhanceStren.SetStrenthInfo(pos);
				if(m_EnhanceAppend.gameObject.activeSelf)
				{
					m_EnhanceAppend.gameObject.SetActive(false);
				}
				if(m_mosaic.gameObject.activeSelf)
				{
					m_mosaic.gameObject.SetActive(false);
				}
				if(m_reAttr.gameObject.activeSelf)
				{
					m_reAttr.gameObject.SetActive(false);
				}
			}
			else if(lastIdx == 1)
			{
				if(!m_EnhanceAppend.gameObject.activeSelf)
				{
					m_EnhanceAppend.gameObject.SetActive(true);
				}

				m_EnhanceAppend.SetAppendInfo(pos);
				if(m_EnhanceStren.gameObject.activeSelf)
				{
					m_EnhanceStren.gameObject.SetActive(false);
				}
				
				if(m_mosaic.gameObject.activeSelf)
				{
					m_mosaic.gameObject.SetActive(false);
				}
				if(m_reAttr.gameObject.activeSelf)
				{
					m_reAttr.gameObject.SetActive(false);
				}
			}
			else if(lastIdx == 2)
			{
				if(!m_mosaic.gameObject.activeSelf)
				{
					m_mosaic.gameObject.SetActive(true);
				}
				m_mosaic.SetMosaicDataInfo(pos);

				if(m_EnhanceStren.gameObject.activeSelf)
				{
					m_EnhanceStren.gameObject.SetActive(false);
				}
				if(m_EnhanceAppend.gameObject.activeSelf)
				{
					m_EnhanceAppend.gameObject.SetActive(false);
				}
				if(m_reAttr.gameObject.activeSelf)
				{
					m_reAttr.gameObject.SetActive(false);
				}
			}
			else if(lastIdx == 3)
			{
				if(m_mosaic.gameObject.activeSelf)
				{
					m_mosaic.gameObject.SetActive(false);
				}
				
				if(m_EnhanceStren.gameObject.activeSelf)
				{
					m_EnhanceStren.gameObject.SetActive(false);
				}
				if(m_EnhanceAppend.gameObject.activeSelf)
				{
					m_EnhanceAppend.gameObject.SetActive(false);
				}
				if(!m_reAttr.gameObject.activeSelf)
				{
					m_reAttr.gameObject.SetActive(true);
				}
				m_reAttr.SetReAttrInfo(pos,false);
			}
		}
	}
	/// <summary>
	/// Resolves the page by reference, or by name at the first match. It does nothing for an
	/// unknown button or for the page already shown.
	/// </summary>
	public void ClickPageEvt(GameObject go)
	{
		int idx = Array.IndexOf(m_BtnPages, go);
		if(idx < 0)
		{
			for(int i = 0; i < m_BtnPages.Length; i++)
			{
				if(m_BtnPages[i].transform.name == go.name)
				{
					idx = i;
					break;
				}
			}
		}
		if(idx < 0)
		{
			return;
		}
		if(lastIdx == idx)
		{
			return;
		}
        // Each page is gated by its function-push type; when a page is locked, the unlock
        // condition is shown as a tip and lastIdx and the highlights stay unchanged.
        if (idx == 0)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Strength))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Strength), true);
                return;
            }
        }
        else if (idx == 1)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.AddTO), true);
                return;
            }
        }
        else if (idx == 2)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Inlay))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Inlay), true);
                return;
            }
        }
        else if (idx == 3)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ReAttr))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.ReAttr), true);
                return;
            }
        }

		// Only the chosen page's highlight is left on.
		for(int i=0;i<m_brights.Length; i++)
		{
			m_brights[i].SetActive(i == idx);
		}

		HideMosicSelectState();
		MiracleUIManager.Instance.CloseItemBox();
		// lastIdx must be set before the refresh, because ShowBodyItemInfo picks the sub-panel and
		// labels from it. The true argument rebuilds the models.
		lastIdx = idx;
		ShowBodyItemInfo(MiracleHero.Instance.showOccupation,m_position,true);
	}

	/// <summary>
	/// Close resets the page and selection and despawns the models; the popup and its highlights
	/// are hidden the same way CloseAttrButeShowObj does it.
	/// </summary>
	public void OnDisable()
	{
		Close();
        if (AttrButeShowObj.activeSelf)
        {
            AttrButeShowObj.SetActive(false);
            for (int i = 0; i < 4; i++)
            {
                LightBtnobj[i].gameObject.SetActive(false);
            }
        }
		MiracleEventCenter.Instance.Unregister<MiracleBodyItemEvt>(UpdateBodyItemEvt);
        MiracleEventCenter.Instance.Unregister<MiracleOpenGemRuleInfo>(OpenGemRuleInfo);
	}
	
	/// <summary>
	/// Refreshes only while the player info UI is active, keeping the current slot. After an update
	/// with models, DestroyBodyModel has cleared selctTemp, so spinning resumes with the spawn
	/// pool's model for the slot, if the pool has one.
	/// </summary>
	public void UpdateBodyItemEvt(System.Object o,MiracleBodyItemEvt evt)
	{
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
		{
			ShowBodyItemInfo(evt.occupation,m_position,evt.update);
			if(m_position != -1 && MiracleHero.Instance.OnLineHeroRole.BackPack.ContainEquipByBodyPosition(MiracleHero.Instance.showOccupation,(uint)m_position))
			{
				rotate = true;
				if(null == selctTemp && MiracleUISpawnPool.Instance.m_model.ContainsKey(m_position))
				{
					selctTemp = MiracleUISpawnPool.Instance.m_model[m_position];
				}
			}
		}
	}
	
	/// <summary>
	/// Does nothing before InitComponent has run. HideAllSelectState later turns off every
	/// highlight, including the first, so no page highlight remains after Close.
	/// </summary>
	public void Close()
	{
		if(!init)
		{
			return;			
		}
		m_brights[0].SetActive(true);
		HideMosicSelectState();
		MiracleUIManager.Instance.CloseItemBox();
		lastIdx = 0;
		DestroyBodyModel();
		
		HideAllSelectState();
		SetSelectState(false,m_position);
		m_position = -1;
	}
	
	/// <summary>
	/// Clears every slot mark and every page highlight.
	/// </summary>
	public void HideAllSelectState()
	{
		for(int i = 0;  i < m_SprItemMasks.Length; i++)
		{
			if(m_SprItemMasks[i].activeSelf)
			{
				m_SprItemMasks[i].SetActive(false);
			}
		}
		
		for(int i=0; i<m_brights.Length; i++)
		{
			if(null != m_brights[i])
			{
				m_brights[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Toggles one slot mark; positions outside 0 to 11, including -1, are ignored.
	/// </summary>
	public void SetSelectState(bool isOn,int pos)
	{
		if(pos >= 0 && pos < m_SprItemMasks.Length)
		{
			m_SprItemMasks[pos].gameObject.SetActive(isOn);
		}
	}
	
	/// <summary>
	/// Passed as a callback to the spawn pool through CreateEquipModel, and also called directly by
	/// ItemChangeClick. It acts only when the pool has a model for pos: the previously selected
	/// model gets its stored rotation back, and when rotate is true the new model becomes
	/// selctTemp, its current rotation is stored and spinning is turned on.
	/// </summary>
	public void RotateModel(bool rotate,int pos)
	{
		if(MiracleUISpawnPool.Instance.m_model.ContainsKey(pos))
		{
			if(null != selctTemp) 
				selctTemp.localRotation = initrotate;
			
			if(rotate)
			{
				selctTemp =	MiracleUISpawnPool.Instance.m_model[pos];
				if(null != selctTemp)
				{
					initrotate = Quaternion.Euler(selctTemp.eulerAngles);
					this.rotate = rotate;
				}
			}
		}
	}
	
	/// <summary>
	/// Refreshes the current page, with lastIdx unchanged, for slot pos. When updatemodel is true,
	/// all models are despawned and one is spawned for each equipped slot.
	/// </summary>
	public void ShowBodyItemInfo(int occp,int pos,bool updatemodel)
	{
        if (lastIdx == 0)
        {
            if (!m_EnhanceStren.gameObject.activeSelf)
            {
                m_EnhanceStren.gameObject.SetActive(true);
            }

            if (m_EnhanceAppend.gameObject.activeSelf)
            {
                m_EnhanceAppend.gameObject.SetActive(false);
            }
            if (m_mosaic.gameObject.activeSelf)
            {
                m_mosaic.gameObject.SetActive(false);
            }
            if (m_reAttr.gameObject.activeSelf)
            {
                m_reAttr.gameObject.SetActive(false);
            }

            m_EnhanceStren.SetStrenthInfo(pos);
        }
        else if (lastIdx == 1)
        {
            if (m_EnhanceStren.gameObject.activeSelf)
            {
                m_EnhanceStren.gameObject.SetActive(false);
            }

            if (!m_EnhanceAppend.gameObject.activeSelf)
            {
                m_EnhanceAppend.gameObject.SetActive(true);
            }
            if (m_mosaic.gameObject.activeSelf)
            {
                m_mosaic.gameObject.SetActive(false);
            }
            if (m_reAttr.gameObject.activeSelf)
            {
                m_reAttr.gameObject.SetActive(false);
            }

            m_EnhanceAppend.SetAppendInfo(pos);
        }
        else if (lastIdx == 2)
        {
            if (m_EnhanceStren.gameObject.activeSelf)
            {
                m_EnhanceStren.gameObject.SetActive(false);
            }
            if (m_EnhanceAppend.gameObject.activeSelf)
            {
                m_EnhanceAppend.gameObject.SetActive(false);
            }

            if (!m_mosaic.gameObject.activeSelf)
            {
                m_mosaic.gameObject.SetActive(true);
            }
            if (m_reAttr.gameObject.activeSelf)
            {
                m_reAttr.gameObject.SetActive(false);
            }

            m_mosaic.SetMosaicDataInfo(pos);
        }
        else if (lastIdx == 3)
        {
            if (m_EnhanceStren.gameObject.activeSelf)
            {
                m_EnhanceStren.gameObject.SetActive(false);
            }
            if (m_EnhanceAppend.gameObject.activeSelf)
            {
                m_EnhanceAppend.gameObject.SetActive(false);
            }
            if (m_mosaic.gameObject.activeSelf)
            {
                m_mosaic.gameObject.SetActive(false);
            }
            if (!m_reAttr.gameObject.activeSelf)
            {
                m_reAttr.gameObject.SetActive(true);
            }

            m_reAttr.SetReAttrInfo(pos, false);
        }
        // Models are despawned before the slot loop so it starts from an empty pool.
        if(updatemodel)
        {
            DestroyBodyModel();
        }
		
		SetSelectState(false, m_position);
        m_position = pos;
		SetSelectState(true,pos);
        OccupationInfo occ = InfoMgr<OccupationInfo>.Instance.GetInfo(occp);
        for (int i = 0; i < m_SprItemIcons.Length; i++)
		{
			if(MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)i))
			{
				MiracleItemInfo data = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)i];
				ItemInfo info  = InfoMgr<ItemInfo>.Instance.GetInfo(data.infoId);
				if(info!= null)
				{
                    if (updatemodel)
                    {
                        CreateEquipModel(info, data, i, pos, RotateModel, gameObject);
                    }
					// The label shows the level for the current page; for example, enhancelvl 5 on
					// page 0 gives "+5", and a level of 0 hides the label. Pages 2 and 3 always
					// hide it.
					if(lastIdx == 0)
					{
						if(MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl > 0)
						{
							m_LabItemValues[i].gameObject.SetActive(true);
							m_LabItemValues[i].text = "+"+MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl.ToString();
						}
						else
						{
							m_LabItemValues[i].gameObject.SetActive(false);	
						}
					}
					else if(lastIdx == 1)
					{
						if(MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].powerOnlvl > 0)
						{
							m_LabItemValues[i].gameObject.SetActive(true);
							m_LabItemValues[i].text = "+"+MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].powerOnlvl.ToString();
						}
						else
						{
							m_LabItemValues[i].gameObject.SetActive(false);
						}
					}
					else if(lastIdx == 2 || lastIdx == 3)
					{
						m_LabItemValues[i].gameObject.SetActive(false);
					}


                    ToolHelper.Instance.SetItemStaticQulity(info.color, m_SprItemColors[i]);
					SetEquipStar(i,info.starNum);
					m_SprItemIcons[i].gameObject.SetActive(true);
					// Each marker is reset first and then set by the check for whichever sub-panel
					// the switch above left active.
					if(i < m_gemUp.Length)
					{
						m_gemUp[i].SetActive(false);
					}
					if(i < m_gemUp.Length && m_EnhanceStren.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanStrength(data);
						m_gemUp[i].SetActive(ret);
					}
					if(i < m_gemUp.Length && m_EnhanceAppend.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanAppend(data);
						m_gemUp[i].SetActive(ret);
					}
					if(i < m_gemUp.Length && m_mosaic.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanMosaic(data);
						m_gemUp[i].SetActive(ret);
					}
					if(i < m_gemUp.Length && m_reAttr.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanReAttr(data);
						m_gemUp[i].SetActive(ret);
					}
				}
				else
				{
					SetEquipStar(i,0);
					m_SprItemIcons[i].gameObject.SetActive(false);
					m_SprItemColors[i].gameObject.SetActive(false);
					if(i < m_gemUp.Length)
					{
						if(m_gemUp[i].activeSelf)
						{
							m_gemUp[i].SetActive(false);
						}
					}
				}
			}
			else
			{
				SetEquipStar(i,0);
				m_SprItemIcons[i].gameObject.SetActive(false);
				m_SprItemColors[i].gameObject.SetActive(false);
				if(i < m_gemUp.Length)
				{
					m_gemUp[i].SetActive(false);
				}
			}
			// Runs on every loop pass, so once slot 3 has been shown it can be hidden again by the
			// slot-4 rule.
			SetLeftWeaponInfo(occp);	
		}
        RefreshPageTipsState();
	}

	/// <summary>
	/// Sets the marker on each of the ten slots from whether a gem can be equipped there, using the
	/// hero's own occupation rather than showOccupation, then refreshes the bonus buttons and the
	/// page tips.
	/// </summary>
	public void UpdateBodyGemState()
	{
		for(int i = 0; i < 10; i++)
		{
			if(i < m_gemUp.Length)
			{
				ShowGemCanEquip(m_gemUp[i],i);
			}
		}

        ShowParticleForAttrbute();

        RefreshPageTipsState();
	}

	/// <summary>
	/// Same as UpdateBodyGemState but using the reattr check, and without refreshing the bonus
	/// buttons.
	/// </summary>
	public void UpdateBodyGemStateReAttr()
	{
		for(int i = 0; i < 10; i++)
		{
			if(i < m_gemUp.Length)
			{
				ShowGemCanReAttr(m_gemUp[i],i);
			}
		}	
        RefreshPageTipsState();
	}
	
	/// <summary>
	/// Shows the marker when the check passes and hides it otherwise, calling SetActive only when
	/// the state actually changes.
	/// </summary>
	public void ShowGemCanReAttr(GameObject gemArror,int index)
	{
		if(null != gemArror)
		{
			bool ret = ToolHelper.Instance.HasGemCanEquipReAttr(MiracleHero.Instance.OnLineHeroRole.occupation,index);
			if(ret)
			{
				if(!gemArror.activeSelf)
				{
					gemArror.SetActive(true);
				}
			}
			else
			{
				if(gemArror.activeSelf)
				{
					gemArror.SetActive(false);
				}
			}
		}
	}

	public void ShowGemCanEquip(GameObject gemArror,int idx)
	{
		if(null != gemArror)
		{
			bool ret = ToolHelper.Instance.HasGemCanEquip(MiracleHero.Instance.OnLineHeroRole.occupation,idx);
			if(ret)
			{
				if(!gemArror.activeSelf)
				{
					gemArror.SetActive(true);
				}
			}
			else
			{
				if(gemArror.activeSelf)
				{
					gemArror.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Spinning is stopped and the model reference dropped before despawning, so Update never
	/// rotates a despawned transform.
	/// </summary>
	public void DestroyBodyModel()
	{
		rotate = false;
		selctTemp = null;
		MiracleUISpawnPool.Instance.DespawnerEquipAll();
    }
    /// <summary>
    /// Spin state read by Update: rotate switches it on, selctTemp is the model being spun and
    /// speed comes from InitComponent.
    /// </summary>
    bool rotate = false;
    Transform selctTemp = null;
    int speed = 0;
    /// <summary>
    /// The model is placed at the slot icon, raised by equipInfo.posy in the icon's local space and
    /// converted to world space; the effect sits at the icon's origin. The callback action,
    /// normally RotateModel, and select are handed to the spawn pool.
    /// </summary>
    public void CreateEquipModel(ItemInfo equipInfo, MiracleItemInfo info, int idx, int select, Action<bool, int> action, GameObject root)
    {
        uint enhanceLvl = MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)idx].enhancelvl;
        Vector3 worldPos = m_SprItemIcons[idx].transform.TransformPoint(new Vector3(0, equipInfo.posy, 0));
        MiracleUISpawnPool.Instance.SpawnerUIEquip(worldPos, equipInfo, idx, enhanceLvl, select, action, root, null);


        Vector3 worldPos1 = m_SprItemIcons[idx].transform.TransformPoint(new Vector3(0, 0, 0));
        MiracleUISpawnPool.Instance.SpawnerUIEquipEffect(worldPos1, equipInfo, info, idx, root);
    }
	/// <summary>
	/// lastIdx is an int, so this call resolves to the int page overload and rebuilds the current
	/// page, models included.
	/// </summary>
	public void ShowBodyItemInfo(int occ)
	{
		ShowBodyItemInfo(occ, this.m_position, lastIdx);
	}
    public void ShowBodyItemInfo(int occ, int page)
    {
        ShowBodyItemInfo(occ, this.m_position, page);
    }
	
	/// <summary>
	/// Turns the selected model around its own up axis by speed times the frame time, in degrees
	/// each frame.
	/// </summary>
	public void Update()
	{
		if(rotate)
		{
			if(null != selctTemp)
			{
				selctTemp.Rotate(Vector3.up, Time.deltaTime * speed);
			}
		}
	}

	/// <summary>
	/// Full rebuild that switches to page for slot pos: it sets the selection, shows the page's
	/// sub-panel and lights its highlight, always respawns the models and refreshes every slot. If
	/// the shown occupation has no equipment dictionary, it returns after the models are gone.
	/// </summary>
	public void ShowBodyItemInfo(int occp, int pos, int page)
	{
		InitComponent();
		SetSelectState(false,m_position);
		m_position = pos;
		SetSelectState(true,pos);
		
		lastIdx = page;
		if(lastIdx == 0)
		{
			if(!m_EnhanceStren.gameObject.activeSelf)
			{
				m_EnhanceStren.gameObject.SetActive(true);
			}
			m_EnhanceStren.SetStrenthInfo(pos);
			if(m_EnhanceAppend.gameObject.activeSelf)
			{
				m_EnhanceAppend.gameObject.SetActive(false);
			}
			if(m_mosaic.gameObject.activeSelf)
			{
				m_mosaic.gameObject.SetActive(false);
			}
			if(m_reAttr.gameObject.activeSelf)
			{
				m_reAttr.gameObject.SetActive(false);
			}
		}
		else if(lastIdx == 1)
		{
			m_EnhanceAppend.SetAppendInfo(pos);
			if(m_EnhanceStren.gameObject.activeSelf)
			{
				m_EnhanceStren.gameObject.SetActive(false);
			}
			if(!m_EnhanceAppend.gameObject.activeSelf)
			{
				m_EnhanceAppend.gameObject.SetActive(true);
			}
			if(m_mosaic.gameObject.activeSelf)
			{
				m_mosaic.gameObject.SetActive(false);
			}
			if(m_reAttr.gameObject.activeSelf)
			{
				m_reAttr.gameObject.SetActive(false);
			}
		}
		else if(lastIdx == 2)
		{
			if(m_EnhanceStren.gameObject.activeSelf)
			{
				m_EnhanceStren.gameObject.SetActive(false);
			}
			if(m_EnhanceAppend.gameObject.activeSelf)
			{
				m_EnhanceAppend.gameObject.SetActive(false);
			}
			if(!m_mosaic.gameObject.activeSelf)
			{
				m_mosaic.gameObject.SetActive(true);
			}
			if(m_reAttr.gameObject.activeSelf)
			{
				m_reAttr.gameObject.SetActive(false);
			}

			m_mosaic.SetMosaicDataInfo(pos);
		}
		else if(lastIdx == 3)
		{
			if(m_EnhanceStren.gameObject.activeSelf)
			{
				m_EnhanceStren.gameObject.SetActive(false);
			}
			if(m_EnhanceAppend.gameObject.activeSelf)
			{
				m_EnhanceAppend.gameObject.SetActive(false);
			}
			if(m_mosaic.gameObject.activeSelf)
			{
				m_mosaic.gameObject.SetActive(false);
			}
			if(!m_reAttr.gameObject.activeSelf)
			{
				m_reAttr.gameObject.SetActive(true);
			}
			
			m_reAttr.SetReAttrInfo(pos,false);
		}
		// UpdatePageBtn only turns the page highlight on; other highlights keep their state.
		UpdatePageBtn();
		DestroyBodyModel();

		Dictionary<uint,MiracleItemInfo> testDic = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
		if(testDic == null)
		{
			return;
		}
		for (int i = 0; i < m_SprItemIcons.Length; i++)
		{
			if(testDic.ContainsKey((uint)i))
			{
				MiracleItemInfo data = testDic[(uint)i];
				ItemInfo info  = InfoMgr<ItemInfo>.Instance.GetInfo(data.infoId);
				if(info!= null)
				{
					CreateEquipModel(info, data, i, pos, RotateModel, gameObject);
					SetEquipStar(i,info.starNum);
					if(lastIdx == 0)
					{
						if(MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl > 0)
						{
							m_LabItemValues[i].gameObject.SetActive(true);
							m_LabItemValues[i].text = "+"+MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl.ToString();
						}
						else
						{
							m_LabItemValues[i].gameObject.SetActive(false);	
						}
					}
					else if(lastIdx == 1)
					{
						if(MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].powerOnlvl > 0)
						{
							m_LabItemValues[i].gameObject.SetActive(true);
							m_LabItemValues[i].text = "+"+MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].powerOnlvl.ToString();
						}
						else
						{
							m_LabItemValues[i].gameObject.SetActive(false);
						}
					}
					else if(lastIdx == 2)
					{
						m_LabItemValues[i].gameObject.SetActive(false);
					}

                    ToolHelper.Instance.SetItemStaticQulity(info.color, m_SprItemColors[i]);
					m_SprItemIcons[i].gameObject.SetActive(true);
					
					if(i < m_gemUp.Length)
					{
						m_gemUp[i].SetActive(false);
					}
					if(i < m_gemUp.Length && m_EnhanceStren.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanStrength(data);
						m_gemUp[i].SetActive(ret);
					}
					if(i < m_gemUp.Length && m_EnhanceAppend.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanAppend(data);
						m_gemUp[i].SetActive(ret);
					}
					if(i < m_gemUp.Length && m_mosaic.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanMosaic(data);
						m_gemUp[i].SetActive(ret);
					}
					if(i < m_gemUp.Length && m_reAttr.gameObject.activeSelf)
					{
						bool ret = ToolHelper.Instance.IsSingleEquipCanReAttr(data);
						m_gemUp[i].SetActive(ret);
					}
				}
				else
				{
					SetEquipStar(i,0);
					m_SprItemIcons[i].gameObject.SetActive(false);
					m_SprItemColors[i].gameObject.SetActive(false);
				}
			}
			else
			{
				SetEquipStar(i,0);
				m_SprItemIcons[i].gameObject.SetActive(false);
				m_SprItemColors[i].gameObject.SetActive(false);
			}
		}
		SetLeftWeaponInfo(occp);
		RefreshPageTipsState();
    }
	/// <summary>
	/// Also called by name through Invoke in the link methods, so renaming it breaks those delayed
	/// calls. An index of 4 or more is ignored.
	/// </summary>
	public void UpdatePageBtn()
	{
		if(lastIdx < m_brights.Length)
		{
			m_brights[lastIdx].SetActive(true);
		}
	}

	/// <summary>
	/// If slot 4 holds an item whose EquipBaseInfo position is 3, the icon of slot 3 is hidden.
	/// </summary>
	public void SetLeftWeaponInfo(int occp)
	{
		Dictionary<uint,MiracleItemInfo> testDic = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
		if(testDic == null)
		{
			return;
		}
		if(testDic.ContainsKey(4))
		{
			MiracleItemInfo data = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[4];
			EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
			if(equipBase.position == 3)
			{
				m_SprItemIcons[3u].gameObject.SetActive(false);
			}
		}
	}

    /// <summary>
    /// Hides the popup and any particle on the clicked button. For a known button name, it reopens
    /// the popup with that button's text and index 1 to 4 and highlights only that button; an
    /// unknown name leaves the popup hidden.
    /// </summary>
    public void ShowAttrBute(GameObject go)
    {
        HideMosicSelectState();
        MiracleUIManager.Instance.CloseItemBox();
        MiracleAttributeEquipment showbute = ToolHelper.Instance.GetComponentNeed<MiracleAttributeEquipment>(AttrButeShowObj);
        AttrButeShowObj.SetActive(false);
        if (go.transform.Find("particle") != null)
        {
            go.transform.Find("particle").gameObject.SetActive(false);
        }
        switch (go.name)
        {
            case "UI_Addition_01":
                AttrButeShowObj.SetActive(true);
                showbute.SetData(MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1097), 1, null);
                LightBtnobj[0].gameObject.SetActive(true);
                LightBtnobj[1].gameObject.SetActive(false);
                LightBtnobj[2].gameObject.SetActive(false);
                LightBtnobj[3].gameObject.SetActive(false);
                break;
            case "UI_Addition_02":
                AttrButeShowObj.SetActive(true);
                showbute.SetData(MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1101), 2, null);
                LightBtnobj[0].gameObject.SetActive(false);
                LightBtnobj[1].gameObject.SetActive(true);
                LightBtnobj[2].gameObject.SetActive(false);
                LightBtnobj[3].gameObject.SetActive(false);
                break;
            case "UI_Addition_03":
                AttrButeShowObj.SetActive(true);
                showbute.SetData(MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1104), 3, null);
                LightBtnobj[0].gameObject.SetActive(false);
                LightBtnobj[1].gameObject.SetActive(false);
                LightBtnobj[2].gameObject.SetActive(true);
                LightBtnobj[3].gameObject.SetActive(false);
                break;
            case "UI_Addition_04":
                AttrButeShowObj.SetActive(true);
                showbute.SetData(MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1107), 4, null);
                LightBtnobj[0].gameObject.SetActive(false);
                LightBtnobj[1].gameObject.SetActive(false);
                LightBtnobj[2].gameObject.SetActive(false);
                LightBtnobj[3].gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Updates the four bonus buttons from ToolHelper's current values: index 0 uses strength, 1
    /// enhance, 2 the equip suit and 3 the gem set. A value of 0 shows the button at half alpha
    /// with text UI_ID_1098; otherwise the normal atlas, full alpha and formatted text are used,
    /// and the gem and suit values are looked up as info ids. Finally all bonus highlights are
    /// cleared.
    /// </summary>
    public void ShowParticleForAttrbute()
    {
        if (ToolHelper.Instance.GetCurStrength() == 0)
        {
            BtnObj[0].color = new Color(1, 1, 1, 0.5f);
            BtnObjlab[0].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
            BtnObjlab_bright[0].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
        }
        else
        {
            BtnObj[0].atlas = ToolHelper.Instance.ReplaceAtlasNormal(BtnObj[0].atlas);
            BtnObj[0].color = new Color(1, 1, 1, 1);
            BtnObjlab[0].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1100, ToolHelper.Instance.GetCurStrength());
            BtnObjlab_bright[0].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1100, ToolHelper.Instance.GetCurStrength());

        }

        if (ToolHelper.Instance.GetCurEnhance() == 0)
        {
            BtnObj[1].color = new Color(1, 1, 1, 0.5f);
            BtnObjlab[1].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
            BtnObjlab_bright[1].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
        }
        else
        {
            BtnObj[1].atlas = ToolHelper.Instance.ReplaceAtlasNormal(BtnObj[1].atlas);
            BtnObj[1].color = new Color(1, 1, 1, 1);
            BtnObjlab[1].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1103, ToolHelper.Instance.GetCurEnhance());
            BtnObjlab_bright[1].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1103, ToolHelper.Instance.GetCurEnhance());

        }
        if (ToolHelper.Instance.GetCurGem() == 0)
        {
            BtnObj[3].color = new Color(1, 1, 1, 0.5f);
            BtnObjlab[3].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
            BtnObjlab_bright[3].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
        }
        else
        {
            BtnObj[3].atlas = ToolHelper.Instance.ReplaceAtlasNormal(BtnObj[3].atlas);
            BtnObj[3].color = new Color(1, 1, 1, 1);
            EquipGemInfo gemInfo = InfoMgr<EquipGemInfo>.Instance.GetInfo(ToolHelper.Instance.GetCurGem());
            BtnObjlab[3].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1109, gemInfo.GemCount, gemInfo.GemLevel);
            BtnObjlab_bright[3].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1109, gemInfo.GemCount, gemInfo.GemLevel);

        }
        if (ToolHelper.Instance.GetCurEquip() == 0)
        {
            BtnObj[2].color = new Color(1, 1, 1, 0.5f);
            BtnObjlab[2].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
            BtnObjlab_bright[2].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1098);
        }
        else
        {
            BtnObj[2].atlas = ToolHelper.Instance.ReplaceAtlasNormal(BtnObj[2].atlas);
            BtnObj[2].color = new Color(1, 1, 1, 1);
            EquipSuitInfo suitInfo = InfoMgr<EquipSuitInfo>.Instance.GetInfo(ToolHelper.Instance.GetCurEquip());
            BtnObjlab[2].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1106, suitInfo.equipLevel, suitInfo.equipStart);
            BtnObjlab_bright[2].text = MiracleLanguageManager.Instance.GetText(LanguageId.UI_ID_1106, suitInfo.equipLevel, suitInfo.equipStart);
        }
        for (int i = 0; i < 4; i++)
        {
            LightBtnobj[i].gameObject.SetActive(false);
        }   
	}
	
    /// <summary>
    /// Reuses a "particle" child if one exists; otherwise it loads and instantiates the effect
    /// asynchronously under parent.
    /// </summary>
    public void CreateParticle(GameObject parent)
    {
        if (parent.transform.Find("particle") != null)
        {
            parent.transform.Find("particle").gameObject.SetActive(true);
        }
        else
        {
            object particle = null;
            MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_beibaoqianghua/Fx_bugqianghua_01", MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
            {
                particle = asset;
                GameObject ga = GameObject.Instantiate(particle as GameObject, Vector3.zero, Quaternion.identity) as GameObject;

                ga.transform.parent = parent.transform;
                // The name "particle" lets later calls, and ShowAttrBute, find this instance.
                ga.name = "particle";
                ga.transform.localScale = Vector3.one;
                ga.transform.localPosition = Vector3.zero;
                ga.transform.localEulerAngles = Vector3.zero;
                // Layer 5 is set on the root and its direct children only. The render queue change
                // is made on the shared material, so it affects every object that uses that
                // material.
                ga.layer = 5;
                for (int i = 0; i < ga.transform.childCount; i++)
                {
                    ga.transform.GetChild(i).gameObject.layer = 5;
                    if (null != ga.transform.GetChild(i).GetComponent<MeshRenderer>())
                    {
                        ga.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 3500;
                    }
                    if (null != ga.transform.GetChild(i).GetComponent<ParticleSystem>() && ga.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
                    {
                        ga.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 3500;
                    }
                }
                ga.SetActive(true);
            });
        }
    }

	/// <summary>
	/// Opens a page from outside through ClickPageEvt, which still applies the same-page and unlock
	/// checks. lastIdx is then set to pageIndex even if ClickPageEvt returned early, and the
	/// highlight is lit after a 0.01 second delay.
	/// </summary>
	public void LinkToAppend(int pageIndex=0)
	{
		InitComponent();
		ClickPageEvt(m_BtnPages[pageIndex].gameObject);

        lastIdx = pageIndex; 
		Invoke("UpdatePageBtn",0.01f);
	}
	
	/// <summary>
	/// m_position is set first so the mosaic page rebuild uses slot idx. It does not call
	/// InitComponent, so m_BtnPages must already be built.
	/// </summary>
	public void LinkToGem(int idx)
	{
		m_position = idx;
		ClickPageEvt(m_BtnPages[2].gameObject);
		Invoke("UpdatePageBtn",0.01f);
	}
}
