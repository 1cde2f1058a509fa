/*
 * Shows which guild holds each of three statue slots on one map, filling a guild name label and an
 * alliance sprite for owned slots and a tips object for unowned ones. Awake caches the children
 * and hides the root node. OnEnable and OnDisable register and unregister the statue-belong
 * notification. After a level loads, SetShowView shows the node only on the map whose ID is 344.
 * Both that path and the notification fill the slots through SetStatueBelong, which reads the
 * shared instance data held by the MiracleLolandCityInstanceMessage singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Proto;

public class MiracleUILolandCityBelong : MonoBehaviour
{
    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        OnRegisterEvent();
    }

    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    public void OnLevelWasLoaded()
    {
        SetShowView();
    }

    /// <summary>
    /// Slots 0 and 1 are Statue1 and Statue2 and slot 2 is Crown; SetStatueBelong pairs slot i with
    /// statue type i + 1.
    /// </summary>
    UILabel[] arr_Name = new UILabel[3];
    UISprite[] arr_Alliance = new UISprite[3];
    GameObject[] arr_Tips = new GameObject[3];
    GameObject go_Node;

    public void OnParseComponent()
    {
        string name = string.Empty;
        for (int i = 0; i < 3; i++)
        {
            switch (i)
            {
                case 0: name = "Statue1"; break;
                case 1: name = "Statue2"; break;
                case 2: name = "Crown"; break;
            }

            arr_Name[i] = transform.FindChild(string.Format("Node/{0}/Name", name)).GetComponent<UILabel>();
            arr_Alliance[i] = transform.FindChild(string.Format("Node/{0}/Alliance", name)).GetComponent<UISprite>();
            arr_Tips[i] = transform.FindChild(string.Format("Node/{0}/Tips", name)).gameObject;
        }
        go_Node = transform.FindChild("Node").gameObject;
        // The node stays hidden until SetShowView confirms the current map.
        go_Node.SetActive(false);
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_StatueBelongNtfEvt>(OnCmdLuoLanInstance_StatueBelongNtfEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_StatueBelongNtfEvt>(OnCmdLuoLanInstance_StatueBelongNtfEvt);
    }

    public void SetStatueBelong()
    {
        List<LuoLanStatueBelongInfo> statueInfos = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.statueInfos;
        List<LuoLanGuildInfo> guildInfos = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.guildInfos;

        LuoLanStatueBelongInfo info = null;
        LuoLanGuildInfo gInfo = null;
        for (int i = 0; i < 3; i++)
        {
            // Statue types are 1-based, so slot 0 looks for type 1 and the Crown slot looks for
            // type 3. A missing entry or a guildFlag of 0 counts as unowned and shows the tips
            // object.
            info = statueInfos.Find(x => x.type == (i + 1));
            if (info != null && info.guildFlag != 0)
            {
                // If no guild matches the flag, the name label is set to empty while the alliance
                // sprite still shows.
                gInfo = guildInfos.Find(x => (long)(ulong)x.guildFlag == info.guildFlag);

                arr_Name[i].gameObject.SetActive(true);
                arr_Alliance[i].gameObject.SetActive(true);
                arr_Tips[i].gameObject.SetActive(false);
                arr_Name[i].text = gInfo == null ? string.Empty : Encoding.UTF8.GetString(gInfo.guildName);
                // The flag is padded to two digits, so a flag of 3 gives "UI_Loland_Alliance03".
                arr_Alliance[i].spriteName = string.Format("UI_Loland_Alliance{0}", info.guildFlag.ToString("D2"));
            }
            else
            {
                arr_Name[i].gameObject.SetActive(false);
                arr_Alliance[i].gameObject.SetActive(false);
                arr_Tips[i].gameObject.SetActive(true);
            }
        }
    }

    public void SetShowView()
    {
        // With no online hero role there is no map ID to check, so the node is hidden.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            go_Node.SetActive(false);
            return;
        }

        int m_mapId = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
        BigMapInfo info = InfoMgr<BigMapInfo>.Instance.GetInfo(m_mapId);
        if (info == null || info.ID != 344)
        {
            go_Node.SetActive(false);            
            return;
        }

        go_Node.SetActive(true);
        SetStatueBelong();
    }

    /// <summary>
    /// 雕像归属事件回调
    /// </summary>
    public void OnCmdLuoLanInstance_StatueBelongNtfEvt(object sender, MiracleCmdLuoLanInstance_StatueBelongNtfEvt evt)
    {
        // The slots are refilled from the singleton's current data; the event argument itself is
        // not read.
        SetStatueBelong();
    }
}
