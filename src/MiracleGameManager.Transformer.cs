/*
 * Keeps the game manager's player-side state: per-actor buff state groups, flags of the current
 * map, pickup, instance-quit, scene-switch and teleport requests to the server, movie playback, a
 * dimmed power-save mode, and swapping the player between its own model and a transformation
 * model. RemoveBuff keeps the two buff dictionaries in step, and ClearOnLineData empties both.
 * SwitchScenes and TransportPosition share the IsLoadScens guard. Transformation runs from
 * EquipTransformerRing or TransformerPlayer(true) through LoadTransformerAndAction's asynchronous
 * loads into PlayerImmediateTransformer, while TransformerPlayer(false) restores the occupation
 * animator.
 */
using System.Collections.Generic;
using Net;
using Proto;
using UnityEngine;

/// <summary>
/// 游戏管理类
/// </summary>
public partial class MiracleGameManager : MonoBehaviour
{
    /// <summary>
    /// Read-only outside the class. PlayMovie sets it true before loading, and its finish callback
    /// (or a missing player component) sets it back, so overlapping PlayMovie calls are ignored.
    /// </summary>
    public bool IsMoiving
    {
        get
        {
            return m_isLoadingMoive;
        }
        private set
        {
            m_isLoadingMoive = value;
        }
    }// 是否正在播放movie

    /// <summary>
    /// Removes buff state groups by instance id. For each id found in the role's entry of
    /// cBuffDataStateGroupMapping, it first tells the actor's buff container (buffDic[actor][role])
    /// to drop that group, then removes the id from the mapping. Ids not in the mapping are
    /// skipped. Afterwards the role's mapping is dropped once it is empty, and the container is
    /// dropped once its own buffDic is empty. Example: insIds {7, 9} with only 7 mapped removes 7
    /// and ignores 9.
    /// </summary>
    public void RemoveBuff(MiracleEnumType.ActorEnum actoryEnum, ulong roleId, List<ulong> insIds)
    {
        if (cBuffDataStateGroupMapping.ContainsKey(roleId))
        {
            //删除状态组
            for (int i = 0, n = insIds.Count; i < n; i++)
            {
                if (cBuffDataStateGroupMapping[roleId].ContainsKey(insIds[i]))
                {
                    if (buffDic.ContainsKey(actoryEnum) && buffDic[actoryEnum].ContainsKey(roleId))
                    {
                        // Must run before the mapping entry is removed below, since the group
                        // object passed here is read from that entry.
                        buffDic[actoryEnum][roleId].RemoveBuff(cBuffDataStateGroupMapping[roleId][insIds[i]], insIds[i]);
                    }
                    cBuffDataStateGroupMapping[roleId].Remove(insIds[i]);
                }
            }
            if (cBuffDataStateGroupMapping[roleId].Count == 0)
            {
                cBuffDataStateGroupMapping.Remove(roleId);
            }
        }
        // Checked even when the role had no mapping, so an empty container left behind is still
        // removed.
        if (buffDic.ContainsKey(actoryEnum) && buffDic[actoryEnum].ContainsKey(roleId) && buffDic[actoryEnum][roleId].buffDic.Count == 0)
        {
            buffDic[actoryEnum].Remove(roleId);
        }
    }

    void ClearBuffDict()
    {
        // Both dictionaries are cleared together so that no mapping entry outlives its buff
        // container.
        buffDic.Clear();
        cBuffDataStateGroupMapping.Clear();
    }

    /// <summary>
    /// 得到玩家Buff信息
    /// </summary>
    internal List<CBuffData> GetCBuffDataList(MiracleEnumType.ActorEnum actoryEnum, ulong actorId)
    {

        // Returns the nullBuffList field instead of null when the actor has no buffs, so callers
        // can iterate the result without a null check.
        if (buffDic.ContainsKey(actoryEnum) && buffDic[actoryEnum].ContainsKey(actorId))
        {
            return buffDic[actoryEnum][actorId].GetBuffList();
        }
        else
        {
            return nullBuffList;
        }
    }

