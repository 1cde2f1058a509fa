/*
 * Unity UI behaviours for instance scenes. The exit button checks the hero's state and the current
 * instance type, then either asks for confirmation or sends a quit request to the server. Entry
 * button items copy the reward data of their first instance id into the shared enter panel and
 * keep their toggle in step with the selected id. Difficulty tip overlays take over clicks from
 * their parent toggle while enabled and show one of two texts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ClientServer;
using Net;
using Proto;

/// <summary>
/// 返回按钮
/// </summary>
public class MiracleInstanceBtn : MonoBehaviour
{
    /// <summary>
    /// The exit button's visibility is recomputed on every level load from the map config; the tip
    /// arrow is hidden then and shown only by a guide event.
    /// </summary>
    GameObject go_ExitBtn;
    GameObject go_ExitTip;
    //剧情副本导航退出
    GameObject go_StoryExit;

    public void Awake()
    {
        // Awake runs before OnEnable, so the children are resolved before SetGuidleExit can be
        // called and touch go_ExitTip.
        OnParseComponent();
    }

    public void OnEnable()
    {
        // Registration is paired with the unregister in OnDisable, so an inactive button receives
        // no guide events.
        OnRegisterEvent();
    }

    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    public void OnLevelWasLoaded()
    {
        // The button state is recomputed for the newly loaded map, and the arrow starts off in
        // every scene.
        SetExitBtn();
        //退出按钮 箭头  初始关闭
        SetExitTip(false);
    }

    public void OnParseComponent()
    {
        go_ExitBtn = transform.FindChild("Sprite_Exit").gameObject;
        go_ExitTip = transform.FindChild("Tips_target").gameObject;
        go_StoryExit = this.transform.FindChild("Sprite_StoryExit").gameObject;
        // Both stay hidden until SetExitBtn or a guide event decides otherwise.
        go_ExitBtn.SetActive(false);
        go_ExitTip.SetActive(false);

        //剧情副本导航开
        go_StoryExit.SetActive(SDKController.Instance.IsGuideStoryOpen);

        UIEventListener.Get(go_ExitBtn).onClick = OnClick_ExitBtn;
        UIEventListener.Get(go_StoryExit).onClick = OnGuideStroyExit;
    }

    //显示剧情副本导航退出,请求结算界面
    public void OnGuideStroyExit(GameObject go)
    {
        // Both game cameras are turned off before the settlement request is sent to the client
        // server.
        MiracleGameManager.Instance.mainCamera.enabled = false;
        MiracleGameManager.Instance.topCamera.enabled = false;

        MiracleClientServer.Instance.OnGuideStoryOver();
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleNewGuideEvt>(SetGuidleExit);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleNewGuideEvt>(SetGuidleExit);
    }

    //关闭退出按钮
    public void SetExitBtn()
    {
        // With no online hero there is no map to check, so the button is hidden.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            go_ExitBtn.SetActive(false);
            return;
        }

        // While the story guide is open, SetExitBtn returns without changing the button, so it
        // keeps the hidden state set in Awake.
        if (true == SDKController.Instance.IsGuideStoryOpen)
        {
            //剧情副本导航开发中
            return;
        }

        //退出按钮
        int mapid = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
        BigMapInfo mapinfo = InfoMgr<BigMapInfo>.Instance.GetInfo(mapid);
        // Convert.ToBoolean treats any nonzero number as true; for example, isShowQuitBtn 1 shows
        // the button, while 0 or a missing map entry hides it.
        if (null != mapinfo && Convert.ToBoolean(mapinfo.isShowQuitBtn))
        {
            go_ExitBtn.SetActive(true);
        }
        else
        {
            go_ExitBtn.SetActive(false);
        }
    }
    public void SetExitTip(bool isstate)
    {
        go_ExitTip.SetActive(isstate);
    }
    public void OnClick_ExitBtn(GameObject go)
    {
        // The checks run in a fixed order: a match asks for confirmation, a story instance is
        // handled by instance type, and any other state opens the single instance panel.
        if (true == Singleton<MiracleHero>.Instance.OnLineHeroRole.isInMatch)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIDefaultTips, Vector3.zero, (MiracleConfirmBox box) =>
            {
                string text = Singleton<MiracleLanguageManager>.Instance.GetText(825);
                box.ShowBox(text, () =>
                {
                    MatchConfirmExit();
                });
            });
        }
        else if (true == Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            // 剧情
            if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.AllienceManroInstacne)
            {
                // The manor instance sends this time request first and then also reaches the manor
                // branch below, which exits without asking.
                Singleton<MiracleAllienceData>.Instance.SendAllenceManorTimeReq();
            }

            if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.BattleInstance)
            {
                // Battle, guild gather and manor instances exit at once with no confirmation
                // dialog.
                ConfirmExit();
                return;
            }
            else if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.GuildGatherInstance)//寻宝副本
            {
                ConfirmExit();
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIReceptionTest);
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseDrankControl();
                }
                return;
            }
            else if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.AllienceManroInstacne)
            {
                ConfirmExit();
                return;
            }

            // 副本：正在进行副本 

            if (false == Singleton<MiracleInstanceMessage>.Instance.IsPassInstance)
            {
                if (false == Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleInstanceManager"))
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIDefaultTips, Vector3.zero, (MiracleConfirmBox box) =>
                    {
                        string text = Singleton<MiracleLanguageManager>.Instance.GetText(9);
                        if(MiracleGameManager.Instance != null)
                        {
                            // Each later check overrides the text: the default text 9, then the
                            // map's quitId when it is above 0, then text 6108 inside an unfinished
                            // Kalima instance.
                            BigMapInfo map = MiracleGameManager.Instance.MapInfo;
                            if (map != null && map.quitId > 0)
                            {
                                text = Singleton<MiracleLanguageManager>.Instance.GetText(map.quitId);
                            }
                        }
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory &&
                            Singleton<KalimaTempleData>.Instance.IsInKaLiMaInstacne() && 
                            !Singleton<KalimaTempleData>.Instance.IsKaLiMaInstacneFinish())
                        {
                            Singleton<KalimaTempleData>.Instance.IsShowNoTimesTips = true;
                            text = Singleton<MiracleLanguageManager>.Instance.GetText(6108);
                        }
                        box.ShowBox(text, () =>
                        {
                            ConfirmExit();
                        }, null, true, "MiracleInstanceManager");
                    });
                }

                else
                {
                    ConfirmExit();
                }

            }
            else
            {
                ConfirmExit();
            }

        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance, Vector3.zero, (MiracleUISingleInstance instance) =>
            {
                instance.OpenPanel(1);
            });
        }
    }
    public void SetGuidleExit(object o, MiracleNewGuideEvt evt)
    {
        // Only an InstansEnd event with Condition 10 or 20 shows the arrow; for example, Condition
        // 30 is ignored and the arrow keeps its current state.
        if (evt.conditionType != NewGuideConditionType.InstansEnd)
		{
			return;
		}
		if (evt.Condition != 10 && evt.Condition != 20)
			return;
        go_ExitTip.SetActive(true);
    }

    public void MatchConfirmExit()
    {
        // An exit before the instance is passed is marked as active on the game manager before the
        // match exit is confirmed.
        if (false == Singleton<MiracleInstanceMessage>.Instance.IsPassInstance)
        {
            MiracleGameManager.Instance.isActiveExitInstance = true;
        }
        Singleton<MiracleMatchMessage>.Instance.MatchConfirmExit(true);
    }

    public void ConfirmExit()
    {
		// The sociality panel is hidden before leaving so that it is not left open.
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
		{
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISociality);
		}
        if (false == Singleton<MiracleInstanceMessage>.Instance.IsPassInstance)
        {
            MiracleGameManager.Instance.isActiveExitInstance = true;
        }
        if (null != MiracleGameManager.Instance.m_player)
        {
            // The Event05FallDown component is removed from the player before the quit request is
            // sent.
            Event05FallDown fall = MiracleGameManager.Instance.m_player.GetComponent<Event05FallDown>();
            if (fall != null)
            {
                Destroy(fall);
            }
        }
        SendCmdInstanceQuitReq();
    }

    public void SendCmdInstanceQuitReq()
    {
        // The quit request carries no fields; it is serialized through QuitInstanceMessage and
        // passed to NetClient.
        CmdInstanceQuitReq p2p = new CmdInstanceQuitReq();
        byte[] bytes = Message<QuitInstanceMessage>.Instance.GetData(p2p);
        NetClient.Instance.SendData(bytes, true);
    }

}
#region 副本入口按钮
/// <summary>
/// The first entry of id selects the instance whose rewards are shown, and the whole list becomes
/// the panel's canEnterId.
/// </summary>
public class MiracleInstanceBtnItem : MonoBehaviour
{
	public UILabel lab_InstanceClickName;
	public UILabel lab_InstanceName;

	public void Awake ()
	{
		Transform btn = transform;
		lab_InstanceClickName = btn.FindChild ("BtnNum01_Bright/Label").gameObject.GetComponent<UILabel> ();
		lab_InstanceName = btn.FindChild ("Label").gameObject.GetComponent<UILabel> ();
	}

	//按钮点击事件
	public List<int> id = new List<int> ();
	public void OnClick ()
	{
		// Any open item info box is closed on every click, even when id is empty.
		MiracleUIItemBoxInfo spt_ItemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo);
		if (spt_ItemInfo != null) {
			spt_ItemInfo.Close (null);
		}
		if (id.Count > 0) {
			MiracleInstanceEnter spt_main = MiracleInstanceMain.Instance.spt_InstanceMain;
			StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo (id [0]);

			spt_main.lab_exp.text = info.awardExp.ToString ();
			spt_main.lab_Coin.text = info.awardCoin.ToString ();
			spt_main.lab_Point.text = info.pkPoint.ToString ();
			// The points label is white when the hero has enough battle points; for example, 30
			// against a cost of 50 uses unEnoughColor.
			spt_main.lab_Point.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= info.pkPoint ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
			// EnterID and canEnterId are set before UpdateScore is called with null arguments.
			spt_main.EnterID = id [0];
			spt_main.canEnterId = id;
			spt_main.UpdateScore (null, null);
		}
	}

	/// <summary>
	/// 显示亮 按钮图
	/// </summary>
	public void ShowBrightIcon ()
	{
		UIToggle _toggle = gameObject.GetComponent<UIToggle> ();
		for (int i = 0; i < id.Count; i++) {
			// The toggle is on when this item's list holds the panel's current EnterID, and that
			// item also takes over canEnterId; an empty list leaves the toggle unchanged.
			if (id.Contains (MiracleInstanceMain.Instance.spt_InstanceMain.EnterID)) {
				_toggle.Set (true, true);	//将这个toggle的选项状态设置为 true，并立刻生效
				MiracleInstanceMain.Instance.spt_InstanceMain.canEnterId = id;
			} else {
				_toggle.Set (false, true);
			}
		}
	}
}

public class MiracleInstanceDiffTips : MonoBehaviour
{
    public int id = 0;

    public void OnEnable()
    {
        // While the tip is enabled, the parent toggle's collider is off, so clicks reach the tip
        // instead of the toggle.
        gameObject.GetComponentInParent<UIToggle>().GetComponent<BoxCollider>().enabled = false;
    }

	public void OnDisable() {
		// The collider is turned back on only if a parent toggle is still found.
		if (gameObject.GetComponentInParent<UIToggle>() != null)
		{
            gameObject.GetComponentInParent<UIToggle>().GetComponent<BoxCollider>().enabled = true;
		}
	}

	public void OnClick()
    {
        // id 0 shows text 5032, id 1 shows text 5033, and any other id does nothing.
        if (id == 0)
        {
            DifficultyInstanceTips();
        }
        else if (id == 1)
        {
            HellInstanceTips();
        }
    }

    /// <summary>
    /// 点击难度按钮
    /// </summary>
    public void DifficultyInstanceTips()
    {
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5032));
    }

    /// <summary>
    /// 点击地狱按钮
    /// </summary>
    public void HellInstanceTips()
    {
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5033));
    }
}
#endregion
