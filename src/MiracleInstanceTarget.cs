/*
 * Drives the objectives panel shown inside an instance. Init looks up the child widgets once.
 * ShowInstanceInfo loads a label prefab and then picks a layout by instance type and event
 * tipsType; each layout fills `dic` (slot index to text) and clones one label per slot into the
 * grid. Server notifications registered in OnEnable then rewrite single slots by fixed index.
 * Update runs every frame: story instances refresh three condition marks, and team instances turn
 * elapsed server time into a grade countdown and star sprites. Layout builders only fill `dic`
 * while it is empty, so Clear must run before a different instance's texts can appear.
 */
using UnityEngine;
using System.Collections.Generic;
public class MiracleInstanceTarget : MonoBehaviour
{
    /// <summary>
    /// Set by Init so the child lookups and click wiring run once, even though Init is also called
    /// from ShowInstanceInfo, GetInfo, UpdateScore and Clear.
    /// </summary>
    public bool isInit;
    /// <summary>
    /// Target type the layout was last rebuilt for; GetStortInfo and GetBloodInstance rebuild only
    /// when a notification brings a different type, and Clear resets it to -1 so the first
    /// notification always rebuilds.
    /// </summary>
    public int lastTargetType = -1;
    /// <summary>
    /// Cloned labels in grid order; label i shows dic[i]. Update methods write by fixed index (1,
    /// 3, 5, 7), so they depend on the current layout having built at least that many labels.
    /// </summary>
    public List<UILabel> mTragetList = new List<UILabel>();
    /// <summary>
    /// Slot index to display text, shared by every layout and update method. Most builders read
    /// dic[i] for every i below Count, so their keys must run from 0 to Count-1 without gaps.
    /// </summary>
    public Dictionary<int, string> dic = new Dictionary<int, string>();
    /// <summary>
    /// Grid cell width UpdateGridWidth uses when slot 0's text, without color markup, is shorter
    /// than 5 characters; cellWidthoOut5 is used otherwise.
    /// </summary>
    public int cellWidthIn5 = 96;
    public int cellWidthoOut5 = 130;
    private UIGrid mGridTarget;
    private UISprite sprite;
    private UILabel m_item;
    private int cellheight = 44;
    public UILabel label_SuccessiveKillNum;
    public GameObject object_SuccessiveKill;
    /// <summary>
    /// Seconds shown in slot 7 of the tipsType 5 layout; set from waveDesTime for event instances
    /// and counted down by UpdateCountDown.
    /// </summary>
    public uint countDown;
    private Transform SingleMapTarget;
    private UILabel mLabel_SingleMapName;
    private UILabel label_CountDown;
    /// <summary>
    /// Last value written to label_CountDown, so the label is rewritten only when the remaining
    /// seconds change.
    /// </summary>
    private int currentCountDownNum;
    private UISprite mMaskSprite1;
    private UISprite mMaskSprite2;
    private UISprite mMaskSprite3;
    private UILabel mConditionLabel1;
    private UILabel mConditionLabel2;
    private UILabel mConditionLabel3;
    private UILabel label_NoGainsTips;
    private Transform mButton_Hung_Single;
    /// <summary>
    /// Death count compared with deadNum_3S in SetSingleInstanceMask2; -1 means nothing has been
    /// reported, and Clear puts it back to -1.
    /// </summary>
    public int deadTimes = -1;
    /// <summary>
    /// Story result read by all three mask methods: negative means still running; 0 and positive
    /// values select different check mark sprites in SetSingleInstanceMask3. Clear resets it to -1.
    /// </summary>
    public int passResult = -1;
    /// <summary>
    /// Elapsed story seconds, recomputed every frame by SetSingleInstanceMask1.
    /// </summary>
    public int StartTime;
    /// <summary>
    /// Time limit and death limit copied from StoryInstanceInfo by StoryInstance; the mask methods
    /// compare against them.
    /// </summary>
    private int Time_3S;
    private int deadNum_3S;
    private Transform TeamMapTarget;
    private Transform TimeTrans;
    private UILabel mLabel_TeamInstanceName;
    private Transform mButton_Hung_Team;
    private UIGrid mGrid_S;
    private UILabel mLabel_Time;
    private List<UISprite> mSprite_SList = new List<UISprite>();
    /// <summary>
    /// Parsed from passScore as time#score pairs; Update reads indices 0 to 2, so passScore must
    /// hold at least three pairs.
    /// </summary>
    private List<int> TimeList = new List<int>();
    private List<int> ScoreList = new List<int>();
    /// <summary>
    /// Remaining seconds of each grade window. Time_Team3S at 0 tells TeamInstance to reload all
    /// three from TimeList; OnDisable sets it back to 0.
    /// </summary>
    private int Time_Team3S;
    private int Time_Team2S;
    private int Time_TeamS;
    /// <summary>
    /// Seconds left after all three grade windows: stayTime minus their sum.
    /// </summary>
    private int LeaveTime_Team;
    private string UI_Rate_A = "UI_PetType_A";
    private string UI_Rate_S = "UI_PetType_S";
    /// <summary>
    /// While false, Update shows the first grade and the full first window instead of counting
    /// down; OnDisable clears it.
    /// </summary>
    public bool isCountDown;
    /// <summary>
    /// Server time on entry; Update subtracts it from the current server time to get
    /// StayTime_TeamInstance, the seconds spent inside.
    /// </summary>
    public uint Time_EnterTeamInstance;
    public uint StayTime_TeamInstance;
    private MiracleInstanceManager m_InstanceManager;
    /// <summary>
    /// Last remaining value drawn for each window, so the label is redrawn only when the second
    /// changes; -1 forces the first draw.
    /// </summary>
    private int totalTime1 = -1;
    private int totalTime2 = -1;
    private int totalTime3 = -1;
    private int totalTime4;
    /// <summary>
    /// Looked up through the GameUI root on first use and cached, so GameUI must already exist when
    /// the story masks first run.
    /// </summary>
    private MiracleInstanceManager InstanceMangager
    {
        get
        {
            if (m_InstanceManager == null)
            {
                m_InstanceManager = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI).m_UIFunction.m_exitInstance;
            }
            return m_InstanceManager;
        }
    }
    /// <summary>
    /// Padding added to the background height after the label rows in UpdateGirdBgHight.
    /// </summary>
    public int bgHeightOffset = 14;
    /// <summary>
    /// Init must come first because it is what assigns `sprite`.
    /// </summary>
    public void Awake()
    {
        Init();
        if (sprite != null)
        {
            UIEventListener.Get(sprite.gameObject).onClick = StartHung;
        }
    }
    /// <summary>
    /// Cancelling first keeps a re-enable from stacking a second repeat; the countdown restarts
    /// only when the layout holds slot 7, which only DXInstance adds.
    /// </summary>
    public void OnEnable()
    {
        CancelInvoke("UpdateCountDown");
        if (dic.ContainsKey(7))
        {
            InvokeRepeating("UpdateCountDown", 0.01f, 1.0f);
        }
        // The kill streak stays hidden until a property notification reports more than one kill.
        object_SuccessiveKill.SetActive(false);
        MiracleEventCenter.Instance.Register<Proto.CmdInstancePropertyNtf>(OnCmdInstancePropertyNtf);
        MiracleEventCenter.Instance.Register<MiacleCmdClimbTowerInstanceTargetUpdateNtfEvt>(OnMiacleCmdClimbTowerInstanceTargetUpdateNtfEvt);
        MiracleEventCenter.Instance.Register<Proto.CmdInstanceTargetNtf>(OnCmdInstanceTargetNtf);
    }
    /// <summary>
    /// Unregisters the same three handlers OnEnable registered. Resetting Time_Team3S makes the
    /// next TeamInstance call reload the grade windows.
    /// </summary>
    public void OnDisable()
    {
        CancelInvoke("UpdateCountDown");
        MiracleEventCenter.Instance.Unregister<Proto.CmdInstancePropertyNtf>(OnCmdInstancePropertyNtf);
        MiracleEventCenter.Instance.Unregister<MiacleCmdClimbTowerInstanceTargetUpdateNtfEvt>(OnMiacleCmdClimbTowerInstanceTargetUpdateNtfEvt);
        MiracleEventCenter.Instance.Unregister<Proto.CmdInstanceTargetNtf>(OnCmdInstanceTargetNtf);
        Time_Team3S = 0;
        StartTime = 0;
        isCountDown = false;
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, false);
        NGUITools.SetActive(TimeTrans.gameObject, false);
    }
    //初始化
    public void Init()
    {
        if (!isInit)
        {
            isInit = true;
            Transform t = transform;
            mGridTarget = t.Find("TeamInstance/GridTarget").gameObject.GetComponent<UIGrid>();
            sprite = t.FindChild("UI_AimBG").gameObject.GetComponent<UISprite>();
            // The collider follows the sprite's size. Top pivot keeps the top edge in place when
            // UpdateGirdBgHight changes the height.
            sprite.autoResizeBoxCollider = true;
            sprite.pivot = UIWidget.Pivot.Top;
            object_SuccessiveKill = t.FindChild("SuccessiveKill").gameObject;
            label_SuccessiveKillNum = t.FindChild("SuccessiveKill/Label_SuccessiveKillNum").GetComponent<UILabel>();
            SingleMapTarget = transform.FindChild("SingleInstance");
            TeamMapTarget = transform.FindChild("TeamInstance");
            //适配
            if (MiracleGameManager.Instance.isIphoneX)
            {
                UIWidget widget = SingleMapTarget.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 590;
                    widget.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 690;
                }
                UIWidget widget_Team = TeamMapTarget.GetComponent<UIWidget>();
                if (widget_Team != null)
                {
                    widget_Team.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 590;
                    widget_Team.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 690;
                }
            }
            //单人副本目标
            mLabel_SingleMapName = SingleMapTarget.transform.FindChild("TitleBG/Label_EventName").GetComponent<UILabel>();
            mMaskSprite1 = SingleMapTarget.FindChild("UI_AimBG01/Mark").GetComponent<UISprite>();
            mMaskSprite2 = SingleMapTarget.FindChild("UI_AimBG02/Mark").GetComponent<UISprite>();
            mMaskSprite3 = SingleMapTarget.FindChild("UI_AimBG03/Mark").GetComponent<UISprite>();
            label_CountDown = SingleMapTarget.FindChild("UI_AimBG01/Label_CountDown").GetComponent<UILabel>();
            // All three marks start hidden; Update decides which to show.
            NGUITools.SetActive(mMaskSprite1.gameObject, false);
            NGUITools.SetActive(mMaskSprite2.gameObject, false);
            NGUITools.SetActive(mMaskSprite3.gameObject, false);
            mConditionLabel1 = SingleMapTarget.transform.FindChild("UI_AimBG01/Label").GetComponent<UILabel>();
            mConditionLabel2 = SingleMapTarget.transform.FindChild("UI_AimBG02/Label").GetComponent<UILabel>();
            mConditionLabel3 = SingleMapTarget.transform.FindChild("UI_AimBG03/Label").GetComponent<UILabel>();
            mButton_Hung_Single = SingleMapTarget.transform.FindChild("TitleBG");
            // Clicking either panel's title bar runs OnClickButton_Hung.
            UIEventListener.Get(mButton_Hung_Single.gameObject).onClick = OnClickButton_Hung;
            //组队副本目标
            TimeTrans = TeamMapTarget.transform.FindChild("Time");
            mLabel_TeamInstanceName = TeamMapTarget.transform.Find("TitleBG/Label_EventName").GetComponent<UILabel>();
            mButton_Hung_Team = TeamMapTarget.transform.FindChild("TitleBG");
            UIEventListener.Get(mButton_Hung_Team.gameObject).onClick = OnClickButton_Hung;
            //评星相关
            mGrid_S = TeamMapTarget.transform.FindChild("Time/Grid_S").GetComponent<UIGrid>();
            // One star sprite per grid child, in child order. SetScoreValue touches indices 0 to
            // 2, so the grid needs at least three children.
            for (int i = 0; i < mGrid_S.transform.childCount; i++)
            {
                UISprite m_spStar = mGrid_S.transform.GetChild(i).GetComponent<UISprite>();
                mSprite_SList.Add(m_spStar);
            }
            mLabel_Time = TeamMapTarget.transform.FindChild("Time/Label_time").GetComponent<UILabel>();
            label_NoGainsTips = TeamMapTarget.transform.FindChild("Label_NoGains").GetComponent<UILabel>();
        }
    }
    /// <summary>
    /// Only the fields the message flags as specified are applied.
    /// </summary>
    public void OnCmdInstancePropertyNtf(object sender, Proto.CmdInstancePropertyNtf evt)
    {
        if (evt.killNumSpecified)
        {
            // The streak block shows only from two kills up, but the number label is updated on
            // every kill count.
            object_SuccessiveKill.SetActive(evt.killNum > 1);
            label_SuccessiveKillNum.text = evt.killNum.ToString();
        }
        if (evt.waveDesTimeSpecified)
        {
            // The wave time is stored only for event instances, but the grid width is refreshed
            // whatever the instance type.
            MiracleEnumType.InstanceType type = Singleton<MiracleEventMessage>.Instance.instanceType;
            if (type == MiracleEnumType.InstanceType.EventInstance)
            {
                countDown = evt.waveDesTime;
            }
            UpdateGridWidth();
        }
    }
    /// <summary>
    /// Applies only to the four-slot climb tower layout. The first update reveals slots 2 and 3,
    /// which ShowClimbTowerInstanceInfo hid, and lays the grid out again. Slot 3 then gets text 745
    /// with total - remain and total: total 10 and remain 4 pass 6 and 10.
    /// </summary>
    public void OnMiacleCmdClimbTowerInstanceTargetUpdateNtfEvt(object sender, MiacleCmdClimbTowerInstanceTargetUpdateNtfEvt evt)
    {
        if (mTragetList.Count == 4)
        {
            if (!mTragetList[3].gameObject.activeSelf)
            {
                mTragetList[2].gameObject.SetActive(true);
                mTragetList[3].gameObject.SetActive(true);
                mGridTarget.Reposition();
            }
            mTragetList[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(745, evt.data.total - evt.data.remain,evt.data.total);
        }
        UpdateGirdBgHight();
    }
    /// <summary>
    /// With four labels, slot 3 shows cur/total: 3 and 8 give "3/8". The background height is
    /// recomputed either way.
    /// </summary>
    public void OnMiacleCmdKiLiMaInstanceTargetDataEvt(int cur, int total)
    {
        if (mTragetList.Count == 4)
        {
            mTragetList[3].text = cur + "/" + total;
        }
        UpdateGirdBgHight();
    }
    public void OnCmdInstanceTargetNtf(object sender, Proto.CmdInstanceTargetNtf evt)
    {
        GetInfo(evt.insInfoId, evt.target, evt.process);
    }

    /// <summary>
    /// Ends any running guide step first. It does nothing without an online hero or while the hero
    /// is already hanging; otherwise it asks GameUI to start hanging.
    /// </summary>
    public void StartHung(GameObject go)
    {
        if (MiracleNewGuidelManerger.Instance.IsInStep())
        {
            MiracleNewGuidelManerger.Instance.StopStep(false);
        }
        if (MiracleHero.Instance.OnLineHeroRole == null) return;
        if (MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
        {
            return;
        }
        MiracleUIGameUI gameui = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
        gameui.UpdateHang(null);
    }

    /// <summary>
    /// Resets the countdown and stops its repeat before rebuilding. The label prefab is loaded once
    /// and cached in m_item; until that load finishes no layout is built, and the callback builds
    /// it.
    /// </summary>
    public void ShowInstanceInfo(int id)
    {
        Init();
        countDown = 0;
        CancelInvoke("UpdateCountDown");
        if (null == m_item)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILabMsg", MiracleEnumType.TargetType.UILabMsg, typeof(GameObject), (asset) =>
            {
                GameObject go = asset as GameObject;
                m_item = go.GetComponent<UILabel>();
                SubShowInstanceInfo(id);
            });
        }
        else
        {
            SubShowInstanceInfo(id);
        }

    }

    /// <summary>
    /// Destroys the old labels but keeps dic, so a builder reuses existing texts unless Clear ran
    /// before this call.
    /// </summary>
    public void SubShowInstanceInfo(int id)
    {
        mTragetList.Clear();
        Singleton<ToolHelper>.Instance.DestroyTransChilds(mGridTarget.transform);
        switch (Singleton<MiracleEventMessage>.Instance.instanceType)
        {
            case MiracleEnumType.InstanceType.StoryInstance:
                {
                    StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);
                    if (info != null)
                    {
                        StoryInstance(info);
                    }
                    break;
                }
            case MiracleEnumType.InstanceType.EventInstance:
                {
                    MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
                    if (info != null)
                    {
                        // Separate checks on tipsType pick the layout; values outside 1 to 5 build
                        // no labels.
                        if (info.tipsType == 1)
                        {
                            DevilInstance(info);
                        }
                        if (info.tipsType == 2)
                        {
                            BloodInstance(info);
                        }
                        if (info.tipsType == 3)
                        {
                            OthersInstance(info);
                        }
                        if (info.tipsType == 4)
                        {
                            BraveBackInstance(info);
                        }
                        if (info.tipsType == 5)
                        {
                            DXInstance(info);
                        }
                    }
                    break;
                }
            case MiracleEnumType.InstanceType.TeamInstance:
                {
                    TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
                    if (info != null)
                    {
                        TeamInstance(info);
                    }
                    break;
                }
            case MiracleEnumType.InstanceType.ClimbTowerInstance:
                {
                    ClimbTowerInstanceInfo info = InfoMgr<ClimbTowerInstanceInfo>.Instance.GetInfo(id);
                    if (info != null)
                    {
                        ShowClimbTowerInstanceInfo(info);
                    }
                    break;
                }
        }
        // Builders create labels with Right pivot; every label ends up Left-aligned here.
        for (int i = 0; i < mTragetList.Count; i++)
        {
            mTragetList[i].GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
        }
        // Lays the grid out on its next update and then picks the cell width from slot 0.
        mGridTarget.repositionNow = true;
        UpdateGridWidth();
        if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance)
        {
            // For team instance id 61 the no-gains tip is always hidden. For other team instances
            // it shows when HaveEnterInstanceTimes(info, false) returns false.
            if (id == 61)
            {
                label_NoGainsTips.gameObject.SetActive(false);
                return;
            }
            TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
            bool isShow = !Singleton<MiracleTeamMessage>.Instance.HaveEnterInstanceTimes(info, false);
            label_NoGainsTips.gameObject.SetActive(isShow);
        }
        else
        {
            label_NoGainsTips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the labels without destroying them; dic and the list keep their contents.
    /// </summary>
    public void HideItem()
    {
        if (mTragetList.Count > 0)
        {
            for (int i = 0; i < mTragetList.Count; i++)
            {
                mTragetList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the single-player panel and stores the time and death limits that the mask methods
    /// compare against each frame.
    /// </summary>
    public void StoryInstance(StoryInstanceInfo info)
    {
        NGUITools.SetActive(SingleMapTarget.gameObject, true);
        NGUITools.SetActive(TeamMapTarget.gameObject, false);
        mLabel_SingleMapName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.namelanID);
        Time_3S = info.needTime;
        deadNum_3S = info.needDieNum;
        mConditionLabel1.text = Singleton<MiracleLanguageManager>.Instance.GetText(1022, Time_3S);
        // Makes the first condition label take in its new text right away rather than on its next
        // update.
        mConditionLabel1.MarkAsChanged();
        mConditionLabel1.Update();
        mConditionLabel2.text = Singleton<MiracleLanguageManager>.Instance.GetText(999, deadNum_3S);
        mConditionLabel3.text = Singleton<MiracleLanguageManager>.Instance.GetText(435);
    }
    /// <summary>
    /// `type` chooses which target entry fills slots 1 and 3. passScore "60#4|60#3|120#2" gives
    /// TimeList 60,60,120 and ScoreList 4,3,2; with stayTime 300 that leaves 300 - 240 = 60 after
    /// the windows. int.Parse throws on a non-numeric field.
    /// </summary>
    public void TeamInstance(TeamInstanceInfo team, int type = 1)
    {
        bool IsTimeOK = !string.IsNullOrEmpty(team.passScore);
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, true);
        NGUITools.SetActive(TimeTrans.gameObject, IsTimeOK);
        mLabel_TeamInstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(team.nameId);
        if (IsTimeOK)
        {
            TimeList.Clear();
            ScoreList.Clear();
            string[] timecut = team.passScore.Split('|');
            string[] temptimecut = null;
            for (int j = 0; j < timecut.Length; j++)
            {
                temptimecut = timecut[j].Split('#');
                for (int k = 0; k < temptimecut.Length; k++)
                {
                    if (k % 2 == 0)
                    {
                        TimeList.Add(int.Parse(temptimecut[k]));
                    }
                    else
                    {
                        ScoreList.Add(int.Parse(temptimecut[k]));
                    }
                }
            }
            // Loads the window lengths only when none are loaded, so a rebuild for another target
            // type doesn't restart a running grade countdown.
            if (Time_Team3S == 0)
            {
                Time_Team3S = TimeList[0];
                Time_Team2S = TimeList[1];
                Time_TeamS = TimeList[2];
                mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)Time_Team3S);
            }
            int StayTime = team.stayTime;
            LeaveTime_Team = StayTime - TimeList[0] - TimeList[1] - TimeList[2];
        }
        string[] s1 = null;
        string[] s2 = null;
        // Split always returns at least one element, so an empty target string shows up as an
        // empty first element; the whole panel is then hidden.
        s1 = team.target.Split('|');
        if (s1 == null || s1.Length <= 0 || string.IsNullOrEmpty(s1[0]))
        {
            this.gameObject.SetActive(false);
            return;
        }
        // Slots 0 and 2 get fixed texts. Slots 1 and 3 come from the first entry: "1#501#20" gives
        // the text with id 501 and "0/20".
        if (dic.Count == 0 && s1 != null && s1.Length > 0 && !string.IsNullOrEmpty(s1[0]))
        {
            s2 = s1[0].Split('#');
            dic.Add(0, Singleton<MiracleLanguageManager>.Instance.GetText(229));
            dic.Add(2, Singleton<MiracleLanguageManager>.Instance.GetText(230));
            if (s2 != null && s2.Length > 1 && !string.IsNullOrEmpty(s2[1]))
            {
                dic.Add(1, Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s2[1])));
            }
            if (s2 != null && s2.Length > 2 && !string.IsNullOrEmpty(s2[2]))
            {
                dic.Add(3, "0/" + s2[2]);
            }
        }
        if (mTragetList.Count == 0)
        {
            // Uses TryGetValue, so a slot whose key was not added keeps the prefab's own text.
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = Instantiate(m_item.gameObject) as GameObject;
                UILabel target = go.GetComponent<UILabel>();
                target.transform.parent = mGridTarget.transform;
                target.transform.localScale = Vector3.one;
                string info = null;
                if (dic.TryGetValue(i, out info))
                {
                    target.text = info;
                }
                target.pivot = UIWidget.Pivot.Right;
                mTragetList.Add(target);
            }
            UpdateGirdBgHight();
        }
        // Overwrites slots 1 and 3 from the entry whose first field equals `type`; this needs four
        // labels and a matching entry with three fields.
        for (int i = 0; i < s1.Length; i++)
        {
            s2 = s1[i].Split('#');
            if (s2 != null && s2.Length > 1 && type == int.Parse(s2[0]))
            {
                dic[1] = Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s2[1]));
                mTragetList[1].text = dic[1];
                dic[3] = "0/" + s2[2];
                mTragetList[3].text = dic[3];
            }
        }
    }
    /// <summary>
    /// Two-target layout: 0 and 1 are the first target's description and "0/goal", 2 and 3 the
    /// second's, 4 is text 304, and 5 is the score that UpdateScore writes. Needs at least two
    /// entries with three fields each.
    /// </summary>
    public void DevilInstance(MiracleEventInfo info)
    {
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, true);
        NGUITools.SetActive(TimeTrans.gameObject, false);
        mLabel_TeamInstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        if (dic.Count == 0)
        {
            string[] s1 = info.target.Split('|');
            string[] s2 = s1[0].Split('#');
            string[] s3 = s1[1].Split('#');
            dic.Add(0, Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s2[1])));
            dic.Add(2, Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s3[1])));
            dic.Add(4, Singleton<MiracleLanguageManager>.Instance.GetText(304));
            dic.Add(1, "0/" + s2[2]);
            dic.Add(3, "0/" + s3[2]);
            dic.Add(5, "0");
        }
        if (mTragetList.Count == 0)
        {
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = Instantiate(m_item.gameObject) as GameObject;
                UILabel target = go.GetComponent<UILabel>();
                target.transform.parent = mGridTarget.transform;
                target.transform.localScale = Vector3.one;
                target.text = dic[i];
                target.pivot = UIWidget.Pivot.Right;
                mTragetList.Add(target);
            }
            UpdateGirdBgHight();
        }
    }
    /// <summary>
    /// Layout: 0 description, 1 "0/goal", 2 text 304, 3 score. Target text comes from the event
    /// info when given, or else from the team info.
    /// </summary>
    public void BloodInstance(MiracleEventInfo info = null, TeamInstanceInfo info1 = null, int type = 1)
    {
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, true);
        NGUITools.SetActive(TimeTrans.gameObject, false);
        mLabel_TeamInstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        string[] s1 = null;
        if (info != null)
        {
            s1 = info.target.Split('|');
        }
        else if (info1 != null)
        {
            s1 = info1.target.Split('|');
        }
        if (dic.Count == 0)
        {
            string[] s2 = s1[0].Split('#');
            dic.Add(0, Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s2[1])));
            dic.Add(2, Singleton<MiracleLanguageManager>.Instance.GetText(304));
            dic.Add(1, "0/" + s2[2]);
            dic.Add(3, "0");
        }
        if (mTragetList.Count == 0)
        {
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = Instantiate(m_item.gameObject) as GameObject;
                UILabel target = go.GetComponent<UILabel>();
                target.transform.parent = mGridTarget.transform;
                target.transform.localScale = Vector3.one;
                target.text = dic[i];
                target.pivot = UIWidget.Pivot.Right;
                mTragetList.Add(target);
            }
            UpdateGirdBgHight();
        }
        // Swaps slots 0 and 1 to the entry whose first field equals `type`; every entry needs a
        // numeric first field and three fields.
        for (int i = 0; i < s1.Length; i++)
        {
            string[] s2 = s1[i].Split('#');
            if (type == int.Parse(s2[0]))
            {
                dic[0] = Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s2[1]));
                Debug.LogError(dic[0]);
                mTragetList[0].text = dic[0];
                dic[1] = "0/" + s2[2];
                mTragetList[1].text = dic[1];
            }
        }
    }
    /// <summary>
    /// Two slots: text 304 and a score that starts at "0"; for tipsType 3 UpdateScore writes slot
    /// 1.
    /// </summary>
    public void OthersInstance(MiracleEventInfo info)
    {
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, true);
        NGUITools.SetActive(TimeTrans.gameObject, false);
        mLabel_TeamInstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        if (dic.Count == 0)
        {
            dic.Add(0, Singleton<MiracleLanguageManager>.Instance.GetText(304));
            dic.Add(1, "0");
        }
        if (mTragetList.Count == 0)
        {
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = Instantiate(m_item.gameObject) as GameObject;
                UILabel target = go.GetComponent<UILabel>();
                target.transform.parent = mGridTarget.transform;
                target.transform.localScale = Vector3.one;
                target.text = dic[i];
                target.pivot = UIWidget.Pivot.Right;
                mTragetList.Add(target);
            }
            UpdateGirdBgHight();
        }
    }
    /// <summary>
    /// Same two-slot layout as OthersInstance: text 304 and a score starting at "0".
    /// </summary>
    public void BraveBackInstance(MiracleEventInfo info)
    {
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, true);
        NGUITools.SetActive(TimeTrans.gameObject, false);
        mLabel_TeamInstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        if (dic.Count == 0)
        {
            dic.Add(0, Singleton<MiracleLanguageManager>.Instance.GetText(304));
            dic.Add(1, "0");
        }
        if (mTragetList.Count == 0)
        {
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = Instantiate(m_item.gameObject) as GameObject;
                UILabel target = go.GetComponent<UILabel>();
                target.transform.parent = mGridTarget.transform;
                target.transform.localScale = Vector3.one;
                target.text = dic[i];
                target.pivot = UIWidget.Pivot.Right;
                mTragetList.Add(target);
            }
            UpdateGirdBgHight();
        }
    }
    /// <summary>
    /// Title and slot 1 both use text 724 with chapter and level. Slots 2 and 3 are built hidden
    /// until the first climb tower update.
    /// </summary>
    public void ShowClimbTowerInstanceInfo(ClimbTowerInstanceInfo info)
    {
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, true);
        NGUITools.SetActive(TimeTrans.gameObject, false);
        mLabel_TeamInstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(724, (info.chapter), (info.level));
        if (dic.Count == 0)
        {
            dic.Add(0, Singleton<MiracleLanguageManager>.Instance.GetText(229));
            dic.Add(1, Singleton<MiracleLanguageManager>.Instance.GetText(724, (info.chapter), (info.level)));
            dic.Add(2, Singleton<MiracleLanguageManager>.Instance.GetText(230));
            dic.Add(3, "");
        }
        if (mTragetList.Count == 0)
        {
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = Instantiate(m_item.gameObject) as GameObject;
                UILabel target = go.GetComponent<UILabel>();
                target.transform.parent = mGridTarget.transform;
                target.transform.localScale = Vector3.one;
                target.text = dic[i];
                target.pivot = UIWidget.Pivot.Right;
                mTragetList.Add(target);
                if (i == 3 || i == 2)
                {
                    go.SetActive(false);
                }
            }
            // Laying out now keeps the hidden slots from holding space. Only two labels are
            // active, so the background is 2 / 2 = 1 row plus bgHeightOffset.
            mGridTarget.Reposition();
            UpdateGirdBgHight();
        }
    }
    /// <summary>
    /// Routes a target-progress notification to the updater for the current instance type. Event
    /// tipsTypes other than 1, 2 and 5 get no update, and arena and climb tower instances change
    /// nothing here.
    /// </summary>
    public void GetInfo(int id, int targetType, int process)
    {
        Init();
        switch (Singleton<MiracleEventMessage>.Instance.instanceType)
        {
            case MiracleEnumType.InstanceType.StoryInstance:
                {
                    StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);
                    if (info != null)
                    {
                        GetStortInfo(targetType, process, info, null);
                    }
                    break;
                }
            case MiracleEnumType.InstanceType.EventInstance:
                {
                    MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
                    if (info != null)
                    {
                        if (info.tipsType == 1)
                        {
                            GetDevilInstance(info, targetType, process);
                        }
                        else if (info.tipsType == 2)
                        {
                            GetBloodInstance(targetType, process, info, null);
                        }
                        else if (info.tipsType == 5)
                        {
                            GetDXInstance(info, targetType, process);
                        }
                    }
                    break;
                }
            case MiracleEnumType.InstanceType.TeamInstance:
                {
                    TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(id);
                    if (info != null)
                    {
                        GetStortInfo(targetType, process, null, info);
                    }
                    break;
                }
            case MiracleEnumType.InstanceType.ArenaInstance:
                break;
            case MiracleEnumType.InstanceType.ClimbTowerInstance:
                {
                    break;
                }
        }
        UpdateGridWidth();
    }
    /// <summary>
    /// Finds the first entry whose first field equals targetType and stops there; with no match
    /// nothing changes. A new target type rebuilds the layout first. For team instances slot 3
    /// becomes process/goal: entry "2#502#15" with process 7 shows "7/15".
    /// </summary>
    public void GetStortInfo(int targetType, int curProcess, StoryInstanceInfo story, TeamInstanceInfo team)
    {
        string[] _target1 = null;
        string[] _target2 = null;
        if (story != null)
        {
            _target1 = story.target.Split('|');
        }
        else if (team != null)
        {
            _target1 = team.target.Split('|');
        }
        for (int i = 0; i < _target1.Length; i++)
        {
            _target2 = _target1[i].Split('#');
            if (int.Parse(_target2[0]) == targetType)
            {
                if (lastTargetType != targetType)
                {
                    lastTargetType = targetType;
                    if (story != null)
                    {
                        StoryInstance(story);
                    }
                    else if (team != null)
                    {
                        TeamInstance(team, targetType);
                    }
                }
                if (team != null)
                {
                    dic[3] = curProcess + "/" + _target2[2];
                    mTragetList[3].text = dic[3];
                }
                return;
            }
        }
    }
    /// <summary>
    /// Same search as GetStortInfo, but the rebuild goes through BloodInstance and progress goes to
    /// slot 1.
    /// </summary>
    public void GetBloodInstance(int targetType, int curProcess, MiracleEventInfo info, TeamInstanceInfo team)
    {
        string[] _target1 = null;
        string[] _target2 = null;
        if (info != null)
        {
            _target1 = info.target.Split('|');
        }
        else if (team != null)
        {
            _target1 = team.target.Split('|');
        }
        for (int i = 0; i < _target1.Length; i++)
        {
            _target2 = _target1[i].Split('#');
            if (targetType == int.Parse(_target2[0]))
            {
                if (lastTargetType != targetType)
                {
                    lastTargetType = targetType;
                    BloodInstance(info, team, targetType);
                }
                dic[1] = curProcess + "/" + _target2[2];
                mTragetList[1].text = dic[1];
                return;
            }
        }
    }
    /// <summary>
    /// No early return, so every matching entry writes. The slot is targetType * 2 - 1: type 1
    /// writes slot 1 and type 2 writes slot 3, the two progress slots DevilInstance builds.
    /// </summary>
    public void GetDevilInstance(MiracleEventInfo info, int targetType, int curProcess)
    {
        string[] _target1 = info.target.Split('|');
        string[] _target2 = null;
        for (int i = 0; i < _target1.Length; i++)
        {
            _target2 = _target1[i].Split('#');
            if (int.Parse(_target2[0]) == targetType)
            {
                dic[targetType * 2 - 1] = curProcess + "/" + _target2[2];
                mTragetList[targetType * 2 - 1].text = dic[targetType * 2 - 1];
            }
        }
    }
    /// <summary>
    /// Eight slots: 0 first target description, 1 stage progress, 2 text 230, 3 "0/goal" of the
    /// second entry, 4 text 304, 5 score, 6 text 5437, 7 countdown seconds.
    /// </summary>
    public void DXInstance(MiracleEventInfo info)
    {
        NGUITools.SetActive(SingleMapTarget.gameObject, false);
        NGUITools.SetActive(TeamMapTarget.gameObject, true);
        NGUITools.SetActive(TimeTrans.gameObject, false);
        mLabel_TeamInstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        if (dic.Count == 0)
        {
            string[] s1 = info.target.Split('|');
            string[] s2 = s1[0].Split('#');
            string[] s3 = s1[1].Split('#');
            dic.Add(0, Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s2[1])));
            dic.Add(2, Singleton<MiracleLanguageManager>.Instance.GetText(230));
            dic.Add(4, Singleton<MiracleLanguageManager>.Instance.GetText(304));
            dic.Add(1, "0/" + s2[2]);
            dic.Add(3, "0/" + s3[2]);
            dic.Add(5, "0");
            dic.Add(6, Singleton<MiracleLanguageManager>.Instance.GetText(5437));
            countDown = 0;
            dic.Add(7, "0");
            // Ticks once a second starting almost immediately. It starts when dic is being
            // rebuilt or when OnEnable finds key 7, and OnEnable, OnDisable and ShowInstanceInfo
            // cancel it first, so only one repeat runs.
            InvokeRepeating("UpdateCountDown", 0.01f, 1.0f);
        }
        if (mTragetList.Count == 0)
        {
            for (int i = 0; i < dic.Count; i++)
            {
                GameObject go = Instantiate(m_item.gameObject) as GameObject;
                UILabel target = go.GetComponent<UILabel>();
                target.transform.parent = mGridTarget.transform;
                target.transform.localScale = Vector3.one;
                target.text = dic[i];
                target.pivot = UIWidget.Pivot.Right;
                mTragetList.Add(target);
            }
            UpdateGirdBgHight();
        }
    }
    /// <summary>
    /// Slot 1 shows which entry is active over the entry count: type 2 of 3 entries gives "2/3".
    /// Slot 3 shows progress against that entry's goal.
    /// </summary>
    public void GetDXInstance(MiracleEventInfo info, int targetType, int curProcess)
    {
        string[] _target1 = info.target.Split('|');
        string[] _target2 = null;
        for (int i = 0; i < _target1.Length; i++)
        {
            _target2 = _target1[i].Split('#');
            if (int.Parse(_target2[0]) == targetType)
            {
                dic[1] = targetType + "/" + _target1.Length;
                mTragetList[1].text = dic[1];
                dic[3] = curProcess + "/" + _target2[2];
                mTragetList[3].text = dic[3];
                return;
            }
        }
    }
    /// <summary>
    /// Maps tipsType to its layout's score slot: 1 and 5 use slot 5, 2 uses slot 3, 3 uses slot 1.
    /// Assigning through the indexer adds the key if missing. Any other tipsType, or a slot beyond
    /// the built labels, only writes the error log.
    /// </summary>
    public void UpdateScore(MiracleEventInfo info, int score)
    {
        Init();
        int _target = -1;
        if (info.tipsType == 1)
        {
            //魔王/家主
            dic[5] = score.ToString();
            _target = 5;
        }
        if (info.tipsType == 2)
        {
            //血战
            dic[3] = score.ToString();
            _target = 3;
        }
        if (info.tipsType == 3)
        {
            //全民杀
            dic[1] = score.ToString();
            _target = 1;
        }
        if (info.tipsType == 5)
        {
            //斗殴
            dic[5] = score.ToString();
            _target = 5;
        }
        if (_target >= 0 && _target < mTragetList.Count)
        {
            mTragetList[_target].text = dic[_target];
        }
        else
        {
            DebugUtil.LogError("开单，描述：" + Singleton<MiracleEventMessage>.Instance.instanceType.ToString() + ":UpdateScore：" + Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId) + "," + dic.Count.ToString() + "," + _target.ToString());
        }
    }
    /// <summary>
    /// Story instances refresh all three condition marks every frame. Team instances need the
    /// windows parsed first. With windows 60, 60 and 120, elapsed 45 falls in window 1, 100 in
    /// window 2, 200 in window 3, and 250 past all three, which shows the grade 1 sprite.
    /// </summary>
    public void Update()
    {
        if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.StoryInstance)
        {
            SetSingleInstanceMask1();
            SetSingleInstanceMask2(deadTimes);
            SetSingleInstanceMask3(passResult);
            return;
        }
        if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance)
        {
            if (TimeList.Count <= 0)
                return;
            StayTime_TeamInstance = Singleton<MiracleTime>.Instance.CurServerTime - Time_EnterTeamInstance;
            if (isCountDown)
            {
                if (StayTime_TeamInstance <= TimeList[0])
                {
                    Timer_Score_3S();
                    SetScoreValue(ScoreList[0]);
                }
                else if (StayTime_TeamInstance > TimeList[0] && StayTime_TeamInstance <= TimeList[0] + TimeList[1])
                {
                    Timer_Score_2S();
                    SetScoreValue(ScoreList[1]);
                }
                else if (StayTime_TeamInstance > TimeList[0] + TimeList[1] && StayTime_TeamInstance <= TimeList[0] + TimeList[1] + TimeList[2])
                {
                    Timer_Score_S();
                    SetScoreValue(ScoreList[2]);
                }
                else
                {
                    Timer_Score_LeaveTime();
                    SetScoreValue(1);
                }
                return;
            }
            SetScoreValue(ScoreList[0]);
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)TimeList[0]);
        }
    }
    /// <summary>
    /// Redraws the window 1 remaining time only when it changes, and stops the stored value at 0.
    /// At exactly the window's last second it switches the label and grade to window 2 one frame
    /// early.
    /// </summary>
    public void Timer_Score_3S()
    {
        if (TimeList[0] - StayTime_TeamInstance != totalTime1)
        {
            totalTime1 = TimeList[0] - (int)StayTime_TeamInstance;
            Time_Team3S = totalTime1;
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)Time_Team3S);
            if (Time_Team3S <= 0)
            {
                Time_Team3S = 0;
            }
        }
        if (StayTime_TeamInstance == TimeList[0])
        {
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)Time_Team2S);
            SetScoreValue(ScoreList[1]);
        }
    }
    /// <summary>
    /// Window 2 form of Timer_Score_3S: remaining is TimeList[0] + TimeList[1] minus elapsed. At
    /// the boundary it switches to window 3's time and grade.
    /// </summary>
    public void Timer_Score_2S()
    {
        if (TimeList[0] + TimeList[1] - StayTime_TeamInstance != totalTime2)
        {
            totalTime2 = TimeList[0] + TimeList[1] - (int)StayTime_TeamInstance;
            Time_Team2S = totalTime2;
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)Time_Team2S);
            if (Time_Team2S <= 0)
            {
                Time_Team2S = 0;
            }
        }
        if (StayTime_TeamInstance == TimeList[0] + TimeList[1])
        {
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)Time_TeamS);
            SetScoreValue(ScoreList[2]);
        }
    }
    /// <summary>
    /// Window 3 form. At the end of all three windows the label shows LeaveTime_Team and the grade
    /// drops to 1.
    /// </summary>
    public void Timer_Score_S()
    {
        if (TimeList[0] + TimeList[1] + TimeList[2] - StayTime_TeamInstance != totalTime3)
        {
            totalTime3 = TimeList[0] + TimeList[1] + TimeList[2] - (int)StayTime_TeamInstance;
            Time_TeamS = totalTime3;
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)Time_TeamS);
            if (Time_TeamS <= 0)
            {
                Time_TeamS = 0;
            }
        }
        if (StayTime_TeamInstance == TimeList[0] + TimeList[1] + TimeList[2])
        {
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)LeaveTime_Team);
            SetScoreValue(1);
        }
    }
    /// <summary>
    /// totalTime4 is the time past the three windows, and the label shows LeaveTime_Team minus it:
    /// with 60 leave seconds and elapsed 250 against windows totalling 240, it shows 50.
    /// </summary>
    public void Timer_Score_LeaveTime()
    {
        if (StayTime_TeamInstance - (TimeList[0] + TimeList[1] + TimeList[2]) != totalTime4)
        {
            totalTime4 = (int)StayTime_TeamInstance - (TimeList[0] + TimeList[1] + TimeList[2]);
            mLabel_Time.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)(LeaveTime_Team - totalTime4));
        }
        if (LeaveTime_Team - totalTime4 <= 0)
        {
            LeaveTime_Team = 0;
        }
    }
    /// <summary>
    /// Stars fill from index 2 downward: 1 shows one A sprite, 2 one S, 3 two S, 4 three S. Any
    /// other value leaves the sprites unchanged. The grid is laid out again after each change.
    /// </summary>
    public void SetScoreValue(int score)
    {
        int values = score;
        switch (values)
        {
            case 1:
                if (mSprite_SList != null)
                {
                    mSprite_SList[2].gameObject.SetActive(true);
                    mSprite_SList[2].spriteName = UI_Rate_A;
                    mSprite_SList[1].gameObject.SetActive(false);
                    mSprite_SList[0].gameObject.SetActive(false);
                    mGrid_S.Reposition();
                }
                break;
            case 2:
                if (mSprite_SList != null)
                {
                    mSprite_SList[2].gameObject.SetActive(true);
                    mSprite_SList[2].spriteName = UI_Rate_S;
                    mSprite_SList[1].gameObject.SetActive(false);
                    mSprite_SList[0].gameObject.SetActive(false);
                    mGrid_S.Reposition();
                }
                break;
            case 3:
                if (mSprite_SList != null)
                {
                    mSprite_SList[2].gameObject.SetActive(true);
                    mSprite_SList[2].spriteName = UI_Rate_S;
                    mSprite_SList[1].gameObject.SetActive(true);
                    mSprite_SList[1].spriteName = UI_Rate_S;
                    mSprite_SList[0].gameObject.SetActive(false);
                    mGrid_S.Reposition();
                }
                break;
            case 4:
                if (mSprite_SList != null)
                {
                    mSprite_SList[2].gameObject.SetActive(true);
                    mSprite_SList[2].spriteName = UI_Rate_S;
                    mSprite_SList[1].gameObject.SetActive(true);
                    mSprite_SList[1].spriteName = UI_Rate_S;
                    mSprite_SList[0].gameObject.SetActive(true);
                    mSprite_SList[0].spriteName = UI_Rate_S;
                    mGrid_S.Reposition();
                }
                break;
        }
    }

    /// <summary>
    /// Elapsed time is the manager's lastTime minus time. Example: a 180 s limit at 50 s elapsed
    /// shows 130 and no mark. Past the limit, or once a result exists, the countdown clears. A
    /// result within the limit sets the 01 mark only while the mask is hidden, so later frames
    /// don't overwrite it.
    /// </summary>
    public void SetSingleInstanceMask1()
    {
        StartTime = InstanceMangager.lastTime - InstanceMangager.time;
        if (StartTime <= Time_3S && passResult < 0)
        {
            if (currentCountDownNum != Time_3S - StartTime)
            {
                currentCountDownNum = Time_3S - StartTime;
                label_CountDown.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)currentCountDownNum);
            }
            mMaskSprite1.gameObject.SetActive(false);
        }
        else if (StartTime > Time_3S && passResult < 0)
        {
            label_CountDown.text = "";
            mMaskSprite1.gameObject.SetActive(true);
            mMaskSprite1.spriteName = "UI_CheckMark02_";
        }
        else if (StartTime <= Time_3S && passResult >= 0)
        {
            label_CountDown.text = "";
            if (!mMaskSprite1.gameObject.activeSelf)
            {
                mMaskSprite1.gameObject.SetActive(true);
                mMaskSprite1.spriteName = "UI_CheckMark01_";
            }
        }
        else
        {
            label_CountDown.text = "";
            mMaskSprite1.gameObject.SetActive(true);
            mMaskSprite1.spriteName = "UI_CheckMark02_";
        }
    }
    /// <summary>
    /// While the result is pending, the mark shows (02) only once deaths exceed the limit. With a
    /// result it shows 01 within the limit, or 02 when deaths exceed it and passResult is above 0.
    /// </summary>
    public void SetSingleInstanceMask2(int deadTime)
    {
        if (deadTime < 0 && passResult < 0)
        {
            mMaskSprite2.gameObject.SetActive(false);
        }
        else if (deadTime <= deadNum_3S && passResult < 0)
        {
            mMaskSprite2.gameObject.SetActive(false);
            mMaskSprite2.spriteName = "UI_CheckMark01_";
        }
        else if (deadTime > deadNum_3S && passResult < 0)
        {
            mMaskSprite2.gameObject.SetActive(true);
            mMaskSprite2.spriteName = "UI_CheckMark02_";
        }
        else if (passResult >= 0 && deadTime <= deadNum_3S)
        {
            mMaskSprite2.gameObject.SetActive(true);
            mMaskSprite2.spriteName = "UI_CheckMark01_";
        }
        else if (passResult > 0 && deadTime > deadNum_3S)
        {
            mMaskSprite2.gameObject.SetActive(true);
            mMaskSprite2.spriteName = "UI_CheckMark02_";
        }
    }
    /// <summary>
    /// The parameter hides the field of the same name; Update passes the field in.
    /// </summary>
    public void SetSingleInstanceMask3(int passResult)
    {
        if (passResult < 0)
        {
            mMaskSprite3.gameObject.SetActive(false);
        }
        else if (passResult > 0)
        {
            mMaskSprite3.gameObject.SetActive(true);
            mMaskSprite3.spriteName = "UI_CheckMark01_";
        }
        else
        {
            mMaskSprite3.gameObject.SetActive(true);
            mMaskSprite3.spriteName = "UI_CheckMark02_";
        }
    }

    /// <summary>
    /// Steps down once per repeat tick; values 0 and 1 both end at 0, so the unsigned count never
    /// wraps. The text goes to slot 7, the DX layout's countdown label.
    /// </summary>
    public void UpdateCountDown()
    {
        if (countDown < 2)
        {
            countDown = 0;
        }
        else
        {
            countDown--;
        }
        if (mTragetList.Count >= 7)
        {
            mTragetList[7].text = countDown.ToString();
        }
    }
    /// <summary>
    /// Needs at least two slots. Removes the color tag and NGUI's closing tag from slot 0 and
    /// counts the characters: "Kill all" has 8, so cells are 130 wide, and "Boss" gets 96.
    /// </summary>
    public void UpdateGridWidth()
    {
        if (dic != null && mGridTarget != null && dic.Count >= 2)
        {
            string temp = dic[0];
            temp = temp.Replace("[D17C1E]", "");
            temp = temp.Replace("[-]", "");
            if (temp.Length < 5)
            {
                mGridTarget.cellWidth = cellWidthIn5;
            }
            else
            {
                mGridTarget.cellWidth = cellWidthoOut5;
            }
            mGridTarget.Reposition();
        }
    }
    /// <summary>
    /// Counts only active labels and assumes two per row, with integer division: 5 active labels
    /// give 2 rows, so the height is 2 * cellHeight + bgHeightOffset. The collider is then resized
    /// to match.
    /// </summary>
    public void UpdateGirdBgHight()
    {
        if (null == mGridTarget || null == sprite) { return; }
        int childNum = 0;
        foreach (Transform item in mGridTarget.transform)
        {
            if (item.gameObject.activeSelf)
            {
                childNum++;
            }
        }
        sprite.height = (int)(childNum / 2 * mGridTarget.cellHeight) + bgHeightOffset;
        NGUITools.UpdateWidgetCollider(sprite.gameObject);
    }

    /// <summary>
    /// Empties dic so the next builder regenerates every text, and resets the target type and story
    /// state. The labels stay until SubShowInstanceInfo destroys them.
    /// </summary>
    public void Clear()
    {
        Init();
        dic.Clear();
        lastTargetType = -1;
        passResult = -1;
        deadTimes = -1;
    }
    /// <summary>
    /// When the hero isn't hanging this asks GameUI to update hanging; when it is, it calls
    /// EnterHang on the hero's settings.
    /// </summary>
    public void OnClickButton_Hung(GameObject go)
    {
        if (!MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }
        else
        {
            MiracleHero.Instance.OnLineHeroRole.Setting.EnterHang();
        }
    }
}
