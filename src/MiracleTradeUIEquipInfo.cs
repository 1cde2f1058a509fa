/*
 * Shows one trade-market equipment listing in a scrollable detail panel and lets the player buy
 * it. ShowEquipItem is the entry point. It activates the panel, binds the child widgets once
 * through InitComponent and stores the listing in wantBuyItem. It then fills the price,
 * occupation, score, requirement rows, the base, excellent and luck attribute blocks, and the
 * comparison box. OnClickBuy later reads wantBuyItem, so it relies on ShowEquipItem having run
 * first. The scroll hint arrow is recomputed after each drag and after a short delayed reset, once
 * the table has been laid out again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;

public class MiracleTradeUIEquipInfo : MonoBehaviour {

	public UITable grid;
	public UISprite m_SprIcon;
	public GameObject arrowObj;
	public UISprite m_qulity;
	public UITexture m_qulityTexture;
	public UILabel m_LabName;
  public UILabel m_MarketCdLab;
	public UILabel m_LabPower;
	public UILabel m_LabLevel;
	public UILabel m_LabOccup;
	public UILabel m_LabProcess;
	public GameObject m_StoreBtn;//收藏
	public GameObject m_UnStoreBtn;//取消
	
	/// <summary>
	/// Holds the unit price; ShowEquipItem colors it by whether the hero's ticket balance covers
	/// the price.
	/// </summary>
	private UILabel m_PriceLab;
	private UISprite m_buyBtn;
	
	public UIScrollView m_ScrollView;
	public UIScrollBar m_ScrollBar;
	
	public UISprite m_SprAmount;
	public GameObject m_PlusTitle;
	
	public MiracleUIEquipBaseAttr m_BaseAttr;
	/// <summary>
	/// Three base-attribute rows under 05Property. SetBaseAttrs fills them in order and hides the
	/// rows it does not use.
	/// </summary>
	public MiracleUIEquipBaseAttr[] m_BaseAttrs;
	/// <summary>
	/// Requirement rows: slots 0 and 1 come from 01Condition and the later slots from 02Condition.
	/// SetBaseInfo packs the shown requirements into the lowest slots.
	/// </summary>
	public MiracleUIRefineBaseAttr[] m_NeedAttrs;
	
  private GameObject m_ExeTrans;
	private GameObject m_ExeParent;
	public UILabel[] m_excellAttrs;
	public UILabel[] m_excellValue;
	
	public UILabel m_luckAttrLab;
	public UILabel m_luckValLab;
	
	private UIDragScrollView m_drag;

	private GameObject[] m_compareObj;
	private UISprite[] m_sprFlag;
	
	private GameObject m_gemTitle;
	private UIGrid m_gemGrid;
	private UISprite[] m_gemIcon;
	private UILabel[] m_gemName;
	private UILabel[] m_gemInfo;
	private UISprite[] m_gemQulity;

	/// <summary>
	/// Guard that makes InitComponent bind the widgets only on its first call, so repeated
	/// ShowEquipItem calls reuse the same references.
	/// </summary>
	private bool init = false;
	/// <summary>
	/// Star markers star01 to star03 on the icon frame; SetBaseInfo shows as many as the item's
	/// starNum.
	/// </summary>
	private GameObject[] colorstars;
  
  /// <summary>
  /// Listing currently on display; set by ShowEquipItem and read by OnClickBuy for its id, owner,
  /// price and market class.
  /// </summary>
  private  MarketEntry wantBuyItem;
  
  private MiracleUIEquipCompare equipCompareBox;

	/// <summary>
	/// Every lookup uses a fixed child path, so renaming or moving a child in the prefab makes the
	/// chained GetComponent or gameObject call throw here.
	/// </summary>
	public void InitComponent()
	{
		if(init) return;
		init = true;
		Transform tTransform = this.transform;
		arrowObj = tTransform.FindChild( "Sprite" ).gameObject;
		m_SprIcon = tTransform.FindChild( "UI_EquipBG/UI_IconFrame/UI_Icon" ).GetComponent<UISprite>() ;
		m_qulity = tTransform.FindChild( "UI_EquipBG/UI_IconFrame/UI_Quality" ).GetComponent<UISprite>() ;
		m_qulityTexture = tTransform.FindChild( "UI_EquipBG/TitleBG" ).GetComponent<UITexture>();
		m_LabName = tTransform.FindChild( "Lab/Lab_Name" ).GetComponent<UILabel>() ;
    m_MarketCdLab = tTransform.FindChild( "Lab/Lab_CoolTime" ).GetComponent<UILabel>() ;
		m_LabPower = tTransform.FindChild( "Lab/Lab_Combat/Num_Combat" ).GetComponent<UILabel>() ;
		m_LabLevel = tTransform.FindChild( "Lab/level/Label" ).GetComponent<UILabel>() ;
		m_LabOccup = tTransform.FindChild( "Lab/occp/Label" ).GetComponent<UILabel>();
		m_ScrollView = tTransform.FindChild( "ScrollView" ).GetComponent<UIScrollView>();
		// The scroll bar is added at runtime to the scroll view's first child. With TopToBottom
		// fill, value 0 is the top and 1 is the bottom, which ShowArrowFlag and DelayReset rely
		// on.
		m_ScrollBar = m_ScrollView.transform.GetChild(0).gameObject.AddComponent<UIScrollBar>();
		m_ScrollBar.fillDirection = UIProgressBar.FillDirection.TopToBottom;
		m_ScrollView.verticalScrollBar = m_ScrollBar;
		// After every drag, the arrow hint is re-evaluated against the new scroll position.
		m_ScrollView.onDragFinished = OnDragFinished;
		grid = tTransform.FindChild( "ScrollView/Grid" ).GetComponent<UITable>() ;
		
		
		
		m_SprAmount = tTransform.FindChild( "ScrollView/Grid/09PlusProperty/UI_PlusProgressBar" ).GetComponent<UISprite>() ;
		m_ExeParent = tTransform.FindChild( "ScrollView/Grid/12ExcProp" ).gameObject;
		m_ExeTrans = tTransform.FindChild( "ScrollView/Grid/11Sprite" ).gameObject;
		m_excellAttrs = new UILabel[5];
		m_excellValue = new UILabel[5];
		// Five excellent-attribute rows named 1 to 5; each has a Lab label with a Value child
		// label beside it.
		for (int i=0; i<5; i++) {
			m_excellAttrs[i] = tTransform.FindChild("ScrollView/Grid/12ExcProp/"+(i+1).ToString()+"/Lab").GetComponent<UILabel>();
			m_excellValue[i] = m_excellAttrs[i].transform.FindChild("Value").GetComponent<UILabel>();
		}
		
		m_drag = tTransform.FindChild( "OnDrag" ).GetComponent<UIDragScrollView>();
		// The drag catcher is wired to this scroll view only if none was assigned in the prefab.
		if(m_drag != null && m_drag.scrollView == null) m_drag.scrollView = m_ScrollView;
		
		m_BaseAttrs = new MiracleUIEquipBaseAttr[3];
		m_compareObj = new GameObject[3];
		m_sprFlag = new UISprite[3];
		// Rows are named 0Property, 1Property and 2Property; each one also has a val1/Arrow child
		// whose Sprite is kept as a flag.
		for (int i=0; i<3; i++) {
			Transform trans = tTransform.FindChild("ScrollView/Grid/05Property/"+i.ToString()+"Property");
			m_BaseAttrs[i] = ToolHelper.Instance.GetComponentNeed<MiracleUIEquipBaseAttr>(trans.gameObject);
			m_compareObj[i] = trans.FindChild("val1/Arrow").gameObject;
			m_sprFlag[i] = m_compareObj[i].transform.FindChild("Sprite").GetComponent<UISprite>() ;
		}
		
		m_NeedAttrs = new MiracleUIRefineBaseAttr[4];
		for (int i = 0; i < m_NeedAttrs.Length; i++)
		{
			// Slot indices 0 and 1 sit under 01Condition and indices 2 and 3 under 02Condition,
			// while the row names keep the global index (2Condition, 3Condition).
			if( i< 2 )
			{
				Transform trans = tTransform.FindChild("ScrollView/Grid/01Condition/"+i.ToString()+"Condition");
				m_NeedAttrs[i] = ToolHelper.Instance.GetComponentNeed<MiracleUIRefineBaseAttr>(trans.gameObject);
			}
			else
			{
				Transform trans = tTransform.FindChild("ScrollView/Grid/02Condition/"+i.ToString()+"Condition");
				m_NeedAttrs[i] = ToolHelper.Instance.GetComponentNeed<MiracleUIRefineBaseAttr>(trans.gameObject);
			}
		}
		
		m_LabProcess = tTransform.FindChild( "ScrollView/Grid/09PlusProperty/LabelValue" ).GetComponent<UILabel>();
		m_PlusTitle = tTransform.FindChild( "ScrollView/Grid/08Sprite" ).gameObject ;
		
		Transform plustrans = tTransform.FindChild( "ScrollView/Grid/10BaseProp/Prop" );
		m_BaseAttr = ToolHelper.Instance.GetComponentNeed<MiracleUIEquipBaseAttr>( plustrans.gameObject );
		
		m_luckAttrLab = tTransform.FindChild("ScrollView/Grid/13Sprite/LuckyProp/Lab").GetComponent<UILabel>();
		m_luckValLab = m_luckAttrLab.transform.FindChild("Value").GetComponent<UILabel>();
		
		// Tapping the background closes the panel, and the buy button goes to OnClickBuy.
		UIEventListener.Get( tTransform.Find( "Bg" ).gameObject ).onClick = Close;
		m_buyBtn = tTransform.Find("Btn_Buy").GetComponent<UISprite>();
		UIEventListener.Get( m_buyBtn.gameObject ).onClick = OnClickBuy ;
		m_PriceLab = tTransform.FindChild("Price/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
		equipCompareBox = tTransform.Find( "CompareData" ).GetComponent<MiracleUIEquipCompare>();
		
		m_gemGrid = tTransform.FindChild("ScrollView/Grid/16Gem").GetComponent<UIGrid>();
		m_gemTitle = tTransform.FindChild("ScrollView/Grid/15Sprite").gameObject;
		m_gemIcon = new UISprite[5];
		m_gemName = new UILabel[5];
		m_gemInfo = new UILabel[5];
		m_gemQulity = new UISprite[5];
		// Gem slots are named Gem01 to Gem05, hence the 1-based loop writing to index i-1.
		for (int i=1; i<=5; i++) {
			m_gemIcon[i-1] = m_gemGrid.transform.FindChild("Gem0"+i.ToString()+"/icon").GetComponent<UISprite>();
			m_gemName[i-1] = m_gemGrid.transform.FindChild("Gem0"+i.ToString()+"/name").GetComponent<UILabel>();
			m_gemInfo[i-1] = m_gemGrid.transform.FindChild("Gem0"+i.ToString()+"/info").GetComponent<UILabel>();
			m_gemQulity[i-1] = m_gemGrid.transform.FindChild("Gem0"+i.ToString()+"/qulity").GetComponent<UISprite>();
		}
		
		colorstars = new GameObject[3];
		for (int i=0; i<colorstars.Length; i++) {
			colorstars[i] = tTransform.FindChild("UI_EquipBG/UI_IconFrame/star0"+(i+1)).gameObject; 
		}

		m_StoreBtn = tTransform.Find("UI_StoreBtn").gameObject;
		m_UnStoreBtn = tTransform.Find("UI_UnStoreBtn").gameObject;
		// Both favourite buttons start hidden until UpDateStoreBtnState chooses which one to show.
		m_StoreBtn.SetActive(false);
		m_UnStoreBtn.SetActive(false);
	}
  
	public void Close(GameObject go){
		// Deactivates the panel only if it is active itself, so a repeated click is harmless.
		if(this.gameObject.activeSelf) this.gameObject.SetActive(false);
	}

	public void OnClickBuy(GameObject go){
    
    // The checks run in order and stop at the first failure: a free bag slot, not the buyer's own
    // listing, then enough credit when the market class allows a free price.
    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount <= 0)
    {
      Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5011));
      return;
    }
    if (wantBuyItem.ownerId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
    {
      Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90002623));
      return;
    }
    if(Singleton<MiracleTradeData>.Instance.IsFreeSetPrice(wantBuyItem.marketClass) && wantBuyItem.price > Singleton<MiracleTradeData>.Instance.Credit)
    {
      Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90002636));
      return;
    }
    // A price within the hero's ticket balance sends a buy request for quantity 1. Otherwise the
    // exchange box opens instead, e.g. a price of 500 against 300 tickets opens it.
    if (wantBuyItem.price <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
    {
      Singleton<MiracleTradeData>.Instance.SendBuyMarketItem(wantBuyItem.id , 1);
    }
    else
    {
      Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null, null);
    }
    
	}
  
  public IEnumerator ShowArrowSprite()
  {
    // Waiting until the end of the frame lets shouldMoveVertically reflect the content after this
    // frame's layout.
    yield return new WaitForEndOfFrame();
    arrowObj.SetActive(m_ScrollView.shouldMoveVertically);
    if (arrowObj.activeInHierarchy) {
      StopCoroutine(ShowArrowSprite());
    }
  }
  
  /// <summary>
  /// Refreshes the scroll bar from the current bounds before reading its value in ShowArrowFlag.
  /// </summary>
  private void OnDragFinished() {
    m_ScrollView.UpdateScrollbars(true);
    m_ScrollView.panel.CalculateConstrainOffset(m_ScrollView.bounds.min, m_ScrollView.bounds.max);
    ShowArrowFlag();
  }
  
  /// <summary>
  /// The arrow shows only when the content is taller than the view and the bar is not at its end
  /// value 1. Short content or a view scrolled to the bottom hides it.
  /// </summary>
  private void ShowArrowFlag() {
    if (m_ScrollView.shouldMoveVertically) {
      if (m_ScrollBar.value == 1) {
        arrowObj.SetActive(false);
      } else {
        arrowObj.SetActive(true);
      }
    } else {
      arrowObj.SetActive(false);
    }
  }

	/// <summary>
	/// Fills the header (icon, quality frame, stars, colored name, market cool-down text) and then
	/// the requirement rows.
	/// </summary>
	private void SetBaseInfo(ItemInfo item , EquipBaseInfo equip , uint lv = 0, uint marketCdTime=0, bool isBind=false )
	{
		m_SprIcon.spriteName = item.icon;
    if(m_qulity != null)
    {
      
    // Color 1 hides the quality sprite; any other color sets the quality sprite and loads the
    // matching title background texture.
    if (item.color != 1)
    {
      Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, m_qulity, null);
      Singleton<ToolHelper>.Instance.LoadTexture(m_qulityTexture, item.color);
    }
    else
    {
      m_qulity.gameObject.SetActive(false);
    }
      
    }
		// Stars below starNum are shown and the rest hidden; SetActive is called only when the
		// state actually changes.
		for (int i=0; i<colorstars.Length; i++) {
			if(i<item.starNum)
			{
				if(!colorstars[i].activeSelf) colorstars[i].SetActive(true);
			}
			else
			{
				if(colorstars[i].activeSelf) colorstars[i].SetActive(false);
			}
		}
		m_LabName.color = ToolHelper.Instance.GetRGBColor( item.color );
    m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID) ;
    
    // The cool-down text is built from the item's sell flag, the bind state, the market cool-down
    // end and the item id.
    m_MarketCdLab.text = Singleton<MiracleTime>.Instance.ConverMarketCdTime(item.canSell, isBind, marketCdTime, item.itemId);

		// index counts the filled requirement rows so that skipped requirements leave no gaps, and
		// cc is reset to white before each one.
		int index = 0 ;
		string value = "";
		int key = 0 ;
		Color cc = Color.white;

		// The level row shows only the required level, e.g. required 40 with hero level 35 shows
		// "40" in unEnoughColor.
		if( item.useLevel != 0 )
		{
			key = 611;
			value = item.useLevel.ToString();
			if( item.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level )
				cc = Singleton<ToolHelper>.Instance.unEnoughColor;
			m_NeedAttrs[index].SetValue(Singleton<MiracleLanguageManager>.Instance.GetText(key),value,cc);
			m_NeedAttrs[index].gameObject.SetActive(true);
			index++;
		}
		cc = Color.white;
		// Stat rows show "current/required": hero inte 120 against intelNed 150 gives "120/150" in
		// unEnoughColor. A zero requirement is skipped.
		if( equip.intelNed != 0 )
		{
			key = 80 ;
			value = equip.intelNed.ToString();
			if( equip.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte )
				cc = Singleton<ToolHelper>.Instance.unEnoughColor;
			m_NeedAttrs[index].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(key),Singleton<MiracleHero>.Instance.OnLineHeroRole.inte.ToString()+"/"+value,cc );
			m_NeedAttrs[index].gameObject.SetActive(true);
			index++;
		}
		cc = Color.white;
		if( equip.physNed != 0 )
		{
			key = 79 ;
			value = equip.physNed.ToString();
			if( equip.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys )
				cc = Singleton<ToolHelper>.Instance.unEnoughColor;
			m_NeedAttrs[index].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(key),Singleton<MiracleHero>.Instance.OnLineHeroRole.phys.ToString()+"/"+value,cc);
			m_NeedAttrs[index].gameObject.SetActive(true);
			index++;
		}
		cc = Color.white;
		if( equip.powerNed != 0 )
		{
			key = 77 ;
			value = equip.powerNed.ToString();
			if( equip.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre )
				cc = Singleton<ToolHelper>.Instance.unEnoughColor;
			m_NeedAttrs[index].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(key),Singleton<MiracleHero>.Instance.OnLineHeroRole.stre.ToString()+"/"+value,cc );
			m_NeedAttrs[index].gameObject.SetActive(true);
			index++;
		}
		cc = Color.white;
		if( equip.aligNed != 0 )
		{
			key = 78 ;
			value = equip.aligNed.ToString();
			if( equip.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile )
				cc = Singleton<ToolHelper>.Instance.unEnoughColor;
			m_NeedAttrs[index].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(key),Singleton<MiracleHero>.Instance.OnLineHeroRole.agile.ToString()+"/"+value,cc );
			m_NeedAttrs[index].gameObject.SetActive(true);
			index++;
		}
		
		// Rows after the last filled one are hidden so that entries from a previous item do not
		// linger.
		for (int i = index; i < m_NeedAttrs.Length; i++)
		{
			m_NeedAttrs[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Expects a non-null dictionary. Keys are visited in the dictionary's enumeration order, and
	/// only the seven listed attribute types produce a row; any other key is skipped.
	/// </summary>
	private void SetBaseAttrs(Dictionary<uint ,uint> baseAttrs)
	{
		string val = "";
		string arrVal = "";
		int key = 0; 
		
		// Row text keys are the attribute type value plus 1000, and arrVal stays empty, so no
		// comparison text is passed.
		int attrNumbers = 1000;
		int index = 0;
		List<uint> baseKeys = new List<uint>(baseAttrs.Keys);
		// Stops once all three rows are filled, so further matching attributes are not shown.
		for (int i=0; i<baseKeys.Count && index < m_BaseAttrs.Length; i++) {
			if(baseKeys[i] == (uint)AttrType.ATTR_PRO_PHYSIC_MAX)
			{
				uint value = baseAttrs[(uint)AttrType.ATTR_PRO_PHYSIC_MAX];
				val = value.ToString();
				key = (int)AttrType.ATTR_PRO_PHYSIC_MAX + attrNumbers;
				m_BaseAttrs[index].SetValue(key,val,arrVal);
				m_BaseAttrs[index].gameObject.SetActive(true);
				index++;
			}
			else if(baseKeys[i] == (uint)AttrType.ATTR_CON_PHYSIC_DEF)
			{
				uint value = baseAttrs[(uint)AttrType.ATTR_CON_PHYSIC_DEF ];
				val = value.ToString();
				key = (int)AttrType.ATTR_CON_PHYSIC_DEF + attrNumbers;
				m_BaseAttrs[index].SetValue(key,val,arrVal);
				m_BaseAttrs[index].gameObject.SetActive(true);
				index++;
			}
			else if(baseKeys[i] == (uint)AttrType.ATTR_PRO_PHYSIC_ATK)
			{
				uint value = baseAttrs[(uint)AttrType.ATTR_PRO_PHYSIC_ATK];
				val = value.ToString();
				key = (int)AttrType.ATTR_PRO_PHYSIC_ATK + attrNumbers;
				m_BaseAttrs[index].SetValue(key,val,arrVal);
				m_BaseAttrs[index].gameObject.SetActive(true);
				index++;
			}
			else if(baseKeys[i] == (uint)AttrType.ATTR_CON_MAGIC_DEF)
			{
				uint value = baseAttrs[(uint)AttrType.ATTR_CON_MAGIC_DEF ];
				val = value.ToString();
				key = (int)AttrType.ATTR_CON_MAGIC_DEF + attrNumbers;
				m_BaseAttrs[index].SetValue(key,val,arrVal);
				m_BaseAttrs[index].gameObject.SetActive(true);
				index++;
			}
			else if(baseKeys[i] == (uint)AttrType.ATTR_PRO_MAGIC_ATK)
			{
				uint value = baseAttrs[(uint)AttrType.ATTR_PRO_MAGIC_ATK];
				val = value.ToString();
				key = (int)AttrType.ATTR_PRO_MAGIC_ATK + attrNumbers;
				m_BaseAttrs[index].SetValue(key,val,arrVal);
				m_BaseAttrs[index].gameObject.SetActive(true);
				index++;
			}
			else if(baseKeys[i] == (uint)AttrType.ATTR_PRO_RBL)
			{
				uint value = baseAttrs[(uint)AttrType.ATTR_PRO_RBL];
				val = value.ToString();
				key = (int)AttrType.ATTR_PRO_RBL  + attrNumbers;
				m_BaseAttrs[index].SetValue(key,val,arrVal);
				m_BaseAttrs[index].gameObject.SetActive(true);
				index++;
			}
			else if(baseKeys[i] == (uint)AttrType.ATTR_CON_RBL)
			{
				val = baseAttrs[(uint)AttrType.ATTR_CON_RBL].ToString();
				key = (int)AttrType.ATTR_CON_RBL + attrNumbers;
				m_BaseAttrs[index].SetValue(key,val,arrVal);
				m_BaseAttrs[index].gameObject.SetActive(true);
				index++;
			}
		}
		
		for (int i = index; i < m_BaseAttrs.Length; i++)
		{
				m_BaseAttrs[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Both a null and an empty dictionary hide the excellent section together with its separator
	/// sprite.
	/// </summary>
	private void SetExtAttrs(Dictionary<uint ,uint> extAttrs)
	{
		if(extAttrs != null)
		{
			if(extAttrs.Count > 0)
			{
				m_ExeTrans.SetActive(true);
				m_ExeParent.SetActive(true);
				List<uint> keys = new List<uint>(extAttrs.Keys);
				// Rows up to the entry count are shown and filled, and the rest are hidden;
				// entries beyond the fifth are not displayed.
				for (int i = 0; i < m_excellAttrs.Length; i++)
				{
					m_excellAttrs[i].gameObject.SetActive( i < extAttrs.Count );
					if( i < extAttrs.Count )
					{
						// The name comes from surface text at type plus 1000, and the value is
						// formatted by GetAttrTypeValue for that type.
						AttrType type = (AttrType)(int)keys[i];

            m_excellAttrs[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText( (int)keys[i] + 1000);
						string strvalue = Singleton<ToolHelper>.Instance.GetAttrTypeValue(type , (int)extAttrs[keys[i]]);
						m_excellValue[i].text = strvalue;
					}
				}
			}
			else
			{
				m_ExeTrans.SetActive(false);
				m_ExeParent.SetActive(false);
			}
		}
		else
		{
			m_ExeTrans.SetActive(false);
			m_ExeParent.SetActive(false);
		}
	}

	/// <summary>
	/// Only the first key of the dictionary is displayed. The toggled object is the label's
	/// grandparent, so the whole lucky block appears or disappears as one.
	/// </summary>
	private void SetLuckAttr(Dictionary<uint , uint > luckAttr)
	{
		if(luckAttr != null)
		{
			if(luckAttr.Count > 0)
			{
				List<uint> keys = new List<uint>(luckAttr.Keys);
          
				AttrType type = (AttrType)(int)keys[0];
          
				m_luckAttrLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText( (int)keys[0] + 1000);
				string strvalue = Singleton<ToolHelper>.Instance.GetAttrTypeValue(type , (int)luckAttr[keys[0]]);
				m_luckValLab.text = strvalue;
				m_luckAttrLab.transform.parent.parent.gameObject.SetActive(true);
			}
			else
			{
				m_luckAttrLab.transform.parent.parent.gameObject.SetActive(false);
			}
		}
		else
		{
			m_luckAttrLab.transform.parent.parent.gameObject.SetActive(false);
		}
	}

	private void SetPlusValue(BodyPositionData bodyData , EquipBaseInfo equip)
	{
		// Without level data for the hero's current level, the method returns before touching any
		// widget, leaving the section as it was.
		LevelInfo levelInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
		
		if(levelInfo == null) return;
		// A null bodyData hides the title, the row and the progress bar; ShowEquipItem always
		// passes null here.
		if(bodyData == null)
		{
			m_PlusTitle.gameObject.SetActive(false);
			m_BaseAttr.transform.gameObject.SetActive(false);
			m_SprAmount.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			m_PlusTitle.gameObject.SetActive(true);
			m_BaseAttr.transform.gameObject.SetActive(true);
			m_SprAmount.transform.parent.gameObject.SetActive(true);
			
			string attr = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(equip.appedAttr+1000);
			// The fill is powerOnlvl divided by MaxAppendLev, with a zero maximum giving 0. For
			// example, 30 of 60 fills half the bar and the label reads "30/60".
			m_SprAmount.fillAmount = levelInfo.MaxAppendLev == 0 ? 0 : (float)bodyData.powerOnlvl/levelInfo.MaxAppendLev;
			m_LabProcess.text = bodyData.powerOnlvl.ToString()+"/"+levelInfo.MaxAppendLev.ToString();
			
			m_BaseAttr.SetValue(attr , Singleton<ToolHelper>.Instance.GetEquipAppendValue( equip.appedAttr , (int)bodyData.powerOnlvl));
		}
	}
  
  /// <summary>
  /// Shows exactly one of the two favourite buttons, and does nothing while m_StoreBtn is null.
  /// </summary>
  public void UpDateStoreBtnState(bool haveStore)
  {
    if (null != m_StoreBtn)
    {
      m_StoreBtn.SetActive(!haveStore);
      m_UnStoreBtn.SetActive(haveStore);
    }
  }

	public void ShowEquipItem (MiracleItemInfo itemInfo , MarketEntry bug)
	{
    // The panel is activated and its widgets bound before any of them are used, and the listing is
    // stored before its price is read.
    this.gameObject.SetActive(true);
    InitComponent();
    wantBuyItem = bug;
    m_PriceLab.text = wantBuyItem.price.ToString();
    // The price turns unEnoughColor when it exceeds the hero's tickets and white otherwise; the
    // color is written only when it differs.
    if (wantBuyItem.price > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket )
    {
      if (m_PriceLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
      {
        m_PriceLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
      }
    }
    else
    {
      if (m_PriceLab.color != Color.white)
      {
        m_PriceLab.color = Color.white;
      }
    }
		ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId) ;
		EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId); 
    bool canShow = true;
    StringJoinner joinner = new StringJoinner();
    // An empty occupation string shows text 609 and leaves canShow true. Otherwise the
    // '#'-separated ids are each parsed with int.Parse and their names joined with "/".
    if (string.IsNullOrEmpty(equip.occpu))
    {
      joinner = (StringJoinner)Singleton<MiracleLanguageManager>.Instance.GetText(609);
    }
    else
    {
      string[] strs = equip.occpu.Split('#');
      // canShow is true when the hero's occupation id is one of the listed ids. For example, "1#3"
      // with hero occupation 2 shows both names in unEnoughColor.
      canShow =  -1 != System.Array.IndexOf(strs, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString());
      for (int i = 0 ; i < strs.Length ; i++)
      {
        OccupationInfo oc = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
        joinner += Singleton<MiracleLanguageManager>.Instance.GetText(oc.nameId);
        if (i != strs.Length - 1)
        {
          joinner += "/";
        }
      }
    }
    UpdateEquipScore(itemInfo.score);
		m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText(955 , equip.equplev );
    m_LabOccup.color = canShow ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor; 
    m_LabOccup.text = (string)joinner;
		
		// Gems and append progress are always hidden for market items before the attribute blocks
		// are filled.
		SetGemState(false);
		SetPlusValue(null, equip);
		SetBaseAttrs(itemInfo.baseAttrs);
		SetExtAttrs(itemInfo.extAttrs);
		SetLuckAttr(itemInfo.luckAttrs);
    
		SetBaseInfo(item,equip,0, itemInfo.marketCDEnd, itemInfo.isBind);
    ShowArrowSprite();
    
    // The table is repositioned shortly afterwards, once the rows toggled above have taken effect.
    ResetArrowObject();
    
    MiracleItemInfo destItemInfo = null;
    // The hero singleton's showOccupation is set to the hero's own occupation before the slot
    // comparison runs.
    Singleton<MiracleHero>.Instance.showOccupation =  Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
    // When the hero already has equipment in the same slot, the comparison box shows both items;
    // otherwise it is hidden.
    if (Singleton<ToolHelper>.Instance.HasEquipOnSamePosion(itemInfo, out destItemInfo))
    {
      equipCompareBox.gameObject.SetActive(true);
        equipCompareBox.ShowAttrsDetails(itemInfo, destItemInfo);
    }
    else
    {
      equipCompareBox.gameObject.SetActive(false);
    }
	}

	public void ResetArrowObject()
	{
		// The method is named by string, so renaming DelayReset breaks this call without a compile
		// error.
		Invoke("DelayReset",0.05f);
	}
	
	public void DelayReset()
	{
		// Lays out the table again, scrolls back to the top (value 0), refreshes the bars, then
		// decides whether the arrow is needed.
		grid.Reposition();
		m_ScrollBar.value = 0;
		m_ScrollView.UpdateScrollbars();
    ShowArrowFlag();
	}
	
	/// <summary>
	/// Toggles the gem title and grid together, calling SetActive only when the state differs.
	/// </summary>
	public void SetGemState(bool state)
	{
		if(m_gemTitle.activeSelf != state)
		{
			m_gemTitle.SetActive(state);
		}
		if(m_gemGrid.gameObject.activeSelf != state) m_gemGrid.gameObject.SetActive(state);
	}
	
	public void DelyToReposition()
	{
		grid.Reposition();
	}
	
	public void UpdateEquipScore(uint score)
	{
		// A score of zero hides the combat-power label instead of showing "0".
		if(score == 0)
		{
			m_LabPower.gameObject.SetActive(false);
		}
		else
		{
			m_LabPower.gameObject.SetActive(true);
			m_LabPower.text = score.ToString();
		}
	}
}
