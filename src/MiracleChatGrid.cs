using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Arranges the chat items of the chat panel in a vertical list, one below the other.
/// </summary>

public class MiracleChatGrid : UIWidgetContainer 
{
    public int maxPerLine = 20; //每行最大可以顯示幾個
    public int space_y = 60;//每個物件y軸一定要保留的空間間距

    public bool hideInactive = true;

    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }    

    public Arrangement arrangement;
    public bool animateSmoothly = false;
    public bool sorted = false;

    public delegate void OnReposition ();
    public OnReposition onReposition;

    bool mStarted = false;
    bool mReposition = false;
    UIPanel mPanel;
    UIScrollView mDrag;    
    bool mInitDone = false;

    /// <summary>
    /// Request that the contents of the grid be repositioned on the next update.
    /// </summary>

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    /// <summary>
    /// Ensure we have somewhere to add widgets to.
    /// </summary>

    public void Init ()
    {
        mInitDone = true;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mDrag = NGUITools.FindInParents<UIScrollView>(gameObject);
    }
    
    /// <summary>
    /// Reposition the grid on start().
    /// </summary>

    public void Start ()
    {
        if (!mInitDone) Init();        
        mStarted = true;
        // The first layout snaps items into place without animation, then the setting is restored.
        bool smooth = animateSmoothly;
        animateSmoothly = false;
        if (MiracleChatPanel.Instance != null)
        {
            Reposition(MiracleChatPanel.Instance.mList);
        }
        animateSmoothly = smooth;        
        enabled = false;
    }

    /// <summary>
    /// Reposition the grid when changes are made.
    /// </summary>

    public void Update ()
    {
        if (mReposition && MiracleChatPanel.Instance != null)
        {
            Reposition(MiracleChatPanel.Instance.mList);
        }
        // Runs once per request; repositionNow re-enables the component for one more pass.
        enabled = false;
    }

    /// <summary>
    /// Comparison function should return -1 if left is less than right, 1 if left is greater than right, and 0 if they match.
    /// </summary>

    static public int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }

    /// <summary>
    /// Recalculate the position of all chat items, stacking them vertically by their background height.
    /// </summary>
    [ContextMenu("Execute")]    
    public void Reposition (List<MiracleChatItem> trans)
    {
        // In play mode a call before Start only sets the flag; Start then does the first layout.
        if (Application.isPlaying && !mStarted) { mReposition = true; return; }
        if (!mInitDone) Init();

        mReposition = false;
        Transform myTrans = transform;
        int index = 0;
        int heightIndex = 0;

        for (int i = 0; i < trans.Count;i++ )
        {
            Transform t = trans[i].transform;
            // With hideInactive on, inactive items take no space.
            if (NGUITools.GetActive(t.gameObject) || !hideInactive)
            {
                // Keeps the item's own z so its depth is not reset.
                float depth = t.localPosition.z;
                // Each item sits at the running height total. With backgrounds of 40 and 80 and
                // space_y 60, items land at y 0, -100 and -240.
                Vector3 pos = new Vector3(0, -heightIndex, depth);
                // An item without a MiracleChatItem adds no height, so the next item shares its y.
                if (t.GetComponent<MiracleChatItem>() != null)
                {
                    int Height = t.GetComponent<MiracleChatItem>().back.height;
                    heightIndex = heightIndex + Height + space_y;
                }

                if (animateSmoothly && Application.isPlaying)
                {
                    SpringPosition.Begin(t.gameObject, pos, 15f);
                }
                else
                {
                    t.localPosition = pos;
                }
                if (++index >= maxPerLine && maxPerLine > 0)
                {
                    index = 0;
                }
            }
        }

        // A scroll view takes precedence; otherwise the panel clamps the grid to its bounds.
        if (mDrag != null)
        {
            mDrag.UpdateScrollbars(true);
        }
        else if (mPanel != null)
        {
            mPanel.ConstrainTargetToBounds(myTrans, true);
        }

        if (onReposition != null) onReposition();
    }
}
