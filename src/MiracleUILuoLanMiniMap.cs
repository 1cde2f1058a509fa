/*
 * Runs a city-instance map panel: it converts between world positions and map UI coordinates, then
 * places the player marker, team labels, pooled NPC and monster icons and a dotted trail along the
 * player's current route. Clicks on the map become move orders, and server messages switch gate,
 * statue-owner and attack-mark widgets. Awake caches child objects once through Init. OnEnable
 * loads map data, the texture and icons and registers event handlers, which OnDisable removes.
 * Update refreshes the marker and trail every fifth frame. All conversions depend on
 * CurMapDataInfo, gameWidth and gameHigh, which UpdateNewMapInfo sets.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;

public class MiracleUILuoLanMiniMap : MonoBehaviour
{
    /// <summary>
    /// Guards Init so that child lookups and click bindings happen once, even when both Awake and a
    /// caller run it.
    /// </summary>
    bool haveInit = false;
    UILabel mapNameLab;
    UITexture mapTexutre;
    GameObject miniMapNPcPrefab;
    GameObject miniMapMonsterPrefab;
    Transform miniMapItemsParent;
    /// <summary>
    /// Supplies the map name key, world size and scene name for the current map; UpdateNewMapInfo
    /// replaces it on every enable.
    /// </summary>
    MapInfo CurMapInfo;
    /// <summary>
    /// Its miniMapScale acts as a zoom: 600 is the neutral value, and other values scale every
    /// conversion by a ratio to 600.
    /// </summary>
    BigMapInfo CurMapDataInfo;
    int CurMapID = -1;
    Transform myPointSpr;
    /// <summary>
    /// Icon pools reused across maps by index. InitMap overwrites the first N entries and hides the
    /// rest rather than destroying them.
    /// </summary>
    List<MiracleUIMiniMapItem> MiniMapNPcList = new List<MiracleUIMiniMapItem>();
    List<MiracleUIMiniMapItem> MiniMapMonsterList = new List<MiracleUIMiniMapItem>();
    UILabel[] m_TeamInfoStr;
    /// <summary>
    /// UI distance from the map center that corresponds to half the world width or height at scale
    /// 600, so the map edge lands 230 units out.
    /// </summary>
    float collderSize = 230f;
    /// <summary>
    /// Screen-pixel position of the map texture's center, projected through the UI camera and
    /// recomputed on each access. Clicks are measured against it.
    /// </summary>
    Vector3 UICenterPos
    {
        get
        {
            return UICamera.mainCamera.WorldToScreenPoint(mapTexutre.transform.position);
        }
    }
    /// <summary>
    /// Half of the map's world width and height, so conversions measure from the map center, not
    /// from a corner.
    /// </summary>
    float gameWidth = 0;
    float gameHigh = 0;
    /// <summary>
    /// Bundle name of the texture now on the map; it is released when a different map's texture
    /// replaces it or the panel is disabled.
    /// </summary>
    string lastWorldMapName = "";
    /// <summary>
    /// Set once the trail dots for the current route have been generated. Clearing it makes the
    /// next ControlWayPosSpr rebuild the trail.
    /// </summary>
    bool haveInitWayPoints = false;
    /// <summary>
    /// The current route's waypoints, converted to UI coordinates and rebuilt on every refresh.
    /// </summary>
    List<Vector3> PointsList = new List<Vector3>();
    /// <summary>
    /// Pool of trail dots. Entries beyond BetweenPointsCount are leftovers from earlier routes and
    /// stay hidden until reused.
    /// </summary>
    List<PointsInfo> BetweenTwoPointPointsList = new List<PointsInfo>();
    Transform pointsItemsParent;
    GameObject pointsPrefab;
    MiraclePlayerMoveController pointMove;
    /// <summary>
    /// Next pool slot to fill; AddPointsToList reads and advances it inside its load callback.
    /// </summary>
    int BetweenPointsCount = 0;
    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        // The lookups below rely on a fixed child hierarchy; a renamed child makes Find return
        // null and the call after it throws.
        if (!haveInit)
        {
            Transform self = transform;

            mapTexutre = self.Find("Interface_Left/Texture_Map").GetComponent<UITexture>();
            pointsItemsParent = mapTexutre.transform.Find("PointsList").transform;
            UIEventListener.Get(mapTexutre.gameObject).onClick = ClickMiniMap;

            mapNameLab = self.Find("Label_MapName").GetComponent<UILabel>();
            miniMapItemsParent = self.Find("Interface_Left/Texture_Map/ItemsList").transform;
            myPointSpr = self.Find("Interface_Left/Texture_Map/MyPosSpr").transform;
            m_TeamInfoStr = new UILabel[4];
            // Team slot objects are named 1 to 4 and are stored at indices 0 to 3.
            for (int i = 1; i < 5; i++)
            {
                m_TeamInfoStr[i - 1] = self.Find("Interface_Left/Texture_Map/TeamObj/" + i + "/Label").GetComponent<UILabel>();
            }
            // Index order matters: SetMiniInfoView ties bit i of the server door flag to
            // arr_gates[i].
            arr_gates[0] = self.Find("Interface_Left/Texture_Map/UI_Dead/Gate/OuterGate1").gameObject;
            arr_gates[1] = self.Find("Interface_Left/Texture_Map/UI_Dead/Gate/OuterGate2").gameObject;
            arr_gates[2] = self.Find("Interface_Left/Texture_Map/UI_Dead/Gate/OuterGate3").gameObject;
            arr_gates[3] = self.Find("Interface_Left/Texture_Map/UI_Dead/Gate/MiddleGate1").gameObject;
            arr_gates[4] = self.Find("Interface_Left/Texture_Map/UI_Dead/Gate/MiddleGate2").gameObject;
            arr_gates[5] = self.Find("Interface_Left/Texture_Map/UI_Dead/Trigger/Trigger1").gameObject;
            arr_gates[6] = self.Find("Interface_Left/Texture_Map/UI_Dead/Gate/InnerGate").gameObject;
            arr_gates[7] = self.Find("Interface_Left/Texture_Map/UI_Dead/Trigger/Trigger2").gameObject;


            // Index i matches statue type i + 1 in SetStatueBelong, and mark value i + 1 in the
            // select arrays below.
            arr_point[0] = self.Find("Interface_Left/Texture_Map/UI_Statue/Point_Statue1").GetComponent<UISprite>();
            arr_point[1] = self.Find("Interface_Left/Texture_Map/UI_Statue/Point_Statue2").GetComponent<UISprite>();
            arr_point[2] = self.Find("Interface_Left/Texture_Map/UI_Statue/Point_Crown").GetComponent<UISprite>();

            arr_selectmark[0] = self.Find("Interface_Left/Texture_Map/UI_Statue/Select_Statue1").gameObject;
            arr_selectmark[1] = self.Find("Interface_Left/Texture_Map/UI_Statue/Select_Statue2").gameObject;
            arr_selectmark[2] = self.Find("Interface_Left/Texture_Map/UI_Statue/Select_Crown").gameObject;

            arr_selecttarget[0] = self.Find("Interface_Right/Right_Message/Statue1/Select").gameObject;
            arr_selecttarget[1] = self.Find("Interface_Right/Right_Message/Statue2/Select").gameObject;
            arr_selecttarget[2] = self.Find("Interface_Right/Right_Message/Crown/Select").gameObject;

            // Every gate, owner badge and selection stays hidden until server data arrives.
            for (int i = 0; i < arr_gates.Length; i++)
            {
                arr_gates[i].SetActive(false);
            }

            for (int i = 0; i < arr_point.Length; i++)
            {
                arr_point[i].gameObject.SetActive(false);
            }


            for (int i = 0; i < arr_selectmark.Length; i++)
            {
                arr_selectmark[i].SetActive(false);
            }

            for (int i = 0; i < arr_selecttarget.Length; i++)
            {
                arr_selecttarget[i].SetActive(false);
            }

            UIEventListener.Get(self.Find("Backgroud/BtnClose").gameObject).onClick = OnClickClose;
            UIEventListener.Get(self.Find("Backgroud/UIShelter").gameObject).onClick = OnClickCloseItem;

            // The three buttons share one handler, which tells them apart by object name.
            UIEventListener.Get(self.Find("Interface_Right/Right_Message/Statue1").gameObject).onClick = OnClick_SelectAttackMark;
            UIEventListener.Get(self.Find("Interface_Right/Right_Message/Statue2").gameObject).onClick = OnClick_SelectAttackMark;
            UIEventListener.Get(self.Find("Interface_Right/Right_Message/Crown").gameObject).onClick = OnClick_SelectAttackMark;
            haveInit = true;
        }
    }

    public void ShowMenu()
    {
        // Clearing first makes the trail rebuild for whatever route is active once the panel
        // shows.
        ClearBetweenTwoPointList();
        // When the panel was inactive, activating it runs OnEnable, which loads the map and
        // registers handlers before the replies below can arrive.
        ControlGameObjShow(gameObject, true);
        Singleton<MiracleShopData>.Instance.SendGetMapLiteMapDatMsg();
        Singleton<MiracleLolandCityInstanceMessage>.Instance.SendCmdLuoLanInstanceMiniInfoReq();
    }

    public void UpdateHpSlider(float value, UISlider slider)
    {
        //血条值为0时隐藏血条指针
        ControlGameObjShow(slider.thumb.gameObject, value != 0);
    }

    /// <summary>
    /// Calls SetActive only when the state actually changes, so it avoids redundant activation
    /// callbacks.
    /// </summary>
    public void ControlGameObjShow(GameObject go, bool IsShow)
    {
        if (go.activeSelf != IsShow)
        {
            go.SetActive(IsShow);
        }
    }

    public void UpdateCurMapTeamInfo()
    {
        // Slots past the team count are hidden. With two teams, slots 0 and 1 are shown and moved,
        // and slots 2 and 3 are hidden.
        for (int i = 0; i < m_TeamInfoStr.Length; i++)
        {
            bool isOpen = i < Singleton<MiracleShopData>.Instance.MapTeamList.Count;
            ControlGameObjShow(m_TeamInfoStr[i].transform.parent.gameObject, isOpen);
            if (isOpen)
            {
                m_TeamInfoStr[i].text = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleShopData>.Instance.MapTeamList[i].name);
                Vector2 server_pos = new Vector2(Singleton<MiracleShopData>.Instance.MapTeamList[i].posX, Singleton<MiracleShopData>.Instance.MapTeamList[i].posY);
                Vector2 client_pos = Singleton<ToolHelper>.Instance.Server2ClientLocation(server_pos);
                // The server position becomes x and z of a world point with y = 0, since only x
                // and z are used for the map.
                Vector3 event_pos = new Vector3(client_pos.x, 0, client_pos.y);
                m_TeamInfoStr[i].transform.parent.transform.localPosition = GameToUIPosPOS(event_pos);
            }
        }
    }

    public void HidenAllFlyBoot()
    {
        for (int i = 0; i < MiniMapNPcList.Count; i++)
        {
            if (MiniMapNPcList[i].flyBoot.activeInHierarchy)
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
    /// Inverse of GameToUIPosPOS for screen pixels. Offsets from the map center are negated and
    /// divided by collderSize in pixels. At 1280 by 720, uiWid is 230. A click 23 px left of center
    /// on a map with gameWidth 100 gives delteX 23 and x = 23 * 100 / 230 = 10.
    /// </summary>
    public Vector3 UIPosToGamePOS(Vector3 ui_Pos)
    {
        Vector3 gamePos = Vector3.zero;
        float delteX = (ui_Pos.x - UICenterPos.x) * -1;
        float delteY = (ui_Pos.y - UICenterPos.y) * -1;
        // Equals collderSize on a 1280 by 720 screen and scales linearly with the actual
        // resolution.
        float uiWid = collderSize * (Screen.width / 2f) / 640;
        float uiHi = collderSize * (Screen.height / 2f) / 360;
        if (CurMapDataInfo.miniMapScale == 600)
        {
            gamePos.x = delteX * gameWidth / uiWid;
            gamePos.z = delteY * gameHigh / uiHi;
        }
        else
        {
            // At scale 300 the factor is 0.5, so the same 23 px click maps to world x 5, matching
            // GameToUIPosPOS doubling distances at that scale.
            float miniMapScaleAdd = (float)CurMapDataInfo.miniMapScale / 600;
            gamePos.x = delteX * gameWidth / uiWid * miniMapScaleAdd;
            gamePos.z = delteY * gameHigh / uiHi * miniMapScaleAdd;
        }
        return gamePos;
    }

    /// <summary>
    /// Uses world x and z only, negated, and returns a local position with z = 0. Example at scale
    /// 600 with gameWidth and gameHigh 100: world (10, 0, 20) gives UI (-23, -46).
    /// </summary>
    public Vector3 GameToUIPosPOS(Vector3 game_Pos)
    {
        Vector3 UIPos = Vector3.zero;

        float delteX = game_Pos.x * -1;
        float delteY = game_Pos.z * -1;

        if (CurMapDataInfo.miniMapScale == 600)
        {
            UIPos.x = delteX * collderSize / gameWidth;
            UIPos.y = delteY * collderSize / gameHigh;
        }
        else
        {
            // At scale 300 the factor is 2, so world (10, 0, 20) lands at (-46, -92).
            float miniMapScaleAdd = 600 / (float)CurMapDataInfo.miniMapScale;
            UIPos.x = delteX * collderSize / gameWidth * miniMapScaleAdd;
            UIPos.y = delteY * collderSize / gameHigh * miniMapScaleAdd;
        }
        return UIPos;
    }

    public void ControlMyPosSpr()
    {
        myPointSpr.transform.localPosition = GameToUIPosPOS(MiracleGameManager.Instance.m_player.transform.position);
        // The world yaw is negated and applied about the UI z axis, so the arrow turns on the flat
        // map in step with the player.
        myPointSpr.transform.localRotation = Quaternion.Euler(0, 0, -MiracleGameManager.Instance.m_player.transform.localEulerAngles.y);
    }

    public void UpdateNewMapInfo()
    {
        // Uses the hero's current map ID, so reopening after a map change picks up the new map.
        CurMapID = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
        CurMapInfo = InfoMgr<MapInfo>.Instance.GetInfo(CurMapID);
        if (CurMapInfo == null)
        {
            DebugUtil.LogError("cant find MapInfo " + CurMapID);
        }
        CurMapDataInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(CurMapID);
        if (CurMapDataInfo == null)
        {
            DebugUtil.LogError("cant find BigMapInfo " + CurMapID);
        }
        mapNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(CurMapInfo.nameKey);
        // Halved so that positions convert relative to the map center.
        gameWidth = (float)CurMapInfo.width / 2;
        gameHigh = (float)CurMapInfo.height / 2;
        Texture t = null;
        MapInfo map = InfoMgr<MapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);

        MiracleResourceManager.Instance.LoadAssetBundle(map.sceneName + "_MAP", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
          {
              t = (Texture)asset;
              if (t != null)
              {
                  // The old bundle is released only when a different texture replaces it and the
                  // scene name has changed, so reopening the same map keeps its bundle.
                  if (mapTexutre.mainTexture != null && mapTexutre.mainTexture != t)
                  {
                      if (!string.IsNullOrEmpty(lastWorldMapName) && lastWorldMapName != CurMapInfo.sceneName)
                      {
                          MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
                      }
                  }
                  mapTexutre.mainTexture = t;
                  lastWorldMapName = map.sceneName;
              }
              else
              {
                  UnityEngine.Debug.LogError("cant find map in Resources/Texture " + map.sceneName);
              }
          });

        // Icon prefabs load once and stay cached; InitMap waits for both.
        if (null == miniMapNPcPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapNPC", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                miniMapNPcPrefab = (GameObject)asset;
            });
        }

        if (null == miniMapMonsterPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapMonster", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                miniMapMonsterPrefab = (GameObject)asset;
            });
        }
        // StartCoroutine needs an active object; when inactive, the icons are laid out on the next
        // enable.
        if (gameObject.activeSelf)
        {
            StartCoroutine(InitMap());
        }
    }

    IEnumerator InitMap()
    {
        // Waits frame by frame until both asynchronous prefab loads have assigned their fields.
        while (null == miniMapNPcPrefab || null == miniMapMonsterPrefab)
        {
            yield return null;
        }
        int showNPCCount = 0;
        int showMonsterCount = 0;
        // Only entries for this map with type NPC or monster are placed; other types are skipped
        // and use no pool slot.
        foreach (KeyValuePair<int, MiniMapInfo> pair in InfoMgr<MiniMapInfo>.Instance.InfoDic)
        {
            if (pair.Value.MainMapID == CurMapID)
            {
                switch ((NpcType)pair.Value.NPCType)
                {
                    case NpcType.NPCTYPE_NPC:
                        // Reuses an existing pooled icon when one is free at this index, and
                        // otherwise instantiates one under the items parent and adds it to the
                        // pool.
                        if (showNPCCount < MiniMapNPcList.Count)
                        {
                            MiniMapNPcList[showNPCCount].IniMiniInfo(pair.Value, CurMapInfo);
                        }
                        else
                        {
                            if (null != miniMapNPcPrefab)
                            {
                                GameObject modleGo = MiracleResourceManager.Instance.Instantiate(miniMapNPcPrefab, "DistrictMapNPC") as GameObject;
                                modleGo.transform.parent = miniMapItemsParent;
                                modleGo.transform.localScale = Vector3.one;
                                MiracleUIMiniMapItem miniItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(modleGo);
                                miniItem.IniMiniInfo(pair.Value, CurMapInfo);
                                MiniMapNPcList.Add(miniItem);
                            }
                        }
                        showNPCCount++;
                        break;
                    case NpcType.NPCTYPE_MONSTER:
                        if (showMonsterCount < MiniMapMonsterList.Count)
                        {
                            MiniMapMonsterList[showMonsterCount].IniMiniInfo(pair.Value, CurMapInfo);
                        }
                        else
                        {
                            if (null != miniMapMonsterPrefab)
                            {
                                GameObject modleGo = MiracleResourceManager.Instance.Instantiate(miniMapMonsterPrefab, "DistrictMapMonster") as GameObject;
                                modleGo.transform.parent = miniMapItemsParent;
                                modleGo.transform.localScale = Vector3.one;
                                MiracleUIMiniMapItem miniItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(modleGo);
                                miniItem.IniMiniInfo(pair.Value, CurMapInfo);
                                MiniMapMonsterList.Add(miniItem);
                            }
                        }
                        showMonsterCount++;
                        break;
                }
            }
        }
        // Pooled icons not used by this map, for example entries 3 and up when this map has three
        // NPCs, are hidden and kept for later maps.
        for (int i = showNPCCount; i < MiniMapNPcList.Count; i++)
        {
            if (MiniMapNPcList[i].gameObject.activeInHierarchy)
            {
                MiniMapNPcList[i].gameObject.SetActive(false);
            }
        }
        for (int i = showMonsterCount; i < MiniMapMonsterList.Count; i++)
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
        // -1 makes OnClick_SelectAttackMark ignore clicks until the server's mark arrives through
        // SetMark.
        AttackMark = -1;
        UpdateNewMapInfo();
        SetStatueBelong();
        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_MiniInfoResEvt>(OnCmdLuoLanInstance_MiniInfoResEvt);

        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_StatueBelongNtfEvt>(OnCmdLuoLanInstance_StatueBelongNtfEvt);

        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_MarkResEvt>(OnCmdLuoLanInstance_MarkResEvt);
    }

    public void OnDisable()
    {
        // Releases the current map texture bundle when the panel hides; lastWorldMapName keeps its
        // value.
        UnloadMiniMapTexture();
        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_MiniInfoResEvt>(OnCmdLuoLanInstance_MiniInfoResEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_StatueBelongNtfEvt>(OnCmdLuoLanInstance_StatueBelongNtfEvt);

        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_MarkResEvt>(OnCmdLuoLanInstance_MarkResEvt);
    }

    public void UnloadMiniMapTexture()//在读取阻塞之前先卸载已读取的小地图贴图
    {
        if (null != mapTexutre)
        {
            if (mapTexutre.mainTexture != null)
            {
                if (!string.IsNullOrEmpty(lastWorldMapName))
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
                }
            }
        }
    }


    public void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UILolandCityMap);
    }
    public void OnClickShowItem(GameObject go)
    {
        // The clicked object's name must be a numeric item ID; int.Parse throws on anything else.
        int itemID = int.Parse(go.name);
        MiracleTaskMoveControl.Instance.ShowItemDetial(itemID, Vector3.zero, true);
    }
    public void OnClickCloseItem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void Update()
    {
        // Refreshes the marker and trail on frames divisible by 5 to limit per-frame cost.
        if (UnityEngine.Time.frameCount % 5 == 0)//控制刷新频率
        {
            ControlMyPosSpr();
            ControlWayPosSpr();
            HidenPassPoints();
        }
    }
    /// <summary>
    /// Hides every pooled dot and resets the slot counter and the built flag, so the next route
    /// fills the pool from slot 0.
    /// </summary>
    public void ClearBetweenTwoPointList()
    {
        BetweenPointsCount = 0;
        for (int i = 0; i < BetweenTwoPointPointsList.Count; i++)
        {
            BetweenTwoPointPointsList[i].HidenThis();
        }
        haveInitWayPoints = false;
    }
    public void ControlWayPosSpr()
    {
        // On the first tick with no controller it only fetches one, and drawing starts on the next
        // refresh.
        if (null != pointMove)
        {
            // An empty route means the player stopped or arrived, so the trail is cleared.
            if (pointMove.MovePoints.Count == 0)
            {
                ClearBetweenTwoPointList();
                if (PointsList.Count > 0)
                {
                    PointsList.Clear();
                }
                return;
            }
            // Waypoints are converted again on every refresh, but dots are generated only once per
            // route, until something calls ClearBetweenTwoPointList.
            PointsList.Clear();
            foreach (Vector3 v in pointMove.MovePoints)
            {
                PointsList.Add(GameToUIPosPOS(v));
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
    /// The slot index is read when the load callback runs, not when the call is made. A free slot
    /// is repositioned, renamed and shown; otherwise a new dot is instantiated and added. The
    /// counter advances in both cases.
    /// </summary>
    public void AddPointsToList(Vector3 pointsPos)
    {
        MiracleResourceManager.Instance.LoadUIAssetBundle("MiniMapPoint", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            pointsPrefab = (GameObject)asset;
            if (BetweenPointsCount < BetweenTwoPointPointsList.Count)
            {
                BetweenTwoPointPointsList[BetweenPointsCount].UIPos = pointsPos;
                BetweenTwoPointPointsList[BetweenPointsCount].PointerTransForm.localPosition = pointsPos;
                BetweenTwoPointPointsList[BetweenPointsCount].PointerTransForm.name = BetweenPointsCount.ToString();
                BetweenTwoPointPointsList[BetweenPointsCount].ShowThis();
            }
            else
            {
                if (null != pointsPrefab)
                {
                    GameObject pointGo = MiracleResourceManager.Instance.Instantiate(pointsPrefab, "MiniMapPoint") as GameObject;
                    pointGo.transform.parent = pointsItemsParent;
                    pointGo.transform.localScale = Vector3.one;
                    PointsInfo newPoint = new PointsInfo();
                    newPoint.PointerTransForm = pointGo.transform;
                    newPoint.UIPos = pointsPos;
                    newPoint.PointerTransForm.localPosition = newPoint.UIPos;
                    newPoint.PointerTransForm.name = BetweenPointsCount.ToString();
                    BetweenTwoPointPointsList.Add(newPoint);
                }
            }
            BetweenPointsCount++;
        });
    }
    /// <summary>
    /// Places dots about 100 / 7, roughly 14.3, UI units apart along the segment, ordered by
    /// ascending x, or by ascending y when the segment is near vertical. Segments of 5 units or
    /// less get a single dot at the end.
    /// </summary>
    public void GenerateLinePoints(Vector3 StartPos, Vector3 EndPos)
    {
        float distance = Vector3.Distance(StartPos, EndPos);
        if (distance <= 5)
        {
            AddPointsToList(EndPos);
            return;
        }
        float deteX = Mathf.Abs(StartPos.x - EndPos.x);
        float gaps, nowPos;
        Vector3 addPOS;
        // Near-vertical case. gaps reduces to 100 / 7 for any length. The loop increments before
        // placing, so from y 0 to 30 it places dots at 14.3, 28.6 and 42.9.
        if (deteX <= 0.1)
        {
            float deteY = Mathf.Abs(StartPos.y - EndPos.y);
            gaps = deteY / (7 * deteY / 100);
            if (StartPos.y < EndPos.y)
            {
                nowPos = StartPos.y;
                while (nowPos <= EndPos.y)
                {
                    nowPos += gaps;
                    addPOS = new Vector3(StartPos.x, nowPos, 0);
                    AddPointsToList(addPOS);
                }
            }
            else
            {
                nowPos = EndPos.y;
                while (nowPos <= StartPos.y)
                {
                    nowPos += gaps;
                    addPOS = new Vector3(EndPos.x, nowPos, 0);
                    AddPointsToList(addPOS);
                }
            }
            return;
        }
        // Line through both points as y = K * x + B; the vertical case above keeps K finite.
        float K = (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x);
        float B = (StartPos.y - (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x) * StartPos.x);
        // Dividing the x extent by one fourteenth of the length gives an even step along the line.
        // Start (0,0) to end (30,40): distance 50, gaps 30 / 3.5 = 8.57, dots at x 0, 8.57, 17.14
        // and 25.71, each about 14.3 apart along the line.
        gaps = deteX / (7 * distance / 100);
        if (StartPos.x <= EndPos.x)
        {
            for (nowPos = StartPos.x; nowPos <= EndPos.x; nowPos += gaps)
            {
                addPOS = new Vector3(nowPos, K * nowPos + B, 0);
                AddPointsToList(addPOS);
            }
        }
        else
        {
            for (nowPos = EndPos.x; nowPos <= StartPos.x; nowPos += gaps)
            {
                Vector3 pointsPos = new Vector3(nowPos, K * nowPos + B, 0);
                AddPointsToList(pointsPos);
            }
        }
    }
    public void ControlWayPosPointsSpr()
    {
        // The first segment runs from the player's marker to the first waypoint, then each
        // waypoint joins the next. PointsList must be non-empty, which ControlWayPosSpr ensures
        // before calling.
        GenerateLinePoints(GameToUIPosPOS(MiracleGameManager.Instance.m_player.transform.position), PointsList[0]);
        for (int i = 0; i < PointsList.Count; i++)
        {
            if (i < PointsList.Count - 1)
            {
                GenerateLinePoints(PointsList[i], PointsList[i + 1]);
            }
        }
        // Thins the trail: when two adjacent dots are within 10 units, as happens at segment
        // joins, the second is hidden and skipped so it is not compared with its own neighbor.
        for (int i = 0; i < BetweenTwoPointPointsList.Count - 1; i++)
        {
            if (Vector3.Distance(BetweenTwoPointPointsList[i].PointerTransForm.localPosition, BetweenTwoPointPointsList[i + 1].PointerTransForm.localPosition) <= 10)
            {
                BetweenTwoPointPointsList[i + 1].HidenThis();
                i++;
            }
        }
        // Marks the route as drawn, so later refreshes only update PointsList and hide passed
        // dots.
        haveInitWayPoints = true;
    }


    public void HidenPassPoints()
    {
        for (int i = 0; i < BetweenTwoPointPointsList.Count; i++)
        {
            // Dots within 8 UI units of the player marker count as passed and are hidden.
            if (BetweenTwoPointPointsList[i].PointerTransForm.gameObject.activeInHierarchy && Vector3.Distance(myPointSpr.transform.localPosition, BetweenTwoPointPointsList[i].UIPos) < 8)
            {
                BetweenTwoPointPointsList[i].HidenThis();
            }
        }
    }

    public void ClickMiniMap(GameObject go)
    {
        // Closes any open item box, stops the hero's hang mode, then converts the mouse's screen
        // position to a world target.
        OnClickCloseItem(null);
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.ExitHang();
        Vector3 gamePos = UIPosToGamePOS(Input.mousePosition);
        DebugUtil.Log("Want go to game pos " + gamePos);
        StartMove(gamePos);
        DebugUtil.Log("Want go to UI pos " + GameToUIPosPOS(gamePos));
    }
    /// <summary>
    /// Ensures a controller, enables it and clears the old trail so the new route gets drawn, then
    /// sets the target and clears the task path-finding flag.
    /// </summary>
    public void StartMove(Vector3 pos)
    {
        if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
        {
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }
        if (null == pointMove)
        {
            pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        pointMove.enabled = true;
        ClearBetweenTwoPointList();
        pointMove.SetTargetPos(pos, false, false);
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            MiracleTaskMoveControl.Instance.TaskPathFinding = false;
        }
    }

    /// <summary>
    /// Field-initialized, so the arrays exist before Init fills them. Init's index comments give
    /// the mapping to door bits, statue types and marks.
    /// </summary>
    GameObject[] arr_gates = new GameObject[8];
    UISprite[] arr_point = new UISprite[3];
    GameObject[] arr_selecttarget = new GameObject[3];
    GameObject[] arr_selectmark = new GameObject[3];
    /// <summary>
    /// Currently marked target: 1 to 3, 0 for none, or -1 before the server has replied.
    /// </summary>
    int AttackMark = -1;

    /// <summary>
    /// Clicking the already marked target sends 0 to clear it; any other target sends its own
    /// number. With AttackMark 2, Statue2 sends 0 and Crown sends 3. The view changes only when the
    /// reply reaches SetMark.
    /// </summary>
    public void OnClick_SelectAttackMark(GameObject go)
    {
        if (AttackMark == -1)
        {
            return;
        }
        int mark = 0;
        switch (go.name)
        {
            case "Statue1":
                mark = AttackMark != 1 ? 1 : 0;
                break;
            case "Statue2":
                mark = AttackMark != 2 ? 2 : 0;
                break;
            case "Crown":
                mark = AttackMark != 3 ? 3 : 0;
                break;
        }
        Singleton<MiracleLolandCityInstanceMessage>.Instance.SendCmdLuoLanInstanceMarkReq(mark);
    }

    public void OnCmdLuoLanInstance_MiniInfoResEvt(object sender, MiracleCmdLuoLanInstance_MiniInfoResEvt evt)
    {
        SetMiniInfoView(evt.ntf);
    }
    public void OnCmdLuoLanInstance_StatueBelongNtfEvt(object sender, MiracleCmdLuoLanInstance_StatueBelongNtfEvt evt)
    {
        SetStatueBelong();
    }

    public void OnCmdLuoLanInstance_MarkResEvt(object sender, MiracleCmdLuoLanInstance_MarkResEvt evt)
    {
        SetMark(evt.ntf.mark);
    }

    public void SetMiniInfoView(CmdLuoLanInstanceMiniInfoRes res)
    {
        bool IsShow = false;
        for (int i = 0; i < arr_gates.Length; i++)
        {
            // A set bit hides gate i, and a clear bit shows it. Only the low eight bits are read;
            // doorFlag 5 hides gates 0 and 2 and shows the rest.
            IsShow = !Convert.ToBoolean(res.doorFlag & (1 << i));
            arr_gates[i].SetActive(IsShow);
        }

        SetMark(res.mark);
    }

    /// <summary>
    /// Shows the selection on both sides only for index mark - 1. Zero or values outside 1 to 3
    /// hide all six and are still stored in AttackMark.
    /// </summary>
    public void SetMark(int mark)
    {
        bool IsShow = false;

        for (int i = 0; i < arr_selecttarget.Length; i++)
        {
            IsShow = mark == (i + 1);
            arr_selecttarget[i].SetActive(IsShow);
        }

        for (int i = 0; i < arr_selectmark.Length; i++)
        {
            IsShow = mark == (i + 1);
            arr_selectmark[i].SetActive(IsShow);
        }
        AttackMark = mark;
    }

    public void SetStatueBelong()
    {
        List<Proto.LuoLanStatueBelongInfo> infos = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.statueInfos;

        UISprite temp = null;
        Proto.LuoLanStatueBelongInfo temp2 = null;

        for (int i = 0; i < arr_point.Length; i++)
        {
            temp = arr_point[i];
            // Statue type i + 1 matches arr_point[i]. A missing entry or guildFlag 0 hides the
            // badge; otherwise the sprite name gets the flag padded to two digits, so 3 becomes
            // 03.
            temp2 = infos.Find(x => x.type == i + 1);
            if (temp2 == null || temp2.guildFlag == 0)
            {
                temp.gameObject.SetActive(false);
            }
            else
            {
                temp.gameObject.SetActive(true);
                temp.spriteName = string.Format("UI_Loland_Alliance{0}", temp2.guildFlag.ToString("D2"));
            }
        }
    }
}
