/*
 * Shows a panel with health bars and minimap markers for two camp bosses and a dragon. While the
 * panel is enabled, it polls the server for boss info every updateRate seconds and listens for the
 * reply. Each reply hides all markers, then places and shows those whose monster id matches one of
 * the three ids read in Init. The map is turned 180 degrees when the local hero is in camp 5.
 * sliderList and PointList share indices: 0 is the hero's own camp boss, 1 the other camp's boss,
 * 2 the dragon.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System.IO;
using Net;

public class MiracleUIImprisonedIslandSituation : MonoBehaviour
{
    [HideInInspector] public bool isInit = false;
    /// <summary>
    /// Read only when OnEnable schedules the polling, so a change takes effect the next time the
    /// panel is enabled.
    /// </summary>
    public float updateRate = 2;
    /// <summary>
    /// Multiplies marker positions after the rate scaling and centre offset have been applied.
    /// </summary>
    public float miniMapScale = 20;
    public List<UISlider> sliderList = new List<UISlider>();
    public List<Transform> PointList = new List<Transform>();
    public uint lastReqUpdateTimes = 0;
    public GameObject button_Close;
    public GameObject object_Map;
    public int bossCamp5;
    public int bossCamp6;
    public int dragonId;
    public void Awake()
    {
        Init();
    }

    public void OnEnable()
    {
        // The first request goes out 2 seconds after enabling, then repeats every updateRate
        // seconds. OnDisable cancels it, so polling and the listener exist only while the panel is
        // active.
        InvokeRepeating("ReqPVPInstanceMonsterInfo", 2.0f, updateRate);

        EventDispatcher.Instance.AddEventListener((int)CmdPVPInstance.CmdPVPInstance_BossInfoRes, OnCmdPVPInstance_MonsterInfoRes);
    }
    public void OnDisable()
    {
        CancelInvoke("ReqPVPInstanceMonsterInfo");

        EventDispatcher.Instance.RemoveEventListener((int)CmdPVPInstance.CmdPVPInstance_BossInfoRes, OnCmdPVPInstance_MonsterInfoRes);
    }
    public void Init()
    {
        // The guard also keeps the lists from getting duplicate entries. Without it, sliderList
        // and PointList would grow past three.
        if (isInit)
        {
            return;
        }
        isInit = true;
        Transform trans = this.transform;
        button_Close = trans.FindChild("Btn_Closed").gameObject;
        sliderList.Add(trans.FindChild("HP/Deco/Commander").GetComponent<UISlider>());
        sliderList.Add(trans.FindChild("HP/Deco/Enemy").GetComponent<UISlider>());
        sliderList.Add(trans.FindChild("HP/DragonHPFrame").GetComponent<UISlider>());

        object_Map = trans.FindChild("BG_Map/map").gameObject;
        PointList.Add(trans.FindChild("BG_Map/map/mapCenter/Point_Commander"));
        PointList.Add(trans.FindChild("BG_Map/map/mapCenter/Point_Enemy"));
        PointList.Add(trans.FindChild("BG_Map/map/mapCenter/Point_Dragon"));

        UIEventListener.Get(button_Close).onClick = this.OnClick_button_Close;
        Singleton<ToolHelper>.Instance.GetComponentNeed<UIPanel>(this.gameObject).depth = 2;

        NGUITools.AddWidgetCollider(button_Close);

        // The value must split on '|' into exactly three integers, assigned in the order
        // bossCamp5, bossCamp6, dragonId. With any other count, all three ids keep their default
        // 0. int.Parse throws on a non-numeric part.
        string[] tempArr = InfoMgr<ConstData>.Instance.InfoDic[314].constdata.Split('|');
        if (tempArr.Length == 3)
        {
            bossCamp5 = int.Parse(tempArr[0]);
            bossCamp6 = int.Parse(tempArr[1]);
            dragonId = int.Parse(tempArr[2]);
        }
    }
    public void OnCmdPVPInstance_MonsterInfoRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Hiding every marker first means a monster missing from this reply stays hidden.
            for (int i = 0; i < PointList.Count; i++)
            {
                PointList[i].gameObject.SetActive(false);
            }

            CmdPVPInstanceBossInfoRes data = ProtoBuf.Serializer.Deserialize<CmdPVPInstanceBossInfoRes>(ms);

            MapInfo mapInfo = InfoMgr<MapInfo>.Instance.InfoDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId];

            float rate = 0.05f;

            // Half the map's width and height, subtracted from the rate-scaled position to centre
            // it.
            float offsetX = (float)mapInfo.width / 2;
            float offsetY = (float)mapInfo.height / 2;

            bool isCamp5 = Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == 5;
            if (isCamp5)
            {
                object_Map.transform.localRotation = Quaternion.Euler(0, 0, 180);
            }
            else
            {
                object_Map.transform.localRotation = Quaternion.identity;
            }

            for (int j = 0; j < data.monInfos.Count; j++)
            {
                int index = -1;
                PVPInsBossInfo monInfo = data.monInfos[j];
                // The fill ratio for the slider; 500 of 1000 hp gives 0.5.
                float hpProgress = monInfo.curHp * 1.0f / monInfo.maxHp;

                // Example: posX 600 and posY 200 scaled by 0.05 give (30, 10). Minus offsets from
                // a 40 by 20 map, (20, 10), this gives (10, 0). Times miniMapScale 20, it gives
                // (200, 0).
                Vector2 v = new Vector2(monInfo.posX, monInfo.posY) * rate;
                Vector3 v1 = new Vector3(v.x, v.y, 0);
                // Each branch checks both the monster id and the hero's camp. This places the
                // hero's own boss in slot 0 and the opposing boss in slot 1. Monsters matching
                // none of the three ids leave the index at -1 and are skipped.
                if (monInfo.monInfoId == bossCamp5 && Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == 5)
                {
                    index = 0;
                    if (isCamp5)
                    {
                        v1.x = v1.x - offsetX;
                        v1.y = v1.y - offsetY;
                    }
                }
                else if (monInfo.monInfoId == bossCamp6 && Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == 6)
                {
                    index = 0;
                    if (!isCamp5)
                    {
                        v1.x = v1.x - offsetX;
                        v1.y = v1.y - offsetY;
                    }
                }
                else if (monInfo.monInfoId == bossCamp5 && Singleton<MiracleHero>.Instance.OnLineHeroRole.camp != 5)
                {
                    index = 1;
                    if (!isCamp5)
                    {
                        v1.x = v1.x - offsetX;
                        v1.y = v1.y - offsetY;
                    }
                }
                else if (monInfo.monInfoId == bossCamp6 && Singleton<MiracleHero>.Instance.OnLineHeroRole.camp != 6)
                {
                    index = 1;
                    if (isCamp5)
                    {
                        v1.x = v1.x - offsetX;
                        v1.y = v1.y - offsetY;
                    }
                }
                else if (monInfo.monInfoId == dragonId)
                {
                    index = 2;
                    v1.x = v1.x - offsetX;
                    v1.y = v1.y - offsetY;
                }

                if (index != -1)
                {
                    v1 *= miniMapScale;
                    sliderList[index].value = hpProgress;
                    PointList[index].transform.localPosition = v1;
                    // The marker's own rotation is set on every update to match the map's turn for
                    // the hero's current camp.
                    if (isCamp5)
                    {
                        PointList[index].transform.localEulerAngles = new Vector3(0, 0, 180);
                    }
                    else
                    {
                        PointList[index].transform.localEulerAngles = new Vector3(0, 0, 0);
                    }
                    // A marker with 0 hp left stays hidden, but its slider still shows 0.
                    PointList[index].gameObject.SetActive(hpProgress > 0);
                }
            }
        }
    }
    public void ReqPVPInstanceMonsterInfo()
    {
        CmdPVPInstanceBossInfoReq req = new CmdPVPInstanceBossInfoReq();
        // The empty request is serialized by the message wrapper and sent over NetClient.
        byte[] msgdata = Message<PVPInstanceBossInfoReqMessage>.Instance.GetData<CmdPVPInstanceBossInfoReq>(req);
        NetClient.Instance.SendData(msgdata, true);
    }
    /// <summary>
    /// 点击关闭按钮.
    /// </summary>
    public void OnClick_button_Close(GameObject go)
    {
        // Deactivating runs OnDisable at once, which stops polling and removes the listener before
        // RefershCheckBtn is called.
        this.gameObject.SetActive(false);
        MiracleGameManager.Instance.GameUI.m_UIFunction.m_exitInstance.RefershCheckBtn();
    }

    public void SetUIReset()
    {
        // Calls Init itself so the reset works even if Awake has not run yet.
        Init();
        for (int i = 0; i < PointList.Count; i++)
        {
            PointList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < sliderList.Count; i++)
        {
            // Every bar is shown full until the first server reply sets the real values.
            sliderList[i].value = 1;
        }
        bool isCamp5 = Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == 5;
        // Applies the same map rotation rule as the reply handler. The early return ends the
        // method after the camp 5 rotation.
        if (isCamp5)
        {
            object_Map.transform.localRotation = Quaternion.Euler(0, 0, 180);
            return;
        }
        object_Map.transform.localRotation = Quaternion.identity;
    }
}
