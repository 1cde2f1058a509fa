/*
 * Keeps a queue of newly obtained backpack items and shows the front one in a pickup tip panel
 * whose button equips, uses or activates it depending on item type. Two parallel lists hold grid
 * IDs and pending counts. AddNewItemInfo pushes to the front, and the Remove methods and
 * RemoveLowerPowerEquip drop or decrement entries, then either close the panel through ClearData
 * or show the next entry through OpenTipsBox and OpenTips. When equipment needs more attribute
 * points, UseObj offers to spend them, AddPointToWearEquip sends the allocation, and AllocPointMsg
 * applies the reply and calls UseObj again. InitInfo must run before any display call, and
 * AddNewItemInfo runs it on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System;
using Net;
using System.IO;

public class MiracleUIEquipWearTips : MonoBehaviour
{
    /// <summary>
    /// Grid IDs of queued items, paired by index with ItemsCountList. Index 0 is the entry on
    /// screen and the most recently added one, since AddNewItemInfo inserts at the front. Every
    /// removal must remove from both lists at the same index, or counts drift onto the wrong items.
    /// </summary>
    private List<ulong> ItemsGridList = new List<ulong>();
    /// <summary>
    /// Pending unit count for each queued grid ID. A count above 1 is shown on the icon, and an
    /// entry is dropped once its count reaches zero.
    /// </summary>
    private List<uint> ItemsCountList = new List<uint>();
    /// <summary>
    /// Set by InitInfo so that AddNewItemInfo binds the child widgets only once.
    /// </summary>
    private bool haveInit = false;
    private UISprite arrowSpr;
    private UISprite itemSpr;
    // 绑定标志
    private GameObject itemBindTipsObl;
    /// <summary>
    /// The three star objects, filled by InitInfo in order Star01 to Star03. UpdateStarInfo relies
    /// on this order.
    /// </summary>
    private GameObject[] m_EquipStarsStr;
    private UISprite colorSpr;
    private UILabel itemNameLab;
    private UILabel itemCountLab;
    private UILabel btnName;
    private UILabel titleName;
    /// <summary>
    /// Parsed as a float from the constant table in InitInfo. A non-numeric entry makes float.Parse
    /// throw, which stops the rest of initialisation.
    /// </summary>
    private float maxdistance;
    /// <summary>
    /// Binds child widgets by fixed path, hooks the close and use buttons, and attaches a button
    /// effect once. Transform.Find returns null for a missing path, so a renamed child makes the
    /// following GetComponent call throw.
    /// </summary>
    public void InitInfo()
    {
        Transform tra = this.transform;

        maxdistance = float.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)MiracleEnumType.constDataEnum.Pandoras_Chest_Perception).constdata);
        itemSpr = tra.Find("UI_Frame/ICON").GetComponent<UISprite>();
        arrowSpr = tra.Find("UI_Frame/UI_Arrow").GetComponent<UISprite>();
		colorSpr = tra.Find("UI_Frame/Sprite").GetComponent<UISprite>();
        itemNameLab = tra.Find("UI_BG/Label").GetComponent<UILabel>();
        itemCountLab = tra.Find("UI_Frame/Label_count").GetComponent<UILabel>();
        btnName = tra.Find("UI_Btn/Label").GetComponent<UILabel>();

        titleName = tra.Find("UI_BG/Label").GetComponent<UILabel>();

        // Closing drops only the front entry, not the whole queue, so the next queued item is
        // shown if there is one.
        UIEventListener.Get(tra.Find("UI_BG/UI_CloseBtn").gameObject).onClick = OnClickHiden;
        m_EquipStarsStr = new GameObject[3];
        m_EquipStarsStr[0] = this.transform.transform.Find("UI_Frame/Star/Star01").gameObject;
        m_EquipStarsStr[1] = this.transform.transform.Find("UI_Frame/Star/Star02").gameObject;
        m_EquipStarsStr[2] = this.transform.transform.Find("UI_Frame/Star/Star03").gameObject;
        itemBindTipsObl = this.transform.transform.Find("UI_Frame/UI_BindingMark").gameObject;
        haveInit = true;
        GameObject btn = tra.Find("UI_Btn").gameObject;
        if (btn != null)
        {
            UIEventListener.Get(btn).onClick = UseObj;
            // The effect is created only when the button has no child named particle. Because the
            // instance is then renamed to particle, repeated InitInfo calls do not stack effects.
            if (btn.transform.Find("particle") == null)
            {
                GameObject obj = null;
                UnityEngine.Object particle = null;
                // The bundle arrives through a callback, so the effect may appear after InitInfo
                // has already returned.
                MiracleResourceManager.Instance.LoadUIAssetBundle("effect", MiracleEnumType.TargetType.UI,
                    typeof(GameObject), (UnityEngine.Object asset) =>
                    {
                        particle = asset;
                        obj = (GameObject)Instantiate(particle, Vector3.zero, Quaternion.identity);
                        obj.transform.parent = btn.transform;
                        obj.name = "particle";
                        // 设置捡到道具时，特效展示
                        UISprite sprite_Effect = obj.GetComponent<UISprite>();
                        sprite_Effect.depth = 6;
                        // The atlas arrives in a further callback; until then the sprite has the
                        // depth and size set here but no atlas.
                        Singleton<MiracleAtlas>.Instance.GetUIAtlas("Liuguang", (UIAtlas atlas) =>
                        {
                            sprite_Effect.atlas = atlas;
                        });
                        obj.transform.localScale = Vector3.one;

                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localEulerAngles = Vector3.zero;
                        // Free aspect lets width and height be set independently; with a locked
                        // ratio one of them would be recomputed from the other.
                        obj.transform.GetComponent<UIWidget>().keepAspectRatio = UIWidget.AspectRatioSource.Free;
                        obj.transform.GetComponent<UIWidget>().width = 149;
                        obj.transform.GetComponent<UIWidget>().height = 63;
                        // Layer 5 is Unity's built-in UI layer.
                        obj.layer = 5;
                    });
            }
        }
    }

    /// <summary>
    /// Shows the first starNum stars and hides the rest. For example, 2 shows Star01 and Star02 and
    /// hides Star03, 0 or less hides all three, and 3 or more shows all three. SetActive is called
    /// only when a star's state actually changes.
    /// </summary>
    public void UpdateStarInfo(int starNum)
    {
        for (int i = 0; i < m_EquipStarsStr.Length; i++)
        {
            if (i < starNum)
            {
                if (!m_EquipStarsStr[i].activeSelf)
                {
                    m_EquipStarsStr[i].SetActive(true);
                }
            }
            else
            {
                if (m_EquipStarsStr[i].activeSelf)
                {
                    m_EquipStarsStr[i].SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// Queues a newly gained item at the front so it is shown at once, initialising the panel on
    /// first use. The same grid ID may be queued more than once, and each copy is a separate entry
    /// with its own count.
    /// </summary>
    public void AddNewItemInfo(ulong itemGridID, uint count)
    {
        DebugUtil.Log(itemGridID + " count " + count);
        if (!haveInit)
        {
            InitInfo();
        }
        // Both lists get the new pair at index 0 together, which keeps them aligned.
        ItemsGridList.Insert(0, itemGridID);
        ItemsCountList.Insert(0, count);
        OpenTipsBox();
    }

    /// <summary>
    /// Consumes count units for one grid ID, one unit at a time, always from the first entry with
    /// that ID. Example: one entry with count 2 and a call with count 3 gives 1, then 0 and
    /// removal, then IndexOf returns -1 and the loop stops. Afterwards weaker equipment is pruned.
    /// The panel then closes if nothing is left; otherwise the front entry is shown again.
    /// </summary>
    public void RemoveNewItemInfo(ulong itemGridID, uint count)
    {


        if (ItemsGridList.Contains(itemGridID))
        {
            DebugUtil.Log("RemoveNewItemInfo " + itemGridID + " count " + count);
            for (int i = 0; i < count; i++)
            {
                DebugUtil.Log("use itemGridID " + itemGridID);
                // The index is looked up again for every unit because a removal shifts later
                // entries. A second entry with the same ID is reached only once the first is gone.
                int index = ItemsGridList.IndexOf(itemGridID);
                if (index < 0)
                    break;
                ItemsCountList[index] -= 1;
                DebugUtil.Log("last " + ItemsCountList[index]);
                // Counts are unsigned, so this test only matches exactly 0.
                if (ItemsCountList[index] <= 0)
                {
                    ItemsGridList.RemoveAt(index);
                    ItemsCountList.RemoveAt(index);
                }
            }
			
			RemoveLowerPowerEquip();
            if (ItemsGridList.Count == 0)
            {
                ClearData(true);
                return;
            }
            OpenTipsBox();
        }
    }
	
	/// <summary>
	/// 移除战力低的装备
	/// </summary>
	public void RemoveLowerPowerEquip()
	{
		List<ulong> listItem = new List<ulong>();
		for(int i = 0;i < ItemsGridList.Count;i++)
		{
			MiracleItemInfo item = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemByGridID(ItemsGridList[i]);
			// A grid ID the backpack no longer holds is treated as used up.
			if(item == null)
				listItem.Add(ItemsGridList[i]);
			else
			{
				ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
				if(itemInfo.type == (int)MiracleEnumType.ItemTypeEnum.EQUIPMENT)
				{
					EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.infoId);
					MiracleItemInfo bodyInfo = null;
					if(HasEquipOnSamePosion(item,out bodyInfo)
						&&item.score < bodyInfo.score)
					{
						//如果身上穿有相同位置的装备，并且背包里那件战力低，就不显示
						DebugUtil.Log("同位置有道具&&并且当前装备好    不用穿");
						listItem.Add(ItemsGridList[i]);
					}
				}
			}
				
		}
		
		// Each collected ID loses one unit at its first matching entry. An entry with a count of 3
		// stays queued with 2.
		for(int i = 0;i < listItem.Count;i++)
		{
			int index = ItemsGridList.IndexOf(listItem[i]);
			ItemsCountList[index] -= 1;
			if (ItemsCountList[index] <= 0)
			{
				ItemsGridList.RemoveAt(index);
				ItemsCountList.RemoveAt(index);
			}
		}
	}

    /// <summary>
    /// Shows the front entry only when the guide's isgetreward flag is set. Otherwise control goes
    /// to the guide's OpenTipBox and this panel is left as it is.
    /// </summary>
    public void OpenTipsBox()
    {
        if (MiracleGameManager.Instance.GameUI.m_AimGuide.isgetreward)
        {
            OpenTips();
        }
        else
        {
            MiracleGameManager.Instance.GameUI.m_AimGuide.OpenTipBox();
        }
    }

    /// <summary>
    /// Renders the front entry and restarts the 30-second auto-clear timer. The queue must not be
    /// empty, because index 0 is read directly. If the front grid ID is no longer in the backpack,
    /// RemoveHaveUseItems drops it and comes back through OpenTipsBox. Stale entries are skipped
    /// this way one after another until a present item is found or the queue is empty.
    /// </summary>
    public void OpenTips()
    {
        // Cancelling first leaves only one AutoClear pending, so the 30 seconds count from the
        // latest item shown.
        if (IsInvoking("AutoClear"))
        {
            CancelInvoke("AutoClear");
        }
        DebugUtil.Log(" OpenTipsBox " + ItemsGridList[0]);
        MiracleItemInfo item = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemByGridID(ItemsGridList[0]);


        if (item != null)
        {
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, itemSpr);

            btnName.text = MiracleLanguageManager.Instance.GetSurfaceText(70);
            titleName.text = MiracleLanguageManager.Instance.GetSurfaceText(614);

			UpdateStarInfo(itemInfo.starNum);
            itemSpr.spriteName = itemInfo.icon;
            itemBindTipsObl.SetActive(item.isBind);
            itemNameLab.text = MiracleLanguageManager.Instance.GetText(itemInfo.nameID);
            itemNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemInfo.color);
            // A single unit shows no number; counts of 2 or more are shown as digits.
            itemCountLab.text = ItemsCountList[0] <= 1 ? string.Empty : ItemsCountList[0].ToString();
            // The arrow appears only for equipment.
            arrowSpr.enabled = itemInfo.type == (int)MiracleEnumType.ItemTypeEnum.EQUIPMENT ? true : false;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color,colorSpr);
            Invoke("AutoClear", 30f);

        }
        else
        {
            RemoveHaveUseItems();
        }
    }

    /// <summary>
    /// Drops the whole front entry whatever its count. It then closes the panel if the queue is
    /// empty, or shows the next entry. On an empty queue both removals are skipped and the panel is
    /// closed through ClearData.
    /// </summary>
    public void RemoveHaveUseItems()
    {
        if (ItemsGridList.Count > 0)
            ItemsGridList.RemoveAt(0);
        if (ItemsCountList.Count > 0)
            ItemsCountList.RemoveAt(0);

        if (ItemsGridList.Count == 0)
        {
            ClearData(true);
            return;
        }
        OpenTipsBox();
    }


    /// <summary>
    /// Removes every queued entry whose grid ID belongs to a backpack item with the given info ID,
    /// whatever its count. An itemID of -1 leaves the queue and the panel untouched. Example: two
    /// backpack stacks with this info ID, one queued twice and one queued once, give three
    /// removals. The panel then closes or shows the new front entry.
    /// </summary>
    public void RemoveAllItemsByID(int itemID)
    {
        if (itemID != -1)
        {
            List<MiracleItemInfo> itemsList = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemsListByID(itemID);
            int removecount = 0;
            for (int i = 0; i < itemsList.Count; i++)
            {
                // Each backpack item's itemId is compared with the queued grid IDs, so the result
                // is how many queue entries that one item has.
                removecount = ItemsGridList.FindAll(gridID => gridID == itemsList[i].itemId).Count;
                for (int k = 0; k < removecount; k++)
                {
                    int index = ItemsGridList.IndexOf(itemsList[i].itemId);
                    ItemsGridList.RemoveAt(index);
                    ItemsCountList.RemoveAt(index);
                }
            }

            if (ItemsGridList.Count == 0)
            {
                ClearData(true);
                return;
            }
            OpenTipsBox();
        }
    }



    public void OnClickHiden(GameObject go)
    {
        RemoveHaveUseItems();
    }


    /// <summary>
    /// Acts on the front entry, either from the button or from AllocPointMsg retrying after a point
    /// allocation. Missing items and items with no count left are dropped. Multi-use items with
    /// more than one unit go to the use-more box. Otherwise the item type picks the action; types
    /// not listed do nothing and leave the entry queued.
    /// </summary>
    public void UseObj(GameObject go)
    {
        if (ItemsGridList.Count <= 0)
        {
            RemoveHaveUseItems();
            return;
        }

        MiracleItemInfo item = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemByGridID(ItemsGridList[0]);
        if (item == null || item.count <= 0)
        {
            DebugUtil.Log("items not exitst || items change");
            RemoveHaveUseItems();
            return;
        }

        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);

        // Handing over to the use-more box also removes the entry here, so the rest of the flow
        // belongs to that box.
        if (itemInfo.canUseMore > 0 && item.count > 1 && null != MiracleUIEquipUseMoreTips.Instance)
        {
            MiracleUIEquipUseMoreTips.Instance.ShowUseMoreBox(item, itemInfo);
            RemoveHaveUseItems();
            return;
        }

        switch (itemInfo.type)
        {
            case (int)MiracleEnumType.ItemTypeEnum.EQUIPMENT:
                //穿戴装备
                EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.infoId);
                bool canUse = true;
                // Each of the four checks compares one equipment requirement with the hero's
                // current attribute. All four must pass before the item can be equipped directly.
                bool isPowerEnough = equipInfo.powerNed <= MiracleHero.Instance.OnLineHeroRole.stre;
                bool isQuickEnough = equipInfo.aligNed <= MiracleHero.Instance.OnLineHeroRole.agile;
                bool isSmartEnough = equipInfo.intelNed <= MiracleHero.Instance.OnLineHeroRole.inte;
                bool isHealthEnough = equipInfo.physNed <= MiracleHero.Instance.OnLineHeroRole.phys;
                // An empty occupation string allows every occupation. Otherwise it is split on '#'
                // and the hero's occupation number must match one part exactly: with "1#3",
                // occupation 3 passes and occupation 13 does not.
                if (!string.IsNullOrEmpty(equipInfo.occpu))
                {
                    string[] occpus = equipInfo.occpu.Split('#');
                    canUse = Array.IndexOf(occpus, MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) != -1;
                }
                if (canUse)
                {
                    if (isPowerEnough && isQuickEnough && isSmartEnough && isHealthEnough)
                    {
                        //属性点满足
                        if (!MiracleTransformerMessage.Instance.CanUseUIInTransformation()) return;
						// If CanUseUIInTransformation refuses, the method has already returned
						// with the entry still queued. A worn piece with a higher score in the
						// target slot makes the new one pointless, so the new one is dropped
						// instead of equipped.
						MiracleItemInfo bodyInfo = null;
						if(HasEquipOnSamePosion(item,out bodyInfo)
						&& item.score < bodyInfo.score)
						{
							//如果身上穿有相同位置的装备，并且背包里那件战力低，就不显示
							DebugUtil.Log("同位置有道具&&并且当前装备好    不用穿");
							RemoveHaveUseItems();
							break;
						}
						
                        // The equip request carries the occupation, the bag slot and the body slot
                        // from CalculateEquipPos. The queue is not changed here.
                        CmdItemEquip cmdEquip = new CmdItemEquip();
                        cmdEquip.occ=(uint)MiracleHero.Instance.OnLineHeroRole.occupation;
                        cmdEquip.bagPos = item.pos;
                        cmdEquip.bodyPos = (uint)CalculateEquipPos(MiracleHero.Instance.OnLineHeroRole.occupation, equipInfo.position);
                        byte[] btPlan = Message<ItemEquipMessage>.Instance.GetData<CmdItemEquip>(cmdEquip);
                        NetClient.Instance.SendData(btPlan, true);
                        DebugUtil.Log("confirm equip item id " + item.infoId + " bagPos " + cmdEquip.bagPos + " bodypos " + cmdEquip.bodyPos);
                        break;

                    }
                }
                else
                {
                    // With the wrong occupation the hero cannot wear the item, so the entry is
                    // dropped.
                    RemoveHaveUseItems();
                    break;
                }
                //提示当前对应属性需要的点数
                string m_tipsMsg = string.Empty;

                // Reached only when the occupation fits but at least one attribute falls short.
                // Parallel lists collect the attribute name text and the missing amount for each
                // short attribute, in the order stre, agile, inte, phys, and their total is summed
                // for the message.
                List<string> names = new List<string>();
                List<uint> m_NeedPointList = new List<uint>();
                uint m_AllNeedPointCountForEquip = 0;
                // The four fields are reset so that an attribute that is already enough sends 0 in
                // AddPointToWearEquip, rather than a shortfall left over from an earlier attempt.
                m_NeedPoint1 = 0;
                m_NeedPoint2 = 0;
                m_NeedPoint3 = 0;
                m_NeedPoint4 = 0;
                if (!isPowerEnough)
                {
                    names.Add(MiracleLanguageManager.Instance.GetSurfaceText(139));
                    // This runs only when the requirement exceeds the hero's value, so the
                    // unsigned difference is positive: a requirement of 50 against 42 gives 8.
                    m_NeedPoint1 = (uint)equipInfo.powerNed - MiracleHero.Instance.OnLineHeroRole.stre;
                    m_NeedPointList.Add(m_NeedPoint1);
                    m_AllNeedPointCountForEquip += m_NeedPoint1;
                }
                if (!isQuickEnough)
                {
                    names.Add(MiracleLanguageManager.Instance.GetSurfaceText(140));
                    m_NeedPoint2 = (uint)equipInfo.aligNed - MiracleHero.Instance.OnLineHeroRole.agile;
                    m_NeedPointList.Add(m_NeedPoint2);
                    m_AllNeedPointCountForEquip += m_NeedPoint2;
                }
                if (!isSmartEnough)
                {
                    names.Add(MiracleLanguageManager.Instance.GetSurfaceText(142));
                    m_NeedPoint3 = (uint)equipInfo.intelNed - MiracleHero.Instance.OnLineHeroRole.inte;
                    m_NeedPointList.Add(m_NeedPoint3);
                    m_AllNeedPointCountForEquip += m_NeedPoint3;
                }
                if (!isHealthEnough)
                {
                    names.Add(MiracleLanguageManager.Instance.GetSurfaceText(141));
                    m_NeedPoint4 = (uint)equipInfo.physNed - MiracleHero.Instance.OnLineHeroRole.phys;
                    m_NeedPointList.Add(m_NeedPoint4);
                    m_AllNeedPointCountForEquip += m_NeedPoint4;
                }
                //剩余属性点数
                int NeedPointTextID = 5887 - names.Count;

                uint hasPointToUse = 0;
                // Points left after covering the shortfall, or 0 when the hero has too few. For
                // example, 10 free points and needs of 3 and 4 leave 3.
                if (MiracleHero.Instance.OnLineHeroRole.point >= m_AllNeedPointCountForEquip)
                {
                    hasPointToUse = MiracleHero.Instance.OnLineHeroRole.point - m_AllNeedPointCountForEquip;
                }

                // Each case passes one "amount + name" string per short attribute, followed by the
                // total and the remainder.
                switch (names.Count)
                {
                    case 1:
                        m_tipsMsg = MiracleLanguageManager.Instance.GetText(NeedPointTextID, m_NeedPointList[0] + names[0], m_AllNeedPointCountForEquip, hasPointToUse);
                        break;
                    case 2:
                        m_tipsMsg = MiracleLanguageManager.Instance.GetText(NeedPointTextID, m_NeedPointList[0] + names[0], m_NeedPointList[1] + names[1], m_AllNeedPointCountForEquip, hasPointToUse);
                        break;
                    case 3:
                        m_tipsMsg = MiracleLanguageManager.Instance.GetText(NeedPointTextID, m_NeedPointList[0] + names[0], m_NeedPointList[1] + names[1], m_NeedPointList[2] + names[2], m_AllNeedPointCountForEquip, hasPointToUse);
                        break;
                    default:
                        break;
                }

                // Confirming the box calls AddPointToWearEquip, which spends the shortfall and,
                // once the server replies, retries UseObj. The entry stays queued in the meantime.
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox box) =>
                {
                    box.ShowBox(m_tipsMsg, AddPointToWearEquip);
                });
                break;
            case (int)MiracleEnumType.ItemTypeEnum.PRACTICE_LIFE_SKILL_BOOK:
                {
                    // Only these three use types are used from the tip. Any other type returns and
                    // keeps the entry queued.
                    if (itemInfo.useType != (int)MiracleEnumType.ItemUse_TypeEnum.CLOUD_MOUNT
                        && itemInfo.useType != (int)MiracleEnumType.ItemUse_TypeEnum.NORMAL
                        && itemInfo.useType != (int)MiracleEnumType.ItemUse_TypeEnum.FLY_SWORD)
                    {
                        return;
                    }


                    UseItem(item.pos, item.itemId, 1);
                    break;
                }
            case (int)MiracleEnumType.ItemTypeEnum.NATURAL_DRUG:
                {

                    bool needTipforFight = false;
                    bool needTipforMp = false;
                    int needTipItemInfoId = -1;
                    // For this use type the Horse function must be pushed, and the hero must have
                    // fewer than 10 pets. At 10 or more, one unit of the front entry is consumed
                    // through RemoveNewItemInfo and nothing is used.
                    if (itemInfo.useType == (int)MiracleEnumType.ItemUse_TypeEnum.FLAGE_AND_MANULE)
                    {
                        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
                        {
                            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5091));
                            return;
                        }
                        if (MiracleHero.Instance.OnLineHeroRole.petList.Count >= 10)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90002203));
                            RemoveNewItemInfo(ItemsGridList[0], 1);
                            return;
                        }
                    }
                    else if (itemInfo.useType == (int)MiracleEnumType.ItemUse_TypeEnum.GHOST)
                    {
                        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
                        {
                            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5091));
                            return;
                        }
                    }
                    else if (itemInfo.itemId == (int)MiracleEnumType.ConstItemID.RecoveryHpItemID && MiracleHero.Instance.OnLineHeroRole.curHpPool >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)MiracleEnumType.constDataEnum.PERSON_MAX_HP).constdata))
                    {
                        // The recovery item is refused when the current pool is already at or
                        // above the maximum parsed from the constant table. The error tip is shown
                        // here.
                        needTipforFight = true;
                        needTipItemInfoId = (int)MiracleEnumType.ConstItemID.RecoveryHpItemID;
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90002405));

                    }
                    else if (itemInfo.itemId == (int)MiracleEnumType.ConstItemID.RecoveryMpItemID && MiracleHero.Instance.OnLineHeroRole.curMpPool >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)MiracleEnumType.constDataEnum.PERSON_MAX_MANNA).constdata))
                    {
                        needTipforMp = true;
                        needTipItemInfoId = (int)MiracleEnumType.ConstItemID.RecoveryMpItemID;
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90002406));
                    }

                    // A refused recovery item removes the queued entries of every backpack stack
                    // with that info ID, so the same item is not offered again. Otherwise one unit
                    // is used.
                    if (needTipforFight || needTipforMp)
                    {
                        //要提示相同加血药回满加满蓝药 全部移除
                        RemoveAllItemsByID(needTipItemInfoId);
                    }
                    else
                    {
                        UseItem(item.pos, item.itemId, 1);
                    }
                    break;
                }

            case (int)MiracleEnumType.ItemTypeEnum.TIME_REDUCED_ITEM:
                // All queued entries of this item are removed before the map check, so they are
                // gone even when the map refuses its use.
                RemoveAllItemsByID(itemInfo.itemId);
                MapInfo mapinfo = InfoMgr<MapInfo>.Instance.GetInfo(MiracleHero.Instance.OnLineHeroRole.mapId);
                // A map that is not static blocks use with an error tip. An unknown map ID gives
                // null and use is allowed.
                if (mapinfo != null && !mapinfo.isStatic)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5100));
                    return;
                }
                // One use type sends a use request for the bag slot, the other goes through the
                // Pandora control manager, and any other use type does nothing.
                if (itemInfo.useType == (int)MiracleEnumType.ItemUse_TypeEnum.SUB_TIME_OF_PANDORAS_CHEST)
                {
                    CmdPandoraNormalUseReq cmdUseBox = new CmdPandoraNormalUseReq();
                    cmdUseBox.bagPos = item.pos;

                    byte[] bt = Message<PandoraMessage>.Instance.GetData<CmdPandoraNormalUseReq>(cmdUseBox);
                    NetClient.Instance.SendData(bt, true);
                }
                else if (itemInfo.useType == (int)MiracleEnumType.ItemUse_TypeEnum.SPECIFY_SUCESSFUlLY)
                {
                    MiraclePandoraControlManager.Instance.SpecialSuc(item.pos);
                }

                break;
            case (int)MiracleEnumType.ItemTypeEnum.ITEM_BECOME_CAT:
                UseItem(item.pos, item.itemId, 1);
                break;
            case (int)MiracleEnumType.ItemTypeEnum.ACTIVITY_CHARM_DRESS:
                // useParamStr is parsed in UseItemActivityCharmDress, not here.
                UseItemActivityCharmDress(item.pos, item.itemId, itemInfo.useParamStr);//卷轴幻形道具

                break;
        }
    }
    /// <summary>
    /// Shortfalls computed in UseObj for stre, agile, inte and phys. AddPointToWearEquip sends them
    /// as stre, dext, inte and cons, and AllocPointMsg adds them to the local hero.
    /// </summary>
    private uint m_NeedPoint1;
    private uint m_NeedPoint2;
    private uint m_NeedPoint3;
    private uint m_NeedPoint4;
    /// <summary>
    /// Marks that the next attribute allocation notification answers this panel's own request.
    /// </summary>
    private bool m_IsAddPointToWearEquip = false;
    /// <summary>
    /// Sends the stored shortfalls as one allocation request and raises the flag, so that
    /// AllocPointMsg retries the equip when the notification arrives.
    /// </summary>
    public void AddPointToWearEquip()
    {
        DebugUtil.Log("AddPointToWearEquip " + m_NeedPoint1 + " = " + m_NeedPoint2 + " = " + m_NeedPoint3 + " = " + m_NeedPoint4);
        m_IsAddPointToWearEquip = true;
        CmdAttrAllocPointReq cmdReq = new CmdAttrAllocPointReq();
        cmdReq.stre = m_NeedPoint1;
        cmdReq.dext = m_NeedPoint2;
        cmdReq.inte = m_NeedPoint3;
        cmdReq.cons = m_NeedPoint4;

        byte[] btPlan = Message<AttrAllocPointMessage>.Instance.GetData<CmdAttrAllocPointReq>(cmdReq);
        NetClient.Instance.SendData(btPlan, true);
    }
    /// <summary>
    /// The allocation notification is handled only while the panel is enabled. If one arrives while
    /// it is hidden, the flag stays set until the next notification received while enabled.
    /// </summary>
    public void OnEnable()
    {
        EventDispatcher.Instance.AddEventListener((int)ProtoTypeEnum.ATTR_ALLOC_NTF, AllocPointMsg);

    }
    public void OnDisable()
    {
        EventDispatcher.Instance.RemoveEventListener((int)ProtoTypeEnum.ATTR_ALLOC_NTF, AllocPointMsg);
    }
    /// <summary>
    /// Deserializes the notification on every call but acts on it only after AddPointToWearEquip.
    /// It clears the flag first, shows and adds each non-zero shortfall to the local hero
    /// attributes, and takes the free point total from the message when present. It then runs
    /// UseObj again on the same front entry.
    /// </summary>
    public void AllocPointMsg(NetMsg msg)
    {


        CmdAttrPointNtf cmdNTF;
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            cmdNTF = ProtoBuf.Serializer.Deserialize<CmdAttrPointNtf>(stream);

            if (m_IsAddPointToWearEquip)
            {
                m_IsAddPointToWearEquip = false;


                if (m_NeedPoint1 > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5058, m_NeedPoint1), false, false);

                    MiracleHero.Instance.OnLineHeroRole.stre += m_NeedPoint1;
                }
                if (m_NeedPoint2 > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5062, m_NeedPoint2), false, false);

                    MiracleHero.Instance.OnLineHeroRole.agile += m_NeedPoint2;
                }
                if (m_NeedPoint3 > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5064, m_NeedPoint3), false, false);

                    MiracleHero.Instance.OnLineHeroRole.inte += m_NeedPoint3;
                }

                if (m_NeedPoint4 > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5063, m_NeedPoint4), false, false);
                    MiracleHero.Instance.OnLineHeroRole.phys += m_NeedPoint4;
                }
                // pointSpecified is protobuf-net's presence flag for an optional field; when the
                // field is absent the local point total is left unchanged.
                if (cmdNTF.pointSpecified)
                {
                    MiracleHero.Instance.OnLineHeroRole.point = cmdNTF.point;
                }

                // The retry uses the attributes raised locally, so the four checks in UseObj pass
                // unless the front entry has changed in the meantime.
                UseObj(null);
            }
        }
    }
    /// <summary>
    /// Reads the first '#'-separated field of useParam as a fashion table ID; Convert.ToInt32
    /// throws on a non-numeric field. The activation request is skipped with an error tip when the
    /// hero already owns that fashion with an expireTime of 0. An owned copy with a non-zero
    /// expireTime does not block activation.
    /// </summary>
    public void UseItemActivityCharmDress(uint pos, ulong itemId, string useParam)
    {
        string[] useParamStrs = useParam.Split('#');
        int id = Convert.ToInt32(useParamStrs[0]);

        //检测是不是已经被激活
        int fashionID = InfoMgr<FashionDress>.Instance.GetInfo(id).faionDressId;
        FashionItem item = MiracleHero.Instance.OnLineHeroRole.fashionItems.Find(item1 => item1.fashionid == fashionID && item1.expireTime == 0);
        if (item != null)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(560000007));
            return;
        }

        CmdFashionActiveReq req = new CmdFashionActiveReq();
        req.id = (uint)id;

        byte[] btPlan = BaseMessage.Instance.GetData<CmdFashionActiveReq>(req, 9200);
        NetClient.Instance.SendData(btPlan, true);
    }

    /// <summary>
    /// Looks up the info ID by bag slot and sends a use request for one unit. An empty slot leaves
    /// the info ID at 0, which takes the plain path. For the two special info IDs, the request is
    /// sent directly once "UIUseLevelBreakThrough" is in twiceTipsHashSet. Otherwise it is sent
    /// only after the player confirms a box that is given that same key.
    /// </summary>
    public void UseItem(uint pos, ulong itemId, uint count)
    {
        uint itempos = 0;
        int itemInfoId = 0;
        itempos = pos;
        if (MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(pos))
        {
            MiracleItemInfo backMiracleItemInfo = MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic[pos];
            itemInfoId = backMiracleItemInfo.infoId;
        }
        if (itemInfoId == 1601 || itemInfoId == 1602)
        {
            if (MiracleData.Instance.twiceTipsHashSet.Contains("UIUseLevelBreakThrough"))
            {
                CmdItemUseReq cmdUse = new CmdItemUseReq();
                cmdUse.pos = itempos;
                cmdUse.itemId = itemId;
                cmdUse.count = 1;
                byte[] btuse = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(cmdUse);
                NetClient.Instance.SendData(btuse, true);
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox box) =>
                {
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoId);
                    if (info != null)
                    {
                        string msg = MiracleLanguageManager.Instance.GetText(6782, MiracleLanguageManager.Instance.GetText(info.nameID));
                        box.ShowBox(msg, () =>
                        { 
                            CmdItemUseReq cmdUse = new CmdItemUseReq();
                            cmdUse.pos = itempos;
                            cmdUse.itemId = itemId;
                            cmdUse.count = 1;
                            byte[] btuse = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(cmdUse);
                            NetClient.Instance.SendData(btuse, true);
                        }, null, true, "UIUseLevelBreakThrough");//境界飞升材料
                    }
                });
            }
        }
        else
        {
            CmdItemUseReq cmdUse = new CmdItemUseReq();
            cmdUse.pos = itempos;
            cmdUse.itemId = itemId;
            cmdUse.count = 1;
            byte[] btuse = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(cmdUse);
            NetClient.Instance.SendData(btuse, true);
        }
    }

    /// <summary>
    /// 得到可以替换的道具（装备）
    /// </summary>
    /// <param name="itemInfo"></param>
    /// <param name="bodyItem"></param>
    /// <returns></returns>
    public bool HasEquipOnSamePosion(MiracleItemInfo itemInfo, out MiracleItemInfo bodyItem)
    {
        EquipBaseInfo bodyEquipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
        // Armor is the fallback for any position not listed in the switch.
        BodyPosition pos = BodyPosition.BodyPosition_Armor;

        Dictionary<uint, MiracleItemInfo> equipsByOcc = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)MiracleHero.Instance.OnLineHeroRole.occupation);
        switch ((EquipPos)bodyEquipInfo.position)
        {
            case EquipPos.EquipPos_HandLeft://左手

                pos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight://右手
                pos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_HandDouble://双手
                pos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head://头
                pos = BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor://胸
                pos = BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg://腿
                pos = BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets://手
                pos = BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot://足
                pos = BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck://项链
                pos = BodyPosition.BodyPosition_Neck;
                break;
            case EquipPos.EquipPos_Ring://戒指
                // For rings an empty right slot is taken first, then an empty left one. With both
                // worn, right is chosen only when its colour is not above the left one's and its
                // score is lower. Right colour 3 score 100 against left colour 4 score 200 picks
                // right; right colour 5 score 100 against the same left picks left.
                if (!equipsByOcc.ContainsKey((uint)BodyPosition.BodyPosition_RingRight))
                {
                    pos = BodyPosition.BodyPosition_RingRight;
                }
                else if (!equipsByOcc.ContainsKey((uint)BodyPosition.BodyPosition_RingLeft))
                {
                    pos = BodyPosition.BodyPosition_RingLeft;
                }
                else
                {
                    MiracleItemInfo bodyItemR = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)MiracleHero.Instance.OnLineHeroRole.occupation)[(uint)BodyPosition.BodyPosition_RingRight];
                    ItemInfo rightSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemR.infoId);
                    MiracleItemInfo bodyItemL = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)MiracleHero.Instance.OnLineHeroRole.occupation)[(uint)BodyPosition.BodyPosition_RingLeft];
                    ItemInfo leftSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemL.infoId);
                    if (rightSameItemInfo.color <= leftSameItemInfo.color && bodyItemR.score < bodyItemL.score)
                    {
                        pos = BodyPosition.BodyPosition_RingRight;
                    }
                    else
                    {
                        pos = BodyPosition.BodyPosition_RingLeft;
                    }
                }
                break;
            case EquipPos.EquipPos_HandAll://双手其中一个
                // The same right-first rule as for rings, applied to the two weapon slots.
                if (!equipsByOcc.ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    pos = BodyPosition.BodyPosition_WeaponRight;
                }
                else if (!equipsByOcc.ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft))
                {
                    pos = BodyPosition.BodyPosition_WeaponLeft;
                }
                else
                {
                    MiracleItemInfo bodyItemR = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)MiracleHero.Instance.OnLineHeroRole.occupation)[(uint)BodyPosition.BodyPosition_WeaponRight];
                    ItemInfo rightSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemR.infoId);
                    MiracleItemInfo bodyItemL = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)MiracleHero.Instance.OnLineHeroRole.occupation)[(uint)BodyPosition.BodyPosition_WeaponLeft];
                    ItemInfo leftSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemL.infoId);
                    if (rightSameItemInfo.color <= leftSameItemInfo.color && bodyItemR.score < bodyItemL.score)
                    {
                        pos = BodyPosition.BodyPosition_WeaponRight;
                    }
                    else
                    {
                        pos = BodyPosition.BodyPosition_WeaponLeft;
                    }
                }
                break;
            case EquipPos.EquipPos_HandLeftToRight://整骨列左
                pos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRightToLeft://整骨列右
                pos = BodyPosition.BodyPosition_WeaponRight;
                break;
        }
        if (equipsByOcc.ContainsKey((uint)pos))
        {
            bodyItem = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)MiracleHero.Instance.OnLineHeroRole.occupation)[(uint)pos];
            return true;
        }
        else
        {
            bodyItem = null;
            return false;
        }
    }

    /// <summary>
    /// Maps the equipment table's position to the body slot sent in CmdItemEquip for the given
    /// occupation, using the same rules as HasEquipOnSamePosion. Ring and either-hand items depend
    /// on which slots that occupation already fills.
    /// </summary>
    public BodyPosition CalculateEquipPos(int occp, int pos)
    {
        //数据库的EquipPos 跟协议里定义的部位对不上，在此关联一下
        BodyPosition bodypos = BodyPosition.BodyPosition_Armor;
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_HandLeft://左手

                bodypos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight://右手
                bodypos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_HandDouble://双手
                bodypos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head://头
                bodypos = BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor://胸
                bodypos = BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg://腿
                bodypos = BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets://手
                bodypos = BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot://足
                bodypos = BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck://项链
                bodypos = BodyPosition.BodyPosition_Neck;
                break;
            case EquipPos.EquipPos_Ring://戒指
                if (!MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingRight))
                {
                    bodypos = BodyPosition.BodyPosition_RingRight;
                }
                else if (!MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingLeft))
                {
                    bodypos = BodyPosition.BodyPosition_RingLeft;
                }
                else
                {
                    MiracleItemInfo bodyItemR = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_RingRight];
                    ItemInfo rightSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemR.infoId);
                    MiracleItemInfo bodyItemL = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_RingLeft];
                    ItemInfo leftSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemL.infoId);
                    if (rightSameItemInfo.color <= leftSameItemInfo.color && bodyItemR.score < bodyItemL.score)
                    {
                        bodypos = BodyPosition.BodyPosition_RingRight;
                    }
                    else
                    {
                        bodypos = BodyPosition.BodyPosition_RingLeft;
                    }
                }
                break;
            case EquipPos.EquipPos_HandAll://双手其中一个
                if (!MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    bodypos = BodyPosition.BodyPosition_WeaponRight;
                }
                else if (!MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft))
                {
                    bodypos = BodyPosition.BodyPosition_WeaponLeft;
                }
                else
                {
                    MiracleItemInfo bodyItemR = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponRight];
                    ItemInfo rightSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemR.infoId);
                    MiracleItemInfo bodyItemL = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponLeft];
                    ItemInfo leftSameItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItemL.infoId);
                    if (rightSameItemInfo.color <= leftSameItemInfo.color && bodyItemR.score < bodyItemL.score)
                    {
                        bodypos = BodyPosition.BodyPosition_WeaponRight;
                    }
                    else
                    {
                        bodypos = BodyPosition.BodyPosition_WeaponLeft;
                    }
                }
                break;
            case EquipPos.EquipPos_HandLeftToRight://整骨列左
                bodypos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRightToLeft://整骨列右
                bodypos = BodyPosition.BodyPosition_WeaponRight;
                break;
        }
        return bodypos;
    }

    /// <summary>
    /// Runs 30 seconds after the last OpenTips. isclose is false here, so during a guide step the
    /// lists are emptied but the panel stays visible.
    /// </summary>
    private void AutoClear()
    {
        ClearData();
    }

    /// <summary>
    /// Stops the pending timer and empties both lists. The panel is then hidden, except when a
    /// guide step is active and isclose is false.
    /// </summary>
    public void ClearData(bool isclose = false)
    {
        if (IsInvoking("AutoClear"))
        {
            CancelInvoke("AutoClear");
        }
        if (ItemsGridList.Count != 0)
        {
            ItemsGridList.Clear();
        }
        if (ItemsCountList.Count != 0)
        {
            ItemsCountList.Clear();
        }
        if (MiracleNewGuidelManerger.Instance.IsInStep() && !isclose)
        {
            return;
        }
        gameObject.SetActive(false);

    }

    /// <summary>
    /// 等级提升以后，刷新装备穿戴信息
    /// </summary>
    public void LvUpChangeEquipState()
    {
        bool isUpLv = false;
        string[] lvSum = InfoMgr<ConstData>.Instance.GetInfo((int)MiracleEnumType.constDataEnum.LevelWearEquip).constdata.Split('|');
        for (int i = 0; i < lvSum.Length; i++)
        {
            string[] str = lvSum[i].Split('&');
            if (MiracleHero.Instance.OnLineHeroRole.level < uint.Parse(str[0]) && i > 0)
            {
                isUpLv = MiracleHero.Instance.OnLineHeroRole.level % uint.Parse(lvSum[i - 1].Split('&')[1]) == 0;
                break;
            }
        }
        if (isUpLv)//是否升到相应的等级
        {
            foreach (var item in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
                if (info.type == (int)MiracleEnumType.ItemTypeEnum.EQUIPMENT)
                {
                    MiracleGlobal.Instance.ShowNewItemUseTips(item, 1);
                }
            }
        }
    }
    /// <summary>
    /// Each frame while the Pandora special search is on, moving more than 5 units from its target
    /// drops every queued entry of the compass item. RemoveAllItemsByID then closes the panel or
    /// re-shows the front entry, and does so again on every such frame.
    /// </summary>
    public void Update()
    {
        if (MiracleGameManager.Instance.m_player != null && MiraclePandoraControlManager.Instance.PnadoraSpecialStartFind)
        {
            if (Vector3.Distance(MiracleGameManager.Instance.m_player.transform.position, MiraclePandoraControlManager.Instance.TargetPos) > 5)
            {
                RemoveAllItemsByID((int)MiracleEnumType.ConstItemID.ItemRecoverCompassID);
            }
        }
    }
}
