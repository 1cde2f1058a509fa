/*
 * Reacts to server error replies for certain requests and to the notification that the player's
 * role has entered a map. Error handlers read the failed request's type and bytes and adjust local
 * mail, friend or enhancement state. The enter-map path runs Clear, may load a new scene, sends
 * the map-loaded request and then calls RoleJoinGameOver. RoleJoinGameOver compares the previous
 * story flag in lastInisInStroy with the new isInStory to choose between ExQuitInstance and
 * EnterInstance, so lastInisInStroy must be updated only after it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Net;
using Proto;
using ProtoBuf;
using UnityEngine;


public partial class MiracleGlobal : MonoBehaviour {

    /// <summary>
    /// Handles a login failure by comparing the current server time with
    /// NetClient.Instance.Opentime, then closing the connection in either branch.
    /// </summary>
    void Error_LoginFailed(ErrorMsg error)
    {
        // At or after the open time, the player gets a confirm box whose only action quits the
        // app. Before it, the update panel's ServerClose receives the open time after
        // ConverToUtctime converts it.
        if (Singleton<MiracleTime>.Instance.CurServerTime >= NetClient.Instance.Opentime)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                string content = MiracleLanguageManager.Instance.GetText(720);
                // The null and false arguments are passed straight to ShowBox, and the quit
                // delegate is the box's only callback.
                box.ShowBox(content, delegate
                {
                    Application.Quit();
                }, null, false);
                // These calls run inside the panel callback, so the connection ends only once the
                // box has been created.
                MiracleUIManager.Instance.CloseFlower();
                NetClient.Instance.EndConnect();
            }
            );
        }
        else
        {
            // The update panel reuses the same teardown as the first branch: CloseFlower and
            // EndConnect after ServerClose.
            MiracleUIManager.Instance.ShowPanel<MiracleResourceUpdate>(MiracleEnumType.UIType.UIUpdate, Vector3.zero, (updata) =>
            {
                updata.ServerClose(Singleton<ToolHelper>.Instance.ConverToUtctime(NetClient.Instance.Opentime));
                MiracleUIManager.Instance.CloseFlower();
                NetClient.Instance.EndConnect();
            });
        }
    }



    /// <summary>
    /// Ignores the error unless the failed request type is one of the three listed. Even then, it
    /// acts only while the player info UI is active and has an enhancement view.
    /// </summary>
    void Error_RoleIsDead(ErrorMsg error)
    {
        if ( error.reqMsgType == 1703 ||
            error.reqMsgType == 1701 ||
            error.reqMsgType == 1719)
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
            {
                MiracleUIPlayerInfo uiPlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (uiPlayerInfo != null && uiPlayerInfo.m_enhanceInfo != null)
                {
                    // Stops any automatic enhancement loop that would otherwise keep sending
                    // requests after this error.
                    uiPlayerInfo.m_enhanceInfo.CancelAutoEnhance();
                }
            }
        }        
    }


    /// <summary>
    /// Deserializes the failed request bytes, chooses the message type from reqMsgType and removes
    /// the mail with that id. Any other request type is ignored.
    /// </summary>
    void Error_MailNotFound(ErrorMsg error)
    {
        if (error.reqMsgType == 1906)
        {
            // Type 1906 carries a get-item request, while 1904 and 1908 both carry a read request.
            // Each gives the mail id that is passed to RemoveMail.
            using (MemoryStream ms = new MemoryStream(error.reqData))
            {

                CmdMailGetItemReq msg = Serializer.Deserialize<CmdMailGetItemReq>(ms);
                RemoveMail(msg.mailId);
            }
        } else if (error.reqMsgType == 1904)
        {
            using (MemoryStream ms = new MemoryStream(error.reqData))
            {
                CmdMailReadReq msg = Serializer.Deserialize<CmdMailReadReq>(ms);
                RemoveMail(msg.mailId);
            }
        }
        else if (error.reqMsgType == 1908)
        {
            using (MemoryStream ms = new MemoryStream(error.reqData))
            {
                CmdMailReadReq msg = Serializer.Deserialize<CmdMailReadReq>(ms);
                RemoveMail(msg.mailId);
            }
        }
    }

    /// <summary>
    /// Assumes the failed request was a CmdFriendActionAddReq whatever its reqMsgType, because
    /// error.reqData is decoded without checking the type.
    /// </summary>
    void Error_FriendRequestMax(ErrorMsg error)
    {
        using (MemoryStream ms = new MemoryStream(error.reqData))
        {

            CmdFriendActionAddReq msg = Serializer.Deserialize<CmdFriendActionAddReq>(ms);
            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                // Removes the pending request only if it is still present, and then mirrors the
                // removal in the social UI when that UI root exists.
                if (MiracleHero.Instance.OnLineHeroRole.FriendRequests.ContainsKey(msg.roleId))
                {
                    MiracleHero.Instance.OnLineHeroRole.FriendRequests.Remove(msg.roleId);
                    MiracleUISocialManager uisocial =  MiracleUIManager.Instance.GetUIRoot<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality);
                    if (uisocial != null)
                    {
                        uisocial.m_friendManager.DeleteFriendRequestData(msg.roleId);
                    }                    
                }
            }
        }
    }

    /// <summary>
    /// Error texts share the language table with an offset of 90000000; for example, errId 15 looks
    /// up key 90000015. Codes with no entry produce no prompt at all.
    /// </summary>
    void ErrorTips(int errId)
    {
        if (InfoMgr<LanguageInfo>.Instance.InfoDic.ContainsKey(errId+90000000))
        {
            string content = MiracleLanguageManager.Instance.GetText(90000000 + errId);
            MiracleUIManager.Instance.CloseFlower();
            MiracleUIManager.Instance.OpenErrorTips(content, true, false);
        }        
    }



    /// <summary>
    /// Handles the enter-map notification by tearing down the old map's objects, then either
    /// loading a new scene or staying on the current one. It then acknowledges the load to the
    /// server and runs the story enter or exit logic.
    /// </summary>
    void RoleJoinGameMsg(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // While the cutscene UI is active the message is dropped whole: it is not deserialized
            // and no state changes.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence))
            {                
                return;
            }

            // Resets the cutscene flag before any work is done. The scene-load callback later
            // reads it to decide whether to publish MiracleInstanceOutIn.
            IsCutSence = false;
            CmdMapRoleEnterNtf res = Serializer.Deserialize<CmdMapRoleEnterNtf>(ms);            
            // The line fields are stored before the map comparison, so they are updated even if
            // the rest of the handler fails.
            MiracleHero.Instance.OnLineHeroRole.line = res.line;
            MiracleHero.Instance.OnLineHeroRole.maxLine = res.maxLine;


            try
            {
                //过场动画弹出后切换场景防止粒子无法释放
                MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);
                // Moving to another map clears everything, including particles. Re-entering the
                // same map calls Clear(false), which keeps the particle spawner's objects.
                if (MiracleHero.Instance != null && MiracleHero.Instance.OnLineHeroRole != null)
                {
                    if (res.mapId != MiracleHero.Instance.OnLineHeroRole.mapId)
                    {
                        Clear();
                    }
                    else
                    {
                        Clear(false);
                    }
                }	             
                else
                {
                    Clear();
                }



                // Clear sets the pet id to 0, so the current pet id is set again here.
                if (MiracleGameManager.Instance.m_player != null && MiracleHero.Instance.OnLineHeroRole != null)
                {

                    MiraclePlayerPetController petController = MiracleGameManager.Instance.MainPlayerPetController;
                    if (petController != null)
                    {
                        petController.SetPetId(MiracleHero.Instance.OnLineHeroRole.currPetInfoId);
                    }

                }

                // Turns off the main player's nav agent so it does not keep pathing during the map
                // switch.
                if (null != MiracleGameManager.Instance.m_player)
                {
                    UnityEngine.NavMeshAgent agent = MiracleGameManager.Instance.MianPlayerNavMeshAgent;
                    if (agent != null)
                    {
                        agent.enabled = false;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("RoleJoinGameMsg Error " + e);
            }

            // An unknown map id only logs an error. No scene change, load acknowledgement or
            // RoleJoinGameOver happens in that case.
            MapInfo info = InfoMgr<MapInfo>.Instance.GetInfo((int)res.mapId);
            if (info != null)
            {
                // The stored mapId still holds the old map here; it is replaced only inside the
                // scene-change callback.
                if (MiracleHero.Instance.OnLineHeroRole.mapId != (int)res.mapId)
                {
                    MiracleHero.Instance.OnLineHeroRole.desMapId = (int)res.mapId;                   
                    string sceName = info.sceneName;
                    // Replacement scenes for this map override the default sceneName while the
                    // server time lies in a window that starts inclusive and ends exclusive. The
                    // first matching window in dictionary order wins.
                    var replaceScens = from x in InfoMgr<ReplaceSceneInfo>.Instance.InfoDic where x.Value.mapID == res.mapId select x;
                    // The times are compared as strings. That works only because startTime and
                    // endTime use the same fixed-width format, ordered from year down to second,
                    // so string order matches time order.
                    string curdatetime = MiracleTime.Instance.GetServerDateTime().ToString("yyyy/MM/dd|HH:mm:ss");

                    foreach (KeyValuePair<int, ReplaceSceneInfo> pair in replaceScens)
                    {
                        if (curdatetime.CompareTo(pair.Value.startTime) >= 0 &&
                            curdatetime.CompareTo(pair.Value.endTime) < 0)
                        {
                            sceName = pair.Value.sceneName;
                            break;
                        }
                    }
          
                    // Everything in this callback runs only after the scene has finished loading,
                    // so the player's mapId stays on the old map until then.
                    MiracleGameManager.Instance.ChangeScenes(sceName, () =>
                    {
                        try
                        {
                            // isInStory is derived from the map's static flag: a non-static map
                            // counts as story content.
                            MiracleHero.Instance.OnLineHeroRole.mapId = (int)res.mapId;
                            MiracleHero.Instance.OnLineHeroRole.isInStory = !info.isStatic;
                            // update 2017-01-19 新增好友到队长接口
                            if (lastInisInStroy && lastInisInStroy != MiracleHero.Instance.OnLineHeroRole.isInStory)
                            {
                                // lastInisInStroy still holds the previous map's value here, so
                                // this call fires only when the player leaves a story map.
                                AddFriendToLeader();
                            }
                            // endof update 2017-01-19 新增好友到队长接口
                            BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.InfoDic[info.mapId];
                            // The dictionary indexer throws if the map has no BigMapInfo. The
                            // catch below then skips the camera setup, SendMapLoadOk and
                            // RoleJoinGameOver.
                            MiracleGameManager.Instance.isAllowShowPet = mapInfo.isAllowShowPet == 1;
                            MiracleGameManager.Instance.isAllowShowSprite = mapInfo.isAllowShowSprite == 1;

                            PVPInstanceInfo pvpInfo = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(MiracleHero.Instance.OnLineHeroRole.storyInfoId);
                            // PVP instances with a PVP info record for the current storyInfoId use
                            // RotateCamera. All other maps take the camera parameters from
                            // BigMapInfo.
                            if (MiracleEventMessage.Instance.instanceType == MiracleEnumType.InstanceType.PVPInstance && pvpInfo != null)
                            {
                                RotateCamera(pvpInfo);
                            }
                            else
                            {
                                MiracleGameManager.Instance.SetCameraParam(mapInfo.paramX, mapInfo.RotateY);
                            }

                            if (SpiritRotateAround.Instance)
                                SpiritRotateAround.Instance.gameObject.SetActive(MiracleGameManager.Instance.isAllowShowSprite);

                            MiracleGameManager.Instance.SetAtkModeInfo();

                            // SendMapLoadOk must run before RoleJoinGameOver, and RoleJoinGameOver
                            // must run before lastInisInStroy is updated. RoleJoinGameOver uses
                            // the old value to detect leaving an instance.
                            SendMapLoadOk();
                            RoleJoinGameOver(res.logFlag);
                            

                            lastInisInStroy = !info.isStatic;

                            // IsCutSence was cleared when this message arrived. If it is set again
                            // while the scene loads, the out-of-instance event is not published.
                            if( !IsCutSence )
                            {
                                MiracleEventCenter.Instance.Publish<MiracleInstanceOutIn>(null, new MiracleInstanceOutIn(false));
                            }

                            
                        }
                        catch (Exception e)
                        {   
                            Debug.LogError("Role Join Game Exception is " + e.ToString());
                        }
                    }
                    );
                }
                else
                {
                    // On the same map no scene loads, and the ack is sent only if GetRoleEnterGame
                    // reports the role as entered. isInStory is not recomputed on this path.
                    if (MiracleGameManager.Instance.GetRoleEnterGame(MiracleHero.Instance.onLineRoleID))
                    {
                        SendMapLoadOk();
                    }
                    RoleJoinGameOver(res.logFlag);
                    lastInisInStroy = !info.isStatic;
                }

                // Runs right away, before any scene-load callback, to cancel task path finding
                // that was started on the previous map.
                if (MiracleTaskMoveControl.Instance.TaskPathFinding)
                {
                    MiracleTaskMoveControl.Instance.StopTask();
                }


            }
            else
                Debug.LogError("地图id不存在:" + res.mapId);
        }
    }


    /// <summary>
    /// 通知服务器地图加载完成
    /// </summary>  
    public void SendMapLoadOk()
    {
        // firstLoad is always false from this method. The request is serialized through
        // Message<MapLoadedMessage> and sent with SendData's second argument set to true.
        CmdMapLoadOkReq mapLoadOkReq = new CmdMapLoadOkReq();        
        mapLoadOkReq.firstLoad = false;
        byte[] arr = Message<MapLoadedMessage>.Instance.GetData<CmdMapLoadOkReq>(mapLoadOkReq);
        NetClient.Instance.SendData(arr, true);
    }

    /// <summary>
    /// Runs after each map entry. It performs the instance exit or entry UI changes, refreshes
    /// map-related UI and reports SDK events chosen by bits of logFlag.
    /// </summary>
    void RoleJoinGameOver(uint logFlag)
    {
        // Leaving a story map (old flag true, new flag false) runs the exit logic. Both the exit
        // and the entry can run when a story map follows another story map... no: with both flags
        // true only EnterInstance runs.
        if (lastInisInStroy && lastInisInStroy != MiracleHero.Instance.OnLineHeroRole.isInStory)
        {
            ExQuitInstance();
        }
            
        if (MiracleHero.Instance.OnLineHeroRole.isInStory)
        {
            EnterInstance();
        }

        // Both UI updates are skipped when the game UI does not exist yet.
        if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.UpdateMapCanHang();
            if (MiracleGameManager.Instance.GameUI.m_UIMap != null)
            {
                MiracleGameManager.Instance.GameUI.m_UIMap.SetExitBtnState();
            }
   
        }

        MiracleEventSystem.RaiseImmediateHideInteractionUI();

        //Loacal SDK统计数据上传
        if ((logFlag & 0x0001) > 0)
        {
            // Bit 0x0001 sends role info "2" and breakpoint 11, and bit 0x0002 sends "1" and
            // breakpoint 13. With logFlag 3 both pairs are sent, the 0x0001 pair first.
            SDKController.Instance.Unity2SDK_RoleInfo("2");
            SDKController.Instance.Unity2Java_SDKBreakPoint(11);
        }

        if ((logFlag & 0x0002) > 0)
        {
            SDKController.Instance.Unity2SDK_RoleInfo("1");
            SDKController.Instance.Unity2Java_SDKBreakPoint(13);
        }       
    }

    /// <summary>
    /// Sets up the in-instance UI. Guide-story instances hide even more parts of the HUD, and the
    /// reward event is published in every case.
    /// </summary>
    void EnterInstance()
    {

        MiracleUIGameUI ui = MiracleGameManager.Instance.GameUI;
        if (ui != null) {
            ui.HideFunctionTween();

            // These hidden parts are restored by ExQuitInstance (bottom, top-right table, story
            // guide, emergency HP), so the two methods must stay in step.
            if ( MiracleGameManager.Instance != null && MiracleGameManager.Instance.CheckIsGuidStory()) {
                ui.m_UIFunction.HideInstanceInfo();
                ui.SetBottomActive(false);
                ui.SetTopRight2TableActive(false);
                if(ui.m_UIHead != null)
                {
                    ui.m_UIHead.SetStoryGuideActive(false);
                }

                ui.m_UIMap.CanShowEmergencyAddHp = false;
                ui.m_UIFunction.m_exitInstance.SetTimeLabState(false);
            }


            ui.SetNextDayRewardActive(false);
        }

        // Published with null sender and null payload, even when no game UI exists.
        MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
    }

    /// <summary>
    /// Reverses the instance UI, closes every instance-specific panel and resets instance flags. It
    /// also decides whether auto task searching resumes.
    /// </summary>
    void ExQuitInstance()
    {
        MiracleUIGameUI ui = MiracleGameManager.Instance.GameUI;


        // Set before the UI null check, so it is marked even when no game UI exists.
        Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;

        if (ui != null) {
            ui.ShowFunctionTween();
            if (ui.m_CopyTarget != null)
            {
                if(ui.m_CopyTarget.gameObject.activeSelf)                {
                    ui.m_CopyTarget.gameObject.SetActive(false);
                }                
            }            

            ui.SetBottomActive(true);
            ui.SetTopRight2TableActive(true);
            if (ui.m_UIHead != null)
            {
                ui.m_UIHead.SetStoryGuideActive(true);
            }

            
            ui.m_UIMap.CanShowEmergencyAddHp = true;
            ui.SetNextDayRewardActive(true);

            // lastScore is reset only inside this block, so it keeps its value when there is no
            // game UI.
            lastScore = 0;
        }

                    


        #region//通知副本结束
        // Publishes one reward event for each flagged entry, so three rewarded entries publish
        // three events. The team list below publishes at most one.
        for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
        {
            if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].reward)
            {
                MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
            }
        }

        if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count > 0)
        {           
            bool isSendMessage = false;           
            for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count; i++)
            {
                if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.reward)
                {
                    isSendMessage = true;
                }
            }
            if (isSendMessage)
            {
                MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
            }
        }

        if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISingleInstanceAccount))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UISingleInstanceAccount);
        }

        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIDrawCard))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIDrawCard);
        }

        if (MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.CloseAnabasis();
        }
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITrialWin))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITrialWin);
        }
        #endregion
        #region//清除副本内playerpanel
        if (null != MiracleGameManager.Instance.GameUI) {
            MiracleGameManager.Instance.GameUI.CloseMatchInstace();
            Singleton<MiracleMatchMessage>.Instance.MatchConfirmExit(false);
        }

        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseInstanceChaoCastle();           
        }

        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseBattleField();
        }

        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseImprisonedIsland();
            MiraclePVPInstanceMessage.Instance.isPkInstanceing = false;
            MiraclePVPInstanceMessage.Instance.UpdateRoleHudInfo();
            MiraclePVPInstanceMessage.Instance.Clear();
        }

        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.ClosePhantomTample();
        }
        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseArena2V2();
        }

        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseUILolandCity();
        }

        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseDragonHegemony();
        }

        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseEndlessTrial();
        }
        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseInstanceCopy();
        }
        
     
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMelee))
        {
            MiracleMeleeInstanceMessage.Instance.Clear();
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMelee);
        }
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMeleeAccount))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMeleeAccount);
        }
        #endregion


        if (MiracleGameManager.Instance.GameUI != null)
        {
            //倒计时排名
            MiracleGameManager.Instance.GameUI.m_UIFunction.m_exitInstance.SetRankShowType(0);
            MiracleGameManager.Instance.GameUI.m_UIRanking.gameObject.SetActive(false);

        }

        // A further reward event is published unconditionally, after any from the loops above.
        MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null,null);

        // The next-day reward panel opens only when both flags are set and it is not already
        // showing. Clearing both flags in the callback means it appears once.
        if (m_boolExitNeedShowNextDayReward)
        {
            if (m_isFirstNextRewardShow)
            {
                if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINextDayReward))
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUINextDayReward>(MiracleEnumType.UIType.UINextDayReward, Vector3.zero,
                        (info) =>
                        {
                            info.UpdateView();
                            info.StatCountDown();
                            m_boolExitNeedShowNextDayReward = false;
                            m_isFirstNextRewardShow = false;
                        });
                }
            }
        }

        // Auto search is turned off first. It is turned back on only after leaving a main-line
        // story instance that the player did not exit actively.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.isAutoSearchTask = false;
        if (MiracleEventMessage.Instance.instanceType == MiracleEnumType.InstanceType.StoryInstance)
        {
            if (ui != null && ui.m_UIFunction != null && ui.m_UIFunction.m_exitInstance != null)
            {
                StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(ui.m_UIFunction.m_exitInstance.infoid);
                if (info != null && info.flowMainLine == 1)  //退出主线剧情铜钱副本自动寻路
                {
                    // isActiveExitInstance is read here before it is reset below, so its value
                    // covers just this one exit.
                    if (!MiracleGameManager.Instance.isActiveExitInstance)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.isAutoSearchTask = true;
                    }
                }
            }
         
        }
        // All panels are closed after the checks above, so any panel opened earlier in this method
        // is closed here too, including the next-day reward panel if its show callback has already
        // run.
        MiracleUIManager.Instance.CloseAllPanel();
        MiracleGameManager.Instance.isActiveExitInstance = false;

        MiracleUIManager.Instance.ClearStoryGuide();
    }

    /// <summary>
    /// Offers to send a friend request to the team leader after a team instance. Each guard exits
    /// silently.
    /// </summary>
    void AddFriendToLeader()
    {
        if (MiracleEventMessage.Instance.instanceType != MiracleEnumType.InstanceType.TeamInstance)
        {
            return;
        }
        // Leader data is read from LeaderInfo[0], so an empty list exits here before that index is
        // used.
        if (MiracleTeamMessage.Instance.LeaderInfo.Count <= 0)
        {
            return;
        }
        if (MiracleTeamMessage.Instance.IsTeamLeader(MiracleHero.Instance.onLineRoleID))
        {
            return;
        }
        MiracleTeam leader = MiracleTeamMessage.Instance.LeaderInfo[0];
        if (MiracleHero.Instance.OnLineHeroRole.FriendList.Contains(leader.roleId))
        {
            return;
        }
        // Unknown levels and full friend lists both skip the offer; maxFriendCount is compared
        // against the current FriendList size.
        LevelInfo levelInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)MiracleHero.Instance.OnLineHeroRole.level);
        if (levelInfo == null ||
            levelInfo.maxFriendCount <= MiracleHero.Instance.OnLineHeroRole.FriendList.Count)
        {
            return;
        }
        // The same key is passed to ShowBox. The prompt is skipped once that key appears in
        // twiceTipsHashSet.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("AddFriendToLeader"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                string boxcontent = MiracleLanguageManager.Instance.GetText(6044, MiracleTeamMessage.Instance.LeaderInfo[0].name);
                box.ShowBox(boxcontent, delegate
                {
                    CmdFriendAddReq req = new CmdFriendAddReq();
                    req.roleId = leader.roleId;
                    byte[] data = Message<FriendAddMessage>.Instance.GetData<CmdFriendAddReq>(req);
                    NetClient.Instance.SendData(data, true);
                    // Shows the confirmation text right after sending, without waiting for a
                    // server reply.
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5047), true, false);
                }, null, true, "AddFriendToLeader");
            }
            );
        }        
    }

    /// <summary>
    /// 清空当前地图数据
    /// </summary>
    public void Clear( bool bClearParticle = true)
    {
        // The map collections are emptied before any spawner is despawned; the map load's follow-up is dropped with them.
        ResetNextDayState();
        CancelInvoke("CreatePlayerOkTimeToGo");

        // These collections are emptied before the spawners below despawn their objects.
        mapMonsters.Clear();
        mapRoles.Clear();
        mapNpcs.Clear();
        lootItems.Clear();

        MiracleUIManager.Instance.StopAllCollectionHorseLoading();

        // Each subsystem is cleared in its own try block, so one failing spawner is logged and
        // does not stop the others from clearing.
        try
        {
            MiracleAudioManager.Instance.Clear();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleAudioManager.Instance.Clear Expception  "+e.ToString());
        }

        try
        {
            if (MiracleGameManager.Instance.m_player != null)
            {
                MiraclePlayerPetController petController = MiracleGameManager.Instance.MainPlayerPetController;
                if (petController != null)
                {
                    petController.SetPetId(0);
                }

            }
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerMonster.Instance.DespawnerAll Expception  " + e.ToString());
        }

        try
        {
            // The main player's current horse model is kept through despawning. Without a horse
            // controller or model, every horse is despawned.
            if (MiracleSpawnerHorse.Instance != null && null != MiracleGameManager.Instance.m_player)
            {
                MiraclePlayerHorseController horseController = MiracleGameManager.Instance.MainPlayerHorseController;
                if (null != horseController)
                {
                    if( null != horseController.HorseModel)
                    {
                        MiracleSpawnerHorse.Instance.DespawnerExcept( horseController.HorseModel);
                    }
                    else
                    {
                        MiracleSpawnerHorse.Instance.DespawnerAll();
                    }
                }
                else {
                    MiracleSpawnerHorse.Instance.DespawnerAll(); }
            }
            
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerHorse.Instance.DespawnerAll " + e.ToString());
        }
        // This call is not inside a try block, so an exception here leaves the rest of Clear
        // undone.
        if (MiracleSpawnerNetPlayerGameObj.Instance != null)
            MiracleSpawnerNetPlayerGameObj.Instance.DespawnerAll();


        try
        {
            if (MiracleSpawnerMonsterGameObj.Instance !=null)
                MiracleSpawnerMonsterGameObj.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            Debug.LogError("MiracleSpawnerMonsterGameObj DespawnerAll"+e.ToString());
        }

        try
        {
            if (MiracleSpawnerItemGameObj.Instance != null)
                MiracleSpawnerItemGameObj.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            Debug.LogError("MiracleSpawnerItemGameObj DespawnerAll" + e.ToString());
        }

        try
        {
            if (MiracleSpawnerNpcGameObj.Instance != null)
                MiracleSpawnerNpcGameObj.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            Debug.LogError("MiracleSpawnerNpcGameObj DespawnerAll" + e.ToString());
        }

        try
        {
            if (MiracleSpawnerBulletGameObj.Instance != null)
                MiracleSpawnerBulletGameObj.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            Debug.LogError("MiracleSpawnerBulletGameObj DespawnerAll" + e.ToString());
        }

        try
        {
            if (MiracleSpawnerMonster.Instance != null)
                MiracleSpawnerMonster.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            Debug.LogError("MiracleSpawnerMonster DespawnerAll" + e.ToString());
        }

        try
        {
            MiracleSpawnerNetPlayer.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerNetPlayer.Instance.DespawnerAll Expception  "+e.ToString());
        }

        try
        {
            MiracleSpawnerSummon.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerSummon.Instance.DespawnerAll Expception  " + e.ToString());
        }

        try
        {
            MiracleSpawnerSummonGameObj.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerSummonGameObj.Instance.DespawnerAll Expception  " + e.ToString());
        }

        try
        {
            MiracleSpawnerNpc.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerNpc.Instance.DespawnerAll Expception  " + e.ToString());
        }

        try
        {
            MiracleSpawnerItem.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerItem.Instance.DespawnerAll Expception  " + e.ToString());
        }

        try
        {
            MiracleSpawnerBullet.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleSpawnerBullet.Instance.DespawnerAll Expception  " + e.ToString());
        }

        try
        {
            if (HUDRoot.Instance != null)
                HUDRoot.Instance.DespawnerAll();
        }
        catch (Exception e)
        {
            DebugUtil.LogError("HUDRoot.Instance.DespawnerAll Expception  "+e.ToString());
        }

        // Particles are kept when Clear(false) is called for a same-map re-entry.
        if (bClearParticle)
        {
            try
            {
                if (MiracleSpawnerParticle.instance != null)
                {
                    MiracleSpawnerParticle.instance.DespawnerAll();
                }
            }
            catch (Exception e)
            {
                DebugUtil.LogError("MiracleSpawnerParticle.instance.DespawnerAll " + e.ToString());
            }
        }

        // MiracleData and the transformer data are cleared last, after every spawner has run.
        try
        {
            Singleton<MiracleData>.Instance.Clear();
            MiracleGameManager.Instance.ClearTransformerData();
            
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleData.Instance "+e.ToString());
        }

        try
        {
            if (MiracleUIAmouncement.Instance != null)
            {
                MiracleUIAmouncement.Instance.CloseSysTips();  
            }
        }
        catch (Exception e)
        {
            DebugUtil.LogError("MiracleUIAmouncement.Instance.GMTips.gameObject.SetActive " + e.ToString());
        }
    }


}
