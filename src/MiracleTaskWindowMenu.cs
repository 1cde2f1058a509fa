/*
 * Drives a slide-out task panel that lists the hero's current tasks as rows under a scrolling
 * grid. ReFreshWindowTasks loads the row prefab once and then, in SubRefreshWindowTasks, syncs
 * curTasksItemList with the hero's normal tasks, guild tasks and a separate reward row. It
 * creates, updates and destroys rows, then re-sorts them, resizes the collider and moves the
 * scroll bar back to the top. A sibling arrow button toggles the panel through the del delegate,
 * which swaps between HidenToShow and ShowToHiden on each click. Tip effects (the arrow animator,
 * a loaded tips-arrow object and a particle on the normal-class row) are switched by ArrowTipsSet,
 * StopTips and ControlArrowObj.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleTaskWindowMenu : MonoBehaviour
{
    /// <summary>
    /// Row prefab, loaded once by ReFreshWindowTasks; every row, including the reward row, is
    /// instantiated from it.
    /// </summary>
    private GameObject taskItem;

    /// <summary>
    /// Grid transform that rows are parented to; its parent holds the UIScrollView and its
    /// grandparent receives the pinned normal-class row.
    /// </summary>
    private Transform gride;

    private UIScrollBar m_ScrollBar;

    private int taskCount;

    /// <summary>
    /// Shown rows keyed by task id; normal tasks and guild tasks share this dictionary, told apart
    /// by each row's curTaskEnum. The reward row is kept out of it.
    /// </summary>
    public Dictionary<int, MiracleTaskWindowMenuItem> curTasksItemList;

    private BoxCollider boxColl;

    /// <summary>
    /// Action the arrow click runs next; HidenToShow and ShowToHiden each store the other here, so
    /// clicks alternate.
    /// </summary>
    private System.Action del;

    private Vector3 showPos = new Vector3(0, 0, 0);
    /// <summary>
    /// The hidden position is 350 units left of the shown position at the origin, and both are
    /// reached by a 0.3 second TweenPosition.
    /// </summary>
    private Vector3 hidenPos = new Vector3(-350, 0, 0);
    /// <summary>
    /// Vertical step between sorted rows; because it is negative, row n sits at y = -58 * n, going
    /// downward.
    /// </summary>
    private float cellWidth = -58f;
    private GameObject arrowObj;

    /// <summary>
    /// Reward row, created once and then only shown or hidden; it is positioned by SortWindowItem
    /// but never stored in curTasksItemList.
    /// </summary>
    private MiracleTaskWindowMenuItem rewardItem;

    private Vector3 startScale = new Vector3(1f, 1f, 1f);
    private Vector3 endScale = new Vector3(1.5f, 1.5f, 1.5f);
    private GameObject tipsarrow;
    /// <summary>
    /// True while the panel is shown or moving into view; read by ArrowTipsSet to pick which tip to
    /// play.
    /// </summary>
    private bool ishideorshow;
    /// <summary>
    /// True after ArrowTipsSet, so a later toggle replays the tip for the new panel state.
    /// </summary>
    private bool isopentips;

    public void Awake()
    {
        // Starts off-screen so that the HidenToShow call from Start slides the panel in.
        this.transform.localPosition = hidenPos;
    }
    public void Start()
    {
        // The arrow button is a sibling named "UI_Arrow" under the same parent. Its animator is
        // stopped and its scale reset before the first toggle is wired.
        arrowObj = this.transform.parent.Find("UI_Arrow").gameObject;

        arrowObj.GetComponent<Animator>().enabled = false;
        arrowObj.transform.localScale = startScale;

        DelayToShow();
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleArenaAvatarMask>(this.gameObject);
    }
    /// <summary>
    /// Shows or removes the tips arrow at pos inside "TaskBox/UI_TaskTipsArrow". The first show
    /// stores an empty placeholder in tipsarrow before starting the async load. Repeat shows during
    /// loading reach the else branch instead of starting a second load. A hide during loading
    /// destroys the placeholder, and the callback then drops the loaded asset.
    /// </summary>
    public void ControlArrowObj(bool isShow, Vector3 pos)
    {
        if (isShow)
        {
            if (null == tipsarrow)
            {
                GameObject placeholder = new GameObject();
                tipsarrow = placeholder;
                MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TaskTipsArrow", MiracleEnumType.TargetType.BuildRes, typeof(GameObject), (UnityEngine.Object asset) =>
                {
                    // If tipsarrow no longer refers to this call's placeholder, it was hidden or
                    // replaced while the asset loaded, and the result is discarded.
                    if (!object.ReferenceEquals(tipsarrow, placeholder))
                    {
                        return;
                    }
                    GameObject item = asset as GameObject;
                    // Only the placeholder is destroyed here; the real instance then takes its
                    // slot.
                    Destroy(tipsarrow);
                    tipsarrow = null;
                    tipsarrow = MiracleResourceManager.Instance.Instantiate(item, item.name);
                    Transform arrow = this.transform.FindChild("TaskBox/UI_TaskTipsArrow").transform;
                    // The holder is forced active so that the new arrow can be seen under it.
                    if (false == arrow.gameObject.activeInHierarchy)
                    {
                        arrow.gameObject.SetActive(true);
                    }
                    tipsarrow.transform.parent = arrow;
                    tipsarrow.transform.localScale = Vector3.one;
                    tipsarrow.transform.localPosition = Vector3.zero;
                    // The holder is moved rather than the arrow, which stays at the holder's local
                    // origin.
                    arrow.transform.localPosition = pos;
                });
            }
            else
            {
                tipsarrow.SetActive(true);
            }
        }
        else
        {
            if (null != tipsarrow)
            {
                Destroy(tipsarrow);
                tipsarrow = null;
            }
        }
    }
    /// <summary>
    /// Wires the arrow click to ContolHidenShow, slides the panel in and builds the rows. It needs
    /// arrowObj from Start, so it must not run before Start.
    /// </summary>
    public void DelayToShow()
    {
        UIButton btn = arrowObj.GetComponent<UIButton>();
        EventDelegate.Add(btn.onClick, ContolHidenShow);
        HidenToShow();
        ReFreshWindowTasks();
    }
    /// <summary>
    /// ishideorshow is flipped before ArrowTipsSet so that the tip matches the state the panel is
    /// moving to. del then applies the move and sets the same value again. Example: when shown, a
    /// click sets false, the arrow animator starts, and ShowToHiden slides the panel out.
    /// </summary>
    public void ContolHidenShow()
    {
        this.ishideorshow = !this.ishideorshow;
        if (this.isopentips)
        {
            this.ArrowTipsSet();
        }
        del();
    }
    public void HidenToShow()
    {
        del = ShowToHiden;
        TweenPosition.Begin(this.gameObject, 0.3f, showPos);
        // The arrow's rotation marks the state: about -1 degree when shown and -180 when hidden,
        // both over 0.3 seconds.
        TweenRotation.Begin(arrowObj, 0.3f, Quaternion.Euler(new Vector3(0, 0, -1)));
        ishideorshow = true;
    }
    public void ShowToHiden()
    {
        del = HidenToShow;
        TweenPosition.Begin(this.gameObject, 0.3f, hidenPos);
        TweenRotation.Begin(arrowObj, 0.3f, Quaternion.Euler(new Vector3(0, 0, -180)));
        ishideorshow = false;
    }
    /// <summary>
    /// Resets the tip effects through StopTips(false), which also leaves isopentips true. When the
    /// panel is shown, it puts an ongoing-tips particle on the normal-class row. When the panel is
    /// hidden, it plays the arrow's animator instead.
    /// </summary>
    public void ArrowTipsSet()
    {
        this.StopTips(false);
        this.isopentips = true;
        if (ishideorshow)
        {
            // close is true when the MiracleUIAssets instance is missing, or when its object is
            // inactive and the first-charge UI is not open.
            bool close = null == MiracleUIAssets.Instance ||
                (!MiracleUIAssets.Instance.gameObject.activeInHierarchy &&
                MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIFirstCharge) == false);

            if (close == true)
            {
                // Because && binds tighter than ||, this reads as "the task main menu exists and
                // is active" OR "the chat UI is active"; either one clears close.
                if (null != MiracleTaskManager.Instance && null != MiracleTaskManager.Instance.MainMenu &&
                    MiracleTaskManager.Instance.MainMenu.gameObject.activeInHierarchy ||
                    MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_Chat) == true)
                {
                    close = false;
                }
            }

            MiracleTaskWindowMenuItem item = this.GetTaskWindowMenuItemByClass(TaskClass.Task_Class_Normal);
            if (null != item)
            {
                item.InstantiateOngoingTipsParticle(close);
            }
        }
        else
        {
            if (null == arrowObj)
            {
                arrowObj = this.transform.parent.Find("UI_Arrow").gameObject;
            }
            if (null != arrowObj)
            {
                Animator anima = arrowObj.GetComponent<Animator>();
                if (null != anima)
                {
                    anima.enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// With the default isclose true, this clears isopentips so toggles stop replaying tips;
    /// ArrowTipsSet passes false to reset visuals without clearing it. Either way, the arrow
    /// animator stops, its scale returns to 1 and the row particle is switched off.
    /// </summary>
    public void StopTips(bool isclose = true)
    {
        this.isopentips = !isclose;
        if (null == arrowObj)
        {
            // The arrow is looked up again if missing, since this can be called from outside
            // before Start has run.
            arrowObj = this.transform.parent.Find("UI_Arrow").gameObject;
        }
        if (null != arrowObj)
        {
            arrowObj.GetComponent<Animator>().enabled = false;
            arrowObj.transform.localScale = startScale;
        }
        MiracleTaskWindowMenuItem item = this.GetTaskWindowMenuItemByClass(TaskClass.Task_Class_Normal);
        if (null != item)
        {
            item.InstantiateOngoingTipsParticle(false);
        }
    }
    /// <summary>
    /// Callback for when a drag on the scroll view ends. It snaps the list back to the top when the
    /// rows are few: with the reward row visible, at most 2 tracked rows (3 rows in all); without
    /// it, at most 3.
    /// </summary>
    public void OnDragFinish()
    {
        bool isReSetPos = false;
        if (null != rewardItem && rewardItem.gameObject.activeInHierarchy)
        {
            if (curTasksItemList.Count <= 2)
            {
                isReSetPos = true;
            }
        }
        else
        {
            if (curTasksItemList.Count <= 3)
            {
                isReSetPos = true;
            }
        }
        if (isReSetPos)
        {
            ReSetPos();
        }
    }
    /// <summary>
    /// Tweens the scroll bar from its current value to 0 over 0.3 seconds. iTween calls
    /// UpdateScrollBarValue by name on each update, so renaming that method breaks the tween.
    /// </summary>
    public void ReSetPos()
    {
        if (null != m_ScrollBar)
        {
            float val = m_ScrollBar.value;
            // A bar already at 0 starts from 0.1, so a tween still runs and plays a short settle
            // back to the top.
            val = val == 0f ? 0.1f : val;
            iTween.ValueTo(this.gameObject, iTween.Hash("from", val, "to", 0, "onupdate", "UpdateScrollBarValue", "time", 0.3f));
        }
    }
    public void UpdateScrollBarValue(float barValue)
    {
        m_ScrollBar.value = barValue;
    }
    /// <summary>
    /// The first call loads the row prefab asynchronously and refreshes in the callback; later
    /// calls refresh right away. needInitBranchItem rebuilds the class-5 branch rows instead of
    /// updating them in place.
    /// </summary>
    public void ReFreshWindowTasks(bool needInitBranchItem = false)
    {
        if (taskItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UITaskWindowItem", MiracleEnumType.TargetType.UIRes, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                taskItem = asset as GameObject;
                SubRefreshWindowTasks(needInitBranchItem);
            });
        }
        else
        {
            SubRefreshWindowTasks(needInitBranchItem);
        }
    }
    /// <summary>
    /// Syncs the rows with the hero's task data in fixed steps: branch rows, other normal tasks,
    /// guild tasks, removal of rows whose task has gone, the reward row, particles, pinning,
    /// sorting and the collider. It calls ReSetPos at the end if any row was added, removed or
    /// hidden.
    /// </summary>
    public void SubRefreshWindowTasks(bool needInitBranchItem)
    {
        if (null == gride)
        {
            gride = transform.Find("TaskBox/DragPlanPar/DragPlan/Grid").transform;
        }

        // onDragFinished is hooked only when the scroll bar is first found, so the callback is
        // attached once.
        if (null == m_ScrollBar)
        {
            m_ScrollBar = this.transform.Find("TaskBox/ScrollBar").GetComponent<UIScrollBar>();

            gride.transform.parent.GetComponent<UIScrollView>().onDragFinished = OnDragFinish;
        }

        if (curTasksItemList == null)
        {
            curTasksItemList = new Dictionary<int,MiracleTaskWindowMenuItem>();
        }

        if (null == boxColl)
        {
            boxColl = this.transform.Find("TaskBox/Collder").GetComponent<BoxCollider>();
        }

        // 5 serves twice: as the taskClass value that marks branch rows, and as the largest number
        // of branch rows shown.
        int taskShowNum = 5;
        bool isReSriptPos = false;
        if (needInitBranchItem)
        {
            // Existing branch rows are dropped first so that the rebuild below does not collide
            // with keys that are already present in the dictionary.
            if (curTasksItemList.Count > 0)
            {
                List<int> destroyList = new List<int>();
                foreach (KeyValuePair<int, MiracleTaskWindowMenuItem> di in curTasksItemList)
                {
                    if (di.Value.curTaskEnum==MiracleEnumType.TaskClassEnum.NromalTask && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(di.Key) &&
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key].taskClass ==taskShowNum)
                    {
                        // Collects the row's taskId and then removes by it, so this step relies on
                        // each row's taskId matching its dictionary key.
                        destroyList.Add(di.Value.taskId);
                    }
                }
                for (int i = 0; i < destroyList.Count; i++)
                {
                    Destroy(curTasksItemList[destroyList[i]].gameObject);
                    curTasksItemList.Remove(destroyList[i]);
                }
            }

            List<MiracleTaskInfo> windowBranchTaskList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.GetWindowShowBranchTaskList;
            int windowBranchTaskListCount = windowBranchTaskList.Count;
            // Caps the branch rows at 5; for example, 8 listed branch tasks give 5 rows, and 3
            // give 3.
            windowBranchTaskListCount = windowBranchTaskListCount > taskShowNum ? taskShowNum : windowBranchTaskListCount;

            for (int i = 0; i < windowBranchTaskListCount; i++)
            {
                GameObject go = MiracleResourceManager.Instance.Instantiate(taskItem, taskItem.name);
                go.transform.parent = gride;
                go.transform.localScale = Vector3.one;
                
                MiracleTaskWindowMenuItem m = go.GetComponent<MiracleTaskWindowMenuItem>();
                m.UpdateWindowTask(windowBranchTaskList[i], MiracleEnumType.TaskClassEnum.NromalTask);

                curTasksItemList.Add(windowBranchTaskList[i].id, m);
            }

            isReSriptPos = true;
        }
        else
        {
            // Without a rebuild, only the existing class-5 rows are refreshed; new branch tasks
            // get no row until a rebuild.
            foreach (KeyValuePair<int, MiracleTaskWindowMenuItem> di in curTasksItemList)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(di.Key) && 
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key].taskClass == taskShowNum)
                {
                    di.Value.UpdateWindowTask(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key], MiracleEnumType.TaskClassEnum.NromalTask);
                }
            }
        }

        // ControlCaravanState runs before CurTaskDic is read below, so the rows reflect whatever
        // that call changes.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.ControlCaravanState();
        foreach (KeyValuePair<int, MiracleTaskInfo> di in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
        {
            if (di.Value.taskClass != taskShowNum)
            {
                if (curTasksItemList.ContainsKey(di.Key))
                {
                    curTasksItemList[di.Key].UpdateWindowTask(di.Value, MiracleEnumType.TaskClassEnum.NromalTask);
                }
                else
                {
                    GameObject go = MiracleResourceManager.Instance.Instantiate(taskItem, taskItem.name);
                    go.transform.parent = gride;
                    go.transform.localScale = Vector3.one;

                    MiracleTaskWindowMenuItem m = go.GetComponent<MiracleTaskWindowMenuItem>();
                    m.UpdateWindowTask(di.Value, MiracleEnumType.TaskClassEnum.NromalTask);
                    // A new row named "4" that starts inactive takes its visibility from
                    // MiracleTaskMoveControl.isShow for that task id.
                    if (m.gameObject.name == "4" && false == m.gameObject.activeInHierarchy)
                    {
                        m.gameObject.SetActive(MiracleTaskMoveControl.Instance.isShow(m.taskId));
                    }
                    curTasksItemList.Add(di.Key, m);
                    isReSriptPos = true;
                }
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsHaveGuildTask(1))
        {
            foreach (KeyValuePair<int, MiracleAllienceTaskInfo> di in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic)
            {
                if (di.Value.taskClass == 1)
                {
                    // A guild task gets a row unless it is both at BuildingTaskMaxCount rings and
                    // Completed; the removal pass below uses the same test.
                    if (di.Value.curRing != Singleton<MiracleAllienceData>.Instance.BuildingTaskMaxCount ||
                        di.Value.state != MiracleEnumType.TaskState.Completed)
                    {
                        if (curTasksItemList.ContainsKey(di.Key))
                        {
                            curTasksItemList[di.Key].UpdateAllienceWindowTask(di.Value, MiracleEnumType.TaskClassEnum.AllienceTask);
                        }
                        else
                        {
                            GameObject go = MiracleResourceManager.Instance.Instantiate(taskItem, taskItem.name);
                            go.transform.parent = gride;
                            go.transform.localScale = Vector3.one;

                            MiracleTaskWindowMenuItem m = go.GetComponent<MiracleTaskWindowMenuItem>();
                            m.UpdateAllienceWindowTask(di.Value, MiracleEnumType.TaskClassEnum.AllienceTask);

                            curTasksItemList.Add(di.Key, m);
                            isReSriptPos = true;
                        }
                    }
                }
            }
        }
        // Stale ids are gathered first and removed afterwards, because removing entries from a
        // Dictionary while enumerating it throws InvalidOperationException.
        List<int> destroyTaskIDList = new List<int>();
        foreach (KeyValuePair<int, MiracleTaskWindowMenuItem> di in curTasksItemList)
        {
            // Normal rows go when their task left CurTaskDic. Guild rows go when their task left
            // the guild dictionary or reached its final completed ring.
            if (false == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(di.Key) &&
                di.Value.curTaskEnum == MiracleEnumType.TaskClassEnum.NromalTask)
            {
                isReSriptPos = true;
                destroyTaskIDList.Add(di.Key);
            }
            else if (di.Value.curTaskEnum == MiracleEnumType.TaskClassEnum.AllienceTask)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(di.Key))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[di.Key].curRing ==
                        Singleton<MiracleAllienceData>.Instance.BuildingTaskMaxCount &&
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[di.Key].state == MiracleEnumType.TaskState.Completed)
                    {
                        isReSriptPos = true;
                        destroyTaskIDList.Add(di.Key);
                    }
                }
                else
                {
                    isReSriptPos = true;
                    destroyTaskIDList.Add(di.Key);
                }
            }
        }
        for (int i = 0; i < destroyTaskIDList.Count; i++)
        {
            Destroy(curTasksItemList[destroyTaskIDList[i]].gameObject);
            curTasksItemList.Remove(destroyTaskIDList[i]);
        }

        // The reward row is wanted when some task of class 2 exists, no reward task is current (id
        // 0 or less), and fewer reward tasks are finished than the total.
        if (CanGetRewardTask() && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID <= 0 &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks)
        {
            if (null == rewardItem)
            {
                GameObject go = MiracleResourceManager.Instance.Instantiate(taskItem, taskItem.name);
                go.transform.parent = gride;
                go.transform.localScale = Vector3.one;

                this.rewardItem = go.GetComponent<MiracleTaskWindowMenuItem>();

                isReSriptPos = true;
            }

            // Visibility is set only while the row is inactive, so a shown row is not hidden again
            // here; UpDataRewardShow re-applies the push state.
            if (false == rewardItem.gameObject.activeInHierarchy)
            {
                rewardItem.gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OfferReward));
            }

            // Passing null as the task makes the row show the reward entry rather than a
            // particular task.
            rewardItem.UpdateWindowTask(null,MiracleEnumType.TaskClassEnum.NromalTask);
        }
        else if (null != rewardItem && rewardItem.gameObject.activeInHierarchy)
        {
            rewardItem.gameObject.SetActive(false);
            isReSriptPos = true;
        }

        // All particles go off first, then exactly one comes on: the manager's selected row if
        // set, or else the first row in dictionary order.
        SetParticle();
        if (MiracleTaskManager.Instance.curselsctitem != null)
        {
            MiracleTaskManager.Instance.curselsctitem.SetParticleActive(true);
        }
        else
        {
            foreach (MiracleTaskWindowMenuItem di in curTasksItemList.Values)
            {
                di.SetParticleActive(true);
                break;
            }
        }

        // Pinning must come before SortWindowItem and SetCollderSize, so the normal-class row is
        // out of the grid before the others are laid out.
        SetMainClassItemDontDrag();
        SortWindowItem();
        SetCollderSize();

        MiracleTaskWindowMenuItem mainItem = GetTaskWindowMenuItemByClass(TaskClass.Task_Class_Normal);
        if (null != mainItem)
        {
            // The row's y plus its parent's y gives the arrow height in this panel's space. For
            // example, a pinned row at y 162 under a parent at y 0 puts the tips arrow at (100,
            // 162).
            float posy = mainItem.transform.localPosition.y + mainItem.transform.parent.transform.localPosition.y;
            // The tips arrow is shown only when the normal-class row holds task id 10; otherwise
            // any existing arrow is destroyed.
            ControlArrowObj(mainItem.taskId == 10, new Vector3(100, posy, 0));
        }

        if (isReSriptPos)
        {
            ReSetPos();
        }

    }

    /// <summary>
    /// Maps the class to a task id through the hero's task data and returns that row's transform,
    /// or null if no row has that id. Unlike GetTaskWindowMenuItemByClass, it assumes
    /// curTasksItemList has already been created.
    /// </summary>
    public Transform GetTaskItemByClass(TaskClass taskClass)
    {
        int taskId = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.GetTaskIdByClass(taskClass);
        if (curTasksItemList.ContainsKey(taskId))
        {
            return curTasksItemList[taskId].transform;
        }
        return null;
    }

    /// <summary>
    /// Scans the rows in dictionary order and returns the first normal-task row whose current task
    /// has the given class. It returns null if nothing matches or no rows exist yet.
    /// </summary>
    public MiracleTaskWindowMenuItem GetTaskWindowMenuItemByClass(TaskClass taskClass)
    {
        if (null != curTasksItemList)
        {
            foreach (MiracleTaskWindowMenuItem i in curTasksItemList.Values)
            {
                if (i.curTaskEnum == MiracleEnumType.TaskClassEnum.NromalTask )
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(i.taskId) &&
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[i.taskId].taskClass == (int)taskClass)
                    {
                        return i;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Moves the normal-class row out of the grid into the grid's grandparent at (4, 162), so it no
    /// longer moves with the scroll view. The parent check keeps a row that is already pinned from
    /// being moved again.
    /// </summary>
    public void SetMainClassItemDontDrag()
    {
        Transform t = GetTaskItemByClass(TaskClass.Task_Class_Normal);
        if (null != t && t.parent.transform != gride.transform.parent.parent.transform)
        {
            t.parent = gride.transform.parent.parent.transform;
            t.localPosition = new Vector3(4, 162, 0);
        }
    }

    /// <summary>
    /// Turns off the particle on every tracked row and on the reward row; callers then switch on
    /// the single one they want.
    /// </summary>
    public void SetParticle()
    {
        if (curTasksItemList != null)
        {
            foreach (MiracleTaskWindowMenuItem i in curTasksItemList.Values)
            {
                i.SetParticleActive(false);
            }
        }
        if (null != rewardItem)
        {
            rewardItem.SetParticleActive(false);
        }
    }

    /// <summary>
    /// Re-applies visibility that depends on function pushes and MiracleTaskMoveControl without
    /// rebuilding the rows. If the hidden state of a "4" row changed, the rows are re-sorted; the
    /// scroll bar is always returned to the top.
    /// </summary>
    public void UpDataRewardShow()
    {
        if (rewardItem != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID <= 0 &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks< Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks)
        {
            rewardItem.gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OfferReward));
        }

        bool isNeedReFreshPos = false;
        if (curTasksItemList != null)
        {
            foreach (MiracleTaskWindowMenuItem i in curTasksItemList.Values)
            {
                // isShow is checked against the row's current state so that only real changes
                // trigger a re-sort.
                if (i.gameObject.name == "4" && i.gameObject.activeInHierarchy != MiracleTaskMoveControl.Instance.isShow(i.taskId))
                {
                    i.gameObject.SetActive(MiracleTaskMoveControl.Instance.isShow(i.taskId));
                    isNeedReFreshPos = true;
                }
            }
        }

        if (MiracleTaskManager.Instance.curselsctitem != null)
        {
            MiracleTaskManager.Instance.curselsctitem.SetParticleActive(true);
        }

        // If any of these five pushes is active, the task main menu is shown when isTaskModle is
        // false and hidden when it is true.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OfferReward) ||
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_01) ||
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_02) ||
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_03) ||
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_04))
        {
            if (!MiracleTaskManager.Instance.isTaskModle)
            {
                MiracleTaskManager.Instance.ShowTaskMainMenu(true);
            }
            else
            {
                MiracleTaskManager.Instance.ShowTaskMainMenu(false);
            }
        }

        if (isNeedReFreshPos)
        {
            SortWindowItem();
        }

        ReSetPos();
    }

    /// <summary>
    /// Returns true as soon as any task in AllTaskDic has class 2; the loop breaks on the first
    /// match, so the list never holds more than one entry.
    /// </summary>
    public bool CanGetRewardTask()
    {
        bool flag = false;
        List<MiracleTaskInfo> taskList = new List<MiracleTaskInfo>();
        foreach (KeyValuePair<int, MiracleTaskInfo> di in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic)
        {
            if (di.Value.taskClass == 2)
            {
                taskList.Add(di.Value);
                break;
            }
        }
        if (taskList.Count > 0)
        {
            flag = true;
        }

        return flag;
    }

    /// <summary>
    /// Buckets the active rows by task class and stacks them downward from y 0 in a fixed order.
    /// The order is: class 4 rows that isShow allows, the reward row, class 2, guild class 1, class
    /// 7, class 3, then class 5 in branch-list order. Rows of other classes keep their old
    /// positions. Example: two class-4 rows, the reward row and one class-2 row land at y 0, -58,
    /// -116 and -174.
    /// </summary>
    public void SortWindowItem()
    {
        int count = 0;
        List<MiracleTaskWindowMenuItem> sortMainList = new List<MiracleTaskWindowMenuItem>();
        List<MiracleTaskWindowMenuItem> sortReacList = new List<MiracleTaskWindowMenuItem>();
        List<MiracleTaskWindowMenuItem> sortBulidList = new List<MiracleTaskWindowMenuItem>();  
        List<MiracleTaskWindowMenuItem> sortExpeList = new List<MiracleTaskWindowMenuItem>();
        List<MiracleTaskWindowMenuItem> sortAllienceBuildingList = new List<MiracleTaskWindowMenuItem>();
        List<MiracleTaskWindowMenuItem> sortActivityBuildingList = new List<MiracleTaskWindowMenuItem>();

        foreach (KeyValuePair<int, MiracleTaskWindowMenuItem> di in curTasksItemList)
        {
            if (di.Value.gameObject.activeInHierarchy)
            {
                if (di.Value.curTaskEnum == MiracleEnumType.TaskClassEnum.NromalTask)
                {
                    // The indexer throws if a normal row's id is missing from CurTaskDic, so stale
                    // rows must be removed first, as SubRefreshWindowTasks does.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key].taskClass == 2 && di.Value.gameObject.activeInHierarchy)
                    {
                        sortMainList.Add(di.Value);
                    }
                    else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key].taskClass == 4 && di.Value.gameObject.activeInHierarchy && MiracleTaskMoveControl.Instance.isShow(di.Key) == true)
                    {
                        sortReacList.Add(di.Value);
                    }
                    else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key].taskClass == 3)
                    {
                        sortExpeList.Add(di.Value);
                    }
                    else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key].taskClass == 5)
                    {
                        sortActivityBuildingList.Add(di.Value);
                    }
                    else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[di.Key].taskClass == 7)
                    {
                        sortBulidList.Add(di.Value);
                    }
                }
                else if (di.Value.curTaskEnum == MiracleEnumType.TaskClassEnum.AllienceTask &&
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[di.Key].taskClass == 1)
                {
                    sortAllienceBuildingList.Add(di.Value);
                }
            }
        }

        for (int i = 0; i < sortReacList.Count; i++)
        {
            sortReacList[i].transform.localPosition = new Vector3(0, cellWidth * count, 0);
            count++;
        }
        if (null != rewardItem && rewardItem.gameObject.activeInHierarchy)
        {
            rewardItem.transform.localPosition = new Vector3(0, cellWidth * count, 0);
            count++;
        }
        for (int i = 0; i < sortMainList.Count; i++)
        {
            sortMainList[i].transform.localPosition = new Vector3(0, cellWidth * count, 0);
            count++;
        }
        for (int i = 0; i < sortAllienceBuildingList.Count; i++)
        {
            sortAllienceBuildingList[i].transform.localPosition = new Vector3(0, cellWidth * count, 0);
            count++;
        }
        for (int i = 0; i < sortBulidList.Count; i++)
        {
            sortBulidList[i].transform.localPosition = new Vector3(0, cellWidth * count, 0);
            count++;
        }
        for (int i = 0; i < sortExpeList.Count; i++)
        {
            sortExpeList[i].transform.localPosition = new Vector3(0, cellWidth * count, 0);
            count++;
        }
        List<MiracleTaskInfo> windowBranchTaskList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.GetWindowShowBranchTaskList;
        int windowBranchTaskListCount = windowBranchTaskList.Count;
        windowBranchTaskListCount = windowBranchTaskListCount > 5 ? 5 : windowBranchTaskListCount;
        // Class-5 rows follow the branch list order, capped at 5 like the rows created in
        // SubRefreshWindowTasks; a class-5 row not in that list is left where it is.
        for (int i = 0; i < windowBranchTaskListCount; i++)
        {
            for (int n = 0; n < sortActivityBuildingList.Count; n++)
            {
                if (sortActivityBuildingList[n].taskId == windowBranchTaskList[i].id)
                {
                    sortActivityBuildingList[n].transform.localPosition = new Vector3(0, cellWidth * count, 0);
                    count++;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Sizes the panel collider to the number of current tasks: 3 or more get a 250x330 box at the
    /// center, 2 get 250x250 raised 40, and 1 gets 250x180 raised 80. With 0 tasks the collider is
    /// left unchanged.
    /// </summary>
    public void SetCollderSize()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Count >= 3)
        {
            boxColl.center = Vector3.zero;
            boxColl.size = new Vector3(250, 330, 1);
        }
        else
        {
            // This local shadows the taskCount field; only the dictionary count is used here.
            int taskCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Count;
            if (taskCount == 1)
            {
                boxColl.center = new Vector3(0, 80, 1);
                boxColl.size = new Vector3(250, 180, 1);
            }
            else if (taskCount == 2)
            {
                boxColl.center = new Vector3(0, 40, 1);
                boxColl.size = new Vector3(250, 250, 1);
            }
        }
    }

    /// <summary>
    /// Does nothing unless a row exists for taskId. Otherwise it records the id on
    /// MiracleTaskMoveControl before selecting that row, so the selection sees the id that has been
    /// set.
    /// </summary>
    public void ContinueNewTask(int taskId)
    {
        if (curTasksItemList.ContainsKey(taskId))
        {
            DebugUtil.Log("conitnue new task way path   " + taskId);
            MiracleTaskMoveControl.Instance.taskID = taskId;
            curTasksItemList[taskId].SelectThisTask(null);
        }
    }
}
