/*
 * Drives the login queue panel. It sends a queue request every five seconds and shows the server
 * name, queue count and time through SetData. A queue reply records the server time and asks for
 * the role list. The role list reply closes the panel and opens character selection or character
 * creation. The close and cancel buttons ask for confirmation before going back to the earlier
 * screens.
 */
using Net;
using Proto;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 登陆服务器排队
/// </summary>
public class MiracleQueueUp : MonoBehaviour
{
    private UILabel m_serverName;
    private UILabel m_queueCount;
    private UILabel m_countTime;
    private GameObject CloseBtn;
    private GameObject CancelBtn;

    /// <summary>
    /// Guards Init, so SetData works even if it runs before Awake and the child lookups run only
    /// once.
    /// </summary>
    private bool isinit = false;

    private void Init()
    {
        if (isinit)
            return;

        isinit = true;
        m_serverName = transform.Find("Lab/Label02_Sever").GetComponent<UILabel>();
        m_queueCount = transform.Find("Lab/Label04_Number").GetComponent<UILabel>();
        m_countTime = transform.Find("Lab/Label04_Time").GetComponent<UILabel>();
        CloseBtn = transform.Find("BG/Btn_Close").gameObject;
        CancelBtn = transform.Find("BG/Btn_Cancel").gameObject;
    }

    void Awake()
    {
        Init();
    }

