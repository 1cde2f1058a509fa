/*
 * Drives the minimap panel: it draws the current map texture, NPC and monster markers, teammate
 * markers, the player's arrow and a dotted trail along the current move path, and it shows the
 * local world boss with its next refresh time. Init must run before anything else, because it
 * looks up every widget by child path; RefreshMenu and UpdateNewMapInfo both call it first.
 * UpdateNewMapInfo loads the map data and assets, and then InitMap fills the marker pools once the
 * prefabs exist. Update refreshes the player arrow and the path trail every fifth frame.
 * GameToUIPosPOS and UIPosToGamePOS convert between game positions and minimap positions, using
 * gameWidth, gameHigh and the map's miniMapScale set for the current map.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System;
public class MiracleUIMiniMap : MonoBehaviour
{
    #region 怪物信息
    UILabel bossNameLab;//怪物名字
    UILabel freshTimeLab;//刷新时间
    UILabel killerNameLab;//Boss死亡者
    UITexture bossIconSpr;//Boss头像的Icon
    GameObject go_Refresh;
    GameObject go_Killer;
    GameObject go_Tips;
    /// <summary>
    /// Guards Init so the child lookups and the scene-change event registration happen only once
    /// per component instance.
    /// </summary>
    bool haveInit = false;
    #endregion

    #region NPC信息
    //小地图上面显示的NPC列表,包括其他普通NPC和任务NPC
    List<MiracleUIMiniMapItem> MiniMapNPcList = new List<MiracleUIMiniMapItem>();
    #endregion

    #region 地图信息
    UITexture mapTexutre;//小地图显示
    UILabel mapNameLab;//世界地图名字
    GameObject miniMapNPcPrefab;//可飞鞋标记物预制体
    GameObject miniMapMonsterPrefab;
    Transform miniMapItemsParent;
    #endregion

    #region 怪物信息
    //小地图上面显示的怪物列表
    List<MiracleUIMiniMapItem> MiniMapMonsterList = new List<MiracleUIMiniMapItem>();
    #endregion

    #region 信息
    /// <summary>
    /// MapInfo supplies the name key, the scene name and the width and height of the map; those set
    /// gameWidth and gameHigh.
    /// </summary>
    MapInfo CurMapInfo;//地图信息
    /// <summary>
    /// BigMapInfo supplies miniMapScale, which both coordinate conversions read, so it must be
    /// loaded before either conversion runs.
    /// </summary>
    BigMapInfo CurMapDataInfo;//地图数据
    int CurMapID = -1;//当前地图ID
    #endregion

    #region 路点信息列表
    /// <summary>
    /// Waypoints of the current move path, already converted to minimap local positions;
    /// ControlWayPosSpr rebuilds the list whenever the mover still has points.
    /// </summary>
    List<Vector3> PointsList = new List<Vector3>();//路点UI信息列表
    #endregion

    #region 两点之间轨迹信息
    /// <summary>
    /// Pooled trail dots. Slots are reused by index (BetweenPointsCount), and new dots are
    /// instantiated only when the pool runs short.
    /// </summary>
    List<PointsInfo> BetweenTwoPointPointsList = new List<PointsInfo>();//两点之间的路点UI锚定对象列表
    Transform pointsItemsParent;//路点ScollView的节点
    GameObject pointsPrefab;//路点预制体
    MiraclePlayerMoveController pointMove;//玩家移动控制脚本
    #endregion

    #region 当前玩家位置
    Transform myPointSpr;//玩家图标Transform
    #endregion

    /// <summary>
    /// Four labels, one per teammate slot; Init fills them from children TeamObj/1 to TeamObj/4.
    /// </summary>
    UILabel[] m_TeamInfoStr;//组队成员名字
    UILabel label_UI_GoBtn;
    GameObject go_GoBtn;
    /// <summary>
    /// Half of the map width and height. A game coordinate of ±gameWidth maps to ∓collderSize local
    /// units at scale 600.
    /// </summary>
    float gameWidth;
    float gameHigh;
    GameObject m_ConfrimObj;
    UISprite confirmSpr;

    //飞鞋显示状态
    private bool showFlyBoot = true;
    /// <summary>
    /// Read by the marker refresh in ShowCanFlyNPCMonster; StateChange flips the backing field.
    /// </summary>
    public bool ShowFlyBoot { get { return showFlyBoot; } }

    //以地图纹理图的中心点作为参考点
    float collderSize = 230f;//地图碰撞框的尺寸大小
    /// <summary>
    /// Screen-pixel position of the map texture's pivot, measured in the same space as
    /// Input.mousePosition, so UIPosToGamePOS can take a click offset from it.
    /// </summary>
    public Vector3 UICenterPos//返回地图PNG的中心点的屏幕坐标
    {
        get
        {
            return UICamera.mainCamera.WorldToScreenPoint(mapTexutre.transform.position);
        }
    }

    /// <summary>
    /// 是否显示飞鞋标记
    /// </summary>
    /// <param name="go"></param>
    public void StateChange(GameObject go)
    {
        // Toggles the flag and then makes the markers and the check sprite agree with the new
        // value.
        showFlyBoot = !showFlyBoot;
        if (showFlyBoot)
        {
            ShowCanFlyNPCMonster();
        }
        else
        {
            HidenAllFlyBoot();
        }
        confirmSpr.gameObject.SetActive(showFlyBoot);
        DebugUtil.Log("是否可用飞鞋状态切换" + showFlyBoot.ToString());
    }

    public void ActiveStateChange()
    {
        confirmSpr.gameObject.SetActive(showFlyBoot);
        // The toggle is hidden entirely while the hero is on map 150; its check sprite follows
        // showFlyBoot.
        m_ConfrimObj.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId != 150);
    }
    /// <summary>
    /// 当地图组队信息
    /// </summary>
    public void UpdateCurMapTeamInfo()
    {
        // Each of the four slots is shown only if MapTeamList has an entry at that index. Entries
        // beyond the fourth are never displayed.
        for (int i = 0; i < m_TeamInfoStr.Length; i++)
        {
            bool isShow = i < Singleton<MiracleShopData>.Instance.MapTeamList.Count;
            ControlGameObjShow(m_TeamInfoStr[i].transform.parent.gameObject, isShow);
            if (isShow)
            {
                m_TeamInfoStr[i].text = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleShopData>.Instance.MapTeamList[i].name);
                // The server position is converted to client coordinates; its y becomes the game
                // z, so GameToUIPosPOS can place the slot's parent on the map.
                Vector2 curpos = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(Singleton<MiracleShopData>.Instance.MapTeamList[i].posX, Singleton<MiracleShopData>.Instance.MapTeamList[i].posY));
                Vector3 tpos = new Vector3(curpos.x, 0, curpos.y);
                m_TeamInfoStr[i].transform.parent.transform.localPosition = GameToUIPosPOS(tpos);
            }
        }
    }

    public void ControlGameObjShow(GameObject go, bool isShow)
    {
        // SetActive is called only on a real change, which avoids redundant activation calls on
        // every refresh.
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }

    /// <summary>
    /// 当打开界面创建一个相同的界面对象再次被打开时，执行这个初始化逻辑
    /// </summary>
    public void Init()
    {
        if (!haveInit)
        {
            // Every widget below is found by a fixed child path. Renaming or moving a node in the
            // prefab makes Find return null, and the chained call then throws.
            Transform myTransform = transform;
            bossNameLab = myTransform.Find("Interface_Right/DistristBossInfo/BossImageBG/Label_BossInfo").gameObject.GetComponent<UILabel>();
            freshTimeLab = myTransform.Find("Interface_Right/DistristBossInfo/Label_Refresh/Sprite/Label").gameObject.GetComponent<UILabel>();
            killerNameLab = myTransform.Find("Interface_Right/DistristBossInfo/Label_Killer/Sprite/Label_PlayerName").gameObject.GetComponent<UILabel>();
            bossIconSpr = myTransform.Find("Interface_Right/DistristBossInfo/BossImageBG/UI_BossImage").gameObject.GetComponent<UITexture>();
            go_Refresh = myTransform.Find("Interface_Right/DistristBossInfo/Label_Refresh").gameObject;
            go_Killer = myTransform.Find("Interface_Right/DistristBossInfo/Label_Killer").gameObject;
            go_Tips = myTransform.Find("Interface_Right/DistristBossInfo/Label_Tips").gameObject;
            UIEventListener.Get(myTransform.Find("UI_CutoverBtn").gameObject).onClick = OpenMainMap;

            mapTexutre = myTransform.Find("Interface_Left/Texture_Map").GetComponent<UITexture>();
            UIEventListener.Get(mapTexutre.gameObject).onClick = ClickMiniMap;
            // The same sprite both toggles fly-boot markers (StateChange) and is stored as
            // m_ConfrimObj, which ActiveStateChange shows or hides.
            UIEventListener.Get(myTransform.Find("Interface_Left/Texture_BG/Sprite").gameObject).onClick = StateChange;
            mapNameLab = myTransform.Find("Label_MapName").gameObject.GetComponent<UILabel>();

            label_UI_GoBtn = myTransform.Find("Interface_Right/DistristBossInfo/UI_GoBtn/Label").GetComponent<UILabel>();
            go_GoBtn = myTransform.Find("Interface_Right/DistristBossInfo/UI_GoBtn").gameObject;
            UIEventListener.Get(go_GoBtn).onClick = SelectThis;

            miniMapItemsParent = myTransform.Find("Interface_Left/Texture_Map/ItemsList").transform;

            pointsItemsParent = mapTexutre.transform.Find("PointsList").transform;

            myPointSpr = myTransform.Find("Interface_Left/Texture_Map/MyPosSpr").transform;
            m_TeamInfoStr = new UILabel[4];
            // The loop runs from 1 to 4 because the child nodes are named 1 to 4; index i-1 fills
            // array slots 0 to 3.
            for (int i = 1; i < 5; i++)
            {
                m_TeamInfoStr[i - 1] = myTransform.Find("Interface_Left/Texture_Map/TeamObj/" + i.ToString() + "/Label").GetComponent<UILabel>();
            }
            m_ConfrimObj = myTransform.Find("Interface_Left/Texture_BG/Sprite").gameObject;
            confirmSpr = myTransform.Find("Interface_Left/Texture_BG/Sprite/Sprite").gameObject.GetComponent<UISprite>();
            // Registered only once because of haveInit. After a scene change ends, ChangeMapEnd
            // resumes a pending boss trip.
            MiracleEventCenter.Instance.Register<MiracleEventWorldBossMain.MiracleChangeSceneEndEvt>(ChangeMapEnd);
            UILabel vipText = myTransform.Find("Interface_Left/Texture_BG/Sprite/Label").GetComponent<UILabel>();
            // Takes the first VIP level (dictionary key) in enumeration order whose mapTrans is
            // positive and formats its key into text 594; if none qualifies, the label keeps its
            // prefab text.
            foreach (KeyValuePair<int, VipPrivilegeInfo> item in InfoMgr<VipPrivilegeInfo>.Instance.InfoDic)
            {
                if (item.Value.mapTrans > 0)
                {
                    vipText.text = Singleton<MiracleLanguageManager>.Instance.GetText(594, item.Key.ToString());
                    break;
                }
            }
            haveInit = true;
        }
    }
    
    /// <summary>
    /// Init runs first so the fields exist. The trail is then cleared, boss data refreshed and the
    /// panel activated before the toggle state and teammates are updated.
    /// </summary>
    public void RefreshMenu()
    {
        Init();
        ClearBetweenTwoPointList();
        UpdateBossInfo();
        gameObject.SetActive(true);
        ActiveStateChange();
        UpdateCurMapTeamInfo();
    }

    /// <summary>
    /// 更新小地图怪物信息
    /// </summary>
    public void UpdateBossInfo()
    {
        // The previous icon bundle is released before any new load, so each call holds at most one
        // boss or area icon bundle.
        bossIconSpr.mainTexture = null;
        if (!string.IsNullOrEmpty(lastBossIconName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastBossIconName, MiracleEnumType.TargetType.TEXTURE, false);
            lastBossIconName = string.Empty;
        }

        WorldBossInfo int_Info = Singleton<MiracleShopData>.Instance.GetCurMapBossData();
        if (null == int_Info)
        {
            DebugUtil.Log("this map have no world boss ");
            bossNameLab.text = string.Empty;
            go_Refresh.SetActive(false);
            go_Killer.SetActive(false);
            go_Tips.SetActive(false);
            go_GoBtn.SetActive(false);
            // With no boss on this map, the boss widgets are hidden and the map's area icon is
            // shown in the boss icon slot, if BigMapInfo has an area name.
            int mapId = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
            BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(mapId);
            if (bigMapInfo == null || string.IsNullOrEmpty(bigMapInfo.areaName))
            {
                bossIconSpr.mainTexture = null;
                lastBossIconName = string.Empty;
                return;
            }
            MiracleResourceManager.Instance.LoadAssetBundle(bigMapInfo.Icon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
          {
              // Loads are asynchronous. Unity's overloaded == makes this true when the panel was
              // destroyed before the callback ran, so no destroyed widget is touched.
              if (null == this)
                  return;
              Texture prefab = (Texture)asset;
              if (null != prefab)
              {
                  bossIconSpr.mainTexture = (Texture)asset;
                  // The loaded name is recorded only on success, so the next refresh or
                  // UnloadMiniMapTexture releases exactly this bundle.
                  lastBossIconName = bigMapInfo.Icon;
              }
              else
              {
                  Debug.LogError("cant find npc icon in Resources/Texture/" + bigMapInfo.Icon);
              }
          });
            return;
        }
        // Sets the go-button label before the boss data is displayed; it reads the boss data again
        // through GetCurMapBossData.
        CheckIsWorldBossFreeDelivery();
        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(int_Info.monsterId);
        bossNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameLanID);
        killerNameLab.text = Singleton<MiracleShopData>.Instance.bossKillerName;

        MiracleResourceManager.Instance.LoadAssetBundle(int_Info.icon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
         {
             if (null == this)
                 return;
             Texture prefab = (Texture)asset;
             if (null != prefab)
             {
                 bossIconSpr.mainTexture = (Texture)asset;
                 lastBossIconName = int_Info.icon;
             }
             else
             {
                 Debug.LogError("cant find npc icon in Resources/Texture " + int_Info.icon);
             }
         });
        //get world boss refresh time
        if (Singleton<MiracleShopData>.Instance.GetCurMapBossStateData())
        {
            freshTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(90026);
            return;
        }

        // refreshTime holds entries of the form hour#minute separated by '|', in ascending order.
        // int.Parse throws FormatException if an entry is not numeric.
        string[] timeArray = int_Info.refreshTime.Split('|');
        DateTime dt = Singleton<MiracleTime>.Instance.GetServerDateTime();
        int houtNow = dt.Hour;
        int minNow = dt.Minute;

        int totalHourlNow = 0;
        int totalMinlNow = 0;
        int i;
        // Stops at the first entry at or after the current server time. For "10#00|20#30" at 15:00
        // it breaks on 20:30; at 21:00 it runs out and is left holding 20:30.
        for (i = 0; i < timeArray.Length; i++)
        {
            string[] timeArraySub = timeArray[i].Split('#');
            totalHourlNow = int.Parse(timeArraySub[0]);
            totalMinlNow = int.Parse(timeArraySub[1]);
            if (totalHourlNow > houtNow)
                break;
            else if (totalHourlNow == houtNow)
            {
                if (totalMinlNow >= minNow)
                {
                    break;
                }
            }
        }
        string[] timeArraySubLast = timeArray[timeArray.Length - 1].Split('#');
        int totalHourlNowLast = int.Parse(timeArraySubLast[0]);
        int totalMinlNowLast = int.Parse(timeArraySubLast[1]);
        // If the last entry is not after now, the schedule wraps to the first entry (tomorrow's).
        // At 21:00 this gives 10:00, and at exactly 20:30 it also gives 10:00.
        if (totalHourlNowLast < houtNow || (totalHourlNowLast == houtNow && totalMinlNowLast <= minNow))
        {
            string[] timeArraySubFirst = timeArray[0].Split('#');
            totalHourlNow = int.Parse(timeArraySubFirst[0]);
            totalMinlNow = int.Parse(timeArraySubFirst[1]);
        }
        // Hours and minutes are zero-padded to two digits, with seconds fixed at 00; for example 9
        // and 5 give "09:05:00".
        freshTimeLab.text = totalHourlNow.ToString().PadLeft(2, '0') + ":" + totalMinlNow.ToString().PadLeft(2, '0') + ":00";
    }

    /// <summary>
    /// 如果飞鞋标记是开启的
    /// 则显示可飞鞋的东西
    /// </summary>
    public void ShowCanFlyNPCMonster()
    {
        //先去掉全部的飞鞋标记
        HidenAllFlyBoot();
        // Every monster marker takes the current flag. NPC markers below get it only when their
        // config has showfly > 0.
        for (int m = 0; m < MiniMapMonsterList.Count; m++)
        {
            MiniMapMonsterList[m].ShowFlyBoots(ShowFlyBoot);
        }

        //只显示有飞鞋标记的东西 显示地图上可以飞过去的东西以标记显示
        for (int i = 0; i < MiniMapNPcList.Count; i++)
        {
            if (MiniMapNPcList[i].mapItemInfo.showfly > 0)
                MiniMapNPcList[i].ShowFlyBoots(showFlyBoot);
        }
    }

    public void HidenAllFlyBoot()
    {
        // Only markers whose fly-boot object is currently active in the hierarchy are switched
        // off.
        for (int i = 0; i < MiniMapNPcList.Count; i++)
        {
            if (MiniMapNPcList[i].flyBoot.activeInHierarchy)
                MiniMapNPcList[i].ShowFlyBoots(false);
        }
        for (int i = 0; i < MiniMapMonsterList.Count; i++)
        {
            if (MiniMapMonsterList[i].flyBoot.activeInHierarchy)
                MiniMapMonsterList[i].ShowFlyBoots(false);
        }
    }
    #region 游戏坐标转小地图UI坐标
    /// <summary>
    /// 需要传入的是小地图上按钮的屏幕坐标点
    /// </summary>
    /// <param name="ui_Pos"></param>
    /// <returns></returns>
    public Vector3 UIPosToGamePOS(Vector3 ui_Pos)
    {
        // Input is a screen-pixel position. The offset from the texture centre is negated on both
        // axes, the reverse of the negation in GameToUIPosPOS.
        Vector3 resultGamePOS = Vector3.zero;

        float un_X = (ui_Pos.x - UICenterPos.x) * -1;
        float un_Y = (ui_Pos.y - UICenterPos.y) * -1;

        // Scales collderSize by the screen size relative to 1280x720. On a 1280-pixel-wide screen
        // ui_R is 230, and on a 1920-wide screen it is 345.
        float ui_R = collderSize * (Screen.width / 2f) / 640;
        float ui_S = collderSize * (Screen.height / 2f) / 360;
        // At scale 600 a pixel offset equal to ui_R maps to gameWidth. Other scales multiply the
        // result by miniMapScale/600; at scale 300 the same click reaches half as far.
        if (CurMapDataInfo.miniMapScale == 600)
        {
            resultGamePOS.x = un_X * gameWidth / ui_R;
            resultGamePOS.z = un_Y * gameHigh / ui_S;
        }
        else
        {
            float s = CurMapDataInfo.miniMapScale / 600f;
            resultGamePOS.x = un_X * gameWidth / ui_R * s;
            resultGamePOS.z = un_Y * gameHigh / ui_S * s;
        }
        return resultGamePOS;
    }

    /// <summary>
    /// Returns a local position under the map texture. Example at scale 600 with gameWidth 100:
    /// game x 50 gives -50 × 230 / 100 = -115. The game z axis becomes the UI y axis.
    /// </summary>
    public Vector3 GameToUIPosPOS(Vector3 game_Pos)
    {
        Vector3 resultUIPOS = Vector3.zero;
        float preX = game_Pos.x * -1;
        float preY = game_Pos.z * -1;
        if (CurMapDataInfo.miniMapScale == 600)
        {
            resultUIPOS.x = preX * collderSize / gameWidth;
            resultUIPOS.y = preY * collderSize / gameHigh;
        }
        else
        {
            // This is the inverse of the factor in UIPosToGamePOS. At scale 1200 every marker sits
            // half as far from the centre.
            float cofficient = 600f / CurMapDataInfo.miniMapScale;
            resultUIPOS.x = preX * collderSize / gameWidth * cofficient;
            resultUIPOS.y = preY * collderSize / gameHigh * cofficient;
        }
        return resultUIPOS;
    }
    #endregion
    /// <summary>
    /// Next pool slot for AddPointsToList. It advances only inside the load callback and is reset
    /// to 0 by ClearBetweenTwoPointList.
    /// </summary>
    int BetweenPointsCount = 0;
    /// <summary>
    /// 构造游戏点坐标
    /// </summary>
    /// <param name="pointsPos"></param>
    public void AddPointsToList(Vector3 pointsPos)
    {
        //在数据列表里面找对应的坐标点
        MiracleResourceManager.Instance.LoadUIAssetBundle("MiniMapPoint", MiracleEnumType.TargetType.CELL, typeof(GameObject),
           (asset) =>
           {
               pointsPrefab = (GameObject)asset;
               // An existing pooled dot is moved, renamed with its slot index and shown. Otherwise
               // a new dot is instantiated under the trail parent with unit scale and appended.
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
                       GameObject PointObj = Instantiate(pointsPrefab) as GameObject;
                       PointObj.transform.parent = pointsItemsParent;
                       PointObj.transform.localScale = Vector3.one;
                       PointsInfo plane = new PointsInfo();
                       plane.PointerTransForm = PointObj.transform;
                       plane.UIPos = pointsPos;
                       plane.PointerTransForm.localPosition = plane.UIPos;
                       plane.PointerTransForm.name = BetweenPointsCount.ToString();
                       BetweenTwoPointPointsList.Add(plane);
                   }
               }
               BetweenPointsCount++;
           });
    }

    /// <summary>
    /// 在传进来的两个点之间按固定间隔生成路点并储存到列表中
    /// </summary>
    /// <param name="StartPos"></param>
    /// <param name="EndPos"></param>
    public void GenerateLinePoints(Vector3 StartPos, Vector3 EndPos)
    {
        // Works in minimap local units. Segments of 5 units or less get a single dot at the end
        // point.
        float TwoPointDistance = Vector3.Distance(StartPos, EndPos);
        if (TwoPointDistance <= 5f)
        {
            AddPointsToList(EndPos);
            return;
        }
        float tempValue = Mathf.Abs(StartPos.x - EndPos.x);
        if (tempValue <= 0.1)//x轴相同的时候用平行于Y轴的线做连线
        {
            float dis = Mathf.Abs(StartPos.y - EndPos.y);
            // This step simplifies to 100/7, about 14.29 units, for any length. The loop advances
            // before placing, so the first dot is one step past the lower end and the last can
            // overshoot the upper end.
            float sub = dis / ((7f * dis) / 100f);
            if (StartPos.y < EndPos.y)
            {
                for (float i = StartPos.y; i <= EndPos.y;)
                {
                    i = i + sub;
                    Vector3 tempPos = new Vector3(StartPos.x, i, 0);
                    AddPointsToList(tempPos);
                }
            }
            else
            {
                for (float i = EndPos.y; i <= StartPos.y;)
                {
                    i = i + sub;
                    Vector3 tempPos = new Vector3(EndPos.x, i, 0);
                    AddPointsToList(tempPos);
                }
            }
            return;
        }
        // Slope and intercept of the line through both points, so each dot's y follows from its x.
        float XYScale = (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x);
        float b = StartPos.y - (StartPos.y - EndPos.y) / (StartPos.x - EndPos.x) * StartPos.x;

        // Step along x, chosen so that dots stay about 14.29 units apart along the line. From
        // (0,0) to (30,40): distance 50, 0.07 × 50 = 3.5, step 30/3.5 ≈ 8.57 in x.
        float sub2 = tempValue / ((7f * TwoPointDistance) / 100f);
        if (StartPos.x <= EndPos.x)
        {
            // Always walks from the smaller x to the larger x, whichever end is the start, and
            // places the first dot at that smaller x.
            for (float i = StartPos.x; i <= EndPos.x;)
            {
                Vector3 tempPos = new Vector3(i, XYScale * i + b, 0);
                AddPointsToList(tempPos);
                i = i + sub2;
            }
        }
        else
        {
            for (float i = EndPos.x; i <= StartPos.x;)
            {
                Vector3 tempPos = new Vector3(i, XYScale * i + b, 0);
                AddPointsToList(tempPos);
                i = i + sub2;
            }
        }
    }

    public void HidenPassPoints()
    {
        //隐藏玩家已经经过的路径点
        for (int i = 0; i < BetweenTwoPointPointsList.Count; i++)
        {
            // Compares the player arrow's local position with each dot's stored UI position;
            // active dots within 8 units are hidden as already passed.
            float Dis = Vector3.Distance(myPointSpr.transform.localPosition, BetweenTwoPointPointsList[i].UIPos);
            if (BetweenTwoPointPointsList[i].PointerTransForm.gameObject.activeInHierarchy && (Dis < 8))
            {
                BetweenTwoPointPointsList[i].HidenThis();
            }
        }
    }

    public void ClickMiniMap(GameObject go)
    {
        // Leaves auto-hang before moving. The click's screen position is converted to a game
        // position and handed to StartMove.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.ExitHang();
        Vector3 pos = UIPosToGamePOS(Input.mousePosition);
        DebugUtil.Log("Want go to game pos " + pos.ToString());
        StartMove(pos);

        DebugUtil.Log("Want go to UI pos " + GameToUIPosPOS(pos));
    }

    public void OpenMainMap(GameObject go)
    {
        MiracleUIMainMap obj = MiracleUIManager.Instance.GetUIRoot<MiracleUIMainMap>(MiracleEnumType.UIType.UIMap);
        obj.OpenMainMap();
    }

    public void ControlMyPosSpr()
    {
        // Skipped until the player transform exists. The arrow is rotated by the negated yaw so it
        // turns on the flat map the way the player faces.
        if (null != MiracleGameManager.Instance.m_player)
        {
            myPointSpr.transform.localPosition = GameToUIPosPOS(MiracleGameManager.Instance.m_player.position);
            myPointSpr.transform.localRotation = UnityEngine.Quaternion.Euler(0,0,-MiracleGameManager.Instance.m_player.localEulerAngles.y);
        }
    }

    private void CheckIsWorldBossFreeDelivery()
    {
        bool isSamreBossMap = Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery();
        // vipTransfer is read as a boolean, where non-zero counts as true for numeric values. Text
        // 575 is used only on a free-delivery map with VIP transfer enabled.
        bool isOpenMapVip = Convert.ToBoolean(Singleton<MiracleShopData>.Instance.GetCurMapBossData().vipTransfer);
        if (isSamreBossMap && isOpenMapVip)
        {
            // The localizing component is disabled before text 575 is set; in the other case its
            // OnLocalize is invoked instead.
            label_UI_GoBtn.GetComponent<MiracleSurfaceLanguage>().enabled = false;
            label_UI_GoBtn.text = Singleton<MiracleLanguageManager>.Instance.GetText(575);
        }
        else
        {
            label_UI_GoBtn.GetComponent<MiracleSurfaceLanguage>().OnLocalize();
        }
    }

    public void UpdateNewMapInfo()
    {
        Init();
        // The map is read from the online hero. Missing MapInfo or BigMapInfo is only logged, and
        // the code that follows still reads both.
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
        // Halved because positions are taken from the map centre; see the GameToUIPosPOS example.
        gameWidth = CurMapInfo.width / 2f;
        gameHigh = CurMapInfo.height / 2f;


        Texture asset = null;
        MiracleResourceManager.Instance.LoadAssetBundle(CurMapInfo.sceneName + "_MAP", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (assetdata) =>
        {
            asset = (Texture)assetdata;
            if (null != asset)
            {
                // The previously recorded bundle is released only when a different texture is
                // already on the map and a name is recorded.
                if (mapTexutre.mainTexture != null && mapTexutre.mainTexture != asset)
                {
                    if (!string.IsNullOrEmpty(lastWorldMapName) && lastWorldMapName != CurMapInfo.sceneName)
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
                    }
                }
                mapTexutre.mainTexture = asset;
                lastWorldMapName = CurMapInfo.sceneName + "_MAP";
            }
            else
            {
                Debug.LogError("cant find map in Resources/Texture " + CurMapInfo.sceneName + "_MAP");
            }
        });

        // Each prefab is loaded at most once. InitMap waits for both before it builds markers.
        if (null == miniMapNPcPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapNPC", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                   (asset2) =>
                   {
                       miniMapNPcPrefab = (GameObject)asset2;
                   });
        }
        if (null == miniMapMonsterPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("DistrictMapMonster", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                   (asset2) =>
                   {
                       miniMapMonsterPrefab = (GameObject)asset2;
                   });
        }
        // Coroutines cannot start on an inactive object. OnEnable calls this method again, so the
        // markers are built when the panel is shown.
        if (gameObject.activeSelf)
        {
            StartCoroutine(InitMap());
        }
    }

    public void OnEnable()
    {
        UpdateNewMapInfo();
    }

    public IEnumerator InitMap()
    {
        // Polls once per frame until both asynchronous prefab loads have completed.
        while (miniMapNPcPrefab == null || miniMapMonsterPrefab == null)
        {
            yield return null;
        }
        int MiniMapNPCListIndex = 0;
        int MiniMapMonsterListIndex = 0;
        // Only entries for the current map are used. NPCType 1 fills the NPC pool and 2 fills the
        // monster pool; other types are skipped.
        foreach (KeyValuePair<int, MiniMapInfo> item in InfoMgr<MiniMapInfo>.Instance.InfoDic)
        {
            if (item.Value.MainMapID == CurMapID)
            {
                switch (item.Value.NPCType)
                {
                    case 1:
                        // Existing pool items are reinitialised by index; an item is instantiated
                        // only when this map has more entries of that type than the pool holds.
                        if (MiniMapNPCListIndex < MiniMapNPcList.Count)
                        {
                            MiniMapNPcList[MiniMapNPCListIndex].IniMiniInfo(item.Value, CurMapInfo);
                        }
                        else
                        {
                            if (null != miniMapNPcPrefab)
                            {
                                GameObject NPCItemObj = MiracleResourceManager.Instance.Instantiate(miniMapNPcPrefab, "DistrictMapNPC");
                                NPCItemObj.transform.parent = miniMapItemsParent;
                                NPCItemObj.transform.localScale = Vector3.one;
                                MiracleUIMiniMapItem tIcon = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(NPCItemObj);
                                tIcon.IniMiniInfo(item.Value, CurMapInfo);
                                MiniMapNPcList.Add(tIcon);
                            }
                        }
                        MiniMapNPCListIndex++;
                        break;
                    case 2:
                        if (MiniMapMonsterListIndex < MiniMapMonsterList.Count)
                        {
                            MiniMapMonsterList[MiniMapMonsterListIndex].IniMiniInfo(item.Value, CurMapInfo);
                        }
                        else
                        {
                            if (null != miniMapMonsterPrefab)
                            {
                                GameObject MonsterItemObj = MiracleResourceManager.Instance.Instantiate(miniMapMonsterPrefab, "DistrictMapMonster");
                                MonsterItemObj.transform.parent = miniMapItemsParent;
                                MonsterItemObj.transform.localScale = Vector3.one;
                                MiracleUIMiniMapItem tIcon = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMiniMapItem>(MonsterItemObj);
                                tIcon.IniMiniInfo(item.Value, CurMapInfo);
                                MiniMapMonsterList.Add(tIcon);
                            }
                        }
                        MiniMapMonsterListIndex++;
                        break;
                }

            }
        }
        // Pool items past this map's count are left over from a previous map and are hidden.
        for (int i = MiniMapNPCListIndex; i < MiniMapNPcList.Count; i++)
        {
            if (MiniMapNPcList[i].gameObject.activeInHierarchy)
            {
                MiniMapNPcList[i].gameObject.SetActive(false);
            }
        }

        for (int i = MiniMapMonsterListIndex; i < MiniMapMonsterList.Count; i++)
        {
            if (MiniMapMonsterList[i].gameObject.activeInHierarchy)
            {
                MiniMapMonsterList[i].gameObject.SetActive(false);
            }
        }
        // Reapplies the fly-boot state to the freshly initialised markers.
        if (showFlyBoot)
        {
            ShowCanFlyNPCMonster();
        }
        else
        {
            HidenAllFlyBoot();
        }
    }

    public void Update()
    {
        // Runs every fifth frame. Arrow, trail and passed-dot updates do not need per-frame
        // precision.
        if (Time.frameCount % 5 == 0)
        {
            ControlMyPosSpr();
            ControlWayPosSpr();
            HidenPassPoints();
        }
    }

    public void ControlWayPosPointsSpr()
    {
        // The trail runs from the player's current minimap position to the first waypoint, then
        // along each consecutive pair of waypoints. PointsList must not be empty here.
        GenerateLinePoints(GameToUIPosPOS(MiracleGameManager.Instance.m_player.transform.position), PointsList[0]);
        for (int i = 0; i < PointsList.Count; i++)
        {
            if (i < PointsList.Count - 1)
                GenerateLinePoints(PointsList[i], PointsList[i + 1]);
        }

        // Thinning pass: when two adjacent dots are within 10 units (typically at segment joins),
        // the second is hidden and skipped, so it does not suppress its own neighbour.
        for (int i = 0; i < BetweenTwoPointPointsList.Count - 1; i++)
        {
            if (Vector3.Distance(BetweenTwoPointPointsList[i].PointerTransForm.localPosition, BetweenTwoPointPointsList[i + 1].PointerTransForm.localPosition) <= 10)
            {
                BetweenTwoPointPointsList[i + 1].HidenThis();
                i++;
            }
        }
        // Marks the trail as built, so ControlWayPosSpr does not regenerate it every fifth frame
        // until ClearBetweenTwoPointList resets this flag.
        haveInitWayPoints = true;
    }

    public void ClearBetweenTwoPointList()
    {
        // Resetting the counter makes the next trail overwrite pooled dots from slot 0; the dots
        // are hidden, not destroyed.
        BetweenPointsCount = 0;
        for (int i = 0; i < BetweenTwoPointPointsList.Count; i++)
        {
            BetweenTwoPointPointsList[i].HidenThis();
        }
        haveInitWayPoints = false;
    }

    public void ControlWayPosSpr()
    {
        // The mover is fetched lazily, so the first call after startup only caches it and draws
        // nothing.
        if (null != pointMove)
        {
            if (pointMove.MovePoints.Count == 0)//没有移动点了就隐藏掉中间的移动点
            {
                //中间路径点清理
                ClearBetweenTwoPointList();
                if (PointsList.Count > 0) { PointsList.Clear(); }
                return;
            }
            // Waypoints are rebuilt on each call, but the dots are generated only once per path,
            // while haveInitWayPoints is false.
            PointsList.Clear();
            foreach (var item in pointMove.MovePoints)
            {
                PointsList.Add(GameToUIPosPOS(item));
            }
            if (!haveInitWayPoints) { ControlWayPosPointsSpr(); }
        }
        else
        {
            pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
    }

    private bool haveInitWayPoints = false;
    private string lastWorldMapName;//最后一次加载的地图名字.

    private string lastBossIconName;//最后一次加载boss头像的名字

    public void InitPointsInfo(PointsInfo info)
    {
        // Converts the stored game position, activates the dot if needed and places it under the
        // trail parent.
        info.UIPos = GameToUIPosPOS(info.GamePos);
        if (!info.PointerTransForm.gameObject.activeInHierarchy)
        {
            info.PointerTransForm.gameObject.SetActive(true);
        }
        info.PointerTransForm.localPosition = info.UIPos;
    }

    public void StartMove(Vector3 pos)
    {
        if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
        {
            // When the task controller reports fly-boot travel to a monster, the delayed auto-hang
            // is cancelled before the manual move.
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }
        if (null == pointMove)
        {
            pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        pointMove.enabled = true;
        // The old trail is cleared so that ControlWayPosSpr builds a new one for the new target's
        // path.
        ClearBetweenTwoPointList();
        pointMove.SetTargetPos(pos);
        //切换寻路途中的地图 改变按钮状态的时候 自己移动到的地图的暂存任务改为寻路途中的地图
        //寻找任务NPC未完成,跳地图时就会继续寻找
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            // Stops task pathfinding so that the manual destination takes over from any pending
            // task route.
            MiracleTaskMoveControl.Instance.TaskPathFinding = false;
        }
    }

    public void SelectThis(GameObject go)
    {
        DelayToGo();
    }

     /// <summary>
     /// The boss trip in progress. It is kept across scene changes so ChangeMapEnd can continue it,
     /// and cleared once the trip is handed off.
     /// </summary>
     WorldBossInfo m_targetInfo;
     public void DelayToGo()
     {
         // Asks the task controller to prepare transport to the boss map, then checks whether
         // movement is allowed yet.
         m_targetInfo = Singleton<MiracleShopData>.Instance.GetCurMapBossData();
        if (null == m_targetInfo)
        {
            DebugUtil.Log("this map have no world boss ");
            return;
        }
        MiracleTaskMoveControl.Instance.PrepareToTransport(m_targetInfo.mapId);
        //跳转到目标地图后
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            // Schedules up to three retries at the controller's delay times; the IsInvoking check
            // stops repeated calls from stacking more retries while some are pending.
            if (!IsInvoking("DelayToGo"))
            {
                Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
                Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
                Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
            }
        }
        else
        {
            // Once movement is allowed, pending retries are cancelled so the trip does not start
            // twice.
            if (IsInvoking("DelayToGo"))
            {
                CancelInvoke("DelayToGo");
            }
            FindMonster();
        }
        // The main map is closed whether the trip started now or was deferred.
        MiracleUIMainMap mapObj = MiracleUIManager.Instance.GetUIRoot<MiracleUIMainMap>(MiracleEnumType.UIType.UIMap);
        if (null != mapObj)
        {
            mapObj.CloseMainMap(null);
        }
    }
    public void FindMonster()
    {
        // An active Pandora hang or special search is stopped before the boss trip begins.
        if (MiracleGameManager.Instance.GameUI.IsPandoraHang() || MiraclePandoraControlManager.Instance.PnadoraSpecialStartFind)
        {
            MiracleGameManager.Instance.GameUI.PandoraHang(false);
            MiraclePandoraControlManager.Instance.StopPandora();
        }
        //如果当前是位面boss地图....
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery() && Singleton<MiracleHero>.Instance.OnLineHeroRole.line != 1)
        {
            ChangeLine();
            return;
        }
        //发送传送请求跳转到相应的地图. 如果是同一地图直接自动寻路
        Vector2 targetMonsterPos = new Vector2(m_targetInfo.posx / 10000f, m_targetInfo.posy / 10000f);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery() && Convert.ToBoolean(m_targetInfo.vipTransfer)) //如果是世界Boss所在地图vip跳转
        {
            MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(targetMonsterPos, (uint)m_targetInfo.mapId, m_targetInfo.monsterId, RoleTransportType.RoleTransportType_WorldBoss);
            m_targetInfo = null;
            return;
        }
        // Same map: the server location is converted to client coordinates (y becomes z) and the
        // player pathfinds there directly. With the joystick in use, the controller is enabled
        // first.
        if (m_targetInfo.mapId == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)//如果是当前地图直接寻路
        {
            Vector2 targetPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(targetMonsterPos);
            Vector3 tPos = new Vector3(targetPos.x, 0, targetPos.y);
            MiraclePlayerMoveController playerControl = MiracleGameManager.Instance.MainPlayerMoveController;
            if (MiracleGameManager.Instance.IsUseJoyStick)
            {
                playerControl.enabled = true;
            }
            playerControl.FindTargetPos(tPos);
            m_targetInfo = null;
            return;
        }
        else//如果是不同地图先跳转
        {
            // Different map: m_targetInfo stays set, so the scene-change-end event calls
            // FindMonster again on the new map.
            ChangeScene(m_targetInfo.mapId);
            return;
        }
    }
    public void ChangeMapEnd(object sender, MiracleEventWorldBossMain.MiracleChangeSceneEndEvt evt)
    {
        // Only a pending boss trip resumes; ordinary scene changes do nothing here.
        if (null != m_targetInfo)
        {
            FindMonster();
        }
    }

    public void ChangeLine()
    {
        CmdMapChangeLineReq re = new CmdMapChangeLineReq();
        re.line = 1;
        byte[] send = Message<MapChangeLineMesssage>.Instance.GetData<CmdMapChangeLineReq>(re);
        Net.NetClient.Instance.SendData(send, true);
    }

    public void ChangeScene(int m_MapId)
    {
        MiracleGameManager.Instance.SwitchScenes((uint)m_MapId);
    }
    public void UnloadMiniMapTexture()
    {
        // Each bundle is released only when a texture is shown and a name is recorded; the name is
        // then cleared so a later call does not release it twice.
        if (null != mapTexutre && mapTexutre.mainTexture != null && !string.IsNullOrEmpty(lastWorldMapName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastWorldMapName, MiracleEnumType.TargetType.TEXTURE, false);
            lastWorldMapName = string.Empty;
        }

        if (null != bossIconSpr && bossIconSpr.mainTexture != null && !string.IsNullOrEmpty(lastBossIconName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastBossIconName, MiracleEnumType.TargetType.TEXTURE, false);
            lastBossIconName = string.Empty;
        }
    }
}
