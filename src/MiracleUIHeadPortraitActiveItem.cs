/*
 * Shows one required item as a quality frame, an icon and a have/need count, and opens a detail
 * popup for it when clicked. SetData calls Init itself, so it works before any lifecycle call has
 * run. OnClick closes any open detail popup, then shows either the equipment view or the
 * consumable view depending on the item type, and remembers that type in lastType.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MiracleUIHeadPortraitActiveItem : MonoBehaviour
{
	public UISprite m_quality;
	public UISprite m_icon;
	public UILabel m_num;
	private Transform myTrans;
	private bool isInit;
	private ItemInfo curInfo;
	private ItemType lastType;


	public void Init()
	{
		if (isInit)
		{
			return;
		}
		isInit = true;
		myTrans = base.transform;
		m_quality = myTrans.FindChild("Quality").GetComponent<UISprite>();
		m_icon = myTrans.FindChild("Icon").GetComponent<UISprite>();
		m_num = myTrans.FindChild("Label").GetComponent<UILabel>();
	}

	public void SetData(ItemInfo info, int count)
	{
		Init();
		if (info == null)
		{
			return;
		}
		curInfo = info;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_quality, null);
		m_icon.spriteName = info.icon;
		var itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack
			.GetItemCountByID(info.itemId);
		// When the backpack holds fewer than needed, the count is wrapped in an NGUI color tag;
		// for example, 2 of 5 gives "[AF3339]2/5[-]".
		if (itemCountByID < count)
		{
			m_num.text = "[AF3339]" + itemCountByID + "/" + count + "[-]";
		}
		else
		{
			m_num.text = itemCountByID + "/" + count;
		}
	}

	public void OnClick()
	{
		if (curInfo != null)
		{
			Close();
			// Types not listed show nothing, but lastType is still updated below.
			switch ((ItemType) curInfo.type)
			{
				case ItemType.ItemType_Material:
				case ItemType.ItemType_Consume:
				case ItemType.ItemType_Currency:
				case ItemType.ItemType_PetSkillBook:
				case ItemType.ItemType_Pandora:
					if (lastType == ItemType.ItemType_Equip)
					{
						Close();
					}
					ShowItemDetails(curInfo);
					break;
				case ItemType.ItemType_Equip:
					if (lastType != ItemType.ItemType_Equip)
					{
						Close();
					}
					ShowSpecialItem(curInfo);
					break;
			}
			lastType = (ItemType) curInfo.type;
		}
	}

	public void ShowSpecialItem(ItemInfo info)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo,
			new Vector3(-400f, 0f, 0f),
			delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				var miracleItemInfo = new MiracleItemInfo {infoId = info.itemId};
				var info2 = InfoMgr<EquipBaseInfo>.Instance.GetInfo(miracleItemInfo.infoId);
				if (info2 != null)
				{
					// Extra attributes are looked up by position times 100 plus color, so position
					// 3 with color 4 reads row 304.
					var info3 = InfoMgr<EquipAttrInfo>.Instance.GetInfo(info2.position * 100 + info.color);
					miracleItemInfo.baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(info2);
					if (info3 != null)
					{
						miracleItemInfo.extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(info3,
							Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
						miracleItemInfo.luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(info3);
					}
				}
				// The score falls back to 0 when the equipment base row is missing.
				miracleItemInfo.score = info2 != null ? (uint) info2.score : 0;
				m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation,
					miracleItemInfo, MiracleEnumType.WareHouseType.None);
			});
	}

	public void ShowItemDetails(ItemInfo itemInfo)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo,
			new Vector3(-400f, 0f, 0f),
			delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				// The panel sits at x -400, and the consumable box is shifted to x 290 within it.
				m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(290f, 0f, 0f));
			});
	}

	public void Close()
	{
		CloseItemDetial();
	}

	public void CloseItemDetial(GameObject go = null)
	{
		// Does nothing when the popup is not open or its root is not found.
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
			var uiroot =
				MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType
					.UIItemInfo);
			if (null != uiroot)
			{
				uiroot.Close();
			}
		}
	}

	public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
	{
		// Unlike the click path, the recovery views open the panel centered.
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
			delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo,
					true);
			});
	}

	public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
			delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				// The item table row is looked up by the item's infoId before it is shown.
				var info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
				m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
			});
	}
}
