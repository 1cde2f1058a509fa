/*
 * Central MonoBehaviour singleton that survives scene loads. Awake publishes it as Instance and
 * applies screen and sound settings, and Start reads the version, config values and power-save
 * settings. Update then runs each frame: it handles idle-based power saving, periodic log upload,
 * pruning of timed effect entries, network-status refresh and the split-package download flow.
 * Many properties read a ConstData entry on first access and cache the parsed value, with zero
 * meaning "not loaded yet". Another group caches components found on m_player, so they return null
 * until m_player is assigned. ChangeScenes routes scene changes through the MiracleLoading scene
 * or, in the split-package build, a fallback scene when the target scene is absent.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;
using WellFired;
using Screen = UnityEngine.Screen;
using Random = UnityEngine.Random;

public partial class MiracleGameManager : MonoBehaviour{
    #region 属性变量
    public Transform baseModel;
    public Transform parent;
    public Transform m_player;
    public Camera mainCamera;
    public Camera topCamera;
    public MiracleCameraFollow cameraFollow;

    // 手柄改变后的回调
    public Action changeJoyStickCallBack;

    public Material shadowMat;

    /// <summary>
    /// Loading动画
    /// </summary>
    private MiracleLoading m_loading;

    /// <summary>
    /// Found on first use by searching for the GameObject tagged Loading and taking its
    /// MiracleLoading component. Later reads return the cached reference. A destroyed Unity object
    /// compares equal to null, so a destroyed loader triggers a fresh search.
    /// </summary>
    public MiracleLoading Loading {
        get {
            if (null == m_loading) {
                GameObject obj = GameObject.FindGameObjectWithTag("Loading");
                m_loading = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLoading>(obj);
            }
            return m_loading;
        }
        set { m_loading = value; }
    }

    /// <summary>
    /// 手游图相关信息
    /// </summary>
    private BigMapInfo mapInfo;

    public BigMapInfo MapInfo {
        get { return mapInfo; }
    }

    int lastMapId;

    // 是否激活了退出副本的计时器
    public bool isActiveExitInstance;

    // 紧急锁定
    public bool canUseEmergency;

    // 是否允许显示伙伴
    public bool isAllowShowPet;

    //是否允许显示
    public bool isAllowShowSprite;

    // 是否屏蔽网络上的玩家
    public bool isShieldNetPlayer;

    // 是否允许4G下载更新文件
    public bool isAllowDownLoadUpdateFileIn4GNetwork;

    // 当前是否是非4G网络
    public bool isUsingWifi;
    /// <summary>
    /// One-shot request flag: Update clears it, then refreshes isUsingWifi and MyHttp's stop flag
    /// from the current reachability.
    /// </summary>
    public bool needCheckNetWorkStatus;

    public uint reconnectKey; //重连接key

    // 是否在活动副本04中
    public bool isInEvent04;

    public GameObject fxGo;

    /// <summary>
    /// Index of the layer named Top, resolved once in Awake; NameToLayer yields -1 if no such layer
    /// exists.
    /// </summary>
    private int topLayerValue;
    #endregion

    #region property
    /// <summary>
    /// Built on first read by splitting config entry 288 on '#' and adding each piece to a set, so
    /// repeated names collapse into one member. Assigning null makes the next read rebuild it from
    /// config.
    /// </summary>
    public System.Collections.Generic.HashSet<string> WhiteItemType {
        get {
            if (m_whiteItemType == null) {
                m_whiteItemType = new System.Collections.Generic.HashSet<string>();
                string[] itemTypes = InfoMgr<ConstData>.Instance.GetInfo(288).constdata.Split('#');
                for (int i = 0; i < itemTypes.Length; i++) {
                    m_whiteItemType.Add(itemTypes[i]);
                }
            }
            return m_whiteItemType;
        }
        set { m_whiteItemType = value; }
    }

    /// <summary>
    /// 延迟时间
    /// </summary>
    private float m_interval;

    private float m_stayTime;

    /// <summary>
    /// Read as an integer and scaled by 0.001, so 1500 becomes 1.5. Zero doubles as the not-loaded
    /// marker, so a configured 0 is parsed again on every read. int.Parse throws on a non-integer
    /// entry.
    /// </summary>
    public float StayTime {
        get {
            if (m_stayTime == 0) {
                m_stayTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(289).constdata) * 0.001f;
            }

            return m_stayTime;
        }
        set { m_stayTime = value; }
    }

    /// <summary>
    /// Same pattern as StayTime but from entry 286: integer times 0.001, re-read while the cached
    /// value is 0.
    /// </summary>
    public float Interval {
        get {
            if (m_interval == 0) {
                m_interval = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(286).constdata) * 0.001f;
            }

            return m_interval;
        }
        set { m_interval = value; }
    }

    // 进度相关
    public float progress;

    /// <summary>
    /// 1--表示在显示下载进度，进入游戏界面，结束显示下载
    /// </summary>
    public bool progressStateChanged;

    /// <summary>
    /// Read by Update together with progressStateChanged to show or hide the download bar and to
    /// push progress to it each frame while true.
    /// </summary>
    public bool showDownloadProgress;

    /// <summary>
    /// 压缩文件夹完毕
    /// </summary>
    public bool hasZippedAll;

    /// <summary>
    /// 是否需要检测复活位置的安全
    /// </summary>
    public bool isNeedCheckReliveIdle;

    public bool isNeedCheckIdle;

    /// <summary>
    /// The first, second and third dot-separated parts of the local version text, filled by
    /// InitVersionNum during Start.
    /// </summary>
    public uint hversion;
    public uint mversion;
    public uint lversion;
    public bool isNewRelive;

    #region 竞技场入场时间

    /// <summary>
    /// Server time and arenaLastTime are both divided by 86400 to get whole-day counts, and a
    /// mismatch resets the stored count to 0 on read. For example, 90000/86400 = 1 against
    /// 80000/86400 = 0, so the count resets. Day boundaries fall on multiples of 86400 in server
    /// time.
    /// </summary>
    public int ArenaTimes {
        get {
            if (Singleton<MiracleTime>.Instance.CurServerTime/86400 != arenaLastTime/86400) { arenaTimes = 0; }
            return arenaTimes;
        }
    }

    public int arenaTimes;
    public uint arenaLastTime;

    #endregion

    #region 拾取物品类型

    private System.Collections.Generic.HashSet<string> m_whiteItemType;

    #endregion

    public void ClearSourceModel() {}

    private uint maxCollectTimes;

    /// <summary>
    /// Parsed as an unsigned integer from entry 365 on first read. uint.Parse throws on negative or
    /// non-numeric text, and a configured 0 is re-read each time.
    /// </summary>
    public uint MaxCollectTimes {
        get {
            if (maxCollectTimes == 0) {
                maxCollectTimes = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(365).constdata);
            }

            return maxCollectTimes;
        }
        private set { maxCollectTimes = value; }
    }

    public uint MaxCoin {
        get { return maxCoin; }
        private set { maxCoin = value; }
    }
    #endregion

    private bool isLoadScens;

    /// <summary>
    /// Every set first cancels a pending reset timer. Setting true then arms a new 5-second timer
    /// that sets the flag back to false, so repeated true sets restart the 5 seconds and a false
    /// set ends it early.
    /// </summary>
    public bool IsLoadScens {
        get { return isLoadScens; }
        set
        {
            if (isLoadScens != value) {
                isLoadScens = value;
            }

            if(IsInvoking("ResetLoadScenesState")) {
                CancelInvoke("ResetLoadScenesState");
            }

            if(value) {
                Invoke("ResetLoadScenesState",5f);
            }
        }
    }

    /// <summary>
    /// Reached only by name through Invoke, so renaming it stops the timeout. Going through the
    /// property also cancels any other pending invoke of it.
    /// </summary>
    private void ResetLoadScenesState() {
        IsLoadScens = false;
    }

    private float rotate;

    public float Rotate {
        get { return rotate; }
        set
        {
            if (rotate != value) {
                rotate = value;
            }
        }
    }

    private List<uint> canCatchHorseId;

    /// <summary>
    /// Created empty on first read, so callers get a list rather than null. Assigning null makes
    /// the next read create a new empty list; the two lists below behave the same way.
    /// </summary>
    public List<uint> CanCatchHorseId {
        get {
            if (canCatchHorseId == null) {
                canCatchHorseId = new List<uint>();
            }

            return canCatchHorseId;
        }
        set { canCatchHorseId = value; }
    }

    private List<uint> canCatchTreasureBoxId;

    public List<uint> CanCatchTreasureBoxId {
        get {
            if (canCatchTreasureBoxId == null) {
                canCatchTreasureBoxId = new List<uint>();
            }
            return canCatchTreasureBoxId;
        }
        set { canCatchTreasureBoxId = value; }
    }

    private List<uint> canCollectNpcId;

    public List<uint> CanCollectNpcId {
        get {
            if (canCollectNpcId == null) {
                canCollectNpcId = new List<uint>();
            }
            return canCollectNpcId;
        }
        set { canCollectNpcId = value; }
    }

    private float skillInterval;

    /// <summary>
    /// Entry 197 as an integer scaled by 0.001, e.g. 500 becomes 0.5, re-read while the cached
    /// value is 0.
    /// </summary>
    public float SkillInterval {
        get {
            if (skillInterval == 0) {
                skillInterval = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(197).constdata)*0.001f;
            }
            return skillInterval;
        }
        set { skillInterval = value; }
    }

    private float startmovetime;

    public float Startmovetime {
        get { return startmovetime; }
        set { startmovetime = value; }
    }

    private float stopskilltime;

    public float StopSkillTime {
        get { return stopskilltime; }
        set { stopskilltime = value; }
    }

    private float mounttime;

    public float Mounttime {
        get { return mounttime; }
        set { mounttime = value; }
    }

    private float horseInterval;

    /// <summary>
    /// Entry 192 scaled by 0.001 like SkillInterval; only this class can assign it.
    /// </summary>
    public float HorseInterval {
        get {
            if (horseInterval == 0) {
                horseInterval = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(192).constdata)*0.001f;
            }
            return horseInterval;
        }
        private set { horseInterval = value; }
    }

    private float detectarea;

    public string Notice {
        get { return notice; }
        set
        {
            if (notice != value) {
                notice = value;
            }
        }
    }

    private string notice;

    /// <summary>
    /// Entry 1 of ConfigData, field detectarea, scaled by 0.0001, so 25000 becomes 2.5; a value of
    /// 0 is fetched again on every read.
    /// </summary>
    private float DetectArea {
        get {
            if (detectarea == 0) {
                detectarea = InfoMgr<ConfigData>.Instance.GetInfo(1).detectarea*0.0001f;
            }
            return detectarea;
        }
        set { detectarea = value; }
    }

    public Action<Transform> OnPlayerRefreshBuffListCallBack;
    public Action sceneChangedCallBack;

    // 主角是否放技能
    public bool isShowSkillTint;
    public int mapLimitEffectNum;

    /// <summary>
    /// Passes the blood-breathing UI to cal, creating it on first request. The UIBloodBreathing
    /// asset is requested from the resource manager, and the result arrives in a callback. The
    /// instance is parented under the UI manager with unit scale and zero local position, and its
    /// component is cached in bloodBreathing. Requests made before the first load finishes each
    /// issue their own load but share the one instance.
    /// </summary>
    public void BloodBreath(Action<MiracleUIBloodBreathing> cal) {
        if (null == bloodBreathing)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "UIBloodBreathing",
                MiracleEnumType.TargetType.config,
                typeof(GameObject),
                delegate(UnityEngine.Object asset) {
                    // A failed load ends here, and cal is never invoked for this request.
                    if (asset == null) { return; }                    

                    // Checked again because an earlier pending request may already have created
                    // the instance; this prevents a second copy.
                    if (null == bloodBreathing)
                    {
                        GameObject go = UnityEngine.Object.Instantiate(asset) as GameObject;
                        go.transform.parent = MiracleUIManager.Instance.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;

                        bloodBreathing = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIBloodBreathing>(go); 
                    }
                    if (cal != null)
                    {
                        cal(bloodBreathing);   
                    }

                }
            );

        }
        else if (cal != null)
        {
            cal(bloodBreathing);
        }
    }
    #region UI视图

    private MiracleUIGameUI gameUI;

    /// <summary>
    /// Fetched from the UI manager on first read and cached. It stays null while
    /// MiracleUIManager.Instance is null, so callers null-check it.
    /// </summary>
    public MiracleUIGameUI GameUI {
        get {
            if (gameUI == null) {
                if (null != MiracleUIManager.Instance) {
                    gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                }
            }
            return gameUI;
        }
    }

    public MiracleUIBloodBreathing bloodBreathing;

    #endregion

    /// <summary>
    /// changeJoyStickCallBack fires only when joystick mode is switched on, not when it is switched
    /// off.
    /// </summary>
    public bool IsUseJoyStick {
        get { return isUseJoyStick; }
        set
        {
            isUseJoyStick = value;
            if (isUseJoyStick && changeJoyStickCallBack != null) {
                changeJoyStickCallBack();
            }

            // Without a player transform or an online hero, only the flag and callback change; no
            // controller or UI is switched.
            if (m_player == null || Singleton<MiracleHero>.Instance.OnLineHeroRole == null) {
                return;
            }

            MiraclePlayerMoveController playermovecomponent = Instance.MainPlayerMoveController;

            // Stop is called while the move controller is still enabled, before the next line may
            // disable it. Afterwards exactly one of the move and joystick controllers is enabled,
            // and gestures stay on only outside joystick mode.
            if (playermovecomponent.enabled) {
                playermovecomponent.Stop();
            }
            playermovecomponent.enabled = !Instance.IsUseJoyStick;

            Instance.MainPlayerJoystickController.enabled = Instance.IsUseJoyStick;
            Gesture.Instance.enabled = !Instance.IsUseJoyStick;

            // Uses the gameUI field rather than the GameUI property, so the UI root is not looked
            // up here if it has never been read.
            if (gameUI != null) {
                if (gameUI.m_UIJoyArea != null) {
                    gameUI.m_UIJoyArea.gameObject.SetActive(Instance.IsUseJoyStick);
                }
                if (gameUI.m_UISkill != null) {
                    // The skill panel shows only in joystick mode while the hero is not flagged
                    // safe. In that case it is made fully opaque and its mask is resumed.
                    gameUI.m_UISkill.gameObject.SetActive(Instance.IsUseJoyStick && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
                    if (Instance.IsUseJoyStick && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe) {
                        var uiWidget = (gameUI.m_UISkill.gameObject).GetComponent<UIWidget>();
                        if (uiWidget != null) {
                            uiWidget.alpha = 1;
                        }
                        gameUI.m_UISkill.ContinueMask();
                    }
                }
            }
        }
    }

    private MiracleMainCharacterSkillController mainCharacterSkillController;

    /// <summary>
    /// Each Main... property below caches one component from m_player on first read. A cached
    /// component is kept even if m_player is later pointed at another object, until the cached one
    /// is destroyed.
    /// </summary>
    public MiracleMainCharacterSkillController MainCharacterSkillController {
        get {
            if (mainCharacterSkillController == null && m_player != null) {
                mainCharacterSkillController = m_player.GetComponent<MiracleMainCharacterSkillController>();
            }
            return mainCharacterSkillController;
        }
    }

    private MiracleNetPlayerSyncPosition mainPlayerSyncPosition;

    public MiracleNetPlayerSyncPosition MainPlayerSyncPosition {
        get {
            if (mainPlayerSyncPosition == null && m_player != null) {
                mainPlayerSyncPosition = m_player.GetComponent<MiracleNetPlayerSyncPosition>();
            }
            return mainPlayerSyncPosition;
        }
    }

    private MiraclePlayerMoveController mainPlayerMoveController;

    public MiraclePlayerMoveController MainPlayerMoveController {
        get {
            if (mainPlayerMoveController == null && m_player != null) {
                mainPlayerMoveController = m_player.GetComponent<MiraclePlayerMoveController>();
            }
            return mainPlayerMoveController;
        }
    }

    private MiraclePlayerAnimatorController mainPlayerAnimatorController;

    public MiraclePlayerAnimatorController MainPlayerAnimatorController {
        get {
            if (mainPlayerAnimatorController == null && m_player != null) {
                mainPlayerAnimatorController = m_player.GetComponent<MiraclePlayerAnimatorController>();
            }
            return mainPlayerAnimatorController;
        }
    }

    private MiraclePlayerDectSecurityArea mainPlayerDectSecurityArea;

    public MiraclePlayerDectSecurityArea MainPlayerDectSecurityArea {
        get {
            if (mainPlayerDectSecurityArea == null && m_player != null) {
                mainPlayerDectSecurityArea = m_player.GetComponent<MiraclePlayerDectSecurityArea>();
            }
            return mainPlayerDectSecurityArea;
        }
    }

    private NavMeshAgent m_agent;

    /// <summary>
    /// Caches the same NavMeshAgent as MianPlayerNavMeshAgent but in a separate field, so assigning
    /// Agent does not change what that property returns.
    /// </summary>
    public NavMeshAgent Agent {
        get {
            if (null == m_agent && m_player != null) {
                m_agent = m_player.GetComponent<NavMeshAgent>();
            }

            return m_agent;
        }
        set { m_agent = value; }
    }

    private MiracleHudInfo mainPlayerHudInfo;

    public MiracleHudInfo MainPlayerHudInfo {
        get {
            if (mainPlayerHudInfo == null && m_player != null) {
                mainPlayerHudInfo = m_player.GetComponent<MiracleHudInfo>();
            }
            return mainPlayerHudInfo;
        }
    }

    private MiraclePlayerParticleController mainPlayerParticleController;

    public MiraclePlayerParticleController MainPlayerParticleController {
        get {
            if (mainPlayerParticleController == null && m_player != null) {
                mainPlayerParticleController = m_player.GetComponent<MiraclePlayerParticleController>();
            }
            return mainPlayerParticleController;
        }
    }

    private MiracleBuffController mainPlayerBuffController;

    public MiracleBuffController MainPlayerBuffController {
        get {
            if (mainPlayerBuffController == null && m_player != null) {
                mainPlayerBuffController = m_player.GetComponent<MiracleBuffController>();
            }
            return mainPlayerBuffController;
        }
    }

    private NavMeshAgent mianPlayerNavMeshAgent;

    public NavMeshAgent MianPlayerNavMeshAgent {
        get {
            if (mianPlayerNavMeshAgent == null && m_player != null) {
                mianPlayerNavMeshAgent = m_player.GetComponent<NavMeshAgent>();
            }
            return mianPlayerNavMeshAgent;
        }
    }

    private MiraclePlayerPetController mainPlayerPetController;

    public MiraclePlayerPetController MainPlayerPetController {
        get {
            if (mainPlayerPetController == null && m_player != null) {
                mainPlayerPetController = m_player.GetComponent<MiraclePlayerPetController>();
            }
            return mainPlayerPetController;
        }
    }

    private MiraclePlayerHangController mainPlayerHangController;

    public MiraclePlayerHangController MainPlayerHangController {
        get {
            if (mainPlayerHangController == null && m_player != null) {
                mainPlayerHangController = m_player.GetComponent<MiraclePlayerHangController>();
            }
            return mainPlayerHangController;
        }
    }

    private MiraclePlayerJoystickController mainPlayerJoystickController;

    public MiraclePlayerJoystickController MainPlayerJoystickController {
        get {
            if (mainPlayerJoystickController == null && m_player != null) {
                mainPlayerJoystickController = m_player.GetComponent<MiraclePlayerJoystickController>();
            }
            return mainPlayerJoystickController;
        }
    }

    private MiraclePlayerHorseController mainPlayerHorseController;

    public MiraclePlayerHorseController MainPlayerHorseController {
        get {
            if (mainPlayerHorseController == null && m_player != null) {
                mainPlayerHorseController = m_player.GetComponent<MiraclePlayerHorseController>();
            }
            return mainPlayerHorseController;
        }
    }

    private MiracleCharacterCustomization mainPlayerCharacterCustomization;

    public MiracleCharacterCustomization MainPlayerCharacterCustomization {
        get {
            if (mainPlayerCharacterCustomization == null && m_player != null) {
                mainPlayerCharacterCustomization = m_player.GetComponent<MiracleCharacterCustomization>();
            }
            return mainPlayerCharacterCustomization;
        }
    }

    public bool isIphoneX;
    public bool lockjoystick;

    public bool isSavePowerMode;
    /// <summary>
    /// Realtime of the latest frame with a touch; Update compares the time since then with
    /// savePowerWaitTime to enter power-saving mode.
    /// </summary>
    public float lastTouchTime;
    public bool isSplitPackageEdition;
    public string splitUrl;

    /// <summary>
    /// Assigned in Awake. Because the object persists across scenes, any later instance's Awake
    /// would overwrite this reference.
    /// </summary>
    public static MiracleGameManager Instance;
    bool init;
    public bool isUpLoadDebugException;
    private float posY;
    #region MonoBehaviour callback
    /// <summary>
    /// Instance is set before InitComponent and the resource manager's bundle init run, so code
    /// they call can already reach this object through Instance. Music stays on unless EnableMusic
    /// is stored as 0. SoundVolume is a 0–100 value scaled to 0–1, e.g. 80 becomes 0.8.
    /// </summary>
    void Awake() {
        int currentWidth = Screen.width;
        int currentHeight = Screen.height;
        // Reapplies the current screen size with fullscreen set to true.
        Screen.SetResolution(currentWidth, currentHeight, true);

        Application.backgroundLoadingPriority = ThreadPriority.Normal;
        DontDestroyOnLoad(gameObject);
        Instance = this;
        InitComponent();

        MiracleResourceManager.Instance.InitBundledData();

        enableBackGroundMusic = !(PlayerPrefs.GetInt("EnableMusic", 1) == 0);
        NGUITools.soundVolume = PlayerPrefs.GetInt("SoundVolume", 100) * 0.01f;

        topLayerValue = LayerMask.NameToLayer("Top");
        Singleton<MiracleChatManager>.Instance.ClearVoiceFile();

        // Compares the device model with two identifiers; any other model leaves isIphoneX
        // unchanged.
        if (SystemInfo.deviceModel == "iPhone10,3" || SystemInfo.deviceModel == "iPhone10,6") { isIphoneX = true; }

    }
    /// <summary>
    /// Applies the music setting to the camera under each object tagged Land_Tag, Show_Tag or
    /// Login_Tag. A tag or camera that is not found is skipped.
    /// </summary>
    void LobbyMusic()
    {
        GameObject LandObj = GameObject.FindGameObjectWithTag("Land_Tag");
        GameObject ShowObj = GameObject.FindGameObjectWithTag("Show_Tag");
        GameObject LoginObj = GameObject.FindGameObjectWithTag("Login_Tag");


        GameObject LandCamera = FindLobbyCamera(LandObj);
        GameObject ShowCamera = FindLobbyCamera(ShowObj);
        GameObject LoginCamera = FindLobbyCamera(LoginObj);

        if (LandCamera != null)
        {
            EnableMusic(LandCamera);
        }
        if (ShowCamera != null)
        {
            EnableMusic(ShowCamera);
        }
        if (LoginCamera != null)
        {
            EnableMusic(LoginCamera);
        }

    }
    /// <summary>
    /// Returns the child at path Content/Main Camera, or null when the root or that child is
    /// absent.
    /// </summary>
    private static GameObject FindLobbyCamera(GameObject root)
    {
        if (root == null)
        {
            return null;
        }
        Transform cam = root.transform.Find("Content/Main Camera");
        return cam != null ? cam.gameObject : null;
    }
    /// <summary>
    /// Music on enables and unmutes the AudioSource, and music off disables and mutes it. Objects
    /// without an AudioSource are left untouched.
    /// </summary>
    void EnableMusic(GameObject obj)
    {
        if (enableBackGroundMusic)
        {

            AudioSource ai = obj.GetComponent<AudioSource>();
            if (ai != null)
            {
                ai.enabled = true;
                ai.mute = false;
            }
        }
        else
        {
            AudioSource ai = obj.GetComponent<AudioSource>();
            if (ai != null)
            {
                ai.enabled = false;
                ai.mute = true;
            }
        }
    }
    /// <summary>
    /// Runs after Awake. RefreshPlayerInScreen is then invoked by name almost at once and every
    /// second after that. Entry 469 is multiplied by 60 for the idle wait (default 5 gives 300).
    /// Entry 470 is scaled by 0.01 for the power-save brightness (default 30 gives 0.3).
    /// </summary>
    void Start() {        
        InitVersionNum();        
        InitPlayerBaseModel();
        InitShadowMat();
        InitMapInfo();
        Singleton<MiracleSkillLogic>.Instance.InitAttackPriority();
        InitSceneAction();

        InvokeRepeating("RefreshPlayerInScreen", 0.001f, 1);

        string assetsPath = FileHelper.Instance.readOnlyPath + "text/";
        orginBrightness = GetScreenBrightnessValue();
        lastTouchTime = Time.realtimeSinceStartup;
        ConstData info = InfoMgr<ConstData>.Instance.GetInfo(469);
        float result = 5;
        if (info != null) {
            // When the entry exists but does not parse, TryParse sets result to 0 rather than
            // keeping the default, so the wait becomes 0 seconds.
            float.TryParse(info.constdata,out result);
        }
        savePowerWaitTime = result*60;
        info = InfoMgr<ConstData>.Instance.GetInfo(470);
        float result2 = 30;
        if (info != null) {
            float.TryParse(info.constdata,out result2);
        }
        savePowerBrightness = result2 * 0.01f;

        // The split-package check runs before isSplitPackageEdition is tested; stream bundle data
        // is initialised only for that edition.
        Singleton<ToolHelper>.Instance.CheckIsUsingSplitPackage(assetsPath);
        
        if (isSplitPackageEdition) {
            MiracleResourceManager.Instance.InitStreamBundledData();
        }
    }

    /// <summary>
    /// Splits the local version on dots, so 1.2.3 gives 1, 2 and 3. Text with fewer than three
    /// parts throws on indexing, and uint.Parse throws on a non-numeric part.
    /// </summary>
    void InitVersionNum() {
        string IpText = Singleton<ToolHelper>.Instance.GetLocalVersion();
        string[] vis = IpText.Split('.');

        uint.TryParse(vis[0], out hversion);
        uint.TryParse(vis[1], out mversion);
        uint.TryParse(vis[2], out lversion);

        hversion = uint.Parse(vis[0]);
        mversion = uint.Parse(vis[1]);
        lversion = uint.Parse(vis[2]);
    }

    /// <summary>
    /// 初始化阵营颜色
    /// </summary>
    public void InitCampColor() {
        campToHeadColor.Clear();
        string campColor = InfoMgr<ConstData>.Instance.GetInfo(164).constdata;
        string[] colors = campColor.Split('|');
        string[] color1 = colors[0].Split(',');
        Color color1Color = new Color(float.Parse(color1[0]) / 255.0f, float.Parse(color1[1]) / 255.0f,
            float.Parse(color1[2]) / 255.0f, float.Parse(color1[3]) / 255.0f);
        campToHeadColor.Add(5, color1Color);


        string[] color2 = colors[1].Split(',');
        Color color2Color = new Color(float.Parse(color2[0]) / 255.0f, float.Parse(color2[1]) / 255.0f,
            float.Parse(color2[2]) / 255.0f, float.Parse(color2[3]) / 255.0f);
        campToHeadColor.Add(6, color2Color);

    }

    void Update() {
        #region 检测屏幕静止时间调用省电模式
        // Idle time is checked only every 30th frame and only when the online hero has power
        // saving enabled. It uses realtimeSinceStartup, which keeps counting while timeScale is 0.
        if (Time.frameCount%30 == 0 && Singleton<MiracleHero>.Instance != null
            && Singleton<MiracleHero>.Instance.OnLineHeroRole != null
            && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isEnableSavePower) 
        {
            if (Time.realtimeSinceStartup - lastTouchTime > savePowerWaitTime && !isSavePowerMode) 
            {
                EnterSavePowerMode();
            }
        }

        // Checked every frame regardless of the hero setting: any touch counts as activity and
        // leaves power-saving mode at once.
        if (Input.touchCount > 0)
        {
            lastTouchTime = Time.realtimeSinceStartup;
           
            if (isSavePowerMode)
            {
                QuitSavePowerMode();
            }
        }
       
        
        #endregion
            
        #region 判断上传日志

        // A value of -1 in m_preTime marks the first frame after enabling. After that, an upload
        // coroutine starts each time more than m_intervalTime seconds have passed.
        if (isUpLoadDebugException) {
            if (m_preTime == -1) {
                m_preTime = Time.realtimeSinceStartup;
            }
            m_currentTime = Time.realtimeSinceStartup;
            if (m_currentTime - m_preTime > m_intervalTime) {
                StartCoroutine(Singleton<DebugException>.Instance.UpLoadExpection());
                m_preTime = m_currentTime;
            }
        }

        #endregion

        #region 清除死亡的替身
        // Every 4th frame, entries whose end time has passed are dropped. The list's count is
        // OtherRoleSkillEffectNum, which feeds TotalEffectNum.
        if (Time.frameCount%4 == 0) {
            for (int i = 0; i < otherRoleSkillEffectEndTime.Count; i++) {
                if (Time.realtimeSinceStartup > otherRoleSkillEffectEndTime[i]) {
                    otherRoleSkillEffectEndTime.Remove(otherRoleSkillEffectEndTime[i]);
                }
            }
        }

        #endregion       

        // Called every frame so the queue of asset-bundle unloads keeps draining.
        MiracleResourceManager.Instance.UpdateUnloadAssetBundleQueue();
        if (needCheckNetWorkStatus) {
            needCheckNetWorkStatus = false;
            
            // Only a local-area connection counts as wifi, so a carrier connection sets
            // isUsingWifi to false. Having no connection also sets MyHttp's stop flag.
            isUsingWifi = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;

            MyHttp.Instance.isStop = Application.internetReachability == NetworkReachability.NotReachable;
        }
        #region 测试代码

        // selectCountryIndex is fixed at 1, so only SystemEffectInfo entry 41 is used. A null
        // spawn returns from Update and skips the rest of this frame's work.
        if (Input.GetKeyDown(KeyCode.F1)) {

            int selectCountryIndex = 1;
            string buffName = "";
            if (selectCountryIndex == 1) {
                buffName = InfoMgr<SystemEffectInfo>.Instance.GetInfo(41).name;
            }
            else if (selectCountryIndex == 2) {
                buffName = InfoMgr<SystemEffectInfo>.Instance.GetInfo(42).name;
            }
            if (!String.IsNullOrEmpty(buffName)) {
                Transform trans = MiracleSpawnerParticle.Instance.SpawnerParticle(buffName);
                if (trans == null) {
                    return;
                }
                trans.parent = transform;
            }
        }



        // On release of F2, the two listed files are requested from splitUrl into the persistent
        // data path.
        if (Input.GetKeyUp(KeyCode.F2)) {
            {
                List<string> updateFilesList = new List<string>();
                updateFilesList.Add("Update.a");
                updateFilesList.Add("splitbundledata.txt");
                MyHttp.Instance.Download(splitUrl, Application.persistentDataPath, updateFilesList);
            }
        }


        #endregion
        // progressStateChanged is cleared only once GameUI exists, so a change made before the UI
        // loads is applied on a later frame.
        if (isSplitPackageEdition) {
            if (progressStateChanged) {
                if (showDownloadProgress) {
                    if (GameUI != null) {
                        progressStateChanged = false;
                        gameUI.ShowDownloadProgress(true);
                    }
                }
                else {
                    if (GameUI != null) {
                        progressStateChanged = false;
                        gameUI.ShowDownloadProgress(false);
                    }
                }
            }
            if (showDownloadProgress && GameUI != null) {
                GameUI.SetDownloadProgress(progress);
            }

            // hasZippedAll is consumed once. After the zipped-all file is created, a pending
            // switchSceneId other than -1 triggers the scene switch.
            if (hasZippedAll) {
                hasZippedAll = false;
                MyHttp.Instance.CreateZippedAllFile();
                if (switchSceneId != -1) {
                    SwitchScenes((uint) switchSceneId);
                }
            }

        }
    }

    #endregion

    #region AnimatorEvent callback

    /// <summary>
    /// Plays the movie whose path is config entry 346, passing an empty first argument to
    /// PlayMovie.
    /// </summary>
    public void PlayGuideVideo() {
        string mPath = InfoMgr<ConstData>.Instance.GetInfo(346).constdata;
        PlayMovie("", mPath);
    }

    #endregion

    #region 播放视频

    private bool m_isLoadingMoive;
    public MiracleMovieTexture m_moviePlayer;

    #endregion

    GameObject _curBsModel;
    string _curBsActionName;
    RuntimeAnimatorController _curBsAnimController;

    /// <summary>
    /// Normally hands nextScenes and action to the loading component through NextName and action,
    /// then loads the MiracleLoading scene. In the split-package edition, a scene not yet present
    /// is not loaded. Instead, a map-loaded request with firstLoad set is sent and scene 101 is
    /// switched to, and action is neither stored nor called.
    /// </summary>
    public void ChangeScenes(string nextScenes, Action action) {
        if (Instance.isSplitPackageEdition) {
            // 先判断下scene 是否存在
            // 不存在，进入加载场景
            bool existsScene = MiracleResourceManager.Instance.IsSceneExits(nextScenes);
            if(!existsScene) {
                CmdMapLoadOkReq req = new CmdMapLoadOkReq();
                req.firstLoad = true;
                byte[] sendBytes = Message<MapLoadedMessage>.Instance.GetData<CmdMapLoadOkReq>(req);
                Net.NetClient.Instance.SendData(sendBytes, true);

                Instance.SwitchScenes(101);
                return;
            }
        }

        Loading.NextName = nextScenes;
        Loading.action = action;
        LoadLevelAsync("MiracleLoading");
    }

    #region 技能打击

    /// <summary>
    /// Counts the hero's own summons and bullets in MiracleData. It returns pooled bullet plus
    /// pooled summon instances, minus that count, plus OtherRoleSkillEffectNum. For example, 10
    /// bullets, 4 summons, 3 owned by the hero and 2 timed entries give 10 + 4 - 3 + 2 = 13.
    /// </summary>
    public int TotalEffectNum {
        get {
            int iNum = 0;
            foreach (var item in Singleton<MiracleData>.Instance.summons.Values) {
                if (null != item && item.ownId == Singleton<MiracleHero>.Instance.onLineRoleID) {
                    iNum++;
                }
            }

            foreach (var item in Singleton<MiracleData>.Instance.bullets.Values) {
                if (null != item && item.ownId == Singleton<MiracleHero>.Instance.onLineRoleID) {
                    iNum++;
                }
            }
            return MiracleSpawnerBullet.Instance.GetPoolSpawnerInstanceNum() + MiracleSpawnerSummon.Instance.GetPoolSpawnerInstanceNum() - iNum + OtherRoleSkillEffectNum;
        }
    }

    /// <summary>
    /// Every set, even with the same value, also records the mode as oldAttackType on the hang
    /// controller and refreshes the head UI, each only when present.
    /// </summary>
    public AttackType AttackTypeMode {
        get { return attackTypeMode; }
        set
        {
            attackTypeMode = value;

            if (MainPlayerHangController != null) {
                MainPlayerHangController.oldAttackType = value;
            }

            if (GameUI != null && GameUI.m_UIHead != null) {
                GameUI.m_UIHead.SetAtkMode(value);
            }
        }
    }

    /// <summary>
    /// Counts entries still in the list. Update prunes them only every 4th frame, so an expired
    /// entry can still be counted for up to three more frames.
    /// </summary>
    public int OtherRoleSkillEffectNum {
        get { return otherRoleSkillEffectEndTime.Count; }
    }

    #endregion

}
