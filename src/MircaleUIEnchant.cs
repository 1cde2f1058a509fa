/*
 * Drives an equipment enchant panel for the online hero: the player picks a body position, picks
 * one of four material slots, and sends an enchant request for that position and level. Awake
 * resolves child widgets by hierarchy path and builds the material slots, and every later call
 * relies on those references. Two private indices, the selected position and the selected
 * material, are changed through property setters that redraw the current-property, preview and
 * material views. Event handlers re-run those setters after server updates. A side area summarises
 * set bonuses that depend on how many equipped positions carry an unexpired enchant.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using Proto;

public class MircaleUIEnchant : MonoBehaviour {
	/// <summary>
	/// Four clones of the material template, built once in CreateItemList; a clone's list index is
	/// the material choice, and the enchant level sent is that index plus one.
	/// </summary>
	private List<GameObject> lst_MaterialItem = new List<GameObject>();
	private Transform tr_CurCurProperty;
	private Transform tr_PreviewProperty;
	private Transform tr_EnchantMaterial;
	private UILabel label_SelectEquipName;
	private GameObject go_ExplainView;
	private GameObject go_MaterialItem;
	private UIGrid grid_MaterialItem;
	private GameObject go_AdditionPropertyView;
	/// <summary>
	/// One slot per set-bonus tier, filled from additionPropertyList by the same index.
	/// </summary>
	private GameObject[] arr_AdditionEffect = new GameObject[4];
	private GameObject[] arr_AdditionProperty = new GameObject[2];
	private UILabel label_Pagin;
	private UISprite sprite_Pagin;
	private BoxCollider box_Pagin;
	private GameObject go_RedPoint;
	/// <summary>
	/// One tip per body position, indexed by position 0 to 9 in SetGem.
	/// </summary>
	private GameObject[] arr_EnchantTips = new GameObject[10];
	public GameObject go_SelectEquipTips;
    public Paging paging = Paging.Suit;
	public UIToggle[] m_Paging = new UIToggle[2];
	/// <summary>
	/// Selected body position, or -1 for none; write it through temppos so the panels follow.
	/// </summary>
	private int _temppos =-1;
    public int temppos
    {
        get
        {
            return _temppos;
        }
        set
        {
            // The field is stored before any redraw because SetEquipName and the other helpers
            // read temppos back.
            _temppos = value;
            if (_temppos < 0)
            {
                tr_CurCurProperty.gameObject.SetActive(false);
                tr_PreviewProperty.gameObject.SetActive(false);
                tr_EnchantMaterial.gameObject.SetActive(false);
				go_SelectEquipTips.SetActive(true);
                SetEquipName();
                return;
            }

            tr_CurCurProperty.gameObject.SetActive(true);
            tr_PreviewProperty.gameObject.SetActive(true);
            tr_EnchantMaterial.gameObject.SetActive(true);
			go_SelectEquipTips.SetActive(false);

            // Resetting the material choice here clears the old slot highlight and, since index -1
            // makes GetEnchantProperty return null, puts the preview panel back to its tips text.
            selectMaterialIndex = -1;
            int lvlIndex = 0;
            int time = 0;
            BodyPositionData pos = null;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.TryGetValue((uint)temppos, out pos);
            if (pos != null)
            {
                // attrlvl counts from 1, so level 3 reads attribute row 2; attrlvl 0 gives -1 and
                // the current panel shows its tips.
                lvlIndex = (int)pos.attrlvl - 1;
                // When the position has no body data, time stays 0, and GetEnchantProperty treats
                // that as already expired, so nothing is shown as current.
                time = (int)pos.endtime;
            }

            SetEquipName();
            SetPropertyView(tr_CurCurProperty, GetEnchantProperty(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, _temppos, lvlIndex, time));
            SetMaterialView();
            
        }
    }

	private int _selectMaterialIndex = -1;
    public int selectMaterialIndex
    {
        get
        {
           return _selectMaterialIndex;
        }
        set
        {
            // The old slot is unhighlighted before the field changes, so only one slot is ever
            // highlighted.
            SetSelectMaterial(_selectMaterialIndex, false);
            _selectMaterialIndex = value;
            SetSelectMaterial(_selectMaterialIndex, true);
            // No expiry time is passed, so the preview shows the material's level (index 0 is
            // level 1) with the table's full duration rather than a remaining time.
            SetPropertyView(tr_PreviewProperty, GetEnchantProperty(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, _temppos, _selectMaterialIndex));
        }
    }

	private int _additionIndex =-1;
    public int additionIndex
    {
        get
        {
           return _additionIndex;
        }
        set
        {
            // Receives the old and new index before the field is overwritten, so it can dim the
            // previous slot.
            SetAdditionEffectBtn(_additionIndex, value);
            _additionIndex = value;
        }
    }

	/// <summary>
	/// Rebuilt by SetAdditionEffectView, one group per set-bonus row for the hero's occupation, in
	/// table order.
	/// </summary>
	List<AdditionPropertyGroup> additionPropertyList = new List<AdditionPropertyGroup>();

	public class EnchantProperty
	{
		public string name;
		public string[] propertyName;
		public string[] propertyValue;
	}

	/// <summary>
	/// needNumber is how many enchanted positions a tier needs, additionNumber how many the hero
	/// has, and minLv the lowest level among the top needNumber of them.
	/// </summary>
	public class AdditionPropertyGroup
	{
		public int needNumber;
		public int additionNumber;
		public int minLv;
	}
	public void Awake()
	{
		OnParseComponent();
		CreateItemList ();
	}

	public void OnDestroy()
	{
		ClearItemList ();
	}

	public void OnEnable()
	{
		// Starts each opening with no position selected, so the property and material panels are
		// hidden until a SelectBobyEquipEvt arrives.
		temppos = -1;
        OnRegisterEvent();
        RefreshView();


	}

	public void OnDisable()
	{
		OnUnregisterEvent ();
		// Closing the bonus popup also resets additionIndex, so reopening starts with no tier
		// highlighted.
		OnClick_CloseAdditionEffectView(null);
	}

	/// <summary>
	/// Every reference used elsewhere is resolved here by path; a renamed child breaks the lookup
	/// at Awake rather than later.
	/// </summary>
	public void OnParseComponent()
	{
		tr_CurCurProperty = transform.FindChild("EquipEnchant/CurProperty").transform;
		tr_PreviewProperty = transform.FindChild("EquipEnchant/PreviewProperty").transform;
		tr_EnchantMaterial = transform.FindChild("EquipEnchant/UI_StartEnchant").transform;
		label_SelectEquipName = transform.FindChild ("EquipEnchant/UI_StrenghBG/Label").GetComponent<UILabel> ();
		go_ExplainView = transform.FindChild("EquipEnchant/UI_StrenghBG/RuleCommonBG").gameObject;
		go_MaterialItem = transform.FindChild("EquipEnchant/UI_StartEnchant/Grid/Item").gameObject;
		grid_MaterialItem = transform.FindChild("EquipEnchant/UI_StartEnchant/Grid").GetComponent<UIGrid>();

		go_AdditionPropertyView = transform.FindChild("UI_Left/EnchantPreview/SetAttributes").gameObject;
		arr_AdditionProperty[0] = transform.FindChild("UI_Left/EnchantPreview/SetAttributes/Attributes_Left").gameObject;
		arr_AdditionProperty[1] = transform.FindChild("UI_Left/EnchantPreview/SetAttributes/Attributes_Right").gameObject;
		label_Pagin = transform.FindChild("PagingBtn/BtnNum02_Dark/Label").GetComponent<UILabel>();
		sprite_Pagin = transform.FindChild ("PagingBtn/BtnNum02_Dark").GetComponent<UISprite>();
		box_Pagin = transform.FindChild("PagingBtn/BtnNum02_Dark").GetComponent<BoxCollider>();
		go_RedPoint = transform.FindChild("PagingBtn/BtnNum02_Dark/Tips").gameObject;
		// The public field is overwritten with the child found at this path.
		go_SelectEquipTips = transform.FindChild("EquipEnchant/Lab_Selecet").gameObject;

		UIEventListener.Get(transform.FindChild("EquipEnchant/UI_StartEnchant/UI_Btn01").gameObject).onClick = OnClick_Enchant;
		UIEventListener.Get(transform.FindChild("EquipEnchant/UI_StrenghBG/Btn_Help").gameObject).onClick = OnClick_OpenExplainView;
		UIEventListener.Get(transform.FindChild("EquipEnchant/UI_StrenghBG/RuleCommonBG/BG01/CloseBtn").gameObject).onClick = OnClick_CloseExplainView;
		UIEventListener.Get(transform.FindChild("EquipEnchant/UI_StrenghBG/RuleCommonBG/Shelter").gameObject).onClick = OnClick_CloseExplainView;
		
		for (int i = 0, max = arr_AdditionEffect.Length; i < max; i++)
		{
			arr_AdditionEffect[i] = transform.FindChild(string.Format("UI_Left/EnchantPreview/AdditionEffect/UI_Addition_{0}", (i + 1).ToString("D2"))).gameObject;
			UIEventListener.Get(arr_AdditionEffect[i]).onClick = OnClick_OpenAdditionEffectView;
		}
		for (int i = 0, max = arr_EnchantTips.Length; i < max; i++)
		{
			arr_EnchantTips[i] = transform.FindChild(string.Format("UI_Left/Equip/UI_Icon_{0}/UI_Gem", (i + 1).ToString("D2"))).gameObject;
		}

		// The toggle names BtnNum01_Dark and BtnNum02_Dark are the names OnChange_CheckStatus
		// switches on.
		for (int i = 0;i < 2;i ++)
		{
			m_Paging[i] = transform.FindChild(string.Format("PagingBtn/BtnNum{0}_Dark" , (i + 1).ToString("D2"))).GetComponent<UIToggle>();
			EventDelegate.Add(m_Paging[i].onChange , OnChange_CheckStatus);
		}

		UIEventListener.Get(transform.FindChild("UI_Left/EnchantPreview/SetAttributes/BG").gameObject).onClick += OnClick_CloseAdditionEffectView;
	}

	/// <summary>
	/// The template is switched on only while the four clones are made; switching it off afterwards
	/// keeps it out of the grid, and each clone stays hidden until SetMaterialItem finds a valid
	/// item for it.
	/// </summary>
	public void CreateItemList()
	{
		lst_MaterialItem.Clear ();
		go_MaterialItem.SetActive (true);
		GameObject go = null;
		for (int i = 0; i < 4; i++)
		{
			go = NGUITools.AddChild(grid_MaterialItem.gameObject, go_MaterialItem);
			lst_MaterialItem.Add(go);
			go.gameObject.SetActive(false);
			UIEventListener.Get(go).onClick = OnClick_SelectMaterial;
		}
		go_MaterialItem.SetActive (false);
		// Asks the grid to lay its children out again on its next update.
		grid_MaterialItem.repositionNow = true;
	}

	public void ClearItemList()
	{
		lst_MaterialItem.ForEach(x => 
		                         {
			if (x != null)
				GameObject.Destroy(x.gameObject);
		        });
		lst_MaterialItem.Clear ();
	}

	public void OnRegisterEvent()
	{
		MiracleEventCenter.Instance.Register<MiracleEquipEnchanceUpdateEvt>(OnMiracleEquipEnchanceUpdateEvt);
		MiracleEventCenter.Instance.Register<SelectBobyEquipEvt>(OnSelectBobyEquipEvt);
	
	}

	public void OnUnregisterEvent ()
	{
		MiracleEventCenter.Instance.Unregister<MiracleEquipEnchanceUpdateEvt>(OnMiracleEquipEnchanceUpdateEvt);
		MiracleEventCenter.Instance.Unregister<SelectBobyEquipEvt>(OnSelectBobyEquipEvt);
	}

	/// <summary>
	/// Both pages refresh the tab state, bonus slots and red point; only the enchant page also
	/// refreshes the per-position gem tips.
	/// </summary>
	public void RefreshView()
	{
        SetTabState();
		SetAdditionEffectView();
		switch (paging)
		{
		case Paging.Suit:
				SetRedPoint();
				break;
		case Paging.Enchant:
				SetRedPoint();
				SetGem();
				break;
		default:
			break;
		}
	}

	public void SetMaterialView()
	{
        int occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        // The first enchant row matching occupation and position supplies the four cost strings,
        // one per material slot.
        EnchantInfo info = InfoMgr<EnchantInfo>.Instance.InfoDic.Values.ToList().Find(x => x.occId == occId && x.equipPos == temppos);
		for (int i = 0; i < lst_MaterialItem.Count; i++)
		{
			// Reads cost[i] for each of the four slots; with no matching row an empty string
			// parses to item 0 and count 0.
			MaterialItem materialItem = AnalysisMaterialItem(info == null ? string.Empty : info.cost[i]);
			SetMaterialItem(lst_MaterialItem[i].transform, materialItem.itemId, materialItem.itemNum);
		}
		grid_MaterialItem.repositionNow = true;
	}

	public void SetEquipName()
	{
		Dictionary<uint, MiracleItemInfo> itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
		int id = 0;
		MiracleItemInfo mitemInfo = null;
        itemInfo.TryGetValue((uint)temppos, out mitemInfo);
		if (mitemInfo != null)
		{
			id = mitemInfo.infoId;
		}
		ItemInfo infomation = InfoMgr<ItemInfo>.Instance.GetInfo(id);
		if (infomation == null) { label_SelectEquipName.text = string.Empty; return; }
		// This indexer lookup runs only after an item was found for the position.
		BodyPositionData posdata = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)temppos];
		label_SelectEquipName.color = Singleton<ToolHelper>.Instance.GetRGBColor(infomation.color);
        // The name is followed by "+N" when enhancelvl is positive (5 gives "+5") and by a
        // localized power-on suffix when powerOnlvl is positive.
        label_SelectEquipName.text = Singleton<MiracleLanguageManager>.Instance.GetText(infomation.nameID) +
							 (posdata.enhancelvl > 0 ? string.Format("+{0}", posdata.enhancelvl) : string.Empty) +
							 (posdata.powerOnlvl > 0 ? Singleton<MiracleLanguageManager>.Instance.GetText(920, posdata.powerOnlvl) : string.Empty);
	}

	/// <summary>
	/// A null property shows the tips label in place of the attribute block.
	/// </summary>
	public void SetPropertyView(Transform tr, EnchantProperty property = null)
	{
		GameObject tips = tr.FindChild("Label_tips").gameObject;
		GameObject basicPro = tr.FindChild("BasicProperty_BG").gameObject;
        if (property == null)
        {
            tips.SetActive(true);
            basicPro.SetActive(false);
            return;
        }

        tips.SetActive(false);
        basicPro.SetActive(true);

		tr.FindChild ("BasicProperty_BG/Enchant01").GetComponent<UILabel> ().text = property.name;
		// Only three attribute rows exist, so with three or more attributes from
		// GetEnchantProperty the appended duration row is not shown.
		for (int i = 0; i < 3; i++)
		{
			tr.FindChild (string.Format("BasicProperty_BG/Grid/BaseAttr{0}", (i + 1).ToString("D2"))).GetComponent<UILabel> ().text = i < property.propertyName.Length ? property.propertyName [i] : string.Empty;
			tr.FindChild (string.Format("BasicProperty_BG/Grid/BaseAttr{0}/Value", (i + 1).ToString("D2"))).GetComponent<UILabel> ().text = i < property.propertyValue.Length ? property.propertyValue [i] : string.Empty;
		}
	}

	public void SetMaterialItem(Transform tr, int ItemId, int ItemNum)
	{
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);
        if (itemInfo == null) { tr.gameObject.SetActive(false); return; }
        tr.gameObject.SetActive(true);
		// The name encodes "itemId#itemNum" (for example "1001#10"), which OnClick_Enchant and
		// OnClick_SelectMaterial parse back with AnalysisMaterialItem.
		tr.name = string.Format("{0}#{1}", ItemId, ItemNum);
		UISprite sprite_Quality = tr.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
		UILabel label_Name = tr.FindChild("Count").GetComponent<UILabel>();

        string atlasStr = string.Empty;
        // Chooses an atlas name from the item's atlas type, with ICONAtlas for any unlisted type.
        switch (itemInfo.atlasType)
        {
            case (int)Proto.ItemAtlasType.ITEM_ICON:
                atlasStr = "ICONAtlas";
                break;
            case (int)Proto.ItemAtlasType.PET:
                atlasStr = "PetsUIAtlas";
                break;
                case (int)Proto.ItemAtlasType.EQUIPICON:
                atlasStr = "EquipICONAtlas";
                break;
                    case (int)Proto.ItemAtlasType.TOKEN:
                atlasStr = "MagicChapterAtlas";
                break;
            default:
                atlasStr = "ICONAtlas";
                break;
        }

          Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo , sprite_Icon);

        // The callback sets atlas and sprite when the atlas is delivered, which comes after the
        // helper call above.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlasStr, (atlas) =>{
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = itemInfo.icon;
        });
		int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(ItemId);
		// Shows owned over required, for example "3/5"; it is white when owned is at least the
		// requirement and the helper's shortage colour otherwise.
		label_Name.text = string.Format("{0}/{1}", count, ItemNum);
		label_Name.color = count >= ItemNum ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, sprite_Quality);
	}

	/// <summary>
	/// Rebuilds the bonus groups and redraws the four bonus slots from the hero's current enchant
	/// state.
	/// </summary>
	public void SetAdditionEffectView()
	{
		int occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
		List<EnchantAdditionInfo> additionList = InfoMgr<EnchantAdditionInfo>.Instance.InfoDic.Values.Where(x => x.occId == occId).ToList();
		// Counts only positions with a positive level whose end time is still ahead of server
		// time.
		List<BodyPositionData> posDataList = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.Values.Where(x=>x.attrlvl > 0 && x.endtime > Singleton<MiracleTime>.Instance.CurServerTime).ToList();
        var backPack = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack;
        occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        // Walks backwards so RemoveAt does not shift positions still to be visited; positions with
        // no item equipped are dropped.
        for (int i = posDataList.Count - 1; i >=0 ; i--)
        {
          if(backPack.GetBodyItemByOccAndPosition(occId, posDataList[i].bodyPos) == null)
          {
              posDataList.RemoveAt(i);
          }
        }
        // Sorted by level, highest first, so entry N-1 is the lowest level among the best N
        // positions.
        posDataList.Sort((x, y) => {return y.attrlvl.CompareTo(x.attrlvl);});

        int index = 0;
        additionPropertyList.Clear();
		for (int i = 0; i < additionList.Count; i++)
		{
			AdditionPropertyGroup ap = new AdditionPropertyGroup();
			ap.needNumber = additionList[i].additionNumber;
			ap.additionNumber = posDataList.Count;
            index = ap.needNumber - 1;
			// Example: levels 5, 3, 2 and a tier needing 2 gives index 1 and minLv 3; a tier
			// needing 4 runs past the list and gets 0.
			ap.minLv = (int)(index < 0 || index >= posDataList.Count ? 0 : posDataList[index].attrlvl);
			additionPropertyList.Add(ap);
		}

		for (int i = 0; i < arr_AdditionEffect.Length; i++)
		{
			SetAdditionEffectItem(arr_AdditionEffect[i].transform, additionPropertyList[i]);
		}
	}

	public void SetAdditionEffectItem(Transform tr, AdditionPropertyGroup ap)
	{
		// A tier is met when the count of enchanted positions reaches its requirement; unmet tiers
		// get a fixed text and half alpha.
		bool isOperational = ap.additionNumber >= ap.needNumber;
		UILabel label_Titile = tr.FindChild("Label").GetComponent<UILabel>();
		label_Titile.text = !isOperational ? Singleton<MiracleLanguageManager>.Instance.GetText(6898) : string.Format("{0}\n{1}", Singleton<MiracleLanguageManager>.Instance.GetText(560000010, ap.needNumber), Singleton<MiracleLanguageManager>.Instance.GetText(7606, ap.minLv));
		tr.GetComponent<UISprite>().alpha = isOperational ? 1f : 0.5f;
	}

	public void SetAdditionEffectBtn(int oldIndex, int newIndex)
	{
		if (oldIndex >= 0 && oldIndex < arr_AdditionEffect.Length)
		{
			arr_AdditionEffect [oldIndex].transform.FindChild ("UI_Bright").gameObject.SetActive (false);
		}
		if (newIndex >= 0 && newIndex < arr_AdditionEffect.Length)
		{
			arr_AdditionEffect [newIndex].transform.FindChild ("UI_Bright").gameObject.SetActive (true);
		}
	}

	public void SetAdditionPropertyTitle(Transform tr, AdditionPropertyGroup ap)
	{
		UILabel label_Title = tr.FindChild ("BG/Label_Title").GetComponent<UILabel> ();
		label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(560000010, ap.needNumber);
	}

	/// <summary>
	/// The panel's own name decides what it shows: Attributes_Left shows the tier reached at minLv,
	/// and Attributes_Right shows the next one.
	/// </summary>
	public void SetAdditionPropertyView(Transform tr, AdditionPropertyGroup ap)
	{
		UILabel label_LastTips = tr.FindChild ("Label_FinalTips").GetComponent<UILabel> ();
		UILabel label_Level = tr.FindChild ("Label_level").GetComponent<UILabel> ();

		UILabel[] arr_Name = new UILabel[3];
		UILabel[] arr_Value = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			arr_Name[i] = tr.FindChild (string.Format("Label_Attributes{0}", (i + 1).ToString("D2"))).GetComponent<UILabel>();
			arr_Value[i] = tr.FindChild (string.Format("Label_Attributes{0}/Label", (i + 1).ToString("D2"))).GetComponent<UILabel>();
		}
		
		int occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
		// Takes the first bonus row for this occupation whose requirement equals the group's.
		EnchantAdditionInfo eai = InfoMgr<EnchantAdditionInfo>.Instance.InfoDic.Values.ToList().Find(x => x.occId == occId && x.additionNumber == ap.needNumber);

        int index = -1;
        switch (tr.name)
        {
            case "Attributes_Left":
                // minLv counts from 1, so level 3 reads attribute row 2; with minLv 0 the left
                // panel gets -1 and shows its tips text.
                index = ap.minLv - 1;
                break;
            case "Attributes_Right":
                index = ap.minLv;
                break;
        }
		if (index < 0)
		{
			label_Level.gameObject.SetActive(true);
			label_Level.text = Singleton<MiracleLanguageManager>.Instance.GetText(6898);
			label_LastTips.gameObject.SetActive(true);
            label_LastTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(7614, ap.needNumber);
			for (int i = 0; i < 3; i++)
			{
				arr_Name[i].text = string.Empty;
				arr_Value[i].text = string.Empty;
			}
			return;
		}

		// Past the last attribute row (minLv 3 with three rows makes the right panel's index 3)
		// the attributes and level label are hidden and only the final tips label stays on.
		if (index >= eai.additionAttribute.Length)
		{
			label_Level.gameObject.SetActive(false);
			label_LastTips.gameObject.SetActive(true);
			for (int i = 0; i < 3; i++)
			{
				arr_Name[i].text = string.Empty;
				arr_Value[i].text = string.Empty;
			}
			return;
		}

		label_Level.gameObject.SetActive(true);
        // Shows the row as a level counted from 1, so index 2 reads as level 3.
        label_Level.text = Singleton<MiracleLanguageManager>.Instance.GetText(7606, index + 1);
		label_LastTips.gameObject.SetActive(false);

		Property[] arr_Property = AnalysisProperty(eai.additionAttribute[index]);
		for (int i = 0; i < 3; i++)
		{
			arr_Name[i].text = i < arr_Property.Length ? arr_Property[i].Name : string.Empty;
			arr_Value[i].text = i < arr_Property.Length ? arr_Property[i].Value : string.Empty;
		}
	}

	/// <summary>
	/// Indices outside the four slots, including -1, are ignored, so callers can pass the unset
	/// value.
	/// </summary>
	public void SetSelectMaterial(int index, bool isShow)
	{
		if (index >= 0 && index < lst_MaterialItem.Count)
		{
			lst_MaterialItem[index].transform.FindChild("Select").gameObject.SetActive(isShow);
		}
	}

	public void SetTabState ()
	{

        // The tab button is enabled or greyed according to whether the enchant function is open
        // for the player.
        bool isHave = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Enchant);
        Singleton<ToolHelper>.Instance.UpdateBtnState(isHave, sprite_Pagin, label_Pagin, box_Pagin, false);
	
	}

	public void SetRedPoint ()
	{
		go_RedPoint.SetActive(Singleton<ToolHelper> .Instance.IsEnchant());
	}

	public void SetGem()
	{
        // When the function is not open, the tips keep whatever state they last had.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Enchant))
        {
           
            BodyPositionData posData = null;
            EnchantInfo enchantInfo = null;
            MaterialItem mInfo = null;
            List<EnchantInfo> tmpEnchantInfo = InfoMgr<EnchantInfo>.Instance.InfoDic.Values.ToList();

            int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            for (uint i = 0 ; i < 10 ; ++i)
            {
                //没装备
                if(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(occ, i) == null)
                {
                    arr_EnchantTips[i].SetActive(false);
                    continue;
                }

                if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.TryGetValue(i, out posData))
                {
                    arr_EnchantTips[i].SetActive(false);
                    continue;
                }

                // A position whose enchant is still running gets no tip.
                if (posData.attrlvl > 0 && posData.endtime > Singleton<MiracleTime>.Instance.CurServerTime)
                {
                    arr_EnchantTips[i].SetActive(false);
                    continue;
                }
                
                // The filter uses the loop's unsigned position against the table's equipPos.
                enchantInfo = tmpEnchantInfo.Find(x => x.occId == occ && x.equipPos == i);
                if(enchantInfo == null)
                {
                    arr_EnchantTips[i].SetActive(false);
                    continue;
                }

                //材料不足
                for(int j = 0; j < enchantInfo.cost.Length; ++j)
                {
                    mInfo = AnalysisMaterialItem(enchantInfo.cost[j]);
                    int itemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(mInfo.itemId);
                    // One affordable material is enough to show the tip; it is hidden only after
                    // the last cost entry also falls short.
                    if(itemNum >= mInfo.itemNum)
                    {
                        arr_EnchantTips[i].SetActive(true);
                        break;
                    }
                    else if(j == enchantInfo.cost.Length - 1)
                    {
                        arr_EnchantTips[i].SetActive(false);
                    }
                }

            }
        }
	}
                        

    public void OnClick_Enchant(GameObject go)
    {
        // Nothing happens with no position selected.
        if (temppos < 0) return;

        if (selectMaterialIndex < 0 || selectMaterialIndex >= lst_MaterialItem.Count)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(13002), true, false);
        }
        else
        {
            // Reads the item and amount back from the slot's name, as set by SetMaterialItem.
            MaterialItem item = AnalysisMaterialItem(lst_MaterialItem[selectMaterialIndex].name);
            int num = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(item.itemId);
            if (num < item.itemNum)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(13001), true, false);
            }
            else
            {
                BodyPositionData pos = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)temppos];
                long nextIndex = selectMaterialIndex + 1;
                // Example: a position at level 3 that has not expired, with slot 0 chosen (level
                // 1), asks for confirmation first, because 3 > 1.
                if (pos.attrlvl > nextIndex && pos.endtime > Singleton<MiracleTime>.Instance.CurServerTime)
                {

					MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.MessageBox, Vector3.zero, (box) => {
                                    string text = Singleton<MiracleLanguageManager>.Instance.GetText(13003);
                                    box.ShowBox(text, () => 
                                    {
                                        // Reads temppos and selectMaterialIndex when the player
                                        // confirms, not when the box opened.
                                        Singleton<MiracleItemMessage>.Instance.SendCmdItemEquipEnchanceReq((uint)temppos, (uint)selectMaterialIndex + 1);
                                    });
                    });
                    return;
                }
                // Sends the position and the 1-based level matching the chosen slot.
                Singleton<MiracleItemMessage>.Instance.SendCmdItemEquipEnchanceReq((uint)temppos, (uint)selectMaterialIndex + 1);
            }
        }

    }

    public void OnClick_OpenExplainView(GameObject go)
	{
		go_ExplainView.SetActive (true);
	}

	public void OnClick_CloseExplainView (GameObject go)
	{
		go_ExplainView.SetActive (false);
	}

	public void OnClick_OpenAdditionEffectView(GameObject go)
	{
		// The clicked object's index in arr_AdditionEffect selects the group; clicks from other
		// objects are ignored.
		int index = Array.IndexOf (arr_AdditionEffect, go);
		if (index < 0)
			return;
        
		go_AdditionPropertyView.SetActive (true);
        // Set before drawing so the highlight moves to this slot and the same index picks the
        // group for all three redraws.
        additionIndex = index;
        SetAdditionPropertyTitle(go_AdditionPropertyView.transform, additionPropertyList [additionIndex]);
        SetAdditionPropertyView(arr_AdditionProperty [0].transform, additionPropertyList [additionIndex]);
        SetAdditionPropertyView(arr_AdditionProperty [1].transform, additionPropertyList [additionIndex]);
	}

	public void OnClick_CloseAdditionEffectView(GameObject go)
	{
		go_AdditionPropertyView.SetActive (false);
        additionIndex = -1;
    }

	public void OnClick_SelectMaterial(GameObject go)
	{

		int index = lst_MaterialItem.IndexOf(go);
		if (index < 0)
			return;
		// Highlighting and the preview run through the setter before the item popup opens.
		selectMaterialIndex = index;
		MaterialItem mItem = AnalysisMaterialItem(go.name);
		// An unparsable name gives id 0, and then no popup is opened.
		if (mItem.itemId != 0)
		{
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) => 
			                                                         {
				ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(mItem.itemId);
				m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
			});
		}
	}
	
	public void OnMiracleEquipEnchanceUpdateEvt(System.Object o, MiracleEquipEnchanceUpdateEvt evt)
	{
		RefreshView();
		// Assigning the field to itself re-runs the setter, which redraws name, current property
		// and materials for the same position and clears the material choice.
		temppos = temppos;
	}

	public void OnSelectBobyEquipEvt(System.Object o, SelectBobyEquipEvt evt)
	{
		temppos = evt.pos;
	}
    public void OnChange_CheckStatus()
    {
        if (null == UIToggle.current) return;
        // A toggle switching off also fires onChange; only the one switching on is handled.
        if (!UIToggle.current.value) return;
        switch (UIToggle.current.name)
        {
            case "BtnNum01_Dark":
                // The suit tab only records the page; it does not call RefreshView.
                paging = Paging.Suit;      
                break;
            case "BtnNum02_Dark":
                paging = Paging.Enchant;
                RefreshView();
                break;
        }
    }


    /// <summary>
    /// Returns null, which makes SetPropertyView show tips, for a negative argument, no matching
    /// row, a level beyond the attribute rows, or an expiry time at or before server time.
    /// </summary>
    public EnchantProperty GetEnchantProperty(int occId, int bodyPos, int lvlIndex, int time = -1)
    {
		if (occId < 0 || bodyPos < 0 || lvlIndex < 0)
			return null;

		EnchantInfo info = InfoMgr<EnchantInfo>.Instance.InfoDic.Values.ToList().Find(x => x.occId == occId && x.equipPos == bodyPos);
		if (info == null || lvlIndex >= info.attribute.Length)
			return null;

        // The default time of -1 skips this check and later makes the duration come from the
        // table's lastTime.
        if (time >= 0 && Singleton<MiracleTime>.Instance.CurServerTime >= (uint)time)
            return null;

		EnchantProperty property = new EnchantProperty ();
		property.name = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId[lvlIndex]);
		Property[] arr_Property = AnalysisProperty (info.attribute [lvlIndex]);
		// One extra slot past the parsed attributes holds the duration row.
		property.propertyName = new string[arr_Property.Length + 1];
		property.propertyValue = new string[arr_Property.Length + 1];
        for (int i = 0; i < arr_Property.Length + 1; i++)
        {
            if (i != arr_Property.Length)
            {
                property.propertyName[i] = arr_Property[i].Name;
                property.propertyValue[i] = arr_Property[i].Value;
            }
            else
            {
                property.propertyName[i] = Singleton<MiracleLanguageManager>.Instance.GetText(560000011);

                // Remaining seconds are the end time minus server time when a time is given,
                // otherwise the table's lastTime.
                uint realTime = (uint)(time >= 0 ? time - Singleton<MiracleTime>.Instance.CurServerTime : info.lastTime);
                // Example: 93784 seconds gives 1 day, 2 hours and 3 minutes, shown as days and
                // hours; under an hour shows minutes, with at least 1.
                uint day = realTime / 86400;
                uint hour = realTime % 86400 / 3600;
                uint min = realTime % 86400 % 3600 / 60;
                if (day >= 1)
                {
                    property.propertyValue[i] = Singleton<MiracleLanguageManager>.Instance.GetText(13004, day, hour);
                }
                else if (hour >= 1)
                {
                    property.propertyValue[i] = Singleton<MiracleLanguageManager>.Instance.GetText(13005, hour, min);
                }
                else
                {
                    if (min < 1) min = 1;
                    property.propertyValue[i] = Singleton<MiracleLanguageManager>.Instance.GetText(13006, min);
                }
            }
        }
		return property;	        
    }

	/// <summary>
	/// type#value|type#value
	/// </summary>
	public static Property[] AnalysisProperty(string attribute)
	{
		// Each '|' piece gives one entry, so the result length matches the piece count even for
		// pieces that fail to parse.
		string[] arr = attribute.Split('|');
		Property[] arr_Property = new Property[arr.Length];
		int type = 0;
		int value = 0;
		for (int i = 0; i <arr.Length; i++)
		{
			string[] arr_Split = arr[i].Split('#');
			// A piece without '#' becomes type 0 and value 0; a part that fails int.TryParse also
			// becomes 0.
			if (arr_Split.Length < 2)
			{
				type = 0;
				value = 0;
			}
			else
			{
				int.TryParse(arr_Split[0], out type);
				int.TryParse(arr_Split[1], out value);
			}
			AttrInfo attrInfo = null;
			InfoMgr<AttrInfo>.Instance.InfoDic.TryGetValue(type,out attrInfo);
			arr_Property[i] = new Property();
			// An attribute type missing from the table gives an entry with empty name and value,
			// which still fills a row.
			if (attrInfo == null)
			{
				arr_Property[i].Name = string.Empty;
				arr_Property[i].Value = string.Empty;
			}
			else
			{
				arr_Property[i].Name = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrInfo.atrtlanId);
				// attrType 2 values are stored in hundredths of a percent, so 250 shows as "2.5%";
				// other types show the raw integer.
				arr_Property[i].Value = attrInfo.attrType == 2 ? string.Format("{0}%", value / 100f) : value.ToString();
			}
		}
		return arr_Property;
	}

	public class Property
	{
		public string Name;
		public string Value;

	}
	public class MaterialItem
	{
		public int itemId;
		public int itemNum;
	}

	/// <summary>
	/// 1001#10
	/// </summary>
	public static MaterialItem AnalysisMaterialItem(string value)
	{
		MaterialItem materialItem = new MaterialItem ();
		// Fewer than two '#' parts leave both fields 0; a non-numeric part becomes 0 as well, so
		// "abc#5" gives item 0 with amount 5.
		string[] arr = value.Split ('#');
		if (arr.Length >= 2)
		{
			int.TryParse (arr [0], out materialItem.itemId);
			int.TryParse (arr [1], out materialItem.itemNum);
		}
		return materialItem;

	}
}
