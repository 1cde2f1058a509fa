using UnityEngine;

/// <summary>
/// horse exp item.
/// </summary>
public class MiracleUIHorseExp : MonoBehaviour
{
    /// <summary>
    /// num label
    /// </summary>
    private UILabel m_num;
    /// <summary>
    /// icon
    /// </summary>
    private UISprite m_icon;
    /// <summary>
    /// good blue quality .....
    /// </summary>
    private UISprite m_qulity;
    /// <summary>
    /// add sprite
    /// </summary>
    private GameObject m_add;
    /// <summary>
    /// is init|true init
    /// </summary>
    private bool init = false;
    /// <summary>
    /// item id
    /// </summary>
    private int id;
    /// <summary>
    /// red point
    /// </summary>
    private GameObject redPoint;

    /// <summary>
    /// Init this instance
    /// </summary>
    public void Init()
    {
        // Child lookups run only once. SetHorseExpInfo calls Init itself, so the slot works
        // without a separate Init call.
        if (init)
        {
            return;
        }
        init = true;
        Transform t = this.transform;
        m_num = t.FindChild("num").GetComponent<UILabel>();
        m_icon = t.FindChild("Icon").GetComponent<UISprite>();
        m_qulity = t.FindChild("qulity").GetComponent<UISprite>();
        m_add = t.FindChild("add").gameObject;
        redPoint = t.FindChild("redPoint").gameObject;
    }
    /// <summary>
    /// Sets the horse exp info.
    /// </summary>
    /// <param name="infoId">Item identifier.</param>
    /// <param name="horseLevel">Horse level.</param>
    public void SetHorseExpInfo(int infoId, uint horseLevel)
    {
        Init();
        id = infoId;
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        ToolHelper.Instance.SetAtlasAndIconByIconType(itemInfo, m_icon);
        m_icon.spriteName = itemInfo.icon;
        ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, m_qulity);
        // With no online role the count stays 0, so the slot shows the greyed, add-hint state.
        int count = 0;
        if (MiracleHero.Instance.OnLineHeroRole != null)
        {
            count = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(infoId);
        }
        if (count > 0)
        {
            m_num.text = count.ToString();
            // Swapping back to the normal atlas lets a slot greyed on an earlier call show in
            // colour again once items are held.
            m_icon.atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_icon.atlas);
            if (m_add.activeSelf)
            {
                m_add.SetActive(false);
            }
        }
        else
        {
            m_num.text = "";
            m_icon.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_icon.atlas);
            if (!m_add.activeSelf)
            {
                m_add.SetActive(true);
            }
        }

        // The && short-circuits, so the role is read only when count > 0, and count is only set
        // when a role exists. For example, horse level 9 with hero level 10 lights the dot, but
        // level 10 with 10 does not.
        redPoint.SetActive(count > 0 && horseLevel < MiracleHero.Instance.OnLineHeroRole.level);
    }
}
