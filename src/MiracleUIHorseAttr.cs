/*
 * Binds one attribute row's title label, value label, increase label and increase flag sprite on
 * first use, then fills them. The title is localized from a text id, the value is shown as given,
 * and the increase label and flag are shown only when a caller passes true for the flag. Every
 * setter calls Init first, so a row works without any separate setup call. The overloads without
 * an increase figure hide the increase label and flag.
 */
using UnityEngine;

public class MiracleUIHorseAttr : MonoBehaviour
{
    UILabel m_title, m_value, m_incre;
    GameObject m_flag;

    /// <summary>
    /// Guards Init so the child lookups run only once. Every setter calls Init, so callers never
    /// need to call it themselves.
    /// </summary>
    private bool init = false;
    public void Init()
    {
        if (init == true) return;
        init = true;
        Transform trans = transform;
        // A missing child leaves its field null. Each setter tests the field before using it, so a
        // row with no increase label or flag still works.
        Transform title = trans.FindChild("Label_Attribute");

        if (null != title)
        {
            m_title = title.GetComponent<UILabel>();
        }
        Transform value = trans.FindChild("Label_AttributeNum");
        if (null != value)
        {
            m_value = value.GetComponent<UILabel>();
            // The value label is blanked when first found, so prefab text is not shown before a
            // setter runs.
            m_value.text = "";
        }
        Transform increase = trans.FindChild("Label_AttributeIncrease");
        if (null != increase)
        {
            m_incre = increase.GetComponent<UILabel>();
            m_incre.text = "";
        }
        Transform flag = trans.FindChild("Sprite_Increase");
        if (null != flag)
        {
            m_flag = flag.gameObject;
        }
    }

    public void SetValue(int value)
    {
        Init();

        // This uses Unity's object-to-bool test, which is false for a null or destroyed component.
        if (m_value)
            m_value.text = value.ToString();

        // The flag and increase label are switched only when they are active, which avoids
        // redundant SetActive calls.
        if (m_flag && m_flag.activeSelf)
            m_flag.SetActive(false);
        if (m_incre && m_incre.gameObject.activeSelf)
            m_incre.gameObject.SetActive(false);
    }

    public void SetAttrValue(int title, int value)
    {
        Init();
 
        if (null != m_title)
        {
            m_title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(title);
        }

        if (m_value)
            m_value.text = value.ToString();

        if (m_flag && m_flag.activeSelf)
            m_flag.SetActive(false);
        if (m_incre && m_incre.gameObject.activeSelf)
            m_incre.gameObject.SetActive(false);
    }

    public void SetAttrValue(int title, int value, int creas, bool flag)
    {
        Init();
        if (null != m_title)
        {
            m_title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(title);
        }

        if (m_value)
            m_value.text = value.ToString();

        // Increase text is written only when it will be shown. When flag is false, the old text
        // stays but the label is hidden.
        if (flag && m_incre)
            m_incre.text = creas.ToString();

        // SetActive runs only when the state differs from flag.
        if (m_flag && m_flag.activeSelf != flag)
            m_flag.SetActive(flag);
        if (m_incre && m_incre.gameObject.activeSelf != flag)
            m_incre.gameObject.SetActive(flag);
    }

    public void SetAttrValue(int title, string value, string creas, bool flag)
    {
        Init();
        if (null != m_title)
        {
            m_title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(title);
        }

        if (m_value)
            m_value.text = value;

        if (flag && m_incre)
            m_incre.text = creas;

        if (m_flag && m_flag.activeSelf != flag)
            m_flag.SetActive(flag);
        if (m_incre && m_incre.gameObject.activeSelf != flag)
            m_incre.gameObject.SetActive(flag);
    }

    public void SetAttrValue(int title, string value)
    {
        // Passes an empty increase and false, so the increase label and flag end up hidden.
        SetAttrValue(title, value, string.Empty, false);
    }
}
