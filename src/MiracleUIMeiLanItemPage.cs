/*
 * Lazily gathers one MiracleUIMeiLanItemInfo per child of this transform into m_Items, finding
 * children by the names "0" up to childCount-1. Every public method calls InitComponent first, so
 * the list is filled once before use. The SetItemInfo overloads record the index they are given in
 * realIdx.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIMeiLanItemPage : MonoBehaviour
{
    private bool init = false;
    public List<MiracleUIMeiLanItemInfo> m_Items = new List<MiracleUIMeiLanItemInfo>();
    public int realIdx = -1;

    public void InitComponent()
    {
        if (init)
        {
            return;
        }
        init = true;
        m_Items.Clear();
        int nChildCount = this.transform.childCount;
        for (int i = 0; i < nChildCount; ++i)
        {
            // Children must be named by their index. If a name is missing, FindChild returns null
            // and reading child.gameObject throws, which stops the rest of the list from filling.
            var child = transform.FindChild(i.ToString());
            var itemInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeiLanItemInfo>(child.gameObject);
            m_Items.Add(itemInfo);
        }
    }

    public void SetGridType()
    {
        InitComponent();
    }

    public void SetItemInfo(MiracleItemInfo[] itemInfos, int idx)
    {
        InitComponent();
        realIdx = idx;
        for (int i = 0; i < m_Items.Count; ++i)
        {
        }
    }

    public void SetItemInfo(MiracleItemInfo itemInfo, int idx, int i)
    {
        InitComponent();
        realIdx = idx;
        if (i >= m_Items.Count)
        {
        }
    }
};
