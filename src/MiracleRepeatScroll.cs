/*
 * Keeps a small fixed set of grid items lined up with an NGUI scroll view, so they can show rows
 * of a longer list of Count rows. Init collects the children of the repeat parent and hooks the
 * scroll view's drag-finished and stopped-moving events to the public delegates. While a child is
 * pressed, Update turns the panel's y offset from m_StartY into a row index clamped to
 * 0..MaxIndex, and SetItem re-places every item and reports it to onInitializeItem. DirectMove
 * jumps to a row, and FixedPos moves the panel and its clip offset to match.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 无限循环滚动效果，GridItem 背景高度决定循环频率
/// </summary>
public class MiracleRepeatScroll : MonoBehaviour
{
    public delegate void OnDragFinished();  //拖动结束时触发
    public delegate void OnInitializeItem(MiracleRepeatScroll repeatScroll, GameObject go, int itemIndex, int scrollIndex);  //设置每个grid位置时触发
    public delegate void OnMoveStop();  //滚动中停止时触发(注意拖动停止也会触发)

    public Transform m_RepeatParent;
    public float m_Size = 100;  //grid的size，决定了重复频率的大小   grid用一个UITexture做精灵，一张大小为 m_Size的图
    public float m_ItemSpringFactor = 0.5f;  //rescrollview吸附的临界点  & 无限循环临界点
    public UIPanel m_ScrollViewPanel;
    public UIScrollView m_ScrollView;
    public Transform m_ScrollViewTrans;
    public List<GameObject> m_RepeatItemList = new List<GameObject>();  //克隆出来需要循环滚动的grid列表
    public int Count = 20;  //克隆出来需要循环滚动的grid列表 长度
    public int MaxIndex;   //最大索引   =  克隆列表总量 - grid总量(告诉脚本需要滚动多少行才能停止)
    public float m_StartY;  //scrollview初始y值，scrollview里的grid每移动一行，y值就增加m_Size
    public int ItemCount;   //grid克隆总个数

    public OnInitializeItem onInitializeItem;
    public OnMoveStop onMoveStop;
    public OnDragFinished onDragFinished;

    bool _isPress = false;
    float _clipOffsetY;  //UIPanel的clipOffset的y值
    int _index;  //滚动到第几行了 +1
    /// <summary>
    /// Must run before scrolling: it records the starting y and clip offset that every later index
    /// is measured from. It also replaces whatever was assigned to the scroll view's onDragFinished
    /// and onStoppedMoving.
    /// </summary>
    public void Init( Transform parent,float size , UIPanel scrollViewPanel , UIScrollView scrollView)
    {
        m_RepeatParent = parent;
        m_Size = size;
        m_ScrollViewPanel = scrollViewPanel;
        m_ScrollView = scrollView;
        m_ScrollViewTrans = m_ScrollViewPanel.transform;
        m_StartY = m_ScrollViewTrans.localPosition.y;
        _clipOffsetY = m_ScrollViewPanel.clipOffset.y;
        m_ScrollView.onDragFinished = this.OnDragFinished_Event;
        m_ScrollView.onStoppedMoving = this.OnStoppedMoving_Event;
        for (int i = 0; i < m_RepeatParent.childCount; i ++ )
        {
            GameObject item = m_RepeatParent.GetChild(i).gameObject;
            if(item != null)
            {
                m_RepeatItemList.Add(item);  
                UIEventListener.Get(item).onPress = this.OnChildPress;
            }
        }
        // Example: Count 20 with 5 children gives MaxIndex 15, so item 0 can show rows 0 to 15 and
        // item 4 rows 4 to 19.
        MaxIndex = Count - m_RepeatItemList.Count;
        ItemCount = m_RepeatParent.childCount;
    }
    /// <summary>
    /// Uses the items already collected, so calling it before Init gives MaxIndex equal to count.
    /// </summary>
    public void SetCount(int count)
    {
        this.Count = count;
        MaxIndex = Count - m_RepeatItemList.Count;
    }

    public void OnDragFinished_Event()
    {
        if (onDragFinished != null)
            onDragFinished();
    }

    public void OnStoppedMoving_Event()
    {
        if (onMoveStop != null)
            onMoveStop();
    }
    public void OnChildPress(GameObject go, bool isPress)
    {
        _isPress = isPress;
    }

    void OnChildDrag(GameObject go, Vector2 delta)
    {

    }

    public void OnFinished_Event()
    {
        onMomentumMove_Event();
    }

    /// <summary>
    /// Recalculates only while a child is held, through the press listeners that Init registers.
    /// </summary>
    public void Update()
    {
        if (!_isPress)
        {
            return;
        }
        onMomentumMove_Event();
    }

    public void onMomentumMove_Event()
    {
        float value = m_ScrollViewTrans.localPosition.y;
        value -= m_StartY;
        // Example with m_Size 100 and m_ItemSpringFactor 0.5: an offset of 240 gives 2.4 and row
        // 2. An offset of 250 gives 2.5, whose fraction is not below 0.5, so it becomes row 3.
        float factor = value / m_Size;
        int floor = Mathf.FloorToInt(factor);
        floor = factor - floor < m_ItemSpringFactor ? floor : floor + 1;
        if (floor > MaxIndex)
        {
            floor = MaxIndex;
        }
        else if (floor < 0)
        {
            floor = 0;
        }
        _index = floor;
        SetItem(floor);
    }

    /// <summary>
    /// Above MaxIndex, index becomes MaxIndex plus offset, so offset only acts past the upper end,
    /// and negatives become 0. _index is set before SetItem because SetItem reports _index to the
    /// callback.
    /// </summary>
    public void DirectMove(int index, int offset = 0)
    {
        if (index > MaxIndex)
        {
            index = MaxIndex + offset;
        }
        else if (index < 0)
        {
            index = 0;
        }
        _index = index;
        SetItem(index);
        FixedPos(_index);
    }
    public void SetItem(int index)
    {
        for (int i = 0; i < m_RepeatItemList.Count; i++ )
        {
            GameObject item = m_RepeatItemList[i];
            // Item i sits m_Size*(i+index) below the parent origin; with index 3 and size 100,
            // item 0 goes to -300 and item 1 to -400.
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, m_Size * -(i + index), item.transform.localPosition.z);
            if (onInitializeItem != null)
                onInitializeItem(this, item, i, _index);
        }
    }
    public void FixedPos(int index)
    {
        // Raising the panel by m_Size*index while lowering the clip offset by the same amount
        // keeps the visible region over the re-placed items.
        m_ScrollViewPanel.clipOffset = new Vector2(m_ScrollViewPanel.clipOffset.x, _clipOffsetY - m_Size * index);
        m_ScrollViewTrans.localPosition = new Vector3(m_ScrollViewTrans.localPosition.x, m_StartY + m_Size * index, m_ScrollViewTrans.localPosition.z);
        //强行关闭SpringPanel，如果强行移动和SpringPanel同时存在，会抽
        SpringPanel springPanel = m_ScrollViewTrans.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            NGUITools.DestroyImmediate(springPanel);
        }
    }
}
