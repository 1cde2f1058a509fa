/*
 * Lets the player pick one backpack equipment piece to put into a god-equipment body slot, then
 * sends the put request. OpenPanel stores the target status and body position. UpdateItems then
 * filters the backpack by occupation, equip position, level tier and color, sorts the result by
 * color and fills the grid, or shows a tip when nothing qualifies. Clicking a grid item stores it
 * in m_info. The OK button sends CmdGodEquipPutReq, going through a confirm box first for
 * high-color items, and closing clears m_info and hides the panel. The status id is split as
 * occupation = id / 100 and classes = id % 100, the same scheme MircaleUIOccuItem uses to build
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MircaleUIPutInWidget : MonoBehaviour
{
	/// <summary>
	/// Set once the child lookups are cached; each public entry point calls InitComponent, so these
	/// methods may run before Awake.
	/// </summary>
	private bool init;

	private int curOccu;

	private ItemType curType = ItemType.ItemType_Equip;

	/// <summary>
	/// Body position chosen in OpenPanel; it is used both to pick candidate items and as dstPos in
	/// the request.
	/// </summary>
	private int curPos;

	private int curQuality;

	private GameObject m_putInCloseBtn;

	private GameObject m_putInBtn;

	private GameObject m_itemObj;

	private UIGrid m_grid;

	private UIScrollView m_scrollView;

	/// <summary>
	/// Item picked in the grid; it is null until a click and again after closing, and OnPutInEquip
	/// refuses to send while it is null.
	/// </summary>
	private MiracleItemInfo m_info;

	private List<MiracleUIItemInfo> m_itemList = new List<MiracleUIItemInfo>();

	private List<MiracleItemInfo> m_dataList = new List<MiracleItemInfo>();

	/// <summary>
	/// Target status from OpenPanel; its id supplies the occupation and classes filters and the
	/// request id.
	/// </summary>
	private Proto.GodEquipStatus m_curStatus;

	private GameObject shelter;

	private UILabel NoEquipCanPutInTips;

	public void Awake()
	{
		this.InitComponent();
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void InitComponent()
	{
		if (this.init)
		{
			return;
		}
		this.init = true;
		Transform transform = base.transform;
		this.m_putInCloseBtn = transform.FindChild("UI_Btn_Close").gameObject;
		this.m_putInBtn = transform.FindChild("UI_Btn_OK").gameObject;
		this.NoEquipCanPutInTips = transform.FindChild("LabelTips03").GetComponent<UILabel>();
		this.m_scrollView = transform.FindChild("EquipList").gameObject.GetComponent<UIScrollView>();
		this.m_itemObj = transform.FindChild("EquipList/Grid/UIItem").gameObject;
		this.m_grid = transform.FindChild("EquipList/Grid").GetComponent<UIGrid>();
		this.shelter = transform.FindChild("Shelter").gameObject;
		// The backdrop and the close button share one handler.
		UIEventListener.Get(this.shelter).onClick = new UIEventListener.VoidDelegate(this.OnPutInClose);
		UIEventListener.Get(this.m_putInCloseBtn).onClick = new UIEventListener.VoidDelegate(this.OnPutInClose);
		UIEventListener.Get(this.m_putInBtn).onClick = new UIEventListener.VoidDelegate(this.OnPutInEquip);
	}

	public void OnPutInClose(GameObject go)
	{
		this.InitComponent();
		// Clearing the selection means a reopened panel needs a fresh pick before OK will send.
		this.m_info = null;
		this.m_scrollView.ResetPosition();
		this.m_grid.Reposition();
		this.ClosePanel();
	}

	public void OnPutInEquip(GameObject go)
	{
		this.InitComponent();
		if (this.m_info == null)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1255, new object[0]), true, false);
			return;
		}
		// The chosen item's color is compared with the integer in constant entry 467; int.Parse
		// throws if that entry is not a plain integer.
		int color = InfoMgr<ItemInfo>.Instance.GetInfo(this.m_info.infoId).color;
		int tipsColor = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(467).constdata);
		if (color >= tipsColor)
		{
			// The confirm box is shown only while this key is absent from twiceTipsHashSet, and
			// the same key string is passed to ShowBox; once the key is present, the request goes
			// out directly.
			if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleGodEquipPutNeedShowTips"))
			{
				MiracleUIManager manager = MiracleUIManager.Instance;
				MiracleEnumType.UIType type = MiracleEnumType.UIType.MB_ResetTips;
				Vector3 localPos = Vector3.zero;
				manager.ShowPanel<MiracleConfirmBox>(type, localPos, delegate(MiracleConfirmBox confirm)
				{
					string msg = Singleton<MiracleLanguageManager>.Instance.GetText(6235, new object[0]);
					// SendPutOneReq is the box's callback, so nothing is sent until that callback
					// runs.
					confirm.ShowBox(msg, new Action(this.SendPutOneReq), null, true, "MiracleGodEquipPutNeedShowTips", false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
				});
			}
			else
			{
				this.SendPutOneReq();
			}
		}
		else
		{
			this.SendPutOneReq();
		}
	}

	public void ClosePanel()
	{
		this.InitComponent();
		this.m_scrollView.ResetPosition();
		this.m_grid.Reposition();
		if (base.gameObject.activeInHierarchy)
		{
			base.gameObject.SetActive(false);
		}
	}

	public void SendPutOneReq()
	{
		// m_curStatus comes from OpenPanel and m_info from a grid click, and OnPutInEquip calls
		// this only with m_info set.
		Proto.CmdGodEquipPutReq msg = new Proto.CmdGodEquipPutReq
		{
			id = this.m_curStatus.id,
			itemPos = (int)this.m_info.pos,
			dstPos = this.curPos
		};
		byte[] data = Message<GodEquipPutOneReq>.Instance.GetData(msg);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void OpenPanel(Proto.GodEquipStatus status, int pos)
	{
		this.InitComponent();
		this.m_curStatus = status;
		this.curPos = pos;
		// Items are rebuilt before the panel is activated, so the grid is already filled when it
		// shows.
		this.UpdateItems();
		if (!base.gameObject.activeInHierarchy)
		{
			base.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Maps a body slot to every equip position that may fill it: each weapon hand accepts three
	/// positions, and both ring slots accept EquipPos_Ring. An unlisted value gives an empty list.
	/// </summary>
	public List<EquipPos> CalculateBodyToEquipPos(int pos)
	{
		List<EquipPos> list = new List<EquipPos>();
		switch ((Proto.BodyPosition)pos)
		{
		case Proto.BodyPosition.BodyPosition_Head:
			list.Add(EquipPos.EquipPos_Head);
			break;
		case Proto.BodyPosition.BodyPosition_Neck:
			list.Add(EquipPos.EquipPos_Neck);
			break;
		case Proto.BodyPosition.BodyPosition_Armor:
			list.Add(EquipPos.EquipPos_Armor);
			break;
		case Proto.BodyPosition.BodyPosition_WeaponLeft:
			list.Add(EquipPos.EquipPos_HandLeft);
			list.Add(EquipPos.EquipPos_HandAll);
			list.Add(EquipPos.EquipPos_HandLeftToRight);
			break;
		case Proto.BodyPosition.BodyPosition_WeaponRight:
			list.Add(EquipPos.EquipPos_HandRight);
			list.Add(EquipPos.EquipPos_HandAll);
			list.Add(EquipPos.EquipPos_HandRightToLeft);
			break;
		case Proto.BodyPosition.BodyPosition_Hand:
			list.Add(EquipPos.EquipPos_Gauntlets);
			break;
		case Proto.BodyPosition.BodyPosition_RingLeft:
			list.Add(EquipPos.EquipPos_Ring);
			break;
		case Proto.BodyPosition.BodyPosition_RingRight:
			list.Add(EquipPos.EquipPos_Ring);
			break;
		case Proto.BodyPosition.BodyPosition_Leg:
			list.Add(EquipPos.EquipPos_Leg);
			break;
		case Proto.BodyPosition.BodyPosition_Boot:
			list.Add(EquipPos.EquipPos_Shoot);
			break;
		}
		return list;
	}

	public Proto.BodyPosition CalculateBodyPosition(int pos)
	{
		// Mostly the reverse of the mapping above, with some positions collapsed:
		// EquipPos_HandDouble and EquipPos_HandAll go to the right weapon slot, rings go to the
		// right ring slot, and any unlisted position falls back to armor.
		Proto.BodyPosition result = Proto.BodyPosition.BodyPosition_Armor;
		switch ((EquipPos)pos)
		{
		case EquipPos.EquipPos_HandLeft:
			result = Proto.BodyPosition.BodyPosition_WeaponLeft;
			break;
		case EquipPos.EquipPos_HandRight:
			result = Proto.BodyPosition.BodyPosition_WeaponRight;
			break;
		case EquipPos.EquipPos_HandDouble:
			result = Proto.BodyPosition.BodyPosition_WeaponRight;
			break;
		case EquipPos.EquipPos_Head:
			result = Proto.BodyPosition.BodyPosition_Head;
			break;
		case EquipPos.EquipPos_Armor:
			result = Proto.BodyPosition.BodyPosition_Armor;
			break;
		case EquipPos.EquipPos_Leg:
			result = Proto.BodyPosition.BodyPosition_Leg;
			break;
		case EquipPos.EquipPos_Gauntlets:
			result = Proto.BodyPosition.BodyPosition_Hand;
			break;
		case EquipPos.EquipPos_Shoot:
			result = Proto.BodyPosition.BodyPosition_Boot;
			break;
		case EquipPos.EquipPos_Neck:
			result = Proto.BodyPosition.BodyPosition_Neck;
			break;
		case EquipPos.EquipPos_Ring:
			result = Proto.BodyPosition.BodyPosition_RingRight;
			break;
		case EquipPos.EquipPos_HandAll:
			result = Proto.BodyPosition.BodyPosition_WeaponRight;
			break;
		}
		return result;
	}

	public int BapPosTranToBodyPos(uint bagPos)
	{
		// The Dictionary indexer throws KeyNotFoundException when bagPos holds no item.
		MiracleItemInfo miracleItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[bagPos];
		EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(miracleItemInfo.infoId);
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(miracleItemInfo.infoId);
		bool occuOk = true;
		// Each requirement is compared after the hero's unsigned stat is widened to long.
		bool strengthOk = equipInfo.powerNed <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre);
		bool agileOk = equipInfo.aligNed <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile);
		bool intelOk = equipInfo.intelNed <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte);
		bool physOk = equipInfo.physNed <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys);
		bool levelOk = itemInfo.useLevel <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
		if (!string.IsNullOrEmpty(equipInfo.occpu))
		{
			string[] occuArray = equipInfo.occpu.Split(new char[]
			{
				'#'
			});
			// The occupation list is '#'-separated, and the hero's showOccupation text must match
			// one part exactly. For occpu '1#3', a hero showing 3 passes and one showing 2 fails;
			// an empty list lets any occupation pass.
			occuOk = (-1 != Array.IndexOf<string>(occuArray, Singleton<MiracleHero>.Instance.showOccupation.ToString()));
		}
		bool canEquip = occuOk && strengthOk && agileOk && intelOk && physOk;
		if (!canEquip)
		{
			// The message follows a fixed priority: occupation first, then level, then any stat,
			// with 90000326 as the fallback.
			int langId = 90000326;
			if (!occuOk)
			{
				langId = 5267;
			}
			else if (!levelOk)
			{
				langId = 5268;
			}
			else if (!strengthOk || !agileOk || !intelOk || !physOk)
			{
				langId = 5269;
			}
			string text = Singleton<MiracleLanguageManager>.Instance.GetText(langId, new object[0]);
			MiracleUIManager.Instance.OpenErrorTips(text, true, false);
		}
		return 1;
	}

	public void UpdateItems()
	{
		this.InitComponent();
		this.m_dataList.Clear();
		this.m_itemList.Clear();
		Proto.GodEquipItem bodyGodEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GetBodyGodEquip(this.curPos);
		// With no worn god equip the bar is -1, so the color test compares against nothing worn;
		// otherwise a candidate must beat the worn item's color.
		int color;
		if (bodyGodEquip == null)
		{
			color = -1;
		}
		else
		{
			ItemInfo bodyItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyGodEquip.confId);
			color = bodyItemInfo.color;
		}
		// For a status id of 305, classes is 5 and the occupation tested below is 3.
		int classes = this.m_curStatus.id % 100;
		List<EquipPos> list = Singleton<ToolHelper>.Instance.CalculateBodyToEquipPos(this.curPos);
		List<MiracleItemInfo> itemByItemType = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Equip);
		for (int i = 0; i < itemByItemType.Count; i++)
		{
			EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemByItemType[i].infoId);
			bool occuMatch = false;
			if (equipInfo != null)
			{
				if (string.IsNullOrEmpty(equipInfo.occpu))
				{
					occuMatch = true;
				}
				else
				{
					string[] occuArray = equipInfo.occpu.Split(new char[]
					{
						'#'
					});
					for (int j = 0; j < occuArray.Length; j++)
					{
						string value = occuArray[j];
						int result = 0;
						// A part that fails to parse leaves result at 0.
						int.TryParse(value, out result);
						if (this.m_curStatus.id / 100 == result)
						{
							occuMatch = true;
							break;
						}
					}
				}
			}
			for (int k = 0; k < list.Count; k++)
			{
				// An item whose EquipBaseInfo is missing never reaches the position test:
				// occuMatch stays false, and && stops before equipInfo is read.
				if (occuMatch && (int)list[k] == equipInfo.position)
				{
					EquipBaseInfo putEquipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemByItemType[i].infoId);
					ItemInfo putItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemByItemType[i].infoId);
					// An item is kept only if isAngleEquip is not 1, its equplev equals the slot's
					// classes, and its color is above 5 and above the worn item's color.
					if (putEquipInfo != null && putEquipInfo.isAngleEquip != 1 && putEquipInfo.equplev == classes && putItemInfo != null && putItemInfo.color > 5 && putItemInfo.color > color)
					{
						this.m_dataList.Add(itemByItemType[i]);
					}
				}
			}
		}
		if (this.m_dataList == null || this.m_dataList.Count == 0)
		{
			int showClasses = this.m_curStatus.id % 100;
			int occu = this.m_curStatus.id / 100;
			int posTextId = 0;
			// Picks the position name for the tip. Positions 3 and 4 use text 6929 for occupation
			// 2, and any position outside 0 to 9 leaves the id at 0.
			switch (this.curPos)
			{
			case 0:
				posTextId = 2123;
				break;
			case 1:
				posTextId = 2128;
				break;
			case 2:
				posTextId = 2124;
				break;
			case 3:
				if (occu == 2)
				{
					posTextId = 6929;
				}
				else
				{
					posTextId = 2122;
				}
				break;
			case 4:
				if (occu == 2)
				{
					posTextId = 6929;
				}
				else
				{
					posTextId = 2121;
				}
				break;
			case 5:
				posTextId = 2126;
				break;
			case 6:
				posTextId = 6930;
				break;
			case 7:
				posTextId = 6930;
				break;
			case 8:
				posTextId = 2125;
				break;
			case 9:
				posTextId = 2127;
				break;
			}
			string posText = Singleton<MiracleLanguageManager>.Instance.GetText(posTextId, new object[0]);
			OccupationInfo occuInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(occu);
			// The tip is formatted with the occupation's name, the classes number and the position
			// text, in that order.
			this.NoEquipCanPutInTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(6925, new object[]
			{
				Singleton<MiracleLanguageManager>.Instance.GetText(occuInfo.nameId, new object[0]),
				showClasses,
				posText
			});
			this.NoEquipCanPutInTips.gameObject.SetActive(true);
			// Every grid child, including the template item, is hidden so no stale rows remain.
			for (int k = 0; k < this.m_grid.transform.childCount; k++)
			{
				this.m_grid.transform.GetChild(k).gameObject.SetActive(false);
			}
		}
		else
		{
			this.NoEquipCanPutInTips.gameObject.SetActive(false);
			this.ColorSort(this.m_dataList);
			int count = this.m_dataList.Count;
			// m_itemList was cleared at the start, so count2 is 0 here, and each refresh binds
			// wrappers again on the first count children, adding MiracleUIItemInfo to any child
			// that lacks it.
			int count2 = this.m_itemList.Count;
			if (count > count2)
			{
				Singleton<ToolHelper>.Instance.PrepareGridItem(count, this.m_grid, this.m_itemObj);
				for (int k = count2; k < count; k++)
				{
					GameObject gameObject = this.m_grid.transform.GetChild(k).gameObject;
					MiracleUIItemInfo miracleUIItemInfo = gameObject.GetComponent<MiracleUIItemInfo>();
					if (miracleUIItemInfo == null)
					{
						miracleUIItemInfo = gameObject.AddComponent<MiracleUIItemInfo>();
					}
					miracleUIItemInfo.m_onClick = new MiracleUIItemInfo.OnClickItem(this.OnClickItem);
					this.m_itemList.Add(miracleUIItemInfo);
				}
			}
			for (int k = 0; k < this.m_grid.transform.childCount; k++)
			{
				// Children past the number of filled items are hidden.
				this.m_grid.transform.GetChild(k).gameObject.SetActive(k < this.m_itemList.Count);
			}
			for (int k = 0; k < this.m_dataList.Count; k++)
			{
				this.m_itemList[k].SetItemInfo(this.m_dataList[k]);
				this.m_itemList[k].m_gridType = MiracleEnumType.ItemGridType.GodEquipPutIn;
			}
			// The grid is enabled and the scroll reset before Reposition, so rows are laid out
			// from the top of the list.
			this.m_grid.enabled = true;
			this.m_scrollView.ResetPosition();
			this.m_grid.Reposition();
		}
	}

	public void ColorSort(List<MiracleItemInfo> list)
	{
		// Orders by color from highest to lowest by comparing item2 to item1. Equal colors compare
		// as 0, and List.Sort is unstable, so items of the same color may change order between
		// refreshes.
		list.Sort(delegate(MiracleItemInfo item1, MiracleItemInfo item2)
		{
			int result = 0;
			ItemInfo info1 = InfoMgr<ItemInfo>.Instance.GetInfo(item1.infoId);
			ItemInfo info2 = InfoMgr<ItemInfo>.Instance.GetInfo(item2.infoId);
			result = info2.color.CompareTo(info1.color);     // 对Color排序（降序）
			if (result != 0)
			{
				return result;
			}
			return result;
		});
	}

	public void OnClickItem(MiracleItemInfo info)
	{
		this.InitComponent();
		// Only the chosen info is stored; every item's selection flag is cleared here.
		this.m_info = info;
		for (int i = 0; i < this.m_itemList.Count; i++)
		{
			this.m_itemList[i].UpdateSelectFlag(false);
		}
	}
}
