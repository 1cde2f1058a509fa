/*
 * Runs the start screen's path from server choice to role selection. SetDataInfo picks a server
 * and copies its address into NetClient. EnterGame starts a 5-second timeout and asks for a
 * connection. The connect event handler only records its result in fields, and Update acts on them
 * on a later frame. On success, Login sends the role login, LoginListener asks for the role list,
 * and RoleListListener opens the choose-character panel or, with no roles, the create panel.
 * OnEnable must run before any of this, since it registers the network and connect listeners that
 * OnDisable removes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Net;

public class MiracleUIStart : MonoBehaviour
{
  public GameObject m_EnterGameBtn = null;
  public GameObject m_ChangeServerBtn = null;
  private UISprite m_flag = null;
  public UILabel m_Server = null;
  public MiracleUIAccountManager accountManager = null;
  private bool init = false;
  private UILabel m_tips;

  private bool isShowServerOpenTime = false;
  private uint openTime = 0;
  private bool isShowErroBox = false;

  private bool isConnectBack = false;
  private bool isSuccess = false;

  /// <summary>
  /// The init flag lets Awake and SetDataInfo both call this while children are looked up only
  /// once.
  /// </summary>
  public void InitComponent()
  {
    if (init == true)
      return;
    init = true;

    Transform root = this.transform;
    this.m_tips = root.FindChild("Tips").GetComponent<UILabel>();
    m_EnterGameBtn = root.FindChild("UI_StartBtn").gameObject;
    m_flag = root.FindChild("UI_Server/Sprite").GetComponent<UISprite>();
    m_ChangeServerBtn = root.FindChild("UI_Server/LabelBtn_ChangeServer").gameObject;
    m_Server = root.FindChild("UI_Server/LabelServerNumeber").GetComponent<UILabel>();
    accountManager = root.parent.GetComponent<MiracleUIAccountManager>();
    accountManager.UpdateSweepBtn();
    m_Server.text = MiracleLanguageManager.Instance.GetText(6954, new object[] { });
  }

  public void Awake()
  {
    InitComponent();
  }

  /// <summary>
  /// Click handlers are bound here, after Awake has found the button objects.
  /// </summary>
  public void Start()
  {
    UIEventListener.Get(m_EnterGameBtn).onClick = EnterGame;
    UIEventListener.Get(m_ChangeServerBtn).onClick = ChangeServer;
  }

  public void OnEnable()
  {
    EventDispatcher.Instance.AddEventListener((int)ProtoIds.REQ_ROLE_LOGIN, LoginListener);
    EventDispatcher.Instance.AddEventListener((int)ProtoIds.REQ_ROLE_LIST, RoleListListener);
    EventDispatcher.Instance.AddEventListener((int)ProtoIds.NTF_LOGIN_QUEUE, LoginQueueNtf);

    // Unregistering first keeps ConnectServer from being registered twice when the object is
    // enabled again.
    MiracleEventCenter.Instance.Unregister<MiracleConnectServerEvent>(ConnectServer);
    MiracleEventCenter.Instance.Register<MiracleConnectServerEvent>(ConnectServer);
  }

  public void OnDisable()
  {
    // Stops any pending timeout coroutine so no error box appears after the screen is gone.
    HideErrorConnectBox();

    EventDispatcher.Instance.RemoveEventListener((int)ProtoIds.REQ_ROLE_LOGIN, LoginListener);
    EventDispatcher.Instance.RemoveEventListener((int)ProtoIds.REQ_ROLE_LIST, RoleListListener);
    EventDispatcher.Instance.RemoveEventListener((int)ProtoIds.NTF_LOGIN_QUEUE, LoginQueueNtf);
    MiracleEventCenter.Instance.Unregister<MiracleConnectServerEvent>(ConnectServer);
  }

  /// <summary>
  /// Returns the first entry across all groups whose svrid equals the hero's serverNO. Otherwise it
  /// returns the entry with the largest svrid seen, where ties keep the earliest and svrid 0 is
  /// never picked because the running maximum starts at 0. For example, with ids 3, 7, 5 and
  /// serverNO 9, it returns 7. Each candidate also overwrites the hero's isAppleTest. It returns
  /// null when no list has an entry with a nonzero id.
  /// </summary>
  public MiracleIpPortData GetServerInfo()
  {
    MiracleIpPortData svrInfo = null;
    uint index = 0;
    for (int i = 0; i < MiracleGlobal.Instance.serverList.Count; i++)
    {
      List<MiracleIpPortData> serverList = MiracleGlobal.Instance.serverList[i];
      for (int j = 0; j < serverList.Count; j++)
      {
        if (serverList[j].svrid == MiracleHero.Instance.serverNO)
        {
          MiracleHero.Instance.isAppleTest = serverList[j].isAppleTest;
          index = serverList[j].svrid;
          svrInfo = serverList[j];
          return svrInfo;
        }
        else if (index < serverList[j].svrid)
        {
          MiracleHero.Instance.isAppleTest = serverList[j].isAppleTest;
          index = serverList[j].svrid;
          svrInfo = serverList[j];
          continue;
        }
      }
    }

    return svrInfo;
  }

  public void SetDataInfo()
  {
    InitComponent();
    MiracleIpPortData si = GetServerInfo();
    if (si != null)
    {
      m_Server.text = si.name;
      MiracleHero.Instance.serverNO = si.svrid;
      MiracleHero.Instance.serverName = si.name;

      // The chosen server's ip, port and open time go into NetClient; openTime is also kept here
      // for ShowReconnectBox.
      NetClient.Instance.ip = si.ip;
      NetClient.Instance.port = si.port;
      NetClient.Instance.Opentime = si.OpenTime;
      this.openTime = si.OpenTime;

      // Flags outside 1 to 5 keep this default sprite.
      string spriteName = "UI_ServerSmooth_01"; ;
      switch ((int)si.svrFlag)
      {
        case 1: spriteName = "UI_ServerFull_01"; break;     //满员
        case 2: spriteName = "UI_ServerBusy_01"; break;     //繁忙
        case 3: spriteName = "UI_ServerSmooth_01"; break;   //流畅
        case 4: spriteName = "UI_ServerDown_01"; break;     //维护
        case 5: spriteName = "UI_ServerDown_01"; break;     //维护
      }
      m_flag.spriteName = spriteName;
    }
    else
    {
      DebugUtil.Log("cant find server !");
    }
  }

  public void LoginListener(NetMsg msg)
  {
    using (MemoryStream m = new MemoryStream(msg.data))
    {
      Proto.CmdRoleLoginRes result = ProtoBuf.Serializer.Deserialize<Proto.CmdRoleLoginRes>(m);
      // Server time is stored before recentNO and the role list request, so later checks against
      // CurServerTime use the fresh value.
      MiracleTime.Instance.LastSyncServerTime = result.serverTime;
    }
    MiracleHero.Instance.recentNO = MiracleHero.Instance.serverNO;
    PullRoleListFromServer();
  }

  public void Login()
  {
    // In SDK mode the SDK sends its own login and SendRoleLoginReq is not called here.
    if (SDKController.Instance.UseSDKModle)
    {
      SDKController.Instance.SendSDKInfoLogin();
      return;
    }
    SendRoleLoginReq();
  }

  public void SendRoleLoginReq()
  {
    Proto.CmdRoleLoginReq request = new Proto.CmdRoleLoginReq();
    //SDKController.Instance.accountType 是string类型， 当且仅当字符串转为数值成功时， 才为accountType赋新创建
    int temp = 1;
    // TryParse writes 0 on failure, so the initial 1 is lost, and the next line maps 0 back to 1.
    // For example, "abc" and "0" both send 1, while "3" sends 3.
    int.TryParse(SDKController.Instance.accountType, out temp);
    if (temp == 0) temp = 1;
    request.accountType = temp;
    request.varifyKey = ToolHelper.Instance.ConvertStringToByte(SDKController.Instance.Token);
    request.account = ToolHelper.Instance.ConvertStringToByte(MiracleHero.Instance.account);
    // int.Parse throws if either ConstData value is not a number, and the request is then not
    // sent.
    request.versionMinor = int.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)EnumID.ConstDataEnum.Main_Version).constdata);
    request.versionMajor = int.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)EnumID.ConstDataEnum.Build_Version).constdata);
    request.svrid = (int)MiracleHero.Instance.serverNO;
    request.imei = ToolHelper.Instance.ConvertStringToByte(SystemInfo.deviceUniqueIdentifier);
    byte[] data = Message<LoginMessage>.Instance.GetData<Proto.CmdRoleLoginReq>(request);
    NetClient.Instance.SendData(data, true);
  }

  void LoginQueueNtf(NetMsg msg)
  {
    using (MemoryStream m = new MemoryStream(msg.data))
    {
      Proto.CmdRoleLoginQueueNtf result = ProtoBuf.Serializer.Deserialize<Proto.CmdRoleLoginQueueNtf>(m);
      if (null != this.m_tips)
      {
        // Shows the queue number from the notification; nothing happens if the Tips label was not
        // found.
        this.m_tips.text = MiracleLanguageManager.Instance.GetText(787, new object[] { result.num });
      }
    }
  }

  // 1 拉取角色列表
  public void PullRoleListFromServer()
  {
    Proto.CmdRoleListReq request = new Proto.CmdRoleListReq();
    byte[] data = Message<RequestRoleListMessage>.Instance.GetData<Proto.CmdRoleListReq>(request);
    NetClient.Instance.SendData(data, true);
  }

  // 2 收到角色列表
  public void RoleListListener(NetMsg msg)
  {
    using (MemoryStream m = new MemoryStream(msg.data))
    {
      Proto.CmdRoleListRes result = ProtoBuf.Serializer.Deserialize<Proto.CmdRoleListRes>(m);

      // Hides the account panel and closes the queue window if it is open, before showing the next
      // panel.
      MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAccountState);

      MiracleQueueUp queue = MiracleUIManager.Instance.GetUIRoot<MiracleQueueUp>(MiracleEnumType.UIType.UIQueue);
      if (queue != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIQueue))
      {
        queue.Close();
      }

      // The old role map is cleared only when roles arrive. If a roleId appears twice in the
      // response, the later entry replaces the earlier one.
      if (result.roles.Count > 0)
      {
        MiracleHero.Instance.roles.Clear();
        for (int i = 0, cnt = result.roles.Count; i < cnt; i++)
        {
          MiracleHeroRole role = new MiracleHeroRole();
          if (MiracleHero.Instance.roles.ContainsKey(result.roles[i].roleId))
          {
            MiracleHero.Instance.roles[result.roles[i].roleId] = role.Data2MiracleRole(result.roles[i]);
          }
          else
          {
            MiracleHero.Instance.roles.Add(result.roles[i].roleId, role.Data2MiracleRole(result.roles[i]));
          }
        }


        MiracleUIManager.Instance.ShowPanel<MiracleUIEnter>(MiracleEnumType.UIType.UIChooseCharactor, Vector3.zero, (enter) =>
        {
          enter.Reset();
        });
      }
      else
      {
        // An empty list sends the player to character creation instead.
        MiracleUIManager.Instance.ShowPanel<MiracleUIRegister>(MiracleEnumType.UIType.UICreateNewCharactor, Vector3.zero, (register) =>
        {
          register.UpdateSecene();
        });
      }
      MiracleUIManager.Instance.CloseFlower();
    }
  }

  public void ChangeAccout(GameObject go)
  {
    if (null == this.accountManager)
    {
      this.accountManager = this.transform.parent.GetComponent<MiracleUIAccountManager>();
    }
    if (Application.platform == RuntimePlatform.Android)
    {
      // On a split-package Android build with too little space, the disk-full state is set and
      // then immediately followed by the Login state.
      if (MiracleGameManager.Instance.isSplitPackageEdition && !MiracleGameManager.Instance.isSpaceEnough)
      {
        accountManager.UpdateState(MiracleEnumType.AccountUIPanel.DiskFullTips);
      }
      accountManager.UpdateState(MiracleEnumType.AccountUIPanel.Login);
      MiracleUIAccountLogin login = accountManager.m_loginPanel.GetComponent<MiracleUIAccountLogin>();
      login.SetLoginInfo();
    }
    else
    {
      accountManager.UpdateState(MiracleEnumType.AccountUIPanel.Login);
      MiracleUIAccountLogin login = accountManager.m_loginPanel.GetComponent<MiracleUIAccountLogin>();
      login.SetLoginInfo();
    }
  }

  public void ChangeServer(GameObject go)
  {
    if (SDKController.Instance.UseSDKModle)
    {
      if (null == this.accountManager)
      {
        this.accountManager = this.transform.parent.GetComponent<MiracleUIAccountManager>();
      }
      if (null != this.accountManager)
      {
        // In SDK mode the account manager stays active but is moved off-screen by 5000 units
        // rather than hidden.
        this.accountManager.transform.localPosition = new Vector3(5000, 0, 0);
      }
      MiracleUIManager.Instance.ShowPanel<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, Vector3.zero, null);
    }
    else
    {
      MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAccountState);
      MiracleUIManager.Instance.ShowPanel<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, Vector3.zero, null);
    }
  }

  public void EnterGame(GameObject go)
  {
    // If the server list is null, or its group at index 2 is null or empty, a confirm box with
    // text 5899 is shown and no connection is started.
    if (MiracleGlobal.Instance.serverList == null || MiracleGlobal.Instance.serverList[2] == null
        || MiracleGlobal.Instance.serverList[2].Count <= 0)
    {
      MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, (box) =>
      {
        string text = MiracleLanguageManager.Instance.GetText(5899, new object[] { });
        box.ShowBox(text, Confirm, null);
      });
      return;
    }

    // An empty server label ends EnterGame without connecting.
    if (string.IsNullOrEmpty(m_Server.text))
      return;

    if (null != MiracleGameManager.Instance)
    {
      MiracleGameManager.Instance.ClearOnLineData();
    }

    MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISysAnnouncement);

    // The waiting indicator and the 5-second timeout are started before the connect request, so a
    // connection that never answers still ends in ShowReconnectBox.
    MiracleUIManager.Instance.OpenFlower();
    StartConnect();
    NetClient.Instance.RefreshTime();

    MiracleGlobal.Instance.ConnectServer(null);

    SDKController.Instance.Unity2Java_SDKBreakPoint((int)EnumID.BreakPoint.EnterGame);

    // The guide video plays only when the "videoplay" key is absent; writing the key first stops
    // later entries from replaying it.
    if (!PlayerPrefs.HasKey("videoplay"))
    {
      PlayerPrefs.SetString("videoplay", "videoplay");
      MiracleGameManager.Instance.PlayGuideVideo();
    }
  }

  public void Update()
  {
    // The server-closed branch comes first and returns, so a pending connect result waits for a
    // later frame.
    if (isShowServerOpenTime)
    {
      isShowServerOpenTime = false;
      HideErrorConnectBox();
      MiracleUIManager.Instance.ShowPanel<MiracleResourceUpdate>(MiracleEnumType.UIType.UpdateTips, Vector3.zero, (updata) =>
      {
        updata.ServerClose(ToolHelper.Instance.ConverToUtctime(openTime));
      });
      NetClient.Instance.EndConnect();
      MiracleUIManager.Instance.CloseFlower();
      return;
    }

    if (isConnectBack)
    {
      isConnectBack = false;
      // On success the timeout is cancelled before Login, so the timeout box cannot pop up during
      // login.
      if (isSuccess)
      {
        HideErrorConnectBox();
        Login();
        isSuccess = false;
      }
      else
      {
        ShowReconnectBox(this.openTime);
      }
    }
  }

  /// <summary>
  /// Started only by name in StartConnect; after 5 seconds it checks the open time NetClient holds.
  /// </summary>
  public IEnumerator ShowConnectBox()
  {
    yield return new WaitForSeconds(5.0f);
    ShowReconnectBox(NetClient.Instance.Opentime);
  }

  public void ShowReconnectBox(uint opentime)
  {
    // When the server's open time is still ahead, no box is shown here. It sets
    // isShowServerOpenTime so the next Update shows the open-time panel, and it ends the
    // connection.
    if (!IsServerOpen(opentime))
    {
      this.isShowServerOpenTime = true;
      this.isShowErroBox = false;
      MiracleUIManager.Instance.CloseFlower();
      NetClient.Instance.EndConnect();
      return;
    }

    // isShowErroBox is set by StartConnect and cleared here, so one connect attempt shows at most
    // one box, whether the timeout or a failed event arrives first.
    if (!isShowErroBox)
    {
      return;
    }
    this.isShowErroBox = false;
    MiracleUIManager.Instance.CloseFlower();
    NetClient.Instance.EndConnect();
    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, (box) =>
    {
      string text = "";
      // Flag 4 is one of the values SetDataInfo maps to the down sprite; it uses text 5899 instead
      // of the timeout text.
      if (NetClient.Instance.svrFlag == 4)
      {
        text = MiracleLanguageManager.Instance.GetText(5899, new object[] { });
      }
      else
      {
        text = MiracleLanguageManager.Instance.GetText((int)CoreConstEnum.SERVER_TIMEOUT, new object[] { });
      }
      
      box.ShowBox(text, Confirm, null);
    });
  }

  /// <summary>
  /// Given as the confirm action of both boxes, and it does nothing itself.
  /// </summary>
  void Confirm()
  {
  }

  /// <summary>
  /// Stopping by name before starting restarts the 5-second wait. For example, calls at 0 s and 2 s
  /// lead to one check at 7 s.
  /// </summary>
  public void StartConnect()
  {
    base.StopCoroutine("ShowConnectBox");
    base.StartCoroutine("ShowConnectBox");
    this.isShowErroBox = true;
  }

  public void HideErrorConnectBox()
  {
    base.StopCoroutine("ShowConnectBox");
    this.isShowErroBox = false;
  }

  /// <summary>
  /// Only records the result. Update reads isConnectBack and isSuccess, and a failure reuses
  /// openTime from the event.
  /// </summary>
  public void ConnectServer(object o, MiracleConnectServerEvent evt)
  {
    this.isConnectBack = true;
    this.isSuccess = evt.success;
    this.openTime = evt.opentime;
  }

  /// <summary>
  /// An open time of 0 always counts as open, because CurServerTime is compared with &gt;=.
  /// </summary>
  public bool IsServerOpen(uint opentime)
  {
    return MiracleTime.Instance.CurServerTime >= opentime;
  }
}
