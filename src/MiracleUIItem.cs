/*
 * Shows one bag item cell. SetEquipInfo looks up the item's static ItemInfo, then sets the icon,
 * the equipped flag, the quality frame with its special sprite, the star count and the optional
 * pet lock overlay, and clears the selection mark. Init runs lazily from Awake, SetEquipInfo,
 * Select and Hide, so a cell can be filled before Awake.
 */
using UnityEngine;

public class MiracleUIItem : MonoBehaviour
{
	//target frame
	public UISprite m_SprIcon;
	public UISprite m_EquipFlag;
	public UISprite m_qulity;
	//select mark
	public GameObject m_select;
	//record iteminfo
	public MiracleItemInfo m_item;
	//star
	private GameObject[] m_stars;
	private UISprite m_fx;

	private bool isInit;

	public void Init()
	{
		if (!isInit) {
			isInit = true;
			Transform trans = transform;
			m_SprIcon = trans.FindChild ("Icon").GetComponent<UISprite> ();
			m_EquipFlag = trans.FindChild("Sprite").GetComponent<UISprite>();
			m_select = trans.FindChild ("Select").gameObject;
			m_qulity = trans.FindChild ("qulity").GetComponent<UISprite> ();
			m_fx = trans.FindChild ("Special_qulity").GetComponent<UISprite>();
			m_stars = new GameObject[3];
			for (int i = 0; i < m_stars.Length; i++) {
				m_stars [i] = trans.FindChild ("Star/Star0" + (i + 1)).gameObject;
			}
		}
	}
	public void Awake()
	{
		Init ();
	}
	public void SetEquipInfo(MiracleItemInfo item, bool equip)
	{
		Init ();
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo (item.infoId);
		this.m_item = item;
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info,m_SprIcon,0);
		Transform petLock = m_SprIcon.transform.FindChild ("UI_PetLock");
		// The pet lock child is optional. When present, it is shown only for items from the pet
		// equipment atlas.
		if (petLock != null) {
			petLock.gameObject.SetActive (info.atlasType == (int)Itemtype_Tag.atlas_petequipmnet);
		}
		m_SprIcon.spriteName = info.icon;
		m_EquipFlag.gameObject.SetActive (equip);
		Singleton<ToolHelper>.Instance.SetItemStaticQulity (info.color, m_qulity, m_fx);
		SetItemStar (info.starNum);
		m_select.SetActive (false);
	}

	/// <summary>
	/// Lights the first num of the three stars: num 2 shows stars 1 and 2, 0 or less shows none,
	/// and 3 or more shows all three. Needs Init to have filled m_stars, which SetEquipInfo
	/// ensures.
	/// </summary>
	public void SetItemStar(int num)
	{
		for (int i = 0; i < m_stars.Length; i++) {
			if (m_stars [i] != null) {
				if (i < num)
					m_stars [i].SetActive (true);
				else
					m_stars [i].SetActive (false);
			}
		}
	}

	public void Select()
	{
		Init ();
		if (!m_select.activeSelf)
			m_select.SetActive (true);
	}
		
	public void Hide()
	{
		Init ();
		if (m_select.activeSelf)
			m_select.SetActive (false);
	}
}
