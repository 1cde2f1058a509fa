/*
 * Shows one flown item. On first use it caches its quantity label, quality and icon sprites, three
 * star objects and a special-quality sprite from named children. SetFlyItemInfo then fills them
 * from a FlyItem: the atlas and sprite come from its atlas type and icon name, and the quality
 * from its color. The stars come from the item table entry for its infoId, and the quantity
 * appears only when the count is above one.
 */
using UnityEngine;

public class MiracleUIFlyItem : MonoBehaviour
{
    private UILabel m_LabNum;

    private UISprite m_SprQuliry;

    private UISprite m_SprIcon;

    private GameObject[] m_objs;

    private UISprite m_sprite;

    private bool init;

    /// <summary>
    /// Runs once, because the init flag makes later calls return at once, so SetFlyItemInfo can
    /// call it on every update without finding the children again.
    /// </summary>
    private void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform variable = transform;
        m_LabNum = variable.FindChild("Num_Quantity").GetComponent<UILabel>();
        m_SprQuliry = variable.FindChild("UI_ItemQuality").GetComponent<UISprite>();
        m_SprIcon = variable.FindChild("UI_ItemIcon").GetComponent<UISprite>();
        m_objs = new GameObject[3];
        for (int i = 0; i < m_objs.Length; i++)
        {
            // Children are named Star/Star1 to Star/Star3, so index 0 maps to Star1.
            m_objs[i] = variable.FindChild(string.Concat(new object[]
			{
				"Star/Star",
				i + 1
			})).gameObject;
        }
        m_sprite = variable.FindChild("UI_SpecialQuality").GetComponent<UISprite>();
    }

    public void SetFlyItemInfo(FlyItem info)
    {
        Init();
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(null, m_SprIcon, info.atlasType);
        m_SprIcon.spriteName = info.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_SprQuliry, m_sprite);
        ItemInfo info2 = InfoMgr<ItemInfo>.Instance.GetInfo(info.infoId);
        if (info2 != null)
        {
            // Shows the first starNum stars and hides the rest; with starNum 2, Star1 and Star2
            // are active and Star3 is hidden. SetActive is called only when the state differs.
            for (int i = 0; i < m_objs.Length; i++)
            {
                if (i < info2.starNum)
                {
                    if (!m_objs[i].activeSelf)
                    {
                        m_objs[i].SetActive(true);
                    }
                }
                else if (m_objs[i].activeSelf)
                {
                    m_objs[i].SetActive(false);
                }
            }
        }
        else
        {
            // With no table entry for the id, no stars are shown.
            for (int j = 0; j < m_objs.Length; j++)
            {
                if (m_objs[j].activeSelf)
                {
                    m_objs[j].SetActive(false);
                }
            }
        }

        // A count of 0 or 1 leaves the label empty.
        if (info.count > 1)
        {
            m_LabNum.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, info.count);
            return;
        }
        m_LabNum.text = "";
    }
}
