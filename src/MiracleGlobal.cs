/*
 * Drives the client's per-frame network loop. Update drains the EventDispatcher queue, checks each
 * message's serial number against NetClient, and hands accepted messages to their listeners and to
 * the event center. It then spawns at most one queued map entity per frame. A shared openBack
 * flag, raised by Update's timeout check or by UpdateSocketState, is consumed in LateUpdate: it
 * either runs the reconnect flow in OpenCilentCallBack or shows the reconnection panel. LogOut
 * tears down hero, UI, chat, guide and network state, then always returns to the lobby scene.
 */
using System;
using UnityEngine;
using Net;
using Proto;
using WellFired;
public partial class MiracleGlobal : MonoBehaviour {
    public static MiracleGlobal Instance;
    public const string Lobby_Land_Scene = "Lobby_Land_01";
    public const string Lobby_Null_Scene = "Lobby_DarkKnight_01";
    public const string LoadScene = "MiracleLoading";
    private float highLightTime;
    private float heartBeatTime;
    public bool openBack;
    public bool openReconnectFlower;
    private bool lastInisInStroy = false;
    /// <summary>
    /// Set in Awake from constant 91 scaled by 0.0001, so a stored "25000" becomes 2.5; it stays 0
    /// if the entry is missing or fails to parse.
    /// </summary>
    private float mercenaryGoToLen;
    public bool IsCutSence = false;
    private int lastScore;
    private ulong leaderId;
    private int infoid;
    private bool m_boolExitNeedShowNextDayReward;
    private int lastInstanceScore;
    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;
        ConstData constData = InfoMgr<ConstData>.Instance.GetInfo(91);
        if (constData != null)
        {
            float.TryParse(constData.constdata, out this.mercenaryGoToLen);
            this.mercenaryGoToLen *= 0.0001f;
        }

        constData = InfoMgr<ConstData>.Instance.GetInfo(40);
        if (constData != null)
        {
            float.TryParse(constData.constdata, out this.highLightTime);
            this.highLightTime *= 0.001f;
        }

