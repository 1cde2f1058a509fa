/*
 * Shows one rare attribute row: the name from surface text 1000 + attrId, the formatted current
 * value, and, when a different target value is given, an arrow with that value formatted the same
 * way.
 */
using UnityEngine;

/// <summary>
/// 稀世属性
/// </summary>
public class MiralceUIHorseRare : MonoBehaviour
{
    private UILabel m_labval;
    private UILabel m_attrName;
    private UILabel m_labadd;
    private GameObject m_arr;
    private bool init;

    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform trans = this.transform;
        m_labval = trans.FindChild("Labval").GetComponent<UILabel>();
        m_labadd = trans.FindChild("Labadd").GetComponent<UILabel>();
        m_attrName = trans.FindChild("LabName").GetComponent<UILabel>();
        m_arr = trans.FindChild("Spr").gameObject;
    }
        /// <summary>
    /// 拿到的激活属性，属性名，属性值
    /// </summary>
    /// <param name="attrId"></param>
    /// <param name="attrValue"></param>
    public void SetRareAttrValue(int sNameId, int attrId, int attrValue,int addval)
    {
        Init();
        // The int id is cast straight to AttrType, so attrId must be one of that enum's values for
        // formatting to work.
        AttrType attrTpe = (AttrType)attrId;
        string v = Singleton<ToolHelper>.Instance.GetAttrTypeValue(attrTpe, attrValue);
        // Equal values hide the arrow and the added label. attrValue 50 with addval 80 shows both,
        // and the label is formatted from 80, not from the difference of 30.
        int diffAdd = addval - attrValue;
        if (diffAdd == 0)
        {
            NGUITools.SetActive(m_labadd.gameObject, false);
            NGUITools.SetActive(m_arr,false);
        }
        else
        {
            NGUITools.SetActive(m_labadd.gameObject, true);
            NGUITools.SetActive(m_arr, true);
            var vstr = Singleton<ToolHelper>.Instance.GetAttrTypeValue(attrTpe, addval);
            m_labadd.text = vstr.ToString();
        }
        // Name ids are offset by 1000: attrId 5 reads surface text 1005.
        string name = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((1000 + attrId));
        m_labval.text = v;
        m_attrName.text = name;
    }
}
