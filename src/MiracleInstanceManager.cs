/*
 * Drives the in-instance HUD: a phased countdown, a delayed auto-hang, a per-map check button and
 * a tip sprite that flags story instances with entries left. Role enter and exit events reach
 * RoleEnterInstance, which records the phase durations and spawns the start effect. Once that
 * effect exists, it ticks CountDownTime every 0.25 s through three phases, and the length of the
 * last one comes from EndTime. OnEnable and OnDisable pair every event registration, the
 * server-time subscription and the day-boundary tip refresh, and OnDisable also stops a running
 * countdown. InitComponent fills the widget fields, and several entry points call it first because
 * most methods read those fields.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Component = UnityEngine.Component;

//副本管理器
public class MiracleInstanceManager : MonoBehaviour
{
    //倒计时显示
    private UILabel m_TimeDownLab;
    /// <summary>
    /// Background sprite of the countdown; SetTimeLabState shows and hides it together with the two
    /// labels.
    /// </summary>
    private UISprite m_Timebg;
    //退出副本提示
    private GameObject m_QuitTips;
    /// <summary>
    /// Tip sprite for story instances that can still be entered; InstanceTips sets whether it is
    /// active and its alpha.
    /// </summary>
    private UISprite m_Tips;
    /// <summary>
    /// Label naming the current countdown phase. CountDownTime and FreshTimeTipsMode write its
    /// text, and SetTimeLabState toggles it with the countdown.
    /// </summary>
    private UILabel m_TimeTipsMode;
    /// <summary>
    /// Check button, hidden by InitComponent and shown afterwards only for the maps listed in
    /// SetCheckBtnState.
    /// </summary>
    private GameObject object_CheckBtn;

    /// <summary>
    /// Whole seconds left in the current phase, recomputed on each tick from startTime and clamped
    /// at 0 before display.
    /// </summary>
    public int time;
    /// <summary>
    /// Deadline of the current phase on the Time.realtimeSinceStartup clock, so it does not follow
    /// Time.timeScale.
    /// </summary>
    public float startTime;
    /// <summary>
    /// Length in seconds of the phase after the opening countdown, copied from the enter event.
    /// </summary>
    public int lastTime;
    /// <summary>
    /// Phase counter for CountDownTime: 0 is the opening countdown, 1 is the lastTime phase and 2
    /// is the EndTime phase. It goes back to 0 when the sequence ends or is reset.
    /// </summary>
    public int idx;
    /// <summary>
    /// Config id of the current instance from the enter event; EndTime looks up the exit delay with
    /// it.
    /// </summary>
    public int infoid;
    /// <summary>
    /// Whether CountDownTime feeds digits to the countdown effect. RoleEnterInstance sets it from
    /// the destination map's isShowCountDonw flag.
    /// </summary>
    public bool isCountDown;
    /// <summary>
    /// Seconds between entering and the auto-hang start. InitComponent parses it from const entry
    /// 80.
    /// </summary>
    private int delay;
    /// <summary>
    /// Ranking view chosen by SetRankShowType; the click handler opens the ranking only for 1 or 2,
    /// and the default 0 opens nothing.
    /// </summary>
    private int rank_ShowType;
    /// <summary>
    /// Set to true on each enable, so only the first click on map 312 after an enable resets the
    /// situation panel.
    /// </summary>
    public bool isFirstOpenCheckBtn;

    /// <summary>
    /// instanceEnterId, instanceEnterMode and instanceEnterTime are the results of ShowTimes.
    /// InstanceTips() gives them default values before each scan.
    /// </summary>
    public int instanceEnterId;
    public int instanceEnterMode;
    public int instanceEnterTime;
    /// <summary>
    /// Remaining team instance clears, recomputed from zero by every TeamInstanceTips call.
    /// </summary>
    public int teamInstanceTime;

    //GUID
    public Guid guidExit = Guid.Empty;

    /// <summary>
    /// Makes InitComponent run once, however many entry points call it.
    /// </summary>
    public bool isInit = false;

    /// <summary>
    /// Resolves the child widgets before OnEnable's InstanceTips call reads them.
    /// </summary>
    public void Awake()
    {
        InitComponent();
    }

    /// <summary>
    /// Every registration here has a matching removal in OnDisable, so re-enabling the object does
    /// not register handlers twice.
    /// </summary>
    public void OnEnable()
    {
        isFirstOpenCheckBtn = true;
        MiracleEventCenter.Instance.Register<MiracleInstanceTipsEvt>(InstanceTips);
        MiracleEventCenter.Instance.Register<MiracleRoleEnterInstance>(RoleEnterInstance);
        MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Register<MiracleInstanceOutIn>(InstanceOnBack);
        Singleton<MiracleTime>.Instance.OnTimeChangedAct += this.OnTimeChangedAct;
        // Schedules a tip refresh at the next day boundary of server time.
        StartTomorrow();
        // The handler ignores both arguments, so passing null just runs a refresh right away.
        InstanceTips(null, null);
    }

    /// <summary>
    /// Undoes OnEnable in reverse and also stops a running countdown.
    /// </summary>
    public void OnDisable()
    {
        // The counters are reset only if a countdown was ticking; otherwise their values stay as
        // they are.
        if (IsInvoking("CountDownTime"))
        {
            CancelInvoke("CountDownTime");
            idx = 0;
            time = 0;
            startTime = 0;
            lastTime = 0;
            isCountDown = false;
        }

        Singleton<MiracleTime>.Instance.OnTimeChangedAct -= this.OnTimeChangedAct;
        StopTomorrow();

        // Drops the StopHung delegate that AutoHang handed to GameUI, so GameUI no longer refers
        // to this component.
        if (null != MiracleGameManager.Instance
            && null != MiracleGameManager.Instance.GameUI
            && null != MiracleGameManager.Instance.GameUI.InstanceHung)
        {
            MiracleGameManager.Instance.GameUI.InstanceHung = null;
        }

        MiracleEventCenter.Instance.Unregister<MiracleRoleEnterInstance>(RoleEnterInstance);
        MiracleEventCenter.Instance.Unregister<MiracleInstanceTipsEvt>(InstanceTips);
        MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Unregister<MiracleInstanceOutIn>(InstanceOnBack);
    }

    /// <summary>
    /// Shows or hides the HUD by moving it instead of deactivating it. SetActive(false) would run
    /// OnDisable, which cancels the countdown and unregisters every handler.
    /// </summary>
    public void InstanceOnBack(object o, MiracleInstanceOutIn evt)
    {
        //如果没有初始化就不处理
        if (!isInit)
        {
            // Before InitComponent, transformPos is still Vector3.zero, so moving now would lose
            // the real home position.
            return;
        }

        if (evt.IsOut)
        {
            if (transform != null)
            {
                // Shifts the HUD 5000 units up from its home position; the x coordinate is kept
                // and z is forced to 0.
                transform.localPosition = new Vector3(transformPos.x, transformPos.y + 5000, 0);
            }
        }
        else
        {
            if (transform != null)
            {
                // Puts the HUD back at the local position that InitComponent recorded.
                transform.localPosition = transformPos;
            }
        }
    }

    /// <summary>
    /// Unity calls this after a scene loads. The hero's map can change with the scene, so the check
    /// button is re-evaluated.
    /// </summary>
    public void OnLevelWasLoaded()
    {
        SetCheckBtnState();
    }

    /// <summary>
    /// Home local position, captured once by InitComponent and used by InstanceOnBack as the
    /// visible position.
    /// </summary>
    Vector3 transformPos = Vector3.zero;

    /// <summary>
    /// Looks up the children CountDownTime, Sprite01, ExitArrow, Tips, Label and CheckBtn by name,
    /// so they must all exist under this transform. Because isInit is set before the lookups, a
    /// failed lookup is not retried on a later call.
    /// </summary>
    public void InitComponent()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Transform _thisSelf = transform;

        // Captured before any InstanceOnBack move, so it holds the on-screen position.
        transformPos = transform.localPosition;
        m_TimeDownLab = _thisSelf.FindChild("CountDownTime").gameObject.GetComponent<UILabel>();
        m_Timebg = _thisSelf.FindChild("Sprite01").gameObject.GetComponent<UISprite>();
        m_QuitTips = _thisSelf.FindChild("ExitArrow").gameObject;
        m_Tips = _thisSelf.FindChild("Tips").gameObject.GetComponent<UISprite>();
        m_TimeTipsMode = _thisSelf.FindChild("Label").GetComponent<UILabel>();
        object_CheckBtn = _thisSelf.FindChild("CheckBtn").gameObject;
        // Starts hidden; SetCheckBtnState or the click handler decide later whether it shows.
        object_CheckBtn.SetActive(false);
        ConstData infoData = InfoMgr<ConstData>.Instance.GetInfo(80);
        // TryParse writes 0 when the text does not parse, so the auto-hang would then be scheduled
        // with no delay.
        int.TryParse(infoData.constdata, out delay);
        // Assigns the handler rather than adding one, so repeated calls cannot stack clicks.
        UIEventListener.Get(object_CheckBtn).onClick = OnClick_object_CheckBtn;
    }

    /// <summary>
    /// Opens the status view that belongs to the hero's current map. The button hides itself first
    /// on every click, even when no view opens.
    /// </summary>
    public void OnClick_object_CheckBtn(GameObject go)
    {
        SetCheckBtnAcitve(false);

        // With no online hero there is no map to decide by, so the click only hides the button.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return;
        }
        // The branches below handle the same map ids for which SetCheckBtnState shows the button.
        int mapid = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;

        //沉默禁区
        if (mapid == 312)
        {
            // Map 312 needs the ImprisonedIsland panel on GameUI. Without it the click ends with
            // the button hidden.
            if (null == MiracleGameManager.Instance.GameUI || null == MiracleGameManager.Instance.GameUI.ImprisonedIsland)
            {
                return;
            }
            MiracleUIImprisonedIsland island = MiracleGameManager.Instance.GameUI.ImprisonedIsland;

            // The situation panel is shown only while the island panel itself is active.
            if (island != null && island.gameObject.activeSelf && island.situation != null)
            {
                // Only the first click since OnEnable resets the situation UI; later clicks just
                // reactivate it with its previous state.
                if (isFirstOpenCheckBtn)
                {
                    isFirstOpenCheckBtn = false;
                    island.situation.SetUIReset();
                }
                island.situation.gameObject.SetActive(true);
            }
        }
            // 罗兰城击杀怪物排行
        else if (mapid == 344)
        {
            // Map 344 delegates to the city panel's own OpenSituation; a missing panel ends the
            // click.
            if (null == MiracleGameManager.Instance.GameUI || null == MiracleGameManager.Instance.GameUI.UILolandCity)
            {
                return;
            }
            MiracleGameManager.Instance.GameUI.UILolandCity.OpenSituation();

        }
        else if (mapid == 301 ||
                    mapid == 302 ||
                    mapid == 304 ||
                    mapid == 314 ||
                    mapid == 343)
        {

            // For the ranked maps the stored show type is passed to the ranking panel before it is
            // activated, so the panel opens in that view. Any value other than 1 or 2 opens
            // nothing.
            switch (rank_ShowType)
            {
                case 1:
                case 2:
                    MiracleGameManager.Instance.GameUI.m_UIRanking.SetShowType(rank_ShowType);
                    MiracleGameManager.Instance.GameUI.m_UIRanking.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Server time was adjusted, so the pending day-boundary refresh is computed again from the new
    /// time.
    /// </summary>
    public void OnTimeChangedAct()
    {
        StartTomorrow();
    }

    /// <summary>
    /// Seconds to the next multiple of 86400 in server time. For example, CurServerTime 90000
    /// leaves 90000 % 86400 = 3600, so the wait is 86400 - 3600 = 82800 s.
    /// </summary>
    public void StartTomorrow()
    {
        uint timeSpan;
        timeSpan = 24*60*60 - Singleton<MiracleTime>.Instance.CurServerTime%(24*60*60);
        // Cancelling first keeps at most one pending RefershTips.
        StopTomorrow();
        // Invoke takes a float delay, so the uint converts implicitly.
        Invoke("RefershTips", timeSpan);

    }

    public void StopTomorrow()
    {
        CancelInvoke("RefershTips");
    }

    /// <summary>
    /// Runs at the day boundary. The tip checks compare pass times against the current day, so
    /// counts used up yesterday can make the tip show again.
    /// </summary>
    public void RefershTips()
    {
        InstanceTips(null, null);
    }

    /// <summary>
    /// A level change can meet an instance's needLevel, so the tip is checked again.
    /// </summary>
    public void OnRoleLevelEvt(System.Object sender, MiracleRoleLevelEvt evt)
    {
        InstanceTips(null, null);
    }

    /// <summary>
    /// Shows or hides the phase label and sets text 670 when showing it. InitComponent runs first
    /// so m_TimeTipsMode is resolved.
    /// </summary>
    public void FreshTimeTipsMode( bool state )
    {
        InitComponent();

        m_TimeTipsMode.gameObject.SetActive(state);
        if (state)
        {
            m_TimeTipsMode.gameObject.SetActive(state);
            if (state)
            {
                m_TimeTipsMode.text = Singleton<MiracleLanguageManager>.Instance.GetText(670);
            }
        }
    }

    //角色进出副本事件
    public void RoleEnterInstance(System.Object o, MiracleRoleEnterInstance evt)
    {
        // Handles both entering and leaving an instance; the team enter check panel is hidden in
        // either case.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamEnterCheck);
        // A close-timer event only hides the countdown widgets and the tip. idx, startTime and any
        // running ticks are left as they were.
        if (evt.isCloseTimer)
        {
            SetTimeLabState(false);
            m_Tips.gameObject.SetActive(false);
            return;
        }
        SetTimeLabState(true);

        // Without this flag idx survives, and the idx < 2 test below decides whether the deadline
        // is replaced.
        if (evt.isResetIndex)
        {
            idx = 0;
            time = 0;
            startTime = 0;
            lastTime = 0;
        }
        // isCountDown stays false unless the destination map lookup below sets it.
        isCountDown = false;
        // The coroutine is stopped and started by name. StopCoroutine(string) can only stop a
        // coroutine that was started through the string overload.
        StopCoroutine("DelayShowTimeCount");
        StartCoroutine("DelayShowTimeCount", evt.Enter);
        // Ticks stop here and, on enter, resume only in the effect callback. Until the effect is
        // created the label keeps its last value.
        CancelInvoke("CountDownTime");
        if (evt.Enter)
        {
            infoid = evt.Id;

            // During the opening countdown or the lastTime phase, a new deadline starts. At idx 2
            // the running exit countdown is kept.
            if (idx < 2)
            {
                // For example, PreTime 3 sets the deadline 3 s from now, so the following ticks
                // show 3, 2, 1 and then 0.
                startTime = evt.PreTime + Time.realtimeSinceStartup;
            }
            lastTime = evt.LastTime;

            // The first call loads the effect asynchronously, so the first tick happens only after
            // loading. If the load returns null, the callback never runs and no ticks start.
            CreateItemParticle(MiracleGameManager.Instance.GameUI.m_UICountDownFx, (GameObject p) =>
            {
                // CountDownTime later reads MiracleUICountDownFx from m_UICountDownFxChild, which
                // CreateParticle sets to this same object before calling back.
                p.AddComponent<MiracleUICountDownFx>();

                // Repeats every 0.25 s with no initial delay, so the label refreshes at once and
                // then four times a second.
                InvokeRepeating("CountDownTime", 0, 0.25f);
            });
            AutoHang(infoid);
            // If the destination map is missing from BigMapInfo, isCountDown stays false and the
            // effect digits are never fed.
            if (InfoMgr<BigMapInfo>.Instance.InfoDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.desMapId))
            {
                BigMapInfo bminfo = InfoMgr<BigMapInfo>.Instance.InfoDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.desMapId];
                isCountDown = bminfo.isShowCountDonw == 1;
            }
        }
        else
        {
            // On leaving, a pending auto-hang is cancelled; the false coroutine call above
            // refreshes the tip and resets idx.
            StopHung();
        }
    }

    /// <summary>
    /// Cached effect prefab; it is loaded only while this is null, then reused for every later
    /// instantiation.
    /// </summary>
    GameObject particle;
    /// <summary>
    /// Places the battle-start effect at the local origin of the given parent.
    /// </summary>
    public void CreateItemParticle(Transform parent, Action<GameObject> Callback = null)
    {
        CreatParticle("UI_effect/Fx_UI_zhandou_start/Fx_UI_zhandou_start", parent, Vector3.zero, 4, false, Callback);
    }

    /// <summary>
    /// Loads the prefab at path through the resource manager on first use and instantiates it as
    /// soon as it is available.
    /// </summary>
    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = false, Action<GameObject> Callback = null)
    {
        if (particle == null)
        {
            // If the loaded asset is null, nothing is instantiated and Callback is not called; the
            // next call tries the load again.
            MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.uEffect, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                particle = (GameObject)asset;
                if (particle != null)
                {
                    CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime, Callback);
                }
            });
        }
        else
        {
            CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime, Callback);
        }
    }

    /// <summary>
    /// Instantiates the cached prefab under parent and makes it the single countdown effect that
    /// GameUI tracks.
    /// </summary>
    public void CreateParticle(Transform parent, Vector3 pos, bool needDestroy, float delyDestoryTime, Action<GameObject> Callback = null)
    {
        // Created at the world origin and then parented, so the scale and local position set next
        // are relative to parent.
        GameObject _particleInstance = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
        _particleInstance.transform.parent = parent;
        _particleInstance.transform.localScale = Vector3.one;
        _particleInstance.transform.localPosition = pos;
        _particleInstance.SetActive(true);
        ////用于战斗开始前和退出隐藏动效
        if (MiracleGameManager.Instance.GameUI.m_UICountDownFxChild != null)
        {
            // Only one countdown effect exists at a time: the previous one is destroyed and
            // replaced by the new instance.
            Destroy(MiracleGameManager.Instance.GameUI.m_UICountDownFxChild);
        }
        MiracleGameManager.Instance.GameUI.m_UICountDownFxChild = _particleInstance;
        SetRenderQueue effectPanel = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(_particleInstance);
        // SetRenderQueue is added through the ToolHelper helper and given queue 4500.
        effectPanel.SetQueue((int)4500);
        // The destroy timer is added only on request. CreateItemParticle passes false, so the
        // countdown fx stays until CancleCountDownTime or the next fx destroys it.
        if (needDestroy)
        {
            ////用于强制隐藏
            MiracleEffectDestroyTime _destoryTime = _particleInstance.AddComponent<MiracleEffectDestroyTime>();
            if (_destoryTime != null)
            {
                // destroyTime gets delyDestoryTime; for CreateItemParticle's call this branch is
                // skipped.
                _destoryTime.destroyTime = delyDestoryTime;
            }
        }

        // The callback runs last, after the instance is stored in m_UICountDownFxChild, so what it
        // adds lands on the tracked effect.
        if (Callback != null)
        {
            Callback(_particleInstance);
        }
    }

    /// <summary>
    /// Schedules auto-hang when the current story or team instance config has isAutoHang equal to
    /// 1. Other instance types never hang. GameUI is shown in every case.
    /// </summary>
    public void AutoHang(int infoId)
    {
        bool ishung = false;
        switch (Singleton<MiracleEventMessage>.Instance.instanceType)
        {
            case MiracleEnumType.InstanceType.StoryInstance:
                // GetInfo may return null for an unknown id; the null check treats that as no
                // auto-hang.
                StoryInstanceInfo storyInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(infoId);
                if (storyInfo != null && storyInfo.isAutoHang == 1)
                {
                    ishung = true;
                }
                break;
            case MiracleEnumType.InstanceType.TeamInstance:
                TeamInstanceInfo teamInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(infoId);
                if (teamInfo != null && teamInfo.isAutoHang == 1)
                {
                    ishung = true;
                }
                break;
        }
        if (ishung)
        {
            // Cancelling a pending start first means re-entering restarts the delay instead of
            // queueing a second start.
            if (IsInvoking("StartDelyTimeToHang"))
                CancelInvoke("StartDelyTimeToHang");
            // Gives GameUI a way to cancel the pending hang. StopHung clears this entry again.
            MiracleGameManager.Instance.GameUI.InstanceHung = StopHung;
            // delay is whole seconds parsed from const entry 80 in InitComponent.
            Invoke("StartDelyTimeToHang", delay);
        }
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.GameUI);
    }

    /// <summary>
    /// Starts hanging after the delay unless a cutscene is showing. A skipped start is not
    /// rescheduled.
    /// </summary>
    public void StartDelyTimeToHang()
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence))
        {
            return;
        }

        // With hanging off, GameUI.UpdateHang(null) handles it; with hanging already on, the
        // hero's setting enters hang directly.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }
        else
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnterHang();
        }
    }

    /// <summary>
    /// Clears the GameUI cancel delegate and any pending StartDelyTimeToHang call; calling it when
    /// nothing is pending is harmless.
    /// </summary>
    public void StopHung()
    {
        MiracleGameManager.Instance.GameUI.InstanceHung = null;
        if (IsInvoking("StartDelyTimeToHang"))
            CancelInvoke("StartDelyTimeToHang");
    }

    /// <summary>
    /// Deactivating the object at the end runs OnDisable, which stops the countdown and unregisters
    /// the handlers.
    /// </summary>
    public void QuitHeroInfo()
    {
        SetTimeLabState(false);
        StopHung();
        CloseExitBox();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Applies the enter or exit visibility one frame later than the event and closes the exit
    /// prompt in both cases.
    /// </summary>
    public IEnumerator DelayShowTimeCount(bool state)
    {
        // WaitForSeconds(0) still suspends the coroutine, so the rest runs on a later frame.
        yield return new WaitForSeconds(0);
        SetTimeLabState(state);
        if (state)
        {
            m_Tips.gameObject.SetActive(false);
        }
        else
        {
            // Leaving refreshes the story tip and resets the phase counter, so the next entry
            // starts at the opening countdown.
            InstanceTips(null, null);
            idx = 0;
        }
        CloseExitBox();
    }

    /// <summary>
    /// Runs every 0.25 s. It recomputes the seconds left, moves to the next phase when they reach 0
    /// and feeds the effect digits.
    /// </summary>
    public void CountDownTime()
    {
        // The cast truncates toward zero; with 4.9 s left the label shows 4, and a deadline
        // already past gives a negative value.
        time = (int)(startTime - Time.realtimeSinceStartup);
        time = time < 0 ? 0 : time;
        if (time == 0)
        {
            // Even idx means the opening countdown (0) or the exit phase (2) has ended; both start
            // the lastTime phase and the matching label text.
            if (idx % 2 == 0)
            {
                MiraclePandoraSecretArea pandora = MiracleUIManager.Instance.GetUIRoot<MiraclePandoraSecretArea>(MiracleEnumType.UIType.UIPandoraPlace);
                if (pandora != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPandoraPlace))
                {
                    MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPandoraPlace);
                }

                // Guild gather instances get text 757; every other type gets 671.
                if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.GuildGatherInstance)
                {
                    m_TimeTipsMode.text = Singleton<MiracleLanguageManager>.Instance.GetText(757);
                }
                else
                {
                    m_TimeTipsMode.text = Singleton<MiracleLanguageManager>.Instance.GetText(671);
                }

                // For example, lastTime 600 makes the next phase end 600 s after this tick.
                startTime = lastTime + Time.realtimeSinceStartup;
                idx++;
            }
            else
            {
                m_TimeTipsMode.text = Singleton<MiracleLanguageManager>.Instance.GetText(672);
                // The exit phase length comes from EndTime, which defaults to 5 s when the
                // instance config is not found.
                startTime = EndTime() + Time.realtimeSinceStartup;
                idx++;
            }
            // idx becomes 3 only when the exit phase runs out and the even branch has already set
            // up a new phase. That phase is dropped here: ticking stops, the label reverts to text
            // 672 and the counter returns to 0.
            if (idx > 2)
            {
                CancelInvoke("CountDownTime");
                m_TimeTipsMode.text = Singleton<MiracleLanguageManager>.Instance.GetText(672);
                idx = 0;
            }
        }
        // time was computed before any phase change above, so a tick that changes phase shows 0.
        m_TimeDownLab.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)time);
        if (isCountDown)
        {
            // The effect digits appear only for the last 3, 2 and 1 seconds of the opening
            // countdown.
            if (idx == 0)
            {
                if (time < 4 && time > 0)
                {
                    MiracleGameManager.Instance.GameUI.m_UICountDownFxChild.GetComponent<MiracleUICountDownFx>().UpdateCountDown(time);
                }
            }
            else if (idx == 1 && time == 0)
            {
                // This branch fires only on the tick that moves idx from 0 to 1, because time is
                // still 0 then. When phase 1 runs out, idx has already become 2 before this check.
                MiracleGameManager.Instance.GameUI.m_UICountDownFxChild.GetComponent<MiracleUICountDownFx>().UpdateCountDown(time);
            }
        }
    }

    /// <summary>
    /// Returns the exit delay in seconds for the current instance type, read from that type's
    /// config by infoid. Unknown types and missing ids give 5.
    /// </summary>
    public int EndTime()
    {
        int endtime = 5;
        switch (Singleton<MiracleEventMessage>.Instance.instanceType)
        {
            case MiracleEnumType.InstanceType.StoryInstance:
                if (InfoMgr<StoryInstanceInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(infoid);
                    endtime = info.exitTime;
                }
                break;
            case MiracleEnumType.InstanceType.EventInstance:
                if (InfoMgr<MiracleEventInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(infoid);
                    endtime = info.quitTime;
                }
                break;
            case MiracleEnumType.InstanceType.TeamInstance:
                if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(infoid);
                    endtime = info.quitTime;
                }
                break;
            case MiracleEnumType.InstanceType.ArenaInstance:
                if (InfoMgr<ArenaInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    ArenaInfo info = InfoMgr<ArenaInfo>.Instance.GetInfo(infoid);
                    endtime = info.endTime;
                }
                break;
            case MiracleEnumType.InstanceType.ClimbTowerInstance:
                if (InfoMgr<ClimbTowerInstanceInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    ClimbTowerInstanceInfo info = InfoMgr<ClimbTowerInstanceInfo>.Instance.GetInfo(infoid);
                    endtime = info.quitTime;
                    // For climb tower instances 2 s are taken off longer delays: 10 becomes 8,
                    // while 2 or less stays as it is.
                    if (endtime > 2)
                    {
                        endtime -= 2;
                    }
                }
                break;
            case MiracleEnumType.InstanceType.MonsterInvasion:
                // Monster invasion ignores infoid and uses the first guild instance entry matching
                // the alliance's activity type and instance id.
                foreach (KeyValuePair<int, GuildInstInfo> data in
                    InfoMgr<GuildInstInfo>.Instance.InfoDic)
                {
                    if (data.Value.activityId == (int)Singleton<MiracleAllienceData>.Instance.CurAllienInstanceType
                        && data.Value.insId == Singleton<MiracleAllienceData>.Instance.InstanceID)
                    {
                        endtime = data.Value.quitTime;
                        break;
                    }
                }
                break;
            case MiracleEnumType.InstanceType.PVPInstance:
                if (InfoMgr<PVPInstanceInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    PVPInstanceInfo info = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(infoid);
                    endtime = info.quitTime;
                }
                break;
            case MiracleEnumType.InstanceType.KDBossInstance:
                if (InfoMgr<KDBossInstanceInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    KDBossInstanceInfo info = InfoMgr<KDBossInstanceInfo>.Instance.GetInfo(infoid);
                    endtime = info.leaveTime;
                }
                break;

            case MiracleEnumType.InstanceType.GuildGatherInstance:
                //无时间结束
                CancleCountDownTime();
                break;
            case MiracleEnumType.InstanceType.MeleeInstance:
                if (InfoMgr<MeleeInstanceInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    MeleeInstanceInfo info = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(infoid);
                    endtime = info.quitTime;
                }
                break;
            case MiracleEnumType.InstanceType.AllienceManroInstacne:
                if (InfoMgr<GuildManorActivityInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    GuildManorActivityInfo info = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo(infoid);
                    endtime = info.quitTime;
                }                    
                break;
            case MiracleEnumType.InstanceType.LuoLanInstance:
                if (InfoMgr<LuoLanInstanceInfo>.Instance.InfoDic.ContainsKey(infoid))
                {
                    LuoLanInstanceInfo info = InfoMgr<LuoLanInstanceInfo>.Instance.GetInfo(infoid);
                    endtime = info.quitTime;
                }
                break;
            default:
                break;
        }
        return endtime;
    }

    /// <summary>
    /// Stops the countdown, destroys the countdown effect and hides the timer widgets and the tip.
    /// The counters reset only if ticks were running.
    /// </summary>
    public void CancleCountDownTime()
    {
        //退出后让时间回调
        if (IsInvoking("CountDownTime"))
        {
            CancelInvoke("CountDownTime");
            idx = 0;
            time = 0;
            startTime = 0;
            lastTime = 0;
            isCountDown = false;
        }
        // Destroying the effect here means a later CountDownTime or effect creation finds no
        // previous instance to reuse.
        if (MiracleGameManager.Instance.GameUI.m_UICountDownFxChild != null)
        {
            Destroy(MiracleGameManager.Instance.GameUI.m_UICountDownFxChild);
        }
        SetTimeLabState(false);
        m_Tips.gameObject.SetActive(false);
    }

    /// <summary>
    /// 副本退出提示
    /// </summary>
    public void QuitInstanceTips()
    {
        // Shows the exit arrow, except in climb tower and boss instances, where it is never shown.
        if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.ClimbTowerInstance
            || Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.KDBossInstance)
        {
            return;
        }
        // Toggles only on a state change, and only if InitComponent has found the arrow.
        if (null != m_QuitTips && !m_QuitTips.activeSelf)
        {
            m_QuitTips.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the exit arrow if it is found and visible.
    /// </summary>
    public void DisableQuitTips()
    {
        if (null != m_QuitTips && m_QuitTips.activeSelf)
        {
            m_QuitTips.SetActive(false);
        }
    }

    /// <summary>
    /// 副本提示
    /// </summary>
    public void InstanceTips(System.Object o, MiracleInstanceTipsEvt evt)
    {
        // Shows the tip when CheckTips finds an available story instance. The tip is made
        // transparent rather than hidden while the countdown label is visible or the hero is in a
        // story.
        InitComponent();

        m_Tips.gameObject.SetActive(CheckTips());
        // Alpha goes to 0 whenever the countdown label is active, so the tip and the timer never
        // appear at once.
        m_Tips.alpha = m_TimeDownLab.gameObject.activeSelf ? 0 : 1;


        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null
           && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory )
        {
            // In a story the tip stays active but invisible.
            m_Tips.alpha = 0;
        }

    }

    /// <summary>
    /// Candidate story ids, rebuilt from scratch by InstanceTips() on each call.
    /// </summary>
    public List<int> instanceID = new List<int>();
    /// <summary>
    /// True as soon as one main-line story instance (typeId 1) is open to the hero: its
    /// prerequisite is met, its level is reached and it still has entries today. With no hero it
    /// returns false.
    /// </summary>
    public bool CheckTips()      //检测开启副本提示  刷新显示
    {
        if(Singleton<MiracleHero>.Instance == null)
        {
            return false;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return false;
        }

        // Difficulty modes 1 to 3 are scanned in order, each over the whole story config.
        for (int i = 1; i < 4; i++)
        {
            int mode = i;

            int currentChapter = 0;             //章节
            foreach (KeyValuePair<int, StoryInstanceInfo> item in InfoMgr<StoryInstanceInfo>.Instance.InfoDic)
            {
                // 初始章节 或者 是新章节
                if (currentChapter != item.Value.chapter || item.Value.id == 1)
                {
                    currentChapter = item.Value.chapter;
                }

                // 同一章节 且为主线副本
                if (currentChapter == item.Value.chapter)
                {
                    if (item.Value.typeId == 1)
                    {
                        if (item.Value.mode == mode)
                        {
                            // The prerequisite is met when preStory is 0 or appears in
                            // InstanceDifficultyUn.
                            if (Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.IndexOf(item.Value.preStory) != -1 ||
                                item.Value.preStory == 0)
                            {
                                //副本如果等级大于玩家等级则不生成该副本
                                bool isActive = (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= (ulong)item.Value.needLevel) ? true : false;
                                if (isActive)
                                {
                                    // Looks up the hero's start record for this instance; no
                                    // record means it was never entered.
                                    MiracleInstance data = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Find(a => a.id == item.Value.id);
                                    if (data != null)
                                    {
                                        bool issameday = Singleton<MiracleTime>.Instance.IsSameDay(data.lastPassTime);
                                        //boss副本为每天通关次数有限
                                        if (issameday == false)
                                        {
                                            // The last pass was on an earlier day, so the daily
                                            // count has reset and the instance is available.
                                            return true;
                                        }
                                        else if (issameday == true)
                                        {
                                            if ((long)data.passTimes < item.Value.dayTimes)
                                            {
                                                return true;
                                            }
                                        }

                                        if (issameday == true)
                                        {
                                            if ((long)data.passTimes >= item.Value.dayTimes)
                                            {
                                                // Entries used up today: this instance is skipped
                                                // and the scan moves on.
                                                continue;
                                            }
                                        }
                                    }
                                    // Reached only when no start record exists, since every other
                                    // case above returns or continues.
                                    return true;
                                }
                            }
                        }
                    }
                }

            }
        }
        // Nothing available in any mode.
        return false;
    }

    //关闭提示框
    public void CloseExitBox()
    {
        // Closes the prompt box only while it is open and its guid equals guidExit, so a prompt
        // opened for some other purpose stays up.
        MiracleConfirmBox box = MiracleUIManager.Instance.GetUIRoot<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox);
        if (null != box && box.gameObject.activeSelf && guidExit == box.guid)
        {
            // NotEvent(null) closes the box through its own decline path.
            box.NotEvent(null);
        }
    }

    //确认退出
    public void ConfirmExit()
    { 
        // Hides the social panel before asking the server to leave the instance.
        if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISociality);
        }

        SendCmdInstanceQuitReq();
    }

    //发送退出副本协议
    public void SendCmdInstanceQuitReq()
    {
        // Builds an empty quit request, serializes it through QuitInstanceMessage and hands the
        // bytes to the network client.
        Proto.CmdInstanceQuitReq cmd = new Proto.CmdInstanceQuitReq();
        byte[] bytes = Message<QuitInstanceMessage>.Instance.GetData<Proto.CmdInstanceQuitReq>(cmd);

        Net.NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// True when some unlocked chapter contains a main-line story instance that ShowTimes finds
    /// with entries left. ShowTimes then fills instanceEnterId, instanceEnterMode and
    /// instanceEnterTime.
    /// </summary>
    public bool InstanceTips()
    {
        // Defaults that stay in place when the scan finds nothing.
        instanceEnterId = 11;
        instanceEnterMode = 1;
        instanceEnterTime = 0;
        Dictionary<Int32, StoryInstanceInfo> StoryInstanceInfoDic = InfoMgr<StoryInstanceInfo>.Instance.InfoDic;

        instanceID.Clear();
        foreach (KeyValuePair<Int32, StoryInstanceInfo> item in StoryInstanceInfoDic)
        {
            // 与副本等级需求对比
            if (null == Singleton<MiracleHero>.Instance.OnLineHeroRole)
            {
                // With no hero the scan stops at once, instanceID stays empty and the method
                // returns false.
                DebugUtil.LogError("MiracleHero.Instance.OnLineHeroRole = null");
                break;
            }

            if (null == item.Value)
            {
                // A null config entry is logged and skipped.
                DebugUtil.LogError("item.Value = null  key：" + item.Key.ToString());
                continue;
            }

            // Candidates are main-line instances whose needLevel the hero has reached.
            if (item.Value.typeId == 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= (ulong)item.Value.needLevel)
            {
                instanceID.Add(item.Value.id);
            }
        }

        // Each unlocked instance id selects a chapter, and the candidates of that chapter are
        // tested in list order.
        for (int i = 0; i < Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked.Count; i++)
        {
            StoryInstanceInfo unlockInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked[i]);
            for (int j = 0; j < instanceID.Count; j++)
            {
                // Candidates with mode 0 are excluded before ShowTimes is called.
                StoryInstanceInfo currentInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(instanceID[j]);
                //开启章节且传送剩余次数
                if (currentInfo.chapter == unlockInfo.chapter && currentInfo.typeId == 1 && currentInfo.mode != 0 && ShowTimes(currentInfo.id))
                {
                    return true;
                }
            }
        }
        return false;
    }

    //显示普通难度剩余次数
    public bool ShowTimes(int id)
    {
        // Computes today's remaining entries for the three difficulty modes of the instance triple
        // containing id. The ids must run consecutively, modes 1, 2 and 3. The first mode with
        // entries left is stored and true is returned.
        StoryInstanceInfo Current = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);//当前副本

        // Slot k holds the remaining entries of mode k + 1; a slot not filled below stays 0.
        List<int> instTimes = new List<int>();
        instTimes.Add(0);
        instTimes.Add(0);
        instTimes.Add(0);

        // For modes 1 to 3 the first pass (i = 0) matches and breaks, so slots 0, 1 and 2 are
        // always the ones written. A mode outside 1 to 3 leaves every slot 0 and the method
        // returns false.
        for (int i = 0; i < instTimes.Count; i++)
        {
            // Mode 1: slot 0 comes from id, slot 1 from id + 1 and slot 2 from id + 2.
            if (Current.mode == i + 1)
            {
                // GetInfo results are dereferenced directly, so the neighbouring ids must exist in
                // the story config.
                StoryInstanceInfo easyinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id + 1);
                StoryInstanceInfo hardinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id + 2);
                // The inclusive bound gives one extra pass with j equal to Count. Every earlier
                // pass continues or breaks, so that extra pass is the only one that reaches the
                // fallback after the j < Count block.
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    // A mode above the hero's level gets 0. Otherwise all start records are
                    // scanned, and with no matching record the full dayTimes is
                    // used.
                    if (Current.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id)
                            {
                                continue;
                            }
                            // The day index is seconds divided by 86400. For example, 90000 and
                            // 100000 both give day 1, so the pass counts apply, while 170000 gives
                            // day 1 and 180000 gives day 2.
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i] = Current.dayTimes - (int)passinfo.passTimes;
                                // Passes above the limit clamp to 0; dayTimes 3 with passTimes 5
                                // gives -2, stored as 0.
                                instTimes[i] = instTimes[i] >= 0 ? instTimes[i] : 0;
                                break;
                            }
                            instTimes[i] = Current.dayTimes;
                            break;
                        }
                        instTimes[i] = Current.dayTimes;
                    }
                }

                // Same scan for the mode-2 sibling at id + 1; slot 1 gets its remaining count.
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (easyinfo.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i + 1] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id + 1)
                            {
                                continue;
                            }
                            //上一次进入和这一次进入是同一天
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i + 1] = easyinfo.dayTimes - (int)passinfo.passTimes;
                                instTimes[i + 1] = instTimes[i + 1] >= 0 ? instTimes[i + 1] : 0;
                                break;
                            }
                            instTimes[i + 1] = easyinfo.dayTimes;
                            break;
                        }
                        instTimes[i + 1] = easyinfo.dayTimes;
                    }
                }

                // Same scan for the mode-3 sibling at id + 2, written to slot 2.
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (hardinfo.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i + 2] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id + 2)
                            {
                                continue;
                            }
                            //上一次进入和这一次进入是同一天
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i + 2] = hardinfo.dayTimes - (int)passinfo.passTimes;
                                instTimes[i + 2] = instTimes[i + 2] >= 0 ? instTimes[i + 2] : 0;
                                break;
                            }
                            instTimes[i + 2] = hardinfo.dayTimes;
                            break;
                        }
                        instTimes[i + 2] = hardinfo.dayTimes;
                    }
                }
                break;
            }
            // Mode 2: slot 0 comes from id - 1, slot 1 from id and slot 2 from id + 1.
            if (Current.mode == i + 2)
            {
                StoryInstanceInfo difficultinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id + 1);
                StoryInstanceInfo easyinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id - 1);
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (easyinfo.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id - 1)
                            {
                                continue;
                            }
                            //上一次进入和这一次进入是同一天 
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i] = easyinfo.dayTimes - (int)passinfo.passTimes;
                                instTimes[i] = instTimes[i] >= 0 ? instTimes[i] : 0;
                                break;
                            }
                            instTimes[i] = easyinfo.dayTimes;
                            break;
                        }
                        instTimes[i] = easyinfo.dayTimes;
                    }
                }

                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (Current.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i + 1] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id)
                            {
                                continue;
                            }
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i + 1] = Current.dayTimes - (int)passinfo.passTimes;
                                instTimes[i + 1] = instTimes[i + 1] >= 0 ? instTimes[i + 1] : 0;
                                break;
                            }
                            instTimes[i + 1] = Current.dayTimes;
                            break;
                        }
                        instTimes[i + 1] = Current.dayTimes;
                    }
                }
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (difficultinfo.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i + 2] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id + 1)
                            {
                                continue;
                            }

                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i + 2] = difficultinfo.dayTimes - (int)passinfo.passTimes;
                                instTimes[i + 2] = instTimes[i + 2] >= 0 ? instTimes[i + 2] : 0;
                                break;
                            }
                            instTimes[i + 2] = difficultinfo.dayTimes;
                            break;
                        }
                        instTimes[i + 2] = difficultinfo.dayTimes;
                    }

                }
                break;
            }
            // Mode 3: slot 0 comes from id - 2, slot 1 from id - 1 and slot 2 from id.
            if (Current.mode == i + 3)
            {
                StoryInstanceInfo difficultinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id - 1);
                StoryInstanceInfo hardinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id - 2);
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (hardinfo.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id - 2)
                            {
                                continue;
                            }
                            //上一次和这一次
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i] = hardinfo.dayTimes - (int)passinfo.passTimes;
                                instTimes[i] = instTimes[i] >= 0 ? instTimes[i] : 0;
                                break;
                            }
                            instTimes[i] = hardinfo.dayTimes;
                            break;
                        }
                        instTimes[i] = hardinfo.dayTimes;
                    }

                }
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (difficultinfo.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i + 1] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id - 1)
                            {
                                continue;
                            }
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i + 1] = difficultinfo.dayTimes - (int)passinfo.passTimes;
                                instTimes[i + 1] = instTimes[i + 1] >= 0 ? instTimes[i + 1] : 0;
                                break;
                            }
                            instTimes[i + 1] = difficultinfo.dayTimes;
                            break;
                        }
                        instTimes[i + 1] = difficultinfo.dayTimes;
                    }

                }
                for (int j = 0; j <= Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; j++)
                {
                    if (Current.needLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        instTimes[i + 2] = 0;
                    }
                    else
                    {
                        if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                        {
                            MiracleInstance passinfo = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j]; //已经进过的副本
                            if (passinfo.id != id)
                            {
                                continue;
                            }
                            if ((int)passinfo.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                instTimes[i + 2] = Current.dayTimes - (int)passinfo.passTimes;
                                instTimes[i + 2] = instTimes[i + 2] >= 0 ? instTimes[i + 2] : 0;
                                break;
                            }
                            instTimes[i + 2] = Current.dayTimes;
                            break;
                        }
                        instTimes[i + 2] = Current.dayTimes;
                    }

                }
                break;
            }
        }
        // Lowest mode wins. For example, slots {0, 2, 3} give mode 2 with 2 entries.
        // instanceEnterId is the id passed in, not the sibling id of that mode.
        for (int i = 0; i < instTimes.Count; i++)
        {
            if (instTimes[i] > 0)
            {
                instanceEnterId = id;
                instanceEnterMode = i + 1;
                instanceEnterTime = instTimes[i];
                return true;
            }
        }
        return false;
    }

    //组队副本可领取奖励次数
    public void TeamInstanceTips()
    {
        // Remaining team instance clears for the hero's level. The count stays 0 when there is no
        // hero or the Kantelu function push is not open.
        teamInstanceTime = 0;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null || MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Kantelu) == false)
        {
            return;
        }
        foreach (TeamInstanceInfo info in InfoMgr<TeamInstanceInfo>.Instance.InfoDic.Values)
        {
            // Only team instances whose lvMin to lvMax range, bounds included, contains the hero's
            // level are counted.
            if (info.lvMin <= (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level && info.lvMax >= (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                int clearTimes = 0;
                if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count > 0)
                {
                    // The first record whose activity maps to the same mapId decides the count:
                    // today's record gives its times, and an older one gives 0.
                    for (int j = 0; j < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count; j++)
                    {
                        MiracleTeamInstanceTimes times = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes[j];

                        TeamInstanceInfo teamInstanceInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(times.instanceTimes.activityId);
                        // The record's activityId is resolved to a config and compared by mapId,
                        // so records for other activities on the same map also count.
                        if (info.mapId == teamInstanceInfo.mapId)
                        {
                            if (Singleton<MiracleTime>.Instance.IsSameDay(times.instanceTimes.lastTime))//判断是否是同一天
                            {
                                //已经打过次数
                                clearTimes = times.instanceTimes.times;
                                break;
                            }
                            clearTimes = 0;
                            break;
                        }
                        // A record for a different map leaves the count at 0 and the scan goes on.
                        clearTimes = 0;
                    }
                }
                else
                {
                    clearTimes = 0;
                }
                //剩余次数
                int times2 = info.times - clearTimes;
                // For example, info.times 3 with 1 clear today leaves 2. A range with nothing left
                // does not change the count.
                if (times2 > 0)
                {
                    // Later matching configs overwrite earlier ones, so the value comes from the
                    // last matching entry in dictionary order.
                    teamInstanceTime = times2;
                }
            }
        }
    }

    /// <summary>
    /// The phase label, the digits and their background always change together.
    /// </summary>
    public void SetTimeLabState(bool state)
    {
        m_TimeTipsMode.gameObject.SetActive(state);
        m_TimeDownLab.gameObject.SetActive(state);
        m_Timebg.gameObject.SetActive(state);
    }


    /// <summary>
    /// Shows the check button only on maps 301, 302, 304, 312, 314, 343 and 344, the maps the click
    /// handler opens views for. It is hidden when there is no hero.
    /// </summary>
    public void SetCheckBtnState()
    {
        //隐藏按钮
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            SetCheckBtnAcitve(false);
            return;
        }
        int mapid = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
        //显示按钮
        switch (mapid)
        {
            case 301:
            case 302:
            case 304:
            case 312:
            case 314:
            case 343:
            case 344:
                SetCheckBtnAcitve(true);
                break;
            default:
                SetCheckBtnAcitve(false);
                break;
        }
    }

    /// <summary>
    /// Does nothing before InitComponent has found the button.
    /// </summary>
    public void SetCheckBtnAcitve(bool active)
    {
        if (object_CheckBtn != null)
        {
            object_CheckBtn.SetActive(active);
        }
    }

    /// <summary>
    /// Public alias that applies the same map rule as SetCheckBtnState.
    /// </summary>
    public void RefershCheckBtn()
    {
        SetCheckBtnState();
    }

    /// <summary>
    /// Only stores the value; it takes effect on the next check button click, and only for the
    /// ranked maps.
    /// </summary>
    public void SetRankShowType(int showType)
    {
        rank_ShowType = showType;
    }

}
