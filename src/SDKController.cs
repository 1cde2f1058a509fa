/*
 * Bridges the game and a native Android SDK layer. Outgoing calls go through CallAndoridFunc,
 * which invokes a method by name on the current Unity activity. Incoming SDK messages arrive as
 * pipe-separated strings or numeric codes, and they update login, phone-bind and share state.
 * Payments take two steps: a transaction id is requested from the game server, and the queued
 * product is sent to the SDK when the reply arrives. The class also handles the Android back key,
 * logout teardown, scene-load notifications, immersive mode and a lazily built table of recharge
 * products.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using Proto;
using Net;
using Newtonsoft.Json;
using System.Runtime.InteropServices;

public partial class SDKController : MonoBehaviour {

    /// <summary>
    /// Written into channelid by every SDK2Unity_GameInfo call and sent as the login accountType in
    /// SendSDKInfoLogin.
    /// </summary>
    public const int CHANNELID     = 1;
    public const int GAMEID_TEST     = 620047;   //解析平台的gameID  测试服
    public const int GAMEID_NORMAL   = 630047;   //解析平台的gameID  正式服

    /// <summary>
    /// Overwritten by every Awake, so it points at the most recently awakened component.
    /// </summary>
    public  static SDKController Instance = null ;

    /// <summary>
    /// When false, every CallAndoridFunc overload returns without touching Java, which turns all
    /// outgoing SDK calls into no-ops.
    /// </summary>
    public bool                   UseSDKModle = true ;
    public string               accountType = "1";
    public string                bundleVersion = "1.0.3";
    private string FirstScene = "First";
	private string LoadScene = "MiracleLoading" ;
	private string Lobby = "lobby" ;
    public bool                   IsShowSDKLoginBtn = false ;
    public bool                   IsGuideStoryOpen = false ;
    private bool                  IsCreateGuideStoryObj = false ;
    public bool                   IsYYBChannel = false;
    public bool                   IsShowPhoneBind = false;
    public bool                   IsPhoneBind  = false;
    public bool                   IsGetPhoneBindReward = false;

    /// <summary>
    /// Set once an SDK2Unity_CpsidGameidChannelid reply has been processed.
    /// </summary>
    private bool haveGet = false;
    private bool init = false;

    private SDKController(){}

    /// <summary>
    /// Static so that only the first instance is marked DontDestroyOnLoad, even if the scene
    /// holding it is loaded again.
    /// </summary>
    static bool isLoad = false;

    /// <summary>
    /// Gate for Unity2SDK_RoleInfo; DontSendMsgToSDK clears it and a delayed Invoke sets it again.
    /// </summary>
    private bool canSend = true ;

    /// <summary>
    /// Compares against the channel id stored by SDK2Unity_GameInfo; UpdateWelfareMobile skips its
    /// refresh unless this is true.
    /// </summary>
    public bool IsRalroRoClient {
        get {
            return channelid == 2001;
        }
    }

    public void ShowUserCenter() {
        Debug.Log("roleID " + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + " serverNO " + Singleton<MiracleHero>.Instance.serverNO.ToString());
    }

    public void Unity2Java_GetPhoneBindInfo() {
    }

    /// <summary>
    /// Expects two '|'-separated flags, each "1" for true; for example "1|0" gives IsPhoneBind true
    /// and IsGetPhoneBindReward false. A message without a '|' throws IndexOutOfRangeException on
    /// the second field.
    /// </summary>
    public void Java2Unity_PhoneBind(string msg) {
        string[] splitMsg = msg.Split('|');
        IsPhoneBind = splitMsg[0].Equals("1");
        IsGetPhoneBindReward = splitMsg[1].Equals("1");

        Debug.Log("Java2Unity_PhoneBind ===> " + msg + " IsPhoneBind " + IsPhoneBind + " IsGetPhoneBindReward " + IsGetPhoneBindReward);
        UpdateWelfareMobile();
    }

    /// <summary>
    /// Single-flag variant that updates only IsPhoneBind and leaves the reward flag as it was.
    /// </summary>
    public void Java2Unity_PhoneBind1(string msg) {
        IsPhoneBind = msg.Equals("1");

        Debug.Log("Java2Unity_PhoneBind ===> " + msg + " IsPhoneBind " + IsPhoneBind);
        UpdateWelfareMobile();
    }

    /// <summary>
    /// Refreshes only when IsRalroRoClient is true and the welfare panel currently exists.
    /// </summary>
    public void UpdateWelfareMobile() {
        if(IsRalroRoClient) {
            MiracleWelfareMain welfare = MiracleUIManager.Instance.GetUIRoot<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare);
            if(welfare != null) {
                welfare.UpdateMobileBind();
            }
        }
    }

    /// <summary>
    /// Single-flag variant that updates only IsGetPhoneBindReward.
    /// </summary>
    public void Java2Unity_PhoneBind2(string msg) {
        IsGetPhoneBindReward = msg.Equals("1");

        Debug.Log("Java2Unity_PhoneBind ===> " + msg + " IsGetPhoneBindReward " + IsGetPhoneBindReward);
        UpdateWelfareMobile();
    }

    public void Unity2Java_ReceiveReward() {
        Debug.Log("Unity2Java_ReceiveReward ===>");
    }

    /// <summary>
    /// Resolves the current activity through UnityPlayer.currentActivity on each call and invokes
    /// the named Java method with no arguments.
    /// </summary>
    public void CallAndoridFunc(string methodName) {
        if (UseSDKModle) {

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") ;

            jo.Call(methodName);
        }

    }

    /// <summary>
    /// A call with exactly one string argument, such as CallAndoridFunc("PlatformLogin", ""), binds
    /// to this overload rather than the params one.
    /// </summary>
    public void CallAndoridFunc(string methodName, string objs) {
        if (UseSDKModle) {

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") ;

            jo.Call(methodName, objs);
        }

    }

    /// <summary>
    /// The params array is forwarded as the Java argument list, so the count and order of the
    /// values must match the Java method's signature.
    /// </summary>
    public void CallAndoridFunc(string methodName, params object[] objs) {
        if (UseSDKModle) {

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") ;

            jo.Call(methodName, objs);
        }
    }

    /// <summary>
    /// Runs on every instance: it applies immersive mode, registers the transaction-id reply
    /// handler and reads two PlayerPrefs switches. GetInt returns 0 for a missing key, and
    /// Convert.ToBoolean treats 0 as false. So ClientServer 0 or unset leaves the guide story open,
    /// and it stays open only if StorySeverSwitch is nonzero.
    /// </summary>
    void Awake() {
        if (!isLoad) {
            DontDestroyOnLoad (gameObject);
            isLoad = true;
        }
        HideNavigationBar();
        Instance = this;
        // This listener is what completes a payment; without it, ids queued by
        // Unity2SDK_PlatfromPay are never dequeued.
        EventDispatcher.Instance.AddEventListener((int)CmdCharge.CmdCharge_VNTransIdRes, VNTransIdRes);
        int clientS = PlayerPrefs.GetInt("ClientServer");
        IsGuideStoryOpen = !Convert.ToBoolean(clientS);
        if(IsGuideStoryOpen) {
            int storySwitch = PlayerPrefs.GetInt("StorySeverSwitch");
            bool storyOpen = Convert.ToBoolean(storySwitch);
            
            if(storyOpen) {
                // The flag is an instance field, so it only prevents duplicates within one
                // component's Awake.
                if(!IsCreateGuideStoryObj) {
                    GameObject obj = new GameObject("ClientServer");
                    obj.AddComponent<ClientServer.MiracleClientServer>();
                    IsCreateGuideStoryObj = true;
                }
            } else {
                IsGuideStoryOpen = false;
            }
            
        }
    }

    //true 天人 false oblerex sdk
    private bool IsTRSDK() {
        return false;
    }
            
    /// <summary>
    /// Handles the Android back key in priority order. It first closes the prompt box, server
    /// choice, character choice, character creation, item info, or the interaction and preview
    /// panels. Otherwise it closes the last active registered panel. When nothing qualifies, it
    /// opens the exit confirmation.
    /// </summary>
    void Update() {

        if(Application.platform ==  RuntimePlatform.Android) {
            if(Input.GetKeyDown(KeyCode.Escape)) {    
                    if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox)) {
                        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox) ;
                        return;
                    } else if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIChooseServer)) {
                        MiracleChooseServer chooseServer = MiracleUIManager.Instance.GetUIRoot<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer) ;
                        if (null != chooseServer) {
                            chooseServer.Close(null);
                        }
                        return;
                    } else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIChooseCharactor)) {
                        MiracleUIEnter chooseCharactor = MiracleUIManager.Instance.GetUIRoot<MiracleUIEnter>(MiracleEnumType.UIType.UIChooseCharactor) ;
                        if (null != chooseCharactor) {
                            chooseCharactor.BackServerLobby(null);
                        }
                        return;
                    } else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICreateNewCharactor)) {
                        MiracleUIRegister createCharactor = MiracleUIManager.Instance.GetUIRoot<MiracleUIRegister>(MiracleEnumType.UIType.UICreateNewCharactor);
                        if(null != createCharactor) {
                            createCharactor.Back(null);
                        }
                        return;
                    } else if(MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIItemInfo) {
                        MiracleUIItemBoxInfo itemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo) ;
                        if (null != itemBoxInfo) {
                            itemBoxInfo.Close(null);
                        }
                        return;
                    } else if(MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UINeuInteraction || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIPreview) {
                        MiracleUIManager.Instance.ClosePanel(MiracleUIManager.Instance.lastUIType);
                        return;
                    }

                    // Copies the keys into a list so panels can be closed while walking it; the
                    // walk runs from the end of the list toward the start.
                    List<MiracleEnumType.UIType> uiLst = MiracleUIManager.Instance.m_UIDic.Keys.ToList<MiracleEnumType.UIType>();

                    if (uiLst.Count > 0)
                    {
                        for (int i = uiLst.Count - 1; i >= 0; i--)
                        {
                            MiracleEnumType.UIType uiType = uiLst[i];
                            // GameUI is never closed here. While the account-state panel is
                            // active, no panel matches, so the loop falls through to the exit
                            // prompt.
                            if (uiType != MiracleEnumType.UIType.GameUI && MiracleUIManager.Instance.UIIsActive(uiType) && !MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAccountState))
                            {
                                // A panel whose surface config has backSupport 1 swallows the back
                                // key: nothing is closed and no exit prompt appears.
                                if(InfoMgr<SurfaceInfo>.Instance.GetInfo((int)uiType).backSupport == 1) {
                                    return;
                                }
                                // The three alliance sub-panels are closed through the alliance
                                // info controller's close handler so they close together. If that
                                // controller is not present, the sub-panel itself is closed below.
                                if( uiType == MiracleEnumType.UIType.UINewAlliance_Build ||
                                    uiType == MiracleEnumType.UIType.UINewAlliance_Member || 
                                    uiType == MiracleEnumType.UIType.UINewAlliance_Event ) {
                                        MiracleUIAllienceInfoControl control = MiracleUIManager.Instance.GetUIRoot<MiracleUIAllienceInfoControl>(MiracleEnumType.UIType.UINewAlliance_Info);
                                        if(control != null) {
                                            control.OnClickClose(null);
                                            return;
                                        }
                                }
                                MiracleUIManager.Instance.ClosePanel(uiType);
                                return;
                            }
                        }

                        Unity2SDK_ExitGame();
                    }
                    else
                    {
                        Unity2SDK_ExitGame();
                    }
            }
        }

    }

    //0角色信息变更1登陆2创角
    public void Unity2SDK_RoleInfo(string type, string curAllenceName = null) {

        // Drops the call while the gate is down, for up to three seconds after DontSendMsgToSDK.
        if(!canSend) {
            DebugUtil.Log("cant not send msg to sdk");
            return ;
        }

        DebugUtil.Log("Unity2SDK_RoleInfo 0角色信息变更1登陆2创角 ===>>> " + type) ;

        // Reads the online hero directly, so a role must be logged in; a null OnLineHeroRole
        // throws here.
        string roleid =  Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString();
        string rolename = Singleton<MiracleHero>.Instance.OnLineHeroRole.name  ;
        string rolelevel = Singleton<MiracleHero>.Instance.OnLineHeroRole.level.ToString() ;
        string rolevip = Singleton<MiracleHero>.Instance.OnLineHeroRole.vip.ToString() ;
        string serverid = Singleton<MiracleHero>.Instance.serverNO.ToString() ;
        string servername = Singleton<MiracleHero>.Instance.serverName  ;
        string factionname;

        // A caller-supplied alliance name takes precedence; otherwise the current alliance name is
        // decoded from bytes, or a fixed placeholder is used when the hero has none.
        if(string.IsNullOrEmpty(curAllenceName)) {
            factionname = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience ?Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name) : "未加入" ;
        } else {
            factionname = curAllenceName;
        }

        string rolectime = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleCreatTime.ToString() ;
        string rolelvltime = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleLevlTime.ToString() ;

        // Ten string arguments are sent in this exact order, and the Java side receives them
        // positionally.
        CallAndoridFunc("Unity2Java_PlatformRoleInfo", type, roleid,rolename,rolelevel,rolevip,serverid,factionname,servername,rolectime,rolelvltime);
    }

    void ChangeCanSend() {
        canSend = true;
    }

    /// <summary>
    /// Invoke finds ChangeCanSend by its string name, so renaming that method silently stops the
    /// gate from reopening.
    /// </summary>
    public void DontSendMsgToSDK() {
        canSend = false;
        Invoke("ChangeCanSend", 3.0f); 
    }
 
    /// <summary>
    /// FIFO of product ids awaiting a server transaction id; each VNTransIdRes consumes the oldest
    /// entry.
    /// </summary>
    Queue<int> productQueue = new Queue<int>() ;

    /// <summary>
    /// Unknown product ids are ignored. For a known id, the id is queued before the request is sent
    /// so the reply handler can match it.
    /// </summary>
    public void Unity2SDK_PlatfromPay(int productId) {
        RechargeInfo info = Instance.GetInfo(productId);
            if(info != null) {
                productQueue.Enqueue(productId);
                CmdChargeVNTransIdReq req = new CmdChargeVNTransIdReq();
                req.productId = Singleton<ToolHelper>.Instance.ConvertStringToByte(info.sdkchargeID);

                byte[] data = Message<ChargeVNMessage>.Instance.GetData(req);
                NetClient.Instance.SendData(data);
            }
    }

    /// <summary>
    /// Pairs each server reply with the oldest queued product, assuming replies come back in
    /// request order. A reply with an empty queue is dropped after being decoded.
    /// </summary>
    void VNTransIdRes(NetMsg msg) {
        using(MemoryStream ms = new MemoryStream(msg.data)) {
            CmdChargeVNTransIdRes res = ProtoBuf.Serializer.Deserialize<CmdChargeVNTransIdRes> (ms);

            string vnOrderId = Singleton<ToolHelper>.Instance.ConvertByteToString(res.transId);

            if(productQueue.Count <= 0) {
                return;
            }
            int productID = productQueue.Dequeue();

            // Cannot be null here, because only ids that GetInfo resolved were queued.
            RechargeInfo info = Instance.GetInfo(productID);
            int goodsNum = info.diamond;
            
            string diamond = goodsNum.ToString();
            string cost = info.cost.ToString();

            // Defaults to the diamond count plus "Gem"; for example product 3 (400 diamonds) gives
            // "400Gem". Ids 11, 12, 20, 30, 40, 41 and 42 replace it with fixed names.
            string productName = diamond + "Gem";
            switch (info.id) {
                case 11:
                    productName = "Thẻ Tháng";
                break;

                case 12:
                    productName = "Thẻ VIP";
                break;

                case 20:
                    productName = "Quỹ Trưởng Thành";
                break;

                case 30:
                    productName = "Đặc Quyền";
                break;

                case 40:
                    productName = "Gói Quà Lorencia";
                    break;
                case 41:
                    productName = "Gói Quà Lost Tower";
                    break;

                case 42:
                    productName = "Gói Quà Icarus";
                    break;
            }

            // For product 1 (80 diamonds) this gives "Nhận80Gem".
            string productDesc = "Nhận" + goodsNum + "Gem"; ;
            // Type-1 products with no recharge record, or a count of 0 or less, get the extended
            // text. Product 1 would then read "Nhận80Gem80Gem Khóa".
            if(info.type == 1) {
                if(!Singleton<MiracleShopData>.Instance.ReChargeItemsDic.ContainsKey((uint)productID) || Singleton<MiracleShopData>.Instance.ReChargeItemsDic[(uint)productID] <= 0) {
                    productDesc =  "Nhận" + goodsNum + "Gem" +  diamond + "Gem Khóa" ;
                }
            } 

            string rolecoin = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket.ToString();
            string extInfo = "";

            DebugUtil.Log("Unity2SDK_PlatfromPay===>>> " + info.sdkchargeID + " buynum " + diamond.ToString() + " price " + cost.ToString() + " productName "+ productName +" productDesc " + productDesc ) ;

            // Ten arguments go to the Java payment method in fixed order; the transaction id from
            // the server is the ninth.
            CallAndoridFunc("Unity2Java_PlatformPay",info.sdkchargeID, productName, productDesc, cost, diamond, rolecoin, Singleton<MiracleHero>.Instance.onLineRoleID.ToString(),Singleton<MiracleHero>.Instance.serverNO.ToString(),vnOrderId, extInfo);
        }
    }

    /// <summary>
    /// Sends only the product id; the server reply carries the amount, signature and order id used
    /// by ChargeTRRes.
    /// </summary>
    void ChargeTRReq(int productId) {
        Debug.Log("------------TRReq-ProductId--" + productId);

        CmdChargeTRChargeReq req = new CmdChargeTRChargeReq();

        req.productId = (uint)productId;

        byte[] data = Message<ChargeTRMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data);

    }

    /// <summary>
    /// Builds the SDK payment call entirely from the server reply plus the local uid and hero.
    /// roleId and serverId are sent as empty strings, alongside roleid and srvid, which are filled
    /// from the hero.
    /// </summary>
    void ChargeTRRes(NetMsg msg) {
        using(MemoryStream ms = new MemoryStream(msg.data)) {
            CmdChargeTRChargeRes res = ProtoBuf.Serializer.Deserialize<CmdChargeTRChargeRes> (ms);

            string amount = Singleton<ToolHelper>.Instance.ConvertByteToString(res.amount);
            string ext = Singleton<ToolHelper>.Instance.ConvertByteToString(res.ext_data);


            string uid = this.uid;
            string roleId = "";
            string serverId = "";

            string productId = res.productId.ToString();
            string productName =  Singleton<ToolHelper>.Instance.ConvertByteToString(res.productName);
            // The uid is parsed as an integer; an empty uid gives 0, and a non-numeric uid throws
            // FormatException.
            int channelId =  string.IsNullOrEmpty(this.uid) ? 0 :Convert.ToInt32(this.uid);
            string roleid = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString();
            string srvid = Singleton<MiracleHero>.Instance.serverNO.ToString();
            string srvname = Singleton<MiracleHero>.Instance.serverName;
            string sign = Singleton<ToolHelper>.Instance.ConvertByteToString(res.sign);
            string orderId = res.gameOrderId.ToString();

            Debug.Log("TRSDK--ChargeResproductId--" + productId + "--sign--" + sign + "---orderId--" + orderId);

            // Twelve positional arguments; channelId is boxed as an int, while the rest are
            // strings.
            CallAndoridFunc("PlatformPay", amount, ext, uid, roleId, productId, productName, channelId, roleid, srvid, srvname, sign, orderId);
        }
    }

    public int Gameid
    {
        get {
            return gameid;
        }
        private set {
            gameid=value;
        }
    }
    /// <summary>
    /// Set only inside SDK2Unity_GameInfo from the server config id, then sent in SendSDKInfoLogin.
    /// </summary>
    private int gameid ;

    /// <summary>
    /// Starts empty; the first SDK2Unity_GameInfo call tests this to tell an initial login from a
    /// later account switch.
    /// </summary>
    string uid = string.Empty;
    string token;
    int channelid;
    uint zoneId ;
    public uint ChannelID { get { return  (uint)channelid; } }
    public string Uid { get { return uid; } }
    public string Token { get { return token; } }
    public uint ZoneID {
        get {
            return zoneId;
        }
        set {
            zoneId = value;
        }
    }

    /// <summary>
    /// Expects "uid|token"; for example "u1|t1" sets uid "u1" and token "t1". A message without '|'
    /// throws when reading the token.
    /// </summary>
    public void SDK2Unity_GameInfo(string info) {
        Debug.Log ("SDK2Unity_GameInfo======================" + info.Split('|')[0]);

        string[] splitMsg = info.Split ('|');
        // First login: an unrecognised config id falls back to GAMEID_NORMAL, then the notice is
        // fetched and the login button state is updated.
        if(string.IsNullOrEmpty(uid)) {

            uid = splitMsg [0];
	        token = splitMsg [1];
            channelid = CHANNELID;
            int gId = Singleton<ToolHelper>.Instance.LoadServerConfigURL();
            if(gId == GAMEID_TEST) {
                gameid = GAMEID_TEST;
            } else if(gId == GAMEID_NORMAL) {
                gameid = GAMEID_NORMAL;
            } else {
                gameid = GAMEID_NORMAL;
            }
            Debug.Log("SDK2Unity_GameInfo======================>>>>>>>>>>>>>>>>> " + uid + " = " + gameid.ToString() + " = " + channelid.ToString());

            CallNotice();
            HidenLoginInBtn(false);
        } else {
            uid = splitMsg[0];
	        token = splitMsg [1];
            channelid = CHANNELID;

            int gId = Singleton<ToolHelper>.Instance.LoadServerConfigURL();
            if(gId == GAMEID_TEST) {
                gameid = GAMEID_TEST;
            } else if(gId == GAMEID_NORMAL) {
                gameid = GAMEID_NORMAL;
            } else {
                gameid = GAMEID_TEST;
            }

            NetClient.Instance.NeedReconnect = false;
            MiracleGlobal.Instance.YAction();
        }
        IsYYBChannel = channelid.Equals(2112);

    }

    /// <summary>
    /// Shows the protocol panel only until the ConfirmPro key exists in PlayerPrefs; the key's
    /// value is not read.
    /// </summary>
    void OpenProtocol() {
        
        if(!PlayerPrefs.HasKey("ConfirmPro")) {
            MiracleUIAccountManager accountMana = MiracleUIManager.Instance.GetUIRoot<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState);
            if(null != accountMana) {
                accountMana.m_ProtocolPanel.ShowProtocol();
            }
        }
    }

    /// <summary>
    /// The argument is passed straight to SetLoginBtnActive, so true makes the login button active.
    /// Login success passes false; failure, cancel and timeout pass true. The value is also stored
    /// in IsShowSDKLoginBtn.
    /// </summary>
    void HidenLoginInBtn(bool hide) {

        if (null != MiracleChooseServer.Instance) {
            MiracleChooseServer.Instance.PermitShowAccountPanel();
        }
        MiracleUIAccountManager accountMana = MiracleUIManager.Instance.GetUIRoot<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState);
        if( null != accountMana && accountMana.m_loginPanel.activeInHierarchy) {
            MiracleUIAccountLogin loginUI = accountMana.m_loginPanel.GetComponent<MiracleUIAccountLogin>();
            if(null != loginUI) {
                loginUI.SetLoginBtnActive(hide);
            }
        }
        IsShowSDKLoginBtn = hide;
        
	}

    /// <summary>
    /// Must follow SDK2Unity_GameInfo, since it sends the stored uid, token, channel and game id.
    /// The version numbers come from const entries 158 and 159, and int.Parse throws if either is
    /// not numeric.
    /// </summary>
    public void SendSDKInfoLogin()  {
        CmdRoleLoginReq loginReq = new CmdRoleLoginReq();

        
        loginReq.accountType = channelid ;
        loginReq.varifyKey = Singleton<ToolHelper>.Instance.ConvertStringToByte(token);
        loginReq.account = Singleton<ToolHelper>.Instance.ConvertStringToByte(uid); 
        loginReq.versionMinor = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(158).constdata) ;
        loginReq.versionMajor = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(159).constdata);
        loginReq.gameId = gameid ;
        loginReq.device = Singleton<ToolHelper>.Instance.ConvertStringToByte(this.GetDeviceName1());
        loginReq.OS = Singleton<ToolHelper>.Instance.ConvertStringToByte(this.GetOS1());
        loginReq.MAC = Singleton<ToolHelper>.Instance.ConvertStringToByte( this.GetWlanMac());
        loginReq.svrid = (int)Singleton<MiracleHero>.Instance.serverNO ;
        loginReq.imei = Singleton<ToolHelper>.Instance.ConvertStringToByte(SystemInfo.deviceUniqueIdentifier);
        
        byte[] data = Message<LoginMessage>.Instance.GetData(loginReq);
        // The second argument distinguishes this login send from the plain SendData calls
        // elsewhere in the class.
        NetClient.Instance.SendData(data, true);

        Debug.Log("CmdRoleLoginReq accountType====" + loginReq.accountType.ToString() + " varifyKey " + loginReq.varifyKey.ToString() + " account " + loginReq.account.ToString() + " gameId " + loginReq.gameId.ToString() + " device " + loginReq.device.ToString() + " os " + loginReq.OS.ToString() + " mac " + loginReq.MAC.ToString() ) ;
    }

    public string GetDeviceName1() {
        return SystemInfo.deviceModel ;
    }

    public string GetOS1() {
        // Keeps only the text before the first '/'; a string with no '/' is returned whole.
        return SystemInfo.operatingSystem.Split('/')[0]  ;
    }

    public string GetWlanMac() {
        
        // Lower-cases the device identifier, strips colons and keeps the first 12 characters; an
        // identifier shorter than 12 after stripping makes Substring throw.
        return SystemInfo.deviceUniqueIdentifier.ToLower().Replace(":", "").Substring(0, 12) ;
    }

    public void Unity2SDK_ExitGame() {
        OpenQuickMenu();
    }

    public void Unity2SDK_ChangeAccount() {
            CallAndoridFunc("PlatformLogout") ;
    }

    public void SDK2Unity_ExitGame() {
       OpenQuickMenu();
    }

    public void Unity2SDK_CpsidGameidChannelid() {
        CallAndoridFunc("Java2Unity_GetCpsIdGameIdChannelId") ;
    }

    /// <summary>
    /// Expects at least three '|'-separated fields; fewer throws IndexOutOfRangeException. The
    /// values are only logged.
    /// </summary>
    public void SDK2Unity_CpsidGameidChannelid(string msg) {

        haveGet = true;
        string[] splitMsg = msg.Split('|');

        if (string.IsNullOrEmpty(splitMsg[0])) {
            Debug.LogError("联运渠道及官方渠道得到空字符串");
        } else {
            Debug.Log("CPSID====================>>>>>>>>>> " + splitMsg[0]);
        }

        Debug.Log("GameID====================>>>>>>>>>> " + splitMsg[1]);
        Debug.Log("ChannelID====================>>>>>>>>>> " + splitMsg[2]);
    }

    /// <summary>
    /// Hides the update panel before asking the SDK for its login view.
    /// </summary>
    public void OpenLoginView() {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIUpdate);
        CallAndoridFunc("PlatformLogin", "");
    }

    /// <summary>
    /// Tears down all session state after an SDK logout, then returns to the lobby and reopens the
    /// SDK login view. If the hero is inside a story instance, the instance UI is exited first.
    /// </summary>
    public void LogoutSucessCallSDKLoginView() {
        if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory) {
            
            MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
            if(gameUI != null) {
                gameUI.m_UIFunction.ShowInstanceItem();
                gameUI.m_UIFunction.m_exitInstance.QuitHeroInfo();
                gameUI.m_UIFunction.m_exitInstance.DisableQuitTips();
            }
        }

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.GameUI);

        Singleton<MiracleHero>.Instance.Clear();

        MiracleGlobal.Instance.Clear(true);


        Singleton<MiracleTeamMessage>.Instance.ClearTeamInfo();

        MiracleGameManager.Instance.Clear();
        Singleton<MiracleChatManager>.Instance.ClearMsg();
        MiracleUISpawnPool.Instance.ClearPrefeb();

        Singleton<MiracleChatManager>.Instance.m_chatType = MiracleEnumType.ChatState.Chat_World;
        Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
        // The exit request goes out before the connection closes.
        CmdRoleExitGameReq req = new CmdRoleExitGameReq();
        byte[] data = Message<LogOutMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data);
        // Pending dispatched events are discarded before the socket closes, so no queued message
        // is handled against the cleared session.
        EventDispatcher.Instance.queue.Clear();
        NetClient.Instance.Close(false);
        MiracleNewGuidelManerger.Instance.mNewGuideInfoLists.Clear() ;
        MiracleNewGuidelManerger.Instance.StopAllCoroutines() ;
        MiracleNewGuidelManerger.Instance.Stop();

        if(MiracleUIAmouncement.Instance != null ) { 
            MiracleUIAmouncement.Instance.DestroyTipsChild();
            MiracleUIAmouncement.Instance.ClearData();
        }

        Camera cam= Camera.main;
        if(cam != null) {
            Transform tsf = cam.transform.Find("camFx");
            if(tsf != null) {
                Destroy(tsf.gameObject);
            }
        }

        // Account panel display is forbidden here and permitted again by HidenLoginInBtn once a
        // new login arrives.
        if (null != MiracleChooseServer.Instance) {
            MiracleChooseServer.Instance.ForbidShowAccountPanel();
        }
        // The account UI is reset only after the lobby scene is loaded. It is parked off-screen at
        // x 5000 while the SDK login view is open.
        MiracleGameManager.Instance.ChangeScenes(MiracleGlobal.Instance.Lobby_All, () =>
        {
            MiracleUIManager.Instance.Reset<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState ,(MiracleUIAccountManager accountMana) =>
               {
                   accountMana.transform.localPosition = new Vector3(5000, 0, 0);
                   OpenLoginView();
               });
        });
    }

    /// <summary>
    /// The message must be a decimal SDK_CallBackCode value; a non-numeric string makes int.Parse
    /// throw, and codes without a case are ignored.
    /// </summary>
    public void GetSDkMsg(string msg) {
        
        Debug.Log("sdk 消息回调 ===============>>>>>>>>>>>>>>>>>>>>> " + msg) ;
        
        switch(int.Parse(msg)) {

            // Initialisation failure leaves only one path: a prompt whose confirm button quits the
            // application.
            case (int)SDK_CallBackCode.InitFail :
                
                
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirmBox) => {
                    
                    string jinggao = Singleton<MiracleLanguageManager>.Instance.GetText(5856);

                    confirmBox.ShowBox(jinggao,() => {
                        Application.Quit();
                    }, null, false);
                });
     
                break;

            //app退出
            case (int)SDK_CallBackCode.LogoutSucess :

                LogoutSucessCallSDKLoginView();

                break;

            //SDK登陆成功
            case (int)SDK_CallBackCode.LoginSucess :

                HidenLoginInBtn(false);
                
                break;

            //SDK登陆失败
            case (int)SDK_CallBackCode.LoginFail :

                HidenLoginInBtn(true);
                break;

            //SDK登陆取消
            case (int)SDK_CallBackCode.LoginCancle :

                HidenLoginInBtn(true);
                break;

            //SDK登陆超时
            case (int)SDK_CallBackCode.LoginTimeOut :

                HidenLoginInBtn(true);
                break;

            //分享成功
            case (int)SDK_CallBackCode.ShareComplete:
                Singleton<MiracleDailyActiveData>.Instance.SaveShareData();
                Singleton<MiracleDailyActiveData>.Instance.SendGetShareRewardMsg();
                break;

            //支付成功
            case (int)SDK_CallBackCode.PaySucess :
                Debug.Log( "支付成功回调");
                break;
        }
    }

    private void CallNotice() {
        MiracleFirst.instance.DownNotic() ;
    }

    /// <summary>
    /// Saved copies of the prompt panel's render queue and depth, restored by CancelQuit; 0 is
    /// treated as nothing saved.
    /// </summary>
    private int renderQ ;
    private int depth ;

    /// <summary>
    /// Raises the prompt box to render queue 4200 and depth 26 so it draws above other panels.
    /// Confirm asks the Java side to exit; cancel restores the saved values.
    /// </summary>
    public void OpenQuickMenu() {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) => {
            string exitPlat = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(25002);
            UIPanel panel = confirm.gameObject.GetComponent<UIPanel>();
            if(null != panel) {
                renderQ = panel.startingRenderQueue;
                panel.startingRenderQueue = 4200;

                depth = panel.depth;
                panel.depth = 26;
            }
            confirm.ShowBox(exitPlat, () => {
                CallAndoridFunc("UnityExit");
            }, CancelQuit);
        });
    }

    /// <summary>
    /// Values are only restored when nonzero, so a panel whose original depth was 0 keeps depth 26
    /// after cancel.
    /// </summary>
    private void CancelQuit() {
        UIPanel panel = MiracleUIManager.Instance.GetUIRoot<UIPanel>(MiracleEnumType.UIType.UIPromptBox);
        if(null != panel) {
            if(renderQ != 0) {
                panel.startingRenderQueue = renderQ;
            }
            if(depth != 0) {
                panel.depth = depth;
            }
        }
    }

    /// <summary>
    /// Converts the number to its SDKGamePoint name, or an empty string if undefined, and only logs
    /// it; for example 9 gives "Game_User_Login".
    /// </summary>
    public void Unity2Java_SDKBreakPoint(int gamePoint) {
        string pointName = string.Empty;
        if(Enum.IsDefined(typeof(SDKGamePoint), gamePoint)) {
            pointName = ((SDKGamePoint)gamePoint).ToString();
        }
        DebugUtil.Log("SendSDKBreakPoint " + pointName);
    }

    enum SDKGamePoint {
        Game_Start = 1,
        Game_Check_Update = 2,
        Game_Check_Update_Fail = 3,
        Game_Start_Update = 4,
        Game_End_Update = 5,
        Game_Get_Announcement = 6,
        Game_Get_Server_List = 7,
        Game_Select_Server =8,
        Game_User_Login = 9,
        Game_User_Login_Fail = 10,
        Game_Create_Role = 11,
        Game_Create_Role_Fail = 12,
        Game_Role_Login = 13,
        Game_Role_Login_Fail = 14,
        Game_Role_Guide_Start = 15,
        Game_Role_Guide_End = 16,
        Game_Role_Start_Map_Instance = 17,
        Game_Role_Finish_Map_Instance = 18
    }

    /// <summary>
    /// Numeric values must match the integer strings that GetSDkMsg parses from SDK messages.
    /// </summary>
    enum SDK_CallBackCode {
        InitSucess = 1,
        InitFail = 2,

        LoginSucess = 4,
        LoginFail = 5,
        LoginCancle = 6,
        LoginTimeOut = 7,

        PaySucess = 11,
        PayFail = 12,
        PayCancle = 13,

        LogoutSucess = 9,
        LogoutFail = 10,
            
        ExitSucess = 14,
        ExitFail = 15,

        ShareComplete = 20
    }
    
    #region unity，安卓
    /// <summary>
    /// Runs once, and only when the loaded scene is the First scene. It attaches the core managers
    /// by name to objects found by tag, and those tags must exist in that scene.
    /// </summary>
    private void InitScripts()
	{
		if(!init && Application.loadedLevelName.Equals(FirstScene,StringComparison.Ordinal))
		{
			GameObject rootObj = GameObject.FindGameObjectWithTag("Root") ;
			GameObject gameMgr = GameObject.FindGameObjectWithTag("GameManager") ;
            GameObject root3d  = GameObject.FindGameObjectWithTag("Root3d") ;
			Singleton<ToolHelper>.Instance.AddComponent("MiracleFirst",  rootObj);
			Singleton<ToolHelper>.Instance.AddComponent("MiracleUIManager",  rootObj);
			Singleton<ToolHelper>.Instance.AddComponent("MiracleGameManager",  gameMgr);
			Singleton<ToolHelper>.Instance.AddComponent("Miracle3DUIModelManager",  root3d);
			init=true;
		}
	}

    /// <summary>
    /// After a load, the loading scene starts the next load, the lobby hides the loading picture,
    /// and any other scene reports map-loaded to the server.
    /// </summary>
    void OnLevelWasLoaded() {
		InitScripts ();
		if (Application.loadedLevelName.Equals(LoadScene,StringComparison.Ordinal)) {
			MiracleGameManager.Instance.Loading.LoadNextScenes ();
		}else if(Application.loadedLevelName.Equals(Lobby,StringComparison.Ordinal)){
			MiracleGameManager.Instance.Loading.SetLoadingPicState(false);
		}
		else {
			SceneLoadedOK ();
		}
    }

    /// <summary>
    /// The request is built on every call but sent only once, on the first non-loading, non-lobby
    /// scene. firstLoad reflects whether the current role had entered the game before, and entering
    /// marks it.
    /// </summary>
    void SceneLoadedOK() {
		if (MiracleGameManager.Instance == null)
			return;
        CmdMapLoadOkReq req = new CmdMapLoadOkReq();

        req.firstLoad = isFirst;
        if (!MiracleGameManager.Instance.GetRoleEnterGame(Singleton<MiracleHero>.Instance.onLineRoleID))
        {
            req.firstLoad = true;
            MiracleGameManager.Instance.SetRoleEnterGame(Singleton<MiracleHero>.Instance.onLineRoleID);
        }
        else
        {
            req.firstLoad = false;
        }

        byte[] data = Message<MapLoadedMessage>.Instance.GetData(req);

        if (isFirst)
        {
            NetClient.Instance.SendData(data);
            isFirst = false;
        }
    }
    bool isFirst= true;

    /// <summary>
    /// The activity and the immersive-mode helper are cached in fields for OnApplicationFocus and
    /// the pin methods. The mode change is posted to the Android UI thread because Android view
    /// changes must run there.
    /// </summary>
    private void HideNavigationBar()
    {
        lock (this)
        {
            // The using block disposes the shared javaClass field each time, so that field never
            // holds a live class reference afterwards.
            using (javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                this.unityActivity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            if (this.unityActivity == null) return;
            using (javaClass = new AndroidJavaClass("com.rak24.androidimmersivemode.Main"))
            {
                if (javaClass == null) return;
                this.javaObj = javaClass.CallStatic<AndroidJavaObject>("instance", new object[] { });
                if (this.javaObj == null) return;

                unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    // Call Android UI thread
                    this.javaObj.Call("EnableImmersiveMode", unityActivity);
                }));
            }
        }
    }

    private AndroidJavaObject unityActivity;
    private AndroidJavaObject javaObj;
    private AndroidJavaClass javaClass;
    /// <summary>
    /// Updated by OnApplicationPause so focus changes during a pause do not reapply immersive mode.
    /// </summary>
    private bool paused = false;

    private void OnApplicationPause(bool pausedState)
    {
        paused = pausedState;
    }

    /// <summary>
    /// Reapplies the cached immersive mode on the UI thread when focus returns, but only if the
    /// helper was created in Awake and the app is not paused.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus && this.javaObj != null && !paused)
        {
            unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                // Call Android UI thread
                this.javaObj.CallStatic("ImmersiveModeFromCache", unityActivity);
            }));
        }
    }

    /// <summary>
    /// Both pin methods do nothing if the immersive helper could not be created.
    /// </summary>
    public void PinThisApp()
    {
        if (this.javaObj != null)
        {
            this.javaObj.CallStatic("EnableAppPin", this.unityActivity);
        }
    }

    public void UnPinThisApp()
    {
        if (this.javaObj != null)
        {
            this.javaObj.CallStatic("DisableAppPin", this.unityActivity);
        }
    }

    #endregion

    #region 分享

    [DllImport("__Internal")]
    static extern void OpenFBShare();

    public bool IsShowShareActivity = true;

    /// <summary>
    /// Delegates to the Java OpenFBShare method on the activity.
    /// </summary>
    public void OpenShare(string title, string desc) {
        CallAndoridFunc("OpenFBShare");
    }

    /// <summary>
    /// Any message from the SDK sets the flag to true; its content is not read.
    /// </summary>
    public void SDK2Unity_IsSupShare(string msg)
    {
        Debug.Log("SDK2Unity_IsSupShare====>>>>>");
        IsShowShareActivity = true;
    }

    #endregion

    #region 扫荡

    public bool ShowSweep = false;

    public void OpenSweep() {

    }
    #endregion

    #region 充值界面
    Dictionary<int ,RechargeInfo> chargeDic;
    /// <summary>
    /// Built on first access and cached. Each key must equal the id passed to InitChargeInfo, and a
    /// duplicate key throws ArgumentException during that first build.
    /// </summary>
    public Dictionary<int ,RechargeInfo> ChargeDic {
        get
        {
            if(null == chargeDic)
            {
                chargeDic = new Dictionary<int ,RechargeInfo>();
                // Arguments in order: id, store product id, type, coin type, cost, diamonds, rate,
                // icon, platform, show-on-web flag, display price. For example item 3 costs 100000
                // for 400 diamonds, displayed as "129,000".
                RechargeInfo info = InitChargeInfo(1, "com.oblerex.mrd.mu.item1", 1, 4, 20000,80,2,"UI_Dimond_01", 0, 0, "45,000");
                chargeDic.Add(1, info);
                info = InitChargeInfo(2, "com.oblerex.mrd.mu.item2", 1, 4, 50000,200,2,"UI_Dimond_02", 0, 0, "69,000");
                chargeDic.Add(2, info);
                info = InitChargeInfo(3, "com.oblerex.mrd.mu.item3", 1, 4, 100000,400,2,"UI_Dimond_03", 0, 0, "129,000");
                chargeDic.Add(3, info);
                info = InitChargeInfo(4, "com.oblerex.mrd.mu.item4", 1, 4, 500000,2000,2,"UI_Dimond_04",0, 0, "699,000");
                chargeDic.Add(4, info);
                info = InitChargeInfo(5, "com.oblerex.mrd.mu.item5", 1, 4, 1000000, 4000, 2, "UI_Dimond_05", 0, 0, "1,290,000");
                chargeDic.Add(5, info) ;
                info = InitChargeInfo(6, "com.oblerex.mrd.mu.item6", 1, 4, 1500000, 6000, 2, "UI_Dimond_06", 0, 0, "1,999,000");
                chargeDic.Add(6, info) ;
                info = InitChargeInfo(7, "com.oblerex.mrd.mu.item7", 1, 4, 3000000, 12000, 2, "",0, 1, ""); 
                chargeDic.Add(7, info) ;
                info = InitChargeInfo(8, "com.oblerex.mrd.mu.item8", 1, 4, 5000000, 20000, 2, "",0, 1, "");
                chargeDic.Add(8, info) ;
            
                // Ids 11, 12, 20, 30 and 40 to 42 have matching cases in VNTransIdRes; the others
                // in this table fall back to the "<diamonds>Gem" name.
                info = InitChargeInfo(11, "com.oblerex.mrd.mu.item9", 3, 4, 100000,400,1,"", 0, 0, "129,000");
                chargeDic.Add(11, info);
                info = InitChargeInfo(12, "com.oblerex.mrd.mu.item10", 5, 4, 200000,800,1,"", 0, 0, "249,000");
                chargeDic.Add(12, info);
            
                info = InitChargeInfo(20, "com.oblerex.mrd.mu.item11", 4, 4, 100000, 400, 1, "", 0, 0, "129,000");
                chargeDic.Add(20, info) ;
                info = InitChargeInfo(21,"com.oblerex.mrd.mu.item12", 8, 4, 200000,800,1,"", 0, 0, "249,000");
                chargeDic.Add(21, info) ;
                info = InitChargeInfo(22,"com.oblerex.mrd.mu.item13", 9, 4, 200000,800,1,"", 0, 0, "249,000");
                chargeDic.Add(22, info) ;
            
                info = InitChargeInfo(30, "com.oblerex.mrd.mu.item14", 6, 4, 50000,200,1,"", 0, 0, "69,000");
                chargeDic.Add(30, info);
                info = InitChargeInfo(40, "com.oblerex.mrd.mu.item15", 7, 4, 50000, 200, 1, "", 0, 1, "50,000");
                chargeDic.Add(40, info) ;
                info = InitChargeInfo(41, "com.oblerex.mrd.mu.item16", 7, 4, 100000, 400, 1, "", 0, 1, "100,000");
                chargeDic.Add(41, info) ;
                info = InitChargeInfo(42, "com.oblerex.mrd.mu.item17", 7, 4, 500000, 2000, 1, "", 0, 1, "500,000");
                chargeDic.Add(42, info) ;
                info = InitChargeInfo(43, "com.oblerex.mrd.mu.item18", 7, 4, 10000, 40, 1, "", 0, 1, "10,000");
                chargeDic.Add(43, info) ;
                info = InitChargeInfo(44, "com.oblerex.mrd.mu.item19", 7, 4, 20000, 80, 1, "", 0, 1, "20,000");
                chargeDic.Add(44, info) ;
            }
           
            return chargeDic;
        }
    }

	/// <summary>
	/// Returns null for unknown ids; Unity2SDK_PlatfromPay relies on that to skip them.
	/// </summary>
	public RechargeInfo GetInfo(int key) {
		if (ChargeDic.ContainsKey(key)) {
			return ChargeDic[key];
		}

		return null;
	}

    public RechargeInfo InitChargeInfo(int id, string sdkchargeID, int type, int coinType, int cost, int diamond, int rate, string icon, int platform, int isShowWeb, string showCost)
    {
        return new RechargeInfo()
        {
            id = id,
            sdkchargeID = sdkchargeID,
            type = type,
            coinType = coinType,
            cost = cost,
            diamond = diamond,
            rate = rate,
            icon = icon,
            platform = platform,
            isShowWeb = isShowWeb,
            otherShowCost = showCost
        };
    }
    #endregion
}
