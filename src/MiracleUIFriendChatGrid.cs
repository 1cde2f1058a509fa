/*
 * Stacks this object's children into a downward column for a chat list. Children with a
 * MiracleUIFriendChatItem go to x 0 and push the running offset by their back height plus
 * m_distance. Other children go to x 265 and push it by m_distance only. Each child keeps its z
 * and either snaps or springs into place. Afterwards the parent scroll view or panel is refreshed
 * and onReposition fires.
 */
#region 引用空间命名
using UnityEngine;
#endregion

public class MiracleUIFriendChatGrid : UIWidgetContainer {

    public int m_distance = 30;
    public enum Arrangement {
        Horizontal,
        Vertical,
    }
    public delegate void OnReposition ();

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public bool animateSmoothly = false;
    public bool hideInactive = true;
    /// <summary>
    /// True marks a layout as pending and enables the component so the next Update runs it; false
    /// does nothing.
    /// </summary>
    public bool repositionNow {
        set {
            if (value) {
                mReposition = true;
                enabled = true;
            }
        }
    }
    public bool sorted = false;
    public OnReposition onReposition;
    private bool mStarted = false;
    private bool mReposition = false;
    private UIPanel mPanel ;
    private UIScrollView mDrag;
    private bool mInitDone ;

    public  void Init()
    {
        mInitDone = true;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mDrag = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    #region Start注释
    /// <summary>
    /// The first layout runs with animation forced off so children snap into place; then the
    /// component disables itself.
    /// </summary>
    public void Start () 
    {
        if (!mInitDone) Init();
        mStarted = true;
        bool smooth = animateSmoothly;
        animateSmoothly = false;
        Reposition();
        animateSmoothly = smooth;
        enabled = false;
    }
    #endregion

    #region Update注释
    /// <summary>
    /// Runs a pending layout, then disables itself until repositionNow enables it again.
    /// </summary>
    public void Update () 
    {
        if (mReposition) Reposition();
        enabled = false;
    }
    #endregion

    #region SortByName方法注释
    public static int SortByName (Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }
    #endregion

    #region Reposition方法注释
    [ContextMenu("Execute")]
    public void Reposition()
    {
        // While playing, calls made before Start only mark the layout as pending, and Start
        // performs it.
        if (Application.isPlaying && !mStarted) {
            mReposition = true;
            return;
        }
        if (!mInitDone) Init();
        mReposition = false;
        Transform myTrans = transform;
        int x = 0;
        int y = 0;
        int deltaH = 0;
  		// Example with m_distance 30: a chat item with back height 100 goes to y 0. A plain child
  		// after it goes to y -130 at x 265, and a following item goes to y -160.
  		for (int i = 0; i < myTrans.childCount; ++i) 
        {
            Transform t = myTrans.GetChild(i);
            MiracleUIFriendChatItem w = t.GetComponent<MiracleUIFriendChatItem>();

            if (null != w)
            {
                  if (NGUITools.GetActive(w.gameObject) || !hideInactive) 
                  {
                         float CH = w.transform.localPosition.z;
                         Vector3 pos = new Vector3(0, -deltaH, CH);  
                         deltaH += w.back.height;
                         deltaH += m_distance;
                         if (animateSmoothly && Application.isPlaying) 
                         {
                             SpringPosition.Begin(w.gameObject, pos, 15.0f);
                         }
                         else 
                         {
                             w.transform.localPosition = pos;
                         }
                         ++x;

                         if (maxPerLine > 0 && x >= maxPerLine)
               			 {
                            x = 0;
                            ++y;
               			 }
                     } 
            }else
            { 
               if (NGUITools.GetActive(t.gameObject) || !hideInactive) 
               {
                  float z = t.localPosition.z;
                  Vector3 pos = new Vector3(265, -deltaH, z); 

                  deltaH += m_distance;      
                  if (animateSmoothly && Application.isPlaying) 
                  {
                     SpringPosition.Begin(t.gameObject, pos, 15.0f);
                  }
                  else 
                  {
                     t.localPosition = pos;
                  }
                  ++x;

                  if (maxPerLine > 0 && x >= maxPerLine)
               	{
                     x = 0;
                     ++y;
               	} 
               } 
            }   
        }
        
        // A scroll view takes precedence: its scrollbars are updated and its content is pulled
        // back within bounds. The panel constrains the grid only when there is no scroll view.
        if (mDrag != null) 
        {
            mDrag.UpdateScrollbars(true);
            mDrag.RestrictWithinBounds(true);
        }
        else if (mPanel != null) 
        {
            mPanel.ConstrainTargetToBounds(myTrans, true);
        }
        if (onReposition != null)
        onReposition();
    }
    #endregion
}
