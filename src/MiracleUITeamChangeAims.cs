/*
 * Drives a pop-up panel for picking a team target and, in filter mode, a level range, then sending
 * the choice to the server or to the parent MiracleUITeam. Awake runs InitComponent, which finds
 * child widgets and builds the lists through OnRoleLevelEvt and RefershSearchTeam. The left grid
 * holds one button per open target plus an "all" entry. The right grid holds the items created for
 * whichever button is selected, tracked per button in teamTypeDicItemObj. Selecting an item fills
 * _teamInstanceId and the level range that OnClickBtn_OK and RequestChangeTeamTarget later send.
 */
using System;
using Proto;
using UnityEngine;
using System.Collections.Generic;

public class MiracleUITeamChangeAims : MonoBehaviour
{
    /// <summary>
    /// Replaced in InitComponent by constant 471, so 500 only holds before initialisation;
    /// CheckHigh, OnClickRefershSearchTeamItem and CreateTeamSuc use it as the level ceiling.
    /// </summary>
    public int globalhighLv = 500;
    public Vector3 selectBtnAnglue = new Vector3(0, 0, 0);
    public Vector3 unSelectBtnAnglue = new Vector3(0, 0, -180);
    //提供btn和展开obj的字典
    public Dictionary<GameObject, GameObject> openTypeDic = new Dictionary<GameObject, GameObject>();

    //关联btn 和 item 字典
    public Dictionary<MiracleUITeamTargetInfo, List<MiracleUITeamTargetInfo>> teamTypeDicItemObj = new Dictionary<MiracleUITeamTargetInfo, List<MiracleUITeamTargetInfo>>();

    /// <summary>
    /// Set on the first InitComponent call so later calls return at once; the m_TeamFilterType
    /// setter also checks it so that it does not rebuild lists before the widgets are found.
    /// </summary>
    public bool isInit = false;
    public bool isOpen = false;
    public int instanceId=0;
    public int grade=0;
    public int passtimes=0;
    /// <summary>
    /// Float level bounds that Update moves while a press flag is set; CheckHigh and CheckLow clamp
    /// them against each other and against min and max.
    /// </summary>
    public float low;
    public float high;
    /// <summary>
    /// Countdown that shortens the SmoothDamp smoothing time the longer a button is held;
    /// ResethoverTimer puts it back to 10.
    /// </summary>
    public float deltaTime = 10f;
    public float smoothTime = 0.9f;
    public int min;
    public int max;
    public MiracleUITeam uiTeam;
    public GameObject Shelter;
    public GameObject sprite_Match;
    public Transform LeftGridTrans;
    public UIGrid LeftUIGrid;
    public UIScrollView scrollView_intanceList;
    public UILabel Label_Grade;
    public UILabel Label_Times;
    public UILabel Label_Number;
    public GameObject prefab_btn_Left;
    public GameObject prefab_btn_LeftItem;
    public GameObject btn_Close;
    public GameObject Btn_OK;
    public GameObject UI_Match;

    public GameObject lastClickTeamType;
    public GameObject lastClickTeamTypeItem;
    public TeamTargetInfo target = null;

    public GameObject FilterLevel;
    public GameObject Bottom;
    public UILabel BottomLevelLimit;
    public Transform RightGridTrans;
    public UIGrid RightUIGrid;
    public UIPanel RightUIPanel;
    public UIScrollView RightScrollView;
    public GameObject CancelSelectLvGo;
    public UIScrollView LowScrollView;
    public UIPanel LowPanel;
    public MiracleRepeatScroll LowRepeatScroll;
    public UIScrollView HighScrollView;
    public UIPanel HighPanel;
    public MiracleRepeatScroll HighRepeatScroll;
    private TeamFilterType _teamFilterType;
    public TeamFilterType m_TeamFilterType
    {
        set
        {
            // Only a real change rebuilds the lists, because both the Bottom visibility and the
            // level filters in RefershSearchTeam depend on this type.
            if (_teamFilterType != value)
            {
                _teamFilterType = value;
                if (isInit) OnRoleLevelEvt(null, null);
            }
        }
        get { return _teamFilterType; }
    }
    /// <summary>
    /// Level range that the two filter wheels cover; wheel index 0 maps to _minLv.
    /// </summary>
    private int _minLv;
    private int _maxLv;
    private int _lowLv;
    private int _highLv;
    /// <summary>
    /// Default range around the leader's level, set only when the "all" entry is picked under
    /// TeamTargetFilter; 0 means "not used" and makes the wheels and label fall back to
    /// _lowLv/_highLv.
    /// </summary>
    private int _startLovLv;
    private int _startHighLv;
    /// <summary>
    /// -1 means nothing selected, which OnClickBtn_OK refuses; 0 comes from the "all" entry; other
    /// values are the instance id or target id taken in OnClickRefershSearchTeamItem.
    /// </summary>
    private int _teamInstanceId;
    private bool _activeAll;
    private GameObject _firstGo;
    /// <summary>
    /// When one of these flags is set, Update moves high or low toward a bound each frame.
    /// </summary>
    public bool isPressbtn_HighLevelSprite01;
    public bool isPressbtn_LowLevelSprite01;
    public bool isPressbtn_LowLevelSprite02;
    public bool isPressbtn_HighLevelSprite02;
    /// <summary>
    /// Finds every widget by child path and builds the lists once. It is idempotent, which lets
    /// RequestChangeTeamTarget call it even when Awake has not run yet.
    /// </summary>
    public void InitComponent()
    {
        if (isInit) return; isInit = true;
        // int.Parse throws if the constant is not a plain integer, which would stop initialisation
        // after isInit was already set.
        globalhighLv = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(471).constdata);
        uiTeam = transform.parent.GetComponent<MiracleUITeam>();

