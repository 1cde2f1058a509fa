/*
 * Recycles the fixed set of child widgets under a scroll view, so a long list can be shown with
 * only a few objects. Each widget's name holds the data index it currently shows. Init reads the
 * children, UpdataListItem resets the names and visibility for a new count, and LateUpdate moves
 * the widget that has scrolled out of view to the other end, gives it the next index and places it
 * using the chat panel's height table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIWrapContent : MonoBehaviour
{
    public delegate void OnClickItem(GameObject go,int i);
    public delegate void OnItemChange(GameObject go);

    List<UIWidget> m_itemLists = new List<UIWidget>();
    Transform m_CachedTransform;
    int m_startIndex;
    int m_MaxCount;

    OnItemChange m_ItemChangeCallBack = null;
    
    public UIScrollView m_ScrollView = null;

    private UITable mgrid;
    //缓存对象优化UI
    MiracleChatItem cachedItem;


    public void Awake()
    {
        m_CachedTransform = transform;
        m_ScrollView = m_CachedTransform.parent.GetComponent<UIScrollView>();
        m_ScrollView.GetComponent<UIPanel>().cullWhileDragging = true;
      
        mgrid = transform.GetComponent<UITable>();
        
    }

    public void Init()
    {
        m_itemLists.Clear();
        for (int i = 0; i < m_CachedTransform.childCount;++i)
        {
            Transform tr = m_CachedTransform.GetChild(i);
            UIWidget go = tr.GetComponent<UIWidget>();
            go.name =m_itemLists.Count.ToString();
            m_itemLists.Add(go);
        }
    }

    public void UpdataListItem(int count)
    {
        m_startIndex = 0;
        m_MaxCount = count;
        for (int i = 0; i < m_itemLists.Count;i++)
        {
            UIWidget go = m_itemLists[i];
            go.name = i.ToString();
            go.Invalidate(true);

            // Widgets past count are turned off, so short lists show only as many widgets as there
            // are entries.
            NGUITools.SetActive(go.gameObject, i < count);
        }
    }

    public void LateUpdate()
    {
        if (m_itemLists.Count <= 1)
            return;
        int t = -1;
        int b = -1;
        bool topVisible = m_itemLists[0].isVisible;
        bool bottomVisible = m_itemLists[m_itemLists.Count - 1].isVisible;
        // Recycling happens only when exactly one end is visible, because that shows which
        // direction the list is scrolling.
        if (topVisible == bottomVisible)
            return;
        if (topVisible)
        {
            t = m_itemLists.Count - 1;
            b = 0;
        }
        else if (bottomVisible)
        {
            t = 0;
            b = m_itemLists.Count - 1;
        }
        int t_index = int.Parse(m_itemLists[t].gameObject.name);
        int b_index = int.Parse(m_itemLists[b].gameObject.name);
        // At the first index or at count − 1 recycling stops and the scroll view clamps the
        // content. For example, with count 50 a far widget named 49 turns clamping on.
        if (b_index <= m_startIndex || b_index>=m_MaxCount-1)
        {
            m_ScrollView.restrictWithinPanel = true;
            return;
        }
        else
            m_ScrollView.restrictWithinPanel = false;

        UIWidget tempUIWiget = m_itemLists[t];

        cachedItem = tempUIWiget.transform.GetComponent<MiracleChatItem>();
        m_itemLists.RemoveAt(t);
        m_itemLists.Insert(b, tempUIWiget);
        // For example, with widgets 10 to 19 and the top one visible, the bottom widget 19 is
        // moved to the front and renamed 9. It is renamed before the callback runs, so the
        // callback sees its new index.
        tempUIWiget.name = ((t_index > b_index) ? b_index - 1 : b_index + 1).ToString();
        OnItemChangeMsg(tempUIWiget.gameObject);
        tempUIWiget.cachedTransform.localPosition = new Vector3(0, - MiracleChatPanel.Instance.HeightLists[int.Parse(tempUIWiget.name)]);
    }

    public void SetDelegate(OnItemChange _onItemChange)
    {
        m_ItemChangeCallBack = _onItemChange;
    }
    
    public void OnItemChangeMsg(GameObject go)
    {
        if(m_ItemChangeCallBack!=null)
            m_ItemChangeCallBack.Invoke(go);
    }
}
