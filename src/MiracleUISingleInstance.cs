/*
 * Builds and drives a horizontally scrolling list of main-line normal story stages, plus a
 * star-reward box and a one-button sweep. Init caches child nodes once, Start wires click
 * handlers, and OpenPanel builds the list through OpenBtnNode and then refreshes the star box
 * through SetStarData. Each stage becomes two table children: a compact item and a hidden detail
 * node that the item's UIPlayTween expands. OnClick_Item and OnClick_ItemByFirst keep one
 * highlighted stage through lastClickItem and spring the panel toward it with OnLocation. Event
 * and network handlers are registered only while the object is enabled, and disabling it destroys
 * the built list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Net;
using ProtoBuf;
using Proto;
using UnityEngine;

public class MiracleUISingleInstance : MonoBehaviour {
    /// <summary>
    /// Spring strength passed to SpringPanel.Begin in OnLocation.
    /// </summary>
    public float strength = 50f;
    /// <summary>
    /// Delay OpenFirst waits before searching the built items for firstId.
    /// </summary>
    public float waitOpenFirstTime = 0.2f;
    /// <summary>
    /// Base horizontal offset for OnLocation; with 120 the thirds used in the click handlers come
    /// to 40.
    /// </summary>
    private float itemWidth = 120f;
    /// <summary>
    /// Delay before the second Reposition on the first build only; see ResetTablePos.
    /// </summary>
    public float initResetTablePosTime = 0.3f;
    /// <summary>
    /// Set by the first Init so that the later calls from Awake and OpenPanel return at once and do
    /// not add duplicate reward slots.
    /// </summary>
    public bool isInit;
    /// <summary>
    /// Becomes true once ResetTablePos has run, so later builds skip its delayed relayout and open
    /// firstId directly.
    /// </summary>
    public bool isCreate;
    /// <summary>
    /// Stage id to expand automatically after a build; 0 means none, and OpenFirst resets it to 0
    /// after one attempt.
    /// </summary>
    public int firstId;
    /// <summary>
    /// Seconds OpenButtonState waits before it enables the colliders again.
    /// </summary>
    public float btnCD = 0.3f;
    public float nextButtonOpenTime;
    public GameObject BtnClose;
    public GameObject lastClickNode;
    public GameObject BtnMop;
    public UISprite BtnReward;
    public GameObject RewardInfo;
    public GameObject RewardInfoTips;
    /// <summary>
    /// The five reward slot lists are filled together in Init, so index i refers to the same Item_i
    /// node in each of them.
    /// </summary>
    public List<GameObject> RewardItemobj = new List<GameObject>();
    public List<UILabel> RewardItemName = new List<UILabel>();
    public List<UILabel> RewardItemCount = new List<UILabel>();
    public List<UISprite> RewardItemIcon = new List<UISprite>();
    public List<UISprite> RewardItemQuilty = new List<UISprite>();
    public UILabel RewardStarLab;
    public UIPanel panel;
    public UITable listTable;
    public UIScrollView listScroll;
    public UIScrollBar listScrollBar;
    public GameObject lastClickItem;//[关卡点击过的Item]
    public GameObject prefab_Item;//[ItemPrefab]
    public GameObject prefab_ItemContent;//[ItemContentPrefab]
    public GameObject object_RewardItem;
    public GameObject object_Arrow01;
    public GameObject object_Arrow02;
    public GameObject mopupResult;
    public GameObject mopupResultIcon_prefeb;
    public GameObject ComfireBtn;
    public UIGrid gridTrans;
    /// <summary>
    /// Maps list position to its compact item; its Count serves as the stage count in the click
    /// positioning logic.
    /// </summary>
    public Dictionary<int, MiracleUISingleInstanceInfo> indexItemMappingDict = new Dictionary<int, MiracleUISingleInstanceInfo>();
    /// <summary>
    /// Links each compact item to the detail component of the same stage so OnInstanceInfoEvt can
    /// refresh both.
    /// </summary>
    public Dictionary<MiracleUISingleInstanceInfo, MiracleUISingleInstanceInfo> itemInfoDict = new Dictionary<MiracleUISingleInstanceInfo, MiracleUISingleInstanceInfo>();
    /// <summary>
    /// Star reward tier chosen by SetStarData; OnClick_BtnReward reads it for the preview.
    /// </summary>
    private StoryStarInfo starinfo;
    /// <summary>
    /// itemid and count are parallel lists filled by SplitRewardDic, one entry per reward.
    /// </summary>
    private List<int> itemid = new List<int>();
    private List<int> count = new List<int>();
    private int totleStar;
    /// <summary>
    /// Star threshold of the current tier, or 0 when SetStarData found no tier.
    /// </summary>
    private int TargetStar;
    #region [关卡UI入口]
    #region [初始化]
    /// <summary>
    /// Runs Init early so every cached reference exists before Start wires the handlers.
    /// </summary>
    public void Awake()
    {
        Init();
    }
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        var target = transform;
        this.BtnClose = target.FindChild("BGNode/BtnClose").gameObject;
        listTable = target.FindChild("ListInstance/Table").GetComponent<UITable>();
        listScroll = target.FindChild("ListInstance").GetComponent<UIScrollView>();
        listScrollBar = target.FindChild("ListInstanceBar").GetComponent<UIScrollBar>();
        prefab_Item = target.FindChild("ListInstance/Table/Item").gameObject;
        prefab_ItemContent = target.FindChild("ListInstance/Table/ItemContent").gameObject;
        BtnMop = target.FindChild("UI_Btn").gameObject;
        BtnReward = target.FindChild("RewardItem/RewardBox").GetComponent<UISprite>();
        RewardInfoTips = target.FindChild("RewardItem/RewardBox/Sprite").gameObject;
        // The claimable hint stays hidden until SetStarData finds the current tier reached.
        RewardInfoTips.SetActive(false);
        RewardInfo = target.FindChild("RewardItem/RewardCheck").gameObject;
        RewardStarLab = target.FindChild("RewardItem/Star/Label").GetComponent<UILabel>();
        // Exactly five slots, Item_0 to Item_4, which OnClick_BtnReward fills by reward position.
        for (int i = 0; i < 5; i++)
        {
            RewardItemobj.Add(RewardInfo.transform.Find("List/Item_" + i).gameObject);
            RewardItemName.Add(RewardInfo.transform.Find("List/Item_" + i + "/Label_Name").GetComponent<UILabel>());
            RewardItemCount.Add(RewardInfo.transform.Find("List/Item_" + i + "/Label_Num").GetComponent<UILabel>());
            RewardItemIcon.Add(RewardInfo.transform.Find("List/Item_" + i + "/Frame/ICON").GetComponent<UISprite>());
            RewardItemQuilty.Add(RewardInfo.transform.Find("List/Item_" + i + "/Frame/Rank").GetComponent<UISprite>());
        }
        // The scroll view's panel, whose transform OnLocation moves.
        panel = listScroll.GetComponent<UIPanel>();
        // Templates are hidden and moved out of the table, so DestroyChildren on the table never
        // removes them and Reposition never lays them out; each clone is activated explicitly.
        prefab_Item.gameObject.SetActive(false);
        prefab_Item.transform.parent = transform;
        prefab_ItemContent.gameObject.SetActive(false);
        prefab_ItemContent.transform.parent = transform;
        object_RewardItem = target.FindChild("RewardItem").gameObject;
        object_Arrow01 = target.FindChild("BGNode/Arrow/Arrow01").gameObject;
        object_Arrow02 = target.FindChild("BGNode/Arrow/Arrow02").gameObject;
        mopupResult = target.FindChild("MopupResult").gameObject;
        mopupResult.SetActive(false);
        // The sweep result icon template is detached from the grid for the same reason, because
        // OpenMopResult clears the grid.
        mopupResultIcon_prefeb = target.FindChild("MopupResult/List/Grid/Item01").gameObject;
        mopupResultIcon_prefeb.gameObject.SetActive(false);
        mopupResultIcon_prefeb.transform.parent = transform;
        ComfireBtn = target.FindChild("MopupResult/Btn_OK").gameObject;
        gridTrans = target.FindChild("MopupResult/List/Grid").GetComponent<UIGrid>();
        object_RewardItem.SetActive(true);
        object_Arrow01.SetActive(false);
        object_Arrow02.SetActive(false);
    }

    /// <summary>
    /// Used on the first build only: it waits, repositions the table and resets the scroll again so
    /// the layout uses settled sizes, and then opens firstId. isCreate is set before the wait, so a
    /// rebuild during the wait takes the direct branch.
    /// </summary>
    private IEnumerator ResetTablePos()
    {
        isCreate = true;
        yield return new WaitForSeconds(initResetTablePosTime);
        listTable.Reposition();
        listScroll.ResetPosition();

        if (firstId != 0)
        {
            StartCoroutine(OpenFirst());
        }
    }

    public void Start()
    {
        UIEventListener.Get(BtnClose).onClick = OnClick_BtnClose;
        UIEventListener.Get(BtnMop).onClick = OnClick_BtnMop;
        UIEventListener.Get(BtnReward.gameObject).onClick = OnClick_BtnReward;
        // A click on the background shelter closes the reward preview and the item box.
        UIEventListener.Get(transform.FindChild("BGNode/UIShelter").gameObject).onClick = ItemCloseClick;
        UIEventListener.Get(ComfireBtn).onClick = OnClick_MopComfire;
        listScrollBar.onChange.Add(new EventDelegate(delegate ()
        {
            // The table holds two children per stage, so more than four children means at least
            // three stages. Arrow01 appears once the bar passes 0.1 and Arrow02 while it is below
            // 0.9.
            this.object_Arrow01.SetActive(this.listTable.transform.childCount > 4 && listScrollBar.value > 0.1f);
            this.object_Arrow02.SetActive(this.listTable.transform.childCount > 4 && listScrollBar.value < 0.9f);
        }));
    }
    #endregion

    #region [按钮]
    /// <summary>
    /// The go argument is not read, so other handlers call this with null to close the preview and
    /// the manager's item box.
    /// </summary>
    private void ItemCloseClick(GameObject go)
    {
        if (RewardInfo.activeSelf)
        {
            RewardInfo.SetActive(false);
        }
        MiracleUIManager.Instance.CloseItemBox();
    }
    private void OnClick_BtnClose(GameObject go)
    {
        ItemCloseClick(null);
        if (RewardInfo.activeSelf)
        {
            RewardInfo.SetActive(false);
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UISingleInstance);
    }
    #endregion

    #region[节点显示]
    private void OnClick_BtnNode()
    {
        OpenBtnNode();
    }

    /// <summary>
    /// When the SingleInstance function is not open, this shows text 90003912 and returns, leaving
    /// the current list as it is.
    /// </summary>
    public void OpenBtnNode()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90003912), true, false);
            return;
        }

        List<StoryInstanceInfo> _infoList = new List<StoryInstanceInfo>();
        int currentchapter = 0;
        foreach (var item in InfoMgr<StoryInstanceInfo>.Instance.InfoDic)
        {
            #region [排序]
            // currentchapter takes the entry's chapter before the check, so the chapter comparison
            // holds for each entry and typeId 1 with mode 1 decides the selection, in InfoDic
            // enumeration order.
            if (currentchapter != item.Value.chapter)
            {
                currentchapter = item.Value.chapter;
            }
            #endregion
            if (currentchapter == item.Value.chapter && item.Value.typeId == 1 && item.Value.mode == 1)
            {
                bool Criteria = true;   //筛选默认条件(主线 && 普通关)

                if (Criteria || MiracleFunctionPushManager.Instance.ClosePush)
                {
                    _infoList.Add(item.Value);

                }
            }
        }

        // Both dictionaries and the old children are cleared first, so indexes restart at 0 and
        // Add does not throw on keys from a previous build.
        itemInfoDict.Clear();
        indexItemMappingDict.Clear();
        NGUITools.DestroyChildren(listTable.transform);
        // With more than two stages, drag helpers are added to the item colliders so that a drag
        // which starts on an item still scrolls the list.
        bool isOpenDrag = _infoList.Count > 2;
        for (int i = 0; i < _infoList.Count; i++)
        {
            //大小关卡选择
            StoryInstanceInfo _info = _infoList[i];

            //小关状态赋值
            MiracleUISingleInstanceInfo _item = ToolHelper.Instance.GetComponentNeed<MiracleUISingleInstanceInfo>(NGUITools.AddChild(listTable.gameObject, prefab_Item));
            //大关状态赋值
            TweenScale _itemContent = NGUITools.AddChild(listTable.gameObject, prefab_ItemContent).GetComponent<TweenScale>();

            // The name is the index, which lets the click handlers fall back to the path "0/width"
            // for the first item.
            _item.index = i;
            _item.name = i.ToString();
            _item.item = _info;
            _item.SetItemUI(this);

            // The detail component sits on the content node; isDetail marks it apart from the
            // compact items.
            var detail = ToolHelper.Instance.GetComponentNeed<MiracleUISingleInstanceInfo>(_itemContent.gameObject);
            detail.item = _info;
            detail.SetDetailUI();
            detail.isDetail = true;
            //大小关卡状态赋值
            _item.gameObject.SetActive(true);
            indexItemMappingDict.Add(i, _item);
            // The detail starts hidden; the width node's UIPlayTween targets it, so clicking the
            // stage expands it.
            _itemContent.gameObject.SetActive(false);

            //Drag冲突修复
            if (isOpenDrag)
            {
                _item.transform.FindChild("width")
                    .gameObject.AddComponent<UIDragScrollView>();
                _item.transform.FindChild("widthMask")
                    .gameObject.AddComponent<UIDragScrollView>();
                _itemContent.transform.FindChild("width")
                    .gameObject.AddComponent<UIDragScrollView>();
            }

            _item.transform.FindChild("Sprite_Light").gameObject.SetActive(false);

            //关卡选择动画
            _item.transform.FindChild("width").GetComponent<UIPlayTween>().tweenTarget = _itemContent.gameObject;

            // A stage below the hero's level gets no active collider and cannot be clicked.
            _item.transform.FindChild("width").GetComponent<BoxCollider>().enabled = Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= detail.item.needLevel; //是否满足打开条件
            UIEventListener.Get(_item.transform.FindChild("width").gameObject).onClick = OnClick_Item;

            itemInfoDict.Add(_item, detail);
        }
        listTable.Reposition();
        listScroll.ResetPosition();

        // The first build relays out after a delay through ResetTablePos; later builds open
        // firstId right away when one is set.
        if (!isCreate)
        {
            // 默认选择第一个关卡
            StartCoroutine(ResetTablePos());
        }
        else 
        {
            if (firstId != 0)
            {
                StartCoroutine(OpenFirst());
            }
        }
    }

    /// <summary>
    /// After waitOpenFirstTime this forces the matching stage open through OnClick_ItemByFirst.
    /// firstId is cleared whether or not a stage matched, so each auto-open is tried only once.
    /// </summary>
    private IEnumerator OpenFirst()
    {
        yield return new WaitForSeconds(waitOpenFirstTime);
        foreach (var item in indexItemMappingDict)
        {
            if (item.Value.item != null && item.Value.item.id == firstId)
            {
                OnClick_ItemByFirst(item.Value.transform.FindChild("width").gameObject, true);
            }
        }
        firstId = 0;
    }
    /// <summary>
    /// 关卡点击事件
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_Item(GameObject go)
    {
        // A node whose grandparent is not the table is swapped for the first stage's width node.
        if (go.transform.parent.parent != listTable.transform)
        {
            go = listTable.transform.FindChild("0/width").gameObject;
        }

        ItemCloseClick(null);

        int index = -1;
        // Clicking a different stage first collapses the highlighted one: it hides the light,
        // records that stage's index for the offset choice, and plays its tween backwards.
        if (lastClickItem != null && lastClickItem != go)
        {
            var _lastClickLight = lastClickItem.transform.parent.FindChild("Sprite_Light").gameObject;
            if (_lastClickLight.activeSelf)
            {
                _lastClickLight.SetActive(false);
                var _lastClickInfo = lastClickItem.transform.parent.GetComponent<MiracleUISingleInstanceInfo>();
                index = _lastClickInfo.index;
                lastClickItem.transform.parent.FindChild("width").GetComponent<UIPlayTween>().Play(false);
            }
        }

        MiracleUISingleInstanceInfo _currentClickInfo = go.transform.parent.GetComponent<MiracleUISingleInstanceInfo>();
        // A locked stage clears the selection and returns after the previous stage has already
        // been collapsed.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < _currentClickInfo.item.needLevel)
        {
            lastClickItem = null;
            return;
        }

        lastClickItem = go;
        //选择动效
        GameObject lightNode = lastClickItem.transform.parent.FindChild("Sprite_Light").gameObject;
        // The highlight toggles, so a second click on the same stage removes it and takes the
        // collapse branch below.
        lightNode.SetActive(!lightNode.activeSelf);
        MiracleUISingleInstanceInfo info = lastClickItem.transform.parent.GetComponent<MiracleUISingleInstanceInfo>();

        // Offset example with itemWidth 120: the default is 120. If a previously open stage sits
        // before this one, it becomes -40. The last stage gets -120 when a previous stage was open
        // and +40 when none was open.
        float des = itemWidth;
        if (lightNode.activeSelf)
        {
            if (index > -1)
            {
                if (index < info.index)
                {
                    des = -itemWidth / 3;
                }
                if (indexItemMappingDict.Count > 1 && info.index == indexItemMappingDict.Count - 1)
                {
                    des = -itemWidth;
                }
            }
            else if (indexItemMappingDict.Count > 1 && info.index == indexItemMappingDict.Count - 1)
            {
                des = itemWidth / 3;
            }
            OnLocation(lastClickItem.transform, des);
        }
        else
        {
            // When a stage collapses and there are more than four stages, one of the last three
            // springs the view to index Count-4. With 10 stages, indexes 9, 8 and 7 scroll to
            // stage 6 with offset 120; with four or fewer stages nothing scrolls.
            if (indexItemMappingDict.Count > 4)
            {
                int chaaIndex = -1;
                if (info.index == indexItemMappingDict.Count - 1)
                {
                    chaaIndex = indexItemMappingDict.Count - 4;
                }
                else if (info.index == indexItemMappingDict.Count - 2)
                {
                    chaaIndex = indexItemMappingDict.Count - 4;
                }
                else if (info.index == indexItemMappingDict.Count - 3)
                {
                    chaaIndex = indexItemMappingDict.Count - 4;
                }
                if (chaaIndex != -1)
                {
                    if (indexItemMappingDict.ContainsKey(chaaIndex))
                    {
                        OnLocation(indexItemMappingDict[chaaIndex].transform, des);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does the same as OnClick_Item but without the level check. With isForce it plays the width
    /// tween forward itself, because no click reaches that UIPlayTween when OpenFirst calls this.
    /// </summary>
    public void OnClick_ItemByFirst(GameObject go, bool isForce = false)
    {
        if (go.transform.parent.parent != listTable.transform)
        {
            go = listTable.transform.FindChild("0/width").gameObject;
        }

        ItemCloseClick(null);

        int index = -1;
        if (lastClickItem != null && lastClickItem != go)
        {
            var _lastClickLight = lastClickItem.transform.parent.FindChild("Sprite_Light").gameObject;
            if (_lastClickLight.activeSelf)
            {
                _lastClickLight.SetActive(false);
                var _lastClickInfo = lastClickItem.transform.parent.GetComponent<MiracleUISingleInstanceInfo>();
                index = _lastClickInfo.index;
                lastClickItem.transform.parent.FindChild("width").GetComponent<UIPlayTween>().Play(false);
            }
        }

        lastClickItem = go;
        if (isForce)
        {
            lastClickItem.transform.parent.FindChild("width").GetComponent<UIPlayTween>().Play(true);
        }

        //选择动效
        GameObject lightNode = lastClickItem.transform.parent.FindChild("Sprite_Light").gameObject;
        lightNode.SetActive(!lightNode.activeSelf);
        MiracleUISingleInstanceInfo info = lastClickItem.transform.parent.GetComponent<MiracleUISingleInstanceInfo>();

        float des = itemWidth;
        if (lightNode.activeSelf)
        {
            if (index > -1)
            {
                if (index < info.index)
                {
                    des = -itemWidth / 3;
                }
                if (indexItemMappingDict.Count > 1 && info.index == indexItemMappingDict.Count - 1)
                {
                    des = -itemWidth;
                }
            }
            else if (indexItemMappingDict.Count > 1 && info.index == indexItemMappingDict.Count - 1)
            {
                des = itemWidth / 3;
            }
            OnLocation(lastClickItem.transform, des);
        }
        else
        {
            if (indexItemMappingDict.Count > 4)
            {
                int chaaIndex = -1;
                if (info.index == indexItemMappingDict.Count - 1)
                {
                    chaaIndex = indexItemMappingDict.Count - 4;
                }
                else if (info.index == indexItemMappingDict.Count - 2)
                {
                    chaaIndex = indexItemMappingDict.Count - 4;
                }
                else if (info.index == indexItemMappingDict.Count - 3)
                {
                    chaaIndex = indexItemMappingDict.Count - 4;
                }
                if (chaaIndex != -1)
                {
                    if (indexItemMappingDict.ContainsKey(chaaIndex))
                    {
                        OnLocation(indexItemMappingDict[chaaIndex].transform, des);
                    }
                }
            }
        }
    }

    public void OnLocation(Transform target, float targetwWidth)
    {
        // Negating the target's position in panel space gives the panel offset that brings the
        // target to the panel origin. An axis that cannot scroll keeps its current value.
        Vector3 targetPos = -panel.cachedTransform.InverseTransformPoint(target.position);
        if (!listScroll.canMoveHorizontally) targetPos.x = panel.cachedTransform.localPosition.x;
        if (!listScroll.canMoveVertically) targetPos.y = panel.cachedTransform.localPosition.y;
        // Subtracting the width shifts the stop point; for example, an offset of 120 moves the
        // panel 120 units further left than the target's origin.
        targetPos.x -= targetwWidth;
        SpringPanel.Begin(panel.cachedGameObject, targetPos, strength);
    }
    /// <summary>
    /// Hides the BtnSelect child of the given node and ignores null.
    /// </summary>
    private void CloseBtnNode(GameObject btnNode)
    {
        if (btnNode != null)
        {
            btnNode.transform.FindChild("BtnSelect").gameObject.SetActive(false);
        }
    }
    #endregion

    #region <注册事件>
    /// <summary>
    /// Listeners exist only while the panel is enabled; OnDisable removes them and destroys the
    /// list, so the next OpenPanel rebuilds it. isCreate stays true, so that rebuild skips the
    /// delayed relayout.
    /// </summary>
    private void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleInstanceInfoEvt>(OnInstanceInfoEvt);
        EventDispatcher.Instance.AddEventListener((int)CmdInstance.CmdInstance_StorySweepRes, OnCmdInstance_StorySweepRes);
    }

    private void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleInstanceInfoEvt>(OnInstanceInfoEvt);
        EventDispatcher.Instance.RemoveEventListener((int)CmdInstance.CmdInstance_StorySweepRes, OnCmdInstance_StorySweepRes);
        NGUITools.DestroyChildren(listTable.transform);
    }

    /// <summary>
    /// Refreshes every compact item, and refreshes a detail only while it is shown.
    /// </summary>
    private void OnInstanceInfoEvt(object sender, MiracleInstanceInfoEvt evt)
    {
        foreach (var itemInfo in itemInfoDict)
        {
            itemInfo.Key.SetItemUI(this);
            if (itemInfo.Value.gameObject.activeSelf)
            {
                itemInfo.Value.SetDetailUI();
            }
        }
    }
    private void OnCmdInstance_StorySweepRes(NetMsg msg)
    {
        // The message body is a protobuf CmdInstanceStorySweepRes. Experience above 0 shows text
        // 5052 with the amount, and the award event is published in every case.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Proto.CmdInstanceStorySweepRes data = Serializer.Deserialize<Proto.CmdInstanceStorySweepRes>(ms);
            if (data.exp > 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5052, data.exp), false, true);
            }
            MiracleEventCenter.Instance.Publish(null, new MiracleAwardEvt());
        }
    }
    #endregion

    #region [双击按钮状态]
    /// <summary>
    /// Disables each button's collider and enables it again after btnCD, so every object in the
    /// list needs a Collider.
    /// </summary>
    private void CloseButtonState(List<GameObject> btnList)
    {
        foreach (var item in btnList)
        {
            item.GetComponent<Collider>().enabled = false;
        }
        StartCoroutine(OpenButtonState(btnList));
    }

    private IEnumerator OpenButtonState(List<GameObject> btnList)
    {
        yield return new WaitForSeconds(btnCD);
        foreach (var item in btnList)
        {
            item.GetComponent<Collider>().enabled = true;
        }
    }
    #endregion

    #region <二级页面关卡入口>
    /// <summary>
    /// Init is safe to repeat; the list is built before SetStarData updates the reward box.
    /// </summary>
    public void OpenPanel(int index)
    {
        Init();
        OnClick_BtnNode();
        SetStarData();
    }
    private void OnClick_MopComfire(GameObject go)
    {
        mopupResult.SetActive(false);
    }

    private void OnClick_BtnMop(GameObject go)
    {
        SendSweepReq();
    }
    /// <summary>
    /// Sends an empty one-button sweep request serialized through the Message helper.
    /// </summary>
    public void SendSweepReq()
    {
        CmdInstanceOneButtonSweepReq req = new CmdInstanceOneButtonSweepReq();
        byte[] data = Message<InstanceOneButtonSweepMessage>.Instance.GetData<CmdInstanceOneButtonSweepReq>(req);
        NetClient.Instance.SendData(data, true);
    }
    /// <summary>
    /// Clears the previous icons, shows the result panel and adds one icon per award; an empty list
    /// shows an empty grid.
    /// </summary>
    public void OpenMopResult(List<StoryAwardItem> item)
    {
        NGUITools.DestroyChildren(gridTrans.transform);
        mopupResult.SetActive(true);
        for (int i = 0; i < item.Count; i++)
        {
            MiracleUISingleInstanceMopItem mopicon = ToolHelper.Instance.GetComponentNeed<MiracleUISingleInstanceMopItem>(NGUITools.AddChild(gridTrans.gameObject, mopupResultIcon_prefeb));
            mopicon.name = i.ToString();
            mopicon.gameObject.SetActive(true);
            mopicon.SetData(item[i]);
        }
        gridTrans.Reposition();
    }
    private void OnClick_BtnReward(GameObject go)
    {
        if (RewardInfo.activeSelf)
        {
            RewardInfo.SetActive(false);
        }
        // Uses the same test as SetStarData's grey state: with no target, a target not yet
        // reached, or the hero past the highest tier, it shows the reward preview. Otherwise it
        // sends the claim request. With 25 of 30 stars the preview opens; with 30 of 30 the
        // request goes out.
        int HeroTotalStar = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.StoryTargetStar;

        var all = InfoMgr<StoryStarInfo>.Instance.MapInfoDic.Keys.Max();
        if (TargetStar == 0 || TargetStar > totleStar || HeroTotalStar > all)
        {
            if (starinfo != null)
            {
                RewardInfo.SetActive(true);
                SplitRewardDic(starinfo);
                for (int i = 0; i < itemid.Count; i++)
                {
                    RewardItemobj[i].SetActive(true);
                    RewardItemCount[i].text = count[i].ToString();
                    var iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemid[i]);
                    if (iteminfo != null)
                    {
                        RewardItemName[i].text = MiracleLanguageManager.Instance.GetText(iteminfo.nameID);
                        RewardItemIcon[i].spriteName = iteminfo.icon;

                        RewardItemQuilty[i].color = ToolHelper.Instance.GetRGBColor(iteminfo.color);
                        // The quality frame shows only when the item's color is not 1 and resolves
                        // to a color other than white.
                        RewardItemQuilty[i].gameObject.SetActive(iteminfo.color != 1 && RewardItemQuilty[i].color != Color.white);
                    }
                }
                // Slots after the last reward are hidden so entries from an earlier preview do not
                // remain.
                for (int i = itemid.Count; i < RewardItemobj.Count; i++)
                {
                    RewardItemobj[i].SetActive(false);
                }
            }
        }
        else
        {
            SendStarReq();
        }
    }
    public void SendStarReq()
    {
        Proto.CmdInstanceDrawInstanceStarReq req = new Proto.CmdInstanceDrawInstanceStarReq();
        byte[] data = Message<InstanceDrawInstanceStarMessage>.Instance.GetData<Proto.CmdInstanceDrawInstanceStarReq>(req);
        NetClient.Instance.SendData(data, true);
    }
    /// <summary>
    /// Picks the tier keyed by StoryTargetStar, capped at the largest key. With keys 10, 20 and 30
    /// and a StoryTargetStar of 40, tier 30 is shown grey, because the hero has passed the final
    /// tier. The label reads total/target.
    /// </summary>
    public void SetStarData()
    {

        totleStar = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.StoryAllStar;
        int HeroTotalStar = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.StoryTargetStar;
        var all = InfoMgr<StoryStarInfo>.Instance.MapInfoDic.Keys.Max();
        if (HeroTotalStar > all)
        {
            starinfo = InfoMgr<StoryStarInfo>.Instance.GetInfo(all);
        }
        else
        {
            starinfo = InfoMgr<StoryStarInfo>.Instance.GetInfo(HeroTotalStar);
        }
        if (starinfo != null)
        {
            TargetStar = starinfo.targetStar;
            BtnReward.spriteName = starinfo.icon;
            RewardStarLab.text = totleStar.ToString() + "/" + TargetStar.ToString();
            if (TargetStar == 0 || TargetStar > totleStar || HeroTotalStar > all)
            {
                BtnReward.atlas = ToolHelper.Instance.ReplaceAtlasGray(BtnReward.atlas);
                RewardInfoTips.SetActive(false);
            }
            else
            {
                BtnReward.atlas = ToolHelper.Instance.ReplaceAtlasNormal(BtnReward.atlas);
                RewardInfoTips.SetActive(true);
            }
            return;
        }
        // With no tier found, the box shows the constant 355 sprite in normal colors, with an
        // empty label and no hint.
        TargetStar = 0;
        RewardInfoTips.SetActive(false);
        BtnReward.spriteName = InfoMgr<ConstData>.Instance.GetInfo(355).constdata;
        BtnReward.atlas = ToolHelper.Instance.ReplaceAtlasNormal(BtnReward.atlas);
        RewardStarLab.text = string.Empty;
    }
    /// <summary>
    /// Parses "id#count" pairs separated by '|'; for example "1001#5|1002#2" gives ids [1001, 1002]
    /// and counts [5, 2]. Pieces with fewer than two parts are skipped, and non-numeric parts make
    /// int.Parse throw.
    /// </summary>
    public void SplitRewardDic(StoryStarInfo info)
    {
        itemid.Clear();
        count.Clear();
        string rew = info.reward;
        foreach (var f in rew.Split('|'))
        {
            var s = f.Split('#');
            if (s.Length >= 2)
            {
                itemid.Add(int.Parse(s[0]));
                count.Add(int.Parse(s[1]));
            }
        }
    }
    #endregion

    #endregion
}