        btn_Close = transform.FindChild("BG/Btn_Close").gameObject;
        Shelter = transform.FindChild("Shelter").gameObject;
        Btn_OK = transform.FindChild("BG/Btn_OK").gameObject;
        UI_Match = transform.FindChild("Bottom/UI_Match").gameObject;
        sprite_Match = transform.FindChild("Bottom/UI_Match/Sprite").gameObject;

        LowScrollView = transform.FindChild("Bottom/Filter/Low").GetComponent<UIScrollView>();
        LowPanel = LowScrollView.gameObject.GetComponent<UIPanel>();
        LowRepeatScroll = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRepeatScroll>(LowScrollView.gameObject);
        LowRepeatScroll.Init(LowScrollView.transform.FindChild("Grid").transform, 50f, LowPanel, LowScrollView);

        HighScrollView = transform.FindChild("Bottom/Filter/High").GetComponent<UIScrollView>();
        HighPanel = HighScrollView.gameObject.GetComponent<UIPanel>();
        HighRepeatScroll = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRepeatScroll>(HighScrollView.gameObject);
        HighRepeatScroll.Init(HighScrollView.transform.FindChild("Grid").transform, 50f, HighPanel, HighScrollView);

        Label_Grade = transform.FindChild("Bottom/Filter/InfoBG/Label_Grade/Label").GetComponent<UILabel>();
        Label_Times = transform.FindChild("Bottom/Filter/InfoBG/Label_Times/Label").GetComponent<UILabel>();
        Label_Number = transform.FindChild("Bottom/Filter/InfoBG/Label_Number/Label").GetComponent<UILabel>();
        
        LeftGridTrans = transform.FindChild("Left/EventBG/Grid");
        LeftUIGrid = LeftGridTrans.GetComponent<UIGrid>();
        scrollView_intanceList = transform.FindChild("Left/EventBG").GetComponent<UIScrollView>();
        // Each template is deactivated and moved out of its grid so that NGUITools.DestroyChildren
        // in RefershSearchTeam cannot destroy it and the grid does not lay it out; AddChild clones
        // it later.
        prefab_btn_Left = transform.FindChild("Left/EventBG/Grid/UI_CommonLeftParBtn").gameObject;
        prefab_btn_Left.SetActive(false);
        prefab_btn_Left.transform.parent = this.transform;

        prefab_btn_LeftItem = transform.FindChild("Right/LevelList/Grid/Level01").gameObject;
        prefab_btn_LeftItem.SetActive(false);
        prefab_btn_LeftItem.transform.parent = this.transform;

        FilterLevel = transform.FindChild("Bottom/Filter").gameObject;
        CancelSelectLvGo = transform.FindChild("Bottom/Filter/Panel/Bg").gameObject;
        RightGridTrans = transform.FindChild("Right/LevelList/Grid");
        RightUIGrid = RightGridTrans.GetComponent<UIGrid>();
        Bottom = transform.FindChild("Bottom").gameObject;
        BottomLevelLimit = transform.FindChild("Bottom/Label_Level").GetComponent<UILabel>();
        RightUIPanel = transform.FindChild("Right/LevelList").GetComponent<UIPanel>();
        RightScrollView = RightUIPanel.gameObject.GetComponent<UIScrollView>();

