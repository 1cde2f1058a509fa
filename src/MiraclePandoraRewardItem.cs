/*
 * One reward row. Init caches its child widgets once, from Awake or lazily from any public call.
 * SetData fills the icon, name, count, quality tint and stars from a PandoraSpecialItems.
 * SetSelect and IsSelect set and read the selection frame, which the reward panel uses as its
 * highlight state.
 */
using UnityEngine;
using PandoraSpecialItems = Proto.PandoraSpecialItems;

public class MiraclePandoraRewardItem : MonoBehaviour
{
	private UISprite m_Icon;

	private UILabel m_Name;

	private UILabel m_count;

	private GameObject m_SelectObj;

	private UISprite m_Quality;

	private bool init;

	/// <summary>
	/// Slots for the star1 to star3 children.
	/// </summary>
	private GameObject[] m_stars = new GameObject[3];

	public void Init()
	{
		if (!init)
		{
			init = true;
			Transform transform = base.transform;
			m_Icon = transform.Find("Sprite_ItemInformation/Sprite_Item").GetComponent<UISprite>();
			m_Name = transform.Find("Sprite_ItemInformation/Label_ItemName").GetComponent<UILabel>();
			m_SelectObj = transform.Find("Sprite_ItemInformation/SelecetFrame").gameObject;
			m_Quality = transform.Find("Sprite_ItemInformation/Sprite_ItemBg/UI_Quality").GetComponent<UISprite>();
			m_count = transform.Find("Sprite_ItemInformation/Sprite_ItemBg/Label_ItemCount").GetComponent<UILabel>();
			for (int i = 0; i < 3; i++)
			{
				m_stars[i] = transform.FindChild(string.Format("Sprite_ItemInformation/Sprite_ItemBg/star{0}", i + 1)).gameObject;
			}
			m_SelectObj.SetActive(false);
		}
	}

	public void Awake()
	{
		Init();
	}

	public void SetData(PandoraSpecialItems item)
	{
		Init();
		m_count.text = "";
		// Types 1 and 2 are looked up in ItemInfo; all other types come from PandoraInfo.
		if (item.type == 1 || item.type == 2)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
			// A missing entry logs the error and leaves the previous icon and name on the row.
			if (info == null)
			{
				Debug.LogError("item is null,itemid =" + item.itemId);
				return;
			}
			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, m_Icon);
			Transform petLock = m_Icon.transform.FindChild("UI_PetLock");
			if (petLock != null)
			{
				petLock.gameObject.SetActive(info.atlasType == 1);
			}
			m_Icon.spriteName = info.icon;
			if (item.type == 1)
			{
				// Counts of 1,000,000 or more use text 730 with count/10000 in integer division;
				// for example, 2,350,000 gives 235.
				string text = ((item.count < 1000000) ? item.count.ToString() : Singleton<MiracleLanguageManager>.Instance.GetText(730, item.count / 10000));
				m_count.text = text;
				// A zero count shows the name alone.
				m_Name.text = ((item.count == 0) ? Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID) : (text + " " + Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID)));
			}
			else
			{
				m_Name.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
				// Type 2 shows a count only above 1.
				m_count.text = ((item.count > 1) ? item.count.ToString() : "");
			}
			m_Name.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
			m_Quality.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
			// The quality frame is hidden for color 1 or when the tint is white.
			m_Quality.gameObject.SetActive(info.color != 1 && m_Quality.color != Color.white);
			SetItemStar(info.starNum);
		}
		else
		{
			PandoraInfo info2 = InfoMgr<PandoraInfo>.Instance.GetInfo((int)item.itemId);
			m_Icon.spriteName = info2.icon;
			m_Name.text = ((item.count == 0) ? Singleton<MiracleLanguageManager>.Instance.GetText(info2.name) : (item.count + " " + Singleton<MiracleLanguageManager>.Instance.GetText(info2.name)));
			m_Quality.gameObject.SetActive(false);
			SetItemStar(0);
		}
	}

	public void SetItemStar(int num)
	{
		for (int i = 0; i < m_stars.Length; i++)
		{
			// Star i shows only when i < num, so num 0 hides all stars and 3 or more shows all.
			m_stars[i].SetActive(i < num);
		}
	}

	public void SetSelect(bool isshow)
	{
		// Init runs here so selection works even before Awake.
		if (!(base.gameObject == null))
		{
			Init();
			m_SelectObj.SetActive(isshow);
		}
	}

	public bool IsSelect()
	{
		// Reads the frame's active flag, which Init starts as off.
		return m_SelectObj.activeSelf;
	}
}
