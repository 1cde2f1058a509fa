/*
 * Gathers the turntable item components under this object's children once, and lets callers set
 * one grid type on all of them. SetGridType builds the list itself, so no separate init call is
 * needed.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleUITurntableItemPage : MonoBehaviour
{
    public List<MiracleTurntableUIItemInfo> m_Items = new List<MiracleTurntableUIItemInfo>();

    public int realIdx = -1;

    bool init = false;
    public void InitComponent()
    {
        if (init)
            return;

        init = true;
        m_Items.Clear();

        for (var i = 0; i < transform.childCount; ++i)
        {
            // Children are found by name, so for a childCount of 3 the names "0", "1" and "2" are
            // looked up.
            var tr = transform.FindChild(i.ToString());
            var item = ToolHelper.Instance.GetComponentNeed<MiracleTurntableUIItemInfo>(tr.gameObject);
            m_Items.Add(item);
        }
    }

    public void SetGridType(MiracleEnumType.ItemGridType type)
    {
        InitComponent();
        for (var i = 0; i < m_Items.Count; ++i)
        {
            m_Items[i].m_gridType = type;
        }
    }

}
