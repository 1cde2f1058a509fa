/*
 * A slot for a pet experience item. SetPetExpInfo shows the icon, quality frame and bag count,
 * greying the icon and showing the add marker at zero count. The red point lights only when the
 * item is held and at least one pet is below the hero's level. SetSetlect toggles the select
 * marker, and both methods call Init first.
 */
using Proto;
using UnityEngine;

public class MiraclePetExpInfo : MonoBehaviour
{
	private const int petExtLevel = 0;

	private UILabel m_num;

	private UISprite m_icon;

	private UISprite m_qulity;

	private GameObject m_add;

	private GameObject select;

	public GameObject spr_redPoint;

	private bool init;

	private int id;

	public void Init()
	{
		if (!init)
		{
			init = true;
			Transform transform = base.transform;
			m_num = transform.FindChild("num").GetComponent<UILabel>();
			m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
			m_qulity = transform.FindChild("qulity").GetComponent<UISprite>();
			select = transform.FindChild("select").gameObject;
			m_add = transform.FindChild("add").gameObject;
			spr_redPoint = transform.FindChild("redPoint").gameObject;
		}
	}

	public void SetPetExpInfo(int itemid)
	{
		Init();
		id = itemid;
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
		if (info != null)
		{
			m_icon.spriteName = info.icon;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_qulity, null);
			int count = 0;
			// Without an online hero the count stays 0, which takes the empty branch.
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
			{
				count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemid);
			}
			if (count > 0)
			{
				m_num.text = count.ToString();
				m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_icon.atlas);
				// The state is checked before calling SetActive, so an already hidden marker is
				// left untouched.
				if (m_add.activeSelf)
				{
					m_add.SetActive(false);
				}
				bool anyPetBelowHero = false;
				// A positive count means the hero was present, so the pet list can be read; the
				// first pet below hero level ends the search.
				for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
				{
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
					{
						anyPetBelowHero = true;
						break;
					}
				}
				spr_redPoint.SetActive(anyPetBelowHero);
			}
			else
			{
				m_num.text = "";
				m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_icon.atlas);
				if (!m_add.activeSelf)
				{
					m_add.SetActive(true);
				}
				spr_redPoint.SetActive(false);
			}
			// Marks both widgets as changed so they redraw with the new atlas and text.
			m_icon.MarkAsChanged();
			m_num.MarkAsChanged();
		}
	}

	public void SetSetlect(bool flag)
	{
		Init();
		select.SetActive(flag);
	}
}