    void Start()
    {
        UIEventListener.Get(CloseBtn).onClick = ClickClose;

        UIEventListener.Get(CancelBtn).onClick = ClickClose;

        // Sends the first request at once and then every 5 seconds. Only Close cancels it, and
        // Unity calls Start once per component, so re-enabling does not restart polling.
        InvokeRepeating("SendLoginQueue", 0, 5);
    }

    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so the two replies are handled only while the
        // panel is enabled.
        EventDispatcher.Instance.AddEventListener((ushort)CmdRoleLoginCmd.CmdRoleLoginQueueRes, LoginListener);    //登陆
        EventDispatcher.Instance.AddEventListener((ushort)CmdRoleLoginCmd.CmdRoleListRes, RoleListListener); //登陆拉取角色列表返回。
    }

    void OnDisable()
    {
        EventDispatcher.Instance.RemoveEventListener((ushort)CmdRoleLoginCmd.CmdRoleLoginQueueRes, LoginListener); 
        EventDispatcher.Instance.RemoveEventListener((ushort)CmdRoleLoginCmd.CmdRoleListRes, RoleListListener);
    }

    void ClickClose(GameObject go)
    {
        // Both buttons lead here. The box shows text 956 and calls ComfireClose only on
        // confirmation.
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
         {
             string content = Singleton<MiracleLanguageManager>.Instance.GetText(956);

             box.ShowBox(content, ComfireClose, null, false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true);
         });
    }

    void ComfireClose()
    {
        // Stops polling before the screens change.
        Close();

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIChooseCharactor);

        MiracleUIRegister register = MiracleUIManager.Instance.GetUIRoot<MiracleUIRegister>(MiracleEnumType.UIType.UICreateNewCharactor);
        
        // If the character creation panel is open, it steps back through that panel. Otherwise it
        // shows the account panel in its Start state, clears the hero data and closes the network
        // connection.
        if (register != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICreateNewCharactor))
        {
            register.Back(null);
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, Vector3.zero, (manager) =>
            {
                manager.UpdateState(MiracleEnumType.AccountUIPanel.Start);

                MiracleUIStart start = manager.m_startPanel.GetComponent<MiracleUIStart>();
                start.SetDataInfo();
                Singleton<MiracleHero>.Instance.Clear();
                NetClient.Instance.Close(false);
            });
        }

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIChooseServer);
    }

    public void Close()
    {
        CancelInvoke("SendLoginQueue");

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIQueue);
    }

    public void SetData(int count, int time)
    {
        Init();
        // GetServerInfo returns null when no entry matches the hero's serverNO and no svrid is
        // above 0.
        MiracleIpPortData data = GetServerInfo();
        m_serverName.text = data.name;
        m_queueCount.text = Singleton<MiracleLanguageManager>.Instance.GetText(923, count);

        // Example: time 135 gives 2 and 15, which go with a 0 into text 924. The count is
        // formatted with text 923.
        int time_M = time/60;
        int time_M_On = time-60*time_M;

        m_countTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(924, time_M, time_M_On, 0);
    }

    private void SendLoginQueue()
    {
        CmdRoleLoginQueueReq msg = new CmdRoleLoginQueueReq();

        byte[] data = Message<RoleLoginQueueMessage>.Instance.GetData(msg);

        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Returns the entry whose svrid equals the hero's serverNO as soon as it is found. Failing
    /// that, it returns the entry with the highest svrid. Example: with serverNO 7 and svrids 3, 9
    /// and 5 it returns 9, but if 7 is present it wins even after 9. Ties keep the first entry, and
    /// the fallback never picks svrid 0 because num starts at 0.
    /// </summary>
    MiracleIpPortData GetServerInfo()
    {
        MiracleIpPortData date = null;

        uint num = 0;

        foreach (List<MiracleIpPortData> list in MiracleGlobal.Instance.serverList)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                //读取最近登陆的服务器数据
                if (list[i].svrid == Singleton<MiracleHero>.Instance.serverNO)
                {
                    num = list[i].svrid;
                    date = list[i];
                    return date;
                }
                else
                {
                    //没有最近登陆的服务器就读取区表中最新的服务器数据
                    if (num < list[i].svrid)
                    {
                        num = list[i].svrid;
                        date = list[i];
                    }
                }
            }
        }

        return date;
    }

    private void LoginListener(NetMsg msg)
    {
        // Reads the payload as CmdRoleLoginRes and keeps only its serverTime.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdRoleLoginRes res = Serializer.Deserialize<CmdRoleLoginRes>(ms);
            Singleton<MiracleTime>.Instance.LastSyncServerTime = res.serverTime;
        }

        // Records the server just entered as the recent one before the role list is requested.
        Singleton<MiracleHero>.Instance.recentNO = Singleton<MiracleHero>.Instance.serverNO;

        PullRoleListFromServer();
    }

    private void PullRoleListFromServer()
    {
        CmdRoleListReq msg = new CmdRoleListReq();
        byte[] data = Message<RequestRoleListMessage>.Instance.GetData(msg);
        NetClient.Instance.SendData(data, true);
    }

    private void RoleListListener(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdRoleListRes info = Serializer.Deserialize<CmdRoleListRes>(ms); 

            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAccountState);

            Close();

            if (info.roles.Count > 0)
            {
                // The role map is rebuilt from this reply, and a roleId repeated in the reply
                // keeps its last entry.
                Singleton<MiracleHero>.Instance.roles.Clear();
                for (int i = 0; i < info.roles.Count; ++i)
                {
                    MiracleHeroRole role = new MiracleHeroRole();
                    if (Singleton<MiracleHero>.Instance.roles.ContainsKey(info.roles[i].roleId))
                    {
                        Singleton<MiracleHero>.Instance.roles[info.roles[i].roleId] = role.Data2MiracleRole(info.roles[i]);
                    }
                    else
                    {
                        Singleton<MiracleHero>.Instance.roles.Add(info.roles[i].roleId, role.Data2MiracleRole(info.roles[i]));
                    }
                }

                MiracleUIManager.Instance.ShowPanel<MiracleUIEnter>(MiracleEnumType.UIType.UIChooseCharactor);
            }
            else
            {
                // With no roles, the existing role map stays unchanged and character creation
                // opens.
                MiracleUIManager.Instance.ShowPanel<MiracleUIRegister>(MiracleEnumType.UIType.UICreateNewCharactor, Vector3.zero, (register) =>
                {
                    register.UpdateSecene();
                });
            }

            MiracleUIManager.Instance.CloseFlower();
        }
    }
}