        // Seeds the heartbeat clock, so the first ping in LateUpdate goes out about 3 seconds
        // after Awake.
        this.heartBeatTime = Time.realtimeSinceStartup;
    }

    public void ConnectServer(Action action = null)
    {
        NetClient.Instance.Connect(NetClient.Instance.ip, NetClient.Instance.port, action);
    }

    private void Update()
    {
        while (EventDispatcher.Instance.queue.Count > 0)
        {
            NetMsg netMsg = EventDispatcher.Instance.queue.Dequeue();
            if (netMsg.evtId != 0)
            {
                if (netMsg.serId != 0)
                {
                    // A serial inside [MinSerId, MaxSerId] must be exactly one above LastSerId;
                    // with LastSerId 41 only 42 passes. Any other serial closes the connection,
                    // and break leaves the rest of the queue unprocessed.
                    if (netMsg.serId >= NetClient.Instance.MinSerId && netMsg.serId <= NetClient.Instance.MaxSerId)
                    {
                        if (netMsg.serId != NetClient.Instance.LastSerId + 1)
                        {
                            NetClient.Instance.Close(false);
                            break;
                        }
                    }
                    else
                    {
                        NetClient.Instance.Close(false);
                        break;
                    }

                    // Reaching MaxSerId wraps LastSerId to 0, so the next message must carry
                    // serial 1.
                    if (netMsg.serId >= NetClient.Instance.MaxSerId)
                    {
                        NetClient.Instance.LastSerId = 0;
                    }
                    else
                    {
                        NetClient.Instance.LastSerId = netMsg.serId;
                    }
                }

                // Messages with serId 0 skip the sequence check and are dispatched directly; evtId
                // 0 messages are dequeued and dropped.
                ProcessEvents(netMsg);
            }
        }

        // Only one entity is spawned per frame, in the priority order roles, monsters, NPCs, loot,
        // so a large map snapshot is spread over many frames.
        if (mapRoles.Count > 0)
        {
            MapRole role = mapRoles[0];
            mapRoles.RemoveAt(0);
            NetPlayerJoinGame(role);
        }
        else if (mapMonsters.Count > 0)
        {
            MapMonster monster = mapMonsters[0];
            mapMonsters.RemoveAt(0);
            MonsterBornInGame(monster);
        }
        else if (mapNpcs.Count > 0)
        {
            MapNpc npc = mapNpcs[0];
            mapNpcs.RemoveAt(0);
            NPCBornInGame(npc);
        }
        else if (lootItems.Count > 0)
        {
            LootItem lootItem = lootItems[0];
            lootItems.RemoveAt(0);
            ItemBornInGame(lootItem);
        }

        if(NetClient.Instance.NeedReconnect)
        {
            // Either a pending ping or silence from the server lasting pinginterval counts as a
            // lost link and schedules the reconnect flow for LateUpdate.
            if(Time.realtimeSinceStartup - NetClient.Instance.PingStartTime >= pinginterval || Time.realtimeSinceStartup - NetClient.Instance.ReceiveTime >= pinginterval)
            {
                openBack = true;
            }
        }

        // Set from ConnectServer's callback in OpenCilentCallBack; handling it here keeps the UI
        // swap and the reconnect request on the main loop.
        if(openReconnectFlower)
        {
            openReconnectFlower = false;
            MiracleUIManager.Instance.CloseFlower();
            MiracleUIManager.Instance.OpenReconnectFlower();
            Instance.ReconnectToServer();
        }
    }

    private void LateUpdate()
    {
        if(openBack)
        {
            // While the client is not kicked, the full reconnect logic runs. Otherwise, while
            // NeedReconnect holds, only the reconnection panel is offered.
            if(isNotKickedByServer)
            {
                openBack = false;
                OpenCilentCallBack();
                NetClient.Instance.RefreshTime();
            }
            else if(NetClient.Instance.NeedReconnect)
            {
                openBack = false;
                MiracleUIManager.Instance.ShowPanel<MiracleUIReconnect>(MiracleEnumType.UIType.UIReconnection, Vector3.zero, (uiReconnect) =>
                {
                    if (uiReconnect != null)
                    {
                        uiReconnect.ShowBackToGame();
                    }
                });
            }
        }
        // Heartbeats use real time, so they keep their 3-second pace when Time.timeScale changes;
        // SendPingToServer decides whether anything is actually sent.
        if(Time.realtimeSinceStartup - heartBeatTime >= 3.0f)
        {
            heartBeatTime = Time.realtimeSinceStartup;
            SendPingToServer();
        }
    }

    private void QuitInstance()
    {
        // Only acts while the online hero is inside story content and the exit-instance widget
        // exists.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
            if (gameUI != null && gameUI.m_UIFunction != null && gameUI.m_UIFunction.m_exitInstance != null)
            {
                gameUI.m_UIFunction.ShowInstanceItem();
                gameUI.m_UIFunction.m_exitInstance.QuitHeroInfo();
                gameUI.m_UIFunction.m_exitInstance.DisableQuitTips();
            }
        }
    }

    private void LogOut()
    {
        try
        {
            // The inner catch logs any teardown failure, so the scene change in finally still runs
            // with whatever state was cleared.
            try
            {
                QuitInstance();
                // Marked before the hero is cleared, which leaves no role online.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.dataInit = false;
                }
                Singleton<MiracleHero>.Instance.Clear();
                // The HUD goes with the role (as the server list's and the role list's Awake remove it): its timers end with it.
                MiracleUIManager.Instance.DeteteGameUI();
                MiracleGlobal.Instance.Clear(true);
                Singleton<MiracleTeamMessage>.Instance.ClearTeamInfo();
                MiracleGameManager.Instance.Clear();
                Singleton<MiracleChatManager>.Instance.ClearMsg();
                MiracleUISpawnPool.Instance.ClearPrefeb();
                Singleton<MiracleChatManager>.Instance.m_chatType = MiracleEnumType.ChatState.Chat_World;
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
                NetClient.Instance.Close(false);
                MiracleNewGuidelManerger.Instance.mNewGuideInfoLists.Clear();
                MiracleNewGuidelManerger.Instance.StopAllCoroutines();
                MiracleNewGuidelManerger.Instance.Stop();
                if (MiracleUIAmouncement.Instance != null)
                {
                    MiracleUIAmouncement.Instance.ClearData();
                }

                MiracleUISpawnPool.Instance.DespawnerEquipAll();
            }
            catch (Exception e)
            {
                Debug.LogError("Exception:" + e.Message);
            }
        }
        finally
        {
            // Runs even if teardown threw, so the player always lands in the lobby scene with the
            // server chooser.
            MiracleGameManager.Instance.ChangeScenes(Lobby_All, () =>
            {
                if (SDKController.Instance.UseSDKModle)
                {
                    MiracleUIManager.Instance.HideAllPanel();
                    MiracleChooseServer uiRoot = MiracleUIManager.Instance.GetUIRoot<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer);
                    if (null != uiRoot)
                    {
                        // In SDK mode the chooser root is deactivated before ShowPanel, so it is
                        // shown again rather than left active.
                        if (uiRoot.gameObject.activeSelf)
                        {
                            uiRoot.gameObject.SetActive(false);
                        }
                    }

                    MiracleUIManager.Instance.ShowPanel<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, new Vector3(5000.0f, 0.0f, 0.0f), null);
                }
                else
                {
                    MiracleUIManager.Instance.Reset<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, null);
                }
            });
        }
    }

    public void ReconnectToServer()
    {
        //发送重连协议
        CmdRoleReconnectReq req = new CmdRoleReconnectReq();
        // The request carries the reconnect key and the online role id; device name, OS and MAC
        // strings are converted to bytes first.
        req.key = MiracleGameManager.Instance.reconnectKey;
        req.roleId = Singleton<MiracleHero>.Instance.onLineRoleID;
        req.device = Singleton<ToolHelper>.Instance.ConvertStringToByte(SDKController.Instance.GetDeviceName1());
        req.OS = Singleton<ToolHelper>.Instance.ConvertStringToByte(SDKController.Instance.GetOS1());
        req.MAC = Singleton<ToolHelper>.Instance.ConvertStringToByte(SDKController.Instance.GetWlanMac());
        byte[] data = Message<ReconnectMessage>.Instance.GetData<CmdRoleReconnectReq>(req);
        NetClient.Instance.SendData(data, true);
    }

    public void YAction()
    {
        LogOut();
        // The flag is set after LogOut returns, so heartbeats and the openBack reconnect path can
        // run again on the next login.
        isNotKickedByServer = true;
    }

    private void NAction()
    {
        MiracleConfirmBox promptBox = MiracleUIManager.Instance.GetUIRoot<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox);
        UIPanel uiPanel = Singleton<ToolHelper>.Instance.GetComponent<UIPanel>(promptBox.gameObject);
        // Raises the prompt box panel's depth before the application quits.
        uiPanel.depth = 10;
        Application.Quit();
    }

    private void OpenCilentCallBack()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            // While the guide story is open, the callback does nothing; openBack was already
            // cleared by LateUpdate.
            if (SDKController.Instance.IsGuideStoryOpen)
            {
                return;
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame)
            {
                // If the gap between ping start and ping end is below timeOut, the socket is
                // closed and, once disconnected, reopened with the loading flower shown. Otherwise
                // NeedReconnect is cleared and the player is asked to reconnect manually.
                if ((NetClient.Instance.PingStartTime - NetClient.Instance.PingEndTime) < timeOut)
                {
                    NetClient.Instance.Close(true);
                    if (!NetClient.Instance.IsConnected)
                    {
                        //断开连接后为主界面
                        MiracleNewGuidelManerger.Instance.StopAllCoroutines();
                        MiracleNewGuidelManerger.Instance.Stop();
                        MiracleUIManager.Instance.OpenFlower();
                        // The callback only raises openReconnectFlower; Update picks it up on a
                        // later frame and sends the reconnect request.
                        ConnectServer(new Action(() =>
                        {
                            if (NetClient.Instance.NeedReconnect)
                            {
                                openReconnectFlower = true;
                            }
                        }));
                    }
                }
                else
                {
                    if (NetClient.Instance.NeedReconnect)
                    {
                        NetClient.Instance.NeedReconnect = false;
                        string text = Singleton<MiracleLanguageManager>.Instance.GetText(612);
                        ShowReconnectionPanel(text);
                    }
                }
            }
            else
            {
                //无连接状态在选人界面进行断线重连
                if (NetClient.Instance.NeedReconnect && !NetClient.Instance.IsConnected)
                {
                    string text = Singleton<MiracleLanguageManager>.Instance.GetText(612);
                    ShowReconnectionPanel(text);
                }
            }
        }
        else
        {
            if (NetClient.Instance.NeedReconnect)
            {
                string text = Singleton<MiracleLanguageManager>.Instance.GetText(612);
                ShowReconnectionPanel(text);
            }
        }
    }

    private void ShowReconnectionPanel(string text)
    {
        // Skipped while the reconnection panel is already active, so repeated triggers do not
        // stack panels or replace its text.
        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIReconnection))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIReconnect>(MiracleEnumType.UIType.UIReconnection, Vector3.zero, (uiReconnect) =>
            {
                if (uiReconnect != null)
                {
                    MiracleUIManager.Instance.CloseFlower();
                    uiReconnect.ShowBackToGame(text);
                }
            });
        }
    }

    private void SendPingToServer() {
        // A heartbeat needs all three conditions: reconnect handling enabled, not kicked, and
        // connected. StartPing follows the send, giving the ping times that Update and
        // OpenCilentCallBack compare.
        if(NetClient.Instance.NeedReconnect && isNotKickedByServer && NetClient.Instance.IsConnected) {
            //发送数据
            CmdRoleHeartBeatReq req = new CmdRoleHeartBeatReq();
            byte[] data = Message<HeartBeatMessage>.Instance.GetData<CmdRoleHeartBeatReq>(req);
            NetClient.Instance.SendData(data, true);
            NetClient.Instance.StartPing();
        }
    }

    private void ProcessEvents(NetMsg msg)
    {
        if (EventDispatcher.Instance.EventListeners.ContainsKey(msg.evtId))
        {
            var go = EventDispatcher.Instance.EventListeners[msg.evtId];

            // Listeners are called in list order for every message with that event id.
            for (int i = 0; i < go.Count; ++i)
            {
                go[i](msg);
            }
        }
        else
        {
            DebugUtil.LogError("协议未处理 ID : " + msg.evtId);
        }
        // Every dispatched message is also published as a MiracleLuaEvt, whether or not a listener
        // handled it.
        MiracleEventCenter.Instance.Publish(null, new MiracleLuaEvt(msg));
    }

    //断线重连开关
    private void UpdateSocketState(object o, MiracleSocketEvt evt)
    {
        //当前已打开对应面板 return
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIReconnection) ||
            MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIChooseServer) ||
            MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAccountState))
        {
            return;
        }
        // The flag is acted on in LateUpdate, which clears it once it has been handled.
        if(!openBack)
        {
            openBack = true;
        }
    }
}
