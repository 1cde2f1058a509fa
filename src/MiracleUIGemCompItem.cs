/*
 * One selectable gem entry in a list. Init caches its icon, quality, name, description, count and
 * selection widgets from named children, and InitData fills them from a MiracleItemInfo plus item
 * table data. It keeps the item id and count so callers can read them back, and the id can be set
 * only inside the class. Selected and UnSelected drive the highlight, and UpdateNum rewrites the
 * count later.
 */
using UnityEngine;

public class MiracleUIGemCompItem : MonoBehaviour
{
	private int infoId = -1;

	private UISprite m_sprIcon;

	private UISprite m_sprQulity;

	private UILabel m_labName;

	private UILabel m_labDesc;

	private UILabel m_labNum;

	private UIWidget m_select;

	private bool init;

	private uint count;

    public uint Count
    {
        get
        {
            return count;
        }
        set
        {
            count = value;
        }
    }

    public int InfoId
    {
        get
        {
            return infoId;
        }
        private set
        {
            infoId = value;
        }
    }

	public void Awake()
	{
		Init();
	}

	/// <summary>
	/// The init flag lets both Awake and InitData call this safely, and the call from InitData
	/// covers use before Awake has run.
	/// </summary>
	public void Init()
	{
		if (init)
		{
			return;
		}
		init = true;
		Transform variable = base.transform;
		m_sprIcon = variable.FindChild("Spr_Icon").GetComponent<UISprite>();
		m_sprQulity = variable.FindChild("Spr_Qulity").GetComponent<UISprite>();
		m_labName = variable.FindChild("Lab_Name").GetComponent<UILabel>();
		m_labDesc = variable.FindChild("Lab_Info").GetComponent<UILabel>();
		m_labNum = variable.FindChild("Lab_Num").GetComponent<UILabel>();
		m_select = variable.FindChild("Spr_Select").GetComponent<UIWidget>();
	}

	public void Selected()
	{
		if (!m_select.gameObject.activeSelf)
		{
			m_select.gameObject.SetActive(true);
		}
		if (m_select.alpha != 1f)
		{
			m_select.alpha = 1f;
		}
	}

	/// <summary>
	/// Hides the highlight only through alpha, so the object stays active; Selected sets alpha back
	/// to 1.
	/// </summary>
	public void UnSelected()
	{
		if (m_select.alpha != 0f)
		{
			m_select.alpha = 0f;
		}
	}

    public void InitData(MiracleItemInfo itemInfo)
	{
		Init();
		InfoId = itemInfo.infoId;
		count = itemInfo.count;
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
		// Position data is keyed by the item id divided by 100 with integer division, so 12345
		// gives 123.
		GemEquipPosInfo info2 = InfoMgr<GemEquipPosInfo>.Instance.GetInfo(itemInfo.infoId / 100);
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_sprQulity, null);
		m_sprIcon.spriteName = info.icon;
		m_labName.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
		m_labName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID, new object[0]);
		if (info2 != null)
		{
			// attrType 1 shows the value as a percent, so attrval 250 becomes +2.5%. Any other
			// type, or a missing position entry, shows the raw value.
			if (info2.attrType == 1)
			{
				m_labDesc.text = string.Concat(new object[]
				{
					Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId + 1000, new object[0]),
					"+",
					info.attrval * 0.01f,
					"%"
				});
			}
			else
			{
				m_labDesc.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId + 1000, new object[0]) + "+" + info.attrval;
			}
		}
		else
		{
			m_labDesc.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId + 1000, new object[0]) + "+" + info.attrval;
		}
		if (itemInfo.count > 1u)
		{
			m_labNum.text = itemInfo.count.ToString();
		}
		else
		{
			m_labNum.text = "";
		}
	}

    /// <summary>
    /// Counts above 1 update both the label and count; otherwise only the label is cleared and
    /// count keeps its value.
    /// </summary>
    public void UpdateNum(int num)
	{
		if (num > 1)
		{
			m_labNum.text = num.ToString();
			count = (uint)num;
		}
		else
		{
			m_labNum.text = "";
		}
	}
}
