/*
 * Fills a page of item cells. The child cells are gathered once into m_Items, and each setter then
 * pushes item, gem, grid-type or lock state into those cells by index. Every public method first
 * calls InitComponent, so they can be called in any order.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIItemPage : MonoBehaviour
{
    public List<MiracleUIItemInfo> m_Items = new List<MiracleUIItemInfo>();

    /// <summary>
    /// Stays -1 until SetItemInfo or LockPackItem stores the caller's idx.
    /// </summary>
    public int realIdx = -1;

    private bool init=false;
    /// <summary>
    /// Runs only once. Children are looked up by the names "0", "1", and so on up to childCount-1,
    /// so list position i matches the child named i.
    /// </summary>
    public void InitComponent()
    {
        if (init) return;
        init=true;
        m_Items.Clear();
        for (int i=0,count=transform.childCount; i < count; i++)
        {
            Transform goCell = transform.FindChild(i.ToString());
            var cell = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemInfo>(goCell.gameObject);
            m_Items.Add(cell);

        }
    }

    public void SetGridType(MiracleEnumType.ItemGridType type)
    {
        InitComponent();
        for (int i = 0; i < m_Items.Count; i++)
        {
            m_Items[i].m_gridType=type;
        }
    }
    public void SetItemInfo(MiracleItemInfo[] itemInfos,int idx )
    {
        InitComponent();
        realIdx = idx;
        for (int i = 0; i < m_Items.Count; i++)
        {
            // itemInfos is indexed for every cell, so it needs at least m_Items.Count entries.
            m_Items[i].SetItemInfo(itemInfos[i]);
        }
    }
    public void SetItemInfo(MiracleItemInfo itemInfo, int idx, int i)
    {
        InitComponent();
        realIdx = idx;

        // An i past the last cell is ignored, but realIdx is still updated.
        if (i < m_Items.Count)
        {
            m_Items[i].SetItemInfo(itemInfo);
        }

    }

    public void SetGemInfo(MiracleItemInfo[] gems ,int bodyPos)
    {
        InitComponent();
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (i < gems.Length)
            {
                m_Items[i].SetGemInfo(gems[i],bodyPos);
            }
            else
            {
                // Cells past the end of gems are cleared with null and body position -1. For
                // example, 2 gems on 4 cells clear cells 2 and 3.
                m_Items[i].SetGemInfo(null,-1);
            }
        }
    }
    public void OpenPackItem()
    {
        InitComponent();
        for (int i = 0; i < m_Items.Count; i++)
        {
                m_Items[i].SetItemInfo(null);
        }
    }
    public void LockPackItem(int idx )
    {
        InitComponent();
        realIdx = idx;
        for (int i = 0; i < m_Items.Count; i++)
        {
            {
                m_Items[i].LockItemGrid();
            }
        }
    }
}
