/*
 * Shows one item as a pooled list cell: icon, quality frame, up to three stars, and status marks
 * taken from the hero's backpack. InitItem runs Init once, then fills the cell for the given item.
 * For operate type 1 it shows whether the item can awaken, and for type 2 whether it can advance.
 * Tapping the icon opens the item info panel through the strength manager; the panel's callback
 * hands the item to onSelect and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIEquipStreItem : MonoBehaviour {
	UISprite equipIconSpr;
	UISprite equipColorSpr;
	GameObject selectBgObj;
	/// <summary>
	/// The owner's pick handler, replaced on every InitItem call.
	/// </summary>
	System.Action<MiracleItemInfo> onSelect;
	[HideInInspector]public MiracleItemInfo itemInfo;
	/// <summary>
	/// Guards Init so the children are looked up only once per cell.
	/// </summary>
	bool haveInit;
	GameObject occCantTips;
	GameObject powerCantTips;
	GameObject timeLockTips;
    GameObject bindLockTips;
	/// <summary>
	/// Chooses the extra check: 1 is awaken, 2 is advance, and any other value skips both.
	/// </summary>
	int curType;
	UILabel canOperateLab;
    GameObject hasEquipTipsObj;
    MiracleUIEquipItemStrengthManager streManager;
    /// <summary>
    /// When true, the selection mask is shown and icon clicks are ignored.
    /// </summary>
    bool haveSelect;
	/// <summary>
	/// Looks up the child widgets; InitItem calls it on first use, so callers need not.
	/// </summary>
	public void Init()
	{
		Transform trans = transform;
		equipIconSpr = trans.GetComponent<UISprite>();
		equipColorSpr = trans.Find("EquipQuality").GetComponent<UISprite>();
		occCantTips = trans.FindChild ("ErrorMark02").gameObject;
        powerCantTips = trans.FindChild("ErrorMark01").gameObject;
        timeLockTips = trans.FindChild("TimeLock").gameObject;
        bindLockTips = trans.FindChild("UI_BindingMark").gameObject;
        hasEquipTipsObj = trans.FindChild("EquipMark").gameObject;
		canOperateLab = trans.Find ("Label_Tips").GetComponent<UILabel>();
		selectBgObj = trans.Find ("UI_Mask").gameObject;
		UIEventListener.Get (equipIconSpr.gameObject).onClick = OnClickShowItemDetials;
		// Three fixed star objects, which UpdateStarInfo shows by count.
		m_starsStr = new GameObject[3];
		m_starsStr[0] = trans.Find ("Star/Star1").gameObject;
        m_starsStr[1] = trans.Find ("Star/Star2").gameObject;
        m_starsStr[2] = trans.Find ("Star/Star3").gameObject;
		haveInit = true;
	}

	// 初始化装备item
	public void InitItem(MiracleItemInfo info ,System.Action<MiracleItemInfo> select,int operateType ,bool isSelect)
	{
		// Lazy init lets freshly instantiated cells be filled directly.
		if (!haveInit)
		{
			Init();
		}
        curType = operateType;
		itemInfo = info;
		onSelect = select;
        ItemInfo staticInfo = InfoMgr<ItemInfo>.Instance.GetInfo (itemInfo.infoId);
        equipIconSpr.spriteName = staticInfo.icon;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(staticInfo.color,equipColorSpr);
        UpdateStarInfo(staticInfo.starNum);
        // The time-lock mark shows while the item's market cooldown end lies after the current
        // server time.
        NGUITools.SetActive(timeLockTips, (itemInfo.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime));
        NGUITools.SetActive(bindLockTips, info.isBind);
        // The power mark follows the backpack's UpdateCanEquip result for the static item.
        powerCantTips.SetActive ( Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.UpdateCanEquip(staticInfo));
        // The occupation mark is hidden when the item matches the hero's occupation or occupation
        // group.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(itemInfo.infoId) ||
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupationGroup(itemInfo.infoId))
        {
            occCantTips.SetActive(false);
        }
        else
        {
            occCantTips.SetActive(true);
        }
        hasEquipTipsObj.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsCurEquip(itemInfo));
        // A cell initialized with type 0 leaves the operate label as it was.
        if (curType == 1)
        {
            UpateCanAwake(staticInfo);
        }
        else if (curType == 2)
        {
            UpateCanAdvance(staticInfo);
        }
        // The select mask follows the isSelect argument.
        haveSelect = isSelect;
        selectBgObj.SetActive(haveSelect);
	}

    /// <summary>
    /// The item can awaken when its base info names an awaken cost item and the backpack holds at
    /// least one of it; text 1041 is then shown.
    /// </summary>
    public void UpateCanAwake(ItemInfo item)
    {
        bool canAwake = false;
        EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.itemId);
        if (equipBase != null)
        {
            if (equipBase.colorUpCostId > 0)
            {
                // A cost id of 0 or less means there is no awaken cost, so the label stays hidden.
                canAwake = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(equipBase.colorUpCostId) > 0;
                DebugUtil.Log(item.itemId + " canAwake " + canAwake + " colorUpCostId " + equipBase.colorUpCostId + 
                    " colorUpCostId count " + Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(equipBase.colorUpCostId));
            }
        }
        canOperateLab.gameObject.SetActive(canAwake);
        if (canAwake)
        {
            canOperateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1041);
        }
    }

    /// <summary>
    /// Star objects, filled in Init.
    /// </summary>
    GameObject[] m_starsStr;

    /// <summary>
    /// Shows the first starNum stars and hides the rest; starNum 2 shows stars 1 and 2, and any
    /// value of 3 or more shows all three.
    /// </summary>
    public void UpdateStarInfo(int starNum)
    {
        for (int i = 0; i < m_starsStr.Length; i++)
        {
            if (i < starNum)
            {
                if (!m_starsStr[i].activeSelf)
                {
                    m_starsStr[i].SetActive(true);
                }
            }
            else
            {
                if (m_starsStr[i].activeSelf)
                {
                    m_starsStr[i].SetActive(false);
                }
            }
        }
    }

	/// <summary>
	/// Decides whether the advance label shows. Ordinary equipment needs its cost items to add up
	/// past two; angle equipment needs enough of item 114 for its first strengthen count.
	/// </summary>
	public void UpateCanAdvance(ItemInfo item)
	{
		bool canAwake = false;
		EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.itemId);
		List<int> colorUpItem =new List<int> ();
        if (equipBase == null)
        {
            canAwake = false;
        }
        else if (equipBase.isAngleEquip == 0)
        {
            // stepUpCostId is '#'-separated, and empty pieces are skipped.
            string[] costIDsArray = equipBase.stepUpCostId.Split(new char[] { '#' });
            for (int i = 0; i < costIDsArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(costIDsArray[i]))
                {
                    colorUpItem.Add(int.Parse(costIDsArray[i]));
                }
            }
            int totalCount = 0;
            for (int j = 0; j < colorUpItem.Count; j++)
            {
                totalCount += Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(colorUpItem[j]);
                // Counts add up across the cost ids until the total passes 2; holdings of 1 and 2
                // give 3, which is enough.
                if (totalCount > 2)
                {
                    canAwake = true;
                    DebugUtil.Log(item.itemId + " canAwake " + canAwake + "totalCount" + totalCount);
                    break;
                }
            }
        }
        else//神兵
        {
            AngleEquipInfo angleInfo = InfoMgr<AngleEquipInfo>.Instance.GetInfo(item.itemId);
            // Only the first entry of strItemCount is compared.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(114) >= angleInfo.strItemCount[0])
            {
                canAwake = true;
            }
        }
        canOperateLab.gameObject.SetActive(canAwake);
        if (canAwake)
        {
            canOperateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1042);
        }
	}

	#region 各种点击事件
	/// <summary>
	/// Opens the item info panel for this cell unless it has no item, is already selected, or the
	/// strength manager reports it cannot operate.
	/// </summary>
	public void OnClickShowItemDetials(GameObject go)
	{
        if (itemInfo == null || haveSelect)
        {
            return;
        }
        if (null == streManager)
        {
            // The manager is looked up once and cached for later clicks.
            streManager = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);
        }
        if (!streManager.canOperate)
        {
            return;
        }
        // Hides the advance control's tips before the info panel opens.
        streManager.advanceControl.OnClickHidenTips(null);
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.equipItemBox.ShowEquipItem (itemInfo,new Vector3(0,30,0),
                                                 MiracleEnumType.PackBackType.EquipStre,
                                                 MiracleEnumType.WareHouseType.WareHouseDeposit, ()=>{
                    // In advance mode, picking an item that is not in the advance control's
                    // refineList first clears all its selections, so the pick takes the main
                    // place.
                    if (curType == 2 && !streManager.advanceControl.refineList.Contains(itemInfo.infoId))
                    {
                        streManager.advanceControl.ClearAllSelect();
                        DebugUtil.Log("不是进阶材料  替换主键 " + itemInfo.infoId);
                    }
                    // The pick reaches the owner first; the info panel is then closed if it is
                    // still open.
                    if (null != onSelect)
                        onSelect(itemInfo);

                    MiracleUIItemBoxInfo itemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                    if (null != itemBoxInfo)
                    {
                        itemBoxInfo.Close();
                    }
            });
		});
	}
    #endregion

	public void ShowSelectBg(bool isSelect)
	{
	}
}
