/*
 * Drives an alliance-territory battle panel that shows a minimap of the current manor map and up
 * to three key-monster status rows. Init caches the child widgets once, and ShowMenu activates the
 * panel, fills the rows and polls the server every three seconds until OnDisable cancels it.
 * OnEnable reloads the map texture, pools NPC and monster markers, and converts between world and
 * minimap coordinates with GameToUIPosPOS and its inverse UIPosToGamePOS. Every fifth frame,
 * Update moves the player marker and draws or thins the dotted route taken from the player's move
 * controller. Clicking the map converts the click to a world position and starts a move there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleUIAllienceFightingMiniMap : MonoBehaviour
{
    /// <summary>
    /// Runs only once per instance because haveInit guards it, so ShowMenu and UpdateNewMapInfo can
    /// both call it safely. It fills the five key-monster lists in parallel from Tower01 to
    /// Tower03, so index i in each list refers to the same row.
    /// </summary>
    public void Init()
    {
        if (!this.haveInit)
        {
            Transform transform = base.transform;
            this.mapTexutre = transform.Find("Interface_Left/Texture_Map").GetComponent<UITexture>();
            this.pointsItemsParent = this.mapTexutre.transform.Find("PointsList").transform;
            UIEventListener.Get(this.mapTexutre.gameObject).onClick = this.ClickMiniMap;
            this.mapNameLab = transform.Find("Label_MapName").GetComponent<UILabel>();
            this.miniMapItemsParent = transform.Find("Interface_Left/Texture_Map/ItemsList").transform;
            this.myPointSpr = transform.Find("Interface_Left/Texture_Map/MyPosSpr").transform;
            UIEventListener.Get(transform.Find("Backgroud/BtnClose").gameObject).onClick = this.OnClickClose;
            UIEventListener.Get(transform.Find("Backgroud/UIShelter").gameObject).onClick = this.OnClickCloseItem;
            this.keyMonObjList.Clear();
            this.keyMonHpSliderList.Clear();
            this.keyMonHpLabList.Clear();
            this.keyMonNameLabList.Clear();
            this.ownerNameList.Clear();
            for (int i = 1; i < 4; i++)
            {
                GameObject towerObj = transform.Find("Interface_Right/TerritorInfo/Right_Message/Tower0" + i).gameObject;
                this.keyMonObjList.Add(towerObj);
                UILabel hpLabel = towerObj.transform.Find("Label01").GetComponent<UILabel>();
                this.keyMonHpLabList.Add(hpLabel);
                UISlider hpSlider = towerObj.transform.Find("Slider_Progress").GetComponent<UISlider>();
                this.keyMonHpSliderList.Add(hpSlider);
                UILabel nameLabel = towerObj.transform.Find("Label02").GetComponent<UILabel>();
                this.keyMonNameLabList.Add(nameLabel);
                this.ownerNameList.Add(towerObj.transform.Find("UI_Label").GetComponent<UILabel>());
            }
            this.haveInit = true;
        }
    }

    /// <summary>
    /// Init must run before ClearBetweenTwoPointList and UpdateDataInfo, because those read the
    /// cached lists. Activating the object runs OnEnable, which reloads the map. The first repeat
    /// request fires three seconds after the panel opens.
    /// </summary>
    public void ShowMenu(List<KeyMonRealTimeData> keyMons)
    {
        this.Init();
        this.ClearBetweenTwoPointList();
        this.ControlGameObjShow(base.gameObject, true);
        this.UpdateDataInfo(keyMons);
        base.InvokeRepeating("RequstFightingData", 3f, 3f);
    }

    public void RequstFightingData()
    {
        Singleton<MiracleAllienceData>.Instance.SendAllenceManor_BattleRealTimeReq();
    }

    /// <summary>
    /// Rows at or past keyMons.Count are hidden, and entries past the third row are ignored. For
    /// example, two entries show Tower01 and Tower02 and hide Tower03.
    /// </summary>
    public void UpdateDataInfo(List<KeyMonRealTimeData> keyMons)
    {
        for (int i = 0; i < this.keyMonObjList.Count; i++)
        {
            bool hasData = i < keyMons.Count;
            this.ControlGameObjShow(this.keyMonObjList[i], hasData);
            if (hasData)
            {
                // Both HP values are cast to float, so the rate is fractional. For example, curHp
                // 750 and maxHp 1000 gives 0.75, which shows as 75 percent.
                float hpRate = (float)keyMons[i].curHp / (float)keyMons[i].maxHp;
                this.keyMonHpSliderList[i].value = hpRate;
                this.keyMonHpLabList[i].text = Singleton<ToolHelper>.Instance.Format(hpRate * 100f) + "%";
                this.UpdateHpSlider(hpRate, this.keyMonHpSliderList[i]);
                MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(keyMons[i].infoId);
                this.keyMonNameLabList[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameLanID, new object[0]);
                this.keyMonObjList[i].transform.Find("Sprite").GetComponent<UISprite>().spriteName = info.icon;
                string text = Singleton<ToolHelper>.Instance.ConvertByteToString(keyMons[i].guildName);
                // An empty guild name leaves the owner label blank. Any other name is prefixed
                // with a localized surface text.
                if (!string.IsNullOrEmpty(text))
                {
                    text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6322, new object[0]) + text;
                }
                this.ownerNameList[i].text = text;
            }
        }
    }

    /// <summary>
    /// Hides the slider thumb only when the rate is exactly zero, so an empty bar shows no knob.
    /// </summary>
    public void UpdateHpSlider(float value, UISlider slider)
    {
        this.ControlGameObjShow(slider.thumb.gameObject, value != 0f);
    }

    /// <summary>
    /// Calls SetActive only when the state actually changes, which avoids redundant activation
    /// calls.
    /// </summary>
    public void ControlGameObjShow(GameObject go, bool IsShow)
    {
        if (go.activeSelf != IsShow)
        {
            go.SetActive(IsShow);
        }
    }

    /// <summary>
    /// Walks both marker pools and hides any fly-boot icon that is currently visible in the
    /// hierarchy.
    /// </summary>
    public void HidenAllFlyBoot()
    {
        for (int i = 0; i < this.MiniMapNPcList.Count; i++)
        {
            if (this.MiniMapNPcList[i].flyBoot.activeInHierarchy)
            {
                this.MiniMapNPcList[i].ShowFlyBoots(false);
            }
        }
        for (int j = 0; j < this.MiniMapMonsterList.Count; j++)
        {
            if (this.MiniMapMonsterList[j].flyBoot.activeInHierarchy)
            {
                this.MiniMapMonsterList[j].ShowFlyBoots(false);
            }
        }
    }

    /// <summary>
    /// Gives the map texture's centre in screen pixels, which is the reference point that
    /// UIPosToGamePOS measures click offsets from.
    /// </summary>
    private Vector3 UICenterPos
    {
        get
        {
            return UICamera.mainCamera.WorldToScreenPoint(this.mapTexutre.transform.position);
        }
    }

    /// <summary>
    /// Inverts GameToUIPosPOS for a screen position. Both offsets are negated, and the constant 230
    /// is rescaled by half the screen size over 640 and 360. For example, on a 1280x720 screen both
    /// scales are 230. A click 115 pixels right of centre on a map 200 wide (gameWidth 100) then
    /// gives x = -115*100/230 = -50.
    /// </summary>
    public Vector3 UIPosToGamePOS(Vector3 ui_Pos)
    {
        Vector3 result = Vector3.zero;
        float offsetX = (ui_Pos.x - this.UICenterPos.x) * -1f;
        float offsetY = (ui_Pos.y - this.UICenterPos.y) * -1f;
        float scaleX = this.collderSize * ((float)Screen.width / 2f) / 640f;
        float scaleY = this.collderSize * ((float)Screen.height / 2f) / 360f;
        if (this.CurMapDataInfo.miniMapScale == 600)
        {
            result.x = offsetX * this.gameWidth / scaleX;
            result.z = offsetY * this.gameHigh / scaleY;
        }
        else
        {
            // The factor miniMapScale/600 is the reciprocal of the one in GameToUIPosPOS, so the
            // two conversions stay inverse for any map scale.
            float mapScale = (float)this.CurMapDataInfo.miniMapScale / 600f;
            result.x = offsetX * this.gameWidth / scaleX * mapScale;
            result.z = offsetY * this.gameHigh / scaleY * mapScale;
        }
        return result;
    }

    /// <summary>
    /// Maps world x and z to minimap local x and y, with both axes negated. A world offset of
    /// gameWidth (half the map width) lands at collderSize. For example, world x -50 on a map 200
    /// wide gives 50*230/100 = 115.
    /// </summary>
    public Vector3 GameToUIPosPOS(Vector3 game_Pos)
    {
        Vector3 result = Vector3.zero;
        float flippedX = game_Pos.x * -1f;
        float flippedZ = game_Pos.z * -1f;
        if (this.CurMapDataInfo.miniMapScale == 600)
        {
            result.x = flippedX * this.collderSize / this.gameWidth;
            result.y = flippedZ * this.collderSize / this.gameHigh;
        }
        else
        {
            float mapScale = 600f / (float)this.CurMapDataInfo.miniMapScale;
            result.x = flippedX * this.collderSize / this.gameWidth * mapScale;
            result.y = flippedZ * this.collderSize / this.gameHigh * mapScale;
        }
        return result;
    }

    /// <summary>
    /// Places the player marker and turns it by the negated player yaw around the UI z-axis, so the
    /// arrow follows the player's facing.
    /// </summary>
    public void ControlMyPosSpr()
    {
        this.myPointSpr.transform.localPosition = this.GameToUIPosPOS(MiracleGameManager.Instance.m_player.transform.position);
        this.myPointSpr.transform.localRotation = Quaternion.Euler(0f, 0f, -MiracleGameManager.Instance.m_player.transform.localEulerAngles.y);
    }

    /// <summary>
    /// Reads the hero's current map id and looks up MapInfo and BigMapInfo, logging when either is
    /// missing. It then sets the half extents used by both coordinate conversions and loads the
    /// texture and the marker prefabs.
    /// </summary>
    public void UpdateNewMapInfo()
    {
        this.Init();
        this.CurMapID = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
        this.CurMapInfo = InfoMgr<MapInfo>.Instance.GetInfo(this.CurMapID);
        if (this.CurMapInfo == null)
        {
            DebugUtil.LogError("cant find MapInfo " + this.CurMapID.ToString());
        }
        this.CurMapDataInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(this.CurMapID);
        if (this.CurMapDataInfo == null)
        {
            DebugUtil.LogError("cant find BigMapInfo " + this.CurMapID.ToString());
        }
        this.mapNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(this.CurMapInfo.nameKey, new object[0]);
        this.gameWidth = (float)this.CurMapInfo.width / 2f;
        this.gameHigh = (float)this.CurMapInfo.height / 2f;
        Texture t = null;
        GuildManorInstanceInfo info = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.ManorInstanceID);
        // Builds the texture bundle name from the manor type. For example, manorType 1 gives
        // "Event32_MAP".
        string mapName = "Event" + (33 - info.manorType).ToString() + "_MAP";
        MiracleResourceManager.Instance.LoadAssetBundle(mapName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
        {
            t = (asset as Texture);
            if (t != null)
            {
                // The previously loaded bundle is released only when a different texture replaces
                // an existing one and the remembered name differs from the scene name.
                if (this.mapTexutre.mainTexture != null && this.mapTexutre.mainTexture != t && !string.IsNullOrEmpty(this.lastWorldMapName) && this.lastWorldMapName != this.CurMapInfo.sceneName)
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(this.lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
                }
                this.mapTexutre.mainTexture = t;
                this.lastWorldMapName = mapName;
                return;
            }
            Debug.LogError("cant find map in Resources/Texture " + mapName);
            return;
        });
        // The prefabs are requested only while still null, so reopening the panel reuses prefabs
        // that are already loaded. InitMap waits on both of them.
        if (null == this.miniMapNPcPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapNPC", MiracleEnumType.TargetType.MODEL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                this.miniMapNPcPrefab = (asset as GameObject);
            });
        }
        if (null == this.miniMapMonsterPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapMonster", MiracleEnumType.TargetType.MODEL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                this.miniMapMonsterPrefab = (asset as GameObject);
            });
        }
        // A coroutine cannot start on an inactive object, so the marker layout is deferred until
        // the panel is active.
        if (base.gameObject.activeSelf)
        {
            base.StartCoroutine(this.InitMap());
        }
    }

    /// <summary>
    /// Yields each frame until both prefabs exist. It then places a marker for each MiniMapInfo on
    /// the current map, reusing pooled items by running index before creating new ones. NPCType 1
    /// uses the NPC pool, 2 uses the monster pool, and other types are skipped.
    /// </summary>
    public IEnumerator InitMap()
    {
        while (this.miniMapNPcPrefab == null || this.miniMapMonsterPrefab == null)
        {
            yield return null;
        }
        int npcNum = 0;
        int monsterNum = 0;
        foreach (KeyValuePair<int, MiniMapInfo> keyValuePair in InfoMgr<MiniMapInfo>.Instance.InfoDic)
        {
            if (keyValuePair.Value.MainMapID == this.CurMapID)
            {
                switch (keyValuePair.Value.NPCType)
                {
                    case 1:
                        if (npcNum < this.MiniMapNPcList.Count)
                        {
                            this.MiniMapNPcList[npcNum].IniMiniInfo(keyValuePair.Value, this.CurMapInfo);
                        }
                        else if (null != this.miniMapNPcPrefab)
                        {
                            GameObject asset = MiracleResourceManager.Instance.Instantiate(this.miniMapNPcPrefab, "DistrictMapNPC");
                            asset.transform.parent = this.miniMapItemsParent;
                            asset.transform.localScale = Vector3.one;
                            MiracleUIMiniMapItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(asset);
                            componentNeed.IniMiniInfo(keyValuePair.Value, this.CurMapInfo);
                            this.MiniMapNPcList.Add(componentNeed);
                        }
                        npcNum++;
                        break;
                    case 2:
                        if (monsterNum < this.MiniMapMonsterList.Count)
                        {
                            this.MiniMapMonsterList[monsterNum].IniMiniInfo(keyValuePair.Value, this.CurMapInfo);
                        }
                        else if (null != this.miniMapMonsterPrefab)
                        {
                            GameObject asset2 = MiracleResourceManager.Instance.Instantiate(this.miniMapMonsterPrefab, "DistrictMapMonster");
                            asset2.transform.parent = this.miniMapItemsParent;
                            asset2.transform.localScale = Vector3.one;
                            MiracleUIMiniMapItem componentNeed2 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(asset2);
                            componentNeed2.IniMiniInfo(keyValuePair.Value, this.CurMapInfo);
                            this.MiniMapMonsterList.Add(componentNeed2);
                        }
                        monsterNum++;
                        break;
                }
            }
        }
        // Markers left over from a map with more entries are hidden rather than destroyed, so they
        // can be reused later.
        for (int i = npcNum; i < this.MiniMapNPcList.Count; i++)
        {
            if (this.MiniMapNPcList[i].gameObject.activeInHierarchy)
            {
                this.MiniMapNPcList[i].gameObject.SetActive(false);
            }
        }
        for (int i = monsterNum; i < this.MiniMapMonsterList.Count; i++)
        {
            if (this.MiniMapMonsterList[i].gameObject.activeInHierarchy)
            {
                this.MiniMapMonsterList[i].gameObject.SetActive(false);
            }
        }
        this.HidenAllFlyBoot();
        yield break;
    }

    public void OnEnable()
    {
        this.UpdateNewMapInfo();
    }

    /// <summary>
    /// Releases the bundle named by lastWorldMapName only if a texture is actually assigned.
    /// </summary>
    public void UnloadMiniMapTexture()
    {
        if (null != this.mapTexutre && this.mapTexutre.mainTexture != null && !string.IsNullOrEmpty(this.lastWorldMapName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(this.lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
        }
    }

    public void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAllianceTerritoryMap);
    }

	public void OnDisable()
	{
		base.CancelInvoke("RequstFightingData");
		this.UnloadMiniMapTexture();
	}

	/// <summary>
	/// The clicked object's name is the item id, so int.Parse throws a FormatException for any name
	/// that is not an integer.
	/// </summary>
	public void OnClickShowItem(GameObject go)
	{
		int tempItemID = int.Parse(go.name);
		MiracleTaskMoveControl.Instance.ShowItemDetial(tempItemID, Vector3.zero, true);
	}

	public void OnClickCloseItem(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}

    /// <summary>
    /// Throttles marker, route and passed-dot updates to one frame in five.
    /// </summary>
    public void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            this.ControlMyPosSpr();
            this.ControlWayPosSpr();
            this.HidenPassPoints();
        }
    }

    /// <summary>
    /// Resets the dot cursor and hides every pooled dot without destroying it. Clearing
    /// haveInitWayPoints makes the next ControlWayPosSpr redraw the route.
    /// </summary>
    public void ClearBetweenTwoPointList()
    {
        this.BetweenPointsCount = 0;
        for (int i = 0; i < this.BetweenTwoPointPointsList.Count; i++)
        {
            this.BetweenTwoPointPointsList[i].HidenThis();
        }
        this.haveInitWayPoints = false;
    }

    /// <summary>
    /// The first call only fetches the move controller and returns. After that, an empty path
    /// clears the dots, and a non-empty path is re-projected into PointsList on every call. Dots
    /// are generated only once per path, until ClearBetweenTwoPointList resets the flag.
    /// </summary>
    public void ControlWayPosSpr()
    {
        if (null != this.pointMove)
        {
            if (this.pointMove.MovePoints.Count == 0)
            {
                this.ClearBetweenTwoPointList();
                if (this.PointsList.Count > 0)
                {
                    this.PointsList.Clear();
                }
                return;
            }
            this.PointsList.Clear();
            foreach (Vector3 pointsPos in this.pointMove.MovePoints)
            {
                this.PointsList.Add(this.GameToUIPosPOS(pointsPos));
            }
            if (!this.haveInitWayPoints)
            {
                this.ControlWayPosPointsSpr();
            }
            return;
        }
        this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
    }

    /// <summary>
    /// Places one dot when the load callback runs. It reuses the pooled PointsInfo at
    /// BetweenPointsCount if one exists, or instantiates a new one. The dot's name records its
    /// index, and the cursor advances in either case.
    /// </summary>
    public void AddPointsToList(Vector3 pointsPos)
    {
        MiracleResourceManager.Instance.LoadUIAssetBundle("MiniMapPoint", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            this.pointsPrefab = (asset as GameObject);
            if (this.BetweenPointsCount < this.BetweenTwoPointPointsList.Count)
            {
                this.BetweenTwoPointPointsList[this.BetweenPointsCount].UIPos = pointsPos;
                this.BetweenTwoPointPointsList[this.BetweenPointsCount].PointerTransForm.localPosition = pointsPos;
                this.BetweenTwoPointPointsList[this.BetweenPointsCount].PointerTransForm.name = this.BetweenPointsCount.ToString();
                this.BetweenTwoPointPointsList[this.BetweenPointsCount].ShowThis();
            }
            else if (null != this.pointsPrefab)
            {
                GameObject pointObj = UnityEngine.Object.Instantiate(this.pointsPrefab) as GameObject;
                pointObj.transform.parent = this.pointsItemsParent;
                pointObj.transform.localScale = Vector3.one;
                PointsInfo pointsInfo = new PointsInfo();
                pointsInfo.PointerTransForm = pointObj.transform;
                pointsInfo.UIPos = pointsPos;
                pointsInfo.PointerTransForm.localPosition = pointsInfo.UIPos;
                pointsInfo.PointerTransForm.name = this.BetweenPointsCount.ToString();
                this.BetweenTwoPointPointsList.Add(pointsInfo);
            }
            this.BetweenPointsCount++;
        });
    }

    /// <summary>
    /// Spaces dots about 100/7 (≈14.3) UI units apart along the segment. A segment of 5 units or
    /// less gets a single dot at EndPos.
    /// </summary>
    public void GenerateLinePoints(Vector3 StartPos, Vector3 EndPos)
    {
        float distance = Vector3.Distance(StartPos, EndPos);
        if (distance <= 5f)
        {
            this.AddPointsToList(EndPos);
        }
        else
        {
            float deltaX = Mathf.Abs(StartPos.x - EndPos.x);
            if (deltaX <= 0.1)
            {
                float deltaY = Mathf.Abs(StartPos.y - EndPos.y);
                // The formula simplifies to 100/7 for any nonzero deltaY. Because the loop adds
                // the step before placing a dot, the first dot is one step past the lower end and
                // the last can overshoot the upper end.
                float step = deltaY / (7f * deltaY / 100f);
                if (StartPos.y < EndPos.y)
                {
                    float y = StartPos.y;
                    while (y <= EndPos.y)
                    {
                        y += step;
                        Vector3 pointsPos = new Vector3(StartPos.x, y, 0f);
                        this.AddPointsToList(pointsPos);
                    }
                }
                else
                {
                    float y2 = EndPos.y;
                    while (y2 <= StartPos.y)
                    {
                        y2 += step;
                        Vector3 pointsPos2 = new Vector3(EndPos.x, y2, 0f);
                        this.AddPointsToList(pointsPos2);
                    }
                }
            }
            else
            {
                // Uses the line form y = slope*x + intercept and walks from the smaller x to the
                // larger x. For example, (0,0) to (30,40) has distance 50, so stepX = 30/3.5 ≈
                // 8.57 and dots fall at x = 0, 8.57, 17.14 and 25.71.
                float slope = (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x);
                float intercept = StartPos.y - (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x) * StartPos.x;
                float stepX = deltaX / (7f * distance / 100f);
                if (StartPos.x <= EndPos.x)
                {
                    for (float x = StartPos.x; x <= EndPos.x; x += stepX)
                    {
                        Vector3 pointsPos3 = new Vector3(x, slope * x + intercept, 0f);
                        this.AddPointsToList(pointsPos3);
                    }
                }
                else
                {
                    for (float x2 = EndPos.x; x2 <= StartPos.x; x2 += stepX)
                    {
                        Vector3 pointsPos4 = new Vector3(x2, slope * x2 + intercept, 0f);
                        this.AddPointsToList(pointsPos4);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws a leg from the player's marker to the first waypoint, then one between each pair of
    /// consecutive waypoints. It expects PointsList to be non-empty, which ControlWayPosSpr ensures
    /// before calling.
    /// </summary>
    public void ControlWayPosPointsSpr()
    {
        this.GenerateLinePoints(this.GameToUIPosPOS(MiracleGameManager.Instance.m_player.transform.position), this.PointsList[0]);
        for (int i = 0; i < this.PointsList.Count; i++)
        {
            if (i < this.PointsList.Count - 1)
            {
                this.GenerateLinePoints(this.PointsList[i], this.PointsList[i + 1]);
            }
        }
        // Where two consecutive dots lie within 10 units of each other, the second is hidden and
        // skipped. The next comparison therefore starts after the hidden dot.
        for (int i = 0; i < this.BetweenTwoPointPointsList.Count - 1; i++)
        {
            if (Vector3.Distance(this.BetweenTwoPointPointsList[i].PointerTransForm.localPosition, this.BetweenTwoPointPointsList[i + 1].PointerTransForm.localPosition) <= 10f)
            {
                this.BetweenTwoPointPointsList[i + 1].HidenThis();
                i++;
            }
        }
        this.haveInitWayPoints = true;
    }

    /// <summary>
    /// Hides each visible dot once the player marker comes within 8 UI units of it, so the route
    /// shrinks as the player walks it.
    /// </summary>
    public void HidenPassPoints()
    {
        for (int i = 0; i < this.BetweenTwoPointPointsList.Count; i++)
        {
            if (this.BetweenTwoPointPointsList[i].PointerTransForm.gameObject.activeInHierarchy && Vector3.Distance(this.myPointSpr.transform.localPosition, this.BetweenTwoPointPointsList[i].UIPos) < 8f)
            {
                this.BetweenTwoPointPointsList[i].HidenThis();
            }
        }
    }

    /// <summary>
    /// Closes any item box and exits hang mode before converting the click position and starting a
    /// move.
    /// </summary>
    public void ClickMiniMap(GameObject go)
    {
        this.OnClickCloseItem(null);
		Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.ExitHang();
        Vector3 vector = this.UIPosToGamePOS(Input.mousePosition);
        DebugUtil.Log("Want go to game pos " + vector.ToString());
        this.StartMove(vector);
        DebugUtil.Log("Want go to UI pos " + this.GameToUIPosPOS(vector).ToString());
    }

    /// <summary>
    /// Fetches the move controller if it is not cached yet and enables it. It clears the old dots
    /// so Update draws the new route, and cancels task path finding so this manual move takes over.
    /// </summary>
    public void StartMove(Vector3 pos)
    {
        if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
        {
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }
        if (null == this.pointMove)
        {
            this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        this.pointMove.enabled = true;
        this.ClearBetweenTwoPointList();
        this.pointMove.SetTargetPos(pos, false, false);
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            MiracleTaskMoveControl.Instance.TaskPathFinding = false;
        }
    }

    private bool haveInit;

    private UILabel mapNameLab;

    /// <summary>
    /// The UI texture that displays the map. Its centre is the origin for both coordinate
    /// conversions, and marker items and route dots are children of it.
    /// </summary>
    private UITexture mapTexutre;

    private GameObject miniMapNPcPrefab;

    private GameObject miniMapMonsterPrefab;

    private Transform miniMapItemsParent;

    /// <summary>
    /// Starts at -1 until UpdateNewMapInfo reads the hero's map. InitMap only shows MiniMapInfo
    /// entries whose MainMapID matches this id.
    /// </summary>
    private int CurMapID = -1;

    private MapInfo CurMapInfo;

    /// <summary>
    /// Its miniMapScale selects the extra scale factor used in both coordinate conversions.
    /// </summary>
    private BigMapInfo CurMapDataInfo;

    private Transform myPointSpr;

    /// <summary>
    /// Pool of NPC markers, reused by index across map loads. Entries past the current count are
    /// hidden.
    /// </summary>
    private List<MiracleUIMiniMapItem> MiniMapNPcList = new List<MiracleUIMiniMapItem>();

    private List<MiracleUIMiniMapItem> MiniMapMonsterList = new List<MiracleUIMiniMapItem>();

    /// <summary>
    /// Half of the map's width, so world x in the range ±gameWidth maps to ±collderSize on the
    /// minimap.
    /// </summary>
    private float gameWidth;

    /// <summary>
    /// Half of the map's height, used with world z the same way gameWidth is used with x.
    /// </summary>
    private float gameHigh;

    /// <summary>
    /// The minimap distance, in UI units, that corresponds to half the map's width or height when
    /// miniMapScale is 600.
    /// </summary>
    private float collderSize = 230f;

    /// <summary>
    /// Waypoints of the current path, in minimap coordinates, rebuilt on every ControlWayPosSpr
    /// call.
    /// </summary>
    private List<Vector3> PointsList = new List<Vector3>();

    /// <summary>
    /// Pool of route dots. Dots are hidden and reused, never removed.
    /// </summary>
    private List<PointsInfo> BetweenTwoPointPointsList = new List<PointsInfo>();

    /// <summary>
    /// Bundle name of the texture currently shown, kept so the bundle can be released later.
    /// </summary>
    private string lastWorldMapName;

    /// <summary>
    /// Set after a path's dots are generated, so the same path is not drawn again each update.
    /// </summary>
    private bool haveInitWayPoints;

    private Transform pointsItemsParent;

    private GameObject pointsPrefab;

    /// <summary>
    /// The player's move controller. Its MovePoints supply the route, and StartMove sends it new
    /// targets.
    /// </summary>
    private MiraclePlayerMoveController pointMove;

    /// <summary>
    /// Number of dots placed for the current route, which is also the next pool index to reuse.
    /// </summary>
    private int BetweenPointsCount;

    /// <summary>
    /// The three key-monster row objects. The four lists below are aligned with it by index.
    /// </summary>
    private List<GameObject> keyMonObjList = new List<GameObject>();

    private List<UISlider> keyMonHpSliderList = new List<UISlider>();

    private List<UILabel> keyMonHpLabList = new List<UILabel>();

    private List<UILabel> keyMonNameLabList = new List<UILabel>();

    private List<UILabel> ownerNameList = new List<UILabel>();
}
