using UnityEngine;
using System.Collections.Generic;
using WellFired;
using PathologicalGames;
using ClientServer;
using Proto;
using Net;

/// <summary>
/// Cutscene panel. It loads the camera rig, then the actors, then the uSequencer timeline, and
/// plays it. On finish or skip it restores the cameras and HUD and notifies the server.
/// </summary>
public class MiracleUICutsence : MonoBehaviour {

    public static MiracleUICutsence Instance;

    private GameObject skips;
    private GameObject AphaBG;

    private CutSenceInfo cutsenceInfo = null;
    private bool hasCreateOK;

    private List<CutSenceMonsterInfo> cutSenceMonsterInfo = new List<CutSenceMonsterInfo>();
    private List<GameObject> objlist = new List<GameObject>();
    private int m_storyGuideEndCutSceneId = -1;//剧情引导结束剧情

    public bool HasCreateOK
    {
        get
        {
            return hasCreateOK;
        }
        private set
        {
            if (hasCreateOK != value)
            {
                hasCreateOK = value;
            }
        }
    }

    /// <summary>
    /// When true, ending the cutscene sends an instance-quit request instead of map-loaded, and the
    /// flag is reset.
    /// </summary>
    public bool IsEndInstance;

    void Awake()
    {
        // The first panel keeps the static; later ones do not replace it.
        if (Instance == null)
        {
            Instance = this;
        }
        skips = transform.Find("skips").gameObject;
        AphaBG = transform.Find("AphaBG").gameObject;

        AphaBG.SetActive(true);
        skips.SetActive(false);
        UIEventListener.Get(skips).onClick = SkipsClick;
        loadingCamera = MiracleGameManager.Instance.Loading.m_camera.GetComponent<Camera>();
    }

    private void CloseCutsence()  
    {
        this.gameObject.SetActive(false);
        MiracleGameManager.Instance.mainCamera.gameObject.GetComponent<AudioListener>().enabled = true;
        if (!MiracleGameManager.Instance.mainCamera.enabled)
            MiracleGameManager.Instance.mainCamera.enabled = true;
        if (!MiracleGameManager.Instance.topCamera.enabled)
            MiracleGameManager.Instance.topCamera.enabled = true;
        HUDRoot.Instance.gameObject.SetActive(true);
    }

    /// <summary>
    /// isStopInstanse makes the end of this cutscene quit the instance. For an unknown id only
    /// m_curCutSceneId changes.
    /// </summary>
    public void CreateCutsence(int id,bool isStopInstanse = false)
    {
        m_curCutSceneId = id;
        CutSenceInfo info = InfoMgr<CutSenceInfo>.Instance.GetInfo(id);
        if (info == null)
            return;

        isQuitInstance = isStopInstanse;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }

        // The game cameras stay off until CloseCutsence or SkipsClick turns them back on.
        if (MiracleGameManager.Instance.mainCamera.enabled)
            MiracleGameManager.Instance.mainCamera.enabled = false;

        if (MiracleGameManager.Instance.topCamera.enabled)
            MiracleGameManager.Instance.topCamera.enabled = false;

        cutsenceInfo = info;
        cutSenceMonsterInfo.Clear();
        foreach (var item in InfoMgr<CutSenceMonsterInfo>.Instance.InfoDic.Values)
        {
            if (item.cutsenceID == id)
            {
                cutSenceMonsterInfo.Add(item);
            }
        }

        MiracleGlobal.Instance.Clear(true);
        if (FPSQualityController.Instance != null)
        {
            FPSQualityController.Instance.PauseFPSQulityControll();
        }