    /// <summary>
    /// Returns null when the actor has no buff container; otherwise it returns whatever the
    /// container gives for groupId.
    /// </summary>
    public StateGroupBuffData GetStateGroup(MiracleEnumType.ActorEnum actoryEnum, ulong actorId, int groupId)
    {
        if (buffDic.ContainsKey(actoryEnum) && buffDic[actoryEnum].ContainsKey(actorId))
        {
            return buffDic[actoryEnum][actorId].GetStateGroup(groupId);
        }
        return null;
    }

    /// <summary>
    /// 清理联网数据
    /// </summary>
    internal void ClearOnLineData()
    {
        // Empties both buff dictionaries first, then the role-enter data.
        ClearBuffDict();
        ClearRoleEnterGameDict();
    }


    /// <summary>
    /// 得到地图是否是中途退出
    /// </summary>
    internal bool CheckMapIsPlayingNoquit()
    {
        // The map flag is stored as an integer, and only the value 1 counts as true. The method
        // returns false when there is no online role, or when the current map has no BigMapInfo
        // entry, which is also logged.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            var mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            if (mapInfo != null)
            {
                return mapInfo.isPlayingQuit == 1;
            }
            else
            {
                DebugUtil.LogError("未找到bigmapInfo id：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            }
        }
        return false;
    }

    /// <summary>
    /// 当前地图是否是加入队伍地图
    /// </summary>
    internal bool CheckMapIsJoinTeam()
    {
        // Same lookup as above but reads isJoinTeam; any value other than 1, a missing role or a
        // missing map entry gives false.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            var mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            if (mapInfo != null)
            {
                return mapInfo.isJoinTeam == 1;
            }
            else
            {
                DebugUtil.LogError("未找到bigmapInfo id：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            }
        }
        return false;
    }

    /// <summary>
    /// 当前地图是否是打破队伍地图
    /// </summary>
    internal bool CheckMapIsRemoveTeam()
    {
        // Same lookup, reading isRemoveTeam; only 1 gives true.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            var mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            if (mapInfo != null)
            {
                return mapInfo.isRemoveTeam == 1;
            }
            else
            {
                DebugUtil.LogError("未找到bigmapInfo id：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            }
        }
        return false;
    }

    /// <summary>
    /// 当前地图是否是创建队伍地图
    /// </summary>
    internal bool CheckMapIsCreateTeam()
    {
        // Same lookup, reading isCreateTeam; only 1 gives true.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            var mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            if (mapInfo != null)
            {
                return mapInfo.isCreateTeam == 1;
            }
            else
            {
                DebugUtil.LogError("未找到bigmapInfo id：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            }
        }
        return false;
    }

    /// <summary>
    /// 当前地图是否是离开队伍地图
    /// </summary>
    internal bool CheckMapIsLeaveTeam()
    {
        // Same lookup, reading isLeaveTeam; only 1 gives true.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            var mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            if (mapInfo != null)
            {
                return mapInfo.isLeaveTeam == 1;
            }
            else
            {
                DebugUtil.LogError("未找到bigmapInfo id：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            }
        }
        return false;
    }

    /// <summary>
    /// 检测是否自动拾取物品
    /// </summary>
    public void DetectItem()
    {
        //判断拾取cd
        if ((Time.realtimeSinceStartup - Singleton<MiracleHero>.Instance.OnLineHeroRole.contropicktime > Singleton<MiracleHero>.Instance.OnLineHeroRole.detectpicktime)
            && Singleton<MiracleData>.Instance.itemsModel.Count > 0)
        {
            //将key放入list以便遍历
            List<uint> keys = new List<uint>(Singleton<MiracleData>.Instance.itemsModel.Keys);
            // Runs only after the time since the last sent pickup (contropicktime) exceeds
            // detectpicktime and there are ground items. All item ids that qualify are batched
            // into this one request.
            CmdLootPickItemReq cmd = new CmdLootPickItemReq();

            // For each item, type 1 items are filtered by quality using bits of pickSettingVal:
            // bit 1 for color 1, bit 2 for color 2, and bit 4 for color 3 and above. Items of
            // other types skip this filter. The item must then be closer than DetectArea and be
            // unowned (ownid 0) or owned by this role. Example: pickSettingVal 5 (bits 1 and 4)
            // picks colors 1 and 3+ but skips color 2.
            for (int i = 0; i < keys.Count; i++)
            {
                Transform prefab = Singleton<MiracleData>.Instance.itemsModel[keys[i]];
                //优先取拾取脚本缓存的itemTribble，其次拿预制体的itemTrigger，alpha版本不存在itemsTribble缓存故无需担心问题
                MiracleItemTrigger itemTribble = null;
                // A cached trigger takes precedence over reading the component from the item's
                // transform.
                if (Singleton<MiracleData>.Instance.itemTriggers.ContainsKey(keys[i]))
                {
                    itemTribble = Singleton<MiracleData>.Instance.itemTriggers[keys[i]];

                }
                else
                {
                    itemTribble = prefab.GetComponent<MiracleItemTrigger>();
                }
                var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemTribble.confid);
                if (itemInfo != null && itemInfo.type == 1)
                {

                    if (itemInfo.color == 1)
                    {
                        if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 1) != 1)
                        {
                            continue;
                        }
                    }
                    else if (itemInfo.color == 2)
                    {
                        if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 2) != 2)
                        {
                            continue;
                        }
                    }
                    else if (itemInfo.color >= 3)
                    {
                        if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 4) != 4)
                        {
                            continue;
                        }
                    }
                }
                // Distance is measured from the item transform to m_player.
                float distance = Singleton<ToolHelper>.Instance.CalculateDistance(prefab.position, m_player.position);
                if (distance < DetectArea)
                {
                    //如果要拾取的物品是属于玩家自己的，或者无主标记
                    if (itemTribble.ownid == 0 || itemTribble.ownid == Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        cmd.id.Add(itemTribble.id);
                    }

                }
            }
            // The cooldown timestamp is updated only when a request is sent, so a pass that finds
            // nothing lets the next call check again at once.
            if (cmd.id.Count > 0)
            {
                //发送拾取请求
                byte[] cmdBuff = Message<ItemMessage>.Instance.GetData(cmd);
                NetClient.Instance.SendData(cmdBuff);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.contropicktime = Time.realtimeSinceStartup;
            }
        }
    }

    /// <summary>
    /// Sets the follow offset X and turns topCamera to yaw rotate, keeping its pitch and roll. The
    /// rotation is rewritten only when the yaw differs. Example: local angles (30, 0, 0) with
    /// rotate 45 become (30, 45, 0).
    /// </summary>
    public void SetCameraParam(int x, int rotate)
    {
        cameraFollow.X = x;
        Vector3 cameraAngle = topCamera.transform.localEulerAngles;
        if (cameraAngle.y != rotate)
        {
            topCamera.transform.localRotation = Quaternion.Euler(new Vector3(cameraAngle.x, rotate, cameraAngle.z));
        }

    }


    /// <summary>
    /// 退出副本
    /// </summary>
    public void ExitInstance()
    {
        //发送退出副本请求
        CmdInstanceQuitReq cmd = new CmdInstanceQuitReq();

        // The request has no fields set; it is serialised with QuitInstanceMessage and sent at
        // once.
        byte[] cmdBuff = Message<QuitInstanceMessage>.Instance.GetData(cmd);

        NetClient.Instance.SendData(cmdBuff);
    }


    /// <summary>
    /// Asks the server to move the player to mapId, and returns at once while a scene load is
    /// marked. In the split-package build, if the map's scene is not present locally, it opens the
    /// download panel and returns without marking a load, so the call can be repeated after the
    /// download. A missing MapInfo is only logged, and the request still goes out.
    /// </summary>
    public void SwitchScenes(uint mapId)
    {
        if (IsLoadScens)
            return;

        // FPS quality control is paused before the checks below, so it stays paused even on the
        // early download return.
        if (FPSQualityController.Instance != null)
            FPSQualityController.Instance.PauseFPSQulityControll();

        if (isSplitPackageEdition)
        {
            MapInfo info = InfoMgr<MapInfo>.Instance.GetInfo((int)mapId);
            if (info != null)
            {
                bool hasScene = MiracleResourceManager.Instance.IsSceneExits(info.sceneName);
                if (!hasScene)
                {
                    if (GameUI != null)
                        GameUI.OpenDownLoadDetail();

                    return;
                }
            }
            else
            {
                DebugUtil.LogError("地图id不存在:" + mapId);
            }
        }

        // Set before sending, so any further SwitchScenes or TransportPosition call is ignored
        // until the flag is reset.
        IsLoadScens = true;

        CmdMapRoleChgMapReq cmd = new CmdMapRoleChgMapReq();

        cmd.mapId = mapId;

        byte[] cmdBuff = Message<SwitchSceneMessage>.Instance.GetData(cmd);

        NetClient.Instance.SendData(cmdBuff);
    }
    private void ComfireClose()
    {

    }
    /// <summary>
    /// Sends a teleport to pos on mapID, with the monster id and the transport type cast to int. It
    /// shares the IsLoadScens guard with SwitchScenes but has no split-package scene check.
    /// </summary>
    public void TransportPosition(Vector2 pos, uint mapID, int monsterID, RoleTransportType type)
    {
        if (IsLoadScens)
            return;

        IsLoadScens = true;

        CmdMapRoleTransportReq cmd = new CmdMapRoleTransportReq();
        cmd.mapId = mapID;
        cmd.posx = pos.x;
        cmd.posy = pos.y;
        cmd.monsterInfoId = monsterID;
        cmd.transType = (int)type;
        byte[] cmdBuff = Message<RoleTransportMessage>.Instance.GetData(cmd);
        NetClient.Instance.SendData(cmdBuff);
    }


    /// <summary>
    /// Returns true when the online role is on the guide story map. The map id is resolved once:
    /// constant entry 315 is parsed as an instance id, its StoryInstanceInfo gives the map, and the
    /// result is kept in guidMapId. A value of -1 means not yet resolved.
    /// </summary>
    public bool CheckIsGuidStory()
    {
        bool isGuidStory = false;
        if (guidMapId == -1)//第一次调用的时候初始化guidMapId 
        {
            int instanceId = int.Parse( InfoMgr<ConstData>.Instance.GetInfo(315).constdata);
            StoryInstanceInfo story = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(instanceId);
            guidMapId = story.mapId;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId == guidMapId)
        {
            isGuidStory = true;
        }
        return isGuidStory;
    }


    /// <summary>
    /// Loads the MoviePlayer bundle asynchronously, optionally starts an async load of level
    /// scenece, then plays movieName or the default movie with skip enabled. The player object is
    /// created once under this manager and reused. The finish callback clears IsMoiving and
    /// destroys the player. If no player component is obtained, the flag is cleared straight away
    /// so a later call can try again.
    /// </summary>
    public void PlayMovie(string scenece, string movieName = "")
    {
        if (IsMoiving)
            return;

        // Set before the asynchronous load, so calls made while the bundle is still loading are
        // ignored.
        IsMoiving = true;
        MiracleResourceManager.Instance.LoadUIAssetBundle("MoviePlayer", MiracleEnumType.TargetType.Movie, typeof(GameObject), (action) =>
        {
            if (!(string.IsNullOrEmpty(scenece)))
            {
                // The level load is started without waiting and runs alongside the movie.
                Application.LoadLevelAsync(scenece);
            }
            if (m_moviePlayer == null)
            {
                GameObject bsPrefab = Instantiate(action) as GameObject;
                bsPrefab.transform.parent = transform;
                m_moviePlayer = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMovieTexture>(bsPrefab);
            }
            if (m_moviePlayer != null)
            {
                m_moviePlayer.InitCompoent();
                m_moviePlayer.SetSkipActive(true);
                if (string.IsNullOrEmpty(movieName))
                {
                    m_moviePlayer.PlayAuto("movie/113.ogv");
                }
                else
                {
                    m_moviePlayer.PlayAuto(movieName);
                }

                m_moviePlayer.SetOnFinishCal(() =>
                {
                    IsMoiving = false;
                    DestoryMovie();
                });
            }
            else
            {
                IsMoiving = false;
            }
        });
    }

    /// <summary>
    /// Unloads the media, clears and destroys the player object, and nulls the field, so the next
    /// PlayMovie instantiates a fresh one.
    /// </summary>
    public void DestoryMovie()
    {
        if (m_moviePlayer != null)
        {
            m_moviePlayer.ScrMedia.UnLoad();
            m_moviePlayer.Clear();
            Destroy(m_moviePlayer.gameObject);
            m_moviePlayer = null;
        }
    }

    //该方法获得当前亮度值
    float GetScreenBrightnessValue()
    {
        // Returns a fixed 1 and does not query the device.
        float screenBrightness = 1f;
        return screenBrightness;
    }

    //该方法将手机亮度设置成指定值亮度
    void SetScreenBrightnessValue(float value)
    {
        // Sets the Android window's screenBrightness attribute on the UI thread, where window
        // attributes must be changed. A value of -1 hands brightness back to the system setting.
        // It relies on the Android Java bridge, so it needs an Android player.
        AndroidJavaObject Activity = null;
        Activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

        Activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            //获得Window对象  
            AndroidJavaObject Window = null;
            Window = Activity.Call<AndroidJavaObject>("getWindow");
            //获得LayoutParams对象  
            AndroidJavaObject LayoutParams = null;
            LayoutParams = Window.Call<AndroidJavaObject>("getAttributes");

            //设置screenBrightness  
            LayoutParams.Set<float>("screenBrightness", value);
            // The attributes object is changed locally and takes effect only when it is written
            // back with setAttributes.
            Window.Call("setAttributes", LayoutParams);
        }));
    }
    /// <summary>
    /// Each of these lifecycle callbacks leaves power-save mode, so brightness is restored whenever
    /// the app quits, pauses, resumes or changes focus.
    /// </summary>
    void OnApplicationQuit()
    {
        QuitSavePowerMode();
    }

    void OnApplicationResume()
    {
        QuitSavePowerMode();
    }
    void OnApplicationPause()
    {
        QuitSavePowerMode();
    }

    void OnApplicationFocus()
    {
        QuitSavePowerMode();
    }
    /// <summary>
    /// 进入省电模式
    /// </summary>
    public void EnterSavePowerMode()
    {
        // Dims the screen to savePowerBrightness and shows the power-save overlay through the
        // guide manager when that manager exists.
        SetScreenBrightnessValue(savePowerBrightness);
        isSavePowerMode = true;
        if (MiracleNewGuidelManerger.Instance != null)
        {
            MiracleNewGuidelManerger.Instance.ShowSavePower(true);
        }
        if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting != null)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality;
        }
    }
    /// <summary>
    /// 退出省电模式
    /// </summary>
    public void QuitSavePowerMode()
    {
        // -1 restores the system brightness, and lastTouchTime is reset so idle time counts from
        // now.
        SetScreenBrightnessValue(-1);
        lastTouchTime = Time.realtimeSinceStartup;
        isSavePowerMode = false;
        if (MiracleNewGuidelManerger.Instance != null)
        {
            MiracleNewGuidelManerger.Instance.ShowSavePower(false);
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting != null)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality;
        }
    }

    /// <summary>
    /// 装备变身戒指
    /// </summary>
    /// <param name="bsSkinId">塑形Id</param>
    public void EquipTransformerRing(int bsSkinId)
    {
        // The ring is only preloaded here: passing false makes the loaded model end up hidden
        // under baseModel rather than worn.
        if (m_player == null)
            return;

        LoadTransformerAndAction(false, bsSkinId);   //预加载变身模型或变身状态机
    }


    /// <summary>
    /// 卸载变身戒指
    /// </summary>
    public void UnEquipTransformerRing()
    {
        if (m_player == null)
            return;

        // The transformation is undone first only when the model is active; then the model,
        // controller and action name are handed to DestroyTransformer.
        if (_curBsModel != null && _curBsModel.activeInHierarchy == true)
            TransformerPlayer(false);         //取消变身

        DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName);   //销毁变身模型及变身状态机
    }
    /// <summary>
    /// 执行变身或取消变身
    /// </summary>
    public void TransformerPlayer(bool isTransformer, int bsSkinId = 0)
    {
        if (m_player == null)
            return;

        // Both paths first reactivate every child of m_player; the transform path later hides all
        // but the transformation model again.
        for (int i = 0; i < m_player.childCount; i++)
        {
            GameObject childMode = m_player.GetChild(i).gameObject;
            childMode.SetActive(true);
        }
        if (isTransformer == false)  //取消变身
        {
            if (_curBsModel != null)
            {
                // The model is kept hidden under baseModel rather than destroyed, so a later
                // transform with the same skin can reuse it without reloading.
                _curBsModel.SetActive(false);
                _curBsModel.transform.parent = baseModel;
            }

            NavMeshAgent agent = Instance.MianPlayerNavMeshAgent;
            agent.enabled = false;                                                     //启用navmeshAgent导致包碎导致客户端位置不准去掉navmeshAgent睡动画出现问题
            m_player.gameObject.SetActive(true);                                       //没有断线重连之前默认false  等收到上线消息修改为true。
            agent.enabled = true;
            // The player's capsule is set back to the normal body size (radius 0.08, height 0.3),
            // replacing any size copied from a transformation model.
            var curCapsuleCollider = Singleton<ToolHelper>.Instance.AddComponent<CapsuleCollider>(m_player);
            if (curCapsuleCollider != null)
            {
                curCapsuleCollider.radius = 0.08f;
                curCapsuleCollider.height = 0.3f;
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                // The death states are read before the customization is reinitialised and the
                // controller is reloaded, so the callback can restore them afterwards.
                var deathStand = MainPlayerAnimatorController.DeathStand;
                var deathDown = MainPlayerAnimatorController.DeathDown;
                BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                var characterCustomization = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_player.gameObject);
                if (characterCustomization != null)
                {
                    characterCustomization.InitTransformerAnim(null);
                    characterCustomization.Init();
                    if (characterCustomization.animator != null)
                    {
                        var combatInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                        if (combatInfo != null)
                        {
                            // The occupation's action controller is loaded asynchronously;
                            // everything in the callback runs only once it arrives.
                            string actionPath = MiracleResourceManager.Instance.GetAssetBundleFullPath(combatInfo.action, MiracleEnumType.TargetType.ACTION);
                            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(actionPath);
                            MiracleResourceManager.Instance.LoadAssetBundle(combatInfo.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (asset1) =>
                            {
                                characterCustomization.animator.runtimeAnimatorController = (RuntimeAnimatorController)asset1;
                                if (MainPlayerAnimatorController != null)
                                {
                                    MainPlayerAnimatorController.InitTransformerAnimId(true, 0, null);
                                    MainPlayerAnimatorController.HasWing = Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrentWingInfo != null;
                                    if (null != MainPlayerDectSecurityArea)
                                    {
                                        Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe = MainPlayerDectSecurityArea.IsSafe();
                                    }
                                    // Flipping to the opposite value first makes the final write
                                    // always a change, so the safe state is applied again even if
                                    // it already held the right value. DeathDown, Walk and Swim
                                    // below use the same false-then-true pattern.
                                    MainPlayerAnimatorController.Safe = !MainPlayerAnimatorController.Safe;
                                    MainPlayerAnimatorController.Safe = Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe;

                                    MainPlayerAnimatorController.ResetAnimState();

                                    if (deathStand || deathDown)
                                    {
                                        MainPlayerAnimatorController.DeathDown = false; //修复切换场景在死亡状态滑垫时无动作
                                        MainPlayerAnimatorController.DeathDown = true;
                                    }
                                    else
                                    {
                                        if (MainPlayerAnimatorController.Walk)
                                        {
                                            //修复副本过场变身在死亡状态滑垫时无动作
                                            MainPlayerAnimatorController.Walk = false;
                                            MainPlayerAnimatorController.Walk = true;
                                        }
                                        // mapInfo is read before the callback; swimming is
                                        // re-triggered only on maps flagged iscanswim 1.
                                        if (mapInfo.iscanswim == 1)
                                        {
                                            MainPlayerAnimatorController.Swim = false;
                                            MainPlayerAnimatorController.Swim = true;
                                        }
                                    }
                                }
                                //跳转场景 恢复角色身上材质
                                MainPlayerBuffController.TransformerSwitchReplaceMaterial();

                                //换装模型动作加载完毕
                                Singleton<MiracleTransformerMessage>.Instance.SwitchModelEndInTransformerAndRole(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, false);
                            });
                        }
                    }
                }
            }
            else
            {
                // Logged when there is no online role; the model has been parked, but no animator
                // is restored.
                DebugUtil.LogError("变身恢复失败,缓存原始状态机被置null");
            }
        }
        else                    //执行变身
        {
            LoadTransformerAndAction(true, bsSkinId);   //预加载变身模型或变身状态机
        }
    }

    /// <summary>
    /// Ensures a transformation model and animator controller for bsSkinId exist, then calls
    /// PlayerImmediateTransformer with bs. The skin info gives the ring id and model name, the ring
    /// info gives the action state, and that state's note names the controller bundle. Nothing is
    /// loaded when the current model has the same name and a controller exists, even if the action
    /// differs.
    /// </summary>
    void LoadTransformerAndAction(bool bs, int bsSkinId)
    {
        TransformerRingSkinInfo bsSkinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(bsSkinId);
        int bsId = bsSkinInfo.ringId;
        TransformerInfo bsInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(bsId);
        var actioninfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(bsInfo.actionstate);
        //1.预加载变身模型或变身状态机
        if (_curBsModel == null || _curBsAnimController == null || (_curBsModel != null && _curBsModel.name != bsSkinInfo.model))
        {
            // When the controller is missing or its name differs, the controller is loaded first
            // and the model inside its callback, so the model is never applied without its
            // controller. Otherwise only the model is reloaded and the existing controller is
            // kept.
            if (_curBsAnimController == null || _curBsActionName != actioninfo.note)
            {
                DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName, false); //为了膨胀动画播放完全防止32m内存丢失
                Singleton<MiracleTransformerMessage>.Instance.LoadTransformerAssetBundler(actioninfo.note, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (assetAction) =>
                {
                    // A failed controller load stops here, and no transformation is applied.
                    if (assetAction == null)
                        return;

                    _curBsActionName = actioninfo.note;
                    _curBsAnimController = (RuntimeAnimatorController)assetAction;
                    Singleton<MiracleTransformerMessage>.Instance.LoadTransformerAssetBundler(bsSkinInfo.model, MiracleEnumType.TargetType.Transformer, typeof(GameObject), (assetModel) =>
                    {
                        // A failed model load hands the model, controller and action name to
                        // DestroyTransformer, and no transformation is applied.
                        if (assetModel == null)
                        {
                            DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName);
                        }
                        else
                        {
                            if (_curBsModel != null)
                                DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName, true, false);

                            // The instance is named after the skin's model so the name check above
                            // can detect a skin change later.
                            GameObject bsPrefab = Instantiate(assetModel) as GameObject;
                            bsPrefab.name = bsSkinInfo.model;
                            _curBsModel = bsPrefab;
                            PlayerImmediateTransformer(bs, bsId);
                        }
                    });
                });
            }
            else
            {
                // Only the model changes here; the controller already loaded is reused.
                Singleton<MiracleTransformerMessage>.Instance.LoadTransformerAssetBundler(bsSkinInfo.model, MiracleEnumType.TargetType.Transformer, typeof(GameObject), (assetModel) =>
                {
                    if (assetModel == null)
                    {
                        DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName);
                    }
                    else
                    {
                        if (_curBsModel != null)
                            DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName, true, false);

                        GameObject bsPrefab = Instantiate(assetModel) as GameObject;
                        bsPrefab.name = bsSkinInfo.model;
                        _curBsModel = bsPrefab;
                        PlayerImmediateTransformer(bs, bsId);
                    }
                });
            }
        }
        else
            PlayerImmediateTransformer(bs, bsId);
    }


    /// <summary>
    /// Applies the loaded result: false hides the model and parks it under baseModel; true puts it
    /// on the player.
    /// </summary>
    void PlayerImmediateTransformer(bool isBs, int bsId)
    {
        if (!isBs)  //取消变身
        {
            _curBsModel.SetActive(false);
            if (_curBsModel.transform.parent != baseModel)
                _curBsModel.transform.parent = baseModel;
        }
        else        //执行变身
        {
            // Loads finish asynchronously, so the server may already have ended the
            // transformation; in that case the player is reverted instead.
            if (Singleton<MiracleTransformerMessage>.Instance.m_IsServerTransformerIng == false)
            {
                DebugUtil.LogWarning("<color=yellow>已经变身结束了,现强制变身结束</color>");
                TransformerPlayer(false);
                return;
            }
            if (_curBsModel != null && _curBsAnimController != null)
            {
                // Every other child of m_player is hidden, so only the transformation model shows.
                for (int i = 0; i < m_player.childCount; i++)
                {
                    GameObject childMode = m_player.GetChild(i).gameObject;
                    if (childMode != _curBsModel)
                        childMode.SetActive(false);
                }

                NavMeshAgent agent = Instance.MianPlayerNavMeshAgent;
                agent.enabled = false;                                                     //启用navmeshAgent导致包碎导致客户端位置不准去掉navmeshAgent睡动画出现问题
                m_player.gameObject.SetActive(true);                                       //没有断线重连之前默认false  等收到上线消息修改为true。
                agent.enabled = true;

                // The model is parented to m_player with its local transform reset, so it sits at
                // the player's origin with unit scale.
                _curBsModel.SetActive(true);
                _curBsModel.transform.parent = m_player;
                _curBsModel.transform.localPosition = Vector3.zero;
                _curBsModel.transform.localEulerAngles = Vector3.zero;
                _curBsModel.transform.localScale = Vector3.one;

                // The capsule obtained from the model supplies the size, which is copied onto the
                // player's capsule. The model's capsule is then disabled, so collision is carried
                // by the player.
                var curCapsuleCollider = Singleton<ToolHelper>.Instance.AddComponent<CapsuleCollider>(_curBsModel);
                if (curCapsuleCollider != null)
                {
                    var collider = Singleton<ToolHelper>.Instance.AddComponent<CapsuleCollider>(m_player);
                    if (collider != null)
                    {
                        collider.radius = curCapsuleCollider.radius;
                        collider.height = curCapsuleCollider.height;
                    }
                    curCapsuleCollider.enabled = false;
                }

                var bsAppearance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_player.gameObject);

                // Inactive children are included. The first non-null Animator receives the
                // transformation controller and is the animator passed to the customization and
                // the animator controller.
                Animator[] animatorArr = _curBsModel.transform.GetComponentsInChildren<Animator>(true);

                Animator firstAnimator = null;

                for (int i = 0; i < animatorArr.Length; i++)
                {
                    if (animatorArr[i] != null)
                    {
                        firstAnimator = animatorArr[i];
                        break;
                    }
                }

                if (firstAnimator != null)
                {
                    firstAnimator.runtimeAnimatorController = _curBsAnimController;

                    bsAppearance.InitTransformerAnim(firstAnimator);

                    MainPlayerAnimatorController.InitTransformerAnimId(false, bsId, firstAnimator);

                    // Mount is cleared while transformed.
                    MainPlayerAnimatorController.Mount = false;

                    //修复巡逻冲锋时加载塑形模型环装动画无法播放问题
                    if (MainPlayerAnimatorController.Walk)
                    {
                        MainPlayerAnimatorController.Walk = false;
                        MainPlayerAnimatorController.Walk = true;
                    }
                    // Swimming is re-triggered only on maps flagged iscanswim 1.
                    BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                    if (mapInfo.iscanswim == 1)
                    {
                        MainPlayerAnimatorController.Swim = false;
                        MainPlayerAnimatorController.Swim = true;
                    }
                }
                //跳转场景 恢复角色身上材质
                MainPlayerBuffController.TransformerSwitchReplaceMaterial();

                // Reports that the model switch has finished, with true marking the transformed
                // state.
                Singleton<MiracleTransformerMessage>.Instance.SwitchModelEndInTransformerAndRole(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, true);
            }
            else
            {
                // A missing model or controller means a load failed, and both are handed to
                // DestroyTransformer.
                DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName);
                DebugUtil.LogError("变身失败,加载模型失败 : " + _curBsModel + "或加载状态机失败：" + _curBsAnimController);
            }
        }
    }
}
