/*
 * Drives scene changes for the game manager and holds the per-scene state that other code reads.
 * LoadLevelAsync shows a map-specific loading texture and starts the Unity scene load; Unity then
 * calls OnLevelWasLoaded, which runs the exit actions for the previous scene and the enter actions
 * for the new one, refreshes map flags through InitMapInfo and clears instance events. The enter
 * and exit action tables are filled through the Add/Remove methods and by InitSceneAction. The
 * mapInfo, isInEvent04 and Loading.LoadOK values set on this path later decide whether mounting is
 * allowed and how many other players RefreshPlayerInScreen shows. The rest covers preloading
 * models and materials, HUD titles and the teardown in Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

public partial class MiracleGameManager : MonoBehaviour
{
    private void LoadLevelAsync(string scenece)
    {
        // Subscribers are told the load is starting before the texture is chosen or any asset
        // request is made.
        MiracleEventCenter.Instance.Publish<MiracleStartLoadSceneEvt>(null, new MiracleStartLoadSceneEvt());
        int index = 0;
        string texName = "";
        // The loading picture comes from the destination map's config; with no online hero or no
        // config entry, index stays 0 and the default branch below is used.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            BigMapInfo mapBasicInfo = InfoMgr<BigMapInfo>.Instance.InfoDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.desMapId];
            if (mapBasicInfo != null)
                index = mapBasicInfo.loading;
            otherRoleSkillEffectEndTime.Clear();
        }
       
        if (0 == index)
        {
            // Unity's integer Random.Range excludes its upper bound, so (1, 2) returns 1 and the
            // name built is "loading_01".
            int random = UnityEngine.Random.Range(1, 2);
            texName = "loading_0" + random.ToString();
        }
        else
        {
            texName = "loading_" + index.ToString();
        }

        // RefreshPlayerInScreen reads LoadOK, and while it is false no other player is shown.
        Loading.LoadOK = false;
        // Any bundle already cached for this texture is removed first, so the load below makes a
        // fresh request.
        MiracleResourceManager.Instance.RemoveLoadAssetBundle(texName, MiracleEnumType.TargetType.TEXTURE, false);
        if (Instance.isSplitPackageEdition)
        {
            // In a split package the chosen texture may not be downloaded; if it is missing,
            // loading_01 is used instead.
            if (MiracleResourceManager.Instance.IsResExists(texName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture)))
            {
                MiracleResourceManager.Instance.LoadAssetBundle(texName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
                {
                    if (null != asset)
                    {
                        Texture tex = asset as Texture;
                        Loading.UpdateTexture(tex);
                    }
                    // With the guide story open, the scene load starts only inside this callback,
                    // after the texture request finishes. Otherwise it starts at the end of the
                    // method and does not wait for the texture.
                    if (SDKController.Instance.IsGuideStoryOpen)
                    {
                        Application.LoadLevelAsync(scenece);
                    }
                });

            }
            else
            {
                texName = "loading_01";
                MiracleResourceManager.Instance.LoadAssetBundle(texName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
                {
                    if (null != asset)
                    {
                        Texture tex = asset as Texture;
                        Loading.UpdateTexture(tex);
                    }
                    if (SDKController.Instance.IsGuideStoryOpen)
                    {
                        Application.LoadLevelAsync(scenece);
                    }
                });
            }
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle(texName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
            {
                if (null != asset)
                {
                    Texture tex = asset as Texture;
                    Loading.UpdateTexture(tex);
                }
                if (SDKController.Instance.IsGuideStoryOpen)
                {
                    Application.LoadLevelAsync(scenece);
                }
            });
        }

        // This path starts the scene at once without waiting for the texture callback; activation
        // is allowed as soon as loading is done.
        if (!SDKController.Instance.IsGuideStoryOpen)
        {
            AsyncOperation sceneLoad = Application.LoadLevelAsync(scenece);
            sceneLoad.allowSceneActivation = true;
        }
    }

    public void OnMount(bool mount)
    {
        // The mount request is sent only on maps whose canMount is 1, with an online hero who has
        // a horse (CurrHorseId not 0). mapInfo is the value InitMapInfo set for the current map.
        if (mapInfo.canMount == 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId != 0)
        {
            CmdHorseMountReq msg = new CmdHorseMountReq();
            msg.mount = mount;
            byte[] data = Message<HorseMountMessage>.Instance.GetData<CmdHorseMountReq>(msg);
            NetClient.Instance.SendData(data, true);
        }
    }

    public void StartMount()
    {
        // Mounting is throttled: the hero must be unmounted, more than HorseInterval seconds must
        // have passed since the last attempt, and more than SkillInterval seconds since
        // StopSkillTime.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount && (UnityEngine.Time.realtimeSinceStartup - Startmovetime) > HorseInterval && (UnityEngine.Time.realtimeSinceStartup - StopSkillTime) > SkillInterval)
        {
            // The attempt time is saved even when a server transform blocks the request, so the
            // next try must again wait HorseInterval.
            Startmovetime = UnityEngine.Time.realtimeSinceStartup;
            if (!Singleton<MiracleTransformerMessage>.Instance.m_IsServerTransformerIng)
            {
                Mounttime = UnityEngine.Time.realtimeSinceStartup;
                OnMount(true);
            }
        }
    }

    //preload all profession's base model
    public void InitPlayerBaseModel()
    {
        //preload base models
        for (int i = 0; i < modelArray.Length; i++)
        {
            // For each base model name, the full path is resolved as an ACTION bundle and its
            // dependency paths are gathered before the model is requested as a ROLE GameObject
            // with no callback.
            string bundle = MiracleResourceManager.Instance.GetAssetBundleFullPath(modelArray[i], MiracleEnumType.TargetType.ACTION);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(bundle);
            MiracleResourceManager.Instance.LoadAssetBundle(modelArray[i], MiracleEnumType.TargetType.ROLE, typeof(GameObject), null);
        }
    }

    public void InitShadowMat()
    {
        // The shadow material loads asynchronously and only once; shadowMat stays null until the
        // callback assigns it.
        if (shadowMat == null)
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ShadowMat/HeroShow", MiracleEnumType.TargetType.STANDALONE, typeof(Material), (asset) =>
            {
                shadowMat = asset as Material;
            });
        }
        // These three checks only log when the shared textures are not yet loaded; they do not
        // load them.
        if (MiracleResourceManager.Instance.Cube == null)
            DebugUtil.Log("Preload Cubemap Resource");
        if (MiracleResourceManager.Instance.Mip == null)
            DebugUtil.Log("Preload Mip Resource");
        if (MiracleResourceManager.Instance.Noise == null)
            DebugUtil.Log("Preload Noise Resource");

        MiracleResourceManager.Instance.PreLoadDontDestroyToonTextrue();
    }

    public void RefreshPlayerInScreen()
    {
        // Outside map 303 there is nothing to do without other role models or a local player. On
        // map 303 the method goes on, so monsters can still be ranked.
        if (!isInEvent04)
            if (Singleton<MiracleData>.Instance.rolesModel.Count == 0 || m_player == null)
                return;

        roleModelList.Clear();   

        if (isInEvent04)
        {
            // On map 303 monster models are ranked along with players; their uint keys widen to
            // ulong so both share one list and one rolesRenderIsActive table.
            foreach (KeyValuePair<uint, Transform> roleModel in Singleton<MiracleData>.Instance.monstersModel)
            {
                roleModelList.Add(new KeyValuePair<ulong,Transform>(roleModel.Key,roleModel.Value));
            }
        }

        foreach (KeyValuePair<ulong, Transform> roleModel in Singleton<MiracleData>.Instance.rolesModel)
        {
            roleModelList.Add(roleModel);
        }

        // After sorting, only the first maxNumber entries are rendered. For example, with
        // AllowShowPeopleNum 5 and 8 models, entries 0 to 4 are set active and 5 to 7 inactive.
        roleModelList.Sort(RoleModelComparer.Instance.Compare);
        
        // The cap is 0, hiding everyone, when net players are shielded, when power saving is on,
        // or while the loading screen has not finished.
        int maxNumber = (isShieldNetPlayer || isSavePowerMode) ? 0 : Instance.Loading.LoadOK ? Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AllowShowPeopleNum : 0; 
        
        for (int i = 0; i < roleModelList.Count; i++)
        {
            bool isActive = i < maxNumber;
            Singleton<MiracleData>.Instance.rolesRenderIsActive[roleModelList[i].Key] = isActive;
            // Every entry gets its flag recorded, but the render refresh runs only on models that
            // already have children.
            if (roleModelList[i].Value.childCount > 0)
            {
                RefreshRoleRendered(roleModelList[i].Key,roleModelList[i].Value, isActive);
            }
        }
    }

    void OnDestroy()
    {
		if (m_whiteItemType != null)
        {
			m_whiteItemType.Clear();
			m_whiteItemType = null;
		}
        // The static Instance is cleared so later callers do not reach this destroyed component.
        Instance = null;
    }

    public void InitItemWithModelDic()
    {
        // Const entry 120 is a '|' list of item ids. Each item's model field is a '|' list paired
        // by position with the '|' list of "min#max" ranges in const entry 39.
        ConstData itemIdData = InfoMgr<ConstData>.Instance.GetInfo(120);
        if (itemIdData != null)
        {
            string[] itemIds = itemIdData.constdata.Split('|');
            for (int i = 0; i < itemIds.Length; i++)
            {
                int itemId = 0;
                if(int.TryParse(itemIds[i], out itemId))
                {
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                    if(itemInfo != null)
                    {
                        string[] models = itemInfo.model.Split('|');
                        ConstData modelRangeData = InfoMgr<ConstData>.Instance.GetInfo(39);
                        string[]  modelRanges = modelRangeData.constdata.Split('|');

                        for(int j = 0; j < models.Length; j ++)
                        {
                            // Ranges are stored only when the two lists have the same length. For
                            // example, ranges "0#10|11#20" and models "a|b" give item → [(0,10)→a,
                            // (11,20)→b]; with a count mismatch nothing is stored for that item.
                            if(modelRanges.Length == models.Length)
                            {
                                string[] modelMinMaxs = modelRanges[j].Split('#');
                                int min = 0;
                                int max = 0;
                                // A range whose min or max does not parse is logged and skipped;
                                // the item's other ranges are still added.
                                if(!int.TryParse(modelMinMaxs[0], out min))
                                {
                                    DebugUtil.LogError("Resolve min value error, itemInfo id = " + itemId.ToString()); 
                                    continue;
                                }
                                if(!int.TryParse(modelMinMaxs[1], out max))
                                {
                                    DebugUtil.LogError("Resolve max value error, itemInfo id = " + itemId.ToString());
                                    continue;
                                }
                                // Entries are appended, so running this again adds duplicate
                                // ranges for the same item.
                                if (!itemIdToModels.ContainsKey(itemId))
                                    itemIdToModels.Add(itemId, new List<KeyValuePair<KeyValuePair<int, int>,string>>());
                                itemIdToModels[itemId].Add(new KeyValuePair<KeyValuePair<int, int>,string>(new KeyValuePair<int,int>(min,max), models[j]));
                            }
                        }
                    }
                }
            }


        }
    }

    void InitComponent()
    {
        // The init flag makes the setup run once; a second call would add the camera components
        // again.
        if (init)
        {
            return;
        }
        init = true;
        //components initialize

        baseModel = transform.FindChild("BaseModel");
        parent = transform.FindChild("Parent");
        // The main camera gets the quake, shelter-detect, radial blur and follow components; only
        // the follow component is kept in a field.
        GameObject mainGo = transform.FindChild("Camera/Main Camera").gameObject;
        GameObject topGo = transform.FindChild("Camera/TopCamera").gameObject;
        mainCamera = Singleton<ToolHelper>.Instance.GetComponent<Camera>(mainGo);
        topCamera = Singleton<ToolHelper>.Instance.GetComponent<Camera>(topGo);
        Singleton<ToolHelper>.Instance.AddComponent<MiracleCameraQuakeController>(mainGo);
        Singleton<ToolHelper>.Instance.AddComponent<MiracleCharacterShelterDetect>(mainGo);
        Singleton<ToolHelper>.Instance.AddComponent<RadialBlur>(mainGo);
        cameraFollow = Singleton<ToolHelper>.Instance.AddComponent<MiracleCameraFollow>(mainGo);
        Singleton<ToolHelper>.Instance.AddComponent<MiracleTopCameraFollow>(topGo);
    }

    public void AddEnterSceneAction(string sceneName, Action action)
    {
        // Actions chain as a multicast delegate, so adding the same action twice makes it run
        // twice on each scene change.
        if (OnEnterSceneActDic.ContainsKey(sceneName))
        {
            OnEnterSceneActDic[sceneName] += action;
        }
        else
        {
            OnEnterSceneActDic.Add(sceneName, action);
        }
    }

    public void RemoveEnterSceneAction(string sceneName, Action action)
    {
        // Removing the last action leaves the key with a null delegate, which is why
        // OnLevelWasLoaded checks for null before invoking.
        if (OnEnterSceneActDic.ContainsKey(sceneName))
        {
            OnEnterSceneActDic[sceneName] -= action;
        }
    }

    public void AddExitSceneAction(string sceneName, Action action)
    {
        if (OnExitSceneActDic.ContainsKey(sceneName))
        {
            OnExitSceneActDic[sceneName] += action;
        }
        else
        {
            OnExitSceneActDic.Add(sceneName, action);
        }
    }

    public void RemoveExitSceneAction(string sceneName, Action action)
    {
        if (OnExitSceneActDic.ContainsKey(sceneName))
        {
            OnExitSceneActDic[sceneName] -= action;
        }
    }

    void InitSceneAction()
    {
        // Leaving Event09 always resets isMapBanAutoRecover. The arena list requests follow only
        // when the map just left is 307 and the arena result panel is not showing.
        AddExitSceneAction("Event09", () =>
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isMapBanAutoRecover = false;
            }

            // lastMapId still holds the map being left, because OnLevelWasLoaded runs the exit
            // actions before updating it.
            if (lastMapId != 307) return;
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.ArenaAccount))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
                {
                    foreach (ArenaInfo arenaInfo in InfoMgr<ArenaInfo>.Instance.InfoDic.Values)
                    {
                        // One list request is sent for each arena whose minimum level the hero
                        // meets; each arena above the hero's level shows the error tip.
                        if (arenaInfo.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            CmdArenaInstanceListReq arenaListMsg = new CmdArenaInstanceListReq();
                            arenaListMsg.infoId = arenaInfo.id;

                            byte[] data = Message<ArenaMessage>.Instance.GetData<CmdArenaInstanceListReq>(arenaListMsg);
                            NetClient.Instance.SendData(data, true);
                        }
                        else
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true, false);
                        }
                    }
                }
            }
        });

        AddEnterSceneAction("Event09", () =>
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                // Entering Event09 sets the flag that the exit action above clears again.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isMapBanAutoRecover = true;
            }
        });

        AddEnterSceneAction("Event03", () => {
            // The monster controller is attached to the scene's object tagged BindScript, if there
            // is one; the call name suggests it reuses an existing component.
            GameObject bindScriptGo = GameObject.FindGameObjectWithTag("BindScript");
            if (null != bindScriptGo)
            {
                Singleton<ToolHelper>.Instance.GetComponentNeed<Event03MonsterController>(bindScriptGo);
            }
        });

        AddEnterSceneAction("Event05", () =>
        {
            GameObject bindScriptGo = GameObject.FindGameObjectWithTag("BindScript");
            if (null != bindScriptGo)
            {
                Singleton<ToolHelper>.Instance.GetComponentNeed<Event05MonsterController>(bindScriptGo);
            }
        });

        AddExitSceneAction("Event04", () =>
        {
            //檢查切換角色模型與動作(炎狱返回，出INSTANCE檢查)
            if (m_player != null && MainPlayerCharacterCustomization != null)
            {
                // The main character is rebuilt from the body items stored for its current
                // occupation when it leaves Event04.
                OccupationInfo career = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                Dictionary<uint, MiracleItemInfo> showItems = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                MainPlayerCharacterCustomization.Init();
                MainPlayerCharacterCustomization.CreateCharacter(showItems, career, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe, null, false);
            }
        });
    }

    void InitMapInfo()
    {
        if (null == Singleton<MiracleHero>.Instance.OnLineHeroRole)
            return;

        // desMapId is used here; OnLevelWasLoaded stores mapId into lastMapId.
        mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.desMapId);
        if (mapInfo != null)
        {
            // Map 303 turns on the monster ranking in RefreshPlayerInScreen, and the two idle
            // checks run only where their times are nonzero.
            isInEvent04 = mapInfo.ID == 303;     
            isNeedCheckReliveIdle = mapInfo.reliveAutoAttackTime != 0;
            isNeedCheckIdle = mapInfo.idleAutoAttackTime != 0;
            mapLimitEffectNum = mapInfo.otherRoleEffectNum;

            canUseEmergency = mapInfo.recoverBuff == 0;
            // sceneChangedCallBack runs after the map flags are updated but before the hang area
            // and mount button are set.
            if (sceneChangedCallBack != null)
            {
                sceneChangedCallBack();
            }
            if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                // Same-map hanging wins when both flags are set; when neither is set, the hero's
                // HangArea keeps its earlier value.
                if (mapInfo.isSameMapHang != 0)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea = HangArea.HangArea_SameMap;
                }
                else if (mapInfo.isSameScreenHang != 0)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.HangArea = HangArea.HangArea_SameScreen;
                }
                
            }
            if (null != Instance.GameUI)
            {
                Instance.GameUI.m_UIMap.UpdateMountBtnState();
            }
        }
    }

    void OnLevelWasLoaded()
    {
        // The scene actions run only when the level name changes; reloading the same scene skips
        // them but still refreshes map info below.
        if (Application.loadedLevelName != lastLevelName)
        {
            if (Application.loadedLevelName.Equals("lobby", StringComparison.Ordinal))
            {
                LobbyMusic();
            }

            // MiracleLoading is a transit scene: it runs no actions and does not become
            // lastLevelName. For Event09 → MiracleLoading → lobby, Event09's exit actions and
            // lobby's enter actions both run when lobby loads.
            if (!Application.loadedLevelName.Equals("MiracleLoading", StringComparison.Ordinal))
            {
                if (OnExitSceneActDic.ContainsKey(lastLevelName) && OnExitSceneActDic[lastLevelName] != null)
                {
                    OnExitSceneActDic[lastLevelName]();
                }
                if (OnEnterSceneActDic.ContainsKey(Application.loadedLevelName) && OnEnterSceneActDic[Application.loadedLevelName] != null)
                {
                    OnEnterSceneActDic[Application.loadedLevelName]();
                }

                //加载技能的特效
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
                {
                    fxGo = GameObject.FindGameObjectWithTag("Fx");
                    // A quality setting of 0 turns off the scene's Fx object.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 0 && null != fxGo)
                    {
                        //低画质关闭特效
                        fxGo.SetActive(false);
                    }

                    foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.skills)
                    {
                        SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(item.Key);
                        Singleton<ToolHelper>.Instance.PreloadSkillEffect(skillInfo, true);
                    }
                }

                // lastLevelName and lastMapId are updated only after the exit actions, which
                // depend on the old values.
                lastLevelName = Application.loadedLevelName;
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
                {
                    lastMapId = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
                }

                if (Instance.GameUI != null && Instance.GameUI.m_EventTips != null)
                {
                    Instance.GameUI.m_EventTips.NewSplitTime();
                }
            }

            // Scene audio is set up again on every new scene, transit scenes included.
            MiracleAudioManager.Instance.InitSceneAudioSource();
        }

        //initialize changed map infomation
        InitMapInfo();
        // Instance events registered with RegisterInstanceEvent last only until the next scene
        // load.
        instacneEventDic.Clear();//clear current instance event
        if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            // Music mute follows the hero's setting after each load.
            MiracleAudioManager.Instance.MuteMusic(!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic);
        }
    }

    //when enter instance,close match view and close disable popup view 
    public void OnEnterInstance()
    {
        // Entering an instance closes the match view and a set of panels that would otherwise stay
        // open over it.
        if (null != GameUI)
        {
            GameUI.CloseMatchInstace();
        }
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIClimbTowerInstance))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIClimbTowerInstance);
        }
        
        if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIDailyActivityReward))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
        }
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITeam02))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITeam02);
        }
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIClimbTowerInstance))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIClimbTowerInstance);
        }
        if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIKalimaTemple))
        {
            // The Kalima panel is shown as the target panel just before it is closed.
            MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UIKalimaTemple );
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKalimaTemple);
        }
    }
    //preload model source
    public bool ContainSourceModel(string key)
    {
        return sourceModel.ContainsKey(key);
    }

    public void AddSourceModel(string key, GameObject model)
    {
        if (!ContainSourceModel(key))
        {
            // The first model added for a key is kept; a later one with the same key is ignored
            // and not reparented.
            sourceModel.Add(key, model);
            // Source models are parented under baseModel, so Clear removes them from both the
            // table and the hierarchy.
            model.transform.parent = baseModel;
        }
    }

    public GameObject GetSourceModel(string key)
    {
        if (ContainSourceModel(key))
            return sourceModel[key];

        return null;
    }

    public void DoInstanceEvent(int id)
    {
        // An id with no registration, or one registered with null, does nothing.
        if (instacneEventDic.ContainsKey(id))
        {
            Action action = instacneEventDic[id];
            if (action != null)
            {
                action();
            }

        }
    }

    //register callback
    public void RegisterInstanceEvent(int id, Action action)
    {
        // Registering overwrites any earlier action for the same id instead of chaining.
        instacneEventDic[id] = action;
    }

    //clear when just logout game

    public void Clear()
    {
        // The table is cleared together with baseModel's children, so GetSourceModel returns
        // nothing after Clear.
        sourceModel.Clear();
        Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
        Singleton<ToolHelper>.Instance.DestroyTransChilds(baseModel);
        CanCatchHorseId.Clear();   
        CanCollectNpcId.Clear();
        IsUseJoyStick = true;       
        //删除护身符计时器
        DestroySecurity();
        // The HUD and the panels go only at the frame's end, after the timers' turn: the exp pool's countdown and the practice
        // panel's (moved out when hidden, it stays enabled), which read the role, end here.
        GameUI.m_ExpPool.CancelInvoke("ShowHaveTime");
        if (UIOnlinePracticePanel.Instance != null)
        {
            UIOnlinePracticePanel.Instance.CancelInvoke("UpdateTimer");
        }
        // The hero, destroyed above with the parent's children, also goes only at the frame's end: its hang, which reads
        // the role, stops running here.
        if (MainPlayerHangController != null)
        {
            MainPlayerHangController.enabled = false;
        }
    }

    public void SetAtkModeInfo()
    {
        if (this.GameUI != null && this.GameUI.m_UIHead != null)
        {
            this.GameUI.m_UIHead.SetAtkModeBtn();
        }
    }

    //显示称号
    public void AddPlayerHUD(Role role,MiracleHudInfo hudInfo)
    {
        if (role == null)
        {
            DebugUtil.LogError("AddPlayerHUD role is NULL");
            return;
        }
        // The HUD is always built from the role's current name, guild, health, shield and honor
        // values, and the title is set afterwards.
        this.AddPlayerHUD(role.roleID, role.name, role.nameColor, role.guildJob, role.guildName, role.CurHp, role.MaxHp, role.honor, role.CurShield, role.MaxShield, hudInfo, role.bossBelongFlag, false, false);
        if (!Singleton<MiraclePVPInstanceMessage>.Instance.isPkInstanceing)
            SetHeroTitle(role, hudInfo);
        else
        {
            string str = "";
            if (Singleton<MiraclePVPInstanceMessage>.Instance.isPkInstanceing)
            {
                // In a PvP instance the title depends on this role's max combo kill count; a role
                // missing from roleInfos gets an empty title.
                Proto.PVPRoleInfo model = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Find(model1 => model1.roleId == role.roleID);
                if (model != null)
                {
                    str = GetPvpTitle(model.maxComKillCount);
                }
            }
            SetHeroTitle(role.roleID, str, hudInfo);
        }
	}
}
