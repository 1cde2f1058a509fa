/*
 * Runs a panel that advances an angle equipment item into its step-up form. Init caches the UI
 * nodes once. UpdateItemList fills a grid with bag items and items from GetBodyEquipByOcc whose
 * angle row has a nonzero stepUpId, and picking one stores it in selectItem. UpdateItemDataInfo
 * then draws the chosen item, its step-up result and the material frame for item 114, and sets the
 * needItem and isEnoughPower flags that OnClickConfirmOperate checks. Confirming locks input
 * through streManager.canOperate, plays a particle and sends the advance request two seconds
 * later; RefineSuc unlocks input and clears the selection.
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects to sit two levels below a MiracleUIEquipItemStrengthManager, which Init fetches through
/// transform.parent.parent and whose canOperate flag gates GetSelectData and the click handlers
/// that do work.
/// </summary>
public class MiracleUIEquipAngleStreAdvance : MonoBehaviour
{
	public MiracleUIEquipAngleStreAdvance()
	{
	}

	/// <summary>
	/// The hasInit guard lets ShowMenu call this on every open. All child lookups use fixed paths,
	/// so if a node is renamed in the prefab, Find returns null and the following .gameObject or
	/// GetComponent throws.
	/// </summary>
	public void Init()
	{
		if (this.hasInit)
		{
			return;
		}
		Transform trans = base.transform;
		this.itemTransParent = trans.Find("ItemList/Grid").gameObject.GetComponent<UIGrid>();
		this.newEquipObj = trans.Find("NewEquipFrame").gameObject;
		this.markCdObj = trans.Find("NewEquipFrame/TimeLock").gameObject;
		this.occCantTips = trans.FindChild("NewEquipFrame/UI_Quality/Tips02").gameObject;
		this.powerCantTips = trans.FindChild("NewEquipFrame/UI_Quality/Tips01").gameObject;
		this.newItemBgSpr = trans.Find("NewEquipFrame/UI_Quality").GetComponent<UISprite>();
		this.newItemIconSpr = trans.Find("NewEquipFrame/EquiplIcon").GetComponent<UISprite>();
		// The step-up icon and the three material icons share OnClickShowItemDetial, which tells
		// them apart by the name of the clicked icon's parent.
		UIEventListener.Get(this.newItemIconSpr.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickShowItemDetial);
		this.itemIconSpr = new UISprite[3];
		this.itemColorSpr = new UISprite[3];
		this.itemMarcketCdSpr = new UISprite[3];
		this.itemBindSpr = new UISprite[3];
		// Index i maps to MaterialFrame01..03. Slot 0 shows the selected item and slot 1 shows
		// item 114, while UpdateItemDataInfo hides slot 2 on every call.
		for (int i = 0; i < 3; i++)
		{
			this.itemIconSpr[i] = trans.Find("MaterialFrame0" + (i + 1) + "/MaterialIcon").GetComponent<UISprite>();
			this.itemColorSpr[i] = trans.Find("MaterialFrame0" + (i + 1) + "/UI_Quality").GetComponent<UISprite>();
			this.itemMarcketCdSpr[i] = trans.Find("MaterialFrame0" + (i + 1) + "/TimeLock").GetComponent<UISprite>();
			// The lock and bind nodes are activated once here. After that, ControlSprShow toggles
			// their sprite's enabled flag instead of the GameObject.
			this.itemMarcketCdSpr[i].gameObject.SetActive(true);
			this.itemBindSpr[i] = trans.Find("MaterialFrame0" + (i + 1) + "/UI_BindingMark").GetComponent<UISprite>();
			this.itemBindSpr[i].gameObject.SetActive(true);
			UIEventListener.Get(this.itemIconSpr[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickShowItemDetial);
		}
		// Only MaterialFrame02 has a count label, matching the single consumable shown in slot 1.
		this.needItemCountLab = trans.Find("MaterialFrame02/ItemCount").GetComponent<UILabel>();
		// m_starsStr3 belongs to the step-up preview, while m_starsStr, m_starsStr1 and
		// m_starsStr2 follow material frames 01, 02 and 03.
		this.m_starsStr3 = new GameObject[3];
		this.m_starsStr3[0] = trans.Find("NewEquipFrame/Star/Star01").gameObject;
		this.m_starsStr3[1] = trans.Find("NewEquipFrame/Star/Star02").gameObject;
		this.m_starsStr3[2] = trans.Find("NewEquipFrame/Star/Star03").gameObject;
		this.m_starsStr = new GameObject[3];
		this.m_starsStr[0] = trans.Find("MaterialFrame01/Star/Star01").gameObject;
		this.m_starsStr[1] = trans.Find("MaterialFrame01/Star/Star02").gameObject;
		this.m_starsStr[2] = trans.Find("MaterialFrame01/Star/Star03").gameObject;
		this.m_starsStr1 = new GameObject[3];
		this.m_starsStr1[0] = trans.Find("MaterialFrame02/Star/Star01").gameObject;
		this.m_starsStr1[1] = trans.Find("MaterialFrame02/Star/Star02").gameObject;
		this.m_starsStr1[2] = trans.Find("MaterialFrame02/Star/Star03").gameObject;
		this.m_starsStr2 = new GameObject[3];
		this.m_starsStr2[0] = trans.Find("MaterialFrame03/Star/Star01").gameObject;
		this.m_starsStr2[1] = trans.Find("MaterialFrame03/Star/Star02").gameObject;
		this.m_starsStr2[2] = trans.Find("MaterialFrame03/Star/Star03").gameObject;
		this.tipsNotSacrificeObj = trans.Find("UnEngoughTipsLab").gameObject;
		this.cancaleSelectObjStr = new GameObject[3];
		for (int j = 0; j < 3; j++)
		{
			// Delete buttons start hidden. UpdateCancleBtn only ever shows the first one, so the
			// other two stay inactive.
			this.cancaleSelectObjStr[j] = trans.Find("MaterialFrame0" + (j + 1) + "/UI_DeleteBtn").gameObject;
			UIEventListener.Get(this.cancaleSelectObjStr[j]).onClick = new UIEventListener.VoidDelegate(this.OnClickCancleSelect);
			this.cancaleSelectObjStr[j].SetActive(false);
		}
		this.confirmAdvanceBtn = trans.Find("UI_Btn01").gameObject;
		UIEventListener.Get(this.confirmAdvanceBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickConfirmOperate);
		this.haveMarkCdTipsObj = trans.Find("NewEquipFrame/Label_Tips02").gameObject;
		this.streManager = base.transform.parent.parent.GetComponent<MiracleUIEquipItemStrengthManager>();
		this.hasInit = true;
	}

	/// <summary>
	/// Turns on the first starNum entries and turns off the rest, touching only objects whose state
	/// differs. With starNum 2 on three stars the result is on, on, off. Zero or a negative value
	/// hides all of them, and a value above Length shows all of them.
	/// </summary>
	public void UpdateStarInfo(GameObject[] stars, int starNum)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			if (i < starNum)
			{
				if (!stars[i].activeSelf)
				{
					stars[i].SetActive(true);
				}
			}
			else if (stars[i].activeSelf)
			{
				stars[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Clears the selection before rebuilding, so each open starts with nothing chosen and the grid
	/// scrolled back by UpdateItemList.
	/// </summary>
	public void ShowMenu()
	{
		this.Init();
		this.selectItem = null;
		this.UpdateItemList();
		this.UpdateItemDataInfo();
	}

	/// <summary>
	/// Writes enabled only when it differs. The GameObject stays active and only the sprite stops
	/// drawing.
	/// </summary>
	public void ControlSprShow(UISprite spr, bool isShow)
	{
		if (isShow != spr.enabled)
		{
			spr.enabled = isShow;
		}
	}

	public void ControlGameObjShow(GameObject go, bool isShow)
	{
		if (go.activeSelf != isShow)
		{
			go.SetActive(isShow);
		}
	}

	public void OnClickHidenTips(GameObject go)
	{
	}

	/// <summary>
	/// Redraws the panel from selectItem. With nothing selected, every slot is blanked and the
	/// preview frame is hidden. Otherwise it reads the item, equip and angle tables for infoId and
	/// the step-up id, fills frames 01 and 02 and the preview, and recomputes needItem and
	/// isEnoughPower.
	/// </summary>
	public void UpdateItemDataInfo()
	{
		this.ControlSprShow(this.itemIconSpr[2], false);
		this.ControlSprShow(this.itemColorSpr[2], false);
		this.ControlSprShow(this.itemMarcketCdSpr[2], false);
		this.ControlSprShow(this.itemBindSpr[2], false);
		this.UpdateStarInfo(this.m_starsStr2, 0);
		if (this.selectItem == null)
		{
			this.ControlSprShow(this.itemIconSpr[0], false);
			this.ControlSprShow(this.itemColorSpr[0], false);
			this.ControlSprShow(this.itemMarcketCdSpr[0], false);
			this.ControlSprShow(this.itemBindSpr[0], false);
			this.UpdateStarInfo(this.m_starsStr, 0);
			this.UpdateStarInfo(this.m_starsStr3, 0);
			// The confirm button stays visible in the empty state; OnClickConfirmOperate does
			// nothing while selectItem is null.
			if (!this.confirmAdvanceBtn.activeSelf)
			{
				this.confirmAdvanceBtn.SetActive(true);
			}
			if (this.newEquipObj.activeSelf)
			{
				this.newEquipObj.SetActive(false);
			}
			this.ControlSprShow(this.itemIconSpr[1], false);
			this.ControlSprShow(this.itemColorSpr[1], false);
			this.ControlSprShow(this.itemMarcketCdSpr[1], false);
			this.ControlSprShow(this.itemBindSpr[1], false);
			this.UpdateStarInfo(this.m_starsStr1, 0);
			this.needItemCountLab.text = string.Empty;
			this.ControlSprShow(this.newItemIconSpr, false);
			this.newItemBgSpr.gameObject.SetActive(false);
		}
		else
		{
			if (!this.newEquipObj.activeSelf)
			{
				this.newEquipObj.SetActive(true);
			}
			this.ControlSprShow(this.itemIconSpr[0], true);
			this.ControlSprShow(this.itemColorSpr[0], true);
			this.ControlSprShow(this.itemBindSpr[0], this.selectItem.isBind);
			// The lock sprite reflects whether MiracleTime reports the item's marketCDEnd as still
			// running.
			this.ControlSprShow(this.itemMarcketCdSpr[0], Singleton<MiracleTime>.Instance.IsHaveMarcketTime(this.selectItem.marketCDEnd));
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(this.selectItem.infoId);
			this.UpdateStarInfo(this.m_starsStr, (int)info.starNum);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity((int)info.color, this.itemColorSpr[0], null);
			this.itemIconSpr[0].spriteName = info.icon;
			EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(this.selectItem.infoId);
			EquipRefineInfo refineInfo = InfoMgr<EquipRefineInfo>.Instance.GetInfo((uint)equipInfo.equplev);
			AngleEquipInfo angleInfo = InfoMgr<AngleEquipInfo>.Instance.GetInfo(this.selectItem.infoId);
			// stepUpId is the id of the item the selection turns into. Its ItemInfo drives the
			// preview's quality frame, stars and icon, and OnClickShowItemDetial reads the same
			// id.
			ItemInfo stepUpItem = InfoMgr<ItemInfo>.Instance.GetInfo((uint)angleInfo.stepUpId);
			this.newItemBgSpr.gameObject.SetActive(true);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity((int)stepUpItem.color, this.newItemBgSpr, null);
			this.UpdateStarInfo(this.m_starsStr3, (int)stepUpItem.starNum);
			this.ControlSprShow(this.newItemIconSpr, true);
			this.newItemIconSpr.spriteName = stepUpItem.icon;
			this.confirmAdvanceBtn.SetActive(!this.upperTop);
			this.powerCantTips.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.UpdateCanEquip(stepUpItem));
			// The occupation warning is hidden when the step-up item matches either the hero's
			// occupation or its occupation group.
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(((int)stepUpItem.itemId)) || Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupationGroup(((int)stepUpItem.itemId)))
			{
				this.occCantTips.SetActive(false);
			}
			else
			{
				this.occCantTips.SetActive(true);
			}
			this.ControlSprShow(this.itemIconSpr[1], true);
			this.ControlSprShow(this.itemColorSpr[1], true);
			this.ControlSprShow(this.itemMarcketCdSpr[1], false);
			this.ControlSprShow(this.itemBindSpr[1], false);
			this.UpdateStarInfo(this.m_starsStr1, 0);
			// The consumable is fixed at item 114. The required count is the first entry of the
			// selected item's strItemCount.
			ItemInfo materialInfo = InfoMgr<ItemInfo>.Instance.GetInfo(114u);
			this.itemIconSpr[1].spriteName = materialInfo.icon;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity((int)materialInfo.color, this.itemColorSpr[1], null);
			int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(114);
			// With 3 owned and 5 required, needItem is true and the label reads 3/5 in red. In
			// that state, confirming opens the need box for item 114 instead of advancing.
			this.needItem = (itemCountByID < angleInfo.strItemCount[0]);
			this.needItemCountLab.color = ((!this.needItem) ? Color.white : Color.red);
			this.needItemCountLab.text = itemCountByID + "/" + angleInfo.strItemCount[0];
			EquipBaseInfo stepUpEquip = InfoMgr<EquipBaseInfo>.Instance.GetInfo((uint)angleInfo.stepUpId);
			// isEnoughPower starts true and is cleared when the hero's level is below the step-up
			// item's useLevel.
			this.isEnoughPower = true;
			if ((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.level < (ulong)((long)((int)stepUpItem.useLevel)))
			{
				this.isEnoughPower = false;
			}
			if (!string.IsNullOrEmpty(stepUpEquip.occpu))
			{
				// A value such as 1#3 splits into 1 and 3. The hero passes only if
				// occupation.ToString() equals one of the entries exactly.
				string[] occupations = stepUpEquip.occpu.Split(new char[]
				{
					'#'
				});
				this.isEnoughPower = (-1 != Array.IndexOf<string>(occupations, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()));
				if (this.isEnoughPower)
				{
					// missingPoints sums the shortfall on each stat whose requirement is nonzero; a
					// requirement of zero is skipped.
					int missingPoints = 0;
					if (stepUpEquip.intelNed != 0 && (ulong)((long)stepUpEquip.intelNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte)
					{
						missingPoints += stepUpEquip.intelNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
						this.isEnoughPower = false;
					}
					if (stepUpEquip.physNed != 0 && (ulong)((long)stepUpEquip.physNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys)
					{
						missingPoints += stepUpEquip.physNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
						this.isEnoughPower = false;
					}
					if (stepUpEquip.powerNed != 0 && (ulong)((long)stepUpEquip.powerNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
					{
						missingPoints += stepUpEquip.powerNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
						this.isEnoughPower = false;
					}
					if (stepUpEquip.aligNed != 0 && (ulong)((long)stepUpEquip.aligNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile)
					{
						missingPoints += stepUpEquip.aligNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
						this.isEnoughPower = false;
					}
					// Shortfalls that unspent points can cover still count as wearable. Needing 20
					// intelligence with 15, plus 10 strength with 8, gives missingPoints = 7, so 7 or more
					// free points pass.
					if (!this.isEnoughPower && (ulong)((long)missingPoints) <= (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.point)
					{
						this.isEnoughPower = true;
					}
				}
			}
			else
			{
				// When occpu is empty, the flag is false, so confirming goes through the message
				// box first.
				DebugUtil.Log("职业不匹配");
				this.isEnoughPower = false;
			}
		}
		// Both refreshes run in either branch, so the lock tip and the delete button follow
		// selectItem after every redraw.
		this.UpdateMarckCdTimeObj();
		this.UpdateCancleBtn();
	}

	/// <summary>
	/// Shows the tip and the preview's lock while the selected item's marketCDEnd is strictly after
	/// the current server time. With no selection, both are hidden.
	/// </summary>
	public void UpdateMarckCdTimeObj()
	{
		bool hasMarketCd = false;
		if (this.selectItem != null && !hasMarketCd)
		{
			hasMarketCd = (this.selectItem.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime);
			DebugUtil.Log("haveMarckCd" + hasMarketCd);
		}
		this.haveMarkCdTipsObj.gameObject.SetActive(hasMarketCd);
		this.markCdObj.SetActive(hasMarketCd);
	}

	/// <summary>
	/// Collects type 1 bag items that their equip row marks as angle equipment and whose angle row
	/// has a stepUpId, sorts them with SotrItemList, and then puts qualifying items from
	/// GetBodyEquipByOcc in front. The grid itself is filled only inside the load callback for
	/// UI_EquipEnhanceStreItem.
	/// </summary>
	public void UpdateItemList()
	{
		List<MiracleItemInfo> upgradableItems = new List<MiracleItemInfo>();
		using (Dictionary<uint, MiracleItemInfo>.ValueCollection.Enumerator enumerator = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				MiracleItemInfo bagItem = enumerator.Current;
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(bagItem.infoId);
				if (info.type == 1u)
				{
					EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bagItem.infoId);
					if (equipInfo.isAngleEquip > 0)
					{
						AngleEquipInfo angleInfo = InfoMgr<AngleEquipInfo>.Instance.GetInfo(bagItem.infoId);
						if (angleInfo.stepUpId > 0u)
						{
							// sortId is copied from the item table onto the bag entry before
							// SotrItemList runs.
							bagItem.sortId = info.sortId;
							upgradableItems.Add(bagItem);
						}
					}
				}
			}
		}
		Singleton<MiracleTradeData>.Instance.SotrItemList(ref upgradableItems);
		Dictionary<uint, MiracleItemInfo> bodyEquipByOcc = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
		using (Dictionary<uint, MiracleItemInfo>.Enumerator enumerator2 = bodyEquipByOcc.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				KeyValuePair<uint, MiracleItemInfo> bodyEntry = enumerator2.Current;
				InfoMgr<ItemInfo>.Instance.GetInfo(bodyEntry.Value.infoId);
				EquipBaseInfo bodyEquipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyEntry.Value.infoId);
				if (bodyEquipInfo.isAngleEquip > 0)
				{
					AngleEquipInfo bodyAngleInfo = InfoMgr<AngleEquipInfo>.Instance.GetInfo(bodyEntry.Value.infoId);
					if (bodyAngleInfo.stepUpId > 0u)
					{
						// Inserting at 0 puts these items ahead of every bag item, in reverse of
						// the dictionary's enumeration order, and they are not sorted.
						upgradableItems.Insert(0, bodyEntry.Value);
					}
				}
			}
		}
		// The empty tip shows only when neither source produced an upgradable item.
		if (upgradableItems.Count == 0)
		{
			if (!this.tipsNotSacrificeObj.activeSelf)
			{
				this.tipsNotSacrificeObj.SetActive(true);
			}
		}
		else if (this.tipsNotSacrificeObj.activeSelf)
		{
			this.tipsNotSacrificeObj.SetActive(false);
		}
		MiracleResourceManager.Instance.LoadUIAssetBundle("UI_EquipEnhanceStreItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			this.itemPre = (GameObject)asset;
			// Existing rows in ItemList are reused by index and reactivated. New rows are
			// instantiated under the grid only when the list is longer than the pool.
			for (int i = 0; i < upgradableItems.Count; i++)
			{
				bool isSelect = false;
				// Rows are matched to the selection by itemId, so the highlight survives the
				// rebuild.
				if (this.selectItem != null && this.selectItem.itemId == upgradableItems[i].itemId)
				{
					isSelect = true;
				}
				if (this.ItemList.Count > i && !this.ItemList[i].gameObject.activeSelf)
				{
					this.ItemList[i].gameObject.SetActive(true);
				}
				if (i < this.ItemList.Count)
				{
					// GetSelectData is handed to every row, new or reused, as its callback.
					this.ItemList[i].InitItem(upgradableItems[i], new Action<MiracleItemInfo>(this.GetSelectData), 2, isSelect);
					this.ItemList[i].gameObject.name = i.ToString();
				}
				else
				{
					GameObject itemObj = MiracleResourceManager.Instance.Instantiate(this.itemPre, "UI_EquipEnhanceStreItem");
					itemObj.transform.parent = this.itemTransParent.transform;
					itemObj.transform.localScale = Vector3.one;
					itemObj.name = i.ToString();
					MiracleUIEquipStreItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipStreItem>(itemObj);
					componentNeed.InitItem(upgradableItems[i], new Action<MiracleItemInfo>(this.GetSelectData), 2, isSelect);
					this.ItemList.Add(componentNeed);
				}
			}
			// Surplus rows are deactivated, not destroyed. With 5 pooled rows and 3 items, rows 3
			// and 4 are hidden and stay available for a later, longer list.
			int surplus = this.ItemList.Count - upgradableItems.Count;
			if (surplus > 0)
			{
				for (int j = upgradableItems.Count; j < upgradableItems.Count + surplus; j++)
				{
					this.ItemList[j].gameObject.SetActive(false);
				}
			}
			// The grid is repositioned and the scroll view reset only when nothing is selected, so
			// picking an item does not move the list.
			if (this.selectItem == null)
			{
				this.itemTransParent.repositionNow = true;
				this.itemTransParent.Reposition();
				this.itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			}
		});
	}

	/// <summary>
	/// If IsCurEquip is true for the item, text 5331 is shown and the selection is left unchanged.
	/// Otherwise the selection changes and the panel redraws, with the list last so its highlight
	/// matches.
	/// </summary>
	public void GetSelectData(MiracleItemInfo select)
	{
		if (!this.streManager.canOperate)
		{
			DebugUtil.Log("特效播放中 不让操作");
			return;
		}
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsCurEquip(select))
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5331, new object[0]), true, false);
		}
		else
		{
			this.selectItem = select;
			this.UpdateCancleBtn();
			this.UpdateItemDataInfo();
			this.UpdateItemList();
		}
	}

	/// <summary>
	/// Any of the delete buttons clears the selection, though only the first is ever shown.
	/// </summary>
	public void OnClickCancleSelect(GameObject go)
	{
		if (!this.streManager.canOperate)
		{
			DebugUtil.Log("特效播放中 不让操作");
			return;
		}
		this.selectItem = null;
		this.UpdateItemDataInfo();
		this.UpdateItemList();
	}

	/// <summary>
	/// The checks run in a fixed order. upperTop shows text 90001704; a missing material opens the
	/// need box for item 114; an unmet requirement opens a confirm box with ShowParticalDelySendMsg
	/// as its action; otherwise the advance starts at once.
	/// </summary>
	public void OnClickConfirmOperate(GameObject go)
	{
		if (!this.streManager.canOperate)
		{
			DebugUtil.Log("特效播放中 不让操作");
			return;
		}
		if (this.selectItem != null)
		{
			if (this.upperTop)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001704, new object[0]), true, false);
			}
			else if (this.needItem)
			{
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(114u);
				Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UISynthesis, delegate
				{
				}, true);
			}
			else if (!this.isEnoughPower)
			{
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UI_MessageBox, Vector3.zero, delegate(MiracleConfirmBox box)
				{
					string confirmText = Singleton<MiracleLanguageManager>.Instance.GetText(6804, new object[0]);
					box.ShowBox(confirmText, new Action(this.ShowParticalDelySendMsg), null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
				});
			}
			else
			{
				this.ShowParticalDelySendMsg();
			}
		}
	}

	/// <summary>
	/// Input is locked before the two-second delay so no handler can change selectItem before
	/// SendMsg reads it. In this class only RefineSuc sets canOperate back to true.
	/// </summary>
	public void ShowParticalDelySendMsg()
	{
		this.streManager.canOperate = false;
		this.CreateParticle();
		// Invoke looks up SendMsg by name, so renaming that method stops the request from being
		// sent.
		this.Invoke("SendMsg", 2f);
	}

	/// <summary>
	/// Builds the request from the selected item's itemId and pos. It relies on selectItem still
	/// being set, which the handlers leave alone while canOperate is false.
	/// </summary>
	public void SendMsg()
	{
		CmdArchangelAdvanceReq cmdArchangelAdvanceReq = new CmdArchangelAdvanceReq();
		cmdArchangelAdvanceReq.itemId = this.selectItem.itemId;
		cmdArchangelAdvanceReq.pos = this.selectItem.pos;
		byte[] data = Message<ArchangelAdvanceReq>.Instance.GetData<CmdArchangelAdvanceReq>(cmdArchangelAdvanceReq);
		NetClient.Instance.SendData(data, true);
	}

	public void UpdateCancleBtn()
	{
		if (this.selectItem == null)
		{
			if (this.cancaleSelectObjStr[0].activeSelf)
			{
				this.cancaleSelectObjStr[0].SetActive(false);
			}
		}
		else if (!this.cancaleSelectObjStr[0].activeSelf)
		{
			this.cancaleSelectObjStr[0].SetActive(true);
		}
	}

	/// <summary>
	/// Undoes the lock set in ShowParticalDelySendMsg, drops the selection and redraws the panel
	/// and the list.
	/// </summary>
	public void RefineSuc()
	{
		this.streManager.canOperate = true;
		this.ClearAllSelect();
		this.UpdateItemDataInfo();
		this.UpdateItemList();
	}

	public void ClearAllSelect()
	{
		this.selectItem = null;
	}

	/// <summary>
	/// Identifies the clicked icon by its parent's name. NewEquipFrame previews the step-up equip;
	/// MaterialFrame01 opens the selected item with an action that clears the selection and closes
	/// the UIItemInfo panel; MaterialFrame02 shows item 114. MaterialFrame03, or any click with
	/// nothing selected, does nothing.
	/// </summary>
	public void OnClickShowItemDetial(GameObject go)
	{
		if (!this.streManager.canOperate)
		{
			return;
		}
		if (this.selectItem != null)
		{
			if (go.transform.parent.name.Equals("NewEquipFrame", StringComparison.Ordinal))
			{
				AngleEquipInfo angleInfo = InfoMgr<AngleEquipInfo>.Instance.GetInfo(this.selectItem.infoId);
				EquipBaseInfo stepUpEquip = InfoMgr<EquipBaseInfo>.Instance.GetInfo((uint)angleInfo.stepUpId);
				if (stepUpEquip != null)
				{
					MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
					miracleItemInfo.Data2ItemData(stepUpEquip);
					// The preview keeps the selected item's suitId only when the step-up equip
					// level is at most const 474. With a const of 10, equplev 12 gives suitId 0
					// and equplev 10 keeps it. int.Parse throws if that const text is not a whole
					// number.
					if ((int)stepUpEquip.equplev > int.Parse(InfoMgr<ConstData>.Instance.GetInfo(474u).constdata))
					{
						miracleItemInfo.suitId = 0u;
					}
					else
					{
						miracleItemInfo.suitId = this.selectItem.suitId;
						DebugUtil.Log("继承进阶前套装id:" + this.selectItem.suitId);
					}
					MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
					{
						m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(miracleItemInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
					});
				}
			}
			else
			{
				MiracleItemInfo item = null;
				if (go.transform.parent.name.Equals("MaterialFrame01", StringComparison.Ordinal))
				{
					item = this.selectItem;
				}
				else if (go.transform.parent.name.Equals("MaterialFrame02", StringComparison.Ordinal))
				{
					MiracleTaskMoveControl.Instance.ShowItemDetial(114, Vector3.zero, true);
					return;
				}
				if (item != null)
				{
					MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.BaseItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
					{
						m_BoxInfo.equipItemBox.ShowEquipItem(item, new Vector3(0f, 30f, 0f), MiracleEnumType.PackBackType.EquipStre, MiracleEnumType.WareHouseType.WareHouseOut, delegate
						{
							this.OnClickCancleSelect(go);
							MiracleUIItemBoxInfo itemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
							if (null != itemBoxInfo)
							{
								itemBoxInfo.Close(null);
								m_BoxInfo.m_Close.SetActive(false);
							}
						});
					});
				}
			}
		}
	}

	/// <summary>
	/// In the load callback, the effect is parented here at a fixed local offset, and it and its
	/// direct children are moved to layer 5, Unity's built-in UI layer. An added
	/// MiracleEffectDestroyTime gets destroyTime 2, the same as the delay before SendMsg. Because
	/// sharedMaterial is changed, every other renderer using the same materials also gets render
	/// queue 3500.
	/// </summary>
	public void CreateParticle()
	{
		MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_hecheng/Fx_UI_hecheng", MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			GameObject prefab = (GameObject)asset;
			if (prefab != null)
			{
				GameObject particle = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				particle.transform.parent = base.transform;
				particle.transform.localScale = Vector3.one;
				particle.transform.localPosition = new Vector3(-77f, -38f, 0f);
				particle.name = "BuildParticle";
				particle.layer = 5;
				for (int i = 0; i < particle.transform.childCount; i++)
				{
					particle.transform.GetChild(i).gameObject.layer = 5;
				}
				Renderer[] renderers = particle.transform.GetComponentsInChildren<Renderer>();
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
				MiracleEffectDestroyTime miracleEffectDestroyTime = particle.AddComponent<MiracleEffectDestroyTime>();
				if (miracleEffectDestroyTime != null)
				{
					miracleEffectDestroyTime.destroyTime = 2f;
				}
			}
		});
	}

	private UIGrid itemTransParent;

	/// <summary>
	/// Row prefab, reassigned on every load callback in UpdateItemList.
	/// </summary>
	private GameObject itemPre;

	private UISprite newItemBgSpr;

	private UISprite newItemIconSpr;

	private GameObject newEquipObj;

	private UILabel needItemCountLab;

	private UISprite[] itemIconSpr;

	private GameObject[] m_starsStr;

	private GameObject[] m_starsStr1;

	private GameObject[] m_starsStr2;

	private GameObject[] m_starsStr3;

	private UISprite[] itemColorSpr;

	private UISprite[] itemMarcketCdSpr;

	private UISprite[] itemBindSpr;

	/// <summary>
	/// The one item being advanced. Null means nothing is chosen, and most redraws branch on it.
	/// </summary>
	private MiracleItemInfo selectItem;

	private GameObject[] cancaleSelectObjStr;

	private bool upperTop;

	/// <summary>
	/// Pool of grid rows. It only grows, and rows beyond the current list are kept inactive.
	/// </summary>
	private List<MiracleUIEquipStreItem> ItemList = new List<MiracleUIEquipStreItem>();

	private GameObject tipsNotSacrificeObj;

	private GameObject confirmAdvanceBtn;

	private GameObject haveMarkCdTipsObj;

	private GameObject markCdObj;

	private GameObject occCantTips;

	private GameObject powerCantTips;

	private MiracleUIEquipItemStrengthManager streManager;

	/// <summary>
	/// Set by UpdateItemDataInfo when the bag holds fewer of item 114 than strItemCount[0].
	/// </summary>
	private bool needItem;

	/// <summary>
	/// False when the step-up equip's level, occupation or stat checks fail; in that case
	/// confirming asks first.
	/// </summary>
	private bool isEnoughPower;

	private bool hasInit;
}
