/*
 * Owns the pooled UI panels, keyed by UIType in m_UIDic, together with the spinners, tips,
 * progress bars, titles, story guides and colour strings parented under PanelRoot. ShowPanel loads
 * a panel's prefab on first use through GameObjectStation. PushType then uses the SurfaceInfo
 * relation table to move clashing panels off-screen and remember some of them on the m_surfaces
 * stack. ClosePanel and HidePanel move a panel out again, and PopType brings back the remembered
 * panel or, if there is none, GameUI. A panel counts as open only while it is active and its local
 * position stays below minY, so hiding usually means moving it to y = outter rather than
 * deactivating it.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Net;
using ProtoBuf;
using UnityEngine;
using System;
public class MiracleUIManager : MonoBehaviour
{

    /// <summary>
    /// Found as the PanelRoot child in Awake; panels, spinners, tips and effects created here are
    /// parented under it, and GameObjectStation copies its layer onto new panels.
    /// </summary>
    public Transform m_ParentRoot = null;
    /// <summary>
    /// Overwritten by each Awake and cleared in OnDestroy, so it points at the newest manager and
    /// is null after destruction.
    /// </summary>
    public static MiracleUIManager Instance = null;
    // The confirm box that ShowPanel<MiracleConfirmBox> callers open (the prompt box).
    public const MiracleEnumType.UIType ConfirmBoxUI = MiracleEnumType.UIType.UIPromptBox;
    /// <summary>
    /// Panels loaded through ShowPanel, keyed by type. Entries are removed when ClosePanel,
    /// _HidePanel, DeteteLoginUI or DeteteGameUI destroy a panel; an entry whose object was
    /// destroyed elsewhere is dropped by the next ShowPanel for that type.
    /// </summary>
    public Dictionary<MiracleEnumType.UIType, GameObject> m_UIDic = new Dictionary<MiracleEnumType.UIType, GameObject>(default(FastEnumIntEqualityComparer<MiracleEnumType.UIType>));

    /// <summary>
    /// Set in Awake to the first Camera found in this object's children.
    /// </summary>
    public Camera m_uicamera;
    /// <summary>
    /// Restore stack shared by PushType and PopType. Panels hidden under the Memory_Together
    /// relation are appended. PopType shows the last entry again when nothing else is open.
    /// RemoveSurfaces trims everything up to and including a given panel.
    /// </summary>
    private List<MiracleEnumType.UIType> m_surfaces = new List<MiracleEnumType.UIType>();
    /// <summary>
    /// Panels that UIShowTargetPanle moved out for a specific target, kept so a later call with
    /// UINone can bring them back; cleared after that restore.
    /// </summary>
    private Dictionary<MiracleEnumType.UIType, GameObject> _hidenUIList = new Dictionary<MiracleEnumType.UIType, GameObject>(default(FastEnumIntEqualityComparer<MiracleEnumType.UIType>));
    /// <summary>
    /// Optional callback per panel type, run by ClosePanel and _HidePanel after the panel is
    /// hidden.
    /// </summary>
    private Dictionary<MiracleEnumType.UIType, Action> m_Action = new Dictionary<MiracleEnumType.UIType, Action>(default(FastEnumIntEqualityComparer<MiracleEnumType.UIType>));
    /// <summary>
    /// Prefab name to child path to script names, read from a protobuf file by InitUIPrefabScripts
    /// and used by UIPrefabInitScript.
    /// </summary>
    private Dictionary<string, MiracleUIPrefab> uiPrefabScripts = new Dictionary<string, MiracleUIPrefab>();
    /// <summary>
    /// Prefab root name to pairs of child path and audio id text, built by InitUIFaceSound and used
    /// by UIPrefabInitClickScript.
    /// </summary>
    private Dictionary<string, List<NodePoint.ValueInfo>> m_ClickAudioDic = new Dictionary<string, List<NodePoint.ValueInfo>>();
    /// <summary>
    /// Static, so only the first manager to awake is marked DontDestroyOnLoad; OnDestroy clears it
    /// so a replacement manager is kept alive in turn.
    /// </summary>
    static bool isLoad = false;
    /// <summary>
    /// 边界range
    /// </summary>
    private int minY = 2000;
    /// <summary>
    /// Local y that Hide_MoveOut moves a panel to; since it is above minY, UIIsActive treats the
    /// panel as closed while its GameObject stays active.
    /// </summary>
    private int outter = 5000;
    /// <summary>
    /// Story guide entities by guide id, created by ShowStoryGuide and reused by id; a value is
    /// either a MiracleStoryGuideType1 component or a Transform.
    /// </summary>
    public Dictionary<int, Component> m_storyGuideDict = new Dictionary<int, Component>();
    public Color NormalColor = new Color(1, 1, 1);
    public Color GrayColor = new Color(0, 1, 1);
    /// <summary>
    /// Set by ShowPanel to the latest request and reset to UINone by the hide and close paths;
    /// IsCanShowCurrentPanel compares against it when an asynchronous load finishes.
    /// </summary>
    [HideInInspector]
    public MiracleEnumType.UIType lastUIType;
    /// <summary>
    /// Keeps the first manager across scene loads and always makes the newest one the Instance.
    /// </summary>
    public void Awake()
    {
        if (isLoad == false)
        {
            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
            isLoad = true;
        }
        Instance = this;
        m_ParentRoot = transform.FindChild("PanelRoot");
        m_uicamera = GetComponentInChildren<Camera>();
    }
    private GameObject m_Loading;
    private MiracleUITransferMapName m_TransferMap = null;
    private MiracleUINeuTitle m_neuTitle = null;
    private MiracleUITreasureFlower m_TreasureLoading;
    /// <summary>
    /// One progress bar per other player's role id for collect and treasure-box interactions; each
    /// follows that role's model until StopCollectionHorseLoading removes it.
    /// </summary>
    private Dictionary<ulong, MiracleUITreasureFlower> flowerdic = new Dictionary<ulong, MiracleUITreasureFlower>();
    private MiracleUIItemBoxInfo box = null;
    /// <summary>
    /// Shared controller from the uianim bundle, loaded in Start; ShowPanel loads it on demand if
    /// it is still missing, and OpenCurrPanel hands it to panels that animate.
    /// </summary>
    private RuntimeAnimatorController m_scaleanimator = null;
    /// <summary>
    /// Cached result of IsMainPane, refreshed after most open, hide and delete operations, and once
    /// more in OnDestroy.
    /// </summary>
    public bool isMainPanel = false;

    /// <summary>
    /// Preloads the panel open animation so ShowPanel usually finds it ready.
    /// </summary>
    public void Start()
    {
        MiracleResourceManager.Instance.LoadAssetBundle("uianim", MiracleEnumType.TargetType.Animator, typeof(RuntimeAnimatorController),
            (asset) =>
            {
                m_scaleanimator = (RuntimeAnimatorController)asset;
            }
            );
    }

    /// <summary>
    /// Resets the static and instance state so a new manager can take over cleanly.
    /// </summary>
    public void OnDestroy()
    {
        isLoad = false;
        m_UIDic.Clear();
        isMainPanel = IsMainPane();
        Instance = null;
    }
    private float offset = 0;
    /// <summary>
    /// Set by OpenFlower and cleared when a spinner-close method hides m_Loading; OpenFlower's load
    /// callback creates the spinner only while it is set.
    /// </summary>
    private bool openflower = false;
    /// <summary>
    /// Stored by SetLightAnim for other code to fetch through GetLightAnim.
    /// </summary>
    private GameObject lightAnim;
    public void SetLightAnim(GameObject _gameObject)
    {
        lightAnim = _gameObject;
    }
    public GameObject GetLightAnim()
    {
        return lightAnim;
    }

    // Shows a panel at the origin without a callback.
    public void OpenPanel(MiracleEnumType.UIType showType)
    {
        ShowPanel<Component>(showType, Vector3.zero);
    }
    /// <summary>
    /// A panel is open only if it is loaded, active, and its local x and y are both below minY
    /// (2000). A panel moved out to y = 5000 is still active but counts as closed, so every hide
    /// and show decision goes through this test.
    /// </summary>
    public bool UIIsActive(MiracleEnumType.UIType type)
    {
        if (m_UIDic.ContainsKey(type))
        {
            Vector3 p = m_UIDic[type].transform.localPosition;
            return m_UIDic[type].activeSelf && (p.y < minY) && (p.x < minY);
        }
        return false;
    }

    /// <summary>
    /// Unlike UIIsActive, this ignores position, so a panel that was moved out but not deactivated
    /// still counts.
    /// </summary>
    public bool UIIsEnable(MiracleEnumType.UIType type)
    {
        return m_UIDic.ContainsKey(type)
            && m_UIDic[type].activeSelf;
    }

    /// <summary>
    /// True only for an active panel whose UIPanel alpha is exactly 1; a panel without a UIPanel
    /// counts as not active.
    /// </summary>
    public bool UIPanelIsActive(MiracleEnumType.UIType type)
    {
        if (m_UIDic.ContainsKey(type))
        {
            if (m_UIDic[type].activeSelf)
            {
                var widget = m_UIDic[type].GetComponent<UIPanel>();
                return widget != null && widget.alpha == 1.0f;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// The listed types open without the scale animator; every other type gets it in OpenCurrPanel.
    /// </summary>
    public bool IsNeedUIAnima(MiracleEnumType.UIType showType)
    {
        switch (showType)
        {
            case MiracleEnumType.UIType.GameUI:
            case MiracleEnumType.UIType.UI_Chat:
            case MiracleEnumType.UIType.UISysAnnouncement:
            case MiracleEnumType.UIType.UIWareHouse:
            case MiracleEnumType.UIType.UIPreview:
            case MiracleEnumType.UIType.UINPCDialogue:
            case MiracleEnumType.UIType.UITreasureMall:
            case MiracleEnumType.UIType.UICutsence:
            case MiracleEnumType.UIType.UIPlayerInfo:
            case MiracleEnumType.UIType.UIWelfare:
                {
                    return false;
                }
        }
        return true;
    }

    /// <summary>
    /// Returns the panel for showType, instantiating the loaded asset on first use. It parents the
    /// panel under PanelRoot, copies the root's layer, names it after the enum value and registers
    /// it in m_UIDic. Every call resets rotation and scale and places the panel at local.
    /// </summary>
    public GameObject GameObjectStation(MiracleEnumType.UIType showType, UnityEngine.Object asset, Vector3 local)
    {
        GameObject go = null;
        if (m_UIDic.ContainsKey(showType) == false)
        {
            GameObject goObj = (GameObject)asset;
            go = MiracleResourceManager.Instance.Instantiate(goObj, showType.ToString());
            Transform goTransform = go.transform;
            goTransform.parent = m_ParentRoot;
            go.layer = m_ParentRoot.gameObject.layer;
            // The name must equal the enum text, because ShowGameObject recognises the chat and
            // alliance panels by name.
            go.name = showType.ToString();
            m_UIDic.Add(showType, go);
        }
        else
        {
            go = m_UIDic[showType];
        }
        go.transform.localPosition = local;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;

        return go;
    }
    /// <summary>
    /// Positions an already loaded panel and shows it, first adding the open animator when the type
    /// animates.
    /// </summary>
    public void OpenCurrPanel(MiracleEnumType.UIType showType, GameObject go, RuntimeAnimatorController uianimator, Vector3 local)
    {
        if (IsNeedUIAnima(showType))
        {
            if (null != uianimator)
            {
                // The shared controller is only assigned when the Animator has none, so a panel's
                // own controller is kept.
                Animator animator = Singleton<ToolHelper>.Instance.GetComponentNeed<Animator>(go);
                if (null == animator.runtimeAnimatorController)
                {
                    animator.runtimeAnimatorController = uianimator;
                }
            }
            else
            {
                // Without a controller the panel is forced to full scale so it does not stay at an
                // animation's start scale.
                go.transform.localScale = Vector3.one;
            }
        }


        go.transform.localPosition = local;
        go.transform.localRotation = Quaternion.identity;

        // Called with excuteOnBack true, so a panel that is still active receives OnBack instead
        // of being reactivated.
        ShowGameObject(go);
    }

    /// <summary>
    /// Side effects of opening a panel: it publishes MiracleShowPanelEvt, recomputes isMainPanel,
    /// hides the game UI's tips, and closes the team window unless that window is the one being
    /// opened.
    /// </summary>
    public void ProcOpenPanelEvt(MiracleEnumType.UIType showType)
    {
        MiracleEventCenter.Instance.Publish<MiracleShowPanelEvt>(null, new MiracleShowPanelEvt(showType));

        isMainPanel = IsMainPane();
        if (MiracleGameManager.Instance.GameUI != null)
            MiracleGameManager.Instance.GameUI.HideTipsInfo();

        if (showType != MiracleEnumType.UIType.UITeamWindow)
        {
            var panel = Instance.GetUIRoot<MiracleTeamWindows>(MiracleEnumType.UIType.UITeamWindow);
            if (panel != null)
            {
                panel.ClosePanel();
            }
        }
    }
    /// <summary>
    /// 判断是否可以打开界面
    /// </summary>
    /// <param name="showType"></param>
    /// <returns></returns>
    public bool IsCanShowCurrentPanel(MiracleEnumType.UIType showType)
    {
        // Despite the name, true means the panel should not be shown: ShowPanel then moves it out
        // and stops. It is false while showType is still the latest request (lastUIType), and also
        // for death tips, GameUI and checkpoint statistics. Example: A is requested, then B before
        // A's bundle arrives; when A's callback runs, lastUIType is B, so A is moved out.
        return lastUIType != showType && showType != MiracleEnumType.UIType.UIDeathTips
            && showType != MiracleEnumType.UIType.GameUI
            && showType != MiracleEnumType.UIType.UICheckpointStatistics;
    }
    /// <summary>
    /// Opens a panel. It first returns without a callback when the map blocks the type or the
    /// Pandora place panel is open. It then closes or hides panels that conflict with the request,
    /// records the request, and lets PushType clear clashing panels. After that it either loads and
    /// creates the panel asynchronously or reuses the cached one. callBack receives the panel's T
    /// component, or default(T) for UINone or a cached entry whose object was destroyed.
    /// </summary>
    public void ShowPanel<T>(MiracleEnumType.UIType showType, Vector3 local = default(Vector3), Action<T> callBack = null) where T : Component
    {
        // UINone is a no-op that still answers the callback with null, so Reset with its default
        // target only hides everything.
        if (showType == MiracleEnumType.UIType.UINone)
        {
            if (callBack != null)
            {
                callBack((T)default(T));
            }
            return;
        }

        // A type that is not allowed on the current map is dropped without invoking the callback.
        if (!Singleton<MiracleBlockViewManager>.Instance.IsOpenViewInMap(showType))
        {
            return;
        }


        if (UIIsActive(MiracleEnumType.UIType.UIPandoraPlace))
        {
            return;
        }

        // While GameUI is open, the experience details are closed and the player head display is
        // hidden, except for the interaction panel and the prompt box.
        if (UIIsActive(MiracleEnumType.UIType.GameUI))
        {
            MiracleUIGameUI gameUI = GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            if (gameUI.m_UIExpDetails != null)
            {
                gameUI.m_UIExpDetails.SetPanelActive(false);
            }

            if (showType != MiracleEnumType.UIType.UINeuInteraction && showType != MiracleEnumType.UIType.UIPromptBox)
                gameUI.m_PlayerHeadShow.gameObject.SetActive(false);
        }
        // The chat panel is hidden for any new panel except preview, voice tips, item info and the
        // interaction panel, which can sit on top of it.
        if (UIIsActive(MiracleEnumType.UIType.UI_Chat)
            && showType != MiracleEnumType.UIType.UIPreview
            && showType != MiracleEnumType.UIType.UIVoiceInputTips
            && showType != MiracleEnumType.UIType.UIItemInfo
            && showType != MiracleEnumType.UIType.UINeuInteraction
            )
        {
            HidePanel(MiracleEnumType.UIType.UI_Chat);
        }


        // An open message package is always closed before another panel opens.
        if (UIIsActive(MiracleEnumType.UIType.UI_MessagePackage))
        {
            MiracleMessagePackage messagePackage = GetUIRoot<MiracleMessagePackage>(MiracleEnumType.UIType.UI_MessagePackage);
            messagePackage.CloseClick(null);
        }

        if (showType == MiracleEnumType.UIType.UINPCDialogue)
        {
            if (Instance.UIIsActive(MiracleEnumType.UIType.UIVoiceInputTips))
                Instance.HidePanel(MiracleEnumType.UIType.UIVoiceInputTips);
        }
        // The interaction panel gives way to anything except the prompt box.
        if (UIIsActive(MiracleEnumType.UIType.UINeuInteraction) && showType != MiracleEnumType.UIType.UIPromptBox)
        {
            HidePanel(MiracleEnumType.UIType.UINeuInteraction);
        }
        // Recorded before the asynchronous load so IsCanShowCurrentPanel can later tell whether
        // another request came in meanwhile.
        lastUIType = showType;
        // PushType runs before the panel is shown; it moves GameUI out when the relation table
        // marks them as mutually exclusive, which ShowGameObject needs, since it refuses most
        // panels while GameUI is open.
        PushType(showType);

        // First use of this type: the prefab is loaded by the type's name and everything after
        // creation happens in the load callback.
        if (m_UIDic.ContainsKey(showType) == false)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(showType.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) =>
            {
                // The panel is registered in m_UIDic as soon as it is created, even if the check
                // below moves it out straight away.
                GameObject uiRoot = GameObjectStation(showType, asset, local);

                if (IsCanShowCurrentPanel(showType))
                {
                    HideGameObject(uiRoot, MiracleEnumType.HideType.Hide_MoveOut);
                    return;
                }
                // False skips OnBack, since a newly created panel has nothing to return to.
                ShowGameObject(uiRoot, false);
                ProcOpenPanelEvt(showType);
                if (callBack != null)
                {
                    // The callback gets the panel's T component through ToolHelper.
                    T ui = Singleton<ToolHelper>.Instance.GetComponentNeed<T>(uiRoot);
                    callBack(ui);
                }
                // Recomputes which currency wallet, if any, should be visible.
                UpdateAssetAct();
            });
        }
        else
        {
            GameObject go = m_UIDic[showType];
            // A panel destroyed elsewhere still compares equal to null, so its stale entry is
            // dropped and the caller gets default(T).
            if (null == go)
            {
                m_UIDic.Remove(showType);
                if (callBack != null)
                {
                    callBack((T)default(T));
                }
                return;
            }
            // lastUIType was set to showType just above, so this can only be true if code run in
            // between, such as an OnMoveOut handler, changed it.
            if (IsCanShowCurrentPanel(showType))
            {
                HideGameObject(go, MiracleEnumType.HideType.Hide_MoveOut);
                return;
            }
            // If Start's animator load has not finished, it is requested again and the panel opens
            // in that callback; in this case the callback below can run before the panel is
            // positioned and shown.
            if (null == m_scaleanimator)
            {
                MiracleResourceManager.Instance.LoadAssetBundle("uianim", MiracleEnumType.TargetType.Animator, typeof(RuntimeAnimatorController),
                    (a) =>
                    {
                        m_scaleanimator = (RuntimeAnimatorController)a;
                        OpenCurrPanel(showType, go, m_scaleanimator, local);
                        ProcOpenPanelEvt(showType);
                    }
                    );
            }
            else
            {
                OpenCurrPanel(showType, go, m_scaleanimator, local);
                ProcOpenPanelEvt(showType);
            }
            // For a cached panel the callback runs synchronously, before ShowPanel returns.
            if (callBack != null)
            {
                T ui = Singleton<ToolHelper>.Instance.GetComponentNeed<T>(go);
                callBack(ui);
            }
            UpdateAssetAct();
        }
        // Opening any panel, once it passes the checks above, pauses auto-hang.
        if (MiracleHangerControl.Instance != null)
            MiracleHangerControl.Instance.PauseHang();
    }

    /// <summary>
    /// Types listed here are deactivated when hidden or closed; all other types are moved out to y
    /// = outter and stay active.
    /// </summary>
    public bool IsPanelHidden(MiracleEnumType.UIType hideType)
    {
        return hideType == MiracleEnumType.UIType.UIWareHouse //必须加载
                    || hideType == MiracleEnumType.UIType.UISociality
                    || hideType == MiracleEnumType.UIType.UI_Chat
                    || hideType == MiracleEnumType.UIType.UIChooseServer
                    || hideType == MiracleEnumType.UIType.UIAccountState
                    || hideType == MiracleEnumType.UIType.UICreateNewCharactor
                    || hideType == MiracleEnumType.UIType.UIChooseCharactor
                    || hideType == MiracleEnumType.UIType.UIFashion
                    ;
    }
    /// <summary>
    /// Decides whether a panel may open on the hero's current map. It allows everything when no
    /// hero or map row exists. The listed prompt, death, account and reconnection types are always
    /// allowed; on the listed map ids every other type is refused with the error tip from language
    /// entry 5855.
    /// </summary>
    public bool IsOpenUIInMap(MiracleEnumType.UIType showType)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return true;
        }
        BigMapInfo info = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
        if (info == null)
            return true;
        switch (showType)
        {
            case MiracleEnumType.UIType.UISysAnnouncement:
            case MiracleEnumType.UIType.UIPromptBox:
            case MiracleEnumType.UIType.UIDeathTips:
            case MiracleEnumType.UIType.EventAccount:
            case MiracleEnumType.UIType.UIReconnection:
            case MiracleEnumType.UIType.ArenaAccount:
            case MiracleEnumType.UIType.ImprisonedIsland:
            case MiracleEnumType.UIType.UIDeathTipsInCopy:
            case MiracleEnumType.UIType.UISingleInstanceAccount:
            case MiracleEnumType.UIType.UIPhantomTample:
            case MiracleEnumType.UIType.UIArena_2v2:
                {
                    return true;
                }
        }

        switch (info.ID)
        {
            case 303:
            case 305:
            case 312:
            case 319:
            case 326:
            case 340:
                {
                    Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5855), true);
                    return false;
                }
        }
        return true;
    }

    /// <summary>
    /// Closes an open panel. It drops the panel from the restore stack, hides it by deactivating or
    /// moving it out, runs its m_Action callback and refreshes isMainPanel. It destroys the panel
    /// for the listed types unless the new-player guide links this panel to a step. PopType then
    /// restores an earlier panel or GameUI, and the wallet is updated.
    /// </summary>
    public void ClosePanel(MiracleEnumType.UIType hideType)
    {
        // Closing a panel that is already hidden or moved out does nothing at all, not even the
        // callback.
        if (!UIIsActive(hideType))
        {
            return;
        }
        lastUIType = MiracleEnumType.UIType.UINone;
        // Removed before hiding so PopType below cannot bring this same panel back.
        RemoveSurface(hideType);
        if (IsPanelHidden(hideType))
        {
            HideGameObject(hideType, MiracleEnumType.HideType.Hide_Hidden);
        }
        else
        {
            HideGameObject(hideType, MiracleEnumType.HideType.Hide_MoveOut);
        }

        if (m_Action.ContainsKey(hideType))
        {
            if (m_Action[hideType] != null)
            {
                m_Action[hideType]();
            }
        }
        isMainPanel = IsMainPane();

        // Panels tied to a guide step are kept alive even if they are listed below, so the guide
        // can still find them.
        if (MiracleNewGuidelManerger.Instance.IsLinkUIStep(hideType) == false)
        {
            if (hideType == MiracleEnumType.UIType.UIWorldBoss
                || hideType == MiracleEnumType.UIType.UINextDayReward
                || hideType == MiracleEnumType.UIType.UIMap
                || hideType == MiracleEnumType.UIType.UIWelfare
                || hideType == MiracleEnumType.UIType.UIDailyActivityReward
                || hideType == MiracleEnumType.UIType.UISynthesis
                || hideType == MiracleEnumType.UIType.UINewAlliance_Build
                || hideType == MiracleEnumType.UIType.UINewAlliance_WeaponStore
                || hideType == MiracleEnumType.UIType.UINewAlliance_ArmorStore
                || hideType == MiracleEnumType.UIType.UINewAlliance_RuneStore
                || hideType == MiracleEnumType.UIType.UINewAlliance_Donate
                || hideType == MiracleEnumType.UIType.UINewAlliance_BuildUpdate
                || hideType == MiracleEnumType.UIType.UINewAlliance_Caravan
                || hideType == MiracleEnumType.UIType.UINewAlliance_Member
                || hideType == MiracleEnumType.UIType.UINewAlliance_Mall
                || hideType == MiracleEnumType.UIType.UINewAlliance_Event
                || hideType == MiracleEnumType.UIType.UINewAlliance_Info
                || hideType == MiracleEnumType.UIType.UI_VIP
                || hideType == MiracleEnumType.UIType.UIStronger
                || hideType == MiracleEnumType.UIType.UIPet
                || hideType == MiracleEnumType.UIType.UINPCDialogue
                || hideType == MiracleEnumType.UIType.UISingleInstance
                || hideType == MiracleEnumType.UIType.UIOnlinePracticePanel
                || hideType == MiracleEnumType.UIType.UIAlliance
                || hideType == MiracleEnumType.UIType.UIArena
                || hideType == MiracleEnumType.UIType.ArenaAccount
                || hideType == MiracleEnumType.UIType.UIAllianceInstanceResult
                || hideType == MiracleEnumType.UIType.UIAllianceReception
                || hideType == MiracleEnumType.UIType.UIReceptionTest
                || hideType == MiracleEnumType.UIType.UIAllianceSeekHelp
                || hideType == MiracleEnumType.UIType.UIAllienceMonsterInvInstance
                || hideType == MiracleEnumType.UIType.UITeam02
                || hideType == MiracleEnumType.UIType.UITransfer02
                || hideType == MiracleEnumType.UIType.UIClimbTowerInstance
                || hideType == MiracleEnumType.UIType.UIAncientBattlefieldInfo
                || hideType == MiracleEnumType.UIType.UISociality
                || hideType == MiracleEnumType.UIType.UILeaderboard
                || hideType == MiracleEnumType.UIType.UIWelfare_Discount
                || hideType == MiracleEnumType.UIType.UIVendue
                || hideType == MiracleEnumType.UIType.UINewAlliance_Science
                || hideType == MiracleEnumType.UIType.UITreasureMall
                || hideType == MiracleEnumType.UIType.UIAuctionHouse
                || hideType == MiracleEnumType.UIType.UIWelfare_NeuServer
                || hideType == MiracleEnumType.UIType.UITeamResult
                || hideType == MiracleEnumType.UIType.UICutsence
                || hideType == MiracleEnumType.UIType.UINeuWing
                || hideType == MiracleEnumType.UIType.UIWingInfo
                || hideType == MiracleEnumType.UIType.UILotto
                || hideType == MiracleEnumType.UIType.EventAccount
                || hideType == MiracleEnumType.UIType.UITrialWin
                || hideType == MiracleEnumType.UIType.UIOfflineReward
                || hideType == MiracleEnumType.UIType.UISubLineChange
                || hideType == MiracleEnumType.UIType.UICurrencyFill
                || hideType == MiracleEnumType.UIType.UICurrencyExchange
                || hideType == MiracleEnumType.UIType.UIPandoraReward
                || hideType == MiracleEnumType.UIType.UIDeathTipsInCopy
                || hideType == MiracleEnumType.UIType.UIDeathTips
                || hideType == MiracleEnumType.UIType.UIFirstCharge
                || hideType == MiracleEnumType.UIType.UIAllianceTerritoryResult
                || hideType == MiracleEnumType.UIType.UIAllianceTerritoryMap
                || hideType == MiracleEnumType.UIType.UIAllianceTerritoryReport
                || hideType == MiracleEnumType.UIType.UIHallow
                || hideType == MiracleEnumType.UIType.UI_MonsterAltas
                || hideType == MiracleEnumType.UIType.UITimeLimitGift
                || hideType == MiracleEnumType.UIType.UIAchievement
                || hideType == MiracleEnumType.UIType.UISingleInstanceAccount
                || hideType == MiracleEnumType.UIType.UIHeadPortrait
                || hideType == MiracleEnumType.UIType.UIKalimaTemple
                || hideType == MiracleEnumType.UIType.UIKalimaTempleMap
                || hideType == MiracleEnumType.UIType.UILuckyRound
                || hideType == MiracleEnumType.UIType.UIPreference
                || hideType == MiracleEnumType.UIType.UIBossBattleRank
                 || hideType == MiracleEnumType.UIType.UIHorseSkin
                 || hideType == MiracleEnumType.UIType.UIMagicBook
                 || hideType == MiracleEnumType.UIType.UIHighLadder
                 || hideType == MiracleEnumType.UIType.UIEquipCollection
                 || hideType == MiracleEnumType.UIType.UILolandCityMap
                 || hideType == MiracleEnumType.UIType.UIExpBall
                 || hideType == MiracleEnumType.UIType.UIExpPool
                 || hideType == MiracleEnumType.UIType.UITalentTree
                 || hideType == MiracleEnumType.UIType.UITransformer
                 || hideType == MiracleEnumType.UIType.UIEndlessTrial
                 || hideType == MiracleEnumType.UIType.UIFashion
                 || hideType == MiracleEnumType.UIType.UIBattleConfigure
                )
            {
                // Destroyed panels are removed from m_UIDic, so the next ShowPanel loads them
                // afresh.
                if (m_UIDic.ContainsKey(hideType))
                {
                    GameObject go = m_UIDic[hideType];
                    if (null != go)
                    {
                        UnityEngine.Object.Destroy(go);
                        m_UIDic.Remove(hideType);
                    }
                }
            }
        }
        // Runs after the panel is hidden so the count of open panels inside PopType does not
        // include it.
        PopType(hideType, false);
        UpdateAssetAct();
    }//Destroy

    /// <summary>
    /// Hides a panel without destroying it or running its m_Action callback, then lets PopType
    /// restore what was underneath. When the panel is not open it only refreshes the wallet.
    /// </summary>
    public void HidePanel(MiracleEnumType.UIType hideType)
    {
        if (!UIIsActive(hideType))
        {
            UpdateAssetAct();
            return;
        }

        lastUIType = MiracleEnumType.UIType.UINone;

        if (IsPanelHidden(hideType))
        {
            HideGameObject(hideType, MiracleEnumType.HideType.Hide_Hidden);
        }
        else
        {
            HideGameObject(hideType, MiracleEnumType.HideType.Hide_MoveOut);

        }
        // Here the restore stack is updated after hiding, which is safe because PopType is called
        // afterwards.
        RemoveSurface(hideType);
        PopType(hideType, false);
        UpdateAssetAct();
        isMainPanel = IsMainPane();
    }
    /// <summary>
    /// 直接隐藏逐渐销毁的界面
    /// </summary>
    public void _HidePanel(MiracleEnumType.UIType hideType)
    {
        // Deactivates a loaded, active panel directly, with no move-out and no OnMoveOut message,
        // and runs its m_Action callback. The listed types are then destroyed unless a guide step
        // links them. Unlike ClosePanel, it does not touch the restore stack or call PopType.
        if (m_UIDic.ContainsKey(hideType))
        {
            if (!m_UIDic[hideType].activeSelf)
            {
                return;
            }

            lastUIType = MiracleEnumType.UIType.UINone;

            m_UIDic[hideType].SetActive(false);

            if (m_Action.ContainsKey(hideType))
            {
                if (m_Action[hideType] != null)
                {
                    m_Action[hideType]();
                }
            }
            isMainPanel = IsMainPane();
        }
        {
            // For the arena panel, the task window's alpha is set to val when it differs and the
            // task window is active.
            if (hideType == MiracleEnumType.UIType.UIArena)
            {
                var arena = GetUIRoot<UIPanel>(MiracleEnumType.UIType.UIArena);
                UIPanel task = MiracleTaskManager.Instance.gameObject.GetComponent<UIPanel>();
                int val = 1;

                if (arena != null && arena.gameObject.activeSelf && arena.alpha == 1.0f)
                {
                    val = 1;
                }
                if (task != null && task.gameObject.activeSelf && task.alpha != val)
                {
                    task.alpha = val;
                }
            }
        }
        // The destroy step runs even when the panel was not active, as long as it is loaded and
        // not linked to a guide step.
        if (
             hideType == MiracleEnumType.UIType.UIWorldBoss
            || hideType == MiracleEnumType.UIType.UINextDayReward
            || hideType == MiracleEnumType.UIType.UIMap
            || hideType == MiracleEnumType.UIType.UIWelfare
            || hideType == MiracleEnumType.UIType.UIDailyActivityReward
            || hideType == MiracleEnumType.UIType.UISynthesis
            || hideType == MiracleEnumType.UIType.UINewAlliance_Build
            || hideType == MiracleEnumType.UIType.UINewAlliance_WeaponStore
            || hideType == MiracleEnumType.UIType.UINewAlliance_ArmorStore
            || hideType == MiracleEnumType.UIType.UINewAlliance_RuneStore
            || hideType == MiracleEnumType.UIType.UINewAlliance_Donate
            || hideType == MiracleEnumType.UIType.UINewAlliance_BuildUpdate
            || hideType == MiracleEnumType.UIType.UINewAlliance_Caravan
            || hideType == MiracleEnumType.UIType.UINewAlliance_Member
            || hideType == MiracleEnumType.UIType.UINewAlliance_Mall
            || hideType == MiracleEnumType.UIType.UINewAlliance_Event
            || hideType == MiracleEnumType.UIType.UINewAlliance_Info
            || hideType == MiracleEnumType.UIType.UI_VIP
            || hideType == MiracleEnumType.UIType.UIStronger
            || hideType == MiracleEnumType.UIType.UIPet
            || hideType == MiracleEnumType.UIType.UINPCDialogue
            || hideType == MiracleEnumType.UIType.UISingleInstance
            || hideType == MiracleEnumType.UIType.UIOnlinePracticePanel
            || hideType == MiracleEnumType.UIType.UIAlliance
            || hideType == MiracleEnumType.UIType.UIArena
            || hideType == MiracleEnumType.UIType.UIAllianceInstanceResult
            || hideType == MiracleEnumType.UIType.UIAllianceReception
            || hideType == MiracleEnumType.UIType.UIAllianceSeekHelp
            || hideType == MiracleEnumType.UIType.UIAllienceMonsterInvInstance
            || hideType == MiracleEnumType.UIType.UITeam02
            || hideType == MiracleEnumType.UIType.UITransfer02
            || hideType == MiracleEnumType.UIType.UIClimbTowerInstance
            || hideType == MiracleEnumType.UIType.UIAncientBattlefieldInfo
            || hideType == MiracleEnumType.UIType.UISociality
            || hideType == MiracleEnumType.UIType.UILeaderboard
            || hideType == MiracleEnumType.UIType.UIWelfare_Discount
            || hideType == MiracleEnumType.UIType.UIVendue
            || hideType == MiracleEnumType.UIType.UINewAlliance_Science
            || hideType == MiracleEnumType.UIType.UITreasureMall
            || hideType == MiracleEnumType.UIType.UIWelfare_NeuServer
                || hideType == MiracleEnumType.UIType.UIPreference
                || hideType == MiracleEnumType.UIType.UIBossBattleRank
                 || hideType == MiracleEnumType.UIType.UIHorseSkin
         )
        {
            if (MiracleNewGuidelManerger.Instance.IsLinkUIStep(hideType) == false)
            {
                if (m_UIDic.ContainsKey(hideType))
                {
                    GameObject go = m_UIDic[hideType];
                    UnityEngine.Object.Destroy(go);
                    m_UIDic.Remove(hideType);
                }
            }
        }

        UpdateAssetAct();
    } //Destroy

    /// <summary>
    /// Shows the wallet for the first open panel found whose SurfaceInfo row has isShowMoney above
    /// 0, and hides the wallet when no open panel asks for it.
    /// </summary>
    public void UpdateAssetAct()
    {
        foreach (var item in m_UIDic.Keys)
        {
            if (UIIsActive(item))
            {
                SurfaceInfo info = EnumType2SurfaceType(item);
                if (info != null && info.isShowMoney > 0)
                {
                    ShowOwnDiamond(item);
                    // Stops at the first match, so only one panel's wallet request is acted on.
                    return;
                }
            }
        }
        SetUIAssetsActive(false);
    }

    private MiracleUIAssets uiassets;
    /// <summary>
    /// Shows the wallet when type's SurfaceInfo row asks for money and hides it otherwise. The
    /// wallet prefab is instantiated under PanelRoot on first use, and SetShowData is called with
    /// nulls before it is made visible.
    /// </summary>
    public void ShowOwnDiamond(MiracleEnumType.UIType type)
    {
        SurfaceInfo info = EnumType2SurfaceType(type);
        if (info != null && info.isShowMoney > 0)
        {
            if (null == uiassets)
            {
                // The UIAssets prefab is loaded and instantiated only when its bundle is not
                // loaded yet; with a cached uiassets the second branch reuses it.
                if (!MiracleResourceManager.Instance.IsAssetsLoaded("UIAssets", MiracleEnumType.TargetType.UI))
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle("UIAssets", MiracleEnumType.TargetType.UI, typeof(GameObject),
                        (asset) =>
                        {
                            GameObject binary = Instantiate((GameObject)asset) as GameObject;
                            binary.transform.parent = m_ParentRoot;
                            binary.transform.localPosition = Vector3.zero;
                            binary.transform.localScale = Vector3.one;

                            uiassets = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAssets>(binary);
                            uiassets.SetShowData(null, null);
                            SetUIAssetsActive(true);
                        }
                        );
                }
            }
            else
            {
                uiassets.SetShowData(null, null);
                SetUIAssetsActive(true);
            }
        }
        else
        {
            SetUIAssetsActive(false);
        }
    }

    /// <summary>
    /// Works through the wallet's static instance, so it does nothing until the wallet has been
    /// created.
    /// </summary>
    public void SetUIAssetsActive(bool act)
    {
        if (MiracleUIAssets.Instance != null)
        {
            MiracleUIAssets.Instance.SetActive(act);
        }
    }
    /// <summary>
    /// Destroys every loaded panel whose enum value is below 8 (the same boundary PushType and
    /// PopType use to skip types) and stops the creation-button countdown.
    /// </summary>
    public void DeteteLoginUI()
    {
        // Keys are copied first because entries are removed while looping.
        List<MiracleEnumType.UIType> keys = new List<MiracleEnumType.UIType>(m_UIDic.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            int key = (int)keys[i];
            if (key < 8)
            {
                Destroy(m_UIDic[keys[i]]);
                m_UIDic.Remove(keys[i]);
            }
        }
        // The countdown of the role creation's button (SetTimeUpdata) ends with the button.
        CancelInvoke("UpdateTimer");
        isMainPanel = IsMainPane();
        keys.Clear();
    }
    /// <summary>
    /// Counterpart of DeteteLoginUI: destroys every loaded panel whose enum value is 8 or more.
    /// </summary>
    public void DeteteGameUI()
    {
        List<MiracleEnumType.UIType> keys = new List<MiracleEnumType.UIType>(m_UIDic.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            int key = (int)keys[i];
            if (key >= 8)
            {
                Destroy(m_UIDic[keys[i]]);
                m_UIDic.Remove(keys[i]);
            }
        }
        isMainPanel = IsMainPane();
        keys.Clear();
    }
    /// <summary>
    /// Returns the component on a loaded panel without checking whether it is open; null when the
    /// panel was never loaded.
    /// </summary>
    public T GetUIRoot<T>(MiracleEnumType.UIType type) where T : Component
    {
        if (m_UIDic.ContainsKey(type))
        {
            return m_UIDic[type].GetComponent<T>();
        }
        return default(T);
    }

    public GameObject GetUIRootObj(MiracleEnumType.UIType type)
    {
        if (m_UIDic.ContainsKey(type))
        {
            return m_UIDic[type];
        }
        return null;
    }

    /// <summary>
    /// Moves every panel out and then opens targetType; with the default UINone, ShowPanel only
    /// invokes the action with null.
    /// </summary>
    public void Reset<T>(MiracleEnumType.UIType targetType = MiracleEnumType.UIType.UINone, Action<T> action = null) where T : Component
    {
        HideAllPanel();
        ShowPanel<T>(targetType, Vector3.zero, action);
    }

    /// <summary>
    /// Moves each open panel out, GameUI included, without touching the restore stack or calling
    /// PopType.
    /// </summary>
    public void HideAllPanel()
    {
        foreach (var item in m_UIDic)
        {
            HideGameObject(item.Key, MiracleEnumType.HideType.Hide_MoveOut);
        }
        lastUIType = MiracleEnumType.UIType.UINone;
    }

    /// <summary>
    /// Closes every panel except GameUI through ClosePanel, so each one's callback, destroy rule
    /// and PopType run in turn.
    /// </summary>
    public void CloseAllPanel()
    {
        // A copied key list is needed because ClosePanel can remove entries from m_UIDic while it
        // runs.
        List<MiracleEnumType.UIType> keys = m_UIDic.Keys.ToList();
        for (int i = 0; i < keys.Count; i++)
        {
            if (keys[i] != MiracleEnumType.UIType.GameUI)
            {
                ClosePanel(keys[i]);
            }
        }
        lastUIType = MiracleEnumType.UIType.UINone;
    }

    /// <summary>
    /// With a target, moves out every other open panel, remembers them in _hidenUIList and shows
    /// the target. With UINone, brings back the remembered panels that are still moved out. It then
    /// updates the wallet and publishes the show event in both cases.
    /// </summary>
    public void UIShowTargetPanle(MiracleEnumType.UIType targetType = MiracleEnumType.UIType.UINone)
    {
        MiracleEventCenter.Instance.Publish<MiracleShowPanelEvt>(null, new MiracleShowPanelEvt(targetType));

        if (targetType == MiracleEnumType.UIType.UINone)
        {
            //显示被强制移除屏幕的面板
            foreach (var item in _hidenUIList)
            {
                // Only panels still above minY are restored, so a panel that something else has
                // already brought back is left alone.
                if (item.Value != null && item.Value.transform.localPosition.y > (minY))
                {
                    // The arena panel is not restored while the leaderboard is also among the
                    // remembered panels.
                    if (item.Key == MiracleEnumType.UIType.UIArena)
                    {
                        bool found = _hidenUIList.ContainsKey(MiracleEnumType.UIType.UILeaderboard);
                        if (found == false)
                        {
                            ShowGameObject(item.Key);
                        }
                    }
                    else
                    {
                        ShowGameObject(item.Key);
                    }
                }
            }
        }
        else
        {
            //暂时隐藏所有面板,除targetType
            foreach (var item in m_UIDic)
            {
                if (item.Key != targetType)
                {
                    if (UIIsActive(item.Key))
                    {
                        HideGameObject(item.Key, MiracleEnumType.HideType.Hide_MoveOut);

                        // A panel is remembered once, even if several targets hide it in a row.
                        if (!_hidenUIList.ContainsKey(item.Key))
                        {
                            _hidenUIList.Add(item.Key, item.Value);
                        }
                    }
                }
            }

            if (targetType != MiracleEnumType.UIType.UINone)
            {
                if (!UIIsActive(targetType))
                    ShowGameObject(targetType);
            }
        }

        isMainPanel = IsMainPane();

        //显示相应的货币
        if (targetType == MiracleEnumType.UIType.UINone)
        {
            //当前小界面未关闭的情况下显示钱包  遍历字典只显示第一个
            List<MiracleEnumType.UIType> tmp = new List<MiracleEnumType.UIType>(_hidenUIList.Keys);
            // Walks the remembered panels and stops once the wallet reports open, so at most the
            // first panel that wants money decides it.
            for (int i = 0; i < tmp.Count; i++)
            {
                if (MiracleUIAssets.Instance != null)
                {
                    if (MiracleUIAssets.Instance.IsOpen)
                        break;
                    ShowOwnDiamond(tmp[i]);
                }
            }
            // Cleared only on the restore path, so successive targeted calls accumulate hidden
            // panels until a UINone call.
            _hidenUIList.Clear();
        }
        else
        {
            // The target's own SurfaceInfo row decides the wallet.
            ShowOwnDiamond(targetType);
        }
    }


    /// <summary>
    /// Prepares the screen for a guide step: destroys the player-info body model, hides every
    /// loaded panel except GameUI, and applies GameUI's wallet setting.
    /// </summary>
    public void NewGuideShowPane()
    {
        MiracleUIPlayerInfo playerInfoPanel;
        //销毁模型
        if (UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
        {
            playerInfoPanel = GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (null != playerInfoPanel && null != playerInfoPanel.m_enhanceInfo)
            {
                playerInfoPanel.m_enhanceInfo.DestroyBodyModel();
            }
        }

        // Keys are collected first because HidePanel can change the dictionary through PopType.
        List<MiracleEnumType.UIType> keys = new List<MiracleEnumType.UIType>();
        foreach (var item in m_UIDic)
        {
            if (item.Key != MiracleEnumType.UIType.GameUI)
                keys.Add(item.Key);
        }
        for (int i = 0; i < keys.Count; i++)
        {
            HidePanel(keys[i]);
        }

        ShowOwnDiamond(MiracleEnumType.UIType.GameUI);
    }

    /// <summary>
    /// Hides every panel except GameUI and the Pandora place panel, hides the task main menu, and
    /// makes the game UI and task panels fully visible.
    /// </summary>
    public void ShowPandoraPanel()
    {
        List<MiracleEnumType.UIType> keys = new List<MiracleEnumType.UIType>();
        foreach (var item in m_UIDic)
        {
            if (item.Key != MiracleEnumType.UIType.GameUI && item.Key != MiracleEnumType.UIType.UIPandoraPlace)
                keys.Add(item.Key);
        }
        for (int i = 0; i < keys.Count; i++)
        {
            HidePanel(keys[i]);
        }

        UIPanel task = MiracleTaskManager.Instance == null ? null : MiracleTaskManager.Instance.gameObject.GetComponent<UIPanel>();
        if (MiracleTaskManager.Instance != null && MiracleTaskManager.Instance.MainMenu != null)
        {
            NGUITools.SetActive(MiracleTaskManager.Instance.MainMenu.gameObject, false);
        }
        if (this.GetUIRoot<UIPanel>(MiracleEnumType.UIType.GameUI) != null)
        {
            this.GetUIRoot<UIPanel>(MiracleEnumType.UIType.GameUI).alpha = 1;
        }
        if (task != null)
        {
            task.alpha = 1;
        }
    }

    /// <summary>
    /// True when no open panel exists outside the listed types (NPC dialogue, GameUI, team window,
    /// prompt box and the others), so only those may sit open while the main screen counts as
    /// showing.
    /// </summary>
    public bool IsMainPane()
    {
        foreach (var item in m_UIDic)
        {
            if (UIIsActive(item.Key))
            {
                if (item.Key != MiracleEnumType.UIType.UINPCDialogue
                    && item.Key != MiracleEnumType.UIType.UINone
                    && item.Key != MiracleEnumType.UIType.GameUI
                    && item.Key != MiracleEnumType.UIType.UITeamWindow
                    && item.Key != MiracleEnumType.UIType.UIPromptBox
                    && item.Key != MiracleEnumType.UIType.UIAllienceMonsterInvInstance
                    && item.Key != MiracleEnumType.UIType.UIItemInfo
                    && item.Key != MiracleEnumType.UIType.UICheckpointStatistics)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 断线重连菊花
    /// </summary>
    public void OpenReconnectFlower()
    {


        // Shows the shared spinner, creating it from UILoading on first use. After 5 seconds it
        // hides the spinner and opens the reconnection panel, unless CanelInvokeReconnectPanel
        // cancels that second timer first.
        if (null == m_Loading)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    // The asynchronous load re-checks m_Loading so two overlapping calls do not
                    // create two spinners.
                    if (null == m_Loading)
                    {
                        GameObject obj = (GameObject)asset;
                        m_Loading = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                        Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFlower>(m_Loading);
                        m_Loading.SetActive(true);
                        // Restarts the 5-second auto-close so repeated calls push the close back.
                        CancelInvoke("CoroutineCloseReconnectFlower");
                        Invoke("CoroutineCloseReconnectFlower", 5f);
                        // Not cancelled before scheduling, so two calls within 5 seconds both open
                        // the reconnection panel.
                        Invoke("ShowReconnectPanel", 5);
                    }
                }
                );
        }
        else
        {
            m_Loading.SetActive(true);
            CancelInvoke("CoroutineCloseReconnectFlower");
            Invoke("CoroutineCloseReconnectFlower", 5f);
            Invoke("ShowReconnectPanel", 5);
        }
    }

    /// <summary>
    /// Cancels the pending reconnection panel, for example once the connection is back.
    /// </summary>
    public void CanelInvokeReconnectPanel()
    {
        CancelInvoke("ShowReconnectPanel");
    }


    /// <summary>
    /// Target of the timer set in OpenReconnectFlower.
    /// </summary>
    public void ShowReconnectPanel()
    {
        Instance.ShowPanel<MiracleUIReconnect>(MiracleEnumType.UIType.UIReconnection, Vector3.zero);
    }
    /// <summary>
    /// Target of the reconnect timer; hides the spinner and clears openflower only if it is still
    /// showing.
    /// </summary>
    public void CoroutineCloseReconnectFlower()
    {
        if (null != m_Loading)
        {
            if (m_Loading.activeSelf)
            {
                m_Loading.SetActive(false);
                openflower = false;
            }
        }
    }



    /// <summary>
    /// 打开菊花
    /// </summary>
    public void OpenFlower()
    {
        // Shows the shared spinner for a general wait and hides it after 5 seconds; calling again
        // restarts the 5-second window.
        openflower = true;

        if (null == m_Loading)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    // The spinner is created only while openflower is still set when the asset
                    // arrives.
                    if (null == m_Loading && openflower)
                    {
                        GameObject obj = (GameObject)asset;
                        m_Loading = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                        Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFlower>(m_Loading);
                        m_Loading.SetActive(true);
                        if (IsInvoking("CoroutineCloseFlower"))
                        {
                            CancelInvoke("CoroutineCloseFlower");
                        }
                        Invoke("CoroutineCloseFlower", 5f);
                    }
                }
                );
        }
        else
        {
            if (openflower)
            {
                m_Loading.SetActive(true);
                if (IsInvoking("CoroutineCloseFlower"))
                {
                    CancelInvoke("CoroutineCloseFlower");
                }
                Invoke("CoroutineCloseFlower", 5f);
            }
        }
    }
    /// <summary>
    /// Cancels any remaining timer for itself, then hides the spinner and clears openflower if it
    /// is showing.
    /// </summary>
    public void CoroutineCloseFlower()
    {
        if (IsInvoking("CoroutineCloseFlower"))
        {
            CancelInvoke("CoroutineCloseFlower");
        }
        if (null != m_Loading)
        {
            if (m_Loading.activeSelf)
            {
                m_Loading.SetActive(false);
                openflower = false;
            }
        }
    }

    /// <summary>
    /// Real time when OpenServerFlower last ran; CloseServerSocket measures its 10-second limit
    /// from here.
    /// </summary>
    private float loadserverbegintime;
    /// <summary>
    /// Allows CloseServerSocket's timeout path to fire only once per OpenServerFlower call.
    /// </summary>
    private bool isShowBox = false;

    /// <summary>
    /// Shows the spinner while connecting to a server and starts CloseServerSocket to time the
    /// attempt. The spinner and the coroutine are started only while the server list is empty;
    /// otherwise only the start time and flag are set.
    /// </summary>
    public void OpenServerFlower()
    {
        loadserverbegintime = Time.realtimeSinceStartup;
        isShowBox = true;
        if (null == m_Loading)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    if (null == m_Loading)
                    {
                        GameObject obj = (GameObject)asset;
                        // When the list already has entries the prefab is loaded but not
                        // instantiated.
                        if (MiracleGlobal.Instance.serverList.Count == 0)
                        {
                            m_Loading = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                            Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFlower>(m_Loading);
                            m_Loading.SetActive(true);
                            StartCoroutine(CloseServerSocket());
                        }
                    }
                }
                );
        }
        else
        {
            if (MiracleGlobal.Instance.serverList.Count == 0)
            {
                m_Loading.SetActive(true);
                StartCoroutine(CloseServerSocket());
            }
        }
    }

    /// <summary>
    /// Polls every 5 seconds until the client reports it has begun sending. After more than 10
    /// seconds it calls CloseServerFlower once. Example: started at t = 0, the checks come at about
    /// 5, 10 and 15 seconds, and 15 is the first past the limit. Once sending starts, the flag is
    /// reset and the spinner is closed 5 seconds later.
    /// </summary>
    public IEnumerator CloseServerSocket()
    {
        while (!NetClient.Instance.isBeginSend)
        {
            yield return new WaitForSeconds(5);
            // isShowBox is cleared first so later passes of this loop do not call
            // CloseServerFlower again.
            if (Time.realtimeSinceStartup - loadserverbegintime > 10f && isShowBox == true)
            {
                isShowBox = false;
                StopCoroutine("CloseServerSocket");
                CloseServerFlower();
            }
        }
        // Reached only after isBeginSend became true; resetting it lets the next connection
        // attempt be detected afresh.
        if (NetClient.Instance.isBeginSend)
        {
            NetClient.Instance.isBeginSend = false;
            Invoke("CloseServerFlower", 5);
        }
    }

    /// <summary>
    /// 普通超时，超时提示连接失败
    /// </summary>
    public void CloseServerFlower()
    {
        // Hides the server spinner and closes the socket, but only if the spinner is showing. When
        // no server is known it then asks the player, through the prompt box, to retry or to
        // leave.
        if (null != m_Loading)
        {
            if (m_Loading.activeSelf)
            {
                m_Loading.SetActive(false);
                // The socket is closed whenever the spinner was showing, whether or not the prompt
                // follows.
                NetClient.Instance.CloseSocket();
                if (MiracleGlobal.Instance.serverList.Count == 0)
                {
                    // Confirm retries with ConfirmExit; cancel quits through NotAgree.
                    Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (MiracleConfirmBox box) =>
                    {
                        string text = Singleton<MiracleLanguageManager>.Instance.GetText(90000129);

                        box.ShowBox(text,
                        () =>
                        {
                            ConfirmExit();
                        },
                        () =>
                        {
                            NotAgree();
                        }
                        , false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true);

                    });
                }
            }
        }
    }
    /// <summary>
    /// Retries on a random server. When the server info list is empty it first creates simulated
    /// data, and it gives up silently if the list is still empty. Random.Range with ints excludes
    /// the upper bound, so the index is always valid.
    /// </summary>
    public void ConfirmExit()
    {
        if (NetClient.Instance.info.Count <= 0)
        {
            MiracleChooseServer.Instance.CreateSimulationData();
        }
        if (NetClient.Instance.info.Count <= 0)
            return;
        int index = UnityEngine.Random.Range(0, NetClient.Instance.info.Count);
        NetClient.Instance.ConnectAimServer(index);
        // Restarts the spinner and its 10-second timeout for the new attempt.
        OpenServerFlower();
    }
    /// <summary>
    /// Leaves the game through the SDK when SDK mode is on, otherwise through Application.Quit.
    /// </summary>
    public void NotAgree()
    {
        if (SDKController.Instance.UseSDKModle)
        {
            SDKController.Instance.Unity2SDK_ExitGame();
        }
        else
        {
            Application.Quit();
        }
    }
    /// <summary>
    /// Cancels both the spinner auto-close and a pending server timeout, then hides the spinner if
    /// it is showing.
    /// </summary>
    public void CloseFlower()
    {
        CancelInvoke("CoroutineCloseFlower");
        CancelInvoke("CloseServerFlower");
        if (null != m_Loading)
        {
            if (m_Loading.activeSelf)
            {
                openflower = false;
                m_Loading.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows a GM tip in the announcement UI, creating that UI from its bundle on first use. The
    /// callback re-checks the instance because another call may have created it while the bundle
    /// loaded.
    /// </summary>
    public void OpenGMTips(string text)
    {
        if (null == MiracleUIAmouncement.Instance)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AnnouncementBG", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    if (null == MiracleUIAmouncement.Instance)
                    {
                        GameObject obj = (GameObject)asset;
                        GameObject bg = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                        Singleton<ToolHelper>.Instance.AddComponent<MiracleUIAmouncement>(bg);
                    }
                    if (null != MiracleUIAmouncement.Instance)
                    {
                        if (!MiracleUIAmouncement.Instance.gameObject.activeSelf)
                        {
                            MiracleUIAmouncement.Instance.gameObject.SetActive(true);
                        }
                        MiracleUIAmouncement.Instance.CreateMyTips(text);
                    }
                });
        }
        else
        {

            if (!MiracleUIAmouncement.Instance.gameObject.activeSelf)
            {
                MiracleUIAmouncement.Instance.gameObject.SetActive(true);
            }
            MiracleUIAmouncement.Instance.CreateMyTips(text);
        }
    }

    /// <summary>
    /// Bottom notices are dropped while the bottom announcement UI does not exist; unlike the other
    /// tip methods, this one never creates it.
    /// </summary>
    public void OpenBottomNoticeTips(string text)
    {
        if (null != MiracleUIAmounceBottom.Instance)
        {
            MiracleUIAmounceBottom.Instance.AddTips(text);
        }
    }

    /// <summary>
    /// Pushes a system tip with a position code into the announcement UI, creating the UI on first
    /// use in the same way as OpenGMTips.
    /// </summary>
    public void OpenSysTips(string text, int pos)
    {
        if (null == MiracleUIAmouncement.Instance)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AnnouncementBG", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    if (null == MiracleUIAmouncement.Instance)
                    {
                        GameObject obj = (GameObject)asset;
                        GameObject bg = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                        Singleton<ToolHelper>.Instance.AddComponent<MiracleUIAmouncement>(bg);
                    }
                    if (null != MiracleUIAmouncement.Instance)
                    {
                        if (!MiracleUIAmouncement.Instance.gameObject.activeSelf)
                        {
                            MiracleUIAmouncement.Instance.gameObject.SetActive(true);
                        }
                        MiracleUIAmouncement.Instance.Push(text, pos);
                    }
                });
        }
        else
        {

            if (!MiracleUIAmouncement.Instance.gameObject.activeSelf)
            {
                MiracleUIAmouncement.Instance.gameObject.SetActive(true);
            }
            MiracleUIAmouncement.Instance.Push(text, pos);
        }
    }

    /// <summary>
    /// 打开错误提示
    /// </summary>
    /// <param name="text"></param>
    /// <param name="isWarn"></param>
    /// <param name="isHaveIcon"></param>
    public void OpenErrorTips(string text, bool isWarn = true, bool isHaveIcon = false)
    {
        // Shows a floating error or warning tip; empty or null text is ignored. If the
        // announcement UI does not exist yet, its background is loaded and then the frame, icon
        // and label cell bundles are loaded one after another. Only then is the UI created and the
        // tip added.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }


        if (null == MiracleUIAmouncement.Instance)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AnnouncementBG", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    // Checked again because the announcement UI may have appeared while the
                    // background bundle loaded.
                    if (null == MiracleUIAmouncement.Instance)
                    {
                        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_FloatMessage_Frame", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                        (asset1) =>
                        {
                            MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsIcon", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                            (asset2) =>
                            {
                                MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsLabel", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                                (asset3) =>
                                {
                                    // Checked once more after the chained loads, since another
                                    // call may have created the UI meanwhile.
                                    if (null == MiracleUIAmouncement.Instance)
                                    {
                                        GameObject obj = (GameObject)asset;
                                        GameObject bg = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                                        Singleton<ToolHelper>.Instance.AddComponent<MiracleUIAmouncement>(bg);
                                        Transform panel = bg.transform.FindChild("TipsPanel");
                                        if (panel != null)
                                        {
                                            UIPanel p=panel.GetComponent<UIPanel>();
                                            if (p !=null)
                                            {
                                                // The tips panel is forced to start its render queue
                                                // at 4100.
                                                p.renderQueue = UIPanel.RenderQueue.StartAt;
                                                p.startingRenderQueue = 4100;
                                            }
                                        }
                                        MiracleUIAmouncementCreateGmTips(text, isWarn, isHaveIcon);
                                    }
                                    else
                                    {
                                        MiracleUIAmouncementCreateGmTips(text, isWarn, isHaveIcon);
                                    }
                                }
                                );
                            }
                            );
                        }
                        );
                    }
                    else
                    {
                        MiracleUIAmouncementCreateGmTips(text, isWarn, isHaveIcon);
                    }
                }
                );
        }
        else
        {
            MiracleUIAmouncementCreateGmTips(text, isWarn, isHaveIcon);
        }
    }
    /// <summary>
    /// Re-activates the announcement UI if needed and hands it the GM tip.
    /// </summary>
    private void MiracleUIAmouncementCreateGmTips(string text, bool isWarn, bool isHaveIcon)
    {
        if (!MiracleUIAmouncement.Instance.gameObject.activeSelf)
        {
            MiracleUIAmouncement.Instance.gameObject.SetActive(true);
        }                        
        MiracleUIAmouncement.Instance.CreateGMTips(text, isWarn, isHaveIcon);
    }
    /// <summary>
    /// The battle-point display created by OpenPowerBattleAdd; further calls skip loading once it
    /// is set.
    /// </summary>
    private MiracleUIBattlePointChangeShow BattlePoint;
    /// <summary>
    /// 打开
    /// </summary>
    /// <param name="change"></param>
    public void OpenPowerBattleAdd(float change)
    {
        // Shows a battle-point change, rounded down to a whole number. Example: 12.7 shows as 12.
        // While a change is already on screen, the new value is appended to changelists instead.
        if (null == BattlePoint)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_BattlepointAdd", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    GameObject obj = (GameObject)asset;
                    GameObject go = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                    BattlePoint = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIBattlePointChangeShow>(go);
                    if (null != MiracleUIBattlePointChangeShow.Instance)
                    {
                        if (!MiracleUIBattlePointChangeShow.Instance.gameObject.activeSelf)
                        {
                            MiracleUIBattlePointChangeShow.Instance.gameObject.SetActive(true);
                            MiracleUIBattlePointChangeShow.Instance.gameObject.GetComponent<UIPanel>().alpha = 1;
                        }

                        // isshow tells whether a change is already on screen; further values queue
                        // behind it.
                        if (MiracleUIBattlePointChangeShow.Instance.isshow == false)
                        {
                            MiracleUIBattlePointChangeShow.Instance.ShowText(Mathf.FloorToInt(change));
                        }
                        else
                        {
                            MiracleUIBattlePointChangeShow.Instance.changelists.Add(Mathf.FloorToInt(change));
                        }
                    }
                }
                );
        }
        else
        {
            if (null != MiracleUIBattlePointChangeShow.Instance)
            {
                if (!MiracleUIBattlePointChangeShow.Instance.gameObject.activeSelf)
                {
                    MiracleUIBattlePointChangeShow.Instance.gameObject.SetActive(true);
                    MiracleUIBattlePointChangeShow.Instance.gameObject.GetComponent<UIPanel>().alpha = 1;
                }

                if (MiracleUIBattlePointChangeShow.Instance.isshow == false)
                {
                    MiracleUIBattlePointChangeShow.Instance.ShowText(Mathf.FloorToInt(change));
                }
                else
                {
                    MiracleUIBattlePointChangeShow.Instance.changelists.Add(Mathf.FloorToInt(change));
                }
            }
        }
    }
    /// <summary>
    /// Hides the battle-point display if it exists; it is not destroyed.
    /// </summary>
    public void ClosePowerBattleAdd()
    {
        if (null != MiracleUIBattlePointChangeShow.Instance)
        {
            MiracleUIBattlePointChangeShow.Instance.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Updates the map-name banner and the line label; m_TransferMap must already exist. The banner
    /// is only reset and reactivated when the map name changes.
    /// </summary>
    public void UpdateSceneTip(string mapName, UILabel line)
    {
        if (!mapName.Equals(m_TransferMap.mapNameLab.text))
        {
            m_TransferMap.SetMapName(mapName);
            if (!m_TransferMap.gameObject.activeSelf)
            {
                m_TransferMap.gameObject.SetActive(true);
            }
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
            {
                line.text = string.Format("[00ff00]" + InfoMgr<LanguageInfo>.Instance.GetInfo(758).cn + "[-]", 1);
            }
            else
            {
                line.text = string.Format("[00ff00]" + InfoMgr<LanguageInfo>.Instance.GetInfo(758).cn + "[-]", Singleton<MiracleHero>.Instance.OnLineHeroRole.line);
            }
        }
    }
    /// <summary>
    /// Creates the map-name banner on first use, then applies the name and line through
    /// UpdateSceneTip.
    /// </summary>
    public void OpenChangeSceneTip(string mapName, UILabel line)
    {
        if (null != m_TransferMap)
        {
            UpdateSceneTip(mapName, line);
            return;
        }

        MiracleResourceManager.Instance.LoadUIAssetBundle("UIMapName", MiracleEnumType.TargetType.UI, typeof(GameObject),
               (asset) =>
               {
                   // Checked again in the callback so overlapping calls create only one banner.
                   if (null == m_TransferMap)
                   {
                       GameObject obj = (GameObject)asset;
                       GameObject go = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                       m_TransferMap = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransferMapName>(go);
                   }
                   UpdateSceneTip(mapName, line);
               }
               );
    }
    /// <summary>
    /// Stops any iTween animation on the banner before hiding it.
    /// </summary>
    public void CloseChangeSceneTip()
    {
        if (null != m_TransferMap)
        {
            if (m_TransferMap.gameObject.activeSelf)
            {
                iTween.Stop(m_TransferMap.gameObject);
                m_TransferMap.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Shows a newly earned title, sharing one banner with achievements. The banner is created
    /// hidden on first use, and UpdateUINeuTitle only shows it when it is not already on screen.
    /// </summary>
    public void OpenShowUINeuTitle(TitleInfo info)
    {
        if (null != m_neuTitle)
        {
            UpdateUINeuTitle(info);
            return;
        }

        MiracleResourceManager.Instance.LoadUIAssetBundle("UINeuTitle", MiracleEnumType.TargetType.UI, typeof(GameObject),
               (asset) =>
               {
                   if (null == m_neuTitle)
                   {
                       GameObject obj = (GameObject)asset;
                       GameObject go = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                       m_neuTitle = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUINeuTitle>(go);
                       // Created inactive so UpdateUINeuTitle's "not on screen" test lets the
                       // first title through.
                       m_neuTitle.gameObject.SetActive(false);
                   }
                   UpdateUINeuTitle(info);
               }
               );
    }

    /// <summary>
    /// Shows an achievement in the shared title banner, creating it hidden on first use.
    /// </summary>
    public void OpenShowUINeuAch(AchievementInfo ach)
    {
        if (null != m_neuTitle)
        {
            SetNextAch(ach);
            return;
        }

        MiracleResourceManager.Instance.LoadUIAssetBundle("UINeuTitle", MiracleEnumType.TargetType.UI, typeof(GameObject),
               (asset) =>
               {
                   if (null == m_neuTitle)
                   {
                       GameObject obj = (GameObject)asset;
                       GameObject go = NGUITools.AddChild(m_ParentRoot.gameObject, obj);
                       m_neuTitle = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUINeuTitle>(go);
                       m_neuTitle.gameObject.SetActive(false);

                       SetNextAch(ach);
                   }
                   else
                   {
                       SetNextAch(ach);
                   }
               }
               );
    }

    /// <summary>
    /// Shows ach only when the banner is idle and removes it from the pending achievement list;
    /// while the banner is busy, nothing happens here and CloseUINeuTitle picks the next one up
    /// later.
    /// </summary>
    public void SetNextAch(AchievementInfo ach)
    {
        if (!m_neuTitle.gameObject.activeSelf)
        {
            Singleton<MiracleData>.Instance.showAchList.Remove(ach);
            m_neuTitle.gameObject.SetActive(false);
            m_neuTitle.SetAchTips(ach);
            m_neuTitle.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Closes the banner and moves the queue on. It removes the head of the pending title list or,
    /// when no title is pending, shows the next achievement. If titles are still pending
    /// afterwards, the next title is shown.
    /// </summary>
    public void CloseUINeuTitle()
    {
        if (null != m_neuTitle)
        {
            if (m_neuTitle.gameObject.activeSelf)
            {
                iTween.Stop(m_neuTitle.gameObject);
                m_neuTitle.gameObject.SetActive(false);

                // The title just shown is taken off here, because ShowNextUINeuTitle reads the
                // head of the list without removing it.
                if (Singleton<MiracleData>.Instance.showTitleIdList.Count > 0)
                {
                    int titleId = Singleton<MiracleData>.Instance.showTitleIdList[0];
                    Singleton<MiracleData>.Instance.showTitleIdList.Remove(titleId);
                }
                else if (Singleton<MiracleData>.Instance.showAchList.Count > 0)
                {
                    SetNextAch(Singleton<MiracleData>.Instance.showAchList[0]);
                }

            }
        }
        // Runs even when the banner was not open, so a pending title is shown whenever the list is
        // not empty.
        if (Singleton<MiracleData>.Instance.showTitleIdList.Count > 0)
        {
            ShowNextUINeuTitle();
        }
    }

    /// <summary>
    /// Fills the banner with a title's name and colours and shows it; if a title or achievement is
    /// already on screen the call is ignored.
    /// </summary>
    public void UpdateUINeuTitle(TitleInfo info)
    {
        if (info != null)
        {
            if (!m_neuTitle.gameObject.activeSelf)
            {
                string title = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
                m_neuTitle.SetMapName(title);
                // Colours are stored as "r|g|b" with 0 to 255 components; for example "255|128|0"
                // becomes (1, 0.502, 0).
                string[] color = info.nameColor.Split('|');
                string[] outColor = info.nameOutLineColor.Split('|');
                m_neuTitle.SetLabelColor(new Color(float.Parse(color[0]) / 255.0f, float.Parse(color[1]) / 255.0f, float.Parse(color[2]) / 255.0f),
                 new Color(float.Parse(outColor[0]) / 255.0f, float.Parse(outColor[1]) / 255.0f, float.Parse(outColor[2]) / 255.0f));
                m_neuTitle.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the title at the head of the pending list, if its TitleInfo row exists, without
    /// removing it.
    /// </summary>
    public void ShowNextUINeuTitle()
    {
        if (Singleton<MiracleData>.Instance.showTitleIdList.Count > 0)
        {
            int titleId = Singleton<MiracleData>.Instance.showTitleIdList[0];
            TitleInfo info = InfoMgr<TitleInfo>.Instance.GetInfo(titleId);
            if (info != null)
            {
                OpenShowUINeuTitle(info);
            }
        }
    }
    /// <summary>
    /// Replaces the prefab-to-scripts table with the protobuf contents of fileName; it opens and
    /// reads the file directly.
    /// </summary>
    public void InitUIPrefabScripts(string fileName)
    {
        uiPrefabScripts.Clear();
        using (FileStream file = File.OpenRead(fileName))
        {
            uiPrefabScripts = Serializer.Deserialize<Dictionary<string, MiracleUIPrefab>>(file);
        }
    }
    /// <summary>
    /// Adds a MiracleUIOnClick with an audio id to each child path listed for prefabName in
    /// m_ClickAudioDic; paths not found under root are skipped.
    /// </summary>
    public void UIPrefabInitClickScript(string prefabName, Transform root)
    {
        if (!m_ClickAudioDic.ContainsKey(prefabName))
            return;
        List<NodePoint.ValueInfo> nvis = m_ClickAudioDic[prefabName];
        for (int j = 0; j < nvis.Count; j++)
        {
            Transform childGo = root.FindChild(nvis[j].key);
            if (null == childGo)
            {
                continue;
            }
            MiracleUIOnClick comp = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIOnClick>(childGo.gameObject);
            // The stored value is audio id text written by InitUIFaceSound, so it parses back to
            // that id.
            comp.AudioId = int.Parse(nvis[j].value);
        }
    }
    /// <summary>
    /// Adds the scripts listed for prefabName's children, found by path under root, and then adds
    /// the prefab's own scripts to root last.
    /// </summary>
    public void UIPrefabInitScript(string prefabName, Transform root)
    {
        if (!uiPrefabScripts.ContainsKey(prefabName))
            return;
        MiracleUIPrefab uiPrefab = uiPrefabScripts[prefabName];
        List<string> keys = new List<string>(uiPrefab.subScripts.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            // The entry named after the prefab describes root itself and is handled after the
            // loop.
            if (keys[i].Equals(prefabName))
                continue;
            Transform childGo = root.FindChild(keys[i]);
            if (null == childGo)
            {
                continue;
            }
            List<string> scriptNames = uiPrefab.subScripts[keys[i]];
            for (int j = 0; j < scriptNames.Count; j++)
            {
                Singleton<ToolHelper>.Instance.AddComponent(scriptNames[j], childGo.gameObject);
            }
        }
        if (uiPrefab.subScripts.ContainsKey(prefabName))
        {
            List<string> scriptNames = uiPrefab.subScripts[prefabName];
            for (int j = 0; j < scriptNames.Count; j++)
            {
                Singleton<ToolHelper>.Instance.AddComponent(scriptNames[j], root.gameObject);
            }
        }


    }

    /// <summary>
    /// Reads a protobuf NodePoint from file and returns null when it has no node values.
    /// </summary>
    public NodePoint ReadNodeValue(string file)
    {
        NodePoint node = null;
        using (FileStream fs = File.OpenRead(file))
        {
            if (fs != null)
            {
                node = Serializer.Deserialize<NodePoint>(fs);
                if (node.nodeValues.Count == 0)
                {
                    node = null;
                }
            }
        }
        return node;
    }

    List<string> fontNames = new List<string>();
    List<string> atlasNames = new List<string>();
    /// <summary>
    /// Sets up a prefab's NGUI widgets from readOnlyPath + "nguiattr/" + lower-case name + ".bin",
    /// so "UIBag" reads nguiattr/uibag.bin. The first pass adds helper components and collects the
    /// font and atlas names that UILabel and UISprite entries need. The second pass runs once
    /// MiracleAtlas has those assets. action is invoked in every case, including a missing or empty
    /// file.
    /// </summary>
    public void UIPrefabInitNGUI(string prefabName, Transform root, Action action = null)
    {
        string file = FileHelper.Instance.readOnlyPath + "nguiattr/" + prefabName.ToLower() + ".bin";
        // A missing file is logged as an error, but action is still called so the caller does not
        // wait forever.
        if (!File.Exists(file))
        {
            if (action != null)
            {
                action();
            }
            Debug.LogError("file not exist:" + file);
            return;
        }
        NodePoint node = ReadNodeValue(file);
        if (node == null)
        {
            if (action != null)
            {
                action();
            }
            return;
        }
        List<NodePoint.NodeValue> nvs = node.nodeValues;
        // The name lists are fields reused by each call and cleared here before the new prefab's
        // names are collected.
        fontNames.Clear();
        atlasNames.Clear();

        // First pass: helper scripts are added now, and only names are gathered for components
        // whose type starts with "UI" or that are MiracleSurfaceLanguage.
        for (int i = 0; i < nvs.Count; i++)
        {
            NodePoint.NodeValue nv = nvs[i];
            if (nv.script.Equals("AttachTextureToUITex"))
            {
                Transform childGo = root.FindChild(nv.hierarchy);
                if (childGo != null)
                {
                    Singleton<ToolHelper>.Instance.AddComponent<AttachTextureToUITex>(childGo.gameObject);
                }
            }
            else if (nv.script.Equals("MiracleResizeTextureBG"))
            {
                Transform childGo = root.FindChild(nv.hierarchy);
                if (childGo != null)
                {
                    Singleton<ToolHelper>.Instance.AddComponent<MiracleResizeTextureBG>(childGo.gameObject);
                }
            }
            else if (nv.script.Equals("MiracleUIColliderScale"))
            {
                Transform childGo = root.FindChild(nv.hierarchy);
                if (childGo != null)
                {
                    Singleton<ToolHelper>.Instance.AddComponent<MiracleUIColliderScale>(childGo.gameObject);
                }
            }
            else if (nv.script.Equals("MiracleUIOnClick"))
            {
                Transform childGo = root.FindChild(nv.hierarchy);
                if (childGo != null)
                {
                    Singleton<ToolHelper>.Instance.AddComponent<MiracleUIOnClick>(childGo.gameObject);
                }
            }
            else if (nv.script.Equals("MiracleLanternEffect"))
            {
                // A lantern effect is bound from its first two values; BindUIEffect ignores it
                // when the child is missing or fewer values are given.
                BindUIEffect(nv.values, nv.script, root.FindChild(nv.hierarchy));
            }
            else if ((nv.script[0] == 'U' && nv.script[1] == 'I') || nv.script.Equals("MiracleSurfaceLanguage"))
            {
                // The script name test reads the first two characters, so every script name in the
                // file must be at least two characters long.
                List<NodePoint.ValueInfo> nvis = nv.values;
                for (int j = 0; j < nvis.Count; j++)
                {
                    NodePoint.ValueInfo nvi = nvis[j];
                    if (nv.script.Equals("UILabel"))
                    {
                        if (nvi.key.Equals("font"))
                        {
                            // A value naming the fzcjjt font is logged as an error but still
                            // collected.
                            if (nvis[j].value.Contains("fzcjjt"))
                            {
                                Debug.LogError("Use  no Font --------------------------------");
                            }
                            // Duplicate font and atlas names are collected once, so each is
                            // requested only once.
                            if (!fontNames.Contains(nvi.value))
                            {
                                fontNames.Add(nvi.value);
                            }
                        }
                    }
                    else if (nv.script.Equals("UISprite"))
                    {
                        if (nvi.key.Equals("atlas") && !atlasNames.Contains(nvi.value))
                        {
                            atlasNames.Add(nvi.value);
                        }
                    }
                }
            }
        }

        // The callback runs after every collected atlas and font is available, so BindUIData's
        // asset lookups below can be served from loaded assets.
        Singleton<MiracleAtlas>.Instance.GetAtlasAndFontInList(atlasNames, fontNames, () =>
        {
            for (int i = 0; i < nvs.Count; i++)
            {
                NodePoint.NodeValue nv = nvs[i];
                // Second pass over the same entries, now adding the UI components and binding
                // their values.
                if ((nv.script[0] == 'U' && nv.script[1] == 'I') || nv.script.Equals("MiracleSurfaceLanguage"))
                {
                    Transform childGo = null;
                    Component comp = null;
                    // An entry whose hierarchy equals the prefab name belongs to root itself.
                    if (nv.hierarchy.Equals(prefabName))
                    {
                        childGo = root;
                        comp = Singleton<ToolHelper>.Instance.AddComponent(nv.script, childGo.gameObject);
                    }
                    else
                    {
                        childGo = root.FindChild(nv.hierarchy);
                        if (null != childGo)
                        {
                            comp = Singleton<ToolHelper>.Instance.AddComponent(nv.script, childGo.gameObject);
                        }
                        else
                        {
                            DebugUtil.Log(nv.hierarchy);
                        }
                    }

                    if (null != comp)
                    {
                        List<NodePoint.ValueInfo> nvis = nv.values;
                        // Each MiracleSurfaceLanguage value goes to BindUISurfaceLan; every other
                        // UI component value goes through BindUIData.
                        if (nv.script.Equals("MiracleSurfaceLanguage"))
                        {
                            for (int j = 0; j < nvis.Count; j++)
                            {
                                BindUISurfaceLan(nvis[j], nv.script, childGo);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < nvis.Count; j++)
                            {
                                if (nvis[j].value.Contains("fzcjjt"))
                                {
                                    Debug.LogError("Use  no Font");
                                }
                                BindUIData(nvis[j], nv.script, comp, root);
                            }
                        }
                    }
                }
            }
            // Called after binding has been started; font and atlas assignments inside BindUIData
            // are themselves callbacks.
            if (action != null)
            {
                action();
            }
        }
        );
    }

    /// <summary>
    /// Adds a MiracleLanternEffect to root, taking the effect id from the first value and the
    /// render queue from the second; needs at least two values and a non-null root.
    /// </summary>
    public void BindUIEffect(List<NodePoint.ValueInfo> infos, string type, Transform root)
    {
        if (infos != null && infos.Count > 1 && root != null)
        {
            MiracleLanternEffect uiwidget = Singleton<ToolHelper>.Instance.AddComponent<MiracleLanternEffect>(root.gameObject);
            uiwidget.effectId = int.Parse(infos[0].value);
            uiwidget.renderQueue = int.Parse(infos[1].value);
        }
    }
    /// <summary>
    /// Adds a MiracleSurfaceLanguage to root and sets its key from the value; a value that does not
    /// parse is logged with the object's hierarchy path.
    /// </summary>
    public void BindUISurfaceLan(NodePoint.ValueInfo info, string type, Transform root)
    {
        try
        {
            MiracleSurfaceLanguage uiwidget = Singleton<ToolHelper>.Instance.AddComponent<MiracleSurfaceLanguage>(root.gameObject);
            uiwidget.Key = int.Parse(info.value);
        }
        catch (Exception)
        {
            Debug.LogError(info.value + "  " + type + "  " + NGUITools.GetHierarchy(root.gameObject));
        }
    }
    /// <summary>
    /// Applies one stored property to an added widget, chosen by component type and key. Label
    /// fonts and sprite atlases are fetched through MiracleAtlas and assigned in its callback.
    /// Sprite names are set directly. A texture's name goes to a MiracleUIResCounter. Unknown keys
    /// are ignored, and a failure is logged with the hierarchy path.
    /// </summary>
    public void BindUIData(NodePoint.ValueInfo info, string type, Component comp, Transform root)
    {
        try
        {
            if (type.Equals("UILabel"))
            {
                UILabel widget = (UILabel)comp;
                if (info.key.Equals("fontatlas"))
                {
                    // A label's fontatlas key sets MiracleAtlas's font atlas, not a property of
                    // this label.
                    Singleton<MiracleAtlas>.Instance.GetUIAtlas(info.value,
                           (atlas) =>
                           {
                               Singleton<MiracleAtlas>.Instance.SetFontAtlas(atlas);
                           }
                           );
                }
                else if (info.key.Equals("font"))
                {
                    Singleton<MiracleAtlas>.Instance.GetUIFont(info.value, (font) =>
                    {
                        widget.bitmapFont = font;
                    }
                    );
                }
            }
            else if (type.Equals("UISprite"))
            {
                UISprite widget = (UISprite)comp;
                if (info.key.Equals("atlas"))
                {
                    Singleton<MiracleAtlas>.Instance.GetUIAtlas(info.value,
                       (atlas) =>
                       {
                           widget.atlas = atlas;
                       }
                       );
                }
                else if (info.key.Equals("spriteName"))
                {
                    widget.spriteName = info.value;
                }
            }
            else if (type.Equals("UITexture"))
            {
                UITexture tex = (UITexture)comp;
                if (info.key.Equals("mainTexture"))
                {
                    // The texture itself is not assigned here; the name and widget are handed to a
                    // MiracleUIResCounter on the same object.
                    MiracleUIResCounter uiRes = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIResCounter>(tex.gameObject);
                    if (uiRes != null)
                    {
                        uiRes.widget = tex;
                        uiRes.resName = info.value;
                    }

                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(info.value + "   " + type + "  " + NGUITools.GetHierarchy(comp.gameObject) + "  " + e.Message);
        }
    }

    /// <summary>
    /// Rebuilds m_ClickAudioDic from every UISoundInfo row, grouping rows by their root prefab
    /// name.
    /// </summary>
    public void InitUIFaceSound()
    {
        List<UISoundInfo> infos = new List<UISoundInfo>(InfoMgr<UISoundInfo>.Instance.InfoDic.Values);
        m_ClickAudioDic.Clear();
        for (int i = 0; i < infos.Count; i++)
        {
            NodePoint.ValueInfo v = new NodePoint.ValueInfo();
            v.key = infos[i].path;
            v.value = infos[i].audioID.ToString();
            // Rows with the same root are appended to one list, so a prefab can have many
            // clickable children.
            if (m_ClickAudioDic.ContainsKey(infos[i].root))
            {
                m_ClickAudioDic[infos[i].root].Add(v);
            }
            else
            {
                List<NodePoint.ValueInfo> list = new List<NodePoint.ValueInfo>();
                list.Add(v);
                m_ClickAudioDic.Add(infos[i].root, list);
            }
        }
    }
    /// <summary>
    /// Closes the item info box if it is showing; the component is looked up once and then reused
    /// from the box field.
    /// </summary>
    public void CloseItemBox()
    {
        if (null == box)
        {
            box = this.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        }
        if (null != box)
        {
            if (box.CatchGameObject.activeSelf)
            {
                box.Close(null);
            }
        }
    }
    /// <summary>
    /// Hides the wing detail box only while the wing info panel is open.
    /// </summary>
    public void CloseWingInfoBox()
    {
        if (UIIsActive(MiracleEnumType.UIType.UIWingInfo))
        {
            var wingInfoBox = this.GetUIRoot<MiracleUIWingItemDetail>(MiracleEnumType.UIType.UIWingInfo);
            if (null != wingInfoBox)
            {
                wingInfoBox.HidenItemBox(null);
            }
        }
    }
    /// <summary>
    /// Starts a countdown of time seconds next to a button, reusing the button's sibling named
    /// countlabel or creating it from UILabMsg. There is one set of timer fields, so starting a new
    /// countdown replaces the running one.
    /// </summary>
    public void SetTimeUpdata(UISprite but, int time, MiracleEnumType.TimerType type)
    {
        But = but;
        m_time = time;

        UILabel label = null;
        // The label is searched among the button's siblings, so two buttons with the same parent
        // share one countdown label.
        if (but.transform.parent.Find("countlabel") == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILabMsg", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                (asset) =>
                {
                    GameObject go = asset as GameObject;
                    GameObject countlab = (GameObject)Instantiate(go);
                    countlab.transform.parent = but.transform.parent;
                    countlab.name = "countlabel";
                    label = countlab.GetComponent<UILabel>();
                    SubSetTimeUpdata(label, ref time, type, but);
                }
            );
        }
        else
        {
            label = but.transform.parent.Find("countlabel").GetComponent<UILabel>();
            label.gameObject.SetActive(true);
            SubSetTimeUpdata(label, ref time, type, but);
        }
    }

    /// <summary>
    /// Styles and places the countdown label, disables the button's collider, greys the button and
    /// starts UpdateTimer every second. Placement uses half the button's size: a 100x40 button at
    /// (0,0) with up puts the label at (0, 30), with down at (0, -30), with lest at (50, 0) and
    /// with right at (-50, 0).
    /// </summary>
    public void SubSetTimeUpdata(UILabel label, ref int time, MiracleEnumType.TimerType type, UISprite but)
    {
        label.text = time.ToString();
        label.transform.localScale = Vector3.one;
        label.pivot = UIWidget.Pivot.Center;
        label.fontSize = 20;
        label.color = new Color(0.13f, 0.098f, 0.067f, 1);
        switch (type)
        {
            case MiracleEnumType.TimerType.up:
                label.transform.localPosition = new Vector3(but.transform.localPosition.x, but.transform.localPosition.y + but.localSize.y / 2 + 10);
                break;
            case MiracleEnumType.TimerType.down:
                label.transform.localPosition = new Vector3(but.transform.localPosition.x, but.transform.localPosition.y - but.localSize.y / 2 - 10);
                break;
            case MiracleEnumType.TimerType.lest:
                label.transform.localPosition = new Vector3(but.transform.localPosition.x + but.localSize.x / 2, but.transform.localPosition.y);
                break;
            case MiracleEnumType.TimerType.right:
                label.transform.localPosition = new Vector3(but.transform.localPosition.x - but.localSize.x / 2, but.transform.localPosition.y);
                break;
            case MiracleEnumType.TimerType.mid:
                label.transform.localPosition = new Vector3(but.transform.localPosition.x, but.transform.localPosition.y);
                break;
        }
        uilabel = label;
        // The button's BoxCollider is disabled until the countdown ends, so the button cannot be
        // clicked meanwhile.
        but.transform.GetComponent<BoxCollider>().enabled = false;
        but.color = Color.gray;
        // Cancelling first ensures only one repeating timer runs; the first tick fires at once.
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0, 1);
    }

    /// <summary>
    /// Countdown state shared by SetTimeUpdata and UpdateTimer; it belongs to the last button that
    /// started a countdown.
    /// </summary>
    private UISprite But;
    private int m_time;
    UILabel uilabel;
    /// <summary>
    /// Shows the remaining seconds, then counts down. Example with 3: the ticks show 3, 2 and 1;
    /// after the third tick m_time is 0, so the timer stops, the label hides, and the button is
    /// clickable and white again.
    /// </summary>
    public void UpdateTimer()
    {
        uilabel.text = m_time.ToString();
        m_time--;
        if (m_time == 0)
        {
            CancelInvoke("UpdateTimer");
            uilabel.gameObject.SetActive(false);
            But.GetComponent<BoxCollider>().enabled = true;
            But.GetComponent<UISprite>().color = Color.white;
        }
    }
    #region 聊天字体
    /// <summary>
    /// Bracketed colour codes for pet grades, filled from ConstData the first time GetNetPetBg
    /// needs each one.
    /// </summary>
    string puTongColorRGB;
    string zhuoYueRGB;
    string shiShiRGB;
    string shenHuaRGB;
    /// <summary>
    /// Wraps a role name in an NGUI colour tag by name-colour code. Code 1 uses the normal colour,
    /// 2 yellow, 4 red and 3 grey; 1001 and 1002 use the first and second '|' parts of ConstData
    /// row 157; any other code uses the normal colour. Example: code 2 gives "[" + yellowColor +
    /// "]" + name + "[-]".
    /// </summary>
    public string GetNetRoleNameByPkPoint(string roleName, uint nameColor)
    {
        // Each colour is read once from the second '#' field of its ConstData row and kept in a
        // field for later calls.
        if (string.IsNullOrEmpty(normalColor))
        {
            normalColor = InfoMgr<ConstData>.Instance.GetInfo(53).constdata.Split('#')[1];
        }
        if (string.IsNullOrEmpty(yellowColor))
        {
            yellowColor = InfoMgr<ConstData>.Instance.GetInfo(73).constdata.Split('#')[1];
        }
        if (string.IsNullOrEmpty(redColor))
        {
            redColor = InfoMgr<ConstData>.Instance.GetInfo(74).constdata.Split('#')[1];
        }
        if (string.IsNullOrEmpty(grayColor))
        {
            grayColor = InfoMgr<ConstData>.Instance.GetInfo(75).constdata.Split('#')[1];
        }
        if (nameColor == 1)//显示白色
        {
            return string.Format("{0}{1}{2}{3}{4}", "[", normalColor, "]", roleName, "[-]");
        }
        else if (nameColor == 2)
        {
            return string.Format("{0}{1}{2}{3}{4}", "[", yellowColor, "]", roleName, "[-]");
        }
        else if (nameColor == 4)
        {
            return string.Format("{0}{1}{2}{3}{4}", "[", redColor, "]", roleName, "[-]");
        }
        if (nameColor == 3)//显示灰色
        {
            return string.Format("{0}{1}{2}{3}{4}", "[", grayColor, "]", roleName, "[-]");
        }
        else if (nameColor == 1001)
        {
            return string.Format("[{0}]{1}{2}", InfoMgr<ConstData>.Instance.GetInfo(157).constdata.Split('|')[0], roleName, "[-]");
        }
        else if (nameColor == 1002)
        {
            return string.Format("[{0}]{1}{2}", InfoMgr<ConstData>.Instance.GetInfo(157).constdata.Split('|')[1], roleName, "[-]");
        }
        // Unknown codes, including 0, fall back to the normal colour.
        return string.Format("{0}{1}{2}{3}{4}", "[", normalColor, "]", roleName, "[-]");
    }


    /// <summary>
    /// Alliance-name colour tag, built once from the second '#' field of ConstData row 52 and
    /// cached.
    /// </summary>
    public string AllenceNameRGB
    {
        get
        {
            if (string.IsNullOrEmpty(allenceNameRGB))
            {
                allenceNameRGB = "[" + InfoMgr<ConstData>.Instance.GetInfo(52).constdata.Split('#')[1] + "]";
            }
            return allenceNameRGB;
        }
    }

    /// <summary>
    /// Returns the colour tag for a pet grade string: "2", "3" and "4" use ConstData rows 55, 56
    /// and 57, and anything else row 54; each tag is cached after its first use.
    /// </summary>
    public string GetNetPetBg(string color)
    {
        if (color.Equals("2"))
        {
            if (string.IsNullOrEmpty(zhuoYueRGB))
            {
                zhuoYueRGB = "[" + InfoMgr<ConstData>.Instance.GetInfo(55).constdata.Split('#')[1] + "]";
            }
            return zhuoYueRGB;
        }
        else if (color.Equals("3"))
        {
            if (string.IsNullOrEmpty(shiShiRGB))
            {
                shiShiRGB = "[" + InfoMgr<ConstData>.Instance.GetInfo(56).constdata.Split('#')[1] + "]";
            }
            return shiShiRGB;
        }
        else if (color.Equals("4"))
        {
            if (string.IsNullOrEmpty(shenHuaRGB))
            {
                shenHuaRGB = "[" + InfoMgr<ConstData>.Instance.GetInfo(57).constdata.Split('#')[1] + "]";
            }
            return shenHuaRGB;
        }
        if (string.IsNullOrEmpty(puTongColorRGB))
        {
            puTongColorRGB = "[" + InfoMgr<ConstData>.Instance.GetInfo(54).constdata.Split('#')[1] + "]";
        }
        return puTongColorRGB;
    }
    /// <summary>
    /// Role-name colours cached by GetNetRoleNameByPkPoint.
    /// </summary>
    string normalColor;
    string yellowColor;
    string redColor;
    string grayColor;
    [HideInInspector]
    public string allenceNameRGB;
    #endregion 聊天字体
    /// <summary>
    /// The single bar used for identifying a mount; it is created once and reused.
    /// </summary>
    MiracleUITreasureFlower m_HorseIndentifyLoading;
    /// <summary>
    /// 圣域图腾
    /// </summary>
    public void OpenHorseLoading(ulong roleid, int npcid, System.Action action, float left, float time,
        ProgressInteractType progress)
    {

        // Identifying a mount uses one shared bar at the screen centre, after closing an open item
        // box.
        if (progress == ProgressInteractType.ProgressInteractType_IdentityHorse)
        {
            MiracleUIItemBoxInfo box = Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (box != null && UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                box.Close(null);
            }
            if (null == m_HorseIndentifyLoading)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading02", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    GameObject obj = (GameObject)asset;
                    GameObject go = (GameObject)Instantiate(obj);

                    // The identify bar is drawn above the per-role bars: depth 17 and render queue
                    // 3600, against 1 and 3000.
                    UIPanel p = Singleton<ToolHelper>.Instance.AddComponent<UIPanel>(go);
                    p.depth = 17;
                    p.startingRenderQueue = 3600;

                    Transform goTransform = go.transform;
                    goTransform.parent = m_ParentRoot.transform;
                    goTransform.localPosition = Vector3.zero;
                    goTransform.localRotation = Quaternion.identity;
                    goTransform.localScale = Vector3.one;
                    m_HorseIndentifyLoading = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITreasureFlower>(go);
                    m_HorseIndentifyLoading.StartRun(action, left, time);
                }
                );
            }
            else
            {
                m_HorseIndentifyLoading.transform.localPosition = Vector3.zero;
                if (!m_HorseIndentifyLoading.gameObject.activeSelf)
                {
                    m_HorseIndentifyLoading.gameObject.SetActive(true);
                }
                m_HorseIndentifyLoading.StartRun(action, left, time);
            }
        }
        else if (ProgressInteractType.ProgressInteractType_CollectHorse == progress)
        {
            // The hero's own collect progress goes to the minimap's catch button; other players
            // get a bar that follows their model.
            if (roleid == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(action, left, time, npcid, 1);
                }
            }
            else
            {
                // An existing bar for this role is restarted and re-attached to the role's model
                // instead of creating another.
                bool isNotFind = true;
                if (flowerdic.ContainsKey(roleid))
                {
                    if (null != flowerdic[roleid])
                    {
                        isNotFind = false;
                        Transform box = Singleton<MiracleData>.Instance.rolesModel[roleid];
                        if (box == null)
                        {
                            return;
                        }
                        MiracleUITreasureFlower temp2 = flowerdic[roleid];
                        if (null != temp2)
                        {
                            temp2.StartRun(action, left, time);
                            temp2.SetFollow(box, true);
                        }
                    }
                }
                if (isNotFind)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading02", MiracleEnumType.TargetType.UI, typeof(GameObject),
                    (asset) =>
                    {
                        // The model is looked up again when the bundle arrives; if it is gone by
                        // then, no bar is created.
                        Transform box = Singleton<MiracleData>.Instance.rolesModel[roleid];
                        if (box == null)
                        {
                            return;
                        }
                        GameObject obj = asset as GameObject;
                        GameObject go = (GameObject)Instantiate(obj);
                        UIPanel p = Singleton<ToolHelper>.Instance.AddComponent<UIPanel>(go);
                        p.depth = 1;
                        p.startingRenderQueue = 3000;

                        Transform goTransform = go.transform;
                        goTransform.parent = m_ParentRoot.transform;
                        goTransform.localRotation = Quaternion.identity;
                        goTransform.localScale = Vector3.one;
                        MiracleUITreasureFlower temp1 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITreasureFlower>(go);
                        temp1.StartRun(action, left, time);
                        temp1.SetFollow(box, true);
                        // Add would throw on a duplicate key, which can happen if two loads for
                        // the same role complete.
                        flowerdic.Add(roleid, temp1);
                    }
                    );
                }
            }
        }
        else if (progress == ProgressInteractType.ProgressInteractType_TreasureBox)
        {
            // Treasure boxes follow the same rules as collecting mounts: the hero uses the catch
            // button, other roles get a following bar.
            if (roleid == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(action, left, time, npcid, 1);
                }
            }
            else
            {
                bool isNotFind = true;
                if (flowerdic.ContainsKey(roleid))
                {
                    if (null != flowerdic[roleid])
                    {
                        isNotFind = false;
                        Transform box =Singleton<MiracleData>.Instance.rolesModel[roleid];
                        if (box == null)
                        {
                            return;
                        }
                        MiracleUITreasureFlower temp2 = flowerdic[roleid];
                        if (null != temp2)
                        {
                            temp2.StartRun(action, left, time);
                            temp2.SetFollow(box, true);
                        }
                    }
                }
                if (isNotFind)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading02", MiracleEnumType.TargetType.UI, typeof(GameObject),
                    (asset) =>
                    {
                        Transform box = Singleton<MiracleData>.Instance.rolesModel[roleid];
                        if (box == null)
                        {
                            return;
                        }
                        GameObject obj = asset as GameObject;
                        GameObject go = (GameObject)Instantiate(obj);
                        UIPanel p = Singleton<ToolHelper>.Instance.AddComponent<UIPanel>(go);
                        p.depth = 1;
                        p.startingRenderQueue = 3000;

                        Transform goTransform = go.transform;
                        goTransform.parent = m_ParentRoot.transform;
                        goTransform.localRotation = Quaternion.identity;
                        goTransform.localScale = Vector3.one;
                        MiracleUITreasureFlower temp1 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITreasureFlower>(go);
                        temp1.StartRun(action, left, time);
                        temp1.SetFollow(box, true);
                        flowerdic.Add(roleid, temp1);
                    }
                    );
                }
            }
        }
        else if (progress == ProgressInteractType.ProgressInteractType_CollectTask)
        {
            // A collect task first cancels the delayed hang queued after a fly-boot jump, then
            // drives the catch button.
            if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster == true)
            {
                MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
            }
            if (null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(action, left, time, npcid, 1);
            }
        }
    }




    /// <summary>
    /// 公会祈愿
    /// </summary>
    public void OpenAllienceBuildLoading(float time)
    {
        // Shows the timed bar for an alliance wish at (80, -148), creating it from UILoading02 on
        // first use; no completion callback is passed.
        if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster == true)
        {
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }
        // Shares m_TreasureLoading with OpenTreasureLoading, which places the same bar at (0,
        // -148).
        if (null == m_TreasureLoading)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading02", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    GameObject obj = (GameObject)asset;
                    GameObject go = (GameObject)Instantiate(obj);
                    go.name = "UILoading02";

                    Transform goTransform = go.transform;
                    goTransform.parent = m_ParentRoot.transform;
                    goTransform.localPosition = new Vector3(80,-148,0);

                    goTransform.localRotation = Quaternion.identity;
                    goTransform.localScale = Vector3.one;
                    m_TreasureLoading = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITreasureFlower>(go);
                    if (!m_TreasureLoading.gameObject.activeInHierarchy)
                    {
                        m_TreasureLoading.gameObject.SetActive(true);
                    }
                    // StartRun fills the bar from 0 to 1 over time seconds and hides it at the
                    // end.
                    m_TreasureLoading.StartRun(null, time);
                }
                );
        }
        else
        {
            m_TreasureLoading.transform.localPosition = new Vector3(80,-148,0);
            if (!m_TreasureLoading.gameObject.activeInHierarchy)
            {
                m_TreasureLoading.gameObject.SetActive(true);
            }
            m_TreasureLoading.StartRun(null, time);
        }
    }

    /// <summary>
    /// 打开宝箱寻宝，附带回调
    /// </summary>    
    public void OpenTreasureLoading(System.Action<float> onGoingDel = null, System.Action sucessFinishDel = null, System.Action unSucessFinishDel = null)
    {
        // Turns off auto-hang and refreshes its UI text before the treasure progress starts.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
        MiracleGameManager.Instance.GameUI.UpdateHungText();
        MiraclePlayerHangController controller = MiracleGameManager.Instance.MainPlayerHangController;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            controller.StopHang();
        }
        if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster == true)
        {
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }
        // The bar is created from UILoading02 on first use; its speed comes from ConstData and the
        // caller's delegates get progress, success and failure.
        if (null == m_TreasureLoading)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILoading02", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    GameObject obj = (GameObject)asset;
                    GameObject go = (GameObject)Instantiate(obj);
                    go.name = "UILoading02";

                    Transform goTransform = go.transform;
                    goTransform.parent = m_ParentRoot.transform;
                    goTransform.localPosition = new Vector3(0, -148, 0);
                    goTransform.localRotation = Quaternion.identity;
                    goTransform.localScale = Vector3.one;
                    m_TreasureLoading = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITreasureFlower>(go);
                    // On first creation the object starts active, so only the reuse path needs to
                    // reactivate it.
                    m_TreasureLoading.StartMove(onGoingDel, sucessFinishDel, unSucessFinishDel);
                }
                );
        }
        else
        {
            m_TreasureLoading.transform.localPosition = new Vector3(0, -148, 0);
            if (!m_TreasureLoading.gameObject.activeInHierarchy)
            {
                m_TreasureLoading.gameObject.SetActive(true);
            }
            m_TreasureLoading.StartMove(onGoingDel, sucessFinishDel, unSucessFinishDel);
        }
    }

    /// <summary>
    /// 停止岩浆移动
    /// </summary>
    public void StopTreasureLoading()
    {
        // Runs the failure delegate and hides the bar; this does nothing when the bar was never
        // created.
        if (null != m_TreasureLoading)
        {
            m_TreasureLoading.StopMove_UnSucess();
        }
    }

    /// <summary>
    /// 如果主角正在采集，停止菊花
    /// </summary>
    /// <param name="roleid"></param>
    public void StopCollectionHorseLoading(ulong roleid, int npcid, bool interrupt)
    {
        // Ends a collect or treasure progress. For the hero it resets the catch button. For
        // another role it removes that role's bar, running the failure path first when interrupt
        // is set.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == roleid)
        {
            if (null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.m_UIMap.StopCatchBtnState(npcid);
            }
        }
        else
        {
            if (flowerdic.ContainsKey(roleid))
            {

                // Only an interrupted action runs the failure delegate; a normal stop just
                // destroys the bar.
                if (interrupt)
                {
                    MiracleUITreasureFlower temp1 = flowerdic[roleid];

                    if (null != temp1)
                    {
                        temp1.StopMove_UnSucess();
                    }
                }

                // The bar is destroyed and its entry removed even when the stored reference is
                // already null.
                MiracleUITreasureFlower temp2 = flowerdic[roleid];
                if (null != temp2)
                {
                    Singleton<ToolHelper>.Instance.DestroyGameObject(temp2.gameObject, false);
                }
                flowerdic.Remove(roleid);
            }
        }
    }

    /// <summary>
    /// 停止所有动态采集菊花
    /// </summary>
    public void StopAllCollectionHorseLoading()
    {
        // Keys are copied because StopCollectionHorseLoading removes entries; every bar is stopped
        // without interrupt.
        List<ulong> keys = new List<ulong>(flowerdic.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            StopCollectionHorseLoading(keys[i], 0, false);
        }
        flowerdic.Clear();
    }

    /// <summary>
    /// Spawns the level-up effect under PanelRoot, moves its direct children to layer 5 (Unity's UI
    /// layer) with render queue 3500, and sets a 2.5-second destroyTime on it.
    /// </summary>
    public void CreateLevelUpParticle()
    {
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_Shengji/Fx_UI_shengji", MiracleEnumType.TargetType.FX, typeof(GameObject),
            (asset) =>
            {
                GameObject eff = (GameObject)asset;
                GameObject go = NGUITools.AddChild(m_ParentRoot.gameObject, eff);
                go.transform.localPosition = Vector3.zero;
                go.transform.localEulerAngles = Vector3.zero;


                for (int i = 0; i < go.transform.childCount; i++)
                {
                    // Only direct children are changed; deeper descendants keep their layer and
                    // render queue.
                    go.transform.GetChild(i).gameObject.layer = 5;
                    if (go.transform.GetChild(i).GetComponent<MeshRenderer>() != null)
                    {
                        // sharedMaterial is changed in place, so every object using that material
                        // gets queue 3500.
                        go.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 3500;
                    }

                    if (go.transform.GetChild(i).GetComponent<ParticleSystem>() != null)
                    {
                        go.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 3500;
                    }
                }

                MiracleEffectDestroyTime script = go.AddComponent<MiracleEffectDestroyTime>();
                if (script != null)
                {
                    script.destroyTime = 2.5f;
                }
            }
            );
    }    
    #region 转职

    /// <summary>
    /// Shows one tip per attribute, using the attribute's language id with the value filled in.
    /// </summary>
    public void PlayerUIAttr(Dictionary<int, int> attrDic)
    {
        foreach (var item in attrDic)
        {
            // Keys are attribute ids cast to AttrType to find their text.
            AttrType type = (AttrType)item.Key;
            int AttrLanId = Singleton<ToolHelper>.Instance.GetAttrLanId(type);
            Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(AttrLanId, item.Value), true);
        }
    }


    /// <summary>
    /// Starts the job-change effect; the work happens in PlayChangeOcc.
    /// </summary>
    public void CreateChangeOccupationParticle(int occ)
    {
        StartCoroutine(PlayChangeOcc(occ));
    }
    /// <summary>
    /// After 0.3 seconds, plays upgrade particle 4 on the player and lists the attributes the new
    /// job grade grants. For grades above 1 the matching OccupationStageInfo row is used; otherwise
    /// the base OccupationInfo row.
    /// </summary>
    public IEnumerator PlayChangeOcc(int occ)
    {
        yield return new WaitForSeconds(0.3f);
        if (MiracleGameManager.Instance.m_player != null)
        {
            MiracleGameManager.Instance.MainPlayerParticleController.InstantiateUpgradeParticle(4, MiracleGameManager.Instance.m_player, true);
        }


        // The parameter is replaced by the hero's current occupation, so the value passed in does
        // not affect the lookup.
        occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        // Grade 1 uses the base occupation table; higher grades search the stage table for the row
        // with this occupation and stage.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade > 1)
        {
            Dictionary<int, OccupationStageInfo> dic = InfoMgr<OccupationStageInfo>.Instance.InfoDic;
            OccupationStageInfo nextInfo = null;
            foreach (var item in dic)
            {
                if (item.Value.occupation == occ && item.Value.stage == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade)
                {
                    nextInfo = item.Value;
                    break;
                }
            }
            if (nextInfo != null)
            {
                Dictionary<int, int> attr = new Dictionary<int, int>();
                for (int i = 0; i < nextInfo.attr.Length; i++)
                {
                    // Attribute id 0 marks an unused slot; Dictionary.Add throws if a row lists
                    // the same attribute id twice.
                    if (nextInfo.attr[i] != 0)
                    {
                        attr.Add(nextInfo.attr[i], nextInfo.attrValue[i]);
                    }
                }
                PlayerUIAttr(attr);
            }
        }
        else
        {
            // A missing occupation row skips the attribute tips.
            OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(occ);
            if (info != null)
            {
                Dictionary<int, int> attr = new Dictionary<int, int>();
                for (int i = 0; i < info.attr.Length; i++)
                {
                    if (info.attr[i] != 0)
                    {
                        attr.Add(info.attr[i], info.attrValue[i]);
                    }
                }

                PlayerUIAttr(attr);
            }
        }

    }
    #endregion

    /// <summary>
    /// Shows a story guide by id, reactivating a cached one. Guide types 1 and 2 load a prefab, as
    /// a cell for type 1 and as UI for type 2; type 10 spawns a particle under the named root.
    /// Other types are ignored. Stored positions and scales are fixed-point values divided by
    /// 10000, so 5000 means 0.5.
    /// </summary>
    public void ShowStoryGuide(int guideId)
    {
        if (!m_storyGuideDict.ContainsKey(guideId))
        {
            StoryGuide storyGuideInfo = InfoMgr<StoryGuide>.Instance.GetInfo(guideId);
            if (storyGuideInfo != null)
            {
                // Types below 10 are prefab guides; other values of type below 10 fall back to the
                // cell bundle but create nothing in the switch below.
                if (storyGuideInfo.guideType < 10)
                {
                    MiracleEnumType.TargetType targetType = MiracleEnumType.TargetType.CELL;
                    if (storyGuideInfo.guideType == 1)
                    {
                        targetType = MiracleEnumType.TargetType.CELL;
                    }
                    else if (storyGuideInfo.guideType == 2)
                    {
                        targetType = MiracleEnumType.TargetType.UI;
                    }
                    MiracleResourceManager.Instance.LoadUIAssetBundle(storyGuideInfo.assetName, targetType, typeof(GameObject),
                    (UnityEngine.Object objPrefab) =>
                    {
                        if (storyGuideInfo.audioID > 0)
                        {
                            MiracleAudioManager.Instance.PlayAudio(storyGuideInfo.audioID);
                        }
                        // Checked again after loading, because the guide may have been created
                        // while the bundle loaded; then it is only reactivated.
                        if (!m_storyGuideDict.ContainsKey(guideId))
                        {
                            Component entity = null;
                            switch (storyGuideInfo.guideType)
                            {
                                case 1:
                                    entity = ShowStoryGuideType1(objPrefab, storyGuideInfo);
                                    break;
                                case 2:
                                    entity = ShowStoryGuideType2(objPrefab, storyGuideInfo);
                                    break;
                            }
                            if (entity != null)
                            {
                                m_storyGuideDict[guideId] = entity;
                            }
                        }
                        else
                        {
                            // The audio above still plays when an existing guide is only
                            // reactivated.
                            m_storyGuideDict[guideId].gameObject.SetActive(true);
                        }
                    });
                }
                else //粒子特效
                {
                    switch (storyGuideInfo.guideType)
                    {
                        case 10:
                            #region 粒子特效
                            {
                                if (!m_storyGuideDict.ContainsKey(guideId))
                                {
                                    // The particle is placed under the PanelRoot child named by
                                    // targetRootName with render queue 3500.
                                    Transform rootTransform = m_ParentRoot.FindChild(storyGuideInfo.targetRootName);
                                    MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(storyGuideInfo.assetName, rootTransform, 3500, new Vector3(storyGuideInfo.localPostionX, storyGuideInfo.localPostionY, 0),
                                        (go) =>
                                        {
                                            if (storyGuideInfo.audioID > 0)
                                            {
                                                MiracleAudioManager.Instance.PlayAudio(storyGuideInfo.audioID);
                                            }
                                            // If the guide appeared meanwhile, the extra particle
                                            // is destroyed and the existing one reactivated.
                                            if (!m_storyGuideDict.ContainsKey(guideId))
                                            {
                                                m_storyGuideDict[guideId] = go.transform;
                                            }
                                            else
                                            {
                                                m_storyGuideDict[guideId].gameObject.SetActive(true);
                                                GameObject.Destroy(go);
                                            }
                                        });
                                }
                                else
                                {
                                    m_storyGuideDict[guideId].gameObject.SetActive(true);
                                }
                            }
                            #endregion
                            break;
                    }
                }
            }
        }
        else
        {
            m_storyGuideDict[guideId].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides a cached guide: type 1 goes through its Hide method, types 2 and 10 are deactivated;
    /// the guide is kept for reuse.
    /// </summary>
    public void HideStoryGuide(int guideId)
    {
        Component entity = null;
        if (m_storyGuideDict.TryGetValue(guideId, out entity))
        {
            StoryGuide storyGuideInfo = InfoMgr<StoryGuide>.Instance.GetInfo(guideId);
            // The StoryGuide row is read again to pick how to hide.
            switch (storyGuideInfo.guideType)
            {
                case 1:
                    MiracleStoryGuideType1 temp = entity as MiracleStoryGuideType1;
                    temp.Hide();
                    break;
                case 2:
                case 10:
                    m_storyGuideDict[guideId].gameObject.SetActive(false);
                    break;
            }

        }
    }


    /// <summary>
    /// Builds a type 1 guide: instantiates it under the target root, scales and positions it, sets
    /// its background sprite, and sets the description label with colour and placement.
    /// </summary>
    MiracleStoryGuideType1 ShowStoryGuideType1(UnityEngine.Object prefab, StoryGuide storyGuideInfo)
    {

        MiracleStoryGuideType1 entity = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleStoryGuideType1>(UnityEngine.Object.Instantiate(prefab) as GameObject);
        entity.transform.parent = m_ParentRoot.FindChild(storyGuideInfo.targetRootName);
        // Scale, position, background scale and label values are stored times 10000.
        entity.transform.localScale = new Vector3(storyGuideInfo.localScaleX / 10000f, storyGuideInfo.localScaleY / 10000f, 1);
        entity.InitComponent();
        entity.SetPostion(new Vector3(storyGuideInfo.localPostionX / 10000f, storyGuideInfo.localPostionY / 10000f, 0));
        entity.SetBgSprite(storyGuideInfo.bgName, new Vector3(storyGuideInfo.rotationX, 0, storyGuideInfo.rotationZ), new Vector3(storyGuideInfo.bgScaleX / 10000f, storyGuideInfo.bgScaleY / 10000f, 0));
        string temp = Singleton<MiracleLanguageManager>.Instance.GetText(storyGuideInfo.desStrID);
        string[] tempcolor = storyGuideInfo.effectColor.Split('|');
        // Unlike title colours, these '|' components are parsed as 0 to 1 values with no division
        // by 255.
        entity.SetLabel(temp, storyGuideInfo.overFlow, storyGuideInfo.alignment, storyGuideInfo.effectStyle, new Color(float.Parse(tempcolor[0]), float.Parse(tempcolor[1]), float.Parse(tempcolor[2])),
            new Vector3(storyGuideInfo.desScaleX / 10000f, storyGuideInfo.desScaleY / 10000f, 0), new Vector3(storyGuideInfo.desPostionX / 10000f, storyGuideInfo.desPostionY / 10000f, 0));
        return entity;
    }

    /// <summary>
    /// Builds a type 2 guide: a plain prefab instance under the target root with fixed-point scale
    /// and position and the stored rotation.
    /// </summary>
    Transform ShowStoryGuideType2(UnityEngine.Object prefab, StoryGuide storyGuideInfo)
    {

        GameObject entity = UnityEngine.Object.Instantiate(prefab) as GameObject;
        entity.transform.parent = m_ParentRoot.FindChild(storyGuideInfo.targetRootName);
        entity.transform.localScale = new Vector3(storyGuideInfo.localScaleX / 10000f, storyGuideInfo.localScaleY / 10000f, 1);
        entity.transform.localPosition = new Vector3(storyGuideInfo.localPostionX / 10000f, storyGuideInfo.localPostionY / 10000f, 0);
        entity.transform.localEulerAngles = new Vector3(storyGuideInfo.rotationX, 0, storyGuideInfo.rotationZ);
        return entity.transform;
    }

    //清理剧情指引
    public void ClearStoryGuide()
    {
        // Destroys every cached guide object and empties the cache.
        if (m_storyGuideDict.Count > 0)
        {
            foreach (var item in m_storyGuideDict)
            {
                if (item.Value != null && item.Value.gameObject != null)
                {
                    UnityEngine.Object.Destroy(item.Value.gameObject);
                }
            }
            m_storyGuideDict.Clear();
        }
    }

    /// <summary>
    /// Hide_Hidden deactivates the object; any other mode sends OnMoveOut to its scripts and moves
    /// it to y = outter, leaving it active.
    /// </summary>
    void HideGameObject(GameObject go, MiracleEnumType.HideType hide)
    {
        if (hide == MiracleEnumType.HideType.Hide_Hidden)
        {
            go.SetActive(false);
        }
        else
        {
            // SendMessage reaches every script on this object only; DontRequireReceiver means
            // panels without the handler are fine.
            go.SendMessage("OnMoveOut", SendMessageOptions.DontRequireReceiver);
            SetTransformLocalPosition(go.transform, outter);
        }
    }

    /// <summary>
    /// Hides a loaded, open panel by type and then releases its 3D preview model; panels that are
    /// already closed are left alone.
    /// </summary>
    public void HideGameObject(MiracleEnumType.UIType type, MiracleEnumType.HideType hide)
    {
        if (!UIIsActive(type))
        {
            return;
        }
        if (m_UIDic.ContainsKey(type))
        {
            HideGameObject(m_UIDic[type], hide);
        }
        // Runs after the hide, when UIIsActive is already false, which is what HideUI3dModel
        // checks for.
        HideUI3dModel(type);
    }

    /// <summary>
    /// Releases the 3D content of panels that show a model once they are no longer open: it
    /// destroys the body model of the warehouse, player info and preview panels, and stops fast
    /// enhance on the wing panel.
    /// </summary>
    void HideUI3dModel(MiracleEnumType.UIType type)
    {
        if (type == MiracleEnumType.UIType.UIWareHouse)
        {
            if (!UIIsActive(MiracleEnumType.UIType.UIWareHouse))
            {
                MiracleUIBackPack bagRoot = GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
                if (null != bagRoot)
                {
                    bagRoot.DestroyBodyModel();
                }
            }
        }
        else if (type == MiracleEnumType.UIType.UIPlayerInfo)
        {
            if (!UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
            {
                MiracleUIPlayerInfo infoRoot = GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (null != infoRoot && null != infoRoot.m_enhanceInfo)
                {
                    infoRoot.m_enhanceInfo.DestroyBodyModel();
                    infoRoot.m_enhanceInfo.CancelAutoEnhance();
                }
            }
        }
        else if (type == MiracleEnumType.UIType.UIPreview)
        {
            if (!UIIsActive(MiracleEnumType.UIType.UIPreview))
            {
                MiracleUIPreview previewRoot = GetUIRoot<MiracleUIPreview>(MiracleEnumType.UIType.UIPreview);
                if (null != previewRoot)
                {
                    previewRoot.DestroyBodyModel();
                }
            }
        }
        else if (type == MiracleEnumType.UIType.UINeuWing)
        {
            if (!UIIsActive(MiracleEnumType.UIType.UINeuWing))
            {
                MiracleUIWingControl wingRoot = GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);
                if (null != wingRoot)
                {
                    wingRoot.StopStartFastEnhance();
                }
            }
        }
    }

    /// <summary>
    /// 没有ui打开 没必要执行OnBack
    /// </summary>
    /// <param name="go"></param>
    public void ShowGameObject(GameObject go, bool excuteOnBack = true)
    {
        // While GameUI is open, this refuses to show any panel except UI_Chat and UIAlliance; that
        // is why PushType moves GameUI out first when a panel clashes with it.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.GameUI))
        {
            if (go != null && (go.name != "UI_Chat" && go.name != "UIAlliance"))
            {
                return;
            }
        }


        // A panel that is still active gets OnBack, which lets it refresh, unless the caller
        // passed false; an inactive one is activated instead.
        if (go.activeSelf && excuteOnBack != false)
        {
            go.SendMessage("OnBack", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            go.SetActive(true);
        }
        // Only y is reset to 0; the x offset and depth are kept.
        SetTransformLocalPosition(go.transform, 0);
    }

    /// <summary>
    /// Brings a loaded panel back by type, with OnBack, and rebuilds its 3D model; panels that are
    /// already open are skipped.
    /// </summary>
    public void ShowGameObject(MiracleEnumType.UIType type)
    {
        if (UIIsActive(type))
        {
            return;
        }
        if (m_UIDic.ContainsKey(type))
        {
            ShowGameObject(m_UIDic[type],true);
            ShowUI3dModel(type);
        }
    }
    /// <summary>
    /// Rebuilds the 3D model of the warehouse, player info and preview panels once they are open
    /// again.
    /// </summary>
    void ShowUI3dModel(MiracleEnumType.UIType type)
    {
        if (type == MiracleEnumType.UIType.UIWareHouse)
        {
            if (UIIsActive(MiracleEnumType.UIType.UIWareHouse))
            {
                MiracleUIBackPack bagRoot = GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
                if (null != bagRoot)
                {
                    bagRoot.ShowBodyItemInfo(Singleton<MiracleHero>.Instance.showOccupation);
                }
            }
        }
        else if (type == MiracleEnumType.UIType.UIPlayerInfo)
        {
            if (UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
            {
                MiracleUIPlayerInfo infoRoot = GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (null != infoRoot && null != infoRoot.m_enhanceInfo)
                {
                    infoRoot.m_enhanceInfo.ShowBodyItemInfo(Singleton<MiracleHero>.Instance.showOccupation);
                }
            }
        }
        else if (type == MiracleEnumType.UIType.UIPreview)
        {
            if (UIIsActive(MiracleEnumType.UIType.UIPreview))
            {
                MiracleUIPreview previewRoot = GetUIRoot<MiracleUIPreview>(MiracleEnumType.UIType.UIPreview);
                if (null != previewRoot)
                {
                    previewRoot.ShowNetRoleBodyItem();
                }
            }
        }
    }
    /// <summary>
    /// Moves only the y coordinate, and only when it differs.
    /// </summary>
    void SetTransformLocalPosition(Transform trans, int y)
    {
        if (null != trans)
        {
            Vector3 position = trans.localPosition;
            if (position.y != y)
            {
                trans.localPosition = new Vector3(position.x, y, position.z);
            }
        }
    }
    /// <summary>
    /// SurfaceInfo rows are keyed by the UIType's integer value.
    /// </summary>
    SurfaceInfo EnumType2SurfaceType(MiracleEnumType.UIType enumType)
    {
        SurfaceInfo info = InfoMgr<SurfaceInfo>.Instance.GetInfo((int)enumType);
        return info;
    }

    /// <summary>
    /// Prepares the screen for opening showType using the relation table. Types below 8 are
    /// skipped. GameUI clears the restore stack. Every open panel that is Mutex with showType is
    /// moved out and dropped from the stack. Every one that is Memory_Together is moved out and
    /// appended to the stack so PopType can bring it back. Other relations leave the panel open.
    /// </summary>
    void PushType(MiracleEnumType.UIType showType)
    {
        if((int)showType<8)
        return;
        // Opening GameUI starts a fresh stack, so nothing earlier is restored over it.
        if (showType == MiracleEnumType.UIType.GameUI)
        {
            ClearSurface();
        }
        // GameUI is only moved out, never put on the stack; PopType falls back to it when nothing
        // else is left.
        if (UIIsActive(MiracleEnumType.UIType.GameUI))
        {
            SurfaceRelative relationShip = GetRelativeShip(showType, MiracleEnumType.UIType.GameUI);
            if (relationShip == SurfaceRelative.Relative_Mutex)
            {
                HideGameObject(MiracleEnumType.UIType.GameUI, MiracleEnumType.HideType.Hide_MoveOut);
            }
        }
        foreach (var item in m_UIDic)
        {
            if (UIIsActive(item.Key) && item.Key != MiracleEnumType.UIType.GameUI)
            {
                SurfaceRelative relationShip = GetRelativeShip(showType, item.Key);
                if (relationShip == SurfaceRelative.Relative_Mutex)
                {
                    // Mutex panels are also trimmed from the stack, together with everything
                    // stored before them.
                    RemoveSurfaces(item.Key);
                    HideGameObject(item.Key, MiracleEnumType.HideType.Hide_MoveOut);
                }
                else if (relationShip == SurfaceRelative.Relative_Memory_Together)
                {
                    // Trimming then appending moves the panel to the top of the stack, so the most
                    // recently hidden one comes back first.
                    RemoveSurfaces(item.Key);
                    AddSurface(item.Key);
                    HideGameObject(item.Key, MiracleEnumType.HideType.Hide_MoveOut);
                }
            }
        }
    }
    /// <summary>
    /// Removes key and every entry before it. Example: [A, B, C] with key B leaves [C]; a key not
    /// in the list leaves it unchanged.
    /// </summary>
    void RemoveSurfaces(MiracleEnumType.UIType key)
    {
        int index = m_surfaces.IndexOf(key);
        if (index != -1)
        {
            m_surfaces.RemoveRange(0, index + 1);
        }
    }
    void RemoveSurface(MiracleEnumType.UIType key)
    {
        m_surfaces.Remove(key);
    }
    void AddSurface(MiracleEnumType.UIType key)
    {
        m_surfaces.Add(key);
    }
    public void ClearSurface()
    {
        if (null != m_surfaces)
        {
            m_surfaces.Clear();
        }
    }
    /// <summary>
    /// Called after a panel has been closed or hidden. Types below 8 are skipped, and an open item
    /// box is closed. If no panel other than GameUI is still open, the top of the restore stack is
    /// shown, together with the entry below it when the two are Survive_Together. If the stack is
    /// empty, GameUI is shown.
    /// </summary>
    void PopType(MiracleEnumType.UIType hideType, bool force)
    {
        if((int)hideType<8)
        return;

        // The item box does not outlive the panel it belonged to.
        if (UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            CloseItemBox();
        }
        int numActives = 0;

        foreach (var item in m_UIDic)
        {
            if (item.Key != MiracleEnumType.UIType.GameUI)
            {
                if (UIIsActive(item.Key))
                {
                    numActives++;
                }
            }
        }

        // Example: stack [A, B] with nothing open shows B, and also A when B and A are
        // Survive_Together; B stays on the stack until it is closed.
        if (numActives == 0 && m_surfaces.Count > 0)
        {
            MiracleEnumType.UIType prevUIType = MiracleEnumType.UIType.GameUI;
            if (m_surfaces.Count > 1)
            {
                // With a single entry, its partner for the relation check is GameUI.
                prevUIType = m_surfaces[m_surfaces.Count - 2];
            }
            SurfaceRelative relationShip = GetRelativeShip(m_surfaces[m_surfaces.Count - 1], prevUIType);
            ShowGameObject(m_surfaces[m_surfaces.Count - 1]);
            if (relationShip == SurfaceRelative.Relative_Survive_Together)
            {
                ShowGameObject(prevUIType);
            }

            numActives++;
        }
        // Still zero only when the stack was empty, so GameUI comes back.
        if (numActives == 0)
        {
            ShowGameObject(MiracleEnumType.UIType.GameUI);
        }
    }
    /// <summary>
    /// Looks up how type1 relates to type2: the SurfaceInfo row of type1 has one column per panel
    /// type, and the column named by type2 is returned as a SurfaceRelative.
    /// </summary>
    SurfaceRelative GetRelativeShip(MiracleEnumType.UIType type1, MiracleEnumType.UIType type2)
    {
        SurfaceInfo info1 = InfoMgr<SurfaceInfo>.Instance.GetInfo((int)type1);
        // A type without a row is treated as Mutex with everything.
        if (info1 == null)
        {
            return SurfaceRelative.Relative_Mutex;
        }
        int relative = 0;
        // A type2 without a case leaves relative at 0, which is then cast to SurfaceRelative.
        switch (type2)
        {
            case MiracleEnumType.UIType.UIAccountState:
                relative = info1.UIAccountState;
                break;
            case MiracleEnumType.UIType.UIChooseServer:
                relative = info1.UIAccountState;
                break;
            case MiracleEnumType.UIType.UIChooseCharactor:
                relative = info1.UIChooseCharactor;
                break;
            case MiracleEnumType.UIType.UICreateNewCharactor:
                relative = info1.UICreateNewCharactor;
                break;
            case MiracleEnumType.UIType.UISysAnnouncement:
                relative = info1.UISysAnnouncement;
                break;
            case MiracleEnumType.UIType.UI_DeleteRole:
                relative = info1.UIDeleteRole;
                break;
            case MiracleEnumType.UIType.UIUpdate:
                relative = info1.UIUpdate;
                break;
            case MiracleEnumType.UIType.GameUI:
                relative = info1.GameUI;
                break;
            case MiracleEnumType.UIType.UINeuWing:
                relative = info1.UINeuWing;
                break;
            case MiracleEnumType.UIType.UIPromptBox:
                relative = info1.UIPromptBox;
                break;
            case MiracleEnumType.UIType.UIDeathTips:
                relative = info1.UIDeathTips;
                break;
            case MiracleEnumType.UIType.UIMap:
                relative = info1.UIMap;
                break;
            case MiracleEnumType.UIType.UI_Chat:
                relative = info1.UI_Chat;
                break;
            case MiracleEnumType.UIType.UIItemInfo:
                relative = info1.UIItemInfo;
                break;
            case MiracleEnumType.UIType.UIAuctionHouse:
                relative = info1.UIAuctionHouse;
                break;
            case MiracleEnumType.UIType.UITeamWindow:
                relative = info1.UITeamWindow;
                break;
            case MiracleEnumType.UIType.UISociality:
                relative = info1.UISociality;
                break;
            case MiracleEnumType.UIType.UITreasureMall:
                relative = info1.UITreasureMall;
                break;
            case MiracleEnumType.UIType.UIAddNewFriend:
                relative = info1.UIAddNewFriend;
                break;
            case MiracleEnumType.UIType.EventAccount:
                relative = info1.EventAccount;
                break;
            case MiracleEnumType.UIType.UIPet:
                relative = info1.UIPet;
                break;
            case MiracleEnumType.UIType.UIWareHouse:
                relative = info1.UIWareHouse;
                break;
            case MiracleEnumType.UIType.UISetting:
                relative = info1.UISetting;
                break;
            case MiracleEnumType.UIType.UIDailyActivityReward:
                relative = info1.UIDailyActivityReward;
                break;
            case MiracleEnumType.UIType.UIWingInfo:
                relative = info1.UIWingInfo;
                break;
            case MiracleEnumType.UIType.UIWelfare:
                relative = info1.UIWelfare;
                break;
            case MiracleEnumType.UIType.UICurrencyFill:
                relative = info1.UICurrencyFill;
                break;
            case MiracleEnumType.UIType.UIEquipDetail:
                relative = info1.UIEquipDetail;
                break;
            case MiracleEnumType.UIType.UICurrencyExchange:
                relative = info1.UICurrencyExchange;
                break;
            case MiracleEnumType.UIType.UIAlliance:
                relative = info1.UIAlliance;
                break;
            case MiracleEnumType.UIType.UIPreview:
                relative = info1.UIPreview;
                break;
            case MiracleEnumType.UIType.UIArena:
                relative = info1.UIArena;
                break;
            case MiracleEnumType.UIType.UIReconnection:
                relative = info1.UIReconnection;
                break;
            case MiracleEnumType.UIType.UILeaderboard:
                relative = info1.UILeaderboard;
                break;
            case MiracleEnumType.UIType.ArenaAccount:
                relative = info1.ArenaAccount;
                break;
            case MiracleEnumType.UIType.UIEquipEnhanceStrength:
                relative = info1.UIEquipEnhanceStrength;
                break;
            case MiracleEnumType.UIType.UITrialWin:
                relative = info1.UITrialWin;
                break;
            case MiracleEnumType.UIType.UIPlayerInfo:
                relative = info1.UIPlayerInfo;
                break;
            case MiracleEnumType.UIType.UIAllienceMonsterInvInstance:
                relative = info1.UIAllienceMonsterInvInstance;
                break;
            case MiracleEnumType.UIType.UIAllianceInstanceResult:
                relative = info1.UIAllianceInstanceResult;
                break;
            case MiracleEnumType.UIType.UITeam02:
                relative = info1.UITeam02;
                break;
            case MiracleEnumType.UIType.UINPCDialogue:
                relative = info1.UINPCDialogue;
                break;
            case MiracleEnumType.UIType.UIOnlinePracticePanel:
                relative = info1.UIOnlinePracticePanel;
                break;
            case MiracleEnumType.UIType.UI_MessagePackage:
                relative = info1.UI_MessagePackage;
                break;
            case MiracleEnumType.UIType.UITransfer02:
                relative = info1.UITransfer02;
                break;
            case MiracleEnumType.UIType.UI_Match:
                relative = info1.UI_Match;
                break;
            case MiracleEnumType.UIType.ImprisonedIsland:
                relative = info1.ImprisonedIsland;
                break;
            case MiracleEnumType.UIType.UIVoiceInputTips:
                relative = info1.UIVoiceInputTips;
                break;
            case MiracleEnumType.UIType.UIPandoraPlace:
                relative = info1.UIPandoraPlace;
                break;
            case MiracleEnumType.UIType.UIPandoraReward:
                relative = info1.UIPandoraReward;
                break;
            case MiracleEnumType.UIType.UICheckpointStatistics:
                relative = info1.UICheckpointStatistics;
                break;
            case MiracleEnumType.UIType.UISubLineChange:
                relative = info1.UISubLineChange;
                break;
            case MiracleEnumType.UIType.UIDeathTipsInCopy:
                relative = info1.UIDeathTipsInCopy;
                break;
            case MiracleEnumType.UIType.UISingleInstance:
                relative = info1.UISingleInstance;
                break;
            case MiracleEnumType.UIType.UIClimbTowerInstance:
                relative = info1.UIClimbTowerInstance;
                break;
            case MiracleEnumType.UIType.UIKunDum:
                relative = info1.UIKunDum;
                break;
            case MiracleEnumType.UIType.UIKunDumSettlement:
                relative = info1.UIKunDumSettlement;
                break;
            case MiracleEnumType.UIType.UIAnabasis:
                relative = info1.UIAnabasis;
                break;
            case MiracleEnumType.UIType.UIStronger:
                relative = info1.UIStronger;
                break;
            case MiracleEnumType.UIType.UISynthesis:
                relative = info1.UISynthesis;
                break;
            case MiracleEnumType.UIType.UIReceptionTest:
                relative = info1.UIReceptionTest;
                break;
            case MiracleEnumType.UIType.UIAllianceReception:
                relative = info1.UIAllianceReception;
                break;
            case MiracleEnumType.UIType.UIAllianceSeekHelp:
                relative = info1.UIAllianceSeekHelp;
                break;
            case MiracleEnumType.UIType.UIQueue:
                relative = info1.UIQueue;
                break;
            case MiracleEnumType.UIType.UIAncientBattlefieldInfo:
                relative = info1.UIAncientBattlefieldInfo;
                break;
            case MiracleEnumType.UIType.UIMelee:
                relative = info1.UIMelee;
                break;
            case MiracleEnumType.UIType.UIMeleeAccount:
                relative = info1.UIMeleeAccount;
                break;
            case MiracleEnumType.UIType.UINextDayReward:
                relative = info1.UINextDayReward;
                break;
            case MiracleEnumType.UIType.UIWorldBoss:
                relative = info1.UIWorldBoss;
                break;
            case MiracleEnumType.UIType.UISingleInstanceAccount:
                relative = info1.UISingleInstanceAccount;
                break;
            case MiracleEnumType.UIType.UIDrawCard:
                relative = info1.UIDrawCard;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Build:
                relative = info1.UINewAlliance_Build;
                break;
            case MiracleEnumType.UIType.UINewAlliance_WeaponStore:
                relative = info1.UINewAlliance_WeaponStore;
                break;
            case MiracleEnumType.UIType.UINewAlliance_ArmorStore:
                relative = info1.UINewAlliance_ArmorStore;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Donate:
                relative = info1.UINewAlliance_Donate;
                break;
            case MiracleEnumType.UIType.UINewAlliance_BuildUpdate:
                relative = info1.UINewAlliance_BuildUpdate;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Caravan:
                relative = info1.UINewAlliance_Caravan;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Member:
                relative = info1.UINewAlliance_Member;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Mall:
                relative = info1.UINewAlliance_Mall;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Event:
                relative = info1.UINewAlliance_Event;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Info:
                relative = info1.UINewAlliance_Info;
                break;
            case MiracleEnumType.UIType.UI_VIP:
                relative = info1.UI_VIP;
                break;
            case MiracleEnumType.UIType.UIChaosCastle:
                relative = info1.UIChaosCastle;
                break;
            case MiracleEnumType.UIType.UIWelfare_NeuServer:
                relative = info1.UIWelfare_NeuServer;
                break;
            case MiracleEnumType.UIType.UIWelfare_Discount:
                relative = info1.UIWelfare_Discount;
                break;
            case MiracleEnumType.UIType.UIGemCompound:
                relative = info1.UIGemCompound;
                break;
            case MiracleEnumType.UIType.UICutsence:
                relative = info1.UICutsence;
                break;
            case MiracleEnumType.UIType.UIOfflineReward:
                relative = info1.UIOfflineReward;
                break;
            case MiracleEnumType.UIType.UICompensation:
                relative = info1.UICompensation;
                break;
            case MiracleEnumType.UIType.UIVendue:
                relative = info1.UIVendue;
                break;
            case MiracleEnumType.UIType.UITeamEnterCheck:
                relative = info1.UITeamEnterCheck;
                break;
            case MiracleEnumType.UIType.UINewAlliance_Science:
                relative = info1.UINewAlliance_Science;
                break;
            case MiracleEnumType.UIType.UIBossBattleRank:
                relative = info1.UIBossBattleRank;
                break;
            case MiracleEnumType.UIType.UITeamResult:
                relative = info1.UITeamResult;
                break;
            case MiracleEnumType.UIType.UINeuInteraction:
                relative = info1.UINeuInteraction;
                break;
            case MiracleEnumType.UIType.UILotto:
                relative = info1.UILotto;
                break;
            case MiracleEnumType.UIType.UIFirstCharge:
                relative = info1.UIFirstCharge;
                break;
            case MiracleEnumType.UIType.UIDragonBattleRank:
                relative = info1.UIDragonBattleRank;
                break;
            case MiracleEnumType.UIType.UITaskMian:
                relative = info1.UITaskMian;
                break;
            case MiracleEnumType.UIType.UIHallow:
                relative = info1.UIHallow;
                break;
            case MiracleEnumType.UIType.UI_MonsterAltas:
                relative = info1.UI_MonsterAltas;
                break;
            case MiracleEnumType.UIType.UITimeLimitGift:
                relative = info1.UITimeLimitGift;
                break;
            case MiracleEnumType.UIType.UIAchievement:
                relative = info1.UIAchievement;
                break;
            case MiracleEnumType.UIType.UIAllianceTerritoryResult:
                relative = info1.UIAllianceTerritoryResult;
                break;
            case MiracleEnumType.UIType.UIAllianceTerritoryMap:
                relative = info1.UIAllianceTerritoryMap;
                break;
            case MiracleEnumType.UIType.UIHeadPortrait:
                relative = info1.UIHeadPortrait;
                break;
            case MiracleEnumType.UIType.UILuckyRound:
                relative = info1.UILuckyRound;
                break;
            case MiracleEnumType.UIType.UIPreference:
                relative = info1.UIPreference;
                break;
            case MiracleEnumType.UIType.UIKalimaTemple:
                relative = info1.UIKalimaTemple;
                break;
            case MiracleEnumType.UIType.UIMagicBook:
                relative = info1.UIMagicBook;
                break;
            case MiracleEnumType.UIType.UIHorseSkin:
                relative = info1.UIHorseSkin;
                break;
            case MiracleEnumType.UIType.UIHighLadder:
                relative = info1.UIHighLadder;
                break;
            case MiracleEnumType.UIType.UIEquipCollection:
                relative = info1.UIEquipCollection;
                break;
            case MiracleEnumType.UIType.UILolandCityMap:
                relative = info1.UILolandCityMap;
                break;
            case MiracleEnumType.UIType.UINewAlliance_RuneStore:
                relative = info1.UINewAlliance_RuneStore;
                break;
            case MiracleEnumType.UIType.UIExpPool:
                relative = info1.UIExpPool;
                break;
            case MiracleEnumType.UIType.UIExpBall:
                relative = info1.UIExpBall;
                break;
            case MiracleEnumType.UIType.UITalentTree:
                relative = info1.UITalentTree;
                break;
            case MiracleEnumType.UIType.UITransformer:
                relative = info1.UITransformer;
                break;
            case MiracleEnumType.UIType.UIFashion:
                relative = info1.UIFashion;
                break;
            case MiracleEnumType.UIType.UIBattleConfigure:
                relative = info1.UIFightConfig;
                break;
        }
        // The cast assumes the table holds valid SurfaceRelative values.
        return (SurfaceRelative)relative;
    }
}
