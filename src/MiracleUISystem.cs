/*
 * Runs the in-game settings panel: the music, sound, visible-player-count and quality controls
 * read and write the online role's Setting object, an info card shows the role, and buttons switch
 * role, server or account, show notices or copy role info. Awake finds every widget by child path,
 * Start wires the handlers once, and OnEnable loads the current settings into the widgets and
 * subscribes to the role-list and return-lobby replies; OnDisable removes both and resets logOut.
 * Switching role sends a return-lobby request, and the reply starts a role-list pull whose answer
 * rebuilds the roles dictionary and loads the lobby at character choice. Switching server or
 * account sets logOut to 2 or 1 and sends an exit request; LogOut then clears game state, loads
 * the lobby, opens the panel chosen by the captured logOut, and closes the connection.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Security.Cryptography;
using Proto;
using ProtoBuf;
using Net;

/// <summary>
/// Must sit on the settings panel root. Every path used in Awake must exist under it, since
/// FindChild returns null for a missing child and the following .gameObject or GetComponent call
/// then throws.
/// </summary>
public class MiracleUISystem : MonoBehaviour
{
    /// <summary>
    /// These public button references are overwritten in Awake, so values set in the Inspector are
    /// replaced.
    /// </summary>
    public GameObject m_BtnSysBoard;
    public GameObject m_BtnChangeAccount;
    public GameObject m_BtnChoiceCharactor;
    public GameObject m_BtnChoiceServer;
    public GameObject m_BtnCopyInfo;
    public GameObject musicSwitchObj;
    public GameObject soundEffectSwitchObj;
    /// <summary>
    /// Knob transforms of the two on/off switches; EnableMusic and EnableSound place them at x = 16
    /// for on and x = -16 for off.
    /// </summary>
    private Transform musicMaskTrans;
    private Transform soundMaskTrans;

    public UISlider musicSlider;
    public UISlider soundSlider;
    public UISlider peopleSlider;
    private UILabel musicLabel;
    private UILabel soundLabel;
    private UILabel peopleNumLabel;

    private UISprite playerHead;
    private UILabel serverName;
    private UILabel roleName;
    private UILabel roleID;

    /// <summary>
    /// One toggle per quality level; the array index is the value stored in Setting.Quality, and
    /// the loops in Awake, Start and OnEnable all assume exactly three.
    /// </summary>
    public UIToggle[] qualityToggle = new UIToggle[3];

    // log out type
    // 1 : 切换账号
    // 2 : 切换服务器
    // 其他不做处理
    private int logOut = -1;

    // 时间戳
    float lastClickTime;

    /// <summary>
    /// Runs before OnEnable and Start, so every widget reference is assigned before the settings
    /// are loaded or the handlers are wired.
    /// </summary>
    public void Awake()
    {
        #region 4.0整理资源
        Transform tfRoot = this.transform;
        m_BtnSysBoard = tfRoot.FindChild("ButtonGroup/Btn_Announcement").gameObject;
        m_BtnChangeAccount = tfRoot.FindChild("ButtonGroup/Btn_ChangeAccount").gameObject;
        m_BtnChoiceCharactor = tfRoot.FindChild("ButtonGroup/Btn_ChangeRole").gameObject;
        m_BtnChoiceServer = tfRoot.FindChild("ButtonGroup/Btn_ChangeServer").gameObject;
        m_BtnCopyInfo = tfRoot.FindChild("ButtonGroup/Btn_CopyMessage").gameObject;

        musicSwitchObj = tfRoot.FindChild("SoundSetting/Label_Music/Switch_Music").gameObject;
        soundEffectSwitchObj = tfRoot.FindChild("SoundSetting/Label_Effect/Switch_Effect").gameObject;
        musicMaskTrans = tfRoot.FindChild("SoundSetting/Label_Music/Switch_Music/UI_Slide");
        soundMaskTrans = tfRoot.FindChild("SoundSetting/Label_Effect/Switch_Effect/UI_Slide");

        musicLabel = tfRoot.FindChild("SoundSetting/Contral_Music/Label").GetComponent<UILabel>();
        soundLabel = tfRoot.FindChild("SoundSetting/Contral_Effect/Label").GetComponent<UILabel>();
        peopleNumLabel = tfRoot.FindChild("PlayerSetting/Contral_Quantity/Label").GetComponent<UILabel>();

        playerHead = tfRoot.FindChild("PlayerInfo/Frame/HeadBG/HeadShow").GetComponent<UISprite>();

        musicSlider = tfRoot.FindChild("SoundSetting/Contral_Music").GetComponent<UISlider>();
        soundSlider = tfRoot.FindChild("SoundSetting/Contral_Effect").GetComponent<UISlider>();
        peopleSlider = tfRoot.FindChild("PlayerSetting/Contral_Quantity").GetComponent<UISlider>();
        for (int i = 0; i < 3; ++i)
        {
            // The toggles are found as Quality01, Quality02 and Quality03, matching array indexes
            // 0 to 2.
            qualityToggle[i] = tfRoot.FindChild("QualitySetting/Quality0" + (i + 1)).GetComponent<UIToggle>();
        }
        roleName = tfRoot.FindChild("PlayerInfo/Frame/Label_Player/Label_Name").GetComponent<UILabel>();
        serverName = tfRoot.FindChild("PlayerInfo/Frame/Label_Server/Label_Name").GetComponent<UILabel>();
        roleID = tfRoot.FindChild("PlayerInfo/Frame/Label_ID/Label_Name").GetComponent<UILabel>();
        #endregion

        // 2.5 日拿掉切换账号
        if (SDKController.Instance.ChannelID == (uint)MiracleEnumType.ChannelID.SHEN_QI_BAO)
        {
            // On this channel the change-account button is hidden and the remaining four buttons
            // are re-spaced 240 units apart, from x = -410 to x = 310.
            m_BtnChangeAccount.SetActive(false);
            m_BtnChoiceCharactor.transform.localPosition = new Vector3(-410, 0, 0);
            m_BtnChoiceServer.transform.localPosition = new Vector3(-170, 0, 0);
            m_BtnSysBoard.transform.localPosition = new Vector3(70, 0, 0);
            m_BtnCopyInfo.transform.localPosition = new Vector3(310, 0, 0);
        }
    }

    /// <summary>
    /// Start runs once, after the first OnEnable, so the slider values set by that first OnEnable
    /// are in place before these change handlers exist; on later enables, assigning slider values
    /// can fire them.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(musicSwitchObj).onClick = OnClickMusicSwitch;
        UIEventListener.Get(soundEffectSwitchObj).onClick = OnClickSoundSwitch;
        // onChange fires on every value change during a drag, while onDragFinished fires once when
        // the drag ends; both paths write the same setting.
        musicSlider.onChange.Add(new EventDelegate(OnChangeMusicValue));
        musicSlider.onDragFinished = OnChangeMusicFinished;
        soundSlider.onChange.Add(new EventDelegate(OnChangeSoundValue));
        soundSlider.onDragFinished = OnChangeSoundFinished;
        peopleSlider.onChange.Add(new EventDelegate(OnChangePeople));
        peopleSlider.onDragFinished = OnPeopleDragFinished;

        // 系统公告
        UIEventListener.Get(m_BtnSysBoard).onClick = BtnSysBoard;

        // 切换账号(2.5日拿掉)
        UIEventListener.Get(m_BtnChangeAccount).onClick = OnClickChangeAccount;

        //切换角色
        UIEventListener.Get(m_BtnChoiceCharactor).onClick = BtnChoiceCharactor;
        //切换服务器
        UIEventListener.Get(m_BtnChoiceServer).onClick = BtnChoiceServer;
        //复制信息
        UIEventListener.Get(m_BtnCopyInfo).onClick = BtnCopyInfo;

        for (int i = 0; i < 3; ++i)
        {
            // The delegate binds the method by its name string, so renaming OnChangeQuality breaks
            // the binding without a compile error; parameters[0] exists because that method takes
            // one int.
            EventDelegate tmp = new EventDelegate(this, "OnChangeQuality");
            // Each toggle is bound with its own index, so OnChangeQuality knows which level was
            // clicked.
            tmp.parameters[0] = new EventDelegate.Parameter(i);
            qualityToggle[i].onChange.Add(tmp);
        }
    }

    public void OnEnable()
    {
        // 登录后，随时会收到
        EventDispatcher.Instance.AddEventListener((int)(Proto.MsgID.SvrRespRoleReturnLobby), ReturnLobbyRes);
        // Both listeners are removed in OnDisable, so the panel reacts to these replies only while
        // it is enabled, and repeated enables don't stack subscriptions.
        EventDispatcher.Instance.AddEventListener((int)(Proto.MsgID.SvrRespRoleList), RoleListListener);

        if (MiracleGlobal.Instance.lastTag != MiracleGlobal.Instance.LoginTag)
        {
            MiracleGlobal.Instance.lastTag = MiracleGlobal.Instance.LoginTag;
        }

        // The switch knobs follow the stored flags. A disabled channel shows slider 0 and "0%" but
        // keeps its stored value; for example, musicValue 60 with music off shows 0%.
        EnableMusic(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic);
        EnableSound(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound);
        musicSlider.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic ? Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue * 0.01f : 0;
        soundSlider.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound ? Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue * 0.01f : 0;

        musicLabel.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic ? Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue.ToString() + "%" : "0%";
        soundLabel.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound ? Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue.ToString() + "%" : "0%";
        for (int i = 0; i < 3; ++i)
        {
            qualityToggle[i].value = i == Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality;
        }
        // AllowShowPeopleNum is stored as 0 to 29 and shown as 1 to 30; the slider position is
        // n/29, so a stored 9 shows "10" and places the slider at about 0.31.
        peopleNumLabel.text = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AllowShowPeopleNum + 1).ToString();
        peopleSlider.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AllowShowPeopleNum / (float)29;

        //系统头像
        playerHead.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId);
        // The info card is filled from the hero singleton each time the panel is enabled.
        serverName.text = Singleton<MiracleHero>.Instance.serverName;
        roleName.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.name;
        roleID.text = Singleton<MiracleHero>.Instance.onLineRoleID.ToString();
    }

    /// <summary>
    /// Refreshes only the head icon from the current head icon id, and does nothing while
    /// playerHead is unassigned.
    /// </summary>
    public void OnMoveBack()
    {
        if (playerHead != null)
        {
            playerHead.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId);
        }
    }

    public void OnDisable()
    {
        // Closes the loading indicator, which the switch-server and switch-role buttons open.
        MiracleUIManager.Instance.CloseFlower();

        EventDispatcher.Instance.RemoveEventListener((int)(Proto.MsgID.SvrRespRoleReturnLobby), ReturnLobbyRes);
        EventDispatcher.Instance.RemoveEventListener((int)(Proto.MsgID.SvrRespRoleList), RoleListListener);

        // Resetting logOut means a later LogOut that no button started will load the lobby with no
        // follow-up panel.
        logOut = -1;
    }

    #region 回复登录

    /// <summary>
    /// Reply to the return-lobby request sent by BtnChoiceCharactor. The payload is not read; the
    /// reply only triggers a role-list pull and then clears the daily-active timestamp, equip tips,
    /// shop data and announcement data.
    /// </summary>
    public void ReturnLobbyRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // 通知重连
            PullRoleListFromServer();

            ClearData();
        }
    }


    public void ClearData()
    {
        Singleton<MiracleDailyActiveData>.Instance.LastTime = 0;

        MiracleGameManager.Instance.GameUI.m_EquipWearTips.ClearData(false);
        Singleton<MiracleAllShopData>.Instance.CleanData();
        if (MiracleUIAmouncement.Instance != null)
        {
            MiracleUIAmouncement.Instance.ClearData();
        }
    }

    #endregion

    #region 10035

    // 主动拉取数据
    public void PullRoleListFromServer()
    {
        // The request is sent with an empty body; its reply is handled by RoleListListener while
        // this panel is enabled.
        Proto.CmdRoleListReq msgBodyData = new Proto.CmdRoleListReq();
        byte[] data = (byte[])Message<RequestRoleListMessage>.Instance.GetData<Proto.CmdRoleListReq>(msgBodyData);
        NetClient.Instance.SendData(data, true);
    }

    // 10035 返回监听 - 角色列表
    public void RoleListListener(NetMsg msg)
    {
        // Rebuilds the role list, then returns to character choice. QuitInstance runs first
        // because it inspects the online role, which the hero Clear call that follows resets.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            QuitInstance();

            // The reply is deserialized from the same stream that wraps the raw message bytes.
            Proto.CmdRoleListRes roleListRes = ProtoBuf.Serializer.Deserialize<Proto.CmdRoleListRes>(ms);
            Singleton<MiracleHero>.Instance.Clear();
            // The HUD goes with the role (as the server list's and the role list's Awake remove it): its timers end with it.
            MiracleUIManager.Instance.DeteteGameUI();
            MiracleGlobal.Instance.Clear(true);
            Singleton<MiracleTeamMessage>.Instance.ClearTeamInfo();
            MiracleGameManager.Instance.Clear();
            //roleInfo.OnLineHeroRole 的值 这个时候还没有登录进来 有可能是空的


            for (int i = 0; i < roleListRes.roles.Count; ++i)
            {
                MiracleHeroRole role = new MiracleHeroRole();
                // Upsert by roleId: an existing key is replaced and a new one added, so if one
                // reply lists the same id twice, the last entry wins.
                if (Singleton<MiracleHero>.Instance.roles.ContainsKey(roleListRes.roles[i].roleId))
                {
                    Singleton<MiracleHero>.Instance.roles[roleListRes.roles[i].roleId] = role.Data2MiracleRole(roleListRes.roles[i]);
                }
                else
                {
                    Singleton<MiracleHero>.Instance.roles.Add(roleListRes.roles[i].roleId, role.Data2MiracleRole(roleListRes.roles[i]));
                }

            }

            // After the lobby scene has loaded, the callback closes the loading indicator, clears
            // announcements and resets the UI to the character-choice panel.
            MiracleGameManager.Instance.ChangeScenes(MiracleGlobal.Instance.Lobby_All, () =>
            {
                MiracleUIManager.Instance.CloseFlower();
                if (MiracleUIAmouncement.Instance != null)
                {
                    MiracleUIAmouncement.Instance.ClearData();
                }

                MiracleUIManager.Instance.Reset<MiracleUIEnter>(MiracleEnumType.UIType.UIChooseCharactor);
            });
            // Runs right away, without waiting for the scene change.
            if (MiracleGameManager.Instance.bloodBreathing != null)
            {
                MiracleGameManager.Instance.bloodBreathing.StopPlayBreathing();
            }
        }
    }
    #endregion


    #region 10009 退出游戏 （切换账号时触发）
    /// <summary>
    /// Exit-game reply: the payload is not read; it runs the same LogOut and camera cleanup as the
    /// buttons.
    /// </summary>
    public void ExitGameRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            LogOut();
            RemoveMainCameraEffect();
        }
    }

    /// <summary>
    /// 强制下马
    /// </summary>
    public void LogOutDownHorse()
    {
        //换帐号时，强制下马
        if (null != MiracleGameManager.Instance.m_player)
        {
            // Runs only while a main player exists: it dismounts if a horse model is attached,
            // drops the model reference and despawns all spawned horses.
            MiraclePlayerHorseController m_PlayerHorseController = MiracleGameManager.Instance.MainPlayerHorseController;
            if (null != m_PlayerHorseController && null != m_PlayerHorseController.HorseModel)
            {
                m_PlayerHorseController.DownHorse();
                m_PlayerHorseController.HorseModel = null;
            }

            MiracleSpawnerHorse.Instance.DespawnerAll();
        }
    }

    /// <summary>
    /// Every cleanup step sits inside the try, so an exception skips the remaining steps. The
    /// finally block still hides the panel, schedules the lobby load and closes the connection, so
    /// the client always leaves the game.
    /// </summary>
    public void LogOut()
    {
        try
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.GameUI);
            QuitInstance();

            // 标记需要重新下载角色信息 - 若登出后再登入，可能会升级 - 这是一个临时统一切换账号的位置
            // (before the hero is cleared, which leaves no role online)
            Singleton<MiracleHero>.Instance.OnLineHeroRole.dataInit = false;
            // dataInit is set just before this Clear, while OnLineHeroRole still refers to the
            // online role.
            Singleton<MiracleHero>.Instance.Clear();
            // The HUD goes with the role (as the server list's and the role list's Awake remove it): its timers end with it.
            MiracleUIManager.Instance.DeteteGameUI();
            MiracleGlobal.Instance.Clear(true);
            Singleton<MiracleTeamMessage>.Instance.ClearTeamInfo();
            MiracleGameManager.Instance.Clear();
            Singleton<MiracleChatManager>.Instance.ClearMsg();
            MiracleUISpawnPool.Instance.ClearPrefeb();
            Singleton<MiraclePVPInstanceMessage>.Instance.Clear();
            Singleton<MiracleChatManager>.Instance.m_chatType = MiracleEnumType.ChatState.Chat_World;
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
            MiracleNewGuidelManerger.Instance.mNewGuideInfoLists.Clear();
            MiracleNewGuidelManerger.Instance.StopAllCoroutines();
            MiracleNewGuidelManerger.Instance.Stop();
            //退出游戏成功后清理检查队伍状态的队伍队长队员id列表
            Singleton<MiracleAllienceData>.Instance.ClearRedPacketCheckList();

            //清空屏蔽列表
            Singleton<MiracleUIShieldData>.Instance.ClearNetData();

            // 更新公告
            if (MiracleUIAmouncement.Instance != null)
            {
                MiracleUIAmouncement.Instance.ClearData();
            }
            //清理礼券
            Singleton<MiracleShopData>.Instance.ClearData();
        }
        catch (Exception e)
        {
            DebugUtil.LogError(e.Message);
        }
        finally
        {
            // Scaling the parent to zero hides the panel without disabling the object.
            this.transform.parent.localScale = Vector3.zero;
            // logOut is copied into a local so the scene-load callback uses the value from this
            // call, even if the field is reset to -1 (OnDisable does this) before loading
            // finishes.
            int log = logOut;
            MiracleGameManager.Instance.ChangeScenes(MiracleGlobal.Instance.Lobby_All, () =>
            {
                // 1 opens the account panel on its login page with the login info filled in; 2
                // opens server choice; any other value only closes the loading indicator.
                if (log == 1)
                {
                    MiracleUIManager.Instance.Reset<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, (accountMana) =>
                    {
                        var accountLogin = accountMana.m_loginPanel.GetComponent<MiracleUIAccountLogin>();
                        accountLogin.SetLoginInfo();
                        accountMana.UpdateState(MiracleEnumType.AccountUIPanel.Login);
                    });
                }
                else if (log == 2)
                {
                    // In SDK mode every panel is hidden and server choice is shown with the
                    // position argument (5000, 0, 0); otherwise the UI is reset to server choice.
                    if (SDKController.Instance.UseSDKModle)
                    {
                        MiracleUIManager.Instance.HideAllPanel();
                        MiracleUIManager.Instance.ShowPanel<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, new Vector3(5000, 0, 0));
                    }
                    else
                    {
                        MiracleUIManager.Instance.Reset<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer);
                    }
                }
                MiracleUIManager.Instance.CloseFlower();
            }
            );
            // The connection closes right after the scene load is scheduled, so any exit request
            // must be sent before LogOut is called.
            NetClient.Instance.Close(false);
        }
    }

    /// <summary>
    /// Coroutine that loads a scene from an asset bundle. If that scene is already loaded it does
    /// nothing, and the action is not invoked.
    /// </summary>
    public IEnumerator LoadLogOutScene(string nextScene, System.Action action)
    {
        if (Application.loadedLevelName != nextScene)
        {
            string path = FileHelper.Instance.readOnlyPath + nextScene + ".unity.a";
            string url = "";
            if (FileHelper.Instance.Exists(path))
            {
                url = "file:///" + path;
            }
            else
            {
                url = FileHelper.Instance.datapath + nextScene + ".unity.a";
            }
            using (WWW www = new WWW(url))
            {
                yield return www;
                // On a download error the error is logged and neither the scene load nor the
                // action runs.
                if (www.error != null)
                {
                    DebugUtil.LogError(www.error);
                }
                else
                {
                    AssetBundle bundle = www.assetBundle;
                    AsyncOperation async = Application.LoadLevelAsync(nextScene);
                    yield return async;
                    // Unload(false) releases the bundle but keeps the assets the loaded scene
                    // already uses.
                    bundle.Unload(false);
                    if (action != null)
                    {
                        action();
                    }
                }
            }
        }
    }

    #endregion
    #region SoundSetting
    /// <summary>
    /// Moves only the switch knob; the audio level and the stored settings are left unchanged.
    /// </summary>
    public void EnableMusic(bool enable)
    {
        if (enable)
        {
            musicMaskTrans.localPosition = new Vector3(16, 0, 0);
        }
        else
        {
            musicMaskTrans.localPosition = new Vector3(-16, 0, 0);
        }
    }

    public void EnableSound(bool enable)
    {
        if (enable)
        {
            soundMaskTrans.localPosition = new Vector3(16, 0, 0);
        }
        else
        {
            soundMaskTrans.localPosition = new Vector3(-16, 0, 0);
        }
    }

    public void OnChangePeople()
    {
        // The slider's 0 to 1 range maps to a stored 0 to 29, and the label always shows stored +
        // 1. For example, 0.5 gives ceil(14.5) = 15 stored and ceil(15.5) = 16 shown.
        peopleNumLabel.text = Mathf.CeilToInt(peopleSlider.value * 29 + 1).ToString();
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AllowShowPeopleNum = Mathf.CeilToInt(peopleSlider.value * 29);
    }

    /// <summary>
    /// Recomputes the same value once at the end of the drag.
    /// </summary>
    public void OnPeopleDragFinished()
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AllowShowPeopleNum = Mathf.CeilToInt(peopleSlider.value * 29);
    }

    public void OnChangeMusicValue()
    {
        // CeilToInt makes any nonzero slider position at least 1%; for example, 0.004 gives
        // ceil(0.4) = 1.
        musicLabel.text = Mathf.CeilToInt(musicSlider.value * 100).ToString() + "%";
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue = Mathf.CeilToInt(musicSlider.value * 100);
        MiracleAudioManager.Instance.SetMusicVolumeValue(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue * 0.01f);

        // A value above 0 turns music on and unmutes it, 0 turns it off and mutes it, so dragging
        // to zero has the same effect as the switch.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue > 0)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic = true;
            MiracleAudioManager.Instance.MuteMusic(!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic);
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue == 0)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic = false;
            MiracleAudioManager.Instance.MuteMusic(!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic);
        }

        // The switch knob is updated last, so it matches the flag set just above.
        EnableMusic(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic);
    }

    public void OnChangeMusicFinished()
    {
        // Recomputes the stored percentage once at the end of the drag.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue = Mathf.CeilToInt(musicSlider.value * 100);
    }

    /// <summary>
    /// Same mapping as music, but with no mute call: silence comes only from volume 0, and the flag
    /// and knob follow the value.
    /// </summary>
    public void OnChangeSoundValue()
    {
        soundLabel.text = Mathf.CeilToInt(soundSlider.value * 100).ToString() + "%";
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue = Mathf.CeilToInt(soundSlider.value * 100);
        MiracleAudioManager.Instance.SetSoundVolumeValue(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue * 0.01f);

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue > 0)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound = true;
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue == 0)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound = false;
        }

        EnableSound(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound);
    }

    public void OnChangeSoundFinished()
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue = Mathf.CeilToInt(soundSlider.value * 100);
    }

    /// <summary>
    /// Toggles music. Assigning the slider can run OnChangeMusicValue, which rewrites musicValue
    /// from the slider (0 when off). The value saved beforehand is written back, so turning music
    /// off with 60% shows 0% but re-enabling restores 60%.
    /// </summary>
    public void OnClickMusicSwitch(GameObject go)
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic;
        EnableMusic(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic);

        //这个操作只为了更新value图标
        int value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue;
        musicSlider.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic ? Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue * 0.01f : 0;
        musicLabel.text = Mathf.CeilToInt(musicSlider.value * 100).ToString() + "%";
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.musicValue = value;

        // Muting follows the new flag, whatever value the slider handler left.
        MiracleAudioManager.Instance.MuteMusic(!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic);
    }

    /// <summary>
    /// Toggles sound, saving and restoring soundValue in the same way as the music switch.
    /// </summary>
    public void OnClickSoundSwitch(GameObject go)
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound;
        EnableSound(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound);

        //这个操作只为了更新value图标
        int value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue;
        soundSlider.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound ? Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue * 0.01f : 0;
        soundLabel.text = Mathf.CeilToInt(soundSlider.value * 100).ToString() + "%";
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue = value;
        // Sound has no mute here, so turning it off sets the volume to 0, and turning it on
        // restores value / 100.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound)
        {
            MiracleAudioManager.Instance.SetSoundVolumeValue(0);
        }
        else
        {
            MiracleAudioManager.Instance.SetSoundVolumeValue(value * 0.01f);
        }
    }

    /// <summary>
    /// Called for every change on each toggle, including a toggle turning off; only the toggle that
    /// became checked stores its index and applies the quality level.
    /// </summary>
    public void OnChangeQuality(int index)
    {
        if (index >= 0 && index < 3 && qualityToggle[index].value)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality = index;
            FPSQualityController.StartSetQuality();
        }
    }
    #endregion

    #region 退出副本 退出副本UI管理 副本活动指南界面关闭
    /// <summary>
    /// 退出副本
    /// </summary>
    public void QuitInstance()
    {
        // Acts only when a role is online, it is in a story instance, and the game HUD exists; it
        // restores the HUD's instance items and closes the quit-instance info and tips.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIGameUI ui = MiracleGameManager.Instance.GameUI;
            if (ui != null)
            {
                ui.m_UIFunction.ShowInstanceItem();
                ui.m_UIFunction.m_exitInstance.QuitHeroInfo();
                ui.m_UIFunction.m_exitInstance.DisableQuitTips();
            }
        }
    }

    #endregion

    #region 系统公告
    public void BtnSysBoard(GameObject go)
    {
        // Shows the notice panel and hides settings. The action assigned on the notice, when
        // invoked, closes the announcement and reopens settings with the sound-setting page
        // selected.
        MiracleUIManager.Instance.ShowPanel<MiracleSystemNotice>(MiracleEnumType.UIType.UISysAnnouncement, Vector3.zero, (notice) =>
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISetting);
            notice.NoticeUpdate(MiracleGameManager.Instance.Notice);
            notice.action = () =>
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISysAnnouncement);
                MiracleUIManager.Instance.ShowPanel<MiracleUISetting>(MiracleEnumType.UIType.UISetting, Vector3.zero, (setting) =>
                {
                    setting.ChangePage(setting.m_toggles[(int)MiracleEnumType.UIButtonState.Button_SoundSetting]);
                    setting.m_toggles[(int)MiracleEnumType.UIButtonState.Button_SoundSetting].GetComponent<UIToggle>().Set(true, true);
                });
            };
        });

        // Called right after the show request, whether or not the notice panel has finished
        // opening.
        MiracleUIManager.Instance.CloseChangeSceneTip();
    }
    #endregion

    #region 切换账号 - 需要服务器支持
    /// <summary>
    /// Ignores clicks within 2 seconds of the previous one, measured in real time, which game time
    /// scaling does not affect. Because lastClickTime starts at 0, a click in the first 2 seconds
    /// after app start is also ignored.
    /// </summary>
    public void OnClickChangeAccount(GameObject go)
    {
        if (Time.realtimeSinceStartup - lastClickTime < 2f) return;
        lastClickTime = Time.realtimeSinceStartup;

        DebugUtil.Log("OnClickChangeAccount");
        //通知挂机组件道 挂机结束
        MiracleHangerControl.Instance.EndHang(true);
        // The account change itself is left to the SDK; no exit request is sent and LogOut is not
        // called here.
        SDKController.Instance.Unity2SDK_ChangeAccount();
    }

    public void BtnChangeAccount(GameObject go)
    {
        // logOut must be 1 before LogOut runs, because LogOut copies it into its scene-load
        // callback to pick the account panel.
        logOut = 1;
        // 10009过了之后ClearData()，会将reconnect置为false，以防不必要的重连，使用10009不会走10010回主界面，需要
        // 手动调用10010，提前将NeedReconnect置为false即可
        // The exit request goes out before LogOut closes the connection.
        NetClient.Instance.NeedReconnect = false;
        Proto.CmdRoleExitGameReq msgBodyData = new Proto.CmdRoleExitGameReq();
        byte[] data = (byte[])Message<LogOutMessage>.Instance.GetData<Proto.CmdRoleExitGameReq>(msgBodyData);
        NetClient.Instance.SendData(data, true);
        LogOut();
        RemoveMainCameraEffect();
        //通知挂机组件道 挂机结束
        MiracleHangerControl.Instance.EndHang(true);
    }

    #endregion

    #region 切换服务器 - 需要服务器支持
    /// <summary>
    /// The dismount step is wrapped in a try so that its failure can't stop the server switch in
    /// the finally block.
    /// </summary>
    public void BtnChoiceServer(GameObject go)
    {
        try
        {
            MiracleUIManager.Instance.OpenFlower();//显示loading

            LogOutDownHorse();
        }
        catch (Exception e)
        {
            DebugUtil.LogError(e.Message);
        }
        finally
        {
            //通知挂机组件道 挂机结束
            MiracleHangerControl.Instance.EndHang(true);

            // Set before LogOut, which copies the value into its callback to open server choice.
            logOut = 2;
            // Sent before LogOut, because LogOut closes the connection.
            ExitGame();
            LogOut();
            RemoveMainCameraEffect();
            if (MiracleGameManager.Instance.bloodBreathing != null)
            {
                MiracleGameManager.Instance.bloodBreathing.StopPlayBreathing();
            }
            MiracleUIManager.Instance.CloseChangeSceneTip();
        }
    }
    #region 发10009包
    /// <summary>
    /// Clears NeedReconnect before sending the exit request.
    /// </summary>
    public void ExitGame()
    {
        NetClient.Instance.NeedReconnect = false;
        Proto.CmdRoleExitGameReq msgBodyData = new Proto.CmdRoleExitGameReq();

        byte[] data = (byte[])Message<LogOutMessage>.Instance.GetData<Proto.CmdRoleExitGameReq>(msgBodyData);
        NetClient.Instance.SendData(data, true);
    }
    #endregion
    #endregion

    #region 切换角色 - 需要服务器支持
    /// <summary>
    /// Unlike the server and account switches, this keeps the connection open. The cleanup runs in
    /// an inner finally, and the outer finally always sends the return-lobby request;
    /// ReturnLobbyRes then pulls the role list, and RoleListListener clears the hero and loads the
    /// lobby.
    /// </summary>
    public void BtnChoiceCharactor(GameObject go)
    {
        try
        {
            try
            {
                MiracleUIManager.Instance.OpenFlower();//显示loading
                LogOutDownHorse();
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
            finally
            {
                RemoveMainCameraEffect();
                Singleton<MiracleChatManager>.Instance.ClearMsg();
                MiracleUISpawnPool.Instance.ClearPrefeb();
                Singleton<MiracleChatManager>.Instance.m_chatType = MiracleEnumType.ChatState.Chat_World;
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
                MiracleNewGuidelManerger.Instance.mNewGuideInfoLists.Clear();
                MiracleNewGuidelManerger.Instance.StopAllCoroutines();
                MiracleNewGuidelManerger.Instance.Stop();
                // Marks the role's data as not initialised.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.dataInit = false;
                Singleton<MiraclePVPInstanceMessage>.Instance.Clear();
                Singleton<MiracleShopData>.Instance.ClearData();

                MiracleUIManager.Instance.CloseChangeSceneTip();
                //退出游戏成功后清理检查队伍状态的队伍队长队员id列表
                Singleton<MiracleAllienceData>.Instance.ClearRedPacketCheckList();

                //清空屏蔽列表
                Singleton<MiracleUIShieldData>.Instance.ClearNetData();

                //通知挂机组件道 挂机结束
                MiracleHangerControl.Instance.EndHang(true);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
        finally
        {
            //认证信息
            Proto.CmdRoleReturnLobbyReq msgBodyData = new Proto.CmdRoleReturnLobbyReq();
            byte[] data = (byte[])Message<BackLobbyMessage>.Instance.GetData<Proto.CmdRoleReturnLobbyReq>(msgBodyData);
            NetClient.Instance.SendData(data, true);
        }
    }
    #endregion

    #region 复制消息
    public void BtnCopyInfo(GameObject go)
    {
        // Builds localised text 1134 from the role name, server name and role id, then uses a
        // TextEditor to copy that text to the system clipboard.
        string copyText = Singleton<MiracleLanguageManager>.Instance.GetText(1134, new object[] { Singleton<MiracleHero>.Instance.OnLineHeroRole.name, Singleton<MiracleHero>.Instance.serverName, Singleton<MiracleHero>.Instance.onLineRoleID.ToString() });
        TextEditor catchText = new TextEditor();
        catchText.content = new GUIContent(copyText);
        catchText.SelectAll();
        catchText.Copy();
        // After copying, shows localised text 1135 in a tip.
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1135, new object[] { }),true,false);
    }
    #endregion
    /// <summary>
    /// Destroys the main camera's "camFx" child when both the camera and that child exist; Unity's
    /// Destroy takes effect at the end of the current frame.
    /// </summary>
    public void RemoveMainCameraEffect()
    {
        Camera camera = Camera.main;
        if (camera != null)
        {
            Transform C2 = camera.transform.Find("camFx");
            if (C2 != null)
            {
                Destroy(C2.gameObject);
            }
        }
    }

}