        // Builds the lists right away, so OnEnable can find a first button to select.
        OnRoleLevelEvt(null, null);
    }

    void Awake()
    {
        InitComponent();
    }

    void Start()
    {
        UIEventListener.Get(Btn_OK).onClick = OnClickBtn_OK;
        UIEventListener.Get(btn_Close).onClick = OnClickBtn_Close;
        UIEventListener.Get(Shelter).onClick = OnClickBtn_Close;
        UIEventListener.Get(UI_Match).onClick = OnClickUI_Match;
        UIEventListener.Get(Bottom).onClick = OnClickBottom_SelectLvBtn;
        UIEventListener.Get(CancelSelectLvGo).onClick = OnClickCancelSelectLvGo;
    }

    void Update()
    {
        // Nothing moves until target is set, even while a press flag is set.
        if (target == null) { return; }

        if (isPressbtn_HighLevelSprite01)
        {
            // The velocity is reset to 0 every frame, so SmoothDamp carries no speed over. With
            // smoothTime 0.9 the smoothing time is 0.1 × deltaTime: about 1.0 s at first,
            // shrinking to 0.1 s once deltaTime reaches its floor of 1.
            float orderToDelta = 0;
            deltaTime -= Time.deltaTime;
            if (deltaTime < 1)
            {
                deltaTime = 1;
            }
            high = Mathf.SmoothDamp((float)high, (float)max, ref orderToDelta, (1 - smoothTime) * deltaTime);
            CheckHigh();
        }


        if (isPressbtn_HighLevelSprite02)
        {
            float orderToDelta = 0;
            deltaTime -= Time.deltaTime;
            if (deltaTime < 1)
            {
                deltaTime = 1;
            }
            high = Mathf.SmoothDamp((float)high, (float)low, ref orderToDelta, (1 - smoothTime) * deltaTime);
            CheckHigh();
        }

        if (isPressbtn_LowLevelSprite01)
        {
            float orderToDelta = 0;
            deltaTime -= Time.deltaTime;
            if (deltaTime < 1)
            {
                deltaTime = 1;
            }
            low = Mathf.SmoothDamp((float)low, (float)high, ref orderToDelta, (1 - smoothTime) * deltaTime);
            CheckLow();
        }

        if (isPressbtn_LowLevelSprite02)
        {
            float orderToDelta = 0;
            deltaTime -= Time.deltaTime;
            if (deltaTime < 1)
            {
                deltaTime = 1;
            }
            low = Mathf.SmoothDamp((float)low, (float)min, ref orderToDelta, (1 - smoothTime) * deltaTime);
            CheckLow();
        }
    }

    /// <summary>
    /// Called on level events so that the next press starts slow again.
    /// </summary>
    public void ResethoverTimer()
    {
        deltaTime = 10;
    }

    void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        // Forces a fresh selection each time the panel opens. Until an item is picked, OK shows
        // the error tip.
        _teamInstanceId = -1;
        if (m_TeamFilterType == TeamFilterType.NONE)
        {
            Bottom.SetActive(false);
        }
        else if (m_TeamFilterType == TeamFilterType.TeamTargetFilter)
        {
            Bottom.SetActive(true);
        }
        // Falls back to the first key enumerated when RefershSearchTeam has not set _firstGo, and
        // stays null when the dictionary is empty.
        if (_firstGo == null)
        {
            foreach (var kv in teamTypeDicItemObj)
            {
                _firstGo = kv.Key.gameObject;
                break;
            }
        }
        // Selecting the first button also auto-selects one of its items, which overwrites the -1
        // set above.
        OnClickRefershSearchTeam(_firstGo);
    }

    void OnDisable()
    {
        CancelInvoke("UpdateTime");
        MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(OnRoleLevelEvt);
    }

    /// <summary>
    /// Level changes rebuild both lists, because the instance filters compare against the hero's
    /// and the leader's levels.
    /// </summary>
    void OnRoleLevelEvt(object sender, MiracleRoleLevelEvt evt)
    {
        ResethoverTimer();
        RefershSearchTeam();
    }

    /// <summary>
    /// Rebuilds both grids from config. Each target's clickable "Item" child gets a
    /// MiracleUITeamTargetInfo, which becomes a key in teamTypeDicItemObj. Every right-side item
    /// made for that target is appended to that key's list by AddTeamInstanceItem.
    /// </summary>
    public void RefershSearchTeam()
    {
        // Destroying the old children invalidates every key and item stored in teamTypeDicItemObj,
        // which is why the dictionary is cleared before new keys are added.
        NGUITools.DestroyChildren(LeftGridTrans);
        NGUITools.DestroyChildren(RightGridTrans);
        var teamTargetDic = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
        List<int> allTeamTargetInfo = new List<int>();

        Dictionary<int, TeamInstanceInfo> teamInstanceInfoDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;

        // The "all" id goes first, so its button is created first and becomes _firstGo; after it
        // come targets whose activeId passes CheckTeamTargetOpen.
        allTeamTargetInfo.Add(Singleton<MiracleTeamMessage>.Instance.allTeamTargetId);
        foreach (var item in teamTargetDic)
        {
            if (Singleton<MiracleTeamMessage>.Instance.CheckTeamTargetOpen(item.Value.activeId)) allTeamTargetInfo.Add(item.Key);
        }

        teamTypeDicItemObj.Clear();
        foreach (int id in allTeamTargetInfo)
        {
            // The key must be added before any AddTeamInstanceItem call for this button, because
            // that method indexes teamTypeDicItemObj[itemInfo] directly.
            GameObject btn = NGUITools.AddChild(LeftGridTrans.gameObject, prefab_btn_Left);
            btn.SetActive(true);
            GameObject type = btn.transform.Find("Item").gameObject;
            UIEventListener.Get(type).onClick = OnClickRefershSearchTeam;
            MiracleUITeamTargetInfo btnInfo = Singleton<ToolHelper>.Instance.AddComponents<MiracleUITeamTargetInfo>(type);
            teamTypeDicItemObj.Add(btnInfo, new List<MiracleUITeamTargetInfo>());

            btn.transform.Find("Tween").gameObject.SetActive(false);
            type.transform.Find("UI_Bright").gameObject.SetActive(false);
            // The "all" button gets exactly one item, flagged allTeam, with teamInstanceId 0.
            if(id == Singleton<MiracleTeamMessage>.Instance.allTeamTargetId)
            {
                _firstGo = type;
                btnInfo.allTeam = true;
                btnInfo.teamInstanceId = 0;
                type.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
                type.transform.FindChild("UI_Bright/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
                AddTeamInstanceItem(btnInfo, null, null, true, false);
            }
            else
            {
                TeamTargetInfo item = teamTargetDic[id];
                if (item != null)
                {
                    type.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(item.lan);
                    type.transform.FindChild("UI_Bright/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(item.lan);
                    btnInfo.allTeam = false;
                    btnInfo.teamTargetInfo = item;

                    // A target whose activeId equals the parent's hangUpId gets a target-level
                    // item first, with instanceInfo null. In NONE mode other targets get an
                    // activeAll item, which is hidden again when the "all" button is clicked.
                    if (item.activeId == uiTeam.hangUpId)
                    {
                        btnInfo.teamInstanceId = uiTeam.hangUpId;
                        AddTeamInstanceItem(btnInfo, item, null);
                    }
                    else if (m_TeamFilterType == TeamFilterType.NONE)
                    {
                        AddTeamInstanceItem(btnInfo, item, null, false, true);
                    }

                    foreach (var instanceItem in teamInstanceInfoDic)
                    {
                        if (instanceItem.Value.activeId != item.activeId) continue;
                        if (instanceItem.Value.TeamType == 1) continue;
                        // Instances with TeamType 1 are skipped. In NONE mode, instances whose
                        // lvMin is above the hero's level are dropped. In filter mode, instances
                        // are dropped when there is no leader or the leader's level is outside
                        // [lvMin, lvMax].
                        if (m_TeamFilterType == TeamFilterType.NONE && instanceItem.Value.lvMin > Singleton<MiracleHero>.Instance.OnLineHeroRole.level) continue;


                        //筛选满足等级要求的队伍
                        if (m_TeamFilterType == TeamFilterType.TeamTargetFilter && (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count <= 0 || Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level > instanceItem.Value.lvMax || Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level < instanceItem.Value.lvMin)) continue;
                        AddTeamInstanceItem(btnInfo, item, instanceItem.Value);
                    }
                }
            }
        }
        // Re-selects the "all" button so the right grid shows a valid set. Enabling LeftUIGrid
        // makes NGUI lay out the new buttons again.
        OnClickRefershSearchTeam(_firstGo);
        LeftUIGrid.enabled = true;
    }

    /// <summary>
    /// Clones the item template into the right grid and records it under itemInfo's key. targetInfo
    /// must be non-null unless isAll is true, since its lan is read for the label.
    /// </summary>
    public GameObject AddTeamInstanceItem(MiracleUITeamTargetInfo itemInfo, TeamTargetInfo targetInfo, TeamInstanceInfo instanceInfo, bool isAll = false, bool activeAll = false)
    {
        GameObject leftItem = NGUITools.AddChild(RightGridTrans.gameObject, prefab_btn_LeftItem);

        MiracleUITeamTargetInfo item = Singleton<ToolHelper>.Instance.AddComponents<MiracleUITeamTargetInfo>(leftItem);
        if(targetInfo != null)
        {
            item.teamTargetInfo = targetInfo;
        }
        item.teamInstanceInfo = instanceInfo;
        if (instanceInfo != null)
        {
            item.teamInstanceId = instanceInfo.id;
        }
        else if (targetInfo != null)
        {
            // Without an explicit instance, the item takes the id of the first instance met in
            // dictionary order that shares the target's activeId. If none matches, teamInstanceId
            // stays 0, and selecting the item then falls back to the target id.
            Dictionary<int, TeamInstanceInfo> teamInstanceInfoDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
            foreach (var instanceItem in teamInstanceInfoDic)
            {
                if (instanceItem.Value.activeId == targetInfo.activeId)
                {
                    item.teamInstanceId = instanceItem.Value.id;
                    break;
                }
            }
        }
        item.allTeam = isAll;
        item.activeAll = activeAll;
        item.SelectFlagGo = leftItem.transform.Find("UI_Bright").gameObject;
        leftItem.SetActive(true);
        teamTypeDicItemObj[itemInfo].Add(item);
        if (isAll)
        {
            leftItem.transform.FindChild("Label_EventName").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
        }
        else if(activeAll)
        {
            leftItem.transform.FindChild("Label_EventName").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(targetInfo.lan) + "(" + Singleton<MiracleLanguageManager>.Instance.GetText(5841) + ")";
        }
        else
        {
            // Plain items show the target name and, when an instance is attached, its minimum
            // level in text 1082 (e.g. "Name (…lvMin…)").
            leftItem.transform.FindChild("Label_EventName").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(targetInfo.lan) + (instanceInfo != null ? " (" + Singleton<MiracleLanguageManager>.Instance.GetText(1082, Singleton<ToolHelper>.Instance.GetCurLvlShowName(instanceInfo.lvMin)) + ")" : string.Empty);
        }
        UIEventListener.Get(leftItem).onClick = OnClickRefershSearchTeamItem;
        return leftItem;
    }

    //组队点击查找事件列表  

    public void OnClickRefershSearchTeam(GameObject go)
    {
        // Handles a click on a left button's "Item" child. The clicked button's items, or every
        // button's items for the "all" button, are moved back under RightGridTrans and shown. All
        // other items are parked, hidden, under this transform, so the grid lays out only the
        // visible set.
        if (go == null)
            return;
        MiracleUITeamTargetInfo item = Singleton<ToolHelper>.Instance.GetComponent<MiracleUITeamTargetInfo>(go);

        if (item == null) return;

        foreach (var kv in teamTypeDicItemObj)
        {
            kv.Key.transform.Find("UI_Bright").gameObject.SetActive(false);
            // Clicking "all" shows items from every button, except activeAll items, which are
            // parked like those of unselected buttons.
            if (item.allTeam || kv.Key.gameObject == go)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    MiracleUITeamTargetInfo childItem = kv.Value[i];
                    GameObject childObject = childItem.gameObject;
                    if (item.allTeam && childItem.activeAll)
                    {
                        childObject.transform.parent = this.transform;
                        childObject.SetActive(false);
                        continue;
                    }
                    childObject.transform.parent = RightGridTrans;
                    childObject.SetActive(true);
                    if (childItem != null)
                    {
                        // Only the single item under the "all" button has allTeam set. It copies
                        // the clicked button's teamTargetInfo, which is null for the "all" button,
                        // so selecting it gives _teamInstanceId 0.
                        if (childItem.allTeam)
                        {
                            childItem.teamTargetInfo = item.teamTargetInfo;
                            OnClickRefershSearchTeamItem(childObject);
                        }
                        else if (i == 0 && kv.Key.gameObject == go)
                        {
                            OnClickRefershSearchTeamItem(childObject);
                        }
                    }
                }
            }
            else
            {
                // Items of unselected buttons are parked outside the grid instead of destroyed, so
                // switching buttons needs no rebuild.
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    GameObject childObject = kv.Value[i].gameObject;
                    childObject.transform.parent = this.transform;
                    childObject.SetActive(false);
                }
            }
        }
        go.transform.Find("UI_Bright").gameObject.SetActive(true);
        // Re-enabling the grid lets NGUI lay out the reparented items again before the scroll view
        // is reset.
        RightUIGrid.enabled = true;
        RightScrollView.ResetPosition();
        // Panel position and clip offset are set together so the list always opens at the same
        // scroll position after ResetPosition.
        RightUIPanel.transform.localPosition = new Vector3(RightUIPanel.transform.localPosition.x, 159f, 0);
        RightUIPanel.clipOffset = new Vector2(-2, -134f);
    }

    /// <summary>
    /// Handles a click on a right-side item. It moves the single highlight to that item and derives
    /// _teamInstanceId, _activeAll and, in filter mode, the level range that the OK button sends.
    /// </summary>
    public void OnClickRefershSearchTeamItem(GameObject go)
    {
        if (go == null)
            return;
        MiracleUITeamTargetInfo irmTeamTargetInfo = Singleton<ToolHelper>.Instance.GetComponent<MiracleUITeamTargetInfo>(go);

        if (irmTeamTargetInfo == null) return;

        foreach (var kv in teamTypeDicItemObj)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {


                MiracleUITeamTargetInfo itemInfo = kv.Value[i];
                if (itemInfo.SelectFlagGo != null) itemInfo.SelectFlagGo.SetActive(false);
            }
        }
        if(irmTeamTargetInfo.SelectFlagGo != null) irmTeamTargetInfo.SelectFlagGo.SetActive(true);
        // Id order: the item's own teamInstanceId when non-zero, else its target's id when that is
        // non-zero, else 0. For the "all" item (target null) this gives 0.
        if(irmTeamTargetInfo.teamInstanceId == 0)
        {
            if (irmTeamTargetInfo.teamTargetInfo != null && irmTeamTargetInfo.teamTargetInfo.id != 0)
            {
                _teamInstanceId = irmTeamTargetInfo.teamTargetInfo.id;
            }
            else
            {
                _teamInstanceId = irmTeamTargetInfo.teamInstanceId;
            }
        }
        else
        {
            _teamInstanceId = irmTeamTargetInfo.teamInstanceId;
        }
        _activeAll = irmTeamTargetInfo.activeAll;
        _startLovLv = 0;
        _startHighLv = 0;

        // In NONE mode the level fields keep their previous values; only filter mode sets the
        // range.
        if (m_TeamFilterType == TeamFilterType.TeamTargetFilter)
        {
            _minLv = 1;
            _maxLv = globalhighLv;
            // For a concrete instance the range becomes [instance lvMin, global ceiling], with no
            // leader-based start.
            if (irmTeamTargetInfo.teamInstanceId != 0)
            {
                Dictionary<int, TeamInstanceInfo> teamInstanceInfoDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
                TeamInstanceInfo teamInstanceInfo;
                if (teamInstanceInfoDic.TryGetValue(irmTeamTargetInfo.teamInstanceId, out teamInstanceInfo))
                {
                    _minLv = teamInstanceInfo.lvMin;
                }
                _lowLv = _minLv;
                _highLv = _maxLv;
            }
            else
            {
                // Reads LeaderInfo[0], so a leader entry must exist here. Example with ceiling
                // 500: leader level 35 gives 15–55; level 12 keeps 1 and gives 1–32; level 490
                // gives 470 and keeps 500.
                _startLovLv = _minLv;
                _startHighLv = _maxLv;
                if(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level > 20)
                {
                    _startLovLv = (int)Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level - 20;
                }
                if(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level + 20 < globalhighLv)
                {
                    _startHighLv = (int)Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level + 20;
                }
                _lowLv = _startLovLv;
                _highLv = _startHighLv;
            }

            // The start values are at least 1 only in the leader-based branch, so this picks that
            // range; the instance branch leaves them at 0 and shows min–max.
            if(_startLovLv > 0)
            {
                BottomLevelLimit.text = ShowLvText(_startLovLv, true) + "-" + ShowLvText(_startHighLv);
            }
            else
            {
                BottomLevelLimit.text = ShowLvText(_minLv, true) + "-" + ShowLvText(_maxLv);
            }
        }
    }

    /// <summary>
    /// Levels up to 400 are shown as the bare number when noText is set, or formatted through text
    /// 1076 otherwise. Levels above 400 always go through GetCurLvlShowName.
    /// </summary>
    public string ShowLvText(int lv, bool noText = false)
    {
        if(lv <= 400)
        {
            if(noText)
            {
                return lv.ToString();
            }
            else
            {
                return Singleton<MiracleLanguageManager>.Instance.GetText(1076, lv);
            }
        }
        else
        {
            return Singleton<ToolHelper>.Instance.GetCurLvlShowName(lv);
        }
    }

    /// <summary>
    /// Selects the button for the given instance's activeId and then the item with that exact id.
    /// Only when both are found does it confirm through OnClickBtn_OK, which sends the request and
    /// closes the panel.
    /// </summary>
    public void TurnToSpecificActivity(int instanceId)
    {
        var teamInstanceInfoDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
        TeamInstanceInfo teamInstanceInfo;
        if(!teamInstanceInfoDic.TryGetValue(instanceId, out teamInstanceInfo))
        {
            DebugUtil.LogError("TeamInstanceInfo not have id = " + instanceId);
            return;
        }
        bool found = false;
        foreach (var keyValue in teamTypeDicItemObj)
        {
            var targetInfo = keyValue.Key;
            if (targetInfo == null) continue;
            if (targetInfo.teamTargetInfo == null) continue;
            if (targetInfo.teamTargetInfo.activeId == teamInstanceInfo.activeId)
            {
                OnClickRefershSearchTeam(targetInfo.gameObject);
                for (int i = 0; i < keyValue.Value.Count; i++)
                {
                    var itemInfo = keyValue.Value[i];
                    if (itemInfo == null) continue;
                    if(itemInfo.teamInstanceId == instanceId)
                    {
                        OnClickRefershSearchTeamItem(itemInfo.gameObject);
                        found = true;
                        break;
                    }
                }
               // Stops at the first button whose activeId matches, even when none of its items
               // carries instanceId.
               break;
            }
        }

        // Buttons without teamTargetInfo, such as "all", were skipped above, so an unmatched id
        // returns here without sending anything.
        if (!found) return;
        if (_teamInstanceId < 0) return;
        OnClickBtn_OK(null);
    }



    /// <summary>
    /// Scratch list reused by each LeftTime call; it is cleared at the start of every call.
    /// </summary>
    private List<DateTime> times = new List<DateTime>();

    /// <summary>
    /// Returns the seconds from server time to the next listed start time, with readyTime / 60
    /// whole minutes added to each entry. It returns 0 when startTime is empty or no later time is
    /// found.
    /// </summary>
    public int LeftTime(int id)
    {
        times.Clear();
        TeamInstanceInfo instance = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
        string time1 = instance.startTime;
        if (String.IsNullOrEmpty(time1))
        {
            return 0;
        }
        // Entries are separated by '|'. Each entry is split on '#', and its second part is parsed
        // as an integer and joined back with ':' before DateTime conversion.
        string[] strs = time1.Split('|');
        foreach (var str in strs)
        {
            string[] strTime = str.Split('#');
            string s = int.Parse(strTime[1]).ToString();
            DateTime nd = System.Convert.ToDateTime(strTime[0] + ":" + s).AddMinutes(instance.readyTime / 60);
            times.Add(nd);
        }
        bool flag = false;
        string ev = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(Singleton<MiracleTime>.Instance.CurServerTime);
        // Server time is turned into a local time string and parsed back, so both sides of the
        // comparison are local DateTime values.
        DateTime od = System.Convert.ToDateTime(ev);
        for (int j = 0; j < times.Count; j++)
        {
            // Each time is moved to today's day of the month and then compared; the first later
            // one in list order wins, not necessarily the earliest.
            times[j] = times[j].AddDays(od.Day - times[j].Day);
            if (DateTime.Compare(times[j], od) > 0)
            {
                TimeSpan ts = times[j].Subtract(od);
                flag = false;
                return (int)ts.TotalSeconds;
            }
            else
            {
                flag = true;
            }
        }
        // When no time is later today, each is moved one day forward. Example: times 10:35 and
        // 20:05 with now at 21:00 give tomorrow's 10:35, i.e. 48900 seconds.
        if (flag)
        {
            for (int i = 0; i < times.Count; i++)
            {
                times[i] = times[i].AddDays(1);
                if (DateTime.Compare(times[i], od) > 0)
                {
                    TimeSpan ts = times[i].Subtract(od);
                    return (int)ts.TotalSeconds;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// idx alternates the countdown phase in UpdateTime: 0 counts to the start, 1 counts through
    /// the ready period.
    /// </summary>
    public int idx = 0;
    public int left = 0;
    /// <summary>
    /// Counts left down by one per call. When it hits exactly 0, it cancels pending invokes, queues
    /// StartTime with zero delay and switches phase.
    /// </summary>
    public void UpdateTime()
    {
        TeamInstanceInfo instance = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(instanceId);
        left--;
        if (left == 0)
        {
            CancelInvoke("UpdateTime");
            CancelInvoke("StartTime");
            Invoke("StartTime", 0);
            // Even phase: count down readyTime and flag the event as started. Odd phase: count
            // down to the next start from LeftTime for the entered instance and clear the flag.
            if (idx % 2 == 0)
            {
                left = instance.readyTime;
                Label_Times.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(left);
                Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = true;
                idx = 1;
            }
            else
            {
                left = LeftTime(MiracleEventInstanceMain.Instance.enterId);
                Label_Times.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(left);
                Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = false;
                idx = 0;
            }
        }
        Label_Times.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(left);
    }
    public void RefershText()
    {

    }


    //最大高度
    public void CheckHigh()
    {
        // max is refreshed to the global ceiling on every call. high is pulled up to low, then
        // down to max, then up to at least 1; e.g. low 30, high 25 gives 30.
        max = globalhighLv;

        if (high < low)
        {
            high = low;
        }

        if (high > max)
        {
            high = max;
        }

        if (high < 1)
        {
            high = 1;
        }
    }

    //最小高度
    public void CheckLow()
    {
        // low is capped at high, then raised to min and to at least 1. min defaults to 0, so the
        // last check is what keeps low positive until min is set.
        if (low > high)
        {
            low = high;
        }

        if (low < min)
        {
            low = min;
        }

        if (low < 1)
        {
            low = 1;
        }
    }

    /// <summary>
    /// The sprite's active state is the "start matching" switch that RequestChangeTeamTarget reads.
    /// </summary>
    public void OnClickUI_Match(GameObject go)
    {
        sprite_Match.SetActive(!sprite_Match.activeSelf);
    }

    public void OnClickBtn_OK(GameObject go)
    {
        // -1 is the "nothing selected" value from OnEnable; 0 and above pass to the request.
        if (_teamInstanceId < 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5205), true, false);

            return;
        }
        // The panel stays open when the request is refused by the VIP check.
        if (!RequestChangeTeamTarget(_teamInstanceId)) return;
        OnClickBtn_Close(null);
    }

    /// <summary>
    /// Returns false only when a known instance requires a higher VIP level than the leader has.
    /// Otherwise it either asks the parent for target details (NONE mode) or updates the team
    /// target and matching state.
    /// </summary>
    public bool RequestChangeTeamTarget(int teamInstanceId)
    {
        InitComponent();
        
        TeamInstanceInfo teamInstanceInfo;
        if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.TryGetValue(teamInstanceId, out teamInstanceInfo)
            && Singleton<MiracleTeamMessage>.Instance.LeaderInfo != null
            && Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0
            && Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].vipLv < teamInstanceInfo.enterVipLv)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6100, teamInstanceInfo.enterVipLv.ToString()), true, false);
            return false;
        }
        // In NONE mode the argument and _activeAll go to the parent; in filter mode the stored
        // fields are sent instead, so the argument matters only for the VIP check and the search
        // start.
        if (m_TeamFilterType == TeamFilterType.NONE)
        {
            uiTeam.ReqTargetDetailTeam(teamInstanceId, _activeAll, true);
        }
        else
        {
            // Matching is switched off locally first and the label refreshed, so the UI reflects
            // the new target before the server answers.
            Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
            uiTeam.Team_Info.RefershMatchLabel();
            SendTeamChangeTeamInfoReq();

            // Search starts only with matching on and a positive id. With id 0 and matching on,
            // neither a start nor a cancel request is sent.
            if (sprite_Match.activeSelf == true)
            {
                if (teamInstanceId > 0) SendTeamLeaderStartSearchReq();
            }
            else
            {
                SendTeamCancelSearchReq();
            }
        }

        return true;
    }

    public void SendTeamChangeTeamInfoReq()
    {
        //发送组队-队长总请求为匹配队伍发送的信息(不匹配替补队员发送的信息为0)
        Proto.CmdTeamChangeTeamInfoReq req = new Proto.CmdTeamChangeTeamInfoReq();
        // Sends the level range and target as unsigned values, taken from the fields last set by
        // the item selection, the wheels or CreateTeamSuc.
        req.lowlvl = (uint)_lowLv;
        req.highlvl = (uint)_highLv;
        req.target = (uint)_teamInstanceId;
        byte[] content = Message<TeamChangeTeamInfoReqMessage>.Instance.GetData<Proto.CmdTeamChangeTeamInfoReq>(req);
        Net.NetClient.Instance.SendData(content, true);
    }

    public void SendTeamLeaderStartSearchReq()
    {
        Proto.CmdTeamLeaderStartSearchReq req = new Proto.CmdTeamLeaderStartSearchReq();
        byte[] content = Message<TeamLeaderStartSearchReqMessage>.Instance.GetData<Proto.CmdTeamLeaderStartSearchReq>(req);
        Net.NetClient.Instance.SendData(content, true);
    }

    public void SendTeamCancelSearchReq()
    {
        Proto.CmdTeamCancelSearchReq req = new Proto.CmdTeamCancelSearchReq();
        byte[] content = Message<TeamCancelSearchReqMessage>.Instance.GetData<Proto.CmdTeamCancelSearchReq>(req);
        Net.NetClient.Instance.SendData(content, true);
    }

    public void OnClickBtn_Close(GameObject go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the level wheels. Each gets one slot per level plus six padding slots, three before
    /// and three after, matching the -3 offset in OnUpdataItem.
    /// </summary>
    public void OnClickBottom_SelectLvBtn(GameObject go)
    {
        FilterLevel.SetActive(true);
        LowRepeatScroll.SetCount(_maxLv - _minLv + 7);
        LowRepeatScroll.onInitializeItem = OnUpdataItem;
        LowRepeatScroll.onDragFinished = OnLowDragFinished;
        LowRepeatScroll.onMoveStop = OnLowDragFinished;
        // The low wheel starts at the leader-based value when one is set, else at _lowLv. Example:
        // _minLv 1, start 15 gives index 14.
        LowRepeatScroll.DirectMove(_startLovLv <= 0 ? _lowLv - _minLv : _startLovLv - _minLv, 0);

        HighRepeatScroll.SetCount(_maxLv - _minLv + 7);
        HighRepeatScroll.onInitializeItem = OnUpdataItem;
        HighRepeatScroll.onDragFinished = OnHighDragFinished;
        HighRepeatScroll.onMoveStop = OnHighDragFinished;
        HighRepeatScroll.DirectMove(_startHighLv <= 0 ? _highLv - _minLv : _startHighLv - _minLv,1);

    }

    public void OnLowDragFinished()
    {
        
        // The wheel index becomes a level and is capped at _highLv. Only the value is capped; the
        // wheel is not moved back.
        _lowLv = GetRepeatIndex(LowRepeatScroll) + _minLv;
        if(_lowLv > _highLv)
        {
            _lowLv = _highLv;
        }
        BottomLevelLimit.text = ShowLvText(_lowLv, true) + "-" + ShowLvText(_highLv);
    }

    public void OnHighDragFinished()
    {
        _highLv = GetRepeatIndex(HighRepeatScroll) + _minLv;
        if (_highLv < _lowLv)
        {
            _highLv = _lowLv;
        }
        BottomLevelLimit.text = ShowLvText(_lowLv, true) + "-" + ShowLvText(_highLv);
    }

    /// <summary>
    /// Turns the scroll offset into a slot index: the fraction rounds down below
    /// m_ItemSpringFactor, else up. Example: m_Size 50 and y 130 above m_StartY give 2.6, which is
    /// 3 with a factor of 0.5 and 2 with 0.7.
    /// </summary>
    public int GetRepeatIndex(MiracleRepeatScroll repeatScroll)
    {
        float ypos = repeatScroll.m_ScrollViewTrans.localPosition.y;
        ypos -= repeatScroll.m_StartY;
        float inDex = ypos / repeatScroll.m_Size;
        int idex = Mathf.FloorToInt(inDex);
        idex = (inDex - idex) < repeatScroll.m_ItemSpringFactor ? idex : idex + 1;
        if (idex < 0)
        {
            idex = 0;
        }
        // The wheel snaps to the raw index before the upper cap, so it may rest past the last
        // level while the returned value stays at _maxLv - _minLv.
        repeatScroll.FixedPos(idex);
        if(idex > _maxLv - _minLv)
        {
            idex = _maxLv - _minLv;
        }
        return idex;
    }

    public void OnUpdataItem(MiracleRepeatScroll repeatScroll, GameObject go, int itemIndex, int scrollIndex)
    {
        int lv = 0;
        // The first three absolute slots (itemIndex + scrollIndex < 3) and the trailing padding
        // slots near MaxIndex stay blank; lv stays 0.
        if (scrollIndex < 3 && itemIndex < 3 - scrollIndex)
        {

        }
        else if (scrollIndex > repeatScroll.MaxIndex - 2 && itemIndex > repeatScroll.ItemCount - 4 + repeatScroll.MaxIndex - scrollIndex)
        {

        }
        else
        {
            // Slot-to-level mapping: with _minLv 1 and scrollIndex 0, itemIndex 3 shows level 1;
            // values above _maxLv are left blank.
            int val = _minLv + itemIndex - 3 + scrollIndex;
            if (val <= _maxLv)
            {
                lv = val;
            }
        }
        go.GetComponent<UILabel>().text = lv > 0 ? Singleton<ToolHelper>.Instance.GetCurLvlShowName(lv) : string.Empty;
    }

    /// <summary>
    /// Only hides the wheels; the levels chosen were already stored when each drag finished.
    /// </summary>
    public void OnClickCancelSelectLvGo(GameObject go)
    {
        FilterLevel.SetActive(false);
    }

    /// <summary>
    /// Does anything only in filter mode. It takes the new team's instance as the target, sends it
    /// through RequestChangeTeamTarget and closes. With id 0 the previous _lowLv/_highLv are sent
    /// unchanged.
    /// </summary>
    public void CreateTeamSuc(int teamInstanceId)
    {
        if(m_TeamFilterType == TeamFilterType.TeamTargetFilter)
        {
            _teamInstanceId = teamInstanceId;
            _minLv = 1;
            _maxLv = globalhighLv;
            if(teamInstanceId != 0)
            {
                Dictionary<int, TeamInstanceInfo> teamInstanceInfoDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
                TeamInstanceInfo teamInstanceInfo;
                if (teamInstanceInfoDic.TryGetValue(teamInstanceId, out teamInstanceInfo))
                {
                    _minLv = teamInstanceInfo.lvMin;
                }
                _lowLv = _minLv;
                _highLv = _maxLv;
            }
            RequestChangeTeamTarget(teamInstanceId);
            OnClickBtn_Close(null);
        }
    }
}
