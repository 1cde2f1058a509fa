/*
 * Shows the buffs of one actor, picked by actorEnum and actorId, as a pooled NGUI grid of
 * MiracleUIBuffUIGridItem icons. Each Update re-reads that actor's data from
 * MiracleGameManager.Instance.buffDic. It then recycles items that were queued in removeList, and
 * creates or reuses items for state groups that are not yet in the id mapping. Items move between
 * showItemList and cacheItemList, and idle items are parked under m_NullRoot. Clicking the button
 * or the overflow icon expands the list with a temporary UIPanel, and an Invoke of SetGridVertical
 * collapses it after m_TimeLength seconds. Buff list and remove events clear the grid so that the
 * next Update rebuilds it.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIBuff : MonoBehaviour 
{
    /// <summary>
    /// Prefix of the count label, so three shown items read "X 3".
    /// </summary>
    private const string BuffLabStr = "X ";
    public UIGrid m_UIGrid;
    public Transform m_NullRoot;
    public GameObject m_itemPrefab;

    public ulong actorId;  // 当前查看的玩法性NPC的id
    /// <summary>
    /// Starts at -1 so the first Update always writes the label and button state, even when there
    /// are zero items.
    /// </summary>
    private int buffCount = -1;
    public string buffAtlasName = "LobbyAtlas";

    /// <summary>
    /// Items whose timer ran out queue themselves here; the next Update recycles each of them and
    /// then empties the list.
    /// </summary>
    public List <MiracleUIBuffUIGridItem> removeList = new List <MiracleUIBuffUIGridItem> ();
    /// <summary>
    /// Items currently in the grid, and the order used for their names; recycling moves them to
    /// cacheItemList, and the IndexOf checks keep duplicates out of the cache.
    /// </summary>
    public List <MiracleUIBuffUIGridItem> showItemList = new List<MiracleUIBuffUIGridItem>();
    /// <summary>
    /// Pool of idle, deactivated items; Update takes from the front before it clones the prefab.
    /// </summary>
    public List <MiracleUIBuffUIGridItem> cacheItemList = new List <MiracleUIBuffUIGridItem> ();

    public int tempCount = 0;
    /// <summary>
    /// Cap on shown items; every assignment in this class sets it to maxItemCount.
    /// </summary>
    public int needShowCount = 0;
    /// <summary>
    /// Guards Init so the setup runs once, whether Awake or SetTarget reaches it first.
    /// </summary>
    public bool isInt = false;
    /// <summary>
    /// Maps a state group id to its shown item; Update skips ids already present, so each state
    /// group gets at most one item.
    /// </summary>
    public Dictionary <int , MiracleUIBuffUIGridItem> m_StateGroupMiracleUIBuffUIGridItemMapping = new Dictionary <int , MiracleUIBuffUIGridItem> ();

    /// <summary>
    /// Seconds before the expanded list collapses through SetGridVertical.
    /// </summary>
    public int m_TimeLength = 2;
    public int maxItemCount = 100;
    public MiracleEnumType.ActorEnum actorEnum;

    public MiracleGameManager.ActorBuffData actoryBuffData;

    //Buff 
    public UILabel BuffNumLab;
    public GameObject BuffBtn;

    public bool isUpdateName = false;
    public bool isUpdateGrid = false;

    public GameObject m_ListIcon;
    /// <summary>
    /// Caches the child objects and builds the starting collapsed state; the isInt guard makes
    /// later calls return at once.
    /// </summary>
    public void Init ()
    {
        if (isInt) 
        {
            return;
        }

        isInt = true;

        Transform TR = transform;

        needShowCount = maxItemCount;

        // The root's own UIPanel is removed; SetPanelActive adds a panel on the grid object only
        // while the list is open.
        Destroy (GetComponent <UIPanel> ());

        m_NullRoot = transform;


        // ItemList becomes the overflow icon, drawn with the Buff_More sprite and shown in the
        // horizontal grid when there are more buffs than needShowCount.
        m_ListIcon = TR.FindChild ("ItemList").gameObject;
        m_ListIcon.name = "9999999999";
        UISprite m_UISprite = m_ListIcon.transform.FindChild ("Buff_01").GetComponent <UISprite> ();
        m_UISprite.spriteName = "Buff_More";

        m_ListIcon.gameObject.SetActive (false);

        m_ListIcon.transform.parent = m_NullRoot;

        m_itemPrefab = TR.FindChild ("UIGrid/ItemPrefab").gameObject;
        m_itemPrefab.gameObject.AddComponent <MiracleUIBuffUIGridItem>().Init (this);
        m_itemPrefab.gameObject.SetActive (false);
        // Moving the prefab out of UIGrid before the DestroyChildren call below keeps it from
        // being destroyed with the grid's other children.
        m_itemPrefab.transform.parent = m_NullRoot;

        m_UIGrid = transform.FindChild ("UIGrid").GetComponent <UIGrid>();
        // Inactive items take no slot, so pooled or collapsed items leave no gaps.
        m_UIGrid.hideInactive = true;
        NGUITools.DestroyChildren (m_UIGrid.transform);

        SetPanelActive (false);
 
        // The count button is optional; without this label no click handler is set, and the count
        // block in Update is skipped because BuffBtn stays null.
        Transform m_UIBuffBtn = TR.FindChild ("Icon/Frame/BG/Label");
        if (m_UIBuffBtn != null)
        {
            BuffNumLab =  m_UIBuffBtn.GetComponent <UILabel> ();

            BuffBtn = TR.FindChild ("Icon").gameObject;


            UIEventListener.Get (BuffBtn).onClick = BuffBtn_Event;
        }

    }

    public void Awake ()
    {
        Init ();
    }

    public void Start ()
    {
        // The show-panel handler lives from Start to OnDestroy, while the list and remove handlers
        // below are registered only while the component is enabled.
        UIEventListener.Get (m_ListIcon.gameObject).onClick = OnClickBuffItem;
        NGUITools.AddWidgetCollider (m_ListIcon.gameObject);
        MiracleEventCenter.Instance.Register <MiracleShowPanelEvt>(OnMiracleShowPanelEvt);
    }

    public void OnDestroy ()
    {
        MiracleEventCenter.Instance.Unregister <MiracleShowPanelEvt>(OnMiracleShowPanelEvt);
    }

    public void OnEnable ()
    {
        MiracleEventCenter.Instance.Register <MiracleCmdBuffListNtfEvt>(OnMiracleCmdBuffListNtfEvt);
        MiracleEventCenter.Instance.Register <MiracleCmdBuffRemoveNtfEvt>(OnMiracleCmdBuffRemoveNtfEvt);
    }

    public void OnDisable ()
    {
        MiracleEventCenter.Instance.Unregister <MiracleCmdBuffListNtfEvt>(OnMiracleCmdBuffListNtfEvt);
        MiracleEventCenter.Instance.Unregister <MiracleCmdBuffRemoveNtfEvt>(OnMiracleCmdBuffRemoveNtfEvt);
    }

    public void Update ()
    {
        // Any left mouse press hides the grid object if it is shown.
        if (Input.GetKeyDown (KeyCode.Mouse0))
        {
            if (m_UIGrid.gameObject.activeInHierarchy)
            {
                m_UIGrid.gameObject.SetActive (false);
            }

        }

        //优化刷新
        if (showItemList.Count > needShowCount)
        {
            // Runs only when more items are shown than allowed; with needShowCount at 100, items
            // from index 100 onward are queued for removal.
            for (int i = 0; i < showItemList.Count; i++)
            {
                if (i >= needShowCount)
                {
                    AddToRemoveShowObj (showItemList [i]);
                }
            }
        }


        //删掉时间到了的Item
        if (removeList.Count > 0)
        {
            // Each queued item loses its mapping entry, leaves showItemList, joins the cache once,
            // is reset and is parked under m_NullRoot; isUpdateName then renumbers the items that
            // remain.
            for (int i = 0; i < removeList.Count; i++)
            {
                MiracleUIBuffUIGridItem tempItem = removeList [i];


                if (m_StateGroupMiracleUIBuffUIGridItemMapping.ContainsKey (tempItem.stateGroupData.stateGroup.id))
                {
                    m_StateGroupMiracleUIBuffUIGridItemMapping.Remove (tempItem.stateGroupData.stateGroup.id);
                }
                if (showItemList.IndexOf (tempItem) != -1)
                {
                    showItemList.Remove (tempItem);
                }
                if (cacheItemList.IndexOf (tempItem) == -1)
                {
                    cacheItemList.Add (tempItem);
                }
                tempItem.gameObject.SetActive (false);
                tempItem.ResetData (true);
                tempItem.transform.parent = m_NullRoot;
            }

            removeList.Clear ();
            isUpdateName = true;
        }

        //存储角色
        RefershActor ();

        // RefershActor rebuilds actoryBuffData every frame; when the actor has no entry, the grid
        // is emptied through ResetGridItem(true) below.
        if (actoryBuffData != null)
        {
            if (showItemList.Count < needShowCount)
            {
                tempCount = actoryBuffData.showBuffDic.Count;
                // Walks showBuffDic by index up to needShowCount; with 5 entries and a cap of 100,
                // i runs from 0 to 4, and only ids missing from the mapping get a new item.
                for (int i = 0; i < needShowCount && i < tempCount; i++)
                {
                    if (!m_StateGroupMiracleUIBuffUIGridItemMapping.ContainsKey (actoryBuffData.showBuffDic [i].stateGroup.id))  
                    {
                        MiracleGameManager.StateGroupBuffData tempStateGroupBuffData = actoryBuffData.showBuffDic [i];
                        // Entries already past endTime are skipped unless they carry
                        // constantCBuffData, which the grid item treats as always full.
                        if (tempStateGroupBuffData.endTime - Time.realtimeSinceStartup > 0 || tempStateGroupBuffData.constantCBuffData != null)
                        {
                            MiracleUIBuffUIGridItem tempItem = null;
                            // Reused and cloned items both arrive inactive, because the cache
                            // holds deactivated items and the prefab was deactivated in Init; they
                            // stay hidden until the list is opened.
                            if (cacheItemList.Count > 0)
                            {
                                tempItem = cacheItemList [0];
                                cacheItemList.RemoveAt (0);
                            }
                            else
                            {
                                tempItem = NGUITools.AddChild (m_UIGrid.gameObject, m_itemPrefab).GetComponent <MiracleUIBuffUIGridItem>();
                                tempItem.Init (this);
                                NGUITools.AddWidgetCollider (tempItem.gameObject);
                            }
                            tempItem.SetStateGroupData (tempStateGroupBuffData);
                            showItemList.Add (tempItem);
                            m_StateGroupMiracleUIBuffUIGridItemMapping.Add (tempStateGroupBuffData.stateGroup.id, tempItem);
                            tempItem.transform.parent = m_UIGrid.transform;

                            isUpdateName = true;
                            // In the vertical, expanded layout the description panel is shown at
                            // once.
                            if (m_UIGrid.arrangement == UIGrid.Arrangement.Vertical)
                            {
                                tempItem.SetBuffInfoActive (true);
                            }
                        }
                    }

                }
            }


            // Only the horizontal layout shows the overflow icon, as an extra grid child, when
            // showBuffDic holds more than needShowCount entries; otherwise the icon is hidden and
            // parked, and each reparent sets isUpdateGrid.
            if (m_UIGrid.arrangement == UIGrid.Arrangement.Horizontal)
            {
                if (actoryBuffData.showBuffDic.Count > needShowCount)
                {
                    if (m_ListIcon.transform.parent != m_UIGrid.transform)
                    {
                        isUpdateGrid = true;
                        m_ListIcon.SetActive (true);
                        m_UIGrid.AddChild (m_ListIcon.transform);
                    }
                }
                else 
                {
                    if (m_ListIcon.transform.parent != m_NullRoot.transform)
                    {
                        isUpdateGrid = true;
                        m_ListIcon.SetActive (false);
                        m_ListIcon.transform.parent = m_NullRoot;
                    }
                }
            }
            else
            {
                if (m_ListIcon.transform.parent != m_NullRoot.transform)
                {
                    isUpdateGrid = true;
                    m_ListIcon.SetActive (false);
                    m_ListIcon.transform.parent = m_NullRoot;
                }
            }

        } 
        else
        {
            ResetGridItem (true);
        }

        if (BuffBtn != null)
        {
            // The label and button change only when the shown count changes, and the button hides
            // at zero.
            if (buffCount != showItemList.Count)
            {
                buffCount = showItemList.Count;
                BuffBtn.SetActive (showItemList.Count > 0);
                BuffNumLab.text = BuffLabStr + showItemList.Count;
            }
        }

        UpdateGridItemName ();
        UpdateGrid ();
    }

    /// <summary>
    /// Renames shown items "0", "1" and so on in list order, then requests a reposition, which
    /// UpdateGrid performs right after in the same Update.
    /// </summary>
    public void UpdateGridItemName ()
    {
        if (isUpdateName) 
        {
            for (int i = 0; i < showItemList.Count; i++)
            {

                showItemList [i].name = i.ToString ();
            }
            isUpdateName = false;
            isUpdateGrid = true;
        }
    }

    public void UpdateGrid ()
    {
        if (isUpdateGrid) 
        {
            isUpdateGrid = false;

            OnGridReposition ();

        }
    }


    /// <summary>
    /// Acts only from the horizontal layout: it switches to a top-pivoted vertical list with every
    /// description shown, then adds the panel. Cancelling any pending SetGridVertical first keeps a
    /// single collapse timer running.
    /// </summary>
    public void OnClickBuffItem (GameObject go)
    {
        if (m_UIGrid.arrangement == UIGrid.Arrangement.Horizontal)
        {
            needShowCount = maxItemCount;

            m_UIGrid.arrangement = UIGrid.Arrangement.Vertical;
            m_UIGrid.pivot = UIWidget.Pivot.Top;

            for (int i = 0; i < showItemList.Count; i++)
            {
                showItemList [i].gameObject.SetActive (true);
                showItemList [i].SetBuffInfoActive (true);
            }

            OnGridReposition ();
            SetPanelActive (true);

            if (IsInvoking ("SetGridVertical"))
            {
                CancelInvoke ("SetGridVertical");
            }
            Invoke ("SetGridVertical", m_TimeLength);
        }
    }


    public void OnGridReposition ()
    {
        m_UIGrid.Reposition ();
    }


    /// <summary>
    /// Collapses the list when a panel other than GameUI is shown; toggling active runs OnDisable
    /// and OnEnable, which unregister and re-register the list and remove handlers.
    /// </summary>
    public void OnMiracleShowPanelEvt (object sender, MiracleShowPanelEvt evt)
    {
        if (evt.showType != MiracleEnumType.UIType.GameUI)
        {
            SetGridVertical ();
        }
        gameObject.SetActive (false);
        gameObject.SetActive (true);
    }

    /// <summary>
    /// Collapses the grid by hiding every item and dropping its panel; the arrangement returns
    /// to horizontal.
    /// </summary>
    public void SetGridVertical ()
    {
        // Hidden items stay in showItemList with their data; only their objects are deactivated.
        needShowCount = maxItemCount;
        m_UIGrid.arrangement = UIGrid.Arrangement.Horizontal;

        for (int i = 0; i < showItemList.Count; i++)
        {
            showItemList [i].gameObject.SetActive (false);
        }

        OnGridReposition ();
        SetPanelActive (false);
    }

    public void OnMiracleCmdBuffListNtfEvt (object sender, MiracleCmdBuffListNtfEvt evt)
    {
        // Only events for the actor this grid follows are handled; every item goes back to the
        // cache, so the next Update rebuilds the grid from current data.
        if (evt.actorEnum == actorEnum && evt.targetId == actorId)
        {
            //如果接到这个消息，说明需要刷新，那么需要刷新表里的数据
            ResetGridItem ();
        }
    }

    public void OnMiracleCmdBuffRemoveNtfEvt (object sender, MiracleCmdBuffRemoveNtfEvt evt)
    {
        // evt.RefreshBuff is passed on, so a false value makes ResetGridItem rebuild and reopen an
        // expanded list at once.
        if (evt.actorEnum == actorEnum && evt.targetId == actorId)
        {
            //如果接到这个消息，说明需要刷新，那么需要刷新播放消失动画的数据
            ResetGridItem (evt.RefreshBuff);
        }
    }

    public void OnMiracleCmdBuffUpdateNtfEvt (object sender, MiracleCmdBuffUpdateNtfEvt evt)
    {
        if (evt.actorEnum == actorEnum)
        {
            ulong id = evt.targetId;
        }
    }


    // 管理Panel的深度值
    public void SetPanelActive (bool active)
    {
        // Opening adds a UIPanel with depth 3 to the grid if it has none, and closing destroys it;
        // toggling the grid object then re-runs its OnDisable and OnEnable so its widgets pick up
        // the panel change.
        UIPanel m_UIPanel = m_UIGrid.GetComponent <UIPanel>();
        if (active)
        {
            if (m_UIPanel == null)
            {
                m_UIPanel = m_UIGrid.gameObject.AddComponent <UIPanel>();
                m_UIPanel.depth = 3;
            }
        } 
        else
        {
            Destroy (m_UIPanel);
        }

        m_UIGrid.gameObject.SetActive (false);
        m_UIGrid.gameObject.SetActive (true);
    }
        

    public void ResetRole ()
    {
        actorId = 0;
        actoryBuffData = null;
        actorEnum = MiracleEnumType.ActorEnum.None;
    }

    public void ResetGridItem (bool refreshBuff = true)
    {
        // Records whether the list is expanded (grid active and its first item visible) before the
        // items below are recycled.
        bool open = m_UIGrid.gameObject.activeSelf && showItemList.Count > 0 && showItemList [0].gameObject.activeSelf;

        if (m_StateGroupMiracleUIBuffUIGridItemMapping.Count > 0)
        {
            // Items in the mapping are reset, hidden and cached; the showItemList loop then also
            // parks them under m_NullRoot.
            foreach (var item in m_StateGroupMiracleUIBuffUIGridItemMapping)
            {
                item.Value.ResetData (true);
                item.Value.gameObject.SetActive (false);
                if (cacheItemList.IndexOf (item.Value) == -1)
                {
                    cacheItemList.Add (item.Value);
                }
            }

            m_StateGroupMiracleUIBuffUIGridItemMapping.Clear ();

            isUpdateGrid = true;
        }

        //如果有未缓存的，那么回收到cache里 
        if (showItemList.Count > 0)
        {
            for (int i = 0; i < showItemList.Count; i++)
            {
                showItemList [i].gameObject.SetActive (false);
                showItemList [i].ResetData (true);
                showItemList [i].transform.parent = m_NullRoot;
                if (cacheItemList.IndexOf (showItemList [i]) == -1)
                {
                    cacheItemList.Add (showItemList [i]);
                }
            }
            showItemList.Clear ();
            isUpdateGrid = true;
        }


        // With refreshBuff false and the list open, Update runs now to rebuild items from current
        // data, and the list is reopened; that nested Update can only call ResetGridItem with
        // true, so it goes no deeper.
        if (!refreshBuff)
        {
            if (open)
            {
                Update ();
                needShowCount = maxItemCount;
                for (int i = 0; i < showItemList.Count; i++)
                {
                    showItemList [i].gameObject.SetActive (true);
                }

                m_UIGrid.enabled    = true;
                OnGridReposition ();
                SetPanelActive (true);
            }
        }
    }


    //判断角色是否存在, 判断是否被清除
    public void RefershActor ()
    {
        // Cleared first so that a missing enum or id leaves it null rather than holding the
        // previous actor's data.
        actoryBuffData = null;
        if (MiracleGameManager.Instance.buffDic.ContainsKey (actorEnum) && MiracleGameManager.Instance.buffDic [actorEnum].ContainsKey (actorId))
        {
            actoryBuffData = MiracleGameManager.Instance.buffDic [actorEnum] [actorId];
        }
    }

    /// <summary>
    /// Recycling waits for the owner's next Update, which drains removeList.
    /// </summary>
    public void AddToRemoveShowObj (MiracleUIBuffUIGridItem item)
    {
        removeList.Add (item);
    }

    public void SetTarget (MiracleEnumType.ActorEnum actorEnum, ulong actorId)
    {
        // Asking again for the current target changes nothing.
        if (actorEnum == this.actorEnum && this.actorId == actorId)
        {
            return;
        }

        // Init runs here because this can be called before Awake; afterward its guard makes it do
        // nothing.
        Init ();



        ResetRole ();
        ResetGridItem ();

        this.actorId = actorId;
        this.actorEnum = actorEnum;

        List <CBuffData> actorBuffList = MiracleGameManager.Instance.GetCBuffDataList (actorEnum, actorId);

        // Announces the new target's buff list through MiracleEventCenter, whose list handler
        // clears the grid for matching ids.
        MiracleEventCenter.Instance.Publish <MiracleCmdBuffListNtfEvt>(null, new MiracleCmdBuffListNtfEvt (actorBuffList, actorId, actorEnum));
    }

    /// <summary>
    /// Opens the list in its current arrangement without switching to vertical, and restarts the
    /// collapse timer the same way OnClickBuffItem does.
    /// </summary>
    public void BuffBtn_Event (GameObject go)
    {
        needShowCount = maxItemCount;

        for (int i = 0; i < showItemList.Count; i++)
        {
            showItemList [i].gameObject.SetActive (true);
        }

        m_UIGrid.enabled    = true;
        OnGridReposition ();
        SetPanelActive (true);

        if (IsInvoking ("SetGridVertical"))
        {
            CancelInvoke ("SetGridVertical");
        }
        Invoke ("SetGridVertical", m_TimeLength);
    }
}
