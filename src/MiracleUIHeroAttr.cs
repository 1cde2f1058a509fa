/*
 * Shows one hero attribute row, with a localized name and the attribute's current value, and
 * passes clicks and presses on its background sprite to callbacks supplied by the caller. Init
 * finds the child widgets and attaches the listeners. InitHeroAttr calls Init, fills both labels
 * and stores the callbacks, so the same row can be refilled for another attribute.
 */
using System;
using Proto;
using UnityEngine;

public class MiracleUIHeroAttr : MonoBehaviour
{
    private UILabel m_title;
    private UILabel m_value;
    private GameObject m_box;

    private bool init = false;
    private int attrId;
    private int lanId;
    public int LanId
    {
        get { return lanId; }
        private set { lanId = value; }
    }
    public int AttrId
    {
        get { return attrId; }
        private set { attrId = value; }
    }

    private Action<GameObject> action;
    private Action<GameObject, bool> press;
    public void Init()
    {
        // This guard means repeated InitHeroAttr calls do not look up the children again or
        // reassign the listeners.
        if (init)
        {
            return;
        }
        init = true;
        Transform t = transform;
        m_title = t.FindChild("key").GetComponent<UILabel>();
        m_value = t.FindChild("value").GetComponent<UILabel>();
        m_box = t.FindChild("Sprite").gameObject;
        UIEventListener.Get(m_box).onClick = ShowDetail;
        UIEventListener.Get(m_box).onPress = PressAttr;
    }

    public void InitHeroAttr(HeroAttrInfo attr, Action<GameObject> act, Action<GameObject, bool> pre)
    {
        Init();
        attrId = attr.attrId;
        lanId = attr.lanId;
        m_title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attr.lanId);
        m_value.text = Singleton<ToolHelper>.Instance.GetAttrValue(attr.attrId);

        // Each call replaces the earlier callbacks. A null callback makes ShowDetail or PressAttr
        // do nothing.
        action = act;
        press = pre;
    }

    public void ShowDetail(GameObject go)
    {
        if (action!= null)
        {
            action(go);
        }
    }

    public void PressAttr(GameObject go, bool state)
    {
        if (press != null)
        {
            press(go, state);
        }
    }
}
