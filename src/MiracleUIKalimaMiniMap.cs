/*
 * Drives a minimap panel: it converts between game world positions and minimap UI positions, and
 * places the player marker, team labels, NPC and monster icons, and a dotted route on a downloaded
 * map texture. Init must run before anything else; ShowMenu and UpdateNewMapInfo call it
 * themselves. OnEnable reloads the current map's data and texture and starts an icon coroutine,
 * and OnDisable releases that texture and stops polling. Every fifth frame, Update refreshes the
 * marker, rebuilds or thins the route dots and ticks the rendezvous button cooldown. On one map id
 * a minimap click can set a rendezvous point instead of moving the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIKalimaMiniMap : MonoBehaviour
{
    /// <summary>
    /// Guards Init so the child lookups and event bindings happen once per component instance.
    /// </summary>
    private bool haveInit;
    /// <summary>
    /// Stays -1 until UpdateNewMapInfo reads the hero's map id.
    /// </summary>
    private int CurMapID = -1;
    //主场景UI控件
    private UILabel mapNameLab;
    /// <summary>
    /// Its transform is the origin for the player marker, icons, route dots and team labels, all of
    /// which are its descendants.
    /// </summary>
    private UITexture mapTexutre;
    private GameObject miniMapNPcPrefab;
    private GameObject miniMapMonsterPrefab;
    private Transform miniMapItemsParent;
    /// <summary>
    /// Both map records must be found before any coordinate conversion works; the converters read
    /// CurMapDataInfo.miniMapScale without a null check.
    /// </summary>
    private MapInfo CurMapInfo;
    private BigMapInfo CurMapDataInfo;
    //主角的坐标点
    private Transform myPointSpr;
    private UILabel[] m_TeamInfoStr;
    private List<MiracleUIMiniMapItem> MiniMapNPcList = new List<MiracleUIMiniMapItem>();
    private List<MiracleUIMiniMapItem> MiniMapMonsterList = new List<MiracleUIMiniMapItem>();
    private List<Vector3> PointsList = new List<Vector3>();
    /// <summary>
    /// Half-extent of the drawn map in UI local units: a game position at ±gameWidth or ±gameHigh
    /// lands 230 units from the map centre.
    /// </summary>
    private float collderSize = 230;
    /// <summary>
    /// Half of the map's width and height, set in UpdateNewMapInfo, so the conversions are centred
    /// on the map middle.
    /// </summary>
    private float gameWidth;
    private float gameHigh;
    /// <summary>
    /// Scene name of the texture bundle now shown; it is released when the map changes or the panel
    /// is disabled.
    /// </summary>
    private string lastWorldMapName;

    /// <summary>
    /// Pool of route dots; entries are reused by index through BetweenPointsCount and hidden rather
    /// than destroyed.
    /// </summary>
    private List<PointsInfo> BetweenTwoPointPointsList = new List<PointsInfo>();
    /// <summary>
    /// Set after a route has been turned into dots, so the dots are built once per route until
    /// ClearBetweenTwoPointList resets it.
    /// </summary>
    private bool haveInitWayPoints;
    private Transform pointsItemsParent;
    private GameObject pointsPrefab;
    /// <summary>
    /// Fetched lazily from the game manager; its MovePoints list is the route that the dots follow.
    /// </summary>
    private MiraclePlayerMoveController pointMove;
    private GameObject m_TempleObj;
    private GameObject m_KaLiMaObj;
    private UILabel m_KaLiMaMapNameLab;
    private List<GameObject> bossObjList = new List<GameObject>();
    private List<UISlider> bossHpSliderList = new List<UISlider>();
    private List<UILabel> bossHpLabList = new List<UILabel>();
    private List<UILabel> bossNameLabList = new List<UILabel>();

    //小地图中心的屏幕坐标
    Vector3 UICenterPos
    {
        get
        {
            // Computed on every access, so it follows the panel if it moves or the screen size
            // changes.
            return UICamera.mainCamera.WorldToScreenPoint(mapTexutre.transform.position);
        }
    }
    public void Init()
    {
        //判断之前是否初始化过了
        if (!haveInit)
        {
            //获取控件
            Transform withTransform = this.transform;
            mapTexutre = withTransform.Find("Interface_Left/Texture_Map").GetComponent<UITexture>();
            pointsItemsParent = mapTexutre.transform.Find("PointsList").transform;//路线节点列表的父级
            UIEventListener.Get(mapTexutre.gameObject).onClick = ClickMiniMap;
            mapNameLab = withTransform.Find("Label_MapName").GetComponent<UILabel>();
            miniMapItemsParent = withTransform.Find("Interface_Left/Texture_Map/ItemsList").transform;
            myPointSpr = withTransform.Find("Interface_Left/Texture_Map/MyPosSpr").transform;
            // Four team slots, found as children named 1 to 4, fill indices 0 to 3.
            m_TeamInfoStr = new UILabel[4];
            for (int i = 1; i < 5; i++)
            {
                m_TeamInfoStr[i - 1] = withTransform.Find("Interface_Left/Texture_Map/TeamObj/" + i + "/Label").GetComponent<UILabel>();
            }
            
            //绑定点击事件
            UIEventListener.Get(withTransform.Find("Backgroud/BtnClose").gameObject).onClick = OnClickClose;
            UIEventListener.Get(withTransform.Find("Backgroud/UIShelter").gameObject).onClick = OnClickCloseItem;
            //获取Boss显示的物体 血条的进度条
            bossObjList.Clear();
            bossHpSliderList.Clear();
            bossHpLabList.Clear();
            bossNameLabList.Clear();
            // Five boss slots, Boss01 to Boss05; bosses beyond the fifth are never shown.
            for (int i = 1; i < 6; i++)
            {
                GameObject tempObj = withTransform.Find("Interface_Right/Right_Message/Boss0" + i).gameObject;
                bossObjList.Add(tempObj);
                UILabel tempHpLab = tempObj.transform.Find("Label01").GetComponent<UILabel>();
                bossHpLabList.Add(tempHpLab);
                UISlider tempHpSlider = tempObj.transform.Find("Slider_Progress").GetComponent<UISlider>();
                bossHpSliderList.Add(tempHpSlider);
                UILabel tempNameLab = tempObj.transform.Find("Label02").GetComponent<UILabel>();
                bossNameLabList.Add(tempNameLab);
            }
            m_TempleObj = withTransform.Find("Interface_Right/Right_Message").gameObject;
            m_KaLiMaObj = withTransform.Find("Interface_Right/KaLiMa").gameObject;
            m_KaLiMaMapNameLab = withTransform.Find("Interface_Right/KaLiMa/GameObject/Lab_Name").GetComponent<UILabel>();
            // The flag is set before the rendezvous controls are looked up, but the whole block
            // still completes within this one call.
            haveInit = true;
            go_MassMark = withTransform.Find("Interface_Left/Texture_Map/AlliancePosSpr").gameObject;
            go_MassBtn = withTransform.Find("Interface_Right/KaLiMa/UI_SelectBtn").gameObject;
            label_Mass = withTransform.Find("Interface_Right/KaLiMa/UI_SelectBtn/Label").GetComponent<UILabel>();
            sprite_MassBg = withTransform.Find("Interface_Right/KaLiMa/UI_SelectBtn").GetComponent<UISprite>();
            // The rendezvous controls start hidden; UpdateNewMapInfo shows the button only on map
            // 347.
            go_MassMark.SetActive(false);
            go_MassBtn.SetActive(false);
            UIEventListener.Get(go_MassBtn).onClick = OnClick_SelectMass;
        }
    }

    //初始化打开菜单
    public void ShowMenu(List<Proto.TeamInstanceBossInfo> keyMons)
    {
        //调用该方法先Init
        Init();
        // Drops any dots left from an earlier opening so the route is rebuilt for the player's
        // current path.
        ClearBetweenTwoPointList();
        ControlGameObjShow(gameObject, true);
        // A null list selects the KaLiMa panel; any non-null list, even an empty one, selects the
        // boss panel and starts polling.
        bool haveBossInfo = null != keyMons;
        m_KaLiMaObj.SetActive(!haveBossInfo);
        m_TempleObj.SetActive(haveBossInfo);
        if (haveBossInfo)
        {
            // Boss data is polled every 3 seconds, starting 3 seconds after opening; OnDisable
            // cancels the polling.
            UpdateDataInfo(keyMons);
            //3秒发送一次
            InvokeRepeating("RequstFightingData", 3, 3f);
        }
        Singleton<MiracleShopData>.Instance.SendGetMapLiteMapDatMsg();
    }

    /// <summary>
    /// 小地图血量信息
    /// </summary>
    public void RequstFightingData()
    {
        Singleton<KalimaTempleData>.Instance.SendKaLiMaBossInfoMsg();
    }

    /// <summary>
    /// 刷新Boss数据显示
    /// </summary>
    /// <param name="keyMons"></param>
    public void UpdateDataInfo(List<Proto.TeamInstanceBossInfo> keyMons)
    {
        for (int i = 0; i < bossObjList.Count; i++)
        {
            // Slots at or beyond keyMons.Count are hidden, so a shorter list hides the leftover
            // bars of a previous update.
            bool isActive = i < keyMons.Count;
            ControlGameObjShow(bossObjList[i], isActive);
            if (isActive)
            {
                // per is on a 0–10000 scale: per 2500 gives 0.25 for the slider and a label of 25
                // (through ToolHelper.Format) followed by %.
                float hp_per = (float)keyMons[i].per / 10000.0f;
                bossHpSliderList[i].value = hp_per;
                bossHpLabList[i].text = Singleton<ToolHelper>.Instance.Format(hp_per * 100f) + "%";
                UpdateHpSlider(hp_per, bossHpSliderList[i]);
                MonsterInfo mInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(keyMons[i].infoId);
                bossNameLabList[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(mInfo.nameLanID);
                bossObjList[i].transform.Find("Sprite").GetComponent<UISprite>().spriteName = mInfo.icon;
            }
        }
    }

    public void UpdateHpSlider(float value, UISlider slider)
    {
        // The thumb is hidden only when the value is exactly zero, so an empty bar shows no knob.
        ControlGameObjShow(slider.thumb.gameObject, value != 0);
    }

    public void ControlGameObjShow(GameObject go, bool IsShow)
    {
        // Calls SetActive only when the state actually changes.
        if (go.activeSelf != IsShow)
        {
            go.SetActive(IsShow);
        }
    }

    /// <summary>
    /// 刷新当前地图上的组团信息
    /// </summary>
    public void UpdateCurMapTeamInfo()
    {
        for (int i = 0; i < m_TeamInfoStr.Length; i++)
        {
            // Slot visibility follows the current length of MapTeamList, so a shrinking list hides
            // its extra slots.
            bool isActive = i < Singleton<MiracleShopData>.Instance.MapTeamList.Count;
            ControlGameObjShow(m_TeamInfoStr[i].transform.parent.gameObject, isActive);
            if (isActive)
            {
                m_TeamInfoStr[i].text = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleShopData>.Instance.MapTeamList[i].name);
                // Server coordinates are converted to the client plane; their second component
                // becomes world z before the UI conversion.
                Vector2 temp_Pos = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(Singleton<MiracleShopData>.Instance.MapTeamList[i].posX, Singleton<MiracleShopData>.Instance.MapTeamList[i].posY));
                Vector3 POS = new Vector3(temp_Pos.x, 0, temp_Pos.y);
                m_TeamInfoStr[i].transform.parent.transform.localPosition = GameToUIPosPOS(POS);
            }
        }
    }

    /// <summary>
    /// 将小地图所有的怪物，NPC的飞行神器波纹关闭
    /// </summary>
    public void HidenAllFlyBoot()
    {
        for (int i = 0; i < MiniMapNPcList.Count; i++)
        {
            // Only icons whose ripple is active are switched off.
            if(MiniMapNPcList[i].flyBoot.activeInHierarchy)
            {
                MiniMapNPcList[i].ShowFlyBoots(false);
            }
        }
        for (int i = 0; i < MiniMapMonsterList.Count; i++)
        {
            if (MiniMapMonsterList[i].flyBoot.activeInHierarchy)
            {
                MiniMapMonsterList[i].ShowFlyBoots(false);
            }
        }
    }

    /// <summary>
    /// UI地图上的位置 =》转化为 游戏的坐标
    /// </summary>
    /// <param name="ui_Pos"></param>
    /// <returns></returns>
    public Vector3 UIPosToGamePOS(Vector3 ui_Pos)
    {
        Vector3 newPos = Vector3.zero;
        // The offset from the map centre in screen pixels is negated, which mirrors the negation
        // in GameToUIPosPOS.
        float seletorPosX = (ui_Pos.x - UICenterPos.x) * -1;
        float seletorPosY = (ui_Pos.y - UICenterPos.y) * -1;
        // Scales the 230-unit half-extent to screen pixels against a 1280x720 reference: at 1920
        // wide it is 230*960/640 = 345, so a click 345 px right of centre gives x = -gameWidth.
        float mapCollderSizeX = (collderSize * (Screen.width / 2.0f) / 640f);// 地图和UI差的比例
        float mapCollderSizeY = (collderSize * (Screen.height / 2.0f) / 360f);//用屏幕长度来除以地图长度 判断比例
        // At miniMapScale 600 the scale factor is 1; otherwise the result is multiplied by
        // miniMapScale/600, the inverse of the factor in GameToUIPosPOS.
        if (CurMapDataInfo.miniMapScale == 600)
        {
            // Screen y goes into world z; the returned y stays 0.
            newPos.x = seletorPosX * gameWidth / mapCollderSizeX;
            newPos.z = seletorPosY * gameHigh / mapCollderSizeY;
        }
        else
        {
            float scale = CurMapDataInfo.miniMapScale / 600f;
            newPos.x = seletorPosX * gameWidth / mapCollderSizeX * scale;
            newPos.z = seletorPosY * gameHigh / mapCollderSizeY * scale;
        }
        return newPos;
    }
    /// <summary>
    /// 将Game坐标转换为UI坐标
    /// </summary>
    /// <param name="game_Pos"></param>
    /// <returns></returns>
    public Vector3 GameToUIPosPOS(Vector3 game_Pos)
    {
        Vector3 newPos = Vector3.zero;
        // World x and z are negated, and world z becomes UI y.
        float uiX = game_Pos.x * -1;
        float uiY = game_Pos.z * -1;
        if (CurMapDataInfo.miniMapScale == 600)
        {
            // Example: map width 400 gives gameWidth 200, so world x = -100 gives uiX 100 and a UI
            // x of 100*230/200 = 115.
            newPos.x = uiX * collderSize / gameWidth;
            newPos.y = uiY * collderSize / gameHigh;
        }
        else
        {
            // With miniMapScale 300, scale is 2, so positions are spread twice as far from the
            // centre.
            float scale = 600f / CurMapDataInfo.miniMapScale;
            newPos.x = uiX * collderSize / gameWidth * scale;
            newPos.y = uiY * collderSize / gameHigh * scale;
        }
        return newPos;
    }

    /// <summary>
    /// 在游戏中坐标定位 =》转换为 UI的坐标定位
    /// </summary>
    public void ControlMyPosSpr()
    {
        //计算玩家的游戏位置转化到地图的UI位置。
        myPointSpr.transform.localPosition = GameToUIPosPOS(MiracleGameManager.Instance.m_player.transform.position);
        // The player's yaw is negated onto the UI z axis so the marker turns with the player's
        // heading.
        myPointSpr.transform.localRotation = Quaternion.Euler(0, 0, -MiracleGameManager.Instance.m_player.transform.localEulerAngles.y);
    }

    public void UpdateNewMapInfo()
    {
        // Init is repeated here because OnEnable can run this before ShowMenu has been called.
        Init();
        CurMapID = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
        CurMapInfo = InfoMgr<MapInfo>.Instance.GetInfo(CurMapID);
        // Returning early leaves the previous map's texture, icons and conversion sizes in place.
        if (CurMapInfo == null)
        {
            DebugUtil.LogError("cant find MapInfo " + CurMapID);
            return;
        }
        CurMapDataInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(CurMapID);
        if (CurMapDataInfo == null)
        {
            DebugUtil.LogError("cant find BigMapInfo " + CurMapID);
            return;
        }
        mapNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(CurMapInfo.nameKey);
        m_KaLiMaMapNameLab.text = mapNameLab.text;
        // The width and height are halved because the conversions measure from the map centre.
        gameWidth = CurMapInfo.width / 2f;
        gameHigh = CurMapInfo.height / 2f;
        //加载小地图的图片
        Texture temp = null;
        MapInfo map = InfoMgr<MapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
        // The texture arrives through a callback, so the map can briefly show the previous image.
        MiracleResourceManager.Instance.LoadAssetBundle(map.sceneName + "_MAP", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
        {
            temp = (Texture)asset;
            if (temp != null)
            {
                // The old bundle is released only when a different texture replaces it and the
                // scene name has changed, so reloading the same map keeps its bundle.
                if (mapTexutre.mainTexture != null && mapTexutre.mainTexture != temp)
                {
                    if (!string.IsNullOrEmpty(lastWorldMapName) && lastWorldMapName != CurMapInfo.sceneName)
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
                    }
                }
                mapTexutre.mainTexture = temp;
                lastWorldMapName = map.sceneName;
            }
            else
            {
                Debug.LogError("cant find map in Resources/Texture " + map.sceneName);
            }
        });
        //加载图片的NPC和怪物点
        if (null == miniMapNPcPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapNPC", MiracleEnumType.TargetType.TEXT, typeof(GameObject), (asset) =>
            {
                miniMapNPcPrefab = (GameObject)asset;
            });
        }
        if (null == miniMapMonsterPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapMonster", MiracleEnumType.TargetType.TEXT, typeof(GameObject), (asset) =>
            {
                miniMapMonsterPrefab = (GameObject)asset;
            });
        }
        // Map 347 is the only map with the rendezvous button; leaving it cancels selection mode
        // and hides the button and the mark.
        if (CurMapID == 347)
        {
            go_MassBtn.SetActive(true);
            SetMassBtnState();
        }
        else
        {
            isMassing = false;
            go_MassBtn.SetActive(false);
            go_MassMark.SetActive(false);
        }

        // A coroutine cannot start on an inactive object; when this runs from OnEnable the object
        // is active.
        if (gameObject.activeSelf)
        {
            //开启Coroutine 防止地图一大造成卡顿
            StartCoroutine(InitMap());
        }
    }

    private IEnumerator InitMap()
    {
        //等待NPC和怪物的预制体加载完成
        while (null == miniMapNPcPrefab || null == miniMapMonsterPrefab)
        {
            yield return null;
        }
        //加载NPC血条到主场景的小地图上。
        int curIndex = 0;
        int MonsterIndex = 0;
        // Rows are matched on MainMapID; NPCType 1 uses the NPC pool, 2 the monster pool, and
        // other types are skipped.
        foreach (var info in InfoMgr<MiniMapInfo>.Instance.InfoDic)
        {
            if (info.Value.MainMapID == CurMapID)
            {
                switch (info.Value.NPCType)
                {
                    case 1:
                        // Existing icons are re-initialised by index and only the overflow is
                        // instantiated, so the pools grow to the largest map seen.
                        if (curIndex < MiniMapNPcList.Count)
                        {
                            MiniMapNPcList[curIndex].IniMiniInfo(info.Value, CurMapInfo);
                        }
                        else if (null != miniMapNPcPrefab)
                        {
                            GameObject curItem = MiracleResourceManager.Instance.Instantiate(miniMapNPcPrefab, "DistrictMapNPC");
                            curItem.transform.parent = miniMapItemsParent;
                            curItem.transform.localScale = Vector3.one;
                            MiracleUIMiniMapItem curItemInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(curItem);
                            curItemInfo.IniMiniInfo(info.Value, CurMapInfo);
                            MiniMapNPcList.Add(curItemInfo);
                        }
                        curIndex++;
                        break;
                    case 2:
                        if (MonsterIndex < MiniMapMonsterList.Count)
                        {
                            MiniMapMonsterList[MonsterIndex].IniMiniInfo(info.Value, CurMapInfo);
                        }
                        else if (null != miniMapMonsterPrefab)
                        {
                            GameObject curItem = MiracleResourceManager.Instance.Instantiate(miniMapMonsterPrefab, "DistrictMapMonster");
                            curItem.transform.parent = miniMapItemsParent;
                            curItem.transform.localScale = Vector3.one;
                            MiracleUIMiniMapItem curItemInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(curItem);
                            curItemInfo.IniMiniInfo(info.Value, CurMapInfo);
                            MiniMapMonsterList.Add(curItemInfo);
                        }
                        MonsterIndex++;
                        break;
                    default:
                        break;
                }
            }
        }
        // Pooled icons left over from a map with more entries are hidden: 6 old NPC icons with 4
        // new rows hide indices 4 and 5.
        for (int i = curIndex; i < MiniMapNPcList.Count; i++)
        {
            if (MiniMapNPcList[i].gameObject.activeInHierarchy)
            {
                MiniMapNPcList[i].gameObject.SetActive(false);
            }
        }
        for (int i = MonsterIndex; i < MiniMapMonsterList.Count; i++)
        {
            if (MiniMapMonsterList[i].gameObject.activeInHierarchy)
            {
                MiniMapMonsterList[i].gameObject.SetActive(false);
            }
        }
        HidenAllFlyBoot();
    }

    public void OnEnable()
    {
        UpdateNewMapInfo();
        // The handler is called directly once so the rendezvous mark matches the current state
        // before any event arrives.
        OnCmdDragonFightIns_RendezvousNtfEvt(null, null);
        MiracleEventCenter.Instance.Register<MiracleCmdDragonFightIns_RendezvousNtfEvt>(OnCmdDragonFightIns_RendezvousNtfEvt);
    }

    public void UnloadMiniMapTexture()
    {
        // Skips the release when no texture has been loaded yet.
        if (null != mapTexutre && mapTexutre.mainTexture != null && !string.IsNullOrEmpty(lastWorldMapName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
        }
    }

    //关闭小地图
    public void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();//关闭道具框
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKalimaTempleMap);
    }
    //离开小地图的时候关掉更新
    public void OnDisable()
    {
        // Reverses the setup in ShowMenu and OnEnable: stops boss polling, releases the map
        // texture and unregisters the rendezvous handler.
        CancelInvoke("RequstFightingData");
        UnloadMiniMapTexture();
        MiracleEventCenter.Instance.Unregister<MiracleCmdDragonFightIns_RendezvousNtfEvt>(OnCmdDragonFightIns_RendezvousNtfEvt);
    }
    public void OnClickShowItem(GameObject go)
    {
        // The button's object name must be an integer id; int.Parse throws for any other name.
        int tempId = int.Parse(go.name);
        MiracleTaskMoveControl.Instance.ShowItemDetial(tempId, Vector3.zero, true);
    }
    //关闭道具界面
    public void OnClickCloseItem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
    /// <summary>
    /// 两个节点坐标点的显示隐藏更新。
    /// </summary>
    public void ControlWayPosSpr()
    {
        // On the first call only the controller is fetched, so route dots appear from the next
        // tick.
        if (null != pointMove)
        {
            //当前点为0的时候移除所有列表
            if (pointMove.MovePoints.Count == 0)
            {
                // An empty route hides all dots and resets the pool index and the built flag.
                ClearBetweenTwoPointList();
                if (PointsList.Count > 0)
                {
                    PointsList.Clear();
                }
                return;
            }
            // Route positions are converted again on every tick, but dots are generated only once
            // per route.
            PointsList.Clear();
            //获取自己当前的Game坐标转化为UI的坐标点
            foreach (Vector3 target in pointMove.MovePoints)
            {
                Vector3 newPos = GameToUIPosPOS(target);
                PointsList.Add(newPos);
            }
            if (!haveInitWayPoints)
            {
                ControlWayPosPointsSpr();
            }
        }
        else
        {
            pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
    }
    /// <summary>
    /// 1.添加PointsItem
    /// 2.设置坐标点
    /// </summary>
    /// <param name="pointsPos"></param>
    public void AddPointsToList(Vector3 pointsPos)
    {
        // The prefab is requested on every call; the position and the pool slot are applied only
        // when the callback runs.
        MiracleResourceManager.Instance.LoadUIAssetBundle("MiniMapPoint", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
        {
            pointsPrefab = (GameObject)asset;
            //如果当前点的序号在两点之间的点的列表里面小于数量大小
            if (BetweenPointsCount < BetweenTwoPointPointsList.Count)
            {
                BetweenTwoPointPointsList[BetweenPointsCount].UIPos = pointsPos;
                BetweenTwoPointPointsList[BetweenPointsCount].PointerTransForm.localPosition = pointsPos;
                BetweenTwoPointPointsList[BetweenPointsCount].PointerTransForm.name = BetweenPointsCount + "";
                BetweenTwoPointPointsList[BetweenPointsCount].ShowThis();
            }
            else if (null != pointsPrefab)
            {
                GameObject temp_PointsItem = Instantiate(pointsPrefab) as GameObject;
                temp_PointsItem.transform.parent = pointsItemsParent;
                temp_PointsItem.transform.localScale = Vector3.one;
                PointsInfo temp_PointInfo = new PointsInfo();
                temp_PointInfo.PointerTransForm = temp_PointsItem.transform;
                temp_PointInfo.UIPos = pointsPos;
                temp_PointInfo.PointerTransForm.localPosition = temp_PointInfo.UIPos;
                temp_PointInfo.PointerTransForm.name = BetweenPointsCount + "";
                BetweenTwoPointPointsList.Add(temp_PointInfo);
            }
            // Counts every callback, whether or not a dot was placed, so later dots keep their
            // positions in the list.
            BetweenPointsCount++;
        });
    }
    /// <summary>
    /// 根据历史路线列表里面读取每个坐标点，读到之间的中间点。
    /// </summary>
    /// <param name="StartPos"></param>
    /// <param name="EndPos"></param>
    public void GenerateLinePoints(Vector3 StartPos, Vector3 EndPos)
    {
        #region 计算两点间的距离
        //计算两点的距离。
        float Distance = Vector3.Distance(StartPos, EndPos);
        // Segments of 5 UI units or less get a single dot at the end point.
        if (Distance <= 5)
        {
            AddPointsToList(EndPos);
            return;
        }
        float disX = Mathf.Abs(StartPos.x - EndPos.x);
        //X相减==0,计算两点的出现顺序是y的绝对值增加还是减少
        if (disX <= 0.1)
        {
            float disY = Mathf.Abs(StartPos.y - EndPos.y);
            // 算出长度单位。
            float index = disY / (7 * disY / 100);
            if (StartPos.y < EndPos.y)
            {
                //两点坐标的顺序。
                float i = StartPos.y;
                while (i <= EndPos.y)
                {
                    i += index;
                    Vector3 pointPos = new Vector3(StartPos.x, i, 0);
                    AddPointsToList(pointPos);
                }
            }
            else
            {
                float i = EndPos.y;
                while (i <= StartPos.y)
                {
                    i += index;
                    Vector3 pointPos = new Vector3(EndPos.x, i, 0);
                    AddPointsToList(pointPos);
                }
            }
        }
        else
        {
            //Y斜率 = （Y0-Y1）/（X0-X1）
            float kia = (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x);
            //y截距 = Y0-[（Y0-Y1）/（X0-X1）]X0
            float busin = StartPos.y - (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x) * StartPos.x;
            // Step along x is the x-share of a 14.29-unit step along the line: from (0,0) to
            // (30,40), Distance is 50, so index = 30/3.5 ≈ 8.57 and dots fall at x = 0, 8.57,
            // 17.14, 25.71.
            float index = disX / (7 * Distance / 100);
            //循环信息
            if (StartPos.x <= EndPos.x)
            {
                for (float i = StartPos.x; i <= EndPos.x; i += index)
                {
                    Vector3 pointPos = new Vector3(i, kia * i + busin, 0);
                    AddPointsToList(pointPos);
                }
            }
            else
            {
                for (float i = EndPos.x; i <= StartPos.x; i += index)
                {
                    Vector3 pointPos = new Vector3(i, kia * i + busin, 0);
                    AddPointsToList(pointPos);
                }
            }
        }
        #endregion

    }
    /// <summary>
    /// 控制节点坐标点的显示隐藏以及更新
    /// </summary>
    public void ControlWayPosPointsSpr()
    {
        //实现两节点之间中间的线路
        GenerateLinePoints(GameToUIPosPOS(MiracleGameManager.Instance.m_player.transform.position), PointsList[0]);
        // PointsList is non-empty here because ControlWayPosSpr returns early on an empty route.
        for (int i = 0; i < PointsList.Count; i++)
        {
            if (i < PointsList.Count - 1)
            {
                GenerateLinePoints(PointsList[i], PointsList[i + 1]);
            }
        }
        //循环读取两点之间的所有点，如果我之间的两点距离小于10则将下一个点两点之间的点设置为false
        for (int i = 0; i < BetweenTwoPointPointsList.Count - 1; i++)
        {
            // Thinning pass: when two neighbouring dots are 10 units or closer, the second is
            // hidden and skipped, so runs of close dots are halved rather than removed.
            if (Vector3.Distance(BetweenTwoPointPointsList[i].PointerTransForm.localPosition, BetweenTwoPointPointsList[i + 1].PointerTransForm.localPosition) <= 10f)
            {
                BetweenTwoPointPointsList[i + 1].HidenThis();
                i++;

            }
        }
        // Blocks a rebuild on later ticks until a new move or an empty route calls
        // ClearBetweenTwoPointList.
        haveInitWayPoints = true;
    }
    #region NGUI 点击触发
    //控制地图掩藏两点之间点的状态
    private int BetweenPointsCount = 0;
    public void HidenPassPoints()
    {
        for (int i = 0; i < BetweenTwoPointPointsList.Count; i++)
        {
            if (BetweenTwoPointPointsList[i].PointerTransForm.gameObject.activeInHierarchy)
            {
                // Dots within 8 UI units of the player marker are hidden, so the route disappears
                // behind the player as it walks.
                if (Vector3.Distance(myPointSpr.transform.localPosition, BetweenTwoPointPointsList[i].UIPos) < 8f)
                {
                    BetweenTwoPointPointsList[i].HidenThis();
                }
            }
        }
    }
    public void ClearBetweenTwoPointList()
    {
        BetweenPointsCount = 0;
        for (int i = 0; i < BetweenTwoPointPointsList.Count; i++)
        {
            // Dots are hidden, not destroyed, and are shown again when AddPointsToList reuses
            // their slot.
            BetweenTwoPointPointsList[i].HidenThis();
        }
        haveInitWayPoints = false;
    }
    /// <summary>
    /// 每5帧刷新一次。
    /// </summary>
    public void Update()
    {
        // Runs only on frames whose count is a multiple of 5; the route is updated before
        // HidenPassPoints so fresh dots near the player are hidden in the same tick.
        if (Time.frameCount % 5 == 0)
        {
            ControlMyPosSpr();
            ControlWayPosSpr();
            HidenPassPoints();
            SetMassBtnState();
        }
    }

    public void ClickMiniMap(GameObject go)
    {
        //再点击小地图上的坐标点之前有些UI有弹出先关闭。
        OnClickCloseItem(null);
        // Input.mousePosition is a screen position, which matches the screen-space centre that
        // UIPosToGamePOS subtracts.
        Vector3 pos = UIPosToGamePOS(Input.mousePosition);
        DebugUtil.Log("Want go to game pos " + pos);
        // In rendezvous selection mode a single click sets the point and does not move the player.
        if (isMassing)
        {
            isMassing = false;
            // The point is sent in minimap UI coordinates, the same space in which
            // SetMassMarkPoint places go_MassMark.
            Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.SendCmdDragonFightInsSetRendezvousReq(GameToUIPosPOS(pos));
            return;
        }

        // Leaves auto-hang before moving so the manual target is not overridden.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.ExitHang();
        StartMove(pos);

        DebugUtil.Log("Want go to UI pos " + GameToUIPosPOS(pos));
    }
    /// <summary>
    /// 移动到指定位置
    /// </summary>
    /// <param name="pos"></param>
    public void StartMove(Vector3 pos)
    {
        if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
        {
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }
        //自己手动跳到的
        if (null == pointMove)
        {
            pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        pointMove.enabled = true;
        // Clearing the dots lets ControlWayPosSpr build a new route for the new target on its next
        // tick.
        ClearBetweenTwoPointList();
        pointMove.SetTargetPos(pos, false, false);

        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            // A manual move ends any task-driven pathfinding.
            MiracleTaskMoveControl.Instance.TaskPathFinding = false;
        }
    }
    #endregion

    #region 龙之霸王的集合指挥部
    
    /// <summary>
    /// True between pressing the rendezvous button and the next minimap click.
    /// </summary>
    private bool isMassing = false;
    /// <summary>
    /// Tracks whether the gray atlas is applied, so the atlas is swapped only on entering and
    /// leaving the cooldown.
    /// </summary>
    private bool isCooldDowning = false;
    private GameObject go_MassMark;
    private GameObject go_MassBtn;
    private UILabel label_Mass;
    private UISprite sprite_MassBg;

    public void SetMassBtnState()
    {
        // The last click time is kept on the KalimaTempleData singleton, so the cooldown continues
        // across closing and reopening the panel.
        int passTime = (int)(Singleton<MiracleTime>.Instance.CurServerTime - Singleton<KalimaTempleData>.Instance.lastClickMassBtn);
        // The cooldown lasts 10 time units: 3 units after a click the label shows 7. A negative
        // difference is treated as no cooldown.
        if (passTime >= 0 && passTime < 10)
        {
            //冷却中 按钮置灰并显示剩余秒数
            if (!isCooldDowning)
            {
                isCooldDowning = true;
                sprite_MassBg.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite_MassBg.atlas);
            }
            label_Mass.text = (10 - passTime).ToString();
            return;
        }
        if (isCooldDowning)
        {
            isCooldDowning = false;
            sprite_MassBg.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite_MassBg.atlas);
        }
        label_Mass.text = Singleton<MiracleLanguageManager>.Instance.GetText(6444);
    }

    public void OnClick_SelectMass(GameObject go)
    {
        // Only the alliance owner may set a rendezvous; everyone else gets an error tip.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsOwner)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6442), true, false);
            return;
        }
        if (!isMassing && !isCooldDowning)//如果没有进入光球选点状态，并且不处在TimeCD中
        {
            isMassing = true;
            // The cooldown starts when selection begins, not when the request is sent.
            Singleton<KalimaTempleData>.Instance.lastClickMassBtn = Singleton<MiracleTime>.Instance.CurServerTime;
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6443), true, false);
        }
    }

    public void OnCmdDragonFightIns_RendezvousNtfEvt(object sender, MiracleCmdDragonFightIns_RendezvousNtfEvt evt)
    {
        // Events on any map other than 347 are ignored, which leaves the mark hidden there.
        if (CurMapID != 347) return;//如果当前的地图不是龙之霸王词条屏蔽
        SetMassMarkPoint();
    }

    public void SetMassMarkPoint()
    {
        // The mark's visibility and local position come straight from the shared instance message
        // state.
        go_MassMark.SetActive(Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.isMassPoint);
        go_MassMark.transform.localPosition = Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.massPoint;
    }
    #endregion
}
