using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Upgrade panel. It lists upgradable special equipment from bag and body and shows the chosen
/// piece in slot 0. Slot 1 holds material item 114 with an owned/needed count, and NewEquipFrame
/// shows the upgraded result. Confirm plays an effect and sends the request two seconds later.
/// </summary>
public class MiracleUIEquipAngleStreAdvance : MonoBehaviour
{
	public MiracleUIEquipAngleStreAdvance()
	{
	}

	/// <summary>
	/// Runs once; hasInit stops repeat lookups and duplicate listener binding. The paths are fixed
	/// prefab child names, so a missing child throws here.
	/// </summary>
	public void Init()
	{
		if (this.hasInit)
		{
			return;
		}
		Transform transform = base.transform;
		this.itemTransParent = transform.Find("ItemList/Grid").gameObject.GetComponent<UIGrid>();
		this.newEquipObj = transform.Find("NewEquipFrame").gameObject;
		this.markCdObj = transform.Find("NewEquipFrame/TimeLock").gameObject;
		this.occCantTips = transform.FindChild("NewEquipFrame/UI_Quality/Tips02").gameObject;
		this.powerCantTips = transform.FindChild("NewEquipFrame/UI_Quality/Tips01").gameObject;
		this.newItemBgSpr = transform.Find("NewEquipFrame/UI_Quality").GetComponent<UISprite>();
		this.newItemIconSpr = transform.Find("NewEquipFrame/EquiplIcon").GetComponent<UISprite>();
		UIEventListener.Get(this.newItemIconSpr.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickShowItemDetial);
		this.itemIconSpr = new UISprite[3];
		this.itemColorSpr = new UISprite[3];
		this.itemMarcketCdSpr = new UISprite[3];
		this.itemBindSpr = new UISprite[3];
		// Material frames are named MaterialFrame01 to MaterialFrame03, so array index i maps to
		// frame i + 1.
		for (int i = 0; i < 3; i++)
		{
			this.itemIconSpr[i] = transform.Find("MaterialFrame0" + (i + 1) + "/MaterialIcon").GetComponent<UISprite>();
			this.itemColorSpr[i] = transform.Find("MaterialFrame0" + (i + 1) + "/UI_Quality").GetComponent<UISprite>();
			this.itemMarcketCdSpr[i] = transform.Find("MaterialFrame0" + (i + 1) + "/TimeLock").GetComponent<UISprite>();
			// Time-lock and bind objects are forced active once. After that their visibility is
			// driven only through the sprite's enabled flag in ControlSprShow.
			this.itemMarcketCdSpr[i].gameObject.SetActive(true);
			this.itemBindSpr[i] = transform.Find("MaterialFrame0" + (i + 1) + "/UI_BindingMark").GetComponent<UISprite>();
			this.itemBindSpr[i].gameObject.SetActive(true);
			UIEventListener.Get(this.itemIconSpr[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickShowItemDetial);
		}
		// The count label belongs to frame 02, which is slot index 1, the material slot.
		this.needItemCountLab = transform.Find("MaterialFrame02/ItemCount").GetComponent<UILabel>();
		this.m_starsStr3 = new GameObject[3];
		this.m_starsStr3[0] = transform.Find("NewEquipFrame/Star/Star01").gameObject;
		this.m_starsStr3[1] = transform.Find("NewEquipFrame/Star/Star02").gameObject;
		this.m_starsStr3[2] = transform.Find("NewEquipFrame/Star/Star03").gameObject;
		this.m_starsStr = new GameObject[3];
		this.m_starsStr[0] = transform.Find("MaterialFrame01/Star/Star01").gameObject;
		this.m_starsStr[1] = transform.Find("MaterialFrame01/Star/Star02").gameObject;
		this.m_starsStr[2] = transform.Find("MaterialFrame01/Star/Star03").gameObject;
		this.m_starsStr1 = new GameObject[3];
		this.m_starsStr1[0] = transform.Find("MaterialFrame02/Star/Star01").gameObject;
		this.m_starsStr1[1] = transform.Find("MaterialFrame02/Star/Star02").gameObject;
		this.m_starsStr1[2] = transform.Find("MaterialFrame02/Star/Star03").gameObject;
		this.m_starsStr2 = new GameObject[3];
		this.m_starsStr2[0] = transform.Find("MaterialFrame03/Star/Star01").gameObject;
		this.m_starsStr2[1] = transform.Find("MaterialFrame03/Star/Star02").gameObject;
		this.m_starsStr2[2] = transform.Find("MaterialFrame03/Star/Star03").gameObject;
		this.tipsNotSacrificeObj = transform.Find("UnEngoughTipsLab").gameObject;
		// All three delete buttons start hidden and share one handler, but UpdateCancleBtn only
		// ever shows the first.
		this.cancaleSelectObjStr = new GameObject[3];
		for (int j = 0; j < 3; j++)
		{
			this.cancaleSelectObjStr[j] = transform.Find("MaterialFrame0" + (j + 1) + "/UI_DeleteBtn").gameObject;
			UIEventListener.Get(this.cancaleSelectObjStr[j]).onClick = new UIEventListener.VoidDelegate(this.OnClickCancleSelect);
			this.cancaleSelectObjStr[j].SetActive(false);
		}
		this.confirmAdvanceBtn = transform.Find("UI_Btn01").gameObject;
		UIEventListener.Get(this.confirmAdvanceBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickConfirmOperate);
		this.haveMarkCdTipsObj = transform.Find("NewEquipFrame/Label_Tips02").gameObject;
		// Assumes this panel sits exactly two levels under the manager. Its canOperate flag gates
		// every click while the effect plays.
		this.streManager = base.transform.parent.parent.GetComponent<MiracleUIEquipItemStrengthManager>();
		this.hasInit = true;
	}

	/// <summary>
	/// Shows the first starNum entries and hides the rest. Zero or a negative value hides all; a
	/// value above the array length shows all. SetActive is only called when the state differs.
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

	public void ShowMenu()
	{
		this.Init();
		// Clearing the selection first makes the rebuilt list reset its scroll position, since
		// UpdateItemList only repositions when nothing is selected.
		this.selectItem = null;
		this.UpdateItemList();
		this.UpdateItemDataInfo();
	}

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
	/// Redraws every slot from selectItem. Slot 2 is always blanked; the other slots are filled
	/// only when a selection exists.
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
			// The time-lock icon shows while the item's market cooldown has not ended.
			this.ControlSprShow(this.itemMarcketCdSpr[0], Singleton<MiracleTime>.Instance.IsHaveMarcketTime(this.selectItem.marketCDEnd));
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(this.selectItem.infoId);
			this.UpdateStarInfo(this.m_starsStr, (int)info.starNum);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity((int)info.color, this.itemColorSpr[0], null);
			this.itemIconSpr[0].spriteName = info.icon;
			EquipBaseInfo info2 = InfoMgr<EquipBaseInfo>.Instance.GetInfo(this.selectItem.infoId);
			EquipRefineInfo info3 = InfoMgr<EquipRefineInfo>.Instance.GetInfo((uint)info2.equplev);
			AngleEquipInfo info4 = InfoMgr<AngleEquipInfo>.Instance.GetInfo(this.selectItem.infoId);
			// stepUpId is the item id of the upgraded piece. Its ItemInfo drives the result
			// preview and its EquipBaseInfo drives the wear checks below.
			ItemInfo info5 = InfoMgr<ItemInfo>.Instance.GetInfo((uint)info4.stepUpId);
			this.newItemBgSpr.gameObject.SetActive(true);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity((int)info5.color, this.newItemBgSpr, null);
			this.UpdateStarInfo(this.m_starsStr3, (int)info5.starNum);
			this.ControlSprShow(this.newItemIconSpr, true);
			this.newItemIconSpr.spriteName = info5.icon;
			this.confirmAdvanceBtn.SetActive(!this.upperTop);
			this.powerCantTips.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.UpdateCanEquip(info5));
			// The occupation tip hides when the upgraded item fits either the hero's own
			// occupation or its occupation group.
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(((int)info5.itemId)) || Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupationGroup(((int)info5.itemId)))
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
			ItemInfo info6 = InfoMgr<ItemInfo>.Instance.GetInfo(114u);
			this.itemIconSpr[1].spriteName = info6.icon;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity((int)info6.color, this.itemColorSpr[1], null);
			int itemCountByID = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(114);
			// Owning 3 with strItemCount[0] = 5 sets needItem and shows "3/5" in red. Owning 5
			// shows "5/5" in white.
			this.needItem = (itemCountByID < info4.strItemCount[0]);
			this.needItemCountLab.color = ((!this.needItem) ? Color.white : Color.red);
			this.needItemCountLab.text = itemCountByID + "/" + info4.strItemCount[0];
			EquipBaseInfo info7 = InfoMgr<EquipBaseInfo>.Instance.GetInfo((uint)info4.stepUpId);
			this.isEnoughPower = true;
			if ((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.level < (ulong)((long)((int)info5.useLevel)))
			{
				this.isEnoughPower = false;
			}
			// occpu is a '#'-separated list compared as strings with the hero's occupation; "1#3"
			// accepts occupations 1 and 3. An empty list marks the piece as not wearable.
			if (!string.IsNullOrEmpty(info7.occpu))
			{
				string[] array = info7.occpu.Split(new char[]
				{
					'#'
				});
				// The flag is reassigned here from the occupation match alone.
				this.isEnoughPower = (-1 != Array.IndexOf<string>(array, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()));
				if (this.isEnoughPower)
				{
					// num sums the shortfall on each stat whose requirement is nonzero; a
					// requirement of zero is skipped.
					int num = 0;
					if (info7.intelNed != 0 && (ulong)((long)info7.intelNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte)
					{
						num += info7.intelNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
						this.isEnoughPower = false;
					}
					if (info7.physNed != 0 && (ulong)((long)info7.physNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys)
					{
						num += info7.physNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
						this.isEnoughPower = false;
					}
					if (info7.powerNed != 0 && (ulong)((long)info7.powerNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
					{
						num += info7.powerNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
						this.isEnoughPower = false;
					}
					if (info7.aligNed != 0 && (ulong)((long)info7.aligNed) > (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile)
					{
						num += info7.aligNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
						this.isEnoughPower = false;
					}
					// Shortfalls that unspent points can cover still count as wearable. Needing 20
					// intelligence with 15, plus 10 strength with 8, gives num = 7, so 7 or more
					// free points pass.
					if (!this.isEnoughPower && (ulong)((long)num) <= (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.point)
					{
						this.isEnoughPower = true;
					}
				}
			}
			else
			{
				DebugUtil.Log("职业不匹配");
				this.isEnoughPower = false;
			}
		}
		// Runs for both branches so the cooldown tip and delete button follow the current
		// selection.
		this.UpdateMarckCdTimeObj();
		this.UpdateCancleBtn();
	}

	public void UpdateMarckCdTimeObj()
	{
		// With no selection both cooldown indicators hide. Otherwise they show while marketCDEnd
		// is later than the current server time.
		bool flag = false;
		if (this.selectItem != null && !flag)
		{
			flag = (this.selectItem.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime);
			DebugUtil.Log("haveMarckCd" + flag);
		}
		this.haveMarkCdTipsObj.gameObject.SetActive(flag);
		this.markCdObj.SetActive(flag);
	}

	/// <summary>
	/// Bag items qualify when they are type 1, flagged isAngleEquip and have a nonzero stepUpId.
	/// </summary>
	public void UpdateItemList()
	{
		List<MiracleItemInfo> list = new List<MiracleItemInfo>();
		using (Dictionary<uint, MiracleItemInfo>.ValueCollection.Enumerator enumerator = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				MiracleItemInfo current = enumerator.Current;
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(current.infoId);
				if (info.type == 1u)
				{
					EquipBaseInfo info2 = InfoMgr<EquipBaseInfo>.Instance.GetInfo(current.infoId);
					if (info2.isAngleEquip > 0)
					{
						AngleEquipInfo info3 = InfoMgr<AngleEquipInfo>.Instance.GetInfo(current.infoId);
						if (info3.stepUpId > 0u)
						{
							current.sortId = info.sortId;
							list.Add(current);
						}
					}
				}
			}
		}
		// Sorting happens before worn pieces are added. Each worn piece is inserted at index 0, so
		// worn pieces come first, in reverse enumeration order.
		Singleton<MiracleTradeData>.Instance.SotrItemList(ref list);
		Dictionary<uint, MiracleItemInfo> bodyEquipByOcc = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
		using (Dictionary<uint, MiracleItemInfo>.Enumerator enumerator2 = bodyEquipByOcc.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				KeyValuePair<uint, MiracleItemInfo> current2 = enumerator2.Current;
				InfoMgr<ItemInfo>.Instance.GetInfo(current2.Value.infoId);
				EquipBaseInfo info4 = InfoMgr<EquipBaseInfo>.Instance.GetInfo(current2.Value.infoId);
				if (info4.isAngleEquip > 0)
				{
					AngleEquipInfo info5 = InfoMgr<AngleEquipInfo>.Instance.GetInfo(current2.Value.infoId);
					if (info5.stepUpId > 0u)
					{
						list.Insert(0, current2.Value);
					}
				}
			}
		}
		if (list.Count == 0)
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
		// Rows are filled in the load callback from the captured list. Rows are reused by index
		// and instantiated only past the pool's end. Surplus rows are hidden, never destroyed, and
		// every row is named by its index.
		MiracleResourceManager.Instance.LoadUIAssetBundle("UI_EquipEnhanceStreItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			this.itemPre = (GameObject)asset;
			for (int i = 0; i < list.Count; i++)
			{
				bool isSelect = false;
				// The selection is matched by item instance id, so two copies of one piece stay
				// distinct.
				if (this.selectItem != null && this.selectItem.itemId == list[i].itemId)
				{
					isSelect = true;
				}
				if (this.ItemList.Count > i && !this.ItemList[i].gameObject.activeSelf)
				{
					this.ItemList[i].gameObject.SetActive(true);
				}
				if (i < this.ItemList.Count)
				{
					this.ItemList[i].InitItem(list[i], new Action<MiracleItemInfo>(this.GetSelectData), 2, isSelect);
					this.ItemList[i].gameObject.name = i.ToString();
				}
				else
				{
					GameObject gameObject = MiracleResourceManager.Instance.Instantiate(this.itemPre, "UI_EquipEnhanceStreItem");
					gameObject.transform.parent = this.itemTransParent.transform;
					gameObject.transform.localScale = Vector3.one;
					gameObject.name = i.ToString();
					MiracleUIEquipStreItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipStreItem>(gameObject);
					componentNeed.InitItem(list[i], new Action<MiracleItemInfo>(this.GetSelectData), 2, isSelect);
					this.ItemList.Add(componentNeed);
				}
			}
			int num = this.ItemList.Count - list.Count;
			if (num > 0)
			{
				for (int j = list.Count; j < list.Count + num; j++)
				{
					this.ItemList[j].gameObject.SetActive(false);
				}
			}
			// The grid and scroll view are reset only when nothing is selected, so choosing an
			// item keeps the scroll position.
			if (this.selectItem == null)
			{
				this.itemTransParent.repositionNow = true;
				this.itemTransParent.Reposition();
				this.itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			}
		});
	}

	public void GetSelectData(MiracleItemInfo select)
	{
		if (!this.streManager.canOperate)
		{
			DebugUtil.Log("特效播放中 不让操作");
			return;
		}
		// Items for which IsCurEquip is true get error text 5331, and the selection is left
		// unchanged.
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

	public void OnClickCancleSelect(GameObject go)
	{
		// Blocked while the effect plays, so the selection cannot change before the delayed
		// SendMsg reads it.
		if (!this.streManager.canOperate)
		{
			DebugUtil.Log("特效播放中 不让操作");
			return;
		}
		this.selectItem = null;
		this.UpdateItemDataInfo();
		this.UpdateItemList();
	}

	public void OnClickConfirmOperate(GameObject go)
	{
		if (!this.streManager.canOperate)
		{
			DebugUtil.Log("特效播放中 不让操作");
			return;
		}
		// Checks run in this order: upperTop, then material shortage, which opens the purchase box
		// for item 114, then wearability, which asks for confirmation. Only after all three does
		// the effect start. Nothing happens without a selection.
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
					string text = Singleton<MiracleLanguageManager>.Instance.GetText(6804, new object[0]);
					box.ShowBox(text, new Action(this.ShowParticalDelySendMsg), null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
				});
			}
			else
			{
				this.ShowParticalDelySendMsg();
			}
		}
	}

	public void ShowParticalDelySendMsg()
	{
		// canOperate stays false until RefineSuc sets it back. SendMsg is invoked by name, so
		// renaming it breaks the call silently. The two-second delay matches the effect's destroy
		// time.
		this.streManager.canOperate = false;
		this.CreateParticle();
		this.Invoke("SendMsg", 2f);
	}

	public void SendMsg()
	{
		// Sends the selected item's instance id and its position.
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
	/// Called after a successful upgrade. It re-enables input, clears the selection and redraws
	/// both the slots and the list.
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

	public void OnClickShowItemDetial(GameObject go)
	{
		if (!this.streManager.canOperate)
		{
			return;
		}
		if (this.selectItem != null)
		{
			// Dispatch goes by the clicked icon's parent name. NewEquipFrame previews the upgraded
			// piece, MaterialFrame01 shows the selected item and MaterialFrame02 shows item 114.
			// Any other frame does nothing.
			if (go.transform.parent.name.Equals("NewEquipFrame", StringComparison.Ordinal))
			{
				AngleEquipInfo info = InfoMgr<AngleEquipInfo>.Instance.GetInfo(this.selectItem.infoId);
				EquipBaseInfo info2 = InfoMgr<EquipBaseInfo>.Instance.GetInfo((uint)info.stepUpId);
				if (info2 != null)
				{
					MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
					miracleItemInfo.Data2ItemData(info2);
					// The preview keeps the current suit id only when the upgraded piece's equplev
					// is at most constant 474. Above it the suit is cleared. int.Parse throws if
					// that constant is not numeric.
					if ((int)info2.equplev > int.Parse(InfoMgr<ConstData>.Instance.GetInfo(474u).constdata))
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
							// The box's action button cancels the selection and then closes the
							// item info panel if it is open.
							this.OnClickCancleSelect(go);
							MiracleUIItemBoxInfo uiroot = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
							if (null != uiroot)
							{
								uiroot.Close(null);
								m_BoxInfo.m_Close.SetActive(false);
							}
						});
					});
				}
			}
		}
	}

	public void CreateParticle()
	{
		// The effect is parented under this panel at a fixed local offset.
		MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_hecheng/Fx_UI_hecheng", MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			GameObject gameObject = (GameObject)asset;
			if (gameObject != null)
			{
				GameObject gameObject2 = UnityEngine.Object.Instantiate(gameObject, Vector3.zero, Quaternion.identity) as GameObject;
				gameObject2.transform.parent = base.transform;
				gameObject2.transform.localScale = Vector3.one;
				gameObject2.transform.localPosition = new Vector3(-77f, -38f, 0f);
				gameObject2.name = "BuildParticle";
				// Layer 5 is Unity's built-in UI layer. Only direct children are moved to it;
				// deeper descendants keep their layer.
				gameObject2.layer = 5;
				for (int i = 0; i < gameObject2.transform.childCount; i++)
				{
					gameObject2.transform.GetChild(i).gameObject.layer = 5;
				}
				Renderer[] componentsInChildren = gameObject2.transform.GetComponentsInChildren<Renderer>();
				if (componentsInChildren != null && componentsInChildren.Length > 0)
				{
					for (int j = 0; j < componentsInChildren.Length; j++)
					{
						if (componentsInChildren[j].sharedMaterial != null)
						{
							// This edits the shared material asset, so every user of it draws at
							// queue 3500, after the standard transparent queue.
							componentsInChildren[j].sharedMaterial.renderQueue = 3500;
						}
					}
				}
				MiracleEffectDestroyTime miracleEffectDestroyTime = gameObject2.AddComponent<MiracleEffectDestroyTime>();
				if (miracleEffectDestroyTime != null)
				{
					// Two seconds, matching the delay before SendMsg.
					miracleEffectDestroyTime.destroyTime = 2f;
				}
			}
		});
	}

	private UIGrid itemTransParent;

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

	private MiracleItemInfo selectItem;

	private GameObject[] cancaleSelectObjStr;

	private bool upperTop;

	private List<MiracleUIEquipStreItem> ItemList = new List<MiracleUIEquipStreItem>();

	private GameObject tipsNotSacrificeObj;

	private GameObject confirmAdvanceBtn;

	private GameObject haveMarkCdTipsObj;

	private GameObject markCdObj;

	private GameObject occCantTips;

	private GameObject powerCantTips;

	private MiracleUIEquipItemStrengthManager streManager;

	private bool needItem;

	private bool isEnoughPower;

	private bool hasInit;
}
