/*
 * Backs one item slot. Cached child widgets show an item's icon, quality frame and bind mark,
 * while pos records which inventory slot is bound. BindData fills or clears the slot, and Click
 * empties a filled one.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class MiralceUIRebackDataInfo : MonoBehaviour
{
    public UILabel m_label;

    public UISprite m_SprIcon;

    public GameObject m_SprLock;

    public UISprite m_errorSpr;

    private bool init = false;

    private UISprite m_QulitySpr;

    public UInt64 itemid = 0;

    /// <summary>
    /// -1 marks an empty slot; both Click and BindData(null) reset it to this value.
    /// </summary>
    public int pos = -1;

    public void Awake()
    {
        InitComponent();
    }

    public void InitComponent()
    {
        // Guarded so that children are looked up only once, whichever of Awake or BindData runs
        // first.
        if (!init)
        {
            init = true;
            Transform thisTran = transform;
            m_label = thisTran.FindChild("Label").GetComponent<UILabel>();
            m_SprIcon = thisTran.FindChild("UI_ItemIcon").GetComponent<UISprite>();
            m_SprLock = thisTran.FindChild("UI_BindingMark").gameObject;
            m_QulitySpr = thisTran.FindChild("UI_ItemQuality").GetComponent<UISprite>();
            m_errorSpr = thisTran.FindChild("UI_ErrorMark").GetComponent<UISprite>();
        }
    }

    public void Click()
    {
        // Only a bound slot is cleared, and the error mark is left as it is.
        if (pos != -1)
        {
            pos = -1;
            itemid = 0;
            m_SprIcon.gameObject.SetActive(false);
            m_SprLock.SetActive(false);
            m_label.gameObject.SetActive(false);
            m_QulitySpr.gameObject.SetActive(false);
        }
    }

    public void BindData(MiracleItemInfo info = null)
    {
        InitComponent();
        if (info != null)
        {
            pos = (int)info.pos;
            var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.infoId);
            // An unknown item id still records pos but leaves the previous icon and marks
            // untouched.
            if (itemInfo != null)
            {
                m_SprIcon.spriteName = itemInfo.icon;
                m_SprIcon.gameObject.SetActive(true);
                Singleton<ToolHelper>.Instance.SetItemStaticQulity((int)itemInfo.color, m_QulitySpr);
                if (info.isBind)
                {
                    m_SprLock.SetActive(true);
                } else
                {
                    m_SprLock.SetActive(false);
                }
            }
        }
        else
        {
            // A null argument clears the slot like Click does, but leaves the label as it is.
            pos = -1;
            itemid = 0;
            m_SprLock.SetActive(false);
            m_SprIcon.gameObject.SetActive(false);
            m_QulitySpr.gameObject.SetActive(false);
        }
    }
}
