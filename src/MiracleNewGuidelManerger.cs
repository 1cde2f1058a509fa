/*
 * Runs the step-by-step tutorial overlay. Guide events pass through IsStartNewGuide, which picks
 * matching records from InfoMgr<NewGuideInfo> and either starts one through InitGuideStep or
 * queues it in mNewGuideInfoLists. InitGuideStep shows the mask and then either the icon card
 * (SetIcon) or the arrow, tips and a clickable clone of the target inside CopyVessel (InitStep,
 * then CopyHighLightObj). Clicking the clone, the mask or the card ends the step through StopStep.
 * StopStep chains to nextStepID, pulls the next queued step, or hides the overlay. Stop resets at
 * once, and Update pulls queued steps while idle and switches the guide camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleNewGuidelManerger : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to run Awake is stored here; later instances leave it unchanged.
    /// </summary>
    public static MiracleNewGuidelManerger Instance;
    /// <summary>
    /// The target's own onClick handler, captured while the clone is built; CopyObjClick calls it
    /// once and then clears it.
    /// </summary>
    private UIEventListener.VoidDelegate callback;
    /// <summary>
    /// Filled in Awake in a fixed order: index 0 is the effect under the skill name label and index
    /// 1 is the effect under the function name label. StopAnim and TaskorSkillAnimmove read it by
    /// those indexes.
    /// </summary>
    private List<GameObject> FuncShowParObjList = new List<GameObject>();
    private List<Mesh> meshGroup = new List<Mesh>();
    /// <summary>
    /// Parent of the cloned target. Update treats a non-zero child count as a step on screen, and
    /// CopyVessel is only active while the guide camera object is active.
    /// </summary>
    GameObject CopyVessel;
    /// <summary>
    /// The step being shown. It is null between steps, and most methods check it before reading
    /// fields.
    /// </summary>
    public NewGuideInfo currentGuideInfo;
    /// <summary>
    /// Steps that matched while another step was running. They are taken from index 0 first, and a
    /// step is added only once.
    /// </summary>
    public List<NewGuideInfo> mNewGuideInfoLists = new List<NewGuideInfo>();
    public GameObject mask;
    private GameObject arrows;
    private GameObject tips;
    private GameObject tips_1;
    private UILabel tipsLabel;
    private UILabel tipsLabel_1;
    private GameObject iconCard;
    private UISprite SkillIcon;
    private UILabel m_LabelSkillName;
    private UILabel m_LabelSkillDesc;
    private GameObject m_SkillTips;
    private GameObject m_FunctionTips;
    private GameObject m_PowerSaving;
    private GameObject m_TipsObj;
    private UISprite m_Func_2;
    private UILabel m_Func_2_Name;
    private UILabel m_Func_2_Desc;
    private UILabel m_Skip;
    private UIPanel m_gameUIPanel;

    /// <summary>
    /// Fetched on first use from the UI manager. Update reads alpha 0 as the game UI being hidden
    /// and turns the guide camera off then.
    /// </summary>
    public UIPanel GameUIPanel
    {
        get { if (m_gameUIPanel == null) m_gameUIPanel = MiracleUIManager.Instance.GetUIRoot<UIPanel>(MiracleEnumType.UIType.GameUI); return m_gameUIPanel; }
    }

    private Animator tweenObj_Fun;
    private Animator tweenObj_Skill;
    private List<Transform> translists = new List<Transform>();
    private Transform m_brightLight;
    public GameObject mcamera;
    public Camera m_camera;
    /// <summary>
    /// When false, Update leaves the guide camera's active state alone.
    /// </summary>
    public bool cameraact = true;
    private Material taskTipMat;
    /// <summary>
    /// Start sets this to 1280, and height to 720. Together they give the reference aspect ratio
    /// used to scale configured Y positions to the current screen.
    /// </summary>
    public int width;
    public int height;
    /// <summary>
    /// Copied from the `first` flag of the event that started the current chain. When the chain
    /// fully ends, StopStep clears it and shows the welfare panel once.
    /// </summary>
    private bool isfirst;
    /// <summary>
    /// True while the loaded level index is 2. It blocks pulling steps from the queue and keeps the
    /// guide camera off for targets.
    /// </summary>
    private bool isLoadingScene;
    private Vector3 temp = new Vector3();
    /// <summary>
    /// Reset to true by SetIcon and cleared by StopAnim, so the card's fly-out runs only once per
    /// card.
    /// </summary>
    private bool isstop = true;
    private UIPanel taskPanel;

    private UIPanel TaskPanel
    {
        get { if (taskPanel == null)taskPanel = MiracleTaskManager.Instance.gameObject.GetComponent<UIPanel>(); return taskPanel; }
    }

    /// <summary>
    /// Index of the "Guild" layer, cached in Awake. The overlay, its clones and their effects are
    /// all moved onto this layer.
    /// </summary>
    private int newGuidLayer;
    /// <summary>
    /// True while a masked step is running; InitGuideStep sets it only when the mask is shown.
    /// While it is true, newly matched steps are queued instead of started.
    /// </summary>
    public bool isInNewGuide;

    /// <summary>
    /// Set to true by InitGuideStep and to false by the full reset paths. It is cleared early for
    /// steps with showMask 0 and type None.
    /// </summary>
    public bool StopTask; //命令任务系统是否服从新手指导调配

    private UIPanel npcPanel;
    private MiracleNpcDialogueManager npcmanerge;

    private UIPanel NpcPanel
    {
        get
        {
            if (npcPanel == null)
                npcPanel = MiracleUIManager.Instance.GetUIRoot<UIPanel>(MiracleEnumType.UIType.UINPCDialogue);
            return npcPanel;
        }
    }

    private MiracleNpcDialogueManager Npcmanerge
    {
        get
        {
            if (npcmanerge == null)
                npcmanerge = MiracleUIManager.Instance.GetUIRoot<MiracleNpcDialogueManager>(MiracleEnumType.UIType.UINPCDialogue);
            return npcmanerge;
        }
    }

    /// <summary>
    /// Set when the NPC dialogue UI was open as a guide event arrived. A task-path step that ends
    /// while it is set resumes the normal task once and then clears it.
    /// </summary>
    private bool isInNromalTask;
    /// <summary>
    /// Result of UseItemDeal. When it is false, InitGuideStep drops the step through Stop.
    /// </summary>
    private bool hasuseitem;

    /// <summary>
    /// Every lookup below uses a fixed hierarchy path. Find returns null for a missing child, and
    /// the next member access then throws, so renaming a prefab child breaks startup.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
            Instance = this;

        mcamera = this.transform.Find("Camera").gameObject;
        m_camera = mcamera.GetComponent<Camera>();

        CopyVessel = this.transform.Find("CopyVessel").gameObject;
        mask = this.transform.Find("Mask").gameObject;
        arrows = this.transform.Find("Arrows").gameObject;
        m_TipsObj = this.transform.Find("Tips").gameObject;
        // The Tips root stays on. Visibility is controlled only through the two label objects and
        // their frames.
        m_TipsObj.SetActive(true);
        tips = this.transform.Find("Tips/Label/Tips").gameObject;
        tips_1 = this.transform.Find("Tips/Label2/Bubble").gameObject;
        tipsLabel = transform.transform.Find("Tips/Label").GetComponent<UILabel>();
        tipsLabel_1 = transform.transform.Find("Tips/Label2").GetComponent<UILabel>();
        tipsLabel.gameObject.SetActive(false);
        tipsLabel_1.gameObject.SetActive(false);
        iconCard = this.transform.Find("IconCard").gameObject;
        SkillIcon = iconCard.transform.Find("Skill").GetComponent<UISprite>();
        m_LabelSkillName = SkillIcon.transform.Find("Label_SkillName").GetComponent<UILabel>();
        m_LabelSkillDesc = SkillIcon.transform.Find("Label_Desc").GetComponent<UILabel>();
        m_SkillTips = SkillIcon.transform.Find("Label_Tips").gameObject;
        m_FunctionTips = iconCard.transform.Find("Function").gameObject;
        m_PowerSaving = this.transform.Find("UIPowerSaving").gameObject;
        m_Func_2 = m_FunctionTips.transform.Find("UI_BottomWindowFunction").GetComponent<UISprite>();
        m_Func_2_Name = m_Func_2.transform.Find("Label_Tips").GetComponent<UILabel>();
        m_Func_2_Desc = m_Func_2.transform.Find("Label_Desc").GetComponent<UILabel>();
        tweenObj_Fun = m_Func_2.transform.Find("Label_Tips/Sprite/Cycle").GetComponent<Animator>();
        tweenObj_Skill = SkillIcon.transform.Find("Label_SkillName/Sprite/Cycle").GetComponent<Animator>();
        m_FunctionTips.SetActive(false);
        SkillIcon.gameObject.SetActive(false);
        iconCard.gameObject.SetActive(false);
        tips.SetActive(false);
        arrows.SetActive(false);
        mask.SetActive(false);
        newGuidLayer = LayerMask.NameToLayer("Guild");
        m_Skip = this.transform.Find("skip").GetComponent<UILabel>();
        m_Skip.gameObject.SetActive(false);
        // The arrow panel draws from queue 3200 upward. That is below the 3500 used for the card
        // effects and the 4000 used for the pointer particle.
        arrows.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        arrows.GetComponent<UIPanel>().startingRenderQueue = 3200;

        m_brightLight = transform.Find("brightmask");
        m_brightLight.gameObject.SetActive(false);
        // Both card title labels get the same effect. The loop below puts each effect and its
        // direct children at queue 3500 on the guide layer and hides them until
        // TaskorSkillAnimmove shows them.
        Singleton<ToolHelper>.Instance.AddUIEffect(70, m_LabelSkillName.transform.Find("Sprite/Fx_UI_xingongneng1").transform, 3500, null);
        Singleton<ToolHelper>.Instance.AddUIEffect(70, m_Func_2_Name.transform.Find("Sprite/Fx_UI_xingongneng1").transform, 3500, null);
        FuncShowParObjList.Add(m_LabelSkillName.transform.Find("Sprite/Fx_UI_xingongneng1").gameObject);
        FuncShowParObjList.Add(m_Func_2_Name.transform.Find("Sprite/Fx_UI_xingongneng1").gameObject);
        for (int i = 0; i < FuncShowParObjList.Count; i++)
        {
            SetRenderQueue m_renderQueue = FuncShowParObjList[i].GetComponent<SetRenderQueue>();
            if (m_renderQueue == null)
            {
                m_renderQueue = FuncShowParObjList[i].AddComponent<SetRenderQueue>();
            }
            m_renderQueue.SetQueue(3500);
            FuncShowParObjList[i].layer = newGuidLayer;
            // Only direct children are changed here; deeper descendants keep their own layer and
            // queue.
            for (int j = 0; j < FuncShowParObjList[i].transform.childCount; j++)
            {
                FuncShowParObjList[i].transform.GetChild(j).gameObject.layer = newGuidLayer;
                MeshRenderer m_mesh = FuncShowParObjList[i].transform.GetChild(j).GetComponent<MeshRenderer>();
                ParticleSystem m_particle = FuncShowParObjList[i].transform.GetChild(j).GetComponent<ParticleSystem>();
                if (m_mesh != null)
                {
                    // Reading renderer.material gives this renderer its own material instance, so
                    // the queue change stays local to this effect.
                    m_mesh.material.renderQueue = 3500;                    
                }
                if (m_particle != null && m_particle.renderer.material != null)
                    m_particle.renderer.material.renderQueue = 3500;
            }
            FuncShowParObjList[i].SetActive(false);
        }
        translists.Add(m_FunctionTips.transform);
        translists.Add(SkillIcon.transform);
        translists.Add(iconCard.transform);
        translists.Add(tips.transform);
        translists.Add(arrows.transform);
        // The guide camera starts off; InitGuideStep and the Update rules turn it on.
        mcamera.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        // The card dismisses through ClickAnim, the mask through ClickStop, and the skip label
        // through SkipClick.
        UIEventListener.Get(iconCard).onClick = ClickAnim;
        UIEventListener.Get(mask).onClick = ClickStop;
        UIEventListener.Get(m_Skip.gameObject).onClick = SkipClick;
        width = 1280;
        height = 720;
        // Level index 2 is treated as a loading scene; OnLevelWasLoaded recomputes this value
        // after each load.
        isLoadingScene = Application.loadedLevel == 2;
    }


    void OnEnable()
    {
        // Registration is paired with OnDisable, so a disabled overlay receives no guide events.
        MiracleEventCenter.Instance.Register<MiracleNewGuideEvt>(IsStartNewGuide);
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleNewGuideEvt>(IsStartNewGuide);
    }

    void SaveSend()
    {
        // Only steps whose record has isSave equal to 1 are reported, with the step ID sent as the
        // guide ID.
        if (currentGuideInfo != null && currentGuideInfo.isSave == 1)
        {
            CmdNewGuideFinishGuideReq req = new CmdNewGuideFinishGuideReq();
            req.guideId = (uint)currentGuideInfo.stepID;

            byte[] _data = Message<NewGuideMessage>.Instance.GetData(req);
            Net.NetClient.Instance.SendData(_data, true);
        }
    }

    /// <summary>
    /// Reports the whole guide as finished. The request carries no step ID.
    /// </summary>
    public void Send()
    {
        CmdNewGuideFinishedGuideReq req = new CmdNewGuideFinishedGuideReq();

        byte[] _data = Message<NewGuideSaveMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(_data, true);
    }

    /// <summary>
    /// A mask click ends the step only when the step has no clickBtn. Steps with a target must be
    /// finished by clicking the clone.
    /// </summary>
    void ClickStop(GameObject go)
    {
        if (currentGuideInfo == null || !string.IsNullOrEmpty(currentGuideInfo.clickBtn))
            return;
        StopStep();
    }

    /// <summary>
    /// The clickBtn path is resolved from this object's parent. It returns null only when there is
    /// no step or clickBtn is null; a path that does not resolve throws instead.
    /// </summary>
    public GameObject GetClickBtn()
    {
        if (currentGuideInfo == null || currentGuideInfo.clickBtn == null)
            return null;
        return transform.parent.Find(currentGuideInfo.clickBtn).gameObject;
    }

    /// <summary>
    /// Events that arrive before the hero data is initialised are ignored.
    /// </summary>
    void IsStartNewGuide(object o, MiracleNewGuideEvt evt)
    {
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.dataInit)
            return;
        // foreach over a Transform visits only its direct children, so this moves the object and
        // one level below it. Update later applies the layer recursively.
        if (gameObject.layer != LayerMask.NameToLayer("Guild"))
        {
            gameObject.layer = LayerMask.NameToLayer("Guild");
            Transform childTransforms = GetComponentInChildren<Transform>();
            foreach (Transform trans in childTransforms)
                trans.gameObject.layer = LayerMask.NameToLayer("Guild");
        }
        // Remembered so that StopStep or Stop can resume the normal task once the step ends.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINPCDialogue))
            isInNromalTask = true;
        IsStartNewGuide(evt.conditionType, evt.Condition, evt.obj, evt.isParticle, evt.first, evt.isAimEnd);
    }

    /// <summary>
    /// Decides whether a step can run. Any step defaults to true. The use-item button step
    /// triggered by Perform or CompleteAimGuide is true only when the backpack holds one of that
    /// task's reward items for the hero's occupation.
    /// </summary>
    void UseItemDeal(NewGuideInfo info)
    {
        hasuseitem = false;
        if (info == null) return;
        if (info.clickBtn == "GameUI/UI_UseItemTips/UI_Btn")
        {
            if (info.conditionType == NewGuideConditionType.Perform || info.conditionType == NewGuideConditionType.CompleteAimGuide)
            {
                MiracleGameManager.Instance.GameUI.m_EquipWearTips.ClearData(false);
                TaskInfo taskinfo = InfoMgr<TaskInfo>.Instance.GetInfo(info.condition);
                List<ItemInfo> shows = new List<ItemInfo>();
                // Occupations 1 to 3, 4 to 6 and 7 to 9 read the swordman, archer and wizard award
                // arrays. Any other occupation adds nothing from the task.
                switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                {
                    case 1:
                    case 2:
                    case 3:
                        for (int i = 0; i < taskinfo.swordmanAward.Length; i++)
                        {
                            shows.Add(InfoMgr<ItemInfo>.Instance.GetInfo(taskinfo.swordmanAward[i]));
                        }
                        break;
                    case 4:
                    case 5:
                    case 6:
                        for (int i = 0; i < taskinfo.archerAward.Length; i++)
                        {
                            shows.Add(InfoMgr<ItemInfo>.Instance.GetInfo(taskinfo.archerAward[i]));
                        }
                        break;
                    case 7:
                    case 8:
                    case 9:
                        for (int i = 0; i < taskinfo.wizardAward.Length; i++)
                        {
                            shows.Add(InfoMgr<ItemInfo>.Instance.GetInfo(taskinfo.wizardAward[i]));
                        }
                        break;
                    default:
                        break;
                }

                if (info.conditionType == NewGuideConditionType.CompleteAimGuide)
                {
                    var aimguideinfo = InfoMgr<AimGuideInfo>.Instance.GetInfo(info.condition);
                    string id = aimguideinfo.AimAward;
                    // AimAward holds '#'-separated entries, each written as occupation;item;item.
                    // For example, "1;1001;1002#4;2001" adds items 1001 and 1002 for occupation 1.
                    // Only entries whose first field equals the hero's occupation are used.
                    string[] split2 = id.Split('#');
                    foreach (string s in split2)
                    {
                        string[] split3 = s.Split(';');
                        if (int.Parse(split3[0]) == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                        {
                            for (int i = 1; i < split3.Length; i++)
                            {
                                shows.Add(InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(split3[i])));
                            }
                        }
                    }
                }

                // Every match opens the use-item tip, so two matching bag items call
                // ShowNewItemUseTips twice.
                foreach (MiracleItemInfo info1 in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
                {
                    for (int a = 0; a < shows.Count; a++)
                    {
                        ItemInfo info2 = shows[a];
                        if (info2 != null)
                        {
                            if (info2.itemId == info1.infoId)
                            {
                                hasuseitem = true;
                                MiracleGlobal.Instance.ShowNewItemUseTips(info1, 1);
                                MiracleUIManager.Instance.NewGuideShowPane();
                            }
                        }
                    }
                }

                // Leaving here without a match keeps hasuseitem false, and the caller then drops
                // the step.
                return;
            }
        }

        hasuseitem = true;
    }

    /// <summary>
    /// Showing the power-saving overlay forces the guide camera on and records its prior state.
    /// Hiding it restores that recorded state. If it was never shown, the recorded state is false
    /// and the camera turns off.
    /// </summary>
    public void ShowSavePower(bool bShow)
    {
        m_PowerSaving.SetActive(bShow);
        if (bShow)
        {
            if (!m_camera.enabled)
                m_camera.enabled = true;
            lastCameraObjState = mcamera.activeSelf;
        }
        mcamera.SetActive(bShow || lastCameraObjState);
    }

    //新手引导触发调用
    void IsStartNewGuide(NewGuideConditionType type, int condition, GameObject obj, bool isparticle, bool first, bool isaimend)
    {
        // Scans every record on each event. Records with condition type None never match.
        if (!m_camera.enabled)
            m_camera.enabled = true;
        var infoes = InfoMgr<NewGuideInfo>.Instance.InfoDic.Values;
        bool startedHere = false;
        foreach (var i in infoes)
        {
            if (i.conditionType != NewGuideConditionType.None)
            {
                // For a `first` event, only records with isSave of 1 or more are considered.
                if (first && i.isSave < 1) continue;
                // Level triggers match any record at or below the current level; for example,
                // level 12 matches records with conditions 5 and 10. Every other type needs an
                // exact match.
                var condonit = type == NewGuideConditionType.Level ? (i.condition <= condition) : (i.condition == condition);

                if (i.conditionType == type && condonit)
                {
                    if (i.occ == 0 || i.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                    {
                        // Steps the hero has already finished are skipped.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.NewGuide_FinishSet.Contains((uint)i.stepID))
                            continue;
                        // Unless the event marks an aim as ended, only Function and Skill card
                        // steps can start.
                        if (!isaimend && (i.guideType != NewGuideType.Function && i.guideType != NewGuideType.Skill)) continue;
                        // An aim-guide step for a different aim than the current one clears the
                        // queue and the running step before it is considered.
                        if (i.conditionType == NewGuideConditionType.CompleteAimGuide || i.conditionType == NewGuideConditionType.CompleteAimGuideNone)
                        {
                            if (currentGuideInfo == null || (currentGuideInfo != null && currentGuideInfo.condition != i.condition))
                            {
                                mNewGuideInfoLists.Clear();
                                this.Stop();
                            }
                        }
                        // Queued when a step is already active, one was started earlier in this
                        // scan, a story is playing, level 2 is loaded, or the queue is not empty.
                        // Duplicates and the current step are never queued again.
                        if (isInNewGuide || startedHere || Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory || Application.loadedLevel == 2 || mNewGuideInfoLists.Count > 0) //已经激活一个引导
                        {
                            if (!mNewGuideInfoLists.Contains(i) && i != currentGuideInfo)
                                mNewGuideInfoLists.Add(i);
                        }
                            
                        else
                        {
                            // startedHere is set from whether InitGuideStep produced a step. Later
                            // matches in the same scan are then queued behind it.
                            this.isfirst = first;
                            mask.SetActive(true);
                            InitGuideStep(i.stepID);
                            startedHere = currentGuideInfo != null;
                        }
                    }
                }
            }
        }
        // If no masked step is running after the scan, the first flag is dropped, so no welfare
        // panel follows.
        if (!isInNewGuide)
        {
            if (first)
            {
                this.isfirst = false;
            }
        }
        if (isInNewGuide)
        {
            if (first)
            {
                // A masked step started by a `first` event closes these two panels so they do not
                // cover it.
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIOnlinePracticePanel);
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWelfare);
            }
        }
    }

    /// <summary>
    /// Compares the given UI type with the step's isLinkUI value cast to the same enum.
    /// </summary>
    public bool IsLinkUIStep(MiracleEnumType.UIType hidetype)
    {
        if (currentGuideInfo == null)
            return false;
        if (hidetype == (MiracleEnumType.UIType)currentGuideInfo.isLinkUI)
            return true;
        return false;
    }

    public bool IsInStep()
    {
        // True while any overlay visual is shown: the mask, either tip label, or the arrow.
        return mask.activeSelf || tipsLabel.gameObject.activeSelf || arrows.activeSelf || tipsLabel_1.gameObject.activeSelf;
    }

    public bool IsInMaskStep()
    {
        return mask.activeSelf;
    }

    /// 停止一步一步的引导
    public void StopStep(bool isskip = false)
    {
        // This runs first because it calls StopAllCoroutines. WaitLoading and NextStep are started
        // after it so they survive.
        StopAimForFun();
        if (currentGuideInfo != null && currentGuideInfo.readyInstory == 1)
        {
            // Story-ready steps keep isInNewGuide true for another 0.3 s, so Update does not pull
            // the next queued step at once.
            StartCoroutine(WaitLoading());
        }
        else
        {
       
            isInNewGuide = false;
        }
        tipsLabel.gameObject.SetActive(false);
        tipsLabel_1.gameObject.SetActive(false);

        // Removes queued entries with the current step's ID, so a step that was both queued and
        // shown does not repeat.
        if (mNewGuideInfoLists.Contains(currentGuideInfo))
        {
            for (int i = 0; i < mNewGuideInfoLists.Count; i++)
            {
                if (mNewGuideInfoLists[i].stepID == currentGuideInfo.stepID)
                    mNewGuideInfoLists.RemoveAt(i);
            }
        }
       


        // For task-path steps started by Accept, the condition is the task ID. The task resumes
        // only when it is in the hero's current tasks with autoSearch equal to 1.
        if (currentGuideInfo != null && currentGuideInfo.isTaskPath == 1)
        {
            if (currentGuideInfo.conditionType == NewGuideConditionType.Accept)
                MiracleTaskMoveControl.Instance.taskID = currentGuideInfo.condition;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(MiracleTaskMoveControl.Instance.taskID))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleTaskMoveControl.Instance.taskID].autoSearch == 1)
                    SetTask();
            }
            if (isInNromalTask)
            {
                MiracleTaskManager.Instance.ContinueNewTask(MiracleEnumType.TaskClassEnum.NromalTask);
                isInNromalTask = false;
            }
        }

        if (currentGuideInfo != null)
        {
            MiracleFunctionPushManager.Instance.GuideShow(currentGuideInfo.stepID);
            // Unless skipped, a step with a successor reports its save and starts the successor
            // after 0.3 s. Returning here leaves the overlay up in between.
            if (!isskip && currentGuideInfo.nextStepID != 0)
            {
                SaveSend();
                StartCoroutine(NextStep());
                return;
            }
        }

        NGUITools.DestroyChildren(CopyVessel.transform);
        // The queue head runs only when no scene is loading, the finished step was not
        // story-ready, and the head's openStory matches whether a story is playing. InitGuideStep
        // then calls Stop on the still-set current step.
        if (mNewGuideInfoLists.Count > 0 && !isLoadingScene && (currentGuideInfo == null || currentGuideInfo.readyInstory == 0))
        {
            if ((mNewGuideInfoLists[0].openStory == 0 && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory) || (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && mNewGuideInfoLists[0].openStory == 1))
            {
                mask.SetActive(mNewGuideInfoLists[0].needMask == 1);
                int stepid = mNewGuideInfoLists[0].stepID;
                mNewGuideInfoLists.RemoveAt(0);
                InitGuideStep(stepid);
                return;
            }
        }
       

        {
            // Full teardown when nothing follows. The welfare panel appears once if the chain
            // began from a `first` event, and death tips appear if the hero has died meanwhile.
            mask.SetActive(false);
            m_brightLight.gameObject.SetActive(false);
            tipsLabel.gameObject.SetActive(false);
            tipsLabel_1.gameObject.SetActive(false);
            iconCard.gameObject.SetActive(false);
            arrows.SetActive(false);
            currentGuideInfo = null;
            mcamera.SetActive(false);
            StopTask = false;
            if (isfirst)
            {
                isfirst = false;
                Singleton<MiracleWelfareMessage>.Instance.ShowPanel();
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleDeathTips>(MiracleEnumType.UIType.UIDeathTips, new Vector3(0, 0, -500), null);
            }
        }
    }

    /// <summary>
    /// While auto-hang is on, the task resumes only for a hang type other than normal. Otherwise it
    /// always resumes.
    /// </summary>
    public void SetTask()
    {
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            if (MiracleTaskMoveControl.Instance.hangType != MiracleEnumType.HangType.normalType)
            {
                MiracleTaskManager.Instance.ContinueNewTask(MiracleTaskMoveControl.Instance.taskID);    
            }
        }
        else
        {
            MiracleTaskManager.Instance.ContinueNewTask(MiracleTaskMoveControl.Instance.taskID);
        }
        
    }

    private bool lastCameraObjState;
    /// <summary>
    /// Delays clearing isInNewGuide by 0.3 s for story-ready steps; see StopStep.
    /// </summary>
    IEnumerator WaitLoading()
    {
        yield return new WaitForSeconds(0.3f);
        isInNewGuide = false;
    }

    //停止新手系列引导
    public void Stop()
    {
        SaveSend();
        if (currentGuideInfo != null )
        {
            MiracleFunctionPushManager.Instance.GuideShow(currentGuideInfo.stepID);
        }
        if (currentGuideInfo != null && currentGuideInfo.isTaskPath == 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(MiracleTaskMoveControl.Instance.taskID))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleTaskMoveControl.Instance.taskID].autoSearch == 1)
                    SetTask();
            }
            if (isInNromalTask)
            {
                MiracleTaskManager.Instance.ContinueNewTask(MiracleEnumType.TaskClassEnum.NromalTask);
                isInNromalTask = false;
            }
        }
        StopAimForFun();
        // Invokes are cancelled by method name, so these strings must match TipsShowDelay and
        // StopStep exactly.
        this.CancelInvoke("TipsShowDelay");
        this.CancelInvoke("StopStep");
        currentGuideInfo = null;
        NGUITools.DestroyChildren(CopyVessel.transform);
        tipsLabel.gameObject.SetActive(false);
        tipsLabel_1.gameObject.SetActive(false);
        mask.SetActive(false);
        m_brightLight.gameObject.SetActive(false);
        arrows.SetActive(false);
        isInNewGuide = false;
        mcamera.SetActive(false);
        iconCard.gameObject.SetActive(false);
        StopTask = false;
    }

    void OnLevelWasLoaded()
    {
        // Recomputed after every scene load, so queued steps wait while level index 2 is loaded.
        isLoadingScene = Application.loadedLevel == 2;
    }

    //递归设置layer
    void SetLayer(Transform trans)
    {
        trans.gameObject.layer = newGuidLayer;
        for (int i = 0; i < trans.childCount; ++i)
        {
            trans.GetChild(i).gameObject.layer = newGuidLayer;
            if (trans.GetChild(i).childCount > 0)
                SetLayer(trans.GetChild(i));
        }
    }

    void Update()
    {
        // Pressing F1 logs the ID and HeightPostion of one fixed step record.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            var info = InfoMgr<NewGuideInfo>.Instance.GetInfo(3052);
            if (info != null)
            {
                DebugUtil.Log(info.stepID + " " + info.HeightPostion);
            }
        }
        // Each overlay part is put back on the guide layer whenever something has changed it.
        if (this.gameObject.layer != newGuidLayer)
        {
            this.gameObject.layer = newGuidLayer;
            this.SetLayer(this.transform);
        }
        if (mcamera.layer != newGuidLayer)
        {
            this.SetLayer(mcamera.transform);
        }
        if (mask.layer != newGuidLayer)
        {
            this.SetLayer(mask.transform);
        }
        if (m_Skip.gameObject.layer != newGuidLayer)
        {
            this.SetLayer(m_Skip.transform);
        }
        // The step stops as soon as the story state disagrees with its openStory flag. For
        // example, a step with openStory 0 stops when a story begins.
        if (currentGuideInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory != (currentGuideInfo.openStory == 1))
        {
            Stop();
        }
        if (mNewGuideInfoLists.Count > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            // The queue advances when nothing is shown and no masked step runs. It also advances
            // early when a step with isCanEndStep 1 has its real target inactive, while a clone
            // exists and cloning has finished.
            if ((!IsInStep() && !isInNewGuide) || (currentGuideInfo != null && currentGuideInfo.isCanEndStep == 1 && transform.parent.Find(currentGuideInfo.clickBtn) != null && transform.parent.Find(currentGuideInfo.clickBtn).gameObject.activeInHierarchy == false && CopyVessel.transform.childCount > 0 && iscanStepcurrent == false))
            {
                if (mNewGuideInfoLists[0].openStory == 0 && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
                {
                    // Queued steps also wait for a loaded map with a non-empty area name.
                    if (!isLoadingScene && MiracleGameManager.Instance.MapInfo.areaName != null && MiracleGameManager.Instance.MapInfo.areaName != "")
                    {
                        SetNextStep();
                    }
                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && mNewGuideInfoLists[0].openStory == 1)
                {
                    if (!isLoadingScene && MiracleGameManager.Instance.MapInfo.areaName != null && MiracleGameManager.Instance.MapInfo.areaName != "")
                    {
                        SetNextStep();
                    }
                }
            }
        }

        // Hides the skip label once the step is over.
        if (!IsInStep() && m_Skip.gameObject.activeSelf)
            StopSkip();
        if (cameraact)
        {
            if ((isInNewGuide || CopyVessel.transform.childCount > 0))
            {
                // A fully transparent game UI hides the guide camera, whatever the step.
                if (GameUIPanel != null && GameUIPanel.alpha == 0)
                {
                    mcamera.SetActive(false);
                }
                else if (currentGuideInfo != null && !mask.activeSelf)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
                    {

                        // Main-UI targets need their container visible: function-button steps need
                        // the panel shown, function-list steps need the list open, and all of them
                        // need the main panel to be current.
                        if (currentGuideInfo.clickBtn.Contains("GameUI") || currentGuideInfo.clickBtn.Contains("UITaskManager/UIWidge/UITask/TaskBox/DragPlan/Grid") || currentGuideInfo.clickBtn.Contains("InstanceAim"))
                        {
                            if (currentGuideInfo.clickBtn.Contains("UIFunctionBtn") && MiracleGameManager.Instance.GameUI != null && !MiracleGameManager.Instance.GameUI.isShowPanel)
                                mcamera.SetActive(false);
                            else if (currentGuideInfo.clickBtn.Contains("FunctionList") && MiracleGameManager.Instance.GameUI != null && !MiracleGameManager.Instance.GameUI.isOpen)
                                mcamera.SetActive(false);
                            else if (!MiracleUIManager.Instance.isMainPanel)
                                mcamera.SetActive(false);
                            else
                                mcamera.SetActive(!isLoadingScene);
                        }
                        else if (transform.parent.Find(currentGuideInfo.clickBtn) != null && MiracleUIManager.Instance.UIIsActive((MiracleEnumType.UIType)currentGuideInfo.isLinkUI) && transform.parent.Find(currentGuideInfo.clickBtn).gameObject.activeInHierarchy)
                            mcamera.SetActive(!isLoadingScene);
                        else
                            mcamera.SetActive(false);

                        // While any NPC dialogue is visible, the camera stays off.
                        if (NpcPanel != null && Npcmanerge != null)
                        {
                            if (mcamera.activeSelf)
                                mcamera.SetActive(Npcmanerge.IsAllHide());
                        }
                    }
                    else
                        mcamera.SetActive(true);
                }
                else if (mask.activeSelf && !mcamera.activeSelf)
                    mcamera.SetActive(true);
            }
        }

        // The aim-guide widget hides during stories and comes back afterwards only if its own
        // isactive flag is set.
        if (MiracleGameManager.Instance.GameUI != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null && MiracleGameManager.Instance.GameUI.m_AimGuide != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && MiracleGameManager.Instance.GameUI.m_AimGuide.gameObject.activeSelf)
            {
                MiracleGameManager.Instance.GameUI.m_AimGuide.gameObject.SetActive(false);
            }
            else if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && !MiracleGameManager.Instance.GameUI.m_AimGuide.gameObject.activeSelf && MiracleGameManager.Instance.GameUI.m_AimGuide.isactive)
            {
                MiracleGameManager.Instance.GameUI.m_AimGuide.gameObject.SetActive(true);
            }
        }
        if (CopyVessel != null)
        {
            // The clone follows the guide camera, so it disappears whenever the camera is off.
            CopyVessel.SetActive(mcamera.activeSelf);
        }
    }

    /// <summary>
    /// Stop clears the current step first, so InitGuideStep does not call Stop a second time. The
    /// head is removed only after it has been started.
    /// </summary>
    void SetNextStep()
    {
        Stop();
        mask.SetActive(mNewGuideInfoLists[0].needMask == 1);
        InitGuideStep(mNewGuideInfoLists[0].stepID);
        mNewGuideInfoLists.RemoveAt(0);
    }

    /// <summary>
    /// Shows one step by ID. It resets any previous step and reads the record, then chooses between
    /// the card path (SetIcon) and the pointer path (InitStep).
    /// </summary>
    void InitGuideStep(int stepid)
    {
        if (currentGuideInfo != null)
        {
            Stop();
        }
        isInNewGuide = false;
        // Stays true until CopyHighLightObj finishes the clone, so Update's early-advance rule
        // cannot fire on a half-built step.
        iscanStepcurrent = true;
        StopTask = true;
        mcamera.SetActive(true);
        iconCard.gameObject.SetActive(false);
        // A running Pandora hang is stopped so it cannot act during the step.
        if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.IsPandoraHang())
        {
            MiracleGameManager.Instance.GameUI.PandoraHang(false);
            MiraclePandoraControlManager.Instance.StopPandora();
        }
        if (MiracleFunctionPushManager.Instance != null)
            MiracleFunctionPushManager.Instance.GuideShowBefore(stepid);
        this.currentGuideInfo = InfoMgr<NewGuideInfo>.Instance.GetInfo(stepid);
        // Steps with no mask and type None do not hold back the task system.
        if (currentGuideInfo != null && currentGuideInfo.showMask == 0 && currentGuideInfo.guideType == NewGuideType.None)
        {
            StopTask = false;
        }
        // An unknown ID leaves currentGuideInfo null and hides the mask, which ends the chain
        // quietly.
        if (currentGuideInfo == null)
        {
            mask.SetActive(false);
            return;
        }
        UseItemDeal(currentGuideInfo);
        if (!hasuseitem)
        {
            Stop();
            return;
        }
        mask.SetActive(currentGuideInfo.needMask == 1);
        // Pathfinding stops for masked steps and for any step that is not a task-path step.
        if (mask.activeSelf || (!mask.activeSelf && currentGuideInfo.isTaskPath == 0))
        {
            if (MiracleTaskMoveControl.Instance.TaskPathFinding)
                MiracleTaskMoveControl.Instance.StopTask();
        }
        if (mask.activeSelf)
        {
            if (MiracleTaskMoveControl.Instance.TaskPathFinding)
                MiracleTaskMoveControl.Instance.StopTask();
            isInNewGuide = true;
            mcamera.SetActive(true);
            if (currentGuideInfo.showMask == 1)
            {
                // Mask alpha comes from const 150 divided by 10000; for example, 6000 gives 0.6.
                mask.transform.GetComponent<UISprite>().color = new Color(0, 0, 0, float.Parse(InfoMgr<ConstData>.Instance.GetInfo(150).constdata) / 10000);
            }
            else
            {
                // Otherwise the mask is almost invisible but stays active, so ClickStop still gets
                // its clicks.
                mask.transform.GetComponent<UISprite>().color = new Color(0, 0, 0, 0.01f);
            }
        }
        m_brightLight.gameObject.SetActive(currentGuideInfo.isShowBright == 1);
        if (currentGuideInfo.isShowBright == 1)
        {
            // The highlight is placed once the linked UI is open; see WaitForTargetUI.
            StartCoroutine(WaitForTargetUI());
        }
        // OpenBtnTween 1, 2 and 3 each open a different part of the main UI before the pointer is
        // placed.
        switch (currentGuideInfo.OpenBtnTween)
        {
            case 1:
                if (MiracleGameManager.Instance.GameUI != null)
                {
                    MiracleTaskManager.Instance.windowMenu.HidenToShow();
                }
                break;
            case 2:
                if (MiracleGameManager.Instance.GameUI != null)
                {
                    MiracleGameManager.Instance.GameUI.MoveObjAnim();
                }
                break;
            case 3:
                if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.isOpen == false)
                {
                    MiracleGameManager.Instance.GameUI.SwitchEvent(null);
                }
                break;
        }
        if (currentGuideInfo.guideType == NewGuideType.Function || currentGuideInfo.guideType == NewGuideType.Skill)
        {
            // Card steps return here, so they skip the pointer path and the breakpoint report
            // below.
            SetIcon(currentGuideInfo.guideType);
            return;
        }
        else
        {
            if (currentGuideInfo.clickBtn != null && (currentGuideInfo.clickBtn.Contains("GameUI") || currentGuideInfo.clickBtn.Contains("UITaskManager/UIWidge/UITask/TaskBox/DragPlan/Grid")))
            {
                MiracleUIManager.Instance.NewGuideShowPane();
            }
            // When an opening tween ran, InitStep waits 0.3 s so the target has settled before it
            // is located.
            if (currentGuideInfo.OpenBtnTween != 0)
            {
                StartCoroutine(Wait());
            }
            else
            {
                InitStep();
            }
        }
        // Steps 1 and 2 each report a fixed breakpoint code to the SDK controller.
        switch (stepid)
        {
            case 1:
                SDKController.Instance.Unity2Java_SDKBreakPoint(15);
                break;
            case 2:
                SDKController.Instance.Unity2Java_SDKBreakPoint(16);
                break;
        }
    }

    /// <summary>
    /// Polls each frame until the UI named by guidUiID is active. It then copies the world x/y and
    /// size of the sprite at HeightPostion onto the highlight's texture target and applies them.
    /// </summary>
    public IEnumerator WaitForTargetUI()
    {
        MiracleNewGuideHightLightPos possetting = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNewGuideHightLightPos>(m_brightLight.gameObject);
        possetting.m_camera = m_camera;
        GameObject parent1 = transform.parent.gameObject;

        if (null != parent1)
        {
            if (currentGuideInfo == null)
            {
                DebugUtil.Log("currentGuideInfo is null,return ");
                yield return null;
            }
            else
            {
                DebugUtil.Log(currentGuideInfo.HeightPostion + " " + currentGuideInfo.guidUiID);
            }
        }

        if (currentGuideInfo.isShowBright == 1)
        {
            DebugUtil.Log(((MiracleEnumType.UIType)currentGuideInfo.guidUiID).ToString());
            bool  isLoad = false;

            GameObject obj;

            while (!isLoad)
            {
                isLoad = MiracleUIManager.Instance.UIIsActive((MiracleEnumType.UIType) currentGuideInfo.guidUiID);

                if (!isLoad)
                {
                    yield return new WaitForEndOfFrame();
                }
                else
                {
                    obj = parent1.transform.FindChild(currentGuideInfo.HeightPostion).gameObject;
                }
            }

            
            // HeightPostion is a path under this object's parent. The lookup happens again after
            // the loop, so the object found inside the loop is not used.
            obj = parent1.transform.FindChild(currentGuideInfo.HeightPostion).gameObject;
            UISprite sp = obj.GetComponent<UISprite>();

            if (currentGuideInfo != null && currentGuideInfo.HeightPostion != null && (sp != null))
            {
                possetting.textureTarget.transform.position = new Vector3(sp.transform.position.x, sp.transform.position.y);
                possetting.textureTarget.width = sp.width;
                possetting.textureTarget.height = sp.height;
            }
            possetting.Set();
        }       

    }

    /// <summary>
    /// The parameter shadows the field, so the checks read the record that was passed in. After
    /// eight 0.05 s retries (about 0.4 s) without the highlight target, the step ends through
    /// StopStep.
    /// </summary>
    IEnumerator DigHole(NewGuideInfo currentGuideInfo)
    {
        int count = 0;
        bool has = true;
        while (currentGuideInfo == null || currentGuideInfo.isShowBright != 1 || transform.parent.Find(currentGuideInfo.HeightPostion) == null)
        {
            count++;
            if (count <= 8)
                yield return new WaitForSeconds(0.05f);
            else
            {
                has = false;
                StopStep();
                break;
            }
        }
        // Then waits for pending downloads to finish before the hole is placed.
        while (MiracleResourceManager.Instance != null && !MiracleResourceManager.Instance.ISDownloadRemain && has)
            yield return new WaitForSeconds(0.05f);
        if (has)
        {
            StartCoroutine(DigHoleWait());
        }
    }

    IEnumerator DigHoleWait()
    {
        yield return new WaitForSeconds(0.05f);
        SetDIgHole(transform.parent.Find(currentGuideInfo.HeightPostion).gameObject);
    }
    /// <summary>
    /// Same placement as the end of WaitForTargetUI: the texture target takes the sprite's world
    /// x/y, width and height.
    /// </summary>
    void SetDIgHole(GameObject go)
    {
        UISprite sp = go.GetComponent<UISprite>();
        MiracleNewGuideHightLightPos possetting = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNewGuideHightLightPos>(m_brightLight.gameObject);
        possetting.m_camera = m_camera;

        if (currentGuideInfo != null && currentGuideInfo.HeightPostion != null && (sp != null))
        {
            possetting.textureTarget.transform.position = new Vector3(sp.transform.position.x, sp.transform.position.y);
            possetting.textureTarget.width = sp.width;
            possetting.textureTarget.height = sp.height;
        }
        possetting.Set();
    }

    void InitStep()
    {
        // tipsShowDelay is in milliseconds; for example, 1500 shows the tips after 1.5 s.
        Invoke("TipsShowDelay", currentGuideInfo.tipsShowDelay / 1000f);
        // An arrowsDirec of 1 means no arrow. Any other value is used as the arrow's Y rotation.
        arrows.SetActive(currentGuideInfo.arrowsDirec != 1);
        if (arrows.activeSelf)
        {
            // Y is scaled by the reference aspect ratio over the screen aspect ratio. On 2400x1080
            // the factor is 1.778/2.222, or 0.8, so an NpcposY of 100 becomes 80; on 1920x1080 the
            // factor is 1.
            arrows.transform.localPosition = new Vector3(currentGuideInfo.NpcposX, currentGuideInfo.NpcposY * (width / (float)height / (Screen.width / (float)Screen.height)));
            arrows.transform.localEulerAngles = new Vector3(0, currentGuideInfo.arrowsDirec);
            if (currentGuideInfo.GuideVoice > 0)
            {
                // Voice plays only when an arrow is shown.
                MiracleAudioManager.Instance.PlayNpcAudio(currentGuideInfo.GuideVoice);
            }
        }
        if (currentGuideInfo.clickBtn != null && currentGuideInfo.clickBtn != "")
        {
            StartCoroutine(FindClickBtnDelay(currentGuideInfo));
        }
    }

    /// <summary>
    /// Retries every 0.05 s, up to eight times, for the target path to resolve, then gives up
    /// through StopStep. It then waits for downloads, stops any iTween on the target so the clone
    /// copies its resting transform, and builds the clone 0.05 s later.
    /// </summary>
    IEnumerator FindClickBtnDelay(NewGuideInfo guideInfo)
    {
        int count = 0;
        bool has = true;
        while (guideInfo == null || guideInfo.clickBtn == null || transform.parent.Find(guideInfo.clickBtn) == null)
        {
            count++;
            if (count <= 8)
                yield return new WaitForSeconds(0.05f);
            else
            {
                has = false;
                StopStep();
                break;
            }
        }
        while (MiracleResourceManager.Instance != null && !MiracleResourceManager.Instance.ISDownloadRemain && has)
            yield return new WaitForSeconds(0.05f);
        if (has)
        {
            iTween it = transform.parent.Find(guideInfo.clickBtn).gameObject.GetComponent<iTween>();
            if (guideInfo != null && guideInfo.clickBtn != null && it != null)
            {
                iTween.Stop(it.gameObject);
            }
            StartCoroutine(ItweenWait());
        }
    }

    IEnumerator ItweenWait()
    {
        yield return new WaitForSeconds(0.05f);
        // Reads the current step's path rather than the record FindClickBtnDelay was given.
        CopyHighLightObj(transform.parent.Find(currentGuideInfo.clickBtn).gameObject);
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.3f);
        InitStep();
    }

    /// <summary>
    /// Rebuilds the clickable copy of the target inside CopyVessel. Clicks on the copy go to
    /// CopyObjClick, which forwards them to the real target's handler.
    /// </summary>
    void CopyHighLightObj(GameObject go)
    {
        if (go == null)
            return;
        NGUITools.DestroyChildren(CopyVessel.transform);
        CopyVessel.transform.localScale = Vector3.one;
        CopyVessel.transform.localPosition = Vector3.zero;
        CopyVessel.transform.localEulerAngles = Vector3.zero;
        // For the use-item button the whole tips window is cloned. If that window is closed, the
        // step ends instead.
        if (currentGuideInfo.clickBtn == "GameUI/UI_UseItemTips/UI_Btn")
        {
            if (!transform.parent.Find("GameUI/UI_UseItemTips").gameObject.activeSelf)
            {
                StopStep();
                return;
            }
            else
            {
                CopyVessel.transform.localPosition = Vector3.zero;
                GameObject frame = Instantiate(transform.parent.Find("GameUI/UI_UseItemTips").gameObject) as GameObject;
                frame.transform.SetParent(CopyVessel.transform);
                frame.transform.localPosition = transform.parent.Find("GameUI/UI_UseItemTips").transform.localPosition;
                frame.transform.localScale = transform.parent.Find("GameUI/UI_UseItemTips").localScale;
                frame.layer = LayerMask.NameToLayer("Guild");
                CreateParticle(frame.transform.Find("UI_Btn").gameObject);
                frame.transform.Find("UI_Btn").GetComponent<BoxCollider>().enabled = true;

                callback = UIEventListener.Get(go).onClick;
                UIEventListener.Get(frame.transform.Find("UI_Btn").gameObject).onClick = CopyObjClick;
            }
        }
        else
        {
            GameObject frame = Instantiate(go) as GameObject;
            Vector3 calocal = new Vector3();
            Vector3 caloclE = new Vector3();
            // The vessel is offset by the summed local positions and angles of every ancestor on
            // the path. For "GameUI/Panel/Btn", that is the sum of GameUI and GameUI/Panel, which
            // places the clone where the target sits under this object's parent.
            if (currentGuideInfo.clickBtn.Contains("/"))
            {
                string loca = "";
                string[] paths = currentGuideInfo.clickBtn.Split('/');
                for (int i = 0; i < paths.Length - 1; i++)
                {
                    loca = loca + paths[i] + "/";
                    calocal += transform.parent.Find(loca.Remove(loca.Length - 1, 1)).localPosition;
                    caloclE += transform.parent.Find(loca.Remove(loca.Length - 1, 1)).localEulerAngles;
                }
            }
            frame.transform.SetParent(CopyVessel.transform);
            frame.transform.localPosition = go.transform.localPosition;
            // The vessel takes the target's parent scale, while the clone keeps the target's own
            // local transform.
            CopyVessel.transform.localScale = go.transform.parent.localScale;
            frame.transform.localScale = go.transform.localScale;
            frame.transform.localEulerAngles = go.transform.localEulerAngles;
            frame.name = go.name;
            frame.layer = LayerMask.NameToLayer("Guild");
            frame.SetActive(true);
            CopyVessel.transform.localPosition = calocal;
            CopyVessel.transform.localEulerAngles = caloclE;

            // iscreateparrticle is true while a pointer is still loading, which prevents a second
            // pointer.
            if (!iscreateparrticle)
            {
                CreateParticle(frame);
            }

            // Component data the clone needs to show the same content as the original is copied
            // across, because instantiating from the scene object does not re-run its setup.
            if (go.GetComponent<MiracleTaskWindowMenuItem>() != null)
                frame.GetComponent<MiracleTaskWindowMenuItem>().taskId = go.GetComponent<MiracleTaskWindowMenuItem>().taskId;
            if (go.GetComponent<MiracleInstanceItem>() != null)
            {
                frame.GetComponent<MiracleInstanceItem>().id = go.GetComponent<MiracleInstanceItem>().id;
                frame.GetComponent<MiracleInstanceItem>().GetInfo();
            }
            if (go.GetComponent<MiracleUISingleInstanceInfo>() != null)
            {
                MiracleUISingleInstanceInfo newone = frame.GetComponent<MiracleUISingleInstanceInfo>();
                MiracleUISingleInstanceInfo oldone = go.GetComponent<MiracleUISingleInstanceInfo>();
                newone.index = oldone.index;
                newone.item = oldone.item;
                callback = UIEventListener.Get(oldone.transform.FindChild("width").gameObject).onClick;
                UIEventListener.Get(newone.transform.FindChild("width").gameObject).onClick = CopyObjClick;
            }
            if (go.GetComponent<MiracleUIHorseScollItem>() != null)
            {
                MiracleUIHorseScollItem newone = frame.GetComponent<MiracleUIHorseScollItem>();
                MiracleUIHorseScollItem oldone = go.GetComponent<MiracleUIHorseScollItem>();
                newone.horseData = oldone.horseData;
            }
            if (go.GetComponent<MiracleInstanceTarget>() != null)
            {
                MiracleInstanceTarget newone = frame.GetComponent<MiracleInstanceTarget>();
                MiracleInstanceTarget oldone = go.GetComponent<MiracleInstanceTarget>();
                callback = UIEventListener.Get(oldone.transform.FindChild("UI_AimBG").gameObject).onClick;
                UIEventListener.Get(newone.transform.FindChild("UI_AimBG").gameObject).onClick = CopyObjClick;
            }

            if (go.GetComponent<MiracleUIPetItem>() != null)
            {
                MiracleUIPetItem newone = frame.GetComponent<MiracleUIPetItem>();
                MiracleUIPetItem oldone = go.GetComponent<MiracleUIPetItem>();
                newone.currpetdata = oldone.currpetdata;
            }

            if (frame.GetComponent<MiracleUIColliderScale>() != null)
                Destroy(frame.GetComponent<MiracleUIColliderScale>());
            if (frame.GetComponent<UIButtonOffset>() != null)
                Destroy(frame.GetComponent<UIButtonOffset>());
            // Each later assignment of callback replaces the earlier one. When the clone has a
            // BoxCollider, the handler captured is the target's own onClick.
            if (frame.GetComponent<BoxCollider>() != null)
            {
                frame.GetComponent<BoxCollider>().enabled = true;
                callback = UIEventListener.Get(go).onClick;
                UIEventListener.Get(frame.gameObject).onClick = CopyObjClick;
            }
            if (currentGuideInfo.clickBtn.Contains("ChooseLevel/BackGround/Common"))
            {
                frame.GetComponent<UIToggle>().enabled = false;
            }
        }
        SetLayer(CopyVessel.transform);
        // Steps of type None offer a skip label after const 46 milliseconds.
        if (currentGuideInfo.guideType == NewGuideType.None)
            Invoke("SkipShow", float.Parse(InfoMgr<ConstData>.Instance.GetInfo(46).constdata) / 1000f);

        // Cloning is complete, so Update's early-advance rule may now apply.
        iscanStepcurrent = false;
    }

    private bool iscreateparrticle;
    /// <summary>
    /// Adds the pointer effect under the clone, except for NormalTips steps. The effect loads
    /// asynchronously, and the flag stays set until the load callback has placed it at posX/posY
    /// inside the parent.
    /// </summary>
    private void CreateParticle(GameObject parent)
    {
        if (parent == null) return;
        if (currentGuideInfo.guideType != NewGuideType.NormalTips)
        {
            iscreateparrticle = true;
            GameObject udarparnode = null;
            Object particle = null;
            MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_zhiyin_tishi/Fx_UI_zhiyin", MiracleEnumType.TargetType.FX, typeof(GameObject), (Object asset) =>
            {
                particle = asset;
                udarparnode = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;

                udarparnode.transform.parent = parent.transform;
                udarparnode.name = "particle";
                udarparnode.transform.localScale = Vector3.one;
                udarparnode.transform.localPosition = new Vector3(currentGuideInfo.posX, currentGuideInfo.posY);
                udarparnode.transform.localEulerAngles = Vector3.zero;
                for (int i = 0; i < udarparnode.transform.childCount; i++)
                {
                    // Setting sharedMaterial changes the loaded material asset itself, so every
                    // user of it draws at queue 4000.
                    if (udarparnode.transform.GetChild(i).GetComponent<MeshRenderer>() != null)

                        udarparnode.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 4000;

                    if (udarparnode.transform.GetChild(i).GetComponent<ParticleSystem>() != null && udarparnode.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
                        udarparnode.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 4000;
                }
                SetLayer(udarparnode.transform);

                udarparnode.SetActive(true);

                iscreateparrticle = false;
            });
        }
    }

    /// <summary>
    /// Handles a click on the clone. It calls the real target's handler once, hides the clicked
    /// clone, then saves and either chains to nextStepID or ends the step.
    /// </summary>
    public void CopyObjClick(GameObject go)
    {
        // A null sender comes from code. It continues only for task-grid steps or steps without
        // clickBtn; any other case returns without ending the step.
        if (go != null)
        {
            if (callback == null)
                callback = UIEventListener.Get(transform.parent.Find(currentGuideInfo.clickBtn).gameObject).onClick;
            if (callback != null)
            {
                callback(go);
                callback = null;
            }
            go.SetActive(false);
            if (currentGuideInfo != null && currentGuideInfo.clickBtn == "GameUI/UI_UseItemTips/UI_Btn")
            {
                MiracleGameManager.Instance.GameUI.m_EquipWearTips.OnClickHiden(null);
            }
            if (currentGuideInfo != null && (currentGuideInfo.clickBtn == "UIPet/PetBG/PetList/Scroll View/Grid/0"))
            {   
                MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, (uiPet) =>
                {
                    uiPet.SetSelectGuide();
                });
            }
        }
        else if (currentGuideInfo.clickBtn != null && !currentGuideInfo.clickBtn.Contains("UITaskManager/UIWidge/UITask/TaskBox/DragPlan/Grid"))
        {
            return;
        }
        SaveSend();
        this.CancelInvoke("TipsShowDelay");
        if (tipsLabel.gameObject.activeSelf)
            CancelTip();
        StopSkip();
        if (currentGuideInfo == null || currentGuideInfo.nextStepID == 0)
        {
            StopStep();
        }
        else
        {
            MiracleFunctionPushManager.Instance.GuideShow(currentGuideInfo.stepID);
            StartCoroutine(NextStep());
        }
    }

    /// <summary>
    /// Waits 0.3 s and then reads nextStepID from whichever step is current at that moment.
    /// </summary>
    IEnumerator NextStep()
    {
        yield return new WaitForSeconds(0.3f);
        InitGuideStep(currentGuideInfo.nextStepID);
    }

    /// <summary>
    /// Shows the function or skill card. The step is saved as soon as the card appears, and card
    /// clicks are blocked until TaskorSkillAnimmove allows them.
    /// </summary>
    void SetIcon(NewGuideType type)
    {
        SaveSend();
        isstop = true;
        canclickStop = false;
        MiracleUIManager.Instance.NewGuideShowPane();
        iconCard.SetActive(true);
        switch (type)
        {
            case NewGuideType.None:
                break;
            case NewGuideType.Function:
                m_FunctionTips.SetActive(true);
                SkillIcon.gameObject.SetActive(false);
                iTween.Stop(m_FunctionTips.gameObject);
                m_FunctionTips.transform.localPosition = Vector3.zero;
                m_FunctionTips.transform.localScale = Vector3.one;
                m_Func_2.gameObject.SetActive(true);
                m_Func_2_Name.gameObject.SetActive(true);
                m_Func_2_Name.text = Singleton<MiracleLanguageManager>.Instance.GetText(currentGuideInfo.funorskillTips);
                m_Func_2_Desc.gameObject.SetActive(true);
                m_Func_2_Desc.text = Singleton<MiracleLanguageManager>.Instance.GetText(currentGuideInfo.funorskillDesc);
                m_Func_2.spriteName = currentGuideInfo.iconCard;
                m_Func_2.MakePixelPerfect();
                tweenObj_Fun.Play(0);
                break;
            case NewGuideType.Skill:
                m_FunctionTips.SetActive(false);
                SkillIcon.gameObject.SetActive(true);
                m_SkillTips.SetActive(true);
                m_LabelSkillName.gameObject.SetActive(true);
                m_LabelSkillDesc.gameObject.SetActive(true);
                iTween.Stop(SkillIcon.gameObject);
                SkillIcon.transform.localPosition = new Vector3(0, 80);
                m_LabelSkillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(currentGuideInfo.funorskillTips);
                m_LabelSkillDesc.text = Singleton<MiracleLanguageManager>.Instance.GetText(currentGuideInfo.funorskillDesc);
                SkillIcon.spriteName = currentGuideInfo.iconCard;
                tweenObj_Skill.Play(0);
                break;
            default:
                break;
        }
        StartCoroutine(TaskorSkillAnimmove());
    }

    void ClickAnim(GameObject go)
    {
        // Ignored until canclickStop is set, which happens some time after the card appears.
        if (canclickStop)
            StartCoroutine(StopAnim());
    }

    /// <summary>
    /// With no current step, the card parts are reset. Otherwise the card flies to the step's end
    /// position, but only once per card because of isstop.
    /// </summary>
    IEnumerator StopAnim()
    {
        if (currentGuideInfo == null)
        {
            m_SkillTips.SetActive(false);
            m_LabelSkillName.gameObject.SetActive(false);
            m_LabelSkillDesc.gameObject.SetActive(false);
            m_Func_2_Name.gameObject.SetActive(false);
            m_Func_2_Desc.gameObject.SetActive(false);
            SkillIcon.gameObject.SetActive(false);
            iconCard.gameObject.SetActive(false);
            SkillIcon.transform.localPosition = new Vector3(0, 80);
            m_FunctionTips.SetActive(false);
            iconCard.gameObject.SetActive(false);
            m_FunctionTips.transform.localPosition = Vector3.zero;
            m_FunctionTips.transform.localScale = Vector3.one;
        }
        else
        {
            if (isstop)
            {
                isstop = false;
                // animlength is in milliseconds. For example, 1500 gives a 1.5 s flight.
                float time = currentGuideInfo.animlength / 1000f;
                if (SkillIcon.gameObject.activeSelf)
                {

                    FuncShowParObjList[0].SetActive(false);
                    m_SkillTips.SetActive(false);
                    m_LabelSkillName.gameObject.SetActive(false);
                    m_LabelSkillDesc.gameObject.SetActive(false);
                    iTween.MoveTo(SkillIcon.gameObject, iTween.Hash("position", new Vector3(currentGuideInfo.animEndPosX, currentGuideInfo.animEndPosY * (width / (float)height / (Screen.width / (float)Screen.height))), "islocal", true, "time", time));
                    yield return new WaitForSeconds(time);
                    SkillIcon.gameObject.SetActive(false);
                    iconCard.gameObject.SetActive(false);
                    SkillIcon.transform.localPosition = new Vector3(0, 80);
                    StopStep();
                }
                else if (m_FunctionTips.activeSelf)
                {
                    FuncShowParObjList[1].SetActive(false);
                    m_Func_2_Name.gameObject.SetActive(false);
                    m_Func_2_Desc.gameObject.SetActive(false);
                    if (currentGuideInfo.OpenBtnTween == 2)
                    {
                        if (MiracleGameManager.Instance.GameUI != null)
                        {
                            MiracleGameManager.Instance.GameUI.MoveObjAnim();
                        }
                    }
                    iTween.MoveTo(m_FunctionTips.gameObject, iTween.Hash("position", new Vector3(currentGuideInfo.animEndPosX, currentGuideInfo.animEndPosY * (width / (float)height / (Screen.width / (float)Screen.height))), "islocal", true, "time", time));
                    iTween.ScaleTo(m_FunctionTips.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "islocal", true, "time", time));
                    // The function card is hidden 0.5 s before its tween ends. With animlength
                    // 1500 it disappears after 1.0 s, and then the target icon pulses.
                    yield return new WaitForSeconds(time - 0.5f);
                    m_FunctionTips.SetActive(false);
                    iconCard.gameObject.SetActive(false);
                    m_FunctionTips.transform.localPosition = Vector3.zero;
                    m_FunctionTips.transform.localScale = Vector3.one;
                    StartCoroutine(SetAmiIcon());
                }
            }
        }
    }

    /// <summary>
    /// After 1 s the card animation stops and its effect appears. After const 353 ms more the card
    /// accepts clicks, and after const 354 ms beyond that it dismisses itself through
    /// ClickAnim(null).
    /// </summary>
    IEnumerator TaskorSkillAnimmove()
    {
        yield return new WaitForSeconds(1f);
  
            if (currentGuideInfo.guideType == NewGuideType.Skill)
            {
                tweenObj_Skill.StopPlayback();
                FuncShowParObjList[0].SetActive(true);
            }
            else
            {
                tweenObj_Fun.StopPlayback();
                FuncShowParObjList[1].SetActive(true);
            }
            yield return new WaitForSeconds(float.Parse(InfoMgr<ConstData>.Instance.GetInfo(353).constdata) / 1000f);
            canclickStop = true;
            yield return new WaitForSeconds(float.Parse(InfoMgr<ConstData>.Instance.GetInfo(354).constdata) / 1000f);
            ClickAnim(null);
    }

    IEnumerator SetAmiIcon()
    {
        // Pulses the newly opened function icon up to 1.2 and back, waiting 0.3 s between the two
        // 0.5 s tweens, then ends the step through StopStep.
        if (!string.IsNullOrEmpty(currentGuideInfo.openfunction) && transform.parent.Find(currentGuideInfo.openfunction) != null)
        {
            openfunctionIcon = transform.parent.Find(currentGuideInfo.openfunction).gameObject;
       
            iTween.ScaleTo(openfunctionIcon, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "islocal", true, "time", 0.5f));
            yield return new WaitForSeconds(0.3f);
            iTween.ScaleTo(openfunctionIcon, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "islocal", true, "time", 0.5f));
            yield return new WaitForSeconds(0.3f);
            iTween.Stop(openfunctionIcon);
            StopStep();
        }
    }

    private GameObject openfunctionIcon;

    void StopAimForFun()
    {
        // This stops every coroutine on this component, including pending NextStep, clone
        // searches, highlight polling and card timers. Callers that need a coroutine start it
        // after this call.
        StopAllCoroutines();              
        if (openfunctionIcon != null)
            iTween.Stop(openfunctionIcon);
        // The icon's scale is restored only while the current step names an openfunction.
        if (currentGuideInfo != null && !string.IsNullOrEmpty(currentGuideInfo.openfunction) && openfunctionIcon !=null)
            openfunctionIcon.transform.localScale = Vector3.one;
        m_SkillTips.SetActive(false);
        m_LabelSkillName.gameObject.SetActive(false);
        m_LabelSkillDesc.gameObject.SetActive(false);
        m_Func_2_Name.gameObject.SetActive(false);
        m_Func_2_Desc.gameObject.SetActive(false);
        SkillIcon.gameObject.SetActive(false);
        SkillIcon.transform.localPosition = new Vector3(0, 80);
        m_FunctionTips.SetActive(false);
        m_FunctionTips.transform.localPosition = Vector3.zero;
        m_FunctionTips.transform.localScale = Vector3.one;
    }

    private bool canclickStop;
    private bool iscanStepcurrent;

    /// <summary>
    /// A null sender clears the tips and chains to nextStepID when there is one. A real click ends
    /// the step.
    /// </summary>
    void CloseTips(GameObject go)
    {
        if (go == null)
        {
            CancelTip();
            if (currentGuideInfo.nextStepID != 0)
                StartCoroutine(NextStep());
        }
        else
            StopStep();
    }

    void TipsShowDelay()
    {
        // tipsShow 1 uses the framed label and 2 uses the bubble label. A tipsInfo of 0 hides the
        // text, but the tipsShow 1 frame still appears.
        tipsLabel.gameObject.SetActive(currentGuideInfo.tipsShow == 1 && currentGuideInfo.tipsInfo != 0);
        tipsLabel_1.gameObject.SetActive(currentGuideInfo.tipsShow == 2 && currentGuideInfo.tipsInfo != 0);
        tips.SetActive(currentGuideInfo.tipsShow == 1);
        tips_1.SetActive(currentGuideInfo.tipsShow == 2);
        if (tips.activeSelf)
        {
            tips.transform.GetComponent<UISprite>().width = currentGuideInfo.frameW;
            tips.transform.GetComponent<UISprite>().height = currentGuideInfo.frameH;
            // The framed tip rotates around Z. The bubble below rotates around Y instead.
            tips.transform.localEulerAngles = new Vector3(0, 0, currentGuideInfo.frameRotation);
        }
        if (tips_1.activeSelf)
        {
            tips_1.transform.GetComponent<UISprite>().width = currentGuideInfo.frameW;
            tips_1.transform.GetComponent<UISprite>().height = currentGuideInfo.frameH;
            tips_1.transform.localEulerAngles = new Vector3(0, currentGuideInfo.frameRotation);
        }
        if (tipsLabel.gameObject.activeSelf)
        {
            if (tipsLabel.GetComponent<Animator>() != null)
            {
                tipsLabel.GetComponent<Animator>().enabled = currentGuideInfo.isTipsAnim == 1;
            }
            tipsLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(currentGuideInfo.tipsInfo);
            m_TipsObj.transform.localPosition = new Vector3(currentGuideInfo.tipsPosX, currentGuideInfo.tipsPosY);
            // A non-zero frameDestroy ends the step automatically after that many milliseconds,
            // for example 3000 gives 3 s.
            if (currentGuideInfo.frameDestroy != 0)
                Invoke("StopStep", currentGuideInfo.frameDestroy / 1000f);
        }
        if (tipsLabel_1.gameObject.activeSelf)
        {
            if (tipsLabel_1.GetComponent<Animator>() != null)
            {
                tipsLabel_1.GetComponent<Animator>().enabled = currentGuideInfo.isTipsAnim == 1;
            }
            tipsLabel_1.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(currentGuideInfo.tipsInfo);
            m_TipsObj.transform.localPosition = new Vector3(currentGuideInfo.tipsPosX, currentGuideInfo.tipsPosY);
            if (currentGuideInfo.frameDestroy != 0)
                Invoke("StopStep", currentGuideInfo.frameDestroy / 1000f);
        }
    }

    /// <summary>
    /// Also removes the clone and cancels a pending auto-end. The bubble frame is not hidden here.
    /// </summary>
    void CancelTip()
    {
        tipsLabel.gameObject.SetActive(false);
        tipsLabel_1.gameObject.SetActive(false);
        tips.SetActive(false);
        NGUITools.DestroyChildren(CopyVessel.transform);
        this.CancelInvoke("StopStep");
    }

    /// <summary>
    /// StopStep(true) skips the nextStepID chain, so skipping ends the whole chain apart from
    /// queued steps. If nothing remains on screen while the game UI is hidden, the UI manager is
    /// reset to no target panel.
    /// </summary>
    private void SkipClick(GameObject go)
    {
        m_Skip.gameObject.SetActive(false);
        SaveSend();
        StopStep(true);

        UIPanel panel = MiracleUIManager.Instance.GetUIRoot<UIPanel>(MiracleEnumType.UIType.GameUI);
        if(!IsInStep() && panel.alpha==0)
        {
            DebugUtil.LogWarning("跳过处理 UIShowTargetPanle ");
            MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);
        }
   
    }

    /// <summary>
    /// The label text comes from surface text 567.
    /// </summary>
    private void SkipShow()
    {
        m_Skip.gameObject.SetActive(true);
        m_Skip.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(567);
    }

    /// <summary>
    /// Cancels a scheduled SkipShow as well as hiding the label, so a skip label cannot appear
    /// after its step has ended.
    /// </summary>
    void StopSkip()
    {
        CancelInvoke("SkipShow");
        m_Skip.gameObject.SetActive(false);
    }
}
