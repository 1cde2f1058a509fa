/*
 * Drives one slot of a temporary item bag grid. It binds its child widgets once, then `SetData`
 * fills the icon, quality frame, lock mark, count and stars from a bag entry. A single click opens
 * a detail panel, and a double click sends a request to extract the item at `infoId` and `pos`.
 * The static `lastType` is shared by every slot, so one slot's click can close the panel another
 * slot opened when the item type changes.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;
using UnityEngine;

public class MiracleStoreItem : MonoBehaviour
{
	public UISprite icon;

	public UISprite quality;

	public UISprite select;

	public UILabel lab_num;

	public UISprite spr_lock;

	public int infoId;

	public int pos;

	private bool isInit;

	private Transform myTrans;

	/// <summary>
	/// Shared across all instances. It holds the type of the most recently clicked item and is set
	/// at the end of `OnItemClick`.
	/// </summary>
	private static ItemType lastType;

	public GameObject[] m_stars = new GameObject[3];

	public void Awake()
	{
		this.Init();
	}

	/// <summary>
	/// The `isInit` guard makes `Awake` and any explicit call bind only once. Children are found by
	/// fixed names, and the loop builds names such as "Star01" for i = 0 through "Star03" for i =
	/// 2.
	/// </summary>
	public void Init()
	{
		if (this.isInit)
		{
			return;
		}
		this.isInit = true;
		this.myTrans = base.transform;
		this.icon = this.myTrans.FindChild("UI_ICON").GetComponent<UISprite>();
		this.quality = this.myTrans.FindChild("UI_QualityMark").GetComponent<UISprite>();
		this.select = this.myTrans.FindChild("UI_Select").GetComponent<UISprite>();
		this.spr_lock = this.myTrans.FindChild("lock").GetComponent<UISprite>();
		this.lab_num = this.myTrans.FindChild("lab_Num").GetComponent<UILabel>();
		for (int i = 0; i < 3; i++)
		{
			this.m_stars[i] = this.myTrans.FindChild("Star0" + (i + 1)).gameObject;
		}
	}

	/// <summary>
	/// A null bag turns the slot into an empty slot named "0" with `infoId` and `pos` both 0, which
	/// `OnDoubleClick` treats as nothing to extract. If the info lookup fails, the ids and name are
	/// already updated but the visuals keep their previous state.
	/// </summary>
	public void SetData(TempItemBag bag)
	{
		if (bag == null)
		{
			base.name = "0";
			this.icon.spriteName = string.Empty;
			this.lab_num.text = string.Empty;
			this.spr_lock.gameObject.SetActive(false);
			this.icon.gameObject.SetActive(false);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(1, this.quality, null);
			this.infoId = 0;
			this.pos = 0;
			this.SetEquipStar(0);
		}
		else
		{
			this.infoId = bag.infoId;
			this.pos = (int)bag.pos;
			base.name = bag.infoId.ToString();
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(bag.infoId);
			if (info == null)
			{
				return;
			}
			this.SetEquipStar(info.starNum);
			this.icon.gameObject.SetActive(true);
			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, this.icon, 0);
			if (this.icon.transform.FindChild("UI_PetLock") != null)
			{
				// The pet lock overlay shows only when `atlasType` is 1.
				this.icon.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1);
			}
			this.icon.spriteName = info.icon;
			this.spr_lock.gameObject.SetActive(bag.bound);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.quality, null);
			this.lab_num.text = bag.count.ToString();
		}
	}

	/// <summary>
	/// Hides every star, then shows the first `num`. For example, `num` 2 shows Star01 and Star02.
	/// </summary>
	public void SetEquipStar(int num)
	{
		for (int i = 0; i < this.m_stars.Length; i++)
		{
			this.m_stars[i].SetActive(false);
		}
		for (int j = 0; j < num; j++)
		{
			this.m_stars[j].SetActive(true);
		}
	}

	public void OnClick()
	{
		DebugUtil.Log("select itemid:" + this.infoId);
		this.OnItemClick(null);
	}

	/// <summary>
	/// The open detail panel closes before anything else. An empty slot, where both `infoId` and
	/// `pos` are 0, sends nothing.
	/// </summary>
	public void OnDoubleClick()
	{
		this.CloseItemDetial(null);
		if (this.infoId == 0 && this.pos == 0)
		{
			return;
		}
		DebugUtil.Log(string.Concat(new object[]
		{
			"提取道具 itemid：",
			this.infoId,
			"  位置: ",
			this.pos
		}));
		this.SendCmd();
	}

	/// <summary>
	/// Packs this slot's `infoId` and `pos` into the single item request, serializes it through the
	/// `Message` wrapper and sends it.
	/// </summary>
	public void SendCmd()
	{
		CmdItemTempBagSingleItemReq cmdItemTempBagSingleItemReq = new CmdItemTempBagSingleItemReq();
		cmdItemTempBagSingleItemReq.infoId = this.infoId;
		cmdItemTempBagSingleItemReq.pos = this.pos;
		byte[] data = Message<TurntableItemTempBagSingleItemReq>.Instance.GetData<CmdItemTempBagSingleItemReq>(cmdItemTempBagSingleItemReq);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Reads the protobuf response from `msg.data` and logs success.
	/// </summary>
	public void OnSingleItemFetchRes(NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			Serializer.Deserialize<CmdItemTempBagSingleItemRes>(memoryStream);
			DebugUtil.Log("单个道具提取成功");
		}
	}

	/// <summary>
	/// Builds a `MiracleItemInfo` from a fresh `Item` whose `itemId` and `infoId` are both this
	/// slot's `infoId`. Equipment opens the `UIItemBox` panel at x = -10. Every other type opens
	/// the consumable view in `UIItemInfo`.
	/// </summary>
	public void OnItemClick(GameObject go = null)
	{
		this.CloseItemDetial(null);
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(this.infoId);
		if (info == null)
		{
			return;
		}
		MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
		Item item = new Item();
		item.itemId = (ulong)((long)this.infoId);
		item.infoId = this.infoId;
		miracleItemInfo = miracleItemInfo.Data2ItemData(item);
		if (info != null)
		{
			switch ((ItemType)info.type)
			{
			case ItemType.ItemType_Equip:
				// Closes the detail panel when the previous click was on a non-equipment item.
				if (MiracleStoreItem.lastType != ItemType.ItemType_Equip)
				{
					this.Close();
				}
				InfoMgr<EquipBaseInfo>.Instance.GetInfo(this.infoId);
				MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBox, new Vector3(-10f, 0f, 0f), delegate(MiracleUIItemBoxInfo m_BoxInfo)
				{
					m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, miracleItemInfo, MiracleEnumType.WareHouseType.None);
					// While the lotto UI is enabled the panel's close button is hidden; otherwise
					// it is shown.
					if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UILotto))
					{
						if (m_BoxInfo.m_Close.activeInHierarchy)
						{
							m_BoxInfo.m_Close.SetActive(false);
						}
					}
					else if (!m_BoxInfo.m_Close.activeInHierarchy)
					{
						m_BoxInfo.m_Close.SetActive(true);
					}
				});
				break;
			case ItemType.ItemType_Material:
			case ItemType.ItemType_Consume:
			case ItemType.ItemType_Currency:
			case ItemType.ItemType_PetSkillBook:
			case ItemType.ItemType_Pandora:
			case ItemType.ItemType_Gem:
				if (MiracleStoreItem.lastType == ItemType.ItemType_Equip)
				{
					this.Close();
				}
				this.ShowItemDetails(info);
				break;
			default:
				if (MiracleStoreItem.lastType == ItemType.ItemType_Equip)
				{
					this.Close();
				}
				this.ShowItemDetails(info);
				break;
			}
		}
		MiracleStoreItem.lastType = (ItemType)info.type;
	}

	public void ShowItemDetails(ItemInfo itemInfo)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
		{
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(150f, 0f, 0f));
		});
	}

	/// <summary>
	/// Closes `UIItemInfo` only when its root exists and the panel is active, so calling this with
	/// nothing open does nothing.
	/// </summary>
	public void CloseItemDetial(GameObject go = null)
	{
		MiracleUIItemBoxInfo uiroot = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		if (null != uiroot && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
			uiroot.Close(null);
		}
	}

	public void Close()
	{
		this.CloseItemDetial(null);
	}

	/// <summary>
	/// The item info is looked up inside the callback, so the lookup happens when the panel is
	/// shown rather than when this method is called.
	/// </summary>
	public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
		});
	}
}
