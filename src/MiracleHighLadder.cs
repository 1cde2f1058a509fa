/*
 * Drives the ranked ladder panel: it builds one list entry per tier from the HighLadderInfo table,
 * asks the server for the player's match data each time it is shown, and redraws score, placement
 * results, reward box, daily limit and season reward from the CmdEloMatchInfoRes that comes back.
 * eloMatchInfo is the shared state that every view method reads and that the three server response
 * handlers replace or patch. Awake has to run first because it resolves the child widgets and
 * builds the tier items that SetGradeView, CenterOn and the drag logic index into. Every scroll of
 * the tier list goes through CorrectTarget and then CenterOn, which keeps the centered item at
 * least two slots away from either end.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Proto;
using enum2int;

//巅峰竞技场UI
public class MiracleHighLadder : MonoBehaviour
{
    //标签-左上角今日奖励资格
    UILabel label_RewardLimit = null;
    //标签-右上角可领取奖励描述
    UILabel label_ReceiveTips = null;
    //精灵-右上角可领取箱子
    UISprite sprite_ReceiveBox = null;
    //游戏对象-评价列表项
    GameObject go_GradeItem = null;
    //表格-评价列表
    UIGrid grid_Grade = null;
    //滚动视窗-评价列表
    UIScrollView scrollView_Grade = null;
    //滚动进度条-评价列表
    UIScrollBar scrollBar_Grade = null;
    //游戏对象-展示分数节点
    GameObject go_ScoreNode = null;
    //游戏对象-展示定级节点
    GameObject go_ResultNode = null;
    //精灵容器-展示结果节点集合
    List<UISprite> list_Result = new List<UISprite>();
    //标签-展示分数
    UILabel label_Score = null;
    //标签-匹配
    UILabel label_Match = null;
    //标签-大天使之剑活动
    UILabel label_PhantomTampleOpenTime = null;
    //标签-决战黑木崖活动
    UILabel label_AbattoirOpenTime = null;
    //纹理-大天使之剑活动
    UITexture texture_PhantomTample = null;
    //纹理-决战黑木崖活动
    UITexture texture_Abattoir = null;
    //游戏对象-上一段位
    GameObject go_LastGrade = null;
    //游戏对象-下一段位
    GameObject go_NextGrade = null;
    //游戏对象-当前竞技场段位特效
    GameObject go_CurGradeEffect = null;
    //游戏对象-当前可领箱子特效
    GameObject go_CurBoxEffect = null;
    //游戏对象-第一次晋升巅峰竞技场奖励
    GameObject go_MiracleHighLadderReward = null;
    //游戏对象-赛季结束时奖励领取
    GameObject go_SeasonReward = null;
    //接口数据
    Proto.CmdEloMatchInfoRes _eloMatchInfo = null;
    /// <summary>
    /// Lazily creates an empty response object, so view code that runs before the first server
    /// reply reads default values instead of hitting a null reference.
    /// </summary>
    public Proto.CmdEloMatchInfoRes eloMatchInfo
    {
        get
        {
            if (_eloMatchInfo == null) { _eloMatchInfo = new Proto.CmdEloMatchInfoRes(); }
            return _eloMatchInfo;
        }
        set
        {
            _eloMatchInfo = value;
        }
    }
    //当前选中的段位对象
    GameObject go_CenteredObject = null;
    //通用的WaitForSeconds
    WaitForSeconds oneSecond = new WaitForSeconds(1);
    /// <summary>
    /// Runs once per instance; widgets are resolved first because CreateItemList and CreateEffect
    /// use grid_Grade and the effect holders that OnParseComponent assigns.
    /// </summary>
    public void Awake()
    {
        //解析组件
        OnParseComponent();
        //创建段位项
        CreateItemList();
        //创建特效
        CreateEffect();
    }

    /// <summary>
    /// Start runs after the first OnEnable. CorrectTarget(null) picks the item at index 2, or
    /// returns null when there are five or fewer items, in which case nothing is centered.
    /// </summary>
    public void Start()
    {
        CenterOn(CorrectTarget(null));
    }

    /// <summary>
    /// Runs each time the panel is shown. The tier entries and activity times are redrawn at once,
    /// and handlers are registered before the request is sent so that the reply to SendMatchInfoReq
    /// is handled.
    /// </summary>
    public void OnEnable()
    {
        //默认视图设置
        DefaultView();
        //注册事件
        OnRegisterEvent();
        //请求数据
        SendMatchInfoReq();
    }

    /// <summary>
    /// Stopping coroutines ends any countdown started by SetOpenTimeItem. OnClose_Item ignores its
    /// argument, so passing null just hides the item info panel that OnClick_ReceiveBox may have
    /// opened.
    /// </summary>
    public void OnDisable()
    {
        //清除协程
        StopAllCoroutines();
        //注销事件
        OnUnregisterEvent();
        //关闭服保面板
        OnClose_Item(null);
    }

    /// <summary>
    /// Effects are destroyed here rather than in OnDisable because they are created only once, in
    /// Awake.
    /// </summary>
    public void OnDestroy()
    {
        //销毁段位项
        ClearItemList();
        //销毁特效
        ClearEffect();
    }

    //解析组件
    public void OnParseComponent()
    {
        //标签-左上角今日奖励资格
        label_RewardLimit = transform.FindChild("MainUI/FunctionBtn/Label_CoolDown/Label").GetComponent<UILabel>();
        //标签-右上角可领取奖励描述
        label_ReceiveTips = transform.FindChild("MainUI/Reward/Label").GetComponent<UILabel>();
        //精灵-右上角可领取箱子
        sprite_ReceiveBox = transform.FindChild("MainUI/Reward/Sprite").GetComponent<UISprite>();
        //游戏对象-评价列表项
        go_GradeItem = transform.FindChild("MainUI/RankList/RankItem").gameObject;
        //表格-评价列表
        grid_Grade = transform.FindChild("MainUI/RankList/Grid").GetComponent<UIGrid>();
        //滚动视窗-评价列表
        scrollView_Grade = transform.FindChild("MainUI/RankList").GetComponent<UIScrollView>();
        //滚动进度条-评价列表
        scrollBar_Grade = transform.FindChild("MainUI/RankList/UIScrollBar").GetComponent<UIScrollBar>();
        //游戏对象-展示分数节点
        go_ScoreNode = transform.FindChild("MainUI/Message/Label1").gameObject;
        //游戏对象-展示定级节点
        go_ResultNode = transform.FindChild("MainUI/Message/Label2").gameObject;
        //标签-展示分数
        label_Score = transform.FindChild("MainUI/Message/Label1/Label").GetComponent<UILabel>();
        //精灵容器-展示结果节点集合
        for (int i = 0; i < 3; i++)
        {
            // Pads the index to two digits, so i = 0, 1, 2 finds State01, State02 and State03;
            // list_Result order therefore matches the order of gradinginfo entries in
            // SetScoreView.
            list_Result.Add(transform.FindChild(string.Format("MainUI/Message/Label2/State{0}", (i + 1).ToString("D2"))).GetComponent<UISprite>());
        }
        //标签-匹配
        label_Match = transform.FindChild("MainUI/FunctionBtn/StartBtn/Label").GetComponent<UILabel>();
        //标签-大天使之剑活动
        label_PhantomTampleOpenTime = transform.FindChild("MainUI/SelectActive/Texture01/Label_Open").GetComponent<UILabel>();
        //标签-决战黑木崖活动
        label_AbattoirOpenTime = transform.FindChild("MainUI/SelectActive/Texture02/Label_Open").GetComponent<UILabel>();
        //纹理-大天使之剑活动
        texture_PhantomTample = transform.FindChild("MainUI/SelectActive/Texture01").GetComponent<UITexture>();
        //纹理-决战黑木崖活动
        texture_Abattoir = transform.FindChild("MainUI/SelectActive/Texture02").GetComponent<UITexture>();
        //游戏对象-上一段位
        go_LastGrade = transform.FindChild("MainUI/FunctionBtn/LeftBtn").gameObject;
        //游戏对象-下一段位
        go_NextGrade = transform.FindChild("MainUI/FunctionBtn/RightBtn").gameObject;
        //游戏对象-第一次晋升巅峰竞技场奖励
        go_MiracleHighLadderReward = transform.FindChild("ChallengeReward").gameObject;
        //游戏对象-赛季结束时奖励领取
        go_SeasonReward = transform.FindChild("RewardBox").gameObject;
        //游戏对象-当前竞技场段位特效
        go_CurGradeEffect = NGUITools.AddChild(scrollView_Grade.gameObject);
        go_CurGradeEffect.SetActive(false);
        // The effect holder stays hidden until SetCurGradeIndex places it under the player's
        // current tier; its SetRenderQueue component is toggled again in CreateEffect once the
        // loaded effect is attached.
        go_CurGradeEffect.AddComponent<SetRenderQueue>().queue = 3480;
        //游戏对象-当前可领箱子特效
        go_CurBoxEffect = NGUITools.AddChild(sprite_ReceiveBox.gameObject);
        go_CurBoxEffect.SetActive(false);
        // Same setup for the reward box glow, which SetReceiveBoxView turns on only while
        // todayRewardInfo is 1.
        go_CurBoxEffect.AddComponent<SetRenderQueue>().queue = 4000;
        //默认设置
        go_ScoreNode.SetActive(false);
        go_ResultNode.SetActive(false);
        // These popups stay hidden until OnClick_Reward or SetLastSeasonView opens them.
        go_MiracleHighLadderReward.SetActive(false);
        go_SeasonReward.SetActive(false);
        //事件注册
        UIEventListener.Get(transform.FindChild("MainUI/MainBG/BtnClose").gameObject).onClick = OnClick_Close;
        UIEventListener.Get(transform.FindChild("MainUI/FunctionBtn/MallBtn").gameObject).onClick = OnClick_Shop;
        UIEventListener.Get(transform.FindChild("MainUI/FunctionBtn/RewardBtn").gameObject).onClick = OnClick_Reward;
        UIEventListener.Get(transform.FindChild("MainUI/FunctionBtn/RankingBtn").gameObject).onClick = OnClick_Ranking;
        UIEventListener.Get(transform.FindChild("MainUI/Reward").gameObject).onClick = OnClick_ReceiveBox;
        UIEventListener.Get(transform.FindChild("MainUI/FunctionBtn/StartBtn").gameObject).onClick = OnClick_Matching;
        UIEventListener.Get(transform.FindChild("RewardBox/UI_Btn_OK").gameObject).onClick = OnClick_SeasonReward;
        // Clicking the background texture hides the item info panel opened from the reward box.
        UIEventListener.Get(transform.FindChild("MainUI/MainBG/Texture").gameObject).onClick = OnClose_Item;
        UIEventListener.Get(go_LastGrade).onClick = OnClick_LastGrade;
        UIEventListener.Get(go_NextGrade).onClick = OnClick_NextGrade;
        UIScrollView scrollview = scrollView_Grade;
        // Delegate.Combine appends OnDragFinished to any handlers already on the scroll view
        // instead of replacing them, the same as +=; it snaps the list to the nearest tier when a
        // drag ends.
        scrollview.onDragFinished = (UIScrollView.OnDragNotification)Delegate.Combine(scrollview.onDragFinished, new UIScrollView.OnDragNotification(OnDragFinished));
        // Every scrollbar change rechecks whether the current tier effect lies inside the panel's
        // visible area.
        EventDelegate.Add(scrollBar_Grade.onChange, SetShowEffect);
    }

    //创建段位项
    public void CreateItemList()
    {
        // Clearing first keeps the item count equal to the table size if this method is called
        // again.
        ClearItemList();
        // The template is active only while it is being cloned, so the copies start active; it is
        // then hidden again so it never shows as an extra row.
        go_GradeItem.SetActive(true);
        int _gradeCount = InfoMgr<HighLadderInfo>.Instance.InfoDic.Count;
        GameObject _itemObject = null;
        for (int i = 0; i < _gradeCount; i++)
        {
            _itemObject = NGUITools.AddChild(grid_Grade.gameObject, go_GradeItem);
            // Items are named by index ("0", "1", "2"…), but SetGradeView pairs them with table
            // entries by child position, not by this name.
            _itemObject.name = i.ToString();
        }
        go_GradeItem.SetActive(false);
    }

    //销毁段位项
    public void ClearItemList()
    {
        // Only grid children are removed; the template sits outside the grid and survives.
        List<Transform> _childrenList = grid_Grade.GetChildList();
        for (int i = 0; i < _childrenList.Count; i++)
        {
            NGUITools.Destroy(_childrenList[i]);
        }
    }

    //创建特效
    public void CreateEffect()
    {
        // Loads are asynchronous, so the callback can run after the panel is gone. Comparing this
        // with null uses Unity's destroyed-object check and skips attaching to a dead parent.
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_duanwei/Fx_UI_duanwei", MiracleEnumType.TargetType.FX, typeof(GameObject), delegate (UnityEngine.Object asset)
        {
            if (null == this || null == go_CurGradeEffect) { return; }
            NGUITools.AddChild(go_CurGradeEffect, asset as GameObject);
            SetRenderQueue _setRenderQueue = go_CurGradeEffect.GetComponent<SetRenderQueue>();
            // Turning the component off and on makes Unity run its OnEnable again, if it defines
            // one, now that the effect child exists under it.
            _setRenderQueue.enabled = false;
            _setRenderQueue.enabled = true;
        });
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/icon/Fx_UI_round_01", MiracleEnumType.TargetType.FX, typeof(GameObject), delegate (UnityEngine.Object asset)
        {
            if (null == this || null == go_CurBoxEffect) { return; }
            NGUITools.AddChild(go_CurBoxEffect, asset as GameObject);
            SetRenderQueue _setRenderQueue = go_CurBoxEffect.GetComponent<SetRenderQueue>();
            _setRenderQueue.enabled = false;
            _setRenderQueue.enabled = true;
        });
    }

    //销毁特效
    public void ClearEffect()
    {
        // Destroying the holders also removes the effect instances that the load callbacks added
        // as their children.
        if (null != go_CurGradeEffect) { Destroy(go_CurGradeEffect); }
        if (null != go_CurBoxEffect) { Destroy(go_CurBoxEffect); }
    }

    //------------Proto请求------------
    //发送竞技场信息请求
    public void SendMatchInfoReq()
    {
        // The reply arrives as a MiracleCmdEloMatch_InfoRes event, which OnCmdEloMatch_InfoRes
        // stores before calling RefreshView.
        Singleton<MiraclePVPInstanceMessage>.Instance.SendCmdEloMatchInfoReq();
    }

    //------------NGUI事件注册------------
    //注册消息
    public void OnRegisterEvent()
    {
        // Each Register here has a matching Unregister in OnUnregisterEvent, and OnEnable and
        // OnDisable pair them, so a hidden panel does not react to replies.
        MiracleEventCenter.Instance.Register<MiracleCmdEloMatch_InfoRes>(OnCmdEloMatch_InfoRes);
        MiracleEventCenter.Instance.Register<MiracleCmdEloMatch_GetTodayRewardRes>(OnCmdEloMatch_GetTodayRewardRes);
        MiracleEventCenter.Instance.Register<MiracleCmdEloMatch_GetSeasonRewardRes>(OnCmdEloMatch_GetSeasonRewardRes);
    }

    //注销消息
    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdEloMatch_InfoRes>(OnCmdEloMatch_InfoRes);
        MiracleEventCenter.Instance.Unregister<MiracleCmdEloMatch_GetTodayRewardRes>(OnCmdEloMatch_GetTodayRewardRes);
        MiracleEventCenter.Instance.Unregister<MiracleCmdEloMatch_GetSeasonRewardRes>(OnCmdEloMatch_GetSeasonRewardRes);
    }

    //------------默认设置------------
    //默认设置
    public void DefaultView()
    {
        //设置段位显示
        SetGradeView();
        //设置开放时间
        SetOpenTime();
    }

    //设置段位显示
    public void SetGradeView()
    {
        // Keys are taken in the dictionary's enumeration order and child i gets key i. The grid's
        // item order therefore follows this key order, and the child count must not exceed the
        // number of keys.
        List<int> _keyList = InfoMgr<HighLadderInfo>.Instance.MapInfoDic.Keys.ToList();
        for (int i = 0, _count = grid_Grade.transform.childCount; i < _count; i++)
        {
            SetGradeItem(grid_Grade.GetChild(i).transform, _keyList[i]);
        }
    }

    //设置每项段位显示
    public void SetGradeItem(Transform tr, int id)
    {
        // A missing table row hides the item instead of leaving stale sprites visible.
        HighLadderInfo _info = InfoMgr<HighLadderInfo>.Instance.GetInfo(id);
        if (_info == null) { tr.gameObject.SetActive(false); return; }
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        UISprite sprite_Num = tr.FindChild("Num").GetComponent<UISprite>();
        UILabel label_Score = tr.FindChild("Score/Label").GetComponent<UILabel>();
        // Icon holds one or two sprite names separated by '#'. For "a#b", the icon becomes a and
        // the number sprite becomes b; "a" alone sets the icon and clears the number sprite.
        string[] _strArray = _info.Icon.Split('#');
        if (_strArray.Length >= 2)
        {
            sprite_Icon.spriteName = _strArray[0];
            sprite_Num.spriteName = _strArray[1];
        }
        else
        {
            sprite_Icon.spriteName = _strArray[0];
            sprite_Num.spriteName = string.Empty;
        }
        // The label shows the tier's minimum score.
        label_Score.text = _info.ScoreLowerLimit.ToString();
    }

    //设置开放时间
    public void SetOpenTime()
    {
        // Stops any countdown left from an earlier call before the two activities below start new
        // ones. This stops every coroutine on the component, not just countdowns.
        StopAllCoroutines();
        DailyActiveDataInfo _info = null;
        //诺亚神殿
        _info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(25);
        SetOpenTimeItem(_info, label_AbattoirOpenTime, texture_Abattoir);
        //亚伦幻源
        _info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(26);
        SetOpenTimeItem(_info, label_PhantomTampleOpenTime, texture_PhantomTample);
    }

    //设置每项开放时间
    public void SetOpenTimeItem(DailyActiveDataInfo info, UILabel label, UITexture texture)
    {
        // With no table row, the label and texture are left as they are.
        if (info == null) { return; }
        if (Singleton<MiracleDailyActiveData>.Instance.IsActiveTodyOpen(info.openDate))
        {
            // An activity that is open today gets the colored shader; one that is not gets the
            // gray shader further down.
            texture.shader = Shader.Find("Unlit/Transparent Colored");
            MiracleDailyActiveData.ActiveState _curActiveState = MiracleDailyActiveData.ActiveState.OnGoing;
            uint _deadtime = 0;
            uint _curActiveState_Int = 0;
            // The state comes back through a uint ref parameter and is cast to ActiveState; the
            // returned time text is used only for the UnStart message.
            string _timeText = Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(info, ref _curActiveState_Int, ref _deadtime);
            _curActiveState = (MiracleDailyActiveData.ActiveState)_curActiveState_Int;
            switch (_curActiveState)
            {
                case MiracleDailyActiveData.ActiveState.UnStart:
                    label.text = Singleton<MiracleLanguageManager>.Instance.GetText(821, _timeText);
                    break;
                case MiracleDailyActiveData.ActiveState.OnGoing:
                    PVPInstanceInfo _instanceInfo = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(info.typeID);
                    if (_instanceInfo == null) { label.text = string.Empty; return; }
                    int _extraTime = Singleton<MiracleDailyActiveData>.Instance.GetReadyTime_PVPInstance(info.typeID);//准备时间
                    DateTime _curSeverTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
                    // Seconds since midnight in server time; for example, 20:35:00 gives 20*3600 +
                    // 35*60 = 74100.
                    int _time = _curSeverTime.Hour * 3600 + _curSeverTime.Minute * 60 + _curSeverTime.Second;//当前时间(秒)
                    // startTime lists start slots as "hour#minute" separated by '|'. A slot is
                    // current from its start until the preparation time ends: for "20#30" with 600
                    // seconds of preparation the window is 73800 to 74400, so at 74100 the
                    // countdown starts from 300.
                    string[] _timeInfoArray = _instanceInfo.startTime.Split('|');
                    string[] _infoArray = null;
                    int _hour = 0;
                    int _minute = 0;
                    int _activityTime = 0;
                    int _deathTime = 0;
                    for (int i = 0; i < _timeInfoArray.Length; i++)
                    {
                        _infoArray = _timeInfoArray[i].Split('#');
                        // Entries that lack both parts are skipped; int.Parse throws on a part
                        // that is not a number.
                        if (_infoArray.Length >= 2)
                        {
                            _hour = int.Parse(_infoArray[0]);
                            _minute = int.Parse(_infoArray[1]);
                            _activityTime = _hour * 3600 + _minute * 60;
                            _deathTime = _extraTime + _activityTime;
                            if (_activityTime <= _time && _time < _deathTime)
                            {
                                // Returning here uses only the first matching slot. If no slot
                                // matches, the label keeps whatever text it already had.
                                StartCoroutine(StartCountDown(label, (_deathTime - _time)));
                                return;
                            }
                        }
                    }
                    break;
                case MiracleDailyActiveData.ActiveState.HaveFinish:
                    label.text = Singleton<MiracleLanguageManager>.Instance.GetText(820);
                    break;
                case MiracleDailyActiveData.ActiveState.TimesOut:
                    label.text = Singleton<MiracleLanguageManager>.Instance.GetText(819);
                    break;
            }
        }
        else
        {
            texture.shader = Shader.Find("Unlit/Transparent Gray");
            // openDate lists day values separated by '#'. Each value from 1 to 7 becomes the
            // surface text with id 6000 plus that value; other values are dropped, including
            // unparsable parts, which TryParse leaves at 0. The texts are joined with commas, so
            // "1#3#5" yields three entries.
            string[] _openDateArray = info.openDate.Split('#');
            List<string> _openWeekList = new List<string>();
            int _openWeek = 0;
            for (int i = 0; i < _openDateArray.Length; i++)
            {
                int.TryParse(_openDateArray[i], out _openWeek);
                if (_openWeek > 0 && _openWeek <= 7)
                {
                    _openWeekList.Add(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6000 + _openWeek));
                }
            }
            label.text = Singleton<MiracleLanguageManager>.Instance.GetText(6807, string.Join(",", _openWeekList.ToArray()));
        }
    }

    //倒计时
    public IEnumerator StartCountDown(UILabel label, int time)
    {
        // The loop runs while time is zero or more. A countdown of 3725 shows 01:02:05, ticks down
        // once per second through 00:00:00, and then switches to text 820.
        while (time >= 0)
        {
            label.text = string.Format("{0}  {1}:{2}:{3}",
                Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(238),
                (time / 3600).ToString("D2"),
                ((time % 3600) / 60).ToString("D2"),
                (time % 60).ToString("D2"));
            yield return oneSecond;
            --time;
        }
        label.text = Singleton<MiracleLanguageManager>.Instance.GetText(820);
    }

    //------------刷新视图------------
    //刷新视图
    public void RefreshView()
    {
        //显示上赛季结算奖励
        SetLastSeasonView();
        //设置分数和段位显示
        SetScoreView();
        //设置右上角领取箱子显示
        SetReceiveBoxView();
        //设置左上角每日领取奖励限制
        SetEverydayBrandLimit();
    }

    //上赛季结算奖励显示
    public void SetLastSeasonView()
    {
        //如果上赛季已领取则不显示
        if (eloMatchInfo.bGetLastSeasonReward) { return; }
        //设置默认竞技场对象显示
        go_SeasonReward.SetActive(true);
        // The popup is shown before its contents are rebuilt. Old reward items are destroyed first
        // so that repeated refreshes don't stack copies.
        GameObject rewardItem = go_SeasonReward.transform.FindChild("Reward/RewardItem").gameObject;
        UIGrid grid = go_SeasonReward.transform.FindChild("Reward/Grid").GetComponent<UIGrid>();
        List<Transform> _children = grid.GetChildList();
        for (int i = 0; i < _children.Count; i++)
        {
            NGUITools.Destroy(_children[i]);
        }
        rewardItem.SetActive(false);
        List<HighLadderInfo> infoList = InfoMgr<HighLadderInfo>.Instance.InfoDic.Values.ToList();
        // Expects tiers in ascending ScoreLowerLimit order and takes the last one the previous
        // season's score reaches; limits 0, 1000 and 1500 with a score of 1200 give index 1. If
        // nothing matches, the popup stays open with an empty grid.
        int _lastSeasonIndex = infoList.FindLastIndex(x => x.ScoreLowerLimit <= eloMatchInfo.lastSeasonEloValue);
        if (_lastSeasonIndex < 0) { return; }
        HighLadderInfo _lastSeasonInfoList = infoList[_lastSeasonIndex];
        // SeasonReward holds "itemId#count" pairs separated by '|'. An entry that isn't exactly
        // two parts, or that has unparsable numbers, is passed on with id 0 and count 0.
        string[] _itemArray = _lastSeasonInfoList.SeasonReward.Split('|');
        string[] _infoArray = null;
        GameObject _itemObject = null;
        int _itemId = 0;
        int _itemNum = 0;
        for (int i = 0, _count = _itemArray.Length; i < _count; i++)
        {
            _itemObject = NGUITools.AddChild(grid.gameObject, rewardItem);
            _infoArray = _itemArray[i].Split('#');
            _itemId = 0;
            _itemNum = 0;
            if (_infoArray.Length == 2)
            {
                int.TryParse(_infoArray[0], out _itemId);
                int.TryParse(_infoArray[1], out _itemNum);
            }
            SetRewardItemData(_itemObject.transform, _itemId, _itemNum);
        }
        grid.Reposition();
    }

    //设置物品信息
    public void SetRewardItemData(Transform tr, int ItemId, int ItemNum)
    {
        // Items without a table entry are hidden rather than drawn with blank data.
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);
        if (iteminfo == null)
        {
            tr.gameObject.SetActive(false);
            return;
        }
        tr.gameObject.SetActive(true);
        // Names the copy after its item id, so each reward in the grid can be identified by what
        // it shows.
        tr.name = ItemId.ToString();
        UISprite Quality = tr.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        UILabel Num = tr.FindChild("Label").GetComponent<UILabel>();
        string _atlasName = string.Empty;
        // atlasType selects an atlas for the values 0 to 3; any other value falls back to
        // ICONAtlas, the same as 0.
        switch (iteminfo.atlasType)
        {
            case 0:
                _atlasName = "ICONAtlas";
                break;
            case 1:
                _atlasName = "PetsUIAtlas";
                break;
            case 2:
                _atlasName = "EquipICONAtlas";
                break;
            case 3:
                _atlasName = "MagicChapterAtlas";
                break;
            default:
                _atlasName = "ICONAtlas";
                break;
        }
        // SetAtlasAndIconByIconType sets the icon first. When GetUIAtlas calls back, the atlas
        // chosen above and iteminfo.icon are applied to the same sprite_Icon that the closure
        // captured.
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(iteminfo, sprite_Icon, 0);
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(_atlasName, delegate (UIAtlas atlas)
        {
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = iteminfo.icon;
        });
        Num.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(ItemId, ItemNum);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(iteminfo.color, Quality, null);
    }


    //分数和段位显示
    public void SetScoreView()
    {
        // Placement is complete only when gradinginfo has at least three entries and none of them
        // is 0; until then the panel shows placement results instead of a score.
        bool _isInit = IsPlacementGrade();
        if (_isInit)
        {
            go_ScoreNode.SetActive(true);
            go_ResultNode.SetActive(false);
            label_Score.text = eloMatchInfo.elovalue.ToString();
            label_Match.text = Singleton<MiracleLanguageManager>.Instance.GetText(6808);
            // Full opacity and the current tier marker appear only after placement; before that,
            // the list is drawn at half alpha and no tier is marked.
            SetGradeItemAlpha(1f);
            SetCurGradeIndex();
        }
        else
        {
            go_ScoreNode.SetActive(false);
            go_ResultNode.SetActive(true);
            UISprite resultSprite = null;
            for (int i = 0; i < list_Result.Count; i++)
            {
                resultSprite = list_Result[i];
                // Up to three result sprites: 1 shows HighLadder_Win, 2 shows HighLadder_Lose, 0
                // clears the sprite, and any other value leaves the previous sprite in place.
                // Slots beyond the number of entries are hidden, so for {1, 2} the third slot is
                // hidden.
                if (i < eloMatchInfo.gradinginfo.Count)
                {
                    resultSprite.gameObject.SetActive(true);
                    switch (eloMatchInfo.gradinginfo[i])
                    {
                        case 0:
                            resultSprite.spriteName = string.Empty;
                            break;
                        case 1:
                            resultSprite.spriteName = "HighLadder_Win";
                            break;
                        case 2:
                            resultSprite.spriteName = "HighLadder_Lose";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    resultSprite.gameObject.SetActive(false);
                }
            }
            label_Match.text = Singleton<MiracleLanguageManager>.Instance.GetText(6809);
            SetGradeItemAlpha(0.5f);
        }
    }

    //设置等级项透明度
    public void SetGradeItemAlpha(float value)
    {
        // GetComponentsInChildren without arguments returns only active widgets, so hidden
        // children keep their alpha; Clamp01 keeps the value between 0 and 1.
        UIWidget[] _widgets = grid_Grade.transform.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in _widgets)
        {
            widget.alpha = Mathf.Clamp01(value);
        }
    }

    //设置领取箱子显示
    public void SetReceiveBoxView()
    {
        // 0 shows the remaining joins as 3 minus todayJoinTime, so one join today gives 2. 1 means
        // the box can be claimed and turns on the glow. 2 shows text 602. Any other value leaves
        // the label and glow unchanged.
        switch (eloMatchInfo.todayRewardInfo)
        {
            case 0:
                label_ReceiveTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(6810, 3 - eloMatchInfo.todayJoinTime);
                go_CurBoxEffect.SetActive(false);
                break;
            case 1:
                label_ReceiveTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(6811);
                go_CurBoxEffect.SetActive(true);
                break;
            case 2:
                label_ReceiveTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(602);
                go_CurBoxEffect.SetActive(false);
                break;
            default:
                break;
        }
    }

    //设置每日领取奖励限制
    public void SetEverydayBrandLimit()
    {
        List<HighLadderInfo> infoList = InfoMgr<HighLadderInfo>.Instance.InfoDic.Values.ToList();
        // FindLastIndex on an empty list returns -1, so the count check below is still reached
        // before any indexing.
        int _curIndex = infoList.FindLastIndex(x => x.ScoreLowerLimit <= eloMatchInfo.elovalue);
        if (infoList.Count <= 0) { return; }
        //如果段位数值出错，段位定位未完成则使用默认段位0
        if (_curIndex < 0 || !IsPlacementGrade()) { _curIndex = 0; }
        HighLadderInfo _curInfo = infoList[_curIndex];
        //已获得数量达到每日上限时，标签颜色变红
        string _colorText = eloMatchInfo.horseCoin >= _curInfo.EverydayBrand ? "[AF3339]{0}/{1}[-]" : "[FFFFFF]{0}/{1}[-]";
        // NGUI color markup wraps the "earned/limit" text. horseCoin 30 against a limit of 30 uses
        // the first color; 12 against 30 uses white.
        label_RewardLimit.text = string.Format(_colorText, eloMatchInfo.horseCoin, _curInfo.EverydayBrand);
    }

    //设置当前竞技场段位特效
    public void SetCurGradeIndex()
    {
        List<HighLadderInfo> _infoList = InfoMgr<HighLadderInfo>.Instance.InfoDic.Values.ToList();
        // Same ascending-limit lookup as SetLastSeasonView, but with the current score; the index
        // is used directly as the grid child index.
        int _curIndex = _infoList.FindLastIndex(x => x.ScoreLowerLimit <= eloMatchInfo.elovalue);
        int _gradeCount = grid_Grade.transform.childCount;
        if (_curIndex < 0 || _curIndex >= _gradeCount) { return; }
        // The effect holder is moved under the current tier item and reset to its center, so it
        // scrolls with the list.
        go_CurGradeEffect.transform.SetParent(grid_Grade.GetChild(_curIndex).transform);
        go_CurGradeEffect.transform.localPosition = Vector3.zero;
        go_CurGradeEffect.SetActive(true);
        Transform _targetGrade = null;
        //最后一个等级项屏幕位置会错误，需要判断是否是最后一个等级项
        if (_curIndex + 1 >= _gradeCount) { _targetGrade = grid_Grade.GetChild(_curIndex); }
        else { _targetGrade = grid_Grade.GetChild(_curIndex + 1); }
        // Centers immediately, without animation, on the item chosen above. It passes through
        // CorrectTarget, so the index stays within the centerable range.
        CenterOn(CorrectTarget(_targetGrade), true);
    }

    //------------返回消息------------
    //接收竞技场信息消息
    public void OnCmdEloMatch_InfoRes(object sender, MiracleCmdEloMatch_InfoRes evt)
    {
        // The whole cached response is replaced and every dynamic part of the view is redrawn.
        eloMatchInfo = evt.ntf;
        RefreshView();
    }

    //接收领取盛典王冠消息
    public void OnCmdEloMatch_GetTodayRewardRes(object sender, MiracleCmdEloMatch_GetTodayRewardRes evt)
    {
        // Only the box state is patched; other fields keep the values from the last full info
        // reply.
        eloMatchInfo.todayRewardInfo = evt.ntf.todayRewardInfo;
        SetReceiveBoxView();
    }

    //接收领取赛季结束奖励消息
    public void OnCmdEloMatch_GetSeasonRewardRes(object sender, MiracleCmdEloMatch_GetSeasonRewardRes evt)
    {
        // Stores the server's result as the claimed flag, so a later RefreshView does not reopen
        // the season popup when bOk is true.
        eloMatchInfo.bGetLastSeasonReward = evt.ntf.bOk;
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox box)
        {
            string _textKey = Singleton<MiracleLanguageManager>.Instance.GetText(6814, eloMatchInfo.elovalue);
            string _textKeyEx = Singleton<MiracleLanguageManager>.Instance.GetText(6813);
            box.ShowBox(_textKey, null, null, false, null, false, 0, _textKeyEx, string.Empty, string.Empty, NGUIText.Alignment.Center, true);
        });
    }

    //------------NGUI事件委托------------
    //NGUI事件-点击关闭按钮
    public void OnClick_Close(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIHighLadder);
    }

    //NGUI事件-点击商城
    public void OnClick_Shop(GameObject go)
    {
        // Opens the mall and passes the clicked button, renamed to "18", to ClickPageEvt. This
        // renames the Mall button object itself.
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate (MiracleShopManager shopmanger)
        {
            shopmanger.ShowMainMail(1);
            go.name = "18";
            shopmanger.m_Shop.ClickPageEvt(go);
        });
    }

    //NGUI事件-点击奖励
    public void OnClick_Reward(GameObject go)
    {
        go_MiracleHighLadderReward.SetActive(true);
    }

    //NGUI事件-点击排行
    public void OnClick_Ranking(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUILeadBroad>(MiracleEnumType.UIType.UILeaderboard, Vector3.zero, delegate (MiracleUILeadBroad leadbroad)
        {
            // Selects the leaderboard page at index 10 of m_BtnPages once the panel is ready.
            leadbroad.ClickPageEvt(leadbroad.m_BtnPages[10].gameObject);
        });
    }

    //NGUI事件-点击右上角箱子领取
    public void OnClick_ReceiveBox(GameObject go)
    {
        List<HighLadderInfo> _infoList = null;
        int _index = 0;
        HighLadderInfo info = null;
        string[] _boxInfoArray = null;
        int itemId = 0;
        ItemInfo itemInfo = null;
        switch (eloMatchInfo.todayRewardInfo)
        {
            case 0: //今日上线伙伴数量小于3人
            case 2: //上线3名伙伴并领取奖励
                // For states 0 and 2 the box is only previewed. The tier reached by last season's
                // score, not the current one, supplies BoxReward; its first '#'-separated part is
                // read as the item id, and that item's info panel opens.
                _infoList = InfoMgr<HighLadderInfo>.Instance.InfoDic.Values.ToList();
                _index = _infoList.FindLastIndex(x => x.ScoreLowerLimit <= eloMatchInfo.lastSeasonEloValue);
                if (_index < 0) { return; }
                info = _infoList[_index];
                _boxInfoArray = info.BoxReward.Split('#');
                itemId = 0;
                int.TryParse(_boxInfoArray[0], out itemId);
                itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                if (itemInfo == null) { return; }
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate (MiracleUIItemBoxInfo m_BoxInfo)
                {
                    //显示获得限制信息
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                });
                break;
            case 1: //上线3名伙伴领取箱子
                // State 1 claims the box; the reply updates todayRewardInfo in
                // OnCmdEloMatch_GetTodayRewardRes.
                Singleton<MiraclePVPInstanceMessage>.Instance.SendCmdEloMatchGetTodayRewardReq();
                break;
            default:
                break;
        }

    }

    //NGUI事件-点击匹配
    public void OnClick_Matching(GameObject go)
    {
        //查找今日开放的竞技场
        DailyActiveDataInfo _info = FindTodyOpenEloMatch();
        // Uses the first activity that is open today; nothing happens when neither is open.
        if (_info == null) { return; }
        PVPInstanceInfo _instanceInfo = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(_info.typeID);
        if (_instanceInfo == null) { return; }
        MiracleDailyActiveData.ActiveState _curActiveState = MiracleDailyActiveData.ActiveState.OnGoing;
        uint _deadtime = 0;
        uint _curActiveState_Int = 0;
        Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(_info, ref _curActiveState_Int, ref _deadtime);
        _curActiveState = (MiracleDailyActiveData.ActiveState)_curActiveState_Int;
        // Only UnStart and HaveFinish block with a message; the other states continue to the
        // checks below.
        if (_curActiveState == MiracleDailyActiveData.ActiveState.UnStart || _curActiveState == MiracleDailyActiveData.ActiveState.HaveFinish)
        {
            //当前开启限制为：暂未开启。
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003409), true);
            return;
        }
        // The team checks run in this order and stop at the first failure: activity 25 with more
        // than one other member, the player missing from LeaderInfo, any leader or member below
        // the entry level, any member offline, any member busy. Only the first name in each list
        // is reported.
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            //如果为“决战黑木崖活动”，而且有多位玩家则不允许进入
            if (_info.ID == 25 && Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 1)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6886), true);
                return;
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                // If the online role's id is not in LeaderInfo, the player cannot start a team
                // match.
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.FindIndex(x => x.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID) < 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6885), true);
                    return;
                }
            }
            List<string> _inTheThreeList = new List<string>();
            List<string> _isBeBusyList = new List<string>();
            List<string> _notEnoughTen = new List<string>();
            MiracleTeam _team = null;
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count; i++)
            {
                _team = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i];
                //如果领队等级不够，则XXX等级不够
                if (_team.level < _instanceInfo.enterLvMin) { _notEnoughTen.Add(_team.name); }
            }
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
            {
                _team = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                //如果队员不在线，则XXX不在线
                if (_team.isOnline == false) { _inTheThreeList.Add(_team.name); }
                //如果队员忙碌，则XXX正忙
                if (Convert.ToBoolean(_team.state)) { _isBeBusyList.Add(_team.name); }
                //如果队员等级不够，则XXX等级不够
                if (_team.level < _instanceInfo.enterLvMin) { _notEnoughTen.Add(_team.name); }
            }
            //提示消息
            if (_notEnoughTen.Count > 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6884, _notEnoughTen[0]), true);
                return;
            }
            if (_inTheThreeList.Count > 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6882, _inTheThreeList[0]), true);
                return;
            }
            if (_isBeBusyList.Count > 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6882, _isBeBusyList[0]), true);
                return;
            }
            //进入组队匹配
            Singleton<MiracleTeamMessage>.Instance.TeamReqEventReq(TeamEventEnum.ETeamEvent_JoinMatchInstacne, new uint[2] { 7, (uint)_info.typeID });
        }
        else
        {
            // Solo play checks only the level, and only when an online role exists.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.level < _instanceInfo.enterLvMin)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6884, Singleton<MiracleHero>.Instance.OnLineHeroRole.name), true);
                return;
            }
            //进入单人匹配
            Singleton<MiracleDailyActiveData>.Instance.SendMatchMsg(_info.typeID, InstanceType.InstanceType_PVP);
        }

    }

    //NGUI事件-点击赛季结束时奖励领取
    public void OnClick_SeasonReward(GameObject go)
    {
        // The popup is hidden at once without waiting for the reply;
        // OnCmdEloMatch_GetSeasonRewardRes later stores the result and shows a confirmation box.
        Singleton<MiraclePVPInstanceMessage>.Instance.SendCmdEloMatchGetSeasonRewardReq();
        go_SeasonReward.SetActive(false);
    }

    //NGUI事件-奇迹巅峰上一阶
    public void OnClick_LastGrade(GameObject go)
    {
        Transform transform = null;
        // With nothing centered, for example after CorrectTarget returned null, the default item
        // is centered instead of stepping.
        if (null == go_CenteredObject)
        {
            transform = CorrectTarget(null);
            CenterOn(transform);
            return;
        }
        int _index = grid_Grade.GetIndex(go_CenteredObject.transform);
        --_index;
        // Steps back one item. CorrectTarget pulls the result into the range 2 to count-3, so
        // stepping back from index 2 leaves the list where it is.
        Transform target = CorrectTarget(grid_Grade.GetChild(_index));
        CenterOn(target);
    }

    //NGUI事件-奇迹巅峰下一阶
    public void OnClick_NextGrade(GameObject go)
    {
        Transform transform = null;
        if (null == go_CenteredObject)
        {
            transform = CorrectTarget(null);
            CenterOn(transform);
            return;
        }
        int _index = grid_Grade.GetIndex(go_CenteredObject.transform);
        ++_index;
        // Steps forward one item, clamped in the same way at count-3.
        Transform target = CorrectTarget(grid_Grade.GetChild(_index));
        CenterOn(target);
    }

    //NGUI事件-滚动结束
    public void OnDragFinished()
    {
        if (grid_Grade.transform.childCount < 0) { return; }
        Vector3[] panelCorners = scrollView_Grade.panel.worldCorners;
        Vector3 _panelCenter = (panelCorners[2] + panelCorners[0]) * 0.5f;
        // Predicts where the drag momentum would carry the list: the momentum is damped with
        // SpringDampen, and a hundredth of the result is subtracted from the panel center to give
        // the target point.
        Vector3 _momentumAmount = scrollView_Grade.currentMomentum * scrollView_Grade.momentumAmount;
        Vector3 _offset = NGUIMath.SpringDampen(ref _momentumAmount, 9f, 2f);
        Vector3 _targetPos = _panelCenter - _offset * 0.01f;
        float _minDist = float.MaxValue;
        Transform _findTarget = null;
        List<Transform> _transformList = grid_Grade.GetChildList();
        // Picks the active item nearest the predicted point by squared distance, which ranks items
        // the same as distance without a square root; CorrectTarget then keeps the choice within
        // the centerable range.
        for (int i = 0, _count = _transformList.Count; i < _count; i++)
        {
            Transform _transform = _transformList[i];
            if (_transform.gameObject.activeInHierarchy)
            {
                float _distance = Vector3.SqrMagnitude(_transform.position - _targetPos);
                if (_distance < _minDist)
                {
                    _minDist = _distance;
                    _findTarget = _transform;
                }
            }
        }
        CenterOn(CorrectTarget(_findTarget));
    }

    //NGUI事件-关闭服保面板
    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    //------------其他方法------------
    //查找当前有效的竞技场
    public DailyActiveDataInfo FindTodyOpenEloMatch()
    {
        // Checks 25 before 26, so if both are open today, 25 is used.
        List<int> idList = new List<int>() { 25, 26 };
        DailyActiveDataInfo _info = null;
        //先查找“决战黑木崖”+"大天使之剑"
        for (int i = 0; i < idList.Count; i++)
        {
            _info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(idList[i]);
            if (_info != null && Singleton<MiracleDailyActiveData>.Instance.IsActiveTodyOpen(_info.openDate))
            {
                return _info;
            }
        }
        return null;
    }

    //是否定级完成,当发送定段位的3场后，如果其中一场没有结果则表示没定级完成
    public bool IsPlacementGrade()
    {
        // Fewer than three results means placement is not done. With three or more, every entry
        // must be non-zero: {1, 2, 0} is not done and {1, 2, 1} is.
        if (eloMatchInfo.gradinginfo.Count >= 3)
        {
            return eloMatchInfo.gradinginfo.TrueForAll(x => x != 0);
        }
        return false;
    }

    //修正目标位置(如果目标位置超出总数则修正为末尾位置，如果目标位置低于0则修正为首位位置)
    public Transform CorrectTarget(Transform target)
    {
        // With five or fewer items, the method returns null and nothing is centered. Otherwise the
        // index is clamped to 2..count-3, and a null target or one not in the list counts as -1
        // and becomes 2. With ten items, index 0 becomes 2, index 8 becomes 7 because 8 + 3 > 10,
        // and index 5 stays 5.
        List<Transform> _transformList = grid_Grade.GetChildList();
        if (_transformList.Count <= 5) { return null; }
        int _index = target == null ? -1 : _transformList.IndexOf(target);
        if (_index < 2) { _index = 2; }
        else if (_index + 3 > _transformList.Count) { _index = _transformList.Count - 3; }
        return _transformList[_index];
    }

    //居中显示某个目标对象
    public void CenterOn(Transform target, bool isImmediately = false)
    {
        if (null == scrollView_Grade || null == scrollView_Grade.panel) { return; }
        Vector3[] panelCorners = scrollView_Grade.panel.worldCorners;
        // The center is the midpoint of two opposite corners of the panel's world rectangle.
        Vector3 _panelCenter = (panelCorners[2] + panelCorners[0]) * 0.5f;
        CenterOn(target, _panelCenter, isImmediately);
    }
    //居中显示某个目标对象至某个固定位置
    public void CenterOn(Transform target, Vector3 panelCenter, bool isImmediately = false)
    {
        // A null target clears go_CenteredObject, which makes the arrow buttons center the default
        // item on their next click.
        if (null == target || null == scrollView_Grade || null == scrollView_Grade.panel) { go_CenteredObject = null; return; }
        Transform _panelTrans = scrollView_Grade.panel.cachedTransform;
        go_CenteredObject = target.gameObject;
        List<Transform> transformList = grid_Grade.GetChildList();
        int _index = transformList.IndexOf(target);
        // The arrows follow the same bounds as CorrectTarget: with ten items, index 2 hides the
        // back arrow and index 7 hides the forward arrow.
        go_LastGrade.SetActive(_index > 2);
        go_NextGrade.SetActive(_index < transformList.Count - 3);
        Vector3 _targetLocalPos = _panelTrans.InverseTransformPoint(target.position);
        Vector3 _panelLocalPos = _panelTrans.InverseTransformPoint(panelCenter);
        // The offset is measured in the panel's local space and zeroed on axes the scroll view
        // cannot move, so only the scrolling axis shifts.
        Vector3 _localOffset = _targetLocalPos - _panelLocalPos;
        if (!scrollView_Grade.canMoveHorizontally) { _localOffset.x = 0f; }
        if (!scrollView_Grade.canMoveVertically) { _localOffset.y = 0f; }
        _localOffset.z = 0f;
        // SpringPanel moves the panel by the negative of the offset; a strength of 999 lands
        // almost at once, while 6 animates.
        SpringPanel.Begin(scrollView_Grade.panel.cachedGameObject, _panelTrans.localPosition - _localOffset, isImmediately ? 999f : 6f);
    }

    //设置特效显示状态
    public void SetShowEffect()
    {
        // Before placement, the effect stays as SetScoreView left it. After placement, it is
        // hidden whenever its position falls outside the panel's visible area.
        if (!IsPlacementGrade()) { return; }
        //如果当前段位项特效不是显示区域，就隐藏不需要显示。
        bool _isVisible = scrollView_Grade.panel.IsVisible(go_CurGradeEffect.transform.position);
        go_CurGradeEffect.SetActive(_isVisible);
    }
}
