/*
 * Panel showing one talent's name, description, icon and quality background. Both show methods
 * refill the widgets on every call but choose a position only when the panel is hidden, so an open
 * panel stays where it is. ShowDetail also closes any open item box and considers whether the pet
 * UI is open. Disabling the panel goes through HideSkillInfo.
 */
using UnityEngine;

/// <summary>
/// 坐骑天赋详细显示
/// </summary>
public class MiracleUIHorseSkillDetail : MonoBehaviour
{
    private UILabel m_name;
    private UISprite m_icon;
    private UILabel m_detail;
    private bool init;
    /// <summary>
    /// Cached in Init and read by both show methods for positioning.
    /// </summary>
    private Transform trans;
    private UISprite m_bg;
    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        trans = transform;
        m_name = trans.FindChild("Lab_Name").GetComponent<UILabel>();
        m_detail = trans.FindChild("Lab_Info").GetComponent<UILabel>();
        m_icon = trans.FindChild("Spr_Icon").GetComponent<UISprite>();
        m_bg = trans.FindChild("IconBg").GetComponent<UISprite>();
    }

    public void ShowDetail(string name,string info,string spr,int quality)
    {
        Init();
        MiracleUIManager.Instance.CloseItemBox();
        m_name.text = name;
        m_detail.text = info;
        m_icon.spriteName = spr;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(quality,m_bg);
        // Position is chosen only when opening; a call while the panel is shown just updates its
        // content.
        if (!this.gameObject.activeSelf)
        {
            Vector3 v = trans.localPosition;

            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet))
            {
                // While the pet UI is open, the panel goes to x = -200 whichever side its parent
                // is on.
                trans.localPosition = new Vector3(-200, v.y, v.z);
            }
            else
            {
                // Placed on the opposite side from the parent: a parent at x < 0 puts the panel at
                // +385, and any other parent puts it at -385.
                if (trans.parent.localPosition.x < 0)
                {
                    trans.localPosition = new Vector3(385, v.y, v.z);
                }
                else
                {
                    trans.localPosition = new Vector3(-385, v.y, v.z);
                }
            }
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Works like ShowDetail but does not close the item box and skips the pet UI check.
    /// </summary>
    public void ShowDetailInBag(string name, string info, string spr, int quality)
    {
        Init();
        m_name.text = name;
        m_detail.text = info;
        m_icon.spriteName = spr;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(quality, m_bg);
        if (!this.gameObject.activeSelf)
        {
            Vector3 v = trans.localPosition;
            if (trans.parent.localPosition.x < 0)
            {
                trans.localPosition = new Vector3(385, v.y, v.z);
            }
            else
            {
                trans.localPosition = new Vector3(-385, v.y, v.z);
            }
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Deactivates only when active, so calling it on a hidden panel does nothing.
    /// </summary>
    public void HideSkillInfo()
    {
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void OnDisable()
    {
        HideSkillInfo();
    }
}