        try
        {
            // Load chain: rig, then every actor, then the timeline. The actor at the last index
            // triggers CreatePrefeb. With no actor rows for this id, the rig callback triggers it.
            MiracleResourceManager.Instance.LoadAssetBundle(cutsenceInfo.cameraPath, MiracleEnumType.TargetType.ROLE, typeof(GameObject), (asset) =>
            {
                sence = GameObject.Instantiate(asset) as GameObject;
                sence.name = cutsenceInfo.cameraPath.Replace("prefab/", "");
                GameObject.DontDestroyOnLoad(sence);
                objlist.Add(sence);

                for (int i = 0; i < cutSenceMonsterInfo.Count; i++)
                {
                    bool isLast = i == cutSenceMonsterInfo.Count - 1;
                    CreateMonsterOrNpc(cutSenceMonsterInfo[i].model, CreatePrefeb, isLast, cutSenceMonsterInfo[i].type, cutSenceMonsterInfo[i].anim, Parse(cutSenceMonsterInfo[i].pos), cutSenceMonsterInfo[i].name, Parse(cutSenceMonsterInfo[i].rotation));
                }
                if (cutSenceMonsterInfo.Count == 0)
                {
                    CreatePrefeb();
                }
            });
        }
        catch (System.Exception exc)
        {
            // HasCreateOK is set even on failure, and the panel is hidden.
            HasCreateOK = true;
            CloseCutsence();
            Debug.LogError(exc.Message);
        }
    }

    void CreatePrefeb()
    {
        try
        {
            MiracleResourceManager.Instance.LoadAssetBundle(cutsenceInfo.cutsencePath, MiracleEnumType.TargetType.ROLE, typeof(GameObject), (asset) =>
            {
                cutsenceobj = asset;
                // The timeline is instantiated in the next Update via isPlay, not inside this
                // callback.
                isPlay = true;
            });
        }
        catch (System.Exception exc)
        {
            HasCreateOK = true;
            CloseCutsence();
            Debug.LogError(exc.Message);
        }
    }

    void Instantiates()
    {
        GameObject go = GameObject.Instantiate(cutsenceobj) as GameObject;
        GameObject.DontDestroyOnLoad(go);
        // Parenting under the rig, plus the objlist entry, ties the timeline's lifetime to the rig
        // teardown.
        go.transform.parent = sence.transform;
        go.SetActive(true);
        HUDRoot.Instance.gameObject.SetActive(false);
        // Fades the backdrop to almost fully transparent over 1.5 seconds.
        TweenAlpha.Begin(AphaBG, 1.5f, 0.001f);
        cutsence = go.GetComponentInChildren<USSequencer>();
        if (cutsence != null)
        {
            // Rewinds the timeline before playing so each showing starts from the beginning.
            cutsence.Start_Reset();
            cutsence.Play();
        }

        skips.SetActive(true);
        // Arms the completion check in Update.
        hascreate = true;
        MiracleUIManager.Instance.m_uicamera.enabled = true;
        objlist.Add(go);
        HasCreateOK = true;
    }

    void OnEnable()
    {
        // Every showing starts as not created until Instantiates or a failure path sets the flag.
        HasCreateOK = false;
    }

    void OnBack()
    {
        HasCreateOK = false;
    }

    void OnDisable()
    {
        // Hiding the panel destroys every loaded rig, actor and timeline.
        OnMoveOut();
    }

    void OnMoveOut()
    {
        for (int i = 0; i < objlist.Count; i++)
        {
            GameObject.DestroyObject(objlist[i]);
        }
        isPlay = false;
    }

    /// <summary>
    /// Also the natural end path: Update calls it with null once the timeline completes.
    /// </summary>
    public void SkipsClick(GameObject go)
    {
        isEnd = true;
        MiracleGlobal.Instance.IsCutSence = false;
        if (loadingCamera != null)
            loadingCamera.enabled = true;
        MiracleGameManager.Instance.mainCamera.gameObject.GetComponent<AudioListener>().enabled = true;
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICutsence);

        for (int i = 0; i < objlist.Count; i++)
        {
            GameObject.DestroyObject(objlist[i]);
        }
        isPlay = false;
        cutsence = null;
        sence = null;

        if (m_storyGuideEndCutSceneId == -1)
        {
            // The id is read from ConstData once and cached; int.Parse throws if the value is not
            // numeric.
            m_storyGuideEndCutSceneId = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(329).constdata);
        }

        // For that id, the game cameras and HUD are left as they are.
        if (m_curCutSceneId != m_storyGuideEndCutSceneId)
        {
            if (!MiracleGameManager.Instance.mainCamera.enabled)
                MiracleGameManager.Instance.mainCamera.enabled = true;
            if (!MiracleGameManager.Instance.topCamera.enabled)
                MiracleGameManager.Instance.topCamera.enabled = true;
            HUDRoot.Instance.gameObject.SetActive(true);
        }
        MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);
        TweenAlpha.Begin(AphaBG, 0f, 1f);
        // The quit path returns early, skipping map-loaded, auto-hang, the event publish and the
        // FPS resume.
        if (IsEndInstance || isQuitInstance)
        {
            IsEndInstance = false;

            CmdInstanceQuitReq dc = new CmdInstanceQuitReq();
            byte[] sendData = Message<QuitInstanceMessage>.Instance.GetData(dc);
            NetClient.Instance.SendData(sendData, true);

            return;
        }
        CmdMapLoadOkReq mapNc = new CmdMapLoadOkReq();
        mapNc.firstLoad = false;

        byte[] mapData = Message<MapLoadedMessage>.Instance.GetData(mapNc);
        NetClient.Instance.SendData(mapData, true);

        MiracleGameManager.Instance.GameUI.m_UIFunction.m_exitInstance.AutoHang(cutsenceInfo.mapID);

        MiracleEventCenter.Instance.Publish<MiracleInstanceOutIn>(null, new MiracleInstanceOutIn(false));
        if (m_curCutSceneId == 16)
        {
            ClientServer.MiracleClientServer.Instance.OnGuideStoryOver();
        }

        if (FPSQualityController.Instance != null)
        {
            FPSQualityController.Instance.ResumeFPSQulityControll();
        }
    }

    void Update()
    {
        if (!isPause && isLoadingScene)
        {
            if (cutsence != null)
            {
                if (cutsence.IsPlaying)
                {
                    cutsence.Pause();
                    isPause = true;
                }
            }
        }

        if (isPause && !isLoadingScene)
        {
            if (!cutsence.IsPlaying && !cutsence.IsComplete)
            {
                cutsence.Play();
                isPause = false;
            }
        }

        // Completion runs the same teardown as a skip, exactly once per creation.
        if (hascreate && cutsence != null && cutsence.IsComplete)
        {
            hascreate = false;
            SkipsClick(null);
        }

        if (isPlay)
        {
            isPlay = false;
            Instantiates();
        }
    }

    private GameObject sence;
    private Object cutsenceobj;
    private USSequencer cutsence;
    private bool isPlay;
    private bool hascreate;
    private bool isEnd;

    private bool isPause;
    private bool isLoadingScene;
    private Camera loadingCamera;
    private int m_curCutSceneId;
    private bool isQuitInstance;

    void OnLevelWasLoaded()
    {
        isLoadingScene = Application.loadedLevel == 2;
    }

    void CreateMonsterOrNpc(string path, System.Action action, bool isLast, int type, string animpath, Vector3 pos, string name, Vector3 rotation)
    {
        MiracleEnumType.TargetType targetType = MiracleEnumType.TargetType.MONSTER;

        // Type 2 loads as an NPC, type 3 as a cutscene effect, and anything else as a monster.
        if (type == 2)
        {
            targetType = MiracleEnumType.TargetType.NPC;
        }
        else if (type == 3)
        {
            targetType = MiracleEnumType.TargetType.CutSenceFx;
        }

        try
        {
            MiracleResourceManager.Instance.LoadAssetBundle(path, targetType, typeof(GameObject), (asset) =>
            {
                // The callback can arrive after the panel is destroyed; Unity's overloaded
                // equality makes this check false then.
                if (this != null)
                {
                    GameObject obj = asset as GameObject;
                    GameObject go = GameObject.Instantiate(obj) as GameObject;
                    go.name = name;//加上这行代码默认克隆出来的prefab的名字
                    GameObject.DontDestroyOnLoad(go);
                    objlist.Add(go);

                    // With a controller, position and rotation are applied only after it loads,
                    // and the object must contain an Animator.
                    if (!string.IsNullOrEmpty(animpath))
                    {
                        MiracleResourceManager.Instance.LoadAssetBundle(animpath, MiracleEnumType.TargetType.PROFESSION, typeof(RuntimeAnimatorController), (asset1) =>
                        {
                            Animator anim = go.GetComponentInChildren<Animator>();
                            anim.runtimeAnimatorController = asset1 as RuntimeAnimatorController;
                            go.transform.position = pos;
                            go.transform.localEulerAngles = rotation;
                        });
                    }
                    else
                    {
                        go.transform.position = pos;
                        go.transform.localEulerAngles = rotation;
                    }

                    if (isLast)
                    {

                        action();
                    }
                }
            });
        }
        catch (System.Exception exc)
        {
            HasCreateOK = true;
            CloseCutsence();
            Debug.LogError(exc.Message);
        }


    }

    /// <summary>
    /// Expects "x,y,z". Fewer than three parts throws IndexOutOfRange, and non-numbers throw
    /// FormatException.
    /// </summary>
    Vector3 Parse(string str)
    {
        string[] points = str.Split(',');
        return new Vector3(float.Parse(points[0]), float.Parse(points[1]), float.Parse(points[2]));
    }
}
