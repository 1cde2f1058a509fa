/*
 * Runs the main map panel, which switches between two world map views and a district mini map.
 * Init caches the child objects and area components once. Start wires the close, mini map and two
 * toggle buttons. The toggle objects are named "1" and "2", and their names select the world map.
 * OnEnable registers for scene-load starts and shows or hides each area by looking it up in the
 * BigMapInfo table. Closing the panel, disabling it, or the start of a scene load each unload the
 * mini map texture.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MiracleUIMainMap : MonoBehaviour
{
    public GameObject m_MapClose;
    public MiracleUIMiniMap m_MiniMap;
    public GameObject m_WorldMap;
    public GameObject m_WorldMap2;
    public GameObject m_OpenMiniMapBtn;
    public List<MiracleUIMapArea> m_MapAreaList = new List<MiracleUIMapArea>();
    /// <summary>
    /// A value of 1 shows WorldMap; any other value shows WorldMap2.
    /// </summary>
    public int CurWorldMap = 1;
    bool haveInit;
    void Awake()
    {
        Init();
    }
    public void Init()
    {
        // The guard keeps a second call, from Awake or GetWorldBossMsg, from clearing and
        // rebuilding the area list.
        if (!haveInit)
        {
            Transform trans = transform;
            m_MapClose = trans.FindChild("Backgroud/BtnClose").gameObject;
            m_OpenMiniMapBtn = trans.FindChild("Backgroud/UI_CutoverBtn").gameObject;
            m_MiniMap = trans.FindChild("DistrictMap").GetComponent<MiracleUIMiniMap>();
            m_WorldMap = trans.FindChild("WorldMap").gameObject;
            m_WorldMap2 = trans.FindChild("WorldMap2").gameObject;

            m_MapAreaList.Clear();
            // The area count comes from const entry 394 parsed as an int, so a non-numeric value
            // throws a FormatException.
            int count = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(394).constdata);
            Transform tmpTrans;
            for (int i = 0; i < count; i++)
            {
                // The child name is "Area_0" plus the 1-based index, so i = 0 gives Area_01. Each
                // area is searched under WorldMap first and then under WorldMap2, and the list
                // keeps area order whichever map holds it.
                tmpTrans = trans.FindChild("WorldMap/Area/Area_0" + (i + 1).ToString());
                if (null != tmpTrans)
                {
                    m_MapAreaList.Add(tmpTrans.GetComponent<MiracleUIMapArea>());
                }
                else
                {
                    m_MapAreaList.Add(trans.FindChild("WorldMap2/Area/Area_0" + (i + 1).ToString()).GetComponent<MiracleUIMapArea>());
                }
            }

            toggleParObj = trans.Find("SelectBtn").gameObject;
            toggleObjStr = new GameObject[2];
            toggleObjStr[0] = trans.Find("SelectBtn/Grid/1/Bright").gameObject;
            toggleObjStr[1] = trans.Find("SelectBtn/Grid/2/Bright").gameObject;
            haveInit = true;
        }
    }
    public void Start()
    {
        UIEventListener.Get(m_MapClose).onClick = CloseMainMap;
        UIEventListener.Get(m_OpenMiniMapBtn).onClick = OpenMiniMap;
        // The handlers go on the parents of the Bright objects, the grid children named "1" and
        // "2", whose names OnClickChangeMap parses.
        UIEventListener.Get(toggleObjStr[0].transform.parent.gameObject).onClick = OnClickChangeMap;
        UIEventListener.Get(toggleObjStr[1].transform.parent.gameObject).onClick = OnClickChangeMap;
    }

    GameObject[] toggleObjStr;
    public GameObject toggleParObj;

    public void OnClickChangeMap(GameObject go)
    {
        // The clicked object's name must be numeric. For example, "2" sets CurWorldMap to 2, hides
        // WorldMap and shows WorldMap2.
        CurWorldMap = int.Parse(go.name);
        bool curMapIsFirstLand = go.name.Equals("1");
        ControlGameObjShow(curMapIsFirstLand,m_WorldMap);
		ControlGameObjShow(!curMapIsFirstLand,m_WorldMap2);
        UpdateToggle(curMapIsFirstLand);
    }
    
    public void UpdateToggle(bool isFirstLand)
    {
        // Only the selected toggle's Bright highlight stays active.
        ControlGameObjShow(!isFirstLand, toggleObjStr[1]);
        ControlGameObjShow(isFirstLand, toggleObjStr[0]);
    }

    public void ControlGameObjShow(bool isSHow, GameObject go)
    {
        // SetActive is called only when the active state actually changes.
        if(go.activeSelf != isSHow)
        {
            go.SetActive(isSHow);
        }
    }

    public void CloseMainMap(GameObject go)
    {
        m_MiniMap.ClearBetweenTwoPointList();
        m_MiniMap.gameObject.SetActive(false);
        OnUnloadTexture();
        // The mini map's point list is cleared and the mini map hidden before its texture is
        // unloaded and the panel is hidden.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMap);
    }

    public void OpenMiniMap(GameObject go)
    {
        // This only sends a world-boss request through the shop data singleton; the mini map is
        // refreshed and shown in GetWorldBossMsg.
        Singleton<MiracleShopData>.Instance.SendWorldBossMsg(true);
    }

    public void OpenMainMap()
    {
        // The world view last chosen is restored from CurWorldMap, and the mini map is hidden
        // while the toggles show again.
        bool curMapIsFirstLand = CurWorldMap == 1;
        UpdateToggle(curMapIsFirstLand);
        ControlGameObjShow(curMapIsFirstLand,m_WorldMap);
        ControlGameObjShow(!curMapIsFirstLand,m_WorldMap2);
		ControlGameObjShow(false, m_MiniMap.gameObject);
        ControlGameObjShow(true, toggleParObj);
    }

    public void GetWorldBossMsg()
    {
        // Init runs first so the cached references exist even if this is called before Awake;
        // after the first run the haveInit guard makes it do nothing.
        Init();
        m_MiniMap.RefreshMenu();
        ControlGameObjShow(false, toggleParObj);
        ControlGameObjShow(false, m_WorldMap);
        ControlGameObjShow(false, m_WorldMap2);
    }
    private void OnBack()
    {
        // This repeats OnEnable's registration and area refresh.
        OnEnable();
    }

    void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleStartLoadSceneEvt>(StartLoadSceneEvt);
        UpdateWorldMapState();

    }

    public void UpdateWorldMapState()
    {
        List<BigMapInfo> maps = new List<BigMapInfo>(InfoMgr<BigMapInfo>.Instance.InfoDic.Values);
        BigMapInfo m_BigMapInfo;
        for (int i = 0; i < m_MapAreaList.Count; i++)
        {
            // Areas are matched to maps by an exact ordinal comparison of areaName with the area's
            // GameObject name, and the first match is used. Areas with no match are hidden.
            m_BigMapInfo = maps.Find(map => map.areaName.Equals(m_MapAreaList[i].transform.name, StringComparison.Ordinal));
            if (m_BigMapInfo != null)
            {
                m_MapAreaList[i].gameObject.SetActive(true);
                m_MapAreaList[i].SetMapInfo(m_BigMapInfo);
            }
            else
                m_MapAreaList[i].gameObject.SetActive(false);

        }

    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleStartLoadSceneEvt>(StartLoadSceneEvt);
        OnUnloadTexture();
    }

    public void OnUnloadTexture()
    {
        // The texture unload is skipped when the mini map reference is null.
        if (m_MiniMap != null)
        {
            m_MiniMap.UnloadMiniMapTexture();
        }
    }

    public void StartLoadSceneEvt(object o, MiracleStartLoadSceneEvt evt)
    {
        // The mini map texture is released as soon as a scene load starts.
        OnUnloadTexture();
    }
}
