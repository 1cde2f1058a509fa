/*
 * Sets a title row's text and sends presses on its sprite to the given handler, finding the child
 * label and sprite on first use.
 */
using UnityEngine;
using Proto;

public class MiracleUIHeroAttrTitle : MonoBehaviour
{
    private UILabel m_lab;
    private GameObject m_go;

    public void SetTitle(string title, UIEventListener.BoolDelegate act)
    {
        if (null == m_lab)
        {
            m_lab = transform.FindChild("Label").GetComponent<UILabel>();
        }
        if (null == m_go)
        {
            m_go = transform.FindChild("Sprite").gameObject;
        }
        if (m_lab)
        {
            m_lab.text = title;
        }
        if (m_go)
        {
            // Assigning replaces any earlier handler, so calling SetTitle again swaps it.
            UIEventListener.Get(m_go).onPress = act;
        }
    }
}
