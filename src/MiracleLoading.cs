/*
 * Runs the scene-loading screen: a slider, a percentage label, a random tip and a background
 * picture scaled to cover the screen. LoadNextScenes stops the player, rebuilds some game-manager
 * objects and starts the ChangeScene coroutine for the scene held in NextName. That coroutine
 * downloads the scene's asset bundle with WWW, loads the level asynchronously while feeding
 * SetLoadingProgress, then runs the optional action and LoadedOK to turn the cameras and the main
 * game UI back on. SetLoadingPicState shows or hides the whole screen; once the LoadOK flag is
 * set, later requests to show it return early. InitComponent must have run, from Awake or
 * LoadNextScenes, before the other members touch the cached widgets.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using UnityEngine;
using Object = UnityEngine.Object;


public class MiracleLoading : MonoBehaviour
{
    /// <summary>
    /// Together with m_Tips and m_process, these public widget fields are overwritten in
    /// InitComponent from fixed child paths under Load, so values set in the inspector do not
    /// survive.
    /// </summary>
    public UISlider m_Slider;
    public UILabel m_Tips;    
    public UILabel m_process;
    UITexture m_Texture;
    /// <summary>
    /// The scene load started in ChangeScene; LoadedOK reads it to release scene activation, so
    /// LoadedOK must only run after ChangeScene has assigned it.
    /// </summary>
    UnityEngine.AsyncOperation async = null; 
    /// <summary>
    /// Lower bound for progress updates in the first loading loop; OnEnable and hiding the screen
    /// reset it to 0.
    /// </summary>
    int tempprocess = 0;  
    
    /// <summary>
    /// Optional callback run once the new scene has been loaded and any cutscene and camera move
    /// are done, just before LoadedOK.
    /// </summary>
    public System.Action action;
    /// <summary>
    /// Animated thumb prefab instance, created once in InitComponent and reused as the slider's
    /// thumb.
    /// </summary>
    GameObject m_loadingThumb;
    /// <summary>
    /// Scene that LoadNextScenes passes to ChangeScene; it is set through the NextName property,
    /// which also picks a new tip.
    /// </summary>
    string nextName = "";   
    /// <summary>
    /// Scene currently being loaded; ChangeScene ignores a second request for the same scene while
    /// this is set, and clears it on failure or completion.
    /// </summary>
    string tempName = string.Empty;
    /// <summary>
    /// Guard so InitComponent does its lookups and asset requests once, even though both Awake and
    /// LoadNextScenes call it.
    /// </summary>
    bool init = false;
    GameObject m_child;
    /// <summary>
    /// Replaced in InitComponent by the UICamera child, whose Camera component is cached in m_cam.
    /// </summary>
    public GameObject m_camera;
    Camera m_cam;
    UISprite m_frame;
    UISprite m_line;
    UISprite m_deco;

    
    /// <summary>
    /// Caches the components first, then turns on the loading camera when the guide story is open.
    /// </summary>
    public void Awake()
    {       
        InitComponent();
        if(SDKController.Instance.IsGuideStoryOpen)
            m_camera.GetComponent<Camera>().enabled = true;
    }
    
    /// <summary>
    /// Looks up the widgets by hierarchy path, then asks MiracleAtlas for the font and atlas of any
    /// widget that has none yet, and loads the animated thumb. The font and atlas requests are
    /// asynchronous, so widgets may render without them for a few frames.
    /// </summary>
    public void InitComponent()
    {      
        if (init)
            return;
        init = true;
        Transform tr = transform;
        // These paths must match the prefab layout; FindChild returns null for a missing child and
        // the chained gameObject or GetComponent call then throws.
        m_child = tr.FindChild("Load").gameObject;
        m_camera = tr.FindChild("UICamera").gameObject;
        m_cam = m_camera.GetComponent<Camera>();
        m_Slider = tr.FindChild("Load/UI_LoadingFrame").GetComponent<UISlider>();
		m_Tips = tr.FindChild("Load/Lab_Tips").GetComponent<UILabel>();      
		m_process = tr.FindChild("Load/Lab_LoadingProcess").GetComponent<UILabel>();
		m_Texture = tr.FindChild("Load/UI_LoadingBG").GetComponent<UITexture>();
        m_frame = tr.FindChild("Load/UI_LoadingFrame").GetComponent<UISprite>();
        m_line = tr.FindChild("Load/UI_LoadingFrame/UI_LoadingLine").GetComponent<UISprite>();
        m_deco = tr.FindChild("Load/UI_LoadingFrame/UI_LoadingLine/Deco").GetComponent<UISprite>();
        string fontName = "mircroyh";
        string altasName = "commonuiatlas3";
        // The same font is requested separately for the tip and the percentage label; each
        // callback assigns only its own label.
        if (m_Tips != null && m_Tips.bitmapFont == null)
        {
            MiracleAtlas.Instance.GetUIFont(fontName, (font) =>
            {
                m_Tips.bitmapFont = font;
                m_Tips.fontStyle = FontStyle.Normal;
            });
        }

        if (m_process != null && m_process.bitmapFont == null)
        {
            MiracleAtlas.Instance.GetUIFont(fontName, (font) =>
            {
                m_process.bitmapFont = font;
                m_process.fontStyle = FontStyle.Normal;
            });
        }        
        // The frame, line and decoration sprites all share one atlas, requested once per sprite
        // that lacks it.
        if (m_frame != null && m_frame.atlas == null)
        {
            MiracleAtlas.Instance.GetUIAtlas(altasName, (atlas) =>
            {
                m_frame.atlas = atlas;
            });
        }
        if (m_line != null && m_line.atlas == null)
        {
            MiracleAtlas.Instance.GetUIAtlas(altasName, (atlas) =>
            {
                m_line.atlas = atlas;
            });
        }
        if (m_deco != null && m_deco.atlas == null)
        {
            MiracleAtlas.Instance.GetUIAtlas(altasName, (atlas) =>
            {
                m_deco.atlas = atlas;
            });
        }     	   
        // The bundle loads asynchronously, so the callback checks m_loadingThumb again to avoid
        // creating a second thumb when two loads overlap.
        if (null == m_loadingThumb)
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_LoadingAni", MiracleEnumType.TargetType.MATERIAL,
                                                     typeof(GameObject), (asset) =>
            {
                if (null == m_loadingThumb)
                {           
                    m_loadingThumb = Instantiate(asset) as GameObject;
                    m_loadingThumb.transform.parent = m_Slider.transform;
                    // Places the thumb at the left end of the slider; the slider repositions it as
                    // its value changes.
                    m_loadingThumb.transform.localPosition = new Vector3(-505, 0, 0);
                    m_loadingThumb.transform.localScale = Vector3.one;
                }
                // Runs even when a thumb already existed, so the slider is always re-pointed at
                // the cached instance.
                m_Slider.thumb = m_loadingThumb.transform;
            });
    }

    /// <summary>
    /// Setting the name also refreshes the tip label, so every new destination shows a freshly
    /// chosen tip.
    /// </summary>
    public string NextName
    {
        get { return nextName; }
        set {
            // The tip is chosen before the name is stored; GetLoadingText does not read nextName,
            // so the order does not change the result.
            m_Tips.text = GetLoadingText();
            nextName = value; }
    }

    /// <summary>
    /// Picks a random tip for the hero's level band. The band is level / 10 for levels above 10,
    /// otherwise 1: level 37 gives band 3, while levels 1 to 19 all give band 1. The band's
    /// TipsInfo row names a TipsText row whose contents are '#'-separated language ids; one is
    /// chosen at random and turned into text.
    /// </summary>
    public string GetLoadingText()
    {
        try
        {
            var level = 1;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.level > 10)
            {
                // Integer division drops the remainder, so levels 20 to 29 all map to band 2.
                level = (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.level / 10);
            }
            TipsInfo lvlInfo = InfoMgr<TipsInfo>.Instance.GetInfo(level);
            TipsText text = InfoMgr<TipsText>.Instance.GetInfo(lvlInfo.textId);
            // Random.Range with int bounds excludes the upper bound, so the index always falls
            // inside the split array.
            string[] arr = text.cotents.Split('#');
            int index = UnityEngine.Random.Range(0, arr.Length);
            return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(int.Parse(arr[index]));
        }
        catch (System.Exception)
        {
            // Any failure, such as a missing table row or an id that does not parse, yields an
            // empty tip instead of an exception.
            return string.Empty;
        }
        
    }

    
    /// <summary>
    /// Reference resolution the background is designed for; the ratio 1280/720 is about 1.778.
    /// </summary>
    float standardWidth = 1280.0f;        
    float standardHeight = 720.0f;

    /// <summary>
    /// Shows or hides the loading screen; only an actual change of state touches the widgets.
    /// Hiding resets the progress display and drops the background texture; showing scales the
    /// background so it covers the screen. On hide, it also turns the main and top game cameras
    /// back on when no cutscene is running and the hero has entered the game.
    /// </summary>
    public void SetLoadingPicState(bool state)
    {
        // Once a load has finished and LoadOK is true, requests to show the screen return here,
        // before IsLoadScens is cleared at the end.
        if (state && LoadOK)
            return;        
        if (m_child.activeSelf != state)
        {
            m_child.SetActive(state);
            m_camera.SetActive(state);
            m_cam.enabled = state;
            // Hiding clears the slider, the decoration and the label so the next load starts from
            // 0.
            if (!state)
            {
                tempprocess = 0;
                m_Slider.value = 0.0f;
                if (m_deco.gameObject != null)
                {
                    m_deco.gameObject.SetActive(false);
                    m_deco.transform.localPosition = new Vector3(0, m_deco.transform.localPosition.y, 0);
                }                
                if (null != m_Texture)
                    m_Texture.mainTexture = null;
                m_process.text = string.Empty;
            }
            else
            {
                // MakePixelPerfect resets the texture to its native size before scaling, so the
                // scale factors below do not add up across repeated shows.
                m_Texture.MakePixelPerfect();
                float curWidth = m_Texture.width;
                float curHeight = m_Texture.height;
                float screenWidth = Screen.width;
                float screenHeight = Screen.height;
                // Example: a 2340x1080 screen has ratio 2.1667, wider than 1.778, so ratio =
                // 2.1667 / 1.778 = 1.21875 and curRatio = texture width / 1280. A 1280x720 texture
                // gives curRatio 1, so it grows to ceil(1280 * 1.21875) = 1560 by ceil(720 *
                // 1.21875) = 878. On a 1920x1080 screen the ratios match, ratio is 1 and nothing
                // changes.
                float standardRatio = standardWidth / standardHeight;
                float screenRatio = screenWidth / screenHeight;
                float curRatio = 0;
                float ratio = 0;
                if (screenRatio > standardRatio)
                {
                    ratio = screenRatio / standardRatio;
                    curRatio = curWidth / standardWidth;
                }
                else
                {
                    ratio = standardRatio / screenRatio;
                    curRatio = curHeight / standardHeight;
                }

                // The texture is only enlarged, never shrunk; both sides use the same factor, so
                // the aspect ratio is kept.
                if (curRatio < ratio)
                {
                    ratio = ratio / curRatio;
                    m_Texture.height = Mathf.CeilToInt(m_Texture.height * ratio);
                    m_Texture.width = Mathf.CeilToInt(m_Texture.width * ratio);
                }
            }
        }
        // Runs on every hide request, even when the screen was already hidden, so the game cameras
        // come back after a load unless a cutscene is showing.
        if (!state && !MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence)
            && Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame)
        {
            if (null != MiracleGameManager.Instance.mainCamera && !MiracleGameManager.Instance.mainCamera.enabled)
            {
                MiracleGameManager.Instance.mainCamera.enabled = true;
            }
            if (null != MiracleGameManager.Instance.topCamera && !MiracleGameManager.Instance.topCamera.enabled)
            {
                MiracleGameManager.Instance.topCamera.enabled = true;
            }
        }

        // Reached on every call except the early return above.
        MiracleGameManager.Instance.IsLoadScens = false;
    } 
 
 
    /// <summary>
    /// Shows the screen and sets its background. A texture passed in is used directly. With null, a
    /// default picture bundle is loaded asynchronously and applied once it arrives.
    /// </summary>
    public void UpdateTexture(Texture m_loadtexture)
    {
        SetLoadingPicState(true);
        if (null != m_Texture)
        {
            if (null != m_loadtexture)
            {
                // The old texture is cleared before the new one is assigned, then Update is called
                // so the widget redraws at once.
                if (null != m_Texture.mainTexture)                
                    m_Texture.mainTexture = null;
                
                m_Texture.mainTexture = m_loadtexture;               
                m_Texture.Update();
                m_loadtexture = null;
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(name, MiracleEnumType.TargetType.TEXTURE, false);
            }
            else
            {
                string pictureName = "loading_0" + UnityEngine.Random.Range(1, 2);
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(pictureName, MiracleEnumType.TargetType.TEXTURE, false);
                // The bundle entry is removed and then loaded again; the callback checks that the
                // widget still exists because the loading screen may be torn down before the asset
                // arrives.
                MiracleResourceManager.Instance.LoadAssetBundle(pictureName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
                {
                    Texture texture = (Texture)asset;
                    if (texture != null && m_Texture != null)
                    {

                        if (null != m_Texture.mainTexture)
                        {
                            m_Texture.mainTexture = null;
                        }

                        m_Texture.mainTexture = texture;
                        m_Texture.Update();
                        texture = null;
             
                    }
                });
            }
        }
    }   


    /// <summary>
    /// Starts a scene change to nextName. Errors while rebuilding game-manager objects are only
    /// logged, so the load still starts. The order matters: the game cameras are switched off
    /// before the loading screen takes over, and the loaded-bundle list is cleared after the
    /// coroutine has been started.
    /// </summary>
    public void LoadNextScenes()
    {
        try
        {
            // Called again here in case Awake has not run yet; the init flag makes the second call
            // a no-op.
            InitComponent();
            MiracleGameManager.Instance.mainCamera.enabled = false;
            MiracleGameManager.Instance.topCamera.enabled = false;
            MiracleGameManager.Instance.DestroySecurity();
            // The security object is destroyed before it is created again.
            MiracleGameManager.Instance.CreateSecurity();
            MiracleGameManager.Instance.CreateAudioArea();
            MiracleGameManager.Instance.CreateTransport();         
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError("LoadNextScenes error " + e.ToString());
        }      

        // Enabling the component raises OnEnable, which resets the slider and shows 0 before the
        // coroutine reports progress.
        if(!enabled) enabled = true;           
        // nextName must be set through NextName before this call; ChangeScene ignores an empty or
        // already loaded scene only by comparing names.
        StartCoroutine(ChangeScene(nextName));
        PlayerStopMove();
        CloseCopyTime();
        MiracleResourceManager.Instance.LoadedAssetBundleClear();
        ClearFlowLab();
    }

    /// <summary>
    /// Clears the on-screen announcement log, if that UI exists, so messages from the old scene do
    /// not carry over.
    /// </summary>
    public void ClearFlowLab()
    {
        if(null != MiracleUIAmouncement.Instance)
        {
            MiracleUIAmouncement.Instance.ClearAllLogs();
        }
    }

    /// <summary>
    /// Runs on every enable, including the one raised by LoadNextScenes, to reset the progress
    /// display.
    /// </summary>
    public void OnEnable()
    {
        tempprocess = 0;
        // m_Slider is null until InitComponent has run, so an enable that happens before setup
        // skips the reset.
        if(null != m_Slider)
        {
            m_Slider.value = 0.0f;
            if (m_deco.gameObject != null)
            {
                m_deco.gameObject.SetActive(false);
                m_deco.transform.localPosition = new Vector3(0, m_deco.transform.localPosition.y, 0);
            }    
        }
        // The label is filled from language entry 812 with "0", the same format SetLoadingProgress
        // uses for later values.
        if(null != m_process)
            m_process.text = Singleton<MiracleLanguageManager>.Instance.GetText(812,"0");
    }        


    /// <summary>
    /// Takes progress as a whole percent from 0 to 100 and only ever moves the display forward.
    /// Example: 45 with a line width of 1000 sets the slider to 0.45, formats the label from entry
    /// 812 with 45, and moves the decoration to x = 450.
    /// </summary>
    public void SetLoadingProgress(int progess)
    {
        float curprogress = progess * 0.01f;
        if (!m_deco.gameObject.activeInHierarchy)
            m_deco.gameObject.SetActive(true);
        // Values at or below the current slider value are ignored, so a late or repeated report
        // cannot move the bar backwards.
        if (curprogress > m_Slider.value)
        {
            m_Slider.value = progess* 0.01f;
            m_process.text = Singleton<MiracleLanguageManager>.Instance.GetText(812, progess);
            // The decoration rides along the line by the same fraction, rounded down to whole
            // pixels; its y is kept.
            m_deco.transform.localPosition = new Vector3(Mathf.FloorToInt(curprogress * m_line.width), m_deco.transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// Stops task path-finding and, when a player object exists, the player's hang controller;
    /// unlike StopHang it does not touch the IsHang setting or the UI text.
    /// </summary>
    public void PlayerStopMove()
    {
        MiracleTaskMoveControl.Instance.TaskPathFinding = false;
        if (null != MiracleGameManager.Instance.m_player)
        {
            MiraclePlayerHangController hang = MiracleGameManager.Instance.MainPlayerHangController;
            hang.StopHang();
        }
    }

    /// <summary>
    /// Turns off the hero's hang setting, stops the hang controller and refreshes the hang text; it
    /// does nothing when no hero is online.
    /// </summary>
    public void StopHang()
    {

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
            if (null != MiracleGameManager.Instance.m_player)
            {
                MiraclePlayerHangController hang = MiracleGameManager.Instance.MainPlayerHangController;
                hang.StopHang();
            }
            if (null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.UpdateHungText();
            }
        }
    }

    /// <summary>
    /// Coroutine that loads nextScene from its asset bundle. It does nothing when that scene is
    /// already being loaded or is the current level. On a download error it logs, clears tempName
    /// and hides the screen; on success it follows the path described below.
    /// </summary>
    public IEnumerator ChangeScene(string nextScene)
    {
        if (tempName != nextScene && UnityEngine.Application.loadedLevelName != nextScene)
        {
            tempName = nextScene;
            // The bundle file name is the lower-cased scene name plus .unity.a, first looked for
            // under the read-only path.
            string tpAssetPath = FileHelper.Instance.readOnlyPath + nextScene.ToLower() + ".unity.a";
            string assetPath = "";
            if (FileHelper.Instance.Exists(tpAssetPath))
            {
                assetPath = "file:///" + tpAssetPath;
            }
            else
            {
                assetPath = FileHelper.Instance.datapath + nextScene.ToLower() + ".unity.a";
            } 

            // The using block disposes the WWW object when the coroutine leaves it, including the
            // early error path.
            using (WWW www = new WWW(assetPath))
            {
                yield return www;

                if (www.error != null)
                {
                    UnityEngine.Debug.LogError(www.error);
                    tempName = string.Empty;
                    SetLoadingPicState(false);
                }
                else
                {
                    // The bundle must stay loaded while the level loads, since the scene comes
                    // from it; it is unloaded only after LoadedOK.
                    AssetBundle _bundle = www.assetBundle;   
                    async = Application.LoadLevelAsync(nextScene);
                    StopHang();
                    int displayProgress = 0;
                    int toProgress = 0;
                    // With activation held back, Unity stops the reported progress at 0.9 until
                    // activation is allowed, which is why the loop below ends at 0.9.
                    async.allowSceneActivation = false;                
                    // Shows the real progress up to 90 percent, one update per frame.
                    while (!async.isDone && async.progress < 0.9f)
                    {
                        displayProgress = (int)(async.progress * 100);
                        if (displayProgress >= tempprocess)
                            SetLoadingProgress(displayProgress);

                        yield return null;
                    }
                    // The rest of the bar is faked: the display climbs 10 per frame and is clamped
                    // at 100. Example: from 89 it shows 99, then 100.
                    toProgress = 100;
                    while (displayProgress < toProgress)
                    {
                        displayProgress += 10;
                        if (displayProgress > toProgress)
                        {
                            displayProgress = toProgress;
                        }
                        SetLoadingProgress(displayProgress);
                        yield return null;
                    }
                    // If a cutscene panel is open, the scene is activated here and the coroutine
                    // waits, one frame at a time, until the cutscene reports HasCreateOK or its
                    // instance disappears.
                    if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence))
                    {
                        async.allowSceneActivation = true;
                        while (null != MiracleUICutsence.Instance)
                        {
                            if (!MiracleUICutsence.Instance.HasCreateOK)
                                yield return null;
                            else
                                break;
                        }
                    }
                    // Waits for any camera or scene move flagged by IsMoiving to finish before
                    // handing control back.
                    while (null != MiracleGameManager.Instance && MiracleGameManager.Instance.IsMoiving)
                    {
                        yield return null;
                    }
                    // The caller's action runs before LoadedOK, so it sees the new scene before
                    // the game UI is restored.
                    if (null != action)
                    {
                        action();
                    }
                    LoadedOK();
                    // Passing false unloads only the bundle's compressed data and keeps the
                    // objects already loaded from it.
                    _bundle.Unload(false);
                    tempName = string.Empty;
                    // A half-second pause before LoadOK is set and the screen is hidden, so the
                    // new scene can settle behind it.
                    yield return new WaitForSeconds(0.5f);
                    // Set before the hide call; from now on, requests to show the loading picture
                    // are ignored.
                    LoadOK = true;
                    SetLoadingPicState(false);
                    
                    // Any movie player still held by the game manager is destroyed once the screen
                    // is gone.
                    if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.m_moviePlayer != null)
                    {
                        MiracleGameManager.Instance.DestoryMovie();
                    }
                }
            }
     
        }
    }
    
    bool loadOK = false;
    /// <summary>
    /// Becomes true after a scene load finishes; SetLoadingPicState then refuses to show the
    /// screen.
    /// </summary>
    public bool LoadOK
    {
        set { loadOK = value; }
        get { return loadOK; }
    }
   /// <summary>
   /// Publishes an instance-leave event, except while the hero is in the story.
   /// </summary>
   public void CloseCopyTime()
   {
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole != null && ! Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
            MiracleEventCenter.Instance.Publish<MiracleInstanceOutIn>(null, new MiracleInstanceOutIn(true));
   }

   /// <summary>
   /// Updates the task panel and instance panels to match where the hero now is. In the story, the
   /// task window is hidden and the single-instance panel is closed; otherwise the task window is
   /// shown only outside copy maps and its task list is refreshed when shown.
   /// </summary>
   public void UIPanelUpdate()
   {
       var roleInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole;
       if(roleInfo == null)
       {
            return;
       }
       if (roleInfo.isInStory)
       {
            if(null != MiracleTaskManager.Instance)
                MiracleTaskManager.Instance.gameObject.SetActive(false);
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UISingleInstance);      

        }
       else
       {
            if(null != MiracleTaskManager.Instance)
            {
                bool t_active = !roleInfo.IsInCopyMap;
                MiracleTaskManager.Instance.gameObject.SetActive(t_active);

                if (t_active)
                    MiracleTaskManager.Instance.RefreshTasks_WindowTask();
            }
       }
   }

   /// <summary>
   /// Finishes a scene change. It releases scene activation if the coroutine has not done so yet
   /// and, unless a cutscene is open, turns on the HUD and both game cameras. It then makes sure
   /// the main game UI exists and is updated for the current map. It reads async, so it is only
   /// valid after ChangeScene started a load.
   /// </summary>
   public void LoadedOK()
   {
       if(!async.allowSceneActivation)
           async.allowSceneActivation = true;

        // Without an online hero, only scene activation is handled.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
            return;

        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence))
        {            
            if(!HUDRoot.Instance.gameObject.activeSelf)
                HUDRoot.Instance.gameObject.SetActive(true);

            if (!MiracleGameManager.Instance.mainCamera.enabled)
            {
                MiracleGameManager.Instance.mainCamera.enabled = true;
            }
            if (!MiracleGameManager.Instance.topCamera.enabled)
                MiracleGameManager.Instance.topCamera.enabled = true;
        }
        // Once the hero has entered the game, an existing GameUI is updated in place; only a
        // missing one is opened through ShowPanel.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame)
        {
            var gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            // When GameUI has never been loaded, ShowPanel creates it; the callback publishes the
            // skill-button and head-info events and applies safe-zone and minimap state.
            if (gameUI == null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, Vector3.zero,                                
                                    (mode) =>
                                    {
                                        MiracleEventCenter.Instance.Publish<MiracleSkillBindBtnEvent>(null, new MiracleSkillBindBtnEvent());
                                        MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo());

                                        mode.UpdateSafeState(Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
                                        BigMapInfo bigMap = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                                        // A map whose BigMapInfo isMini is 1 shows the mini flag.
                                        mode.m_UIMap.UpdateMiniFlag(bigMap.isMini == 1);
                                        UIPanelUpdate();
                                    });
            }
            else
            {
                BigMapInfo bigMap = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                gameUI.m_UIMap.UpdateMiniFlag(bigMap.isMini == 1);
                UIPanelUpdate();
            }
        }
        else
        {            
            // Before the hero has entered the game, GameUI is always requested through ShowPanel,
            // which reuses the cached panel if it already exists.
            MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, Vector3.zero,                            
                                (mode) =>
                                {   
                                    MiracleEventCenter.Instance.Publish<MiracleSkillBindBtnEvent>(null, new MiracleSkillBindBtnEvent());
                                    MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo());
                                    mode.UpdateSafeState(Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);

                                    UIPanelUpdate();
                                });
        }
     }
}
